using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.ComponentModel;
using System.Windows.Controls;
using GuiFramework;
using GUI.Interface;
using GUI.View;
using GUI.HelperClasses;
using System.Threading;
using System.Windows.Media;
using System.Windows.Shapes;

namespace GUI.ViewModels
{
    /// <summary>
    /// ViewModel class for Assembly Component selection widget
    /// </summary>
    public class AssemblyComponentSelectionVM : BaseWidgetControlVM
    {
        #region Member variables
        /// <summary>
        /// This variable defines if the data is imported or not
        /// </summary>
        bool bIsImportedData;

        /// <summary>
        /// This variable is set to true if continuous component selection is on, 
        /// ElseWise false
        /// </summary>
        bool bCompSelectionModelOn = false;

        /// <summary>
        /// This variable is set to true if all or none of the component is selected, 
        /// false when some of the component selection is false/true
        /// </summary>
        bool? bAreAllComponentsSelected = true;

        /// <summary>
        /// Component Column Width
        /// </summary>
        private double componentColumnWidth;

        /// <summary>
        /// Selection Column Width
        /// </summary>
        private double selectionColumnWidth;

        /// <summary>
        /// This variable is used to control if entities can be selected on not,
        /// This is set to false during analysis run.
        /// </summary>
        bool isEntitySelectionPointerEnabled = true;

        /// <summary>
        /// Boolean Variable to enable or disable the widget
        /// </summary>
        bool isWidgetEnabled = true;

        /// <summary>
        /// Data Model for the Tree View which display Assembly Component and its child components.
        /// </summary>
        AssemblyComponentModel treeViewModel;

        /// <summary>
        /// Member variable to store the input parameters
        /// </summary>
        InputParameters inputParameters;

        /// <summary>
        /// Selection Border Color
        /// </summary>
        SolidColorBrush selectionBorderColor = new SolidColorBrush(System.Windows.Media.Colors.LightGray);

        /// <summary>
        /// Selection Background
        /// </summary>
        SolidColorBrush selectionBackground = new SolidColorBrush(System.Windows.Media.Colors.Transparent);

        /// <summary>
        /// Selection Border Thickness
        /// </summary>
        Thickness selectionBorderThickness = new Thickness(1);

        /// <summary>
        /// This variable is used to enable or disable ok button
        /// during continuous assembly selection
        /// </summary>
        bool bCanStartAnalysis;

        /// <summary>
        /// selects whether to enable component selection from CAD or from tree view.
        /// </summary>
        EntitySelectionFrom varEntitySelectionFrom;
        #endregion

        #region Constructor
        public AssemblyComponentSelectionVM()
            : base()
        {
            bIsImportedData = false;
        }
        #endregion

        /// <summary>
        /// Component Column Width Control
        /// </summary>
        public double ComponentColumnWidth
        {
            get
            {
                return componentColumnWidth;
            }
            set
            {
                componentColumnWidth = value;
                NotifyPropertyChanged("ComponentColumnWidth");
            }
        }

        /// <summary>
        /// Selection Column Width Control
        /// </summary>
        public double SelectionColumnWidth
        {
            get
            {
                return selectionColumnWidth;
            }
            set
            {
                selectionColumnWidth = value;
                NotifyPropertyChanged("SelectionColumnWidth");
            }
        }

        /// <summary>
        /// Component Seleciton Header Checkbox Property Control
        /// </summary>
        public Nullable<bool> AreAllComponentsSelected
        {
            get
            {
                return bAreAllComponentsSelected;
            }
            set
            {
                // Setting the header pushes the same value down to the root component and its
                // direct children, so clicking the header checkbox changes the whole first level
                // of the tree.
                UpdateComponentSelectionHeaderCheckbox(value, true);
            }
        }

        /// <summary>
        /// Component Tree View Data Model Control
        /// </summary>
        public AssemblyComponentModel TreeViewModel
        {
            get
            {
                // The model is created lazily with the DocID current at first access, and no
                // change notification is raised for it. A later DocID change keeps the earlier
                // model until the setter is used.
                if (treeViewModel == null)
                    treeViewModel = new AssemblyComponentModel(DocID);

                return treeViewModel;
            }
            set
            {
                treeViewModel = value;
                NotifyPropertyChanged("TreeViewModel");
            }
        }

