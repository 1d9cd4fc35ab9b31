using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using GUI.HelperClasses;
using GUI.Interface;
using GUI.View;
using GuiFramework;
using GuiFramework.RefDefinitions;

namespace GUI.ViewModels
{
    /// <summary>
    /// Input Analysis Entity Selection VIEW MODEL
    /// </summary>
    public class InputAnalysisEntitySelectionVM : BaseWidgetControlVM
    {
        #region Data Members

        public bool IsFace = false;
        private bool IsImportedData = false;

        //MACHINED REGION SELECTION PART
        public bool machineRegionEntityAdding = false;
        /// <summary>
        /// Cleared before ContinueMachineRegionSelection is raised.
        /// </summary>
        private bool machineSelected = false;
        private bool machinedRegionVisibility = false;
        private bool linkedbodyselectionVisibility = false;
        private bool machineRegionTextVisibility = true;
        private bool stockSelectionVisibility = false;
        private bool stockShapeVisibility = false;
        private string selectedMachineRegion;
        private List<string> ListMachineRegion;
        private string grpBoxHeaderForFS;
        private bool listBoxEnable;
        private List<Entity> listSelectedFeature;
        private bool isEntitySelectionPointerEnabled = true;
        private bool isMachineEntitySelectionPointerEnabled = true;
        private bool isIMDeleteEnabled = false;
        private bool isEntitySelectionEnabled = true;
        /// <summary>
        /// Holds a StockShape description, not the enum value; ProcessInput converts it back.
        /// </summary>
        private string selectedStockShape = StockShape.AUTOMATIC.GetDescription();
        private bool isSMRemoveEnabled = true;
        private bool isSMRemoveAllEnabled = true;
        private List<Entity> listPullDirectionEntities;
        /// <summary>
        /// -1 marks that no pull-direction entry is selected.
        /// </summary>
        private int pullDirectionEntityIndex;
        private SolidColorBrush entFaceColor;
        /// <summary>
        /// Shared by IsIMDeleteEnabled and IsSMRemoveEnabled.
        /// </summary>
        public object deleteImage;
        private InputParameters inputParameters;
        private EntitySelectionFrom varEntitySelectionFrom;
        private int regionSelectedEntityIndex;
        private List<Entity> selectedMachineRegionEntity;
        private Entity selectedentity;
        private bool isMachineRegionChange;
        public PartingLineVM partingLineVM;
        public EntitySelectionFrom TempEntitySelectionFrom;
        public event EventHandler ContinueMachineRegionSelection;
        /// <summary>
        /// Raw start flag. CanStartAnalysis combines it with further checks and also rewrites it on
        /// every read.
        /// </summary>
        private bool bCanStartAnalysis;


