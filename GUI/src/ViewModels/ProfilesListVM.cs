using GUI.HelperClasses;
using GUI.Interface;
using GUI.Properties;
using GUI.View;
using GuiFramework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using HintType = GuiFramework.RefDefinitions.HintType;

namespace GUI.ViewModels
{
    /// <summary>
    /// View model to handle all ProfilesListControl interactions happening through Profiles monitoring widget.
    /// </summary>
    class ProfilesListVM : BaseWidgetControlVM
    {
        /// <summary>
        /// Both lists start empty so that AreProfilesAvailable and the button refresh can run
        /// before InitializeProfiles has read any definitions.
        /// </summary>
        public ProfilesListVM()
        {
            listProfiles         = new List<UIContent>();
            listSupportedProcesses = new List<string>();
        }

        private List<ProfileInputs>  listProfileDefinitions;
        private List<string>         listSupportedProcesses;
        private List<UIContent>      listProfiles;
        private int                  uniformGridRowsCount;
        private bool IsAssemblyAddedInFile = false;
        public  bool IsAnalysisInProgress  = false;

        //Height of individual row in the grid. This also tells the widget height since rows are added one by one in the grid.
        private const int      GRID_MIN_ROWHEIGHT     = 100;

        #region Public Methods

        /// <summary>
        /// Function to initialize the default profile list.
        /// </summary>
        public void InitializeProfiles()
        {
            List<UIContent> listButtonContents = new List<UIContent>();

            listProfileDefinitions = ProfileConfigReader.GetProfileDefinitions(DocID);
            int iIndex = 0;

            foreach (var itr in listProfileDefinitions)
            {
                // The button index is the profile's position in listProfileDefinitions, which
                // GetProfileInputs later uses to look the profile up. The automation id follows
                // the same index, e.g. the third profile gets "AUTO_ID_PROFILE_BTN_2".
                UIContent bodyButono3d = new UIContent(itr.ProfileImage, iIndex, itr.ProfileName, string.Concat("AUTO_ID_PROFILE_BTN_", iIndex.ToString()), null);
                iIndex++;
                // Every button starts disabled. Only EnableDisableProfileBtns turns them on, once
                // CanProfileExecute allows it.
                bodyButono3d.IsEnabled = false;
                listButtonContents.Add(bodyButono3d);
            }

            // Assigning through the property raises ProfilesCollection and AreProfilesAvailable,
            // so the list and the no-profiles warning both refresh.
            ProfilesCollection = listButtonContents;

            // For wiring CAD the flag depends on whether the first Assembly or Tubing profile's
            // process combination is supported. For assembly CAD, any Assembly, Cabling or Tubing
            // process sets it. Wiring matches literal strings, while assembly matches resource
            // strings.
            if ((GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.Wiring)
                && (listProfileDefinitions.Any(itr => itr.Process.Contains("Assembly") || itr.Process.Contains("Tubing")) == true))
            {
                IsAssemblyAddedInFile = IsAnyAssemblyProfile();
            }
            else if ((GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.Assembly)
                && (listProfileDefinitions.Any(itr => ((itr.Process.Contains(Properties.Resources.Assembly)) || (itr.Process.Contains(Properties.Resources.Cabling))
                                                        || (itr.Process.Contains(Properties.Resources.Tubing)))) == true))
            {
                IsAssemblyAddedInFile = true;
            }
            else
            {
                IsAssemblyAddedInFile = false;
            }

            // The profile count can change here, so the widget height binding is asked to re-read.
            NotifyPropertyChanged("WidgetHeight");
        }

