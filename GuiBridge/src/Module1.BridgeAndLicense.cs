/*
 * Static helpers that native-style code calls on raw pointers, and they fall into a few groups.
 * One group keeps a GCHandle in the first 8 bytes of a GcHandleHolder so native memory can reach a
 * managed LicenseStatusUIBridge; the handle must be set by AllocGcHandle before GetBridgeTarget or
 * SetBridgeTarget, and cleared by FreeGcHandle last. Another group owns and deletes a
 * CDFMLicenseStatus through a stored pointer. The checked-arithmetic helpers write their output
 * only on success and otherwise return an HRESULT built from Win32 code 534. The remaining helpers
 * wrap BSTR, VARIANT, critical-section and handle ownership, or are pointer casts, identity
 * pass-throughs and empty bodies for container internals; none keep state beyond the memory passed
 * to them.
 */
using std;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using ATL;
using GuiBridge;

internal partial class Module1
{
	/// <summary>
	/// Writes _Parg into the first 8 bytes of the iterator and then hands the iterator and its
	/// container to oew, so the element pointer is in place before oew runs; returns the same
	/// iterator pointer for chaining.
	/// </summary>
	internal unsafe static std.arq* InitContainerIterator(std.arq* self, EntityInfo* _Parg, std._Container_base0* _Pvector)
	{
		*(long*)self = (long)_Parg;
		oew((std._Iterator_base0*)self, (void*)_Pvector);
		return self;
	}

	/// <summary>
	/// Assignment here has no effect: both operands are left exactly as they were.
	/// </summary>
	internal unsafe static void NoOpArqAssign(std.arq* self, std.arq* _Right)
	{
	}

	internal unsafe static std.aja* IdentityAja(std.aja* _Val)
	{
		std.aja* result = _Val;
		return result;
	}

	/// <summary>
	/// Ignores the size and tag and returns _Where unchanged, so any object built through it lives
	/// in memory the caller already owns and must release; the overloads that take the other tag
	/// types behave the same way.
	/// </summary>
	internal unsafe static void* PlacementNew(ulong size, void* _Where, w.__clr_placement_new_t tag)
	{
		void* result = _Where;
		return result;
	}

	/// <summary>
	/// Releases by treating the block as std.art and passing it to uyv; nothing is zeroed here.
	/// </summary>
	internal unsafe static void ReleaseArrBuffer(std.Block16Item03* self)
	{
		uyv((std.art*)self);
	}

