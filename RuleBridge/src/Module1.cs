/*
 * Connects managed code to native memory. A resolve handler loads referenced assemblies from the
 * folder of the executing assembly. A GCHandle whose raw value sits in a native slot holds a
 * ResolveEventHandler. The remaining static helpers work on raw pointers to native records. Most
 * helpers read the first 8 bytes of a record as a pointer, then either index from it with a fixed
 * element stride or forward it, cast to another type, to further helpers. For each element kind
 * shown, the stride, the placement size and the allocation or free size agree: 8, 16, 32, 48, 72
 * or 104 bytes. A change to one of these values must be made to the others for the same kind.
 */
using System;
using std;

internal partial class Module1
{
    /// <summary>
    /// Handles a failed assembly load by simple name. A name is loaded only if it appears in this
    /// assembly's own reference list, and then from a file named name.dll beside the executing
    /// assembly. Any other name returns null, so the load is left to other handlers or fails.
    /// LoadFrom uses that folder alone, so a referenced DLL kept somewhere else is not found here.
    /// </summary>
    internal static System.Reflection.Assembly ResolveEventHandlerForGUIAddon(object sender, System.ResolveEventArgs args)
    {
        string path2 = default;
        System.Reflection.Assembly referencingAssembly = default;
        var source = default(string);
        var uri = default(System.UriBuilder);
        var fullPath = default(string);
        var text = default(string);
        var assemblies = default(System.Reflection.AssemblyName[]);
        var assemblyName = default(System.Reflection.AssemblyName);
        var assembly = default(System.Reflection.Assembly);
        assembly = null;
        referencingAssembly = null;
        path2 = "";
        // CodeBase is a URI rather than a file path. It goes through UriBuilder and
        // UnescapeDataString, which turns escapes such as %20 back into spaces, before the
        // directory part is taken.
        referencingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
        source = referencingAssembly.CodeBase;
        uri = new System.UriBuilder(source);
        fullPath = System.Uri.UnescapeDataString(uri.Path);
        text = System.IO.Path.GetDirectoryName(fullPath);
        assemblies = referencingAssembly.GetReferencedAssemblies();
        var requestedName = ((args.Name.IndexOf(",") < 0) ? args.Name : args.Name.Substring(0, args.Name.IndexOf(",")));
        for (var index = 0; index < assemblies.Length; index++)
        {
            assemblyName = assemblies[index];
            // Each reference's full name is cut at its comma in the same way. The == comparison is
            // ordinal and case-sensitive, so "foo" does not match a reference named "Foo". The
            // loop stops at the first match.
            if ((assemblyName.FullName.Substring(0, assemblyName.FullName.IndexOf(",")) == requestedName))
            {
                // The path is the directory, a backslash and the simple name plus ".dll"; for
                // example, directory C:\App and "Foo" give C:\App\Foo.dll.
                path2 = (text + ("\\" + (requestedName + ".dll")));
                break;
            }
        }

        // path2 is still empty only when no reference matched, and in that case assembly stays
        // null.
        if ((path2 != ""))
        {
            assembly = System.Reflection.Assembly.LoadFrom(path2);
        }

        return assembly;
    }

    /// <summary>
    /// Each of these three release helpers reinterprets its record pointer as another native type
    /// and passes it to that type's teardown. The record must therefore begin with that type's
    /// layout.
    /// </summary>
    internal static unsafe void ReleaseBkStorage(NativeRecord16B* s)
    {
        ClearBvContainer((std.bv*)s);
    }

    internal static unsafe void ReleaseBlStorage(NativeRecord16D* s)
    {
        DestroyBnContainer((std.bn*)s);
    }

    internal static unsafe void ReleaseBmStorage(NativeRecord40B* s)
    {
        ayb((std.ap*)s);
    }

    /// <summary>
    /// Both views come from the same address s: GetCmFromBn is an identity call and GetCnFromBn a
    /// plain cast. ajv receives s twice under two types.
    /// </summary>
    internal static unsafe void DestroyBnContainer(std.bn* s)
    {
        std.cm* temp0_ = GetCmFromBn(s);
        ajv(temp0_, GetCnFromBn(s));
    }

    /// <summary>
    /// Each NotEqual helper returns the negation of the matching Equal helper. The result is
    /// marshalled as a one-byte value (U1) for native callers.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NotEqualBo(std.bo* s, std.bo* _Right)
    {
        var temp1_ = 0;
        if (!EqualBo(s, _Right))
        {
            temp1_ = 1;
        }
        else
        {
            temp1_ = 0;
        }

        bool temp0_ = ( temp1_  != 0);
        return temp0_;
    }

