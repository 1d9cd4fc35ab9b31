/*
 * Connects native callers to managed Excel-report and XML/string encryption helpers, and resolves
 * referenced assemblies from this assembly's own folder. Each native object holds a GCHandle slot
 * in its first eight bytes. The Alloc, Set, Get and Free helpers create, fill, read and release
 * that slot, so Alloc and Set must run before any call that reads it. Wrapper methods read the
 * bridge pointer from the wrapper's first field and forward to bridge methods. Bridge methods turn
 * native string and table arguments into managed strings and lists, then call the managed helper.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
	/// <summary>
	/// Native deallocation entry point called by the deleting destructors with the bridge pointer
	/// and a size argument; the Unmanaged and PreserveSig options mean the runtime adds no managed
	/// wrapping around the call.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void delete(void* p0, ulong p1);

	/// <summary>
	/// AssemblyResolve handler that resolves only assemblies this assembly references, loading them
	/// from its own directory; returning null tells the runtime this handler could not resolve the
	/// name.
	/// </summary>
	internal static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
	{
		Assembly resolved = null;
		string assemblyPath = "";
		Assembly executingAssembly = Assembly.GetExecutingAssembly();
		// With no executing assembly there is no directory to search, so the handler gives up with
		// null.
		if (executingAssembly == null)
		{
			return resolved;
		}
		string location = executingAssembly.Location;
		string directoryName = Path.GetDirectoryName(location);
		AssemblyName[] referencedAssemblies = Assembly.GetExecutingAssembly().GetReferencedAssemblies();
		// Only the part of the requested display name before the first comma is compared, so
		// version, culture and key token are ignored when matching.
		string requestedName = GetSimpleName(args.Name);
		for (int i = 0; i < referencedAssemblies.Length; i++)
		{
			AssemblyName assemblyName = referencedAssemblies[i];
			// The comparison is ordinal and case-sensitive, so "foo" does not match a reference
			// named "Foo".
			if (GetSimpleName(assemblyName.FullName) == requestedName)
			{
				assemblyPath = directoryName + "\\" + requestedName + ".dll";
				break;
			}
		}
		// An empty path means no reference matched, so nothing is loaded and null is returned.
		if (!string.IsNullOrEmpty(assemblyPath))
		{
			resolved = Assembly.LoadFrom(assemblyPath);
		}
		return resolved;
	}

	private static string GetSimpleName(string fullName)
	{
		int comma = fullName.IndexOf(",");
		return comma < 0 ? fullName : fullName.Substring(0, comma);
	}

	/// <summary>
	/// Releases the GCHandle stored in the bridge and zeroes its slot; the bridge memory itself is
	/// only freed by the deleting destructor.
	/// </summary>
	internal static unsafe void ExcelHelperBridge_Destroy(clr.ExcelHelperBridge* h)
	{
		FreeExcelHelperHandle((bx*)h);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ExcelHelperBridge_CreateEmptyReportFileUsingTemplate(clr.ExcelHelperBridge* h, std.bm* iTemplatePath, std.bm* iReportSavePath)
	{
		// Each native wide string is copied into a new managed string up to its terminating null,
		// so the managed helper keeps no pointer into native memory.
		bool result = GetExcelHelper((bx*)h).CreateEmptyReportFileUsingTemplate(new string(GetWideStringData(iTemplatePath)), new string(GetWideStringData(iReportSavePath)));
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ExcelHelperBridge_AddSheet(clr.ExcelHelperBridge* h, std.bm* iSheetName, int iRuleSpecificHeaderCount, [MarshalAs(UnmanagedType.U1)] bool bManual)
	{
		// The header count and manual flag pass through unchanged; the managed helper's bool
		// result goes back to native code as a one-byte value.
		bool result = GetExcelHelper((bx*)h).AddSheet(new string(GetWideStringData(iSheetName)), iRuleSpecificHeaderCount, bManual);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ExcelHelperBridge_DeleteSheet(clr.ExcelHelperBridge* h, std.bm* iSheetName)
	{
		bool result = GetExcelHelper((bx*)h).DeleteSheet(new string(GetWideStringData(iSheetName)));
		return result;
	}

	internal static unsafe void ExcelHelperBridge_WriteInstancesData(clr.ExcelHelperBridge* h, std.bp* iInstancesData, std.bm* iSheetName, [MarshalAs(UnmanagedType.U1)] bool ibImagePresent, [MarshalAs(UnmanagedType.U1)] bool iIsInstanceIgnored)
	{
		// The native two-level table is copied into a List<List<string>> before the call, so the
		// helper works on a managed snapshot.
		GetExcelHelper((bx*)h).WriteInstancesData(ToStringTable(h, iInstancesData), new string(GetWideStringData(iSheetName)), ibImagePresent, iIsInstanceIgnored);
	}

	internal static unsafe void ExcelHelperBridge_WriteInstancesDataMCR(clr.ExcelHelperBridge* h, std.bp* iInstancesData, std.bm* iSheetName, [MarshalAs(UnmanagedType.U1)] bool ibImagePresent, [MarshalAs(UnmanagedType.U1)] bool iIsInstanceIgnored)
	{
		GetExcelHelper((bx*)h).WriteInstancesDataMCR(ToStringTable(h, iInstancesData), new string(GetWideStringData(iSheetName)), ibImagePresent, iIsInstanceIgnored);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ExcelHelperBridge_WriteSummary(clr.ExcelHelperBridge* h, std.bp* iInstancesData, std.bp* iHyperlinks)
	{
		// Both the instance table and the hyperlink table are converted separately, and each keeps
		// its own row and column shape.
		bool result = GetExcelHelper((bx*)h).WriteSummary(ToStringTable(h, iInstancesData), ToStringTable(h, iHyperlinks));
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ExcelHelperBridge_WriteSummaryMCR(clr.ExcelHelperBridge* h, std.bp* iInstancesData, std.bp* iHyperlinks)
	{
		bool result = GetExcelHelper((bx*)h).WriteSummaryMCR(ToStringTable(h, iInstancesData), ToStringTable(h, iHyperlinks));
		return result;
	}

	/// <summary>
	/// Copies a native table of wide-string rows into nested managed lists, keeping the row order
	/// and each row's own column count; an input with zero rows gives an empty outer list.
	/// </summary>
	internal static unsafe List<List<string>> ToStringTable(clr.ExcelHelperBridge* h, std.bp* vStrings)
	{
		List<List<string>> list = new List<List<string>>();
		// The row bound is re-read from azn on every pass and compared as an unsigned value, so an
		// int index cannot go negative against it.
		for (int row = 0; (ulong)(long)row < azn(vStrings); row++)
		{
			List<string> list2 = new List<string>();
			// A row whose azf value is zero still adds an empty inner list, so row positions in
			// the result match the native rows.
			for (int column = 0; (ulong)(long)column < azf(GetWideStringRowAt(vStrings, (ulong)row)); column++)
			{
				// Each cell address is found by stepping first to the row, then to the column, and
				// then reading the character buffer.
				list2.Add(new string(GetWideStringData(GetWideStringAt(GetWideStringRowAt(vStrings, (ulong)row), (ulong)column))));
			}
			list.Add(list2);
		}
		return list;
	}

	/// <summary>
	/// Same row and column copy as the wide-string overload, but for rows of CString-style objects
	/// whose character pointer is read by GetCStringData.
	/// </summary>
	internal static unsafe List<List<string>> ToStringTable(clr.ExcelHelperBridge* h, std.bq* vStrings)
	{
		List<List<string>> list = new List<List<string>>();
		for (int row = 0; (ulong)(long)row < azh(vStrings); row++)
		{
			List<string> list2 = new List<string>();
			for (int column = 0; (ulong)(long)column < aza(GetCStringRowAt(vStrings, (ulong)row)); column++)
			{
				list2.Add(new string(GetCStringData((ATL.bz*)GetCStringAt(GetCStringRowAt(vStrings, (ulong)row), (ulong)column))));
			}
			list.Add(list2);
		}
		return list;
	}

	/// <summary>
	/// Builds a flat list from a native sequence of narrow strings, converting each byte buffer to
	/// a managed string up to its terminating zero.
	/// </summary>
	internal static unsafe List<string> ToNarrowStringList(clr.ExcelHelperBridge* h, std.bo* str)
	{
		List<string> list = new List<string>();
		for (int i = 0; (ulong)(long)i < ayy(str); i++)
		{
			list.Add(new string(GetNarrowStringData(GetNarrowStringAt(str, (ulong)i))));
		}
		return list;
	}

	/// <summary>
	/// Builds a flat list from a native sequence of wide strings, using the same element stride as
	/// GetWideStringElement.
	/// </summary>
	internal static unsafe List<string> ToWideStringList(clr.ExcelHelperBridge* h, std.bn* str)
	{
		List<string> list = new List<string>();
		for (int i = 0; (ulong)(long)i < azf(str); i++)
		{
			list.Add(new string(GetWideStringData(GetWideStringElement(str, (ulong)i))));
		}
		return list;
	}

	internal static unsafe void ExcelHelperBridge_InsertImage(clr.ExcelHelperBridge* h, std.bm* iImageFileNamePath, std.bm* iSheetName, int iInstanceNumber, [MarshalAs(UnmanagedType.U1)] bool iIsRuleImage, [MarshalAs(UnmanagedType.U1)] bool iIsInstanceIgnored, [MarshalAs(UnmanagedType.U1)] bool bManualCheck, [MarshalAs(UnmanagedType.U1)] bool iIsInserInCell)
	{
		GetExcelHelper((bx*)h).InsertImage(new string(GetWideStringData(iImageFileNamePath)), new string(GetWideStringData(iSheetName)), iInstanceNumber, iIsRuleImage, iIsInstanceIgnored, bManualCheck, iIsInserInCell);
	}

	internal static unsafe void ExcelHelperBridge_WriteCell(clr.ExcelHelperBridge* h, std.bm* iCellName, std.bm* iCellValue, std.bm* iSheetName)
	{
		GetExcelHelper((bx*)h).WriteCell(new string(GetWideStringData(iCellName)), new string(GetWideStringData(iCellValue)), new string(GetWideStringData(iSheetName)));
	}

	internal static unsafe void ExcelHelperBridge_AddRow(clr.ExcelHelperBridge* h, std.bm* iSettingName, std.bm* iValue)
	{
		GetExcelHelper((bx*)h).AddRow(new string(GetWideStringData(iSettingName)), new string(GetWideStringData(iValue)));
	}

	internal static unsafe void ExcelHelperBridge_InsertColumn(clr.ExcelHelperBridge* h, std.bm* iColumnName, std.bm* iSheetName, int iRuleSpecificHeaderIndex)
	{
		GetExcelHelper((bx*)h).InsertColumn(new string(GetWideStringData(iColumnName)), new string(GetWideStringData(iSheetName)), iRuleSpecificHeaderIndex);
	}

	internal static unsafe void ExcelHelperBridge_DeleteRuleSpecificColumn(clr.ExcelHelperBridge* h, std.bm* isheetName, int iRuleSpecificHeaderIndex)
	{
		GetExcelHelper((bx*)h).DeleteRuleSpecificColumn(new string(GetWideStringData(isheetName)), iRuleSpecificHeaderIndex);
	}

	internal static unsafe void ExcelHelperBridge_WriteLinksMCR(clr.ExcelHelperBridge* h, std.bp* iInstancesData, std.bp* iHyperlinks)
	{
		GetExcelHelper((bx*)h).WriteLinksMCR(ToStringTable(h, iInstancesData), ToStringTable(h, iHyperlinks));
	}

	/// <summary>
	/// Releases the cipher GCHandle held by the encryption bridge and zeroes the slot; freeing the
	/// bridge memory is left to the deleting destructor.
	/// </summary>
	internal static unsafe void EncryptionHelperBridge_Destroy(clr.EncryptionHelperBridge* h)
	{
		FreeCipherHandle((bw*)h);
	}

	/// <summary>
	/// Reads the character pointer stored at the start of the native object and copies the
	/// characters up to the null terminator into a new managed string.
	/// </summary>
	internal static unsafe string GetCStringText(clr.EncryptionHelperBridge* h, ATL.bs* istrUnmanaged)
	{
		string result = null;
		result = new string(GetCStringData((ATL.bz*)istrUnmanaged));
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool EncryptionHelperBridge_EncryptXML(clr.EncryptionHelperBridge* h, ATL.bs* istrXMLFile, ATL.bs* istrParameterName, ATL.bs* istrParameterValue, ATL.bs* istrXMLStream)
	{
		string text = null;
		string text2 = null;
		string text3 = null;
		string text4 = null;
		text = GetCStringText(h, istrXMLFile);
		text2 = GetCStringText(h, istrParameterName);
		text3 = GetCStringText(h, istrParameterValue);
		text4 = GetCStringText(h, istrXMLStream);
		// All four arguments are converted before the call, so the managed EncryptXML call only
		// starts after every native string has been copied.
		bool result = GetCipher((bw*)h).EncryptXML(text, text2, text3, text4);
		return result;
	}

	/// <summary>
	/// Indexes a contiguous element array whose start address is the first pointer-sized field at
	/// h; position 2 resolves to start + 64, since each element takes 32 bytes. No bounds check is
	/// made.
	/// </summary>
	internal static unsafe std.bu* GetNarrowStringAt(std.bo* h, ulong _Pos)
	{
		std.bu* result = (std.bu*)(*(long*)h + (long)(_Pos * 32ul));
		return result;
	}

	/// <summary>
	/// Elements here are 8 bytes apart, so position 3 resolves to start + 24.
	/// </summary>
	internal static unsafe ATL.bs* GetCStringAt(std.bv* h, ulong _Pos)
	{
		ATL.bs* result = (ATL.bs*)(*(long*)h + (long)(_Pos * 8ul));
		return result;
	}

	/// <summary>
	/// Uses the same 32-byte element stride as GetNarrowStringAt, applied to wide-string elements.
	/// </summary>
	internal static unsafe std.bm* GetWideStringAt(std.bn* h, ulong _Pos)
	{
		std.bm* result = (std.bm*)(*(long*)h + (long)(_Pos * 32ul));
		return result;
	}

	internal static unsafe std.bm* GetWideStringElement(std.bn* h, ulong _Pos)
	{
		std.bm* result = (std.bm*)(*(long*)h + (long)(_Pos * 32ul));
		return result;
	}

	/// <summary>
	/// Rows are 24 bytes apart, so row 2 starts at start + 48; the row bound is checked by the
	/// caller.
	/// </summary>
	internal static unsafe std.bv* GetCStringRowAt(std.bq* h, ulong _Pos)
	{
		std.bv* result = (std.bv*)(*(long*)h + (long)(_Pos * 24ul));
		return result;
	}

	internal static unsafe std.bn* GetWideStringRowAt(std.bp* h, ulong _Pos)
	{
		std.bn* result = (std.bn*)(*(long*)h + (long)(_Pos * 24ul));
		return result;
	}

	/// <summary>
	/// Turns the 64-bit value stored at h back into a GCHandle and casts its target. The result is
	/// null if SetCipher was never called, and the caller's method call then throws
	/// NullReferenceException.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe ManagedHelper.DFXCipher GetCipher(bw* h)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)h);
		return (ManagedHelper.DFXCipher)gCHandle.Target;
	}

	/// <summary>
	/// Points the existing handle at the given cipher object so the garbage collector keeps it
	/// alive; AllocCipherHandle must have filled the slot first.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe bw* SetCipher(bw* h, ManagedHelper.DFXCipher t)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)h);
		gCHandle.Target = t;
		return h;
	}

	/// <summary>
	/// Frees the handle and writes zero into the slot, which lets the managed cipher be collected;
	/// the slot must not be read again until it is allocated anew.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeCipherHandle(bw* h)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)h);
		gCHandle.Free();
		*(long*)h = 0L;
	}

	/// <summary>
	/// Allocates a handle with no target and stores its value in the first pointer-sized field at
	/// h; SetCipher fills in the target afterwards.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static unsafe bw* AllocCipherHandle(bw* h)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(void**)h = intPtr.ToPointer();
		return h;
	}

	/// <summary>
	/// Same lookup as GetCipher, for the Excel helper handle slot: it reads the stored value,
	/// rebuilds the GCHandle and casts its target.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe ManagedHelper.ExcelHelper GetExcelHelper(bx* h)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)h);
		return (ManagedHelper.ExcelHelper)gCHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe bx* SetExcelHelper(bx* h, ManagedHelper.ExcelHelper t)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)h);
		gCHandle.Target = t;
		return h;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeExcelHelperHandle(bx* h)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)h);
		gCHandle.Free();
		*(long*)h = 0L;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe bx* AllocExcelHelperHandle(bx* h)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(void**)h = intPtr.ToPointer();
		return h;
	}

	/// <summary>
	/// Returns the pointer stored in the first field of the object, which is read as a
	/// null-terminated UTF-16 buffer.
	/// </summary>
	internal static unsafe char* GetCStringData(ATL.bz* h)
	{
		char* result = *(char**)h;
		return result;
	}

	/// <summary>
	/// The characters are read in place at h unless bik(h) is true, in which case the first
	/// pointer-sized field at h is read as the buffer address instead.
	/// </summary>
	internal static unsafe sbyte* GetNarrowStringBuffer(std.dl* h)
	{
		sbyte* result = (sbyte*)h;
		if (bik(h))
		{
			result = *(sbyte**)h;
		}
		return result;
	}

	internal static unsafe sbyte* GetNarrowStringData(std.bu* h)
	{
		sbyte* result = GetNarrowStringBuffer((std.dl*)h);
		return result;
	}

	/// <summary>
	/// Same two-way choice as the narrow version, with bja deciding between in-place characters and
	/// a stored pointer.
	/// </summary>
	internal static unsafe char* GetWideStringBuffer(std.dj* h)
	{
		char* result = (char*)h;
		if (bja(h))
		{
			result = *(char**)h;
		}
		return result;
	}

	internal static unsafe char* GetWideStringData(std.bm* h)
	{
		char* result = GetWideStringBuffer((std.dj*)h);
		return result;
	}

	/// <summary>
	/// A wrapper holding a null bridge pointer is left alone; otherwise the bridge is destroyed
	/// with flag 1, so its memory is freed as well.
	/// </summary>
	internal static unsafe void ExcelHelperWrapper_Destroy(clr.ExcelHelperWrapper* h)
	{
		clr.ExcelHelperBridge* bridge = *(clr.ExcelHelperBridge**)h;
		if (bridge != null)
		{
			ExcelHelperBridge_DeletingDestructor(bridge, 1u);
		}
	}

	/// <summary>
	/// Always releases the handle first; bit 0 of A_0 decides whether delete also frees the bridge
	/// memory. The pointer is returned either way, and after freeing it must not be dereferenced.
	/// </summary>
	internal static unsafe void* ExcelHelperBridge_DeletingDestructor(clr.ExcelHelperBridge* h, uint A_0)
	{
		ExcelHelperBridge_Destroy(h);
		if ((A_0 & 1u) != 0u)
		{
			delete(h, 8ul);
		}
		return h;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ExcelHelperWrapper_CreateEmptyReportFileUsingTemplate(clr.ExcelHelperWrapper* h, std.bm* iTemplatePath, std.bm* iReportSavePath)
	{
		// Each wrapper method reads the bridge pointer from the wrapper's first field and forwards
		// its arguments unchanged. A null bridge pointer is not checked here, unlike in
		// ExcelHelperWrapper_Destroy.
		bool result = ExcelHelperBridge_CreateEmptyReportFileUsingTemplate(*(clr.ExcelHelperBridge**)h, iTemplatePath, iReportSavePath);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ExcelHelperWrapper_AddSheet(clr.ExcelHelperWrapper* h, std.bm* iSheetName, int iRuleSpecificHeaderCount, [MarshalAs(UnmanagedType.U1)] bool bManual)
	{
		bool result = ExcelHelperBridge_AddSheet(*(clr.ExcelHelperBridge**)h, iSheetName, iRuleSpecificHeaderCount, bManual);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ExcelHelperWrapper_DeleteSheet(clr.ExcelHelperWrapper* h, std.bm* iSheetName)
	{
		bool result = ExcelHelperBridge_DeleteSheet(*(clr.ExcelHelperBridge**)h, iSheetName);
		return result;
	}

	internal static unsafe void ExcelHelperWrapper_WriteInstancesData(clr.ExcelHelperWrapper* h, std.bp* iInstancesData, std.bm* iSheetName, [MarshalAs(UnmanagedType.U1)] bool ibImagePresent, [MarshalAs(UnmanagedType.U1)] bool iIsInstanceIgnored)
	{
		ExcelHelperBridge_WriteInstancesData(*(clr.ExcelHelperBridge**)h, iInstancesData, iSheetName, ibImagePresent, iIsInstanceIgnored);
	}

	internal static unsafe void ExcelHelperWrapper_WriteInstancesDataMCR(clr.ExcelHelperWrapper* h, std.bp* iInstancesData, std.bm* iSheetName, [MarshalAs(UnmanagedType.U1)] bool ibImagePresent, [MarshalAs(UnmanagedType.U1)] bool iIsInstanceIgnored)
	{
		ExcelHelperBridge_WriteInstancesDataMCR(*(clr.ExcelHelperBridge**)h, iInstancesData, iSheetName, ibImagePresent, iIsInstanceIgnored);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ExcelHelperWrapper_WriteSummary(clr.ExcelHelperWrapper* h, std.bp* iInstancesData, std.bp* iHyperlinks)
	{
		bool result = ExcelHelperBridge_WriteSummary(*(clr.ExcelHelperBridge**)h, iInstancesData, iHyperlinks);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ExcelHelperWrapper_WriteSummaryMCR(clr.ExcelHelperWrapper* h, std.bp* iInstancesData, std.bp* iHyperlinks)
	{
		bool result = ExcelHelperBridge_WriteSummaryMCR(*(clr.ExcelHelperBridge**)h, iInstancesData, iHyperlinks);
		return result;
	}

	internal static unsafe void ExcelHelperWrapper_InsertImage(clr.ExcelHelperWrapper* h, std.bm* iImageFileNamePath, std.bm* iSheetName, int iInstanceNumber, [MarshalAs(UnmanagedType.U1)] bool iIsRuleImage, [MarshalAs(UnmanagedType.U1)] bool iIsInstanceIgnored, [MarshalAs(UnmanagedType.U1)] bool bManualCheck, [MarshalAs(UnmanagedType.U1)] bool iIsInserInCell)
	{
		ExcelHelperBridge_InsertImage(*(clr.ExcelHelperBridge**)h, iImageFileNamePath, iSheetName, iInstanceNumber, iIsRuleImage, iIsInstanceIgnored, bManualCheck, iIsInserInCell);
	}

	internal static unsafe void ExcelHelperWrapper_WriteCell(clr.ExcelHelperWrapper* h, std.bm* iCellName, std.bm* iCellValue, std.bm* iSheetName)
	{
		ExcelHelperBridge_WriteCell(*(clr.ExcelHelperBridge**)h, iCellName, iCellValue, iSheetName);
	}

	internal static unsafe void ExcelHelperWrapper_AddRow(clr.ExcelHelperWrapper* h, std.bm* iSettingName, std.bm* iValue)
	{
		ExcelHelperBridge_AddRow(*(clr.ExcelHelperBridge**)h, iSettingName, iValue);
	}

	internal static unsafe void ExcelHelperWrapper_InsertColumn(clr.ExcelHelperWrapper* h, std.bm* iColumnName, std.bm* iSheetName, int iRuleSpecificHeaderIndex)
	{
		ExcelHelperBridge_InsertColumn(*(clr.ExcelHelperBridge**)h, iColumnName, iSheetName, iRuleSpecificHeaderIndex);
	}

	internal static unsafe void ExcelHelperWrapper_DeleteRuleSpecificColumn(clr.ExcelHelperWrapper* h, std.bm* isheetName, int iRuleSpecificHeaderIndex)
	{
		ExcelHelperBridge_DeleteRuleSpecificColumn(*(clr.ExcelHelperBridge**)h, isheetName, iRuleSpecificHeaderIndex);
	}

	internal static unsafe void ExcelHelperWrapper_WriteLinksMCR(clr.ExcelHelperWrapper* h, std.bp* iInstancesData, std.bp* iHyperlinks)
	{
		ExcelHelperBridge_WriteLinksMCR(*(clr.ExcelHelperBridge**)h, iInstancesData, iHyperlinks);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ExcelHelperWrapper_ReadExcelTable(clr.ExcelHelperWrapper* h, std.bm* iStrExcelSheetFileName, std.br* iColumnToScanAndFill, std.bq* oExcelTable, ATL.bs* oErrorMsg)
	{
		// Forwards to ayp with the bridge pointer, the input file name, the column argument and
		// the output table and error-message objects.
		bool result = ayp(*(clr.ExcelHelperBridge**)h, iStrExcelSheetFileName, iColumnToScanAndFill, oExcelTable, oErrorMsg);
		return result;
	}

	internal static unsafe void EncryptionHelperWrapper_Destroy(clr.EncryptionHelperWrapper* h)
	{
		// Mirrors ExcelHelperWrapper_Destroy for the encryption side: a null bridge pointer is
		// skipped, and otherwise the bridge is freed with flag 1.
		clr.EncryptionHelperBridge* bridge = *(clr.EncryptionHelperBridge**)h;
		if (bridge != null)
		{
			EncryptionHelperBridge_DeletingDestructor(bridge, 1u);
		}
	}

	internal static unsafe void* EncryptionHelperBridge_DeletingDestructor(clr.EncryptionHelperBridge* h, uint A_0)
	{
		// The cipher handle is released before the optional delete, so the managed cipher is
		// unreachable from native code before the memory goes away.
		EncryptionHelperBridge_Destroy(h);
		if ((A_0 & 1u) != 0u)
		{
			delete(h, 8ul);
		}
		return h;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool EncryptionHelperWrapper_EncryptXML(clr.EncryptionHelperWrapper* h, ATL.bs* istrXMLFile, ATL.bs* istrParameterName, ATL.bs* istrParameterValue, ATL.bs* istrXMLStream)
	{
		bool result = EncryptionHelperBridge_EncryptXML(*(clr.EncryptionHelperBridge**)h, istrXMLFile, istrParameterName, istrParameterValue, istrXMLStream);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool EncryptionHelperWrapper_DecryptXML(clr.EncryptionHelperWrapper* h, ATL.bs* istrXMLFile, ATL.bs* ostrDecryptedXML)
	{
		// Decryption is forwarded to aym with the bridge pointer, the input file and the output
		// object.
		bool result = aym(*(clr.EncryptionHelperBridge**)h, istrXMLFile, ostrDecryptedXML);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ExcelHelperWrapper_WriteExcelTable(clr.ExcelHelperWrapper* h, std.bm* iStrExcelSheetFileName, std.bq* iExcelTable, ATL.bs* oErrorMsg)
	{
		// Forwards the file name, the CString-style table and the error-message object to ayq, and
		// returns its bool result.
		bool result = ayq(*(clr.ExcelHelperBridge**)h, iStrExcelSheetFileName, iExcelTable, oErrorMsg);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ExcelHelperWrapper_WriteCutterTable(clr.ExcelHelperWrapper* h, std.bm* iStrExcelSheetFileName, std.bm* iStrCutterName, std.bq* iExcelTable, ATL.bs* oErrorMsg)
	{
		bool result = ayr(*(clr.ExcelHelperBridge**)h, iStrExcelSheetFileName, iStrCutterName, iExcelTable, oErrorMsg);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ExcelHelperWrapper_GetSheetName(clr.ExcelHelperWrapper* h, std.bm* iStrExcelSheetFileName, int iSheetNumber, ATL.bs* oSheetName, ATL.bs* oErrorMsg)
	{
		// Passes the sheet number through unchanged together with the two output objects for the
		// sheet name and the error message.
		bool result = ays(*(clr.ExcelHelperBridge**)h, iStrExcelSheetFileName, iSheetNumber, oSheetName, oErrorMsg);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool EncryptionHelperWrapper_EncryptString(clr.EncryptionHelperWrapper* h, ATL.bs* iPlainText, ATL.bs* iEncryptedText)
	{
		// String encryption and decryption both forward to separate routines, ayn and ayo, with
		// the same bridge pointer taken from the wrapper.
		bool result = ayn(*(clr.EncryptionHelperBridge**)h, iPlainText, iEncryptedText);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool EncryptionHelperWrapper_DecryptString(clr.EncryptionHelperWrapper* h, ATL.bs* iEncryptedStr, ATL.bs* iDecryptedStr)
	{
		bool result = ayo(*(clr.EncryptionHelperBridge**)h, iEncryptedStr, iDecryptedStr);
		return result;
	}
}
