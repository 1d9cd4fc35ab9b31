namespace Microsoft.Office.Interop.Word
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Local COM declaration of Word's Application, creatable through its coclass. Without Word
    /// installed, creating it throws a COMException, which the caller catches.
    /// </summary>
    [ComImport, Guid("00020970-0000-0000-C000-000000000046"), CoClass(typeof(ApplicationClass))]
    public interface Application : _Application
    {
    }

    /// <summary>Word.Application's registered class id.</summary>
    [ComImport, Guid("000209FF-0000-0000-C000-000000000046")]
    public class ApplicationClass
    {
    }
}
