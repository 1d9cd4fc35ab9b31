/*
 * Declares a COM interface through which .NET code reads an application object's name and reads or
 * sets whether it is shown.
 */
namespace Microsoft.Office.Interop.Word {

    /// <summary>
    /// TypeIdentifier with the GUID below lets the runtime treat this interface as equivalent to
    /// other declarations bearing that GUID.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("00020970-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Reflection.DefaultMemberAttribute("Name")]
    public interface _Application {

        /// <summary>
        /// Dispatch ID 0 is the COM default member, matching the DefaultMember attribute.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        string Name {
            // The returned COM BSTR is marshaled into a managed string.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            get ;
        }

        [System.Runtime.InteropServices.DispIdAttribute(23)]
        bool Visible {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            get ;
            // The setter shares dispatch ID 23 with the getter, so both address one COM property.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [param: System.Runtime.InteropServices.In()]
            set ;
        }
    }
}
