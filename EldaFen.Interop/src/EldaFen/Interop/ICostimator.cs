/*
 * Declares the COM-visible contract that outside callers use to drive part, operation and detail
 * editing, material and database lookups, dialogs and version queries. The interface has a fixed
 * GUID and is marked dual, so a client can bind early through the vtable or late through
 * IDispatch, using the numeric dispatch identifier on every member. Parts are addressed by part
 * number and alternate key, often with a version and state, while operations and details inside a
 * part are addressed by integer numbers. Results come back as return values or through out
 * parameters.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Resources;
using System.Runtime.InteropServices;

namespace EldaFen.Interop
{
	/// <summary>
	/// Registered COM clients record this GUID as the interface identity, so changing it breaks
	/// them. Under a dual interface, vtable slots follow declaration order, so reordering or
	/// inserting members also breaks existing early-bound callers.
	/// </summary>
	[Guid("B3EDC1A7-91CE-4C00-AA10-0BEC499FB39A"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ICostimator
	{
		/// <summary>
		/// A late-bound caller resolves a member name to its DispId. For example, a script calling
		/// PartSave invokes dispatch id 4. The numbering skips some values, and each number must
		/// stay unique and unchanged for its member.
		/// </summary>
		[DispId(1)]
		bool PartNew(string xmlFileImport);

		[DispId(2)]
		bool PartOpen(string setPartNumber, string setAlternateKey, int setVersion);

		[DispId(3)]
		bool PartOpenDialog();

		[DispId(4)]
		bool PartSave();

		[DispId(5)]
		bool PartClose();

		[DispId(6)]
		bool PartDelete(string setPartNumber, string setAlternateKey);

		[DispId(7)]
		bool PartPrint();

		/// <summary>
		/// Returns an int, unlike the bool-returning delete and edit calls that take the same
		/// operation numbering.
		/// </summary>
		[DispId(8)]
		int PartOperationAdd(int setOperationNumber);

		[DispId(9)]
		bool PartOperationDelete(int setOperationNumber);

		/// <summary>
		/// Details are addressed by the pair of operation number and detail number, and every
		/// detail member below keeps that order.
		/// </summary>
		[DispId(10)]
		int PartDetailAdd(int setOperationNumber, int setDetailNumber);

		[DispId(11)]
		bool PartDetailDelete(int setOperationNumber, int setDetailNumber);

		[DispId(12)]
		bool PartDetailEdit(int setOperationNumber, int setDetailNumber);

		/// <summary>
		/// By default, string arrays cross the COM boundary as SAFEARRAYs, so scripting clients
		/// receive ordinary arrays of strings.
		/// </summary>
		[DispId(13)]
		string[] GetPlantList();

		[DispId(14)]
		string[] GetPartTypeList();

		[DispId(15)]
		string[] GetTemplateList(string setPartType);

		[DispId(16)]
		string[] GetMaterialFamilyList();

		[DispId(17)]
		string[] GetMaterialNumberList(string setFamily);

		[DispId(18)]
		string[] GetMaterialShapes();

		[DispId(20)]
		string GetXmlResponseFile();

		[DispId(21)]
		bool SetXmlResponseFile(string setXmlResponseFile);

		[DispId(22)]
		string GetPartNumber();

		[DispId(23)]
		string GetErrorMessage();

		[DispId(25)]
		bool TemplateEditor();

		[DispId(27)]
		void SetProductName(string setProductName);

		[DispId(28)]
		void SetCompanyName(string setProductName);

		[DispId(29)]
		void ExportXml(bool setCalculatePart);

		[DispId(30)]
		void SetDatabaseName(string setDatabaseName);

		[DispId(31)]
		bool PartOperationMove(int setOperationFrom, int setOperationTo);

		[DispId(32)]
		bool PartOperationCopy(int setOperationFrom, int setOperationTo);

		/// <summary>
		/// Source and target are each given as an operation number followed by a detail number: the
		/// first pair is where the detail comes from, the second where it goes.
		/// </summary>
		[DispId(33)]
		bool PartDetailMove(int setOperationFrom, int setDetailFrom, int setOperationTo, int setDetailTo);

		[DispId(34)]
		bool PartDetailCopy(int setOperationFrom, int setDetailFrom, int setOperationTo, int setDetailTo);

		[DispId(35)]
		bool PartQuantityChange(string setPlant, double setQuantity);

		[DispId(38)]
		bool Create3DfxAssembly(string xmlFileImport, string setUserName, string setPartNumber, string setAlternateKey);

		[DispId(39)]
		bool CreatePart(string xmlFileImport);

		[DispId(40)]
		bool CreatePart3Dfx(string xmlFileImport, string setUserName, string setPartNumber, string setAlternateKey);

		[DispId(41)]
		bool FeatureExtraction(string xmlFileImport, string setUserName, string setPartNumber, string setAlternateKey, int setOperationNumber);

		[DispId(42)]
		bool PartWorkCenterChange(int setOperationNumber);

		[DispId(43)]
		double GetMaterialPricePerLb(string setItemNumber, string setVendorNumber, string setPlantName, double setStockWeight);

		[DispId(44)]
		double GetMaterialDensity(string setItemNumber);

		[DispId(45)]
		string GetVersion();

		[DispId(46)]
		string GetVersionDatabase();

		[DispId(47)]
		string GetVersionLibrary();

		/// <summary>
		/// A late-bound caller passes all twenty-two arguments positionally. The five out
		/// parameters are written back to COM callers as by-reference arguments, and the
		/// short-typed flags travel as 16-bit integers.
		/// </summary>
		[DispId(48)]
		bool PartOpenForm(string userName, string title, short setDataType, bool setShowDataType, bool showQuickSelect, bool multiSelect, bool showViewType, bool showSearchType, bool hideTreeCustomer, bool showButtonAdd, bool showButtonCopy, bool showButtonRename, bool showButtonDelete, bool showButtonPrint, bool showDatabasePurchased, string hidePartNumber, string hideAltKey, out short outDataType, out bool outQuickSelectState, out short outClickedButton, out string[] outPartNumber, out string[] outAlternateKey);

		[DispId(49)]
		bool PartDetailCostModel(bool setIsNew, string setPartNumber, string setAlternateKey, int setOperationNumber, int setDetailNumber, string setItemName);

		[DispId(50)]
		bool DatabaseCostModel(string setItemName, out string setNewItemName);

		[DispId(51)]
		double QuickCalculate(string setFormula);

		[DispId(52)]
		bool Database2File(int setTableCode, string setItemName, int setState);

		[DispId(53)]
		bool IsMaterialPresent(string setItemName);

		[DispId(54)]
		bool GetMaterialData(out string[] setTokens, out string[] setValues);

		/// <summary>
		/// The numeric result comes only through setValue, while the bool return is separate from
		/// it.
		/// </summary>
		[DispId(55)]
		bool PartDetailCostModelCalculate(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setRoute, int setOperationNumber, int setDetailNumber, string setItemName, out double setValue);

		[DispId(56)]
		bool SelectReport(int setDatabaseCode, string setSelectedItem1, string setSelectedItem2, out string outReportName, out int outReportType, out int outExportType, out string outExportScriptName);

		[DispId(57)]
		bool SetDatabaseConnection(string setServerName, string setDatabaseName, string setUserName, string setUserPassword, int setAuthenticationMode, int setConnectTimeout);

		[DispId(58)]
		bool DatabaseConnect();

		[DispId(59)]
		bool DatabaseUpdate(bool setIsSilent);

		/// <summary>
		/// Returns nothing directly. A caller reads both results from the two out arguments.
		/// </summary>
		[DispId(60)]
		void GetMaterialIndex(string setPartNumber, string setAlternateKey, int setVersion, int setState, int setOperationNumber, out int outMaterialIndex, out string outSpeedFeed);

		/// <summary>
		/// The two out arrays are filled by the same call, so a caller receives the process ids and
		/// model file names together.
		/// </summary>
		[DispId(61)]
		void GetProcessId(string setProcessName, out int[] outProcessIdList, out string[] outModelFileNameList);

		[DispId(66)]
		void AssemblyDelete(string setPartNumber, string setAlternateKey, int setVersion, int setState);

		[DispId(67)]
		string[] GetAssemblyList(string setPartNumber, string setAlternateKey, int setVersion, int setState);

		[DispId(68)]
		void GetAssemblyComponents(string xmlResponseFile, out string[] setComponents);

		/// <summary>
		/// Takes a shorter set of the options PartOpenForm takes and returns the same kinds of out
		/// values, except that it has no quick-select state.
		/// </summary>
		[DispId(69)]
		bool RecentFileList(string setUserName, string setTitle, short setDataType, bool setShowDataType, bool setMultiSelect, bool setHideTreeCustomer, bool setShowButtonAdd, out short outDataType, out short outClickedButton, out string[] outPartNumber, out string[] outAlternateKey);

		[DispId(70)]
		void AboutBoxStatistics();

		[DispId(71)]
		void AboutBoxSystemInfo();
	}
}
