// Opaque shells of the native host's C++ types that Module1.cs, Module1.StdContainers.cs and Module1.BridgeAndLicense.cs only
// point at (std, ATL and runtime containers, engine records; their layout is the host's, read
// through raw offsets), and the helpers those files call: pointer reads, casts and forwards,
// byte sizes and string reads written from the callers' layout, the Win32/CRT calls they make,
// and, as externs, the host C++ runtime's own memory and container management. The types that
// GuiConnector also uses are in GuiBridge/NativeShells.cs.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace ATL
{
    internal struct ATLImplementationDetails
    {
        internal struct CAtlStringMgrStaticInitializer { }
    }
    internal struct CAtlReleaseManagedClassFactories { }
    internal struct CAtlStringMgr { }
    internal struct CComBSTR { }
    internal struct CComCriticalSection { }
    internal struct CComVariant { }
    internal struct CFileTimeSpan { }
    internal struct CHandle { }
    internal struct CNilStringData { }
    internal struct IAtlStringMgr { }
    internal struct arj { }
    internal struct aro { }
    internal struct asd { }
    internal struct ase { }
    internal struct aym { }
    internal struct ays { }
    internal struct bar { }
    internal struct bat { }
    internal struct bav { }
    internal struct bax { }
    internal struct baz { }
    internal struct bbb { }
    internal struct bbd { }
    internal struct bbf { }
    internal struct bbh { }
    internal struct bbj { }
    internal struct bbl { }
    internal struct bbn { }
    internal struct bbp { }
    internal struct bbr { }
    internal struct bbt { }
    internal struct bbv { }
    internal struct bbx { }
    internal struct bbz { }
    internal struct bcb { }
    internal struct bcd { }
    internal struct bcf { }
    internal struct bch { }
    internal struct bcj { }
    internal struct br { }
    internal struct jc { }
}

namespace GuiBridge
{
    internal struct ProcessSelector { }

    /// <summary>
    /// Managed half of the licence status window. The host keeps one behind a GCHandle
    /// (Module1.AllocGcHandle) and opens the window through Module1.LaunchLicenseStatusWindow.
    /// </summary>
    internal class LicenseStatusUIBridge
    {
        internal void LaunchWindow()
        {
            // The window shows the licence type, dates and modules of the host's licence status.
            var licenseStatus = new GUI.ViewModels.LicenseStatusWindowVM();
            Module1.ReadLicenseStatus(licenseStatus);
            GUI.GUIApp.GetGuiAppInstance().ShowLicenseStatusWindow(licenseStatus);
        }
    }
}

namespace a
{
    internal struct afs { }
    internal struct aft { }
    internal struct jk { }
}

namespace m
{
    internal struct __clr_placement_new_t { }
}

