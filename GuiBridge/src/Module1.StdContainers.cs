/*
 * Pointer-level helpers for Module1 that place objects into raw storage, destroy them with an
 * optional free, swap stored pointers, and turn element counts into byte counts for nva. They also
 * check capacity requests, step a pointer-based iterator and read or write single characters
 * through the C runtime file functions. Many helpers treat a block as a 64-bit integer and read or
 * write its first eight bytes, so they rely on each block keeping its pointer at offset zero.
 * Construct helpers pass their source through a Forward helper, which returns its argument
 * unchanged, before the initialiser runs. Destroy helpers free memory only when bit 0 of their
 * flag is set, so element storage is released separately through the Deallocate helpers.
 */
using static Module1;
using std;
using ATL;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using static System.Runtime.InteropServices.CallingConvention;

internal partial class Module1
{
	/// <summary>
	/// Returns _Arg unchanged, like every Forward helper in this class; no check is made and
	/// nothing is read through the pointer.
	/// </summary>
	internal static unsafe yb** ForwardYbHandle(yb** _Arg)
	{
		yb** yb;
		yb = _Arg;
		return yb;
	}
	/// <summary>
	/// Reads the pointer in *_Val, overwrites *_Val with the pointer in *_New_val, and returns the
	/// old one. Example: with *_Val = A and *_New_val = B, afterwards *_Val = B and A is returned.
	/// Whatever A refers to is not released here.
	/// </summary>
	internal static unsafe xy* ExchangeXyPointer(xy** _Val, void** _New_val)
	{
		xy* result;
		// The old value must be read before the write below, or it would be lost; when _Val and
		// _New_val alias, *_Val keeps its value and that same pointer is returned.
		xy* _Result = (xy*)*(long*)_Val;
		*(long*)_Val = (long)(*(long*)_New_val);
		result = _Result;
		return result;
	}
	/// <summary>
	/// Fills the caller's return buffer through ugq and returns that same buffer. The forwarded
	/// _Val1 is evaluated but not stored, so the buffer holds whatever ugq writes.
	/// </summary>
	internal static unsafe StdRecord33* ConstructAkiFromOne(StdRecord33* __return_buffer_0, _One_then_variadic_args_t __unnamed000, ajw* _Val1)
	{
		ForwardAjwHandle(_Val1);
		ugq((apl*)__return_buffer_0);
		return __return_buffer_0;
	}
	/// <summary>
	/// Same pattern as ConstructAkiFromOne, with ugr writing the buffer viewed as apm.
	/// </summary>
	internal static unsafe StdRecord48* ConstructAkjFromOne(StdRecord48* __return_buffer_0, _One_then_variadic_args_t __unnamed000, ajx* _Val1)
	{
		ForwardAjxHandle(_Val1);
		ugr((apm*)__return_buffer_0);
		return __return_buffer_0;
	}
	/// <summary>
	/// Same pattern again, with ugs writing the buffer viewed as apn.
	/// </summary>
	internal static unsafe StdRecord34* ConstructAkkFromOne(StdRecord34* __return_buffer_0, _One_then_variadic_args_t __unnamed000, ajy* _Val1)
	{
		ForwardAjyHandle(_Val1);
		ugs((apn*)__return_buffer_0);
		return __return_buffer_0;
	}
	/// <summary>
	/// Runs uaq on the object, then frees its 56 bytes only when bit 0 of A_0 is set; with A_0 = 0
	/// only uaq runs. this_ is returned either way, so after a free the result must not be
	/// dereferenced.
	/// </summary>
	internal static unsafe void* DestroySvAndFree(sv* this_, uint A_0)
	{
		uaq(this_);
		if ((A_0 & 1) != 0)
			delete(this_, 56);
		return this_;
	}
	/// <summary>
	/// Same flag rule as DestroySvAndFree: uar always runs, and the 32 bytes are freed only when
	/// bit 0 of A_0 is 1.
	/// </summary>
	internal static unsafe void* DestroyVpAndFree(vp* this_, uint A_0)
	{
		uar(this_);
		if ((A_0 & 1) != 0)
			delete(this_, 32);
		return this_;
	}
	/// <summary>
	/// Reads the 64-bit value in the tuple's first eight bytes and hands it to usq only when it is
	/// non-zero, so an empty slot is skipped.
	/// </summary>
	internal static unsafe void ReleaseAoxIfSet(EightByteBlock06* _Tuple)
	{
		if (*(long*)_Tuple != 0L)
			usq(*(long*)_Tuple);
	}
	/// <summary>
	/// Same zero check as ReleaseAoxIfSet, with utb as the release call.
	/// </summary>
	internal static unsafe void ReleaseAoyIfSet(EightByteBlock11* _Tuple)
	{
		if (*(long*)_Tuple != 0L)
			utb(*(long*)_Tuple);
	}
	/// <summary>
	/// Same zero check again, with utf as the release call.
	/// </summary>
	internal static unsafe void ReleaseAozIfSet(EightByteBlock05* _Tuple)
	{
		if (*(long*)_Tuple != 0L)
			utf(*(long*)_Tuple);
	}
	/// <summary>
	/// Has no body, so calling it changes neither pointer.
	/// </summary>
	internal static unsafe void NoOpYcAssign(yc* _Obj, yb* _Ptr)
	{
	}
	/// <summary>
	/// Reinterprets the 16-byte block as StdRecord65 and returns what CastToAeiBase yields for it.
	/// </summary>
	internal static unsafe ack* GetAckFromAnt(SixteenByteBlock02* _Left)
	{
		ack* result;
		ack* _Ans = CastToAeiBase((StdRecord65*)_Left);
		result = _Ans;
		return result;
	}
	internal static unsafe void NoOpZcAssign(@zc* _Obj, FortyEightByteBlock01* _Ptr)
	{
	}
	/// <summary>
	/// Compares the request with the limit that szv reports, and only a larger request triggers
	/// szs. tdz is then called with the requested count. Example: limit 100 and request 150 run szs
	/// before tdz(…, 150), while request 50 runs only tdz.
	/// </summary>
	internal static unsafe void ReserveXoCapacity(Block24Item12* _Myself, ulong _Newcapacity)
	{
		if (_Newcapacity > szv(_Myself))
			szs();
		tdz(_Myself, _Newcapacity);
	}
	/// <summary>
	/// Same check-then-reserve order, using tac for the limit, szz when it is exceeded, and tec for
	/// the reservation.
	/// </summary>
	internal static unsafe void ReserveXpCapacity(Block24Item25* _Myself, ulong _Newcapacity)
	{
		if (_Newcapacity > tac(_Myself))
			szz();
		tec(_Myself, _Newcapacity);
	}
	/// <summary>
	/// Same again, with taj, tag and tef.
	/// </summary>
	internal static unsafe void ReserveXqCapacity(Block24Item13* _Myself, ulong _Newcapacity)
	{
		if (_Newcapacity > taj(_Myself))
			tag();
		tef(_Myself, _Newcapacity);
	}
	internal static unsafe void NoOpZgAssign(zg* _Obj, zf* _Ptr)
	{
	}
	/// <summary>
	/// Reinterprets this_ as StdRecord03 and lets ubi do the element teardown.
	/// </summary>
	internal static unsafe void DestroyApcElements(apc* this_)
	{
		ubi((StdRecord03*)this_);
	}
	/// <summary>
	/// Same shape as GetAckFromAnt, but the conversion goes through qmv instead of CastToAeiBase.
	/// </summary>
	internal static unsafe ack* GetAckFromAntAlt(SixteenByteBlock02* _Left)
	{
		ack* result;
		ack* _Ans = qmv((StdRecord65*)_Left);
		result = _Ans;
		return result;
	}
	/// <summary>
	/// Returns one fixed constant; A_0 is ignored.
	/// </summary>
	internal static unsafe ulong MaxAckElementCount(ack* A_0)
	{
		ulong result;
		result = 384307168202282325L;
		return result;
	}
	/// <summary>
	/// Frees _Count elements of 48 bytes each through nva; _Al is not used. Example: _Count = 3
	/// frees 144 bytes starting at _Ptr.
	/// </summary>
	internal static unsafe void DeallocateZbElements(ack* _Al, FortyEightByteBlock01* _Ptr, ulong _Count)
	{
		nva(_Ptr, _Count * 48L);
	}
	internal static unsafe void ConstructUgFromFb(ada* __unnamed000, ug* _Ptr, fb* _Val)
	{
		uff((ug*)@new(64L, _Ptr), saw(_Val));
	}
	/// <summary>
	/// Pure reinterpretation with no address change, so the result equals _Val.
	/// </summary>
	internal static unsafe br* CastTfToAtlBr(tf* _Val)
	{
		br* result;
		br* _Result = (br*)_Val;
		result = _Result;
		return result;
	}
	internal static unsafe EightByteBlock46* ForwardTeHandle(EightByteBlock46* _Arg)
	{
		EightByteBlock46* te;
		te = _Arg;
		return te;
	}
	/// <summary>
	/// Delegates to tiz and never reads this_, so the result depends only on the two bk pointers.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreBkEqual(qv* this_, bk* _Left, bk* _Right)
	{
		bool result;
		bool _Result = tiz(_Left, _Right);
		result = _Result;
		return result;
	}
	internal static unsafe void MoveBkAssign(bk* _Tryptr, bk* _Fakeptr)
	{
		MoveBkAssignChecked(_Tryptr, _Fakeptr);
	}
	internal static unsafe bk* CastSzToBk(sz* _Val)
	{
		bk* result;
		bk* _Result = (bk*)_Val;
		result = _Result;
		return result;
	}
	internal static unsafe xy** ForwardXyArgHandle(xy** _Arg)
	{
		xy** xy;
		xy = _Arg;
		return xy;
	}
	internal static unsafe void ConstructSzFromSs(aaf* __unnamed000, sz* _Ptr, Block56Item02* _Val)
	{
		ufg((sz*)@new(56L, _Ptr), scf(_Val));
	}
	internal static unsafe void AssignXyPointerElement(xy** _Obj, xy** _Val)
	{
		*(long*)@new(8L, tpl(_Obj)) = (long)(*(long*)ForwardXyArgHandle(_Val));
	}
	internal static unsafe xy** ForwardXyHandle(xy** _Arg)
	{
		xy** xy;
		xy = _Arg;
		return xy;
	}
	/// <summary>
	/// ufp receives three inputs: the object GetAasFromTzAlt returns, the pointer in the first
	/// eight bytes of GetYcFromTz(this_), and the offset argument.
	/// </summary>
	internal static unsafe yb* ComputeYbPosition(SixteenByteBlock13* this_, tx* _Ptrdiff)
	{
		yb* result;
		yb* _Result = ufp(GetAasFromTzAlt(this_), *(long*)GetYcFromTz(this_), ForwardTxHandle(_Ptrdiff));
		result = _Result;
		return result;
	}
	/// <summary>
	/// Returns the buffer without writing to it, so its prior contents remain.
	/// </summary>
	internal static unsafe akx* ConstructAkxEmpty(akx* __return_buffer_0, _Exact_args_t A_0)
	{
		return __return_buffer_0;
	}
	/// <summary>
	/// Stores the 64-bit result of sed(_Arg) in the buffer's first eight bytes; the Get*Pointer
	/// helpers below read such a first slot back the same way.
	/// </summary>
	internal static unsafe apg* InitApgFromSed(apg* __return_buffer_0, int* _Arg)
	{
		*(long*)__return_buffer_0 = sed(_Arg);
		return __return_buffer_0;
	}
	/// <summary>
	/// Reinterprets the tuple's first eight bytes as an int pointer without dereferencing it, so a
	/// zero slot yields null.
	/// </summary>
	internal static unsafe int* GetIntPointerFromAkw(Block8Item03* _Tuple)
	{
		int* result;
		int* _Val = (int*)*(long*)_Tuple;
		result = _Val;
		return result;
	}
	internal static unsafe aph* InitAphFromSei(aph* __return_buffer_0, int* _Arg)
	{
		*(long*)__return_buffer_0 = sei(_Arg);
		return __return_buffer_0;
	}
	internal static unsafe int* GetIntPointerFromAky(Block8Item02* _Tuple)
	{
		int* result;
		int* _Val = (int*)*(long*)_Tuple;
		result = _Val;
		return result;
	}
	/// <summary>
	/// Same first-slot store as InitApgFromSed, with seo producing the value.
	/// </summary>
	internal static unsafe api* InitApiFromSeo(api* __return_buffer_0, bk* _Arg)
	{
		*(long*)__return_buffer_0 = seo(_Arg);
		return __return_buffer_0;
	}
	internal static unsafe bk* GetBkPointerFromAla(Block8Item05* _Tuple)
	{
		bk* result;
		bk* _Val = (bk*)*(long*)_Tuple;
		result = _Val;
		return result;
	}
	internal static unsafe sa* ForwardSaHandle(sa* _Arg)
	{
		sa* sa;
		sa = _Arg;
		return sa;
	}
	internal static unsafe void ConstructSaFromPtr(ady* __unnamed000, sa* _Ptr, sa* _Val)
	{
		trm((sa*)@new(24L, _Ptr), ForwardSaHandle(_Val));
	}
	internal static unsafe GeoEntitySelectionData* ForwardGeoEntitySelection(GeoEntitySelectionData* _Arg)
	{
		GeoEntitySelectionData* GeoEntitySelectionData;
		GeoEntitySelectionData = _Arg;
		return GeoEntitySelectionData;
	}
	internal static unsafe void ConstructGeoEntitySelection(nj* __unnamed000, GeoEntitySelectionData* _Ptr, GeoEntitySelectionData* _Val)
	{
		// Same construct pattern for a 288-byte GeoEntitySelectionData, initialised by zmq.
		zmq((GeoEntitySelectionData*)@new(288L, _Ptr), ForwardGeoEntitySelection(_Val));
	}
	internal static unsafe DFMDisplayMchSetupData* ForwardDisplayMchSetup(DFMDisplayMchSetupData* _Arg)
	{
		DFMDisplayMchSetupData* DFMDisplayMchSetupData;
		DFMDisplayMchSetupData = _Arg;
		return DFMDisplayMchSetupData;
	}
	internal static unsafe void ConstructDisplayMchSetup(ace* __unnamed000, DFMDisplayMchSetupData* _Ptr, DFMDisplayMchSetupData* _Val)
	{
		// A 136-byte DFMDisplayMchSetupData is initialised by ztf from the forwarded source.
		ztf((DFMDisplayMchSetupData*)@new(136L, _Ptr), ForwardDisplayMchSetup(_Val));
	}
	internal static unsafe bz* ForwardBzHandle(bz* _Arg)
	{
		bz* bz;
		bz = _Arg;
		return bz;
	}
	internal static unsafe void ConstructBzFromBz(ach* __unnamed000, bz* _Ptr, bz* _Val)
	{
		zoo((bz*)@new(24L, _Ptr), ForwardBzHandle(_Val));
	}
	/// <summary>
	/// Stores into the 8-byte slot at _Ptr the pointer read from the address sfn returns for _Ref.
	/// </summary>
	internal static unsafe void AssignEntityInfoPointer(aci* __unnamed000, EntityInfo** _Ptr, EntityInfo** _Ref)
	{
		*(long*)@new(8L, _Ptr) = (long)(*(long*)sfn(_Ref));
	}
	/// <summary>
	/// Same three-input shape as ComputeYbPosition: ufu gets the ack view of this_, the pointer in
	/// the first eight bytes of its zc view, and the offset.
	/// </summary>
	internal static unsafe FortyEightByteBlock01* ComputeZbPosition(SixteenByteBlock01* this_, tf* _Ptrdiff)
	{
		FortyEightByteBlock01* result;
		FortyEightByteBlock01* _Result = ufu(GetAckBaseFromXm(this_), *(long*)GetZcBaseFromXm(this_), ForwardTfHandle(_Ptrdiff));
		result = _Result;
		return result;
	}
	/// <summary>
	/// ufw gets the acm view of this_, the first-slot pointer of its ze view, and the offset. Both
	/// views reinterpret the same address.
	/// </summary>
	internal static unsafe zd* ComputeZdPosition(SixteenByteBlock16* this_, ut* _Ptrdiff)
	{
		zd* result;
		zd* _Result = ufw(GetAcmFromXn2(this_), *(long*)GetZeFromXn2(this_), ForwardUtHandle(_Ptrdiff));
		result = _Result;
		return result;
	}
	internal static unsafe DFMDisplayFeatGroupData* ForwardDisplayFeatGroup(DFMDisplayFeatGroupData* _Arg)
	{
		DFMDisplayFeatGroupData* DFMDisplayFeatGroupData;
		DFMDisplayFeatGroupData = _Arg;
		return DFMDisplayFeatGroupData;
	}
	internal static unsafe void ConstructDisplayFeatGroup(aco* __unnamed000, DFMDisplayFeatGroupData* _Ptr, DFMDisplayFeatGroupData* _Val)
	{
		ztg((DFMDisplayFeatGroupData*)@new(32L, _Ptr), ForwardDisplayFeatGroup(_Val));
	}
	internal static unsafe DFMDisplayFeatData* ForwardDisplayFeat(DFMDisplayFeatData* _Arg)
	{
		DFMDisplayFeatData* DFMDisplayFeatData;
		DFMDisplayFeatData = _Arg;
		return DFMDisplayFeatData;
	}
	internal static unsafe void ConstructDisplayFeat(acr* __unnamed000, DFMDisplayFeatData* _Ptr, DFMDisplayFeatData* _Val)
	{
		zth((DFMDisplayFeatData*)@new(168L, _Ptr), ForwardDisplayFeat(_Val));
	}
	internal static unsafe DFMEntityInfo* ForwardEntityInfo(DFMEntityInfo* _Arg)
	{
		DFMEntityInfo* DFMEntityInfo;
		DFMEntityInfo = _Arg;
		return DFMEntityInfo;
	}
	internal static unsafe GeoDouble3* ForwardGeoDouble3(GeoDouble3* _Arg)
	{
		GeoDouble3* GeoDouble;
		GeoDouble = _Arg;
		return GeoDouble;
	}
	internal static unsafe DFMFeatureParameter* ForwardFeatureParameter(DFMFeatureParameter* _Arg)
	{
		DFMFeatureParameter* DFMFeatureParameter;
		DFMFeatureParameter = _Arg;
		return DFMFeatureParameter;
	}
	internal static unsafe void ConstructFeatureParameter(ajy* __unnamed000, DFMFeatureParameter* _Ptr, DFMFeatureParameter* _Val)
	{
		// Runs zti on the 64 bytes at _Ptr; ConstructFeatureParameterCopy does the same with pdp,
		// so the two differ only in the initialiser.
		zti((DFMFeatureParameter*)@new(64L, _Ptr), ForwardFeatureParameter(_Val));
	}
	internal static unsafe GeoPartingLineInfo** ForwardPartingLinePointer(GeoPartingLineInfo** _Arg)
	{
		GeoPartingLineInfo** GeoPartingLineInfo;
		GeoPartingLineInfo = _Arg;
		return GeoPartingLineInfo;
	}
	internal static unsafe void AssignPartingLinePointer(mz* __unnamed000, GeoPartingLineInfo** _Ptr, GeoPartingLineInfo** _Val)
	{
		*(long*)@new(8L, _Ptr) = (long)(*(long*)ForwardPartingLinePointer(_Val));
	}
	internal static unsafe apj* InitApjFromOgj(apj* __return_buffer_0, bk* _Arg)
	{
		*(long*)__return_buffer_0 = ogj(_Arg);
		return __return_buffer_0;
	}
	internal static unsafe bk* GetBkFromAlh(Block8Item04* _Tuple)
	{
		bk* result;
		bk* _Val = (bk*)*(long*)_Tuple;
		result = _Val;
		return result;
	}
	internal static unsafe zf* ComputeZfPosition(SixteenByteBlock18* this_, ug* _Ptrdiff)
	{
		zf* result;
		zf* _Result = ufz(zqs(this_), *(long*)qih(this_), ForwardUgHandle(_Ptrdiff));
		result = _Result;
		return result;
	}
	internal static unsafe co* ForwardCoHandle(co* _Arg)
	{
		co* co;
		co = _Arg;
		return co;
	}
	internal static unsafe void ConstructCo(ana* __unnamed000, co* _Ptr, co* _Val)
	{
		znd((co*)@new(24L, _Ptr), ForwardCoHandle(_Val));
	}
	internal static unsafe uint* ForwardUIntPointer(uint* _Arg)
	{
		uint* @uint;
		@uint = _Arg;
		return @uint;
	}
	/// <summary>
	/// Copies the 32-bit value at _Val into the 4-byte slot at _Ptr. The int cast keeps the bit
	/// pattern, so a value above int.MaxValue is stored unchanged.
	/// </summary>
	internal static unsafe void AssignUIntPointer(adh* __unnamed000, uint* _Ptr, uint* _Val)
	{
		*(int*)@new(4L, _Ptr) = *(int*)ForwardUIntPointer(_Val);
	}
	internal static unsafe sz* ForwardSzHandle(sz* _Arg)
	{
		sz* sz;
		sz = _Arg;
		return sz;
	}
	internal static unsafe uint* ForwardUIntPointerAlt(uint* _Arg)
	{
		uint* @uint;
		@uint = _Arg;
		return @uint;
	}
	internal static unsafe void AssignUIntPointerAlt(aes* __unnamed000, uint* _Ptr, uint* _Val)
	{
		*(int*)@new(4L, _Ptr) = *(int*)ForwardUIntPointerAlt(_Val);
	}
	internal static unsafe DFMEntityInfo* ForwardEntityInfoAlt(DFMEntityInfo* _Arg)
	{
		DFMEntityInfo* DFMEntityInfo;
		DFMEntityInfo = _Arg;
		return DFMEntityInfo;
	}
	internal static unsafe GeoDouble3* ForwardGeoDouble3Alt(GeoDouble3* _Arg)
	{
		GeoDouble3* GeoDouble;
		GeoDouble = _Arg;
		return GeoDouble;
	}
	internal static unsafe DFMFeatureParameter* ForwardFeatureParameterAlt(DFMFeatureParameter* _Arg)
	{
		DFMFeatureParameter* DFMFeatureParameter;
		DFMFeatureParameter = _Arg;
		return DFMFeatureParameter;
	}
	internal static unsafe void ConstructFeatureParameterCopy(ajy* __unnamed000, DFMFeatureParameter* _Ptr, DFMFeatureParameter* _Val)
	{
		pdp((DFMFeatureParameter*)@new(64L, _Ptr), ForwardFeatureParameterAlt(_Val));
	}
	internal static unsafe ajw* ForwardAjwHandle(ajw* _Arg)
	{
		ajw* ajw;
		ajw = _Arg;
		return ajw;
	}
	internal static unsafe DFMEntityInfo** ForwardEntityInfoPointer(DFMEntityInfo** _Arg)
	{
		DFMEntityInfo** DFMEntityInfo;
		DFMEntityInfo = _Arg;
		return DFMEntityInfo;
	}
	internal static unsafe ajx* ForwardAjxHandle(ajx* _Arg)
	{
		ajx* ajx;
		ajx = _Arg;
		return ajx;
	}
	internal static unsafe GeoDouble3** ForwardGeoDouble3Pointer(GeoDouble3** _Arg)
	{
		GeoDouble3** GeoDouble;
		GeoDouble = _Arg;
		return GeoDouble;
	}
	internal static unsafe ajy* ForwardAjyHandle(ajy* _Arg)
	{
		ajy* ajy;
		ajy = _Arg;
		return ajy;
	}
	internal static unsafe DFMFeatureParameter** ForwardFeatureParameterPointer(DFMFeatureParameter** _Arg)
	{
		DFMFeatureParameter** DFMFeatureParameter;
		DFMFeatureParameter = _Arg;
		return DFMFeatureParameter;
	}
	/// <summary>
	/// Exchange for FortyEightByteBlock01 slots, following the same read-old, write-new, return-old
	/// order as ExchangeXyPointer.
	/// </summary>
	internal static unsafe FortyEightByteBlock01* ExchangeZbPointer(FortyEightByteBlock01** _Val, void** _New_val)
	{
		FortyEightByteBlock01* result;
		FortyEightByteBlock01* _Result = (FortyEightByteBlock01*)*(long*)_Val;
		*(long*)_Val = (long)(*(long*)_New_val);
		result = _Result;
		return result;
	}
	/// <summary>
	/// Reinterprets the 16-byte block as zc and returns rhv's result.
	/// </summary>
	internal static unsafe zc* GetZcFromAnt(SixteenByteBlock02* _Left)
	{
		zc* result;
		zc* _Ans = rhv((@zc*)_Left);
		result = _Ans;
		return result;
	}
	internal static unsafe abb* GetAbbFromAnt(SixteenByteBlock02* _Left)
	{
		abb* result;
		abb* _Ans = rwr((akh*)_Left);
		result = _Ans;
		return result;
	}
	/// <summary>
	/// Skips all work when _Tryptr already equals nsr(_Fakeptr), so assigning an object to itself
	/// does nothing. Otherwise the empty NoOpGnAssign runs on the two zlw results, and rrq is
	/// called with both pointers.
	/// </summary>
	internal static unsafe void MoveBkAssignChecked(bk* _Tryptr, bk* _Fakeptr)
	{
		if (_Tryptr != nsr(_Fakeptr))
		{
			NoOpGnAssign(zlw(_Tryptr), zlw(_Fakeptr));
			rrq(_Tryptr, _Fakeptr);
		}
	}
	internal static unsafe void ConstructTfFromSb(ack* __unnamed000, tf* _Ptr, sb* _Val)
	{
		ugu((tf*)@new(16L, _Ptr), sbm(_Val));
	}
	internal static unsafe void AssignZbPointer(FortyEightByteBlock01** _Obj, FortyEightByteBlock01** _Val)
	{
		*(long*)@new(8L, PassThroughHandleRef(_Obj)) = (long)(*(long*)ForwardZbPointerAlt(_Val));
	}
	internal static unsafe FortyEightByteBlock01** ForwardZbPointer(FortyEightByteBlock01** _Arg)
	{
		FortyEightByteBlock01** zb;
		zb = _Arg;
		return zb;
	}
	internal static unsafe bk** ForwardBkPointer(bk** _Arg)
	{
		bk** bk;
		bk = _Arg;
		return bk;
	}
	internal static unsafe tx* ForwardTxHandle(tx* _Arg)
	{
		tx* tx;
		tx = _Arg;
		return tx;
	}
	internal static unsafe Block8Item03* ForwardAkwHandle(Block8Item03* _Arg)
	{
		Block8Item03* tuple;
		tuple = _Arg;
		return tuple;
	}
	internal static unsafe Block8Item02* ForwardAkyHandle(Block8Item02* _Arg)
	{
		Block8Item02* tuple;
		tuple = _Arg;
		return tuple;
	}
	internal static unsafe Block8Item05* ForwardAlaHandle(Block8Item05* _Arg)
	{
		Block8Item05* tuple;
		tuple = _Arg;
		return tuple;
	}
	internal static unsafe tf* ForwardTfHandle(tf* _Arg)
	{
		tf* tf;
		tf = _Arg;
		return tf;
	}
	internal static unsafe ut* ForwardUtHandle(ut* _Arg)
	{
		ut* ut;
		ut = _Arg;
		return ut;
	}
	internal static unsafe Block8Item04* ForwardAlhHandle(Block8Item04* _Arg)
	{
		Block8Item04* tuple;
		tuple = _Arg;
		return tuple;
	}
	internal static unsafe ug* ForwardUgHandle(ug* _Arg)
	{
		ug* ug;
		ug = _Arg;
		return ug;
	}
	internal static unsafe void ConstructSzCopy(aaf* __unnamed000, sz* _Ptr, sz* _Val)
	{
		ugl((sz*)@new(56L, _Ptr), ForwardSzHandle(_Val));
	}
	internal static unsafe ajw* ForwardAjwHandleAlt(ajw* _Arg)
	{
		ajw* ajw;
		ajw = _Arg;
		return ajw;
	}
	internal static unsafe DFMEntityInfo* ExchangeEntityInfoPointer(DFMEntityInfo** _Val, void** _New_val)
	{
		DFMEntityInfo* result;
		DFMEntityInfo* _Result = (DFMEntityInfo*)*(long*)_Val;
		*(long*)_Val = (long)(*(long*)_New_val);
		result = _Result;
		return result;
	}
	/// <summary>
	/// Like ConstructAkiFromOne, but ugq also receives the three pointer values read from _Val2,
	/// _Val3 and _Val4, in that order. The pointer values are passed, not the objects they point
	/// to.
	/// </summary>
	internal static unsafe StdRecord33* ConstructAkiFromThree(StdRecord33* __return_buffer_0, _One_then_variadic_args_t __unnamed000, ajw* _Val1, DFMEntityInfo** _Val2, DFMEntityInfo** _Val3, DFMEntityInfo** _Val4)
	{
		ForwardAjwHandle(_Val1);
		ugq((apl*)__return_buffer_0, (long)(*(long*)ForwardEntityInfoPointerAlt(_Val2)), (long)(*(long*)ForwardEntityInfoPointerAlt(_Val3)), (long)(*(long*)ForwardEntityInfoPointerAlt(_Val4)));
		return __return_buffer_0;
	}
	internal static unsafe ajx* ForwardAjxHandleAlt(ajx* _Arg)
	{
		ajx* ajx;
		ajx = _Arg;
		return ajx;
	}
	internal static unsafe GeoDouble3* ExchangeGeoDouble3Pointer(GeoDouble3** _Val, void** _New_val)
	{
		GeoDouble3* result;
		GeoDouble3* _Result = (GeoDouble3*)*(long*)_Val;
		*(long*)_Val = (long)(*(long*)_New_val);
		result = _Result;
		return result;
	}
	/// <summary>
	/// Same three-value construction as ConstructAkiFromThree, with ugr and GeoDouble3 pointers.
	/// </summary>
	internal static unsafe StdRecord48* ConstructAkjFromThree(StdRecord48* __return_buffer_0, _One_then_variadic_args_t __unnamed000, ajx* _Val1, GeoDouble3** _Val2, GeoDouble3** _Val3, GeoDouble3** _Val4)
	{
		ForwardAjxHandle(_Val1);
		ugr((apm*)__return_buffer_0, (long)(*(long*)ForwardGeoDouble3PointerAlt(_Val2)), (long)(*(long*)ForwardGeoDouble3PointerAlt(_Val3)), (long)(*(long*)ForwardGeoDouble3PointerAlt(_Val4)));
		return __return_buffer_0;
	}
	internal static unsafe ajy* ForwardAjyHandleAlt(ajy* _Arg)
	{
		ajy* ajy;
		ajy = _Arg;
		return ajy;
	}
	internal static unsafe DFMFeatureParameter* ExchangeFeatureParameterPointer(DFMFeatureParameter** _Val, void** _New_val)
	{
		DFMFeatureParameter* result;
		DFMFeatureParameter* _Result = (DFMFeatureParameter*)*(long*)_Val;
		*(long*)_Val = (long)(*(long*)_New_val);
		result = _Result;
		return result;
	}
	/// <summary>
	/// Same again, with ugs and DFMFeatureParameter pointers.
	/// </summary>
	internal static unsafe StdRecord34* ConstructAkkFromThree(StdRecord34* __return_buffer_0, _One_then_variadic_args_t __unnamed000, ajy* _Val1, DFMFeatureParameter** _Val2, DFMFeatureParameter** _Val3, DFMFeatureParameter** _Val4)
	{
		ForwardAjyHandle(_Val1);
		ugs((apn*)__return_buffer_0, (long)(*(long*)ForwardFeatureParameterPointerAlt(_Val2)), (long)(*(long*)ForwardFeatureParameterPointerAlt(_Val3)), (long)(*(long*)ForwardFeatureParameterPointerAlt(_Val4)));
		return __return_buffer_0;
	}
	internal static unsafe void NoOpGnAssign(gn* _Left, gn* _Right)
	{
	}
	/// <summary>
	/// Uses the same 48-byte element stride as DeallocateZbElements. Example: _Count = 2 frees 96
	/// bytes.
	/// </summary>
	internal static unsafe void DeallocateYbElements(aas* _Al, yb* _Ptr, ulong _Count)
	{
		nva(_Ptr, _Count * 48L);
	}
	internal static unsafe bu* ForwardBuHandle(bu* _Arg)
	{
		bu* bu;
		bu = _Arg;
		return bu;
	}
	internal static unsafe FortyEightByteBlock01** ForwardZbPointerAlt(FortyEightByteBlock01** _Arg)
	{
		FortyEightByteBlock01** zb;
		zb = _Arg;
		return zb;
	}
	internal static unsafe void AssignYbPointerElement(yb** _Obj, yb** _Val)
	{
		*(long*)@new(8L, uac(_Obj)) = (long)(*(long*)ForwardYbPointerAlt(_Val));
	}
	internal static unsafe void ConstructTfCopy(ack* __unnamed000, tf* _Ptr, tf* _Val)
	{
		// Copies a 16-byte tf through uhh; ConstructUtCopy and ConstructUgCopy below repeat this
		// for 40-byte ut and 64-byte ug.
		uhh((tf*)@new(16L, _Ptr), ForwardTfHandle(_Val));
	}
	internal static unsafe void ConstructUtCopy(acm* __unnamed000, ut* _Ptr, ut* _Val)
	{
		uhi((ut*)@new(40L, _Ptr), ForwardUtHandle(_Val));
	}
	internal static unsafe void ConstructUgCopy(ada* __unnamed000, ug* _Ptr, ug* _Val)
	{
		uhj((ug*)@new(64L, _Ptr), ForwardUgHandle(_Val));
	}
	internal static unsafe DFMEntityInfo** ForwardEntityInfoPointerAlt(DFMEntityInfo** _Arg)
	{
		DFMEntityInfo** DFMEntityInfo;
		DFMEntityInfo = _Arg;
		return DFMEntityInfo;
	}
	internal static unsafe GeoDouble3** ForwardGeoDouble3PointerAlt(GeoDouble3** _Arg)
	{
		GeoDouble3** GeoDouble;
		GeoDouble = _Arg;
		return GeoDouble;
	}
	internal static unsafe DFMFeatureParameter** ForwardFeatureParameterPointerAlt(DFMFeatureParameter** _Arg)
	{
		DFMFeatureParameter** DFMFeatureParameter;
		DFMFeatureParameter = _Arg;
		return DFMFeatureParameter;
	}
	/// <summary>
	/// Exchange for yb slots: the old pointer is returned and *_Val now holds the pointer from
	/// *_New_val.
	/// </summary>
	internal static unsafe yb* ExchangeYbPointer(yb** _Val, void** _New_val)
	{
		yb* result;
		yb* _Result = (yb*)*(long*)_Val;
		*(long*)_Val = (long)(*(long*)_New_val);
		result = _Result;
		return result;
	}
	internal static unsafe yb** ForwardYbPointerAlt(yb** _Arg)
	{
		yb** yb2;
		yb2 = _Arg;
		return yb2;
	}
	internal static unsafe void NoOpZeAssign(ze* this_, zd* _Obj)
	{
	}
	internal static unsafe br* ForwardAtlBrHandle(br* _Arg)
	{
		br* br;
		br = _Arg;
		return br;
	}
	/// <summary>
	/// Returns null every time; _Val is ignored.
	/// </summary>
	internal static unsafe _Container_base0* NullContainerBase(_Iterator_base0* _Val)
	{
		_Container_base0* _Ptr = null;
		return _Ptr;
	}
	internal static unsafe apv* CastApuToApv(apu* this_)
	{
		apv* result;
		apv* _Result = (apv*)this_;
		result = _Result;
		return result;
	}
	/// <summary>
	/// Reaches apv in two reinterpretation steps, first to apu and then through CastApuToApv. No
	/// offset is added, so the result equals this_.
	/// </summary>
	internal static unsafe apv* CastApwToApv(Block24Item33* this_)
	{
		apv* result;
		apv* _Result = CastApuToApv((apu*)this_);
		result = _Result;
		return result;
	}
	internal static unsafe apy* CastApxToApy(StdRecord36* this_)
	{
		apy* result;
		apy* _Result = (apy*)this_;
		result = _Result;
		return result;
	}
	/// <summary>
	/// Same two-step cast, through StdRecord36 to apy.
	/// </summary>
	internal static unsafe apy* CastApzToApy(Block24Item15* this_)
	{
		apy* result;
		apy* _Result = CastApxToApy((StdRecord36*)this_);
		result = _Result;
		return result;
	}
	internal static unsafe void NoOpCadFaceRange(DFMICadFace** _First, DFMICadFace** _Last, apy* _Al)
	{
	}
	/// <summary>
	/// Uses 8 bytes per element because the range holds pointers. Example: _Count = 10 frees 80
	/// bytes.
	/// </summary>
	internal static unsafe void DeallocateCadFaces(apy* _Al, DFMICadFace** _Ptr, ulong _Count)
	{
		nva(_Ptr, _Count * 8L);
	}
	internal static unsafe void DestroyApzElements(Block24Item15* this_)
	{
		uhz(this_);
	}
	/// <summary>
	/// uib always runs, and the 32 bytes are freed only when bit 0 of A_0 is set.
	/// </summary>
	internal static unsafe void* DestroyAqbAndFree(aqb* this_, uint A_0)
	{
		uib(this_);
		if ((A_0 & 1) != 0)
			delete(this_, 32);
		return this_;
	}
	internal static unsafe void ReleaseAqbElement(apv* __unnamed000, aqb* _Ptr)
	{
		// Passes flag 0, so uib tears the aqb down but its storage stays allocated. The storage is
		// freed separately, for example through DeallocateAqbElements at 32 bytes per element.
		DestroyAqbAndFree(_Ptr, 0u);
	}
	internal static unsafe aqb* ForwardAqbHandle(aqb* _Ptr)
	{
		aqb* result;
		aqb* forwarded = _Ptr;
		result = forwarded;
		return result;
	}
	internal static unsafe void DeallocateAqbElements(apv* this_, aqb* _Ptr, ulong _Count)
	{
		nva(_Ptr, _Count * 32L);
	}
	internal static unsafe void DestroyApwElements(Block24Item33* this_)
	{
		uih(this_);
	}
	/// <summary>
	/// Reinterprets the uo as bk and hands it to nth.
	/// </summary>
	internal static unsafe void ReleaseUoElement(uo* this_)
	{
		nth((bk*)this_);
	}
	[SpecialName]
	internal static unsafe akx* AssignAkxOperator(akx* _Out_0, akx* A_0)
	{
		return _Out_0;
	}
	internal static unsafe bool* ForwardBoolPointer(bool* _Arg)
	{
		bool* @bool;
		@bool = _Arg;
		return @bool;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsAtlBrLess(br* str1, br* str2)
	{
		bool result;
		// True only when vwf reports a negative result comparing str1 with what vty yields for
		// str2; an equal (zero) or positive result gives false, so this is a strict less-than.
		int less = (vwf(str1, vty((jc*)str2)) < 0) ? 1 : 0;
		bool _Result = less != 0;
		result = _Result;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsAtlBrLessWrapper(abb* this_, br* _Left, br* _Right)
	{
		bool result;
		bool _Result = IsAtlBrLess(_Left, _Right);
		result = _Result;
		return result;
	}
	internal static unsafe bool* ForwardBoolPointerAlt(bool* _Arg)
	{
		bool* @bool;
		@bool = _Arg;
		return @bool;
	}
	internal static unsafe aqh* InitEntityIterator(aqh* __return_buffer_0, DFXGraphicalEntity** _Parg, _Container_base0* _Pvector)
	{
		*(long*)__return_buffer_0 = (long)_Parg;
		oew((_Iterator_base0*)__return_buffer_0, _Pvector);
		return __return_buffer_0;
	}
	internal static unsafe aqg* InitEntityIteratorWrapper(aqg* __return_buffer_0, DFXGraphicalEntity** A_0, _Container_base0* A_1)
	{
		InitEntityIterator((aqh*)__return_buffer_0, A_0, A_1);
		return __return_buffer_0;
	}
	internal static unsafe aqf* ForwardAqfHandle(aqf* _Val)
	{
		aqf* result;
		aqf* _Result = _Val;
		result = _Result;
		return result;
	}
	/// <summary>
	/// Builds the iterator from the pointer stored at the start of this_, and passes this_ itself,
	/// reinterpreted, as the container argument.
	/// </summary>
	internal static unsafe aqg* ComputeEntityIterator(Block24Item23* this_, aqg* retstr)
	{
		InitEntityIteratorWrapper(retstr, (DFXGraphicalEntity**)*(long*)this_, (_Container_base0*)ForwardAqfHandle((aqf*)this_));
		return retstr;
	}
	internal static unsafe aqh* IncrementEntityIterator(aqh* this_)
	{
		*(long*)this_ = *(long*)this_ + 8L;
		return this_;
	}
	internal static unsafe void NoOpEntityIteratorAssign(aqh* this_, aqh* _Right)
	{
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool EntityIteratorEquals(aqh* this_, aqh* _Right)
	{
		bool result;
		NoOpEntityIteratorAssign(this_, _Right);
		// Two iterators are equal exactly when their stored addresses match; the call above to
		// NoOpEntityIteratorAssign has no effect.
		int equal = ((*(long*)this_ == (long)(*(long*)_Right)) ? 1 : 0);
		bool _Result = equal != 0;
		result = _Result;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool EntityIteratorNotEquals(aqh* this_, aqh* _Right)
	{
		bool result;
		int notEqual = ((!EntityIteratorEquals(this_, _Right)) ? 1 : 0);
		bool _Result = notEqual != 0;
		result = _Result;
		return result;
	}
	/// <summary>
	/// Returns the current position without dereferencing it, so an end iterator can be read this
	/// way.
	/// </summary>
	internal static unsafe DFXGraphicalEntity** GetEntityPointerFromIterator(aqh* this_)
	{
		DFXGraphicalEntity** result;
		DFXGraphicalEntity** _Result = (DFXGraphicalEntity**)*(long*)this_;
		result = _Result;
		return result;
	}
	internal static unsafe ulong MaxEntityAllocationCount(ulong _Count)
	{
		ulong result;
		// Counts above this bound go to nuq before the multiplication by 64.
		if (_Count > 288230376151711743L)
			nuq();
		// The byte count is 64 per element. Example: _Count = 5 returns 320.
		result = _Count * 64L;
		return result;
	}
	internal static unsafe br* ForwardAtlBrHandleAlt(br* _Arg)
	{
		br* br;
		br = _Arg;
		return br;
	}
	internal static unsafe void ReleaseUtElements(ut* this_)
	{
		nth((bk*)this_);
	}
	/// <summary>
	/// Same flag rule as the other Destroy helpers: nth always runs on this_ viewed as bk, and the
	/// 40 bytes are freed only when bit 0 is set.
	/// </summary>
	internal static unsafe void* DestroyUtAndFree(ut* this_, uint A_0)
	{
		ReleaseUtElements(this_);
		if ((A_0 & 1) != 0)
			delete(this_, 40);
		return this_;
	}
	internal static unsafe void ReleaseUtElement(acm* __unnamed000, ut* _Ptr)
	{
		// Flag 0 destroys the ut without freeing it; DeallocateZdElements later frees 72 bytes per
		// zd.
		DestroyUtAndFree(_Ptr, 0u);
	}
	internal static unsafe void NoOpZdPointer(zd** _Obj)
	{
	}
	internal static unsafe void DeallocateZdElements(acm* _Al, zd* _Ptr, ulong _Count)
	{
		nva(_Ptr, _Count * 72L);
	}
	/// <summary>
	/// Same exchange as the others, except the new value is typed zd** rather than void**.
	/// </summary>
	internal static unsafe zd* ExchangeZdPointer(zd** _Val, zd** _New_val)
	{
		zd* result;
		zd* _Result = (zd*)*(long*)_Val;
		*(long*)_Val = (long)(*(long*)_New_val);
		result = _Result;
		return result;
	}
	internal static unsafe bp* ForwardBpHandle(bp* _Arg)
	{
		bp* bp;
		bp = _Arg;
		return bp;
	}
	internal static unsafe bp* ConstructStringFromCString(bp* this_, sbyte* _Ptr)
	{
		bp* result;
		// nso receives this_, the C string pointer, and the value nvh derives from npx(_Ptr); the
		// constructed object is returned.
		bp* constructed = nso(this_, _Ptr, nvh(npx(_Ptr)));
		result = constructed;
		return result;
	}
	/// <summary>
	/// Follows the Win32 HRESULT_FROM_WIN32 rule: a value that is zero or negative as a signed int
	/// passes through unchanged, so 0 stays 0 and an existing HRESULT is kept. A positive code
	/// keeps its low 16 bits and gains facility 7 (458752 is 7 &lt;&lt; 16) and the severity bit.
	/// </summary>
	internal static int HRESULT_FROM_WIN32(uint x)
	{
		int result;
		uint code;
		if ((int)x <= 0)
			code = x;
		else
			code = (x & 65535) | 458752u | 2147483648u;
		result = (int)code;
		return result;
	}
	internal static void ThrowLastWin32Error()
	{
		// GetLastError reports the calling thread's most recent error, so this must run right
		// after the failing Win32 call, before another call can overwrite it.
		uint lastError = GetLastError();
		ThrowOnHResult(HRESULT_FROM_WIN32(lastError));
	}
	internal static unsafe ut* ForwardUtHandleAlt(ut* _Val)
	{
		ut* result;
		ut* _Result = _Val;
		result = _Result;
		return result;
	}
	internal static unsafe acm* CastAejToAcm(StdRecord78* this_)
	{
		acm* result;
		acm* _Result = (acm*)this_;
		result = _Result;
		return result;
	}
	internal static unsafe acm* GetAcmFromXn2(SixteenByteBlock16* this_)
	{
		acm* result;
		acm* _Result = CastAejToAcm((StdRecord78*)this_);
		result = _Result;
		return result;
	}
	internal static unsafe ze* ForwardZeHandle(ze* _Val)
	{
		ze* result;
		ze* _Result = _Val;
		result = _Result;
		return result;
	}
	internal static unsafe ze* GetZeFromXn2(SixteenByteBlock16* this_)
	{
		ze* result;
		ze* _Result = ForwardZeHandle((ze*)this_);
		result = _Result;
		return result;
	}
	internal static unsafe int* ForwardIntPointer(int* _Arg)
	{
		int* value;
		value = _Arg;
		return value;
	}
	internal static unsafe DFXEntity** GetDfxEntityPointer(ql* this_)
	{
		DFXEntity** result;
		DFXEntity** _Result = (DFXEntity**)*(long*)this_;
		result = _Result;
		return result;
	}
	internal static unsafe ql* IncrementQlPointer(ql* this_)
	{
		*(long*)this_ = *(long*)this_ + 8L;
		return this_;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool WriteByteToFile(sbyte _Byte, _iobuf* _File)
	{
		bool result;
		// fputc returns EOF (-1) on failure, and any other return counts as success.
		int succeeded = ((fputc(_Byte, _File) != -1) ? 1 : 0);
		bool _Result = succeeded != 0;
		result = _Result;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool UngetByteFromFile(sbyte* _Byte, _iobuf* _File)
	{
		bool result;
		// The byte is cast to an unsigned byte first, so an sbyte of -1 is pushed back as 255 and
		// is not confused with EOF.
		int succeeded = ((ungetc((byte)(*_Byte), _File) != -1) ? 1 : 0);
		bool _Result = succeeded != 0;
		result = _Result;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReadByteFromFile(sbyte* _Byte, _iobuf* _File)
	{
		bool result;
		bool success;
		// At end of file or on error fgetc returns -1 and *_Byte is left unchanged; otherwise the
		// int is narrowed to sbyte, so 200 becomes -56.
		int read = fgetc(_File);
		if (read == -1)
			success = false;
		else
		{
			*_Byte = (sbyte)read;
			success = true;
		}
		result = success;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool UngetWideCharFromFile(char* _Wchar, _iobuf* _File)
	{
		bool result;
		// ungetwc returns WEOF, 65535 here, when the character cannot be pushed back.
		int succeeded = ((ungetwc(*(ushort*)_Wchar, _File) != 65535) ? 1 : 0);
		bool _Result = succeeded != 0;
		result = _Result;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReadWideCharFromFile(char* _Wchar, _iobuf* _File)
	{
		bool result;
		bool success;
		// fgetwc returns 65535 (WEOF) at end of file or on error, and *_Wchar is then left
		// untouched.
		ushort read = fgetwc(_File);
		if (read == 65535)
			success = false;
		else
		{
			*(ushort*)_Wchar = read;
			success = true;
		}
		result = success;
		return result;
	}
	internal static unsafe bp* SeekAndCopyBp(bp* this_, ulong _Off, ulong _Count)
	{
		// ukm is given the offset before uko builds the result from _Off and _Count, so any check
		// it makes runs first.
		ukm((hu*)this_, _Off);
		bp* result;
		bp* copy = uko(this_, _Off, _Count);
		result = copy;
		return result;
	}
	internal static unsafe sbyte* GetStringDataPointer(bp* this_)
	{
		sbyte* result;
		sbyte* data = zlr((hu*)this_);
		result = data;
		return result;
	}
	internal static unsafe long ReadCharsFromStream(acx* this_, char* _Ptr, long _Count)
	{
		long result;
		// Delegates to vya with the stream reinterpreted as gh; the count returned is whatever vya
		// reports.
		long _Result = vya((gh*)this_, _Ptr, _Count);
		result = _Result;
		return result;
	}
	internal static unsafe long WriteCharsToStream(acx* this_, char* _Ptr, long _Count)
	{
		long result;
		long _Result = vyb((gh*)this_, _Ptr, _Count);
		result = _Result;
		return result;
	}
	internal static unsafe aqt* ForwardAqtHandle(aqt* _Val)
	{
		aqt* result;
		aqt* _Result = _Val;
		result = _Result;
		return result;
	}
	internal static unsafe void ImbueStreamLocale(acx* this_, locale* _Loc)
	{
		// ulc's value for _Loc is handed to ulb together with this_.
		ulb(this_, ulc(_Loc));
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool WriteWideCharToFile([MarshalAs(UnmanagedType.U2)] char _Wchar, _iobuf* _File)
	{
		bool result;
		// fputwc also reports failure as 65535 (WEOF).
		int succeeded = ((fputwc(_Wchar, _File) != 65535) ? 1 : 0);
		bool _Result = succeeded != 0;
		result = _Result;
		return result;
	}
	internal static unsafe br* GetElementAtPosition(Block24Item04* this_, ulong _Pos)
	{
		br* result;
		ajf* vector = (ajf*)this_;
		// The array's base pointer is read from the first eight bytes of this_, and the element
		// address is base + _Pos × 8. Example: _Pos = 3 gives base + 24. Only the address is
		// computed, and no element is read.
		result = (br*)(*(long*)vector + (long)(_Pos * 8L));
		return result;
	}
	internal static unsafe ana* CastAnsToAna(ans* this_)
	{
		ana* result;
		ana* _Result = (ana*)this_;
		result = _Result;
		return result;
	}
	/// <summary>
	/// Two-step reinterpretation through ans to ana with no offset, so the result equals this_.
	/// </summary>
	internal static unsafe ana* GetAnaFromCq(Block24Item43* this_)
	{
		ana* result;
		ana* _Result = CastAnsToAna((ans*)this_);
		result = _Result;
		return result;
	}
}