        /// <summary>
        /// Input Parameter Control
        /// </summary>
        public InputParameters InputParameters
        {
            get
            {
                return inputParameters;
            }
            set
            {
                inputParameters = value;
            }
        }

        /// <summary>
        /// Workflow Execute Permission Control
        /// </summary>
        public bool CanWorkflowExecute
        {
            get
            {
                DocumentDataManager docManager = GUIApp.GetGuiAppInstance().GetDocument(DocID);
                // This is false when the document is not found, so a missing document always
                // blocks execution.
                bool canExec = docManager != null && docManager.CanSchemaModify();
                return canExec;
            }
        }

        public bool CanCancel
        {
            get
            {
               DocumentDataManager oDocManager =  GUIApp.GetGuiAppInstance().GetDocument(DocID);
               // This is true when there is no document, or the stage is WFS_INIT, WFS_Input or
               // WFS_NONE. With no document, CanWorkflowExecute is false anyway, so cancel stays
               // off unless the rerun check below applies.
               bool bCanExec = oDocManager == null ||
                        !(oDocManager.CurrentWorkflowStage != WorkflowStage.WFS_INIT &&
                        oDocManager.CurrentWorkflowStage != WorkflowStage.WFS_Input) ||
                        oDocManager.CurrentWorkflowStage == WorkflowStage.WFS_NONE;

                // If A360 or NX then enable cancel button of the widget when a model is modified.
                if (GUIApp.GetGuiAppInstance().CurrentCadType == GuiFramework.RefDefinitions.CADTypes.DFM_CADTYPE_A360
                    || GUIApp.GetGuiAppInstance().CurrentCadType == GuiFramework.RefDefinitions.CADTypes.DFM_CADTYPE_NX)
                {
                    // For A360 and NX, a modified model that is being rerun enables cancel
                    // regardless of the stage, schema or widget state.
                    if (GUIApp.GetGuiAppInstance().IsCADModelModifiedAndRerun == true)
                        return true;
                    else
                        return (CanWorkflowExecute) && bCanExec && (IsWidgetEnabled == true);
                }
                return (CanWorkflowExecute) && bCanExec;
            }
        }

        /// <summary>
        /// Tool tip for ok button of assembly component selection widget. (On ok button hover)
        /// </summary>
        public string ToolTipOkBtn { get; private set; }

        /// <summary>
        /// Start analysis button Control
        /// </summary>
        public bool CanStartAnalysis
        {
            get
            {
                #region Update Tooltip

                // Evaluating this property rewrites the tooltip as a side effect. Bindings only
                // see the new text when this getter is read, and the getter raises the change
                // notification itself.
                DocumentDataManager oDocManager = GUIApp.GetGuiAppInstance().GetDocument(DocID);
                bool bCanExec = oDocManager != null && oDocManager.CanSchemaModify();

                // IsValidInputProvided sets this to the minimum-selection message, or to the start
                // message when the input is valid.
                string sErrMsg = "";
                bool bIsValidInput = IsValidInputProvided(ref sErrMsg);

                bool bIsAnalysisRunningInBackground =
                    GUIApp.GetGuiAppInstance().IsAnalysisRunningInBackground();

                bool bIsAnalysisRunningInOtherMainDocs =
                    GUIApp.GetGuiAppInstance().IsAnalysisRunningForOtherDocuments(this.DocID);

                // Each later check overwrites the earlier text, so the last true condition wins.
                // The order is: other documents running, then background run, then data writing,
                // then invalid input, then the plain start message.
                ToolTipOkBtn = Properties.Resources.MsgStartAnalysis;
                if (!bIsValidInput)
                    ToolTipOkBtn = sErrMsg;
                if (!bCanExec)
                {
                    ToolTipOkBtn = Properties.Resources.MsgDataWritingInProgress;                    
                }
                // The background-run message is shown only while this widget's own start flag is
                // off.
                if (!bCanStartAnalysis && bIsAnalysisRunningInBackground)
                    ToolTipOkBtn = Properties.Resources.MsgAnalysisRunning;
                if(bIsAnalysisRunningInOtherMainDocs)
                    ToolTipOkBtn = Properties.Resources.MsgAnalysisRunning;

                NotifyPropertyChanged("ToolTipOkBtn");

                #endregion

            // If the data model is missing, A360 and NX fall through to the general rule, so the
            // widget-enabled and part-modified conditions are skipped.
            GuiDataModel oModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;

            if ((GUIApp.GetGuiAppInstance().CurrentCadType == GuiFramework.RefDefinitions.CADTypes.DFM_CADTYPE_A360 ||
                GUIApp.GetGuiAppInstance().CurrentCadType == GuiFramework.RefDefinitions.CADTypes.DFM_CADTYPE_NX)
                 && oModel != null)
            {
                // For A360 and NX, a disabled widget or a modified part also blocks the start, on
                // top of the general conditions.
                return bCanStartAnalysis && bCanExec && bIsValidInput
                && !bIsAnalysisRunningInOtherMainDocs && IsWidgetEnabled == true && oModel.m_bIsPartModified == false;
            }
            else
            {
                return bCanStartAnalysis && bCanExec && bIsValidInput
                && !bIsAnalysisRunningInOtherMainDocs;
            }
            }
        }

