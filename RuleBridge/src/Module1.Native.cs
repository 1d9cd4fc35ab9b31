// Opaque shells of the native host's C++ types that this bridge only points at (std, ATL and
// runtime containers, DFX rule records; their layout is the host's, read through raw offsets),
// the native enums whose member names the label lookups use, and the helpers the decompiled
// files call: sizes, capacities, element addresses and string reads written from the callers'
// layout, the joins of Module1.RuleVectors.cs's calls to the forms Module1.cs and Module1.StdAllocation.cs define, and, as
// externs, the host C++ runtime's own memory and container management.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace ATL
{
    internal struct CAtlReleaseManagedClassFactories { }
    internal struct IAtlStringMgr { }
    internal struct ao { }
    internal struct cv { }
    internal struct jf { }
}

namespace a
{
    internal struct dc { }
    internal struct dd { }
    internal struct de { }
}

namespace e
{
    internal struct __clr_placement_new_t { }
}

namespace std
{
    internal struct ConstraintDefAllocator { }
    internal struct ConstraintDefStorage { }
    internal struct ConstraintInfoAllocator { }
    internal struct ConstraintInfoStorage { }
    internal struct ExpressionAllocator { }
    internal struct ExpressionDefAllocator { }
    internal struct ExpressionDefStorage { }
    internal struct ExpressionStorage { }
    internal struct FilterParamAllocator { }
    internal struct FilterParamStorage { }
    internal struct InfoParameterAllocator { }
    internal struct InfoParameterStorage { }
    internal struct OperatorAllocator { }
    internal struct OperatorStorage { }
    internal struct ParamMethodMappingAllocator { }
    internal struct ParamMethodMappingStorage { }
    internal struct RangeTag { }
    internal struct ValidationParamAllocator { }
    internal struct ValidationParamStorage { }
    internal struct XmlDocumentHolder { }
    internal struct _Container_base0 { }
    internal struct _Iterator_base0 { }
    internal struct _One_then_variadic_args_t { }
    internal struct _Zero_then_variadic_args_t { }
    internal struct ag { }
    internal struct an { }
    internal struct ap { }
    internal struct bh { }
    internal struct bn { }
    internal struct bo { }
    internal struct bp { }
    internal struct br { }
    internal struct bs { }
    internal struct bu { }
    internal struct bv { }
    internal struct bx { }
    internal struct cb { }
    internal struct cf { }
    internal struct ch { }
    internal struct ci { }
    internal struct cj { }
    internal struct ck { }
    internal struct cl { }
    internal struct cm { }
    internal struct cn { }
    internal struct co { }
    internal struct cp { }
    internal struct cq { }
    internal struct cr { }
    internal struct cs { }
    internal struct ct { }
    internal struct cu { }
    internal struct cw { }
    internal struct cx { }
    internal struct cy { }
    internal struct cz { }
    internal struct da { }
    internal struct df { }
    internal struct dg { }
    internal struct dh { }
    internal struct dj { }
    internal struct dk { }
    internal struct dl { }
    internal struct dm { }
    internal struct dn { }
    internal struct dp { }
    internal struct dq { }
    internal struct dr { }
    internal struct ds { }
    internal struct dy { }
    internal struct dz { }
    internal struct ez { }
    internal struct fa { }
    internal struct gs { }
    internal struct gt { }
    internal struct gu { }
    internal struct gv { }
    internal struct gw { }
    internal struct gx { }
    internal struct ht { }
    internal struct hu { }
    internal struct hv { }
    internal struct hw { }
    internal struct hx { }
    internal struct hy { }
    internal struct ia { }
    internal struct ib
    {
        internal struct _Bxty { }
    }
    internal struct ic { }
    internal struct il { }
    internal struct ix { }
    internal struct iy { }
    internal struct jb { }
    internal struct jd { }
    internal struct je { }
    internal struct jh { }
    internal struct ji { }
    internal struct jj { }
    internal struct jk { }
    internal struct jl { }
    internal struct jm { }
    internal struct jo { }
    internal struct jp { }
    internal struct jr { }
    internal struct js { }
    internal struct jt { }
    internal struct ju { }
}

