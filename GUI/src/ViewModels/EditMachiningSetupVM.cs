using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GuiFramework;
using GuiFramework.RefDefinitions;
using GUI.HelperClasses;
using GUI.Interface;
using System.Windows.Controls;
using System.Windows.Media;
using GUI.Properties;
using System.Windows;
using GUI.View;

namespace GUI.ViewModels
{
    /// <summary>
    /// This class is a View model class for View : Machineing Setup
    /// Handles UI interaction for Machineing Setup UI
    /// </summary>
    class EditMachiningSetupVM : BaseWidgetControlVM
    {
        #region Members
        /// <summary>
        /// Working list of setups shown and edited by the widget; every edit replaces it with fresh
        /// copies through the property, and its indexes match those of setupButtonList.
        /// </summary>
        private List<MachineSetup> setupCollectionDataList;
        /// <summary>
        /// Subset of the working list whose setup name equals the selected setup's name, rebuilt at
        /// the end of BindSetupData.
        /// </summary>
        private List<MachineSetup> setupList;
        /// <summary>
        /// One button per setup, in the same order as setupCollectionDataList; CreateNewSetup and
        /// RemoveFeatureFromList insert and remove buttons at the matching setup index.
        /// </summary>
        private ObservableCollection<UIContent> setupButtonList;
        /// <summary>
        /// Backing flag for CanStartAnalysis; under NX the getter can still report false when
        /// editing is off or the part is modified.
        /// </summary>
        private bool canStartAnalysis;
        /// <summary>
        /// Index into setupCollectionDataList of the setup being shown; it is also the source setup
        /// that MoveFeatureToSetup and CreateNewSetup take features from.
        /// </summary>
        private int selectedSetupIndex;        
        private string selectedInformation;

        /// <summary>
        /// Tree item last passed to UpdateFeatureInfoMessage, kept so ClearTreeNodeSelection can
        /// clear its IsSelected flag.
        /// </summary>
        public Object LastSelectedItem;
        /// <summary>
        /// Background given to the first setup button after binding; RefreshSetupButtonUI resets
        /// all buttons to transparent.
        /// </summary>
        public SolidColorBrush HighlightButtonColor = new  SolidColorBrush( Colors.LightBlue);
        public string strStatusMessageClassificationChange = string.Empty;

        private bool isEditMachiningEnabled = true;
        private bool isResetEnable = true;
        /// <summary>
        /// Copy of the setups last passed to BindSetupData, which ResetData binds again to discard
        /// edits.
        /// </summary>
        private List<MachineSetup> ResetSetupList = new List<MachineSetup>();
        #endregion

        #region Constructor & Destructor

        /// <summary>
        /// Constructor
        /// </summary>
        public EditMachiningSetupVM()
        {
            setupCollectionDataList = new List<MachineSetup>();
            setupList = new List<MachineSetup>();
            setupButtonList = new ObservableCollection<UIContent>();   
            // Reset stays off until an edit is made, overriding the field's initial value of true.
            IsResetEnable = false;
            IsEditMachiningEnabled = true;
            // Fallback heights used until UpdateWidgetHeights scales them to the upper widget.
            MaxMsgWndHeight = MinTreeViewHeight = 100;
            MinMsgWndHeight = 80;
        }
        #endregion

        #region Properties

        /// <summary>
        /// These auto-properties raise no change notification by themselves, so UpdateWidgetHeights
        /// notifies each one after setting it.
        /// </summary>
        public double MinTreeViewHeight { get; set; }
        public double MinMsgWndHeight { get; set; }
        public double MaxMsgWndHeight { get; set; }
        /// <summary>
        /// Gets or sets the Setup Collection
        /// </summary>
        public List<MachineSetup> SetupCollectionDataList
        {
            get { return setupCollectionDataList; }
            set
            {
                setupCollectionDataList = value;
                NotifyPropertyChanged("SetupCollectionDataList");
            }
        }
        /// <summary>
        /// Gets or sets the Setup List
        /// </summary>
        public List<MachineSetup> SetupList
        {
            get { return setupList; }
            set
            {
                setupList = value;
                NotifyPropertyChanged("SetupList");
            }
        }
        /// <summary>
        /// Gets or sets the Setup Button List
        /// </summary>
        public ObservableCollection<UIContent> SetupButtonList
        {
            get { return setupButtonList; }
            // Private setter: replacing the collection, as the refresh methods do, raises a
            // notification so the bound panel rebinds to the new instance.
            private set 
            { 
                setupButtonList = value;
                NotifyPropertyChanged("SetupButtonList");
            }
        }

        /// <summary>
        /// Gets or sets whether CanStartAnalysis is enabled or not
        /// </summary>
        public bool CanStartAnalysis
        {
            get 
            {
                // Under NX with a data model present, Start Analysis also requires editing to be
                // enabled and the part to be unmodified; other CAD types, or a missing data model,
                // use only the stored flag.
                GUI.HelperClasses.GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GUI.HelperClasses.GuiDataModel;
                if ((GuiFramework.RefDefinitions.CADTypes.NX == GUIApp.GetGuiAppInstance().CurrentCadType || GuiFramework.RefDefinitions.CADTypes.NX == GUIApp.GetGuiAppInstance().CurrentCadType) && dataModel != null)
                    return canStartAnalysis && IsEditMachiningEnabled && !dataModel.m_bIsPartModified;
                else
                    return canStartAnalysis; 
            }
            // Setting notifies the binding; the getter recomputes the NX conditions on every read.
            private set
            {
                canStartAnalysis = value;
                NotifyPropertyChanged("CanStartAnalysis");
            }
        }

        /// <summary>
        /// Gets whether CanCancel is enabled or not
        /// </summary>
        public bool CanCancel
        {
            get 
            {
                // Cancel is computed on every read, which is why OnUpdate raises its change
                // notification for every hint it receives.
                DocumentDataManager document = GUIApp.GetGuiAppInstance().GetDocument(DocID); 
                bool canModifySchema = (document != null) ? document.CanSchemaModify() : false;
                GUI.HelperClasses.GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GUI.HelperClasses.GuiDataModel;
                bool bIsAttribDataLoadingInProgress = (dataModel != null) ? dataModel.IsImportInProgress : false;
                // For NX and CATIA V5, a modified-and-rerun CAD model always allows cancel;
                // otherwise the schema must be modifiable and editing enabled. Other CAD types
                // depend only on the schema, and a missing document yields false.
                if (GuiFramework.RefDefinitions.CADTypes.NX == GUIApp.GetGuiAppInstance().CurrentCadType || GuiFramework.RefDefinitions.CADTypes.CATIAV5 == GUIApp.GetGuiAppInstance().CurrentCadType)
                {
                    if (GUIApp.GetGuiAppInstance().IsCADModelModifiedAndRerun)
                        return true;
                    else
                        return canModifySchema && IsEditMachiningEnabled;
                }
                else
                    return canModifySchema;
            } 
        }

        /// <summary>
        /// Gets or sets whether to enable and disable the machine serups functionality
        /// </summary>
        public bool IsEditMachiningEnabled
        {
            get { return isEditMachiningEnabled; }
            set 
            { 
                isEditMachiningEnabled = value;
                NotifyPropertyChanged("IsEditMachiningEnabled");
                // Under NX, CanStartAnalysis reads this flag, so its binding is refreshed as well.
                NotifyPropertyChanged("CanStartAnalysis");
            }
        }
     