        /// <summary>
        /// To disable entity pointer binding when entity selection is done from tree view.
        /// </summary>
        public EntitySelectionFrom VarEntitySelectionFrom
        {
            get
            {
                return varEntitySelectionFrom;
            }
            set
            {
                varEntitySelectionFrom = value;
                NotifyPropertyChanged("VarEntitySelectionFrom");
            }
        }

        /// <summary>
        /// This variable is used to control if entities can be selected on not,
        /// This is set to false during analysis run.
        /// </summary>
        public bool IsEntitySelectionPointerEnabled
        {
            get
            {
                return isEntitySelectionPointerEnabled;
            }
            set
            {
                isEntitySelectionPointerEnabled = value;
                NotifyPropertyChanged("IsEntitySelectionPointerEnabled");
            }
        }

        /// <summary>
        /// Boolean Property to Enable or Disable the Widget
        /// </summary>
        public bool IsWidgetEnabled
        {
            get
            {
                return isWidgetEnabled;
            }
            set
            {
                isWidgetEnabled = value;
                NotifyPropertyChanged("IsWidgetEnabled");
            }
        }

        /// <summary>
        /// This variable enables or disable the "Select / Deselect" All composite "Selection" check box
        /// </summary>
        public bool IsAllComponentSelectionEnabled
        {
            get
            {
                return bCanStartAnalysis;
            }
        }

        public SolidColorBrush SelectionBorderColor
        {
            get
            {
                return selectionBorderColor;
            }
            set
            {
                selectionBorderColor = value;
                NotifyPropertyChanged("SelectionBorderColor");
            }
        }

        public SolidColorBrush SelectionBackground
        {
            get
            {
                return selectionBackground;
            }
            set
            {
                selectionBackground = value;
                NotifyPropertyChanged("SelectionBackground");
            }
        }

        public Thickness SelectionBorderThickness
        {
            get
            {
                return selectionBorderThickness;
            }
            set
            {
                selectionBorderThickness = value;
                NotifyPropertyChanged("SelectionBorderThickness");
            }
        }