internal enum DFMRuleSeverity_e { RS_Critical, RS_High, RS_Medium, RS_Low, RS_Insignificant }
internal struct DFXConstraintDef { }
internal struct DFXConstraintInfo { }
internal struct DFXExpression { }
internal struct DFXExpressionDef { }
internal struct DFXFilterParamInfo { }
internal enum DFXGroupInstanceType { GIT_ConnectedInstance, GIT_AllInstance, GIT_SameMessageInstance }
internal struct DFXInfoParameter { }
internal struct DFXParamMethodMappingInfo { }
internal struct DFXParamUIInfo { }
internal struct DFXParameter { }
internal enum DFXRuleType { RT_DistanceRule, RT_ModuleRule }
internal struct DFXValidationParamInfo { }
internal enum DFXValidationType { VT_NoConstraint, VT_ConstraintBased }
internal struct DFXValue { }
internal enum DfmAngleUnit_e {  }
internal enum DfmLengthUnit_e {  }
internal enum DfmOperator_e {  }
internal enum DfmParamType_e {  }
internal struct DfmXMLDocument { }
internal struct GcHandleRef { }
internal struct NativeElement { }
internal struct NativeRecord120B { }
internal struct NativeRecord16A { }
internal struct NativeRecord16B { }
internal struct NativeRecord16C { }
internal struct NativeRecord16D { }
internal struct NativeRecord16E { }
internal struct NativeRecord16F { }
internal struct NativeRecord24A { }
internal struct NativeRecord24B { }
internal struct NativeRecord24C { }
internal struct NativeRecord24E { }
internal struct NativeRecord24G { }
internal struct NativeRecord24H { }
internal struct NativeRecord24I { }
internal struct NativeRecord24J { }
internal struct NativeRecord24K { }
internal struct NativeRecord24L { }
internal struct NativeRecord24M { }
internal struct NativeRecord24N { }
internal struct NativeRecord24O { }
internal struct NativeRecord24P { }
internal struct NativeRecord24Q { }
internal struct NativeRecord24R { }
internal struct NativeRecord24S { }
internal struct NativeRecord24T { }
internal struct NativeRecord32A { }
internal struct NativeRecord40B { }
internal struct NativeRecord64A { }
internal struct NativeStringBuffer { }
internal struct ParamInfo { }

internal partial class Module1
{
    // Module1.RuleVectors.cs calls the byte allocator without the allocator argument and frees through a
    // void pointer; both forms go to the ones Module1.StdAllocation.cs defines, which ignore the allocator.
    internal static unsafe sbyte* AllocateBytes(ulong _Count) => AllocateBytes(null, _Count);

    internal static unsafe void DeallocateBytes(void* _Ptr, ulong _Count) => DeallocateBytes(null, (sbyte*)_Ptr, _Count);

    // Module1.RuleVectors.cs reaches these allocators under As... names; Module1.RuleVectors.cs defines them as Get...
    internal static unsafe std.ExpressionDefAllocator* AsExpressionDefAllocator(NativeRecord24J* vector) => GetExpressionDefAllocator(vector);
    internal static unsafe std.FilterParamAllocator* AsFilterParamAllocator(NativeRecord24K* vector) => GetFilterParamAllocator(vector);
    internal static unsafe std.InfoParameterAllocator* AsInfoParameterAllocator(NativeRecord24L* vector) => GetInfoParameterAllocator(vector);
    internal static unsafe std.ParamMethodMappingAllocator* AsParamMethodMappingAllocator(NativeRecord24M* vector) => GetParamMethodAllocator(vector);
    internal static unsafe std.ValidationParamAllocator* AsValidationParamAllocator(NativeRecord24P* vector) => GetValidationParamAllocator(vector);