namespace std
{
    internal struct Block16Item03 { }
    internal struct Block24Item24 { }
    internal struct EightByteBlock04 { }
    internal struct FortyByteBlock01 { }
    internal struct FortyEightByteBlock02 { }
    internal struct SixteenByteBlock01 { }
    internal struct SixteenByteBlock03 { }
    internal struct SixteenByteBlock26 { }
    internal struct StdRecord32 { }
    internal struct StdRecord47 { }
    internal struct StdRecord63 { }
    internal struct StdRecord66 { }
    internal struct _Container_base0 { }
    internal struct _Iterator_base0 { }
    internal struct _Iterator_base12 { }
    internal struct _One_then_variadic_args_t { }
    internal struct _Ref_count_base { }
    internal struct _Zero_then_variadic_args_t { }
    internal struct aad { }
    internal struct aaf { }
    internal struct aag { }
    internal struct aai { }
    internal struct aak { }
    internal struct aam { }
    internal struct aba { }
    internal struct abb { }
    internal struct abu { }
    internal struct aby { }
    internal struct aca { }
    internal struct acc { }
    internal struct ace { }
    internal struct acg { }
    internal struct ach { }
    internal struct aci { }
    internal struct ack { }
    internal struct aco { }
    internal struct acq { }
    internal struct acr { }
    internal struct act { }
    internal struct acw { }
    internal struct acx { }
    internal struct acy { }
    internal struct adh { }
    internal struct ado { }
    internal struct adq { }
    internal struct adw { }
    internal struct ady { }
    internal struct aeb { }
    internal struct aed { }
    internal struct aen { }
    internal struct aeu { }
    internal struct aew { }
    internal struct aez { }
    internal struct afb { }
    internal struct afr { }
    internal struct afu { }
    internal struct afw { }
    internal struct agj { }
    internal struct agk { }
    internal struct agl { }
    internal struct agn { }
    internal struct agp { }
    internal struct agq { }
    internal struct agw { }
    internal struct agx { }
    internal struct ain { }
    internal struct aio { }
    internal struct aiq { }
    internal struct air { }
    internal struct aiz { }
    internal struct aja { }
    internal struct ajb { }
    internal struct ajc { }
    internal struct ajd { }
    internal struct aje { }
    internal struct ajf { }
    internal struct anu { }
    internal struct arq { }
    internal struct art { }
    internal struct aru { }
    internal struct arv { }
    internal struct aum { }
    internal struct aun { }
    internal struct ayv { }
    internal struct azi { }
    internal struct azj { }
    internal struct bad_variant_access { }
    internal struct bad_weak_ptr { }
    internal struct bap { }
    internal struct bdc { }
    internal struct bdq { }
    internal struct bdu { }
    internal struct bl { }
    internal struct bp { }
    internal struct bv { }
    internal struct bw { }
    internal struct bz { }
    internal struct cb { }
    internal struct cc { }
    internal struct cf { }
    internal struct ci { }
    internal struct ck { }
    internal struct cl { }
    internal struct cm { }
    internal struct cn { }
    internal struct co { }
    internal struct cs { }
    internal struct exception { }
    internal struct exception_ptr { }
    internal struct fb { }
    internal struct gn { }
    internal struct go { }
    internal struct ko { }
    internal struct kp { }
    internal struct la { }
    internal struct mp { }
    internal struct mx { }
    internal struct mz { }
    internal struct nb { }
    internal struct nd { }
    internal struct nf { }
    internal struct nh { }
    internal struct nk { }
    internal struct nn { }
    internal struct ob { }
    internal struct oc { }
    internal struct od { }
    internal struct oe { }
    internal struct of { }
    internal struct og { }
    internal struct op { }
    internal struct ow { }
    internal struct oy { }
    internal struct qe { }
    internal struct qk { }
    internal struct qm { }
    internal struct range_error { }
    internal struct runtime_error { }
    internal struct sa { }
    internal struct sb { }
    internal struct sg { }
    internal struct sl { }
    internal struct sn { }
    internal struct so { }
    internal struct sp { }
    internal struct sr { }
    internal struct sz { }
    internal struct tf { }
    internal struct tj { }
    internal struct tn { }
    internal struct tq { }
    internal struct tx { }
    internal struct ub { }
    internal struct ug { }
    internal struct vk { }
    internal struct vp { }
    internal struct xx { }
    internal struct xz { }
    internal struct yc { }
    internal struct ye { }
}

namespace u
{
    internal struct __clr_placement_new_t { }
}

namespace w
{
    internal struct __clr_placement_new_t { }
}