        #region Private Methods
        /// <summary>
        /// To validate the Input Params
        /// </summary>
        /// <returns></returns>
        private bool IsValidInputProvided(ref string oErrorMsg)
        {
            // The error text is set first so that every false return carries the minimum-selection
            // message.
            oErrorMsg = Properties.Resources.MsgMinInputRequiredForPartialAsmAnalysis;
            GuiDataModel oModel = (GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel);
            AssemblyComponent oAssComp = oModel == null ? null : oModel.AssemblyCoponents;
            if (oModel != null && oAssComp != null)
            {
                List<AssemblyComponent> lComps = new List<AssemblyComponent>();
                oAssComp.GetChildren(ref lComps);
                // Only components whose selection equals true and whose type is DFM_PART count.
                // Selected sub-assemblies and null selection states are ignored. For example, one
                // part and three assemblies selected gives a count of 1, which is not enough.
                List<AssemblyComponent> lSelComps = lComps.Where(x => x.IsComponentSelected == true && x.ComponentType == RefDefinitions.DfmDocType_e.DFM_PART).ToList();

                int iSelCount = lSelComps.Count;
                // A partial assembly analysis needs at least two selected parts.
                if (iSelCount >= 2)
                {
                    oErrorMsg = Properties.Resources.MsgStartAnalysis;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// To open help manual in DFM help file using context sensitive help.
        /// </summary>
        public override void ShowHelp()
        {
            if (GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.DFM_CADTYPE_NX)
            {
                ViewUtilities.OpenChmWithTopic("3000");
            }
            else
            {
                ViewUtilities.ShowHelp("3000");
            }
        }

        /// <summary>
        /// To close the widnow
        /// </summary>
        public void ProcessInput()
        {
            WidgetManager oWidgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);

            if (oWidgetManager != null)
            {
                // clear the widgets on click of Assembly Child Ok button ( WHich is actually start analysis button )
                // only after process assymbly has been run to allow user to rerun anlaysis
                oWidgetManager.ClearWidgets(RefDefinitions.WidgetWorkflow.WFS_Process);
                // clear the report widget if the path has been changed from 
                // partly completed to complete
                if(GUIApp.GetGuiAppInstance().CanCostModuleExecute())
                    oWidgetManager.ClearWidgets(RefDefinitions.WidgetWorkflow.WFS_Output);
                IGuiDataModel oModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID);
                if (oModel != null)
                    oModel.Cleanup();

                IsWidgetEnabled = false;
                // This call sets bCanStartAnalysis back to true and re-enables the pointer (when
                // the data is not imported). Both flags are forced off again just below, so the
                // call must stay before those assignments.
                ClearContinuousComponentSelection();
                bCanStartAnalysis = false;
                NotifyPropertyChanged("CanStartAnalysis");
                // The field is written directly and then notified, which leaves entity selection
                // off while the analysis runs.
                isEntitySelectionPointerEnabled = false;
                NotifyPropertyChanged("IsEntitySelectionPointerEnabled");
                GuiDataModel oGuiModel = GUIApp.GetGuiAppInstance().GetDataModel(
                    DocID) as GuiDataModel;
                if (oGuiModel != null)
                    oGuiModel.IsResultObtainedFrmProfileRun = false;

                // CLOSE_WIDGET is sent only if START_ANALYSIS reports DFX_NO_ERROR. On any other
                // result the widget stays disabled with its start button off.
                if (((int)DFXError_e.DFX_NO_ERROR) == (int)oWidgetManager.OnUpdate(new Hint(RefDefinitions.HintType.START_ANALYSIS), new object[] { }))
                    oWidgetManager.OnUpdate(new Hint(RefDefinitions.HintType.CLOSE_WIDGET), new[] { (object)inputParameters });
            }
        }

        /// <summary>
        /// To cancel the widget.
        /// </summary>
        public void ProcessCancel()
        {
            WidgetManager oWidgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (oWidgetManager == null)
                return;
            // The report is cleaned up back to the WFS_INIT stage before the widget is removed.
            oWidgetManager.OnUpdate(new Hint(RefDefinitions.HintType.CLEANUP_REPORT), new object[] { WorkflowStage.WFS_INIT });

            // Only the first AssemblyComponentSelection in the input workflow is removed. The
            // input widget is then expanded and the process widget rebuilt.
            AssemblyComponentSelection oAsmWid = oWidgetManager.GetWidgets(DocID, RefDefinitions.WidgetWorkflow.WFS_Input).OfType<AssemblyComponentSelection>().FirstOrDefault() as AssemblyComponentSelection;
            if (oAsmWid != null)
            {
                oWidgetManager.RemoveWidget(oAsmWid);
            }
            ViewHelper.ExpandInputWidget<InputWidget>(DocID);
            oWidgetManager.OnUpdate(new Hint(RefDefinitions.HintType.BUILD_PROCESS_WIDGET), new object[] { });
        }

        /// <summary>
        /// Overriden Cleanup method used to release resources
        /// </summary>
        public override void Cleanup()
        {
        }

        /// <summary>
        /// To clear the continuous component selection.
        /// </summary>
        public void ClearContinuousComponentSelection()
        {
            bCompSelectionModelOn = false; // Exit from the continuous selection mode (use pointer selection)..
            // Change the GUI image..
            SelectionBorderColor = new SolidColorBrush(Colors.LightGray);
            SelectionBorderThickness = new Thickness(1);
            SelectionBackground = new SolidColorBrush(Colors.Transparent);
            IsEntitySelectionPointerEnabled = true;
            // With imported data, leaving continuous selection never re-enables the start button.
            if (!bIsImportedData)
            {
                bCanStartAnalysis = true;// after regular paths selection, ok button enabled again..              
                NotifyPropertyChanged("CanStartAnalysis");
            }
        }

        /// <summary>
        /// Sets the variables for continuous component selection ON mode in the UI.
        /// </summary>
        public void SetContinuousComponentSelection()
        {
            bCompSelectionModelOn = true;
            // Change the GUI image..
            SelectionBorderColor = new SolidColorBrush(Colors.Blue);
            SelectionBorderThickness = new Thickness(1);
            SelectionBackground = new SolidColorBrush(Colors.LightBlue);
        }

        /// <summary>
        /// Update method to handle various hints.
        /// </summary>
        /// <param name="hint"></param>
        /// <param name="hintData"></param>
        public override void OnUpdate(IHint hint, params object[] hintData)
        {
            if (hint.GetHint() == RefDefinitions.HintType.ANALYSIS_START)
            {
                // The hint needs at least two entries. The second one is read as an object array
                // whose first element is the InputParameters.
                if (hintData.Count() >= 2)
                {
                    // The start flag is set before the payload is checked, so an empty payload
                    // still enables the start button.
                    bCanStartAnalysis = true;
                    NotifyPropertyChanged("CanStartAnalysis");

                    object[] obj = hintData[1] as object[];
                    if (obj.Count() < 1)
                        return;
                    this.InputParameters = obj[0] as InputParameters;

                    GuiDataModel guiDataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;

                    if (null != guiDataModel
                        && (guiDataModel.IsFirstAnalysisRun == true))
                    {
                        // On the first analysis run, the root and its direct children start
                        // deselected, and the header shows unchecked.
                        UpdateComponentSelectionHeaderCheckbox(false, true);
                    }
                }
            }
            else if (hint.GetHint() == RefDefinitions.HintType.CLEANUP_REPORT)
            {
                if (hintData == null)
                    return;
                // The pointer and start button come back only when the second entry is a non-empty
                // object array with a non-null first element. Other payloads leave both flags
                // unchanged.
                if (hintData.Count() > 1 && hintData[1] != null)
                {
                    object[] hintDataVal = (hintData[1]) as object[];
                    if (hintDataVal == null || hintDataVal.Count() == 0 || hintDataVal[0] == null)
                        return;
                    isEntitySelectionPointerEnabled = true;
                    bCanStartAnalysis = true;
                    NotifyPropertyChanged("IsEntitySelectionPointerEnabled");
                    NotifyPropertyChanged("CanStartAnalysis");
                }
            }
            else if (hint.GetHint() == RefDefinitions.HintType.RESTART_ANALYSIS)
            {
                DocumentDataManager oCurDoc = GUIApp.GetGuiAppInstance().GetDocument(DocID);
                // A restart re-enables the widget only while the document is still in the input
                // stage.
                if (oCurDoc != null && oCurDoc.CurrentWorkflowStage == WorkflowStage.WFS_Input)
                {
                    IsWidgetEnabled = true;
                    bCanStartAnalysis = true;
                    isEntitySelectionPointerEnabled = true;
                    NotifyPropertyChanged("CanStartAnalysis");
                    NotifyPropertyChanged("IsEntitySelectionPointerEnabled");
                }
            }
            else if (hint.GetHint() == RefDefinitions.HintType.SELECTION_ENTITIES_ADDED ||
                hint.GetHint() == RefDefinitions.HintType.CONTINUOUS_ASM_SELECTION_RECD)
            {
                DocumentDataManager pActiveDoc = GUIApp.GetGuiAppInstance().GetDocument(DocID);
                if (pActiveDoc != null)
                {
                    object[] hintDataVal = (hintData[1]) as object[];
                    if (hintDataVal.Count() < 1)
                        return;
                    object[] hintDataObj = (hintData[1]) as object[];
                    // The first element of the second hint entry is the list of selected paths.
                    // For A360 and NX it is matched against UniqueID, and otherwise against Path.
                    List<string> SelectedRegPaths = hintDataObj[0] as List<string>;

                    // With isImport false, unmatched components keep their current state, so
                    // successive selections add up. The returned count covers only this batch. For
                    // example, if three parts were already selected and the new list matches two,
                    // the status bar shows 2.
                    ulong iSelCount = UpdateSelectedComponents(SelectedRegPaths, false);
                    if (!bIsImportedData)
                    {
                        bCanStartAnalysis = true;// After PathSelect/Continuous selection, ok becomes enable again..
                    }
                    // For the DESIGNFEATURE CAD type, pointer selection is not re-enabled after a
                    // selection arrives.
                    if (GuiFramework.RefDefinitions.CADTypes.DFM_CADTYPE_DESIGNFEATURE != GUIApp.GetGuiAppInstance().CurrentCadType)
                        isEntitySelectionPointerEnabled = true;
                    NotifyPropertyChanged("CanStartAnalysis");
                    NotifyPropertyChanged("IsEntitySelectionPointerEnabled");

                    string sStatusbar = "";
                    if (GuiFramework.RefDefinitions.CADTypes.DFM_CADTYPE_A360 == GUIApp.GetGuiAppInstance().CurrentCadType ||
                        GuiFramework.RefDefinitions.CADTypes.DFM_CADTYPE_NX == GUIApp.GetGuiAppInstance().CurrentCadType)
                        sStatusbar = string.Format(Properties.Resources.CATIAMsgComponentSelectionComplete, iSelCount);
                    else
                        sStatusbar = string.Format(Properties.Resources.MsgComponentSelectionComplete, iSelCount);

                    GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, sStatusbar,
                        Convert.ToInt32(GuiFramework.RefDefinitions.StatusBarMessageType.SBM_ENTITIES_SELECTED));


                    // On completion of Graphical selction, increase the widget height.
                    WidgetManager oWidgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                    if (oWidgetManager != null)
                        oWidgetManager.AppMainWindow.IncreaseHeightOnGraphicalSelectionComplete();
                }
            }
            else if (hint.GetHint() == RefDefinitions.HintType.SUMMARY_REPORT_END)
            {
                GuiDataModel oDataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;

                if (oDataModel != null)
                {
                    // Disable CAD entity selecton when any error occurs in between import.
                    if (oDataModel.m_bImportedWithErrors)
                        IsEntitySelectionPointerEnabled = false;
                }
            }
            else if (hint.GetHint() == RefDefinitions.HintType.PART_CLOSED_EVENT ||
                hint.GetHint() == RefDefinitions.HintType.PART_SAVE_END)
            {
                bCanStartAnalysis = true;
                IsWidgetEnabled = true;

                WidgetManager oWidgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);

                if (oWidgetManager != null)
                {
                    int iWidgetCount = oWidgetManager.GetWidgets(DocID, RefDefinitions.WidgetWorkflow.WFS_Input).Count();

                    // After a close or save, the start button is enabled only if this widget is
                    // the last input widget. With three input widgets, only the one at index 2
                    // enables it. Without a widget manager the flag stays true.
                    bCanStartAnalysis = WidgetPositionIndex == iWidgetCount - 1 ? true : false;
                }
                NotifyPropertyChanged("CanStartAnalysis");
            }
            else if (hint.GetHint() == RefDefinitions.HintType.PART_CLOSED_BEFORE_FINISH)
            {
                bCanStartAnalysis = false;
                IsWidgetEnabled = false;

                GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.CancelWidgetOnModelModifiedForCATIA,
                            StatusBarMessageID.Warning);
                NotifyPropertyChanged("CanStartAnalysis");
            }

