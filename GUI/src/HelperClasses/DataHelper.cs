/*
 * Static predicates decide, for a given document, which processes and features the GUI offers.
 * Most of them fetch the document's DocumentDataManager or GuiDataModel from the GUIApp singleton.
 * They then test the selected process string against Resources entries, the current CAD type and
 * the document type. The single-process checks compare with ==, so they are exact and
 * case-sensitive, while the multi-process check ignores case and surrounding spaces. The class
 * keeps no state of its own, so the methods need no call order.
 */
using GUI.ViewModels;
using GuiFramework;
using GuiFramework.RefDefinitions;
using System.Collections.Generic;
using GUI.Properties;

namespace GUI.HelperClasses
{
    /// <summary>
    /// Data model related helper methods
    /// </summary>
    public static class DataHelper
    {
        /// <summary>
        /// check user input is allowed or not based on profiling workflow enabled or not
        /// </summary>
        public static bool IsUserInputAllowed(nuint inDocID)
        {
            // Starts as true so that a document without a GuiDataModel does not block input.
            bool isUserInputAllowed = true;

            GuiDataModel guiDataModel = GUIApp.GetGuiAppInstance().GetDataModel(inDocID) as GuiDataModel;
            if (guiDataModel != null)
            {
                // Input is refused only when the profile workflow is enabled and the model cannot
                // execute profiles and inputs; for example, enabled=true and canExecute=false
                // gives false.
                isUserInputAllowed = (!guiDataModel.IsProfileWorkflowEnabled() || guiDataModel.CanExecuteProfilesAndInputWorkflows());
            }

            return isUserInputAllowed;
        }
        /// <summary>
        /// Check whether multi process profile is supported or not
        /// </summary>
        /// <param name="inProfile"></param>
        /// <param name="inListProcessInput"></param>
        /// <returns></returns>
        public static bool IsMultiProcessCombinationSupported(ref ProfileInputs inProfile, string[] inListProcessInput)
        {
            // Exactly two process names are required; a null array, any other count or a null
            // profile returns false and leaves the profile unchanged.
            if (inListProcessInput == null || inListProcessInput.Length != 2 || inProfile == null)
                return false;

            // Both orders of the pair are listed so that the inputs match in either order.
            List<string> listProcess = new()
            {
                "Assembly,Tubing",
                "Tubing,Assembly"
            };
            // Each name is trimmed before joining; for example, [" tubing", "Assembly "] becomes
            // "tubing,Assembly", which the case-insensitive search below matches to
            // "Tubing,Assembly".
            string strProcessInput = $"{inListProcessInput[0].Trim()},{inListProcessInput[1].Trim()}"; ;

            // FindIndex gives -1 when no entry matches, which makes isSupported false.
            int iFoundIndex = listProcess.FindIndex(x => x.Equals(strProcessInput, System.StringComparison.OrdinalIgnoreCase));
            bool isSupported = iFoundIndex >= 0;
            if (isSupported)
            {
                // The profile receives the list's spelling, not the caller's, so "tubing,assembly"
                // is stored as "Tubing,Assembly".
                inProfile.Process = listProcess[iFoundIndex];
                inProfile.IsMultiProcessProfile = true;
            }
            return isSupported;
        }
        /// <summary>
        /// Is Casting/Forming process
        /// </summary>
        /// <param name="SelectedProcess"></param>
        /// <returns></returns>
        public static bool IsCastingProcessSelected(string SelectedProcess)
        {
            // A null process gives false; otherwise the name must equal one of these six resource
            // strings exactly.
            if (SelectedProcess != null && (SelectedProcess == Resources.InjectionMolding || SelectedProcess == Resources.DieCasting
                || SelectedProcess == Resources.Casting || SelectedProcess == Resources.SandCasting
                || SelectedProcess == Resources.VacuumInfusion || SelectedProcess== Resources.Thermoforming))
                return true;

            return false;
        }
        /// <summary>
        /// is Tooling cost supported Process
        /// </summary>
        /// <param name="SelectedProcess"></param>
        /// <returns></returns>
        public static bool IsToolingCostSupportedProcess(string SelectedProcess)
        {
            // Uses the same six processes as IsCastingProcessSelected, but the result is always
            // false when the current CAD type is AutoCAD.
            if (SelectedProcess != null && (GUIApp.GetGuiAppInstance().CurrentCadType != CADTypes.CADTYPES_AUTOCAD) && (SelectedProcess == Resources.InjectionMolding || SelectedProcess == Resources.DieCasting
                || SelectedProcess == Resources.Casting || SelectedProcess == Resources.SandCasting
                || SelectedProcess == Resources.VacuumInfusion || SelectedProcess== Resources.Thermoforming))
                return true;

            return false;
        }
        /// <summary>
        /// Is Potential cost saving is supported for specific process
        /// </summary>
        /// <param name="SelectedProcess"></param>
        /// <returns></returns>
        public static bool IsPotentialCostSavingSupportedProcess(string SelectedProcess, nuint inDocID)
        {
            // Both the document and its data model must be found, or the check below returns
            // false.
            DocumentDataManager documentData = GUIApp.GetGuiAppInstance().GetDocument(inDocID);
            GuiDataModel objGuiDataModel = GUIApp.GetGuiAppInstance().GetDataModel(inDocID) as GuiDataModel;
            // An active profile run, results taken from a profile run, or AutoCAD turns off cost
            // saving before the process is even looked at.
            if (documentData == null || objGuiDataModel == null || objGuiDataModel.IsProfileRunInProgress || objGuiDataModel.IsResultObtainedFrmProfileRun || (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.CADTYPES_AUTOCAD))
                return false;
            else if (DfmDocType_e.DFM_DOC_TYPE_ASM == documentData.DocType && SelectedProcess != null && (Resources.SheetMetal == SelectedProcess || Resources.PrismaticMill == SelectedProcess))
                return false;
            else if (DfmDocType_e.DFM_DOC_TYPE_PRT == documentData.DocType && documentData.IsMultibodyPartFile && SelectedProcess != null && Resources.SheetMetal == SelectedProcess)
                return false;
            else if (SelectedProcess != null && (SelectedProcess == Resources.PrismaticMill || SelectedProcess == Resources.SheetMetal))
                return true;

            return false;
        }
        /// <summary>
        /// is Edit operations view is supported
        /// </summary>
        /// <param name="SelectedProcess"> Process</param>
        /// <param name="inDocID"> Document id</param>
        /// <returns></returns>
        public static bool CanEditOperationView(string SelectedProcess, nuint inDocID)
        {
            // A missing document or AutoCAD rules out editing operations for every process.
            DocumentDataManager DocumentData = GUIApp.GetGuiAppInstance().GetDocument(inDocID);
            if ((DocumentData == null) || (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.CADTYPES_AUTOCAD))
                return false;
            else if (DfmDocType_e.DFM_DOC_TYPE_ASM == DocumentData.DocType && SelectedProcess != null && Resources.SheetMetal == SelectedProcess)
                return false;
            else if (SelectedProcess != null && (SelectedProcess == Resources.DieCasting || SelectedProcess == Resources.SandCasting
                || SelectedProcess == Resources.InjectionMolding || SelectedProcess == Resources.SheetMetal
                || SelectedProcess == Resources.PrismaticMill || SelectedProcess == Resources.Turn))
                return true;
            return false;
        }
        /// <summary>
        /// Process support for entity
        /// </summary>
        /// <param name="SelectedProcess"></param>
        /// <param name="inDocID"></param>
        /// <returns></returns>
        public static bool DoesProcessSupportEntitySelection(string SelectedProcess, nuint inDocID)
        {
            // This check does not look at the CAD type, except for the SolidWorks case below.
            DocumentDataManager DocumentData = GUIApp.GetGuiAppInstance().GetDocument(inDocID);
            if (DocumentData == null)
                return false;
            // Drawing documents never support entity selection.
            if (DocumentData.DocType == DfmDocType_e.DFM_DOC_TYPE_DWG)
                return false;
            else if (DfmDocType_e.DFM_DOC_TYPE_ASM == DocumentData.DocType && SelectedProcess != null && (Resources.SheetMetal == SelectedProcess || Resources.AdditiveManufacturing == SelectedProcess))
            {
                // Sheet metal or additive manufacturing on an assembly is allowed only under
                // SolidWorks; this branch runs before the general list, so these assemblies never
                // fall through to it.
                if (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.CADTYPES_SOLIDWORKS)
                    return true;
                return false;
            }
            else if (SelectedProcess != null && (SelectedProcess == Resources.InjectionMolding || SelectedProcess == Resources.Casting || SelectedProcess == Resources.SandCasting
                || SelectedProcess == Resources.DieCasting || SelectedProcess == Resources.Turn
                || SelectedProcess == Resources.AdditiveManufacturing || SelectedProcess == Resources.SheetMetal
                || SelectedProcess == Resources.VacuumInfusion || SelectedProcess == Resources.Thermoforming || SelectedProcess == Resources.Forging))
                return true;

            return false;
        }
        /// <summary>
        /// Is process Support Edit Mold
        /// </summary>
        /// <param name="SelectedProcess"></param>
        /// <param name="inDocID"></param>
        /// <returns></returns>
        public static bool DoesProcessSupportEditMold(string SelectedProcess, nuint inDocID)
        {
            DocumentDataManager DocumentData = GUIApp.GetGuiAppInstance().GetDocument(inDocID);
            if (DocumentData == null)
                return false;
            // Drawing documents never support mold editing, whatever the process.
            if (DocumentData.DocType == DfmDocType_e.DFM_DOC_TYPE_DWG)
                return false;
            else if (SelectedProcess != null && (SelectedProcess == Resources.InjectionMolding || SelectedProcess == Resources.Casting || SelectedProcess == Resources.SandCasting
                || SelectedProcess == Resources.DieCasting || SelectedProcess == Resources.VacuumInfusion || SelectedProcess == Resources.Thermoforming))
                return true;

            return false;
        }
        /// <summary>
        /// Is Cost Module Process
        /// </summary>
        /// <param name="SelectedProcess"></param>
        /// <param name="inDocID"></param>
        /// <returns></returns>
        public static bool IsCostModuleSupportedProcess(string SelectedProcess, nuint inDocID)
        {
            DocumentDataManager DocumentData = GUIApp.GetGuiAppInstance().GetDocument(inDocID);
            // AutoCAD, NX and InDesign rule out the cost module before the document type is
            // checked.
            if (DocumentData == null || (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.CADTYPES_AUTOCAD)
                || GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.CADTYPES_NX || GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.CADTYPES_INDESIGN)
                return false;
            // Drawing documents are excluded next; the assembly and multibody rules below mirror
            // IsPotentialCostSavingSupportedProcess.
            if (DocumentData.DocType == DfmDocType_e.DFM_DOC_TYPE_DWG)
                return false;
            else if (DfmDocType_e.DFM_DOC_TYPE_ASM == DocumentData.DocType && SelectedProcess != null && (Resources.SheetMetal == SelectedProcess || Resources.PrismaticMill == SelectedProcess))
                return false;
            else if (DfmDocType_e.DFM_DOC_TYPE_PRT == DocumentData.DocType && DocumentData.IsMultibodyPartFile && SelectedProcess != null && Resources.SheetMetal == SelectedProcess)
                return false;
            else if (SelectedProcess != null && (SelectedProcess == Resources.InjectionMolding || SelectedProcess == Resources.Turn || SelectedProcess == Resources.DieCasting
                || SelectedProcess == Resources.SheetMetal || SelectedProcess == Resources.PrismaticMill || SelectedProcess == Resources.SandCasting))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Get Currency
        /// </summary>
        /// <param name="inDocID"></param>
        /// <returns></returns>
        public static string GetCurrencyText(nuint inDocID)
        {
            // "$" is returned only when no data model is found for the document.
            string strCurrency = "$";
            // Settings are refreshed first, so the currency is read after the update.
            GUIApp.GetGuiAppInstance().UpdateSettings(inDocID);
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(inDocID) as GuiDataModel;
            if (dataModel == null) return strCurrency;
            strCurrency = dataModel.GetSelectedCurrency();
            return strCurrency;
        }
    }
}
