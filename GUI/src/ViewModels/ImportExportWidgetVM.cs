/*
 * Imports .dfmr result files into the active document's widgets. AutoImportExceution searches the
 * given folders recursively through DirSearch for a .dfmr file named after the active document.
 * One match is imported at once, several open the AutoImport dialog with the newest file first,
 * and none posts a status-bar warning. ImportData clears the input widgets through ClearWidgets
 * and closes most child windows. It then builds InputParameters from the input widget's view model
 * and hands the path to the widget manager with an IMPORT_RULEFILE hint. ImportPLMData follows the
 * same clear-and-collect order for the PLM rule file. The fields autoImportVM, m_ImportOk and
 * m_bIsPLMPart carry state between these calls and the dialog.
 */
using System;
using System.IO;
using System.Windows;
using System.Collections.Generic;
using System.Diagnostics;

using ManagedHelper;
using GuiFramework;
using GuiFramework.RefDefinitions;
using GUI.Interface;
using GUI.View;
using GUI.HelperClasses;
using GUI.Properties;

using System.Linq;




namespace GUI.ViewModels
{
    class ImportExportWidgetVM : BaseWidgetControlVM
    {
        /// <summary>
        /// IsPLMPart returns this value after sending IS_COMPONENT_PLM; within this class only the
        /// constructor assigns it.
        /// </summary>
        public bool m_bIsPLMPart;
        /// <summary>
        /// Set true once ImportData has dispatched the import, and false when the auto-import
        /// dialog is cancelled.
        /// </summary>
        public bool m_ImportOk;
        /// <summary>
        /// Shared with the AutoImport dialog: FilesData holds the candidate files and
        /// SelectedFileData is read back after the user confirms.
        /// </summary>
        public AutoImportVM autoImportVM;
        public ImportExportWidgetVM() : base()
        {
            m_bIsPLMPart = false;
            m_ImportOk = false;
            autoImportVM = new AutoImportVM();
            autoImportVM.FilesData = new List<FileInformation>();
        }
        public override void Cleanup()
        {
        }

        public override void OnUpdate(IHint hint, params Object[] hintData)
        {
            // When data-collection setup starts, this widget asks the widget manager for PLM
            // classification details.
            if (hint.GetHint() == HintType.DISPLAY_DATA_COLLECTION_SETUP_STARTED)
            {
                WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                if (widgetMgr == null)
                    return;

                widgetMgr.OnUpdate(new GUI.Interface.Hint(HintType.GET_PLM_CLASSIFICATION_DETAILS), new object[0]);
            }
        }

        public void AutoImportExceution(List<string> ProvidedPaths)
        {
            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetMgr == null)
                return;



            // Global info is reset before the search, even when no paths are supplied.
            widgetMgr.OnUpdate(new GUI.Interface.Hint(HintType.UI_RESET_GLOBAL_INFO), new object[0]);