        //Import Rule file all highlighted
        bool bIsImportRuleFileExists = true;
        //Edit machine setup
        private bool isEditMachineSetupChecked = false;
        private bool isEditMachineSetupGrpBoxVisibility = false;
        //Selection highlight
        private SolidColorBrush selectionBorderColorPri = new SolidColorBrush(Colors.LightGray);
        private SolidColorBrush selectionBackgroundPri = new SolidColorBrush(Colors.Transparent);
        private System.Windows.Thickness selectionBorderThicknessPri = new System.Windows.Thickness(1);
        private SolidColorBrush selectionBorderColorSec = new SolidColorBrush(Colors.LightGray);
        private SolidColorBrush selectionBackgroundSec = new SolidColorBrush(Colors.Transparent);
        private System.Windows.Thickness selectionBorderThicknessSec = new System.Windows.Thickness(1);
        /// <summary>
        /// Default Constructor
        /// </summary>
        public InputAnalysisEntitySelectionVM()
        {
            // Starts with the inactive delete image, matching isIMDeleteEnabled false.
            deleteImage = "../Images/Cancel1.png";
            IsEntitySelectionEnabled = true;
            IsEntitySelectionPointerEnabled = true;
            isMachineEntitySelectionPointerEnabled = true;
            IsMachineRegionChange = true;
            ListBoxEnable = true;
            ListMachineRegion = new List<string>();
            ListSelectedFeature = new List<Entity>();
            listPullDirectionEntities = new List<Entity>();
            // The order matters because ProcessInput and the MachineRegionChanged hint map these
            // entries to 0, 1 and 2.
            ListMachineRegion.Add(Properties.Resources.CmbBxRoughCastFeature);
            ListMachineRegion.Add(Properties.Resources.CmbBxFacedColor);
            ListMachineRegion.Add(Properties.Resources.CmbBxMachineFeature);
            // Set after the list is filled. Going through the setter also sets the rough-cast
            // group header.
            SelectedMachineRegion = ListMachineRegion[0];
            IsImportedData = false;

            // The handler restarts entity picking; the ListSelectedFeature setter raises this
            // event.
            ContinueMachineRegionSelection += OnContinueMachineRegionSelection;
            bIsImportRuleFileExists = true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or Sets Property SelectedMachineRegion, used to get or set the selected machine region combo box value.
        /// </summary>
        public string SelectedMachineRegion
        {
            get { return selectedMachineRegion; }
            set
            {
                selectedMachineRegion = value;
                // group box header is changing based on the region selected.
                if (selectedMachineRegion == Properties.Resources.CmbBxRoughCastFeature)
                {
                    GrpBoxHeaderForFS = Properties.Resources.GrpBoxHeaderMachineRoughFeatureSelection;
                }
                else if (selectedMachineRegion == Properties.Resources.CmbBxMachineFeature)
                {
                    GrpBoxHeaderForFS = Properties.Resources.GrpBoxHeaderMachineFeatureSelection;
                }
                else if (selectedMachineRegion == Properties.Resources.CmbBxFacedColor)
                {
                    GrpBoxHeaderForFS = Properties.Resources.GrpBoxHeaderMachineFaceColorSelection;
                }
                NotifyPropertyChanged("SelectedMachineRegion");
            }
        }
        /// <summary>
        /// Gets or Sets Property MachineRegionCollection, used to get or set Machine RegionCollection
        /// </summary>
        public List<String> MachineRegionCollection
        {
            get
            {
                return ListMachineRegion;
            }
            set
            {
                ListMachineRegion = value;
                NotifyPropertyChanged("MachineRegionCollection");
            }
        }
        /// <summary>
        /// Gets or Sets Property GrpBoxHeaderForFS, used to get or set feature selection group box header
        /// </summary>
        public string GrpBoxHeaderForFS
        {
            get
            {
                return grpBoxHeaderForFS;
            }
            set
            {
                grpBoxHeaderForFS = value;
                NotifyPropertyChanged("GrpBoxHeaderForFS");
            }
        }
        /// <summary>
        /// Gets or Sets Property MachinedRegionVisibility, This property is used to hide or unhide MachineRegionSelection grpbox.
        /// </summary>
        public bool MachinedRegionVisibility
        {
            get
            {
                return machinedRegionVisibility;
            }
            set
            {
                machinedRegionVisibility = value;
                NotifyPropertyChanged("MachinedRegionVisibility");
            }
        }
        /// <summary>
        /// Gets or Sets Property LinkedbodyselectionVisibility, This property is used to hide or unhide Linkedbody selection combobox.
        /// </summary>
        public bool LinkedbodyselectionVisibility
        {
            get
            {
                return linkedbodyselectionVisibility;
            }
            set
            {
                linkedbodyselectionVisibility = value;
                NotifyPropertyChanged("LinkedbodyselectionVisibility");
            }
        }
        /// <summary>
        /// This property is used to hide or unhide Machine Region text.
        /// </summary>
        public bool MachineRegionTextVisibility
        {
            get
            {
                return machineRegionTextVisibility;
            }
            set
            {
                machineRegionTextVisibility = value;
                NotifyPropertyChanged("MachineRegionTextVisibility");
            }
        }
        /// <summary>
        /// This property is used to hide or unhide Stock Selection Groupbox.
        /// </summary>
        public bool StockSelectionVisibility
        {
            get
            {
                return stockSelectionVisibility;
            }
            set
            {
                stockSelectionVisibility = value;
                NotifyPropertyChanged("StockSelectionVisibility");
            }
        }
        /// <summary>
        /// This property is used to hide or unhide Stock Shape Section.
        /// </summary>
        public bool StockShapeVisibility
        {
            get
            {
                return stockShapeVisibility;
            }
            set
            {
                stockShapeVisibility = value;
                NotifyPropertyChanged("StockShapeVisibility");
            }
        }
        /// <summary>
        /// Gets or Sets Property ListBoxEnable, used to disable ListBox selection on start analysis button click
        /// </summary>
        public bool ListBoxEnable
        {
            get
            {
                return listBoxEnable;
            }
            set
            {
                listBoxEnable = value;
                NotifyPropertyChanged("ListBoxEnable");
            }
        }
        /// <summary>
        /// Gets or Sets Property ListSelectedFeature, property used to get or set machinede feature Entity
        /// </summary>
        public List<Entity> ListSelectedFeature
        {
            get
            {
                return listSelectedFeature;
            }
            set
            {
                // Stores the reference as given; callers pass a fresh list so the notification
                // refreshes the bound view.
                listSelectedFeature = value;

                // In rough-cast mode one picked entity locks further picking and enables delete,
                // unless the linked-body selector is shown.
                if (SelectedMachineRegion == Properties.Resources.CmbBxRoughCastFeature)
                {
                    if (listSelectedFeature.Count >= 1 && !LinkedbodyselectionVisibility)
                    {
                        isIMDeleteEnabled = true;
                        IsMachineEntitySelectionPointerEnabled = false;
                    }
                    else
                    {
                        isIMDeleteEnabled = false;
                        IsMachineEntitySelectionPointerEnabled = true;
                    }
                    NotifyPropertyChanged("IsIMDeleteEnabled");
                    NotifyPropertyChanged("IsMachineEntitySelectionPointerEnabled");
                }
                else
                {
                    // Other modes always keep both pointers enabled, whatever the count.
                    IsEntitySelectionPointerEnabled = true;
                    NotifyPropertyChanged("IsEntitySelectionPointerEnabled");
                    IsMachineEntitySelectionPointerEnabled = true;
                    NotifyPropertyChanged("IsMachineEntitySelectionPointerEnabled");
                }

                NotifyPropertyChanged("ListSelectedFeature");
                // machineSelected is cleared before the event is raised, so one assignment
                // continues the selection at most once, even if the handler assigns the list
                // again.
                if (machineRegionEntityAdding && machineSelected)
                {
                    machineSelected = false;
                    if (ContinueMachineRegionSelection != null)
                        ContinueMachineRegionSelection(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Gets or Sets Property ListPullDirectionEntities, property used to get or set pull directionEntities.
        /// </summary>
        public List<Entity> ListPullDirectionEntities
        {
            get
            {
                return listPullDirectionEntities;
            }
            private set
            {
                listPullDirectionEntities = value;
                NotifyPropertyChanged("ListPullDirectionEntities");
            }
        }
        /// <summary>
        /// Gets or Sets property PullDirectionEntityIndex, used to get or set pull direction entities
        /// </summary>
        public int PullDirectionEntityIndex
        {
            get
            {
                return pullDirectionEntityIndex;
            }
            set
            {
                pullDirectionEntityIndex = value;
                NotifyPropertyChanged("PullDirectionEntityIndex");
            }
        }
        /// <summary>
        ///  Gets or Sets Property EntFaceColor, used to get or set EntFaceColor.
        /// </summary>
        public SolidColorBrush EntFaceColor
        {
            get
            {
                return entFaceColor;
            }
            set
            {
                entFaceColor = value;
                // Any colour assignment marks a face selection and expands the swatch; in this
                // class only the CanStartAnalysis getter resets IsFace.
                IsFace = true;
                NotifyPropertyChanged("EntFaceColor");
                NotifyPropertyChanged("FaceCanvasHeight");
            }
        }
        /// <summary>
        /// Gets is property IsFaceSelected, used to get whether the Entity is face or not. It is used when we are selecting entity from pull down features.
        /// </summary>
        public bool IsFaceSelected
        {
            get
            {
                if (IsFace)
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// Gets property FaceCanvasHeight, used to get FaceCanvasHeight for binding control and set the height based on the condition.
        /// </summary>
        public double FaceCanvasHeight
        {
            get
            {
                // 15 shows the colour swatch, and 0 collapses it.
                if (IsFace)
                    return 15;
                else
                    return 0;
            }
        }
        /// <summary>
        /// Gets Clear Image.
        /// </summary>
        public object DeleteImage
        {
            get
            {
                return deleteImage;
            }
        }
        /// <summary>
        /// Gets, Sets the Pointer icon for the Entity Selection based on CAD type
        /// </summary>
        public bool IsEntitySelectionPointerEnabled
        {
            get { return isEntitySelectionPointerEnabled; }
            set
            {
                isEntitySelectionPointerEnabled = value;
                NotifyPropertyChanged("IsEntitySelectionPointerEnabled");
            }
        }
        /// <summary>
        /// Gets, Sets the Pointer icon for the Machine Entity Selection based on CAD type
        /// </summary>
        public bool IsMachineEntitySelectionPointerEnabled
        {
            get { return isMachineEntitySelectionPointerEnabled; }
            set
            {
                isMachineEntitySelectionPointerEnabled = value;
                NotifyPropertyChanged("IsMachineEntitySelectionPointerEnabled");
            }
        }
        /// <summary>
        /// Gets or Sets Property IsIMDeleteEnabled, used to get or set Machined feature  Cancel button state.
        /// </summary>
        public bool IsIMDeleteEnabled
        {
            get
            {
                return isIMDeleteEnabled;
            }
            set
            {
                isIMDeleteEnabled = value;
                // Active image when true, inactive when false; the same field is also written by
                // IsSMRemoveEnabled.
                if (isIMDeleteEnabled)//if selected non-empty
                {
                    deleteImage = "../Images/Cancel.png";
                }
                else
                {
                    deleteImage = "../Images/Cancel1.png";
                }
                NotifyPropertyChanged("DeleteImage");
                NotifyPropertyChanged("IsIMDeleteEnabled");
            }
        }
        /// <summary>
        /// Gets or Sets Property IsEntitySelectionEnabled, used to throw intimation when model is modified on run.
        /// </summary>
        public bool IsEntitySelectionEnabled
        {
            get
            {
                return isEntitySelectionEnabled;
            }
            set
            {
                isEntitySelectionEnabled = value;
                NotifyPropertyChanged("IsEntitySelectionEnabled");
            }
        }
        /// <summary>
        /// Get list of enum descriptions of the stock shapes.
        /// </summary>
        public List<string> StockShapeOptions
        {
            get
            {
                // Rebuilt from the enum descriptions on each read.
                return UtilityHelper.GetEnumDescriptions(typeof(StockShape)).ToList();
            }
        }
        /// <summary>
        /// Gets or Sets Property SelectedStockShape, used to get or set SelectedStockShape value.
        /// </summary>
        public string SelectedStockShape
        {
            get { return selectedStockShape; }
            set
            {
                selectedStockShape = value;
                NotifyPropertyChanged("SelectedStockShape");
            }
        }
        /// <summary>
        /// Gets or Sets Property InputParameters, used to get or InputParameters Entity.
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
                if (inputParameters != null)
                {
                }
            }
        }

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
        /// Gets or Sets Property IsSMRemoveEnabled, used to get or set Machined feature  Cancel button state.
        /// </summary>
        public bool IsSMRemoveEnabled
        {
            get
            {
                return isSMRemoveEnabled;
            }
            set
            {
                isSMRemoveEnabled = value;
                // Shares deleteImage with IsIMDeleteEnabled; whichever was set last decides the
                // image shown.
                if (isSMRemoveEnabled)//if selected non-empty
                {
                    deleteImage = "../Images/Cancel.png";
                }
                else
                {
                    deleteImage = "../Images/Cancel1.png";
                }
                NotifyPropertyChanged("DeleteImage");
                NotifyPropertyChanged("IsSMRemoveEnabled");
            }
        }
        /// <summary>
        /// Gets or sets value of RegionSelectedEntityIndex
        /// </summary>
        public int RegionSelectedEntityIndex
        {
            get
            {
                return regionSelectedEntityIndex;
            }
            set
            {
                regionSelectedEntityIndex = value;
                NotifyPropertyChanged("RegionSelectedEntityIndex");
            }
        }
        /// <summary>
        /// property used to get selected machined Entity
        /// </summary>
        public List<Entity> SelectedMachineRegionEntity
        {
            get
            {
                return selectedMachineRegionEntity;
            }
            set
            {
                selectedMachineRegionEntity = value;
                NotifyPropertyChanged("SelectedMachineRegionEntity");
            }
        }
        /// <summary>
        /// property used to get or set selected Entity.
        /// </summary>
        public Entity Selectedentity
        {
            get { return selectedentity; }
            set
            {
                selectedentity = value;
            }
        }
        /// <summary>
        /// Gets, Sets whether Machine Region is Changed or not.
        /// </summary>
        public bool IsMachineRegionChange
        {
            get { return isMachineRegionChange; }
            set
            {
                isMachineRegionChange = value;
                NotifyPropertyChanged("IsMachineRegionChange");
            }
        }
        
        #region Workflow button state

        /// <summary>
        /// Gets CanWorkflowExecute, used to get the CAD type based boolean value to tell once the model is modified which cannot be udpated. 
        ///                              : other it depends on DataWritingStatus and RunningDocumentsCount properties
        /// </summary>
        public bool CanWorkflowExecute
        {
            get
            {
                DocumentDataManager docDataManager = GUIApp.GetGuiAppInstance().GetDocument(DocID);
                // False when no document is registered for DocID.
                bool canSchemaModify = !(docDataManager == null) && docDataManager.CanSchemaModify();
                return canSchemaModify;
            }
        }

        /// <summary>
        /// Gets CanCancel, used to get the CAD type based boolean value telling whether the cancel button must be enabled or not 
        /// </summary>
        public bool CanCancel
        {
            get
            {
                DocumentDataManager docDataManager = GUIApp.GetGuiAppInstance().GetDocument(DocID);
                // A missing document makes canWorkflowCancel true, but CanWorkflowExecute is then
                // false. The result is therefore still false unless the CATIA rerun flag below
                // applies.
                bool canWorkflowCancel = (docDataManager == null) || (docDataManager.CurrentWorkflowStage == WorkflowStage.STAGE_ANALYSIS) ||
                                                                      (docDataManager.CurrentWorkflowStage == WorkflowStage.STAGE_RESULT_DATA_AVAILABLE) ||
                                                                      (docDataManager.CurrentWorkflowStage == WorkflowStage.STAGE_DATA_SAVED);

                // Bug #4248: Selected region of work piece shape changed while machined setup is open. 
                if (CADTypes.CATIA == GUIApp.GetGuiAppInstance().CurrentCadType || CADTypes.CATIAPART == GUIApp.GetGuiAppInstance().CurrentCadType)
                {
                    // After a rerun on a modified model, CATIA enables Cancel regardless of
                    // document stage and schema state.
                    if (GUIApp.GetGuiAppInstance().IsCADModelModifiedAndRerun == true)
                    {
                        return (true);
                    }
                    else
                    {
                        // For CATIA, cancel button should not be enabled after analysis. (After analysis IsEntitySelectionEnabled is disabled)
                        return (CanWorkflowExecute && canWorkflowCancel && IsEntitySelectionEnabled);
                    }
                }

                // Other CAD types ignore IsEntitySelectionEnabled here.
                return (CanWorkflowExecute && canWorkflowCancel);
            }
        }
        #endregion
        /// <summary>
        /// Gets Property IsSMRemoveAllEnabled, used to get Machined feature Remove All button state.
        /// </summary>
        public bool IsSMRemoveAllEnabled
        {
            get
            {
                return isSMRemoveAllEnabled;
            }
        }
        /// <summary>
        /// Gets the tool tip for Ok button based the stage of process.
        /// </summary>
        public string ToolTipOkBtn { get; private set; }
        /***********************************************************************/
        /// <summary>
        /// Validate all the fields in markup
        /// and enabled the run button if and only if valid values are enter
        /// </summary>
        public bool CanStartAnalysis
        {
            get
            {
                // Reading this property has side effects: it rewrites bCanStartAnalysis,
                // ToolTipOkBtn and IsFace. Every NotifyPropertyChanged("CanStartAnalysis")
                // therefore re-runs these rules against the current selection and document state.
                DocumentDataManager docDataManager = GUIApp.GetGuiAppInstance().GetDocument(DocID);
                // Get writing status, so that Run button will be disabled if data stored in database.
                bool dataWritingComplete = (docDataManager != null) && docDataManager.CanSchemaModify();
                // errorMsg gets text only when IsValidInputProvided runs and finds a data model.
                // When InputParameters is null or the analysis type is complete, it stays empty,
                // and so does the tooltip that is copied from it below.
                string errorMsg = string.Empty;
                bool inputValid = true;
                bool partStateValid = true;
                
                // Complete analyses skip the entity check.
                if (InputParameters != null && InputParameters.AnalysisType != Properties.Resources.WINPUT_AnalysisTypeComplete)
                    inputValid = IsValidInputProvided(ref errorMsg);
                bool anotherDocAnalysisWait = GUIApp.GetGuiAppInstance().IsAnalysisRunningForOtherDocuments(DocID);
                // Tooltip precedence follows statement order. Each later failing check overwrites
                // the earlier text, so "analysis running" beats "data writing", and imported data
                // beats all of them until the region checks below replace it again.
                ToolTipOkBtn = Properties.Resources.MsgStartAnalysis;
                if (false == inputValid)
                    ToolTipOkBtn = errorMsg;
                if (false == dataWritingComplete)
                    ToolTipOkBtn = Properties.Resources.MsgDataWritingInProgress;
                // bCanStartAnalysis still holds the value left by the previous read or by the last
                // hint here; it is recomputed only further down.
                if (false == bCanStartAnalysis)
                    ToolTipOkBtn = Properties.Resources.MsgAnalysisRunning;
                if (true == anotherDocAnalysisWait)
                    ToolTipOkBtn = Properties.Resources.MsgAnalysisRunning;
                //Import Rule file all highlighted
                if (IsImportedData)
                {
                    ToolTipOkBtn = Properties.Resources.MsgInvalidInput;
                }

                // The face colour swatch collapses once no machined entity is left, because IsFace
                // drives FaceCanvasHeight and OnUpdate re-notifies that height after this
                // property.
                if (MachinedRegionVisibility && !(ListSelectedFeature.Count > 0))
                {
                    IsFace = false;
                }

                // Disable Ok button if pull direction is deleted but machined feature is not deleted.
                // Bug #4095: Analysis is not running although Ok Button is enabled, if pull direction is deleted only. 
                GuiDataModel guiDataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                WidgetManager wfWMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                var WDGet = wfWMgr.GetWidgets(DocID, RefDefinitions.WidgetWorkflow.STANDARD).OfType<EditMachiningSetup>().FirstOrDefault();
                // && binds tighter than ||, so the start is blocked when the visible
                // machined-region list is empty or the visible stock section has no pull
                // direction. Either one alone is enough.
                if (MachinedRegionVisibility && !(ListSelectedFeature.Count > 0) ||
                        StockSelectionVisibility && !(ListPullDirectionEntities.Count > 0))
                {
                    bCanStartAnalysis = false;
                    ToolTipOkBtn = errorMsg;
                 
                }
                else if (IsEditMachineSetupGrpBoxVisibility && MachinedRegionVisibility == false && StockSelectionVisibility == false)
                {
                    bool bisDisabled = false;
                    // Only a part modified while an EditMachiningSetup widget is open disables the
                    // start. A modified part with no such widget still counts as valid in this
                    // branch.
                    if (guiDataModel.m_bIsPartModified && WDGet == null)
                    {
                        bisDisabled = false;
                    }
                    else if (guiDataModel.m_bIsPartModified)
                    {
                        bisDisabled = true;
                    }
                    ToolTipOkBtn = Properties.Resources.MsgStartAnalysis;
                    bCanStartAnalysis = !bisDisabled;
                    partStateValid = !bisDisabled;
                }
                else
                {
                    bool bisDisabled = false;
                    if (guiDataModel.m_bIsPartModified && WDGet == null)
                    {
                        bisDisabled = false;
                    }
                    else if (guiDataModel.m_bIsPartModified)
                    {
                        bisDisabled = true;
                    }
                    bCanStartAnalysis = !bisDisabled;
                    partStateValid = !bisDisabled;                    
                }

                NotifyPropertyChanged("ToolTipOkBtn");
                if (CADTypes.CATIA == GUIApp.GetGuiAppInstance().CurrentCadType || CADTypes.CATIAPART == GUIApp.GetGuiAppInstance().CurrentCadType)
                {
                    // For CATIA the start also needs IsEntitySelectionEnabled and an unmodified
                    // part. Here m_bIsPartModified blocks the start on its own, even when no
                    // EditMachiningSetup widget is open, unlike the branch rules above.
                    return (bCanStartAnalysis && dataWritingComplete && inputValid && partStateValid && !anotherDocAnalysisWait && IsEntitySelectionEnabled && !guiDataModel.m_bIsPartModified && bIsImportRuleFileExists);
                }
                else
                {
                    return (bCanStartAnalysis && dataWritingComplete && inputValid && partStateValid && !anotherDocAnalysisWait && bIsImportRuleFileExists);
                }               
            }
        }
        /******************************Edit Machine Setup ************************************/
        /// <summary>
        /// Gets or Sets property IsEditMachineSetupChecked, Gets or Sets whether edit machine setup checkbox is checked or not
        /// </summary>
        public bool IsEditMachineSetupChecked
        {
            get
            {
                return isEditMachineSetupChecked;
            }
            set
            {
                isEditMachineSetupChecked = value;
                NotifyPropertyChanged("IsEditMachineSetupChecked");
            }
        }
        /// <summary>
        /// Gets or Sets property IsEditMachineSetupGrpBoxVisibility, Gets or Sets whether Edit machine setup check box must be visiblle or not.
        /// </summary>
        public bool IsEditMachineSetupGrpBoxVisibility
        {
            get
            {
                return isEditMachineSetupGrpBoxVisibility;
            }
            set
            {
                isEditMachineSetupGrpBoxVisibility = value;
                NotifyPropertyChanged("IsEditMachineSetupGrpBoxVisibility");
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// check the validity of user input and return wheter the input is valid
        /// and an error message explaining the problem with the input if the user input needs to change
        /// </summary>
        /// <param name="oErrorMsg">ref param</param>
        /// <returns></returns>
        private bool IsValidInputProvided(ref string oErrorMsg)
        {
            // All is true for an empty list, so the Count test below decides that case.
            bool bisEntityExist = ListSelectedFeature.All(i => i.IsEntityExist == true);
            GuiDataModel guiDataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            // A missing data model counts as invalid and leaves oErrorMsg unchanged.
            if (guiDataModel == null)
                return false;
            // Valid when there is at least one machined entity and all of them exist, or when a
            // pull direction is set; e.g. an empty machined list with one pull entity passes.
            bool bIsValidInputProvided = (((ListSelectedFeature.Count() > 0 && bisEntityExist) || ListPullDirectionEntities.Count > 0));
            // The message is set even on success; callers read it only when the result is false.
            oErrorMsg = Properties.Resources.MsgInvalidInput;
            return bIsValidInputProvided;
        }
        /// <summary>
        /// Validate user input and then kick off execution of the computation.
        /// </summary>
        public void ProcessInput()
        {

            if (LinkedbodyselectionVisibility == false)
            {
                IsMachineRegionChange = false;
                NotifyPropertyChanged("IsMachineRegionChange");
            }
            WidgetManager wfWMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            // Everything below needs the widget manager. Without one, only IsMachineRegionChange
            // has changed.
            if (wfWMgr != null)
            {
                // remove any later workflow widget
                // clear standard widget also
                // clear material handling widget also
                wfWMgr.ClearWidgets(RefDefinitions.WidgetWorkflow.ANLS_SELECTION);
                if (GUIApp.GetGuiAppInstance().CanCostModuleExecute())
                    wfWMgr.ClearWidgets(RefDefinitions.WidgetWorkflow.MANUFACTURING_COST); // 3rd stage widgets
                ViewHelper.RemoveMoldClassificationWidget(DocID);
                ViewHelper.RemoveMachineSetupWidget(DocID);
                // clear GuiDataModel data.
                GuiDataModel guiDataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                if (guiDataModel != null)
                    guiDataModel.Cleanup();

                // disable run button
                bCanStartAnalysis = false;
                // The start button, the list and all pickers are disabled here. OnUpdate
                // re-enables them on POST_COMPUTATION, undo, import or reload hints.
                ListBoxEnable = false;
                NotifyPropertyChanged("CanStartAnalysis");
                NotifyPropertyChanged("ListBoxEnable");
                IsEntitySelectionEnabled = false;
                IsEntitySelectionPointerEnabled = false;
                IsIMDeleteEnabled = false;
                IsMachineEntitySelectionPointerEnabled = false;
                // Ms-818 fix
                if (StockSelectionVisibility)
                {
                    // The pull list is handed over by reference, while the machined list below is
                    // copied. A later in-place Clear of ListPullDirectionEntities therefore also
                    // empties the pull list in these parameters.
                    if (ListPullDirectionEntities != null)
                        inputParameters.PullDirectionEntities = ListPullDirectionEntities;
                    // SelectedStockShape must be one of the StockShapeOptions descriptions for
                    // this conversion back to the enum.
                    inputParameters.StockShape = UtilityHelper.GetEnumValueFromDescription<StockShape>(SelectedStockShape);
                }
                int iSelectedRegion = 0;
                if (MachinedRegionVisibility)
                {
                    if (ListSelectedFeature != null)
                    {
                        // LastRunSetupData is kept only when the new selection has the same entity
                        // IDs in the same order as the last run; e.g. [A,B] followed by [B,A]
                        // clears it. Nothing is cleared when the previous list is null or empty.
                        if (inputParameters.MachineRegionAnalysisEntities != null && inputParameters.MachineRegionAnalysisEntities.Count > 0)
                        {
                            if (inputParameters.MachineRegionAnalysisEntities.Count != ListSelectedFeature.Count)
                            {
                                guiDataModel.LastRunSetupData.Clear();
                            }
                            else
                            {
                                for (int iEntCount = 0; iEntCount < inputParameters.MachineRegionAnalysisEntities.Count; iEntCount++)
                                {
                                    if (inputParameters.MachineRegionAnalysisEntities[iEntCount].EntityID == ListSelectedFeature[iEntCount].EntityID)
                                    {
                                    }
                                    else
                                    {
                                        guiDataModel.LastRunSetupData.Clear();
                                        break;
                                    }
                                }
                            }
                        }
                        // Copied with ToList, so later picks do not alter the parameters handed to
                        // this run.
                        inputParameters.MachineRegionAnalysisEntities = ListSelectedFeature.ToList();
                    }
                    GuiDataModel m_GuiDataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                    if (m_GuiDataModel != null)
                    {
                        m_GuiDataModel.SelectedProcess = inputParameters.Process;
                        m_GuiDataModel.IsResultObtainedFrmProfileRun = false;
                    }
                    // 0, 1 and 2 follow the order in which the constructor fills the region combo.
                    // The value stays 0 when the machined section is hidden.
                    if (SelectedMachineRegion == Properties.Resources.CmbBxRoughCastFeature)
                    {
                        iSelectedRegion = 0; // Selected machined region RAW machined setup area
                    }
                    else if (SelectedMachineRegion == Properties.Resources.CmbBxFacedColor)
                    {
                        iSelectedRegion = 1; // Selected machined region FACE machined setup area
                    }
                    else if (SelectedMachineRegion == Properties.Resources.CmbBxMachineFeature)
                    {
                        iSelectedRegion = 2; // Selected machined region FEATURE machined setup area
                    }
                }
                if (IsEditMachineSetupGrpBoxVisibility == true)
                {
                    // Updated only while the edit-setup group is visible; otherwise the previous
                    // value in inputParameters is kept. The flag also needs the machining-setup
                    // display to be on.
                    inputParameters.IsEditMachineSetupCheck = isEditMachineSetupChecked && guiDataModel.IsDisplayMachiningSetupOn();
                }
                
                // POST_COMPUTATION is sent only when the start request reports no error. The
                // region text is stored just before it, so the parameters carry the current combo
                // value.
                DFXError_e error1 = (DFXError_e)wfWMgr.OnUpdate(new Hint(HintType.StartStopComputation));
                if (error1 == DFXError_e.DFX_NO_ERROR)
                {
                    // SMChangeRequest - 10604 - enable getting Partline or Parting Surface data based on combo
                    // selection For Partline - Selected combo index = 0; and for Parting surface - selected combo
                    // index = 1
                    inputParameters.MachiningRegionType = SelectedMachineRegion;
                   wfWMgr.OnUpdate(new Hint(HintType.POST_COMPUTATION), inputParameters, iSelectedRegion);
                }
            }
        }

        /// <summary>
        /// Cancel current widget and display the last widget.
        /// Or close this document.
        /// </summary>
        public void ProcessCancel()
        {
            WidgetManager wfWMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (wfWMgr == null)
                return;
            // The widgets are reloaded from the model at STAGE_ANALYSIS first, and only afterwards
            // are the selection and edit widgets removed.
            wfWMgr.OnUpdate(new Hint(HintType.LoadWidgetFromModel), WorkflowStage.STAGE_ANALYSIS);

            InputAnalysisEntitySelection inputAnalysisEntitySelectionWidget = wfWMgr.GetWidgets(DocID, RefDefinitions.WidgetWorkflow.STANDARD).OfType<InputAnalysisEntitySelection>().FirstOrDefault();
            if (inputAnalysisEntitySelectionWidget != null)
            {
                wfWMgr.RemoveWidget(inputAnalysisEntitySelectionWidget);
                
            }
            EditMachiningSetup EditMachiningSetupWidget = wfWMgr.GetWidgets(DocID, RefDefinitions.WidgetWorkflow.STANDARD).OfType<EditMachiningSetup>().FirstOrDefault();
            if (EditMachiningSetupWidget != null)
            {
                wfWMgr.RemoveWidget(EditMachiningSetupWidget);
               
            }

            EditMoldClassification editMoldClassificationWidget = wfWMgr.GetWidgets(DocID, RefDefinitions.WidgetWorkflow.STANDARD).OfType<EditMoldClassification>().FirstOrDefault();
            if (editMoldClassificationWidget != null)
            {
                wfWMgr.RemoveWidget(editMoldClassificationWidget);
            }

            InputSelection inputSelectionWidget = wfWMgr.GetWidgets(DocID, RefDefinitions.WidgetWorkflow.STANDARD).OfType<InputSelection>().FirstOrDefault();
            // Only CREO with an InputSelection widget expands that widget; every other case
            // expands InputWidget.
            if (inputSelectionWidget != null && GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.CREO)
                ViewHelper.ExpandInputWidget<InputSelection>(DocID);
            else
                ViewHelper.ExpandInputWidget<InputWidget>(DocID);

            wfWMgr.OnUpdate(new Hint(HintType.BasicInputError));
        }

        /// <summary>
        /// Clears the selected entities and the input parameters.
        /// </summary>
        public override void Cleanup()
        {
            // Lists are cleared in place, so every holder of the same reference is emptied too.
            // This includes parameters that received the pull list in ProcessInput and lists taken
            // from imported or restored parameters.
            if (ListSelectedFeature != null)
                ListSelectedFeature.Clear();
            if (ListPullDirectionEntities != null)
                ListPullDirectionEntities.Clear();

            // BOM fix - clear Input Parameters
            InputParameters = null;
            Selectedentity = null;
        }

        /// <summary>
        /// Process hints from the model
        /// </summary>
        public override void OnUpdate(IHint hint, params object[] hintData)
        {
            if (hint.GetHint() == HintType.EntityExtentionFeedback && hintData.GetLength(0) >= 1)
            {
                // The entity comes either directly in hintData[0] or as the first element of the
                // object[] in hintData[1].
                if (hintData[0] != null || hintData[1] != null)
                {
                   
                    if (VarEntitySelectionFrom == EntitySelectionFrom.FEATURE_GROUP_SELECTION || VarEntitySelectionFrom == EntitySelectionFrom.FEATURE_SELECTION ||
                        VarEntitySelectionFrom == EntitySelectionFrom.LINKED_BODY)
                    {
                        Entity strEntity = hintData[0] as Entity;
                        if (strEntity == null)
                        {
                            if (hintData.Length >= 1)
                            {
                                object[] hintDataEntity = hintData[1] as object[];
                                if (hintDataEntity.Length >= 1)
                                    strEntity = hintDataEntity[0] as Entity;
                            }
                        }
                        // GetRange(0, Count) takes a shallow copy, so the edits below leave the
                        // bound list untouched. The setter then assigns the new reference, raises
                        // the change notification and re-evaluates the pointer and delete states.
                        var entityList = ListSelectedFeature.GetRange(0, ListSelectedFeature.Count);
                        if (strEntity != null)
                        {
                            int index = GetEntityPositionIndex(strEntity);
                            // A feature-group pick replaces the whole selection instead of adding
                            // to it; ClearEntities only clears the highlights for this source.
                            if (VarEntitySelectionFrom == EntitySelectionFrom.FEATURE_GROUP_SELECTION)
                            {
                                entityList.Clear();
                                ClearEntities(EntitySelectionFrom.FEATURE_GROUP_SELECTION);
                            }
                            // A new entity is appended and a repeated one is never added twice.
                            // The count before the append becomes the new item's index, e.g. 3
                            // entries give index 3.
                            if (index < 0)
                            {
                                 entityList.Add(strEntity);
                            }
                            // Outside CATIA a repeated pick only moves RegionSelectedEntityIndex
                            // to the existing entry. On CATIA it takes the entity out of the list
                            // and clears the highlights.
                            if (index >= 0)
                            {
                                RegionSelectedEntityIndex = index;
                                DocumentDataManager doc = GUIApp.GetGuiAppInstance().GetDocument(DocID);
                                if ((CADTypes.CATIA == GUIApp.GetGuiAppInstance().CurrentCadType || CADTypes.CATIAPART == GUIApp.GetGuiAppInstance().CurrentCadType))
                                {                                    
                                    if (doc.DocType == DfmDocType_e.ASSEMBLY)
                                    {
                                        // Remove the given entity (strEntity) from entityList, 
                                        // If entityList contains an entity with same features name and also entity with same component path as the given entity
                                        if (entityList.Any(e => strEntity.EntityID == e.EntityID) && entityList.Any(e => strEntity.AsmCompPathStr == e.AsmCompPathStr))
                                            entityList.Remove(entityList.FirstOrDefault(e => strEntity.EntityID == e.EntityID));
                                        // In some cases it is not possible to select the same entity(feature/face) in different component, example: 3D sketch, face selection
                                        ClearHighlightedData();                                        
                                    }
                                    else
                                    {
                                        // Remove the given entity (strEntity) from entityList, 
                                        // If entityList contains an entity with same features name 
                                        if (entityList.Any(e => strEntity.EntityID == e.EntityID))
                                            entityList.Remove(entityList.FirstOrDefault(e => strEntity.EntityID == e.EntityID));
                                        // In some cases it is not possible to select the same entity(feature/face) in different component, example: 3D sketch, face selection
                                        ClearHighlightedData();
                                    }
                                }
                            }
                            else
                                RegionSelectedEntityIndex = ListSelectedFeature.Count;
                        }
                        ListSelectedFeature = entityList;
                    }
                    else if (VarEntitySelectionFrom == EntitySelectionFrom.FACE_SELECTION)
                    {
                        Entity strEntity = hintData[0] as Entity;
                        if (strEntity == null)
                        {
                            if (hintData.Length >= 1)
                            {
                                object[] hintDataEntity = hintData[1] as object[];
                                if (hintDataEntity.Length >= 1)
                                    strEntity = hintDataEntity[0] as Entity;
                            }
                        }
                        var entityList = ListSelectedFeature.GetRange(0, ListSelectedFeature.Count);
                        if (strEntity != null)
                        {
                            // Face picks are matched by colour, not by ID, so picking another face
                            // of a colour already listed selects that entry instead of adding one.
                            int index = GetEntityPositionIndexForColor(strEntity);
                            if (index < 0)
                            {
                                entityList.Add(strEntity);
                                // Setting EntFaceColor also sets IsFace, which gives the swatch
                                // its 15-unit height.
                                EntFaceColor = new SolidColorBrush(Color.FromScRgb(255,
                                    (float)strEntity.entityClr.m_R, (float)strEntity.entityClr.m_G, (float)strEntity.entityClr.m_B));
                            }
                            if (index >= 0)
                            {
                                RegionSelectedEntityIndex = index;
                                DocumentDataManager doc = GUIApp.GetGuiAppInstance().GetDocument(DocID);
                                if ((CADTypes.CATIA == GUIApp.GetGuiAppInstance().CurrentCadType || CADTypes.CATIAPART == GUIApp.GetGuiAppInstance().CurrentCadType))
                                {
                                    if (doc.DocType == DfmDocType_e.ASSEMBLY)
                                    {
                                        // Remove the given entity (strEntity) from entityList, 
                                        // If entityList contains an entity with same features name and also entity with same component path as the given entity
                                        if (entityList.Any(e => strEntity.EntityID == e.EntityID) && entityList.Any(e => strEntity.AsmCompPathStr == e.AsmCompPathStr))
                                            entityList.Remove(entityList.FirstOrDefault(e => strEntity.EntityID == e.EntityID));
                                        // In some cases it is not possible to select the same entity(feature/face) in different component, example: 3D sketch, face selection
                                        ClearHighlightedData();
                                    }
                                    else
                                    {
                                        // Remove the given entity (strEntity) from entityList, 
                                        // If entityList contains an entity with same features name 
                                        if (entityList.Any(e => strEntity.EntityID == e.EntityID))
                                            entityList.Remove(entityList.FirstOrDefault(e => strEntity.EntityID == e.EntityID));
                                        // In some cases it is not possible to select the same entity(feature/face) in different component, example: 3D sketch, face selection
                                        ClearHighlightedData();
                                    }
                                }
                            }
                            else
                                RegionSelectedEntityIndex = ListSelectedFeature.Count;
                        }
                        ListSelectedFeature = entityList;
                        NotifyPropertyChanged("EntFaceColor");
                    }
                    else if (VarEntitySelectionFrom == EntitySelectionFrom.PULL_DIRECTION)
                    {
                        Entity strEntity = hintData[0] as Entity;
                        if (strEntity == null)
                        {
                            if (hintData.Length >= 1)
                            {
                                object[] hintDataEntity = hintData[1] as object[];
                                if (hintDataEntity.Length >= 1) strEntity = hintDataEntity[0] as Entity;
                            }
                        }
                        // GetRange(0, Count) is a shallow copy; the bound list changes only when
                        // the new reference is assigned below.
                        var entityList = listPullDirectionEntities.GetRange(0, listPullDirectionEntities.Count);
                        if (strEntity != null)
                        {
                            int index = GetEntityPositionIndex(strEntity);
                            int pullDirectionIndex = GetPullingDirEntityIndex(strEntity);
                            // Only one pull direction is kept: a pick found in neither list
                            // replaces the previous one. A pick that is already a machined entity
                            // is never added as pull direction.
                            if (index < 0 && pullDirectionIndex < 0)
                            {
                                entityList.Clear();
                                ClearEntities(EntitySelectionFrom.PULL_DIRECTION);
                                entityList.Add(strEntity);
                            }
                            ListPullDirectionEntities = entityList;

                            if (pullDirectionIndex >= 0)                    
                            {
                                PullDirectionEntityIndex = pullDirectionIndex;
                                
                            }

                            // This check runs after the pullDirectionIndex one, so an entity found
                            // in both the machined list and the pull list ends with
                            // PullDirectionEntityIndex = -1.
                            if (index >= 0)
                            {
                                PullDirectionEntityIndex = -1;
                            }

                            if(ListPullDirectionEntities.Count > 0)
                            {
                                List<Entity> pullingDirList = new List<Entity>();
                                if (pullingDirList == null)
                                    return;
                                pullingDirList.Add(ListPullDirectionEntities[0]);
                                WidgetManager wfWMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                                // Returning here also skips bCanStartAnalysis = true and every
                                // notification at the end of OnUpdate.
                                if (wfWMgr == null)
                                    return;

                                // Only the first pull entity is sent for highlighting, tagged
                                // "PULL_DIRECTION". After the replace above the list holds at most
                                // one entry.
                                wfWMgr.OnUpdate(new Hint(HintType.ProcessingEntitiesHighlight), pullingDirList,
                                    "PULL_DIRECTION");
                            }
                            
                            
                        }
                    }
                    // Any feedback with data re-arms the start; the getter still applies all its
                    // own checks on the next read.
                    bCanStartAnalysis = true;
                }
                if (LinkedbodyselectionVisibility == false)
                {
                    isMachineRegionChange = true;
                    NotifyPropertyChanged("IsMachineRegionChange");
                }
                NotifyPropertyChanged("CanStartAnalysis");
            }

            else if (hint.GetHint() == HintType.ProcessingEntitiesHighlight)
            {
                NotifyPropertyChanged("EntFaceColor");
            }
            else if (hint.GetHint() == HintType.LoadWidgetFromModel)
            {
                if (hintData == null)
                    return;

                if (hintData.Count() > 1 && hintData[1] != null)
                {
                    object[] objcollection = hintData[1] as object[];
                    // Without an object[] whose first element is set, the hint is ignored. Because
                    // of the return, the refreshes at the end of OnUpdate are skipped too.
                    if (objcollection == null || objcollection.Count() == 0 || null == objcollection[0])
                        return;
                    IsEntitySelectionEnabled = true;
                    IsEntitySelectionPointerEnabled = true;
                    bCanStartAnalysis = true;
                    if (LinkedbodyselectionVisibility == false)
                    {
                        IsMachineRegionChange = true;
                    }
                    IsMachineEntitySelectionPointerEnabled = true;
                    NotifyPropertyChanged("IsInputWidgetExpanded");
                    NotifyPropertyChanged("CanStartAnalysis");
                }
            }
            else if ((int)hint.GetHint() == (int)HintType.UNDO_PERFORMED)
            {
                DocumentDataManager doc = GUIApp.GetGuiAppInstance().GetDocument(DocID);
                // Undo restores the controls only when results are available. In other stages the
                // hint just falls through to the refreshes below.
                if (doc != null && doc.CurrentWorkflowStage == WorkflowStage.STAGE_RESULT_DATA_AVAILABLE)
                {
                    // Handle Undo performed events
                    bCanStartAnalysis = true;
                    IsEntitySelectionEnabled = true;
                    // Rough-cast mode leaves the machine pointer as the ListSelectedFeature setter
                    // left it, which is locked after the first pick.
                    if (SelectedMachineRegion != Properties.Resources.CmbBxRoughCastFeature)
                        IsMachineEntitySelectionPointerEnabled = true;
                    // The pull-direction pointer is turned off when the stored pull direction is a
                    // face or an axis. With no stored pull direction it keeps its current value.
                    if (inputParameters.PullDirectionEntities != null
                        && inputParameters.PullDirectionEntities.Count() > 0)
                        IsEntitySelectionPointerEnabled = !((inputParameters.PullDirectionEntities[0].EntityType == GeoEntityType_e.EntityType_Face)
                                                        || (inputParameters.PullDirectionEntities[0].EntityType == GeoEntityType_e.EntityType_Axis));
                }
            }
            else if (hint.GetHint() == HintType.POST_COMPUTATION)
            {
                bool anotherDocAnalysisWait = GUIApp.GetGuiAppInstance().IsAnalysisRunningForOtherDocuments(DocID);
                // While another document is still analysing, the list stays locked as ProcessInput
                // left it.
                if (!anotherDocAnalysisWait)
                {
                    if (LinkedbodyselectionVisibility == false)
                    {
                        IsMachineRegionChange = true;
                        NotifyPropertyChanged("IsMachineRegionChange");
                    }
                    ListBoxEnable = true;
                    NotifyPropertyChanged("ListBoxEnable");
                }
            }
            else if (hint.GetHint() == HintType.RESTORE_WIDGET_FOR_SELECTED_DOCUMENT)
            {
                NotifyPropertyChanged("CanStartAnalysis");
                NotifyPropertyChanged("FaceCanvasHeight");
            }
            else if (hint.GetHint() == HintType.MachineRegionChanged)
            {
                // Same 0/1/2 mapping as iSelectedRegion in ProcessInput, following the combo
                // order. A value that matches none leaves the index unchanged.
                if (selectedMachineRegion == Properties.Resources.CmbBxRoughCastFeature)
                {
                    RegionSelectedEntityIndex = 0;
                }
                else if (selectedMachineRegion == Properties.Resources.CmbBxFacedColor)
                {
                    RegionSelectedEntityIndex = 1;
                }
                else if (selectedMachineRegion == Properties.Resources.CmbBxMachineFeature)
                {
                    RegionSelectedEntityIndex = 2;
                }
            }
            else if ((int)hint.GetHint() == (int)HintType.MultipleEntitySelectionFeedback && hintData.GetLength(0) >= 1)
            {
                if (hintData[0] != null || hintData[1] != null)
                {
                    // Batch feedback only adds entities and never takes one out. Face and
                    // pull-direction modes ignore it.
                    if (EntitySelectionFrom.FEATURE_SELECTION == VarEntitySelectionFrom || EntitySelectionFrom.LINKED_BODY == VarEntitySelectionFrom)
                    {
                        object[] hintDataEntities = hintData[1] as object[];
                        List<Entity> selectedEntities = hintDataEntities[0] as List<Entity>;
                        // ListSelectedFeature is not updated until the loop ends, so every new
                        // entity in one batch reports the same index, the count before the batch.
                        // For example, 2 existing entries plus 3 new picks end at index 2, the
                        // first appended item.
                        var entityList = ListSelectedFeature.GetRange(0, ListSelectedFeature.Count);
                        foreach (Entity selectedEntity in selectedEntities)
                        {
                            int index = GetEntityPositionIndex(selectedEntity);
                            if (index < 0)
                            {
                                entityList.Add(selectedEntity);
                            }
                            if (index >= 0)
                                RegionSelectedEntityIndex = index;
                            else
                                RegionSelectedEntityIndex = ListSelectedFeature.Count;
                        }
                        ListSelectedFeature = entityList;
                    }
                }
            }
            else if (hint.GetHint() == HintType.DATAMODEL_IMPORTING_STARTED
                 || hint.GetHint() == HintType.DATAMODEL_IMPORTING_COMPLETED)
            {
                // Now Enable the Run button that was disabled in the previous call.
                bCanStartAnalysis = true;
                IsEntitySelectionEnabled = true;
                if (SelectedMachineRegion != Properties.Resources.CmbBxRoughCastFeature)
                    IsMachineEntitySelectionPointerEnabled = true;
                // Same pointer rule as after undo: a face or axis pull direction keeps the
                // pull-direction pointer off.
                if (inputParameters.PullDirectionEntities != null && inputParameters.PullDirectionEntities.Count() > 0)
                    IsEntitySelectionPointerEnabled = !((inputParameters.PullDirectionEntities[0].EntityType == GeoEntityType_e.EntityType_Face)
                                                    || (inputParameters.PullDirectionEntities[0].EntityType == GeoEntityType_e.EntityType_Axis));
                // update active widget run button
                WidgetManager wfWMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                if (wfWMgr != null)
                {
                    int index = wfWMgr.GetWidgets(DocID, RefDefinitions.WidgetWorkflow.STANDARD).Count();
                    // Only the last widget in the standard workflow keeps the start enabled; e.g.
                    // with 4 widgets only WidgetPositionIndex 3 qualifies. Without a widget
                    // manager the true set above stays.
                    bCanStartAnalysis = WidgetPositionIndex == (index - 1);
                }
            }

            else if (hint.GetHint() == HintType.DATAMODEL_IMPORTING_FAIL)
            {
                // Now Enable the Cancel button (Ok button is disabled)
                bCanStartAnalysis = false;
                // After a failed import both selection and start stay off until a later hint
                // re-enables them.
                IsEntitySelectionEnabled = false;
                GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.CancelWidgetOnModelModifiedForCATIA, StatusBarMessageID.Warning);
                NotifyPropertyChanged("CanStartAnalysis");
            }
            else if (hint.GetHint() == HintType.UpdateGUIElements)
            {
                // Expects hintData[1] to be an object[] holding the InputParameters as its first
                // element; an empty array is ignored.
                object[] dataArr = hintData[1] as object[];
                if (dataArr.Count() < 1) return;
                this.InputParameters = dataArr[0] as InputParameters;
                // A null region type keeps the current combo value, and an empty entity list keeps
                // the current selection.
                if (this.InputParameters.MachiningRegionType != null)
                    SelectedMachineRegion = this.InputParameters.MachiningRegionType;

                // The list is taken by reference, so Cleanup's in-place Clear also empties it
                // inside these parameters.
                if (this.InputParameters.MachineRegionAnalysisEntities != null && this.InputParameters.MachineRegionAnalysisEntities.Count > 0)
                    ListSelectedFeature = this.InputParameters.MachineRegionAnalysisEntities;
                        IsEditMachineSetupChecked = this.InputParameters.IsEditMachineSetupCheck;
            }
            // Every hint that reaches this point turns IsMachineRegionChange back on unless the
            // linked-body selector is shown. This undoes the false set by AddEntity and
            // ProcessInput as soon as the next hint arrives.
            if (LinkedbodyselectionVisibility == false)
            {
                isMachineRegionChange = true;
                NotifyPropertyChanged("IsMachineRegionChange");
            }
            // These values are derived on each read, so they are refreshed after every hint that
            // does not return early.
            NotifyPropertyChanged("CanWorkflowExecute");
            NotifyPropertyChanged("CanStartAnalysis");
            NotifyPropertyChanged("CanCancel");
            NotifyPropertyChanged("FaceCanvasHeight");
        }

        /// <summary>
        /// Searches the index of the given entity (inputEntity) in the given list of entities.
        /// </summary>
        /// <param name="inputEntity">Entity element to be checked</param>
        /// <returns>Return the index of entity in list</returns>
        private int GetPullingDirEntityIndex(Entity inputEntity)
        {
            int index = -1;
            if (inputEntity != null)
            {
                // An EntityID of "0" falls back to matching by EntityName. Both lookups return -1
                // for a null entity or when nothing matches.
                if (inputEntity.EntityID == "0")
                    index = ListPullDirectionEntities.FindIndex(ent => ent.EntityName == inputEntity.EntityName);
                else
                    index = ListPullDirectionEntities.FindIndex(ent => ent.EntityID == inputEntity.EntityID);
            }
            return index;
        }
        /// <summary>
        /// method clear entities.
        /// </summary>
        public void ClearEntities(EntitySelectionFrom varEntity)
        {
            // Only the pull-direction list is reset; for any other source this only clears the
            // highlights and the caller empties its own list. Assigning a new list instead of
            // clearing in place leaves a list already handed to inputParameters intact.
            if (varEntity == EntitySelectionFrom.PULL_DIRECTION)
            {
                var lst = new List<Entity>();
                ListPullDirectionEntities = lst;
            }
            ClearHighlightedData();
        }
        /// <summary>
        /// To clear previously highlighted entities.
        /// </summary>
        public void ClearHighlightedData()
        {
            WidgetManager wfWMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (wfWMgr != null)
            {
                wfWMgr.OnUpdate(new Hint(HintType.ProcessingEntitiesClear));
            }
        }


        /// <summary>
        /// Searches the index of the given entity (inputEntity) in the given list of entities.
        /// </summary>
        /// <param name="inputEntity">Entity element to be checked</param>
        /// <returns>Return the index of entity in list</returns>
        private int GetEntityPositionIndex(Entity inputEntity)
        {
            int index = -1;
            if (inputEntity != null)
            {
                // Same rule as GetPullingDirEntityIndex, applied to the machined list: "0" matches
                // by name, otherwise by ID.
                if (inputEntity.EntityID == "0")
                    index = ListSelectedFeature.FindIndex(ent => ent.EntityName == inputEntity.EntityName);
                else
                    index = ListSelectedFeature.FindIndex(ent => ent.EntityID == inputEntity.EntityID);
            }
            return index;
        }
        /// <summary>
        /// Searches the index of the given entity (inputEntity) in the given list of entities in CASE OF FACE COLOR.
        /// </summary>
        /// <param name="inputEntity">Entity element to be checked.</param>
        /// <returns>Return the index of entity in list.</returns>
        private int GetEntityPositionIndexForColor(Entity inputEntity)
        {
            int index = -1;
            if (inputEntity != null)
            {
                // Both branches match by entityClr, so the ID plays no part for face colours.
                if (inputEntity.EntityID == "0")
                    index = ListSelectedFeature.FindIndex(ent => ent.entityClr.Equals(inputEntity.entityClr));
                else
                    index = ListSelectedFeature.FindIndex(ent => ent.entityClr.Equals(inputEntity.entityClr));
            }
            return index;
        }
        /// <summary>
        /// method used to change feature selection text box header based on the selected machine region
        /// </summary>
        public void MachineRegionChanged()
        {
            // Repeats the header mapping of the SelectedMachineRegion setter without raising its
            // change notification.
            if (selectedMachineRegion == Properties.Resources.CmbBxRoughCastFeature)
            {
                GrpBoxHeaderForFS = Properties.Resources.GrpBoxHeaderMachineRoughFeatureSelection;
            }
            else if (selectedMachineRegion == Properties.Resources.CmbBxMachineFeature)
            {
                GrpBoxHeaderForFS = Properties.Resources.GrpBoxHeaderMachineFeatureSelection;
            }
            else if (selectedMachineRegion == Properties.Resources.CmbBxFacedColor)
            {
                GrpBoxHeaderForFS = Properties.Resources.GrpBoxHeaderMachineFaceColorSelection;
            }
        }
        /// <summary>
        /// Remove the Entity from UI and List based on conditions 
        /// </summary>
        public void RemoveEntity(int index, EntitySelectionFrom varEntity)
        {
            // Works on a copy and assigns it back, so the setter re-evaluates the delete and
            // pointer states and notifies the view.
            var allEntities = new List<Entity>(ListSelectedFeature);

            // Nothing changes when no entity is highlighted in the list.
            if (SelectedMachineRegionEntity.Count > 0)
            {
                for (int iEntityCount = 0; iEntityCount < SelectedMachineRegionEntity.Count; iEntityCount++)
                {
                    // Remove drops the first equal entry for each highlighted entity.
                    if (allEntities.Contains(SelectedMachineRegionEntity[iEntityCount]))
                        allEntities.Remove(SelectedMachineRegionEntity[iEntityCount]);
                }
                ListSelectedFeature = allEntities;
                ClearHighlightedData();
                // -1 clears the list's current selection.
                RegionSelectedEntityIndex = -1;
                IsIMDeleteEnabled = false;
                NotifyPropertyChanged("IsIMDeleteEnabled");
                GUIApp.GetGuiAppInstance().ClearStatusBarMessage(DocID);
            }
        }
        /// <summary>
        /// Gets the WidgetManager and call the OnUpdate function to perform specified hint with the help of other list based on 
        /// data combined.
        /// </summary>
        public void AddEntity()
        {
            //sending widget position index with hint
            WidgetManager wfWMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            GuiDataModel guiDataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            if (wfWMgr != null && guiDataModel!=null)
            {
                // To start Selecting Entities NOT to perform delete operation.
                isMachineRegionChange = false;
                NotifyPropertyChanged("IsMachineRegionChange");
                NotifyPropertyChanged("IsIMDeleteEnabled");
                // This also swaps the shared delete image to the inactive one.
                IsSMRemoveEnabled = false;
                // isPartLoading is true only while a machined region is being added and no import
                // is in progress.
                bool isPartLoading = (!guiDataModel.IsImportInProgress) && machineRegionEntityAdding;
                // Linked-body mode forces the source to LINKED_BODY before the request is sent.
                if (LinkedbodyselectionVisibility == true) 
                    VarEntitySelectionFrom = EntitySelectionFrom.LINKED_BODY;
                wfWMgr.OnUpdate(new Hint(HintType.EntitySelectionFrom), VarEntitySelectionFrom, isPartLoading);
                Thread.Sleep(1000);
            }
            NotifyPropertyChanged("IsEntitySelectionPointerEnabled");
            NotifyPropertyChanged("IsMachineEntitySelectionPointerEnabled");
        }

        /// <summary>
        /// Delete all the entities that are highlighted.
        /// </summary>
        public void DeleteSelectedEntities(EntitySelectionFrom varEntity)
        {
            // Same steps as RemoveEntity: copy, drop the highlighted entities, assign back, then
            // reset highlights, selection and the delete button.
            var allEntities = new List<Entity>(ListSelectedFeature);

            if (SelectedMachineRegionEntity.Count > 0)
            {
                for (int iEntityCount = 0; iEntityCount < SelectedMachineRegionEntity.Count; iEntityCount++)
                {
                    if (allEntities.Contains(SelectedMachineRegionEntity[iEntityCount]))
                        allEntities.Remove(SelectedMachineRegionEntity[iEntityCount]);
                }
                ListSelectedFeature = allEntities;
                ClearHighlightedData();
                RegionSelectedEntityIndex = -1;
                IsIMDeleteEnabled = false;
                NotifyPropertyChanged("IsIMDeleteEnabled");
                GUIApp.GetGuiAppInstance().ClearStatusBarMessage(DocID);
            }
        }
        /// <summary>
        /// Shows the Imported Inputs in UI
        /// </summary>
        /// <param name="inputParams"></param>
        public void ShowImportedInputs(ref InputParameters inputParams)
        {
            // This flag is never cleared in this class. After an import, the start tooltip
            // therefore shows the invalid-input text unless a later check in CanStartAnalysis
            // replaces it.
            IsImportedData = true;
            InputParameters = inputParams;
            // The region is set before the list because the ListSelectedFeature setter branches on
            // the selected region.
            SelectedMachineRegion = inputParams.MachiningRegionType;
            // A non-null list is taken by reference, so Cleanup's in-place Clear also empties the
            // entity list of these parameters.
            ListSelectedFeature = inputParams.MachineRegionAnalysisEntities ?? new List<Entity>();
            List<Entity> pullDir = new List<Entity>();
            // Only the first imported pull direction is kept.
            if (inputParams.PullDirectionEntities != null && inputParams.PullDirectionEntities.Count() > 0)
                pullDir.Add(inputParams.PullDirectionEntities[0]);
            ListPullDirectionEntities = pullDir;
            SelectedStockShape = inputParams.StockShape.GetDescription();
            // inputParameters is the object just assigned through InputParameters. The rule-file
            // check below blocks CanStartAnalysis for every CAD type while the file is missing,
            // and File.Exists is also false for a null or empty path.
            IsEditMachineSetupChecked = inputParameters.IsEditMachineSetupCheck;
            // Import Rule file all highlighted
            if (File.Exists(inputParams.RuleFile))
                bIsImportRuleFileExists = true;
            else
                bIsImportRuleFileExists = false;
        }
       
        /// <summary>
        /// Show help topic in Acrobat Reader for Entity Selection
        /// </summary>
        public override void ShowHelp()
        {
            // MS-765 fix - show help regarding instructions needed for machined region selection.
            if(inputParameters.AnalysisType == "Selected Region" && isEditMachineSetupChecked == false)
            {
                // For Iges
                if (CADTypes.IGES == GUIApp.GetGuiAppInstance().CurrentCadType)
                {
                    // IGES uses OpenChmWithTopic and other CAD types use ShowHelp, with the same
                    // topic in each branch.
                    ViewUtilities.OpenChmWithTopic("2091");
                }
                else
                {
                    ViewUtilities.ShowHelp("2091");
                }
            }
            else if (stockShapeVisibility)
            {
                // For Iges
                if (CADTypes.IGES == GUIApp.GetGuiAppInstance().CurrentCadType)
                {
                    ViewUtilities.OpenChmWithTopic("2092");
                }
                else
                {
                    ViewUtilities.ShowHelp("2092");
                }
            }
            else
            {
                // For Iges
                if (CADTypes.IGES == GUIApp.GetGuiAppInstance().CurrentCadType)
                {
                    ViewUtilities.OpenChmWithTopic("2090");
                }
                else
                {
                    ViewUtilities.ShowHelp("2090");
                }
            }
        }
        #region Machine Region Selection
        /// <summary>
        /// Change the color of Maching feature selection
        /// </summary>
        public void SetMachineRegionSelection()
        {
            // The flag also feeds the ListSelectedFeature setter and AddEntity's isPartLoading.
            machineRegionEntityAdding = true;
            // New brushes go through the setters, so the view receives change notifications.
            SelectionBorderColorSec = new SolidColorBrush(Colors.Blue);
            SelectionBorderThicknessSec = new System.Windows.Thickness(1);
            SelectionBackgroundSec = new SolidColorBrush(Colors.LightBlue);
        }

        /// <summary>
        /// Reset the color of Machining feature Selection
        /// </summary>
        public void ClearMachineRegionSelection()
        {
            // Clearing the flag stops the ListSelectedFeature setter from continuing the
            // selection.
            machineRegionEntityAdding = false;
            SelectionBorderColorSec = new SolidColorBrush(Colors.LightGray);
            SelectionBorderThicknessSec = new System.Windows.Thickness(1);
            SelectionBackgroundSec = new SolidColorBrush(Colors.Transparent);
        }

        /// <summary>
        /// Select machine region entity and continue to get feedback from graphics
        /// </summary>
        public void SelectMachineRegionEntity()
        {
            InputAnalysisEntitySelectionVM selectionWidget = this;
            if (selectionWidget == null) return;
            // The status text depends on the region, but AddEntity runs for every region.
            if (selectionWidget.SelectedMachineRegion == Properties.Resources.CmbBxRoughCastFeature)
            {
                // status title change
                GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgSelectPreMachiningFeature,
                   StatusBarMessageID.Info);
            }
            else if (selectionWidget.SelectedMachineRegion == Properties.Resources.CmbBxFacedColor)
            {
                GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgSelectMachiningFace,
                    StatusBarMessageID.Info);
            }
            else if (selectionWidget.SelectedMachineRegion == Properties.Resources.CmbBxMachineFeature)
            {
                GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgSelectMachiningFeature,
                    StatusBarMessageID.Info);
            }
            AddEntity();
        }

        private void OnContinueMachineRegionSelection(object sender, EventArgs e)
        {
            SelectMachineRegionEntity();
        }
        #endregion

        #endregion
        #region Selection Highlight
        /// <summary>
        /// SelectionBorderColor
        /// </summary> 
        public SolidColorBrush SelectionBorderColorPri
        {
            get { return selectionBorderColorPri; }
            set
            {
                selectionBorderColorPri = value;
                NotifyPropertyChanged("SelectionBorderColorPri");
            }
        }
        /// <summary>
        /// SelectionBackground
        /// </summary> 
        public SolidColorBrush SelectionBackgroundPri
        {
            get { return selectionBackgroundPri; }
            set
            {
                selectionBackgroundPri = value;
                NotifyPropertyChanged("SelectionBackgroundPri");
            }
        }
        /// <summary>
        /// SelectionBorderThicknessPri
        /// </summary>
        public System.Windows.Thickness SelectionBorderThicknessPri
        {
            get { return selectionBorderThicknessPri; }
            set
            {
                selectionBorderThicknessPri = value;
                NotifyPropertyChanged("SelectionBorderThicknessPri");
            }
        }

        /// <summary>
        /// SelectionBorderColorSec
        /// </summary> 
        public SolidColorBrush SelectionBorderColorSec
        {
            get { return selectionBorderColorSec; }
            set
            {
                selectionBorderColorSec = value;
                NotifyPropertyChanged("SelectionBorderColorSec");
            }
        }
        /// <summary>
        /// SelectionBackground
        /// </summary> 
        public SolidColorBrush SelectionBackgroundSec
        {
            get { return selectionBackgroundSec; }
            set
            {
                selectionBackgroundSec = value;
                NotifyPropertyChanged("SelectionBackgroundSec");
            }
        }
        /// <summary>
        /// SelectionBorderThicknessSec
        /// </summary>
        public System.Windows.Thickness SelectionBorderThicknessSec
        {
            get { return selectionBorderThicknessSec; }
            set
            {
                selectionBorderThicknessSec = value;
                NotifyPropertyChanged("SelectionBorderThicknessSec");
            }
        }
        #endregion
    }
}
