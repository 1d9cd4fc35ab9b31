#pragma warning disable 1591

namespace Microsoft.Office.Interop.Excel
{
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;


    /// <summary>
    /// InterfaceIsIDispatch makes every call go through IDispatch by DispId rather than through
    /// vtable slots, so only the DispId values matter, not the order of the members.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("00020846-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface Range : IEnumerable
    {
        /// <summary>
        /// The default member, DispId 0, is exposed as an indexer with two optional arguments. It
        /// returns a VARIANT marshalled as object, so callers must cast the result.
        /// </summary>
        [IndexerName("_Default")]
        [DispId(0)]
        object this[[MarshalAs(UnmanagedType.Struct), In, Optional] object RowIndex, [MarshalAs(UnmanagedType.Struct), In, Optional] object ColumnIndex] { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(0)] get; [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(0)] [param: In, Optional, MarshalAs(UnmanagedType.Struct)] set; }
        /// <summary>
        /// get_Value and set_Value share DispId 6 as the get and put halves of one property. It is
        /// written as two methods because the property takes an argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName, DispId(6)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Value([MarshalAs(UnmanagedType.Struct), In, Optional] object RangeValueDataType);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName, DispId(6)]
        void set_Value([MarshalAs(UnmanagedType.Struct), In, Optional] object RangeValueDataType, [MarshalAs(UnmanagedType.Struct), In, Optional] object p1);
        /// <summary>
        /// Cells, Columns and Rows each return a new Range.
        /// </summary>
        [DispId(238)]
        Range Cells { [return: MarshalAs(UnmanagedType.Interface)] [DispId(238)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        [DispId(241)]
        Range Columns { [return: MarshalAs(UnmanagedType.Interface)] [DispId(241)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        [DispId(118)]
        int Count { [DispId(118)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        [DispId(258)]
        Range Rows { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(258)] get; }
    }

    /// <summary>
    /// Has no InterfaceType attribute, so it uses the default dual interface.
    /// </summary>
    [Guid("000208DA-0000-0000-C000-000000000046"), ComImport, TypeIdentifier]
    public interface _Workbook
    {
        /// <summary>
        /// Returned as a bare IDispatch object, so the caller must cast it to a sheet interface or
        /// use late binding.
        /// </summary>
        [DispId(307)]
        object ActiveSheet { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(307)] get; }
        /// <summary>
        /// LCIDConversion(3) makes the runtime insert a locale ID as unmanaged argument 3, after
        /// the three declared parameters. C# callers may leave out the optional arguments, and
        /// those are then passed as missing.
        /// </summary>
        [LCIDConversion(3)]
        [DispId(277)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Close([MarshalAs(UnmanagedType.Struct), In, Optional] object SaveChanges, [MarshalAs(UnmanagedType.Struct), Optional, In] object Filename, [In, MarshalAs(UnmanagedType.Struct), Optional] object RouteWorkbook);
    }

    /// <summary>
    /// DefaultMember points to _Default, the DispId 0 string property declared below.
    /// </summary>
    [DefaultMember("_Default"), ComImport, TypeIdentifier, Guid("000208D5-0000-0000-C000-000000000046")]
    public interface _Application
    {
        [DispId(572)]
        Workbooks Workbooks { [return: MarshalAs(UnmanagedType.Interface)] [DispId(572)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        [DispId(0)]
        string _Default { [DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Quit is the last call on the application object.
        /// </summary>
        [DispId(302)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Quit();
    }

    [TypeIdentifier, ComImport, Guid("000208DB-0000-0000-C000-000000000046"), DefaultMember("_Default")]
    public interface Workbooks : IEnumerable
    {
        /// <summary>
        /// Open declares 15 parameters, Filename through CorruptLoad, so LCIDConversion(15) places
        /// the locale ID right after CorruptLoad. Only Filename is required.
        /// </summary>
        [DispId(1923)]
        [LCIDConversion(15)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        Workbook Open([MarshalAs(UnmanagedType.BStr), In] string Filename, [Optional, MarshalAs(UnmanagedType.Struct), In] object UpdateLinks, [MarshalAs(UnmanagedType.Struct), Optional, In] object ReadOnly, [MarshalAs(UnmanagedType.Struct), Optional, In] object Format, [MarshalAs(UnmanagedType.Struct), Optional, In] object Password, [Optional, In, MarshalAs(UnmanagedType.Struct)] object WriteResPassword, [Optional, MarshalAs(UnmanagedType.Struct), In] object IgnoreReadOnlyRecommended, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Origin, [MarshalAs(UnmanagedType.Struct), Optional, In] object Delimiter, [In, MarshalAs(UnmanagedType.Struct), Optional] object Editable, [MarshalAs(UnmanagedType.Struct), Optional, In] object Notify, [MarshalAs(UnmanagedType.Struct), Optional, In] object Converter, [MarshalAs(UnmanagedType.Struct), In, Optional] object AddToMru, [In, MarshalAs(UnmanagedType.Struct), Optional] object Local, [MarshalAs(UnmanagedType.Struct), Optional, In] object CorruptLoad);
    }
}

#pragma warning restore 1591