	/// <summary>
	/// Reads the 8-byte handle value written by AllocGcHandle, turns it back into a GCHandle and
	/// casts its target. The cast throws if the target is some other type, and a holder that was
	/// never allocated or was already freed holds zero, which is not a valid handle.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static LicenseStatusUIBridge GetBridgeTarget(GcHandleHolder* self)
	{
		IntPtr value = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)value;
		return (LicenseStatusUIBridge)gCHandle.Target;
	}

	/// <summary>
	/// Replaces the object the existing handle refers to without allocating a new handle, so the
	/// holder's stored value stays the same and later GetBridgeTarget calls see t.
	/// </summary>
	[DebuggerStepThrough][SecurityCritical]
	internal unsafe static GcHandleHolder* SetBridgeTarget(GcHandleHolder* self, LicenseStatusUIBridge t)
	{
		IntPtr value = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Target = (object)t;
		return self;
	}

	/// <summary>
	/// Frees the handle and then zeroes the holder, so a second FreeGcHandle or a GetBridgeTarget
	/// afterwards works on a zero value rather than a dangling handle; call AllocGcHandle again
	/// before reusing the holder.
	/// </summary>
	[SecurityCritical][DebuggerStepThrough]
	internal unsafe static void FreeGcHandle(GcHandleHolder* self)
	{
		IntPtr value = new IntPtr(*(long*)self);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(long*)self = 0L;
	}

	/// <summary>
	/// GCHandle.Alloc with no type makes a normal handle, which keeps t alive for the garbage
	/// collector until FreeGcHandle runs; any handle already in the holder is overwritten without
	/// being freed.
	/// </summary>
	internal unsafe static GcHandleHolder* AllocGcHandle(GcHandleHolder* self, LicenseStatusUIBridge t)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc((object)t);
		*(long*)self = (long)intPtr.ToPointer();
		return self;
	}

	/// <summary>
	/// Reads the owned CDFMLicenseStatus pointer from the block's first 8 bytes by way of
	/// ReadLicenseStatusPtr.
	/// </summary>
	internal unsafe static CDFMLicenseStatus* GetLicenseStatusPtr(std.Block16Item03* self)
	{
		return ReadLicenseStatusPtr((std.art*)self);
	}

	/// <summary>
	/// Deletes the owned license status when the stored pointer is non-null, passing flag 1 so the
	/// memory is freed as well; a null pointer is skipped. The stored pointer is not cleared here,
	/// so SetLicenseStatusPtr is how the owner records a new value.
	/// </summary>
	internal unsafe static void ReleaseLicenseStatus(std.arv* self)
	{
		CDFMLicenseStatus* ptr = (CDFMLicenseStatus*)*(long*)self;
		void* ptr2;
		if (ptr != null)
		{
			ptr2 = DeleteLicenseStatus(ptr, 1u);
		}
		else
		{
			ptr2 = null;
		}
	}

	internal unsafe static std.arv* SetLicenseStatusPtr(std.arv* self, CDFMLicenseStatus* _Ptr_)
	{
		*(long*)self = (long)_Ptr_;
		return self;
	}

	internal unsafe static CDFMLicenseStatus* ReadLicenseStatusPtr(std.art* self)
	{
		return (CDFMLicenseStatus*)*(long*)self;
	}

	/// <summary>
	/// Runs wio on the object first and frees its 152 bytes only when bit 0 of flags is set. Flags
	/// 1 destroys and frees, flags 0 only destroys; the returned pointer is the same address either
	/// way and must not be used after a free.
	/// </summary>
	internal unsafe static void* DeleteLicenseStatus(CDFMLicenseStatus* self, uint flags)
	{
		wio(self);
		if ((flags & 1u) != 0)
		{
			delete((void*)self, 152ul);
		}
		void* result = self;
		return result;
	}

	internal unsafe static void ReleaseRefCount(std.aru* self)
	{
		oka((std._Ref_count_base*)self);
	}

	/// <summary>
	/// Fetches the object from uyp() and asks it to open its window; any state lives in whatever
	/// uyp returns.
	/// </summary>
	internal static void LaunchLicenseStatusWindow()
	{
		uyp().LaunchWindow();
	}

	internal unsafe static GuiBridge.ProcessSelector* IdentityProcessSelector(GuiBridge.ProcessSelector* self)
	{
		return self;
	}

	internal unsafe static void NoOpProcessSelector(GuiBridge.ProcessSelector* self)
	{
	}

	/// <summary>
	/// Null or empty strings leave strUnmanaged untouched. Otherwise the string is copied into a
	/// temporary HGlobal UTF-16 buffer and passed to ntc.
	/// </summary>
	internal unsafe static void CopyStringToUnmanaged(GuiBridge.ProcessSelector* self, string strManaged, std.bk* strUnmanaged)
	{
		if (!string.IsNullOrEmpty(strManaged))
		{
			IntPtr intPtr;
			char* ptr = (char*)(intPtr = Marshal.StringToHGlobalUni(strManaged)).ToPointer();
			ntc(strUnmanaged, ptr);
			// The temporary buffer is released as soon as ntc returns, so strUnmanaged must not
			// keep a pointer into it.
			Marshal.FreeHGlobal((IntPtr)(void*)ptr);
		}
	}

	/// <summary>
	/// Reports every selector as valid; the pointer is not read.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsProcessSelectorValid(GuiBridge.ProcessSelector* self)
	{
		return true;
	}

	/// <summary>
	/// Passes _Right through IdentitySg unchanged, then lets qco do the assignment on both viewed
	/// as SixteenByteBlock26, and returns self for chaining.
	/// </summary>
	internal unsafe static std.sg* AssignSg(std.sg* self, std.sg* _Right)
	{
		qco((std.SixteenByteBlock26*)self, (std.SixteenByteBlock26*)IdentitySg(_Right));
		return self;
	}

	/// <summary>
	/// vwf compares str1 with the value vty extracts from str2, and a zero result means equal; for
	/// example a result of zero gives true and any other value gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AreBrStringsEqual(ATL.br* str1, ATL.br* str2)
	{
		int num;
		if (vwf(str1, vty((ATL.jc*)str2)) == 0)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return (byte)num != 0;
	}

	/// <summary>
	/// Allocator-style copy and assignment in this and the next helper return self and read
	/// nothing, so they carry no state.
	/// </summary>
	internal unsafe static std.aba* ReturnAbaWithAllocator(std.aba* self, std.aba* _Al)
	{
		std.aba* result = self;
		return result;
	}

	[SpecialName]
	internal unsafe static std.aba* AssignAba(std.aba* self, std.aba* other)
	{
		return self;
	}

	/// <summary>
	/// Calls sws on the block and then returns the value pointer it was given, untouched.
	/// </summary>
	internal unsafe static std.abb* ClearUlReturnAbb(std.SixteenByteBlock26* self, std.abb* value)
	{
		sws(self);
		std.abb* result = value;
		return result;
	}

	/// <summary>
	/// vbe does the placement using value and _Val, and value is returned so the caller gets back
	/// the slot it supplied.
	/// </summary>
	internal unsafe static std.anu* EmplaceAnu(std.cm* self, std.anu* value, std.sb* _Val)
	{
		vbe((std.SixteenByteBlock01*)self, value, IdentitySb(_Val));
		std.anu* result = value;
		return result;
	}

	internal unsafe static std.sg* IdentitySg(std.sg* _Arg)
	{
		std.sg* result = _Arg;
		return result;
	}

	internal unsafe static std.aba* IdentityAba(std.aba* _Arg)
	{
		std.aba* result = _Arg;
		return result;
	}

	/// <summary>
	/// tkx runs on _Val1 first; the tag read through sno and the allocator are then forwarded to
	/// ConstructAdn, which builds the inner record.
	/// </summary>
	internal unsafe static std.agx* ConstructAgx(std.agx* self, std._One_then_variadic_args_t tag, std.abb* _Val1, std._One_then_variadic_args_t* tagPtr, std.aba* allocator)
	{
		tkx(_Val1);
		ConstructAdn((std.StdRecord63*)self, *sno(tagPtr), IdentityAbaArg(allocator));
		return self;
	}

	/// <summary>
	/// The allocator is only passed through; initialisation of the record is done by swr on its ye
	/// view.
	/// </summary>
	internal unsafe static std.StdRecord63* ConstructAdn(std.StdRecord63* self, std._One_then_variadic_args_t tag, std.aba* _Val1)
	{
		IdentityAbaArg(_Val1);
		swr((std.ye*)self);
		return self;
	}

	internal unsafe static std.sb* IdentitySb(std.sb* _Arg)
	{
		std.sb* result = _Arg;
		return result;
	}

	internal unsafe static std.aba* IdentityAbaArg(std.aba* _Arg)
	{
		std.aba* result = _Arg;
		return result;
	}

	internal unsafe static std.FortyByteBlock01** IdentityYdPtrPtr(std.FortyByteBlock01** _Arg)
	{
		return _Arg;
	}

	internal unsafe static ATL.br* CastSbToBr(std.sb* _Val)
	{
		ATL.br* result = (ATL.br*)_Val;
		return result;
	}

	/// <summary>
	/// Delegates entirely to FindUlBr with the same key and returns the node pointer it produces.
	/// </summary>
	internal unsafe static std.FortyByteBlock01* InsertBrIntoUl(std.SixteenByteBlock26* self, ATL.br* _Val)
	{
		std.FortyByteBlock01* result = FindUlBr(self, _Val);
		return result;
	}

	internal unsafe static void NoOpYe(std.ye* self, std.FortyByteBlock01* _Ptr)
	{
	}

	internal unsafe static ATL.br* CastTfToBr(std.tf* _Val)
	{
		ATL.br* result = (ATL.br*)_Val;
		return result;
	}

	internal unsafe static void ConstructTfFromSb2(std.ack* allocator, std.tf* _Ptr, std.sb* source)
	{
		zto((std.tf*)@new(16ul, (void*)_Ptr), IdentitySb(source));
	}

	/// <summary>
	/// Looks up key with vby, giving it the block's allocator view, the 8-byte value stored at the
	/// start of its ye view, and the key forwarded through ForwardAtlBrHandle.
	/// </summary>
	internal unsafe static std.FortyByteBlock01* FindUlBr(std.SixteenByteBlock26* self, ATL.br* key)
	{
		std.FortyByteBlock01* result = vby(GetAbaFromUl(self), *(long*)GetYeFromUl(self), ForwardAtlBrHandle(key));
		return result;
	}

	/// <summary>
	/// Same pattern as ConstructTfFromSb2 with an 8-byte slot, initialised from source by vsw.
	/// </summary>
	internal unsafe static void ConstructBrInAba(std.aba* allocator, ATL.br* _Ptr, ATL.br* source)
	{
		vsw((ATL.br*)@new(8ul, (void*)_Ptr), ForwardAtlBrHandle(source));
	}

	/// <summary>
	/// Returns the Win32 result unchanged: the number of characters copied, the size needed when
	/// nSize is too small, or zero when the variable is missing or the call fails.
	/// </summary>
	internal unsafe static uint GetEnvironmentVariable(char* lpName, char* lpBuffer, uint nSize)
	{
		uint environmentVariable = GetEnvironmentVariableW(lpName, lpBuffer, nSize);
		return environmentVariable;
	}

	/// <summary>
	/// Placement delete counterpart: nothing to free, because placement construction uses memory
	/// the caller owns.
	/// </summary>
	internal unsafe static void delete(void* pointer, void* place, m.__clr_placement_new_t tag)
	{
	}

	internal unsafe static void* PlacementNew(ulong size, void* _Where, m.__clr_placement_new_t tag)
	{
		void* result = _Where;
		return result;
	}

	internal unsafe static void* PlacementNew(ulong size, void* _Where, u.__clr_placement_new_t tag)
	{
		void* result = _Where;
		return result;
	}

	/// <summary>
	/// The product is formed in 64 bits so it cannot wrap; for example 70000 × 70000 =
	/// 4,900,000,000, above 4294967295, so the error HRESULT is returned and *piResult is left
	/// untouched.
	/// </summary>
	internal unsafe static int MultiplyUintChecked(uint* piResult, uint iLeft, uint iRight)
	{
		ulong num = (ulong)iLeft * (ulong)iRight;
		int result;
		// Fits in 32 bits: the low 32 bits are stored through an int view and 0 means success.
		if (num > 4294967295uL)
		{
			result = (int)HRESULT_FROM_WIN32(534u);
		}
		else
		{
			*(int*)piResult = (int)num;
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Clears all 40 bytes of the section so it starts in a known state before
	/// InitCriticalSectionHr.
	/// </summary>
	internal unsafe static ATL.CComCriticalSection* ZeroCriticalSection(ATL.CComCriticalSection* self)
	{
		memset((void*)self, 0, 40ul);
		return self;
	}

	internal unsafe static void NoOpCriticalSection(ATL.CComCriticalSection* self)
	{
	}

	/// <summary>
	/// A zero return from wix means failure, which is turned into an HRESULT from GetLastError;
	/// otherwise 0 is returned.
	/// </summary>
	internal unsafe static int InitCriticalSectionHr(ATL.CComCriticalSection* self)
	{
		int num = 0;
		if (wix((_RTL_CRITICAL_SECTION*)self, 0u, 0u) == 0)
		{
			num = (int)HRESULT_FROM_WIN32(GetLastError());
		}
		return num;
	}

	/// <summary>
	/// Always reports 0; DeleteCriticalSection gives no result, so there is nothing to check.
	/// </summary>
	internal unsafe static int DeleteCriticalSectionHr(ATL.CComCriticalSection* self)
	{
		DeleteCriticalSection((_RTL_CRITICAL_SECTION*)self);
		int result = 0;
		return result;
	}

	/// <summary>
	/// Passes the 8-byte value stored in lp to vic on self's ays view and returns self.
	/// </summary>
	[SpecialName]
	internal unsafe static ATL.asd* AssignAsdFromPtr(ATL.asd* self, ATL.asd* lp)
	{
		vic((ATL.ays*)self, *(long*)lp);
		return self;
	}

	/// <summary>
	/// Reads the interface pointer stored in lp and assigns it through AssignUnknownToArj, which
	/// hands it to uxn.
	/// </summary>
	[SpecialName]
	internal unsafe static ATL.ase* AssignAseFromUnknown(ATL.ase* self, ATL.ase* lp)
	{
		AssignUnknownToArj((ATL.arj*)self, (IUnknown*)*(long*)lp);
		return self;
	}

	/// <summary>
	/// Stores a fresh copy of src's string in self. If src held a string but the copy came back
	/// null, the allocation failed and ThrowOnHResult is raised with a fixed negative HRESULT.
	/// </summary>
	[SpecialName]
	internal unsafe static ATL.CComBSTR* AssignBstr(ATL.CComBSTR* self, ATL.CComBSTR* src)
	{
		*(long*)self = (long)CopyBstrAlloc(src);
		if (!IsBstrNull(src) && IsBstrNull(self))
		{
			ThrowOnHResult(-2147024882);
		}
		return self;
	}

	/// <summary>
	/// A null source gives null. A non-null source is duplicated with SysAllocStringByteLen at its
	/// SysStringByteLen length, so the copy keeps the exact byte count rather than stopping at an
	/// embedded zero.
	/// </summary>
	internal unsafe static char* CopyBstrAlloc(ATL.CComBSTR* self)
	{
		char* result;
		if (IsBstrNull(self))
		{
			result = null;
		}
		else if (*(long*)self != 0L)
		{
			result = SysAllocStringByteLen(*(long*)self, SysStringByteLen(*(long*)self));
		}
		else
		{
			result = SysAllocStringByteLen(0L, 0u);
		}
		return result;
	}

	/// <summary>
	/// A BSTR is null exactly when its stored 8-byte pointer is zero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsBstrNull(ATL.CComBSTR* self)
	{
		int num = (*(long*)self == 0L) ? 1 : 0;
		return (byte)num != 0;
	}

	/// <summary>
	/// The first 16 bits of a VARIANT are its type tag; setting them to zero marks self as empty
	/// before vex copies varSrc into it.
	/// </summary>
	[SpecialName]
	internal unsafe static ATL.CComVariant* AssignVariant(ATL.CComVariant* self, ATL.CComVariant* varSrc)
	{
		*(short*)self = 0;
		vex(self, (tagVARIANT*)varSrc);
		return self;
	}

	/// <summary>
	/// Returns VariantCopy's HRESULT unchanged; the caller must check it.
	/// </summary>
	internal unsafe static int CopyVariant(ATL.CComVariant* self, tagVARIANT* pSrc)
	{
		int result = VariantCopy((tagVARIANT*)self, pSrc);
		return result;
	}

	/// <summary>
	/// Stores the manager pointer in the first 8 bytes of the nil string data.
	/// </summary>
	internal unsafe static void SetStringMgr(ATL.CNilStringData* self, ATL.IAtlStringMgr* pMgr)
	{
		*(long*)self = (long)pMgr;
	}

	/// <summary>
	/// A span is a single 64-bit value, so assignment copies those 8 bytes.
	/// </summary>
	[SpecialName]
	internal unsafe static ATL.CFileTimeSpan* AssignFileTimeSpan(ATL.CFileTimeSpan* self, ATL.CFileTimeSpan* span)
	{
		*(long*)self = *(long*)span;
		return self;
	}

	/// <summary>
	/// Reports 0 and does no other work.
	/// </summary>
	internal static int _AfxInitManaged()
	{
		int num = 0;
		return num;
	}

	/// <summary>
	/// Assignment leaves self unchanged; dcSrc is not read.
	/// </summary>
	[SpecialName]
	internal unsafe static CDumpContext* AssignDumpContext(CDumpContext* self, CDumpContext* dcSrc)
	{
		return self;
	}

	/// <summary>
	/// self is zeroed first, then takes the handle that DetachHandle removes from source, so
	/// ownership moves and is not shared. For example, with source holding H, afterwards self holds
	/// H and source holds 0.
	/// </summary>
	[SpecialName]
	internal unsafe static ATL.CHandle* TransferHandleFrom(ATL.CHandle* self, ATL.CHandle* source)
	{
		*(long*)self = 0L;
		SetHandleValue(self, DetachHandle(source));
		return self;
	}

	internal unsafe static void SetHandleValue(ATL.CHandle* self, void* handle)
	{
		*(long*)self = (long)handle;
	}

	/// <summary>
	/// Returns the stored handle and clears the slot, so the caller becomes the only owner.
	/// </summary>
	internal unsafe static void* DetachHandle(ATL.CHandle* self)
	{
		void* result;
		void* handle = (void*)*(long*)self;
		*(long*)self = 0L;
		result = handle;
		return result;
	}

	internal unsafe static ATL.CAtlReleaseManagedClassFactories* IdentityReleaseFactories(ATL.CAtlReleaseManagedClassFactories* self)
	{
		return self;
	}

	/// <summary>
	/// Reinterprets the manager as its interface pointer at the same address, without adjusting it.
	/// </summary>
	internal unsafe static ATL.IAtlStringMgr* AsStringMgrInterface(ATL.CAtlStringMgr* self)
	{
		ATL.IAtlStringMgr* result = (ATL.IAtlStringMgr*)self;
		return result;
	}

	/// <summary>
	/// Runs vgb for the string manager's static setup and returns the initializer pointer.
	/// </summary>
	internal unsafe static ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* InitStringMgrStatics(ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* self)
	{
		vgb();
		return self;
	}

	internal unsafe static void* GetStringMgrInitializerPtr(ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* self)
	{
		return self;
	}

	/// <summary>
	/// Forwards the copy to AssignAxp through the axp view of both operands.
	/// </summary>
	[SpecialName]
	internal unsafe static atp* AssignAtp(atp* self, atp* cp)
	{
		AssignAxp((axp*)self, (axp*)cp);
		return self;
	}

	/// <summary>
	/// Exception-pointer lifetime is managed only by the runtime helpers: __ExceptionPtrDestroy
	/// here and __ExceptionPtrCopy in the assignment below.
	/// </summary>
	internal unsafe static void DestroyExceptionPtr(std.exception_ptr* self)
	{
		__ExceptionPtrDestroy((void*)self);
	}

	[SpecialName]
	internal unsafe static std.exception_ptr* AssignExceptionPtr(std.exception_ptr* self, std.exception_ptr* _Rhs)
	{
		__ExceptionPtrCopy((void*)self, (void*)_Rhs);
		return self;
	}

	/// <summary>
	/// Teardown goes through the base std.exception view with nun; the same applies to bad_weak_ptr
	/// below, while range_error uses nqh through runtime_error.
	/// </summary>
	internal unsafe static void DestroyBadVariantAccess(std.bad_variant_access* self)
	{
		nun((std.exception*)self);
	}

	internal unsafe static std._Iterator_base12* AssignIteratorBase(std._Iterator_base12* self, std._Iterator_base12* _Right)
	{
		*(long*)self = *(long*)_Right;
		std._Iterator_base12* result = self;
		return result;
	}

	internal unsafe static void DestroyBadWeakPtr(std.bad_weak_ptr* self)
	{
		nun((std.exception*)self);
	}

	internal unsafe static void DestroyRangeError(std.range_error* self)
	{
		nqh((std.runtime_error*)self);
	}

	/// <summary>
	/// Only negative HRESULTs are errors; 0 and positive success codes such as 1 return normally,
	/// while for example a negative value reaches _com_issue_error.
	/// </summary>
	internal static void ThrowIfFailed(int hr)
	{
		if (hr < 0)
		{
			_com_issue_error(hr);
		}
	}

	[SpecialName]
	internal unsafe static _bstr_t* AssignBstrT(_bstr_t* self, _bstr_t* s)
	{
		*(long*)self = *(long*)s;
		ReleaseBstrT(self);
		return self;
	}

	internal unsafe static void ReleaseBstrT(_bstr_t* self)
	{
		if (*(long*)self != 0L)
		{
			vhi(*(long*)self);
		}
	}

	/// <summary>
	/// VariantInit first makes self an empty VARIANT, because VariantCopy clears its destination
	/// before copying and would otherwise act on whatever bytes were there; a failed copy is raised
	/// through ThrowIfFailed.
	/// </summary>
	[SpecialName]
	internal unsafe static _variant_t* AssignVariantT(_variant_t* self, _variant_t* varSrc)
	{
		VariantInit((tagVARIANT*)self);
		ThrowIfFailed(VariantCopy((tagVARIANT*)self, (tagVARIANT*)varSrc));
		return self;
	}

	/// <summary>
	/// Hands the block's allocator view and its azi view to vjz, which does the teardown.
	/// </summary>
	internal unsafe static void DestroyAun(std.aun* self)
	{
		DestroyAuwContents((std.SixteenByteBlock03*)self);
	}

	internal unsafe static std.aun* AssignAun(std.aun* self, std.aun* _Right)
	{
		AssignAuw((std.SixteenByteBlock03*)self, (std.SixteenByteBlock03*)_Right);
		std.aun* result = self;
		return result;
	}

	/// <summary>
	/// Both views are taken from the same SixteenByteBlock03 address by casting.
	/// </summary>
	internal unsafe static void DestroyAuwContents(std.SixteenByteBlock03* self)
	{
		std.ayv* allocator = GetAyvFromAuw(self);
		vjz(allocator, GetAziFromAuw(self));
	}

	internal unsafe static void DestroyAum(std.aum* self)
	{
		vij(self);
	}

	/// <summary>
	/// Copies the 8-byte value from cp and then calls vil on self.
	/// </summary>
	[SpecialName]
	internal unsafe static axp* AssignAxp(axp* self, axp* cp)
	{
		*(long*)self = *(long*)cp;
		vil(self);
		return self;
	}

	internal unsafe static ATL.arj* AssignUnknownToArj(ATL.arj* self, IUnknown* lp)
	{
		uxn((ATL.aro*)self, lp);
		return self;
	}

	internal unsafe static void NoOpAyv(std.ayv* self, std.FortyEightByteBlock02* _Ptr)
	{
	}

	internal unsafe static std.ayv* GetAyvFromAuw(std.SixteenByteBlock03* self)
	{
		std.ayv* result = IdentityAyv((std.ayv*)self);
		return result;
	}

	internal unsafe static std.azi* GetAziFromAuw(std.SixteenByteBlock03* self)
	{
		std.azi* result = CastAzxToAzi((std.StdRecord66*)self);
		return result;
	}

	/// <summary>
	/// Self-assignment returns at once, so nothing is torn down before it could be copied from.
	/// </summary>
	internal unsafe static std.SixteenByteBlock03* AssignAuw(std.SixteenByteBlock03* self, std.SixteenByteBlock03* _Right)
	{
		std.SixteenByteBlock03* result;
		if (self == IdentityAuw(_Right))
		{
			result = self;
		}
		else
		{
			std.azi* ptr = GetAziFromAuw(self);
			std.azi* ptr2 = GetAziFromAuwAlt(_Right);
			// vhs runs on self before vki copies from _Right; the getter and NoOpAziPair calls
			// between them only produce values that are discarded.
			vhs(self);
			GetAbbFromAuw(_Right);
			GetAbbFromAuwAlt(self);
			NoOpAziPair(ptr, ptr2);
			vki(self, _Right);
			result = self;
		}
		return result;
	}

	internal unsafe static std.azj* GetAzjFromAum(std.aum* self)
	{
		std.azj* result = CastAzzToAzj((std.StdRecord32*)self);
		return result;
	}

	internal unsafe static std.azj* GetAzjFromAumAlt(std.aum* self)
	{
		std.azj* result = CastAzzToAzjAlt((std.StdRecord32*)self);
		return result;
	}

	internal unsafe static std.azj* ReturnAzjAlloc(std.azj* self, std.azj* _Al)
	{
		std.azj* result = self;
		return result;
	}

	[SpecialName]
	internal unsafe static std.azj* AssignAzj(std.azj* self, std.azj* other)
	{
		return self;
	}

	[SpecialName]
	internal unsafe static std.gn* AssignGn(std.gn* self, std.gn* other)
	{
		return self;
	}

	[SpecialName]
	internal unsafe static std.go* AssignGo(std.go* self, std.go* other)
	{
		return self;
	}

	internal unsafe static std.azi* CastAzxToAzi(std.StdRecord66* self)
	{
		std.azi* result = (std.azi*)self;
		return result;
	}

	internal unsafe static std.azi* GetAziFromAuwAlt(std.SixteenByteBlock03* self)
	{
		std.azi* result = CastAzxToAziAlt((std.StdRecord66*)self);
		return result;
	}

	internal unsafe static std.abb* GetAbbFromAuw(std.SixteenByteBlock03* self)
	{
		std.abb* result = CastBapToAbb((std.bap*)self);
		return result;
	}

	internal unsafe static std.abb* GetAbbFromAuwAlt(std.SixteenByteBlock03* self)
	{
		std.abb* result = CastBapToAbbAlt((std.bap*)self);
		return result;
	}

	internal unsafe static std.azj* CastAzzToAzj(std.StdRecord32* self)
	{
		std.azj* result = (std.azj*)self;
		return result;
	}

	internal unsafe static std.azj* CastAzzToAzjAlt(std.StdRecord32* self)
	{
		std.azj* result = (std.azj*)self;
		return result;
	}

	/// <summary>
	/// Frees _Count elements of 24 bytes each; for example 10 elements release 240 bytes, so the
	/// count must match the one used to allocate.
	/// </summary>
	internal unsafe static void DeallocDfmDouble3Array(std.azj* self, DFMDouble3* _Ptr, ulong _Count)
	{
		nva((void*)_Ptr, _Count * 24ul);
	}

	internal unsafe static std.abb* CastBapToAbb(std.bap* self)
	{
		std.abb* result = (std.abb*)self;
		return result;
	}

	internal unsafe static std.abb* CastBapToAbbAlt(std.bap* self)
	{
		std.abb* result = (std.abb*)self;
		return result;
	}

	internal unsafe static std.azi* CastAzxToAziAlt(std.StdRecord66* self)
	{
		std.azi* result = (std.azi*)self;
		return result;
	}

	/// <summary>
	/// Checks for room before adding: for example tLeft = MaxValue − 5 and tRight = 6 gives 5 &lt;
	/// 6, an overflow, so the error HRESULT is returned and *ptResult is not written.
	/// </summary>
	internal unsafe static int AddUlongChecked(ulong* ptResult, ulong tLeft, ulong tRight)
	{
		int result;
		if (ulong.MaxValue - tLeft < tRight)
		{
			result = (int)HRESULT_FROM_WIN32(534u);
		}
		else
		{
			*ptResult = tLeft + tRight;
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Each CategoryStub helper from here on ignores pszCategoryName and returns self unchanged, so
	/// building one of these objects records nothing.
	/// </summary>
	internal unsafe static ATL.bar* CategoryStubBar(ATL.bar* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static ATL.bat* CategoryStubBat(ATL.bat* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static ATL.bav* CategoryStubBav(ATL.bav* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static ATL.bax* CategoryStubBax(ATL.bax* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static ATL.baz* CategoryStubBaz(ATL.baz* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static ATL.bbb* CategoryStubBbb(ATL.bbb* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static ATL.bbd* CategoryStubBbd(ATL.bbd* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static ATL.bbf* CategoryStubBbf(ATL.bbf* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static ATL.bbh* CategoryStubBbh(ATL.bbh* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static ATL.bbj* CategoryStubBbj(ATL.bbj* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static ATL.bbl* CategoryStubBbl(ATL.bbl* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static ATL.bbn* CategoryStubBbn(ATL.bbn* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static ATL.bbp* CategoryStubBbp(ATL.bbp* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static ATL.bbr* CategoryStubBbr(ATL.bbr* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static ATL.bbt* CategoryStubBbt(ATL.bbt* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static ATL.bbv* CategoryStubBbv(ATL.bbv* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static ATL.bbx* CategoryStubBbx(ATL.bbx* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static ATL.bbz* CategoryStubBbz(ATL.bbz* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static ATL.bcb* CategoryStubBcb(ATL.bcb* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static ATL.bcd* CategoryStubBcd(ATL.bcd* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static ATL.bcf* CategoryStubBcf(ATL.bcf* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static ATL.bch* CategoryStubBch(ATL.bch* self, char* pszCategoryName)
	{
		return self;
	}

	internal unsafe static ATL.bcj* CategoryStubBcj(ATL.bcj* self, char* pszCategoryName)
	{
		return self;
	}

	/// <summary>
	/// Multiplies only when the product fits, tested by division so the check itself cannot
	/// overflow; a zero product is written and success returned on any error path's absence.
	/// </summary>
	internal unsafe static int MultiplyUlongChecked(ulong* ptResult, ulong tLeft, ulong tRight)
	{
		int result;
		// A zero left operand is handled first, which avoids dividing by zero in the next test and
		// always gives a product of 0.
		if (tLeft == 0)
		{
			*ptResult = 0;
			result = 0;
		}
		else if (ulong.MaxValue / tLeft < tRight)
		{
			result = (int)HRESULT_FROM_WIN32(534u);
		}
		else
		{
			*ptResult = tLeft * tRight;
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Same headroom test as AddUlongChecked for int: with tLeft = int.MaxValue − 1 and tRight = 2,
	/// 1 &lt; 2 reports overflow.
	/// </summary>
	internal unsafe static int AddIntChecked(int* ptResult, int tLeft, int tRight)
	{
		int result;
		if (int.MaxValue - tLeft < tRight)
		{
			result = (int)HRESULT_FROM_WIN32(534u);
		}
		else
		{
			*ptResult = tLeft + tRight;
			result = 0;
		}
		return result;
	}

	internal unsafe static void DestroyAym(ATL.aym* self)
	{
		vhy(self);
	}

	/// <summary>
	/// In C#, + binds tighter than &amp;, so this rounds n up to a multiple of nAlign: with n = 13
	/// and nAlign = 8, (13 + 7) &amp; ~7 = 16. The mask only works when nAlign is a power of two.
	/// </summary>
	internal static int AlignSize(int n, uint nAlign)
	{
		int result = n + ((int)nAlign - 1) & ~((int)nAlign - 1);
		return result;
	}

	/// <summary>
	/// Unsigned version of the headroom test: uint.MaxValue − tLeft must be at least tRight; on
	/// success the sum is stored through an int view of the same 4 bytes.
	/// </summary>
	internal unsafe static int AddUintChecked(uint* ptResult, uint tLeft, uint tRight)
	{
		int result;
		if (uint.MaxValue - tLeft < tRight)
		{
			result = (int)HRESULT_FROM_WIN32(534u);
		}
		else
		{
			*(int*)ptResult = (int)(tLeft + tRight);
			result = 0;
		}
		return result;
	}

	internal unsafe static void DestroyAxp(axp* self)
	{
		vis(self);
	}

	internal unsafe static std.azj* IdentityAzj(std.azj* _Arg)
	{
		std.azj* result = _Arg;
		return result;
	}

	/// <summary>
	/// Stores the new pointer and returns the old one; for example with *_Val = A and *_New_val =
	/// B, afterwards *_Val = B and A is returned. The two Exchange helpers for
	/// FortyEightByteBlock02 below work the same way.
	/// </summary>
	internal unsafe static DFMDouble3* ExchangeDfmPointer(DFMDouble3** _Val, void** _New_val)
	{
		DFMDouble3* result;
		DFMDouble3* ptr = (DFMDouble3*)*(long*)_Val;
		*(long*)_Val = *(long*)_New_val;
		result = ptr;
		return result;
	}

	/// <summary>
	/// Reads the three pointer values (first element, one past the last element, end of capacity)
	/// and passes them to vkq; the allocator is only passed through.
	/// </summary>
	internal unsafe static std.StdRecord32* ConstructAzzWithRange(std.StdRecord32* self, std._One_then_variadic_args_t tag, std.azj* _Val1, DFMDouble3** first, DFMDouble3** last, DFMDouble3** end)
	{
		IdentityAzjArg(_Val1);
		vkq((std.bdc*)self, *(long*)IdentityDfmPtrPtrArg(first), *(long*)IdentityDfmPtrPtrArg(last), *(long*)IdentityDfmPtrPtrArg(end));
		return self;
	}

	/// <summary>
	/// Same as ConstructAzzWithRange, but vkq receives no pointers.
	/// </summary>
	internal unsafe static std.StdRecord32* ConstructAzzEmpty(std.StdRecord32* self, std._One_then_variadic_args_t tag, std.azj* _Val1)
	{
		IdentityAzjArg(_Val1);
		vkq((std.bdc*)self);
		return self;
	}

	internal unsafe static std.ayv* IdentityAyv(std.ayv* _Val)
	{
		std.ayv* result = _Val;
		return result;
	}

	internal unsafe static std.SixteenByteBlock03* IdentityAuw(std.SixteenByteBlock03* _Val)
	{
		std.SixteenByteBlock03* result = _Val;
		return result;
	}

	internal unsafe static void NoOpAziPair(std.azi* _Left, std.azi* _Right)
	{
	}

	/// <summary>
	/// The abb argument is only passed through; the inner record is set up by ResetAzx with the
	/// zero-argument tag.
	/// </summary>
	internal unsafe static std.bap* ConstructBapWithAbb(std.bap* self, std._One_then_variadic_args_t tag, std.abb* _Val1, std._Zero_then_variadic_args_t* zeroTag)
	{
		PassThroughIterator(_Val1);
		ResetAzx((std.StdRecord66*)self, *PassThroughVariadicTag(zeroTag));
		return self;
	}

	internal unsafe static void NoOpDfmRange(DFMDouble3* _First, DFMDouble3* _Last, std.azj* _Al)
	{
	}

	[SpecialName]
	internal unsafe static std.ko* AssignKo(std.ko* self, std.ko* other)
	{
		return self;
	}

	/// <summary>
	/// vij is called only when the stored pointer is non-zero, so an empty slot is skipped.
	/// </summary>
	internal unsafe static void ReleaseBcz(std.EightByteBlock04* self)
	{
		if (*(long*)self != 0L)
		{
			vij(*(long*)self);
		}
	}

	internal unsafe static std.ayv* GetAyvFromAuwAltTwo(std.SixteenByteBlock03* self)
	{
		std.ayv* result = IdentityAyvArg((std.ayv*)self);
		return result;
	}

	/// <summary>
	/// Converts the element count to bytes with ComputeNodeByteSize before allocating with nuf.
	/// </summary>
	internal unsafe static std.FortyEightByteBlock02* AllocAyu(std.azi* self, ulong _Count)
	{
		std.FortyEightByteBlock02* result = (std.FortyEightByteBlock02*)nuf(ComputeNodeByteSize(_Count));
		return result;
	}

	/// <summary>
	/// When the requested capacity is above what vku reports, vks is called first; vkt then runs
	/// with the new capacity in every case.
	/// </summary>
	internal unsafe static void ReserveAum(std.aum* self, ulong _Newcapacity)
	{
		if (_Newcapacity > vku(self))
		{
			vks();
		}
		vkt(self, _Newcapacity);
	}

	/// <summary>
	/// The constant equals ulong.MaxValue divided by 24 and rounded down, the 24 being the
	/// per-element byte count that DeallocDfmDouble3Array uses, so a count at or below it times 24
	/// does not exceed 64 bits.
	/// </summary>
	internal unsafe static ulong MaxSizeAzj(std.azj* allocator)
	{
		ulong result = 768614336404564650ul;
		return result;
	}

	/// <summary>
	/// oyw turns the count into the byte size passed to nuf.
	/// </summary>
	internal unsafe static DFMDouble3* AllocDfmDouble3(std.azj* self, ulong _Count)
	{
		DFMDouble3* result = (DFMDouble3*)nuf(oyw(_Count));
		return result;
	}

	/// <summary>
	/// vlo resets the record through its ayv view; the IdentityAzi call has no effect.
	/// </summary>
	internal unsafe static std.StdRecord66* ResetAzx(std.StdRecord66* self, std._Zero_then_variadic_args_t tag)
	{
		IdentityAzi((std.azi*)self);
		vlo((std.ayv*)self);
		return self;
	}

	internal unsafe static std.FortyEightByteBlock02* ExchangeAyuPointer(std.FortyEightByteBlock02** _Val, std.FortyEightByteBlock02** _New_val)
	{
		std.FortyEightByteBlock02* result;
		std.FortyEightByteBlock02* ptr = (std.FortyEightByteBlock02*)*(long*)_Val;
		*(long*)_Val = *(long*)_New_val;
		result = ptr;
		return result;
	}

	internal unsafe static DFMDouble3** IdentityDfmPtrPtr(DFMDouble3** _Arg)
	{
		return _Arg;
	}

	internal unsafe static DFMDouble3* DerefDfmPtr(DFMDouble3** _It)
	{
		DFMDouble3* result = (DFMDouble3*)*(long*)_It;
		return result;
	}

	internal unsafe static std.azj* IdentityAzjArg(std.azj* _Arg)
	{
		std.azj* result = _Arg;
		return result;
	}

	internal unsafe static DFMDouble3** IdentityDfmPtrPtrArg(DFMDouble3** _Arg)
	{
		return _Arg;
	}

	internal unsafe static DFMDouble3** IdentityDfmPtrPtrAlt(DFMDouble3** _Arg)
	{
		DFMDouble3** result = _Arg;
		return result;
	}

	internal unsafe static DFMDouble3* LoadDfmPointer(DFMDouble3** _Val)
	{
		DFMDouble3* result = (DFMDouble3*)*(long*)_Val;
		return result;
	}

	internal unsafe static void ConstructAyuFromPtr(std.FortyEightByteBlock02** _Obj, std.FortyEightByteBlock02** source)
	{
		*(long*)@new(8ul, (void*)IdentityAyuPtrPtr(_Obj)) = *(long*)IdentityAyuPtrPtrAlt(source);
	}

	internal unsafe static std.ayv* IdentityAyvArg(std.ayv* _Val)
	{
		std.ayv* result = _Val;
		return result;
	}

	/// <summary>
	/// Releases _Count nodes of 48 bytes each; for example 3 nodes free 144 bytes.
	/// </summary>
	internal unsafe static void DeallocAyuArray(std.azi* _Al, std.FortyEightByteBlock02* _Ptr, ulong _Count)
	{
		nva((void*)_Ptr, _Count * 48ul);
	}

	internal unsafe static std.azi* IdentityAzi(std.azi* self)
	{
		return self;
	}

	internal unsafe static void ReleaseBcw(std.Block24Item24* self)
	{
		vls(self);
	}

	internal unsafe static std.bdq* GetBdqFromBcw(std.Block24Item24* self)
	{
		std.bdq* result = CastBdrToBdq((std.StdRecord47*)self);
		return result;
	}

	/// <summary>
	/// FeatureParam elements are 24 bytes each, so the byte count is _Count × 24.
	/// </summary>
	internal unsafe static void DeallocFeatureParamArray(std.bdq* self, FeatureParam* _Ptr, ulong _Count)
	{
		nva((void*)_Ptr, _Count * 24ul);
	}

	internal unsafe static std.bdq* CastBdrToBdq(std.StdRecord47* self)
	{
		std.bdq* result = (std.bdq*)self;
		return result;
	}

	internal unsafe static std.bdu* IdentityBdu(std.bdu* _Val)
	{
		std.bdu* result = _Val;
		return result;
	}

	/// <summary>
	/// Flag 0 runs teardown without freeing, so the 16 bytes at _Ptr stay with whoever allocated
	/// them.
	/// </summary>
	internal unsafe static void ReleaseBduSlot(std.azi* allocator, std.bdu* _Ptr)
	{
		DeleteBdu(_Ptr, 0u);
	}

	internal unsafe static void NoOpAyuPtr(std.FortyEightByteBlock02** _Obj)
	{
	}

	internal unsafe static DFMDouble3* IdentityDfm(DFMDouble3* _Ptr)
	{
		DFMDouble3* result = _Ptr;
		return result;
	}

	internal unsafe static std.FortyEightByteBlock02* ConstructAyuFromBdu(std.SixteenByteBlock03* self, std.bdu* _Val)
	{
		std.FortyEightByteBlock02* result = ConstructAyuFromBduAlt(self, _Val);
		return result;
	}

	internal unsafe static std.FortyEightByteBlock02** IdentityAyuPtrPtr(std.FortyEightByteBlock02** _Val)
	{
		return _Val;
	}

	internal unsafe static std.FortyEightByteBlock02** IdentityAyuPtrPtrAlt(std.FortyEightByteBlock02** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// DestroyBduContents runs first; the 16 bytes are freed only when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DeleteBdu(std.bdu* self, uint flags)
	{
		DestroyBduContents(self);
		if ((flags & 1u) != 0)
		{
			delete((void*)self, 16ul);
		}
		void* result = self;
		return result;
	}

	internal unsafe static void DestroyBduContents(std.bdu* self)
	{
		vsx((ATL.br*)self);
	}

	internal unsafe static void DeallocAyuArrayAlt(std.azi* self, std.FortyEightByteBlock02* _Ptr, ulong _Count)
	{
		nva((void*)_Ptr, _Count * 48ul);
	}

	internal unsafe static DFMDouble3* IdentityDfmArg(DFMDouble3* _Arg)
	{
		DFMDouble3* result = _Arg;
		return result;
	}

	/// <summary>
	/// Builds the node with vmz from the block's azi view, the 8-byte value at the start of its ayv
	/// view, and value.
	/// </summary>
	internal unsafe static std.FortyEightByteBlock02* ConstructAyuFromBduAlt(std.SixteenByteBlock03* self, std.bdu* value)
	{
		std.FortyEightByteBlock02* result = vmz(GetAziFromAuw(self), *(long*)GetAyvFromAuw(self), IdentityBduArg(value));
		return result;
	}

	internal unsafe static FeatureParam* IdentityFeatureParam(FeatureParam* _Ptr)
	{
		FeatureParam* result = _Ptr;
		return result;
	}

	/// <summary>
	/// Flag 0: DeleteFeatureParam runs vmt on the element but does not free its 24 bytes.
	/// </summary>
	internal unsafe static void ReleaseFeatureParamSlot(std.bdq* allocator, FeatureParam* _Ptr)
	{
		DeleteFeatureParam(_Ptr, 0u);
	}

	internal unsafe static std.FortyEightByteBlock02* ExchangeAyuPointerAlt(std.FortyEightByteBlock02** _Val, void** _New_val)
	{
		std.FortyEightByteBlock02* result;
		std.FortyEightByteBlock02* ptr = (std.FortyEightByteBlock02*)*(long*)_Val;
		*(long*)_Val = *(long*)_New_val;
		result = ptr;
		return result;
	}

	/// <summary>
	/// Same pattern as DeleteBdu with a 24-byte size and vmt for the teardown.
	/// </summary>
	internal unsafe static void* DeleteFeatureParam(FeatureParam* self, uint flags)
	{
		vmt(self);
		if ((flags & 1u) != 0)
		{
			delete((void*)self, 24ul);
		}
		return self;
	}

	internal unsafe static std.FortyEightByteBlock02** IdentityAyuPtrPtrArg(std.FortyEightByteBlock02** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void ConstructAyuFromPtrAlt(std.FortyEightByteBlock02** _Obj, std.FortyEightByteBlock02** source)
	{
		*(long*)@new(8ul, (void*)IdentityAyuPtrPtr(_Obj)) = *(long*)IdentityAyuPtrPtrArg(source);
	}

	internal unsafe static std.bdu* IdentityBduArg(std.bdu* _Arg)
	{
		std.bdu* result = _Arg;
		return result;
	}

	internal unsafe static void ConstructBduCopy(std.azi* allocator, std.bdu* _Ptr, std.bdu* source)
	{
		vnd((std.bdu*)@new(16ul, (void*)_Ptr), IdentityBduArg(source));
	}

	internal unsafe static std.bdq* GetBdqFromBcwAlt(std.Block24Item24* self)
	{
		std.bdq* result = zud((std.StdRecord47*)self);
		return result;
	}

	/// <summary>
	/// Returns self; the other allocator is ignored, as with the other allocator-copy helpers here.
	/// </summary>
	internal unsafe static std.bdq* ReturnBdqAlloc(std.bdq* self, std.bdq* _Al)
	{
		std.bdq* result = self;
		return result;
	}
}