internal struct Block16Item05 { }
internal struct Block16Item06 { }
internal struct Block16Item07 { }
internal struct Block16Item12 { }
internal struct Block16Item13 { }
internal struct Block16Item14 { }
internal struct Block16Item16 { }
internal struct Block16Item22 { }
internal struct Block24Item01 { }
internal struct Block24Item04 { }
internal struct Block24Item12 { }
internal struct Block24Item13 { }
internal struct Block24Item15 { }
internal struct Block24Item23 { }
internal struct Block24Item25 { }
internal struct Block24Item27 { }
internal struct Block24Item33 { }
internal struct Block24Item42 { }
internal struct Block24Item43 { }
internal struct Block24Item47 { }
internal struct Block32Item01 { }
internal struct Block40Item01 { }
internal struct Block56Item02 { }
internal struct Block72Item01 { }
internal struct Block8Item01 { }
internal struct Block8Item02 { }
internal struct Block8Item03 { }
internal struct Block8Item04 { }
internal struct Block8Item05 { }
internal struct CDFMLicenseStatus { }
internal struct CDumpContext { }
internal struct DFMCylinderData { }
internal struct DFMDisplayFeatData { }
internal struct DFMDisplayFeatGroupData { }
internal struct DFMDisplayMchSetupData { }
internal struct DFMDouble3 { }
internal struct DFMEntityInfo { }
internal struct DFMFeatureParameter { }
internal struct DFMICadFace { }
internal struct DFMMoldFaceData { }
internal struct DFXEntityGroup { }
internal struct DFXGraphicalEntity { }
internal struct EightByteBlock05 { }
internal struct EightByteBlock06 { }
internal struct EightByteBlock11 { }
internal struct EightByteBlock46 { }
internal struct FeatureParam { }
internal struct FortyEightByteBlock01 { }
internal struct GcHandleHolder { }
internal struct GeoDouble3 { }
internal struct GeoEntitySelectionData { }
internal struct GeoFloat3 { }
internal struct GeoPartingLineInfo { }
internal struct IDFXAddinTessellator { }
internal struct IDFXCadUtils { }
internal struct IDFXTessellator { }
internal struct IPartEstimatedCostWriter { }
internal struct IUnknown { }
internal struct SCDFMReportData { }
internal struct SixteenByteBlock02 { }
internal struct SixteenByteBlock13 { }
internal struct SixteenByteBlock16 { }
internal struct SixteenByteBlock18 { }
internal struct SixteenByteBlock20 { }
internal struct StdRecord03 { }
internal struct StdRecord23 { }
internal struct StdRecord24 { }
internal struct StdRecord26 { }
internal struct StdRecord28 { }
internal struct StdRecord29 { }
internal struct StdRecord30 { }
internal struct StdRecord31 { }
internal struct StdRecord33 { }
internal struct StdRecord34 { }
internal struct StdRecord36 { }
internal struct StdRecord41 { }
internal struct StdRecord42 { }
internal struct StdRecord45 { }
internal struct StdRecord46 { }
internal struct StdRecord48 { }
internal struct StdRecord50 { }
internal struct StdRecord51 { }
internal struct StdRecord56 { }
internal struct StdRecord57 { }
internal struct StdRecord58 { }
internal struct StdRecord59 { }
internal struct StdRecord60 { }
internal struct StdRecord65 { }
internal struct StdRecord77 { }
internal struct StdRecord78 { }
internal struct StdRecord81 { }
internal struct StdRecord82 { }
internal struct _Exact_args_t { }
internal struct _RTL_CRITICAL_SECTION { }
internal struct _bstr_t { }
internal struct _iobuf { }
internal struct _variant_t { }
internal struct aas { }
internal struct acm { }
internal struct ada { }
internal struct aes { }
internal struct ajw { }
internal struct ajx { }
internal struct ajy { }
internal struct akh { }
internal struct akx { }
internal struct ana { }
internal struct ans { }
internal struct apc { }
internal struct apg { }
internal struct aph { }
internal struct api { }
internal struct apj { }
internal struct apl { }
internal struct apm { }
internal struct apn { }
internal struct apu { }
internal struct apv { }
internal struct apy { }
internal struct aqb { }
internal struct aqf { }
internal struct aqg { }
internal struct aqh { }
internal struct aqt { }
internal struct atp { }
internal struct axp { }
internal struct gh { }
internal struct hu { }
internal struct locale { }
internal struct nj { }
internal struct ql { }
internal struct qv { }
internal struct sv { }
internal struct tagVARIANT { }
internal struct uo { }
internal struct ut { }
internal struct xy { }
internal struct yb { }
internal struct zc { }
internal struct zd { }
internal struct ze { }
internal struct zf { }
internal struct zg { }

internal partial class Module1
{
    // Placement new: the object is built at the given address.
    internal static unsafe void* @new(ulong _Size, void* _Where) => _Where;

