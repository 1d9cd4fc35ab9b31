/*
 * Code-behind for a WPF widget where the user picks machine-region entities and pull-direction
 * entities for input analysis. Each button click and list selection goes to an
 * InputAnalysisEntitySelectionVM, obtained by casting the inherited viewModel. The private
 * selectedEntityForm field records which kind of entity the machine-region combo currently
 * targets, and it is set on the view model or passed to it with each pick or removal call. List
 * selections are gathered into entity lists, used to enable the direction-entity delete button,
 * and pushed to the document's WidgetManager with a NEXT_MACHINE_REGION_ENTITY_SELECTION hint. On
 * CATIA and NX native, picking is armed on load and on each region change, and disarmed on unload;
 * on Unigraphics it is re-armed after a pointer click or list selection.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using GuiFramework;
using GuiFramework.RefDefinitions;
using GUI.Interface;
using GUI.ViewModels;
using System.Windows.Media;
using System.Windows.Media.Effects;
using GUI.HelperClasses;
using System.Windows.Input;
namespace GUI.View
{
    /// <summary>
    /// Interaction logic for InputAnalysisEntitySelection.xaml
    /// </summary>
    public partial class InputAnalysisEntitySelection : BaseWidgetControl
    {
        /// <summary>
        /// Current selection mode, driven by the machine-region combo in OnMachineRegionChanged. It
        /// starts as FEATURE_SELECTION and keeps its last value when the combo text matches none of
        /// the three known resource strings.
        /// </summary>
        private EntitySelectionFrom selectedEntityForm = EntitySelectionFrom.FEATURE_SELECTION;
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="strTitle"></param>
        /// <param name="parentWnd"></param>
        /// <param name="wdWorkflow"></param>
        /// <param name="wdCategory"></param>
        /// <param name="wdType"></param>
        
        public InputAnalysisEntitySelection(UIntPtr docID, String strTitle, Window parentWnd, WidgetWorkflow wdWorkflow, WidgetCategory wdCategory,
            WidgetType wdType, BaseWidgetControlVM inViewModel)
            : base(docID,strTitle, parentWnd, wdWorkflow, wdCategory, wdType, inViewModel)
        {
            // Builds the XAML tree, so the named controls and the Loaded, Unloaded and selection
            // handlers wired in markup exist.
            InitializeComponent();
            
        }

        /// <summary>
        /// Eventhandler OK Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOkClickEventHandler(object sender, RoutedEventArgs e)
        {
            // Each handler silently does nothing when the inherited viewModel is not an
            // InputAnalysisEntitySelectionVM.
            InputAnalysisEntitySelectionVM inputAnalEntSelVM = viewModel as InputAnalysisEntitySelectionVM;
            if (inputAnalEntSelVM == null)
                return;
            inputAnalEntSelVM.ProcessInput();
        }

        /// <summary>
        /// Eventhandler Cancel Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCancelClickEventHandler(object sender, RoutedEventArgs e)
        {
            InputAnalysisEntitySelectionVM inputAnalEntSelVM = viewModel as InputAnalysisEntitySelectionVM;
            if (inputAnalEntSelVM == null)
                return;

            // The view model's cancel processing runs only when the user confirms; declining
            // leaves the widget and its state unchanged.
            bool bConfirmation = ViewHelper.GetCancelConfirmation(DocID, "");
            if (bConfirmation)
            {
                inputAnalEntSelVM.ProcessCancel();
            }
        }

        

        /// <summary>
        /// Eventhandler pointer button clicks
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPointerClickEventHandler(object sender, RoutedEventArgs e)
        {
            InputAnalysisEntitySelectionVM inputAnalEntSelVM = viewModel as InputAnalysisEntitySelectionVM;
            if (inputAnalEntSelVM == null)
                return;

            // The mode must be stored before SelectMachineRegionEntity runs, so the view model
            // knows which kind of entity the next CAD pick adds. On Unigraphics,
            // SetMachineRegionSelection is called first.
            inputAnalEntSelVM.VarEntitySelectionFrom = selectedEntityForm;
            if (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.UNIGRAPHICS)
                inputAnalEntSelVM.SetMachineRegionSelection();

            inputAnalEntSelVM.SelectMachineRegionEntity();
        }

       
        

        /// <summary>
        /// Eventhandler Delete entity button clicks
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDeleteClick(object sender, RoutedEventArgs e)
        {
            InputAnalysisEntitySelectionVM inputAnalEntSelVM = viewModel as InputAnalysisEntitySelectionVM;
            if (inputAnalEntSelVM == null)
                return;
            // Removes the entry at the view model's RegionSelectedEntityIndex from the list that
            // belongs to the current mode.
            inputAnalEntSelVM.RemoveEntity(inputAnalEntSelVM.RegionSelectedEntityIndex, selectedEntityForm);
            
        }

        /// <summary>
        /// Deletes the list-selected entities for the current mode; nothing happens while
        /// SelectedMachineRegionEntity is null. The button's enabled state comes from
        /// IsIMDeleteEnabled, which SetButtonStateForLayerEntities sets.
        /// </summary>
        private void OnIMDeleteClick(object sender, RoutedEventArgs e)
        {
            InputAnalysisEntitySelectionVM inputAnalEntSelVM = viewModel as InputAnalysisEntitySelectionVM;
            
            if (inputAnalEntSelVM == null)
                return;
            if (inputAnalEntSelVM.SelectedMachineRegionEntity == null)
                return;
            inputAnalEntSelVM.DeleteSelectedEntities(selectedEntityForm);
            
        }

        /// <summary>
        /// Eventhandler machine region entity selection change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMachineRegionSelectionChangeEventHandler(object sender, SelectionChangedEventArgs e)
        {
            // Handles multi-selection in the machine-region list: all selected items are
            // collected, not only the newly added ones.
            ListBox lstBox = sender as ListBox;

            if (lstBox == null)
                return;
            InputAnalysisEntitySelectionVM inputAnalEntSelVM = viewModel as InputAnalysisEntitySelectionVM;
            List<Entity> machineRegEntitys = new List<Entity>();

            if (inputAnalEntSelVM == null)
                return;
            // Marks the routed SelectionChanged event handled so it does not bubble on to
            // enclosing selectors' handlers.
            e.Handled = true;

            if (lstBox.SelectedItems.Count == 0)
            {
                // Clearing the list selection only resets Selectedentity;
                // SelectedMachineRegionEntity, the delete button state and the widget manager are
                // not updated in this case.
                inputAnalEntSelVM.Selectedentity = null;
                return;
            }
            else
            {
                // Every selected item must be an Entity; one non-Entity item resets Selectedentity
                // and abandons the whole update. After the loop Selectedentity holds the last
                // item: with items A and B selected, the list is [A, B] and Selectedentity is B.
                for (int count = 0; count < lstBox.SelectedItems.Count; count++)
                {
                    if (!(lstBox.SelectedItems[count] is Entity))
                    {
                        inputAnalEntSelVM.Selectedentity = null;
                        return;
                    }
                    inputAnalEntSelVM.Selectedentity = (Entity)(lstBox.SelectedItems[count]);

                if (inputAnalEntSelVM.Selectedentity == null)
                {
                    return;
                }
                       if(machineRegEntitys==null)
                        return;
                     machineRegEntitys.Add(inputAnalEntSelVM.Selectedentity);
                }
                    inputAnalEntSelVM.SelectedMachineRegionEntity = machineRegEntitys;

                // In face-colour mode the colour brush is rebuilt from the colour components of
                // the last selected entity, and the change is announced so bindings refresh.
                if (inputAnalEntSelVM.SelectedMachineRegion == Properties.Resources.CmbBxFacedColor)
                {
                    inputAnalEntSelVM.EntFaceColor = new SolidColorBrush(System.Windows.Media.Color.FromScRgb(255, inputAnalEntSelVM.Selectedentity.entityClr.m_R, inputAnalEntSelVM.Selectedentity.entityClr.m_G, inputAnalEntSelVM.Selectedentity.entityClr.m_B));
                    NotifyPropertyChanged("EntFaceColor");
                }

                // Enables the direction-entity delete button only if at least one selected entity
                // is a laying or pull direction.
                SetButtonStateForLayerEntities(machineRegEntitys);

                inputAnalEntSelVM.VarEntitySelectionFrom = selectedEntityForm;
                string str = "Machining Faces";
                // Without a widget manager the handler returns here, so the Unigraphics re-arm
                // below is also skipped.
                WidgetManager wdgtManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                 if(wdgtManager==null)
                    return;
                // Sends the collected entities to the widget manager with the "Machining Faces"
                // label, which the other machine-region update in the list's mouse handler also
                // uses.
                wdgtManager.OnUpdate(new GUI.Interface.Hint(HintType.NEXT_MACHINE_REGION_ENTITY_SELECTION), machineRegEntitys ,str);

                // On Unigraphics the pick is re-armed after each list selection so the next CAD
                // pick continues in the current mode.
                if (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.UNIGRAPHICS)
                {
                    inputAnalEntSelVM.SetMachineRegionSelection();

                    inputAnalEntSelVM.SelectMachineRegionEntity();
                }
            }
        }

        /// <summary>
        /// method to check whether any selected entity is a laying or pull direction entity
        /// </summary>
        /// <param name="entList"></param>
        /// <returns></returns>
        private bool IsDirectionEntity(List<Entity> entList)
        {
            // Returns true at the first laying or pull direction entity and false for an empty
            // list. Callers always pass a non-null list.
            for (int count = 0; count < entList.Count; count++)
            {

                if (GeoEntityType_e.LayingDirection == entList[count].EntityType)
                    return true;
                if (GeoEntityType_e.PullDirection == entList[count].EntityType)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Enables/Disables delete button based on whether selected entity is direction entity or not
        /// </summary>
        /// <param name="entList"></param>
        private void SetButtonStateForLayerEntities(List<Entity> entList)
        {
            InputAnalysisEntitySelectionVM inputAnalEntSelVM = viewModel as InputAnalysisEntitySelectionVM;
             if(inputAnalEntSelVM==null)
                return;

            // Both callers build the list from the current list selection, so the delete button
            // state follows the latest selection.
            inputAnalEntSelVM.IsIMDeleteEnabled = IsDirectionEntity(entList);
        }

        /// <summary>
        /// Method to change the info text and reset the list when the machinregion changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMachineRegionChanged(object sender, SelectionChangedEventArgs e)
        {

            InputAnalysisEntitySelectionVM inputAnalEntSelVM = viewModel as InputAnalysisEntitySelectionVM;

             if(inputAnalEntSelVM==null)
                return;


            // Maps the combo's text to a selection mode: rough cast feature to feature-group
            // selection, faced colour to face selection, machine feature to feature selection.
            if (inputAnalEntSelVM.SelectedMachineRegion == Properties.Resources.CmbBxRoughCastFeature)
            {
                selectedEntityForm = EntitySelectionFrom.FEATURE_GROUP_SELECTION;
                
            }
            else if (inputAnalEntSelVM.SelectedMachineRegion == Properties.Resources.CmbBxFacedColor)
            {
                selectedEntityForm = EntitySelectionFrom.FACE_SELECTION;

            }
            else if (inputAnalEntSelVM.SelectedMachineRegion == Properties.Resources.CmbBxMachineFeature)
            {
                selectedEntityForm = EntitySelectionFrom.FEATURE_SELECTION;

            }

            
            // Resets the adding flag and replaces the feature list with an empty one, so entities
            // picked under the old region are dropped before the view model is told about the
            // change.
            inputAnalEntSelVM.machineRegionEntityAdding = false;
            inputAnalEntSelVM.ListSelectedFeature = new List<Entity>();
            inputAnalEntSelVM.OnUpdate(new Hint(HintType.CHANGE_REALIZED_FEATURE_SELECTION));

            // Raised on this control, since the list was replaced on the view model by direct
            // assignment.
            NotifyPropertyChanged("ListSelectedFeature");
            // On Unigraphics the pick is restarted in the new mode; the adding flag was cleared
            // above, so the restart is skipped only if the view model's OnUpdate sets it again.
            if (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.UNIGRAPHICS)
            {
                inputAnalEntSelVM.VarEntitySelectionFrom = selectedEntityForm;
                if (!inputAnalEntSelVM.machineRegionEntityAdding)
                {
                    if (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.UNIGRAPHICS)
                        inputAnalEntSelVM.SetMachineRegionSelection();

                    inputAnalEntSelVM.SelectMachineRegionEntity();
                }
            }
            // On CATIA or NX native, continuous selection is restarted so it uses the new mode.
            StartContinuousSelectionforCatia();
        }

        /// <summary>
        /// Eventhandler Enhanced pull finding
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPullSelctionChangeEventHandler(object sender, SelectionChangedEventArgs e)
        {
            InputAnalysisEntitySelectionVM inputAnalEntSelVM = viewModel as InputAnalysisEntitySelectionVM;

            if (inputAnalEntSelVM == null)
                return;
            e.Handled = true;

            // Unlike the machine-region list, only the first newly added item is used; a change
            // that only deselects leaves Selectedentity null.
            if (e.AddedItems.Count == 0)
            {
                inputAnalEntSelVM.Selectedentity = null;
                return;
            }
            else
            {
                if (!(e.AddedItems[0] is Entity))
                {
                    inputAnalEntSelVM.Selectedentity = null;
                    return;
                }
                else
                {
                    inputAnalEntSelVM.Selectedentity = (Entity)(e.AddedItems[0]);
                    if (inputAnalEntSelVM.Selectedentity == null)
                    {
                        return;
                    }
                    List<Entity> pulldirEnts = new List<Entity>();
                    if (pulldirEnts == null)
                        return;
                    pulldirEnts.Add(inputAnalEntSelVM.Selectedentity);
                    SetButtonStateForLayerEntities(pulldirEnts);
                    // Pull-direction picks always use the PULL_DIRECTION mode, whatever the
                    // machine-region combo says.
                    inputAnalEntSelVM.VarEntitySelectionFrom = EntitySelectionFrom.PULL_DIRECTION;
                    GUI.Interface.IHint hint = new GUI.Interface.Hint(HintType.NEXT_MACHINE_REGION_ENTITY_SELECTION);

                    WidgetManager wdgtManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID); ;
                    GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                    // The widget manager is notified only when the document has a GuiDataModel and
                    // no import is running.
                    if (dataModel != null && dataModel.IsImportInProgress == false)
                        wdgtManager.OnUpdate(hint, pulldirEnts, "PULL_DIRECTION");

                    // Reached whether or not the update was sent, so the view model's index is set
                    // to -1 after every handled pull-direction pick.
                    inputAnalEntSelVM.PullDirectionEntityIndex = -1;
                }
            }
        }

        /// <summary>
        /// Eventhandler pointer button clicks
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPullDirectionPointerClickEventHandler(object sender, RoutedEventArgs e)
        {
            InputAnalysisEntitySelectionVM inputAnalEntSelVM = viewModel as InputAnalysisEntitySelectionVM;
            if (inputAnalEntSelVM == null)
                return;
            // The status-bar prompt depends on the process: prismatic milling asks for the stock
            // direction, sand casting for the part pull direction, and any other process for the
            // primary pulling direction. If no GuiDataModel is found, no prompt is shown.
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
             if(dataModel!=null)
            {
                if(dataModel.SelectedProcess==Properties.Resources.PrismaticMill)
                     GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgSelectStockDirection, StatusBarMessageID.Info);
                else if (dataModel.SelectedProcess == Properties.Resources.SandCasting)
                    GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgSelectPartPullDir, StatusBarMessageID.Info);

                else
                    GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgSelectPrimaryPullingDir, StatusBarMessageID.Info);
            }
              
            // Switches the view model to pull-direction mode before AddEntity so the added entity
            // goes to the pull-direction list.
            inputAnalEntSelVM.VarEntitySelectionFrom = EntitySelectionFrom.PULL_DIRECTION;
            inputAnalEntSelVM.AddEntity();
        }

        private void OnPullDirectionToggleClick(object sender, RoutedEventArgs e)
        { 
            
        }

        private void OnPDPartingLineClick(object sender, RoutedEventArgs e)
        {

        }

        private void OnShowAllPullDirClick(object sender, RoutedEventArgs e)
        {

        }
   

       
        private void ListView_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Reads the view model from DataContext, not from the inherited viewModel field.
            InputAnalysisEntitySelectionVM viewModel = this.DataContext as InputAnalysisEntitySelectionVM;
            viewModel.ListSelectedFeature = viewModel.ListSelectedFeature;
            // A preview event tunnels before the list item handles the press, so the entities
            // re-sent here are the selection that existed before the click.
            if (viewModel.SelectedMachineRegionEntity != null && viewModel.SelectedMachineRegionEntity.Count > 0)
            {
                SetButtonStateForLayerEntities(viewModel.SelectedMachineRegionEntity);
                WidgetManager wdgtManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                 if(wdgtManager==null)
                    return;
                String str = "Machining Faces";
                wdgtManager.OnUpdate(new GUI.Interface.Hint(HintType.NEXT_MACHINE_REGION_ENTITY_SELECTION), viewModel.SelectedMachineRegionEntity,str);
            }
        }

        /// <summary>
        /// Eventhandlers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BaseWidgetControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Continuous picking starts once the widget is loaded, using the current
            // selectedEntityForm.
            StartContinuousSelectionforCatia();
        }

        /// <summary>
        /// Applies only to CATIA and NX native. Selection is enabled first, then the mode is set,
        /// then picking starts, so the pick uses the current mode.
        /// </summary>
        private void StartContinuousSelectionforCatia()
        {
            if (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.CATIA ||
                GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.NX_NATIVE)
            {
                InputAnalysisEntitySelectionVM inputAnalEntSelVM = viewModel as InputAnalysisEntitySelectionVM;
                if (inputAnalEntSelVM == null)
                    return;
                inputAnalEntSelVM.SetMachineRegionSelection();
                inputAnalEntSelVM.VarEntitySelectionFrom = this.selectedEntityForm;
                inputAnalEntSelVM.SelectMachineRegionEntity();
            }
        }

        /// <summary>
        /// Mirror of the start routine: selection is cleared and the mode set to NONE before
        /// SelectMachineRegionEntity, so that call runs with no active mode.
        /// </summary>
        private void StopContinuousSelectionforCatia()
        {
            if (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.CATIA ||
                GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.NX_NATIVE)
            {
                InputAnalysisEntitySelectionVM inputAnalEntSelVM = viewModel as InputAnalysisEntitySelectionVM;
                if (inputAnalEntSelVM == null)
                    return;
                inputAnalEntSelVM.ClearMachineRegionSelection();
                inputAnalEntSelVM.VarEntitySelectionFrom = EntitySelectionFrom.NONE;
                inputAnalEntSelVM.SelectMachineRegionEntity();
            }
        }

        private void BaseWidgetControl_Unloaded(object sender, RoutedEventArgs e)
        {

            WidgetManager wdgtMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            // A missing widget manager or main window is treated like a window that is closing,
            // and continuous selection is not stopped in that case.
            BaseMainWindow baseMainWindow = (wdgtMgr != null) ? wdgtMgr.AppMainWindow : null;
            if(baseMainWindow != null && baseMainWindow.IsWindowClosingInProgress == false)
                StopContinuousSelectionforCatia();
        }
    }
}