            // IsAllComponentSelectionEnabled mirrors bCanStartAnalysis. Many branches above change
            // the field directly, so it is notified after every hint.
            NotifyPropertyChanged("IsAllComponentSelectionEnabled");
        }

        /// <summary>
        /// To update the Component Selection Header checkbox.
        /// </summary>
        /// <param name="inVal"></param>
        /// <param name="inbUpdateChildrenListSelection"></param>
        public void UpdateComponentSelectionHeaderCheckbox(Nullable<bool> inVal, bool inbUpdateChildrenListSelection)
        {
            // Update the Master Component Selection..
            bAreAllComponentsSelected = inVal;

            // When the "master" component selection changes, update all the child component selection..
            if (inbUpdateChildrenListSelection)
            {
                GuiDataModel oGuiDataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                AssemblyComponent oAssmComp = oGuiDataModel == null ? null :
                                                        oGuiDataModel.AssemblyCoponents;
                if (oGuiDataModel != null && oAssmComp != null)
                {
                    oAssmComp.IsComponentSelected = inVal;
                    // The list is copied before iteration. Only the root and its ChildComponents
                    // are set by this loop.
                    oAssmComp.ChildComponents.ToList().ForEach(itrComp =>
                                { itrComp.IsComponentSelected = inVal; });
                }
            }
            NotifyPropertyChanged("AreAllComponentsSelected");
            // The selection count feeds IsValidInputProvided, so the start button and its tooltip
            // must be re-evaluated after any header change.
            NotifyPropertyChanged("CanStartAnalysis");
        }

        /// <summary>
        /// To add entities from tree view selection.
        /// </summary>
        public void AddEntity()
        {
            WidgetManager oWidgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            GuiDataModel oGuiDataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            if (oWidgetManager != null && oGuiDataModel != null)
            {
                // For DESIGNFEATURE, continuous mode is switched on first, which lets
                // bIsResEnabled be true below. For other CAD types it is true only if continuous
                // mode was already on.
                if(GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.DFM_CADTYPE_DESIGNFEATURE)
                    SetContinuousComponentSelection();
                // As analysis is running , disable the following events as UI assert comes
                // NX crash/CATIA Crash.
                bCanStartAnalysis = false;
                isEntitySelectionPointerEnabled = false;
                NotifyPropertyChanged("CanStartAnalysis");
                NotifyPropertyChanged("IsEntitySelectionPointerEnabled");

                // Continuous selection is requested only when no import is in progress and
                // continuous mode is on.
                bool bIsResEnabled = (!oGuiDataModel.IsImportInProgress && bCompSelectionModelOn == true);
                oWidgetManager.OnUpdate(new Hint(RefDefinitions.HintType.PREPARE_PART_ASSM_ENTITIES), new object[] { VarEntitySelectionFrom, bIsResEnabled });
                Thread.Sleep(1000);
            }

        }

        /// <summary>
        /// To show the imported input when analysis re-run.
        /// </summary>
        /// <param name="inputParams"></param>
        public void ShowImportedInputs(ref InputParameters inputParams)
        {
            // This is set before anything else so that later selection hints and clearing
            // continuous selection do not re-enable the start button. Nothing in this class sets
            // it back to false.
            bIsImportedData = true;
            this.InputParameters = inputParams;
            // Update the selected child component into the module..
            List<string> SelectedRegPaths = GUIApp.GetGuiAppInstance().CollectSelectedComponents(DocID);
            // With isImport true, every component not in the imported list is deselected, so the
            // tree matches the imported selection exactly.
            UpdateSelectedComponents(SelectedRegPaths, true);

            GuiDataModel oGuiDataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            if (oGuiDataModel != null)
                IsEntitySelectionPointerEnabled = oGuiDataModel.IsAssemblyPreSelectionOn();
        }

        /// <summary>
        /// Updates the Selected Components, Sets the Header to true, false or null.
        /// null if the components are partially selected, on completion of component selection.
        /// </summary>
        /// <param name="listSelComps">List of Comoponents selected</param>
        /// <returns>Count of the Selected Components</returns>
        private ulong UpdateSelectedComponents(List<string> listSelComps, bool isImport)
        {
            ulong iCountSelected = 0;
            GuiDataModel oGuiDataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            AssemblyComponent oAssComponent = (oGuiDataModel != null) ? oGuiDataModel.AssemblyCoponents : null;

            // The method returns 0 and changes nothing when the data model, the root component or
            // the list is missing. An empty list also gives 0, but on import it still deselects
            // every component.
            if (oGuiDataModel != null && oAssComponent != null && listSelComps != null)
            {
                List<AssemblyComponent> listComponents = new List<AssemblyComponent>();

                oAssComponent.GetChildren(ref listComponents);
                foreach (AssemblyComponent itrComp in listComponents)
                {
                    if (RefDefinitions.CADTypes.DFM_CADTYPE_A360 == GUIApp.GetGuiAppInstance().CurrentCadType ||
                        RefDefinitions.CADTypes.DFM_CADTYPE_NX == GUIApp.GetGuiAppInstance().CurrentCadType)
                    {
                        // Each component is counted at most once, so duplicate entries in the list
                        // do not inflate the count.
                        if (listSelComps.Any(compPath => compPath == itrComp.UniqueID))
                        {
                            ++iCountSelected;
                            itrComp.IsComponentSelected = true;
                        }
                        else if (isImport == true)
                            itrComp.IsComponentSelected = false;
                    }
                    else
                    {
                        if (listSelComps.Any(compPath => compPath == itrComp.Path))
                        {
                            ++iCountSelected;
                            itrComp.IsComponentSelected = true;
                        }
                        else if (isImport == true)
                            itrComp.IsComponentSelected = false;
                    }
                }
            }
            return iCountSelected;
        }
        #endregion
    }
}
