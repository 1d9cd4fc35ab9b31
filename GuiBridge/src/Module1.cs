/*
 * Bridges managed code to C runtime routines and to native paired-object and pointer helpers
 * through unsafe static wrappers on the partial class Module1. Two entry points are imported from
 * ucrtbase: free releases runtime-heap buffers, and _wsplitpath_s splits a wide-character path
 * into drive, directory, name and extension buffers. Most other methods take one of a few shapes.
 * Casts hand a typed handle to a reader and return the pointer it yields. Identity helpers return
 * their argument, and exchange helpers store a new pointer in a slot and return the old one.
 * Constructors prepare one part with a helper and then initialize a second part at the same
 * address h, returning h.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
	/// <summary>
	/// Binds the C runtime's free with the Cdecl convention that ucrtbase exports. Only pointers
	/// obtained from this same runtime heap may be passed, and the C standard makes free of null a
	/// no-op.
	/// </summary>
	[DllImport("ucrtbase.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal extern static unsafe void free(void* p0);

	/// <summary>
	/// Binds the secure wide-character path splitter from the C runtime. Each output buffer is
	/// followed by its capacity in characters, declared as ulong, which matches size_t only in a
	/// 64-bit process. It returns 0 on success and a nonzero error code when an argument is null or
	/// a part does not fit.
	/// </summary>
	[DllImport("ucrtbase.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal extern static unsafe int _wsplitpath_s(char* p0, char* p1, ulong p2, char* p3, ulong p4, char* p5, ulong p6, char* p7, ulong p8);

	/// <summary>
	/// Reinterprets the handle as the layout rne expects and returns the interface pointer rne
	/// yields. The pointer cast changes no bits, so h must really address that layout. The other As
	/// methods below follow the same cast-then-read pattern with their own readers.
	/// </summary>
	internal static unsafe IDFXAddinTessellator* AsAddinTessellator(Block16Item05* h)
	{
		IDFXAddinTessellator* result = rne((std.sn*)h);
		return result;
	}

	internal static unsafe IDFXTessellator* AsTessellator(Block16Item12* h)
	{
		IDFXTessellator* result = rnd((std.so*)h);
		return result;
	}

	internal static unsafe SCDFMReportData* AsReportData(Block16Item16* h)
	{
		SCDFMReportData* result = ReadReportDataPointer((std.aak*)h);
		return result;
	}

	/// <summary>
	/// Evaluates sbm on the source value first, then hands that result, h and the destination n to
	/// sbn. Returning n lets a caller chain the assignment.
	/// </summary>
	internal static unsafe EightByteBlock46* AssignFromSettingsSource(std.afr* h, EightByteBlock46* n, std.sb* _Val)
	{
		sbn(h, n, sbm(_Val));
		EightByteBlock46* result = n;
		return result;
	}

	/// <summary>
	/// Splits a wide path in one call; for example, C:\data\part.txt yields drive C:, directory
	/// \data\, name part and extension .txt. The return value is the runtime's error code, where 0
	/// means success.
	/// </summary>
	internal static unsafe int SplitPathParts(char* _Path, a.afs* _Drive, a.aft* _Dir, a.aft* _Name, a.jk* _Ext)
	{
		// The runtime trusts the fixed capacities 3, 256, 256 and 260, so the four typed buffers
		// must hold at least that many chars. The 3 leaves room for a drive letter, a colon and
		// the terminator, and a part that does not fit makes the call fail instead of being cut
		// short.
		int result = _wsplitpath_s(_Path, (char*)_Drive, 3u, (char*)_Dir, 256u, (char*)_Name, 256u, (char*)_Ext, 260u);
		return result;
	}

	internal static unsafe IPartEstimatedCostWriter* AsPartCostWriter(Block16Item13* h)
	{
		IPartEstimatedCostWriter* result = ReadPartWriterPointer((std.sr*)h);
		return result;
	}

	/// <summary>
	/// Passes the iterator to roh and returns the address it yields: a pointer to an entity
	/// pointer, one level of indirection above the entity itself.
	/// </summary>
	internal static unsafe DFXEntity** GetEntityHandle(std.qk* _It)
	{
		DFXEntity** result = roh(_It);
		return result;
	}

	/// <summary>
	/// Converts the iterator to the base iterator type by delegating to rnw.
	/// </summary>
	internal static unsafe std.bk* ToBaseIterator(std.qm* _It)
	{
		std.bk* result = rnw(_It);
		return result;
	}

	/// <summary>
	/// Has the same body as ToBaseIterator, so both return identical pointers for the same input.
	/// </summary>
	internal static unsafe std.bk* ToBaseIteratorCopy(std.qm* _It)
	{
		std.bk* result = rnw(_It);
		return result;
	}

	/// <summary>
	/// Marshals the result as a single byte, so native callers see a one-byte bool rather than the
	/// default four-byte BOOL.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNullIterator(Block16Item14* _Left, void* _)
	{
		// Answers true only when orr returns null for the left operand; the second argument takes
		// no part in the result.
		bool result = orr((std.mp*)_Left) == null ? true : false;
		return result;
	}

	internal static unsafe IDFXCadUtils* AsCadUtils(Block16Item07* h)
	{
		IDFXCadUtils* result = rnc((std.aai*)h);
		return result;
	}

	/// <summary>
	/// Mirrors AssignFromSettingsSource: scf prepares the value, scg writes it into n through h
	/// viewed as a SixteenByteBlock20, and n is returned so calls can chain.
	/// </summary>
	internal static unsafe std.afu* AssignFromConfigSource(std.cn* h, std.afu* n, Block56Item02* _Val)
	{
		scg((SixteenByteBlock20*)h, n, scf(_Val));
		std.afu* result = n;
		return result;
	}

	/// <summary>
	/// Returns the byte pointer that rnh reads from the iterator, with no copy made here.
	/// </summary>
	internal static unsafe sbyte* GetByteBuffer(std.qe* _It)
	{
		sbyte* result = rnh(_It);
		return result;
	}

	/// <summary>
	/// Returns the argument unchanged without dereferencing it, so a null pointer passes straight
	/// through. The many Identity methods below share this body and differ only in pointer type.
	/// </summary>
	internal static unsafe std.cn* IdentityCn(std.cn* _Arg)
	{
		std.cn* result = _Arg;
		return result;
	}

	/// <summary>
	/// Frees a work buffer only when it is not the caller's inline fixed buffer, so one cleanup
	/// call serves both the fixed-buffer case and the heap case. The choice rests on pointer
	/// equality alone, and whenever pBuff differs from the fixed buffer it must come from the
	/// ucrtbase heap.
	/// </summary>
	internal static unsafe void ReleaseBufferIfNotFixed(sbyte* pBuff, sbyte* pszFixedBuffer, int nFixedBufferLength)
	{
		// Comparing addresses keeps a stack or embedded buffer from ever reaching free, which
		// would corrupt the heap.
		if (pBuff != pszFixedBuffer)
		{
			free(pBuff);
		}
	}

	internal static unsafe Block16Item05* IdentitySm(Block16Item05* _Arg)
	{
		Block16Item05* result = _Arg;
		return result;
	}

	internal static unsafe std.sl* IdentitySl(std.sl* _Arg)
	{
		std.sl* result = _Arg;
		return result;
	}

	internal static unsafe std.acx* IdentityAcx(std.acx* _Val)
	{
		std.acx* result = _Val;
		return result;
	}

	/// <summary>
	/// Initializes the two parts of a paired object that share the address h: rnj runs on the aio
	/// view first, then rni runs on the ain view. The zero tag only selects this overload, and its
	/// value is never read.
	/// </summary>
	internal static unsafe StdRecord26* DefaultConstructAioAin(StdRecord26* h, std._Zero_then_variadic_args_t __)
	{
		rnj((std.aio*)h);
		rni((std.ain*)h);
		StdRecord26* result = h;
		return result;
	}

	internal static unsafe std.fb* IdentityFb(std.fb* _Arg)
	{
		std.fb* result = _Arg;
		return result;
	}

	/// <summary>
	/// Same pair pattern: the ado view at h is initialized before the aiq view at the same address,
	/// and h is returned.
	/// </summary>
	internal static unsafe std.aew* DefaultConstructAiqAdo(std.aew* h, std._Zero_then_variadic_args_t __)
	{
		rnp((std.ado*)h);
		rno((std.aiq*)h);
		std.aew* result = h;
		return result;
	}

	internal static unsafe std.cb* IdentityCb(std.cb* _Arg)
	{
		std.cb* result = _Arg;
		return result;
	}

	internal static unsafe std.la* IdentityLa(std.la* _Arg)
	{
		std.la* result = _Arg;
		return result;
	}

	internal static unsafe Block16Item06* IdentityRu(Block16Item06* _Arg)
	{
		Block16Item06* result = _Arg;
		return result;
	}

	internal static unsafe Block16Item22* IdentityMd(Block16Item22* _Arg)
	{
		Block16Item22* result = _Arg;
		return result;
	}

	internal static unsafe std.afw* IdentityAfw(std.afw* _Val)
	{
		std.afw* result = _Val;
		return result;
	}

	/// <summary>
	/// Initializes the adq view with rnz before the afw view with rny, both at the same address h.
	/// </summary>
	internal static unsafe StdRecord41* DefaultConstructAdqAfw(StdRecord41* h, std._Zero_then_variadic_args_t __)
	{
		rnz((std.adq*)h);
		rny((std.afw*)h);
		StdRecord41* result = h;
		return result;
	}

	internal static unsafe std.cs* IdentityCs(std.cs* _Arg)
	{
		std.cs* result = _Arg;
		return result;
	}

	internal static unsafe std.cl* IdentityCl(std.cl* _Arg)
	{
		std.cl* result = _Arg;
		return result;
	}

	internal static unsafe DFXGraphicalEntity** IdentityGraphicalEntityHandle(DFXGraphicalEntity** _Arg)
	{
		DFXGraphicalEntity** result = _Arg;
		return result;
	}

	internal static unsafe DFXEntityGroup** IdentityEntityGroupHandle(DFXEntityGroup** _Arg)
	{
		DFXEntityGroup** result = _Arg;
		return result;
	}

	internal static unsafe DFXEntity** IdentityEntityHandle(DFXEntity** _Arg)
	{
		DFXEntity** result = _Arg;
		return result;
	}

	internal static unsafe std.abu* IdentityAbu(std.abu* _Arg)
	{
		std.abu* result = _Arg;
		return result;
	}

	/// <summary>
	/// Works as a pointer exchange. For example, a slot holding A with *_New_val holding B ends up
	/// holding B, and the call returns A. _New_val is only read, so afterwards both slots hold B.
	/// </summary>
	internal static unsafe DFXEntity** ExchangeEntityHandle(DFXEntity*** _Val, void** _New_val)
	{
		// The old value must be read before the overwrite; swapping the two statements would
		// return the new pointer and lose A.
		DFXEntity** result = *_Val;
		*_Val = (DFXEntity**)(*_New_val);
		return result;
	}

	/// <summary>
	/// Prepares the companion argument through sdn on _Val1 and discards its result, then builds
	/// the range at h from three pointers, each passed through sdo and dereferenced.
	/// </summary>
	internal static unsafe StdRecord42* ConstructEntityHandleRange(StdRecord42* h, std._One_then_variadic_args_t _, std.abu* _Val1, DFXEntity*** _2, DFXEntity*** _3, DFXEntity*** _1)
	{
		sdn(_Val1);
		// roi receives _2 first and _1 last, matching the order the parameters are declared after
		// _Val1; keep this order when editing.
		roi((std.air*)h, *(DFXEntity***)(sdo(_2)), *(DFXEntity***)(sdo(_3)), *(DFXEntity***)(sdo(_1)));
		return h;
	}

	/// <summary>
	/// Runs the same sdn preparation as the range form, but roi is called with no pointer
	/// arguments.
	/// </summary>
	internal static unsafe StdRecord42* ConstructEntityHandleSingle(StdRecord42* h, std._One_then_variadic_args_t _, std.abu* _Val1)
	{
		sdn(_Val1);
		roi((std.air*)h);
		return h;
	}

	internal static unsafe std.agj* IdentityAgj(std.agj* _Val)
	{
		std.agj* result = _Val;
		return result;
	}

	internal static unsafe std.aez* DefaultConstructAdwAgj(std.aez* h, std._Zero_then_variadic_args_t __)
	{
		rpf((std.adw*)h);
		rpe((std.agj*)h);
		std.aez* result = h;
		return result;
	}

	internal static unsafe std.sa* IdentitySa(std.sa* _Arg)
	{
		std.sa* result = _Arg;
		return result;
	}

	internal static unsafe std.afb* DefaultConstructAdyAiz(std.afb* h, std._Zero_then_variadic_args_t __)
	{
		rph((std.ady*)h);
		rpg((std.aiz*)h);
		std.afb* result = h;
		return result;
	}

	internal static unsafe std.aby* IdentityAby(std.aby* _Arg)
	{
		std.aby* result = _Arg;
		return result;
	}

	/// <summary>
	/// Single-level counterpart of ExchangeEntityHandle for EntityInfo pointers, with the same
	/// read-then-write order.
	/// </summary>
	internal static unsafe EntityInfo* ExchangeEntityInfoHandle(EntityInfo** _Val, void** _New_val)
	{
		EntityInfo* result = *_Val;
		*_Val = (EntityInfo*)(*_New_val);
		return result;
	}

	/// <summary>
	/// sfm prepares _Val1, then rpi builds the aja view at h from the three EntityInfo pointers
	/// unwrapped by sfn, in _2, _3, _1 order.
	/// </summary>
	internal static unsafe StdRecord46* ConstructEntityInfoRange(StdRecord46* h, std._One_then_variadic_args_t _, std.aby* _Val1, EntityInfo** _2, EntityInfo** _3, EntityInfo** _1)
	{
		sfm(_Val1);
		rpi((std.aja*)h, *(EntityInfo**)(sfn(_2)), *(EntityInfo**)(sfn(_3)), *(EntityInfo**)(sfn(_1)));
		return h;
	}

	internal static unsafe StdRecord46* ConstructEntityInfoSingle(StdRecord46* h, std._One_then_variadic_args_t _, std.aby* _Val1)
	{
		sfm(_Val1);
		rpi((std.aja*)h);
		return h;
	}

	/// <summary>
	/// Default form of the EntityInfo pair: qjb runs on the aby view, then rpi is called with no
	/// pointers on the aja view, the same second step that ConstructEntityInfoSingle uses.
	/// </summary>
	internal static unsafe StdRecord46* DefaultConstructEntityInfoAja(StdRecord46* h, std._Zero_then_variadic_args_t __)
	{
		qjb((std.aby*)h);
		rpi((std.aja*)h);
		StdRecord46* result = h;
		return result;
	}

	internal static unsafe std.agk* IdentityAgk(std.agk* _Val)
	{
		std.agk* result = _Val;
		return result;
	}

	internal static unsafe std.aca* IdentityAca(std.aca* _Arg)
	{
		std.aca* result = _Arg;
		return result;
	}

	internal static unsafe std.cf* ExchangeCfHandle(std.cf** _Val, void** _New_val)
	{
		std.cf* result = *_Val;
		*_Val = (std.cf*)(*_New_val);
		return result;
	}

	/// <summary>
	/// sfr prepares _Val1, then rpk builds the agk view from the three pointers unwrapped through
	/// sfs, again in _2, _3, _1 order.
	/// </summary>
	internal static unsafe std.aeb* ConstructCfRange(std.aeb* h, std._One_then_variadic_args_t _, std.aca* _Val1, std.cf** _2, std.cf** _3, std.cf** _1)
	{
		sfr(_Val1);
		rpk((std.agk*)h, *(std.cf**)(sfs(_2)), *(std.cf**)(sfs(_3)), *(std.cf**)(sfs(_1)));
		return h;
	}

	internal static unsafe std.aeb* ConstructCfSingle(std.aeb* h, std._One_then_variadic_args_t _, std.aca* _Val1)
	{
		sfr(_Val1);
		rpk((std.agk*)h);
		return h;
	}

	/// <summary>
	/// qjc initializes the aca part before rpk runs with no pointers on the agk part at the same
	/// address.
	/// </summary>
	internal static unsafe std.aeb* DefaultConstructCfAgk(std.aeb* h, std._Zero_then_variadic_args_t __)
	{
		qjc((std.aca*)h);
		rpk((std.agk*)h);
		std.aeb* result = h;
		return result;
	}

	internal static unsafe std.bw* IdentityBw(std.bw* _Arg)
	{
		std.bw* result = _Arg;
		return result;
	}

	internal static unsafe std.acc* IdentityAcc(std.acc* _Arg)
	{
		std.acc* result = _Arg;
		return result;
	}

	internal static unsafe std.bp* ExchangeBpHandle(std.bp** _Val, void** _New_val)
	{
		std.bp* result = *_Val;
		*_Val = (std.bp*)(*_New_val);
		return result;
	}

	internal static unsafe StdRecord82* ConstructBpRange(StdRecord82* h, std._One_then_variadic_args_t _, std.acc* _Val1, std.bp** _2, std.bp** _3, std.bp** _1)
	{
		sfw(_Val1);
		rpn((std.ajb*)h, *(std.bp**)(sfx(_2)), *(std.bp**)(sfx(_3)), *(std.bp**)(sfx(_1)));
		return h;
	}

	internal static unsafe StdRecord82* ConstructBpSingle(StdRecord82* h, std._One_then_variadic_args_t _, std.acc* _Val1)
	{
		sfw(_Val1);
		rpn((std.ajb*)h);
		return h;
	}

	internal static unsafe StdRecord82* DefaultConstructBpAjb(StdRecord82* h, std._Zero_then_variadic_args_t __)
	{
		qjd((std.acc*)h);
		rpn((std.ajb*)h);
		StdRecord82* result = h;
		return result;
	}

	/// <summary>
	/// rpr initializes the aed view before rpq initializes the ajc view, both at h.
	/// </summary>
	internal static unsafe StdRecord58* DefaultConstructAedAjc(StdRecord58* h, std._Zero_then_variadic_args_t __)
	{
		rpr((std.aed*)h);
		rpq((std.ajc*)h);
		StdRecord58* result = h;
		return result;
	}

	/// <summary>
	/// Runs sgj on _Val1 and then rps on h with no pointer arguments; h is returned as the
	/// constructed object.
	/// </summary>
	internal static unsafe StdRecord31* ConstructAceSlot(StdRecord31* h, std._One_then_variadic_args_t _, std.ace* _Val1)
	{
		sgj(_Val1);
		rps((std.oy*)h);
		return h;
	}

	/// <summary>
	/// The body is empty, so a call leaves the elements from _First to _Last and the _Al argument
	/// as they were.
	/// </summary>
	internal static unsafe void DestroyDfmMoldFaceRange(DFMMoldFaceData** _First, DFMMoldFaceData** _Last, std.acg* _Al)
	{
	}

	internal static unsafe std.agl* IdentityAgl(std.agl* _Val)
	{
		std.agl* result = _Val;
		return result;
	}

	internal static unsafe std.bz* IdentityBzPtr(std.bz* _Ptr)
	{
		std.bz* result = _Ptr;
		return result;
	}

	/// <summary>
	/// Hands _Ptr to rkt together with a zero second argument; the first parameter is not
	/// consulted.
	/// </summary>
	internal static unsafe void DestroyBzPointer(std.ach* _, std.bz* _Ptr)
	{
		rkt(_Ptr, 0u);
	}

	internal static unsafe std.agn* IdentityAgn(std.agn* _Val)
	{
		std.agn* result = _Val;
		return result;
	}

	internal static unsafe void DestroyEntityInfoRange(EntityInfo** _First, EntityInfo** _Last, std.aci* _Al)
	{
	}

	/// <summary>
	/// Forwards _First, _Last and _Dest unchanged to sgr and returns sgr's result, so any bounds or
	/// overlap rules are those of sgr.
	/// </summary>
	internal static unsafe EntityInfo** CopyEntityInfoRange(EntityInfo** _First, EntityInfo** _Last, EntityInfo** _Dest)
	{
		EntityInfo** result = sgr(_First, _Last, _Dest);
		return result;
	}

	internal static unsafe std.bz* IdentityBz(std.bz* _Val)
	{
		std.bz* result = _Val;
		return result;
	}

	/// <summary>
	/// Empty body: neither aci object changes.
	/// </summary>
	internal static unsafe void SwapAci(std.aci* _Left, std.aci* _Right)
	{
	}

	internal static unsafe std.aci* IdentityAci(std.aci* _Arg)
	{
		std.aci* result = _Arg;
		return result;
	}

	/// <summary>
	/// Same exchange for a slot that holds an EntityInfo**, one level deeper than
	/// ExchangeEntityInfoHandle.
	/// </summary>
	internal static unsafe EntityInfo** ExchangeEntityInfoPointer(EntityInfo*** _Val, void** _New_val)
	{
		EntityInfo** result = *_Val;
		*_Val = (EntityInfo**)(*_New_val);
		return result;
	}

	internal static unsafe StdRecord45* ConstructEntityInfoPointerRange(StdRecord45* h, std._One_then_variadic_args_t _, std.aci* _Val1, EntityInfo*** _2, EntityInfo*** _3, EntityInfo*** _1)
	{
		sgz(_Val1);
		rpu((std.agn*)h, *(EntityInfo***)(sha(_2)), *(EntityInfo***)(sha(_3)), *(EntityInfo***)(sha(_1)));
		return h;
	}

	internal static unsafe StdRecord45* ConstructEntityInfoPointerSingle(StdRecord45* h, std._One_then_variadic_args_t _, std.aci* _Val1)
	{
		sgz(_Val1);
		rpu((std.agn*)h);
		return h;
	}

	/// <summary>
	/// qjf initializes the aci part before rpu runs with no pointers on the agn part at h.
	/// </summary>
	internal static unsafe StdRecord45* DefaultConstructAciAgn(StdRecord45* h, std._Zero_then_variadic_args_t __)
	{
		qjf((std.aci*)h);
		rpu((std.agn*)h);
		StdRecord45* result = h;
		return result;
	}

	internal static unsafe std.cc* IdentityCc(std.cc* _Arg)
	{
		std.cc* result = _Arg;
		return result;
	}

	internal static unsafe std.ow* IdentityOw(std.ow* _Val)
	{
		std.ow* result = _Val;
		return result;
	}

	internal static unsafe double* IdentityDoublePointer(double* _Arg)
	{
		double* result = _Arg;
		return result;
	}

	internal static unsafe std.op* IdentityOp(std.op* _Arg)
	{
		std.op* result = _Arg;
		return result;
	}

	/// <summary>
	/// For example, a slot pointing at the start of a double array, with a new value of null, is
	/// left null and the call returns the array pointer.
	/// </summary>
	internal static unsafe double* ExchangeDoubleHandle(double** _Val, void** _New_val)
	{
		double* result = *_Val;
		*_Val = (double*)(*_New_val);
		return result;
	}

	/// <summary>
	/// oyh prepares _Val1, then oyx builds the ow view at h from three double pointers unwrapped by
	/// sht, in _2, _3, _1 order.
	/// </summary>
	internal static unsafe StdRecord56* ConstructDoubleRange(StdRecord56* h, std._One_then_variadic_args_t _, std.op* _Val1, double** _2, double** _3, double** _1)
	{
		oyh(_Val1);
		oyx((std.ow*)h, *(double**)(sht(_2)), *(double**)(sht(_3)), *(double**)(sht(_1)));
		return h;
	}

	internal static unsafe std.aco* IdentityAco(std.aco* _Arg)
	{
		std.aco* result = _Arg;
		return result;
	}

	internal static unsafe DFMDisplayFeatGroupData* ExchangeDfmDisplayFeatGroupHandle(DFMDisplayFeatGroupData** _Val, void** _New_val)
	{
		DFMDisplayFeatGroupData* result = *_Val;
		*_Val = (DFMDisplayFeatGroupData*)(*_New_val);
		return result;
	}

	internal static unsafe StdRecord30* ConstructDisplayFeatGroupRange(StdRecord30* h, std._One_then_variadic_args_t _, std.aco* _Val1, DFMDisplayFeatGroupData** _2, DFMDisplayFeatGroupData** _3, DFMDisplayFeatGroupData** _1)
	{
		shx(_Val1);
		rqc((std.ajd*)h, *(DFMDisplayFeatGroupData**)(shy(_2)), *(DFMDisplayFeatGroupData**)(shy(_3)), *(DFMDisplayFeatGroupData**)(shy(_1)));
		return h;
	}

	internal static unsafe StdRecord30* ConstructDisplayFeatGroupSingle(StdRecord30* h, std._One_then_variadic_args_t _, std.aco* _Val1)
	{
		shx(_Val1);
		rqc((std.ajd*)h);
		return h;
	}

	/// <summary>
	/// qji initializes the aco part first; rqc then runs on the ajd part with no pointer arguments.
	/// </summary>
	internal static unsafe StdRecord30* DefaultConstructDisplayFeatGroupAjd(StdRecord30* h, std._Zero_then_variadic_args_t __)
	{
		qji((std.aco*)h);
		rqc((std.ajd*)h);
		StdRecord30* result = h;
		return result;
	}

	internal static unsafe std.bv* IdentityBvVal(std.bv* _Val)
	{
		std.bv* result = _Val;
		return result;
	}

	internal static unsafe void SwapAcr(std.acr* _Left, std.acr* _Right)
	{
	}

	/// <summary>
	/// Same body as IdentityBvVal, so the two are interchangeable for any std.bv pointer.
	/// </summary>
	internal static unsafe std.bv* IdentityBvPtr(std.bv* _Val)
	{
		std.bv* result = _Val;
		return result;
	}

	/// <summary>
	/// Only evaluates IdentityAcr on _Right and discards the result; since that returns its
	/// argument, neither operand changes.
	/// </summary>
	internal static unsafe void SwapAcrAndAssign(std.acr* _Left, std.acr* _Right)
	{
		IdentityAcr(_Right);
	}

	internal static unsafe std.acr* IdentityAcr(std.acr* _Arg)
	{
		std.acr* result = _Arg;
		return result;
	}

	internal static unsafe DFMDisplayFeatData* ExchangeDfmDisplayFeatHandle(DFMDisplayFeatData** _Val, void** _New_val)
	{
		DFMDisplayFeatData* result = *_Val;
		*_Val = (DFMDisplayFeatData*)(*_New_val);
		return result;
	}

	/// <summary>
	/// sij prepares _Val1, then rqe builds the acq view from the three DFMDisplayFeatData pointers
	/// unwrapped by sik.
	/// </summary>
	internal static unsafe StdRecord29* ConstructDisplayFeatRange(StdRecord29* h, std._One_then_variadic_args_t _, std.acr* _Val1, DFMDisplayFeatData** _2, DFMDisplayFeatData** _3, DFMDisplayFeatData** _1)
	{
		sij(_Val1);
		rqe((std.acq*)h, *(DFMDisplayFeatData**)(sik(_2)), *(DFMDisplayFeatData**)(sik(_3)), *(DFMDisplayFeatData**)(sik(_1)));
		return h;
	}

	internal static unsafe StdRecord29* ConstructDisplayFeatSingle(StdRecord29* h, std._One_then_variadic_args_t _, std.acr* _Val1)
	{
		sij(_Val1);
		rqe((std.acq*)h);
		return h;
	}

	internal static unsafe std.agp* IdentityAgp(std.agp* _Val)
	{
		std.agp* result = _Val;
		return result;
	}

	internal static unsafe GeoFloat3* IdentityGeoFloat3Arg(GeoFloat3* _Arg)
	{
		GeoFloat3* result = _Arg;
		return result;
	}

	internal static unsafe std.act* IdentityAct(std.act* _Arg)
	{
		std.act* result = _Arg;
		return result;
	}

	internal static unsafe GeoFloat3* ExchangeGeoFloat3Handle(GeoFloat3** _Val, void** _New_val)
	{
		GeoFloat3* result = *_Val;
		*_Val = (GeoFloat3*)(*_New_val);
		return result;
	}

	internal static unsafe StdRecord50* ConstructGeoFloat3Range(StdRecord50* h, std._One_then_variadic_args_t _, std.act* _Val1, GeoFloat3** _2, GeoFloat3** _3, GeoFloat3** _1)
	{
		sjc(_Val1);
		rqk((std.agp*)h, *(GeoFloat3**)(sjd(_2)), *(GeoFloat3**)(sjd(_3)), *(GeoFloat3**)(sjd(_1)));
		return h;
	}

	internal static unsafe StdRecord50* ConstructGeoFloat3Single(StdRecord50* h, std._One_then_variadic_args_t _, std.act* _Val1)
	{
		sjc(_Val1);
		rqk((std.agp*)h);
		return h;
	}

	internal static unsafe Block24Item42* IdentityMk(Block24Item42* _Val)
	{
		Block24Item42* result = _Val;
		return result;
	}

	/// <summary>
	/// Another swap with an empty body; calling it has no effect on either argument.
	/// </summary>
	internal static unsafe void SwapMx(std.mx* _Left, std.mx* _Right)
	{
	}

	internal static unsafe Block24Item29* IdentityBn(Block24Item29* _Arg)
	{
		Block24Item29* result = _Arg;
		return result;
	}

	internal static unsafe std.mx* IdentityMx(std.mx* _Arg)
	{
		std.mx* result = _Arg;
		return result;
	}

	internal static unsafe Block24Item29* ExchangeBnHandle(Block24Item29** _Val, void** _New_val)
	{
		Block24Item29* result = *_Val;
		*_Val = (Block24Item29*)(*_New_val);
		return result;
	}

	internal static unsafe std.nk* ConstructBnRange(std.nk* h, std._One_then_variadic_args_t _, std.mx* _Val1, Block24Item29** _2, Block24Item29** _3, Block24Item29** _1)
	{
		otx(_Val1);
		ozq((std.ob*)h, *(Block24Item29**)(sjq(_2)), *(Block24Item29**)(sjq(_3)), *(Block24Item29**)(sjq(_1)));
		return h;
	}

	/// <summary>
	/// Delegates the copy of GeoPartingLineInfo pointers to owm, passing all three pointers through
	/// untouched and returning owm's result.
	/// </summary>
	internal static unsafe GeoPartingLineInfo** CopyGeoPartingLineRange(GeoPartingLineInfo** _First, GeoPartingLineInfo** _Last, GeoPartingLineInfo** _Dest)
	{
		GeoPartingLineInfo** result = owm(_First, _Last, _Dest);
		return result;
	}

	/// <summary>
	/// Empty body; the pointer passed as _Ptr is not released or changed here.
	/// </summary>
	internal static unsafe void DestroyMzRange(std.mz* _, GeoPartingLineInfo** _Ptr)
	{
	}

	internal static unsafe Block24Item27* IdentityMl(Block24Item27* _Val)
	{
		Block24Item27* result = _Val;
		return result;
	}

	internal static unsafe void SwapMz(std.mz* _Left, std.mz* _Right)
	{
	}

	internal static unsafe std.mz* IdentityMz(std.mz* _Arg)
	{
		std.mz* result = _Arg;
		return result;
	}

	internal static unsafe GeoPartingLineInfo** ExchangeGeoPartingLineHandle(GeoPartingLineInfo*** _Val, void** _New_val)
	{
		GeoPartingLineInfo** result = *_Val;
		*_Val = (GeoPartingLineInfo**)(*_New_val);
		return result;
	}

	/// <summary>
	/// oub prepares _Val1, then ozl receives the three GeoPartingLineInfo** values unwrapped by
	/// sjy, in _2, _3, _1 order.
	/// </summary>
	internal static unsafe StdRecord51* ConstructGeoPartingLineRange(StdRecord51* h, std._One_then_variadic_args_t _, std.mz* _Val1, GeoPartingLineInfo*** _2, GeoPartingLineInfo*** _3, GeoPartingLineInfo*** _1)
	{
		oub(_Val1);
		ozl((std.oc*)h, *(GeoPartingLineInfo***)(sjy(_2)), *(GeoPartingLineInfo***)(sjy(_3)), *(GeoPartingLineInfo***)(sjy(_1)));
		return h;
	}

	internal static unsafe std.bl* IdentityBl(std.bl* _Val)
	{
		std.bl* result = _Val;
		return result;
	}

	internal static unsafe void SwapNb(std.nb* _Left, std.nb* _Right)
	{
	}

	internal static unsafe GeoEntityType_e* IdentityGeoEntityTypeArg(GeoEntityType_e* _Arg)
	{
		GeoEntityType_e* result = _Arg;
		return result;
	}

	internal static unsafe std.nb* IdentityNb(std.nb* _Arg)
	{
		std.nb* result = _Arg;
		return result;
	}

	internal static unsafe GeoEntityType_e* ExchangeGeoEntityTypeHandle(GeoEntityType_e** _Val, void** _New_val)
	{
		GeoEntityType_e* result = *_Val;
		*_Val = (GeoEntityType_e*)(*_New_val);
		return result;
	}

	internal static unsafe StdRecord57* ConstructGeoEntityTypeRange(StdRecord57* h, std._One_then_variadic_args_t _, std.nb* _Val1, GeoEntityType_e** _2, GeoEntityType_e** _3, GeoEntityType_e** _1)
	{
		oug(_Val1);
		ozb((std.od*)h, *(GeoEntityType_e**)(ski(_2)), *(GeoEntityType_e**)(ski(_3)), *(GeoEntityType_e**)(ski(_1)));
		return h;
	}

	internal static unsafe Block24Item47* IdentityMm(Block24Item47* _Val)
	{
		Block24Item47* result = _Val;
		return result;
	}

	internal static unsafe void SwapNd(std.nd* _Left, std.nd* _Right)
	{
	}

	internal static unsafe void** IdentityVoidPointer(void** _Arg)
	{
		void** result = _Arg;
		return result;
	}

	internal static unsafe std.nd* IdentityNd(std.nd* _Arg)
	{
		std.nd* result = _Arg;
		return result;
	}

	/// <summary>
	/// Untyped form of the exchange: whatever *_New_val holds is stored after only a cast to
	/// void**, so the slot's element type is not checked.
	/// </summary>
	internal static unsafe void** ExchangeVoidPointerHandle(void*** _Val, void** _New_val)
	{
		void** result = *_Val;
		*_Val = (void**)(*_New_val);
		return result;
	}

	internal static unsafe std.nn* ConstructVoidPointerRange(std.nn* h, std._One_then_variadic_args_t _, std.nd* _Val1, void*** _2, void*** _3, void*** _1)
	{
		oul(_Val1);
		pad((std.oe*)h, *(void***)(sks(_2)), *(void***)(sks(_3)), *(void***)(sks(_1)));
		return h;
	}

	/// <summary>
	/// rqr initializes the aen view before rqq initializes the aje view at the same address.
	/// </summary>
	internal static unsafe StdRecord24* DefaultConstructAenAje(StdRecord24* h, std._Zero_then_variadic_args_t __)
	{
		rqr((std.aen*)h);
		rqq((std.aje*)h);
		StdRecord24* result = h;
		return result;
	}

	internal static unsafe std.ci* IdentityCi(std.ci* _Val)
	{
		std.ci* result = _Val;
		return result;
	}

	internal static unsafe void SwapNf(std.nf* _Left, std.nf* _Right)
	{
	}

	internal static unsafe int* IdentityIntPointer(int* _Arg)
	{
		int* result = _Arg;
		return result;
	}

	internal static unsafe std.nf* IdentityNf(std.nf* _Arg)
	{
		std.nf* result = _Arg;
		return result;
	}

	internal static unsafe int* ExchangeIntHandle(int** _Val, void** _New_val)
	{
		int* result = *_Val;
		*_Val = (int*)(*_New_val);
		return result;
	}

	/// <summary>
	/// ouq prepares _Val1, then oyz builds the range at the of view from three int pointers
	/// unwrapped by slb.
	/// </summary>
	internal static unsafe StdRecord60* ConstructIntRange(StdRecord60* h, std._One_then_variadic_args_t _, std.nf* _Val1, int** _2, int** _3, int** _1)
	{
		ouq(_Val1);
		oyz((std.of*)h, *(int**)(slb(_2)), *(int**)(slb(_3)), *(int**)(slb(_1)));
		return h;
	}

	internal static unsafe std.agq* IdentityAgq(std.agq* _Val)
	{
		std.agq* result = _Val;
		return result;
	}

	internal static unsafe std.acw* IdentityAcw(std.acw* _Arg)
	{
		std.acw* result = _Arg;
		return result;
	}

	internal static unsafe DFMCylinderData* ExchangeDfmCylinderHandle(DFMCylinderData** _Val, void** _New_val)
	{
		DFMCylinderData* result = *_Val;
		*_Val = (DFMCylinderData*)(*_New_val);
		return result;
	}

	/// <summary>
	/// slc prepares _Val1, then rqv builds the agq view from the three DFMCylinderData pointers
	/// unwrapped by sld.
	/// </summary>
	internal static unsafe StdRecord28* ConstructCylinderRange(StdRecord28* h, std._One_then_variadic_args_t _, std.acw* _Val1, DFMCylinderData** _2, DFMCylinderData** _3, DFMCylinderData** _1)
	{
		slc(_Val1);
		rqv((std.agq*)h, *(DFMCylinderData**)(sld(_2)), *(DFMCylinderData**)(sld(_3)), *(DFMCylinderData**)(sld(_1)));
		return h;
	}

	internal static unsafe StdRecord28* ConstructCylinderSingle(StdRecord28* h, std._One_then_variadic_args_t _, std.acw* _Val1)
	{
		slc(_Val1);
		rqv((std.agq*)h);
		return h;
	}

	internal static unsafe Block24Item04* IdentityCt(Block24Item04* _Val)
	{
		Block24Item04* result = _Val;
		return result;
	}

	internal static unsafe void SwapAcy(std.acy* _Left, std.acy* _Right)
	{
	}

	internal static unsafe ATL.br* IdentityAtlBrPtr(ATL.br* _Arg)
	{
		ATL.br* result = _Arg;
		return result;
	}

	internal static unsafe std.acy* IdentityAcy(std.acy* _Arg)
	{
		std.acy* result = _Arg;
		return result;
	}

	internal static unsafe ATL.br* ExchangeAtlBrHandle(ATL.br** _Val, void** _New_val)
	{
		ATL.br* result = *_Val;
		*_Val = (ATL.br*)(*_New_val);
		return result;
	}

	/// <summary>
	/// slp prepares _Val1, then rqx builds the ajf view from the three ATL.br pointers unwrapped by
	/// slq, in _2, _3, _1 order.
	/// </summary>
	internal static unsafe StdRecord23* ConstructAtlBrRange(StdRecord23* h, std._One_then_variadic_args_t _, std.acy* _Val1, ATL.br** _2, ATL.br** _3, ATL.br** _1)
	{
		slp(_Val1);
		rqx((std.ajf*)h, *(ATL.br**)(slq(_2)), *(ATL.br**)(slq(_3)), *(ATL.br**)(slq(_1)));
		return h;
	}

	internal static unsafe StdRecord23* ConstructAtlBrSingle(StdRecord23* h, std._One_then_variadic_args_t _, std.acy* _Val1)
	{
		slp(_Val1);
		rqx((std.ajf*)h);
		return h;
	}

	internal static unsafe std.ck* IdentityCk(std.ck* _Arg)
	{
		std.ck* result = _Arg;
		return result;
	}

	internal static unsafe std.kp* IdentityKp(std.kp* _Val)
	{
		std.kp* result = _Val;
		return result;
	}

	internal static unsafe std.bu* IdentityBu(std.bu* _Val)
	{
		std.bu* result = _Val;
		return result;
	}

	internal static unsafe void SwapKo(std.ko* _Left, std.ko* _Right)
	{
	}

	internal static unsafe std.bu* IdentityBuVal(std.bu* _Val)
	{
		std.bu* result = _Val;
		return result;
	}

	/// <summary>
	/// Only passes _Right to ogs; _Left is neither read nor written here.
	/// </summary>
	internal static unsafe void SwapKoAndAssign(std.ko* _Left, std.ko* _Right)
	{
		ogs(_Right);
	}

	internal static unsafe std.sp* IdentitySp(std.sp* _Arg)
	{
		std.sp* result = _Arg;
		return result;
	}

	internal static unsafe Block24Item46* IdentityBs(Block24Item46* _Val)
	{
		Block24Item46* result = _Val;
		return result;
	}

	internal static unsafe void SwapAdh(std.adh* _Left, std.adh* _Right)
	{
	}

	internal static unsafe std.og* IdentityOg(std.og* _Val)
	{
		std.og* result = _Val;
		return result;
	}

	internal static unsafe std.co* IdentityCo(std.co* _Val)
	{
		std.co* result = _Val;
		return result;
	}

	internal static unsafe void SwapNh(std.nh* _Left, std.nh* _Right)
	{
	}

	internal static unsafe std.nh* IdentityNh(std.nh* _Arg)
	{
		std.nh* result = _Arg;
		return result;
	}

	/// <summary>
	/// Same body as ExchangeIntHandle: both replace an int* slot and return the value it held
	/// before.
	/// </summary>
	internal static unsafe int* ExchangeIntPointer(int** _Val, void** _New_val)
	{
		int* result = *_Val;
		*_Val = (int*)(*_New_val);
		return result;
	}

	/// <summary>
	/// ouz prepares _Val1, then ozg builds the og view from the three int pointers unwrapped by
	/// sni.
	/// </summary>
	internal static unsafe StdRecord59* ConstructIntPointerRange(StdRecord59* h, std._One_then_variadic_args_t _, std.nh* _Val1, int** _2, int** _3, int** _1)
	{
		ouz(_Val1);
		ozg((std.og*)h, *(int**)(sni(_2)), *(int**)(sni(_3)), *(int**)(sni(_1)));
		return h;
	}

	/// <summary>
	/// Returns the byte pointer as given; no bytes are read or copied.
	/// </summary>
	internal static unsafe sbyte* IdentitySbytePointer(sbyte* _Ptr)
	{
		sbyte* result = _Ptr;
		return result;
	}

	internal static unsafe std.bp* IdentityBpVal(std.bp* _Val)
	{
		std.bp* result = _Val;
		return result;
	}

	internal static unsafe void SwapGo(std.go* _Left, std.go* _Right)
	{
	}

	internal static unsafe std.vp* IdentityVp(std.vp* _Val)
	{
		std.vp* result = _Val;
		return result;
	}

	internal static unsafe std.vk* IdentityVk(std.vk* _Val)
	{
		std.vk* result = _Val;
		return result;
	}

	internal static unsafe Block40Item01* IdentityVf(Block40Item01* _Val)
	{
		Block40Item01* result = _Val;
		return result;
	}

	internal static unsafe Block24Item01* IdentityVd(Block24Item01* _Val)
	{
		Block24Item01* result = _Val;
		return result;
	}

	internal static unsafe Block8Item01* IdentityVa(Block8Item01* _Val)
	{
		Block8Item01* result = _Val;
		return result;
	}

	internal static unsafe Block32Item01* IdentityUx(Block32Item01* _Val)
	{
		Block32Item01* result = _Val;
		return result;
	}

	internal static unsafe std.ug* IdentityUgA(std.ug* _Val)
	{
		std.ug* result = _Val;
		return result;
	}

	/// <summary>
	/// Same body as IdentityUgA; either returns the std.ug pointer unchanged.
	/// </summary>
	internal static unsafe std.ug* IdentityUgB(std.ug* _Val)
	{
		std.ug* result = _Val;
		return result;
	}

	internal static unsafe std.ub* IdentityUb(std.ub* _Val)
	{
		std.ub* result = _Val;
		return result;
	}

	internal static unsafe std.tx* IdentityTx(std.tx* _Val)
	{
		std.tx* result = _Val;
		return result;
	}

	internal static unsafe Block72Item01* IdentityTu(Block72Item01* _Val)
	{
		Block72Item01* result = _Val;
		return result;
	}

	internal static unsafe std.tq* IdentityTqA(std.tq* _Val)
	{
		std.tq* result = _Val;
		return result;
	}

	/// <summary>
	/// Same body as IdentityTqA, so callers may use either one.
	/// </summary>
	internal static unsafe std.tq* IdentityTqB(std.tq* _Val)
	{
		std.tq* result = _Val;
		return result;
	}

	internal static unsafe std.tn* IdentityTn(std.tn* _Val)
	{
		std.tn* result = _Val;
		return result;
	}

	internal static unsafe std.sz* IdentitySz(std.sz* _Val)
	{
		std.sz* result = _Val;
		return result;
	}

	internal static unsafe std.xx* IdentityXx(std.xx* _Val)
	{
		std.xx* result = _Val;
		return result;
	}

	/// <summary>
	/// snl prepares _Val1. PassThroughVariadicTag's result is dereferenced to copy the zero tag
	/// into rxx, so that result must not be null; rxx then builds the object at h viewed as
	/// StdRecord77.
	/// </summary>
	internal static unsafe std.agw* ConstructAgwRange(std.agw* h, std._One_then_variadic_args_t _, std.aad* _Val1, std._Zero_then_variadic_args_t* _2)
	{
		snl(_Val1);
		rxx((StdRecord77*)h, *(std._Zero_then_variadic_args_t*)(PassThroughVariadicTag(_2)));
		return h;
	}

	internal static unsafe std.xz* IdentityXzA(std.xz* _Val)
	{
		std.xz* result = _Val;
		return result;
	}

	/// <summary>
	/// Same body as IdentityXzA; the pointer comes back unchanged.
	/// </summary>
	internal static unsafe std.xz* IdentityXzB(std.xz* _Val)
	{
		std.xz* result = _Val;
		return result;
	}

	internal static unsafe SixteenByteBlock20* IdentityTb(SixteenByteBlock20* _Val)
	{
		SixteenByteBlock20* result = _Val;
		return result;
	}

	internal static unsafe void SwapAaf(std.aaf* _Left, std.aaf* _Right)
	{
	}

	internal static unsafe std.aaf* IdentityAaf(std.aaf* _Arg)
	{
		std.aaf* result = _Arg;
		return result;
	}

	/// <summary>
	/// snn prepares _Val1. Then rxy builds the StdRecord81 view at h from the tag behind _2,
	/// unwrapped by sno, and from scm applied to _3; both helper results are computed before rxy
	/// runs.
	/// </summary>
	internal static unsafe std.aeu* ConstructAeuRange(std.aeu* h, std._One_then_variadic_args_t _, std.aag* _Val1, std._One_then_variadic_args_t* _2, std.aaf* _3)
	{
		snn(_Val1);
		rxy((StdRecord81*)h, *(std._One_then_variadic_args_t*)(sno(_2)), scm(_3));
		return h;
	}

	/// <summary>
	/// Like ConstructAeuRange, it takes a leading _Val1 but carries no payload: snp prepares _Val1,
	/// and rxz receives only the zero tag reached through _2.
	/// </summary>
	internal static unsafe std.aeu* DefaultConstructAeuAdk(std.aeu* h, std._One_then_variadic_args_t _, std.aag* _Val1, std._Zero_then_variadic_args_t* _2)
	{
		snp(_Val1);
		rxz((StdRecord81*)h, *(std._Zero_then_variadic_args_t*)(PassThroughVariadicTag(_2)));
		return h;
	}

	internal static unsafe std.aam* IdentityAam(std.aam* _Val)
	{
		std.aam* result = _Val;
		return result;
	}

	internal static unsafe std.tj* IdentityTj(std.tj* _Val)
	{
		std.tj* result = _Val;
		return result;
	}

	internal static unsafe std.yc* IdentityYc(std.yc* _Val)
	{
		std.yc* result = _Val;
		return result;
	}

	/// <summary>
	/// Last of the identity helpers; the std.ye pointer is returned as given, null included.
	/// </summary>
	internal static unsafe std.ye* IdentityYe(std.ye* _Val)
	{
		std.ye* result = _Val;
		return result;
	}
}
