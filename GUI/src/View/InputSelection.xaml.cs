/*
 * Code-behind for a WPF input-selection widget that turns list, button, key and expander events
 * into changes on an InputSelectionVM view model and into Hint updates sent to the document's
 * WidgetManager, which highlight or de-highlight CAD entities. Nearly every handler casts the
 * inherited viewModel with "as" and returns when the cast fails, so a missing view model makes the
 * widget inert rather than throwing. Branches depend on two shared lookups: GUIApp's
 * CurrentCadType and the GuiDataModel's SelectedProcess for this DocID. The first accepted
 * pull-direction selection flips IsWindowLoaded, which switches later status messages from load
 * text to selection prompts. The stored parent window is used only to place the parting-line
 * dialog, and the control's Height is set by the constructor, the expander handlers and GetHeight.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using GuiFramework;
using GuiFramework.RefDefinitions;
using GUI.Interface;
using GUI.ViewModels;
using GUI.HelperClasses;
using System.Collections.Generic;
using GUI.Properties;
using System.Windows.Input;

namespace GUI.View
{
    /// <summary>
    /// Interaction logic for InputSelection.xaml
    /// </summary>
    
    public partial class InputSelection : BaseWidgetControl
    {
        /// <summary>
        /// Stays false until OnPullSelctionChangeEventHandler first accepts an Entity; that first
        /// call shows a per-process load message and every later call shows selection prompts
        /// instead.
        /// </summary>
        bool IsWindowLoaded = false;
        /// <summary>
        /// Owner window kept from the constructor; ShowPartingLinePanel opens its dialog only when
        /// this is non-null and reads its Left, Top and Height to dock the dialog beside it.
        /// </summary>
        private Window ParentWnd;
        /// <summary>
        /// Extra height added only to the large layout, both in MaxHeight and in GetHeight's large
        /// cases.
        /// </summary>
        private const double dHeightOffset = 50;
        private int initialize;
        /// <summary>
        /// All arguments go to BaseWidgetControl first; the body only sizes the control, keeps
        /// parentWnd and hooks the one-shot Loaded handler.
        /// </summary>
        public InputSelection(nuint docID, string strTitle, Window parentWnd, WidgetWorkflow wdWorkflow, WidgetCategory wdCategory, WidgetType wdType, BaseWidgetControlVM inViewModel)
            : base(docID, strTitle, parentWnd, wdWorkflow, wdCategory, wdType, inViewModel)
        {
            initialize = 1;  
            // Sizing comes after InitializeComponent, so these assignments override any Height or
            // MaxHeight the XAML markup sets.
            this.InitializeComponent();
            // This equals the largest value GetHeight can return (large height plus expander plus
            // offset), so the control can reach its tallest layout but grow no further.
            this.MaxHeight = Constants.LargeWidgetHeight + Constants.ExpanderControlHeight + dHeightOffset;
            // Starts at the collapsed size, the same height OnCostInputsCollapse restores.
            this.Height = Constants.SmallWidgetHeight;
            this.ParentWnd = parentWnd;
            // Loaded can fire more than once in WPF; the handler removes itself at its end so the
            // selection replay runs a single time.
            Loaded += InputSelection_Loaded;
        }

        //CAD-45518-when windows starts, re-select pull direction for primary and secondary
        void InputSelection_Loaded(object sender, RoutedEventArgs e)
        {
            // If the widget manager or view model is missing the handler returns before the
            // unsubscribe at its end, so it stays attached and tries again on the next Loaded.
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);          
            if (null == widgetManager)
                return;            
            InputSelectionVM viewModelData = this.viewModel as InputSelectionVM;
            if (null == viewModelData)
                return;
            
            // The TRY_SELECTION hint carries the view model's InputParameters and is sent between
            // DISABLE_INTERACTION and ENABLE_INTERACTION, in that order; the two bracket hints
            // pass an empty argument array.
            widgetManager.OnUpdate(new Hint(HintType.DISABLE_INTERACTION), new object[0]);
            widgetManager.OnUpdate(new Hint(HintType.TRY_SELECTION), new object[] {viewModelData.InputParameters});            
            widgetManager.OnUpdate(new Hint(HintType.ENABLE_INTERACTION), new object[0]);

            // The secondary-process choice appears only when all hold: the model exists, the
            // process is Casting, DieCasting or SandCasting, the CAD type is CADTypes.SOLIDWORKS
            // and IsCombinedProcessRuleAvailable is true; any other case, including a null model,
            // hides it.
            GuiDataModel model = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            if (null != model && (GUI.Properties.Resources.Casting == model.SelectedProcess || GUI.Properties.Resources.DieCasting == model.SelectedProcess || GUI.Properties.Resources.SandCasting == model.SelectedProcess)
                && CADTypes.SOLIDWORKS == GUIApp.GetGuiAppInstance().CurrentCadType && model.IsCombinedProcessRuleAvailable)
            {
                // A new two-item list replaces the collection each time, with NoneProcess first
                // and PrismaticMill second.
                viewModelData.SecondaryProcessesCollection = new List<string> { GUI.Properties.Resources.NoneProcess, GUI.Properties.Resources.PrismaticMill };
                viewModelData.SecondaryProcessVisibility = true;                
            }
            else
            {
                viewModelData.SecondaryProcessVisibility = false;
            }
            // Unsubscribing here, after the work succeeded, is what limits the replay to one run.
            Loaded -= InputSelection_Loaded;
        }

        /// <summary>
        /// Picks the height from the view model's process. A planar-reference process gives medium
        /// plus expander for SheetMetal with multibody pull-direction input, otherwise small plus
        /// expander; VacuumInfusion gives medium plus expander; anything else, or a missing view
        /// model, gives large plus expander plus dHeightOffset. OnCostInputsExpand makes its own
        /// separate height choices, so edits here do not reach it.
        /// </summary>
        public override double GetHeight()
        {
                InputSelectionVM viewModelData = this.viewModel as InputSelectionVM;
                if (viewModelData != null)
                {
                    if (viewModelData.IsPlanarReferenceManufacturingProcess())
                    {
                        // The multibody SheetMetal case is checked only inside the
                        // planar-reference branch; a SheetMetal process that is not
                        // planar-reference falls through to the other branches.
                        if (viewModelData.SelectedProcess != null && viewModelData.SelectedProcess == GUI.Properties.Resources.SheetMetal && viewModelData.IsMultiBodyPullDirInputAvailable)
                            return Constants.MediumWidgetHeight + Constants.ExpanderControlHeight;
                        else
                            return Constants.SmallWidgetHeight + Constants.ExpanderControlHeight;
                    }
                    else if (viewModelData.SelectedProcess == GUI.Properties.Resources.VacuumInfusion)
                        return Constants.MediumWidgetHeight + Constants.ExpanderControlHeight;
                    else
                        return Constants.LargeWidgetHeight + Constants.ExpanderControlHeight + dHeightOffset;
                }
                else
                    return Constants.LargeWidgetHeight + Constants.ExpanderControlHeight + dHeightOffset;
        }

        /// <summary>
        /// Switches nominal thickness to automatic computation. It returns with no change when no
        /// WidgetManager exists for DocID; otherwise IsComputeAutomatically and a zero
        /// PartThicknessValue are set whether or not the sender is checked.
        /// </summary>
        private void rbAuto_Checked(object sender, RoutedEventArgs e)
        {
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (null == widgetManager)
                return;
            InputSelectionVM viewModelData = this.viewModel as InputSelectionVM;
            if (null != viewModelData)
            {
                viewModelData.IsComputeAutomatically = true;
                viewModelData.PartThicknessValue = 0.0;
                // IsChecked is a nullable bool, so only an explicit true clears and disables the
                // text box. IsNPTValueValid is then forced true, overriding any earlier false
                // result from OnNominalTextChanged.
                if (sender is RadioButton && (sender as RadioButton).IsChecked == true)
                {
                    viewModelData.TxtValue = "";
                    viewModelData.IstxtValueEnable = false;
                    viewModelData.IsNPTValueValid = true;
                }
            }
        }

        /// <summary>
        /// Switches nominal thickness to manual entry. The hint message appears only when a data
        /// model exists and no import is running, which keeps imports from writing to the status
        /// bar.
        /// </summary>
        private void rb_Checked(object sender, RoutedEventArgs e)
        {
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (null == widgetManager)
                return;
            InputSelectionVM viewModelData = this.viewModel as InputSelectionVM;
            if (null != viewModelData)
            {
                viewModelData.IsComputeAutomatically = false;
                GuiDataModel model = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                if (null != model && !model.IsImportInProgress)
                    GUIApp.GetGuiAppInstance().SetStatusBarMessage(this.DocID, GUI.Properties.Resources.MsgNominalPartThickness, StatusBarMessageID.Info);
                // Only an explicitly checked button enables the box. Empty text is seeded with
                // "0.0", which parses to zero and so would fail OnNominalTextChanged's val > 0
                // test until a positive value is typed.
                if (sender is RadioButton && (sender as RadioButton).IsChecked == true)
                {
                    viewModelData.IstxtValueEnable = true;
                    if (String.IsNullOrEmpty(viewModelData.TxtValue))
                        viewModelData.TxtValue = "0.0"; //CAD-45250
                }
            }
        }

        /// <summary>
        /// Acts only for CADTypes.ADVANCE, PROE and INVENTOR, and only while no secondary pull
        /// direction is being added. SetSecondarySelection is called first only when entity
        /// selection is enabled; SelectSecondaryPullDirection runs in both branches.
        /// </summary>
        private void OnSecPullDirectionClick(object sender, MouseButtonEventArgs e)
        {
            if (((CADTypes.ADVANCE == GUIApp.GetGuiAppInstance().CurrentCadType) ||
                (CADTypes.PROE == GUIApp.GetGuiAppInstance().CurrentCadType) || (CADTypes.INVENTOR == GUIApp.GetGuiAppInstance().CurrentCadType))) {
                InputSelectionVM viewModelData = this.viewModel as InputSelectionVM;
                if (viewModelData == null) return;
                if (!viewModelData.secondaryPullDirectionAdding)
                {
                    if (viewModelData.IsEntitySelectionEnabled)
                    {
                        viewModelData.SetSecondarySelection();
                        viewModelData.SelectSecondaryPullDirection();
                    }
                    else
                    {
                        viewModelData.SelectSecondaryPullDirection();
                    }
                }
            }
        }
        /// <summary>
        /// Acts only for CADTypes.ADVANCE and only while no gate area is being added. It first
        /// de-highlights the current gate area entity under the "GATE_AREA" tag and then starts a
        /// new gate area pick.
        /// </summary>
        private void OnGateAreaClick(object sender, MouseButtonEventArgs e)
        {            
            if (CADTypes.ADVANCE == GUIApp.GetGuiAppInstance().CurrentCadType)
            {
                InputSelectionVM viewModelData = this.viewModel as InputSelectionVM;
                if (viewModelData == null) return;
           
              
                if (!viewModelData.gateAreaAdding)
                {
                    if (viewModelData.SelectedGateAreaEntity != null && viewModelData.SelectedGateAreaEntity.Count > 0)
                    {
                        // Only the first entry of SelectedGateAreaEntity is de-highlighted, even
                        // when several are selected.
                        List<Entity> ents = new List<Entity>();
                        if (ents == null) return;
                        ents.Add(viewModelData.SelectedGateAreaEntity[0]);
                        // A missing widget manager aborts the whole handler here, so the new gate
                        // area pick below is not started either.
                        WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                        if (null == widgetManager)
                            return;
                        widgetManager.OnUpdate(new Hint(HintType.DE_HIGHLIGHT_ENT), new object[] { ents, "GATE_AREA" });
                    }

                    if (viewModelData.IsEntitySelectionEnabled)
                    {
                        viewModelData.SetGateAreaSelection();
                        viewModelData.SelectGateArea();
                    }
                    else
                    {
                        viewModelData.SelectGateArea();
                    }
                }
            }
        }
        /// <summary>
        /// Unlike OnSecPullDirectionClick, this runs for every CAD type, and for the ADVANCE, PROE
        /// and INVENTOR types it calls SetSecondarySelection without checking
        /// IsEntitySelectionEnabled.
        /// </summary>
        private void OnPointerClickEventHandler(object sender, RoutedEventArgs e)
        {                      
            InputSelectionVM viewModelData = this.viewModel as InputSelectionVM;         
            if (null == viewModelData)
                return;
            if (!viewModelData.secondaryPullDirectionAdding)
            {
                if ((CADTypes.ADVANCE == GUIApp.GetGuiAppInstance().CurrentCadType) ||
                (CADTypes.PROE == GUIApp.GetGuiAppInstance().CurrentCadType) || (CADTypes.INVENTOR == GUIApp.GetGuiAppInstance().CurrentCadType))
                {
                    viewModelData.SetSecondarySelection();
                    viewModelData.SelectSecondaryPullDirection();
                }
                else
                {
                    viewModelData.SelectSecondaryPullDirection();
                }
            }
        }
        /// <summary>
        /// Applies to every CAD type. SetGateAreaSelection is skipped while a gate area is being
        /// added, but SelectGateArea runs in both cases.
        /// </summary>
        private void OnGateAreaPointerClickEventHandler(object sender, RoutedEventArgs e)
        {
            InputSelectionVM viewModelData = this.viewModel as InputSelectionVM;
            if (null == viewModelData)
                return;
            if (!viewModelData.gateAreaAdding)
            {
                viewModelData.SetGateAreaSelection();
            }
            viewModelData.SelectGateArea();
        }
        /// <summary>
        /// Both calls are skipped while a primary pull direction is being added; otherwise
        /// SetPrimarySelection runs only for the ADVANCE, PROE and INVENTOR types and
        /// SelectPrimaryPullDirection runs for all.
        /// </summary>
        private void OnPullDirectionPointerClickEventHandler(object sender, RoutedEventArgs e)
        {
            InputSelectionVM viewModelData = this.viewModel as InputSelectionVM;
            if (null == viewModelData)
                return;
            if (!viewModelData.primaryPullDirectionAdding)
            {
                if ((CADTypes.ADVANCE == GUIApp.GetGuiAppInstance().CurrentCadType) || (CADTypes.PROE == GUIApp.GetGuiAppInstance().CurrentCadType) || (CADTypes.INVENTOR == GUIApp.GetGuiAppInstance().CurrentCadType))
                    viewModelData.SetPrimarySelection();
                viewModelData.SelectPrimaryPullDirection();
            }
        }

        /// <summary>
        /// Returns true as soon as any entity is a GEOE_LINE; an empty list returns false.
        /// </summary>
        bool IsDirectionEntity(List<Entity> entList)
        {
            for (int entityIndex = 0; entityIndex < entList.Count; entityIndex++)
            {
                if (GeoEntityType_e.GEOE_LINE == entList[entityIndex].EntityType)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true if any entity is a GEOE_CIRCLE or GEOE_GRBA; an empty list returns false.
        /// </summary>
        bool IsGateAreaEntity(List<Entity> entList)
        {
            for (int entityIndex = 0; entityIndex < entList.Count; entityIndex++)
            {
                if ((GeoEntityType_e.GEOE_CIRCLE == entList[entityIndex].EntityType) ||
                    (GeoEntityType_e.GEOE_GRBA == entList[entityIndex].EntityType))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Derives button states from a selection. For example, a list holding one line entity
        /// disables flip, delete and pointer. A list with no line, entity selection on, a non-empty
        /// ListEntities and a secondary index of 2 enables all three.
        /// </summary>
        void SetButtonStateForLayerEntities(List<Entity> entList)
        {
            InputSelectionVM viewModelData = this.viewModel as InputSelectionVM;
            if (null == viewModelData)
                return;
            // Flip needs all four conditions, so a secondary index of -1, as set by several
            // handlers here, always disables it.
            viewModelData.IsEntityFlipEnabled = (viewModelData.IsEntitySelectionEnabled
                                                 && viewModelData.ListEntities.Count > 0
                                                 && viewModelData.SecondaryPullDirectionEntityIndex != -1
                                                 && !IsDirectionEntity(entList)) ? true : false;
            // Delete and pointer share one value through the chained assignment: both are enabled
            // exactly when the list holds no line entity.
            viewModelData.IsIMDeleteEnabled = viewModelData.IsEntitySelectionPointerEnabled =  ! IsDirectionEntity(entList);
        }

        /// <summary>
        /// Copies the secondary pull-direction ListBox selection into the view model, refreshes
        /// highlights and button states, and re-arms picking. The flip flag set for the single
        /// versus multiple selection case is later reassigned by SetButtonStateForLayerEntities, so
        /// it holds only until that call.
        /// </summary>
        private void OnSecPullSelctionChangeEventHandler(object sender, SelectionChangedEventArgs e)
        {
            ListBox lb = sender as ListBox;
            if (null == lb) return;
            InputSelectionVM viewModelData = this.viewModel as InputSelectionVM;
            List<Entity> reqEntity = new List<Entity>();
            List<Entity> assoRef   = new List<Entity>();
            if (null == viewModelData) return;

            // Marking the event handled stops SelectionChanged from bubbling to parent Selector
            // handlers.
            e.Handled = true;
            // An empty selection only clears Selectedentity; no highlight or button updates are
            // made.
            if (lb.SelectedItems.Count == 0)
            {
                viewModelData.Selectedentity = null;
            }
            else
            {
                if (lb.SelectedItems.Count > 1)
                {
                    GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID,
                                                                   "Select single entity for flip",
                                                                   StatusBarMessageID.Warning);
                    viewModelData.IsEntityFlipEnabled = false;
                }
                else
                {
                    viewModelData.IsEntityFlipEnabled = true;
                }
                WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);                
                // Any non-Entity item clears Selectedentity and abandons the whole handler. After
                // the loop, Selectedentity holds the last selected item and reqEntity holds all of
                // them in selection order.
                for (int indexer = 0; indexer < lb.SelectedItems.Count; indexer++)
                {
                    if (!(lb.SelectedItems[indexer] is Entity))
                    {
                        viewModelData.Selectedentity = null;
                        return;
                    }
                    viewModelData.Selectedentity = lb.SelectedItems[indexer] as Entity;
                    if (null == viewModelData.Selectedentity)
                    {
                        return;
                    }
                    if (null == reqEntity) return;
                    reqEntity.Add(viewModelData.Selectedentity);
                }
                // The same List instance is stored, so the parting-line entities appended to
                // reqEntity further down also become part of SelectedSecondaryPullDirectionEntity.
                viewModelData.SelectedSecondaryPullDirectionEntity = reqEntity;
                SetButtonStateForLayerEntities(reqEntity);
                viewModelData.VarEntitySelectionFrom = EntitySelectionFrom.SECONDARY_PULL_DIRECTION;
                // Without a widget manager the selection and button states are kept, but no
                // highlighting, parting-line, status or re-arm steps run.
                if (null == widgetManager) return;
                // The single-entity DE_HIGHLIGHT uses only the last selected entity.
                widgetManager.OnUpdate(new Hint(HintType.DE_HIGHLIGHT), new object[] { viewModelData.Selectedentity});

                // Clear highlights for parting lines
                if (null != viewModelData.partingLineVM.SelectEntities)
                {
                    // The parting-line entities are copied into assoRef before the list may be
                    // cleared, so they can still be de-highlighted below. The clear is skipped for
                    // CADTypes.ADVANCE.
                    assoRef.AddRange(viewModelData.partingLineVM.SelectEntities);
                    // Parting-line entities join the secondary highlight set only when the
                    // secondary parting line is visible and the CAD type is not SOLIDWORKS.
                    if (viewModelData.IsSPD_partingLineVisble && !(CADTypes.SOLIDWORKS == GUIApp.GetGuiAppInstance().CurrentCadType))
                        reqEntity.AddRange(viewModelData.partingLineVM.SelectEntities);
                    if(!(CADTypes.ADVANCE == GUIApp.GetGuiAppInstance().CurrentCadType))
                        viewModelData.partingLineVM.SelectEntities.Clear();
                }


                // The secondary set is sent under its tag; the parting-line set goes with an extra
                // true argument and is not sent at all for CADTypes.ADVANCE.
                widgetManager.OnUpdate(new Hint(HintType.DE_HIGHLIGHT_ENT), new object[] { reqEntity, "SECONDARY_PULL_DIRECTION"});
                if (CADTypes.ADVANCE != GUIApp.GetGuiAppInstance().CurrentCadType)
                    widgetManager.OnUpdate(new Hint(HintType.DE_HIGHLIGHT_ENT), new object[] { assoRef, "PARTING_LINE", true });

                // The secondary parting-line button is enabled, except under SOLIDWORKS with
                // InjectionMolding when the last analyzed material grade equals
                // IMMultiBodyMaterialFromPartOption.
                if (viewModelData.Selectedentity != null)
                {
                    viewModelData.IsSPD_PartingLineEnable = true;
                    if (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.SOLIDWORKS)
                    {
                        GuiDataModel model = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                        if( null != model && model.SelectedProcess == GUI.Properties.Resources.InjectionMolding && null != model.LastAnalyzedInputParams
                            && null != model.LastAnalyzedInputParams.MaterialGrade
                            && model.LastAnalyzedInputParams.MaterialGrade.Equals(GUI.Properties.Resources.IMMultiBodyMaterialFromPartOption))
                        {
                            viewModelData.IsSPD_PartingLineEnable = false;
                        }
                    }

                    if(viewModelData.IsSPD_partingLineVisble)
                    {
                    // ReferenceEntity is replaced only when the secondary parting line is visible;
                    // ShowPartingLinePanel later reads its first element.
                    viewModelData.partingLineVM.ReferenceEntity = new List<Entity>();
                    viewModelData.partingLineVM.ReferenceEntity.Add(viewModelData.Selectedentity);
                    }
                }

                // update status message for casting process
                if (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.PROE && viewModelData.IsCastingProcess())
                    GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, GUI.Properties.Resources.MsgSecPullingDirSelection, StatusBarMessageID.Info);
                else if (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.INVENTOR && viewModelData.IsCastingProcess())
                    GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, GUI.Properties.Resources.MsgSecPullingDirSelection, StatusBarMessageID.Info);
                else if (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.SOLIDWORKS && viewModelData.IsCastingProcess())
                    GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, GUI.Properties.Resources.MsgSecPullingDirSelWOPL, StatusBarMessageID.Info);

                // For the ADVANCE, PROE and INVENTOR types, picking of the next secondary
                // direction is re-armed only while entity selection is enabled.
                if ((CADTypes.ADVANCE == GUIApp.GetGuiAppInstance().CurrentCadType) ||
                (CADTypes.PROE == GUIApp.GetGuiAppInstance().CurrentCadType) || (CADTypes.INVENTOR == GUIApp.GetGuiAppInstance().CurrentCadType))
                {
                    if (viewModelData.IsEntitySelectionEnabled)
                    {
                        viewModelData.SetSecondarySelection();
                        viewModelData.SelectSecondaryPullDirection();
                    }
                }
            }
        }

        /// <summary>
        /// Gate area counterpart of the secondary handler, with the same non-Entity abort and
        /// last-item-wins Selectedentity. It has no flip or parting-line handling and sends only
        /// the "GATE_AREA" highlight.
        /// </summary>
        private void OnGateAreaSelectionChangeEventHandler(object sender, SelectionChangedEventArgs e)
        {
            ListBox lb = sender as ListBox;
            if (null == lb) return;
            InputSelectionVM viewModelData = this.viewModel as InputSelectionVM;
            List<Entity> reqEntity = new List<Entity>();
            List<Entity> deHighLEntity = new List<Entity>();
            if (null == viewModelData) return;

            e.Handled = true;
            if (lb.SelectedItems.Count == 0)
            {
                viewModelData.Selectedentity = null;
            }
            else
            {
                WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                for (int indexer = 0; indexer < lb.SelectedItems.Count; indexer++)
                {
                    if (!(lb.SelectedItems[indexer] is Entity))
                    {
                        viewModelData.Selectedentity = null;
                        return;
                    }
                    viewModelData.Selectedentity = lb.SelectedItems[indexer] as Entity;
                    if (null == viewModelData.Selectedentity)
                    {
                        return;
                    }
                    if (null == reqEntity) return;
                    reqEntity.Add(viewModelData.Selectedentity);
                }
                // The same List instance becomes SelectedGateAreaEntity, which
                // OnIMGateAreaDeleteClick requires to be non-null.
                viewModelData.SelectedGateAreaEntity = reqEntity;
                // The delete flag changes only when the list is non-empty and an index is set;
                // otherwise it keeps its previous value. A circle or GRBA entity in the selection
                // disables delete.
                if (viewModelData.ListGateAreaEntities.Count > 0 && viewModelData.GateAreaEntityIndex != -1)
                    viewModelData.IsIMGateDeleteEnabled = !IsGateAreaEntity(reqEntity);
                viewModelData.VarEntitySelectionFrom = EntitySelectionFrom.GATE_AREA;
                if (null == widgetManager) return;
                widgetManager.OnUpdate(new Hint(HintType.DE_HIGHLIGHT_ENT), new object[] { reqEntity, "GATE_AREA" });

                // Only CADTypes.ADVANCE re-arms gate area picking after a list selection, and only
                // while entity selection is enabled.
                if (CADTypes.ADVANCE == GUIApp.GetGuiAppInstance().CurrentCadType)
                {
                    if (viewModelData.IsEntitySelectionEnabled)
                    {
                        viewModelData.SetGateAreaSelection();
                        viewModelData.SelectGateArea();
                    }
                }
             }
        }

        /// <summary>
        /// Forwards to the primary handler only when multibody pull-direction input is available;
        /// otherwise the event is left unhandled and bubbles on.
        /// </summary>
        private void OnMultibodyPullSelctionChangeEventHandler(object sender, SelectionChangedEventArgs e) //CAD-30729
        {
            InputSelectionVM viewModelData = this.viewModel as InputSelectionVM;
            if (null == viewModelData) return;
            if(viewModelData.IsMultiBodyPullDirInputAvailable)
                OnPullSelctionChangeEventHandler(sender, e);
        }

        /// <summary>
        /// Handles a primary pull-direction selection. Unlike the secondary and gate handlers it
        /// reads e.AddedItems[0], so only the first newly added item counts, and a change that only
        /// removes items clears Selectedentity.
        /// </summary>
        private void OnPullSelctionChangeEventHandler(object sender, SelectionChangedEventArgs e)
        {
            InputSelectionVM viewModelData = this.viewModel as InputSelectionVM;
            if (null == viewModelData) return;
            
                e.Handled = true;
                if (e.AddedItems.Count == 0)
                {
                    viewModelData.Selectedentity = null;
                }
                else
                {           
                    if (!(e.AddedItems[0] is Entity))
                    {
                        viewModelData.Selectedentity = null;
                    }
                    else
                    {
                        viewModelData.Selectedentity = e.AddedItems[0] as Entity;
                        if (null == viewModelData.Selectedentity)
                        {
                            return;
                        }

                        // Reset multibody delete flag
                        GuiDataModel model = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                        // Multibody delete is enabled only for a multibody part file with the
                        // SheetMetal process. SandCasting enables the primary parting-line button;
                        // other processes leave that flag unchanged.
                        if (null != model)
                        {
                            // CAD-40248-multibody button is visible for single-part file
                        viewModelData.IsMultibodyDeleteEnabled = GUIApp.GetGuiAppInstance().GetDocument(DocID).IsMultibodyPartFile && model.SelectedProcess == GUI.Properties.Resources.SheetMetal;
                            if (model.SelectedProcess == GUI.Properties.Resources.SandCasting)
                                viewModelData.IsPD_PartingLineEnable = true;
                        }

                        List<Entity> reqEntity = new List<Entity>();
                        List<Entity> assoRef = new List<Entity>();
                        if (null == reqEntity) return;
                        // With DESIGNMODELER, SheetMetal and more than one pull direction, every
                        // pull direction is highlighted; for example, three listed directions put
                        // three entities in reqEntity. Otherwise only the selected entity is
                        // added.
                        if (CADTypes.DESIGNMODELER == GUIApp.GetGuiAppInstance().CurrentCadType
                            && model.SelectedProcess == GUI.Properties.Resources.SheetMetal && viewModelData.ListPullDirectionEntities.Count > 1)
                        {
                            reqEntity.AddRange(viewModelData.ListPullDirectionEntities);  // highlight all pull direction when sheetmetal multi-body -CAD-29844, CAD-30545
                        }
                        else
                        {
                            reqEntity.Add(viewModelData.Selectedentity);
                        }
						
						// Button states are computed before parting-line entities are appended
						// below, so those entities never affect the line-entity check.
						SetButtonStateForLayerEntities(reqEntity);
                        viewModelData.VarEntitySelectionFrom = EntitySelectionFrom.PULL_DIRECTION;
                        WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                        // Without a widget manager the handler stops here, skipping parting-line
                        // handling, index resets, status messages and re-arming.
                        if (null == widgetManager) return;
                        widgetManager.OnUpdate(new Hint(HintType.DE_HIGHLIGHT), new object[] { viewModelData.Selectedentity });

                        // Clear highlights for parting lines
                        if (null != viewModelData.partingLineVM.SelectEntities)
                        {
                            assoRef.AddRange(viewModelData.partingLineVM.SelectEntities);
                            // Unlike the secondary handler, parting-line entities are always added
                            // to the pull-direction highlight set, whatever the visibility or CAD
                            // type.
                            reqEntity.AddRange(viewModelData.partingLineVM.SelectEntities);
                            if(!(CADTypes.ADVANCE == GUIApp.GetGuiAppInstance().CurrentCadType)) 
                                viewModelData.partingLineVM.SelectEntities.Clear();
                        }

                        // Highlight updates are suppressed while an import runs, but the
                        // parting-line list above is still cleared.
                        if (null != model && !model.IsImportInProgress)
                        {
                            widgetManager.OnUpdate(new Hint(HintType.DE_HIGHLIGHT_ENT), new object[] { reqEntity, "PULL_DIRECTION" });
                            if (CADTypes.ADVANCE != GUIApp.GetGuiAppInstance().CurrentCadType)
                                widgetManager.OnUpdate(new Hint(HintType.DE_HIGHLIGHT_ENT), new object[] { assoRef, "PARTING_LINE", true });
                        }

                        if (viewModelData.Selectedentity != null)
                        {
                            // Any selection here makes the primary entity the parting-line
                            // reference and disables the secondary parting-line button.
                            viewModelData.partingLineVM.ReferenceEntity = new List<Entity>();
                            viewModelData.partingLineVM.ReferenceEntity.Add(viewModelData.Selectedentity);
                            viewModelData.IsSPD_PartingLineEnable = false;
                        }
                        //CAD-22749
                        if (!viewModelData.IsMultibodyDeleteEnabled)
                        {
                            // Resetting both indices to -1 disables flip in
                            // SetButtonStateForLayerEntities and blocks OnSPDPartingLineClick,
                            // which needs an index above -1.
                            viewModelData.PullDirectionEntityIndex = -1;
                            viewModelData.SecondaryPullDirectionEntityIndex = -1;
                        }
                        // update status message
                        if (!IsWindowLoaded)
                        {
                            // The flag is set even during an import, so in that case the one-time
                            // load message is skipped for good.
                            IsWindowLoaded = true;
                            if (null != model && !model.IsImportInProgress)
                            {
                                if (viewModelData.SelectedProcess == GUI.Properties.Resources.VacuumInfusion)
                                    GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, GUI.Properties.Resources.MsgVacInfuLoad, StatusBarMessageID.Info);
                                else if (viewModelData.IsCastingProcess())
                                    GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, GUI.Properties.Resources.MsgEntitySelectionLoads, StatusBarMessageID.Info);
                                else if (viewModelData.SelectedProcess == GUI.Properties.Resources.SheetMetal)
                                    GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, GUI.Properties.Resources.MsgSheetMetalLoad, StatusBarMessageID.Info);
                                else if (viewModelData.SelectedProcess == GUI.Properties.Resources.Turn)
                                    GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, GUI.Properties.Resources.MsgTurnLoad, StatusBarMessageID.Info);
                                else if (viewModelData.SelectedProcess == GUI.Properties.Resources.AdditiveManufacturing)
                                    GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, GUI.Properties.Resources.MsgAMLoad, StatusBarMessageID.Info);
                            }
                        }
                        else
                        {
                            // update status message according to selected process
                            if (null != model && !model.IsImportInProgress)
                            {
                                // In this branch the AdditiveManufacturing message is written
                                // after the other two, so for that process it is the message left
                                // showing.
                                if (viewModelData.IsCastingProcess())
                                    GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, GUI.Properties.Resources.MsgPriPullingDirSelection, StatusBarMessageID.Info);
                                else if (viewModelData.IsPlanarReferenceManufacturingProcess())
                                    GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, GUI.Properties.Resources.MsgSheetMetalEntitySelect, StatusBarMessageID.Info);

                                if (viewModelData.SelectedProcess == GUI.Properties.Resources.AdditiveManufacturing)
                                    GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, GUI.Properties.Resources.MsgPriBuildDirSelection, StatusBarMessageID.Info);
                            }
                        }

                        // For the ADVANCE, PROE and INVENTOR types, primary picking is re-armed
                        // only while entity selection is enabled.
                        if ((CADTypes.ADVANCE == GUIApp.GetGuiAppInstance().CurrentCadType) ||
                (CADTypes.PROE == GUIApp.GetGuiAppInstance().CurrentCadType ) || (CADTypes.INVENTOR == GUIApp.GetGuiAppInstance().CurrentCadType))
                        {
                            if (viewModelData.IsEntitySelectionEnabled)
                            {
                                viewModelData.SetPrimarySelection();
                                viewModelData.SelectPrimaryPullDirection();
                            }
                        }
                   }
                }            
        }

        /// <summary>
        /// Handles a parting-line selection. As in the primary handler only e.AddedItems[0] is
        /// used, and any accepted entity enables the parting-line delete button.
        /// </summary>
        private void OnPLSelctionChangeEventHandler(object sender, SelectionChangedEventArgs e)
        {
            InputSelectionVM viewModelData = this.viewModel as InputSelectionVM;
            if (null == viewModelData) return;

            e.Handled = true;
            if (e.AddedItems.Count == 0)
            {
                viewModelData.Selectedentity = null;
            }
            else
            {
                if (!(e.AddedItems[0] is Entity))
                {
                    viewModelData.Selectedentity = null;
                }
                else
                {
                    viewModelData.Selectedentity = e.AddedItems[0] as Entity;
                    if (null == viewModelData.Selectedentity)
                    {
                        return;
                    }
                    // CAD-5586
                    if (viewModelData.partingLineVM != null)
                    {
                        viewModelData.partingLineVM.IsPLDeleteEnabled = true;
                    }

                    List<Entity> reqEntity = new List<Entity>();
                    if (null == reqEntity) return;
                    reqEntity.Add(viewModelData.Selectedentity);

                    // Clear pull direction & secondary pull direction when making a parting line selection
                    WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                    // This DE_HIGHLIGHT_ENT hint carries only the entity list, with no tag; a
                    // missing widget manager skips it but not the index resets.
                    if (null != widgetManager) widgetManager.OnUpdate(new Hint(HintType.DE_HIGHLIGHT_ENT), new object[] { reqEntity });
                    // Setting both indices to -1 disables secondary flip and the secondary
                    // parting-line button until a pull direction is chosen again.
                    viewModelData.PullDirectionEntityIndex = -1;
                    viewModelData.SecondaryPullDirectionEntityIndex = -1;
                }
            }
        }

        /// <summary>
        /// Removes by the current secondary index; checking that index, including -1, is left to
        /// RemoveEntity.
        /// </summary>
        private void OnDeleteClick(object sender, RoutedEventArgs e)
        {                      
            InputSelectionVM viewModelData = this.viewModel as InputSelectionVM;         
            if (null == viewModelData)
                return;
            viewModelData.RemoveEntity(viewModelData.SecondaryPullDirectionEntityIndex, EntitySelectionFrom.SECONDARY_PULL_DIRECTION);
        }

        /// <summary>
        /// Removes by PullDirectionEntityIndex, which the primary handler resets to -1 whenever
        /// multibody delete is disabled.
        /// </summary>
        private void OnMultibodyContextDeleteClick(object sender, RoutedEventArgs e) //CAD-30719
        {
            InputSelectionVM viewModelData = this.viewModel as InputSelectionVM;
            if (null == viewModelData)
                return;
            viewModelData.RemoveEntity(viewModelData.PullDirectionEntityIndex, EntitySelectionFrom.PULL_DIRECTION);
        }

        /// <summary>
        /// SelectedSecondaryPullDirectionEntity is set only by the secondary selection handler, so
        /// nothing is deleted before a secondary selection has been made.
        /// </summary>
        private void OnIMDeleteClick(object sender, RoutedEventArgs e) //CAD-30585
        {          
            InputSelectionVM viewModelData = this.viewModel as InputSelectionVM;
            if (null == viewModelData)
                return;
            if (viewModelData.SelectedSecondaryPullDirectionEntity == null)  // CAD-34016
                return;
            viewModelData.DeleteSelectedEntities(EntitySelectionFrom.SECONDARY_PULL_DIRECTION); 
        }

        /// <summary>
        /// SelectedGateAreaEntity is set by the gate area selection handler; until then this
        /// returns without deleting.
        /// </summary>
        private void OnIMGateAreaDeleteClick(object sender, RoutedEventArgs e) //CAD-30585
        {           
            InputSelectionVM viewModelData = this.viewModel as InputSelectionVM;
            if (null == viewModelData)
                return;
            if (viewModelData.SelectedGateAreaEntity == null)  // CAD-34016
                return;
            viewModelData.DeleteSelectedEntities(EntitySelectionFrom.GATE_AREA); 
        }

        /// <summary>
        /// Deletion of primary entities is allowed only when multibody pull-direction input is
        /// available, matching the guard on the multibody selection handler.
        /// </summary>
        private void OnMultibodyDeleteClick(object sender, RoutedEventArgs e) //CAD-30729
        {
            InputSelectionVM viewModelData = this.viewModel as InputSelectionVM;
            if (null == viewModelData)
                return;
            if (!viewModelData.IsMultiBodyPullDirInputAvailable)
                return;
            viewModelData.DeleteSelectedEntities(EntitySelectionFrom.PULL_DIRECTION); //CAD-30729
        }

        /// <summary>
        /// Moves to the next sheet-metal item; the stepping logic is in the view model.
        /// </summary>
        private void OnNextClick(object sender, RoutedEventArgs e)
        {
            InputSelectionVM viewModelData = this.viewModel as InputSelectionVM;
            if (null == viewModelData)
                return;
            viewModelData.SelectNextSheetMetalItem();
        }

        /// <summary>
        /// Moves to the previous sheet-metal item; the stepping logic is in the view model.
        /// </summary>
        private void OnPrevClick(object sender, RoutedEventArgs e)
        {
            InputSelectionVM viewModelData = this.viewModel as InputSelectionVM;
            if (null == viewModelData)
                return;
            viewModelData.SelectPreviousSheetMetalItem();
        }
        /// <summary>
        /// The selection origin is cleared before ProcessInput runs.
        /// </summary>
        private void OnOkClickEventHandler(object sender, RoutedEventArgs e)
        {            
            InputSelectionVM viewModelData = this.viewModel as InputSelectionVM;         
            if (null == viewModelData)
                return;
            viewModelData.VarEntitySelectionFrom = EntitySelectionFrom.NONE; // CAD-2945
            viewModelData.ProcessInput();            
        }

        /// <summary>
        /// Cancels only after the user confirms; an empty message string is passed to the
        /// confirmation.
        /// </summary>
        private void OnCancelClickEventHandler(object sender, RoutedEventArgs e)
        {            
            InputSelectionVM viewModelData = this.viewModel as InputSelectionVM;         
            if (null == viewModelData)
                return;
            bool bCancel = ViewHelper.GetCancelConfirmation(DocID,"");
            if (bCancel)
            {
                viewModelData.ProcessCancel();
            }
        }

        /// <summary>
        /// Flips the first pull-direction entity, not Selectedentity; an empty list makes this a
        /// no-op. The origin is set first, then the direction is changed and written back.
        /// </summary>
        private void OnPullDirectionToggleClick(object sender, RoutedEventArgs e)
        {
            InputSelectionVM viewModelData = this.viewModel as InputSelectionVM;
            if (null == viewModelData)
                return;

            if (viewModelData.ListPullDirectionEntities.Count > 0)
            {
                viewModelData.VarEntitySelectionFrom = EntitySelectionFrom.PULL_DIRECTION;
                viewModelData.ChangeEntityDirection(viewModelData.ListPullDirectionEntities[0]);
                viewModelData.SetPullDirectionEntityDirection(viewModelData.ListPullDirectionEntities[0]);
            }
        }

        /// <summary>
        /// Uses Selectedentity, which the primary, gate area and parting-line handlers also set, so
        /// the flipped entity is whichever list was selected last.
        /// </summary>
        private void OnSecondaryPullDirectionToggleClick(object sender, RoutedEventArgs e)
        {
            InputSelectionVM viewModelData = this.viewModel as InputSelectionVM;
            if (null == viewModelData)
                return;

            if (viewModelData.Selectedentity != null)
            {
                viewModelData.VarEntitySelectionFrom = EntitySelectionFrom.SECONDARY_PULL_DIRECTION;
                viewModelData.ChangeEntityDirection(viewModelData.Selectedentity);
                viewModelData.SetSecondaryPullDirectionEntityDirection(viewModelData.Selectedentity);
            }
        }

        /// <summary>
        /// Validates nominal thickness as it is typed. For example, "2.5" is valid; "2.1234" has
        /// four decimals and is invalid; "3." has an empty fraction and is invalid; "0" and "-1"
        /// fail val &gt; 0. Text turns black or red and the status bar is cleared on every change.
        /// </summary>
        private void OnNominalTextChanged(object sender, EventArgs e)
        {
            TextBox txtBox = sender as TextBox;
            InputSelectionVM viewModelData = this.viewModel as InputSelectionVM;

            if (txtBox != null && viewModelData != null)
            {
                //CAD-21342
                double val = -1;
                // When parsing fails, ret is false, so IsNPTValueValid ends up false whatever val
                // holds.
                bool ret = double.TryParse(txtBox.Text, out val);
                if (ret)
                {
                    // Splitting on '.' counts decimals for a dot separator only; for "1.25" the
                    // fraction "25" has length 2.
                    string[] strs = txtBox.Text.Split('.');
                    if (strs.Length > 1)
                    {
                        int lenAfterDecBeginning = strs[1].Length;
                        if (lenAfterDecBeginning > 3)
                        {
                            ret = false;
                        }
                        if (lenAfterDecBeginning == 0)
                        {
                          ret = false;
                        }
                    }
                }
                viewModelData.IsNPTValueValid = ret && val > 0;   // CAD-34073                
                txtBox.Foreground = viewModelData.IsNPTValueValid ? Brushes.Black : Brushes.Red;
                GUIApp.GetGuiAppInstance().ClearStatusBarMessage(DocID);
            }
        }
#region Parting Line Inization

        /// <summary>
        /// Opens the parting-line panel for the primary direction, always at index 0, and only when
        /// at least one pull direction exists.
        /// </summary>
        private void OnPDPartingLineClick(object sender, RoutedEventArgs e)
        {
            InputSelectionVM viewModelData = this.viewModel as InputSelectionVM;
            if (null == viewModelData)
                return;
            if (viewModelData.ListPullDirectionEntities.Count > 0)
                ShowPartingLinePanel(viewModelData.ListPullDirectionEntities, 0);
        }

        /// <summary>
        /// Needs a non-empty entity list and a secondary index above -1. Under CADTypes.ADVANCE all
        /// three selections are cleared before the panel opens.
        /// </summary>
        private void OnSPDPartingLineClick(object sender, RoutedEventArgs e)
        {
            InputSelectionVM viewModelData = this.viewModel as InputSelectionVM;
            if (null == viewModelData)
                return;

            if (viewModelData.ListEntities.Count > 0
                && viewModelData.SecondaryPullDirectionEntityIndex > -1)
            {
                if(GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.ADVANCE)
                {
                    viewModelData.ClearPrimarySelection();
                    viewModelData.ClearSecondarySelection();
                    viewModelData.ClearGateAreaSelection();
                }
                ShowPartingLinePanel(viewModelData.ListEntities, viewModelData.SecondaryPullDirectionEntityIndex, true);
            }

        }

        private void OnSP_PLRightClick(object sender, RoutedEventArgs e)
        { }

        private void OnPrimary_PLRightClick(object sender, RoutedEventArgs e)
        { }

        /// <summary>
        /// Opens the PartingLine dialog without blocking (Show, not ShowDialog). It saves the
        /// current selection origin in TempEntitySelectionFrom, switches to PARTING_LINE and
        /// disables entity picking. Any exception in the body is caught and only logged, so some
        /// flags may already be changed or the dialog already shown when it fails.
        /// </summary>
        private void ShowPartingLinePanel(List<Entity> entities, int selectedEntityIndex, bool isSecondaryPullDirection = false)
        {
            InputSelectionVM viewModelData = this.viewModel as InputSelectionVM;
            if (null == viewModelData)
                return;
            try
            {
                if (null != this.ParentWnd)  // CAD-25364, CAD-23154
                {
                    if (DocID != null)
                    {
                        WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                        if (null == widgetManager) return;
                        PartingLine partingLineDialog = new PartingLine(DocID, viewModelData.partingLineVM, isSecondaryPullDirection);
                        // CenterOwner is replaced by Manual before Show, so the explicit Left and
                        // Top below decide where the dialog appears.
                        partingLineDialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        viewModelData.TempEntitySelectionFrom = viewModelData.VarEntitySelectionFrom;
                        viewModelData.VarEntitySelectionFrom = EntitySelectionFrom.PARTING_LINE;
                        viewModelData.IsEntitySelectionPointerEnabled = false;
                        viewModelData.IsEntitySelectionEnabled = false;
                        if (viewModelData.partingLineVM != null)
                        {
                            viewModelData.partingLineVM.PullDirectionEntities = entities;
                            viewModelData.partingLineVM.SelectedIndex = selectedEntityIndex;
                            // ReferenceEntity must hold at least one entity, as the selection
                            // handlers arrange; otherwise indexing throws and the catch logs it.
                            if (CADTypes.ADVANCE != GUIApp.GetGuiAppInstance().CurrentCadType)
                                widgetManager.OnUpdate(new Hint(HintType.DE_HIGHLIGHT), new object[] { viewModelData.partingLineVM.ReferenceEntity[0] }); //CAD-22820
                            viewModelData.partingLineVM.RefreshEntities();
                        }
                        ViewUtilities.ApplyThemeToChildWindow(partingLineDialog, widgetManager.AppMainWindow);
                        partingLineDialog.WindowStartupLocation = WindowStartupLocation.Manual;
                        // The dialog's right edge meets the parent's left edge: for a parent Left
                        // of 500 and a dialog Width of 300, Left becomes 200. The next line aligns
                        // both bottom edges.
                        partingLineDialog.Left = ParentWnd.Left - partingLineDialog.Width;
                        partingLineDialog.Top = ParentWnd.Top + ParentWnd.Height - partingLineDialog.Height;
                        partingLineDialog.Show();

                        GuiDataModel model = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                        // InjectionMolding, Casting and DieCasting get an IM-specific prompt whose
                        // text depends on CADTypes.ADVANCE; other processes get the generic
                        // parting-line prompt.
                        if (null != model && (model.SelectedProcess == GUI.Properties.Resources.InjectionMolding || model.SelectedProcess == GUI.Properties.Resources.Casting || model.SelectedProcess == GUI.Properties.Resources.DieCasting))
                        {
                            if (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.ADVANCE)
                                GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, GUI.Properties.Resources.MsgIMPartingLineSelectSW, StatusBarMessageID.Info);
                            else
                                GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, GUI.Properties.Resources.MsgIMPartingLineSelect, StatusBarMessageID.Info);
                        }
                        else
                            GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, GUI.Properties.Resources.MsgPartingLineSelect, StatusBarMessageID.Info);
                    }
                }
            }
            catch
            {
                Log.WriteLog(LogCategory.TRACE, "Parting line widget population failed");
            }
        }

#endregion Parting Line Initization


        /// <summary>
        /// Builds an input file from the selected entities with true; OnShowAllPullDirClick makes
        /// the same call with false.
        /// </summary>
        private void OnIPButnClick(object sender, RoutedEventArgs e)
        {
            InputSelectionVM viewModelData = this.viewModel as InputSelectionVM;
            if (null == viewModelData)
                return;            
            viewModelData.CreateInputFileFromSelectedEntities(true);
        }
       
        /// <summary>
        /// Marking the event handled keeps the collapse from bubbling to enclosing expanders.
        /// </summary>
        private void OnCostInputsCollapse(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            this.Height = Constants.SmallWidgetHeight;
        }

        /// <summary>
        /// Heights here differ from GetHeight: no multibody SheetMetal case and no dHeightOffset on
        /// the large size.
        /// </summary>
        private void OnCostInputsExpand(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            InputSelectionVM viewModelData = this.viewModel as InputSelectionVM;
            if (null != viewModelData)
            {
                if (viewModelData.IsPlanarReferenceManufacturingProcess())
                    this.Height = Constants.SmallWidgetHeight + Constants.ExpanderControlHeight;
                else if (viewModelData.SelectedProcess == GUI.Properties.Resources.VacuumInfusion)
                    this.Height = Constants.MediumWidgetHeight + Constants.ExpanderControlHeight; //CAD-29816
                else
                    this.Height = Constants.LargeWidgetHeight + Constants.ExpanderControlHeight;
            }
        }

        /// <summary>
        /// Under CADTypes.ADVANCE all selections and the secondary index are cleared before the
        /// file is built.
        /// </summary>
        private void OnShowAllPullDirClick(object sender, RoutedEventArgs e)
        {
            InputSelectionVM viewModelData = this.viewModel as InputSelectionVM;
            if (null == viewModelData)
                return;
            if (CADTypes.ADVANCE == GUIApp.GetGuiAppInstance().CurrentCadType)  //CAD-27567
            {
                viewModelData.ClearPrimarySelection();
                viewModelData.ClearSecondarySelection();
                viewModelData.ClearGateAreaSelection();
                viewModelData.SecondaryPullDirectionEntityIndex = -1;
            }
            viewModelData.CreateInputFileFromSelectedEntities(false); //CAD-26381
        }

        /// <summary>
        /// Does nothing unless a widget manager, the view model and a RadioButton sender all exist.
        /// Casting an int to an enum does not check that the value is defined, so a mismatched
        /// TabIndex would still be stored.
        /// </summary>
        private void OnThermoformingMoldTypeSelection(object sender, RoutedEventArgs e)
        {
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (null == widgetManager) return;

            InputSelectionVM vm = this.viewModel as InputSelectionVM;
            if (vm == null) return;

            RadioButton selectedRadioButton = sender as RadioButton;
            if (selectedRadioButton == null) return;
            
            // RadioButton.TabIndex is set same to the value of ThermoformingMoldTypes. 
            vm.SelectedThermoMoldType = (ThermoformingMoldTypes)selectedRadioButton.TabIndex;
        }

        /// <summary>
        /// Same guards and TabIndex cast as the thermoforming handler, applied to
        /// InjectionMoldTypes.
        /// </summary>
        private void OnInjectionMoldTypeSelection(object sender, RoutedEventArgs e)
        {
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (null == widgetManager) return;

            InputSelectionVM vm = this.viewModel as InputSelectionVM;
            if (vm == null) return;

            RadioButton selectedRadioButton = sender as RadioButton;
            if (selectedRadioButton == null) return;
            
            // RadioButton.TabIndex is set same to the value of InjectionMoldTypes. 
            vm.SelectedInjectionMoldType = (InjectionMoldTypes)selectedRadioButton.TabIndex;
        }

        /// <summary>
        /// Ctrl+L opens the primary parting-line panel. canShowPL allows SandCasting on any CAD
        /// type, but the second check also requires SOLIDWORKS, so SandCasting under INVENTOR does
        /// nothing. Keyboard.Modifiers must equal Control exactly, so Ctrl+Shift+L is ignored, and
        /// the key event is not marked handled.
        /// </summary>
        private void expanderCtrl_KeyDown(object sender, KeyEventArgs e)
		{
            GuiDataModel model = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            if(null != model)
            {
                bool canShowPL = (model.SelectedProcess == GUI.Properties.Resources.SandCasting) ||
                            ((GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.SOLIDWORKS)
                            && ((model.SelectedProcess == GUI.Properties.Resources.InjectionMolding) 
                            || (model.SelectedProcess == GUI.Properties.Resources.Casting)
                            || (model.SelectedProcess == GUI.Properties.Resources.DieCasting)));
                if (canShowPL && (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.SOLIDWORKS) && (e.Key == Key.L) && (Keyboard.Modifiers == ModifierKeys.Control))
                {
                    OnPDPartingLineClick(sender, e);
                }
            }
		}

        // CAD-9817: Updating the selected entity during picking in canvas for GateArea
        private void OnGateAreaClickEventHandler(object sender, RoutedEventArgs e)
        {
            InputSelectionVM viewModelData = this.viewModel as InputSelectionVM;
            if (null == viewModelData)
                return;
            // Does nothing while a gate area is being added. Under CADTypes.ADVANCE it arms gate
            // area selection without checking IsEntitySelectionEnabled; other CAD types only start
            // the pick, and no de-highlighting is done, unlike OnGateAreaClick.
            if (!viewModelData.gateAreaAdding)
            {
                if (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.ADVANCE)
                {
                    viewModelData.SetGateAreaSelection();
                    viewModelData.SelectGateArea();
                }
                else
                    viewModelData.SelectGateArea();
            }
        }
    }
}