    // The largest element count of each list is its allocator's limit.
    internal static unsafe ulong ParamMethodMappingMaxSize(NativeRecord24M* vector) => MaxParamMethodMappingCount(GetParamMethodAllocator(vector));
    internal static unsafe ulong FilterParamMaxSize(NativeRecord24K* vector) => MaxFilterParamCount(GetFilterParamAllocator(vector));
    internal static unsafe ulong InfoParameterMaxSize(NativeRecord24L* vector) => MaxInfoParameterCount(GetInfoParameterAllocator(vector));
    internal static unsafe ulong ValidationParamMaxSize(NativeRecord24P* vector) => MaxValidationParamCount(GetValidationParamAllocator(vector));
    internal static unsafe ulong ExpressionDefMaxSize(NativeRecord24J* vector) => MaxExpressionDefCount(GetExpressionDefAllocator(vector));
    internal static unsafe ulong ConstraintDefMaxSize(NativeRecord24G* vector) => MaxConstraintDefCount(GetConstraintDefAllocator(vector));
    internal static unsafe ulong ExpressionMaxSize(NativeRecord24I* vector) => MaxExpressionCount(GetExpressionAllocator(vector));
    internal static unsafe ulong ConstraintInfoMaxSize(NativeRecord24H* vector) => MaxConstraintInfoCount(GetConstraintInfoAllocator(vector));
    internal static unsafe ulong OperatorMaxSize(NativeRecord24R* vector) => MaxOperatorCount(GetOperatorAllocator(vector));
    internal static unsafe ulong alk(NativeRecord24O* s) => MaxSizeDg(GetDgFromCc(s));
    internal static unsafe ulong alr(NativeRecord24Q* s) => MaxSizeDh(GetDhFromCd(s));
    internal static unsafe ulong aly(NativeRecord24S* s) => MaxSizeDj(GetDjFromCe(s));

    // A vector record is {first, last, end of storage}: its size is (last - first) and its
    // capacity (end - first), each divided by the element size.
    static unsafe ulong VectorSize(void* v, ulong elementSize) => (ulong)(((long*)v)[1] - ((long*)v)[0]) / elementSize;
    static unsafe ulong VectorCapacity(void* v, ulong elementSize) => (ulong)(((long*)v)[2] - ((long*)v)[0]) / elementSize;

    internal static unsafe ulong ParamMethodMappingCapacity(NativeRecord24M* vector) => VectorCapacity(vector, 8uL);
    internal static unsafe ulong FilterParamCapacity(NativeRecord24K* vector) => VectorCapacity(vector, 8uL);
    internal static unsafe ulong InfoParameterCapacity(NativeRecord24L* vector) => VectorCapacity(vector, 8uL);
    internal static unsafe ulong ValidationParamCapacity(NativeRecord24P* vector) => VectorCapacity(vector, 8uL);
    internal static unsafe ulong ExpressionDefCapacity(NativeRecord24J* vector) => VectorCapacity(vector, 8uL);
    internal static unsafe ulong ConstraintDefCapacity(NativeRecord24G* vector) => VectorCapacity(vector, 8uL);
    internal static unsafe ulong ExpressionCapacity(NativeRecord24I* vector) => VectorCapacity(vector, 8uL);
    internal static unsafe ulong ConstraintInfoCapacity(NativeRecord24H* vector) => VectorCapacity(vector, 8uL);
    internal static unsafe ulong OperatorCapacity(NativeRecord24R* vector) => VectorCapacity(vector, 4uL);
    internal static unsafe ulong amh(NativeRecord24O* s) => VectorCapacity(s, 8uL);
    internal static unsafe ulong aml(NativeRecord24Q* s) => VectorCapacity(s, 16uL);
    internal static unsafe ulong amp(NativeRecord24S* s) => VectorCapacity(s, 32uL);
    internal static unsafe ulong ago(NativeRecord24O* iParamList) => VectorSize(iParamList, 8uL);
    internal static unsafe ulong agy(NativeRecord24S* vStrings) => VectorSize(vStrings, 32uL);

    // Element addresses: parameter pointers are 8 bytes apart, wide strings 32.
    internal static unsafe long* agn(NativeRecord24O* iParamList, ulong _Pos) => (long*)((*(byte**)iParamList) + (long)(_Pos * 8uL));
    internal static unsafe std.ap* agx(NativeRecord24S* vStrings, ulong _Pos) => (std.ap*)((*(byte**)vStrings) + (long)(_Pos * 32uL));

    internal static ulong ScaleCountBy8(ulong _Count)
    {
        // 2305843009213693951 is ulong.MaxValue / 8; a larger count would wrap when multiplied.
        if (_Count > 2305843009213693951uL)
        {
            awm();
        }
        return _Count * 8uL;
    }