        /// <summary>
        /// Gets or sets whether to enable and disable the Reset functionality
        /// </summary>
        public bool IsResetEnable
        {
            get { return isResetEnable; }
            set 
            { 
                isResetEnable = value;
                NotifyPropertyChanged("IsResetEnable");                
            }
        }

        /// <summary>
        /// Gets the name of the setup selected
        /// </summary>
        public string SelectedSetupName
        {            
            get
            {
                string name = string.Empty;              

                // An index past the end of the list yields an empty name; a setup named S at the
                // selected index gives "S Features".
                if (setupCollectionDataList.Count > selectedSetupIndex)                
                    name = string.Format("{0} Features", setupCollectionDataList[selectedSetupIndex].SetupName);
                
                return name;
            }
        }               

        /// <summary>
        /// Gets or sets the selected setup index
        /// </summary>
        public int SelectedSetupIndex
        {
            get { return selectedSetupIndex; }
            // No change notification is raised here, so callers notify SelectedSetupName
            // themselves when the header must refresh, as BindSetupData does.
            set { selectedSetupIndex = value; }
        }
        
       /// <summary>
        /// Gets or sets the SelectedInformation
        /// </summary>
        public string SelectedInformation
        {
            get { return selectedInformation; }
            set
            {
                selectedInformation = value;
                NotifyPropertyChanged("SelectedInformation");
            }
        }
        #endregion

        #region Methods
        public override void ShowHelp()
        {
            // CATIA V5 opens the help topic in the compiled help file directly; other CAD types go
            // through the general help call with the same topic id.
            if (GuiFramework.RefDefinitions.CADTypes.CATIAV5 == GUIApp.GetGuiAppInstance().CurrentCadType)
            {
                ViewUtilities.OpenChmWithTopic("3200");
            }
            else
            {
                ViewUtilities.ShowHelp("3200");
            }
            
        }

        /// <summary>
        /// Method to when a view is closing.
        /// </summary>
        public override void Cleanup()
        {
        }

