/*
 * Backs the mold classification editing widget. It turns the backend's per-mold-type face lists
 * into editable categories and groups, lets the user move faces between them by list selection,
 * swapping or graphical picking in the CAD view, and reports the net changes back. BindData must
 * run first, because it builds MoldClassificationDataList and the AddedMoldClassificationData and
 * RemovedMoldClassificationData records that the transfer, removal and collection methods index by
 * the same category positions. Moves go through the private TransferEntities, which edits the live
 * groups and records each face as added to its new place or removed from its old one, so that a
 * move back home cancels out. Execute and the MOLD_CLASSIFY_GROUPNAMES_UPDATE_EDITED_GROUP_DATA
 * hint turn that record into a MoldGroupsChangeData through ProcessMoldWallFaceData, while
 * highlighting, validation and workflow changes go out as hints through the document's widget
 * manager.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using GuiFramework;
using GuiFramework.RefDefinitions;
using GUI.Interface;
using GUI.View;
using System.Windows.Controls.Primitives;
using GUI.HelperClasses;
using Double = System.Double;
using System.ComponentModel;
using System.IO;
using System.Windows.Media.Effects;

namespace GUI.ViewModels
{
    /// <summary>
    /// Keeps three category lists side by side: MoldClassificationDataList with the live faces, and
    /// the added and removed records with the same categories and group names but only the faces
    /// moved in or out since the last bind. The records are indexed with the live list's category
    /// positions. AddGroupOnTransfer appends matching empty groups to all three lists, whereas
    /// RemoveEmptyGroup prunes only the live list. Positions 0 and 1 are read as the two main mold
    /// types, the last position as Others, and the positions in between as side actions.
    /// </summary>
    class EditMoldClassificationVM : BaseWidgetControlVM
    {

        //thermo forming mold type
        public ThermoformingMoldTypes SelectedThermoMoldType;

        //Injection mold type
        public InjectionMoldTypes SelectedInjectionMoldType;

        /// <summary>
        /// Receives the faces parsed by HighlightEntitiesFromFile. The constructor gives it an
        /// empty list before anything else can read it.
        /// </summary>
        public EntityListVM entityListVM;
        /// <summary>
        /// A second change event, separate from NotifyPropertyChanged. It is raised only by the
        /// IsSelected and StackPanelBackground setters, so subscribers must attach to it explicitly
        /// to hear those two changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChangedHandler;

        #region Private member variables

        private bool isSelected = false;
        private SolidColorBrush bkgBrush;
        /// <summary>
        /// Background for the currently chosen category button, set after binding and after a
        /// graphical selection. ChangeButtonStateToInActive and RefreshButtonListUI overwrite it
        /// with a transparent brush.
        /// </summary>
        public SolidColorBrush HighlightButtonColor = new SolidColorBrush(Colors.LightBlue);
        private List<MoldClassificationType> moldClassificationDataList;  //List of all the possible  mold classification data
        /// <summary>
        /// This list and the removed list stay null until InitializeAddedRemovedList runs from
        /// BindData. After that, each holds one entry per live category with empty groups of the
        /// same names, and faces are added only as they move.
        /// </summary>
        private List<MoldClassificationType> addedMoldClassificationData; // List of the added Data
        private List<MoldClassificationType> removedMoldClassificationData; // List of the removed Data
        /// <summary>
        /// A new list over the selected category's groups, rebuilt by the SelectedIndex setter. It
        /// is null while graphical selection is on or when the index is past the end of the
        /// categories.
        /// </summary>
        private List<MoldClassificationGroup> currentGroupList;
        private ObservableCollection<UIContent> uIContentList;
        private ObservableCollection<UIContent> groupButtonList;
        /// <summary>
        /// Faces picked in the list. The public TransferEntities moves exactly these faces and then
        /// clears the list, and the selection methods add and remove entries as the user clicks.
        /// </summary>
        private List<Entity> selectedEntitiesList;
        /// <summary>
        /// Holds one picked face at a time during a graphical transfer. OnUpdate adds the face, and
        /// TransferEntitiesForGraphicalSelection moves and clears it before the next face is added.
        /// </summary>
        private List<Entity> moveEntitiesList;
        private MoldClassification_e selectedGroup;
        /// <summary>
        /// A position in MoldClassificationDataList, not an enum value. Most selection methods
        /// index the data list with it directly, so it must be a valid position whenever they run.
        /// </summary>
        private int selectedIndex;
        /// <summary>
        /// Shift-click anchor within a group. -1 means no anchor, and SetMoldClassificationIndex
        /// and HightlightOnGroupSelection reset it to -1.
        /// </summary>
        private int PrevSelectedEntityIndex = -1; //  0 based index
        /// <summary>
        /// Shift-click anchor for group ranges, reset to -1 when the category changes.
        /// </summary>
        private int PrevSelectedGroupIndex = -1;  //  0 based index
        /// <summary>
        /// Comma-separated list of the current button labels, rebuilt by BindButtonListToStackPanel
        /// and appended to the mold type status messages.
        /// </summary>
        public string strStatusMessageClassificationChange = string.Empty;
        /// <summary>
        /// The raw flag only. The CanStartAnalysis getter can still veto it on some CAD types when
        /// the part was modified.
        /// </summary>
        private bool canStartAnalysis = false;
        private bool isGroupStackPanelVisible;
        private int selectedMoldTypeIndexForDrop;
        private string popupPlacement;
        private double popupMaxHeight;
        private List<string> Classifications;
        private bool isEditMoldEnabled = true;
        private bool isResetEnable = true;
        /// <summary>
        /// Used as scratch by InitializeAddedRemovedList, which overwrites it for each category in
        /// turn.
        /// </summary>
        private MoldClassification_e currentClassificationType; //Used to initialize the datalist at runtime
        private bool isDebugButtonVisible = false;
        /// <summary>
        /// True from SelectGraphicalEntity until OnUpdate handles
        /// CHANGE_EDIT_MOLD_WALL_FACE_WIDGET. While it is true, the SelectedIndex setter leaves
        /// CurrentGroupList null and CanCancel reports false unless the model was modified and
        /// rerun.
        /// </summary>
        private bool bGraphicalSelectionOn;
        /// <summary>
        /// Filled by the HINT_CHECK_TWO_MOLD_DIRS hint. That hint writes the field directly, so no
        /// change notification is raised for SecondaryPullingDirEntityList.
        /// </summary>
        private List<Entity> secondaryPullingDirEntityList = null;

        #endregion

        #region Protected Member Methods

        /// <summary>
        /// Names that a renamed group is checked against in OnGroupNameChangedEvent. While this
        /// list is null, renames are accepted without any duplicate check.
        /// </summary>
        public List<string> SelectedElementList = null;

        /// <summary>
        /// This list of the moldType to be created based on the mode
        /// </summary>
        private List<EntitiesofMoldType> CurrentEntitiesofMoldType = null;

        /// <summary>
        /// flag to indicate if the graphical selection workflow has started
        /// </summary>
        private bool bHasGrSelectionWorkflowStarted = false;
        #endregion


        /// <summary>
        /// Constructor
        /// Note the following mold types should not exist: Side Action,Others
        /// </summary>
        public EditMoldClassificationVM()
        {
            //Initializing List
            selectedEntitiesList = new List<Entity>();
            // The added and removed records and UIContentList are not created here. They stay null
            // until BindData runs, so methods that index them must not be called before binding.
            moveEntitiesList = new List<Entity>();
            currentGroupList = new List<MoldClassificationGroup>();
            moldClassificationDataList = new List<MoldClassificationType>();
            // These assignments go through the property setters, so bound views receive the
            // initial values.
            IsGroupStackPanelVisible = false;
            IsEditMoldEnabled = true;
            popupMaxHeight = GuiFramework.RefDefinitions.Constants.MediumWidgetHeight;
            Classifications = new List<string>();
            // Reset starts disabled, unlike the field's initializer. It is enabled only after the
            // user changes something and is disabled again by BindData, Execute and
            // CancelExecution.
            IsResetEnable = false;
            //Instantiating the entity list
            entityListVM = new EntityListVM();
            entityListVM.EnitityList = new List<Entity>();
            // DocID identifies the document that this widget works on and is passed to every
            // application service call in this class.
            GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgMoldTypeSelectionLoads, StatusBarMessageID.Info);
            bGraphicalSelectionOn = false;
        }

        /// <summary>
        /// Selecting paints the stack panel with the system highlight brush, and deselecting sets
        /// the background to null, so the background always follows this flag.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                isSelected = value;
                if (value) StackPanelBackground = SystemColors.HighlightBrush; else StackPanelBackground = null;
                // The IsSelected change is announced only on PropertyChangedHandler, not through
                // NotifyPropertyChanged.
                if (PropertyChangedHandler != null) PropertyChangedHandler(this, new PropertyChangedEventArgs("IsSelected"));
            }
        }

        /// <summary>
        /// Gets/Sets the background color of the group stackpanel
        /// </summary>
        public SolidColorBrush StackPanelBackground
        {
            get
            {
                return bkgBrush;
            }
            set
            {
                bkgBrush = value;
                NotifyPropertyChanged("StackPanelBackground");
                // Announced both ways, so listeners on either event see the new background.
                if (PropertyChangedHandler != null) PropertyChangedHandler(this, new PropertyChangedEventArgs("StackPanelBackground"));
            }

        }

        /// <summary>
        /// BindData fills this list in place and ResetData swaps the backing field, so neither
        /// raises a change notification for this property.
        /// </summary>
        public List<MoldClassificationType> MoldClassificationDataList
        {
            get
            {
                return moldClassificationDataList;
            }
            private set
            {
                moldClassificationDataList = value;
                NotifyPropertyChanged("MoldClassificationDataList");
            }
        }

        //work on this list to export the mold data
        public List<MoldClassificationType> AddedMoldClassificationData
        {
            get
            {
                return addedMoldClassificationData;
            }
            private set
            {
                addedMoldClassificationData = value;
            }
        }

        /// <summary>
        /// Same layout as AddedMoldClassificationData, but it records the faces that left each
        /// group. The removed faces are sent to the backend as the "removed" half of the change
        /// data.
        /// </summary>
        public List<MoldClassificationType> RemovedMoldClassificationData
        {
            get
            {
                return removedMoldClassificationData;
            }
            private set
            {
                removedMoldClassificationData = value;
            }
        }

        /// <summary>
        /// Public setter, but it is normally rebuilt by the SelectedIndex setter. The selection
        /// methods index it in parallel with the selected category's groups, so it must list them
        /// in the same order.
        /// </summary>
        public List<MoldClassificationGroup> CurrentGroupList
        {
            get
            {
                return currentGroupList;
            }
            set
            {
                currentGroupList = value;
                NotifyPropertyChanged("CurrentGroupList");
            }
        }

        /// <summary>
        /// Gets and sets the classification mold button list for the current classification of the mold tabcontrol
        /// </summary>
        public ObservableCollection<UIContent> UIContentList
        {
            get
            {
                return uIContentList;
            }
            private set
            {
                uIContentList = value;
                NotifyPropertyChanged("UIContentList");
            }
        }

        /// <summary>
        /// Gets and sets the group button list for the current classification
        /// </summary>
        public ObservableCollection<UIContent> GroupButtonList
        {
            get
            {
                return groupButtonList;
            }
            private set
            {
                groupButtonList = value;
                NotifyPropertyChanged("GroupButtonList");
            }
        }

        /// <summary>
        /// gets the entity the list for the current classification and mold group
        /// </summary>
        public List<Entity> SelectedEntitiesList
        {
            get
            {
                return selectedEntitiesList;
            }
            private set
            {
                selectedEntitiesList = value;
                NotifyPropertyChanged("SelectedEntitiesList");
            }
        }

        /// <summary>
        /// This list is used for transfer of mold wall faces during graphical selection
        /// </summary>
        public List<Entity> MoveEntitiesList
        {
            get
            {
                return moveEntitiesList;
            }
            set
            {
                moveEntitiesList = value;
            }
        }

        /// <summary>
        /// The private setter notifies listeners, but nothing in this class assigns the property.
        /// </summary>
        public MoldClassification_e SelectedGroup
        {
            get
            {
                return selectedGroup;
            }
            private set
            {
                selectedGroup = value;
                NotifyPropertyChanged("SelectedGroup");
            }
        }

        /// <summary>
        /// gets the selected group index.i.e
        /// 0 - Core
        /// 1- Cavity
        /// 2 - Sideaction
        /// 3 - Others
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return selectedIndex;
            }
            private set
            {
                selectedIndex = value;
                // The copy is made with ToList, so later structural changes to the category's
                // groups, such as pruning or AddGroupOnTransfer replacing the list, do not appear
                // until SelectedIndex is set again. Example: with four categories, index 3 copies
                // the fourth category's groups, while index 4 yields null.
                if (MoldClassificationDataList.Count > selectedIndex && bGraphicalSelectionOn == false)
                    CurrentGroupList = MoldClassificationDataList[selectedIndex].MoldClassificationGroupList.ToList();
                else
                    CurrentGroupList = null;
                NotifyPropertyChanged("SelectedIndex");
                // SelectedClassification is computed from the index, so it is re-announced
                // whenever the index changes.
                NotifyPropertyChanged("SelectedClassification");
            }
        }

        public string SelectedClassification
        {
            get
            {
                string selectedclassificationName = string.Empty;
                // Past the end of the list the label is an empty string. Otherwise it is the
                // category's display name followed by the LabelFaces resource.
                if (MoldClassificationDataList.Count() > selectedIndex)
                    selectedclassificationName = string.Format("{0} {1}", MoldClassificationDataList[selectedIndex].ClassificationDisplayName, Properties.Resources.LabelFaces);
                return selectedclassificationName;
            }
        }

        public bool CanStartAnalysis
        {
            get
            {
                GUI.HelperClasses.GuiDataModel dataModel = GUI.GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GUI.HelperClasses.GuiDataModel;
                // On the SolidWorksPlatformID and AutodeskCreoPlatformID CAD types, the stored
                // flag is also vetoed by m_bIsPartModified on the document's data model. On other
                // CAD types, or with no data model, the flag is returned as stored.
                if (((GuiFramework.RefDefinitions.CADTypes.SolidWorksPlatformID == GUI.GUIApp.GetGuiAppInstance().CurrentCadType)
                    || (GuiFramework.RefDefinitions.CADTypes.AutodeskCreoPlatformID == GUI.GUIApp.GetGuiAppInstance().CurrentCadType))
                    && dataModel != null)
                    return canStartAnalysis && !dataModel.m_bIsPartModified;
                else
                    return canStartAnalysis;
            }
            private set
            {
                // Callers often call NotifyPropertyChanged("CanStartAnalysis") again after this.
                // It is needed because the getter's result also depends on the data model, not
                // just on this field.
                canStartAnalysis = value;
                NotifyPropertyChanged("CanStartAnalysis");
            }
        }

        public bool IsGroupStackPanelVisible
        {
            get
            {
                return isGroupStackPanelVisible;
            }
            set
            {
                isGroupStackPanelVisible = value;
                NotifyPropertyChanged("IsGroupStackPanelVisible");
            }
        }

        /// <summary>
        /// This is used to get the mold type that holds the group during drop , used for transfer of entities between groups
        /// </summary>
        public int SelectedMoldTypeIndexForDrop
        {
            get
            {
                return selectedMoldTypeIndexForDrop;
            }
            set
            {
                selectedMoldTypeIndexForDrop = value;
                NotifyPropertyChanged("SelectedMoldTypeIndexForDrop");
            }
        }

        public string PopupPlacement
        {
            get
            {
                return popupPlacement;
            }
            set
            {
                popupPlacement = value;
                NotifyPropertyChanged("PopupPlacement");
            }
        }

        public double PopupMaxHeight
        {
            get
            {
                return popupMaxHeight;
            }
            set
            {
                popupMaxHeight = value;
                NotifyPropertyChanged("PopupMaxHeight");
            }
        }

        public bool CanCancel
        {
            get
            {
                // when there is no change in data structure we need not allow cancel
                var document = GUIApp.GetGuiAppInstance().GetDocument(DocID);
                // Cancelling starts out allowed only when the document exists and permits schema
                // changes.
                bool isCancle = document != null && document.CanSchemaModify();
                // While graphical selection is on, cancelling is blocked at this step.
                if (bGraphicalSelectionOn)
                {
                    isCancle = !bGraphicalSelectionOn;
                }
                if (GuiFramework.RefDefinitions.CADTypes.SolidWorksPlatformID == GUI.GUIApp.GetGuiAppInstance().CurrentCadType
                    || GuiFramework.RefDefinitions.CADTypes.AutodeskCreoPlatformID == GUI.GUIApp.GetGuiAppInstance().CurrentCadType)
                {
                    // On those two CAD types, a model that was modified and rerun allows cancel
                    // even during graphical selection or when the schema cannot change.
                    if (GUIApp.GetGuiAppInstance().IsCADModelModifiedAndRerun)
                        return true;
                    else return isCancle;
                }
                else return isCancle;

            }
        }

        public string ToolTipGraphicalSelection
        {
            get
            {
                string graphicalSelectionToolTip = Properties.Resources.TooltipAddMoldFacesGraphically;
                // The UGSPLMNXPlatformID CAD type gets the add-and-remove tooltip, and every other
                // CAD type gets the add-only one.
                if (CADTypes.UGSPLMNXPlatformID == GUI.GUIApp.GetGuiAppInstance().CurrentCadType)
                    graphicalSelectionToolTip = Properties.Resources.TooltipAddRemoveMoldFacesGraphically;
                return graphicalSelectionToolTip;
            }
        }

        public bool IsEditMoldEnabled
        {
            get
            {
                return isEditMoldEnabled;
            }
            set
            {
                isEditMoldEnabled = value;
                NotifyPropertyChanged("IsEditMoldEnabled");
            }
        }

        public bool IsResetEnable
        {
            get
            {
                return isResetEnable;
            }
            set
            {
                isResetEnable = value;
                NotifyPropertyChanged("IsResetEnable");
            }
        }

        public bool IsDebugButtonVisible
        {
            get
            {
                return isDebugButtonVisible;
            }
            set
            {
                isDebugButtonVisible = value;
                NotifyPropertyChanged("IsDebugButtonVisible");
            }
        }

        /// <summary>
        /// secondary pulling direction
        /// </summary>
        public List<Entity> SecondaryPullingDirEntityList
        {
            get
            {
                return secondaryPullingDirEntityList;
            }
            private set
            {
                secondaryPullingDirEntityList = value;
                NotifyPropertyChanged("SecondaryPullingDirEntityList");
            }
        }

        /// <summary>
        /// Shows help when help button clicked
        /// </summary>
        public override void ShowHelp()
        {
            // The AutodeskCreoPlatformID CAD type opens the compiled help file at the topic. Every
            // other CAD type goes through ViewUtilities.ShowHelp with the same topic id.
            if (CADTypes.AutodeskCreoPlatformID == GUI.GUIApp.GetGuiAppInstance().CurrentCadType)
            {
                ViewUtilities.OpenChmWithTopic("15000");
            }
            else
            {
                ViewUtilities.ShowHelp("15000");
            }
        }

        /// <summary>
        /// Cleanup to be done when the wdiget is removed
        /// </summary>
        public override void Cleanup()
        {

        }

        /// <summary>
        /// Event to be raised when there is a hint from the WidgetManager
        /// calls this method
        /// </summary>
        /// <param name="hint"></param>
        /// <param name="hintData"></param>
        public override void OnUpdate(IHint hint, params object[] hintData)
        {
            // CanCancel is re-announced for every call, including a null hint, because its getter
            // reads document and CAD state that the hint may have changed.
            NotifyPropertyChanged("CanCancel");
            if (hint == null) return;

            // Structure recognition and split line updates re-enable editing only when the
            // document's workflow stage is STRUCTURE_RECOG_ACTIVE.
            if (hint.GetHint() == HintType.GET_MOLD_SIZE_ACTIVATE_STRUCTURE_RECOG ||
                hint.GetHint() == HintType.UPDATE_SPLIT_LINE)
            {
                var document = GUI.GUIApp.GetGuiAppInstance().GetDocument(DocID);
                if (document != null && document.CurrentWorkflowStage == WorkflowStage.STRUCTURE_RECOG_ACTIVE)
                {
                    IsEditMoldEnabled = true;
                }
            }
            else if (hint.GetHint() == HintType.MODEL_MODIFIED_FUNCTIONAL_MODE)
            {
                // The three model-change hints share a pattern. Editing stays enabled, analysis is
                // blocked until BindData or a graphical selection result sets it again, and a
                // warning chosen per hint is shown.
                IsEditMoldEnabled = true;
                CanStartAnalysis = false;
                NotifyPropertyChanged("CanStartAnalysis");
                GUI.GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.ModelModified, StatusBarMessageID.Warning);
            }
            else if (hint.GetHint() == HintType.CADMODEL_MODIFIED_AND_RERUN)
            {
                IsEditMoldEnabled = true;
                CanStartAnalysis = false;
                NotifyPropertyChanged("CanStartAnalysis");
                GUI.GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.CancelWidgetOnModelModifiedForSWandNX, StatusBarMessageID.Warning);
            }
            else if (hint.GetHint() == HintType.MODEL_REACTIVATED)
            {
                IsEditMoldEnabled = true;
                CanStartAnalysis = false;
                NotifyPropertyChanged("CanStartAnalysis");
                GUI.GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.CancelWidgetOnModelModifiedForCATIA, StatusBarMessageID.Warning);
            }
            else if (hint.GetHint() == HintType.HINT_CHECK_TWO_MOLD_DIRS)
            {
                // hintData[0] is expected to hold a List<Entity>. Only a non-empty list replaces
                // the stored secondary pulling direction faces.
                if (hintData.GetLength(0) >= 1)
                {
                    List<Entity> entities = hintData[0] as List<Entity>;
                    if (entities.Count > 0)
                        secondaryPullingDirEntityList = entities;
                }
            }
            else if (hint.GetHint() == HintType.CHANGE_EDIT_MOLD_WALL_FACE_WIDGET) //widget order matters 
            {
                // By De Morgan, the negated part is true for AutodeskInventorPlatformID,
                // AutodeskNinjaPlatformID and SolidWorksPlatformID, and the second part adds
                // AutodeskCreoPlatformID. Those four CAD types grow the main window back after
                // graphical selection, and other CAD types keep its size.
                if (!(CADTypes.AutodeskInventorPlatformID != GUI.GUIApp.GetGuiAppInstance().CurrentCadType
                    && CADTypes.AutodeskNinjaPlatformID != GUI.GUIApp.GetGuiAppInstance().CurrentCadType
                    && CADTypes.SolidWorksPlatformID != GUI.GUIApp.GetGuiAppInstance().CurrentCadType)
                    || (CADTypes.AutodeskCreoPlatformID == GUI.GUIApp.GetGuiAppInstance().CurrentCadType))
                {
                    var widgetManager = GUI.GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                    if (widgetManager != null)
                        widgetManager.AppMainWindow.IncreaseHeightOnGraphicalSelectionComplete();
                }
                // Analysis is allowed again as soon as a graphical selection result arrives,
                // whether or not it contains faces.
                CanStartAnalysis = true;
                // hintData[0] carries the picked and un-picked faces. hintData[1] is an object
                // array whose elements 1 and 2 are the category and group indexes that picked
                // faces are moved into.
                SelectedMoldEntities selectedMoldEntities = hintData[0] as SelectedMoldEntities;
                object[] param3 = hintData[1] as object[];
                int ChangeFromCatIndex = 0;

                // The array needs at least three elements and at least one picked or removed face.
                // Anything else falls to the "nothing selected" status message.
                if (param3.Count() >= 3 && selectedMoldEntities != null &&
                    (selectedMoldEntities.m_SelectedEntities.Count > 0 || selectedMoldEntities.m_RemovedEntities.Count > 0))
                    //3 object to be recd else crash
                {
                    // ChangeFromCatIndex keeps its initial 0 when the branch is skipped, so the
                    // button highlight at the end then lands on the first button.
                    ChangeFromCatIndex = Convert.ToInt16(param3[1]);
                    int ChangeFromGroupIndex = Convert.ToInt16(param3[2]);
                    int iSelectedEntity = 0, iSelectedCatIndex = 0, iSelectedGrpIndex = 0;
                    if (selectedMoldEntities.m_SelectedEntities.Count > 0)
                    {
                        string strStatusMessage = string.Format(Properties.Resources.MoldClassificationGraphicalSelectionEntitySelected, selectedMoldEntities.m_SelectedEntities.Count);
                        GUI.GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, strStatusMessage, StatusBarMessageID.Info);
                        // MoveEntitiesList is reused as a one-face carrier, so it is emptied
                        // before the loop starts.
                        MoveEntitiesList.Clear();
                        Entity selectedEntity = null;
                        // For each picked face, every group of every category is searched by
                        // EntityID. Example: a face found in category 2, group 1, with target
                        // indexes (0, 0) is moved from category 2 into category 0, group 0.
                        for (iSelectedEntity = 0; iSelectedEntity < selectedMoldEntities.m_SelectedEntities.Count; iSelectedEntity++)
                        {
                            Entity selEntity = selectedMoldEntities.m_SelectedEntities[iSelectedEntity];
                            MoveEntitiesList.Add(selEntity);
                            for (iSelectedCatIndex = 0; iSelectedCatIndex < MoldClassificationDataList.Count; iSelectedCatIndex++)
                            {
                                for (iSelectedGrpIndex = 0;
                                     iSelectedGrpIndex < MoldClassificationDataList[iSelectedCatIndex].MoldClassificationGroupList.Count;
                                     iSelectedGrpIndex++)
                                {
                                    bool entityExists =
                                        MoldClassificationDataList[iSelectedCatIndex].MoldClassificationGroupList[iSelectedGrpIndex].Entities
                                            .Any(item =>
                                                 {
                                                     if (item.EntityID == selEntity.EntityID)
                                                     {
                                                         selectedEntity = item;
                                                         return true;
                                                     }
                                                     else
                                                         return false;

                                                 });
                                    if (entityExists)
                                    {
                                        // Moves the face out of the category where it was found
                                        // (iSelectedCatIndex) into the target category and group.
                                        // Here the "ChangeFrom" indexes act as the destination.
                                        TransferEntitiesForGraphicalSelection(iSelectedCatIndex, ChangeFromCatIndex, ChangeFromGroupIndex);
                                        // The break leaves only the group loop, so the category
                                        // loop keeps scanning.
                                        // TransferEntitiesForGraphicalSelection has already
                                        // emptied MoveEntitiesList by this point, so later calls
                                        // have no faces to move.
                                        break;
                                    }
                                }
                            }
                            // Cleared again so the next picked face is carried alone.
                            MoveEntitiesList.Clear();
                        }
                    }
                    if (selectedMoldEntities.m_RemovedEntities.Count > 0)
                    {
                        for (int iRemoved = 0; iRemoved < selectedMoldEntities.m_RemovedEntities.Count; iRemoved++)
                        {
                            Entity removedEntity = selectedMoldEntities.m_RemovedEntities[iRemoved];
                            if (removedEntity != null)
                            {
                                // With a -1 index there is no group to remove from, so the face is
                                // skipped. Reset is still enabled below because a removal was
                                // requested.
                                if (ChangeFromCatIndex != -1 && ChangeFromGroupIndex != -1)
                                {
                                    //find the entity in the actuall Group , to get the same reference. Else remove every where doesn't work
                                    var entityRemoved =
                                        moldClassificationDataList[ChangeFromCatIndex].MoldClassificationGroupList[ChangeFromGroupIndex].Entities
                                                                                      .Where(itr => itr.EntityID == removedEntity.EntityID).FirstOrDefault();
                                    if (entityRemoved != null)
                                    {
                                        // RemoveSelectedEntity returns false for faces in the
                                        // Others category, and a false result ends the handler at
                                        // this point.
                                        if (!RemoveSelectedEntity(entityRemoved, ChangeFromCatIndex, ChangeFromGroupIndex)) return;
                                    }
                                }
                                IsResetEnable = true;
                            }
                        }
                    }
                }
                else
                {
                    //nothing is colelcted 
                    GUI.GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MoldClassificationGraphicalSelectionNoSelected, StatusBarMessageID.Info);
                }

                //always return with currently selected classification , make UI nice.
                bGraphicalSelectionOn = false;
                // Graphical mode is switched off first so that SetMoldClassificationIndex below
                // rebuilds CurrentGroupList instead of setting it to null. The buttons are then
                // rebuilt from the changed categories, empty ones are deactivated, and the target
                // category's button is highlighted and selected.
                BindButtonListToStackPanel();
                CheckClassificationButtonState();
                UIContentList[ChangeFromCatIndex].ButtonBackground = HighlightButtonColor;
                SetMoldClassificationIndex(ChangeFromCatIndex);
                NotifyPropertyChanged("CanCancel");
            }
            else if (hint.GetHint() == HintType.ENABLE_WIDGET_WINDOW_BUTTON_GRAPHICAL_SELECTION)
            {
                // Only the AutodeskNinjaPlatformID CAD type enlarges the window when the selection
                // buttons are enabled.
                if (CADTypes.AutodeskNinjaPlatformID == GUI.GUIApp.GetGuiAppInstance().CurrentCadType)
                {
                    var widgetManager = GUI.GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                    if (widgetManager != null)
                        widgetManager.AppMainWindow.IncreaseHeightOnGraphicalSelectionComplete();
                }
            }
            else if (hint.GetHint() == HintType.MOLD_CLASSIFY_GROUPNAMES_UPDATE_EDITED_GROUP_DATA)
            {
                // Stores the pending changes on the data model for intermediate export instead of
                // sending them to the backend. This path requires a GuiDataModel for the document.
                MoldGroupsChangeData moldGroupsChangeData = ProcessMoldWallFaceData();
                GUI.HelperClasses.GuiDataModel dataModel = GUI.GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GUI.HelperClasses.GuiDataModel;
                dataModel.MoldWallFacesDataForIntermediateExportImport = moldGroupsChangeData;
            }
        }

        /// <summary>
        /// Checks the classification after grpSelection
        /// </summary>
        private void CheckClassificationButtonState()
        {
            //check for the classification if all the groups are removed ,
            //In case of others all groups should be in otherclassification,also make inactive for removed group
            for (int iClassification = 0; iClassification < moldClassificationDataList.Count; iClassification++)
            {
                // Categories without groups have their buttons deactivated. A category that still
                // has groups is not reactivated here; ChangeButtonStateToActive does that when a
                // group is added.
                if (moldClassificationDataList[iClassification].MoldClassificationGroupList.Count < 1)
                {
                    ChangeButtonStateToInActive(iClassification);
                }
            }
        }

        private void DeactivateEmptyMoldType(int iCategoryIndex)
        {
            // -1 is the "no category" marker and is ignored. Otherwise, the single category gets
            // the same empty check as in CheckClassificationButtonState.
            if (iCategoryIndex == -1) return;
            if (moldClassificationDataList[iCategoryIndex].MoldClassificationGroupList.Count < 1)
            {
                ChangeButtonStateToInActive(iCategoryIndex);
            }
        }

        /// <summary>
        /// this will remove the empty group from the moldtype
        /// </summary>
        /// <param name="iCategoryIndex"></param>
        private void RemoveEmptyGroup(int iCategoryIndex)
        {
            //seq change leads to bug
            for (int iGroupIndex = MoldClassificationDataList[iCategoryIndex].MoldClassificationGroupList.Count - 1; iGroupIndex >= 0; iGroupIndex--)
            {
                // The loop walks from the last group down so that RemoveAt never shifts a group
                // not yet visited. Walking forward over [empty A, empty B] would remove A, move B
                // to index 0 and then skip B. Only the live list is pruned; the added and removed
                // records keep their groups.
                if (MoldClassificationDataList[iCategoryIndex].MoldClassificationGroupList[iGroupIndex].Entities.Count == 0)
                {
                    MoldClassificationDataList[iCategoryIndex].MoldClassificationGroupList.RemoveAt(iGroupIndex);
                }
            }
            // If pruning left the category with no groups, its button is turned inactive.
            DeactivateEmptyMoldType(iCategoryIndex);
        }

        /// <summary>
        /// Method that removes the selected entity from the classification and moves into others.
        /// Find the entity in the original list before use
        /// </summary>
        /// <param name="iSelectedEntity">the entity to be moved in the actual data structure</param>
        /// <param name="removeFromCatIndex">parent index for removal</param>
        /// <param name="removeFromGroupIndex">mold group index for removal</param>
        public bool RemoveSelectedEntity(Entity iSelectedEntity, int removeFromCatIndex, int removeFromGroupIndex)
        {
            // Needs BindData to have run, because the removed record is indexed with the same
            // category and group positions. A face in Others is refused with false. Otherwise the
            // face leaves its live group, is recorded as removed at the same indices, is added to
            // the first Others group, and the source category is pruned, which may deactivate its
            // button.
            if (removeFromCatIndex != -1 && removeFromGroupIndex != -1 && iSelectedEntity != null)
            {
                MoldClassificationType moldToBeremoved = moldClassificationDataList[removeFromCatIndex];
                if (moldToBeremoved.ClassificationMoldType == MoldClassification_e.Others) return false;

                moldClassificationDataList[removeFromCatIndex].MoldClassificationGroupList[removeFromGroupIndex].Entities.Remove(iSelectedEntity);
                RemovedMoldClassificationData[removeFromCatIndex].MoldClassificationGroupList[removeFromGroupIndex].Entities.Add(iSelectedEntity);
                MoveRemovedFacesToUndercut(iSelectedEntity);
                RemoveEmptyGroup(removeFromCatIndex);

                return true;
            }
            return false;
        }

        /// <summary>
        /// Move To undercut,
        /// This method is dependant on the AddedMoldClassification data
        /// </summary>
        /// <param name="iRemovedEntity"></param>
        public void MoveRemovedFacesToUndercut(Entity iRemovedEntity)
        {
            //find the added entity from the othercategory
            for (int itrAddedData = 0; itrAddedData < AddedMoldClassificationData.Count; itrAddedData++)
            {
                // The added list is walked by index, and that index is reused on the live list, so
                // this relies on both lists having their categories in the same order.
                MoldClassificationType addedMoldClassData = AddedMoldClassificationData[itrAddedData];

                if (addedMoldClassData.ClassificationMoldType == MoldClassification_e.Others)
                {
                    // An Others category without groups first gets group 0. AddGroupOnTransfer
                    // with its default index creates a group only when the list is empty, and it
                    // mirrors the group into both records.
                    if (MoldClassificationDataList[itrAddedData].MoldClassificationGroupList.Count == 0)
                        AddGroupOnTransfer(itrAddedData, moldClassificationDataList[itrAddedData].SideActionIndex);
                    MoldClassificationDataList[itrAddedData].MoldClassificationGroupList[0].Entities.Add(iRemovedEntity);
                    // The face is put into the added record as well, so the backend sees it as
                    // newly placed in Others.
                    AddedMoldClassificationData[itrAddedData].MoldClassificationGroupList[0].Entities.Add(iRemovedEntity);

                }
            }
        }

        /// <summary>
        /// Binds the data received from the backend to the respective UI elements
        /// Arguments
        /// entitiesofMoldType - The enitities of moldtype
        /// Data beind consumed
        /// 1) MoldclassificationdataList
        /// 2) buttonlist of UI
        /// 3) Highlights the enitites
        /// </summary>
        /// <returns></returns>
        public void BindData(List<EntitiesofMoldType> entitiesofMoldType, bool bIsDataImported)
        {
            GuiFramework.Log.WriteLog(LogCategory.TIMELOG, "TimeTrace: Start of binding entitiesofMoldType data");
            // Null input returns before anything is stored, so ResetData then has no input to
            // rebuild from.
            if (entitiesofMoldType == null) return;
            // Kept so that ResetData can rebuild the categories from the same input.
            CurrentEntitiesofMoldType = entitiesofMoldType;
            // Input items are grouped by mold type and then by side action index, and each pair
            // becomes one category; GroupBy keeps first-seen order. Example: items (Core,0),
            // (Side_Action,1), (Side_Action,2), (Core,0) give three categories, Core,
            // Side_Action_1 and Side_Action_2, with Core holding two groups.
            var moldTypeGroup = from objMoldEnt in entitiesofMoldType
                                group objMoldEnt by objMoldEnt.MoldClassificationType;
            foreach (var moldGrp in moldTypeGroup)
            {
                var moldType = moldGrp.Key;
                var sideActionGrps = from objMoldEnt in moldGrp
                                     group objMoldEnt by objMoldEnt.SideActionIndex;
                foreach (var sideActionGrp in sideActionGrps)
                {
                    var sideActionIndex = sideActionGrp.Key;
                    string classificationName = moldType.ToString();
                    if (moldType == MoldClassification_e.Side_Action)
                        classificationName = moldType.ToString() + "_" + sideActionIndex.ToString();
                    int grpIndex = 0;
                    List<MoldClassificationGroup> grpList = new List<MoldClassificationGroup>();
                    foreach (var grp in sideActionGrp)
                    {
                        // Items with no faces are dropped and do not advance the counter, so
                        // default names stay consecutive. Example: unnamed items with 3, 0 and 5
                        // faces become two groups named with the LabelGroup resource followed by 1
                        // and 2.
                        if (grp.EnyityList.Count < 1) continue;
                        grpIndex++;
                        var grpName = string.IsNullOrEmpty(grp.GroupName) ?
                                                String.Format("{0}{1}", GUI.Properties.Resources.LabelGroup, grpIndex) : grp.GroupName;
                        var moldGroup = new MoldClassificationGroup(grpName, sideActionIndex, grp.EnyityList);
                        // Each group is wired to the duplicate-name check.
                        moldGroup.GroupNameChanged += OnGroupNameChangedEvent;
                        grpList.Add(moldGroup);
                    }

                    var moldCataegories = new MoldClassificationType(moldType, classificationName, grpList, sideActionIndex);
                    MoldClassificationDataList.Add(moldCataegories);
                }

            }
            // The vertical scroll bars issue is caused due to the missing algo support.The transfer of otherrs dosnt work at all2013 R3 SP2
            if (MoldClassificationDataList != null && !MoldClassificationDataList.Any(objMoldClass => objMoldClass.ClassificationMoldType == MoldClassification_e.Others))
            {
                // Appends an Others category when the input had none, so there is always a
                // category to receive removed faces. It is added at the end, before Core and
                // Cavity are inserted at the front.
                MoldClassificationDataList.Add(new MoldClassificationType(MoldClassification_e.Others, MoldClassification_e.Others.ToString(), new List<MoldClassificationGroup>(), 0));
            }

            GUI.HelperClasses.GuiDataModel dataModel = GUI.GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GUI.HelperClasses.GuiDataModel;
            // Missing main types are inserted at the front: for thermoforming, Cavity at 0 and
            // then Core at 1; otherwise, Core at 0 and then Cavity at 1. A type that was present
            // in the input keeps its grouping position instead.
            if (dataModel != null && dataModel.SelectedProcess == GUI.Properties.Resources.Thermoforming)
            {
                if (moldClassificationDataList != null && !moldClassificationDataList.Any(objMoldClass => objMoldClass.ClassificationMoldType == MoldClassification_e.Cavity))
                {
                    MoldClassificationDataList.Insert(0, new MoldClassificationType(MoldClassification_e.Cavity, MoldClassification_e.Cavity.ToString(),
                                                                                     new List<MoldClassificationGroup>(), 0));
                }

                if (moldClassificationDataList != null && !moldClassificationDataList.Any(objMoldClass => objMoldClass.ClassificationMoldType == MoldClassification_e.Core))
                {
                    MoldClassificationDataList.Insert(1, new MoldClassificationType(MoldClassification_e.Core, MoldClassification_e.Core.ToString(),
                                                                                     new List<MoldClassificationGroup>(), 0));
                }
            }
            else
            {
                if (moldClassificationDataList != null && !moldClassificationDataList.Any(objMoldClass => objMoldClass.ClassificationMoldType == MoldClassification_e.Core))
                {
                    MoldClassificationDataList.Insert(0, new MoldClassificationType(MoldClassification_e.Core, MoldClassification_e.Core.ToString(),
                                                                                     new List<MoldClassificationGroup>(), 0));
                }

                if (moldClassificationDataList != null && !moldClassificationDataList.Any(objMoldClass => objMoldClass.ClassificationMoldType == MoldClassification_e.Cavity))
                {
                    MoldClassificationDataList.Insert(1, new MoldClassificationType(MoldClassification_e.Cavity, MoldClassification_e.Cavity.ToString(),
                                                                                     new List<MoldClassificationGroup>(), 0));
                }
            }
            // The order matters. The records need the final category list, the buttons need that
            // list for display names, and the inactive check needs the buttons to exist.
            InitializeAddedRemovedList();
            BindButtonListToStackPanel();
            CheckClassificationButtonState();

            GUI.HelperClasses.GuiDataModel guiApp = GUI.GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GUI.HelperClasses.GuiDataModel;
            // During an import, analysis may start only if this data was not itself imported,
            // unless the import is an intermediate export/import. Outside an import, analysis may
            // always start.
            if (guiApp.IsImportInProgress)
            {
                CanStartAnalysis = !bIsDataImported;
                if (guiApp != null && guiApp.InputParamsForIntermediateExportImport.IsIntermediateExportImport)
                {
                    CanStartAnalysis = true;
                }
            }
            else
                CanStartAnalysis = true;

            // GroupIndex must match group positions before any transfer, because TransferEntities
            // uses it to address the removed record.
            AssignGroupIndex();

            //Highlight the core button after binding data and execution
            UIContentList[0].ButtonBackground = HighlightButtonColor;
            // The first button is the selected one, so it is highlighted and refuses drops onto
            // itself, and its ButtonTabIndex picks the category to show.
            UIContentList[0].IsAllowDrop = false;

            SetMoldClassificationIndex(UIContentList[0].ButtonTabIndex);
            GuiFramework.Log.WriteLog(LogCategory.TIMELOG, "TimeTrace: End of binding entitiesofMoldType data");

            // During an import the faces are neither highlighted nor announced in the status bar.
            if (guiApp != null && !guiApp.IsImportInProgress)
                HighlightAllEntitiesofClassificationType();
            GuiFramework.Log.WriteLog(LogCategory.TIMELOG, "TimeTrace: End of highlighting entitiesofMoldType data");
            // Freshly bound data has no user changes, so Reset is disabled.
            IsResetEnable = false;
            if (guiApp != null && !guiApp.IsImportInProgress)
                GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgMoldTypeSelected + " " + strStatusMessageClassificationChange, StatusBarMessageID.Info);
        }

        /// <summary>
        /// Event handler to know once the Group Name TextBlock edit is completed.
        /// So, it is assumed that 'TextBlockEditInProgress' property is already in true state.
        /// now, we have to check the new entered GroupName with already present GroupNames to
        /// avoid duplicates. 
        /// 
        /// Based on the check, we have to set the 'TextBlockEditInProgress' property accordingly.
        /// if there is NO duplicate entry, simply set it to false (to make it in reset state), 
        /// else we have to keep the TextBlock in edit only. and notify the same to user (Say through messageBox,)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGroupNameChangedEvent(object sender, EventArgs e)
        {
            // A duplicate is flagged only when the renamed group is selected and its new name
            // equals an entry of SelectedElementList. In that case the message box names the
            // clashing entry and the group stays in edit mode. Any other outcome ends editing and
            // enables Reset. The break stops at the first match, so the flag ends true exactly
            // when a match was found.
            MoldClassificationGroup moldGrp = sender as MoldClassificationGroup;
            if (SelectedElementList != null)
            {
                var widgetManager = GUI.GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                var mainWindow = widgetManager != null ? widgetManager.AppMainWindow : null;

                bool ifGroupNameIsPresent = false;
                for (int itrGrp = 0; itrGrp < SelectedElementList.Count; itrGrp++)
                {
                    if (string.Equals(SelectedElementList[itrGrp], moldGrp.GroupName) && moldGrp.IsSelected)
                    {
                        ifGroupNameIsPresent = true;
                        GuiMessageBox.Show(mainWindow, string.Format(Properties.Resources.MsgGroupNamePresent, SelectedElementList[itrGrp]), "Error", MessageBoxButton.OK);
                        break;
                    }
                    else
                        ifGroupNameIsPresent = false;
                }

                if (ifGroupNameIsPresent)
                {
                    moldGrp.IsTextBlockEditInProgess = true;
                }
                else
                {
                    moldGrp.IsTextBlockEditInProgess = false;
                    IsResetEnable = true;
                }

            }
        }

        /// <summary>
        /// setting the index of the grps after addition of grps.
        /// this is essential for the transfer of mold groups
        /// </summary>
        public void AssignGroupIndex()
        {
            // TransferEntities uses GroupIndex to find a face's slot in the removed record, so
            // GroupIndex must equal the group's position when the records are built. Groups are
            // renumbered only here, so groups that shift after later pruning keep their old
            // numbers.
            for (int classifyIndex = 0; classifyIndex < MoldClassificationDataList.Count; classifyIndex++)
            {
                for (int grpIndex = 0; grpIndex < MoldClassificationDataList[classifyIndex].MoldClassificationGroupList.Count; grpIndex++)
                {
                    MoldClassificationDataList[classifyIndex].MoldClassificationGroupList[grpIndex].GroupIndex = grpIndex;
                }
            }
        }

        /// <summary>
        /// This method is used to bind  button list to the UIContentList
        /// </summary>
        public void BindButtonListToStackPanel()
        {
            // Rebuilds the category buttons from scratch. Labels and images come from the data
            // model's SelectedProcess and, for thermoforming and injection, the selected mold
            // subtype. The method also writes display names into MoldClassificationDataList and
            // rebuilds the status text.
            GUI.HelperClasses.GuiDataModel dataModel = GUI.GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GUI.HelperClasses.GuiDataModel;
            //clear the list before reinitialization 
            UIContentList = new ObservableCollection<UIContent>();
            string strArrowImageSource = string.Empty;
            string strArrowImageDeactiveSource = string.Empty;
            // The main categories are addressed by the integer values of MoldClassification_e.Core
            // and Cavity, so those values must match the categories' positions in
            // MoldClassificationDataList.
            int coreMold = Convert.ToInt32(MoldClassification_e.Core);
            int cavityMold = Convert.ToInt32(MoldClassification_e.Cavity);
            string strAutomationIdMold2 = "AUTOID_EDITMOLD_BTN_MAIN_GRP_CAVITY";
            string strAutomationIdMold1 = "AUTOID_EDITMOLD_BTN_MAIN_GRP_CORE";

            if (dataModel != null && dataModel.SelectedProcess == GUI.Properties.Resources.Thermoforming)
            {
                //get the mold type and set the values

                if (ThermoformingMoldTypes.FEMALE_MOLD == SelectedThermoMoldType)
                {
                    // For thermoforming, the Cavity-based button is added before the Core-based
                    // one, so button positions 0 and 1 are the reverse of the category values.
                    // ChangeButtonStateToActive and ChangeButtonStateToInActive swap those two
                    // indexes back.
                    strArrowImageSource = "../Images/DFM_ThermoForming_Sideaction.png";
                    strArrowImageDeactiveSource = "../Images/DFM_ThermoForming_Sideaction_Deactivated.png";

                    UIContent femaleMoldButtonContent = new UIContent("../Images/FemaleMold.png", cavityMold, Properties.Resources.LabelSelectFemaleMoldType, strAutomationIdMold2, "../Images/FemaleMold_Deactivated.png");
                    UIContentList.Add(femaleMoldButtonContent);
                    MoldClassificationDataList[cavityMold].ClassificationDisplayName = Properties.Resources.LabelSelectFemaleMoldType;
                    strStatusMessageClassificationChange = MoldClassificationDataList[cavityMold].ClassificationDisplayName;

                    UIContent thermoInternalButtonContent = new UIContent("../Images/DFM_Internal.png", coreMold, Properties.Resources.LabelThermoInternalMoldClassificationGrp, strAutomationIdMold1, "../Images/DFM_Internal_Deactivated.png");
                    UIContentList.Add(thermoInternalButtonContent);
                    MoldClassificationDataList[coreMold].ClassificationDisplayName = Properties.Resources.LabelThermoInternalMoldClassificationGrp;
                    strStatusMessageClassificationChange += ", " + MoldClassificationDataList[coreMold].ClassificationDisplayName;
                }
                else if (ThermoformingMoldTypes.MALE_MOLD == SelectedThermoMoldType)
                {
                    strArrowImageSource = "../Images/DFM_ThermoForming_Sideaction.png";
                    strArrowImageDeactiveSource = "../Images/DFM_ThermoForming_Sideaction_Deactivated.png";

                    UIContent maleMoldButtonContent = new UIContent("../Images/MaleMold.png", cavityMold, Properties.Resources.LabelSelectMaleMoldType, strAutomationIdMold2, "../Images/MaleMold_Deactivated.png");
                    UIContentList.Add(maleMoldButtonContent);
                    MoldClassificationDataList[cavityMold].ClassificationDisplayName = Properties.Resources.LabelSelectMaleMoldType;
                    strStatusMessageClassificationChange = MoldClassificationDataList[cavityMold].ClassificationDisplayName;

                    UIContent thermoExternalButtonContent = new UIContent("../Images/DFM_External.png", coreMold, Properties.Resources.LabelThermoExternalMoldClassificationGrp, strAutomationIdMold1, "../Images/DFM_External_Deactivated.png");
                    UIContentList.Add(thermoExternalButtonContent);
                    MoldClassificationDataList[coreMold].ClassificationDisplayName = Properties.Resources.LabelThermoExternalMoldClassificationGrp;
                    strStatusMessageClassificationChange += ", " + MoldClassificationDataList[coreMold].ClassificationDisplayName;
                }
            }
            else if (dataModel != null && dataModel.SelectedProcess == GUI.Properties.Resources.SandCasting)
            {
                // Sand casting lists the Core-based button first and the Cavity-based one second.
                // Its side action buttons later get the core faces label.
                strArrowImageSource = "../Images/DFM_SC_Core.png";
                strArrowImageDeactiveSource = "../Images/DFM_SC_Core_Deactivated.png";

                // CreateUIContent
                UIContent CopeMoldButtonContent = new UIContent("../Images/DFM_Cope.png", coreMold, Properties.Resources.LabelCopeMoldFaces, strAutomationIdMold1, "../Images/DFM_Cope_Deactivated.png");
                UIContentList.Add(CopeMoldButtonContent);
                MoldClassificationDataList[coreMold].ClassificationDisplayName = Properties.Resources.LabelCopeMoldFaces;
                strStatusMessageClassificationChange = MoldClassificationDataList[coreMold].ClassificationDisplayName;

                // CreateUIContent
                UIContent DragMoldButtonContent = new UIContent("../Images/DFM_Drape.png", cavityMold, Properties.Resources.LabelDragMoldFaces, strAutomationIdMold2, "../Images/DFM_Drape_Deactivated.png");
                UIContentList.Add(DragMoldButtonContent);
                MoldClassificationDataList[cavityMold].ClassificationDisplayName = Properties.Resources.LabelDragMoldFaces;
                strStatusMessageClassificationChange += ", " + MoldClassificationDataList[cavityMold].ClassificationDisplayName;
            }
            else if (dataModel != null && dataModel.SelectedProcess == GUI.Properties.Resources.VacuumInfusion)
            {
                // Vacuum infusion puts the Cavity-based button first and gets no side action
                // buttons, because of the process check further down.
                strArrowImageSource = "../Images/DFM_Sideaction.png";
                strArrowImageDeactiveSource = "../Images/DFM_Sideaction_Deactivated.png";

                UIContent VacInfuExternalButtonContent = new UIContent("../Images/DFM_Vacuum_Infusion_External.png", cavityMold, Properties.Resources.LabelVacInfuExternal, strAutomationIdMold2, "../Images/DFM_Vacuum_Infusion_External_Deactivated.png");
                UIContentList.Add(VacInfuExternalButtonContent);
                MoldClassificationDataList[cavityMold].ClassificationDisplayName = Properties.Resources.LabelVacInfuExternal;
                strStatusMessageClassificationChange = MoldClassificationDataList[cavityMold].ClassificationDisplayName;

                UIContent VacInfuInternalButtonContent = new UIContent("../Images/DFM_Vacuum_Infusion_Internal.png", coreMold, Properties.Resources.LabelVacInfuInternal, strAutomationIdMold1, "../Images/DFM_Vacuum_Infusion_Internal_Deactivated.png");
                UIContentList.Add(VacInfuInternalButtonContent);
                MoldClassificationDataList[coreMold].ClassificationDisplayName = Properties.Resources.LabelVacInfuInternal;
                strStatusMessageClassificationChange += ", " + MoldClassificationDataList[coreMold].ClassificationDisplayName;
            }
            else
            {
                // The core-and-cavity injection subtype labels its buttons with the enum names and
                // leaves ClassificationDisplayName as the category was built.
                if (InjectionMoldTypes.CORE_AND_CAVITY == SelectedInjectionMoldType)
                {
                    strArrowImageSource = "../Images/DFM_Sideaction.png";
                    strArrowImageDeactiveSource = "../Images/DFM_Sideaction_Deactivated.png";

                    UIContent coreMoldButtonContent = new UIContent("../Images/DFM_Core.png", coreMold, MoldClassification_e.Core.ToString(), strAutomationIdMold1, "../Images/DFM_Core_Deactivated.png");
                    UIContentList.Add(coreMoldButtonContent);
                    strStatusMessageClassificationChange = MoldClassification_e.Core.ToString();

                    UIContent cavityMoldButtonContent = new UIContent("../Images/DFM_Cavity.png", cavityMold, MoldClassification_e.Cavity.ToString(), strAutomationIdMold2, "../Images/DFM_Cavity_Deactivated.png");
                    UIContentList.Add(cavityMoldButtonContent);
                    strStatusMessageClassificationChange += ", " + MoldClassification_e.Cavity.ToString();
                }
                else if (InjectionMoldTypes.CAVITY_AND_CAVITY == SelectedInjectionMoldType)
                {
                    strArrowImageSource = "../Images/Cavity_SideAction.png";
                    strArrowImageDeactiveSource = "../Images/Cavity_SideAction_Deactivated.png";

                    UIContent cavity1MoldButtonContent = new UIContent("../Images/Cavity1.png", coreMold, Properties.Resources.LabelSelectCavity1MoldType, strAutomationIdMold1, "../Images/Cavity1_Deactivated.png");
                    UIContentList.Add(cavity1MoldButtonContent);
                    MoldClassificationDataList[coreMold].ClassificationDisplayName = Properties.Resources.LabelSelectCavity1MoldType;
                    strStatusMessageClassificationChange = Properties.Resources.LabelSelectCavity1MoldType;

                    UIContent cavity2MoldButtonContent = new UIContent("../Images/Cavity2.png", cavityMold, Properties.Resources.LabelSelectCavity2MoldType, strAutomationIdMold2, "../Images/Cavity2_Deactivated.png");
                    UIContentList.Add(cavity2MoldButtonContent);
                    MoldClassificationDataList[cavityMold].ClassificationDisplayName = Properties.Resources.LabelSelectCavity2MoldType;
                    strStatusMessageClassificationChange += ", " + Properties.Resources.LabelSelectCavity2MoldType;
                }
            }
            // Side action buttons are made for every process except vacuum infusion, one for each
            // Side_Action category from position 2 onward.
            if ((dataModel != null) && (dataModel.SelectedProcess != GUI.Properties.Resources.VacuumInfusion))
            {
                string sideActionMoldFaceLabel = (((dataModel != null) && (dataModel.SelectedProcess == GUI.Properties.Resources.SandCasting)) ? GUI.Properties.Resources.LabelCoreMoldFaces : GUI.Properties.Resources.LabelSideActionMoldFaces);
                strStatusMessageClassificationChange += ", " + sideActionMoldFaceLabel;
                string strAutomationId = "AUTOID_EDITMOLD_BTN_MAIN_SA_GRP_{0}";
                for (int grpIndex = 2; grpIndex < MoldClassificationDataList.Count; grpIndex++)    // Iterate from 2 as index 0, 1 are Core and Cavity.
                {
                    if (MoldClassificationDataList[grpIndex].ClassificationMoldType == MoldClassification_e.Side_Action)
                    {
                        bool isDroppable = true;
                        // Labels count from 1 at position 2. Example: a Side_Action category at
                        // position 3 is labelled with the side action label plus " 2", and its
                        // automation id ends in "_2".
                        var groupName = sideActionMoldFaceLabel + " " + (grpIndex - 1).ToString();// We are using the index from group 3  grp index -1
                        UIContent uiContent = new UIContent(strArrowImageSource, grpIndex, groupName, isDroppable, string.Format(strAutomationId, grpIndex - 1), strArrowImageDeactiveSource);
                        UIContentList.Add(uiContent);
                        MoldClassificationDataList[grpIndex].ClassificationDisplayName = groupName;
                    }
                }
            }
            // A button for Others is made only when the last category is Others.
            int categoryIndex = MoldClassificationDataList.Count - 1;   //This grpIndex is based on the index of old datastructure
            if (MoldClassificationDataList[categoryIndex].ClassificationMoldType == MoldClassification_e.Others)
            {
                UIContent uiContent = new UIContent("../Images/DFM_Undercut.png", categoryIndex, MoldClassification_e.Others.ToString(), "AUTOID_EDITMOLD_BTN_MAIN_GRP_OTHERS", "../Images/DFM_Undercut_Deactivated.png");
                UIContentList.Add(uiContent);
                strStatusMessageClassificationChange += ", " + MoldClassification_e.Others.ToString();
            }

        }

        /// <summary>
        /// This method is used to bind groups
        /// </summary>
        /// <param name="ClassificationIndex">Mold classification index</param>
        public void BindGroupButtonList(int ClassificationIndex)
        {

            // Replaces the group buttons with one entry per group of the given category, using the
            // position as index and the group name as label. ClassificationIndex must be a valid
            // position.
            GroupButtonList = new ObservableCollection<UIContent>();

            for (int itr = 0; itr < MoldClassificationDataList[ClassificationIndex].MoldClassificationGroupList.Count; itr++)
            {
                UIContent uiContent = new UIContent("", itr, MoldClassificationDataList[ClassificationIndex].MoldClassificationGroupList[itr].GroupName);
                GroupButtonList.Add(uiContent);
            }

        }

        /// <summary>
        /// This method will be called on the classification stackpanel selection.
        /// The classification index is got from the UI
        /// </summary>
        /// <param name="index"></param>
        public void SetMoldClassificationIndex(int index)
        {

            // Setting SelectedIndex rebuilds CurrentGroupList first. Then only the first group is
            // unmarked, and both shift anchors are reset so that a shift-click after a category
            // change starts a fresh range.
            SelectedIndex = index;

            if (MoldClassificationDataList.Count > selectedIndex)
            {
                if (MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList != null)
                    if (MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList.Count > 0)
                        MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[0].IsSelected = false;
            }
            PrevSelectedEntityIndex = -1;
            PrevSelectedGroupIndex = -1;
        }

        /// <summary>
        /// Highlights all the entities of the current classification
        /// </summary>
        public void HighlightAllEntitiesofClassificationType()
        {
            // Without a widget manager nothing happens. Otherwise the viewer highlight and all
            // entity selection flags are cleared before the new highlight is sent.
            var widgetManager = GUI.GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetManager == null) return;
            this.ClearHighlightEntities();

            if (!(MoldClassificationDataList.Count > selectedIndex)) return;
            // All faces of the selected category, across its groups, are sent in one
            // EntitiesofMoldType with the category's type and side action index through
            // UPDATE_MOLD_WALL_FACES.
            var entitiesofMoldType = new EntitiesofMoldType();
            entitiesofMoldType.MoldClassificationType = MoldClassificationDataList[SelectedIndex].ClassificationMoldType;
            List<Entity> moldEntityList = new List<Entity>();
            for (int itrGrp = 0; itrGrp < MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList.Count; itrGrp++)
            {
                moldEntityList.AddRange(MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[itrGrp].Entities.ToList());
            }
            if (moldEntityList == null) return;
            entitiesofMoldType.EnyityList = moldEntityList;
            entitiesofMoldType.SideActionIndex = MoldClassificationDataList[SelectedIndex].SideActionIndex;
            widgetManager.OnUpdate(new Hint(HintType.UPDATE_MOLD_WALL_FACES), entitiesofMoldType);
            // An empty category gets an extra status text naming it, placed before the usual mold
            // type message.
            if (moldEntityList.Count > 0)
                GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgMoldTypeSelected + " " + strStatusMessageClassificationChange, StatusBarMessageID.Info);
            else
                GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, String.Format(Properties.Resources.MsgEmptyMoldTypeselected, MoldClassificationDataList[SelectedIndex].ClassificationDisplayName) + " " + Properties.Resources.MsgMoldTypeSelected + " " + strStatusMessageClassificationChange, StatusBarMessageID.Info);
        }

        /// <summary>
        /// Method to be called when the execute has to be sent to the backend
        /// </summary>
        public void Execute()
        {
            // Shows the progress bar with the process name, falling back to an empty name without
            // a data model, before any work starts.
            GUI.HelperClasses.GuiDataModel dataModel = GUI.GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GUI.HelperClasses.GuiDataModel;
            string processType = dataModel != null ? dataModel.SelectedProcess : string.Empty;
            GUI.GUIApp.GetGuiAppInstance().ShowModelProgressBar(DocID, false, Properties.Resources.ProgressBarMsgInitializing, processType);
            GUI.GUIApp.GetGuiAppInstance().SetProgressValueText(Properties.Resources.ProgressBarMsgInitializing, 1, false);
            IsEditMoldEnabled = false;
            // The change data is collected before ClearHighlightEntities and the state changes
            // below, so it reflects the user's edits as they stand.
            MoldGroupsChangeData moldGroupsChangeData = ProcessMoldWallFaceData();

            CanStartAnalysis = false;
            this.ClearHighlightEntities();
            IsResetEnable = false;
            var document = GUI.GUIApp.GetGuiAppInstance().GetDocument(DocID);
            // Moves the document to MOLD_CLASSIFICATION_ACTIVE before validation. This happens
            // even when validation then fails.
            if (document != null)
                document.CurrentWorkflowStage = GuiFramework.WorkflowStage.MOLD_CLASSIFICATION_ACTIVE;
            var widgetManager = GUI.GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetManager != null)
            {
                // The widget manager's result for VALIDATE_USER_GROUPS is read as a DFXError_e.
                // The classification is sent only when it is DFX_NO_ERROR; otherwise editing,
                // analysis and Reset are left disabled by this method.
                GUI.HelperClasses.DFXError_e error = (GUI.HelperClasses.DFXError_e)widgetManager.OnUpdate(new Hint(HintType.VALIDATE_USER_GROUPS));
                if (error == GUI.HelperClasses.DFXError_e.DFX_NO_ERROR)
                    widgetManager.OnUpdate(new Hint(HintType.MOLD_CLASSIFICATION), moldGroupsChangeData);
            }
        }

        public MoldGroupsChangeData ProcessMoldWallFaceData()
        {
            // Builds a fresh change object from the records. Added faces are collected first, then
            // removed faces, then group names, and all three collectors need BindData to have run.
            MoldGroupsChangeData moldGroupsChangeData = new MoldGroupsChangeData();

            //Process all the added faces
            CollectAddedMoldData(ref moldGroupsChangeData);

            //Process all the removed faces
            CollectRemovedMoldData(ref moldGroupsChangeData);

            //Process the group names
            CollectMoldGroupNames(ref moldGroupsChangeData);

            return moldGroupsChangeData;
        }

        public void CollectMoldGroupNames(ref MoldGroupsChangeData inMoldGroupsChangeData)
        {
            // Names are read by position: 0 as core, 1 as cavity, the last as others, and
            // everything in between as side actions in order. BindData guarantees at least the
            // Core, Cavity and Others categories. Example: with five categories, positions 2 and 3
            // give two side action name lists.
            inMoldGroupsChangeData.listCoreGroupNames = MoldClassificationDataList[0].MoldClassificationGroupList.Select(itrGrp => itrGrp.GroupName).ToList();
            inMoldGroupsChangeData.listCavityGroupNames = MoldClassificationDataList[1].MoldClassificationGroupList.Select(itrGrp => itrGrp.GroupName).ToList();
            int countCategories = MoldClassificationDataList.Count;
            inMoldGroupsChangeData.listOthersGroupNames = MoldClassificationDataList[countCategories - 1].MoldClassificationGroupList.Select(itrGrp => itrGrp.GroupName).ToList();

            inMoldGroupsChangeData.listSideActionGroupNames = new List<List<string>>();

            for (int itr = 2; itr < countCategories - 1; itr++)    // Iterate from 2 as index 0, 1 are Core and Cavity and index countCategories-1 is Others.
            {
                inMoldGroupsChangeData.listSideActionGroupNames.Add(MoldClassificationDataList[itr].MoldClassificationGroupList.Select(itrGrp => itrGrp.GroupName).ToList());
            }
        }

        /// <summary>
        /// This method collects the required signature for the api in
        /// </summary>
        /// <param name="inMoldGroupsChangeData">change data receiving the added entities per mold type</param>
        public void CollectAddedMoldData(ref MoldGroupsChangeData inMoldGroupsChangeData)
        {
            // Categories are matched by ClassificationMoldType rather than position, and the added
            // record is read at the same position as the live category.
            List<List<Entity>> listCoreAdded = new List<List<Entity>>();
            List<List<Entity>> listCavityAdded = new List<List<Entity>>();
            List<List<Entity>> listOthersAdded = new List<List<Entity>>();
            List<List<Entity>> listSideActionAdded = new List<List<Entity>>();
            List<List<int>> listsimpleActionAdded = new List<List<int>>();

            for (int itrCategories = 0; itrCategories < MoldClassificationDataList.Count; itrCategories++)
            {
                if (MoldClassificationDataList[itrCategories].ClassificationMoldType == MoldClassification_e.Core)
                {
                    // Every group contributes one list, copied with ToList, even when the group is
                    // empty, so list positions line up with group positions.
                    for (int itrGroups = 0; itrGroups < AddedMoldClassificationData[itrCategories].MoldClassificationGroupList.Count; itrGroups++)
                    {
                        List<Entity> GroupEntity = new List<Entity>();
                        GroupEntity = AddedMoldClassificationData[itrCategories].MoldClassificationGroupList[itrGroups].Entities.ToList();
                        listCoreAdded.Add(GroupEntity);
                    }
                }
                if (MoldClassificationDataList[itrCategories].ClassificationMoldType == MoldClassification_e.Cavity)
                {
                    for (int itrGroups = 0; itrGroups < AddedMoldClassificationData[itrCategories].MoldClassificationGroupList.Count; itrGroups++)
                    {
                        List<Entity> GroupEntity = new List<Entity>();
                        GroupEntity = AddedMoldClassificationData[itrCategories].MoldClassificationGroupList[itrGroups].Entities.ToList();
                        listCavityAdded.Add(GroupEntity);
                    }
                }
                if (MoldClassificationDataList[itrCategories].ClassificationMoldType == MoldClassification_e.Others)
                {
                    for (int itrGroups = 0; itrGroups < AddedMoldClassificationData[itrCategories].MoldClassificationGroupList.Count; itrGroups++)
                    {
                        List<Entity> GroupEntity = new List<Entity>();
                        GroupEntity = AddedMoldClassificationData[itrCategories].MoldClassificationGroupList[itrGroups].Entities.ToList();
                        listOthersAdded.Add(GroupEntity);
                    }
                }
                if (MoldClassificationDataList[itrCategories].ClassificationMoldType == MoldClassification_e.Side_Action)
                {
                    // All side action categories are flattened into one list. For each entry, a
                    // [SideActionIndex, GroupIndex] pair is stored at the same position in
                    // listsimpleActionAdded. Example: side action categories with 2 and 1 groups
                    // give three entity lists and three pairs.
                    for (int itrGroups = 0; itrGroups < AddedMoldClassificationData[itrCategories].MoldClassificationGroupList.Count; itrGroups++)
                    {
                        List<int> intArray = new List<int>();
                        intArray.Add(AddedMoldClassificationData[itrCategories].MoldClassificationGroupList[itrGroups].SideActionIndex);
                        intArray.Add(AddedMoldClassificationData[itrCategories].MoldClassificationGroupList[itrGroups].GroupIndex);
                        listsimpleActionAdded.Add(intArray);
                        List<Entity> GroupEntity = new List<Entity>();
                        GroupEntity = AddedMoldClassificationData[itrCategories].MoldClassificationGroupList[itrGroups].Entities.ToList();
                        listSideActionAdded.Add(GroupEntity);
                    }
                }
            }
            // Each type's slot is assigned outright, replacing any earlier value held under that
            // key.
            inMoldGroupsChangeData.dictAddedMoldEntities[MoldClassification_e.Core] = listCoreAdded;
            inMoldGroupsChangeData.dictAddedMoldEntities[MoldClassification_e.Cavity] = listCavityAdded;
            inMoldGroupsChangeData.dictAddedMoldEntities[MoldClassification_e.Others] = listOthersAdded;
            inMoldGroupsChangeData.dictAddedMoldEntities[MoldClassification_e.Side_Action] = listSideActionAdded;
            inMoldGroupsChangeData.listAddedSideActionIndexNGrpIndex = listsimpleActionAdded;
        }

        /// <summary>
        /// This method collects the required signature for the api out
        /// </summary>
        /// <param name="inMoldGroupsChangeData">change data receiving the removed entities per mold type</param>
        public void CollectRemovedMoldData(ref MoldGroupsChangeData inMoldGroupsChangeData)
        {
            //If user havent started working with mold classification, no need to process this data
            var widgetManager = GUI.GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            // Without a widget manager the removed half is left unfilled, while the added half
            // from CollectAddedMoldData has already been filled.
            if (widgetManager == null) return;

            List<List<Entity>> listCoreRemoved = new List<List<Entity>>();
            List<List<Entity>> listCavityRemoved = new List<List<Entity>>();
            List<List<Entity>> listOthersRemoved = new List<List<Entity>>();
            List<List<Entity>> listSideActionRemoved = new List<List<Entity>>();
            List<List<int>> listsimpleActionRemoved = new List<List<int>>();

            for (int itrCategories = 0; itrCategories < MoldClassificationDataList.Count; itrCategories++)
            {
                // Same walk as CollectAddedMoldData, but over the removed record.
                if (MoldClassificationDataList[itrCategories].ClassificationMoldType == MoldClassification_e.Core)
                {
                    for (int itrGroups = 0; itrGroups < RemovedMoldClassificationData[itrCategories].MoldClassificationGroupList.Count; itrGroups++)
                    {
                        List<Entity> GroupEntity = new List<Entity>();
                        GroupEntity = RemovedMoldClassificationData[itrCategories].MoldClassificationGroupList[itrGroups].Entities.ToList();
                        listCoreRemoved.Add(GroupEntity);
                    }
                }
                if (MoldClassificationDataList[itrCategories].ClassificationMoldType == MoldClassification_e.Cavity)
                {
                    for (int itrGroups = 0; itrGroups < RemovedMoldClassificationData[itrCategories].MoldClassificationGroupList.Count; itrGroups++)
                    {
                        List<Entity> GroupEntity = new List<Entity>();
                        GroupEntity = RemovedMoldClassificationData[itrCategories].MoldClassificationGroupList[itrGroups].Entities.ToList();
                        listCavityRemoved.Add(GroupEntity);
                    }
                }
                if (MoldClassificationDataList[itrCategories].ClassificationMoldType == MoldClassification_e.Others)
                {
                    for (int itrGroups = 0; itrGroups < RemovedMoldClassificationData[itrCategories].MoldClassificationGroupList.Count; itrGroups++)
                    {
                        List<Entity> GroupEntity = new List<Entity>();
                        GroupEntity = RemovedMoldClassificationData[itrCategories].MoldClassificationGroupList[itrGroups].Entities.ToList();
                        listOthersRemoved.Add(GroupEntity);
                    }
                }
                if (MoldClassificationDataList[itrCategories].ClassificationMoldType == MoldClassification_e.Side_Action)
                {
                    for (int itrGroups = 0; itrGroups < RemovedMoldClassificationData[itrCategories].MoldClassificationGroupList.Count; itrGroups++)
                    {
                        // The pair for each side action entry is built from the same group as its
                        // entity list, so the two lists stay aligned.
                        List<Entity> GroupEntity = new List<Entity>();
                        GroupEntity = RemovedMoldClassificationData[itrCategories].MoldClassificationGroupList[itrGroups].Entities.ToList();
                        listSideActionRemoved.Add(GroupEntity);
                        List<int> intArray = new List<int>();
                        intArray.Add(RemovedMoldClassificationData[itrCategories].MoldClassificationGroupList[itrGroups].SideActionIndex);
                        intArray.Add(RemovedMoldClassificationData[itrCategories].MoldClassificationGroupList[itrGroups].GroupIndex);
                        listsimpleActionRemoved.Add(intArray);
                    }
                }
            }
            inMoldGroupsChangeData.dictRemovedMoldEntities[MoldClassification_e.Core] = listCoreRemoved;
            inMoldGroupsChangeData.dictRemovedMoldEntities[MoldClassification_e.Cavity] = listCavityRemoved;
            inMoldGroupsChangeData.dictRemovedMoldEntities[MoldClassification_e.Others] = listOthersRemoved;
            inMoldGroupsChangeData.dictRemovedMoldEntities[MoldClassification_e.Side_Action] = listSideActionRemoved;
            inMoldGroupsChangeData.listRemovedSideActionIndexNGrpIndex = listsimpleActionRemoved;
        }

        /// <summary>
        /// Method to be called when cancel is clicked
        /// </summary>
        public void CancelExecution()
        {
            // Nothing is sent without a widget manager. Otherwise the hints go out in this order:
            // reinitialize the draft screen, put the workflow back to MOLD_CLASSIFICATION_ACTIVE,
            // then show mold classification.
            var widgetManager = GUI.GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetManager == null) return;
            widgetManager.OnUpdate(new Hint(HintType.REINITILIZE_DRAFT_SCREEN));
            widgetManager.OnUpdate(new Hint(HintType.CHANGE_DOCUMENT_WORKFLOW), WorkflowStage.MOLD_CLASSIFICATION_ACTIVE);
            widgetManager.OnUpdate(new Hint(HintType.SHOW_MOLD_CLASSIFICATION));
            IsResetEnable = false;
        }

        /// <summary>
        /// Method To Close the mold classification screen
        /// </summary>
        public void RemoveMoldClassificationWidget()
        {
            // Both steps are skipped without a widget manager. Otherwise the first
            // EditMoldClassification widget in the MAIN workflow, if any, is removed, and the
            // InputSelection widget is expanded.
            var widgetManager = GUI.GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetManager == null) return;
            var moldClassificationWidget = widgetManager.GetWidgets(DocID, WidgetWorkflow.MAIN).OfType<View.EditMoldClassification>().FirstOrDefault() ;
            if (moldClassificationWidget != null)
            {
                widgetManager.RemoveWidget(moldClassificationWidget);
            }
            ViewHelper.ExpandInputWidget<View.InputSelection>(DocID);
        }

        public void ResetData()
        {
            // Editing stays disabled while rebuilding, and also stays disabled if nothing was ever
            // bound, because of the early return.
            IsEditMoldEnabled = false;
            if (CurrentEntitiesofMoldType == null) return;
            // The fields are replaced directly, so no change notifications fire for them here.
            // BindData then refills the category list, the records and the buttons from the stored
            // input.
            selectedEntitiesList = new List<Entity>();
            moveEntitiesList = new List<Entity>();
            currentGroupList = new List<MoldClassificationGroup>();
            moldClassificationDataList = new List<MoldClassificationType>();
            BindData(CurrentEntitiesofMoldType, false);
            IsEditMoldEnabled = true;
        }

        /// <summary>
        /// Highlights the selected entity 
        /// </summary>
        /// <param name="ClassificationType">Optional classification name used for the highlight</param>
        public void HeighlightSelectedEntities(params string[] ClassificationType)
        {
            var widgetManager = GUI.GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetManager != null)
            {
                // An empty selection clears the highlight instead. Otherwise only the first
                // optional argument is used as the highlight tag, with "EDITMOLDCLASSIFICATION" as
                // the default.
                if (SelectedEntitiesList.Count == 0)
                {
                    widgetManager.OnUpdate(new Hint(HintType.CLEAR_HIGHLIGHT_ENTITIES));
                }
                else
                {
                    if (ClassificationType == null || ClassificationType.Count() == 0)
                        widgetManager.OnUpdate(new Hint(HintType.HIGHLIGHT_ENTITIES), SelectedEntitiesList, "EDITMOLDCLASSIFICATION", false);
                    else
                        widgetManager.OnUpdate(new Hint(HintType.HIGHLIGHT_ENTITIES), SelectedEntitiesList, ClassificationType[0], false);
                }
            }
        }

        /// <summary>
        /// Highlights the selected entity 
        /// </summary>
        /// <param name="ClassificationType">Mold classification index</param>
        public void HighLightGroupEntities(List<Entity> EntityList, int ClassificationType, int groupIndex, bool ZoomRequire, bool IsPreviewEntityGroup = false)
        {
            var widgetManager = GUI.GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetManager != null)
            {
                // A null or empty list returns before clearing, so the previous highlight stays.
                // ClassificationType is a category position whose mold type name tags the
                // highlight.
                if (EntityList == null || EntityList.Count == 0) return;
                widgetManager.OnUpdate(new Hint(HintType.CLEAR_HIGHLIGHT_ENTITIES));
                widgetManager.OnUpdate(new Hint(HintType.HIGHLIGHT_ENTITIES), EntityList, MoldClassificationDataList[ClassificationType].ClassificationMoldType.ToString(), false, groupIndex, ZoomRequire, IsPreviewEntityGroup);
            }
        }

        /// <summary>
        /// Swaps the groups and entities of two mold classifications
        /// </summary>
        /// <param name="fromIndex"></param>
        /// <param name="toIndex"></param>
        public void SwapEntities(int fromIndex, int toIndex)
        {

            // The destination's groups are snapshotted first, because moving faces in changes
            // them. Example: from has groups G1 and G2, and to has H1. The first pass fills to's
            // group 0 with G1's faces and renamed to G1, and creates a group 1 named G2. The
            // second pass moves H1's faces into from's group 0, renamed to H1. Pruning then drops
            // from's emptied G2.
            List<MoldClassificationGroup> tempGrp = new List<MoldClassificationGroup>();
            foreach (var grp in MoldClassificationDataList[toIndex].MoldClassificationGroupList)
            {
                tempGrp.Add(new MoldClassificationGroup(grp.GroupName, grp.SideActionIndex, new List<Entity>(grp.Entities)));
            }
            for (int itrGrpIndex = 0; itrGrpIndex < MoldClassificationDataList[fromIndex].MoldClassificationGroupList.Count; itrGrpIndex++)
            {
                var moldGrp = MoldClassificationDataList[fromIndex].MoldClassificationGroupList[itrGrpIndex];
                var enitites = new List<Entity>(moldGrp.Entities);
                // Passing true lets TransferEntities create destination groups that do not exist
                // yet. Faces are looked up by EntityID in the live source groups, so the snapshot
                // copies work.
                TransferEntities(fromIndex, toIndex, itrGrpIndex, enitites, true);
                //Set the name
                MoldClassificationGroup moldClassGrp = MoldClassificationDataList[toIndex].MoldClassificationGroupList[itrGrpIndex];
                // The handler is detached while the name is copied, so the swap does not run the
                // duplicate-name check or enable Reset through it.
                moldClassGrp.GroupNameChanged -= OnGroupNameChangedEvent;
                moldClassGrp.GroupName = moldGrp.GroupName;
                moldClassGrp.GroupNameChanged += OnGroupNameChangedEvent;
            }
            for (int itrGrpIndex = 0; itrGrpIndex < tempGrp.Count; itrGrpIndex++)
            {
                var moldGrp = tempGrp[itrGrpIndex];
                var enitites = new List<Entity>(moldGrp.Entities);
                TransferEntities(toIndex, fromIndex, itrGrpIndex, enitites, true);
                //Set the name
                MoldClassificationGroup moldClassGrp = MoldClassificationDataList[fromIndex].MoldClassificationGroupList[itrGrpIndex];
                moldClassGrp.GroupNameChanged -= OnGroupNameChangedEvent;
                moldClassGrp.GroupName = moldGrp.GroupName;
                moldClassGrp.GroupNameChanged += OnGroupNameChangedEvent;
            }
            // Groups emptied by the swap are removed on both sides, which may deactivate a button.
            RemoveEmptyGroup(fromIndex);
            RemoveEmptyGroup(toIndex);
            IsResetEnable = true;
        }

        /// <summary>
        /// Moves the entities from the fromindex to the toindex,
        /// if specified,also does all the book keeping
        /// </summary>
        /// <param name="FromIndex">FromIndex</param>
        /// <param name="ToIndex">ToIndex</param>
        /// <param name="DestinationGroupIndex">DestinationGroupIndex</param>
        public void TransferEntities(int FromIndex, int ToIndex, int DestinationGroupIndex)
        {
            // AddGroupOnTransfer runs with its default index 0, so it only creates a group when
            // the destination has none; any higher DestinationGroupIndex must already exist. After
            // the move, the source is pruned, the selection is cleared and the source category is
            // reselected, which resets group selection and the shift anchors.
            AddGroupOnTransfer(ToIndex, moldClassificationDataList[ToIndex].SideActionIndex);
            TransferEntities(FromIndex, ToIndex, DestinationGroupIndex, SelectedEntitiesList);
            RemoveEmptyGroup(FromIndex);
            SelectedEntitiesList.Clear();
            SetMoldClassificationIndex(FromIndex);  //Setting the prev catgory  , this will clear highlight as well as unselect group
            GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgEditMoldEntityTransfer, StatusBarMessageID.Info);
        }

        /// <summary>
        /// Changes the button state through the mold classification index to active
        /// </summary>
        /// <param name="buttonIndex">MOld classification index</param>
        public void ChangeButtonStateToActive(int buttonIndex)
        {
            //Ensure on injection is same with IndexindeedX and Cavity in a dataframe
            GUI.HelperClasses.GuiDataModel dataModel = GUI.GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GUI.HelperClasses.GuiDataModel;
            // For thermoforming, indexes 0 and 1 are swapped to match the button order. Example:
            // Math.Abs(0 - 1) = 1 and Math.Abs(1 - 1) = 0. Other indexes pass through unchanged.
            if (dataModel != null && dataModel.SelectedProcess == GUI.Properties.Resources.Thermoforming && (buttonIndex == 0 || buttonIndex == 1))
            {
                int tempResult = Math.Abs(buttonIndex - 1);
                buttonIndex = tempResult;
            }

            if (UIContentList[buttonIndex].ButtonState == UIContent.ButtonState_e.InActive)
            {
                UIContentList[buttonIndex].ButtonState = UIContent.ButtonState_e.Active;
                // Only an actual state change replaces the collection. The replacement goes
                // through the private setter, whose notification makes the view re-read the
                // buttons.
                UIContentList = new ObservableCollection<UIContent>(UIContentList);
            }
        }

        /// <summary>
        /// Change the button state to inactive 
        /// </summary>
        /// <param name="buttonIndex">Mold classification index</param>
        public void ChangeButtonStateToInActive(int buttonIndex)
        {
            //Ensure on injection is same with IndexindeedX and Cavity in a dataframe
            GUI.HelperClasses.GuiDataModel dataModel = GUI.GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GUI.HelperClasses.GuiDataModel;
            if (dataModel != null && dataModel.SelectedProcess == GUI.Properties.Resources.Thermoforming && (buttonIndex == 0 || buttonIndex == 1))
            {
                int tempResult = Math.Abs(buttonIndex - 1);
                buttonIndex = tempResult;
            }

            // Deactivation also lets the button accept drops and clears its highlight, so a
            // re-enabled button starts out unhighlighted.
            if (UIContentList[buttonIndex].ButtonState == UIContent.ButtonState_e.Active)
            {
                UIContentList[buttonIndex].ButtonState = UIContent.ButtonState_e.InActive;
                UIContentList[buttonIndex].IsAllowDrop = true;
                UIContentList[buttonIndex].ButtonBackground = new SolidColorBrush(Colors.Transparent);
                UIContentList = new ObservableCollection<UIContent>(UIContentList);
            }
        }

        /// <summary>
        /// Moves the entities from the fromindex to the toindex,
        /// if specified,also does all the book keeping
        /// </summary>
        /// <param name="FromIndex">FromIndex</param>
        /// <param name="ToIndex">ToIndex</param>
        /// <param name="DestinationGroupIndex">DestinationGroupIndex</param>
        public void TransferEntitiesForGraphicalSelection(int FromIndex, int ToIndex, int DestinationGroupIndex)
        {
            // Same steps as the public TransferEntities, but on MoveEntitiesList, and without
            // clearing the list selection or reselecting a category. OnUpdate does the reselection
            // after all picked faces are handled.
            AddGroupOnTransfer(ToIndex, moldClassificationDataList[ToIndex].SideActionIndex);
            TransferEntities(FromIndex, ToIndex, DestinationGroupIndex, MoveEntitiesList);
            RemoveEmptyGroup(FromIndex);
            MoveEntitiesList.Clear();
            GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgEditMoldEntityTransfer, StatusBarMessageID.Info);
        }

        /// <summary>
        /// Moves the entities from the fromindex to the toindex,it also does move added toremoved and vice versa
        /// if specified,also does all the book keeping
        /// </summary>
        /// <param name="iFromIndex">FromIndex</param>
        /// <param name="iToIndex">ToIndex</param>
        /// <param name="iDestinationGroupIndex">DestinationGroupIndex</param>
        ///  <param name="inListEntitiesForTransfer">list of entities selected to transfer</param>
        /// <param name="bAddRemoveGroups">whether this transfer involves tranferring empty groups also</param>
        private void TransferEntities(int iFromIndex, int iToIndex, int iDestinationGroupIndex,
                                      List<Entity> inListEntitiesForTransfer, bool bAddRemoveGroups = false)
        {
            // Faces are handled one at a time, so each can come from a different group of the
            // source category.
            if (inListEntitiesForTransfer == null) return;
            for (int iEntityIndex = 0; iEntityIndex < inListEntitiesForTransfer.Count; iEntityIndex++)
            {
                // If the face is not found in the source, the group, side action and removed-slot
                // indexes all stay 0.
                int fromGrpIndex = 0;
                int removedGrpIndex = 0;
                int iFromSideActionIndex = 0;
                int iToSideActionIndex = 0;
                //iterate through the 'from' data structure to determine the group and sideactionIndexes
                for (int iGrpIndex = 0; iGrpIndex < MoldClassificationDataList[iFromIndex].MoldClassificationGroupList.Count; iGrpIndex++)
                {
                    var containsEntity = MoldClassificationDataList[iFromIndex].MoldClassificationGroupList[iGrpIndex].Entities.Where(
                                                                    itr=> itr.EntityID == inListEntitiesForTransfer[iEntityIndex].EntityID);
                    if (containsEntity.FirstOrDefault() != null)
                    {
                        fromGrpIndex = iGrpIndex;
                        iFromSideActionIndex = MoldClassificationDataList[iFromIndex].MoldClassificationGroupList[iGrpIndex].SideActionIndex;
                        removedGrpIndex = MoldClassificationDataList[iFromIndex].MoldClassificationGroupList[iGrpIndex].GroupIndex;
                        break;
                    }
                }
                //Determine if the 'to' data structure contains the destination group
                bool isGroupExist = MoldClassificationDataList.Count >= iToIndex && MoldClassificationDataList[iToIndex].MoldClassificationGroupList.Count > iDestinationGroupIndex;
                //if the the transfer involves empty groups also , we need to add corresponding groups to destiantion tree.
                //note that clicking on up / down arrow dosent allow creation of any new groups.
                if (bAddRemoveGroups && !isGroupExist)
                {
                    // Only swaps pass bAddRemoveGroups. The new destination group copies the
                    // source group's name and is mirrored into both records by AddGroupOnTransfer.
                    string strGroupNameToBeAdded = string.Empty;
                    if (MoldClassificationDataList[iFromIndex].MoldClassificationGroupList[fromGrpIndex] != null)
                        strGroupNameToBeAdded = MoldClassificationDataList[iFromIndex].MoldClassificationGroupList[fromGrpIndex].GroupName;
                    AddGroupOnTransfer(iToIndex, moldClassificationDataList[iToIndex].SideActionIndex, iDestinationGroupIndex, strGroupNameToBeAdded);
                }
                //If the destination group is valid ,record the corresponding side action index
                MoldClassificationGroup toBeTransferedGroup = null;
                // toBeTransferedGroup stays null when the destination has no group at
                // iDestinationGroupIndex. In that case iToSideActionIndex keeps 0.
                if (MoldClassificationDataList[iToIndex].MoldClassificationGroupList.Count > iDestinationGroupIndex)
                    toBeTransferedGroup = MoldClassificationDataList[iToIndex].MoldClassificationGroupList[iDestinationGroupIndex];
                if (toBeTransferedGroup != null)
                    iToSideActionIndex = toBeTransferedGroup.SideActionIndex;

                //find the entity in the actual list
                var entityForTransfer =
                            MoldClassificationDataList[iFromIndex].MoldClassificationGroupList[fromGrpIndex].Entities
                            .Where(itr => itr.EntityID == inListEntitiesForTransfer[iEntityIndex].EntityID).FirstOrDefault();

                //Remove the entity from the mold classification data list
                MoldClassificationDataList[iFromIndex].MoldClassificationGroupList[fromGrpIndex].Entities.Remove(entityForTransfer);
                // The caller's item is deselected. entityForTransfer is the reference from the
                // live group, and that reference is the one the record lists store and compare.
                inListEntitiesForTransfer[iEntityIndex].IsSelected = false;

                //book keeping code
                //Add the entity to the group in the destination
                if (toBeTransferedGroup != null)
                    toBeTransferedGroup.Entities.Add(entityForTransfer);

                //The entity may be added or removed to groups during editing, so we need to check this condition and modify the book-keeping equivalently
                if (RemovedMoldClassificationData[iToIndex].MoldClassificationGroupList[iDestinationGroupIndex].Entities.Contains(entityForTransfer))
                {
                    //Instead we could use index. These changes works fine .EntityFinder needed if index falls short.
                    RemovedMoldClassificationData[iToIndex].MoldClassificationGroupList[iDestinationGroupIndex].Entities.Remove(entityForTransfer);
                    // The face was recorded as removed from this destination, so it is going home.
                    // Example: face E starts in Core group 0 and is moved to Cavity group 0, then
                    // back. On the way back, Removed(Core,0) holds E, so E is dropped from both
                    // Removed(Core,0) and Added(Cavity,0), leaving no net change.
                    RemovedMoldClassificationData[iToIndex].MoldClassificationGroupList[iDestinationGroupIndex].SideActionIndex = iFromSideActionIndex;
                    AddedMoldClassificationData[iFromIndex].MoldClassificationGroupList[fromGrpIndex].Entities.Remove(entityForTransfer);
                    AddedMoldClassificationData[iFromIndex].MoldClassificationGroupList[fromGrpIndex].SideActionIndex = iToSideActionIndex;
                }
                else
                {
                    // Otherwise the move is recorded as an addition to the destination. Example:
                    // the first move of E from Core group 0 to Cavity group 0 adds E to
                    // Added(Cavity,0).
                    AddedMoldClassificationData[iToIndex].MoldClassificationGroupList[iDestinationGroupIndex].Entities.Add(entityForTransfer);
                    AddedMoldClassificationData[iToIndex].MoldClassificationGroupList[iDestinationGroupIndex].SideActionIndex = iToSideActionIndex;
                    // If the source had only gained the face during this edit, that addition is
                    // undone instead of recording a removal.
                    if (AddedMoldClassificationData[iFromIndex].MoldClassificationGroupList[fromGrpIndex].Entities.Contains(entityForTransfer))
                    {
                        AddedMoldClassificationData[iFromIndex].MoldClassificationGroupList[fromGrpIndex].Entities.Remove(entityForTransfer);
                        AddedMoldClassificationData[iFromIndex].MoldClassificationGroupList[fromGrpIndex].SideActionIndex = iToSideActionIndex;
                    }
                    else
                    {
                        // A face that was in the source from the start is recorded as removed
                        // there. The slot is chosen by the group's GroupIndex rather than its
                        // current position.
                        RemovedMoldClassificationData[iFromIndex].MoldClassificationGroupList[removedGrpIndex].Entities.Add(entityForTransfer);
                        RemovedMoldClassificationData[iFromIndex].MoldClassificationGroupList[removedGrpIndex].SideActionIndex = iFromSideActionIndex;
                    }
                }
            }
            // Reset is enabled even when the list was empty and nothing moved.
            IsResetEnable = true;
        }

        /// <summary>
        /// This method will Add new mold group to the datastructure and also the buttonlist
        /// </summary>
        /// <param name="iToIndex">index of the mold type</param>
        /// <param name="iSideActionIndex">side aciton index</param>
        /// <param name="inGrpIndex">group index to be inserted at</param>
        public void AddGroupOnTransfer(int iToIndex, int iSideActionIndex, int inGrpIndex = 0, string inStrGrpName = null)
        {
            // A group is added only when inGrpIndex is at or past the end. It is appended, so it
            // lands at inGrpIndex only when that equals the current count, while GroupIndex is
            // still set to inGrpIndex. Example: with no name given and inGrpIndex 1, the group is
            // called "Group2".
            if (MoldClassificationDataList[iToIndex].MoldClassificationGroupList.Count <= inGrpIndex) // Adding a new group
            {
                string groupName = string.IsNullOrEmpty(inStrGrpName) ? "Group" + (inGrpIndex + 1) : inStrGrpName;

                // The group list is replaced by a copy with the new group rather than changed in
                // place, so references to the old list object do not see the new group.
                List<MoldClassificationGroup> tempMoldGroup = new List<MoldClassificationGroup>(MoldClassificationDataList[iToIndex].MoldClassificationGroupList);
                List<Entity> enitites = new List<Entity>();
                MoldClassificationGroup moldGroup = new MoldClassificationGroup(groupName, iSideActionIndex, enitites);
                moldGroup.GroupIndex = inGrpIndex;
                tempMoldGroup.Add(moldGroup);
                MoldClassificationDataList[iToIndex].MoldClassificationGroupList = tempMoldGroup;
                moldGroup.GroupNameChanged += OnGroupNameChangedEvent;
                // A category that gains a group gets its button reactivated.
                ChangeButtonStateToActive(iToIndex);

                // Matching empty groups are added to the removed and added records only where they
                // are also short, so the same group index is valid in all three lists afterwards.
                if (RemovedMoldClassificationData[iToIndex].MoldClassificationGroupList.Count <= inGrpIndex)
                {
                    tempMoldGroup = new List<MoldClassificationGroup>(RemovedMoldClassificationData[iToIndex].MoldClassificationGroupList);
                    enitites = new List<Entity>();
                    moldGroup = new MoldClassificationGroup(groupName, iSideActionIndex, enitites);
                    moldGroup.GroupIndex = inGrpIndex;
                    tempMoldGroup.Add(moldGroup);
                    RemovedMoldClassificationData[iToIndex].MoldClassificationGroupList = tempMoldGroup;
                }
                if (AddedMoldClassificationData[iToIndex].MoldClassificationGroupList.Count <= inGrpIndex)
                {
                    tempMoldGroup = new List<MoldClassificationGroup>(AddedMoldClassificationData[iToIndex].MoldClassificationGroupList);
                    enitites = new List<Entity>();
                    moldGroup = new MoldClassificationGroup(groupName, iSideActionIndex, enitites);
                    moldGroup.GroupIndex = inGrpIndex;
                    tempMoldGroup.Add(moldGroup);
                    AddedMoldClassificationData[iToIndex].MoldClassificationGroupList = tempMoldGroup;
                }
            }
        }

        /// <summary>
        /// Selects multple entities when shift key is pressed
        /// </summary>
        /// <param name="selectedEntity">selected entlity</param>
        public void SelectMultipleEntities(Entity selectedEntity)
        {
            // Finds the clicked face in the selected category's groups. When the face is not
            // found, its position stays at entity 0 of group 0.
            if (selectedEntity == null) return;
            int CurrentEnttyIndex = 0;
            int CurrentGroupIndex = 0;
            for (int itrGroup = 0; itrGroup < MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList.Count; itrGroup++)
            {
                if (MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[itrGroup].Entities.Contains(selectedEntity))
                {
                    CurrentEnttyIndex = MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[itrGroup].Entities.IndexOf(selectedEntity);
                    CurrentGroupIndex = itrGroup;
                    break;
                }
            }
            // Shift with an existing anchor selects a range. Without an anchor, a shift-click acts
            // as a plain click.
            if ((Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift)) && PrevSelectedEntityIndex != -1)
            {
                SelectEntitiesOnShiftKey(CurrentEnttyIndex, CurrentGroupIndex);
            }
            else
            {
                // Without Ctrl, the previous selection and every face's flag in the category are
                // cleared, so the click starts a new selection. With Ctrl, the selection
                // accumulates.
                if (!Keyboard.IsKeyDown(Key.LeftCtrl) && !Keyboard.IsKeyDown(Key.RightCtrl))
                {
                    SelectedEntitiesList.Clear();
                    for (int itrgroup = 0; itrgroup < MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList.Count; itrgroup++)
                    {
                        for (int itrEntity = 0; itrEntity < MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[itrgroup].Entities.Count; itrEntity++)
                        {
                            MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[itrgroup].Entities[itrEntity].IsSelected = false;
                        }
                    }
                }
                // The click toggles the face. Its flag is set both in the data list and in
                // CurrentGroupList at the same positions, which relies on CurrentGroupList listing
                // the same category's groups in the same order.
                if (!SelectedEntitiesList.Contains(selectedEntity))
                {
                    SelectedEntitiesList.Add(selectedEntity);
                    MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[CurrentGroupIndex].Entities[CurrentEnttyIndex].IsSelected = true;
                    CurrentGroupList[CurrentGroupIndex].Entities[CurrentEnttyIndex].IsSelected = true;
                    NotifyPropertyChanged("CurrentGroupList");
                }
                else
                {
                    SelectedEntitiesList.Remove(selectedEntity);
                    MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[CurrentGroupIndex].Entities[CurrentEnttyIndex].IsSelected = false;
                    CurrentGroupList[CurrentGroupIndex].Entities[CurrentEnttyIndex].IsSelected = false;
                    NotifyPropertyChanged("CurrentGroupList");
                }
            }

            // The clicked face becomes the anchor for the next shift-click, whatever branch ran.
            PrevSelectedEntityIndex = CurrentEnttyIndex;
            PrevSelectedGroupIndex = CurrentGroupIndex;
            HeighlightSelectedEntities();
        }

        /// <summary>
        /// Select all the entities between two entities from one same group
        /// </summary>
        /// <param name="CurrentEnttyIndex">Index of the entity</param>
        /// <param name="CurrentGroupIndex">Group Index</param>
        public void SelectEntitiesOnShiftKey(int CurrentEnttyIndex, int CurrentGroupIndex)
        {
            //the two entities were added from the same group
            if (CurrentGroupIndex == PrevSelectedGroupIndex && CurrentEnttyIndex >= PrevSelectedEntityIndex)
            {
                // Ranges work only within one group, and a shift-click into another group selects
                // nothing. When walking back to a lower anchor, the range includes the anchor;
                // example: anchor 2 and click 5 select 5, 4, 3 and 2.
                for (int itrSelectEntities = CurrentEnttyIndex; itrSelectEntities >= PrevSelectedEntityIndex; itrSelectEntities--)
                    if (!SelectedEntitiesList.Contains(MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[CurrentGroupIndex].Entities[itrSelectEntities]))
                    {
                        SelectedEntitiesList.Add(MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[CurrentGroupIndex].Entities[itrSelectEntities]);
                        MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[CurrentGroupIndex].Entities[itrSelectEntities].IsSelected = true;
                        CurrentGroupList[CurrentGroupIndex].Entities[itrSelectEntities].IsSelected = true;
                        NotifyPropertyChanged("CurrentGroupList");
                    }
            }
            if (CurrentGroupIndex == PrevSelectedGroupIndex && CurrentEnttyIndex < PrevSelectedEntityIndex)
            {
                // When the click is above the anchor, the anchor itself is left out; example:
                // anchor 5 and click 2 select 2, 3 and 4.
                for (int itrSelectEntities = CurrentEnttyIndex; itrSelectEntities < PrevSelectedEntityIndex; itrSelectEntities++)
                    if (!SelectedEntitiesList.Contains(MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[CurrentGroupIndex].Entities[itrSelectEntities]))
                    {
                        SelectedEntitiesList.Add(MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[CurrentGroupIndex].Entities[itrSelectEntities]);
                        MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[CurrentGroupIndex].Entities[itrSelectEntities].IsSelected = true;
                        CurrentGroupList[CurrentGroupIndex].Entities[itrSelectEntities].IsSelected = true;
                        NotifyPropertyChanged("CurrentGroupList");
                    }
            }
        }

        /// <summary>
        ///  group selection will select all the entities in group
        /// </summary>
        /// <param name="inpGroup">Mold group for group seleciton</param>
        public void HightlightOnGroupSelection(MoldClassificationGroup inpGroup)
        {
            // The group is found by its name, taking the first match, and defaults to position 0.
            // The face anchor is cleared because a group click replaces face-level selection.
            if (inpGroup == null) return;
            int CurrentGroupIndex = 0;
            PrevSelectedEntityIndex = -1;
            for (int itrGroup = 0; itrGroup < MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList.Count; itrGroup++)
            {
                if (MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[itrGroup].GroupName == inpGroup.GroupName)
                {
                    CurrentGroupIndex = itrGroup;
                    break;
                }
            }
            // Only the left Shift key starts a group range here, and only after a previous group
            // click.
            if (Keyboard.IsKeyDown(Key.LeftShift) && PrevSelectedGroupIndex != -1)
            {
                SelectGroupsOnShiftKey(CurrentGroupIndex);
            }
            else
            {
                // Each face of the clicked group is toggled at its position in that group. A null
                // face ends the loop early.
                ClearGroupSelection();
                for (int itrEntity = 0; itrEntity < inpGroup.Entities.Count; itrEntity++)
                {
                    int indexFound = 0;
                    var enity = inpGroup.Entities[itrEntity];
                    if (enity == null) break;
                    for (int itrGrp = 0; itrGrp < MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList.Count; itrGrp++)
                        if (MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[itrGrp].Entities.Contains(enity))
                        {
                            indexFound = MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[itrGrp].Entities.IndexOf(enity);
                            break;
                        }
                    if (!SelectedEntitiesList.Contains(enity))
                    {
                        SelectedEntitiesList.Add(enity);
                        MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[CurrentGroupIndex].Entities[indexFound].IsSelected = true;
                        CurrentGroupList[CurrentGroupIndex].Entities[indexFound].IsSelected = true;
                    }
                    else
                    {
                        SelectedEntitiesList.Remove(enity);
                        MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[CurrentGroupIndex].Entities[indexFound].IsSelected = false;
                        CurrentGroupList[CurrentGroupIndex].Entities[indexFound].IsSelected = false;
                    }
                }
                // The group's own selected flag is toggled alongside its faces.
                if (MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[CurrentGroupIndex].IsSelected)
                    MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[CurrentGroupIndex].IsSelected = false;
                else
                    MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[CurrentGroupIndex].IsSelected = true;
            }
            PrevSelectedGroupIndex = CurrentGroupIndex;
            NotifyPropertyChanged("CurrentGroupList");
            // The highlight is sent for the whole accumulated selection, not just this group's
            // faces.
            HighLightGroupEntities(SelectedEntitiesList, SelectedIndex, MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[CurrentGroupIndex].SideActionIndex, false);
            GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgMoldGroupSelected, StatusBarMessageID.Info);
        }

        /// <summary>
        /// select all the groups between groups (shift key logic)
        /// </summary>
        /// <param name="CurrentGroupIndex">Group index</param> 
        public void SelectGroupsOnShiftKey(int CurrentGroupIndex)
        {
            // Groups already marked selected are skipped. The range includes the anchor when
            // walking down to it; example: anchor 1 and click 3 select groups 3, 2 and 1.
            if (CurrentGroupIndex >= PrevSelectedGroupIndex)
            {
                for (int itrSelectGrp = CurrentGroupIndex; itrSelectGrp >= PrevSelectedGroupIndex; itrSelectGrp--)
                    if (!MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[itrSelectGrp].IsSelected)
                    {
                        for (int itrSelectEntity = 0; itrSelectEntity < MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[itrSelectGrp].Entities.Count; itrSelectEntity++)
                        {
                            SelectedEntitiesList.Add(MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[itrSelectGrp].Entities[itrSelectEntity]);
                            MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[itrSelectGrp].Entities[itrSelectEntity].IsSelected = true;
                            CurrentGroupList[itrSelectGrp].Entities[itrSelectEntity].IsSelected = true;
                        }
                        NotifyPropertyChanged("CurrentGroupList");
                        MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[itrSelectGrp].IsSelected = true;
                    }
            }
            if (CurrentGroupIndex < PrevSelectedGroupIndex)
            {
                // Above the anchor the anchor is left out; example: anchor 3 and click 1 select
                // groups 1 and 2.
                for (int itrSelectGrp = CurrentGroupIndex; itrSelectGrp < PrevSelectedGroupIndex; itrSelectGrp++)
                    if (!MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[itrSelectGrp].IsSelected)
                    {
                        for (int itrSelectEntity = 0; itrSelectEntity < MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[itrSelectGrp].Entities.Count; itrSelectEntity++)
                        {
                            SelectedEntitiesList.Add(MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[itrSelectGrp].Entities[itrSelectEntity]);
                            MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[itrSelectGrp].Entities[itrSelectEntity].IsSelected = true;
                            CurrentGroupList[itrSelectGrp].Entities[itrSelectEntity].IsSelected = true;
                        }
                        MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[itrSelectGrp].IsSelected = true;
                        NotifyPropertyChanged("CurrentGroupList");
                    }
            }
        }

        /// <summary>
        /// Clears group selection
        /// </summary>
        public void ClearGroupSelection()
        {
            // Holding the left Ctrl key keeps the current selection so group clicks can
            // accumulate. Otherwise all faces and groups of the category are unmarked.
            if (!Keyboard.IsKeyDown(Key.LeftCtrl))
            {
                SelectedEntitiesList.Clear();
                for (int itrGroup = 0; itrGroup < MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList.Count; itrGroup++)
                {
                    for (int itrEnitity = 0; itrEnitity < MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[itrGroup].Entities.Count; itrEnitity++)
                        MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[itrGroup].Entities[itrEnitity].IsSelected = false;
                    MoldClassificationDataList[SelectedIndex].MoldClassificationGroupList[itrGroup].IsSelected = false;
                }
            }
        }

        /// <summary>
        /// This method is used to highlight all the entities across different classification i.e
        /// Core, Cavity, SideAction and Others
        /// </summary>
        public void HeighlightAllEntities()
        {
            // Without a widget manager nothing is cleared or sent.
            var widgetManager = GUI.GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetManager != null)
            {
                this.ClearHighlightEntities();
                SelectedEntitiesList.Clear(); //Holds selected entities
                List<EntitiesofMoldType> entitiesofMoldType = new List<EntitiesofMoldType>();

                for (int i = 0; i < MoldClassificationDataList.Count; i++)
                {
                    var itrClassification = MoldClassificationDataList[i];

                    if (itrClassification != null)
                    {
                        //Holds all the entities of same classification
                        List<Entity> moldEntityList = itrClassification.MoldClassificationGroupList.SelectMany(moldGrp => moldGrp.Entities).ToList();
                        // Empty categories are skipped, so the hint carries one entry per category
                        // that still has faces.
                        if (moldEntityList == null || moldEntityList.Count == 0) continue;

                        int SideActionIndex = 0;
                        var sideActionIndexs = from moldGrp in itrClassification.MoldClassificationGroupList
                                               select moldGrp.SideActionIndex;
                        sideActionIndexs = sideActionIndexs.Distinct();

                        // Only the first distinct side action index of the category's groups is
                        // sent with its faces.
                        SideActionIndex = sideActionIndexs.FirstOrDefault();
                        // for the same mold type only one sideactionindex is supported
                        //Entity entitiesofMoldType object holds-> list of all entities and the reference of its classification type and grpName

                        var entitiesofMoldTypeEntry = new EntitiesofMoldType(itrClassification.ClassificationMoldType, SideActionIndex, moldEntityList, String.Empty);
                        if (entitiesofMoldTypeEntry != null)
                            entitiesofMoldType.Add(entitiesofMoldTypeEntry);
                    }

                }
                if (entitiesofMoldType == null) return;

                //Call the broker methodto highlight entities
                widgetManager.OnUpdate(new Hint(HintType.UPDATE_ALL_ENTITIES_OF_CLASSIFICATION), entitiesofMoldType);

            }
        }

        /// <summary>
        /// Clears all the highlighted entities in the three dimension view
        /// Also unselects all entities in the current classification
        /// </summary>
        public void ClearHighlightEntities()
        {
            // The viewer highlight is cleared first. Then every face in every category is
            // unmarked, not only the selected category's faces.
            var widgetManager = GUI.GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetManager != null)
            {
                widgetManager.OnUpdate(new Hint(HintType.CLEAR_HIGHLIGHT_ENTITIES));
            }
            for (int ClassificationTypeIndex = 0; ClassificationTypeIndex < MoldClassificationDataList.Count; ClassificationTypeIndex++)
            {
                for (int groupIndex = 0; groupIndex < MoldClassificationDataList[ClassificationTypeIndex].MoldClassificationGroupList.Count; groupIndex++)
                {
                    MoldClassificationDataList[ClassificationTypeIndex].MoldClassificationGroupList[groupIndex].Entities.ToList().ForEach(c => c.IsSelected = false);
                }
            }
        }

        /// <summary>
        /// Used for refreshing the UI post datatransfer between classification
        /// </summary>
        public void RefreshButtonListUI()
        {
            //Ensure the color of the mold group is changed post execution
            for (int buttonIndex = 0; buttonIndex < UIContentList.Count; buttonIndex++)
            {
                // Every button loses its highlight and accepts drops, so no category remains
                // marked as current.
                UIContentList[buttonIndex].ButtonBackground = new SolidColorBrush(Colors.Transparent);
                UIContentList[buttonIndex].IsAllowDrop = true;
            }
            // Replacing the collection already notifies through the setter; the explicit notify
            // repeats it.
            UIContentList = new ObservableCollection<UIContent>(UIContentList);

            NotifyPropertyChanged("UIContentList");
        }

        /// <summary>
        /// This method is used to initialize the added/removed data's
        /// </summary>
        public void InitializeAddedRemovedList()
        {
            // Builds the records fresh from the current categories. Each gets the same category
            // type, name and side action index, and empty groups with the live group names, side
            // action index 0 and GroupIndex equal to their position.
            AddedMoldClassificationData = new List<MoldClassificationType>();
            RemovedMoldClassificationData = new List<MoldClassificationType>();
            for (int index = 0; index < MoldClassificationDataList.Count; index++)
            {
                currentClassificationType = MoldClassificationDataList[index].ClassificationMoldType;
                var enitites = new List<Entity>();
                var tempGrp = new List<MoldClassificationGroup>();
                for (int itrGrp = 0; itrGrp < MoldClassificationDataList[index].MoldClassificationGroupList.Count; itrGrp++)
                {
                    var groupName = MoldClassificationDataList[index].MoldClassificationGroupList[itrGrp].GroupName;
                    MoldClassificationGroup moldGroup = new MoldClassificationGroup(groupName, 0, new List<Entity>());
                    moldGroup.GroupIndex = itrGrp;
                    tempGrp.Add(moldGroup);
                }
                var addedMoldClassificationType = new MoldClassificationType(currentClassificationType, MoldClassificationDataList[index].ClassificationName,
                                                                            tempGrp, moldClassificationDataList[index].SideActionIndex);
                AddedMoldClassificationData.Add(addedMoldClassificationType);


                // The removed record is built the same way but from separate group objects, so
                // faces added to one record never appear in the other.
                enitites = new List<Entity>();
                tempGrp = new List<MoldClassificationGroup>();
                for (int itrGrp = 0; itrGrp < MoldClassificationDataList[index].MoldClassificationGroupList.Count; itrGrp++)
                {
                    var groupName = MoldClassificationDataList[index].MoldClassificationGroupList[itrGrp].GroupName;
                    MoldClassificationGroup moldGroup = new MoldClassificationGroup(groupName, 0, new List<Entity>());
                    moldGroup.GroupIndex = itrGrp;
                    tempGrp.Add(moldGroup);
                }
                var removedMoldClassificationType = new MoldClassificationType(currentClassificationType, MoldClassificationDataList[index].ClassificationName,
                                                                                tempGrp, moldClassificationDataList[index].SideActionIndex);
                RemovedMoldClassificationData.Add(removedMoldClassificationType);
            }
        }

        /// <summary>
        /// To Highlight entities from file
        /// </summary>
        public void HighlightEntitiesFromFile()
        {
            // Lets the user pick a text file whose contents are highlighted as faces in the view.
            using (System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog())
            {
                dialog.Title = "Browse Text Files";
                dialog.CheckFileExists = true;
                dialog.CheckPathExists = true;
                dialog.DefaultExt = "txt";
                dialog.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";

                //show the dialog and connect it with broker
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string strFilePath = "";
                    strFilePath = dialog.FileName;
                    if (strFilePath == "") return;
                    string strFileContents = "";
                    try
                    {
                        // Read failures are logged and end the method with nothing highlighted.
                        strFileContents = File.ReadAllText(strFilePath, UTF8Encoding.UTF8);
                    }
                    catch (Exception)
                    {
                        GuiFramework.Log.WriteLog(LogCategory.TIMELOG, "Entity Highlight: Unable to fetch text from text file");
                        return;
                    }

                    if (strFileContents == "") return;

                    // The contents are split on commas, and empty pieces are skipped. Example:
                    // "12, 15" yields faces with IDs "12" and "15" and names "FACE<12>" and
                    // "FACE<15>".
                    string[] arrayContents = strFileContents.Split(',');
                    List<Entity> entityList = new List<Entity>();
                    for (int contentIndex = 0; contentIndex < arrayContents.Length; contentIndex++)
                    {
                        if (arrayContents[contentIndex] == "") continue;
                        Entity EntityValue = new Entity(arrayContents[contentIndex].Trim(), ("FACE<" + arrayContents[contentIndex].Trim() + ">"), 1, false);
                        entityList.Add(EntityValue);
                    }
                    if (entityList.Count >0)
                    {
                        // The parsed faces are kept on entityListVM and then highlighted under the
                        // "EDITMOLDCLASSIFICATION" tag.
                        entityListVM.EnitityList = new List<Entity>(entityList);
                        var widgetManager = GUI.GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                        if (widgetManager != null)
                        {
                            widgetManager.OnUpdate(new Hint(HintType.HIGHLIGHT_ENTITIES), entityList, "EDITMOLDCLASSIFICATION", false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts the graphical selection of mold wall faces
        /// </summary>
        public bool SelectGraphicalEntity(List<Entity> EnityList, int inParentClassificationIndex, int inMoldGroupIndex)
        {
            // The returned value stays at its initial false.
            bool result = false;

            CanStartAnalysis = false;
            // Entering graphical mode blocks analysis and makes CanCancel report false until
            // OnUpdate receives the CHANGE_EDIT_MOLD_WALL_FACE_WIDGET result.
            bGraphicalSelectionOn = true;
            NotifyPropertyChanged("CanCancel");
            // The UGSPLMNXPlatformID CAD type gets its own instruction, and every other CAD type
            // shows the same message.
            if (CADTypes.UGSPLMNXPlatformID == GUI.GUIApp.GetGuiAppInstance().CurrentCadType)
                GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgForGrpahicalSelectionInNX, StatusBarMessageID.Info);
            else
                GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgForGrpahicalSelectionInCreo, StatusBarMessageID.Info);

            var widgetManager = GUI.GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetManager != null)
            {
                // The faces and the category and group indexes go to the widget manager with
                // ENABLE_WIDGET_WINDOW_BUTTON_GRAPHICAL_SELECTION.
                widgetManager.OnUpdate(new Hint(HintType.ENABLE_WIDGET_WINDOW_BUTTON_GRAPHICAL_SELECTION), EnityList, inParentClassificationIndex, inMoldGroupIndex);
            }
            return result;
        }

        /// <summary>
        /// We make the decision of whether to perform zoom on either failed or all instance.
        /// </summary>
        /// <returns>true if the widget was displayed in failed instance zoom mode, false otherwise</returns>
        public bool IsZoomOnFailedChecked()
        {
            // Without a data model the answer is false. Otherwise the data model's stored choice
            // decides.
            GUI.HelperClasses.GuiDataModel dataModel = GUI.GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GUI.HelperClasses.GuiDataModel;
            if (null == dataModel)
                return false;
            return dataModel.GetZoomOnFailedInstanceVal();
        }

        /// <summary>
        /// TRUE if the screen mode is such that the user can graphically add faces to a mold group.
        /// eg. if he had RMB cliccked inside the renerding panel, Add Faces option wont be enabled. Only remove would
        /// FALse otherwise
        /// </summary>
        public bool CanAddFaces
        {
            get
            {
                // The getter returns true unconditionally.
                return true;
            }
        }

        /// <summary>
        /// Sets/Gets the bHasGrSelectionWorkflowStarted variable
        /// </summary>
        public bool HasGrSelectionWorkflowStarted
        {
            get { return bHasGrSelectionWorkflowStarted; }
            set
            {
                bHasGrSelectionWorkflowStarted = value;
                // IsGrSelectTerminateOptionRequired is computed from this flag, so that property
                // is announced on each change.
                NotifyPropertyChanged("IsGrSelectTerminateOptionRequired");
            }
        }

        /// <summary>
        /// This propery is used to determine if the user can expand the rest of the tree
        /// and select other faces graphically, or if the /Accept Removal should be done so
        /// as to start the workflow.
        /// </summary>
        public bool IsGrSelectTerminateOptionRequired
        {
            get
            {
                bool result = false;
                CADTypes platform = GUI.GUIApp.GetGuiAppInstance().CurrentCadType;
                // Requires the AutodeskInventorPlatformID, SolidWorksPlatformID or
                // AutodeskCreoPlatformID CAD type and a started graphical selection workflow.
                // Every other CAD type gets false.
                result = ((CADTypes.AutodeskInventorPlatformID == platform) ||
                          (CADTypes.SolidWorksPlatformID == platform) ||
                          (CADTypes.AutodeskCreoPlatformID == platform))
                         && HasGrSelectionWorkflowStarted;
                return result;
            }
        }
    }
}