    // NativeRecord24E holds CStrings, 8 bytes each (GetStringPointerAt).
    internal static ulong ass(ulong _Count) => ScaleCountBy8(_Count);

    // The lists hold plain pointers or 4-byte enums, so moving a range is a byte copy; the
    // result is the end of the destination range.
    static unsafe void* MoveRange(void* _First, void* _Last, void* _Dest)
    {
        long bytes = (byte*)_Last - (byte*)_First;
        Buffer.MemoryCopy(_First, _Dest, bytes, bytes);
        return (byte*)_Dest + bytes;
    }

    internal static unsafe DFXParamMethodMappingInfo** MoveParamMethodMappingRange(DFXParamMethodMappingInfo** _First, DFXParamMethodMappingInfo** _Last, DFXParamMethodMappingInfo** _Dest, std.ParamMethodMappingAllocator* allocator) => (DFXParamMethodMappingInfo**)MoveRange(_First, _Last, _Dest);
    internal static unsafe DFXFilterParamInfo** MoveFilterParamRange(DFXFilterParamInfo** _First, DFXFilterParamInfo** _Last, DFXFilterParamInfo** _Dest, std.FilterParamAllocator* allocator) => (DFXFilterParamInfo**)MoveRange(_First, _Last, _Dest);
    internal static unsafe DFXInfoParameter** MoveInfoParameterRange(DFXInfoParameter** _First, DFXInfoParameter** _Last, DFXInfoParameter** _Dest, std.InfoParameterAllocator* allocator) => (DFXInfoParameter**)MoveRange(_First, _Last, _Dest);
    internal static unsafe DFXValidationParamInfo** MoveValidationParamRange(DFXValidationParamInfo** _First, DFXValidationParamInfo** _Last, DFXValidationParamInfo** _Dest, std.ValidationParamAllocator* allocator) => (DFXValidationParamInfo**)MoveRange(_First, _Last, _Dest);
    internal static unsafe DFXExpressionDef** MoveExpressionDefRange(DFXExpressionDef** _First, DFXExpressionDef** _Last, DFXExpressionDef** _Dest, std.ExpressionDefAllocator* allocator) => (DFXExpressionDef**)MoveRange(_First, _Last, _Dest);
    internal static unsafe DFXConstraintDef** MoveConstraintDefRange(DFXConstraintDef** _First, DFXConstraintDef** _Last, DFXConstraintDef** _Dest, std.ConstraintDefAllocator* allocator) => (DFXConstraintDef**)MoveRange(_First, _Last, _Dest);
    internal static unsafe DFXExpression** MoveExpressionRange(DFXExpression** _First, DFXExpression** _Last, DFXExpression** _Dest, std.ExpressionAllocator* allocator) => (DFXExpression**)MoveRange(_First, _Last, _Dest);
    internal static unsafe DFXConstraintInfo** MoveConstraintInfoRange(DFXConstraintInfo** _First, DFXConstraintInfo** _Last, DFXConstraintInfo** _Dest, std.ConstraintInfoAllocator* allocator) => (DFXConstraintInfo**)MoveRange(_First, _Last, _Dest);
    internal static unsafe DfmOperator_e* MoveOperatorRange(DfmOperator_e* _First, DfmOperator_e* _Last, DfmOperator_e* _Dest, std.OperatorAllocator* allocator) => (DfmOperator_e*)MoveRange(_First, _Last, _Dest);
    internal static unsafe DFXParameter** aob(DFXParameter** _First, DFXParameter** _Last, DFXParameter** _Dest, void* allocator) => (DFXParameter**)MoveRange(_First, _Last, _Dest);

    // A wide string keeps up to 7 characters inline; from a capacity (offset 24) of 8 on they
    // live behind the pointer in its first field. A narrow string switches at 16. The size is
    // at offset 16.
    internal static unsafe char* avi(std.ap* s) => *(ulong*)((byte*)s + 24) >= 8uL ? *(char**)s : (char*)s;
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bna(std.ib* self) => *(ulong*)((byte*)self + 24) >= 16uL;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ama(std.ap* _Left, char* _Right) => new string(avi(_Left), 0, (int)*(ulong*)((byte*)_Left + 16)) == new string(_Right);