        /// <summary>
        /// Function to check whether associated profiles are containing assembly model creation profile or not.
        /// </summary>
        public bool IsAnyAssemblyProfile()
        {
            bool isAssemblyAdded = false;
            // Only the first matching profile is examined. Callers need at least one profile whose
            // process contains "Assembly" or "Tubing", as the Any check before the call ensures.
            int index = listProfileDefinitions.FindIndex(itr => itr.Process.Contains("Assembly") || itr.Process.Contains("Tubing"));
            ProfileInputs inProfile = listProfileDefinitions[index];
            string[] listProfileProcesses = inProfile.Process.Split(new char[] { ',' });

            // Only a two-entry list such as "Assembly,Tubing" is checked against supported
            // combinations. One entry, or three or more, counts as an assembly profile.
            if (listProfileProcesses.Length == 2 && !(DataHelper.IsMultiProcessCombinationSupported(ref inProfile, listProfileProcesses)))
            {
                isAssemblyAdded = false;
            }
            else
            {
                isAssemblyAdded = true;
            }

            return isAssemblyAdded;
        }

        /// <summary>
        /// Gets or sets the collection of UI contents to be shown on the monitoring widget.
        /// </summary>
        public List<UIContent> ProfilesCollection
        {
            get
            {
                return listProfiles;
            }

            set
            {
                listProfiles = value;
                NotifyPropertyChanged("ProfilesCollection");
                NotifyPropertyChanged("AreProfilesAvailable");
            }
        }

        /// <summary>
        /// UI grid rows count value which lists the profiles in uniform grid.
        /// </summary>
        public int UniformGridRowsCount
        {
            get
            {
                return uniformGridRowsCount;
            }
            set
            {
                uniformGridRowsCount = value;
                NotifyPropertyChanged("GridHeight");
                NotifyPropertyChanged("WidgetHeight");
            }
        }

        /// <summary>
        /// Bound to UI via xaml; returns height of the profiles collection grid
        /// </summary>
        public int GridHeight
        {
            get
            {
                // Each row has a fixed height, e.g. 6 rows give a 600-high grid.
                return (UniformGridRowsCount * GRID_MIN_ROWHEIGHT);
            }
        }

        /// <summary>
        /// Bound to UI via xaml; returns height of the monitoring widget based on profiles count displayed
        /// </summary>
        public double WidgetHeight
        {
            get
            {
                double iWidgetHeight = 0;

                // The widget grows by one row height per row up to four rows. For example, 3 rows
                // give 300 and 6 rows give 400, so the grid becomes taller than the widget.
                iWidgetHeight = ((UniformGridRowsCount > 4) ? 4 : (UniformGridRowsCount)) * GRID_MIN_ROWHEIGHT;
                return iWidgetHeight;
            }
        }

        /// <summary>
        /// To return the available minimum height of the grid row
        /// </summary>
        public int MinRowHeight
        {
            get
            {
                return GRID_MIN_ROWHEIGHT;
            }
        }

        /// <summary>
        /// Bound to UI via xaml; to identify whether profiles are configured or not
        /// </summary>
        public bool AreProfilesAvailable
        {
            get
            {
                return (listProfiles.Count > 0);
            }
        }

        /// <summary>
        /// Display string for warning message displayed in widget
        /// </summary>
        public string WarningMessage
        {
            get
            {
                return Properties.Resources.MsgProfileDefinitionsReadingFailed;
            }
        }

        /// <summary>
        /// To get the minimum height required to show warning messages in widget UI
        /// </summary>
        public double WarningWidgetHeight
        {
            get 
            {
                return RefDefinitions.Constants.SmallWidgetHeight;
            }
        }

        /// <summary>
        /// To get the image path for displaying warning icon in widget
        /// </summary>
        public string ImagePath
        {
            get 
            { 
                return @"../Images/warning.png"; 
            }
        }

        /// <summary>
        /// Column width which supports uniform display of opposite sides when width of the column increases more than available grid width.
        /// </summary>
        public double MinColumnWidth
        {
            get;
            internal set;
        }

        /// <summary>
        /// Implemented to launch help topic for Profiles monitoring widget incase user clicks on help button of the widget.
        /// </summary>
        public override void ShowHelp()
        {
            // Assembly CAD opens a help topic. Other CAD types show a message box, and only when a
            // widget manager exists for this document.
            if (GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.Assembly)
            {
                GuiFramework.ViewUtilities.ShowHelp("1041");
            }
            else
            {
                WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                if (widgetMgr != null)
                {
                    Window appMainWindow = widgetMgr.AppMainWindow;
                    GuiMessageBox.Show(appMainWindow, Properties.Resources.MsgProfileHelp, Properties.Resources.MainWindowTitle, MessageBoxButton.OK);
                }
            }
        }

