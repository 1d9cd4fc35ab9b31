/*
 * Bridges native callers to a managed costimator object and carries the runtime support code of a
 * mixed native and managed module. A native wrapper keeps a pointer to an implementation object in
 * its first 8 bytes, and that object, freed as 8 bytes, keeps a GCHandle in its first word. Each
 * Wrapper method reads the implementation pointer and passes it on; the Impl methods reinterpret
 * it as a handle slot, GetCostimator recovers the managed object, and arguments read through int
 * pointers are forwarded to it. Most allocation and string helpers split requests at 4096 bytes
 * and cap element counts so that byte sizes cannot wrap. Module loading raises the shared counter
 * oi inside a constrained region, and a load failure or domain unload lowers it and runs the exit
 * callbacks, while a reference-counted lock backs the two 32-slot lists that the _initatexit
 * methods allocate.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.Runtime.ConstrainedExecution;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;

internal partial class Module1
{
    /// <summary>
    /// Win32 DecodePointer reverses EncodePointer and turns a stored encoded value back into a
    /// usable address.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [SuppressUnmanagedCodeSecurity]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public static unsafe extern void* DecodePointer(void* _Ptr);

    /// <summary>
    /// Win32 EncodePointer scrambles a pointer with a per-process value. The exit-list start
    /// pointers below are stored only in this encoded form, so any code that reads them must decode
    /// them before dereferencing.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [SecurityCritical]
    [SuppressUnmanagedCodeSecurity]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public static unsafe extern void* EncodePointer(void* _Ptr);

    /// <summary>
    /// The vcruntime140 imports below are C++ runtime hooks for registering, filtering and
    /// rethrowing native exceptions; each is bound with the Cdecl convention.
    /// </summary>
    [DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    [DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxDetectRethrow(void* p0);

    [DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    [DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    /// <summary>
    /// Carries no DllImport, so MethodImplOptions.Unmanaged binds it to a native body inside this
    /// module. The allocation helpers below call it for non-zero requests smaller than 4096 bytes.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* @new(ulong p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void NativeDeleteSized(void* p0, ulong p1);

    [DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __std_exception_destroy(__std_exception_data* p0);

    [DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

    [DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void RaiseNativeError(sbyte* p0);

    /// <summary>
    /// Standard C memmove copies p2 bytes and stays correct when the source and destination ranges
    /// overlap; CopyChars relies on this.
    /// </summary>
    [DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memmove(void* p0, void* p1, ulong p2);

    /// <summary>
    /// The CRT's invalid-parameter handler; the noreturn in its name marks that control does not
    /// come back to the caller.
    /// </summary>
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern void _invalid_parameter_noinfo_noreturn();

    /// <summary>
    /// DestroyCostimator and DeleteCostimatorImpl pass 8 as the size, which is the size of the
    /// implementation object being released.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0, ulong p1);

    [DllImport("msvcp140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrDestroy(void* p0);

    [DllImport("msvcp140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrCopy(void* p0, void* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _getFiberPtrId();

    /// <summary>
    /// CRT _cexit runs the CRT termination routines without ending the process; NativeExitCallback
    /// calls it only while ok is set.
    /// </summary>
    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);

    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern void abort();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

    [DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void** __current_exception_context();

    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();

    [DllImport("vcruntime140.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void** __current_exception();

    /// <summary>
    /// Set to 1 by Interlocked.Exchange in DomainUnload, so the unload work runs at most once per
    /// initialized domain. FixedAddressValueType keeps every field in this group at one fixed
    /// address for its lifetime.
    /// </summary>
    [FixedAddressValueType]
    internal static int currentDomainUninitialized;

    /// <summary>
    /// The Progress fields in this group are each returned to NotStarted by the matching Reset
    /// method further down.
    /// </summary>
    [FixedAddressValueType]
    internal static b.Progress nativeProgress;

    [FixedAddressValueType]
    internal static b.Progress appDomainProgress;

    /// <summary>
    /// DomainUnload does nothing while this is 0; ResetCurrentDomainInitialized writes 0 back to
    /// it.
    /// </summary>
    [FixedAddressValueType]
    internal static int currentDomainInitialized;

    [FixedAddressValueType]
    internal static bool isDefaultDomain;

    [FixedAddressValueType]
    internal static b.Progress vtableProgress;

    [FixedAddressValueType]
    internal static b.Progress processProgress;

    /// <summary>
    /// End cursor of the app-domain exit list. _initatexit_app_domain sets it equal to the begin
    /// pointer, which marks the list as empty.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Raw GCHandle value of the lock object. GetLockHandle returns null while this is null, and
    /// SetLockObject clears it before handing the object on.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* lockObjectHandle;

    /// <summary>
    /// Number of outstanding InitializeLock calls. ReleaseLockRef calls aba once it drops to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int lockRefCount;

    /// <summary>
    /// Capacity of the app-domain exit list in entries: 256 allocated bytes divided by 8-byte
    /// function pointers gives 32.
    /// </summary>
    [FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;

    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;
    /// <summary>
    /// Releases only the GCHandle in the implementation object's first word and zeroes it. The
    /// native memory itself is released by DestroyCostimator or DeleteCostimatorImpl after this
    /// returns.
    /// </summary>
    internal static unsafe void DestroyCostimatorImpl(CostimatorCLR.ILCostimatorCLR* t)
    {
        FreeCostimatorHandle((ah*)t);
    }

    /// <summary>
    /// The Impl methods in this group share one pattern: reinterpret the implementation pointer as
    /// a handle slot, fetch the managed costimator, and return its result. Once
    /// FreeCostimatorHandle has zeroed the slot, the GCHandle cast inside GetCostimator throws
    /// InvalidOperationException instead of reaching a released handle.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ImplAbortCostThread(CostimatorCLR.ILCostimatorCLR* t)
    {
        var handle = (ah*)t;
        var costimator = GetCostimator(handle);
        return costimator.AbortCostThread();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ImplPartClose(CostimatorCLR.ILCostimatorCLR* t)
    {
        var handle = (ah*)t;
        var costimator = GetCostimator(handle);
        return costimator.PartClose();
    }

    /// <summary>
    /// The operation number comes in by pointer and is read here, so the pointer must be valid. The
    /// int returned by the costimator is passed back unchanged.
    /// </summary>
    internal static unsafe int ImplPartOperationAdd(CostimatorCLR.ILCostimatorCLR* t, int* iOperationNo)
    {
        var handle = (ah*)t;
        var costimator = GetCostimator(handle);
        return costimator.PartOperationAdd(*iOperationNo);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ImplPartOperationDelete(CostimatorCLR.ILCostimatorCLR* t, int* iOperationNo)
    {
        var handle = (ah*)t;
        var costimator = GetCostimator(handle);
        return costimator.PartOperationDelete(*iOperationNo);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ImplPartDetailDelete(CostimatorCLR.ILCostimatorCLR* t, int* iOperationNo, int* iDetailNo)
    {
        var handle = (ah*)t;
        var costimator = GetCostimator(handle);
        return costimator.PartDetailDelete(*iOperationNo, *iDetailNo);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ImplPartDetailEdit(CostimatorCLR.ILCostimatorCLR* t, int* iOperationNo, int* iDetailNo)
    {
        var handle = (ah*)t;
        var costimator = GetCostimator(handle);
        return costimator.PartDetailEdit(*iOperationNo, *iDetailNo);
    }

    internal static unsafe int ImplPartDetailAdd(CostimatorCLR.ILCostimatorCLR* t, int* iOperationNo)
    {
        var handle = (ah*)t;
        var costimator = GetCostimator(handle);
        return costimator.PartDetailAdd(*iOperationNo);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ImplPartSave(CostimatorCLR.ILCostimatorCLR* t)
    {
        var handle = (ah*)t;
        var costimator = GetCostimator(handle);
        return costimator.PartSave();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ImplClosePart(CostimatorCLR.ILCostimatorCLR* t)
    {
        var handle = (ah*)t;
        var costimator = GetCostimator(handle);
        return costimator.ClosePart();
    }

    /// <summary>
    /// Argument order matters: the from and to operation numbers come first, then the from and to
    /// detail numbers, matching the costimator's PartDetailMove signature.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ImplPartDetailMove(CostimatorCLR.ILCostimatorCLR* t, int* iOperationNoFrom, int* iOperationNoTo, int* iDetailNoFrom, int* iDetailNoTo)
    {
        var handle = (ah*)t;
        var costimator = GetCostimator(handle);
        return costimator.PartDetailMove(*iOperationNoFrom, *iOperationNoTo, *iDetailNoFrom, *iDetailNoTo);
    }

    internal static unsafe void VectorAssign(std.ag* t, std.af* _Val)
    {
        to(t, _Val);
    }

    internal static unsafe void VectorTidy(std.ag* t)
    {
        th(t);
    }

    /// <summary>
    /// Reads the slot's 8 bytes as a GCHandle value, which assumes 64-bit pointers. If the handle's
    /// target is not a costimator, the cast throws InvalidCastException; if the target is null, it
    /// returns null.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe costimator_cs.costimator GetCostimator(ah* t)
    {
        IntPtr ptr = new IntPtr(*(long*)t);
        GCHandle handle = (GCHandle)ptr;
        return (costimator_cs.costimator)handle.Target;
    }

    /// <summary>
    /// Replaces the target of an existing handle without allocating a new one, so the slot must
    /// already hold a handle from AllocCostimatorHandle.
    /// </summary>
    [DebuggerStepThrough, SecurityCritical]
    internal static unsafe ah* SetCostimator(ah* @as, costimator_cs.costimator t)
    {
        IntPtr ptr = new IntPtr(*(long*)@as);
        GCHandle handle = (GCHandle)ptr;
        handle.Target = t;
        return @as;
    }

    /// <summary>
    /// Zeroing the slot after Free means a second free, or any later GetCostimator call, fails on
    /// the zero-handle cast instead of touching a released handle.
    /// </summary>
    [SecurityCritical, DebuggerStepThrough]
    internal static unsafe void FreeCostimatorHandle(ah* t)
    {
        IntPtr ptr = new IntPtr(*(long*)t);
        GCHandle handle = (GCHandle)ptr;
        handle.Free();
        *(long*)t = 0;
    }

    /// <summary>
    /// Allocates a normal GCHandle with a null target and writes its value into the slot. Any
    /// handle already in the slot is overwritten without being freed, so call this only on a fresh
    /// slot.
    /// </summary>
    [DebuggerStepThrough, SecuritySafeCritical]
    internal static unsafe ah* AllocCostimatorHandle(ah* t)
    {
        IntPtr ptr = (IntPtr)GCHandle.Alloc((object)null);
        *(long*)t = (long)ptr;
        return t;
    }

    /// <summary>
    /// Returns the container's own address reinterpreted as the allocator, so no separate allocator
    /// storage is read.
    /// </summary>
    internal static unsafe std.ai* VectorGetAllocator(std.ag* t)
    {
        return (std.ai*)t;
    }

    internal static unsafe std.ai* VectorValGetAllocator(std.aj* t)
    {
        return (std.ai*)t;
    }

    /// <summary>
    /// Converts the character count into bytes at 2 per char; for example, 5 chars become 10 bytes.
    /// The destination is returned so calls can be chained.
    /// </summary>
    internal static unsafe char* CopyChars(char* _First1, char* _First2, ulong _Count)
    {
        memmove((void*)_First1, (void*)_First2, _Count * 2);
        return _First1;
    }

    internal static unsafe std.ai* ForwardAllocator(std.ai* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Stores the new pointer into the slot and returns the old one. If the slot held A and
    /// _New_val points at B, the slot ends at B and A is returned.
    /// </summary>
    internal static unsafe std.af* ExchangeElementPointer(std.af** _Val, void** _New_val)
    {
        std.af* t = *_Val;
        *_Val = (std.af*)*_New_val;
        return t;
    }

    [SpecialName]
    internal static unsafe std.ai* AssignAllocator(std.ai* t, std.ai* other)
    {
        return t;
    }

    internal static unsafe std.ai* AllocatorSelf(std.ai* t)
    {
        return t;
    }

    internal static unsafe std.af* ForwardElement(std.af* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ai* MoveAllocator(std.ai* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.af** ForwardElementPointer(std.af** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.af* UnfancyElement(std.af* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void OrphanRange(std.ag* t, std.af* first, std.af* last)
    {
    }

    /// <summary>
    /// 576460752303423487 is the largest count whose product with the 32-byte element size still
    /// fits in a ulong: 2^59 − 1 times 32 is 2^64 − 32.
    /// </summary>
    internal static unsafe ulong VectorMaxSize(std.ag* t)
    {
        return 576460752303423487;
    }

    internal static unsafe std.af* AllocateElements(std.ai* t, ulong _Count)
    {
        // A count above this bound would wrap the 32-byte multiplication below, so such counts are
        // routed to vu before the size is computed.
        if (_Count > 576460752303423487)
        {
            vu();
        }

        ulong @as = _Count * 32;

        void* by;
        // 4096 bytes is the point where the request switches from @new to vh; the same split is
        // used in AllocateBytesAligned and AllocateChars.
        if (@as >= 4096)
        {
            by = vh(@as);
        }
        else if (@as != 0)
        {
            by = @new(@as);
        }
        else
        {
            by = null;
        }

        return (std.af*)by;
    }

    internal static unsafe std.ai* VectorGetAllocatorConst(std.ag* t)
    {
        return (std.ai*)t;
    }

    /// <summary>
    /// Same bound as VectorMaxSize, so the allocator and the vector agree on the largest element
    /// count.
    /// </summary>
    internal static unsafe ulong AllocatorMaxSize(std.ai* allocator)
    {
        return 576460752303423487;
    }

    internal static unsafe std.ai* VectorValGetAllocatorConst(std.aj* t)
    {
        return (std.ai*)t;
    }

    internal static unsafe void DestroyElement(std.ai* allocator, std.af* _Ptr, std.af* t)
    {
        tf(_Ptr, t);
    }

    internal static unsafe std.af* DereferenceIterator(std.af** _It)
    {
        return *_It;
    }

    /// <summary>
    /// Same bound and 32-byte element size as AllocateElements; for example, 3 elements give 96
    /// bytes.
    /// </summary>
    internal static ulong GetElementBytes(ulong _Count)
    {
        if (_Count > 576460752303423487)
        {
            vu();
        }

        return _Count * 32;
    }

    internal static unsafe std.aq* CopyStringAllocator(std.aq* t, std.aq* _Al)
    {
        return t;
    }

    internal static unsafe std.af* ForwardElementValue(std.af* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.af* AddressOfElement(std.af* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ReleaseProxy(std._Fake_proxy_ptr_impl* t)
    {
    }

    internal static unsafe std._Fake_proxy_ptr_impl* CreateProxy(std._Fake_proxy_ptr_impl* t, std._Fake_allocator* allocator, std._Container_base0* container)
    {
        return t;
    }

    internal static unsafe char** ForwardCharPointer(char** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the 8-byte pointer value from t into _Obj and does not touch the characters it points
    /// to.
    /// </summary>
    internal static unsafe void ConstructCharPointer(char** _Obj, char** t)
    {
        *(long*)_Obj = *(long*)t;
    }

    internal static unsafe void DeallocateChars(char* _Ptr, ulong _Size)
    {
    }

    internal static unsafe void* AllocateBytes(ulong _Bytes)
    {
        return @new(_Bytes);
    }

    internal static unsafe void* AllocateBytesAligned(ulong _Bytes)
    {
        if (_Bytes >= 4096)
        {
            return vh(_Bytes);
        }

        if (_Bytes != 0)
        {
            return @new(_Bytes);
        }

        return null;
    }

    /// <summary>
    /// 9223372036854775807 is long.MaxValue. Doubling it gives 2^64 − 2, which still fits, so the
    /// 2-bytes-per-char product cannot wrap; for example, 10 chars give 20 bytes.
    /// </summary>
    internal static ulong GetCharBytes(ulong _Count)
    {
        if (_Count > 9223372036854775807)
        {
            vu();
        }

        return _Count * 2;
    }

    internal static unsafe char* AllocateChars(std.aq* t, ulong _Count)
    {
        if (_Count > 9223372036854775807)
        {
            vu();
        }

        ulong @as = _Count * 2;

        void* by;
        if (@as >= 4096)
        {
            by = vh(@as);
        }
        else if (@as != 0)
        {
            by = @new(@as);
        }
        else
        {
            by = null;
        }

        return (char*)by;
    }

    /// <summary>
    /// Equals the count bound checked in AllocateChars and GetCharBytes.
    /// </summary>
    internal static unsafe ulong StringAllocatorMaxSize(std.aq* allocator)
    {
        return 9223372036854775807;
    }

    internal static unsafe std.aq* StringGetAllocator(std.bb* t)
    {
        return (std.aq*)t;
    }

    internal static unsafe std.aq* ElementGetAllocator(std.af* t)
    {
        return (std.aq*)t;
    }

    /// <summary>
    /// Returns a pointer to the larger value, not a copy of it. On a tie the left pointer wins:
    /// with both values 5, _Left is returned.
    /// </summary>
    internal static unsafe ulong* MaxOf(ulong* _Left, ulong* _Right)
    {
        ulong* t;

        if (*_Left >= *_Right)
        {
            t = _Left;
        }
        else
        {
            t = _Right;
        }

        return t;
    }

    /// <summary>
    /// Because the test is *_Right &gt;= *_Left, a tie also returns _Left; with 3 and 3, _Left is
    /// returned, and with 4 and 2, _Right is returned.
    /// </summary>
    internal static unsafe ulong* MinOf(ulong* _Left, ulong* _Right)
    {
        ulong* t;

        if (*_Right >= *_Left)
        {
            t = _Left;
        }
        else
        {
            t = _Right;
        }

        return t;
    }

    internal static long DifferenceMax()
    {
        return long.MaxValue;
    }

    /// <summary>
    /// One less than StringAllocatorMaxSize's value.
    /// </summary>
    internal static unsafe ulong StringMaxSize(std.af* t)
    {
        return 9223372036854775806;
    }

    internal static unsafe char* CharPointer(char* _Ptr)
    {
        return _Ptr;
    }

    internal static ulong IdentityLength(ulong _Len)
    {
        return _Len;
    }

    internal static unsafe std.aq* StringAllocatorSelf(std.aq* t)
    {
        return t;
    }

    internal static unsafe std.aq* ForwardStringAllocator(std.aq* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.aq* MoveStringAllocator(std.aq* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ContainerConstruct(std._Container_base0* t, std._Fake_allocator* allocator)
    {
    }

    internal static unsafe std.ar* ForwardStringValue(std.ar* _Val)
    {
        return _Val;
    }

    internal static unsafe std.ar* MoveStringValue(std.ar* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Placement form: ignores the size and returns the given address, so no memory is allocated.
    /// </summary>
    internal static unsafe void* @new(ulong _Size, void* _Where)
    {
        return _Where;
    }

    internal static unsafe char** ForwardCharPointerValue(char** _Val)
    {
        return _Val;
    }

    internal static unsafe char** MoveCharPointer(char** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ConstructCharPointerCopy(char** _Obj, char** t)
    {
        *(long*)_Obj = *(long*)t;
    }

    internal static unsafe void ContainerCopy(std._Container_base0* t, std._Container_base0* other)
    {
    }

    internal static unsafe void ElementCopy(std.af* t, std.af* _Right)
    {
    }

    internal static unsafe void BufferConstruct(std.ar._Bxty* t)
    {
    }

    internal static unsafe void StringValConstruct(std.ar* t)
    {
    }

    internal static unsafe void StringPairConstruct(std.bb* t)
    {
    }

    internal static unsafe void ContainerDefault(std._Container_base0* t)
    {
    }

    internal static unsafe std.aq* StringGetAllocatorConst(std.bb* t)
    {
        return (std.aq*)t;
    }

    internal static unsafe std.aq* ElementGetAllocatorConst(std.af* t)
    {
        return (std.aq*)t;
    }

    internal static unsafe void DestroyCharPointer(char** _Obj)
    {
    }

    internal static unsafe void StringValDestroy(std.ar* t)
    {
    }

    /// <summary>
    /// Copies a single 16-bit code unit from _Right to _Left.
    /// </summary>
    internal static unsafe void AssignChar(char* _Left, char* _Right)
    {
        *(ushort*)_Left = *(ushort*)_Right;
    }

    internal static unsafe sbyte* ForwardBytes(sbyte* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Resolves a failed assembly load only when the requested simple name matches a reference of
    /// this assembly, and then loads &lt;name&gt;.dll from this assembly's own directory. In every
    /// other case it returns null, which leaves the load failure to the runtime.
    /// </summary>
    internal static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
    {
        Assembly result = null;

        string path = "";
        Assembly tempAssembly = Assembly.GetExecutingAssembly();

        if (tempAssembly != null)
        {
            var currentPath = System.IO.Path.GetDirectoryName(tempAssembly.Location);
            int commaIndex = args.Name.IndexOf(",");
            string requestedName = commaIndex >= 0 ? args.Name.Substring(0, commaIndex) : args.Name;

            var references = Assembly.GetExecutingAssembly().GetReferencedAssemblies();
            for (int i = 0; i < references.Length; i++)
            {
                AssemblyName reference = references[i];

                // string.Equals compares ordinally, so case must match: a request for "foo" does
                // not match a reference named "Foo".
                if (reference.FullName.Substring(0, reference.FullName.IndexOf(",")).Equals(requestedName))
                {
                    path = currentPath + "\\" + requestedName + ".dll";
                    break;
                }


            }
        }

        if (!string.IsNullOrEmpty(path))
        {
            // Assembly.LoadFrom throws if the file is missing at the computed path, so a matching
            // name with an absent DLL surfaces as an exception rather than a null result.
            result = Assembly.LoadFrom(path);
        }

        return result;
    }

    /// <summary>
    /// Reads the implementation pointer from the wrapper's first 8 bytes, skips the work when it is
    /// null, and otherwise frees the GCHandle before releasing the 8-byte object. That order
    /// matters because the handle lives inside the memory being released.
    /// </summary>
    internal static unsafe void DestroyCostimator(CostimatorCLR.Costimatorclr* t)
    {
        var impl = *(CostimatorCLR.ILCostimatorCLR**)t;
        if (impl != null)
        {
            DestroyCostimatorImpl(impl);
            delete(impl, 8UL);
        }
    }

    /// <summary>
    /// Bit 0 of _Flags decides whether the memory is released: with flags 1 the handle is freed and
    /// the 8 bytes are deleted, and with flags 0 only the handle is freed. The pointer is returned
    /// in both cases.
    /// </summary>
    internal static unsafe void* DeleteCostimatorImpl(CostimatorCLR.ILCostimatorCLR* t, uint _Flags)
    {
        DestroyCostimatorImpl(t);

        if ((_Flags & 1) != 0)
        {
            delete(t, 8UL);
        }

        return t;
    }

    /// <summary>
    /// The Wrapper methods read the implementation pointer from the wrapper's first 8 bytes and
    /// hand it on without checking it. Only DestroyCostimator tests for null, so these must not be
    /// called after the implementation is gone.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool WrapperRequestXml(
    CostimatorCLR.Costimatorclr* t,
    std.ae* iRequestXml)
    {
        return sa(*(CostimatorCLR.ILCostimatorCLR**)t, iRequestXml);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool WrapperAbortCostThread(CostimatorCLR.Costimatorclr* t)
    {
        return ImplAbortCostThread(*(CostimatorCLR.ILCostimatorCLR**)t);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool WrapperDatabaseVersion(
    CostimatorCLR.Costimatorclr* t,
    std.ae* oDatabaseVersion)
    {
        return sc(*(CostimatorCLR.ILCostimatorCLR**)t, oDatabaseVersion);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool WrapperVersion(
    CostimatorCLR.Costimatorclr* t,
    std.ae* oVersion)
    {
        return sd(*(CostimatorCLR.ILCostimatorCLR**)t, oVersion);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool WrapperResponseXml(
    CostimatorCLR.Costimatorclr* t,
    std.ae* iResponseXml)
    {
        return se(*(CostimatorCLR.ILCostimatorCLR**)t, iResponseXml);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool WrapperPartClose(CostimatorCLR.Costimatorclr* t)
    {
        return ImplPartClose(*(CostimatorCLR.ILCostimatorCLR**)t);
    }

    /// <summary>
    /// Returns the forwarded double unchanged; the material number is passed through by pointer
    /// without being read here.
    /// </summary>
    internal static unsafe double WrapperMaterialValue(
    CostimatorCLR.Costimatorclr* t,
    std.ae* iMaterialNumber)
    {
        return sg(*(CostimatorCLR.ILCostimatorCLR**)t, iMaterialNumber);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool WrapperMaterialCheck(
    CostimatorCLR.Costimatorclr* t,
    std.ae* iMaterialNumber)
    {
        return sh(*(CostimatorCLR.ILCostimatorCLR**)t, iMaterialNumber);
    }

    /// <summary>
    /// The operation-number pointer is passed through untouched; ImplPartOperationAdd is the method
    /// that dereferences it.
    /// </summary>
    internal static unsafe int WrapperPartOperationAdd(
    CostimatorCLR.Costimatorclr* t,
    int* iOperationNo)
    {
        return ImplPartOperationAdd(*(CostimatorCLR.ILCostimatorCLR**)t, iOperationNo);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool WrapperPartOperationDelete(
    CostimatorCLR.Costimatorclr* t,
    int* iOperationNo)
    {
        return ImplPartOperationDelete(*(CostimatorCLR.ILCostimatorCLR**)t, iOperationNo);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool WrapperPartDetailDelete(
    CostimatorCLR.Costimatorclr* t,
    int* iOperationNo,
    int* iDetailNo)
    {
        return ImplPartDetailDelete(*(CostimatorCLR.ILCostimatorCLR**)t, iOperationNo, iDetailNo);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool WrapperPartDetailEdit(
    CostimatorCLR.Costimatorclr* t,
    int* iOperationNo,
    int* iDetailNo)
    {
        return ImplPartDetailEdit(*(CostimatorCLR.ILCostimatorCLR**)t, iOperationNo, iDetailNo);
    }

    internal static unsafe int WrapperPartDetailAdd(
    CostimatorCLR.Costimatorclr* t,
    int* iOperationNo)
    {
        return ImplPartDetailAdd(*(CostimatorCLR.ILCostimatorCLR**)t, iOperationNo);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool WrapperPartSave(CostimatorCLR.Costimatorclr* t)
    {
        return ImplPartSave(*(CostimatorCLR.ILCostimatorCLR**)t);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool WrapperClosePart(CostimatorCLR.Costimatorclr* t)
    {
        return ImplClosePart(*(CostimatorCLR.ILCostimatorCLR**)t);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool WrapperPartDetailMove(
    CostimatorCLR.Costimatorclr* t,
    int* iOperationNoFrom,
    int* iOperationNoTo,
    int* iDetailNoFrom,
    int* iDetailNoTo)
    {
        return ImplPartDetailMove(*(CostimatorCLR.ILCostimatorCLR**)t, iOperationNoFrom, iOperationNoTo, iDetailNoFrom, iDetailNoTo);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool WrapperPartNumber(
    CostimatorCLR.Costimatorclr* t,
    std.ae* iPartNumber)
    {
        return sr(*(CostimatorCLR.ILCostimatorCLR**)t, iPartNumber);
    }

    /// <summary>
    /// Uses the same slot pattern as the costimator handle, but the target is a
    /// ResolveEventHandler; the cast throws InvalidCastException if the stored target has another
    /// type.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe ResolveEventHandler GetResolveHandler(be* t)
    {
        IntPtr ptr = new IntPtr(*(long*)t);
        GCHandle handle = (GCHandle)ptr;
        return (ResolveEventHandler)handle.Target;
    }

    [DebuggerStepThrough, SecurityCritical]
    internal static unsafe be* SetResolveHandler(be* @as, ResolveEventHandler t)
    {
        IntPtr ptr = new IntPtr(*(long*)@as);
        GCHandle handle = (GCHandle)ptr;
        handle.Target = t;
        return @as;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot, so a second free fails on the zero-handle cast.
    /// </summary>
    [SecurityCritical, DebuggerStepThrough]
    internal static unsafe void FreeResolveHandle(be* t)
    {
        IntPtr ptr = new IntPtr(*(long*)t);
        GCHandle handle = (GCHandle)ptr;
        handle.Free();
        *(long*)t = 0;
    }

    /// <summary>
    /// Allocates a handle with a null target; SetResolveHandler fills it in later, and any earlier
    /// handle in the slot is overwritten without being freed.
    /// </summary>
    [DebuggerStepThrough, SecuritySafeCritical]
    internal static unsafe be* AllocResolveHandle(be* t)
    {
        IntPtr ptr = (IntPtr)GCHandle.Alloc((object)null);
        *(long*)t = (long)ptr;
        return t;
    }

    /// <summary>
    /// Tagged placement form: like the two-argument overload, it ignores size and tag and returns
    /// _Where.
    /// </summary>
    internal static unsafe void* @new(ulong size, void* _Where, f.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void DestroyExceptionPtr(std.exception_ptr* t)
    {
        __ExceptionPtrDestroy(t);
    }

    /// <summary>
    /// Copies _Rhs into t through the C++ runtime and returns t so the assignment can be chained.
    /// </summary>
    [SpecialName]
    internal static unsafe std.exception_ptr* AssignExceptionPtr(std.exception_ptr* t, std.exception_ptr* _Rhs)
    {
        __ExceptionPtrCopy(t, (void*)_Rhs);
        return t;
    }

    /// <summary>
    /// Copies the first 8 bytes of _Right into t and returns t.
    /// </summary>
    internal static unsafe std._Iterator_base12* AssignIteratorBase(std._Iterator_base12* t, std._Iterator_base12* _Right)
    {
        *(long*)t = *(long*)_Right;
        return t;
    }

    [SpecialName]
    internal static unsafe std.bw* AssignAllocatorB(std.bw* t, std.bw* other)
    {
        return t;
    }

    [SpecialName]
    internal static unsafe std.aq* AssignStringAllocator(std.aq* t, std.aq* other)
    {
        return t;
    }

    [SpecialName]
    internal static unsafe std.cf* AssignAllocatorC(std.cf* t, std.cf* other)
    {
        return t;
    }

    /// <summary>
    /// Keeps both the failure that stopped the load and the failure raised while cleaning up after
    /// it. nestedException is null when the cleanup threw a non-Exception object.
    /// </summary>
    internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
    {
        throw new global::b.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowModuleLoadException(string errorMessage)
    {
        throw new global::b.ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
    {
        throw new global::b.ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// DomainUnload reaches the module's uninitializer through this call, made in
    /// RegisterUnloadEvents.
    /// </summary>
    internal static void RegisterModuleUninitializer(EventHandler handler)
    {
        b.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Returns false for reason values 0 and 1 and true for every other value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        switch (__scrt_native_dllmain_reason)
        {
            case 0u:
            case 1u:
                return false;
        }

        return true;
    }

    /// <summary>
    /// The cookie is ignored and 0 is always returned; GC.KeepAlive gives the call a managed
    /// reference to hold.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe int KeepAliveCallback(void* cookie)
    {
        GC.KeepAlive((object)int.MaxValue);
        return 0;
    }

    /// <summary>
    /// True when zq() holds and oh is clear, or when zr() holds, oo is clear and native startup is
    /// still uninitialized. NativeExitCallback clears oh and oo and can reset the startup state,
    /// which makes this true again.
    /// </summary>
    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CanInitializeNative()
    {
        return (zq() && !oh)
            || (zr() && !oo && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNativeInitialized()
    {
        return of;
    }

    internal static void ResetCurrentDomainInitialized()
    {
        currentDomainInitialized = 0;
    }

    internal static void ResetCurrentDomainUninitialized()
    {
        currentDomainUninitialized = 0;
    }

    internal static void ResetIsDefaultDomain()
    {
        isDefaultDomain = false;
    }

    internal static void ResetVtableProgress()
    {
        vtableProgress = global::b.Progress.NotStarted;
    }

    internal static void ResetNativeProgress()
    {
        nativeProgress = global::b.Progress.NotStarted;
    }

    internal static void ResetProcessProgress()
    {
        processProgress = global::b.Progress.NotStarted;
    }

    internal static void ResetAppDomainProgress()
    {
        appDomainProgress = global::b.Progress.NotStarted;
    }

    /// <summary>
    /// The message is set first, so if zu fails and the failure is reported through
    /// GetHandleMessage, as InitializeLanguageSupport's handlers do, the text names this step.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe void InitializeDefaultAppDomain(b.LanguageSupport* t)
    {
        SetHandleMessage((df*)t, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        zu();
    }

    /// <summary>
    /// Sets the failure message for this step before registering DomainUnload, so a failing
    /// registration is reported with the matching text.
    /// </summary>
    [SecurityCritical, DebuggerStepThrough]
    internal static unsafe void RegisterUnloadEvents(b.LanguageSupport* t)
    {
        SetHandleMessage((df*)t, "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(new EventHandler(DomainUnload));
    }

    [SecurityCritical]
    internal static void AppExitCallback()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs _exit_callback, then clears oh. Only if ok was set does it call _cexit, return the
    /// native startup state to uninitialized and clear ok. It clears oo in every case, ignores the
    /// cookie and always returns 0.
    /// </summary>
    [SecurityCritical]
    internal static unsafe int NativeExitCallback(void* cookie)
    {
        _exit_callback();
        oh = false;
        if (ok)
        {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            ok = false;
        }

        oo = false;
        return 0;
    }

    /// <summary>
    /// Runs only when the domain was initialized, and Interlocked.Exchange lets only the first
    /// caller that finds currentDomainUninitialized at 0 continue, so repeated unload events do no
    /// further work.
    /// </summary>
    [PrePrepareMethod, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), SecurityCritical]
    internal static void DomainUnload(object sender, EventArgs args)
    {
        if (currentDomainInitialized != 0 && Interlocked.Exchange(ref currentDomainUninitialized, 1) == 0)
        {
            // The counter result is captured before the exit callback runs. For example, oi going
            // from 2 to 1 skips aal, while going from 1 to 0 calls aal after AppExitCallback.
            bool decrementResult = Interlocked.Decrement(ref oi) == 0;

            AppExitCallback();

            if (decrementResult)
            {
                aal();
            }
        }
    }

    /// <summary>
    /// Undoes the counter increment from InitializeLanguageSupport in the same order as
    /// DomainUnload but without the run-once guard. Any failure during this cleanup is rethrown as
    /// a nested load exception that carries the original error.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), DebuggerStepThrough, SecurityCritical]
    internal static unsafe void CleanupAfterLoadFailure(b.LanguageSupport* t, Exception innerException)
    {
        try
        {
            bool decrementResult = Interlocked.Decrement(ref oi) == 0;
            AppExitCallback();

            if (decrementResult)
            {
                aal();
            }
        }
        catch (Exception ex)
        {
            ThrowNestedModuleLoadException(innerException, ex);
        }
        catch
        {
            ThrowNestedModuleLoadException(innerException, null);
        }
    }

    /// <summary>
    /// The handle starts with a null target; each loading step fills in its own failure message
    /// with SetHandleMessage.
    /// </summary>
    [SecurityCritical]
    internal static unsafe b.LanguageSupport* ConstructLanguageSupport(b.LanguageSupport* t)
    {
        AllocHandle((df*)t);
        return t;
    }

    [SecurityCritical]
    internal static unsafe void DestroyLanguageSupport(b.LanguageSupport* t)
    {
        FreeHandle((df*)t);
    }

    /// <summary>
    /// Loads the module: it sets a generic failure message, raises oi, then calls aai. If anything
    /// throws, it undoes the increment when one happened and throws a ModuleLoadException carrying
    /// the most recently set message.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), DebuggerStepThrough, SecurityCritical]
    internal static unsafe void InitializeLanguageSupport(b.LanguageSupport* t)
    {
        bool managedRuntimeInitialized = false;
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            SetHandleMessage((df*)t, "The C++ module failed to load.\n");
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            // The empty try with work in finally means, under PrepareConstrainedRegions, that a
            // thread abort cannot land between the increment and the flag. The flag therefore
            // records exactly whether oi was raised.
            try {}
            finally
            {
                Interlocked.Increment(ref oi);
                managedRuntimeInitialized = true;
            }
            aai(t);

        }
        catch (Exception ex)
        {
            // Cleanup lowers oi, so it runs only when the increment actually happened; otherwise
            // the counter would drop below its true value.
            if (managedRuntimeInitialized)
            {
                CleanupAfterLoadFailure(t, ex);
            }

            // The message comes from the handle, so it is whichever text the last step set before
            // failing, not necessarily the generic text set at the start.
            ThrowModuleLoadException(GetHandleMessage((df*)t), ex);
        }
        catch
        {
            if (managedRuntimeInitialized)
            {
                CleanupAfterLoadFailure(t, null);
            }

            ThrowModuleLoadException(GetHandleMessage((df*)t), null);
        }
    }

    /// <summary>
    /// Same GCHandle slot pattern, used here to hold the current failure-message string.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe string GetHandleMessage(df* t)
    {
        IntPtr ptr = new IntPtr(*(long*)t);
        GCHandle handle = (GCHandle)ptr;
        return (string)handle.Target;
    }

    [DebuggerStepThrough, SecurityCritical]
    internal static unsafe df* SetHandleMessage(df* @as, string t)
    {
        IntPtr ptr = new IntPtr(*(long*)@as);
        GCHandle handle = (GCHandle)ptr;
        handle.Target = t;
        return @as;
    }

    [SecurityCritical, DebuggerStepThrough]
    internal static unsafe void FreeHandle(df* t)
    {
        IntPtr ptr = new IntPtr(*(long*)t);
        GCHandle handle = (GCHandle)ptr;
        handle.Free();
        *(long*)t = 0;
    }

    [DebuggerStepThrough, SecuritySafeCritical]
    internal static unsafe df* AllocHandle(df* t)
    {
        IntPtr ptr = (IntPtr)GCHandle.Alloc((object)null);
        *(long*)t = (long)ptr;
        return t;
    }

    /// <summary>
    /// Widens the int count to ulong and calls the ulong overload with the same pointer, element
    /// size and destructor.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), SecurityCritical]
    internal static unsafe void __ehvec_dtor(void* ptr, ulong size, int count, delegate*<void*, void> destructor)
    {
        __ehvec_dtor(ptr, size, (ulong)count, destructor);
    }

    /// <summary>
    /// Returns the lock object's GCHandle boxed as a ValueType, or null while no raw handle value
    /// is stored.
    /// </summary>
    [DebuggerStepThrough, SecurityCritical]
    internal static unsafe ValueType GetLockHandle()
    {
        if (lockObjectHandle != null)
        {
            IntPtr ptr = new IntPtr(lockObjectHandle);
            return (ValueType)GCHandle.FromIntPtr(ptr);
        }

        return null;
    }

    [DebuggerStepThrough, SecurityCritical]
    internal static unsafe void SetLockObject(object value)
    {
        lockObjectHandle = null;
        aay(value);
    }

    [DebuggerStepThrough, SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsLockInitialized()
    {
        return aaz() != null;
    }

    /// <summary>
    /// The first reference creates the lock object and resets the count, so the first call leaves
    /// lockRefCount at 1 and every later call adds one more.
    /// </summary>
    [DebuggerStepThrough, SecurityCritical]
    internal static void AddLockRef()
    {
        if (!IsLockInitialized())
        {
            SetLockObject(new object());
            lockRefCount = 0;
        }

        lockRefCount += 1;
    }

    /// <summary>
    /// With two references, the first release leaves 1 and the second reaches 0 and calls aba. The
    /// count is a plain field, so calls are not guarded against concurrent updates.
    /// </summary>
    [DebuggerStepThrough, SecurityCritical]
    internal static void ReleaseLockRef()
    {
        lockRefCount += -1;
        if (lockRefCount == 0)
        {
            aba();
        }
    }

    /// <summary>
    /// Monitor.Enter throws ArgumentNullException on null, so callers that are unsure the lock
    /// exists should use TryEnterLock, which checks first.
    /// </summary>
    [DebuggerStepThrough, SecurityCritical]
    internal static void EnterLock()
    {
        Monitor.Enter(aaz());
    }

    [DebuggerStepThrough, SecurityCritical]
    internal static void ExitLock()
    {
        Monitor.Exit(aaz());
    }

    /// <summary>
    /// Enters the monitor only if the lock object exists and reports whether it did. The caller
    /// must pair a true result with an exit.
    /// </summary>
    [DebuggerStepThrough, SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterLock()
    {
        bool locked = false;
        if (IsLockInitialized())
        {
            EnterLock();
            locked = true;
        }

        return locked;
    }

    [DebuggerStepThrough, SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitLock()
    {
        bool unlocked = false;
        if (IsLockInitialized())
        {
            ExitLock();
            unlocked = true;
        }

        return unlocked;
    }

    /// <summary>
    /// Adds a reference, creating the lock object if needed, and reports whether the object exists
    /// afterwards. Each call should be balanced by ReleaseLock.
    /// </summary>
    [DebuggerStepThrough, SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool InitializeLock()
    {
        AddLockRef();
        return IsLockInitialized();
    }

    [DebuggerStepThrough, SecurityCritical]
    internal static void ReleaseLock()
    {
        ReleaseLockRef();
    }

    /// <summary>
    /// Allocates 256 bytes, which is 32 slots of 8-byte function pointers, and stores the begin
    /// pointer in encoded form. qu is given the same encoded value, which marks the list as empty,
    /// and qr holds the capacity of 32. Returns 1 when set up and 0 otherwise; Marshal.AllocHGlobal
    /// throws OutOfMemoryException rather than returning zero.
    /// </summary>
    [DebuggerStepThrough, SecurityCritical]
    internal static unsafe int _initatexit_m()
    {
        bool enterResult = true;
        int initatexitResult = 0;
        if (InitializeLock() == enterResult)
        {
            IntPtr allocExitListResult = Marshal.AllocHGlobal(256);
            qq = (delegate*<void>*)EncodePointer(allocExitListResult.ToPointer());
            qu = qq;
            qr = 32;
            initatexitResult = 1;
        }

        return initatexitResult;
    }

    /// <summary>
    /// Same layout as _initatexit_m, but for the app-domain list, and it returns 1 even when the
    /// lock could not be initialized.
    /// </summary>
    [DebuggerStepThrough, SecurityCritical]
    internal static unsafe int _initatexit_app_domain()
    {
        bool enterResult = true;
        if (InitializeLock() == enterResult)
        {
            IntPtr allocExitListResult = Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(allocExitListResult.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32;
        }

        return 1;
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetModuleHandle()
    {
        return typeof(global::b.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// Treats the pointer's value as a metadata token: the (int)(nint) cast keeps only the low 32
    /// bits. It resolves that method in this module and returns its native entry point.
    /// </summary>
    [DebuggerStepThrough, SecurityCritical]
    internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
    {
        ModuleHandle currentModuleHandle = GetModuleHandle();
        RuntimeMethodHandle methodHandle = currentModuleHandle.ResolveMethodHandle((int)(nint)methodToken);
        IntPtr funcPtr = methodHandle.GetFunctionPointer();
        return (delegate*<void*>)funcPtr.ToPointer();
    }
}