    /// <summary>
    /// Returns the pointer stored in the first 8 bytes of s plus 32 bytes. The path runs through
    /// GetBqFromBp and GetBqEnd; ForwardBq adds nothing.
    /// </summary>
    internal static unsafe NativeRecord32A* GetBpIterator(std.bp* s)
    {
        NativeRecord32A* temp0_ = ForwardBq(GetBqFromBp(s));
        return temp0_;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NotEqualBr(std.br* s, std.br* _Right)
    {
        var temp1_ = 0;
        if (!EqualBr(s, _Right))
        {
            temp1_ = 1;
        }
        else
        {
            temp1_ = 0;
        }

        bool temp0_ = ( temp1_  != 0);
        return temp0_;
    }

    /// <summary>
    /// Works like GetBpIterator: the stored pointer plus 32 bytes, reached through GetBtFromBs,
    /// GetBtEnd and the identity ForwardBt.
    /// </summary>
    internal static unsafe NativeRecord16F* GetBsIterator(std.bs* s)
    {
        NativeRecord16F* temp0_ = ForwardBt(GetBtFromBs(s));
        return temp0_;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NotEqualBu(std.bu* s, std.bu* _Right)
    {
        var temp1_ = 0;
        if (!EqualBu(s, _Right))
        {
            temp1_ = 1;
        }
        else
        {
            temp1_ = 0;
        }

        bool temp0_ = ( temp1_  != 0);
        return temp0_;
    }

    /// <summary>
    /// Reads the ch pointer from the first 8 bytes of s's ci view, which is the same address. It
    /// initialises t from that pointer and the view, then returns t for chaining.
    /// </summary>
    internal static unsafe std.bs* AssignBsFromCi(std.bv* s, std.bs* t)
    {
        std.ci* temp0_ = GetCiFromBvChecked(s);
        InitBsFromCh(t, (* (std.ch**)temp0_), temp0_);
        std.bs* temp1_ = t;
        return temp1_;
    }

    /// <summary>
    /// Uses the same ci view as AssignBsFromCi and passes it to ajw together with the cr view,
    /// which is the same address cast again.
    /// </summary>
    internal static unsafe void ClearBvContainer(std.bv* s)
    {
        std.ci* temp0_ = GetCiFromBvChecked(s);
        ajw(temp0_, GetCrFromBv(s));
    }

    /// <summary>
    /// Indexes a contiguous array of 104-byte DFXParamUIInfo records whose base pointer is the
    /// first field of s. There is no bounds check, so _Pos must be below the element count.
    /// Example: _Pos 3 gives base + 312.
    /// </summary>
    internal static unsafe DFXParamUIInfo* GetParamUiInfoAt(NativeRecord24N* s, ulong _Pos)
    {
        DFXParamUIInfo* temp0_;
        std.dp* temp4_ = (std.dp*)s;
        temp0_ = (DFXParamUIInfo*)((* (byte**)temp4_) + ((long)((_Pos * 104))));
        return temp0_;
    }

    internal static unsafe void DestroyBwStorage(NativeRecord24N* s)
    {
        aij(s);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NotEqualBx(std.bx* s, std.bx* _Right)
    {
        var temp1_ = 0;
        if (!EqualBx(s, _Right))
        {
            temp1_ = 1;
        }
        else
        {
            temp1_ = 0;
        }

        bool temp0_ = ( temp1_  != 0);
        return temp0_;
    }

    /// <summary>
    /// Moves the pointer held in the first 8 bytes of s forward by one 32-byte element, in place,
    /// and returns s. Repeated calls walk the same stride that GetApAt and PushBackAp2 use.
    /// </summary>
    internal static unsafe std.bx* AdvanceBx(std.bx* s)
    {
        (* (byte**)s) = ((* (byte**)s) + 32);
        std.bx* temp0_ = s;
        return temp0_;
    }

    /// <summary>
    /// Returns the current element pointer without moving it, so it can be read any number of times
    /// between AdvanceBx calls.
    /// </summary>
    internal static unsafe std.ap* GetBxCurrent(std.bx* s)
    {
        std.ap** temp2_ = (std.ap**)s; std.ap* temp0_ = (* temp2_);
        return temp0_;
    }

    /// <summary>
    /// Turns the slot's 64-bit value back into a GCHandle and casts its Target. The slot must hold
    /// a handle made by AllocHandle and not yet freed. A null Target yields null; a Target of
    /// another type throws InvalidCastException.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.ResolveEventHandler GetResolveHandler(GcHandleRef* s)
    {
        var intPtr = new System.IntPtr(* (long*)s);
        System.ResolveEventHandler temp0_;
        var gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        temp0_ = (System.ResolveEventHandler)gCHandle.Target;
        return temp0_;
    }

    /// <summary>
    /// GCHandle is a struct, but setting Target on this local copy updates the handle entry itself.
    /// Every later GetResolveHandler on the same slot therefore sees t. Returns s for chaining.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe GcHandleRef* SetResolveHandler(GcHandleRef* s, System.ResolveEventHandler t)
    {
        GcHandleRef* temp0_;
        var intPtr = new System.IntPtr(* (long*)s);
        var gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Target = t;
        temp0_ = s;
        return temp0_;
    }

    /// <summary>
    /// Frees the handle, then writes 0 into the slot. The slot must go through AllocHandle again
    /// before GetResolveHandler or SetResolveHandler use it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeHandle(GcHandleRef* s)
    {
        var intPtr = new System.IntPtr(* (long*)s);
        var gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Free();
        (* (long*)s) = 0;
    }

    /// <summary>
    /// Allocates a handle with a null target and writes its raw value into the slot. This has to
    /// come first; SetResolveHandler later fills in the target.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe GcHandleRef* AllocHandle(GcHandleRef* s)
    {
        var intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        (* (void**)s) = intPtr.ToPointer();
        return s;
    }

    /// <summary>
    /// Hands over ownership by returning the stored pointer and nulling the slot. The caller then
    /// holds the only copy, and a later FreeCaBuffer on this buffer passes null to chx.
    /// </summary>
    internal static unsafe sbyte* ReleaseCaString(NativeStringBuffer* s)
    {
        sbyte* temp1_;
        sbyte* temp0_;
        temp1_ = (* (sbyte**)s);
        (* (sbyte**)s) = null;
        temp0_ = temp1_;
        return temp0_;
    }

    /// <summary>
    /// Reads the stored pointer and leaves the slot and its ownership unchanged.
    /// </summary>
    internal static unsafe sbyte* GetCaString(NativeStringBuffer* s)
    {
        sbyte* temp0_ = (* (sbyte**)s);
        return temp0_;
    }

    /// <summary>
    /// Passes the stored pointer to chx but does not clear the slot, so the slot still holds the
    /// old value afterwards.
    /// </summary>
    internal static unsafe void FreeCaBuffer(NativeStringBuffer* s)
    {
        chx((* (sbyte**)s));
    }

    /// <summary>
    /// Stores the result of cfs(_size) in the slot. Any earlier pointer in the slot is overwritten,
    /// not passed to chx. Returns s for chaining.
    /// </summary>
    internal static unsafe NativeStringBuffer* AllocCaBuffer(NativeStringBuffer* s, ulong _size)
    {
        var temp0_ = (sbyte*)cfs(_size);
        (* (sbyte**)s) = temp0_;
        return s;
    }

    /// <summary>
    /// Builds t from the node that ajy returns for _Keyval and the ck view of s (same address),
    /// then returns t.
    /// </summary>
    internal static unsafe std.bp* MakeIteratorFromKeyval(std.cb* s, std.bp* t, NativeElement* _Keyval)
    {
        InitBpFromCj(t, ajy(s, _Keyval), GetCkFromCb(s));
        std.bp* temp0_ = t;
        return temp0_;
    }

    /// <summary>
    /// Works like MakeIteratorFromKeyval but starts from the node pointer stored at the start of
    /// the ck view, not from a key lookup.
    /// </summary>
    internal static unsafe std.bp* MakeBpFromCk(std.cb* s, std.bp* t)
    {
        std.ck* temp0_ = GetCkFromCb(s);
        InitBpFromCj(t, (* (std.cj**)temp0_), temp0_);
        std.bp* temp1_ = t;
        return temp1_;
    }

    /// <summary>
    /// Uses an 8-byte stride into an array of DFXParameter pointers; _Pos 2 gives base + 16. There
    /// is no bounds check.
    /// </summary>
    internal static unsafe DFXParameter** GetParameterAt(NativeRecord24O* s, ulong _Pos)
    {
        DFXParameter** temp0_;
        std.fa* temp4_ = (std.fa*)s;
        temp0_ = (DFXParameter**)((* (byte**)temp4_) + ((long)((_Pos * 8))));
        return temp0_;
    }

    internal static unsafe void SetParameter(NativeRecord24O* s, DFXParameter** _Val)
    {
        agq(s, _Val);
    }

    /// <summary>
    /// Uses a 16-byte stride into a DFXValue array; _Pos 2 gives base + 32. There is no bounds
    /// check.
    /// </summary>
    internal static unsafe DFXValue* GetValueAt2(NativeRecord24Q* s, ulong _Pos)
    {
        DFXValue* temp0_;
        std.ez* temp4_ = (std.ez*)s;
        temp0_ = (DFXValue*)((* (byte**)temp4_) + ((long)((_Pos * 16))));
        return temp0_;
    }

    internal static unsafe void SetValue(NativeRecord24Q* s, DFXValue* _Val)
    {
        agv(s, IdentityValue(_Val));
    }

    /// <summary>
    /// Returns base + _Pos × 32, where the base is the pointer in the first 8 bytes of s; _Pos 2
    /// gives base + 64. GetApByOffset computes the same address.
    /// </summary>
    internal static unsafe std.ap* GetApAt(NativeRecord24S* s, ulong _Pos)
    {
        std.ap* temp0_;
        NativeRecord24B* temp4_ = (NativeRecord24B*)s;
        temp0_ = (std.ap*)((* (byte**)temp4_) + ((long)((_Pos * 32))));
        return temp0_;
    }

    internal static unsafe std.ap* GetApByOffset(NativeRecord24S* s, ulong _Pos)
    {
        std.ap* temp0_;
        NativeRecord24B* temp4_ = (NativeRecord24B*)s;
        temp0_ = (std.ap*)((* (byte**)temp4_) + ((long)((_Pos * 32))));
        return temp0_;
    }

    /// <summary>
    /// Builds an iterator at the first element. It reads the base pointer from s and passes it with
    /// the record itself, cast as the container, to InitCfFromAp.
    /// </summary>
    internal static unsafe std.cf* BuildCfFromCe(NativeRecord24S* s, std.cf* t)
    {
        NativeRecord24B* temp4_ = (NativeRecord24B*)s;
        InitCfFromAp(t, (* (std.ap**)temp4_), (std._Container_base0*)IdentityDi(temp4_));
        std.cf* temp0_ = t;
        return temp0_;
    }

    internal static unsafe void PushBackAp(NativeRecord24S* s, std.ap* _Val)
    {
        ahd(s, asw(_Val));
    }

    internal static unsafe std.bh* BuildBhFromCg(NativeRecord24E* s, std.bh* t)
    {
        std.dk* temp4_ = (std.dk*)s;
        InitBhFromAtl(t, (* (NativeElement**)temp4_), (std._Container_base0*)IdentityDk(temp4_));
        std.bh* temp0_ = t;
        return temp0_;
    }

    /// <summary>
    /// Each Init helper casts s to the next type and forwards. The chain ends in InitCqFromCh,
    /// InitCpFromCj, InitBxFromAp or InitBoFromAtl, which do the real work. Returns s so the caller
    /// can chain.
    /// </summary>
    internal static unsafe std.bs* InitBsFromCh(std.bs* s, std.ch* A_0, std.ci* A_1)
    {
        InitBuFromCh((std.bu*)s, A_0, A_1);
        return s;
    }

    internal static unsafe std.bp* InitBpFromCj(std.bp* s, std.cj* A_0, std.ck* A_1)
    {
        InitBrFromCj((std.br*)s, A_0, A_1);
        return s;
    }

    internal static unsafe std.cf* InitCfFromAp(std.cf* s, std.ap* A_0, std._Container_base0* A_1)
    {
        InitBxFromAp((std.bx*)s, A_0, A_1);
        return s;
    }

    internal static unsafe std.bh* InitBhFromAtl(std.bh* s, NativeElement* A_0, std._Container_base0* A_1)
    {
        InitBoFromAtl((std.bo*)s, A_0, A_1);
        return s;
    }

    internal static unsafe std.bu* InitBuFromCh(std.bu* s, std.ch* A_0, std.ci* A_1)
    {
        InitCqFromCh((std.cq*)s, A_0, A_1);
        return s;
    }

    internal static unsafe std.br* InitBrFromCj(std.br* s, std.cj* A_0, std.ck* A_1)
    {
        InitCpFromCj((std.cp*)s, A_0, A_1);
        return s;
    }

    /// <summary>
    /// Calls ate only when the first 8 bytes are nonzero, so a zeroed record is skipped. The field
    /// is not reset afterwards.
    /// </summary>
    internal static unsafe void DisposeCl(std.cl* s)
    {
        if (((* (long*)s) != 0))
        {
            ate((* (void**)s));
        }
    }

    internal static unsafe NativeRecord16F* ForwardBt(NativeRecord16F* _Val)
    {
        NativeRecord16F* temp0_ = IdentityBt(_Val);
        return temp0_;
    }

    internal static unsafe NativeRecord32A* ForwardBq(NativeRecord32A* _Val)
    {
        NativeRecord32A* temp0_ = IdentityBq(_Val);
        return temp0_;
    }

    internal static unsafe std.cm* GetCmFromBn(std.bn* s)
    {
        std.cm* temp0_ = IdentityCm((std.cm*)s);
        return temp0_;
    }

    internal static unsafe std.cn* GetCnFromBn(std.bn* s)
    {
        std.cn* temp0_ = CastCwToCn((std.cw*)s);
        return temp0_;
    }

    /// <summary>
    /// Two positions are equal when the pointers in their first 8 bytes are equal; NoOpBoCompare
    /// does nothing. The container given at initialisation is not compared. EqualBr, EqualBu and
    /// EqualBx apply the same rule.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EqualBo(std.bo* s, std.bo* _Right)
    {
        NoOpBoCompare(s, _Right);
        var temp1_ = 0;
        if ((((* (long*)s) == (* (long*)_Right)) == true))
        {
            temp1_ = 1;
        }
        else
        {
            temp1_ = 0;
        }

        bool temp0_ = ( temp1_  != 0);
        return temp0_;
    }

    /// <summary>
    /// Stores the element pointer in the first 8 bytes, which EqualBo compares. It then passes s as
    /// an _Iterator_base0, with the container, to asv.
    /// </summary>
    internal static unsafe std.bo* InitBoFromAtl(std.bo* s, NativeElement* _Parg, std._Container_base0* _Pvector)
    {
        (* (NativeElement**)s) = _Parg;
        asv((std._Iterator_base0*)s, (void*)_Pvector);
        return s;
    }

    internal static unsafe NativeRecord32A* GetBqFromBp(std.bp* s)
    {
        NativeRecord32A* temp0_ = GetBqEnd((std.br*)s);
        return temp0_;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EqualBr(std.br* s, std.br* _Right)
    {
        var temp1_ = 0;
        if ((((* (long*)s) == (* (long*)_Right)) == true))
        {
            temp1_ = 1;
        }
        else
        {
            temp1_ = 0;
        }

        bool temp0_ = ( temp1_  != 0);
        return temp0_;
    }

    internal static unsafe std.cp* InitCpFromCj(std.cp* s, std.cj* _Pnode, std.ck* _Plist)
    {
        (* (std.cj**)s) = _Pnode;
        asv((std._Iterator_base0*)s, (void*)_Plist);
        return s;
    }

    internal static unsafe NativeRecord16F* GetBtFromBs(std.bs* s)
    {
        NativeRecord16F* temp0_ = GetBtEnd((std.bu*)s);
        return temp0_;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EqualBu(std.bu* s, std.bu* _Right)
    {
        var temp1_ = 0;
        if ((((* (long*)s) == (* (long*)_Right)) == true))
        {
            temp1_ = 1;
        }
        else
        {
            temp1_ = 0;
        }

        bool temp0_ = ( temp1_  != 0);
        return temp0_;
    }

    internal static unsafe std.bu* IncrementBu(std.bu* s)
    {
        aja((std.cq*)s);
        std.bu* temp0_ = s;
        return temp0_;
    }

    internal static unsafe std.cq* InitCqFromCh(std.cq* s, std.ch* _Pnode, std.ci* _Plist)
    {
        (* (std.ch**)s) = _Pnode;
        asv((std._Iterator_base0*)s, (void*)_Plist);
        return s;
    }

    internal static unsafe std.ci* GetCiFromBv(std.bv* s)
    {
        std.ci* temp0_ = IdentityCi((std.ci*)s);
        return temp0_;
    }

    internal static unsafe std.ci* GetCiFromBvChecked(std.bv* s)
    {
        std.ci* temp0_ = IdentityCiAlt((std.ci*)s);
        return temp0_;
    }

    internal static unsafe std.cr* GetCrFromBv(std.bv* s)
    {
        std.cr* temp0_ = CastCxToCr((std.cx*)s);
        return temp0_;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EqualBx(std.bx* s, std.bx* _Right)
    {
        NoOpBxCompare(s, _Right);
        var temp1_ = 0;
        if ((((* (long*)s) == (* (long*)_Right)) == true))
        {
            temp1_ = 1;
        }
        else
        {
            temp1_ = 0;
        }

        bool temp0_ = ( temp1_  != 0);
        return temp0_;
    }

    internal static unsafe std.bx* InitBxFromAp(std.bx* s, std.ap* _Parg, std._Container_base0* _Pvector)
    {
        (* (std.ap**)s) = _Parg;
        asv((std._Iterator_base0*)s, (void*)_Pvector);
        return s;
    }

    internal static unsafe std.ck* GetCkFromCb(std.cb* s)
    {
        std.ck* temp0_ = IdentityCk((std.ck*)s);
        return temp0_;
    }

    internal static unsafe void NoOpRangeCc(NativeRecord24O* s, DFXParameter** A_0, DFXParameter** A_1)
    {
    }

    internal static unsafe void NoOpRangeCd(NativeRecord24Q* s, DFXValue* A_0, DFXValue* A_1)
    {
    }

    internal static unsafe void NoOpRangeCe(NativeRecord24S* s, std.ap* A_0, std.ap* A_1)
    {
    }

    internal static unsafe std.ct* GetCtFromCg(NativeRecord24E* s)
    {
        std.ct* temp0_ = CastCzToCt((std.cz*)s);
        return temp0_;
    }

    internal static unsafe std.ct* IdentityCt(std.ct* s, std.ct* _Al)
    {
        std.ct* temp0_ = s;
        return temp0_;
    }

    internal static unsafe std.cu* ConvertApToCu(std.ap* s, std.cu* t)
    {
        avv(s);
        std.cu* temp0_ = t;
        return temp0_;
    }

    internal static unsafe std.cn* CastCwToCn(std.cw* s)
    {
        std.cn* temp0_ = (std.cn*)s;
        return temp0_;
    }

    internal static unsafe void NoOpBoCompare(std.bo* s, std.bo* _Right)
    {
    }

    /// <summary>
    /// Adds 32 bytes to the stored pointer, one 32-byte step. GetBtEnd does the same for bu.
    /// </summary>
    internal static unsafe NativeRecord32A* GetBqEnd(std.br* s)
    {
        NativeRecord32A* temp0_ = (NativeRecord32A*)((* (byte**)s) + 32);
        return temp0_;
    }

    internal static unsafe NativeRecord16F* GetBtEnd(std.bu* s)
    {
        NativeRecord16F* temp0_ = (NativeRecord16F*)((* (byte**)s) + 32);
        return temp0_;
    }

    internal static unsafe std.cr* CastCxToCr(std.cx* s)
    {
        std.cr* temp0_ = (std.cr*)s;
        return temp0_;
    }

    internal static unsafe std.cy* GetCyFromBw(NativeRecord24N* s)
    {
        std.cy* temp0_ = CastDaToCy((std.da*)s);
        return temp0_;
    }

    /// <summary>
    /// Passes the two range bounds and the cy view of s, which is the record cast, to akz.
    /// </summary>
    internal static unsafe void DestroyParamRange(NativeRecord24N* s, DFXParamUIInfo* _First, DFXParamUIInfo* _Last)
    {
        akz(_First, _Last, GetCyFromBw(s));
    }

    /// <summary>
    /// Frees _Count × 104 bytes, matching the stride in GetParamUiInfoAt; 5 records free 520 bytes.
    /// s is not used.
    /// </summary>
    internal static unsafe void FreeParamBlock(std.cy* s, DFXParamUIInfo* _Ptr, ulong _Count)
    {
        axx((void*)_Ptr, (_Count * 104));
    }

    internal static unsafe void NoOpBxCompare(std.bx* s, std.bx* _Right)
    {
    }

    internal static unsafe std.ct* CastCzToCt(std.cz* s)
    {
        std.ct* temp0_ = (std.ct*)s;
        return temp0_;
    }

    internal static unsafe NativeElement* AllocApArray(std.ct* s, ulong _Count)
    {
        NativeElement* temp0_ = (NativeElement*)awc(ass(_Count));
        return temp0_;
    }

    internal static unsafe std.cy* CastDaToCy(std.da* s)
    {
        std.cy* temp0_ = (std.cy*)s;
        return temp0_;
    }

    /// <summary>
    /// Calls the CRT _wsplitpath_s with buffer lengths of 3, 256, 256 and 260 characters. The
    /// buffers behind _Drive, _Dir, _Name and _Ext must be at least that large. Returns the CRT
    /// error code, which is 0 on success.
    /// </summary>
    internal static unsafe int SplitPath(char* _Path, a.dc* _Drive, a.dd* _Dir, a.dd* _Name, a.de* _Ext)
    {
        var temp0_ = _wsplitpath_s(_Path, (char*)_Drive, 3, (char*)_Dir, 256, (char*)_Name, 256, (char*)_Ext, 260);
        return temp0_;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EqualsApToChar(std.ap* _Left, char* _Right)
    {
        bool temp0_ = ama(_Left, _Right);
        return temp0_;
    }

    internal static unsafe NativeElement* ReadBhValue(std.bh* _It)
    {
        NativeElement* temp0_ = DerefBhValue(_It);
        return temp0_;
    }

    internal static unsafe NativeElement* ReadBhValueCopy(std.bh* _It)
    {
        NativeElement* temp0_ = DerefBhValue(_It);
        return temp0_;
    }

    internal static unsafe std.df* InitDfFromBm(NativeRecord16D* s, std.df* t, NativeRecord40B* _Val)
    {
        anf(s, t, IdentityBm(_Val));
        std.df* temp0_ = t;
        return temp0_;
    }

    internal static unsafe std.da* ConstructZeroArgs(std.da* s, std._Zero_then_variadic_args_t A_0)
    {
        IdentityCy((std.cy*)s);
        ald((std.dp*)s);
        return s;
    }

    internal static unsafe DFXParameter** IdentityParamPtr(DFXParameter** _Arg)
    {
        DFXParameter** temp0_ = _Arg;
        return temp0_;
    }

    internal static unsafe DFXParameter** IdentityParamPtrAlt(DFXParameter** _Ptr)
    {
        DFXParameter** temp0_ = _Ptr;
        return temp0_;
    }

    /// <summary>
    /// Copies the pointer value at __unnamed001 into the 8-byte slot that PlacementAllocate returns
    /// for _Ptr. The first parameter is not used.
    /// </summary>
    internal static unsafe void PushBackParam(std.dg* __unnamed000, DFXParameter** _Ptr, DFXParameter** __unnamed001)
    {
        (* (DFXParameter**)PlacementAllocate(8, ParamPtrToVoid(_Ptr))) = (* IdentityParamPtr(__unnamed001));
    }

    internal static unsafe DFXValue* IdentityValue(DFXValue* _Arg)
    {
        DFXValue* temp0_ = _Arg;
        return temp0_;
    }

    internal static unsafe DFXValue* IdentityValueAlt(DFXValue* _Arg)
    {
        DFXValue* temp0_ = _Arg;
        return temp0_;
    }

    /// <summary>
    /// Works like PushBackParam for a 16-byte DFXValue: asn copies from __unnamed001 into the
    /// placed slot.
    /// </summary>
    internal static unsafe void PushBackValue(std.dh* __unnamed000, DFXValue* _Ptr, DFXValue* __unnamed001)
    {
        asn((DFXValue*)PlacementAllocate(16, ValuePtrToVoid(_Ptr)), IdentityValueAlt(__unnamed001));
    }

    internal static unsafe NativeRecord24B* IdentityDi(NativeRecord24B* _Val)
    {
        NativeRecord24B* temp0_ = _Val;
        return temp0_;
    }

    internal static unsafe std.ap* IdentityAp(std.ap* _Arg)
    {
        std.ap* temp0_ = _Arg;
        return temp0_;
    }

    /// <summary>
    /// Works the same way for a 32-byte element, copied by cus into the placed slot.
    /// </summary>
    internal static unsafe void PushBackAp2(std.dj* __unnamed000, std.ap* _Ptr, std.ap* __unnamed001)
    {
        cus((std.ap*)PlacementAllocate(32, ApPtrToVoid(_Ptr)), IdentityAp(__unnamed001));
    }

    internal static unsafe std.dk* IdentityDk(std.dk* _Val)
    {
        std.dk* temp0_ = _Val;
        return temp0_;
    }

    internal static unsafe std.cz* ConstructOneArg(std.cz* s, std._One_then_variadic_args_t __unnamed000, std.ct* _Val1)
    {
        IdentityCt2(_Val1);
        asm((std.dk*)s);
        return s;
    }

    /// <summary>
    /// Copies the range from _First to _Last into _Dest through anq and returns what anq returns.
    /// The same pattern appears in CopyRangeCc, CopyRangeCd and CopyRangeCe.
    /// </summary>
    internal static unsafe NativeElement* CopyRangeCg(NativeRecord24E* s, NativeElement* _First, NativeElement* _Last, NativeElement* _Dest)
    {
        NativeElement* temp0_ = anq(_First, _Last, _Dest, cug(s));
        return temp0_;
    }

    internal static unsafe NativeRecord16F* IdentityBt(NativeRecord16F* _Val)
    {
        NativeRecord16F* temp0_ = _Val;
        return temp0_;
    }

    internal static unsafe NativeRecord32A* IdentityBq(NativeRecord32A* _Val)
    {
        NativeRecord32A* temp0_ = _Val;
        return temp0_;
    }

    internal static unsafe std.cm* IdentityCm(std.cm* _Val)
    {
        std.cm* temp0_ = _Val;
        return temp0_;
    }

    internal static unsafe std.dl* ConstructDl(std.dl* s, std._One_then_variadic_args_t __unnamed000, std.co* _Val1, std._Zero_then_variadic_args_t* __unnamed001)
    {
        IdentityCo(_Val1);
        ValueInitCw((std.cw*)s, (*asl(__unnamed001)));
        return s;
    }

    internal static unsafe std.ci* IdentityCi(std.ci* _Val)
    {
        std.ci* temp0_ = _Val;
        return temp0_;
    }

    internal static unsafe std.ci* IdentityCiAlt(std.ci* _Val)
    {
        std.ci* temp0_ = _Val;
        return temp0_;
    }

    internal static unsafe std.dm* ConstructDm(std.dm* s, std._One_then_variadic_args_t __unnamed000, std.cs* _Val1, std._Zero_then_variadic_args_t* __unnamed001)
    {
        IdentityCs(_Val1);
        ValueInitCx((std.cx*)s, (*asl(__unnamed001)));
        return s;
    }

    internal static unsafe std.ck* IdentityCk(std.ck* _Val)
    {
        std.ck* temp0_ = _Val;
        return temp0_;
    }

    internal static unsafe std.dn* AllocDn(std.cn* s, ulong _Count)
    {
        // The byte count comes from CalcByteSizeDn, so its count limit is checked before awc
        // allocates. AllocCh, AllocValues and AllocAp follow the same order.
        std.dn* temp0_ = (std.dn*)awc(CalcByteSizeDn(_Count));
        return temp0_;
    }

    internal static unsafe NativeElement* DerefBhValue(std.bh* s)
    {
        NativeElement* temp0_ = ata((* (NativeElement**)s));
        return temp0_;
    }

    internal static unsafe std.ch* AllocCh(std.cr* s, ulong _Count)
    {
        std.ch* temp0_ = (std.ch*)awc(CalcByteSizeCh(_Count));
        return temp0_;
    }

    internal static unsafe std.cy* IdentityCy(std.cy* s)
    {
        return s;
    }

    internal static unsafe std.ck* GetCkFromCbAlt(std.cb* s)
    {
        std.ck* temp0_ = IdentityCk2((std.ck*)s);
        return temp0_;
    }

    /// <summary>
    /// Let c be the value from amh and m the value from alk. If c + c/2 would exceed m, tested as c
    /// &gt; m − c/2 so no sum is formed, the result is m. Otherwise the result is c + c/2, raised
    /// to _Newsize when that is larger. Examples with m 100: c 10 gives 15 for _Newsize 12 and 20
    /// for _Newsize 20; c 0 gives _Newsize.
    /// </summary>
    internal static unsafe ulong GrowCapacityCc(NativeRecord24O* s, ulong _Newsize)
    {
        ulong temp5_;
        ulong temp0_ = amh(s);
        ulong temp1_;
        ulong temp3_ = alk(s);
        if ((temp0_ > (temp3_ - (temp0_ / ((ulong)(2))))))
        {
            temp5_ = temp3_;
        }
        else
        {
            temp1_ = (temp0_ + (temp0_ / ((ulong)(2))));
            if ((temp1_ < _Newsize))
            {
                temp5_ = _Newsize;
            }
            else
            {
                temp5_ = temp1_;
            }
        }

        return temp5_;
    }

    internal static unsafe DFXParameter** CopyRangeCc(NativeRecord24O* s, DFXParameter** _First, DFXParameter** _Last, DFXParameter** _Dest)
    {
        DFXParameter** temp0_ = aob(_First, _Last, _Dest, cum(s));
        return temp0_;
    }

    internal static unsafe DFXParameter** AllocParams(std.dg* s, ulong _Count)
    {
        DFXParameter** temp0_ = (DFXParameter**)awc(ass(_Count));
        return temp0_;
    }

    /// <summary>
    /// Applies the same growth rule as GrowCapacityCc, using aml for c and alr for m.
    /// </summary>
    internal static unsafe ulong GrowCapacityCd(NativeRecord24Q* s, ulong _Newsize)
    {
        ulong temp5_;
        ulong temp0_ = aml(s);
        ulong temp1_;
        ulong temp3_ = alr(s);
        if ((temp0_ > (temp3_ - (temp0_ / ((ulong)(2))))))
        {
            temp5_ = temp3_;
        }
        else
        {
            temp1_ = (temp0_ + (temp0_ / ((ulong)(2))));
            if ((temp1_ < _Newsize))
            {
                temp5_ = _Newsize;
            }
            else
            {
                temp5_ = temp1_;
            }
        }

        return temp5_;
    }

    internal static unsafe DFXValue* CopyRangeCd(NativeRecord24Q* s, DFXValue* _First, DFXValue* _Last, DFXValue* _Dest)
    {
        DFXValue* temp0_ = aod(_First, _Last, _Dest, cun(s));
        return temp0_;
    }

    internal static unsafe DFXValue* AllocValues(std.dh* s, ulong _Count)
    {
        DFXValue* temp0_ = (DFXValue*)awc(CalcByteSizeDh(_Count));
        return temp0_;
    }

    /// <summary>
    /// Applies the same growth rule as GrowCapacityCc, using amp for c and aly for m.
    /// </summary>
    internal static unsafe ulong GrowCapacityCe(NativeRecord24S* s, ulong _Newsize)
    {
        ulong temp5_;
        ulong temp0_ = amp(s);
        ulong temp1_;
        ulong temp3_ = aly(s);
        if ((temp0_ > (temp3_ - (temp0_ / ((ulong)(2))))))
        {
            temp5_ = temp3_;
        }
        else
        {
            temp1_ = (temp0_ + (temp0_ / ((ulong)(2))));
            if ((temp1_ < _Newsize))
            {
                temp5_ = _Newsize;
            }
            else
            {
                temp5_ = temp1_;
            }
        }

        return temp5_;
    }

    internal static unsafe std.ap* CopyRangeCe(NativeRecord24S* s, std.ap* _First, std.ap* _Last, std.ap* _Dest)
    {
        std.ap* temp0_ = aog(_First, _Last, _Dest, cuo(s));
        return temp0_;
    }

    internal static unsafe std.ap* AllocAp(std.dj* s, ulong _Count)
    {
        std.ap* temp0_ = (std.ap*)awc(CalcByteSizeAp(_Count));
        return temp0_;
    }

    internal static unsafe std.ap* AppendCharsAt(std.ap* s, ulong _Off, char* _Ptr)
    {
        std.ap* temp0_ = amb(s, _Off, _Ptr, avk(avl(_Ptr)));
        return temp0_;
    }

    internal static unsafe std.ap* AppendChars(std.ap* s, char* _Ptr)
    {
        std.ap* temp0_ = amc(s, _Ptr, avk(avl(_Ptr)));
        return temp0_;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EqualsChar(char* _Left, char* _Right)
    {
        var temp1_ = 0;
        if (((* _Left) == (* _Right)))
        {
            temp1_ = 1;
        }
        else
        {
            temp1_ = 0;
        }

        bool temp0_ = ( temp1_  != 0);
        return temp0_;
    }

    internal static unsafe int CompareChars(char* _First1, char* _First2, ulong _Count)
    {
        var temp0_ = wmemcmp(_First1, _First2, _Count);
        return temp0_;
    }

    internal static unsafe std.dg* GetDgFromCc(NativeRecord24O* s)
    {
        std.dg* temp0_ = CastDqToDg((std.dq*)s);
        return temp0_;
    }

    /// <summary>
    /// Runs the same copy as CopyRangeCc, drops its result and ignores the tag argument.
    /// CopyRangeCdUnchecked and CopyRangeCeUnchecked mirror this.
    /// </summary>
    internal static unsafe void CopyRangeCcUnchecked(NativeRecord24O* s, DFXParameter** _First, DFXParameter** _Last, DFXParameter** _Dest, std.an __unnamed003)
    {
        aob(_First, _Last, _Dest, cum(s));
    }

    /// <summary>
    /// Returns a fixed constant. MaxSizeDh equals the CalcByteSizeDh limit and MaxSizeDj the
    /// CalcByteSizeAp limit, so the size check and the byte-size check agree for those kinds.
    /// </summary>
    internal static unsafe ulong MaxSizeDg(std.dg* A_0)
    {
        ulong temp0_ = 2305843009213693951u;
        return temp0_;
    }

    internal static unsafe std.dh* GetDhFromCd(NativeRecord24Q* s)
    {
        std.dh* temp0_ = CastDrToDh((std.dr*)s);
        return temp0_;
    }

    internal static unsafe void CopyRangeCdUnchecked(NativeRecord24Q* s, DFXValue* _First, DFXValue* _Last, DFXValue* _Dest, std.ag __unnamed003)
    {
        aok(_First, _Last, _Dest, cun(s));
    }

    internal static unsafe ulong MaxSizeDh(std.dh* A_0)
    {
        ulong temp0_ = 1152921504606846975u;
        return temp0_;
    }

    internal static unsafe std.dj* GetDjFromCe(NativeRecord24S* s)
    {
        std.dj* temp0_ = CastDsToDj((std.ds*)s);
        return temp0_;
    }

    internal static unsafe void CopyRangeCeUnchecked(NativeRecord24S* s, std.ap* _First, std.ap* _Last, std.ap* _Dest, std.an __unnamed003)
    {
        aog(_First, _Last, _Dest, cuo(s));
    }

    internal static unsafe ulong MaxSizeDj(std.dj* A_0)
    {
        ulong temp0_ = 576460752303423487u;
        return temp0_;
    }

    internal static unsafe std.dg* CastDqToDg(std.dq* s)
    {
        std.dg* temp0_ = (std.dg*)s;
        return temp0_;
    }

    internal static unsafe std.dh* CastDrToDh(std.dr* s)
    {
        std.dh* temp0_ = (std.dh*)s;
        return temp0_;
    }

    internal static unsafe std.dj* CastDsToDj(std.ds* s)
    {
        std.dj* temp0_ = (std.dj*)s;
        return temp0_;
    }

    /// <summary>
    /// ReturnCn only returns its argument; aoz then runs on the same address. ValueInitCx follows
    /// the same shape with ReturnCr and apd.
    /// </summary>
    internal static unsafe std.cw* ValueInitCw(std.cw* s, std._Zero_then_variadic_args_t A_0)
    {
        ReturnCn((std.cn*)s);
        aoz((std.cm*)s);
        return s;
    }

    internal static unsafe std.cx* ValueInitCx(std.cx* s, std._Zero_then_variadic_args_t A_0)
    {
        ReturnCr((std.cr*)s);
        apd((std.ci*)s);
        return s;
    }

    internal static unsafe void NoOpBhRange(std.bh* _First, std.bh* _Last)
    {
    }

    /// <summary>
    /// Dereferences apl's result for _UIt to get an element pointer. AssignIteratorBo then stores
    /// aqi of that pointer into _It's first 8 bytes.
    /// </summary>
    internal static unsafe void SetIteratorFromPtr(std.bh* _It, NativeElement** _UIt)
    {
        AssignIteratorBo((std.bo*)_It, (* (NativeElement**)apl(_UIt)));
    }

    internal static unsafe std.ap* IdentityAp2(std.ap* _Arg)
    {
        std.ap* temp0_ = _Arg;
        return temp0_;
    }

    internal static unsafe bool* IdentityBool(bool* _Arg)
    {
        bool* temp0_ = _Arg;
        return temp0_;
    }

    internal static unsafe NativeRecord40B* IdentityBm(NativeRecord40B* _Arg)
    {
        NativeRecord40B* temp0_ = _Arg;
        return temp0_;
    }

    internal static unsafe void* ParamPtrToVoid(DFXParameter** _It)
    {
        void* temp0_ = (void*)_It;
        return temp0_;
    }

    internal static unsafe void* ValuePtrToVoid(DFXValue* _It)
    {
        void* temp0_ = (void*)_It;
        return temp0_;
    }

    internal static unsafe void* ApPtrToVoid(std.ap* _It)
    {
        void* temp0_ = (void*)_It;
        return temp0_;
    }

    internal static unsafe std.ct* IdentityCt2(std.ct* _Arg)
    {
        std.ct* temp0_ = _Arg;
        return temp0_;
    }

    internal static unsafe NativeElement* DerefAtlPtr(NativeElement** _It)
    {
        NativeElement* temp0_ = (* _It);
        return temp0_;
    }

    internal static unsafe std.co* IdentityCo(std.co* _Arg)
    {
        std.co* temp0_ = _Arg;
        return temp0_;
    }

    internal static unsafe std.cs* IdentityCs(std.cs* _Arg)
    {
        std.cs* temp0_ = _Arg;
        return temp0_;
    }

    internal static unsafe void CopyConstructDn(std.dn** _Obj, std.dn** __unnamed001)
    {
        (* (std.dn**)PlacementAllocate(8, apw(apv(_Obj)))) = (* (std.dn**)apx(__unnamed001));
    }

    internal static unsafe void CopyConstructCh(std.ch** _Obj, std.ch** __unnamed001)
    {
        (* (std.ch**)PlacementAllocate(8, apz(apy(_Obj)))) = (* (std.ch**)aqa(__unnamed001));
    }

    internal static unsafe DFXParamUIInfo* IdentityParamUi(DFXParamUIInfo* _Ptr)
    {
        DFXParamUIInfo* temp0_ = _Ptr;
        return temp0_;
    }

    /// <summary>
    /// Calls FreeParamUi with flag 0. aon runs on _Ptr, but bit 0 is clear, so the 104 bytes stay
    /// allocated.
    /// </summary>
    internal static unsafe void NoOpDestroyCy(std.cy* __unnamed000, DFXParamUIInfo* _Ptr)
    {
        FreeParamUi(_Ptr, 0);
    }

    /// <summary>
    /// Converts a count to bytes at 72 bytes each, so 3 gives 216. A count above the limit goes to
    /// awm() before the multiply. The limit times 72 still fits in 64 bits.
    /// </summary>
    internal static ulong CalcByteSizeDn(ulong _Count)
    {
        ulong temp1_;
        if ((_Count > ((ulong)(256204778801521550))))
        {
            awm();
        }

        temp1_ = (_Count * ((ulong)(72)));
        return temp1_;
    }

    /// <summary>
    /// Uses 48 bytes each, so 4 gives 192, with the same awm() check; the limit times 48 fits in 64
    /// bits.
    /// </summary>
    internal static ulong CalcByteSizeCh(ulong _Count)
    {
        ulong temp1_;
        if ((_Count > ((ulong)(384307168202282325))))
        {
            awm();
        }

        temp1_ = (_Count * ((ulong)(48)));
        return temp1_;
    }

    internal static unsafe std.ck* IdentityCk2(std.ck* _Val)
    {
        std.ck* temp0_ = _Val;
        return temp0_;
    }

    internal static unsafe DFXParameter** DerefParamPtr(DFXParameter*** _It)
    {
        DFXParameter** temp0_ = (* _It);
        return temp0_;
    }

    internal static unsafe DFXValue* DerefDfValue(DFXValue** _It)
    {
        DFXValue* temp0_ = (* _It);
        return temp0_;
    }

    /// <summary>
    /// Uses 16 bytes each, so 4 gives 64. The limit equals MaxSizeDh.
    /// </summary>
    internal static ulong CalcByteSizeDh(ulong _Count)
    {
        ulong temp1_;
        if ((_Count > ((ulong)(1152921504606846975))))
        {
            awm();
        }

        temp1_ = (_Count * ((ulong)(16)));
        return temp1_;
    }

    internal static unsafe std.ap* DerefAp(std.ap** _It)
    {
        std.ap* temp0_ = (* _It);
        return temp0_;
    }

    /// <summary>
    /// Uses 32 bytes each, so 4 gives 128. The limit equals MaxSizeDj.
    /// </summary>
    internal static ulong CalcByteSizeAp(ulong _Count)
    {
        ulong temp1_;
        if ((_Count > ((ulong)(576460752303423487))))
        {
            awm();
        }

        temp1_ = (_Count * ((ulong)(32)));
        return temp1_;
    }

    /// <summary>
    /// The lengths are compared first and &amp;&amp; short-circuits, so wmemcmp runs only on equal
    /// lengths. "ab" (2) against "abc" (3) is false without any compare. Two zero lengths give
    /// true, since wmemcmp of 0 characters returns 0.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EqualsCharRange(char* _Left, ulong _Left_size, char* _Right, ulong _Right_size)
    {
        var temp1_ = 0;
        if (((_Left_size == _Right_size) && (0 == CompareChars(_Left, _Right, _Left_size))))
        {
            temp1_ = 1;
        }
        else
        {
            temp1_ = 0;
        }

        bool temp0_ = ( temp1_  != 0);
        return temp0_;
    }

    /// <summary>
    /// aon runs on s in each call. The 104-byte block is deleted only when bit 0 of A_0 is set:
    /// flags 1 or 3 free it, 0 or 2 do not. s is returned either way.
    /// </summary>
    internal static unsafe void* FreeParamUi(DFXParamUIInfo* s, uint A_0)
    {
        aon(s);
        if (((A_0 & 1) != 0))
        {
            delete((void*)s, ( 104 ));
        }

        void* temp0_ = (void*)s;
        return temp0_;
    }

    /// <summary>
    /// Frees _Count × 72 bytes, the same size CalcByteSizeDn allocates. FreeCh uses 48 to match
    /// CalcByteSizeCh.
    /// </summary>
    internal static unsafe void FreeDn(std.cn* _Al, std.dn* _Ptr, ulong _Count)
    {
        axx((void*)_Ptr, (_Count * ((ulong)(72))));
    }

    internal static unsafe std.cn* ReturnCn(std.cn* s)
    {
        return s;
    }

    internal static unsafe void AssignIteratorBo(std.bo* s, NativeElement* _It)
    {
        (* (NativeElement**)s) = aqi(_It);
    }

    internal static unsafe void FreeCh(std.cr* _Al, std.ch* _Ptr, ulong _Count)
    {
        axx((void*)_Ptr, (_Count * ((ulong)(48))));
    }

    internal static unsafe std.cr* ReturnCr(std.cr* s)
    {
        return s;
    }

    /// <summary>
    /// Passes the two elements to apj and returns its result; s is not used.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EqualsAtl(std.dy* s, NativeElement* _Left, NativeElement* _Right)
    {
        bool temp0_ = apj(_Left, _Right);
        return temp0_;
    }

    internal static unsafe std.dy* CastCbToDy(std.cb* s)
    {
        std.dy* temp0_ = CastDzToDy((std.dz*)s);
        return temp0_;
    }

    internal static unsafe std.dy* CastDzToDy(std.dz* s)
    {
        std.dy* temp0_ = (std.dy*)s;
        return temp0_;
    }
}