    internal static unsafe ulong avl(char* _Ptr) => (ulong)new string(_Ptr).Length;
    internal static ulong avk(ulong _Count) => _Count;

    // A CString points at its characters; its length sits 16 bytes before them, in the
    // string data header.
    internal static unsafe void* chn(ATL.cv* p) => *(char**)p;
    internal static unsafe int chi(ATL.cv* p) => *(int*)(*(byte**)p - 16);
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool chy(ATL.cv* p) => chi(p) == 0;
    internal static unsafe char cjr(ATL.cv* p, int i) => (*(char**)p)[i];
    internal static unsafe int cfq(ATL.ao* str1, void* psz2) => string.CompareOrdinal(new string(*(char**)str1), new string((char*)psz2));

    // Address, forward and allocator getters of the container code: each hands its argument on.
    internal static unsafe void* ano(std.ap* _Ptr) => _Ptr;
    internal static unsafe void* bio(DFXExpression** _Ptr) => _Ptr;
    internal static unsafe void* bip(DFXConstraintInfo** _Ptr) => _Ptr;
    internal static unsafe DFXExpression** blx(DFXExpression** value) => value;
    internal static unsafe void* awr(char** _Ptr) => _Ptr;
    internal static unsafe char** awt(char** value) => value;
    internal static unsafe void* apv(std.dn** _Obj) => _Obj;
    internal static unsafe void* apw(void* p) => p;
    internal static unsafe std.dn** apx(std.dn** value) => value;
    internal static unsafe void* apy(std.ch** _Obj) => _Obj;
    internal static unsafe void* apz(void* p) => p;
    internal static unsafe std.ch** aqa(std.ch** value) => value;
    internal static unsafe std.ap* asw(std.ap* _Val) => _Val;
    internal static unsafe NativeElement** apl(NativeElement** _UIt) => _UIt;
    internal static unsafe NativeElement* aqi(NativeElement* _It) => _It;
    internal static unsafe NativeElement* ata(NativeElement* _It) => _It;
    internal static unsafe std._Zero_then_variadic_args_t* asl(std._Zero_then_variadic_args_t* value) => value;
    internal static unsafe NativeRecord16E* bwn(NativeRecord16E* _Val) => _Val;
    internal static unsafe NativeRecord64A* bwo(NativeRecord64A* _Val) => _Val;
    internal static unsafe ATL.ao* bwc(ATL.ao* _Val) => _Val;
    internal static unsafe std.jl* bwp(std.jl* p) => p;
    internal static unsafe std.jk* bws(std.jk* p) => p;
    internal static unsafe void* cug(NativeRecord24E* s) => s;
    internal static unsafe void* cum(NativeRecord24O* s) => s;
    internal static unsafe void* cun(NativeRecord24Q* s) => s;
    internal static unsafe void* cuo(NativeRecord24S* s) => s;

    internal static double floor(double x) => Math.Floor(x);
    internal static double pow(double _Left, int _Right) => Math.Pow(_Left, _Right);

    internal static unsafe int wmemcmp(char* _First1, char* _First2, ulong _Count)
    {
        for (ulong i = 0; i < _Count; i++)
        {
            if (_First1[i] != _First2[i])
            {
                return _First1[i] < _First2[i] ? -1 : 1;
            }
        }
        return 0;
    }

    internal static unsafe void* memcpy(void* _Dst, void* _Src, ulong _Size)
    {
        Buffer.MemoryCopy(_Src, _Dst, _Size, _Size);
        return _Dst;
    }

