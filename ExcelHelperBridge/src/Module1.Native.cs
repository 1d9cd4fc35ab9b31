// Opaque shells of the native host's C++ types that this bridge only points at (their layout
// is the host's; the bridge reads it through raw offsets), and the small helpers its calls
// need: container sizes, short-string tests, and the lost bridge bodies that forward to
// ManagedHelper. Assigning native strings is the host C++ runtime's work, so those are extern.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace std
{
    internal struct bm { }   // std::wstring
    internal struct bn { }   // std::vector<std::wstring>
    internal struct bo { }   // std::vector<std::string>
    internal struct bp { }   // std::vector<std::vector<std::wstring>>
    internal struct bq { }   // std::vector<std::vector<CString>>
    internal struct br { }   // std::vector<std::pair<std::wstring, int>>
    internal struct bu { }   // std::string
    internal struct bv { }   // std::vector<CString>
    internal struct dj { }   // std::wstring storage
    internal struct dl { }   // std::string storage
}

namespace ATL
{
    internal struct bs { }   // CString
    internal struct bz { }   // CString data
}

namespace clr
{
    internal struct ExcelHelperBridge { }
    internal struct ExcelHelperWrapper { }
    internal struct EncryptionHelperBridge { }
    internal struct EncryptionHelperWrapper { }
}

internal struct bw { }   // GCHandle slot of a DFXCipher
internal struct bx { }   // GCHandle slot of an ExcelHelper

internal partial class Module1
{
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AssignCString(ATL.bs* p0, char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AppendCStringRow(std.bq* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AppendCString(std.bv* p0, char* p1);

    // A vector is {first, last, end}; its size is (last - first) / element size.
    static unsafe ulong Count(void* v, ulong elementSize) => (ulong)(((long*)v)[1] - ((long*)v)[0]) / elementSize;

    internal static unsafe ulong azn(std.bp* v) => Count(v, 24ul);
    internal static unsafe ulong azf(std.bn* v) => Count(v, 32ul);
    internal static unsafe ulong azh(std.bq* v) => Count(v, 24ul);
    internal static unsafe ulong aza(std.bv* v) => Count(v, 8ul);
    internal static unsafe ulong ayy(std.bo* v) => Count(v, 32ul);

    // A short string keeps its characters inline (16 bytes); the capacity at offset 24 tells
    // when they live behind the pointer instead.
    internal static unsafe bool bik(std.dl* s) => *(ulong*)((byte*)s + 24) >= 16ul;
    internal static unsafe bool bja(std.dj* s) => *(ulong*)((byte*)s + 24) >= 8ul;

    static unsafe void SetCString(ATL.bs* target, string text)
    {
        fixed (char* p = text ?? "")
        {
            AssignCString(target, p);
        }
    }

    static unsafe string Text(std.bm* s) => new string(GetWideStringData(s));

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ayp(clr.ExcelHelperBridge* h, std.bm* iStrExcelSheetFileName, std.br* iColumnToScanAndFill, std.bq* oExcelTable, ATL.bs* oErrorMsg)
    {
        var columns = new List<Tuple<string, int>>();
        for (ulong i = 0; i < Count(iColumnToScanAndFill, 40ul); i++)
        {
            byte* pair = (byte*)*(long*)iColumnToScanAndFill + (long)(i * 40ul);
            columns.Add(Tuple.Create(Text((std.bm*)pair), *(int*)(pair + 32)));
        }
        var table = new List<List<string>>();
        string error = "";
        bool result = GetExcelHelper((bx*)h).ReadExcelAndFillTableColByCol(Text(iStrExcelSheetFileName), columns, ref table, ref error);
        foreach (List<string> row in table)
        {
            AppendCStringRow(oExcelTable);
            std.bv* nativeRow = GetCStringRowAt(oExcelTable, azh(oExcelTable) - 1);
            foreach (string cell in row)
            {
                fixed (char* p = cell ?? "")
                {
                    AppendCString(nativeRow, p);
                }
            }
        }
        SetCString(oErrorMsg, error);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ayq(clr.ExcelHelperBridge* h, std.bm* iStrExcelSheetFileName, std.bq* iExcelTable, ATL.bs* oErrorMsg)
    {
        string error = "";
        bool result = GetExcelHelper((bx*)h).RuleManagerExportCustomMsg(Text(iStrExcelSheetFileName), ToStringTable(h, iExcelTable), ref error);
        SetCString(oErrorMsg, error);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ayr(clr.ExcelHelperBridge* h, std.bm* iStrExcelSheetFileName, std.bm* iStrCutterName, std.bq* iExcelTable, ATL.bs* oErrorMsg)
    {
        string error = "";
        bool result = GetExcelHelper((bx*)h).IMExportCutterDB(Text(iStrExcelSheetFileName), Text(iStrCutterName), ToStringTable(h, iExcelTable), ref error);
        SetCString(oErrorMsg, error);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ays(clr.ExcelHelperBridge* h, std.bm* iStrExcelSheetFileName, int iSheetNumber, ATL.bs* oSheetName, ATL.bs* oErrorMsg)
    {
        string sheet = "";
        string error = "";
        bool result = GetExcelHelper((bx*)h).GetSheetName(Text(iStrExcelSheetFileName), iSheetNumber, ref sheet, ref error);
        SetCString(oSheetName, sheet);
        SetCString(oErrorMsg, error);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool aym(clr.EncryptionHelperBridge* h, ATL.bs* istrXMLFile, ATL.bs* ostrDecryptedXML)
    {
        string xml = "";
        bool result = GetCipher((bw*)h).DecryptXML(GetCStringText(h, istrXMLFile), ref xml);
        SetCString(ostrDecryptedXML, xml);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ayn(clr.EncryptionHelperBridge* h, ATL.bs* iPlainText, ATL.bs* iEncryptedText)
    {
        string encrypted = "";
        bool result = GetCipher((bw*)h).EncryptString(GetCStringText(h, iPlainText), ref encrypted);
        SetCString(iEncryptedText, encrypted);
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ayo(clr.EncryptionHelperBridge* h, ATL.bs* iEncryptedStr, ATL.bs* iDecryptedStr)
    {
        string decrypted = "";
        bool result = GetCipher((bw*)h).DecryptString(GetCStringText(h, iEncryptedStr), ref decrypted);
        SetCString(iDecryptedStr, decrypted);
        return result;
    }
}