        /// <summary>
        /// Clears resources which are no longer needed.
        /// </summary>
        public override void Cleanup()
        {
        }

        /// <summary>
        /// Update method for handling hints, consumes hints from the widget manager and returns hints required to the caller.
        /// </summary>
        /// <param name="hint">Incoming hint for this controller's widget</param>
        /// <param name="hintData">Hint data object associated with the input hint.</param>
        public override void OnUpdate(IHint hint, params object[] hintData)
        {
            // An Undefined hint is handled like UpdateProfile, as a plain button refresh.
            if ((hint.GetHint() == HintType.UpdateProfile) || (hint.GetHint() == HintType.Undefined))
            {
                EnableDisableProfileBtns();
                return;
            }
            else if (hint.GetHint() == HintType.DataModified)
            {
                DocumentDataManager docMngr = GUIApp.GetGuiAppInstance().GetDocument(DocID);
                if (docMngr != null)
                {
                    // Buttons refresh only when the workflow is idle, so a data change in the
                    // middle of a stage does not re-enable them.
                    if (docMngr.CurrentWorkflowStage == WorkflowStage.Idle)
                    {
                        EnableDisableProfileBtns();
                    }
                }

            }
            else if (hint.GetHint() == HintType.WidgetClosed)
            {
                if (hintData != null)
                {
                    // The second hint item is expected to be an object array whose first element
                    // is the WorkflowStage of the closed widget.
                    if (hintData.Count() > 1)  // data recieved includes 2 objects
                    {
                        if (hintData[1] != null)
                        {
                            object[] dataValues = hintData[1] as object[];
                            if (dataValues != null)
                            {
                                if (dataValues.Count() > 0)
                                {
                                    if (dataValues[0] != null)
                                    {
                                        WorkflowStage status = (WorkflowStage)dataValues[0];
                                        if (status == WorkflowStage.Analysis)
                                        {
                                            bool isMultithreadSupported = GUIApp.GetGuiAppInstance().IsMultiThreadExecutionSupported;
                                            // With multithreaded execution, this loop blocks the
                                            // calling thread until the background analysis ends,
                                            // so the refresh below sees the finished state.
                                            while ((isMultithreadSupported) && (GUIApp.GetGuiAppInstance().IsAnalysisRunningInBackground()))
                                            {
                                                //in this scenario, all widgets should be disabled; profile buttons will get enable after analysis thread completion
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }

                }
                // The refresh runs for every WidgetClosed hint, whatever data came with it.
                EnableDisableProfileBtns();
            }

            else if (hint.GetHint() == HintType.NotifyProcesses)
            {
                // The supported process list is expected at index 3 of the second hint item.
                // Shorter data leaves the previous list in place.
                if ((hintData.GetLength(0) < 2))
                    return;
                object[] dataAsObjArray = hintData[1] as object[];
                if (dataAsObjArray.GetLength(0) < 4)
                    return;
                listSupportedProcesses = dataAsObjArray[3] as List<string>;                
            }
            else if (hint.GetHint() == HintType.ClearWarningWidgetForDocument)
            {
                ViewHelper.RemoveProfileWarningWidget(DocID);
            }
            else if (hint.GetHint() == HintType.SchemaOperationCompleted)               // this hint will come only for 3D import/DR/UDA stages
            {                
                // The run flag is cleared before the refresh, because CanProfileExecute keeps the
                // buttons disabled while it is set.
                GuiDataModel dataMgr = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                if (dataMgr != null)
                    (dataMgr).IsProfileRunInProgress = false;

                // Disabling any profile, if any schema operation in progress
                EnableDisableProfileBtns();
            }
        }

        /// <summary>
        /// Returns profile input information for an index provided.
        /// </summary>
        /// <param name="inProfileIndex">Index of the profile for which input is required.</param>
        public ProfileInputs GetProfileInputs(int inProfileIndex)
        {
            ProfileInputs thisProfile = new ProfileInputs();
            // An out-of-range index returns a new empty ProfileInputs, not null.
            if (inProfileIndex < 0 || inProfileIndex >= listProfileDefinitions.Count)
                return thisProfile;

            //get object of the profile
            thisProfile = listProfileDefinitions.ElementAt(inProfileIndex);

            return thisProfile;
        }

        /// <summary>
        /// Function to disable profile buttons
        /// </summary>
        public void DisableProfileButtons()
        {
            foreach (var itr in listProfiles)
            {
                itr.IsEnabled = false;
                itr.NotifyPropertyChanged("IsEnabled");
            }
        }

        /// <summary>
        /// Function to execute a given profile based on the input profile index.
        /// </summary>
        /// <param name="inProfileIndex">Index of the profile to be triggered.</param>
        public void ExecuteProfileAnalysis(int inProfileIndex)
        {
            // The warning from an earlier run is removed first, so only the current profile's
            // problems are shown.
            ViewHelper.RemoveProfileWarningWidget(DocID);

            //Get profile input for the provided profile index
            ProfileInputs thisProfile = GetProfileInputs(inProfileIndex);
            if (thisProfile == null)
            {
                EnableProfileButtons(true);
                return;
            }

            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetMgr == null)
            {
                EnableProfileButtons(true);
                return;
            }
            // With several rule files, the message is built from InvalidRuleFiles as the profile
            // reports them, and the files are not checked on disk here. A single rule file must be
            // non-empty and exist on disk.
            string rulefileMsg = String.Empty;
            // Validating the Profiles Rule files
            if (thisProfile.RuleFiles.Count > 1)
            {
                foreach (string itr in thisProfile.RuleFiles)
                {
                    if (thisProfile.InvalidRuleFiles.Count > 0)
                    {
                        string invalidFile = string.Join(", ", thisProfile.InvalidRuleFiles);
                        rulefileMsg = string.Format(Properties.Resources.MsgProfileMultipleRuleFileError, invalidFile, thisProfile.ProfileName);
                    }
                }
            }
            else if (thisProfile.RuleFiles.Count == 1)
            {
                if (string.IsNullOrEmpty(thisProfile.RuleFiles[0]) || !System.IO.File.Exists(thisProfile.RuleFiles[0]))
                    rulefileMsg = string.Format(Properties.Resources.MsgProfileRuleFileError, thisProfile.ProfileName);
            }

            string strProOpCombinationErrMsg = String.Empty;
            // A part-type mismatch stops the run with a modal message before process input is
            // validated. It is not shown in the warning widget.
            if (!IsPartTypeProcessCombinationSupported(thisProfile, out strProOpCombinationErrMsg))
            {
                GuiMessageBox.Show(widgetMgr.AppMainWindow, strProOpCombinationErrMsg, Properties.Resources.MainWindowTitle, MessageBoxButton.OK);
                EnableProfileButtons(true);
                return;
            }

            string strWarningMessage = string.Empty;
            // The call takes the profile by ref and may replace Process with the supported list's
            // spelling. Its warning is appended after any rule-file message, separated by a blank
            // line, so both show in one widget.
            if (!IsProfileProcessInputValid(ref thisProfile, out strWarningMessage))
            {
                if (!string.IsNullOrEmpty(rulefileMsg))
                    rulefileMsg += "\n\n";
                rulefileMsg += strWarningMessage;
            }
            
            //Check if warning is to be displayed on view for this profile
            if (!string.IsNullOrEmpty(rulefileMsg))
            {
                ViewHelper.AddProfileWarningWidget(DocID, Properties.Resources.titleWarning, rulefileMsg, "../Images/warning.png");
                EnableProfileButtons(true);
                return;
            }

            //set the flag to ui refresh
            GuiDataModel dataMgr = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            // The flag is set before the execute hint so the refresh below disables the buttons.
            // SchemaOperationCompleted clears it again.
            if (dataMgr != null)
                (dataMgr).IsProfileRunInProgress = true;

            Interface.Hint hintToProcess = new Interface.Hint(HintType.ExecuteProfile);
            widgetMgr.OnUpdate(hintToProcess, GetProfileInputs(inProfileIndex), false);
            EnableProfileButtons(false);
        }

        /// <summary>
        /// Function to enable disable profile buttons
        /// </summary>
        /// <param name="isError"></param>
        private void EnableProfileButtons(bool isError)
        {
            EnableDisableProfileBtns();
        }

        /// <summary>
        /// Function to check whether profile can be executed or not
        /// </summary>
        /// <returns>true/false value</returns>
        private bool CanProfileExecute(out string oStrToolTip)
        {
            oStrToolTip = string.Empty;

            // Checking if analysis ongoing in main doc
            bool isAnalysisOngoing = GUIApp.GetGuiAppInstance().IsAnalysisRunningInBackground();

            // Checking if analysis ongoing in other documents
            bool isAnalysisOngoingForOtherDocuments = GUIApp.GetGuiAppInstance().IsAnalysisRunningForOtherDocuments(DocID);

            // Analysis running in any open document blocks profiles in this one.
            isAnalysisOngoing |= isAnalysisOngoingForOtherDocuments;

            // Checking for Multiple Docs Concurrency
            DocumentDataManager dataManager = GUIApp.GetGuiAppInstance().GetDocument(DocID);
            bool canSchemaModify            = dataManager != null && dataManager.CanSchemaModify();

            // Checking if import operation in progress
            GuiDataModel dataMgr = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            bool isImportInProgress = dataMgr != null ? dataMgr.IsImportInProgress : false;

            // Checking if profile execution is in progress
            bool isProfileRunInProgress = dataMgr != null ? dataMgr.IsProfileRunInProgress : false;

            // The analysis message overrides the data-writing message. Import and profile runs set
            // no text, so the tooltip falls back to the button label.
            if (!canSchemaModify)
                oStrToolTip = Properties.Resources.MsgDataWritingInProgress;

            if (isAnalysisOngoing)
                oStrToolTip = Properties.Resources.MsgAnalysisRunning;

            return (!isAnalysisOngoing && !isImportInProgress && !isProfileRunInProgress) && canSchemaModify;
        }

        /// <summary>
        /// Function to validate profile inputs
        /// </summary>
        /// <param name="inProfile"></param>
        /// <param name="oStrWarningMsg"></param>
        /// <returns></returns>
        private bool IsProfileProcessInputValid(ref ProfileInputs inProfile, out string oStrWarningMsg)
        {
            bool isProInputOk = true;
            oStrWarningMsg = string.Empty;

            bool isSingleProcess = false;
            bool isMultiProcess = false;
            
            // Process is a comma-separated list, e.g. "Assembly,Tubing" splits into two entries.
            string[] listProfileProcesses = inProfile.Process.Split(new char[] { ',' });

            isMultiProcess = listProfileProcesses.Length == 2;

            // The first entry is looked up case-insensitively among the processes received through
            // NotifyProcesses.
            int index = listSupportedProcesses.FindIndex(x => x.Equals(listProfileProcesses[0], System.StringComparison.OrdinalIgnoreCase));
            isSingleProcess = (listProfileProcesses.Length == 1) && (index >= 0);

            // A recognised single process takes the exact spelling from the supported list.
            if (isSingleProcess)
                inProfile.Process = listSupportedProcesses[index];

            // An unknown single process, or three or more entries, gives the single-process error.
            if (!isSingleProcess && !isMultiProcess)
            {
                isProInputOk = false;
                oStrWarningMsg = string.Format(Properties.Resources.MsgProfileSingleProcessInputError, inProfile.ProfileName);
            }
            if (isMultiProcess)
            {
                if (!(DataHelper.IsMultiProcessCombinationSupported(ref inProfile, listProfileProcesses)))
                {
                    isProInputOk = false;
                    // The message shows Process as it stands after the combination check, which
                    // takes the profile by ref.
                    oStrWarningMsg = string.Format(Properties.Resources.MsgProfileMultiProcessInputError, inProfile.Process);
                }
            }

            return isProInputOk;
        }

        /// <summary>
        /// Method to check whether supported process and part type combination is matching or not
        /// </summary>
        /// <param name="inProfile"></param>
        /// <param name="oStrErrorMsg"></param>
        /// <returns></returns>
        private bool IsPartTypeProcessCombinationSupported(ProfileInputs inProfile, out string oStrErrorMsg)
        {
            oStrErrorMsg = string.Empty;
            DocumentDataManager dataManager = GUIApp.GetGuiAppInstance().GetDocument(DocID);
            // With no document, the result is false and the message stays empty.
            if (dataManager == null)
                return false;

            bool isOk = true;
            bool isMultiProcess = false;

            string[] listProfileProcesses = inProfile.Process.Split(new char[] { ',' });

            isMultiProcess = listProfileProcesses.Length == 2;

            switch (dataManager.DocType)
            {
                // Part documents reject any two-process profile, and also a process equal to the
                // Assembly resource string. That comparison is case-sensitive.
                case RefDefinitions.DfmDocType_e.Part:
                    if (isMultiProcess)
                    {
                        isOk = false;
                        oStrErrorMsg = Properties.Resources.MsgMultiProcessNotSupportedForPart;
                    }
                    else if (string.Compare(inProfile.Process, Properties.Resources.Assembly, false) == 0)
                    {
                        isOk = false;
                        oStrErrorMsg = Properties.Resources.IDS_WARN_ASSEMBLY_CANNOT_RUN_ON_PART;
                    }
                    break;
                case RefDefinitions.DfmDocType_e.Assembly:
                    // A single process is rejected on assembly documents when it is listed for
                    // parts but not among this document's supported processes.
                    if (!isMultiProcess)
                    {
                        WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                        if (widgetMgr != null)
                        {
                            var listOfMultiProAssociatedWithPart = widgetMgr.OnUpdate(new Interface.Hint(HintType.GetSupportedProcessesList), new object[] { RefDefinitions.DfmDocType_e.Part }) as List<string>;
                            if ((listOfMultiProAssociatedWithPart != null) && (listOfMultiProAssociatedWithPart.Count > 0))
                            {
                                List<string> multiProcessOnlyApplicableForAssembly = listOfMultiProAssociatedWithPart.Except(listSupportedProcesses).ToList();
                                int index = multiProcessOnlyApplicableForAssembly.FindIndex(x => x.Equals(inProfile.Process, System.StringComparison.OrdinalIgnoreCase));
                                if (index >= 0)
                                {
                                    isOk = false;
                                    oStrErrorMsg = Properties.Resources.IDS_WARN_ASSEMBLY_MULTIBODY_MODEL;
                                }
                            }
                        }
                    }
                    break;
                // Document types other than part and assembly are rejected with an empty message.
                default:
                    isOk = false;
                    break;
            }

            return isOk;
        }

        /// <summary>
        /// Function to Enable/Disable profile buttons.
        /// </summary>
        private void EnableDisableProfileBtns()
        {
            string strToolTipMsg = string.Empty;
            bool canExecute = CanProfileExecute(out strToolTipMsg);           
            
            // The flag is cleared only when profiles can run. Otherwise it keeps its current
            // value.
            if (canExecute)     // analysis has been completed,as this latter part is getting executed
                IsAnalysisInProgress = false;

            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            // AnalysisCompleted is sent on every refresh where profiles can run, not only after an
            // analysis.
            if (widgetMgr != null && canExecute)
                widgetMgr.OnUpdate(new Interface.Hint(HintType.AnalysisCompleted), new object[] { });

            foreach (var itr in listProfiles)
            {
                itr.IsEnabled = canExecute;
                // The tooltip shows the blocking reason when there is one, otherwise the button's
                // own text.
                itr.tooltipText = (String.IsNullOrEmpty(strToolTipMsg)) ? itr.TextBlockText : strToolTipMsg;
                itr.NotifyPropertyChanged("tooltipText");
                itr.NotifyPropertyChanged("IsEnabled");
            }
        }

        #endregion Public Methods

    }

}
