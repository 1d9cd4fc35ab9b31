// Opaque shells of the native host's C++ types that this bridge only points at, the C++/CLI
// runtime support types (namespace b) that the module start-up code uses, and the helpers its
// calls need: the lost forwards to costimator_cs, the module lock and the array destructor.
// The C runtime's own state and the host C++ runtime's memory work are extern.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace std
{
    internal struct _Container_base0 { }
    internal struct _Fake_allocator { }
    internal struct _Fake_proxy_ptr_impl { }
    internal struct _Iterator_base12 { }
    internal struct ae { }
    internal struct af { }
    internal struct ag { }
    internal struct ai { }
    internal struct aj { }
    internal struct aq { }
    internal struct ar { internal struct _Bxty { } }
    internal struct bb { }
    internal struct bw { }
    internal struct cf { }
    internal struct exception_ptr { }
}

namespace CostimatorCLR
{
    internal struct ILCostimatorCLR { }
    internal struct Costimatorclr { }
}

namespace f
{
    internal struct __clr_placement_new_t { }
}

namespace b
{
    internal struct LanguageSupport { }

    internal enum Progress { NotStarted, Started, Initialized }

    internal class ThisModule { }

    internal class ModuleLoadException : Exception
    {
        public ModuleLoadException(string message) : base(message) { }
        public ModuleLoadException(string message, Exception innerException) : base(message, innerException) { }
    }

    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        public Exception NestedException { get; }

        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
        {
            NestedException = nestedException;
        }
    }

    /// <summary>Runs the registered handlers once when the domain unloads or the process exits.</summary>
    internal class ModuleUninitializer
    {
        internal static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

        private EventHandler handlers;

        private ModuleUninitializer()
        {
            AppDomain.CurrentDomain.DomainUnload += Uninitialize;
            AppDomain.CurrentDomain.ProcessExit += Uninitialize;
        }

        internal void AddHandler(EventHandler handler)
        {
            handlers += handler;
        }

        private void Uninitialize(object sender, EventArgs e)
        {
            EventHandler run = handlers;
            handlers = null;
            run?.Invoke(sender, e);
        }
    }
}

internal struct ah { }   // GCHandle slot of a costimator
internal struct be { }   // GCHandle slot of a ResolveEventHandler
internal struct df { }   // GCHandle slot of a message string
internal struct __std_exception_data { }
internal struct _s__ThrowInfo { }
internal struct _EXCEPTION_POINTERS { }

internal enum __scrt_native_startup_state { uninitialized, initializing, initialized }

internal partial class Module1
{
    // State of the C runtime's native start-up, kept by the host's CRT.
    internal static __scrt_native_startup_state __scrt_current_native_startup_state;
    internal static uint __scrt_native_dllmain_reason = uint.MaxValue;
    internal static bool oh;
    internal static bool oo;
    internal static bool ok;
    internal static bool of;
    internal static int oi;
    internal static unsafe delegate*<void>* qq;
    internal static unsafe delegate*<void>* qu;
    internal static ulong qr;

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern bool zq();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern bool zr();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void zu();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void aal();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void _app_exit_callback();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void _exit_callback();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void vu();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* vh(ulong p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void tf(std.af* p0, std.af* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void th(std.ag* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void to(std.ag* p0, std.af* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AssignWideString(std.ae* p0, char* p1, ulong p2);

    /// <summary>Runs the module's managed start-up once the runtime count is taken.</summary>
    internal static unsafe void aai(b.LanguageSupport* t)
    {
        isDefaultDomain = AppDomain.CurrentDomain.IsDefaultAppDomain();
        if (isDefaultDomain)
        {
            InitializeDefaultAppDomain(t);
        }
        RegisterUnloadEvents(t);
        currentDomainInitialized = 1;
    }

    internal static unsafe void aay(object value)
    {
        lockObjectHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
    }

    internal static unsafe object aaz()
    {
        return lockObjectHandle == null ? null : GCHandle.FromIntPtr(new IntPtr(lockObjectHandle)).Target;
    }

    internal static unsafe void aba()
    {
        if (lockObjectHandle != null)
        {
            GCHandle.FromIntPtr(new IntPtr(lockObjectHandle)).Free();
            lockObjectHandle = null;
        }
    }

    /// <summary>Destroys count elements of size bytes each, last first.</summary>
    internal static unsafe void __ehvec_dtor(void* ptr, ulong size, ulong count, delegate*<void*, void> destructor)
    {
        while (count-- > 0)
        {
            destructor((byte*)ptr + count * size);
        }
    }

    // A wide string keeps up to 7 characters inline; its size is at offset 16 and its capacity
    // at offset 24.
    static unsafe string Text(std.ae* s)
    {
        ulong size = *(ulong*)((byte*)s + 16);
        char* chars = *(ulong*)((byte*)s + 24) >= 8ul ? *(char**)s : (char*)s;
        return new string(chars, 0, (int)size);
    }

    static unsafe void SetText(std.ae* s, string text)
    {
        fixed (char* p = text ?? "")
        {
            AssignWideString(s, p, (ulong)(text ?? "").Length);
        }
    }

    internal static unsafe bool sa(CostimatorCLR.ILCostimatorCLR* t, std.ae* iRequestXml)
    {
        return GetCostimator((ah*)t).PartNew(Text(iRequestXml));
    }

    internal static unsafe bool sc(CostimatorCLR.ILCostimatorCLR* t, std.ae* oDatabaseVersion)
    {
        bool result = GetCostimator((ah*)t).GetDatabaseVersion(out string version);
        SetText(oDatabaseVersion, version);
        return result;
    }

    internal static unsafe bool sd(CostimatorCLR.ILCostimatorCLR* t, std.ae* oVersion)
    {
        bool result = GetCostimator((ah*)t).GetVersion(out string version);
        SetText(oVersion, version);
        return result;
    }

    internal static unsafe bool se(CostimatorCLR.ILCostimatorCLR* t, std.ae* iResponseXml)
    {
        return GetCostimator((ah*)t).SetXmlResponseFile(Text(iResponseXml));
    }

    internal static unsafe double sg(CostimatorCLR.ILCostimatorCLR* t, std.ae* iMaterialNumber)
    {
        return GetCostimator((ah*)t).GetMaterialDensity(Text(iMaterialNumber));
    }

    internal static unsafe bool sh(CostimatorCLR.ILCostimatorCLR* t, std.ae* iMaterialNumber)
    {
        return GetCostimator((ah*)t).IsMaterialPresent(Text(iMaterialNumber));
    }

    internal static unsafe bool sr(CostimatorCLR.ILCostimatorCLR* t, std.ae* iPartNumber)
    {
        return GetCostimator((ah*)t).PartOpen(Text(iPartNumber));
    }
}
