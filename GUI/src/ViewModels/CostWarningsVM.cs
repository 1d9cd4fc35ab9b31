/*
 * Shows one warning or info message with an icon for the cost widget, through two properties that
 * raise change notifications for the bound view. OnUpdate handles three hint types. For
 * cost-module info it first picks a message from the document kind and the module type. It then
 * resets the icon and lets the execution status, the application-wide cost-module initialisation
 * status and the license flag overwrite that message in turn, so the last assignment wins.
 * InitializeCostWarning and ShowWarningMsg let other code set the same pair directly, and ShowHelp
 * picks a help action from the widget's workflow.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ManagedHelper;
using GuiFramework;
using GUI.View;
using GUI.Interface;
using GUI.Properties;
using GUI.HelperClasses;
using GuiFramework.RefDefinitions;

namespace GUI.ViewModels
{
    class CostWarningsVM : BaseWidgetControlVM
    {
        #region VARIABLES

        private string warningMessage;
        /// <summary>
        /// Every assignment raises a change notification, so OnUpdate may notify several times for
        /// one hint; the view only keeps the last value.
        /// </summary>
        public string WarningMessage
        {
            get
            {
                return warningMessage;
            }
            set
            {
                warningMessage = value;
                NotifyPropertyChanged("WarningMessage");
            }
        }

        private string imagePath;
        public string ImagePath
        {
            get
            {
                return imagePath;
            }
            set
            {
                imagePath = value;
                NotifyPropertyChanged("ImagePath");
            }
        }
        #endregion

        #region PUBLIC METHODS
        public CostWarningsVM()
            : base()
        {
            warningMessage = "";
            // Image paths are relative and switch between warning, Error and info icons.
            imagePath = "../Images/warning.png";
        }
        public override void Cleanup()
        {
        }

        public override void OnUpdate(IHint hint, params Object[] hintData)
        {
            if (hint.GetHint() == GuiFramework.RefDefinitions.HintType.DISPLAY_COST_MODULE_INFO)
            {
                // hintData[1] is read as an object array holding [0] a bool for file loaded, [1] a
                // bool for license valid, [2] the module type string and [3] a
                // DFXExecutionStatus_e; shorter arrays limit which checks below run.
                object[] info = hintData[1] as object[];
                DocumentDataManager document = GUIApp.GetGuiAppInstance().GetDocument(DocID);
                bool isDrawingFile = document.IsDrawingFile();

                // A drawing file gets its own message and skips the module-type checks, though the
                // status checks further down can still replace it.
                if (isDrawingFile)
                    WarningMessage = String.Format(Resources.txtCostNotSupportedForDrawingFile);
                else if (info != null && info.Count() >= 3)
                {
                    string moduleType = (string)info[2];
                    if (!String.IsNullOrEmpty(moduleType))
                    {
                        WarningMessage = String.Format(Resources.txtCostNotSupportedForModule, moduleType);
                        // For sheet metal, an assembly gets the in-assembly message and a
                        // multibody part gets the multibody message; any other document keeps the
                        // generic module message set just above.
                        if (moduleType == Resources.SheetMetal)
                        {

                            if (document.DocType == DfmDocType_e.DFM_ASSEMBLY_DOCUMENT_TYPE)
                                WarningMessage = String.Format(Resources.txtCostNotSupportedForModuleInAsm, moduleType);
                            else if ((document.DocType == DfmDocType_e.DFM_PART_DOCUMENT_TYPE) && (document.IsMultibodyPartFile == true))
                                WarningMessage = Resources.CostNotSupportedForMultibody;
                        }
                        else if (moduleType == Resources.PrismaticMill)
                        {
                            // Prismatic mill only changes the message for assemblies; parts keep
                            // the generic module message.
                            if (document.DocType == DfmDocType_e.DFM_ASSEMBLY_DOCUMENT_TYPE)
                                WarningMessage = String.Format(Resources.txtCostNotSupportedForModuleInAsm, moduleType);
                        }

                    }
                }

                // The icon goes back to the warning image before the status checks, so an error or
                // info icon from an earlier hint does not persist.
                ImagePath = "../Images/warning.png";
                if (hintData != null && hintData.Count() >= 2 && info != null && info.Count() >= 1)
                {
                    bool bfileloaded = true;
                    bool blicensevalid = true;
                    DFXExecutionStatus_e statusid = DFXExecutionStatus_e.COST_EXECUTION_COMPLETED;
                    bfileloaded = (bool)info[0];
                    if (bfileloaded)
                    {
                        // With only three entries the status and license are never read, and the
                        // module-type message stands.
                        if (info != null && info.Count() >= 4)
                        {
                            blicensevalid = (bool)info[1];
                            statusid = (DFXExecutionStatus_e)info[3];
                            if (statusid == DFXExecutionStatus_e.COST_MTI_COSTEXTRACTION_FAILED)
                            {
                                WarningMessage = Resources.txtCostExtractionfailed;
                                ImagePath = "../Images/Error.png";
                            }
                            else if (statusid == DFXExecutionStatus_e.COST_REQUESTFILE_NOT_EXIST)
                            {
                                WarningMessage = Resources.txtCostRequestFileNotExist;
                                ImagePath = "../Images/Error.png";
                            }
                            else if (statusid == DFXExecutionStatus_e.COST_RESPONSEFILE_NOT_EXIST)
                            {
                                WarningMessage = Resources.txtCostResponseFileNotExist;
                                ImagePath = "../Images/Error.png";
                            }
                            else if (statusid == DFXExecutionStatus_e.COST_FILENAME_LIMIT_EXCEEDED)
                            {
                                WarningMessage = Resources.txtCostFileNameExceeded;
                                ImagePath = "../Images/Error.png";
                            }
                            else if (statusid == DFXExecutionStatus_e.COST_IMPORT_FAILED && GUIApp.GetGuiAppInstance().GetCostModuleInitialiseStatus() == CostModuleInitialiseStatus.COST_INITIALISE_SUCCESS)
                            {
                                WarningMessage = Resources.txtCostImportDataNotAvailable;
                                ImagePath = "../Images/Error.png";
                            }
                            else
                                InitializeCostWarning(GUIApp.GetGuiAppInstance().GetCostModuleInitialiseStatus());
                            // The license check runs last, so a lost license replaces any status
                            // message set above.
                            if (!blicensevalid)
                            {
                                WarningMessage = Resources.txtCostLicenseLost;
                                ImagePath = "../Images/info.png";
                            }
                        }
                    }
                }
            }
            else if (hint.GetHint() == HintType.DISPLAY_POTENTIAL_COST_SAVING_MSG)
            {
                WarningMessage = Resources.txtPotentialCostSavingInfo;
                ImagePath = "../Images/info.png";
            }
            else if (hint.GetHint() == GuiFramework.RefDefinitions.HintType.DISPLAY_PROFILE_STATUS)
            {
                GuiDataModel guiDataMdl = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                // The message appears only when the results came from a profile run and the cost
                // module can execute; otherwise the current message is left unchanged.
                if (guiDataMdl != null && guiDataMdl.IsResultObtainedFrmProfileRun && GUIApp.GetGuiAppInstance().CanCostModuleExecute())
                {
                    WarningMessage = Resources.MsgCostModuleNotSupportedInProfileRun;
                    ImagePath = "../Images/warning.png";
                }
            }
        }


        /// <summary>
        /// Maps an initialisation status to a message and icon; success, or any value not listed,
        /// leaves both unchanged.
        /// </summary>
        public void InitializeCostWarning(CostModuleInitialiseStatus ieCostModuleStatus)
        {
            switch (ieCostModuleStatus)
            {
                case CostModuleInitialiseStatus.COST_INITIALISE_GENERIC_ERROR:
                    WarningMessage = Resources.txtCostExecutionFailed;
                    ImagePath = "../Images/Error.png";
                    break;
                case CostModuleInitialiseStatus.COST_MODULE_LICENSE_NOT_AVAILABLE:
                    WarningMessage = Resources.txtCostLicenseLost;
                    ImagePath = "../Images/info.png";
                    break;
                case CostModuleInitialiseStatus.COST_DB_CONNECTION_FAILED:
                    WarningMessage = Resources.txtCostDBConnectionFailed;
                    ImagePath = "../Images/Error.png";
                    break;
                case CostModuleInitialiseStatus.COST_DB_NOT_CONFIGURED:
                    WarningMessage = Resources.txtCostDBNotConfigured;
                    ImagePath = "../Images/info.png";
                    break;
                case CostModuleInitialiseStatus.COST_DB_VERSION_ERROR:
                    WarningMessage = Resources.txtCostDBVersionMismatch;
                    ImagePath = "../Images/info.png";
                    break;
                case CostModuleInitialiseStatus.COST_INITIALISE_SUCCESS:
                    break;
            }
        }

        /// <summary>
        /// Sets message and icon together for callers outside the hint flow.
        /// </summary>
        public void ShowWarningMsg(string inStrMsg, string inStrMsgImage)
        {
            WarningMessage = inStrMsg;
            ImagePath = inStrMsgImage;
        }

        #endregion

        /// <summary>
        /// The two workflow checks are independent. Cost modeling opens help topic "1060", through
        /// the CHM route for CATIA assemblies. Profile results shows a message box owned by the
        /// main window.
        /// </summary>
        public override void ShowHelp()
        {
            if (WidgetWorkflow.WorkflowCostModeling == Workflow)
            {
                if (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.CATIAASSEMBLY)
                {
                    ViewUtilities.OpenChmWithTopic("1060");
                }
                else
                {
                    ViewUtilities.ShowHelp("1060");
                }
            }
            if (WidgetWorkflow.WorkflowProfileResults == Workflow)
            {
                WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                if (widgetMgr != null)
                {
                    Window parentWindow = widgetMgr != null ? widgetMgr.AppMainWindow : null;
                    GuiMessageBox.Show(parentWindow, Resources.MsgProfileHelp, Resources.MainWindowTitle, MessageBoxButton.OK);
                }
            }
        }
    }
}