            if ((ProvidedPaths != null) && (ProvidedPaths.Count != 0))
            {

                // Get Active Document name
                String documentName = GUI.GUIApp.GetGuiAppInstance().GetDocFileName(this.DocID);
                // Example: "bracket.v2.prt" is cut at its first dot to "bracket", so the search
                // name is "bracket.dfmr"; for CATIA assemblies the full name is kept, e.g.
                // "top.CATProduct.dfmr".
                String prtFileName = Path.GetFileName(documentName);
                if (CADTypes.CATIAASSEMBLY != GUIApp.GetGuiAppInstance().CurrentCadType)
                {
                    int dotPos = prtFileName.IndexOf(".");
                    if (dotPos >= 0)
                        prtFileName = prtFileName.Remove(dotPos);
                }
                String importDfmrFileName = prtFileName + ".dfmr";

                // generate file name to be searched
                int filesFound = 0;
                //collect every .dfmr file found under the provided folders
                List<FileInformation> listFiles = new List<FileInformation>();
                // Distinct drops identical folder strings only. A parent folder and its subfolder
                // still yield the same files twice; the path check below removes those repeats.
                foreach (string path in ProvidedPaths.Distinct())
                {
                    List<FileInformation> DataList = DirSearch(path);
                    if (DataList != null && DataList.Count > 0)
                        listFiles.AddRange(DataList.ToList());
                }
                List<FileInformation> FilesData = new List<FileInformation>();

                //pick the valid files
                foreach (FileInformation FileData in listFiles)
                {
                    if (FileData == null)
                        return;

                    // The name comparison ignores case by upper-casing both sides.
                    if (FileData.FileName.ToUpper() == importDfmrFileName.ToUpper())
                    {
                        // Keeps one entry per full file path, so filesFound always equals
                        // FilesData.Count.
                        FileInformation itmExists = FilesData.Where(itrFileInfo => itrFileInfo.FilePath == FileData.FilePath).FirstOrDefault();
                        if (itmExists == null)
                        {
                            filesFound++;
                            FilesData.Add(FileData);
                        }
                    }
                }

                // No matching file means a warning on the status bar and no import.
                if (FilesData == null || FilesData.Count == 0)
                {
                    StatusBarMessage message = new StatusBarMessage(Properties.Resources.MsgAutoImportWarning, StatusBarMessageType.Warning);
                    if (message != null)
                        widgetMgr.OnUpdate(new GUI.Interface.Hint(HintType.ADD_MESSAGE_STATUSBAR), new object[] { message });
                    return;
                }



                if (FilesData != null && FilesData.Count > 0)
                {
                    if (autoImportVM != null)
                        autoImportVM.FilesData = FilesData;

                }

                if (FilesData != null)
                {
                    // A single match is rebuilt from its directory and the expected name and
                    // imported without asking the user.
                    if (filesFound == 1)
                    {
                        //Get the directory path from the list and join it with the required file and proceed with the normal workflow
                        String importFile = FilesData[0].FileDirectory + "\\" + importDfmrFileName;
                        ImportData(importFile);
                    }
                    else// Multiple files found create a dialog box and proceed with user selection
                    {
                        // Two or more matches let the user choose in a dialog.
                        OpenAutoImportDialog();

                    }
                }
            }
            else
            {
                //display an informational alert
                {
                    StatusBarMessage message = new StatusBarMessage(Properties.Resources.MsgAutoImportWarning, StatusBarMessageType.Warning);
                    if (message != null)
                        widgetMgr.OnUpdate(new GUI.Interface.Hint(HintType.ADD_MESSAGE_STATUSBAR), new object[] { message });
                    return;
                }
            }
        }

      
        /// <summary>
        /// Sorts candidates newest first, preselects index 0 and shows the dialog modally; OK
        /// imports the selected file's path. Any exception is logged and swallowed, leaving
        /// m_ImportOk as it was.
        /// </summary>
        private void OpenAutoImportDialog()
        {
            try
            {
                if (autoImportVM.FilesData != null && autoImportVM.FilesData.Count > 0)
                {
                    autoImportVM.FilesData = autoImportVM.FilesData.OrderByDescending(d => d.FileDateTime).ToList();

                    AutoImport importDialog = new AutoImport(DocID, autoImportVM);
                   
                    WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                    if (widgetMgr != null)
                        ViewUtilities.ApplyThemeToChildWindow(importDialog, widgetMgr.AppMainWindow);
                    importDialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    // Index 0 is set after the sort, so the default choice is the most recently
                    // written file.
                    autoImportVM.SelectedIndex = 0;
                    bool? result = importDialog.ShowDialog();
                    if (result == true)
                    {
                        ImportData(autoImportVM.SelectedFileData.FilePath);
                    }
                    else
                        m_ImportOk = false;
                }
            }
            catch (Exception)
            {
                Log.WriteLog(LogCategory.Error, "Auto-Import widget population failed");
                return;
            }
        }


        /// <summary>
        /// Walks a folder tree depth first and collects .dfmr files, each with its name, directory
        /// and last write time. It returns null for a missing folder or when listing files is
        /// denied, and a null from a subfolder is skipped.
        /// </summary>
        private List<FileInformation> DirSearch(string sDir)
        {
            List<FileInformation> filesData = new List<FileInformation>();

            DirectoryInfo dir = new DirectoryInfo(sDir);
            if (dir == null)
                return null;
            if (!dir.Exists)
                return null;

            try
            {
                foreach (FileInfo f in dir.GetFiles())
                {
                    if(f == null)
                    {
                        continue;
                    }
                    // The extension test is exact and case-sensitive, so "part.DFMR" is not
                    // collected.
                    if(f.Extension != ".dfmr")
                    {
                        continue;
                    }
                    FileInformation fileData = new FileInformation(f.Name, f.DirectoryName, f.LastWriteTime);
                    filesData.Add(fileData);
                }
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }

            // A folder's own files come before those of its subfolders in the result.
            foreach (string d in Directory.GetDirectories(sDir))
            {
                List<FileInformation> TempList = DirSearch(d);
                if (TempList != null)
                    filesData.AddRange(TempList.ToList());
            }
            return filesData;

        }