    // Sized delete frees what the host C++ runtime allocated.
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0, ulong p1);

    // Holders keep the interface or data pointer in their first field; these read it out.
    internal static unsafe IPartEstimatedCostWriter* ReadPartWriterPointer(std.sr* h) => *(IPartEstimatedCostWriter**)h;
    internal static unsafe SCDFMReportData* ReadReportDataPointer(std.aak* h) => *(SCDFMReportData**)h;
    internal static unsafe IDFXCadUtils* rnc(std.aai* h) => *(IDFXCadUtils**)h;
    internal static unsafe IDFXTessellator* rnd(std.so* h) => *(IDFXTessellator**)h;
    internal static unsafe IDFXAddinTessellator* rne(std.sn* h) => *(IDFXAddinTessellator**)h;
    internal static unsafe void* orr(std.mp* _It) => *(void**)_It;

    // Iterators are one element pointer; unwrapping one reads it.
    internal static unsafe sbyte* rnh(std.qe* _It) => *(sbyte**)_It;
    internal static unsafe std.bk* rnw(std.qm* _It) => *(std.bk**)_It;
    internal static unsafe DFXEntity** roh(std.qk* _It) => *(DFXEntity***)_It;

    // Base, allocator and head views of a container sit at its own address.
    internal static unsafe std.ack* CastToAeiBase(StdRecord65* p) => (std.ack*)p;
    internal static unsafe std.ack* qmv(StdRecord65* p) => (std.ack*)p;
    internal static unsafe std.abb* rwr(akh* p) => (std.abb*)p;
    internal static unsafe std.gn* zlw(std.bk* p) => (std.gn*)p;
    internal static unsafe void* GetAasFromTzAlt(SixteenByteBlock13* this_) => this_;
    internal static unsafe long* GetYcFromTz(SixteenByteBlock13* this_) => (long*)this_;
    internal static unsafe void* GetAbaFromUl(std.SixteenByteBlock26* self) => self;
    internal static unsafe long* GetYeFromUl(std.SixteenByteBlock26* self) => (long*)self;
    internal static unsafe void* GetAckBaseFromXm(std.SixteenByteBlock01* this_) => this_;
    internal static unsafe long* GetZcBaseFromXm(std.SixteenByteBlock01* this_) => (long*)this_;
    internal static unsafe void* zqs(SixteenByteBlock18* this_) => this_;
    internal static unsafe long* qih(SixteenByteBlock18* this_) => (long*)this_;

    // Address and forward helpers of the container code: each hands its argument on.
    internal static unsafe void* PassThroughHandleRef(FortyEightByteBlock01** _Obj) => _Obj;
    internal static unsafe void* tpl(xy** _Obj) => _Obj;
    internal static unsafe void* uac(yb** _Obj) => _Obj;
    internal static unsafe std.abb* PassThroughIterator(std.abb* _Val1) => _Val1;
    internal static unsafe std._Zero_then_variadic_args_t* PassThroughVariadicTag(std._Zero_then_variadic_args_t* p) => p;
    internal static unsafe std._One_then_variadic_args_t* sno(std._One_then_variadic_args_t* p) => p;
    internal static unsafe DFXEntity*** sdo(DFXEntity*** p) => p;
    internal static unsafe EntityInfo** sfn(EntityInfo** p) => p;
    internal static unsafe std.cf** sfs(std.cf** p) => p;
    internal static unsafe std.bp** sfx(std.bp** p) => p;
    internal static unsafe EntityInfo*** sha(EntityInfo*** p) => p;
    internal static unsafe double** sht(double** p) => p;
    internal static unsafe DFMDisplayFeatGroupData** shy(DFMDisplayFeatGroupData** p) => p;
    internal static unsafe DFMDisplayFeatData** sik(DFMDisplayFeatData** p) => p;
    internal static unsafe GeoFloat3** sjd(GeoFloat3** p) => p;
    internal static unsafe Block24Item29** sjq(Block24Item29** p) => p;
    internal static unsafe GeoPartingLineInfo*** sjy(GeoPartingLineInfo*** p) => p;
    internal static unsafe GeoEntityType_e** ski(GeoEntityType_e** p) => p;
    internal static unsafe void*** sks(void*** p) => p;
    internal static unsafe int** slb(int** p) => p;
    internal static unsafe DFMCylinderData** sld(DFMCylinderData** p) => p;
    internal static unsafe ATL.br** slq(ATL.br** p) => p;
    internal static unsafe int** sni(int** p) => p;
    internal static unsafe zc* rhv(zc* p) => p;
    internal static unsafe std.bk* nsr(std.bk* _Fakeptr) => _Fakeptr;
    internal static unsafe void* saw(std.fb* _Val) => _Val;
    internal static unsafe void* sbm(std.sb* _Val) => _Val;
    internal static unsafe void* scf(Block56Item02* _Val) => _Val;
    internal static unsafe void* scm(std.aaf* _Val) => _Val;

    // A tuple of references stores the address of each argument.
    internal static unsafe long sed(int* _Arg) => (long)_Arg;
    internal static unsafe long sei(int* _Arg) => (long)_Arg;
    internal static unsafe long seo(std.bk* _Arg) => (long)_Arg;
    internal static unsafe long ogj(std.bk* _Arg) => (long)_Arg;

    // Byte sizes of node arrays (48-byte nodes, 24-byte DFMDouble3), refused where the product
    // would wrap, as in MaxEntityAllocationCount.
    internal static ulong ComputeNodeByteSize(ulong _Count)
    {
        if (_Count > 384307168202282325uL)
        {
            nuq();
        }
        return _Count * 48uL;
    }

    internal static ulong oyw(ulong _Count)
    {
        if (_Count > 768614336404564650uL)
        {
            nuq();
        }
        return _Count * 24uL;
    }

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* nuf(ulong _Bytes);

    // Strings: a wide string keeps up to 7 characters inline and a narrow one up to 15; from a
    // capacity (offset 24) above that they live behind the pointer in the first field. The size
    // is at offset 16. A CString points straight at its characters.
    static unsafe char* WideChars(std.bk* s) => *(ulong*)((byte*)s + 24) >= 8uL ? *(char**)s : (char*)s;

    internal static unsafe sbyte* zlr(hu* s) => *(ulong*)((byte*)s + 24) >= 16uL ? *(sbyte**)s : (sbyte*)s;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool tiz(std.bk* _Left, std.bk* _Right)
    {
        ulong size = *(ulong*)((byte*)_Left + 16);
        return size == *(ulong*)((byte*)_Right + 16) && new string(WideChars(_Left), 0, (int)size) == new string(WideChars(_Right), 0, (int)size);
    }

    internal static unsafe ulong npx(sbyte* _Ptr) => (ulong)new string(_Ptr).Length;
    internal static ulong nvh(ulong _Count) => _Count;

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.bp* nso(std.bp* this_, sbyte* _Ptr, ulong _Count);

    internal static unsafe void* vty(ATL.jc* s) => *(char**)s;
    internal static unsafe int vwf(ATL.br* str1, void* psz2) => string.CompareOrdinal(new string(*(char**)str1), new string((char*)psz2));

    internal static unsafe void* memset(void* _Dst, int _Val, ulong _Size)
    {
        for (ulong i = 0; i < _Size; i++)
        {
            ((byte*)_Dst)[i] = (byte)_Val;
        }
        return _Dst;
    }

    // The DFMDouble3 list's limit is its allocator's (MaxSizeAzj).
    internal static unsafe ulong vku(std.aum* self) => MaxSizeAzj(GetAzjFromAum(self));

    // ReleaseBcz hands the stored pointer on as a number.
    internal static unsafe void vij(long self) => vij((std.aum*)self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void vij(std.aum* self);

    // The licence status bridge that the host keeps behind a GCHandle.
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern GuiBridge.LicenseStatusUIBridge uyp();

    [DllImport("kernel32.dll", SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetEnvironmentVariableW(char* lpName, char* lpBuffer, uint nSize);

    [DllImport("kernel32.dll")]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern uint GetLastError();

    [DllImport("kernel32.dll")]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* lpCriticalSection);

    [DllImport("oleaut32.dll")]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* SysAllocStringByteLen(long psz, uint len);

    [DllImport("oleaut32.dll")]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern uint SysStringByteLen(long bstr);

    [DllImport("oleaut32.dll")]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void VariantInit(tagVARIANT* pvarg);

    [DllImport("oleaut32.dll")]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int VariantCopy(tagVARIANT* pvargDest, tagVARIANT* pvargSrc);

    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int fgetc(_iobuf* _File);

    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ushort fgetwc(_iobuf* _File);

    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int fputc(int _Byte, _iobuf* _File);

    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ushort fputwc(char _Wchar, _iobuf* _File);

    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ungetc(int _Byte, _iobuf* _File);

    [DllImport("ucrtbase.dll", CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ushort ungetwc(ushort _Wchar, _iobuf* _File);

    // Native memory management and container work of the host C++ runtime.
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ThrowOnHResult(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrCopy(void* p0, void* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrDestroy(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _com_issue_error(int hr);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void nqh(std.runtime_error* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ntc(std.bk* strUnmanaged, char* ptr);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void nth(std.bk* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void nun(std.exception* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void nuq();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void nva(void* _Ptr, ulong p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void oew(std._Iterator_base0* p0, void* _Pvector);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ogs(std.ko* _Right);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void oka(std._Ref_count_base* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void otx(std.mx* _Val1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void oub(std.mz* _Val1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void oug(std.nb* _Val1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void oul(std.nd* _Val1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ouq(std.nf* _Val1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ouz(std.nh* _Val1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GeoPartingLineInfo** owm(GeoPartingLineInfo** _First, GeoPartingLineInfo** _Last, GeoPartingLineInfo** _Dest);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void oyh(std.op* _Val1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void oyx(std.ow* p0, double* p1, double* p2, double* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void oyz(std.of* p0, int* p1, int* p2, int* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ozb(std.od* p0, GeoEntityType_e* p1, GeoEntityType_e* p2, GeoEntityType_e* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ozg(std.og* p0, int* p1, int* p2, int* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ozl(std.oc* p0, GeoPartingLineInfo** p1, GeoPartingLineInfo** p2, GeoPartingLineInfo** p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ozq(std.ob* p0, Block24Item29* p1, Block24Item29* p2, Block24Item29* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void pad(std.oe* p0, void** p1, void** p2, void** p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void pdp(DFMFeatureParameter* p0, DFMFeatureParameter* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void qco(std.SixteenByteBlock26* p0, std.SixteenByteBlock26* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void qjb(std.aby* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void qjc(std.aca* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void qjd(std.acc* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void qjf(std.aci* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void qji(std.aco* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rkt(std.bz* _Ptr, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rni(std.ain* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rnj(std.aio* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rno(std.aiq* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rnp(std.ado* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rny(std.afw* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rnz(std.adq* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void roi(std.air* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void roi(std.air* p0, DFXEntity** p1, DFXEntity** p2, DFXEntity** p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rpe(std.agj* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rpf(std.adw* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rpg(std.aiz* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rph(std.ady* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rpi(std.aja* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rpi(std.aja* p0, EntityInfo* p1, EntityInfo* p2, EntityInfo* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rpk(std.agk* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rpk(std.agk* p0, std.cf* p1, std.cf* p2, std.cf* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rpn(std.ajb* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rpn(std.ajb* p0, std.bp* p1, std.bp* p2, std.bp* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rpq(std.ajc* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rpr(std.aed* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rps(std.oy* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rpu(std.agn* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rpu(std.agn* p0, EntityInfo** p1, EntityInfo** p2, EntityInfo** p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rqc(std.ajd* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rqc(std.ajd* p0, DFMDisplayFeatGroupData* p1, DFMDisplayFeatGroupData* p2, DFMDisplayFeatGroupData* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rqe(std.acq* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rqe(std.acq* p0, DFMDisplayFeatData* p1, DFMDisplayFeatData* p2, DFMDisplayFeatData* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rqk(std.agp* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rqk(std.agp* p0, GeoFloat3* p1, GeoFloat3* p2, GeoFloat3* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rqq(std.aje* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rqr(std.aen* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rqv(std.agq* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rqv(std.agq* p0, DFMCylinderData* p1, DFMCylinderData* p2, DFMCylinderData* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rqx(std.ajf* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rqx(std.ajf* p0, ATL.br* p1, ATL.br* p2, ATL.br* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rrq(std.bk* _Tryptr, std.bk* _Fakeptr);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rxx(StdRecord77* p0, std._Zero_then_variadic_args_t p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rxy(StdRecord81* p0, std._One_then_variadic_args_t p1, void* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void rxz(StdRecord81* p0, std._Zero_then_variadic_args_t p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void sbn(std.afr* h, EightByteBlock46* n, void* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void scg(SixteenByteBlock20* p0, std.afu* n, void* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void sdn(std.abu* _Val1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void sfm(std.aby* _Val1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void sfr(std.aca* _Val1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void sfw(std.acc* _Val1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void sgj(std.ace* _Val1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe EntityInfo** sgr(EntityInfo** _First, EntityInfo** _Last, EntityInfo** _Dest);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void sgz(std.aci* _Val1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void shx(std.aco* _Val1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void sij(std.acr* _Val1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void sjc(std.act* _Val1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void slc(std.acw* _Val1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void slp(std.acy* _Val1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void snl(std.aad* _Val1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void snn(std.aag* _Val1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void snp(std.aag* _Val1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void swr(std.ye* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void sws(std.SixteenByteBlock26* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void szs();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ulong szv(Block24Item12* _Myself);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void szz();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ulong tac(Block24Item25* _Myself);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void tag();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ulong taj(Block24Item13* _Myself);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void tdz(Block24Item12* _Myself, ulong _Newcapacity);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void tec(Block24Item25* _Myself, ulong _Newcapacity);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void tef(Block24Item13* _Myself, ulong _Newcapacity);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void tkx(std.abb* _Val1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void trm(std.sa* p0, std.sa* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void uaq(sv* this_);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void uar(std.vp* this_);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ubi(StdRecord03* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void uff(std.ug* p0, void* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ufg(std.sz* p0, void* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe yb* ufp(void* p0, long p1, std.tx* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe FortyEightByteBlock01* ufu(void* p0, long p1, std.tf* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe zd* ufw(acm* p0, long p1, ut* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe zf* ufz(void* p0, long p1, std.ug* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ugl(std.sz* p0, std.sz* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ugq(apl* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ugq(apl* p0, long p1, long p2, long p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ugr(apm* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ugr(apm* p0, long p1, long p2, long p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ugs(apn* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ugs(apn* p0, long p1, long p2, long p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ugu(std.tf* p0, void* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void uhh(std.tf* p0, std.tf* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void uhi(ut* p0, ut* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void uhj(std.ug* p0, std.ug* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void uhz(Block24Item15* this_);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void uib(aqb* this_);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void uih(Block24Item33* this_);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ukm(hu* p0, ulong _Off);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.bp* uko(std.bp* this_, ulong _Off, ulong _Count);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ulb(std.acx* this_, void* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* ulc(locale* _Loc);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void usq(long p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void utb(long p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void utf(long p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void uxn(ATL.aro* p0, IUnknown* lp);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void uyv(std.art* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void vbe(std.SixteenByteBlock01* p0, std.anu* value, std.sb* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.FortyByteBlock01* vby(void* p0, long p1, ATL.br* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void vex(ATL.CComVariant* self, tagVARIANT* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void vgb();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void vhi(long p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void vhs(std.SixteenByteBlock03* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void vhy(ATL.aym* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void vic(ATL.ays* p0, long p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void vil(axp* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void vis(axp* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void vjz(std.ayv* allocator, std.azi* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void vki(std.SixteenByteBlock03* self, std.SixteenByteBlock03* _Right);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void vkq(std.bdc* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void vkq(std.bdc* p0, long p1, long p2, long p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void vks();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void vkt(std.aum* self, ulong _Newcapacity);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void vlo(std.ayv* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void vls(std.Block24Item24* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void vmt(FeatureParam* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.FortyEightByteBlock02* vmz(std.azi* p0, long p1, std.bdu* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void vnd(std.bdu* p0, std.bdu* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void vsw(ATL.br* p0, ATL.br* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void vsx(ATL.br* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long vya(gh* p0, char* _Ptr, long _Count);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long vyb(gh* p0, char* _Ptr, long _Count);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void wio(CDFMLicenseStatus* self);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int wix(_RTL_CRITICAL_SECTION* p0, uint p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void zmq(GeoEntitySelectionData* p0, GeoEntitySelectionData* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void znd(std.co* p0, std.co* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void zoo(std.bz* p0, std.bz* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ztf(DFMDisplayMchSetupData* p0, DFMDisplayMchSetupData* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ztg(DFMDisplayFeatGroupData* p0, DFMDisplayFeatGroupData* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void zth(DFMDisplayFeatData* p0, DFMDisplayFeatData* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void zti(DFMFeatureParameter* p0, DFMFeatureParameter* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void zto(std.tf* p0, std.sb* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.bdq* zud(std.StdRecord47* p0);
}