    [DllImport("ucrtbase.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _wsplitpath_s(char* p0, char* p1, ulong p2, char* p3, ulong p4, char* p5, ulong p6, char* p7, ulong p8);

    [DllImport("kernel32.dll", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WideCharToMultiByte(uint CodePage, uint dwFlags, void* lpWideCharStr, int cchWideChar, sbyte* lpMultiByteStr, int cbMultiByte, sbyte* lpDefaultChar, int* lpUsedDefaultChar);

    [DllImport("oleaut32.dll")]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SysFreeString(char* bstr);

    [DllImport("oleaut32.dll")]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint SysStringLen(char* bstr);
    // Placement new: the object is built at the given address.
    internal static unsafe void* @new(ulong _Size, void* _Where) => _Where;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bxv(std.hy* _Left, std.hy* _Right)
    {
        ulong size = *(ulong*)((byte*)_Left + 16);
        if (size != *(ulong*)((byte*)_Right + 16))
        {
            return false;
        }
        sbyte* left = GetLocalOrHeapBuffer((std.ib*)_Left);
        sbyte* right = GetLocalOrHeapBuffer((std.ib*)_Right);
        for (ulong i = 0; i < size; i++)
        {
            if (left[i] != right[i])
            {
                return false;
            }
        }
        return true;
    }

    [DllImport("ucrtbase.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void free(void* p0);

    // Static state of the native module.
    internal static DfmAngleUnit_e wq;
    internal static DfmLengthUnit_e wr;

    // Native memory management and container work of the host C++ runtime.

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.IAtlStringMgr* AfxGetStringManager();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AfxThrowMemoryException();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AfxThrowOleException(int hr);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void agq(NativeRecord24O* s, DFXParameter** _Val);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void agv(NativeRecord24Q* s, DFXValue* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ahd(NativeRecord24S* s, std.ap* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void aij(NativeRecord24N* s);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void aiu(std.ap* p0, std.ap* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void aja(std.cq* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.ap* ajj(std.ap* self, char* _Ptr);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ajv(std.cm* p0, std.cn* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ajw(std.ci* p0, std.cr* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.cj* ajy(std.cb* s, NativeElement* _Keyval);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void akz(DFXParamUIInfo* _First, DFXParamUIInfo* _Last, std.cy* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ald(std.dp* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.ap* amb(std.ap* s, ulong _Off, char* _Ptr, ulong p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.ap* amc(std.ap* s, char* _Ptr, ulong p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void anf(NativeRecord16D* s, std.df* t, NativeRecord40B* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeElement* anq(NativeElement* _First, NativeElement* _Last, NativeElement* _Dest, void* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe DFXValue* aod(DFXValue* _First, DFXValue* _Last, DFXValue* _Dest, void* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.ap* aog(std.ap* _First, std.ap* _Last, std.ap* _Dest, void* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void aok(DFXValue* _First, DFXValue* _Last, DFXValue* _Dest, void* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void aon(DFXParamUIInfo* s);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void aoz(std.cm* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void apd(std.ci* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool apj(NativeElement* _Left, NativeElement* _Right);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void asm(std.dk* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void asn(DFXValue* p0, DFXValue* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void asv(std._Iterator_base0* p0, void* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ate(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void atu(DFXParameter* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void avv(std.ap* s);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* awc(ulong p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void awm();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void axx(void* p0, ulong _Count);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ayb(std.ap* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bmk(std.ib* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bnn(NativeRecord24A* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bnt(NativeRecord24R* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void boa(std.ht* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bog(NativeRecord24H* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void boj(std.hu* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bop(NativeRecord24I* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bou(NativeRecord24S* self, std.ap* _Val);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bqq(std.hy* _Right);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bsf(ParamInfo* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bti(NativeRecord24T* self, char** _Val);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void btv(NativeRecord24O* iParamList);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void btz(NativeRecord24E* self, ATL.ao* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bub(NativeRecord24E* self, ATL.ao* _Val);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bur(NativeRecord24T* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bvc(std.jr* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bvj(std.jh* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.hy* bvm(std.hy* self, sbyte* _Ptr);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bvu(std.jl* head, std.jm* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.jj* bwa(std.ji* self, double* _Keyval);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bwb(std.jk* list, std.jp* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bww(char** _First, char** _Last, std.jo* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bxc(std.je* p0, std.jb* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bxd(std.je* p0, std.jb* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bxf(NativeRecord24C* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void bxn(std.jo* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* cfs(ulong _size);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void chx(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void cig(DfmXMLDocument* document);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* cjg(ATL.ao* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ckc(ATL.cv* p0, char p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void cus(std.ap* p0, std.ap* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0, ulong p1);
}