        /// <summary>
        /// Resets the data model, then removes the first widget of each of five input widget types.
        /// If no rule configuration is selected afterwards, it asks the user for one. Nothing
        /// happens without a widget manager or data model.
        /// </summary>
        public void ClearWidgets()
        {
            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetMgr != null)
            {
                GuiDataModel guiDataMdl = GUIApp.GetGuiAppInstance().GetDataModel(this.DocID) as GuiDataModel;
                if (guiDataMdl == null)
                    return;
                guiDataMdl.Cleanup();

                IEnumerable<InputSelection> inputSelectionWidget = widgetMgr.GetWidgets(DocID, WidgetWorkflow.WorkflowInput).OfType<InputSelection>();
                if (inputSelectionWidget != null && inputSelectionWidget.Count() > 0)
                {
                    widgetMgr.RemoveWidget(inputSelectionWidget.ElementAt(0));
                }

                IEnumerable<InputAnalysisEntitySelection> inputAESelectionWidget = widgetMgr.GetWidgets(DocID, WidgetWorkflow.WorkflowInput).OfType<InputAnalysisEntitySelection>();
                if (inputAESelectionWidget != null && inputAESelectionWidget.Count() > 0)
                {
                    widgetMgr.RemoveWidget(inputAESelectionWidget.ElementAt(0));
                }

                IEnumerable<AssemblyComponentSelection> asmSelectionWidget = widgetMgr.GetWidgets(DocID, WidgetWorkflow.WorkflowInput).OfType<AssemblyComponentSelection>();
                if (asmSelectionWidget != null && asmSelectionWidget.Count() > 0)
                {
                    widgetMgr.RemoveWidget(asmSelectionWidget.ElementAt(0));
                }

                IEnumerable<EditMoldClassification> editMoldWidget = widgetMgr.GetWidgets(DocID, WidgetWorkflow.WorkflowInput).OfType<EditMoldClassification>();
                if (editMoldWidget != null && editMoldWidget.Count() > 0)
                {
                    widgetMgr.RemoveWidget(editMoldWidget.ElementAt(0));
                }



                IEnumerable<EditMachiningSetup> editMachiningSetup = widgetMgr.GetWidgets(DocID, WidgetWorkflow.WorkflowInput).OfType<EditMachiningSetup>();
                if (editMachiningSetup != null && editMachiningSetup.Count() > 0)
                {
                    widgetMgr.RemoveWidget(editMachiningSetup.ElementAt(0));
                }

                if (guiDataMdl.SelectedRuleConfig == null)
                {
                    Window parentWindow = widgetMgr != null ? widgetMgr.AppMainWindow : null;
                    MessageBoxResult result = GuiMessageBox.Show(parentWindow, @"Please provide rule file in input widget", Resources.MainWindowTitle, MessageBoxButton.OK);
                }

                

            }
        }



        // Import Rule file..
        public void ImportData(String importFilePath, DFXServerResponseData iServerData = null)
        {
            // An empty path or any extension other than exactly ".dfmr" returns silently, leaving
            // m_ImportOk unchanged.
            if (importFilePath.Length == 0 || (Path.GetExtension(importFilePath).CompareTo(".dfmr") != 0))
            {
                return;
            }

            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            GuiDataModel guiDataMdl = GUIApp.GetGuiAppInstance().GetDataModel(this.DocID) as GuiDataModel;

            // Without a widget manager, data model and main window nothing is imported.
            if ((widgetMgr != null) && (guiDataMdl != null) && widgetMgr.AppMainWindow != null)
            {
                // Widgets are cleared before the import flags are set, so the cleanup runs against
                // the previous state.
                ClearWidgets();

                guiDataMdl.IsImportInProgress = true;
                guiDataMdl.m_bImportedWithErrors = false;

                if (widgetMgr.AppMainWindow.ChildWindowsCollection.Count > 0)
                {
                    // Iterates a snapshot that skips progress-bar windows; every other child
                    // window is closed except a BaseWidgetWindow titled as the server dashboard.
                    List<Window> childList = widgetMgr.AppMainWindow.ChildWindowsCollection.Where(x => !(x is ProgressBarWnd)).ToList();
                    if ((childList != null) && (childList.Count > 0))
                    {
                        for (int i = 0; i < childList.Count; i++)
                        {
                            BaseWidgetWindow childWindow = childList[i] as BaseWidgetWindow;
                            if (childWindow != null)
                            {
                                if (childWindow.Title == Resources.TitleServerDashboard)
                                {
                                    continue;
                                }
                                childList[i].Close();
                            }
                            else
                                childList[i].Close();
                        }
                    }
                }

                GUI.InputParameters inputParams = new InputParameters();
                // Parameters start from the current input widget selections; server data, if
                // given, then marks the import as coming from the server and fills in its request
                // details.
                SetInputParameter(ref inputParams);
                if (iServerData != null)
                {
                    inputParams.ServerResponseData.IsResultsImportedFromServer = true;
                    inputParams.ServerResponseData.ServerRuleFileName = iServerData.RuleConfigFilePath;
                    inputParams.ServerResponseData.ProcessName = iServerData.InputProcess;
                    inputParams.ServerResponseData.ImportedPartName = iServerData.ModelName;
                    inputParams.ServerResponseData.RequestID = iServerData.RequestID;
                    inputParams.ServerResponseData.ModelPLMRevision = iServerData.ModelPLMRevision;

                }

                // The path and parameters go to the IMPORT_RULEFILE handler, and m_ImportOk is set
                // true whatever that call returns.
                inputParams = widgetMgr.OnUpdate(new GUI.Interface.Hint(HintType.IMPORT_RULEFILE), new object[] { importFilePath, inputParams }) as InputParameters;
                m_ImportOk = true;
            }

        }

        public bool IsPLMPart()
        {
            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetMgr != null)
            {
                widgetMgr.OnUpdate(new GUI.Interface.Hint(HintType.IS_COMPONENT_PLM), new object[] { });
            }
            return (m_bIsPLMPart);
        }

        /// <summary>
        /// Copies process name (only when a process is selected), rule configuration, material and
        /// material grade from the first InputWidget's view model; without that widget the
        /// parameters stay as passed.
        /// </summary>
        public void SetInputParameter(ref GUI.InputParameters inputParams)
        {
            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetMgr != null)
            {
                InputWidget inputWidget = widgetMgr.GetWidgets(DocID, WidgetWorkflow.WorkflowInput).OfType<InputWidget>().FirstOrDefault();
                if (inputWidget != null)
                {
                    InputWidgetVM inputWidgetVM = inputWidget.DataContext as InputWidgetVM;
                    if (inputWidgetVM != null)
                    {
                        //Process for DFX execution
                        if (inputWidgetVM.SelectedProcess != null)
                            inputParams.Process = inputWidgetVM.SelectedProcess.ProcessName;
                        inputParams.RuleFile = inputWidgetVM.SelectedRuleConfig;
                        inputParams.Material = inputWidgetVM.SelectedMaterial;
                        inputParams.MaterialGrade = inputWidgetVM.SelectedMaterialGrade;
                    }
                }
            }
        }

        /// <summary>
        /// Clears widgets and sets the import flags as ImportData does, then sends
        /// IMPORT_PLM_RULEFILE. It returns true only when the handler's reply, as a string, is
        /// non-empty, and false without a widget manager or data model.
        /// </summary>
        public bool ImportPLMData()
        {
            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetMgr != null)
            {
                GuiDataModel guiDataMdl = GUIApp.GetGuiAppInstance().GetDataModel(this.DocID) as GuiDataModel;
                if (guiDataMdl == null)
                    return false;

                ClearWidgets();

                guiDataMdl.IsImportInProgress = true;
                guiDataMdl.m_bImportedWithErrors = false;

                InputWidget inputWidget = widgetMgr.GetWidgets(DocID, WidgetWorkflow.WorkflowInput).OfType<InputWidget>().FirstOrDefault();
                GUI.InputParameters inputParams = new InputParameters();
                SetInputParameter(ref inputParams);

                String strPlmRuleFile = widgetMgr.OnUpdate(new GUI.Interface.Hint(HintType.IMPORT_PLM_RULEFILE), new object[] { inputParams }).ToString();
                return (!String.IsNullOrEmpty(strPlmRuleFile));
            }
            return false;
        }
    }
}