        public override void OnUpdate(IHint hint, params object[] hintData)
        {
            // CanCancel depends on document and application state, so its binding is refreshed
            // before any hint is examined, even when the hint is null.
            NotifyPropertyChanged("CanCancel");            
            
            if (hint == null)
                return;
                        
            // Closing or collapsing the widget re-enables editing only when the document's
            // workflow has reached the machining-setup-complete stage.
            if (hint.GetHint() == HintType.WIDGET_CLOSE || hint.GetHint() == HintType.WIDGET_COLLAPSE)
            {
                DocumentDataManager document = GUIApp.GetGuiAppInstance().GetDocument(DocID);
                if(document != null && document.CurrentWorkflowStage == WorkflowStage.MACHINING_SETUP_COMPLETE)
                {
                    IsEditMachiningEnabled = true;                
                }
            }
            else if (hint.GetHint() == HintType.PM_NOTIFY_MODEL_MODIFICATION)
            {
                // A model modification keeps editing on but blocks Start Analysis until a later
                // stage change enables it again.
                IsEditMachiningEnabled = true;
                CanStartAnalysis = false;
                NotifyPropertyChanged("CanStartAnalysis");
                GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Resources.ModelModified, (int)Constants.StatusMsgType.STATUS_MSG_NORMAL);
            }
            else if (hint.GetHint() == HintType.EDIT_MACHINING_MODEL_MODIFIED_FIRST_TIME)
            {
                IsEditMachiningEnabled = true;
                CanStartAnalysis = false;
                NotifyPropertyChanged("CanStartAnalysis");
                GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Resources.CancelWidgetOnModelModifiedForSWandNX, (int)Constants.StatusMsgType.STATUS_MSG_NORMAL);
            }
            else if (hint.GetHint() == HintType.EDIT_MACHINING_MODEL_MODIFIED_FIRST_TIME_CATIA)
            {
                // The CATIA variant also turns editing off; CanCancel then stays true only through
                // the application's modified-and-rerun flag.
                IsEditMachiningEnabled = false;
                CanStartAnalysis = false;
                NotifyPropertyChanged("CanStartAnalysis");
                GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Resources.CancelWidgetOnModelModifiedForCATIA, (int)Constants.StatusMsgType.STATUS_MSG_NORMAL);
            }
            else if (hint.GetHint() == HintType.WF_SETSTAGE)
            {
                // Expected shape: hintData[1] is an object array whose first element is the new
                // WorkflowStage; a missing, null or empty entry makes the method return without
                // changes.
                if (hintData == null)
                    return;

                if (hintData.Count() > 1 && hintData[1] != null)
                {
                    object[] hintData_1;
                    hintData_1 = (hintData[1] as object[]);
                    if (!(hintData_1 != null && hintData_1.Count() != 0) || !(hintData_1[0] != null) )
                        return;

                    // The stage is cast from the nested array's first element without a type
                    // check.
                    WorkflowStage stage = (WorkflowStage)hintData_1[0];
                    if (stage == WorkflowStage.CHECKCLASSIFICATION_COMPLETE)
                    {
                        // The backing field is set directly; the IsEditMachiningEnabled setter and
                        // the explicit call that follows both notify CanStartAnalysis.
                        canStartAnalysis = true;
                        IsEditMachiningEnabled = true;
                        NotifyPropertyChanged("CanStartAnalysis");
                    }
                }
            }
        }
        
        /// <summary>
        /// Builds the text for the information pane from a tree item, marks the item selected and
        /// remembers it. Setups list one "Group: count" line per group, features list their
        /// parameters, and groups use a resource format with name and count. An item of any other
        /// type yields empty text but is still stored as LastSelectedItem.
        /// </summary>
        public void UpdateFeatureInfoMessage(Object item)
        {
            String info = string.Empty;
            
            if(item is MachineSetup)
            {
                MachineSetup tempMachineSetup = item as MachineSetup;
                if (tempMachineSetup.FeatureGroupCollection.Count > 0)
                {
                    for (int i = 0; i < tempMachineSetup.FeatureGroupCollection.Count; i++)
                    {
                       info += String.Format("{0}: {1}", tempMachineSetup.FeatureGroupCollection[i].FeatureName, tempMachineSetup.FeatureGroupCollection[i].FeatureList.Count);
                        // A newline is added only between entries, so the text has no trailing
                        // break; groups Hole with 3 features and Slot with 1 give the two lines
                        // "Hole: 3" and "Slot: 1".
                        if (i + 1 < tempMachineSetup.FeatureGroupCollection.Count)
                            info += Environment.NewLine;
                    }
                }
                tempMachineSetup.IsSelected = true;
            }
            else if (item is Feature)
            {
                Feature tempFeature = item as Feature;
                if (tempFeature.ListFeatureParameter.Count > 0)
                {
                    string strValue = string.Empty;
                    GUI.HelperClasses.GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GUI.HelperClasses.GuiDataModel;
                    for (int j = 0; j < tempFeature.ListFeatureParameter.Count; j++)
                    {
                        // Values containing a digit, other than count parameters, are read as
                        // "number unit": the first space-separated token is parsed and rounded,
                        // and the second is kept as the unit. For example, "12.3456 mm" with 2
                        // rounding digits becomes "12.35 mm". A value with no space, or whose
                        // first token does not parse, throws.
                        if (tempFeature.ListFeatureParameter[j].ParameterValue.Any(char.IsDigit) && !tempFeature.ListFeatureParameter[j].ParameterName.Contains(Resources.IDS_Number_Of))
                        {
                            string[] parameterValueTemp = tempFeature.ListFeatureParameter[j].ParameterValue.Split(' ');
                            double value = Convert.ToDouble(parameterValueTemp[0]);
                            strValue = string.Format("{0} {1}", GetFormatedValue(value, dataModel.GetDecimalDigitForRounding()), parameterValueTemp[1]);
                        }                        
                        else if (tempFeature.ListFeatureParameter[j].ParameterName.Contains(Resources.IDS_Number_Of))
                        {
                            // Count parameters are shown only for features with more than one
                            // interpretation, or when the parameter is the chamfer count;
                            // otherwise the parameter is skipped without producing a line.
                            if (tempFeature.InterpretationCount > 1 || tempFeature.ListFeatureParameter[j].ParameterName.Contains(Resources.IDS_Number_Of_Chamfer))
                            {
                                strValue = tempFeature.ListFeatureParameter[j].ParameterValue;
                            }
                            else
                            {
                                continue;
                            }                            
                        }
                        else
                            strValue = tempFeature.ListFeatureParameter[j].ParameterValue;

                        info += String.Format("{0}: {1}", tempFeature.ListFeatureParameter[j].ParameterName, strValue);
                        if (j + 1 < tempFeature.ListFeatureParameter.Count)
                            info += Environment.NewLine; 
                    }
                }
                tempFeature.IsSelected = true;
            }
            else if (item is FeatureGroup)
            {
                FeatureGroup tempFeatureGroup = item as FeatureGroup;
                if(tempFeatureGroup.FeatureList.Count > 0)
                {
                    // A group shows a single line built from the resource format with its name and
                    // feature count; an empty group shows nothing but is still marked selected.
                    info += String.Format(Resources.MsgFeatureParameter,tempFeatureGroup.FeatureName, tempFeatureGroup.FeatureList.Count);
                }
                tempFeatureGroup.IsSelected = true;
            }

            // Stored even when the text is empty, so a later ClearTreeNodeSelection targets this
            // item.
            LastSelectedItem = item;
            SelectedInformation = info;            
        }

        /// <summary>
        /// Function updates heights based on upper widget height.
        /// </summary>
        /// <param name="inRefHeight">Height of upper widget</param>
        public void UpdateWidgetHeights(double inRefHeight)
        {
            // Heights scale with the upper widget: a reference of 200 gives a tree minimum of 140,
            // a message minimum of 40 and a message maximum of 100.
            MinTreeViewHeight = inRefHeight - (inRefHeight * 0.3);
            MinMsgWndHeight = (inRefHeight * 0.2);
            MaxMsgWndHeight = (inRefHeight * 0.5);
            NotifyPropertyChanged("MinTreeViewHeight");
            NotifyPropertyChanged("MinMsgWndHeight");
            NotifyPropertyChanged("MaxMsgWndHeight");
        }
        /// <summary>
        /// Rounds with Math.Round's default midpoint rule and formats with the current culture;
        /// 3.14159 with 2 places gives "3.14". Math.Round rejects place counts outside 0 to 15.
        /// </summary>
        public string GetFormatedValue(double number, Int32 decimalPlaces)
        {
            return Math.Round(number, decimalPlaces).ToString();
        }
        /// <summary>
        /// Undoes the IsSelected flag that UpdateFeatureInfoMessage set on the remembered item; a
        /// null or unrelated item is left alone, and LastSelectedItem itself is not cleared.
        /// </summary>
        public void ClearTreeNodeSelection()
        {
            if (LastSelectedItem is MachineSetup)
            {
                MachineSetup item = LastSelectedItem as MachineSetup ;
                item.IsSelected = false;
            }
            else if (LastSelectedItem is Feature)
            {
                Feature item = LastSelectedItem as Feature;
                item.IsSelected = false ;
            }
            else if (LastSelectedItem is FeatureGroup)
            {
                FeatureGroup item = LastSelectedItem as FeatureGroup; 
                item.IsSelected = false ;
            }
            
        }               
      
        /// <summary>
        /// Maps a feature type to its display label from the resources; a type without a case
        /// returns an empty string.
        /// </summary>
        public string GetName(DFXFeatureType_e  inFeatType)
        {            
            string str = String.Empty ;
            switch (inFeatType)
            {
                case DFXFeatureType_e.DFM_MFG_UNKNOWN_FEAT:
                    str = Resources.LabelUnknowFeature;
                    break;
                case DFXFeatureType_e.DFM_MFG_HOLE_FEAT:
                    str = Resources.LabelHoleFeature;
                    break;
                case DFXFeatureType_e.DFM_MFG_ELEM_HOLE_FEAT:
                    str = Resources.LabelElementHoleFeature;
                    break;
                case DFXFeatureType_e.DFM_MFG_SIMPLE_HOLE_FEAT:
                    str = Resources.LabelSimpleHoleFeature;
                    break;
                case DFXFeatureType_e.DFM_MFG_COMPOUND_HOLE_FEAT:
                    str = Resources.LabelCompoundHoleFeature;
                    break;
                case DFXFeatureType_e.DFM_MFG_COUNTERBORE_HOLE_FEAT:
                    str = Resources.LabelCounterBoreFeature;
                    break;
                case DFXFeatureType_e.DFM_MFG_COUNTERSUNK_HOLE_FEAT:
                    str = Resources.LabelCounterSinkFeature;
                    break;
                case DFXFeatureType_e.DFM_MFG_COUNTERDRILL_HOLE_FEAT:
                    str = Resources.LabelCounterDrillFeature;
                    break;
                case DFXFeatureType_e.DFM_MFG_HOLE_CHAIN_FEAT:
                    str = Resources.LabelHoleChainFeature;
                    break;
                case DFXFeatureType_e.DFM_MFG_MILL_FEAT:
                    str = Resources.LabelMillFeature;
                    break;
                case DFXFeatureType_e.DFM_MFG_POCKET_FEAT:
                    str = Resources.LabelPocketFeature;
                    break;
                case DFXFeatureType_e.DFM_MFG_SLOT_FEAT:
                    str = Resources.LabelSlotFeature;
                    break;
                case DFXFeatureType_e.DFM_MFG_FILLET_FEAT:
                    str = Resources.LabelFilletFeature;
                    break;
                case DFXFeatureType_e.DFM_MFG_CHAMFER_FEAT:
                    str = Resources.LabelChamferFeature;
                    break;
                case DFXFeatureType_e.DFM_MFG_ISLAND_FEAT:
                    str = Resources.LabelSlandFeature;
                    break;
                case DFXFeatureType_e.DFM_MFG_CFL_CHAIN_FEAT:
                    str = Resources.LabelChamferFilletChainFeature;
                    break;
                case DFXFeatureType_e.DFM_MFG_CFL_FEAT:
                    str = Resources.LabelChamferFilletFeature;
                    break;
                case DFXFeatureType_e.DFM_MFG_MULTI_AXIS_FEAT:
                    str = Resources.LabelMultiAxisFeature;
                     break;
                case DFXFeatureType_e.DFM_MFG_3AXIS_FEAT:
                    str = Resources.LabelThreeAxisFeature;
                    break;
                default:
                    break;
            }
            return str;            
        }
       
        /// <summary>
        /// Rebuilds the working setups from machineSetupList: it names each setup, re-creates its
        /// groups with feature copies numbered per group, and rebuilds the buttons. Null or empty
        /// input leaves everything unchanged. Afterwards it selects and highlights the first setup,
        /// sets Start Analysis to the inverse of bIsDataImported, and updates the stored last-run
        /// data according to the import state.
        /// </summary>
        public void BindSetupData(List<MachineSetup> machineSetupList, bool bIsDataImported)
        {
            Log.WriteLog(LogCategory.INFORMATION, "TimeTrace: Start of binding machineSetupList data");
            
            if (machineSetupList == null || (machineSetupList.Count <= 0))
                return;

            GUI.HelperClasses.GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GUI.HelperClasses.GuiDataModel;

            SetupCollectionDataList = new List<MachineSetup>();
            // Snapshot for ResetData, copied from the input before the replay below changes the
            // working list.
            ResetSetupList = machineSetupList.Select(x => new MachineSetup(x)).ToList();
            List<FeatureGroup> tempFeatureGroupList = new List<FeatureGroup>();
            List<Feature> tempFeatureList = new List<Feature>();

            for (int i = 0; i < machineSetupList.Count; i++)
            {
                string setupName = string.Empty;
                // A zero direction marks the unassigned setup; every other setup is named from the
                // setup label plus its 1-based input position, so the third input setup gets the
                // suffix " 3".
                if (machineSetupList[i].SetupDirection.Equals(new FeatureDirection(0, 0, 0)))
                    setupName = Resources.LabelSetupUnassigned;
                else
                    setupName = Resources.LABELSetups + " " + (i + 1).ToString();
                
                tempFeatureGroupList = new List<FeatureGroup>();
                for (int j = 0; j < machineSetupList[i].FeatureGroupCollection.Count; j++)
                {
                    FeatureGroup featureGroup = new FeatureGroup();
                    featureGroup = machineSetupList[i].FeatureGroupCollection[j];
                    DFXFeatureType_e type = machineSetupList[i].FeatureGroupCollection[j].FeatureType;
                    string name = GetName(type);
                    // Multi-axis features are numbered under the generic feature label, other
                    // types under their group's label; the group itself always keeps the type
                    // label.
                    string stringFeatureType = type == DFXFeatureType_e.DFM_MFG_MULTI_AXIS_FEAT ? Resources.LabelFeature : name;

                    tempFeatureList = new List<Feature>();

                    for (int k = 0; k < featureGroup.FeatureList.Count; k++)
                    {
                        Feature tempFeature = new Feature();
                        // Each feature is copied and renamed "Prefix-k", with k counting from 1
                        // within its group; the move, create and remove code later strips hyphens
                        // and digits from such names to recover the group's base name.
                        tempFeature = FillFeature(featureGroup.FeatureList[k]);
                        tempFeature.FeatureName = stringFeatureType + "-" + (k + 1).ToString();
                        tempFeature.FeatureType = featureGroup.FeatureType;
                        tempFeatureList.Add(tempFeature);
                    }
                    tempFeatureGroupList.Add(new FeatureGroup(name, tempFeatureList, machineSetupList[i].FeatureGroupCollection[j].FeatureType));
                }
               
                // Direction, arrow points and units come from the input setup, while the groups
                // are the freshly built copies.
                MachineSetup Setup = new MachineSetup(setupName, tempFeatureGroupList, machineSetupList[i].SetupDirection, machineSetupList[i].ArrowStartPoint, machineSetupList[i].ArrowEndPoint, machineSetupList[i].LinearUnit, machineSetupList[i].AngularUint);
                SetupCollectionDataList.Add(Setup);
            }

            // Buttons are built before the replay because CreateNewSetup and RemoveFeatureFromList
            // insert and remove buttons at the same indexes as setups.
            BindButtonListToStackPanel();

            // Replay of the last run: only features flagged IsMove are considered, and each must
            // be found in the new list by IsSameFeaturePresent, which also reports the index of
            // the setup currently holding it.
            if (dataModel != null && !dataModel.IsImportInProgress && dataModel.LastRunSetupData.Count > 0)
            {
                List<MachineSetup> lastRunSetupInfo = dataModel.LastRunSetupData.Select(x => new MachineSetup(x)).ToList(); ;
                for (int srcSetupCount = 0; srcSetupCount < lastRunSetupInfo.Count; srcSetupCount++)
                {
                    for (int srcGroupCount = 0; srcGroupCount < lastRunSetupInfo[srcSetupCount].FeatureGroupCollection.Count; srcGroupCount++)
                    {
                        for (int srcFeatList = 0; srcFeatList < lastRunSetupInfo[srcSetupCount].FeatureGroupCollection[srcGroupCount].FeatureList.Count; srcFeatList++)
                        {
                            Feature tempFeature = lastRunSetupInfo[srcSetupCount].FeatureGroupCollection[srcGroupCount].FeatureList[srcFeatList];

                            if(tempFeature.IsMove)
                            {
                                int fromSetupCount = 0;
                                if (IsSameFeaturePresent(tempFeature, out fromSetupCount))
                                {                                 
                                    double temp = 0;
                                    // The stored selected interpretation is a comma-separated
                                    // direction. Tokens that fail to parse are dropped, and the
                                    // first three numbers form the target, so "0,0,1" gives
                                    // (0,0,1); fewer than three numbers throws.
                                    double[] destSetupCount = (from item in tempFeature.FeatureSelectedInterpretation.Split(',')
                                                               where double.TryParse(item, out temp)
                                                               select (double)temp).ToArray();                                   
                                    
                                    FeatureDirection initDir = new FeatureDirection(destSetupCount[0], destSetupCount[1], destSetupCount[2]);
                                                                            
                                    // If a setup already has that direction, the feature moves
                                    // there unless it is already in it; IsReRunCall makes the move
                                    // take its source index from fromSetupCount rather than
                                    // SelectedSetupIndex.
                                    if (SetupCollectionDataList.Any(x => x.SetupDirection.Equals(initDir)))
                                    {
                                        int index = SetupCollectionDataList.FindIndex(x => x.SetupDirection.Equals(initDir));
                                        if (index != fromSetupCount)
                                            MoveFeatureToSetup(index, tempFeature, fromSetupCount, true);
                                    }
                                    else
                                    {
                                        // Otherwise a new setup is created, placed before the
                                        // unassigned setup when one exists. CreateNewSetup reads
                                        // its source setup from SelectedSetupIndex, which is why
                                        // that index is assigned first.
                                        int createIndex = 0;
                                        if (SetupCollectionDataList.Any(x => x.SetupName.Contains(Resources.LabelSetupUnassigned)))
                                            createIndex = SetupCollectionDataList.Count - 1;
                                        else
                                            createIndex = SetupCollectionDataList.Count;
                                        
                                        SelectedSetupIndex = fromSetupCount;
                                        CreateNewSetup(createIndex, tempFeature);
                                    }
                                }
                            }                
                        }
                    }
                }
            }

            // After the replay, the first setup is selected, and SetupList holds every setup
            // sharing its name.
            SelectedSetupIndex = 0;
            SetupList = SetupCollectionDataList.Where(itr => itr.SetupName == SetupCollectionDataList[SelectedSetupIndex].SetupName).ToList();
            NotifyPropertyChanged("SetupList");

            CanStartAnalysis = !bIsDataImported;
            // Shows the first setup's group counts and highlights its button; because
            // SelectedSetupIndex raises no notification, SelectedSetupName is notified explicitly.
            UpdateFeatureInfoMessage(SetupCollectionDataList[0]);
            SetupButtonList[0].ButtonBackground=HighlightButtonColor ;
            NotifyPropertyChanged("SetupButtonList");
            NotifyPropertyChanged("SelectedSetupName");

            Log.WriteLog(LogCategory.INFORMATION, "TimeTrace: End of bindingSetup data");

            // Model highlighting and the load warning are skipped while an import is running.
            if (dataModel != null && !dataModel.IsImportInProgress)
                HighLightSetup(SetupCollectionDataList[0]);
            
            Log.WriteLog(LogCategory.INFORMATION, "TimeTrace: End of highlighting Setup data");

            IsResetEnable = false;

            // During an import, the freshly bound setups become the last-run data, giving later
            // binds a list to replay against.
            if (dataModel != null && !dataModel.IsImportInProgress)
                GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Resources.MsgEditMachineSetupLoad, (int)Constants.StatusMsgType.STATUS_MSG_WARNING);
            else if (dataModel != null && dataModel.IsImportInProgress)
                dataModel.LastRunSetupData = SetupCollectionDataList.Select(x => new MachineSetup(x)).ToList(); 

            // For imported data, the last-run setups are replaced with the bound list, or cleared
            // when the import reported errors, so no moves are replayed from a failed import.
            if (bIsDataImported)
            {
                if (dataModel != null)
                {
                    if (!dataModel.m_bImportedWithErrors)
                        dataModel.LastRunSetupData = SetupCollectionDataList.Select(x => new MachineSetup(x)).ToList();
                    else
                        dataModel.LastRunSetupData.Clear();
                }
            }
        }

        /// <summary>
        /// Searches every setup for a feature matching oldFeature. It returns true with fromCount
        /// set to the first matching setup's index, or false with fromCount 0. A candidate is
        /// tested only when its entity count equals oldFeature's, and then matches when the All
        /// test over oldFeature's entities passes; that test compares the two FeatureIds, and with
        /// no entities it passes for any candidate.
        /// </summary>
        private bool IsSameFeaturePresent(Feature oldFeature, out int fromCount)
        {
            bool isSameFeaturePresent = false;

            for (int setupCount = 0; setupCount < SetupCollectionDataList.Count; setupCount++)
            {
                for (int groupCount = 0; groupCount < SetupCollectionDataList[setupCount].FeatureGroupCollection.Count; groupCount++)
                {
                    for (int featureCount = 0; featureCount < SetupCollectionDataList[setupCount].FeatureGroupCollection[groupCount].FeatureList.Count; featureCount++)
                    {
                        Feature newFeature = SetupCollectionDataList[setupCount].FeatureGroupCollection[groupCount].FeatureList[featureCount];
                        if (oldFeature.ListFeatureEntity.Count == newFeature.ListFeatureEntity.Count)
                        {
                            if (oldFeature.ListFeatureEntity.All(x => newFeature.FeatureId.Equals(oldFeature.FeatureId)))
                            {
                                isSameFeaturePresent = true;
                                fromCount = setupCount;
                                return isSameFeaturePresent;
                            }
                            else
                                isSameFeaturePresent = false;
                        }
                    }
                }
            }            
            fromCount = 0;
            return isSameFeaturePresent;
        }

        /// <summary>
        /// Replaces SetupButtonList with one button per setup, in list order; each button carries
        /// its 0-based index and a 1-based automation id, so the second setup's id ends in _2.
        /// </summary>
        public void BindButtonListToStackPanel()
        {            
            GUI.HelperClasses.GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GUI.HelperClasses.GuiDataModel;

            SetupButtonList = new ObservableCollection<UIContent>();
            string tooltipResetting = string.Empty;
            string tooltipUndoing = string.Empty;
            string AutomationID = string.Empty;

            for (int i = 0; i < SetupCollectionDataList.Count; i++)
            {           
                AutomationID = "AUTOID_EDIT_SETUP_BTN_" + (i + 1).ToString();               
                UIContent btn = new UIContent("../Images/Setup.png", i, SetupCollectionDataList[i].SetupName, AutomationID, "../Images/MachineSetup.JPG");
                SetupButtonList.Add(btn);
            }
        }        

        /// <summary>
        /// Function fills oldFeature in to newFeature, except identification string and featurename
        /// </summary>
        /// <param name="oldFeature">existing feature</param>
        /// <returns></returns>
        private Feature FillFeature(Feature oldFeature)
        {
            // The copy keeps identity, interpretations, entities and parameters. Its lists are new
            // List instances holding the same element objects, and its direction is a new
            // FeatureDirection; a null input yields a blank Feature.
            if (oldFeature != null)
            {
                Feature newFeature = new Feature();
                newFeature.FeatDirection  = new FeatureDirection(oldFeature.FeatDirection.X, oldFeature.FeatDirection.Y, oldFeature.FeatDirection.Z);
                newFeature.FeatureId = oldFeature.FeatureId;
                newFeature.FeatureInterpretation = oldFeature.FeatureInterpretation;
                newFeature.FeatureSelectedInterpretation = oldFeature.FeatureSelectedInterpretation;
                newFeature.FeatureType = oldFeature.FeatureType;
                newFeature.IsMove = oldFeature.IsMove;
                newFeature.ListFeatureEntity = new List<FeatureEntity>(oldFeature.ListFeatureEntity);
                newFeature.ListFeatureParameter = new List<FeatureParameter>(oldFeature.ListFeatureParameter);
                newFeature.ListOfInterpretationData = new List<Feature>(oldFeature.ListOfInterpretationData);
                newFeature.m_EntEndPoint = oldFeature.m_EntEndPoint;
                newFeature.m_EntStartPoint = oldFeature.m_EntStartPoint;
                // Both flags are true only when the source has more than one interpretation.
                newFeature.CanEditSetup = newFeature.IsMultipleInterpretationAvailable = ((oldFeature.InterpretationCount > 1) ? true : false);
				// The name is copied as-is; BindSetupData, CreateNewSetup and MoveFeatureToSetup
				// rename the copy to fit its group.
				newFeature.FeatureName = oldFeature.FeatureName;
				
                return newFeature;
            }
            else
                return new Feature();
        }        

        /// <summary>
        /// Function return featuretype for passed featurename from given setup index
        /// </summary>
        /// <param name="findIndex">Index of setup</param>
        /// <param name="featureName">Name of feature which you want to search</param>
        /// <returns></returns>
        private DFXFeatureType_e FindFeatureType(int findIndex, string featureName)
        {
            // Scans the groups of setup findIndex and returns the type of the last group holding a
            // feature with exactly that name, or the unknown type when none does.
            DFXFeatureType_e type = DFXFeatureType_e.DFM_MFG_UNKNOWN_FEAT;
            for (int j = 0; j < SetupCollectionDataList[findIndex].FeatureGroupCollection.Count; j++)
            {
                if (SetupCollectionDataList[findIndex].FeatureGroupCollection[j].FeatureList.Any(x => x.FeatureName.Equals(featureName)))
                {
                    type = SetupCollectionDataList[findIndex].FeatureGroupCollection[j].FeatureType;
                }
            }
            return type;
        }

        /// <summary>
        /// Function creates new machine setup using selected feature, inserts it in proper  decending sequence of direction then transfers it to the property SetupCollectionDataList
        /// </summary>
        /// <param name="createIndex">Index where setup will be inserted</param>
        /// <param name="selectedFeature">Feature object which is used to create the new achine setup</param>
        /// <param name="tag">tag holds the index of the interpretation for which the setup needs to be created.</param>
        public void CreateNewSetup(int createIndex, Feature selectedFeature, int tag = 0)
        {            
            // The source setup is the selected one; this local copy of its index is shifted below
            // if the insertion moves it.
            int fromCount = SelectedSetupIndex;
            // Edits are made on copies produced by the MachineSetup copy constructor and assigned
            // back as a whole.
            List<MachineSetup> tempSetupList = SetupCollectionDataList.Select(x => new MachineSetup(x)).ToList();
            Feature createFeature = new Feature();
            List<FeatureGroup> temp = new List<FeatureGroup>();

            string fName = selectedFeature.FeatureName;
            // Stripping hyphens and digits gives the group's base name, so "Hole-12" gives "Hole";
            // digits anywhere in the name are removed too.
            string con = new string(selectedFeature.FeatureName.Where(c => c != '-' && (c < '0' || c > '9')).ToArray());
            
            FeatureGroup tempGroup = new FeatureGroup();
            tempGroup.FeatureName = con;
            // The type is looked up by the feature's current name within the source setup.
            tempGroup.FeatureType = FindFeatureType(fromCount, fName);           

            createFeature = FillFeature(selectedFeature);
            createFeature.FeatureName = con + "-1";
            createFeature.FeatureType = tempGroup.FeatureType;
            createFeature.IsMove = true;

            double temp1 = 0;
            List<FeatureDirection> sisterFeatureList = new List<FeatureDirection>();
            // Only interpretation number tag is applied, and only when no existing setup already
            // has its direction; otherwise createFeature keeps the direction and parameters copied
            // by FillFeature. Each interpretation string is parsed as comma-separated numbers,
            // with unparsable tokens dropped and the first three used.
            for (int i = 0; i < selectedFeature.FeatureInterpretation.Count; i++)
            {
                double[] dir = (from item in selectedFeature.FeatureInterpretation[i].Split(',')
                                where double.TryParse(item, out temp1)
                                select (double)temp1).ToArray();

                FeatureDirection currentDir = new FeatureDirection(dir[0], dir[1], dir[2]);
                if (i == tag && !tempSetupList.Any(itr => itr.SetupDirection.Equals(currentDir)))
                {
                    createFeature.FeatDirection = new FeatureDirection(currentDir.X, currentDir.Y, currentDir.Z);
                    createFeature.FeatureSelectedInterpretation  = selectedFeature.FeatureInterpretation[i];
                    createFeature.ListFeatureParameter = new List<FeatureParameter>(selectedFeature.ListOfInterpretationData[i].ListFeatureParameter);
                    createFeature.m_EntEndPoint = selectedFeature.ListOfInterpretationData[i].m_EntEndPoint;
                    createFeature.m_EntStartPoint = selectedFeature.ListOfInterpretationData[i].m_EntStartPoint;
                    break;
                }               
            }
            tempGroup.FeatureList.Add(createFeature);
            temp.Add(tempGroup);

            // The new setup takes its units from the selected source setup and its direction and
            // arrow points from createFeature.
            MachineSetup val = new MachineSetup(Resources.LABELSetups + " " + (createIndex + 1).ToString(), temp, createFeature.FeatDirection, createFeature.m_EntStartPoint, createFeature.m_EntEndPoint, SetupCollectionDataList[SelectedSetupIndex].LinearUnit, SetupCollectionDataList[SelectedSetupIndex].AngularUint);
            string automationID = "AUTOID_EDIT_SETUP_BTN_" + createIndex.ToString();
            UIContent newSetupButton = new UIContent("../Images/Setup.png", createIndex, Resources.LABELSetups + " " + (createIndex + 1).ToString(), automationID, "../Images/MachineSetup.JPG");
            bool isInserted = false;
            // When an unassigned setup exists, the new one is inserted at createIndex, but an
            // index equal to the count is pulled back one place so the unassigned setup stays
            // last. For example, [Setups 1, Setups 2, Unassigned] with createIndex 3 inserts at 2.
            // If the source was at or after the insertion point, its index moves up by one.
            if (tempSetupList.Any(x => x.SetupName.Contains(Resources.LabelSetupUnassigned)))
            {
                int insertIndex = createIndex;
                if (createIndex == tempSetupList.Count)
                {   
                    insertIndex = insertIndex - 1;
                    isInserted = true;
                }
                tempSetupList.Insert(insertIndex, val);                
                SetupButtonList.Insert(insertIndex, newSetupButton);
                if (fromCount >= insertIndex)
                    fromCount++;
            }
            else
            {
                // With no unassigned setup, the new setup and its button are appended at the end.
                tempSetupList.Add(val);                
                SetupButtonList.Add(newSetupButton);
            }
            // Assigning through the property raises the change notification for the list.
            SetupCollectionDataList = tempSetupList.Select(x => new MachineSetup(x)).ToList();

            string strMsg = string.Format(Resources.MsgCreateSetup, (Resources.LABELSetups + " " + (createIndex + 1).ToString()));
            GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, strMsg, (int)Constants.StatusMsgType.STATUS_MSG_WARNING);

            // When the end index was pulled back in front of the unassigned setup, a second status
            // message is issued using the delete-setup text.
            if (isInserted)
            {
                strMsg = string.Format(Resources.MsgDeleteSetup, (Resources.LABELSetups + " " + (createIndex + 1).ToString()));
                GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, strMsg, (int)Constants.StatusMsgType.STATUS_MSG_WARNING);
            }

            // Removing the feature from its source may delete that setup and its button, so names
            // and buttons are renumbered afterwards.
            RemoveFeatureFromList(fromCount, selectedFeature);
            RefreshSetupNamesAndButtonPanel();
            RefreshSetupButtonUI();
            // The last setup in the list is then selected and highlighted in the model.
            SelectedSetupIndex = SetupCollectionDataList.Count - 1;
            HighLightSetup(SetupCollectionDataList[SelectedSetupIndex]);
            IsResetEnable = true;
        } 

        /// <summary>
        /// Function updates the names of the setup and button panal names in sequence as occurance of setup
        /// </summary>
        public void RefreshSetupNamesAndButtonPanel()
        {
            // A setup carrying the unassigned label is treated as last and keeps its name; all
            // others are renamed by position, so index 0 gets the suffix " 1". Buttons at the same
            // index get the same text and tooltip, so SetupButtonList must have at least as many
            // entries.
            int count = 0;
            if (SetupCollectionDataList.Any(x => x.SetupName.Contains(Resources.LabelSetupUnassigned)))
                count = SetupCollectionDataList.Count - 1;
            else
                count = SetupCollectionDataList.Count;
            for (int i = 0; i < count; i++)
            {                
                string temp = Resources.LABELSetups + " " + (i + 1).ToString();
                SetupCollectionDataList[i].SetupName = temp;
                SetupButtonList[i].TextBlockText = temp;
                SetupButtonList[i].tooltipText = temp;
            }
            // Wrapping the buttons in a new collection makes the bound panel pick up the changed
            // texts.
            SetupButtonList = new ObservableCollection<UIContent>(SetupButtonList);
            NotifyPropertyChanged("SetupButtonList");
        }

        public void RefreshSetupButtonUI()
        {
            // Clears every highlight and resets each button's tab order to its list position.
            for (int i = 0; i < SetupButtonList.Count; i++)
            {
                SetupButtonList[i].ButtonBackground = new SolidColorBrush(Colors.Transparent);
                SetupButtonList[i].ButtonTabIndex = i;
            }
            SetupButtonList = new ObservableCollection<UIContent>(SetupButtonList);
            NotifyPropertyChanged("SetupButtonList");
        }        

        /// <summary>
        /// Function to move selected feature from current setup to selected setup
        /// </summary>
        /// <param name="moveToIndex">Index to where feature should be moved</param>
        /// <param name="selectedFeature">Feature object which is to be moved</param>
        public void MoveFeatureToSetup(int moveToIndex, Feature selectedFeature, int fromCount, bool IsReRunCall = false)
        {
            // Source index for normal calls; replays from BindSetupData pass the source in
            // fromCount instead, as chosen by IsReRunCall.
            int currentCount = SelectedSetupIndex;
            List<MachineSetup> tempSetupList = SetupCollectionDataList.Select(x => new MachineSetup(x)).ToList();
            string fName = selectedFeature.FeatureName;
            Feature moveFeature = new Feature();
            List<FeatureDirection> sisterFeatureList = new List<FeatureDirection>();

            string moveFeatreName = new string(selectedFeature.FeatureName.Where(c => c != '-' && (c < '0' || c > '9')).ToArray());

            // dest refers to the copy held in tempSetupList, so additions made through dest and
            // through tempSetupList[moveToIndex] affect the same setup.
            MachineSetup dest = tempSetupList[moveToIndex];                                    
            moveFeature = FillFeature(selectedFeature);            
            moveFeature.IsMove = true;

            double temp = 0;

            // The moved feature takes the interpretation whose direction equals the destination
            // setup's; if none matches, it keeps the data copied by FillFeature.
            for (int i = 0; i < selectedFeature.FeatureInterpretation.Count; i++)
            {
                double[] dir = (from item in selectedFeature.FeatureInterpretation[i].Split(',')
                                where double.TryParse(item, out temp)
                                select (double)temp).ToArray();

                FeatureDirection tempDir = new FeatureDirection(dir[0], dir[1], dir[2]);
                if (dest.SetupDirection.Equals(tempDir))
                {
                    moveFeature.FeatDirection = new FeatureDirection(tempDir.X, tempDir.Y, tempDir.Z);
                    moveFeature.FeatureSelectedInterpretation = selectedFeature.FeatureInterpretation[i];
                    moveFeature.ListFeatureParameter = new List<FeatureParameter>(selectedFeature.ListOfInterpretationData[i].ListFeatureParameter);
                    moveFeature.m_EntEndPoint = selectedFeature.ListOfInterpretationData[i].m_EntEndPoint;
                    moveFeature.m_EntStartPoint = selectedFeature.ListOfInterpretationData[i].m_EntStartPoint;
                    break;
                }
            }

            // When the destination already has a group with the same base name, the feature joins
            // it and the whole group is renumbered from 1. For example, a group of two receiving a
            // moved feature ends as Base-1, Base-2, Base-3, with the new one last.
            if (dest.FeatureGroupCollection.Any(itr => itr.FeatureName.Equals(moveFeatreName)))
            {
                int index = dest.FeatureGroupCollection.FindIndex(x => x.FeatureName.Equals(moveFeatreName));
                moveFeature.FeatureName = moveFeatreName + "-" + dest.FeatureGroupCollection[index].FeatureList.Count.ToString();
                dest.FeatureGroupCollection[index].FeatureList.Add(moveFeature);
                if (tempSetupList[moveToIndex].FeatureGroupCollection[index].FeatureList.Count > 0)
                {
                    string ssConstant = new string(tempSetupList[moveToIndex].FeatureGroupCollection[index].FeatureList[0].FeatureName.Where(c => c != '-' && (c < '0' || c > '9')).ToArray());
                    for (int z = 0; z < tempSetupList[moveToIndex].FeatureGroupCollection[index].FeatureList.Count; z++)
                    {
                        tempSetupList[moveToIndex].FeatureGroupCollection[index].FeatureList[z].FeatureName = ssConstant + "-" + (z + 1).ToString();
                    }
                }
            }
            else
            {
                // Otherwise, a new group of the feature's type is added holding only this feature,
                // named Base-1.
                FeatureGroup tempGroup = new FeatureGroup();
                tempGroup.FeatureType = selectedFeature.FeatureType;

                tempGroup.FeatureName = moveFeatreName;
                moveFeature.FeatureName = moveFeatreName + "-1";
                tempGroup.FeatureList.Add(moveFeature);
                tempSetupList[moveToIndex].FeatureGroupCollection.Add(tempGroup);                
            }

            SetupCollectionDataList = tempSetupList.Select(x=> new MachineSetup(x)).ToList();

            string strMsg = string.Format(Resources.MsgMoveToSetup, (Resources.LABELSetups + " " + (moveToIndex + 1).ToString()));
            GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, strMsg, (int)Constants.StatusMsgType.STATUS_MSG_WARNING);

            // The count taken before removal shows whether the source setup was deleted.
            int setupCountBeforeRemove = SetupCollectionDataList.Count;
            if(IsReRunCall)
                RemoveFeatureFromList(fromCount, selectedFeature);         
            else                   
                RemoveFeatureFromList(currentCount, selectedFeature);
            // When the deleted source setup came before the destination, the destination's index
            // drops by one. For example, moving the only feature of setup 0 to setup 2 deletes
            // setup 0, so the destination becomes index 1.
            if (SetupCollectionDataList.Count < setupCountBeforeRemove && (IsReRunCall ? fromCount : currentCount) < moveToIndex)
                moveToIndex--;

            SelectedSetupIndex = moveToIndex;
            RefreshSetupNamesAndButtonPanel();
            RefreshSetupButtonUI();
            IsResetEnable = true;
            // Check To See Whether Setup Is Deleted Because of Selected Feature Is Only Feature In That Setup
            if (!(moveToIndex < SetupCollectionDataList.Count))
                moveToIndex--;
            // Highlights the destination setup after its index has been kept within the list.
            HighLightSetup(SetupCollectionDataList[moveToIndex]);
        }

        /// <summary>
        /// Function removes the feature from the given setup and deletes groups and setups left empty
        /// </summary>
        /// <param name="index">Index of the setup from which you want to remove</param>
        /// <param name="removeFeature">Feature object which is to be removed.</param>
        private void RemoveFeatureFromList(int index, Feature removeFeature)
        {
            // Removes every feature sharing removeFeature's FeatureId from the groups of setup
            // index, renumbers any touched group that still has features, and drops groups that
            // become empty. If the setup is left with no groups, every group-less setup is
            // removed, the button at index goes too, a deletion message is shown, and the method
            // returns. Changes are made in place without a change notification; callers follow up
            // with the refresh methods.
            for (int i = 0; i < SetupCollectionDataList[index].FeatureGroupCollection.Count; i++)
            {
                if (SetupCollectionDataList[index].FeatureGroupCollection[i].FeatureList.Any(itr => (itr.FeatureId.Equals(removeFeature.FeatureId))))
                {
                    SetupCollectionDataList[index].FeatureGroupCollection[i].FeatureList.RemoveAll(itr => itr.FeatureId.Equals(removeFeature.FeatureId));
                    if (SetupCollectionDataList[index].FeatureGroupCollection[i].FeatureList.Count > 0)
                    {
                        // The base name comes from the first remaining feature, so remaining
                        // Slot-1 and Slot-3 become Slot-1 and Slot-2.
                        string ssConstant = new string(SetupCollectionDataList[index].FeatureGroupCollection[i].FeatureList[0].FeatureName.Where(c => c != '-' && (c < '0' || c > '9')).ToArray());
                        for (int z = 0; z < SetupCollectionDataList[index].FeatureGroupCollection[i].FeatureList.Count; z++)
                        {
                            SetupCollectionDataList[index].FeatureGroupCollection[i].FeatureList[z].FeatureName = ssConstant + "-" + (z + 1).ToString();
                        }
                    }
                    if (!(SetupCollectionDataList[index].FeatureGroupCollection[i].FeatureList.Count > 0))
                    {
                        SetupCollectionDataList[index].FeatureGroupCollection.RemoveAll(itr => itr.FeatureList.Count <= 0);
                        if (!(SetupCollectionDataList[index].FeatureGroupCollection.Count > 0))
                        {
                            SetupCollectionDataList.RemoveAll(itr => itr.FeatureGroupCollection.Count <= 0);
                            // The button is removed from the backing collection at the same index,
                            // keeping buttons aligned with setups.
                            setupButtonList.RemoveAt(index);
                            string strMsg = string.Format(Resources.MsgDeleteSetup, (Resources.LABELSetups + " " + (index + 1).ToString()));
                            GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, strMsg, (int)Constants.StatusMsgType.STATUS_MSG_WARNING);
                            return;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Calls corresponding hint on "Start Analysis" button click
        /// </summary>
        public void Execute()
        {
            // Start Analysis closes the mold classification widget, shows progress and locks
            // editing. It stores a copy of the current setups as last-run data for a later
            // BindSetupData to replay, then sets the workflow to the performing-analysis stage.
            GUI.HelperClasses.GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GUI.HelperClasses.GuiDataModel;
            String SelProc = (dataModel != null) ? dataModel.SelectedProcess : string.Empty;
            ViewHelper.RemoveMoldClassificationWidget(DocID);
            GUIApp.GetGuiAppInstance().ShowModelProgressBar(DocID, false, Resources.ProgressBarMsgInitializing, SelProc);
            GUIApp.GetGuiAppInstance().SetProgressValueText(Resources.ProgressBarMsgInitializing, 1, false);
            IsEditMachiningEnabled = false;
            CanStartAnalysis = false;
            if (dataModel != null)
                dataModel.LastRunSetupData = SetupCollectionDataList.Select(x => new MachineSetup(x)).ToList();            
            IsResetEnable = false;
            DocumentDataManager currentDM = GUIApp.GetGuiAppInstance().GetDocument(DocID);
            if (currentDM != null)
                currentDM.CurrentWorkflowStage = GuiFramework.WorkflowStage.PERFORMING_ANALYSIS;
           
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetManager != null)
            {
                // The part-class change is announced first; the machining start hint carrying the
                // current setups is sent only when that call returns no error.
                DFXError_e result = (DFXError_e)widgetManager.OnUpdate(new Hint(HintType.NOTIFY_PARTCLASS_CHANGE));
                if(result == DFXError_e.DFX_NO_ERROR)
                    widgetManager.OnUpdate(new Hint(HintType.MACHINECONTROL_START), SetupCollectionDataList);
            }
        }
        public void CancelExecution()
        {
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetManager == null)
                return;

            // Clears highlights, sets the workflow stage to performing-analysis and sends the
            // cancel hint; without a widget manager nothing happens and Reset stays as it was.
            widgetManager.OnUpdate(new Hint(HintType.WF_CLEAR_HIGHLIGHELEMENT));
            widgetManager.OnUpdate(new Hint(HintType.WF_SETSTAGE), new object[] { GuiFramework.WorkflowStage.PERFORMING_ANALYSIS });
            widgetManager.OnUpdate(new Hint(HintType.EDIT_MACHINING_ID_CANCEL));
            IsResetEnable = false;            
        }
        /// <summary>
        /// Clears all the modifications to the setup and rebinds original setups to the UI.
        /// </summary>
        public void ResetData()
        {
            // Editing stays off while rebinding. BindSetupData reads ResetSetupList and replaces
            // it with a copy of itself, and when no import is running it replays the moved
            // features stored as last-run data, so the reset view includes those moves.
            IsEditMachiningEnabled = false;
            SelectedSetupIndex = 0;
            BindSetupData(ResetSetupList,false);
            RefreshSetupButtonUI();
            IsResetEnable = false;
            GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Resources.ToolTipResetMachiningSetup, (int)Constants.StatusMsgType.STATUS_MSG_WARNING);

            IsEditMachiningEnabled = true;
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetManager != null)
            {
                // Other widgets are told through this hint that the setups were reset.
                widgetManager.OnUpdate(new Hint(HintType.MACHINECONTROL_RESET));             
            }
        }

        /// <summary>
        /// Hightlights the selected feature using Hint 
        /// </summary>
        /// <param name="selectedFeature">Feature object</param>
        public void HeighlightSelectedFeature(Feature selectedFeature)
        {
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetManager == null)
                return;
            if (selectedFeature != null)
            {
                // Existing highlights are cleared before the feature is highlighted, with zooming
                // following the data model's setting; a null feature changes nothing.
                widgetManager.OnUpdate(new Hint(HintType.WF_RESET_HIGHLIGHELEMENT));
                widgetManager.OnUpdate(new Hint(HintType.EDIT_SETUP_HIGHLIGHT_FEATURE), selectedFeature, IsZoomOnFailedChecked());
            }
        }
        /// <summary>
        /// Highlights the selected Setup UI using Hint.
        /// </summary>
        /// <param name="selectedSetup">MachineSetup object</param>
        public void HighLightSetup(MachineSetup selectedSetup)
        {
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetManager == null)
                return;

            // A null setup or a missing widget manager leaves the model highlighting unchanged.
            if (selectedSetup == null)
                return;

            widgetManager.OnUpdate(new Hint(HintType.WF_RESET_HIGHLIGHELEMENT));
            widgetManager.OnUpdate(new Hint(HintType.EDIT_SETUP_HIGHLIGHT_SETUP), selectedSetup);
        }

        /// <summary>
        /// Returns Whether the "Zoom on Failed Instance" checkbox is checked or not.
        /// </summary>
        /// <returns>returns true if the CheckBox is checked</returns>
        public Boolean IsZoomOnFailedChecked()
        {
            // Defaults to false when the document has no data model of the GUI type.
            GUI.HelperClasses.GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GUI.HelperClasses.GuiDataModel;
            if (dataModel == null)
                return false;            
            return dataModel.GetZoomOnFailedInstanceVal();
        }

        #endregion
    }
}
