/*
 * Holds the state behind the input-selection widget: which entities the user picked as primary
 * pull direction, secondary pull direction, gate area, sheet-metal or turn reference and parting
 * line, plus the nominal thickness, mold type and secondary-process choices. The widget manager
 * pushes updates into OnUpdate as hint codes, and each handler changes these lists and the enable
 * and visibility flags that the view binds to. The Select… methods put the widget into an "adding"
 * mode. AddEntity then asks the widget manager for a graphical pick. The picked entity comes back
 * through an UPDATE_ENTITIES hint, and the list setters or the end of OnUpdate raise the Continue…
 * events to start the next pick. ProcessInput and ProcessInputParameters fold the current
 * selection back into InputParameters before validation and analysis.
 */
using GUI.HelperClasses;
using GUI.Interface;
using GUI.Properties;
using GUI.View;
using GuiFramework;
using GuiFramework.RefDefinitions;
using ManagedHelper;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml;
using System.Xml.Linq;

namespace GUI.ViewModels
{
  /// <summary>
  /// View model for the input selection widget.
  /// </summary>
  public class InputSelectionVM : BaseWidgetControlVM
  {   
    #region Constructor
  /// <summary>
    /// Constructor
    /// </summary>
    public InputSelectionVM()
    {
      // Analysis may start by default. Hints later clear this flag while a model change or a
      // running analysis makes the current input stale, and the CanStartAnalysis getter reads it.
      this.bCanStartAnalysis = true;

      // Every selection list starts empty rather than null, because OnUpdate and
      // IsValidInputProvided call Count, GetRange and All on them without a null check.
      listEntities                          =   new List<Entity>();
      listGateAreaEntities                  =   new List<Entity>();
      listPullDirectionEntities             =   new List<Entity>();
      listSheetMetalEntities                =   new List<Entity>();
      // The parting-line view model gets its own empty reference and selection lists. OnUpdate
      // copies partingLineVM.SelectEntities with GetRange, which would fail on null.
      partingLineVM                         =   new PartingLineVM();
      partingLineVM.ReferenceEntity         =   new List<Entity>();
      partingLineVM.SelectEntities          =   new List<Entity>();

      // Mold-type UI is hidden and the thermoforming type marked INVALID until
      // ManageVisibilityForGrid and the InputParameters setter pick the process-specific defaults.
      bShowThermoformingMoldType            =   false;
      isEditMoldChecked                     =   false;
      selectedThermoMoldType                =   ThermoformingMoldTypes.INVALID;

      // Starts with the same delete icon that the delete-enable setters use for their disabled
      // state.
      this.deleteImage                      =   @"../Images/Cancel1.png";
      //Visibility section
      this.injectionMoldingVisible          = false;
      // Chained assignment writes the backing fields directly, so no property-changed
      // notifications fire while the object is still being built.
      this.editMoldVisibility               = this.nominalPTVisibility = this.secondayPullingDirectionVisibility = this.pullingDirectionVisibility = false;

      //initialize Index values to -1
      secondaryPullDirectionEntityIndex     = -1;
      // An index of -1 means nothing is selected. The delete-enable setters test for -1 to decide
      // whether the delete button is usable.
      gateAreaEntityIndex                   = -1;

      isDebugButtonVisible                  = false;

      //Set imported data flag to false
      IsImportedData = false;

      // Assumes more than one sheet-metal component may be chosen until the multi-body handling
      // swaps in a single auto-select placeholder and clears this flag.
      MultipleSMComponentPresent            = true;

      // Each Continue… event is routed to the matching Select… method, so raising it re-arms
      // another graphical pick of the same kind without the user pressing the button again.
      this.ContinuePrimaryPullDirectionSelection += OnContinuePrimaryPullDirectionSelection;
      this.ContinueSecondaryPullDirectionSelection += OnContinueSecondaryPullDirectionSelection;
      this.ContinueGateAreaSelection        += OnContinueGateAreaSelection;
      // The debug button is controlled by the DFX_DEBUG environment variable, read once here when
      // the object is built.
      string propertyValue                  =   System.Environment.GetEnvironmentVariable("DFX_DEBUG");

      try
      {
        // The value is parsed as an unsigned 16-bit number and then treated as a boolean. "1" or
        // "2" shows the button, "0" hides it, and an unset variable gives null, which converts to
        // 0.
        if (Convert.ToBoolean(Convert.ToUInt16(propertyValue)))
        {
          isDebugButtonVisible              =   true;
        }
        else
        {
          isDebugButtonVisible              =   false;
        }
      }
      catch (Exception)
      {
        // Text that is not a number, or a negative number such as "-1", makes the conversion
        // throw, and that case also hides the button.
        isDebugButtonVisible                =   false;
      }
    }
  #endregion

    #region Event Handler

  /// <summary>
  /// True while the widget shows inputs loaded by ShowImportedInputs. Then CanStartAnalysis also
  /// checks that the rule configuration file still exists, and a plastic-defect validation hint
  /// does not block analysis.
  /// </summary>
  private bool IsImportedData;

  /// <summary>
  /// Set when an UPDATE_ENTITIES hint delivers a secondary pull-direction entity. The ListEntities
  /// setter consumes it once to raise ContinueSecondaryPullDirectionSelection.
  /// </summary>
  private bool secEntitySelected            = false; // used for setting secondary pull direction.
  private bool gateEntitySelected           = false; // used for setting gate area.

  /// <summary>
  /// Public slot for an EntitySelectionFrom value. Nothing in this class reads or writes it.
  /// </summary>
  public EntitySelectionFrom TempEntitySelectionFrom;

  /// <summary>
  /// Only continuePrimaryPullDirectionAdding is consumed here, at the end of OnUpdate, which turns
  /// it into a ContinuePrimaryPullDirectionSelection event.
  /// </summary>
  public bool continuePrimaryPullDirectionAdding    = false;
  public bool continueSecondaryPullDirectionAdding  = false;
  public bool continueGateAreaAdding                = false;

  /// <summary>
  /// Raised at the end of OnUpdate after a primary pick arrives while primary adding mode is on.
  /// The constructor subscribes OnContinuePrimaryPullDirectionSelection, which starts the next
  /// pick.
  /// </summary>
  public event System.EventHandler ContinuePrimaryPullDirectionSelection;
  /// <summary>
  /// Primary "adding" mode. SetPrimarySelection turns it on and ClearPrimarySelection turns it off.
  /// AddEntity and SetPullDirectionEntityDirection read it to keep picking.
  /// </summary>
  public bool primaryPullDirectionAdding    = false;

  private void OnContinueSecondaryPullDirectionSelection(object sender, System.EventArgs e)
  {
    SelectSecondaryPullDirection();
  }

  /// <summary>
  /// Raised by the ListEntities setter when a secondary entity has just been picked while secondary
  /// adding mode is on, so picking continues.
  /// </summary>
  public event System.EventHandler ContinueSecondaryPullDirectionSelection;
  public bool secondaryPullDirectionAdding  = false;

  private void OnContinuePrimaryPullDirectionSelection(object sender, System.EventArgs e)
  {
    SelectPrimaryPullDirection();
  }

  /// <summary>
  /// Raised by the ListGateAreaEntities setter when a gate-area entity has just been picked while
  /// gate adding mode is on.
  /// </summary>
  public event System.EventHandler ContinueGateAreaSelection;
  public bool gateAreaAdding                = false;

  private void OnContinueGateAreaSelection(object sender, System.EventArgs e)
  {
    SelectGateArea();
  }

  /// <summary>
  /// Text for the start-analysis button. The CanStartAnalysis getter overwrites it on every
  /// evaluation and raises its change notification.
  /// </summary>
  public string ToolTipOkBtn                { get; private set; }

  /// <summary>
  /// Analysis and cancel both depend on the document's schema being modifiable. A missing document
  /// manager yields false.
  /// </summary>
  public bool CanWorkflowExecute
  {
    get
    {
      DocumentDataManager documentManager   =   GUIApp.GetGuiAppInstance().GetDocument(this.DocID);
      bool bCanWorkflowExecute              =   documentManager != null && documentManager.CanSchemaModify();
      return bCanWorkflowExecute;
    }
  }

  /// <summary>
  /// Cancel is allowed at the init, input-ready or input-selection-complete workflow stages, and
  /// only while the schema can be modified.
  /// </summary>
  public bool CanCancel
  {
    get
    {
      DocumentDataManager documentManager   =   GUIApp.GetGuiAppInstance().GetDocument(this.DocID);
      
      // A null document manager counts as cancellable here. Because CanWorkflowExecute is false in
      // that case, the final result is still false unless the rerun shortcut below applies.
      bool bCanCancel                       =   (documentManager == null) || (documentManager.CurrentWorkflowStage == WorkflowStage.WF_2_INPUT_READY || documentManager.CurrentWorkflowStage == WorkflowStage.WF_8_INPUT_SELECTION_COMPLETE)
                                                || documentManager.CurrentWorkflowStage == WorkflowStage.WF_0_INIT;

      // For the two CAD types tested here, a modified-and-rerun model always allows cancel.
      // Otherwise entity selection must also be enabled.
      if (RefDefinitions.CADTypes.ANSA == GUIApp.GetGuiAppInstance().CurrentCadType || RefDefinitions.CADTypes.CATIA == GUIApp.GetGuiAppInstance().CurrentCadType)
      {
        if (GUIApp.GetGuiAppInstance().IsCADModelModifiedAndRerun)
          return true;

        return CanWorkflowExecute && bCanCancel && this.IsEntitySelectionEnabled;
      }

      return CanWorkflowExecute && bCanCancel;
    }
  }

    #endregion

    #region Property

    #region Visibility Members

    /// <summary>
    /// Shows the grid of injection-molding-style inputs. ManageVisibilityForGrid sets it when the
    /// process supports entity selection, and the constructor starts it hidden.
    /// </summary>
    private bool injectionMoldingVisible = true;

    public bool InjectionMoldingVisible
    {
      get
      {
        return injectionMoldingVisible;
      }

      private set
      {
        injectionMoldingVisible = value;
        NotifyPropertyChanged("InjectionMoldingVisible");
      }
    }

    /// <summary>
    /// True only for a multi-body part with the sheet-metal process. PullingDirectionVisibility is
    /// kept as its opposite wherever it is set.
    /// </summary>
    private bool bIsMultiBodyPullDirInputAvailable = false;
    
    /// <summary>
    /// Property to control the SheetMetal Multi Body pull direction input.
    /// </summary>
    public bool IsMultiBodyPullDirInputAvailable
    {
      get
      {
        return bIsMultiBodyPullDirInputAvailable;
      }

      private set
      {
        bIsMultiBodyPullDirInputAvailable = value;
        NotifyPropertyChanged("IsMultiBodyPullDirInputAvailable");
      }
    }

    private bool pullingDirectionVisibility = false;

    public bool PullingDirectionVisibility
    {
      get
      {
        return pullingDirectionVisibility;
      }

      private set
      {
        pullingDirectionVisibility = value;
        NotifyPropertyChanged("PullingDirectionVisibility");
      }
    }

    private bool secondayPullingDirectionVisibility = false;

    public bool SecondayPullingDirectionVisibility
    {
      get
      {
        return secondayPullingDirectionVisibility;
      }

      private set
      {
        secondayPullingDirectionVisibility = value;
        NotifyPropertyChanged("SecondayPullingDirectionVisibility");
      }
    }

    /// <summary>
    /// Gate-area inputs are shown only when ManageVisibilityForGrid finds the
    /// minimum-wall-thickness gate rule active in the rule file. Any other path leaves the previous
    /// value in place.
    /// </summary>
    private bool m_bGateAreaVisibility = false;

    public bool GateAreaVisibility
    {
      get
      {
        return m_bGateAreaVisibility;
      }
      private set
      {
        m_bGateAreaVisibility = value;
        NotifyPropertyChanged("GateAreaVisibility");
      }
    }

    private bool nominalPTVisibility = false;

    public bool NominalPTVisibility
    {
      get
      {
        return nominalPTVisibility;
      }

      private set
      {
        nominalPTVisibility = value;
        NotifyPropertyChanged("NominalPTVisibility");
      }
    }
    
    private bool editMoldVisibility = false;

    public bool EditMoldVisibility
    {
      get
      {
        return editMoldVisibility;
      }

      private set
      {
        editMoldVisibility = value;
        NotifyPropertyChanged("EditMoldVisibility");
      }
    }

    private bool bShowThermoformingMoldType = false;
    public bool ShowThermoformingMoldType
    {
      get
      {
        return bShowThermoformingMoldType;
      }
      private set
      {
        bShowThermoformingMoldType          =   value;
        NotifyPropertyChanged("ShowThermoformingMoldType");
      }
    }

    private bool bShowInjectionMoldType     =  false;
    public bool ShowInjectionMoldType
    {
      get
      {
        return bShowInjectionMoldType;
      }
      private set
      {
        bShowInjectionMoldType              =   value;
        NotifyPropertyChanged("ShowInjectionMoldType");
      }
    }

    /// <summary>
    /// Thermoforming mold type. The setter copies each value into InputParameters when one is
    /// attached, so the view and the parameter object stay in step.
    /// </summary>
    private ThermoformingMoldTypes selectedThermoMoldType;
    public ThermoformingMoldTypes SelectedThermoMoldType
    {
      get
      {
        return selectedThermoMoldType;
      }
      // Writing before InputParameters exists only updates the field. The value reaches the
      // parameters later through the InputParameters setter or ProcessInput.
      set
      {
        selectedThermoMoldType                  =   value;
        
        if (null != this.InputParameters)
          this.InputParameters.ThermoMoldType   =   value;

        NotifyPropertyChanged("SelectedThermoMoldType");
      }
    }

    /// <summary>
    /// Same write-through as the thermoforming mold type, targeting
    /// InputParameters.InjectionMoldType.
    /// </summary>
    private InjectionMoldTypes selectedInjectionMoldType;
    public InjectionMoldTypes SelectedInjectionMoldType
    {
      get
      {
        return selectedInjectionMoldType;
      }
      set
      {
        selectedInjectionMoldType             =   value;
        
        if (null != this.InputParameters)
          this.InputParameters.InjectionMoldType =   value;

        NotifyPropertyChanged("SelectedInjectionMoldType");
      }
    }

    #endregion

    #region Secondary Process Member

    /// <summary>
    /// Controls the secondary-process combobox. When it is false, ProcessInputParameters forces the
    /// secondary process to the "none" option.
    /// </summary>
    private bool secondaryProcessVisibility = false;

    /// <summary>
    /// Property to set visibility for secondary process combobox.
    /// </summary>
    public bool SecondaryProcessVisibility
    {
      get
      {
        return secondaryProcessVisibility;
      }

      set
      {
        secondaryProcessVisibility = value;
        NotifyPropertyChanged("SecondaryProcessVisibility");
      }
    }

    /// <summary>
    /// The list instance is replaced as a whole, not changed in place, so the change notification
    /// is the only signal the view gets.
    /// </summary>
    List<string> secondaryProcessesCollection = new List<string>();

    /// <summary>
    /// A collection of secondary process.
    /// </summary>
    public List<string> SecondaryProcessesCollection
    {
      get
      {
        return secondaryProcessesCollection;
      }
      set
      {
        secondaryProcessesCollection            =   value ;
        NotifyPropertyChanged("SecondaryProcessesCollection");
      }
    }


    string selectedSecondaryProcess;

    /// <summary>
    /// Secondary process selected for current input.
    /// </summary>
    public string SelectedSecondaryProcess
    {
      get
      {
        return selectedSecondaryProcess;
      }
      set
      {
        selectedSecondaryProcess                =   value ;
        NotifyPropertyChanged("SelectedSecondaryProcess");
      }
    }

    #endregion

    /// <summary>
    /// When false, the nominal thickness text is ignored and ProcessInputParameters stores 0.0 as
    /// the nominal part thickness.
    /// </summary>
    bool istxtValueEnable   = true;
    public bool IstxtValueEnable
    {
      get
      {
        return istxtValueEnable;
      }
      set
      {
        istxtValueEnable    = value;
        NotifyPropertyChanged("IstxtValueEnable");
      }
    }

    string txtValue       = "";
    public string TxtValue
    {
      get
      {
        return txtValue;
      }
      set
      {
        txtValue            =   value;
        if (txtValue != null || txtValue != "")
          GUIApp.GetGuiAppInstance().ClearStatusBarMessage(DocID);

        NotifyPropertyChanged("TxtValue");
      }
    }

    /// <summary>
    /// The unit label is re-read from the data model on each get, and the last value seen is kept
    /// when no data model is available.
    /// </summary>
    string txtUnitLbl     =   "";
    public string TxtUnitLbl
    {
      get
      {
        GuiDataModel dataModel  =   GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;

        if (dataModel != null)
          txtUnitLbl            = dataModel.UnitLblName;

        return txtUnitLbl;
      }
    }

    /// <summary>
    /// Mold-wall classification check box. ProcessInput copies it into the data model, and
    /// ProcessInputParameters copies it into InputParameters.
    /// </summary>
    bool isEditMoldChecked = false;
    public bool IsEditMoldChecked
    {
      get
      {
        return isEditMoldChecked;
      }
      // The field is always stored, but the change notification is raised only when a widget
      // manager exists for the document.
      set
      {
        isEditMoldChecked       =   value;

        WidgetManager widgetMgr     =   GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);

        if (null == widgetMgr)
          return;

        NotifyPropertyChanged("IsEditMoldChecked");
      }
    }

    /// <summary>
    /// Secondary pull-direction entities. Handlers replace the whole list through the setter
    /// instead of editing it, because the setter also drives continued picking.
    /// </summary>
    private List<Entity> listEntities = null;
    /// <summary>
    /// Secondary pull direction entities
    /// </summary>
    public List<Entity> ListEntities
    {
      get
      {
        return listEntities;
      }

      private set
      {
        listEntities   = value;
        NotifyPropertyChanged("ListEntities");

        #region Highlight Entities Section
        // Continues secondary picking only once per pick. Clearing secEntitySelected first stops a
        // second assignment from raising the event again.
        if (this.secondaryPullDirectionAdding && secEntitySelected)
        {
          secEntitySelected = false;
          if (null != this.ContinueSecondaryPullDirectionSelection)
            ContinueSecondaryPullDirectionSelection(this, System.EventArgs.Empty);
        }

        #endregion

      }
    }

    /// <summary>
    /// Gate-area entities, replaced as a whole like ListEntities. Its setter drives continued
    /// gate-area picking in the same way.
    /// </summary>
    private List<Entity> listGateAreaEntities             = null;

    public List<Entity> ListGateAreaEntities
    {
      get
      {
        return listGateAreaEntities;
      }

      private set
      {
        listGateAreaEntities            =   value;

        NotifyPropertyChanged("ListGateAreaEntities");

        // After a gate-area pick arrives in gate adding mode, the one-shot flag is cleared and the
        // next gate pick is requested.
        if (this.gateAreaAdding && gateEntitySelected)
        {
          gateEntitySelected            =   false;

          if (null != this.ContinueGateAreaSelection)
            ContinueGateAreaSelection(this, System.EventArgs.Empty);
        }
      }
    }

    /// <summary>
    /// The three primary-direction style properties below are switched between the
    /// light-gray/transparent and blue/light-blue looks by ClearPrimarySelection and
    /// SetPrimarySelection. The secondary and gate-area sets follow the same pattern.
    /// </summary>
    private SolidColorBrush selectionBorderColorPri       =   new SolidColorBrush(Colors.LightGray);

    /// <summary>
    ///  The selection border color for the primary pull direction
    /// </summary>
    public SolidColorBrush SelectionBorderColorPri
    {
      get
      {
        return selectionBorderColorPri;
      }

      set
      {
        selectionBorderColorPri     =   value;
        NotifyPropertyChanged("SelectionBorderColorPri");
      }
    }

    private SolidColorBrush selectionBackgroundPri        = new SolidColorBrush(Colors.Transparent);
    /// <summary>
    ///  The selection background  for the primary pull direction
    /// </summary>
    public SolidColorBrush SelectionBackgroundPri
    {
      get
      {
        return selectionBackgroundPri;
      }

      set
      {
        selectionBackgroundPri      =   value;
        NotifyPropertyChanged("SelectionBackgroundPri");
      }
    }

    private System.Windows.Thickness selectionBorderThicknessPri = new System.Windows.Thickness(1);
    /// <summary>
    ///  The selection border thickness for the primary pull direction
    /// </summary>
    public System.Windows.Thickness SelectionBorderThicknessPri
    {
      get
      {
        return selectionBorderThicknessPri;
      }

      set
      {
        selectionBorderThicknessPri = value;
        NotifyPropertyChanged("SelectionBorderThicknessPri");
      }
    }

    private SolidColorBrush selectionBorderColorSec = new SolidColorBrush(Colors.LightGray);
    /// <summary>
    ///  The selection border color for the secondary pull direction
    /// </summary>
    public SolidColorBrush SelectionBorderColorSec
    {
      get
      {
        return selectionBorderColorSec;
      }

      set
      {
        selectionBorderColorSec = value;
        NotifyPropertyChanged("SelectionBorderColorSec");
      }
    }

    private SolidColorBrush selectionBackgroundSec = new SolidColorBrush(Colors.Transparent);
    /// <summary>
    ///  The selection background  for the secondary pull direction
    /// </summary>
    public SolidColorBrush SelectionBackgroundSec
    {
      get
      {
        return selectionBackgroundSec;
      }

      set
      {
        selectionBackgroundSec = value;
        NotifyPropertyChanged("SelectionBackgroundSec");
      }
    }

    private System.Windows.Thickness selectionBorderThicknessSec = new System.Windows.Thickness(1);
    /// <summary>
    ///  The selection border thickness for the secondary pull direction
    /// </summary>
    public System.Windows.Thickness SelectionBorderThicknessSec
    {
      get
      {
        return selectionBorderThicknessSec;
      }

      set
      {
        selectionBorderThicknessSec = value;
        NotifyPropertyChanged("SelectionBorderThicknessSec");
      }
    }

    private SolidColorBrush selectionBorderColorGate        = new SolidColorBrush(Colors.LightGray);

    /// <summary>
    ///  The selection border color for Gate Area
    /// </summary>
    public SolidColorBrush SelectionBorderColorGate
    {
      get
      {
        return selectionBorderColorGate;
      }

      set
      {
        selectionBorderColorGate  =   value;
        NotifyPropertyChanged("SelectionBorderColorGate");
      }
    }

    private SolidColorBrush selectionBackgroundGate         =   new SolidColorBrush(Colors.Transparent);

    /// <summary>
    ///  The selection background  for Gate Area 
    /// </summary>
    public SolidColorBrush SelectionBackgroundGate
    {
      get
      {
        return selectionBackgroundGate;
      }

      set
      {
        selectionBackgroundGate   =   value;
        NotifyPropertyChanged("SelectionBackgroundGate");
      }
    }

    private System.Windows.Thickness selectionBorderThicknessGate = new System.Windows.Thickness(1);
    /// <summary>
    ///  The selection border thickness for Gate Area
    /// </summary>
    public System.Windows.Thickness SelectionBorderThicknessGate
    {
      get
      {
        return selectionBorderThicknessGate;
      }

      set
      {
        selectionBorderThicknessGate = value;
        NotifyPropertyChanged("SelectionBorderThicknessGate");
      }
    }

    /// <summary>
    /// Primary pull-direction or reference entities. In non-multi-body cases the UPDATE_ENTITIES
    /// handling keeps at most one entry, and multi-body sheet metal may accumulate several.
    /// </summary>
    private List<Entity> listPullDirectionEntities          =   null;

    /// <summary>
    /// PullDirection
    /// </summary>
    public List<Entity> ListPullDirectionEntities
    {
      get
      {
        return listPullDirectionEntities;
      }

      private set
      {
        listPullDirectionEntities   =   value;
        NotifyPropertyChanged("ListPullDirectionEntities");
      }
    }


    /// <summary>
    /// Sheet-metal or turn reference entities. The input-parameter and import handlers assign it
    /// the same list instance as ListPullDirectionEntities.
    /// </summary>
    private List<Entity> listSheetMetalEntities         =   null;

    /// <summary>
    /// Sheet Metal Entities
    /// </summary>
    public List<Entity> ListSheetMetalEntities
    {
      get
      {
        return listSheetMetalEntities;
      }

      private set
      {
        listSheetMetalEntities      =   value;
        NotifyPropertyChanged("ListSheetMetalEntities");
      }
    }

    /// <summary>
    /// The parameter object this widget edits. Assigning it also pushes it to functional testing,
    /// recomputes visibility and chooses default mold types.
    /// </summary>
    private GUI.InputParameters inputParameters;
    public GUI.InputParameters InputParameters
    {
      get
      {
        return inputParameters;
      }

      // Null is accepted, as Cleanup does, and then nothing else happens. With a non-null value
      // the steps below run in order.
      set
      {      
        inputParameters             =   value;

        //Update the InputParameters for FuncTesting
        if (inputParameters != null)
        {
          WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
          if (null != widgetMgr)
          {
            widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.UPDATE_INPUT_PARAMETERS_FOR_FUNC_TEST), this.InputParameters);
          }

          this.ManageVisibilityForGrid(inputParameters.Process);

          // ManageVisibilityForGrid above must run first, because it is what turns on
          // ShowThermoformingMoldType or ShowInjectionMoldType for this process.
          if (bShowThermoformingMoldType)
          {
            GuiDataModel dataModel              =   GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;

            // While an import is in progress the stored type is kept as is, even INVALID.
            // Otherwise INVALID becomes FEMALE_MOLD, and any other value is kept.
            if(null != dataModel)
              SelectedThermoMoldType            =   dataModel.IsImportInProgress ? inputParameters.ThermoMoldType : inputParameters.ThermoMoldType == ThermoformingMoldTypes.INVALID ? ThermoformingMoldTypes.FEMALE_MOLD : inputParameters.ThermoMoldType;
          }
          else if (bShowInjectionMoldType)
          {
            GuiDataModel dataModel              =   GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;

            // Same rule for injection molds: outside an import, INVALID becomes CORE_AND_CAVITY.
            // After that the analysis widget is enabled with the updated parameters.
            if (null != dataModel)
              SelectedInjectionMoldType         =   dataModel.IsImportInProgress ? inputParameters.InjectionMoldType : inputParameters.InjectionMoldType == InjectionMoldTypes.INVALID ? InjectionMoldTypes.CORE_AND_CAVITY : inputParameters.InjectionMoldType;

            if (null != widgetMgr)
            {
              widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.ENABLE_ANALYSIS_WIDGET), this.InputParameters);
            }
          }
        }
      }
    }

    /// <summary>
    /// Selected process.
    /// </summary>
    public string SelectedProcess
    {
      // Returns an empty string until InputParameters is set. Process comparisons throughout the
      // class then simply match nothing.
      get
      {
        string strSelectedProcess          =   string.Empty;

        if(inputParameters != null)
          strSelectedProcess               =   inputParameters.Process;

        return strSelectedProcess;
      }
    }

    /// <summary>
    /// Tooltip for Parting Line Button
    /// </summary>
    public string PartingLineTooltip
    {
      // Injection molding, casting and die casting share one parting-line tooltip, and all other
      // processes use the generic one.
      get
      {
        GuiDataModel dataModel             =    GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;

        if (dataModel != null && (dataModel.SelectedProcess == Resources.InjectionMolding || 
                                  dataModel.SelectedProcess == Resources.Casting || dataModel.SelectedProcess == Resources.DieCasting))
          return Resources.ToolTipPD_SelectPartingLineIM;
        else
          return Resources.ToolTipPD_SelectPartingLine;
      }
    }

    /// <summary>
    /// Which input the next graphical pick fills. The UPDATE_ENTITIES branch of OnUpdate dispatches
    /// on it, and RESET_CURRENT_INIT_STAGE or a cancelled selection sets it back to NONE.
    /// </summary>
    private EntitySelectionFrom varEntitySelectionFrom;
    /// <summary>
    /// Enum for entity selection.
    /// </summary>
    public EntitySelectionFrom VarEntitySelectionFrom
    {
      get
      {
        return varEntitySelectionFrom;
      }
      set
      {
        varEntitySelectionFrom      =   value;
        NotifyPropertyChanged("VarEntitySelectionFrom");
      }
    }

    /// <summary>
    /// Selected row in the secondary list, or -1 for none. IsIMDeleteEnabled derives the delete
    /// button state from it.
    /// </summary>
    private int secondaryPullDirectionEntityIndex;
    public int SecondaryPullDirectionEntityIndex
    {
      get
      {
        return secondaryPullDirectionEntityIndex;
      }
      set
      {
        secondaryPullDirectionEntityIndex = value;
        NotifyPropertyChanged("SecondaryPullDirectionEntityIndex");
      }
    }

    /// <summary>
    /// Rows selected in the view for the secondary list. DeleteSelectedEntities removes exactly
    /// these.
    /// </summary>
    private List<Entity> selectedSecondaryPullDirectionEntity;
    public List<Entity> SelectedSecondaryPullDirectionEntity
    {
      get
      {
        return selectedSecondaryPullDirectionEntity;
      }
      set
      {
        selectedSecondaryPullDirectionEntity = value;
        NotifyPropertyChanged("SelectedSecondaryPullDirectionEntity");
      }
    }

    /// <summary>
    /// Selected row in the gate-area list, or -1. IsIMGateDeleteEnabled derives its state from it.
    /// </summary>
    private int gateAreaEntityIndex;
    public int GateAreaEntityIndex
    {
      get
      {
        return gateAreaEntityIndex;
      }
      set
      {
        gateAreaEntityIndex = value;
        NotifyPropertyChanged("GateAreaEntityIndex");
      }
    }

    private List<Entity> selectedGateAreaEntity;
    public List<Entity> SelectedGateAreaEntity
    {
      get
      {
        return selectedGateAreaEntity;
      }
      set
      {
        selectedGateAreaEntity              =   value;
        NotifyPropertyChanged("SelectedGateAreaEntity");
      }
    }

    /// <summary>
    /// Selected row in the primary list. OnUpdate points it at an existing entity when the user
    /// re-picks one that is already listed.
    /// </summary>
    private int pullDirectionEntityIndex;
    public int PullDirectionEntityIndex
    {
      get
      {
        return pullDirectionEntityIndex;
      }
      set
      {
        pullDirectionEntityIndex    =   value;
        NotifyPropertyChanged("PullDirectionEntityIndex");
      }
    }

    /// <summary>
    /// Selected sheet-metal row. SelectNextSheetMetalItem and SelectPreviousSheetMetalItem keep it
    /// within the list bounds. ProcessInput and ProcessCancel reset it to -1.
    /// </summary>
    private int sheetMetalEntityIndex;
    public int SheetMetalEntityIndex
    {
      get
      {
        return sheetMetalEntityIndex;
      }
      set
      {
        sheetMetalEntityIndex       =   value;
        NotifyPropertyChanged("SheetMetalEntityIndex");
      }
    }

    /// <summary>
    /// The primary entity chosen in the view. DeleteSelectedEntities removes it for PULL_DIRECTION.
    /// </summary>
    private Entity selectedentity;

    public Entity Selectedentity
    {
      get
      {
        return selectedentity;
      }
      set
      {
        selectedentity = value;
      }
    }

    /// <summary>
    /// No change notification is raised from this setter, so the handlers that expand the widget
    /// raise "IsInputWidgetExpanded" themselves.
    /// </summary>
    public bool IsInputWidgetExpanded { get; set; }

    /// <summary>
    /// The SET_COMPUTE_AUTOMATICALLY hint keeps this flag and IsComputeManualy as opposites.
    /// </summary>
    private bool isComputeAutomatically = false;
    public bool IsComputeAutomatically
    {
      get
      {
        return isComputeAutomatically;
      }
      set
      {
        isComputeAutomatically    =   value;
        NotifyPropertyChanged("IsComputeAutomatically");
      }
    }

    /// <summary>
    /// Only when this is true does a CARDBOARD_RESULT hint copy the computed nominal thickness into
    /// TxtValue.
    /// </summary>
    private bool isComputeManualy = false;

    public bool IsComputeManualy
    {
      get
      {
        return isComputeManualy;
      }
      set
      {
        isComputeManualy            =   value;
      }
    }

    /// <summary>
    /// Parsed nominal thickness. The CARDBOARD_RESULT handler and ProcessInputParameters both
    /// recompute it from TxtValue.
    /// </summary>
    private double partThicknessValue     =   0;
    public double PartThicknessValue
    {
      get
      {
        return partThicknessValue;
      }
      set
      {
        partThicknessValue          =   value;
      }
    }

    /// <summary>
    /// The widget's own permission to start analysis. Hints clear it on model changes or input
    /// mismatches, and the CanStartAnalysis getter combines it with the other checks.
    /// </summary>
    bool bCanStartAnalysis         = false;

    /// <summary>
    /// Computes whether analysis may start and also sets the button tooltip as a side effect, so
    /// reading this property changes ToolTipOkBtn.
    /// </summary>
    public bool CanStartAnalysis
    {
      get
      {
        bool bCanWorkflowExecute    =   false;
        DocumentDataManager documentMgr       =   GUIApp.GetGuiAppInstance().GetDocument(this.DocID);
        if (documentMgr != null)
          bCanWorkflowExecute       =   documentMgr.CanSchemaModify();

        // IsValidInputProvided fills strErrorMsg with the layer-specific message or the generic
        // invalid-input message.
        string strErrorMsg          =   "";
        bool isValidInput           =   this.IsValidInputProvided(ref strErrorMsg);

        bool isAnalysisRunning      =   GUIApp.GetGuiAppInstance().IsAnalysisRunningForOtherDocuments(this.DocID);
        
        // The tooltip checks run from lowest to highest priority, and each later failure
        // overwrites the earlier text. A missing input file therefore wins over a running
        // analysis, which wins over writing in progress, which wins over invalid input.
        ToolTipOkBtn                =   Resources.MsgStartAnalysis;

        if (!isValidInput)
          ToolTipOkBtn              =   strErrorMsg;

        if (!bCanWorkflowExecute)
          ToolTipOkBtn              =   Resources.MsgDataWritingInProgress;

        if (!bCanStartAnalysis)
          ToolTipOkBtn              =   Resources.MsgAnalysisRunning;

        if (isAnalysisRunning)
          ToolTipOkBtn              =   Resources.MsgAnalysisRunning;

        // Only imported inputs require the rule configuration file on disk. For freshly selected
        // inputs the file check counts as passed.
        bool bInputFileExists       =   true;
        GuiDataModel dataModel      =   GUIApp.GetGuiAppInstance().GetDataModel(this.DocID) as GuiDataModel;
        if (IsImportedData)
        {
          if(null != dataModel)
            bInputFileExists        =   File.Exists(dataModel.SelectedRuleConfig);
        }

        if (!bInputFileExists)
          ToolTipOkBtn              =   Resources.MsgInvalidInput;

        // The tooltip has no setter notification, so it is raised here after the final text is
        // chosen.
        NotifyPropertyChanged("ToolTipOkBtn");
        // For the two CAD types tested here, analysis also needs entity selection enabled and an
        // unmodified part. Without a data model these extra checks are skipped.
        if ((RefDefinitions.CADTypes.ANSA == GUIApp.GetGuiAppInstance().CurrentCadType || RefDefinitions.CADTypes.CATIA == GUIApp.GetGuiAppInstance().CurrentCadType) && dataModel != null)
         return bCanStartAnalysis && bCanWorkflowExecute && 
              isValidInput && !isAnalysisRunning && bInputFileExists && this.IsEntitySelectionEnabled && !dataModel.m_bIsPartModified;
        return bCanStartAnalysis && bCanWorkflowExecute && 
              isValidInput && !isAnalysisRunning && bInputFileExists;
      }       
    }

    /// <summary>
    /// Direction flag of the first primary entity, as captured from the last input or direction
    /// change. It has no change notification, so SetPullDirectionEntityDirection raises
    /// "PD_EntityDirection" itself.
    /// </summary>
    bool pd_EntityDirection = false;
    public bool PD_EntityDirection
    {
      get
      {
        return pd_EntityDirection;
      }
      set
      {
        pd_EntityDirection = value;
      }
    }

    bool spd_EntityDirection = false;
    public bool SPD_EntityDirection
    {
      get
      {
        return spd_EntityDirection;
      }
      set
      {
        spd_EntityDirection = value;
      }
    }

    /// <summary>
    /// Add and remove for sheet metal are kept opposite: enabling Add disables both remove buttons,
    /// and disabling Add enables them.
    /// </summary>
    bool isSMAddEnabled = false;
    public bool IsSMAddEnabled
    {
      get
      {
        return isSMAddEnabled;
      }
      // Remove stays disabled when no sheet-metal row is selected (index -1), even if Add has just
      // been turned off. IsSMRemoveAllEnabled is set through its field because it has no setter.
      set
      {
        isSMAddEnabled = value;
        IsSMRemoveEnabled = !isSMAddEnabled;
        isSMRemoveAllEnabled = !isSMAddEnabled;
        if (sheetMetalEntityIndex == -1)
        {
          IsSMRemoveEnabled = false;
        }
        NotifyPropertyChanged("IsSMAddEnabled");
        NotifyPropertyChanged("IsSMRemoveEnabled");
        NotifyPropertyChanged("IsSMRemoveAllEnabled");
      }
    }

    /// <summary>
    /// Remove enablement also switches the shared delete icon between its enabled and disabled
    /// images.
    /// </summary>
    bool isSMRemoveEnabled = true;
    public bool IsSMRemoveEnabled
    {
      get
      {
        return isSMRemoveEnabled;
      }
      // DeleteImage is shared with the other delete-enable setters, so the icon reflects whichever
      // of them ran last.
      set
      {
        isSMRemoveEnabled = value;
        if (isSMRemoveEnabled)
        {
          this.deleteImage   =   @"../Images/Cancel.png";
        }
        else
        {
          this.deleteImage   =    @"../Images/Cancel1.png";
        }
        NotifyPropertyChanged("DeleteImage");
        NotifyPropertyChanged("IsSMRemoveEnabled");
      }
    }    

    /// <summary>
    /// Master switch for graphical selection. CanCancel and CanStartAnalysis also read it for the
    /// two CAD types they single out.
    /// </summary>
    bool isEntitySelectionEnabled = true;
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
    /// Cleared when the multi-body sheet-metal selection collapses to the single auto-select
    /// placeholder.
    /// </summary>
    bool multipleSMComponentPresent = true;
    public bool MultipleSMComponentPresent
    {
      get
      {
        return multipleSMComponentPresent;
      }
      set
      {
        multipleSMComponentPresent = value;
        NotifyPropertyChanged("MultipleSMComponentPresent");
      }
    }

    bool isEntitySelectionPointerEnabled = true;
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

    bool isGateEntitySelectionEnabled = true;
    public bool IsGateEntitySelectionEnabled
    {
      get
      {
        return isGateEntitySelectionEnabled;
      }
      set
      {
        isGateEntitySelectionEnabled = value;
        NotifyPropertyChanged("IsGateEntitySelectionEnabled");
      }
    }

    /// <summary>
    /// The flip button's opacity depends on this flag, so its notification is raised here as well.
    /// </summary>
    bool isEntityFlipEnabled = false;
    public bool IsEntityFlipEnabled
    {
      get
      {
        return isEntityFlipEnabled;
      }
      set
      {
        isEntityFlipEnabled = value;
        NotifyPropertyChanged("FlipDirectionButtonOpacity");
        NotifyPropertyChanged("IsEntityFlipEnabled");
      }
    }

    /// <summary>
    /// The flip button is fully opaque (1) only when flipping and entity selection are both
    /// enabled. Otherwise it is drawn at half opacity (0.5).
    /// </summary>
    public double FlipDirectionButtonOpacity
    {
      get 
      {
        if (isEntityFlipEnabled && isEntitySelectionEnabled)
          return 1; 
        return .5;
      }
    }

    /// <summary>
    /// Sheet metal and turn have no pull-direction toggle. Every other process, including an empty
    /// SelectedProcess, shows it.
    /// </summary>
    public bool IsPullingDirToggleButtonVisible
    {
      get
      {
        if (this.SelectedProcess == Resources.SheetMetal || this.SelectedProcess == Resources.Turn)
          return false;
        return true;
      }
    }
    /// <summary>
    /// Read-only to bindings. IsSMAddEnabled and EnableAllUIControls write the field directly.
    /// </summary>
    bool isSMRemoveAllEnabled = true;
    public bool IsSMRemoveAllEnabled
    {
      get
      {
        return isSMRemoveAllEnabled;
      }
    }

    /// <summary>
    /// Delete enablement for the secondary list. The setter ignores the assigned value and takes
    /// the state from SecondaryPullDirectionEntityIndex.
    /// </summary>
    bool isIMDeleteEnabled = false;
    public bool IsIMDeleteEnabled
    {
      get { return isIMDeleteEnabled; }
      // With index -1 the button is disabled. With any row selected it is enabled, unless the
      // override below applies.
      set
      {
        if (SecondaryPullDirectionEntityIndex == -1)
          isIMDeleteEnabled = false;
        else
          isIMDeleteEnabled = true;

        if (isIMDeleteEnabled)
        {
          this.deleteImage   = @"../Images/Cancel.png";
        }
        else
        {
          this.deleteImage   = @"../Images/Cancel1.png";
        }

        // For the CAD type tested here, deletion stays off for injection molding when the last
        // analysis used the multi-body "material from part" grade.
        if (RefDefinitions.CADTypes.CREO == GUIApp.GetGuiAppInstance().CurrentCadType)
        {
          GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(this.DocID) as GuiDataModel;
          if(dataModel != null && dataModel.SelectedProcess == Resources.InjectionMolding && dataModel.LastAnalyzedInputParams != null && dataModel.LastAnalyzedInputParams.MaterialGrade != null && dataModel.LastAnalyzedInputParams.MaterialGrade.Equals(Resources.IMMultiBodyMaterialFromPartOption))
          {
            isIMDeleteEnabled = false;
          }
        }
        // The secondary parting-line button follows the delete state, so both are off under the
        // same conditions.
        IsSPD_PartingLineEnable = isIMDeleteEnabled;
        NotifyPropertyChanged("DeleteImage");
        NotifyPropertyChanged("IsIMDeleteEnabled");
      }
    }

    /// <summary>
    /// Gate-area delete enablement, derived from GateAreaEntityIndex in the same way as the
    /// secondary one, and also ignoring the assigned value.
    /// </summary>
    bool isIMGateDeleteEnabled = false;
    public bool IsIMGateDeleteEnabled
    {
      get { return isIMGateDeleteEnabled; }
      set
      {
        if (GateAreaEntityIndex == -1)
          isIMGateDeleteEnabled = false;
        else
          isIMGateDeleteEnabled = true;

        if (isIMGateDeleteEnabled)
        {
          deleteImage         = @"../Images/Cancel.png";
        }
        else
        {
          deleteImage         = @"../Images/Cancel1.png";
        }
        NotifyPropertyChanged("DeleteImage");
        NotifyPropertyChanged("IsIMGateDeleteEnabled");
      }
    }

    /// <summary>
    /// Unlike the index-derived delete flags, this one stores the assigned value. Note that the
    /// notification it raises starts with a lower-case letter.
    /// </summary>
    bool isMultibodyDeleteEnabled = false;
    public bool IsMultibodyDeleteEnabled
    {
      get { return isMultibodyDeleteEnabled; }
      set
      {
        isMultibodyDeleteEnabled = value;

        if (isMultibodyDeleteEnabled)
        {
          deleteImage = @"../Images/Cancel.png";
        }
        else
        {
          deleteImage = @"../Images/Cancel1.png";
        }
        NotifyPropertyChanged("DeleteImage");
        NotifyPropertyChanged("isMultibodyDeleteEnabled");
      }
    }

    /// <summary>
    /// Image path shared by all delete buttons. The enable setters rewrite it and raise
    /// "DeleteImage".
    /// </summary>
    public object DeleteImage
    {
      get
      {
        return deleteImage;
      }
    }

    /// <summary>
    /// Public field holding a relative pack-style image path string, returned as object for
    /// binding.
    /// </summary>
    public object deleteImage = @"../Images/Cancel1.png";

    /// <summary>
    /// Nominal thickness validity. It feeds IsValidInputProvided, so a change re-evaluates
    /// CanStartAnalysis.
    /// </summary>
    bool isNPTValueValid = false;
    public bool IsNPTValueValid
    {
      get
      {
        return isNPTValueValid;
      }
      set
      {
        isNPTValueValid = value;
        NotifyPropertyChanged("CanStartAnalysis");
      }
    }

    //Check whether Nominal Thickness check box is checked or not
    bool bNominalThicknessCheckd   = false;
    /// <summary>
    /// Tracks the nominal-thickness check box. ShowImportedInputs sets it from whether the imported
    /// thickness is non-zero.
    /// </summary>
    public bool IsNominalThicknessCheckd
    {
      get
      {
        return bNominalThicknessCheckd;
      }
      set
      {
          bNominalThicknessCheckd       = value;
          NotifyPropertyChanged("IsNominalThicknessCheckd");
      }
    }
    
    /// <summary>
    /// Initialised from the DFX_DEBUG environment variable in the constructor.
    /// </summary>
    private bool isDebugButtonVisible = false;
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
    /// The primary parting-line control is shown only for sand casting.
    /// </summary>
    public bool IsPD_PartingLineVisible
    {
      get
      {
        bool isSandCasting   =  false;
        GuiDataModel guiModel   =   GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;

        if(guiModel != null)
        {
          isSandCasting       =   guiModel.SelectedProcess == Resources.SandCasting;
        }

        return isSandCasting;
      }
    }
    /// <summary>
    /// Enabled state for the primary parting-line button. The getter also requires at least one
    /// primary entity, so an empty list reports false whatever the stored flag is.
    /// </summary>
    private bool isPD_PartingLineEnable = true;
    public bool IsPD_PartingLineEnable
    {
      get
      {
        return this.listPullDirectionEntities.Count > 0 && isPD_PartingLineEnable;
      }
      set
      {
        isPD_PartingLineEnable = value;
        NotifyPropertyChanged("IsPD_PartingLineEnable");
      }
    }

    /// <summary>
    /// Also written by the IsIMDeleteEnabled setter, so it follows the secondary delete state.
    /// </summary>
    private bool isSPD_PartingLineEnable = true;
    public bool IsSPD_PartingLineEnable
    {
      get
      {
        return isSPD_PartingLineEnable;
      }
      set
      {
        isSPD_PartingLineEnable = value;
        NotifyPropertyChanged("IsSPD_PartingLineEnable");
      }
    }

    /// <summary>
    /// Visibility depends on the CAD type. One type shows it for injection molding, casting and die
    /// casting, another only for injection molding, and all others hide it.
    /// </summary>
    public bool IsSPD_partingLineVisble
    {
      get
      {
        GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
        bool bVisibility       = false;
        if (dataModel == null)
          return bVisibility;
        // Without a data model, or for a CAD type not listed, the control stays hidden.
        if (RefDefinitions.CADTypes.CREO == GUIApp.GetGuiAppInstance().CurrentCadType)
          bVisibility =  Resources.InjectionMolding == dataModel.SelectedProcess || Resources.Casting == dataModel.SelectedProcess || Resources.DieCasting == dataModel.SelectedProcess;

        else if(RefDefinitions.CADTypes.SOLIDWORKS == GUIApp.GetGuiAppInstance().CurrentCadType)
          bVisibility =  dataModel.SelectedProcess          == Resources.InjectionMolding;

        return  bVisibility;
      }
    }

    /// <summary>
    /// Holds parting-line selections. The constructor creates it with empty lists, and OnUpdate
    /// extends its SelectEntities and ReferenceEntity.
    /// </summary>
    public PartingLineVM partingLineVM      = null;

    /// <summary>
    /// The primary group box title depends on the process, with separate texts for additive
    /// manufacturing, sheet metal, turn and sand casting. It is empty without a data model.
    /// </summary>
    public string GrpBoxHeaderForPD
    {
      get
      {
        string strHeader  = string.Empty;
        GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
        if (dataModel != null)
        {
          if(dataModel.SelectedProcess == Resources.AdditiveManufacturing)
            strHeader          = Resources.GrpBoxHeaderPullDirectionForAM;
          else if(dataModel.SelectedProcess == Resources.SheetMetal)
            strHeader          = Resources.GrpBoxHeaderPullDirectionForSM;
          else if (dataModel.SelectedProcess == Resources.Turn)
            strHeader          = Resources.GrpBoxHeaderPullDirectionForTurn;
          else if(dataModel.SelectedProcess == Resources.SandCasting)
          strHeader          = Resources.GrpBoxHeaderPullDirectionForSC;
          else
            strHeader          = Resources.GrpBoxHeaderPullDirection;
        }
        return strHeader;
      }
    }

    /// <summary>
    /// Sand casting gets its own title for the secondary direction group, and every other process
    /// uses the generic one.
    /// </summary>
    public string GrpBoxHeaderForSecPullDir
    {
      get
      {
        string strHeader = string.Empty;

        GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
        if (dataModel != null)
        {
          if (dataModel.SelectedProcess == Resources.SandCasting)
            strHeader       = Resources.GrpBoxHeaderSecPullDirectionForSC;
          else
            strHeader       = Resources.InputSelectionSecondPullDirection;
        }
        return strHeader;
      }
    }

    /// <summary>
    /// The gate-area title is fixed, but it is still empty when no data model exists yet.
    /// </summary>
    public string GrpBoxHeaderForGateArea
    {
      get
      {
        string strHeader = string.Empty;

        GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
        if (dataModel != null)
        {
          strHeader         =       Resources.InputSelectionGateArea;
        }
        return strHeader;
      }
    }

    /// <summary>
    /// True for casting-type processes and false for planar-reference processes.
    /// ManageVisibilityForGrid sets it.
    /// </summary>
    private bool isApplicableForProcess   = false;
    public bool IsApplicableForProcess
    {
      get
      {
        return isApplicableForProcess;
      }
      set
      {
        isApplicableForProcess                =   value;
        NotifyPropertyChanged("IsApplicableForProcess");
      }
    }
    #endregion 
    #region public Members

    /// <summary>
    /// Enables all the input controls of the widget.
    /// </summary>
    public void EnableAllUIControls()
    {
      // Writes the backing fields directly, so apart from IsSMRemoveEnabled, which goes through
      // its setter, no change notifications are raised. Bound controls refresh only when a later
      // notification names them.
      isEntitySelectionEnabled              =   true;
      isEntitySelectionPointerEnabled       =   true;
      isGateEntitySelectionEnabled          =   true;
      isEntityFlipEnabled                   =   true;
      isSMRemoveAllEnabled                  =   true;
      IsSMRemoveEnabled                     =   true;
      isIMDeleteEnabled                     =   true;
      isMultibodyDeleteEnabled              =   true;
      isPD_PartingLineEnable                =   true;
      isSPD_PartingLineEnable               =   true;
    }

	/// <summary>
	/// All view help / tooltip should be maintained in the view model
	/// </summary>
    public override void ShowHelp()
    {
      // Both branches open the same help topic id. One CAD type opens it from the compiled help
      // file, and the others use the framework's default help display.
      if (RefDefinitions.CADTypes.CATIA == GUIApp.GetGuiAppInstance().CurrentCadType)
      {        
        GuiFramework.ViewUtilities.OpenChmWithTopic("2090");
      }
      else
      {
        GuiFramework.ViewUtilities.ShowHelp("2090");
      }
    }

    /// <summary>
    /// The selection lists are emptied in place rather than replaced, so anything else holding
    /// these same list instances, such as the parting-line reference list or InputParameters, sees
    /// them empty too.
    /// </summary>
    public override void Cleanup()
    {
      if (null != ListEntities)
        ListEntities.Clear();

      if (null != ListSheetMetalEntities)
        ListSheetMetalEntities.Clear();

      if (null != ListPullDirectionEntities)
        ListPullDirectionEntities.Clear();

      if (null != ListGateAreaEntities)
        ListGateAreaEntities.Clear();

      this.InputParameters      =   null;
      Selectedentity            =   null;
    }

    /// <summary>
    /// Central dispatcher for widget-manager hints. Exactly one branch runs per hint, then the
    /// common notifications at the end fire, and finally a pending primary-direction continuation
    /// is raised.
    /// </summary>
    public override void OnUpdate(GUI.Interface.IHint hint, params object[] hintData)
    {
      // The selected entity arrives either as hintData[0] or as the first element of an object
      // array in hintData[1]. Each branch below tries both places.
      if (hint.GetHint() == HintType.UPDATE_ENTITIES
        && (hintData.GetLength(0) >= 1))
      {
        // Which list receives the entity depends on VarEntitySelectionFrom, set by the Select…
        // methods before the pick started.
        if (hintData[0] != null || hintData[1] != null)
        {
          // Secondary pull direction: the picked entity is added unless it already appears in the
          // secondary or primary list, and the matching row is then selected.
          if (VarEntitySelectionFrom == EntitySelectionFrom.SECONDARY_PULL_DIRECTION)
          {
            GUI.Entity varEntity      =   hintData[0] as GUI.Entity;
            if (null == varEntity && hintData.Length >= 1)
            {
              object[] tempEntities   =   hintData[1] as object[];
              if (tempEntities.Length >= 1)
                varEntity             =   tempEntities[0] as GUI.Entity;
            }

            // Working copy of the list. Assigning it back through the ListEntities setter later is
            // what triggers the continued-selection event.
            List<GUI.Entity> entities =   ListEntities.GetRange(0, ListEntities.Count);

            if (null != varEntity)
            {
              secEntitySelected       =   true;
              // Both lookups match by entity id, or by name when the id is "0".
              int positionIndex       =   GetEntityPositionIndex(varEntity);
              int pullDirPosIndex     =   GetPullingDirEntityIndex(varEntity);

              // Only a brand-new entity is appended, and for CAD types that show the secondary
              // parting line it also becomes the parting line's single reference entity.
              if (positionIndex < 0 && pullDirPosIndex < 0)
              {           
                entities.Add(varEntity);
                if (this.partingLineVM != null && this.IsSPD_partingLineVisble)
                {
                  this.partingLineVM.ReferenceEntity              =   new List<Entity>();
                  this.partingLineVM.ReferenceEntity.Add(varEntity);
                }
              }

              // The new row's index is the old count. For example, with two existing entries the
              // appended entity lands at index 2, and Count is still 2 because the setter has not
              // run yet.
              if (positionIndex >= 0)
                this.SecondaryPullDirectionEntityIndex            =   positionIndex;
              else
                this.SecondaryPullDirectionEntityIndex            =   ListEntities.Count;

              // If the entity is already a primary direction, the primary row is selected instead
              // and the secondary selection is cleared.
              if (ListPullDirectionEntities.Count > 0 && pullDirPosIndex >= 0)
              {
                this.SecondaryPullDirectionEntityIndex            =   -1;
                this.PullDirectionEntityIndex                     =   pullDirPosIndex;
              }
            }

            // Assigning through the setter fires ListEntities notifications and, in adding mode,
            // the next secondary pick.
            ListEntities            =   entities;

            // Raised again after the list is replaced, so bindings see the index against the new
            // list.
            NotifyPropertyChanged("SecondaryPullDirectionEntityIndex");
          }

          // Gate area: duplicate detection checks only the gate-area list, and an existing entity
          // is selected instead of added again.
          if (VarEntitySelectionFrom == EntitySelectionFrom.GATE_AREA)
          {
            GUI.Entity varEntity      =   hintData[0] as GUI.Entity;

            if (null == varEntity && hintData.Length >= 1)
            {
              object[] tempEntities   =   hintData[1] as object[];

              if (tempEntities.Length >= 1)
                varEntity             =   tempEntities[0] as GUI.Entity;
            }

            // Without a gate-area list the hint is dropped, and the common notifications at the
            // end of OnUpdate are skipped too.
            if (ListGateAreaEntities == null)
              return;

            // Working copy of the gate-area list. The setter raises the continue-gate event when
            // reassigned in gate adding mode.
            var entities = ListGateAreaEntities.GetRange(0, ListGateAreaEntities.Count);
            if (null != varEntity)
            {
              gateEntitySelected = true;
              int positionIndex = GetGateAreaEntityIndex(varEntity);

              if (positionIndex < 0)
              {
                entities.Add(varEntity);
              }

              // The new entity's index is the pre-append count, which is where it was just
              // appended.
              if (positionIndex >= 0)
                GateAreaEntityIndex = positionIndex;
              else
                GateAreaEntityIndex = ListGateAreaEntities.Count;
            }

            // Reassigning drives continued gate-area picking and, with the notification after it,
            // refreshes the selected row.
            ListGateAreaEntities = entities;
            NotifyPropertyChanged("GateAreaEntityIndex");
          }

          // Primary pull direction, sheet-metal and turn references all update the primary list
          // here. Sheet metal and turn also run the block after this one.
          if (VarEntitySelectionFrom == EntitySelectionFrom.PULL_DIRECTION 
            || VarEntitySelectionFrom == EntitySelectionFrom.SHEET_METAL
            || VarEntitySelectionFrom == EntitySelectionFrom.TURN)
          {
            Entity varEntity = hintData[0] as Entity;

            if (null == varEntity && hintData.Length >= 1)
            {
              object[] tempEntities   =   hintData[1] as object[];

              if (tempEntities.Length >= 1)
                varEntity             =   tempEntities[0] as Entity;
            }
            
            // Working copy of the primary list. It is published through ListPullDirectionEntities
            // once the new entity is merged.
            List<Entity> entities = listPullDirectionEntities.GetRange(0,listPullDirectionEntities.Count);
            if (null != varEntity)
            {
              int positionIndex   =   GetEntityPositionIndex(varEntity);
              int pullDirIndex    =   GetPullingDirEntityIndex(varEntity);
              // Only an entity absent from both the secondary and primary lists is taken as a new
              // primary direction.
              if (positionIndex < 0 && pullDirIndex < 0)
              {
                // Outside multi-body sheet metal, a new pick replaces the existing primary entity,
                // so the list holds one entry. Multi-body sheet metal keeps the earlier entries
                // and appends.
                bool isMultiBody          =	GUIApp.GetGuiAppInstance().GetDocument(DocID).IsMultibodyPartFile;
                if (!isMultiBody || this.SelectedProcess != Resources.SheetMetal)
                  entities.Clear();

                // Clearing the stored list and highlights before adding keeps the graphics in step
                // with the single new pick.
                ClearEntities(EntitySelectionFrom.PULL_DIRECTION);
                entities.Add(varEntity);

                // The new primary entity becomes the parting line's only reference entity.
                this.partingLineVM.ReferenceEntity              =   new List<Entity>();
                this.partingLineVM.ReferenceEntity.Add(varEntity);

                // A fresh primary direction re-allows analysis after any earlier block.
                bCanStartAnalysis                               =   true;
              }

              ListPullDirectionEntities                         =   entities;

              // Re-picking an existing primary entity selects it. If the entity is in the
              // secondary list instead, the secondary row is selected and the primary selection is
              // cleared.
              if (pullDirIndex >= 0)
              {
                this.SecondaryPullDirectionEntityIndex          =   -1;
                this.PullDirectionEntityIndex                   =   pullDirIndex;
              }
              if(positionIndex >= 0)
              {
                this.SecondaryPullDirectionEntityIndex = positionIndex;
                this.PullDirectionEntityIndex = -1;
              }

              // The last primary entity is re-highlighted through the widget manager. In primary
              // adding mode the continuation is deferred to the end of OnUpdate.
              if (ListPullDirectionEntities.Count > 0)
              {
                var entityList = new List<Entity>();
                if (entityList == null) return;
                entityList.Add(ListPullDirectionEntities[ListPullDirectionEntities.Count-1]);
                var widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                if (null == widgetMgr) return;
                widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.UpdateEntities), entityList,"PULL_DIRECTION");

                // This only marks the continuation, so the next pick starts after all
                // notifications in OnUpdate have run.
                if (primaryPullDirectionAdding)
                {
                  continuePrimaryPullDirectionAdding    =   true;
                }
              }
            }

          }
          // Sheet metal and turn: the reference list accepts one entity. A pick is appended only
          // while the list is empty, and Add is then disabled.
          if (VarEntitySelectionFrom == EntitySelectionFrom.SHEET_METAL || VarEntitySelectionFrom == EntitySelectionFrom.TURN)
          {
            Entity strEntity =   hintData[0] as Entity;
            // Once the list has an entry, further picks do not change it. They only update the
            // selected row below.
            if (ListSheetMetalEntities.Count < 1)
            {
              if (strEntity == null)
              {
                if (hintData.Length >= 1)
                {
                  object[] tempEntities   =   hintData[1] as object[];

                  if (tempEntities.Length >= 1)
                    strEntity             =   tempEntities[0] as Entity;
                }
              }

              var traverseEntities        =   ListSheetMetalEntities.GetRange(0, ListSheetMetalEntities.Count);
              if (null != strEntity)
              {
                traverseEntities.Add(strEntity);
                IsSMAddEnabled            =   false;
              }

              ListSheetMetalEntities      =   traverseEntities;
            }

            // With exactly one entry, a pick matching it by id selects row 0. Anything else clears
            // the selection and disables Remove.
            if (ListSheetMetalEntities.Count == 1)
            {
              if (hintData.Length >= 1)
              {
                object[] tempEntities   =   hintData[1] as object[];

                if (tempEntities != null && tempEntities.Length >= 1)
                  strEntity             =   tempEntities[0] as Entity;
              }
              if (null != strEntity)
              {
               // Matched by EntityID only, unlike the helper lookups, which fall back to the name
               // when the id is "0".
               int positionIndex = ListSheetMetalEntities.FindIndex(f => f.EntityID == strEntity.EntityID);
               if ( positionIndex >= 0 )
                 SheetMetalEntityIndex = 0;
               else
               {
                 SheetMetalEntityIndex = -1;
                 IsSMRemoveEnabled = false;
               }
              }
            }
            // The status bar prompt is set on every sheet-metal or turn pick, whether or not the
            // list changed.
            GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Resources.MsgSheetMetalEntitySelect, StatusBarMessageID.Info);
          }

          // Parting line: the picked entity is added to partingLineVM.SelectEntities unless it is
          // already there, and the matching row is selected.
          if (VarEntitySelectionFrom == EntitySelectionFrom.PARTING_LINE)
          {

            // For injection molding, casting and die casting, the main window grows back once
            // graphical selection completes.
            if (Resources.InjectionMolding == SelectedProcess || Resources.Casting == SelectedProcess || Resources.DieCasting == SelectedProcess)
            {
              var widgetMgr             =   GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
              if (null != widgetMgr)
                widgetMgr.AppMainWindow.IncreaseHeightOnGraphicalSelectionComplete();
            }

            if (null == partingLineVM)
              return;

            // Same two-place lookup for the picked entity as in the other branches.
            Entity varEntity          =    hintData[0] as Entity;

            if (null == varEntity && hintData.Length >= 1)
            {
              object[] tempEntities   =   hintData[1] as object[];

              if (tempEntities.Length >= 1)
                varEntity             =   tempEntities[0] as Entity;
            }
            // Working copy of the parting-line selection. Assigning it back replaces the list in
            // the parting-line view model.
            List<Entity> entities     =   this.partingLineVM.SelectEntities.GetRange(0, this.partingLineVM.SelectEntities.Count);
            if (null != varEntity)
            {
              // A new entity's index is the old count, that is, its position after appending.
              int positionIndex       =   GetPLEntityPositionIndex(varEntity);
              if (positionIndex < 0)
              {
                entities.Add(varEntity);
              }

              if (positionIndex >= 0)
                this.partingLineVM.PartingLineEntityIndex   =   positionIndex;
              else
                this.partingLineVM.PartingLineEntityIndex   =   this.partingLineVM.SelectEntities.Count;
            }

            this.partingLineVM.SelectEntities = entities;
          }


        }
      }

      else if (hint.GetHint() == HintType.UPDATE_PL_ENTITIES && hintData.GetLength(0) >= 1)
      {
        // Bulk parting-line update: hintData[1] must be an object array whose first element is a
        // List of entities. Each one is added if absent.
        if (VarEntitySelectionFrom == EntitySelectionFrom.PARTING_LINE)
        {

          if (null == partingLineVM)
            return;

          List<Entity> varEntity = new List<Entity>();
          // The handler reads hintData[1] directly, so it relies on at least two entries being
          // present.
          object[] tempEntities = hintData[1] as object[];
          if (tempEntities.Length >= 1)
            varEntity = tempEntities[0] as List<Entity>;

          if (null != varEntity)
          {
            // Duplicates are checked against the parting-line list as it was before this batch.
            // The selected index ends on the last entity processed.
            List<Entity> entities = this.partingLineVM.SelectEntities.GetRange(0, this.partingLineVM.SelectEntities.Count);

            foreach (Entity objEntity in varEntity)
            {
              if (null != objEntity)
              {
                // For an already-listed entity the index points at its row. For a new one it is
                // set to the original count.
                int positionIndex = GetPLEntityPositionIndex(objEntity);
                if (positionIndex < 0)
                {
                  entities.Add(objEntity);
                }

                if (positionIndex >= 0)
                  this.partingLineVM.PartingLineEntityIndex = positionIndex;
                else
                  this.partingLineVM.PartingLineEntityIndex = this.partingLineVM.SelectEntities.Count;
              }
            }
            this.partingLineVM.SelectEntities = entities;
          }

        }
      }

      else if (hint.GetHint() == HintType.UPDATE_PARTINGLINE_ENYTTIES)
      {
        // Replaces the parting-line selection with a copy of the supplied list, so later changes
        // to the caller's list do not reach it.
        if (hintData[0] != null)
        {
          List<Entity> entities                  = hintData[0] as List<Entity>;
          partingLineVM.SelectEntities           = entities.ToList();
        }
      }

      else if (hint.GetHint() == HintType.HINT_GET_INPUT_PARAMETERS)
      {
        // Initial input load: hintData[1] holds the InputParameters and, optionally, the
        // pull-direction entities from the model.
        object[] hintArgs =   hintData[1] as object[];

        if (hintArgs.Count() < 1)
          return;

        // Assigning through the setter also recomputes grid visibility and default mold types,
        // before the entities below are distributed.
        this.InputParameters                    =   hintArgs[0] as GUI.InputParameters;

        // With the CAD type tested here, casting-type processes whose model has machined color
        // faces default the secondary process to prismatic milling. Everything else defaults to
        // none.
        if (this.InputParameters.IsMachinedColorFacesExistInModel && (this.InputParameters.Process == Resources.Casting || this.InputParameters.Process == Resources.DieCasting || this.InputParameters.Process == Resources.SandCasting) && GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.CREO)
          SelectedSecondaryProcess = Resources.PrismaticMill;
        else
          SelectedSecondaryProcess = Resources.NoneProcess;

        // The supplied list is changed below (items removed or cleared), so the caller's list
        // object is altered by this handler.
        List<GUI.Entity> pullingDirEntities = new List<GUI.Entity>();
        pullingDirEntities = hintArgs[1] as List<GUI.Entity>;
        // Multi-body sheet metal swaps the single primary-direction input for the multi-body
        // input.
        IsMultiBodyPullDirInputAvailable    =   GUIApp.GetGuiAppInstance().GetDocument(DocID).IsMultibodyPartFile && SelectedProcess == Resources.SheetMetal;

        PullingDirectionVisibility          =   !IsMultiBodyPullDirInputAvailable;

        // Distribution of the supplied entities depends on the mode. Multi-body sheet metal sends
        // all of them to the primary list. Otherwise the first becomes the primary direction and
        // the rest stay as secondary candidates.
        if (pullingDirEntities != null && pullingDirEntities.Count != 0)
        {
          List<GUI.Entity> entities       =   new List<GUI.Entity>();
          // For example, with [A, B, C] and no multi-body: the primary list gets [A] and [B, C]
          // remain. In multi-body mode the primary list gets [A, B, C] and nothing remains.
          if (IsMultiBodyPullDirInputAvailable)
          {
            entities.AddRange(pullingDirEntities);
            pullingDirEntities.Clear();
          }
          else
          {
            entities.Add(pullingDirEntities[0]);
            pullingDirEntities.Remove(pullingDirEntities[0]);
          }

          // Both properties receive the same list instance, so sheet-metal and primary views share
          // one list.
          ListPullDirectionEntities           =   entities;
          ListSheetMetalEntities              =   entities;

          // The first primary entity's direction is recorded for the direction toggle.
          pd_EntityDirection                  =   entities[0].EntityDirection;

          GuiDataModel dataModel              =   GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
          DocumentDataManager documentMgr     =   GUIApp.GetGuiAppInstance().GetDocument(DocID);
          // For the CAD type tested here, several multi-body sheet-metal components collapse into
          // one auto-select placeholder entity, which replaces both lists.
          if (RefDefinitions.CADTypes.NX == GUIApp.GetGuiAppInstance().CurrentCadType && this.IsMultiBodyPullDirInputAvailable && ListPullDirectionEntities.Count > 1)
          {
            MultipleSMComponentPresent        =   false;
            List<GUI.Entity> entitylist       =   new List<GUI.Entity>();
            entitylist.Add(new GUI.Entity(Resources.SMAssemblyAutoSelect, Resources.SMAssemblyAutoSelect, 0, false));
            ListPullDirectionEntities         =   entitylist;
            ListSheetMetalEntities            =   entitylist;
            pd_EntityDirection                =   entitylist[0].EntityDirection;
          }

          // Multi-body sheet metal never produces secondary directions, so the leftovers are
          // discarded.
          if (IsMultiBodyPullDirInputAvailable)
            pullingDirEntities.Clear();

          // For these two CAD types, sheet metal also takes no secondary directions.
          if ((RefDefinitions.CADTypes.ANSA == GUIApp.GetGuiAppInstance().CurrentCadType || RefDefinitions.CADTypes.CATIA == GUIApp.GetGuiAppInstance().CurrentCadType) && Resources.SheetMetal == this.SelectedProcess)
            pullingDirEntities.Clear();

          // For the CAD type tested here, the leftovers are split by direction flag: false goes to
          // the secondary list and true to the gate-area list. Both lists are cleared first.
          if (RefDefinitions.CADTypes.SOLIDWORKS == GUIApp.GetGuiAppInstance().CurrentCadType)
          {
            ListEntities.Clear();
            ListGateAreaEntities.Clear();
            List<GUI.Entity> firstEntityList  =   new List<GUI.Entity>();
            List<GUI.Entity> secondEntityList =   new List<GUI.Entity>();
            // For example, leftovers [B(false), C(true)] give secondary [B] and gate area [C].
            for (int iEntity = 0; iEntity < pullingDirEntities.Count; iEntity++)
            {
              if (false == pullingDirEntities[iEntity].EntityDirection)
                firstEntityList.Add(pullingDirEntities[iEntity]);
              else
                secondEntityList.Add(pullingDirEntities[iEntity]);
            }
            ListEntities                      =   new List<Entity>(firstEntityList.ToList());
            ListGateAreaEntities              =   new List<Entity>(secondEntityList.ToList());
          }
          else
          {
            // Other CAD types put every leftover entity into the secondary list.
            ListEntities.Clear();
            ListEntities                      =   new List<Entity>(pullingDirEntities.ToList());
          }
        }

        // With no sheet-metal reference, Add is enabled, which through its setter also disables
        // both remove buttons.
        if (ListSheetMetalEntities.Count == 0)
        {
          IsSMAddEnabled                      =   true;
        }

        // If any primary entity is 2D geometry, pointer selection, flipping and the primary
        // parting line are turned off.
        for (var i = 0; i < ListPullDirectionEntities.Count; i++)
        {
          var entity      =     ListPullDirectionEntities[i];
          if (null == entity)
            continue;

          if (entity.EntityType == RefDefinitions.GeoEntityType_e.GEOMETRY_TYPE_2D)
          {
            IsEntitySelectionPointerEnabled       =   false;
            IsEntityFlipEnabled                   =   false;
            IsPD_PartingLineEnable                =   false;            
            break;
          }
        }

        // The input widget is expanded after a fresh input load and the binding is told
        // explicitly.
        IsInputWidgetExpanded                     =   true;
        NotifyPropertyChanged("IsInputWidgetExpanded");
      }

      else if (hint.GetHint() == HintType.HINT_CHANGE_WIDGET_WORKFLOW_STAGE)
      {
        // The target stage arrives as the first element of an object array in hintData[1].
        // Anything missing ends the handler early, before the common notifications.
        if (hintData == null)
          return;

        if (hintData.Count() > 1 && hintData[1] != null)
        {
          object[]  hintArgs        =   hintData[1] as object[];

          if (hintArgs == null || hintArgs.Count() == 0 || hintArgs[0] == null)
            return;

          // Reaching the complete stage, or returning to input-ready for the one CAD type tested
          // here, re-enables selection and analysis for a new run.
          WorkflowStage toStage     =   (WorkflowStage)hintArgs[0];
          if (toStage == WorkflowStage.WF_3_COMPLETE || (toStage == WorkflowStage.WF_2_INPUT_READY && GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.CREO))
          {
            // For one CAD type the document's own stage is set back to input-ready at this point.
            if (GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.NX)
            {
              DocumentDataManager documentMgr     = GUIApp.GetGuiAppInstance().GetDocument(this.DocID);
              if (documentMgr != null)
              {
                documentMgr.CurrentWorkflowStage  = WorkflowStage.WF_2_INPUT_READY;
              }
            }
            // After completion the inputs are no longer treated as imported, so the rule file
            // check in CanStartAnalysis no longer applies.
            IsImportedData                        = false;
            IsEntitySelectionEnabled              = true; 
            IsEntitySelectionPointerEnabled       = true;
            IsGateEntitySelectionEnabled          = true;
            IsPD_PartingLineEnable                = true;
            bCanStartAnalysis                     = true;

            IsInputWidgetExpanded                 = true;

            NotifyPropertyChanged("IsInputWidgetExpanded");
            NotifyPropertyChanged("CanStartAnalysis");
          }
        }
      }
      else if (hint.GetHint() == HintType.UPDATE_INPUT_WIDGET)
      {
        // When the data model change stage completes, the widget is re-expanded.
        DocumentDataManager documentMgr             =   GUIApp.GetGuiAppInstance().GetDocument(this.DocID);
        if (documentMgr != null && documentMgr.CurrentWorkflowStage == WorkflowStage.WF_7_CHANGE_DATA_MODEL_COMPLETE)
        {
          IsInputWidgetExpanded                     =   true;
          NotifyPropertyChanged("IsInputWidgetExpanded");
        }
      }
      else if (hint.GetHint() == RefDefinitions.HintType.HINT_CURRENT_STATED_CHANGED)
      {
        // At input-selection-complete, selection and analysis are re-enabled.
        DocumentDataManager documentMgr             =   GUIApp.GetGuiAppInstance().GetDocument(this.DocID);
        if (documentMgr != null && documentMgr.CurrentWorkflowStage == WorkflowStage.WF_8_INPUT_SELECTION_COMPLETE)
        {
          bCanStartAnalysis                         =   true;
          IsEntitySelectionEnabled                  =   true;
          // Pointer selection comes back only if the first stored primary entity exists and is not
          // 2D geometry.
          IsEntitySelectionPointerEnabled           =   (inputParameters.PullDirectionEntities != null && inputParameters.PullDirectionEntities.Count() != 0 && inputParameters.PullDirectionEntities[0] != null && RefDefinitions.GeoEntityType_e.GEOMETRY_TYPE_2D != inputParameters.PullDirectionEntities[0].EntityType);
          IsGateEntitySelectionEnabled              =   true;
          IsSMRemoveEnabled                         =   true;
          IsPD_PartingLineEnable                    =   true;
        }
      }
      else if (hint.GetHint() == HintType.RESET_CURRENT_INIT_STAGE)
      {
        // Resetting the init stage restores the window height for the mold-type processes and
        // returns selection to NONE.
        if (SelectedProcess == Resources.InjectionMolding || SelectedProcess == Resources.Casting || SelectedProcess == Resources.DieCasting)
        {
          var widgetMgr                             =   GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
          if (null != widgetMgr)
            widgetMgr.AppMainWindow.IncreaseHeightOnGraphicalSelectionComplete();
        }
        IsEntitySelectionPointerEnabled             =   true;
        IsEntitySelectionEnabled                    =   true;
        IsPD_PartingLineEnable                      =   true;
        VarEntitySelectionFrom                      =   EntitySelectionFrom.NONE;
        GUIApp.GetGuiAppInstance().ClearStatusBarMessage(DocID);
      }
      else if (hint.GetHint() == RefDefinitions.HintType.SELECT_ENTITY_CANCELLED)
      {
        // A cancelled graphical selection only clears the pending selection target.
        VarEntitySelectionFrom                      =   EntitySelectionFrom.NONE;
      }
      else if (hint.GetHint() == HintType.HINT_VALIDATE_CMD_STATUS)
      {
        // Asks bindings to re-evaluate CanStartAnalysis, which also refreshes its tooltip.
        NotifyPropertyChanged("CanStartAnalysis");
      }
      else if (hint.GetHint() == HintType.HINT_ANSA_INPUT_WIDGET_MODEL_MODIFIED)
      {
        // Model-modified handling: analysis and selection are allowed only when this widget is
        // last among the model widgets. The lists are then checked against the removed entity ids.
        bCanStartAnalysis                      =   true;
        WidgetManager widgetMgr                =   GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
        if (null != widgetMgr)
        { 
          // For example, with three model widgets this widget must be at position 2 to stay
          // active.
          int totalWidgets                     =   widgetMgr.GetWidgets(DocID, RefDefinitions.WidgetWorkflow.WIDGETS_MODEL).Count();
          bCanStartAnalysis                    =   WidgetPositionIndex == (totalWidgets - 1);
        }

        // The three selection enables follow the outcome of the position check.
        if (bCanStartAnalysis)
        {
          IsEntitySelectionEnabled             =   true;
          IsEntitySelectionPointerEnabled      =   true;
          IsGateEntitySelectionEnabled         =   true;
        }
        else
        {
          IsEntitySelectionEnabled             =   false;
          IsEntitySelectionPointerEnabled      =   false;
          IsGateEntitySelectionEnabled         =   false;
        }

        // All adding modes are cleared, so no pending continuation fires after the model change.
        IsSMRemoveEnabled                      =   true;
        IsPD_PartingLineEnable                 =   true;
        ClearPrimarySelection();
        ClearSecondarySelection();
        ClearGateAreaSelection();

        // The removed ids arrive as a List of strings in the first element of the hintData[1]
        // array.
        if (hintData != null)
        {
          List<string> ListRemovedIds          =   new List<string>();
          
          if (hintData.Count() > 1 && hintData[1] != null)
          {
            if (hintData.Length >= 1)
            {
              object[] tempHintData            =   hintData[1] as object[];

              if (tempHintData.Length >= 1)
                ListRemovedIds                 =     tempHintData[0] as List<string>;                  
            }

            // Every entity is first marked as existing again, so only ids in the current removal
            // list end up marked missing.
            ListPullDirectionEntities.ForEach(i => i.IsEntityExist   =  true);
            ListEntities.ForEach(i => i.IsEntityExist               =  true);
            ListGateAreaEntities.ForEach(i => i.IsEntityExist       =  true);

            // Each removed id is looked up in the primary, then secondary, then gate-area list.
            // Only the first match is marked missing, and the search stops there.
            for (int id = 0; id < ListRemovedIds.Count; id++)
            {
              bool isEntityAvailable                =   false;
              for (int pdEnt = 0; pdEnt < ListPullDirectionEntities.Count; pdEnt++)
              {
                if (ListRemovedIds[id] == ListPullDirectionEntities[pdEnt].EntityID)
                {
                  ListPullDirectionEntities[pdEnt].IsEntityExist       =   false;
                  isEntityAvailable                                   =   true;
                  break;
                }         
              }

              // Only searched when the id matched no primary entity.
              if (!isEntityAvailable)
              {
                for (int pdEnt = 0; pdEnt < ListEntities.Count; pdEnt++)
                {
                  if (ListRemovedIds[id] == ListEntities[pdEnt].EntityID)
                  {
                    ListEntities[pdEnt].IsEntityExist                =   false;
                    isEntityAvailable                                =   true;
                    break;
                  }
                }
              }

              if (!isEntityAvailable)
              {
                for (int pdEnt = 0; pdEnt < ListGateAreaEntities.Count; pdEnt++)
                {
                  if (ListRemovedIds[id] == ListGateAreaEntities[pdEnt].EntityID)
                  {
                    ListGateAreaEntities[pdEnt].IsEntityExist        =   false;
                    isEntityAvailable                                =   true;
                    break;
                  }
                }
              }
            }
          }

          // The entities were changed in place, so the lists are re-announced to refresh the bound
          // views.
          NotifyPropertyChanged("ListEntities");
          NotifyPropertyChanged("ListPullDirectionEntities");
          NotifyPropertyChanged("ListGateAreaEntities");
          NotifyPropertyChanged("CanStartAnalysis");
        }
      }
      else if (hint.GetHint() == HintType.HINT_NX_INPUT_WIDGET_MODEL_MODIFIED)
      {
        // Same handling as the model-modified hint above: allowed only when last, with selection
        // enables, cleared adding modes and existence marking applied in the same way.
        bCanStartAnalysis                          =   true;
        WidgetManager widgetMgr                    =   GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
        if (null != widgetMgr)
        {
          int totalWidgets                         =   widgetMgr.GetWidgets(DocID, RefDefinitions.WidgetWorkflow.WIDGETS_MODEL).Count();
          bCanStartAnalysis                        =   WidgetPositionIndex == (totalWidgets - 1);
        }

        if (bCanStartAnalysis)
        {
          IsEntitySelectionEnabled                 =   true;
          IsEntitySelectionPointerEnabled          =   true;
          IsGateEntitySelectionEnabled             =   true;
        }
        else
        {
          IsEntitySelectionEnabled                 =   false;
          IsEntitySelectionPointerEnabled          =   false;
          IsGateEntitySelectionEnabled             =   false;
        }

        IsSMRemoveEnabled                         =   true;
        IsPD_PartingLineEnable                    =   true;
        // Adding modes are cleared before existence marking, as in the branch above.
        ClearPrimarySelection();
        ClearSecondarySelection();
        ClearGateAreaSelection();

        if (hintData != null)
        {
          List<string> ListRemovedIds             =   new List<string>();
          if (hintData.Count() > 1 && hintData[1] != null)
          {
            if (hintData.Length >= 1)
            {
              object[] tempHintData               =   hintData[1] as object[];

              if (tempHintData.Length >= 1)
                ListRemovedIds                    =     tempHintData[0] as List<string>;
            }

            ListPullDirectionEntities.ForEach(i => i.IsEntityExist   =  true);
            ListEntities.ForEach(i => i.IsEntityExist               =  true);
            ListGateAreaEntities.ForEach(i => i.IsEntityExist       =  true);

            // Each removed id marks at most one entity, searched in primary, secondary and then
            // gate-area order.
            for (int id = 0; id < ListRemovedIds.Count; id++)
            {
              bool isEntityAvailable                =   false;
              for (int pdEnt = 0; pdEnt < ListPullDirectionEntities.Count; pdEnt++)
              {
                if (ListRemovedIds[id] == ListPullDirectionEntities[pdEnt].EntityID)
                {
                  ListPullDirectionEntities[pdEnt].IsEntityExist       = false;
                  isEntityAvailable                                    = true;
                  break;
                }        
              }

              if (!isEntityAvailable)
              {
                for (int pdEnt = 0; pdEnt < ListEntities.Count; pdEnt++)
                {
                  if (ListRemovedIds[id] == ListEntities[pdEnt].EntityID)
                  {
                    ListEntities[pdEnt].IsEntityExist                = false;
                    isEntityAvailable                                = true;
                    break;
                  }
                }
              }

              if (!isEntityAvailable)
              {
                for (int pdEnt = 0; pdEnt < ListGateAreaEntities.Count; pdEnt++)
                {
                  if (ListRemovedIds[id] == ListGateAreaEntities[pdEnt].EntityID)
                  {
                    ListGateAreaEntities[pdEnt].IsEntityExist        = false;
                    isEntityAvailable                                = true;
                    break;
                  }
                }
              }
            }
          }

          NotifyPropertyChanged("ListEntities");
          NotifyPropertyChanged("ListPullDirectionEntities");
          NotifyPropertyChanged("ListGateAreaEntities");
          NotifyPropertyChanged("CanStartAnalysis");
        }
      }
      else if (hint.GetHint() == HintType.HINT_ADV_INPUT_WIDGET_MODEL_MODIFIED)
      {
        // This model-modified hint blocks analysis and selection outright and shows a warning
        // instead of re-checking entities.
        bCanStartAnalysis                         =   false;
        IsEntitySelectionEnabled                  =   false;
        NotifyPropertyChanged("CanStartAnalysis");
        // The warning tells the user to cancel the widget after the model change.
        GUIApp.GetGuiAppInstance().SetStatusBarMessage(this.DocID, Resources.CancelWidgetOnModelModifiedForCATIA, StatusBarMessageID.Warning);
      }
      else if (hint.GetHint() == HintType.SET_COMPUTE_AUTOMATICALLY)
      {
        // hintData[0] must hold a bool. Manual mode is kept as its opposite.
        if (hintData[0] != null)
        {
          // The cast assumes a bool. Any other non-null value would throw here.
          bool isCheck                              =   (bool)hintData[0];
          IsComputeAutomatically                    =   isCheck;
          IsComputeManualy                          =  !isCheck;

          NotifyPropertyChanged("IsComputeAutomatically");
          NotifyPropertyChanged("IsComputeManualy");
        }
      }
      else if (hint.GetHint() == HintType.CARDBOARD_RESULT)
      {
        // A computed nominal thickness is shown in the text box only in manual mode, and its
        // validity is recomputed.
        if (hintData[1] != null)
        {
          object[] hintArgs                         =   hintData[1] as object[];
          GUI.InputParameters  inputParameters      =   hintArgs[0] as GUI.InputParameters;
          if (inputParameters != null)
          {
            // The value is taken from this widget's InputParameters, not from the parameters
            // inside the hint, which are only checked for null.
            if (IsComputeManualy)
            {
              // The thickness is shown as text and then parsed back. If parsing fails, the value
              // is logged and 0.0 is used.
              double nominalThickness               =   this.InputParameters.NominalPartThickness;

              TxtValue                              =   nominalThickness.ToString();
              try
              {
                PartThicknessValue                  =   Convert.ToDouble(TxtValue.Trim());
              }
              catch (Exception e)
              {
                GuiFramework.Log.WriteLog(e, "");
                PartThicknessValue                  =   0.0;
              }

              // Re-parsing the formatted value only confirms it is a number. The decimal-place
              // rule below does the real limiting.
              double var;
              bool isValid                        =   double.TryParse(PartThicknessValue.ToString(), out var);

              // At most three decimal places are allowed. For example, 2.5 passes with one
              // decimal, and 1.2345 fails with four. The count depends on '.' appearing in the
              // formatted text.
              if (isValid)
              {
                // Splitting on '.' separates the integer part from the decimals.
                string[] strVal                   =   PartThicknessValue.ToString().Split('.');
                if (strVal.Length > 1)
                {
                  int decimalPlaceCnt              =    strVal[1].Length;
                  if (decimalPlaceCnt > 3)
                  {
                    isValid                       =    false;//Allow only 3 decimal point
                  }
                  if (decimalPlaceCnt == 0)
                  {
                    isValid                       =    false;//Enter proper Value
                  }
                }
              }
              // Zero and negative thicknesses are invalid even when their format passes.
              IsNPTValueValid                     =    isValid && var > 0;
              GUIApp.GetGuiAppInstance().ClearStatusBarMessage(this.DocID);
            }
          }
        }
      }
      else if (hint.GetHint() == HintType.HINT_UPDATEMOLDTYPE)
      {
        // Mold types are copied from the parameters in hintData[1] through their setters, which
        // write them back into InputParameters.
        if (hintData[1] != null)
        {
          object[] hintArgs                        =   hintData[1] as object[];
          GUI.InputParameters objInputParams       =   hintArgs[0] as GUI.InputParameters;

          if (null != objInputParams)
          {
            // Both types are applied, whichever of them is visible.
            SelectedThermoMoldType                 =   objInputParams.ThermoMoldType;
            SelectedInjectionMoldType              =   objInputParams.InjectionMoldType;
          }
        }
      }
      else if (hint.GetHint() == HintType.UPDATE_EDIT_MOLD_CHECKBOX_WIDGET)
      {
        // hintData[0] must be a bool. The field is written directly, skipping the setter's
        // widget-manager check.
        if (hintData[0] != null)
        {
          bool isCheck              =   (bool)hintData[0];
          // The field is written directly, and its notification is raised by hand.
          isEditMoldChecked         =   isCheck;

          NotifyPropertyChanged("IsEditMoldChecked");
        }
      }
      else if (hint.GetHint() == HintType.UPDATE_INPUT_PARAMETERS)
      {
        // Start permission follows whether the new input differs from the existing output, except
        // during an import.
        if (hintData.GetLength(0) < 2)
          return;
        
        if (null != hintData[1])
        {

          // hintData[1] is expected to be an object array whose first element is an
          // InputParameters.
          object[] hintArgs                       =   hintData[1] as object[];
          if (hintArgs.Count() < 1)
            return;

          // A non-InputParameters payload is ignored.
          GUI.InputParameters inputParams         =   hintArgs[0] as GUI.InputParameters;
          if (null != inputParams)
          {
            // Added for funcTesting
            GuiDataModel dataModeL                = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            // During an import the permission is left unchanged.
            if (dataModeL != null && !dataModeL.IsImportInProgress)
            {             
              // Analysis is permitted only when the helper reports no difference between these
              // input parameters and the existing output.
              this.bCanStartAnalysis              = !UtilityHelper.IsInputandOutputDiffer(this.DocID, inputParams);
              NotifyPropertyChanged("CanStartAnalysis");
            }
          }
        }
      }
      else if (hint.GetHint() == RefDefinitions.HintType.HINT_RESET_WIDGET)
      {
        // Reset after an intermediate export or import without mold classification re-enables
        // every control.
        GuiDataModel dataModel              =   GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
        DocumentDataManager ddMan           =   GUIApp.GetGuiAppInstance().GetDocument(DocID);

        if (null != dataModel)
        {
          // Controls are re-enabled only for an intermediate export or import that skips mold
          // classification.
          if (dataModel.InputParamsForIntermediateExportImport.IsIntermediateExportImport && !dataModel.InputParamsForIntermediateExportImport.IsMoldClassificationCheck)
          {
           EnableAllUIControls();

            // For the CAD type tested here, the secondary parting line stays disabled in the
            // injection-molding multi-body material case, as in IsIMDeleteEnabled.
            if (RefDefinitions.CADTypes.CREO == GUIApp.GetGuiAppInstance().CurrentCadType)
            {
              GuiDataModel dm = GUIApp.GetGuiAppInstance().GetDataModel(this.DocID) as GuiDataModel;
              if (dm != null && dm.SelectedProcess == Resources.InjectionMolding && dm.LastAnalyzedInputParams != null && dm.LastAnalyzedInputParams.MaterialGrade != null && dm.LastAnalyzedInputParams.MaterialGrade.Equals(Resources.IMMultiBodyMaterialFromPartOption))
              {
                IsSPD_PartingLineEnable = false;
              }
            }
          }
        }
      }
      else if (hint.GetHint() == HintType.HINT_SET_EXPORT_IMPORT_INPUT)
      {
        // Unless the workflow is complete, the current selection is folded into inputParameters
        // before the data model stores it as the export and import input.
        DocumentDataManager docMgr       = GUIApp.GetGuiAppInstance().GetDocument(this.DocID);
        if(docMgr.CurrentWorkflowStage != WorkflowStage.WF_3_COMPLETE)
        {
          ProcessInputParameters();
        }
        // The stored object is the same instance the widget keeps editing.
        GuiDataModel dataModel              = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
        if (null != dataModel)
          dataModel.InputParamsForIntermediateExportImport   =   inputParameters;
      }
      else if (hint.GetHint() == HintType.HINT_VALIDATED_ON_MODIFY_PLASTIC_DEFECTS)
      {
        // A plastic-defect modification blocks analysis, except for imported inputs.
        if (!IsImportedData)
        {
          bCanStartAnalysis                     =   false;
          NotifyPropertyChanged("CanStartAnalysis");
        }
      }
      
      // These notifications run after every hint that did not return early, so command states stay
      // current.
      NotifyPropertyChanged("CanWorkflowExecute");
      NotifyPropertyChanged("CanStartAnalysis");
      NotifyPropertyChanged("CanCancel");
      NotifyPropertyChanged("IsPD_PartingLineEnable");

      // The flag is reset before the event is raised, so a nested OnUpdate triggered by the next
      // pick cannot fire it twice.
      if(continuePrimaryPullDirectionAdding)
      {
        continuePrimaryPullDirectionAdding      =   false;
        if (null != this.ContinuePrimaryPullDirectionSelection)
          ContinuePrimaryPullDirectionSelection(this, System.EventArgs.Empty);
      }
    }

    /// <summary>
    /// Index of an entity in the secondary list, or -1 for none or when the entity is null.
    /// </summary>
    int GetEntityPositionIndex(Entity inputEntity)
    {
      var varPredicate        =   -1;
      if (null != inputEntity)
      {
        // Entities with id "0" are matched by name and all others by id.
        if (inputEntity.EntityID == "0")
          varPredicate        =   ListEntities.FindIndex(ent => ent.EntityName == inputEntity.EntityName);
        else
          varPredicate        =   ListEntities.FindIndex(ent => ent.EntityID == inputEntity.EntityID);
      }
      return varPredicate;
    }

    /// <summary>
    /// Same lookup rule as GetEntityPositionIndex, applied to the gate-area list.
    /// </summary>
    int GetGateAreaEntityIndex(Entity inputEntity)
    {
      var varPredicate        = -1;
      if (null != inputEntity)
      {
        if (inputEntity.EntityID == "0")
          varPredicate        =   ListGateAreaEntities.FindIndex(ent => ent.EntityName == inputEntity.EntityName);
        else
          varPredicate        =   ListGateAreaEntities.FindIndex(ent => ent.EntityID == inputEntity.EntityID);
      }
      return varPredicate;
    }

    /// <summary>
    /// Same lookup rule, applied to the primary pull-direction list.
    /// </summary>
    int GetPullingDirEntityIndex(Entity inputEntity)
    {
      var varPredicate        = -1;
      if (null != inputEntity)
      {
        if (inputEntity.EntityID == "0")
          varPredicate        =   ListPullDirectionEntities.FindIndex(ent => ent.EntityName == inputEntity.EntityName);
        else
          varPredicate        =   ListPullDirectionEntities.FindIndex(ent => ent.EntityID == inputEntity.EntityID);
      }
      return varPredicate;
    }

    /// <summary>
    /// Same lookup rule, applied to the parting-line selection.
    /// </summary>
    int GetPLEntityPositionIndex(Entity inputEntity)
    {
      // Without a parting-line view model this returns 0, which callers treat as "already present
      // at row 0".
      if (partingLineVM == null)
        return 0;

      int varPredicate            = -1;
      if (null != inputEntity)
      {
        if (inputEntity.EntityID == "0")
          varPredicate            =   this.partingLineVM.SelectEntities.FindIndex(ent => ent.EntityName == inputEntity.EntityName);
        else
          varPredicate            =   this.partingLineVM.SelectEntities.FindIndex(ent => ent.EntityID == inputEntity.EntityID);
      }
      return varPredicate;
    }

    /// <summary>
    /// Add entity
    /// </summary>
    public void AddEntity()
    {
     
      // Starts a graphical pick for the current VarEntitySelectionFrom target. It does nothing
      // without both a widget manager and a data model.
      WidgetManager widgetMgr     =   GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
      GuiDataModel dataModel      =   GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;

      if (widgetMgr != null && dataModel != null)
      {
        // Delete states are re-announced and sheet-metal remove is disabled while a pick is
        // pending.
        NotifyPropertyChanged("IsIMDeleteEnabled");
        NotifyPropertyChanged("IsPLDeleteEnabled");
        IsSMRemoveEnabled                 =  false;

        // The pick is tracked when an adding mode is active and no import is in progress.
        bool trackEntitySelection         =   false;
        if(!dataModel.IsImportInProgress && (primaryPullDirectionAdding || secondaryPullDirectionAdding || gateAreaAdding))
          trackEntitySelection            = true;

        // The target and tracking flag go to the widget manager, which later answers with an
        // UPDATE_ENTITIES hint.
        widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.HINT_SELECT_ANALYSIS_ENTITIES), this.VarEntitySelectionFrom,trackEntitySelection);                    
        // Blocks the calling thread for one second after requesting the pick.
        System.Threading.Thread.Sleep(1000);
      }
    }

    /// <summary>
    /// ManageVisibilityForGrid
    /// </summary>
    /// <param name="strSelectedProcess"></param>
    void ManageVisibilityForGrid(string strSelectedProcess)
    {
      // Sets which input groups are shown for a process. An empty process name leaves every flag
      // untouched.
      if (string.IsNullOrEmpty(strSelectedProcess))
        return;

      // The support check uses SelectedProcess, which is read from inputParameters, while the
      // branches below use the argument.
      if (DataHelper.DoesProcessSupportEntitySelection(SelectedProcess, DocID))
      {
        InjectionMoldingVisible           =   true;

        // Casting-type processes show primary and secondary directions, nominal thickness and mold
        // editing. Thermoforming also gets its mold-type chooser, matched without regard to case.
        if (IsCastingProcess())
        {
          NominalPTVisibility             =   EditMoldVisibility    =   SecondayPullingDirectionVisibility      =   PullingDirectionVisibility = true;
          IsApplicableForProcess          =   true;
          // Case-insensitive comparison, unlike the Equals checks further down.
          if (0 == string.Compare(strSelectedProcess, Resources.Thermoforming, true))
          {
            ShowThermoformingMoldType     =   true;
          }
        }
        else if (IsPlanarReferenceManufacturingProcess())
        {
          // Planar-reference processes show only the primary reference.
          PullingDirectionVisibility      =   true;
          EditMoldVisibility              =   NominalPTVisibility     =   SecondayPullingDirectionVisibility      =   false;
          IsApplicableForProcess          =   false;
        }

        // Injection molding, casting and die casting show the injection mold type chooser. No
        // branch here ever hides it again.
        if (strSelectedProcess.Equals(Resources.InjectionMolding) || strSelectedProcess.Equals(Resources.Casting) || strSelectedProcess.Equals(Resources.DieCasting))
        {
          ShowInjectionMoldType           =   true;
        }

        // Vacuum infusion hides the secondary direction and nominal thickness even if the casting
        // branch showed them.
        if (strSelectedProcess.Equals(Resources.VacuumInfusion))
        {
          SecondayPullingDirectionVisibility  = false;
          NominalPTVisibility                 = false;          
        }
        // For the CAD type tested here with injection molding, the gate area is shown only when
        // the rule file has an active minimum-wall-thickness gate rule.
        if(RefDefinitions.CADTypes.SOLIDWORKS == GUIApp.GetGuiAppInstance().CurrentCadType && strSelectedProcess.Equals(Resources.InjectionMolding))
        {
          string gateRuleName = Resources.MinWallThcknGateRuleName;
          // The rule file path comes from inputParameters.RuleFile. A missing file leaves
          // GateAreaVisibility unchanged.
          string wizardRulePath = inputParameters.RuleFile;
          if (File.Exists(wizardRulePath))
          {
            // DTDs are parsed, but with no resolver external references are not fetched. The file
            // is opened read-only and shared for read and write.
            XmlReaderSettings xmlRuleFileSetting = new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, XmlResolver = null };
            using (FileStream ruleFileStream = new FileStream(wizardRulePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
              using (XmlReader xmlReader_RuleFile = XmlReader.Create(ruleFileStream, xmlRuleFileSetting))
              {
                XDocument xDocInputParam = XDocument.Load(xmlReader_RuleFile);
                // Visible only if a Rule element named after the gate rule has LifeStatus equal to
                // 1. A missing or non-numeric LifeStatus does not match.
                GateAreaVisibility = xDocInputParam.Descendants("DFMExpress").Descendants("Rule").Where(rule => ((string)rule.Attribute("Name") == gateRuleName) && ((int?)rule.Attribute("LifeStatus") == 1)).Any();
              }
            }
          }
        }
        // These two notifications are sent only when the process supports entity selection.
        NotifyPropertyChanged("IsApplicableForProcess");
        NotifyPropertyChanged("IsPullingDirToggleButtonVisible");
      }
      
    }

    /// <summary>
    /// Removes the row at index from the list chosen by varEntity, tells the widget manager and
    /// clears highlights. The index must be below the list's count, because only empty lists and
    /// negative indices are screened here.
    /// </summary>
    public void RemoveEntity(int index, EntitySelectionFrom varEntity)
    {
      // Secondary removal also clears its selection and delete state.
      if (varEntity == EntitySelectionFrom.SECONDARY_PULL_DIRECTION)
      {
        // A negative index or empty list is ignored.
        if (this.ListEntities.Count > 0 && index >= 0)
        {
          var widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
          if (null != widgetMgr)
          {
            // The widget manager is told which entity to remove before the local list changes.
            widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.REMOVE_ENTITY),
              this.ListEntities[index], varEntity.ToString());
          }
          // The list is rebuilt from the parts before and after the index. For example, with four
          // entries and index 1, entries 0, 2 and 3 remain.
          List<GUI.Entity> entities = this.ListEntities.GetRange(0, index);
          entities.AddRange(this.ListEntities.GetRange((index + 1), (this.ListEntities.Count - 1) - index));
          this.ListEntities = entities;
          ClearHighlightedData();
          SecondaryPullDirectionEntityIndex = -1;
          IsIMDeleteEnabled = false;
          NotifyPropertyChanged("IsIMDeleteEnabled");
          GUIApp.GetGuiAppInstance().ClearStatusBarMessage(DocID);
        }
      }
      // Primary removal also disables multi-body delete.
      if (varEntity == EntitySelectionFrom.PULL_DIRECTION)
      {
        if (this.ListPullDirectionEntities.Count > 0 && index >= 0)        
        {
          var widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
          if (null != widgetMgr)
          {
            widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.REMOVE_ENTITY),
              ListPullDirectionEntities[index], varEntity.ToString());
          }
          // Same before-and-after rebuild applied to the primary list.
          List<Entity> entities = this.ListPullDirectionEntities.GetRange(0, index);
          entities.AddRange(this.ListPullDirectionEntities.GetRange((index + 1), (this.ListPullDirectionEntities.Count - 1) - index));
          this.ListPullDirectionEntities = entities;
          // The field is written directly, so no delete-state notification is raised here.
          this.isMultibodyDeleteEnabled = false;
          ClearHighlightedData();
          GUIApp.GetGuiAppInstance().ClearStatusBarMessage(DocID);
        }
      }
      // Gate area removal clears its selected row and the delete button state.
      if (varEntity == EntitySelectionFrom.GATE_AREA)
      {
        if (this.ListGateAreaEntities.Count > 0 && index >= 0)
        {
          var widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
          if (null != widgetMgr)
          {
            widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.REMOVE_ENTITY),
              this.ListGateAreaEntities[index], varEntity.ToString());
          }
          List<GUI.Entity> entities = this.ListGateAreaEntities.GetRange(0, index);
          entities.AddRange(this.ListGateAreaEntities.GetRange((index + 1), (this.ListGateAreaEntities.Count - 1) - index));
          this.ListGateAreaEntities = entities;
          ClearHighlightedData();
          GateAreaEntityIndex = -1;
          IsIMDeleteEnabled = false;
          NotifyPropertyChanged("IsIMDeleteEnabled");
          GUIApp.GetGuiAppInstance().ClearStatusBarMessage(DocID);
        }
      }
      // Removing a sheet-metal or turn reference re-enables Add, which through its setter disables
      // the remove buttons.
      if (varEntity == EntitySelectionFrom.SHEET_METAL || varEntity == EntitySelectionFrom.TURN)
      {
        if (this.ListSheetMetalEntities.Count > 0 && index >= 0)
        {
          var widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
          if (null != widgetMgr)
          {
            widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.REMOVE_ENTITY),
              this.ListSheetMetalEntities[index], varEntity.ToString());
          }
          List<GUI.Entity> entities = this.ListSheetMetalEntities.GetRange(0, index);
          entities.AddRange(this.ListSheetMetalEntities.GetRange((index + 1), (this.ListSheetMetalEntities.Count - 1) - index));
          this.ListSheetMetalEntities = entities;
          // Add comes back once the single reference is removed.
          IsSMAddEnabled = true;
          ClearHighlightedData();
          GUIApp.GetGuiAppInstance().ClearStatusBarMessage(DocID);
        }
      }
    }

    /// <summary>
    /// Deletes the entities selected in the view for the given list, notifying the widget manager
    /// for each.
    /// </summary>
    public void DeleteSelectedEntities(EntitySelectionFrom varEntity)
    {
      // Secondary deletion requires SelectedSecondaryProcess… (the selected secondary entity list)
      // to be non-null. Each selected entity is sent to the widget manager and removed from a copy
      // of the list.
      if (varEntity == EntitySelectionFrom.SECONDARY_PULL_DIRECTION)
      {
        if (this.SelectedSecondaryPullDirectionEntity.Count > 0)
        {
          // Working on a copy means the new list is published through the setter in one
          // assignment.
          List<Entity> entitylist = new List<Entity>(this.ListEntities);
          {
            for (int count = 0; count < this.SelectedSecondaryPullDirectionEntity.Count; count++)
            {
              var widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
              if (null != widgetMgr)
              {
                widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.REMOVE_ENTITY),
                  this.SelectedSecondaryPullDirectionEntity[count], varEntity.ToString());
              }

              // Removal is by reference, so an entity must be the same instance as the listed one
              // to be removed.
              if (entitylist.Contains(this.SelectedSecondaryPullDirectionEntity[count]))
                entitylist.Remove(this.SelectedSecondaryPullDirectionEntity[count]);              
            }
          }
          // Assigning through the setter notifies the view. Selection, delete and flip states are
          // then reset.
          ListEntities                          = entitylist;
          ClearHighlightedData();
          SecondaryPullDirectionEntityIndex     =   -1;
          IsIMDeleteEnabled                     =   false;
          IsEntityFlipEnabled                   =   false;
          NotifyPropertyChanged("IsIMDeleteEnabled");
          NotifyPropertyChanged("IsEntityFlipEnabled");
          GUIApp.GetGuiAppInstance().ClearStatusBarMessage(DocID);
        }
      }
      // Primary deletion removes Selectedentity and disables multi-body delete.
      if (varEntity == EntitySelectionFrom.PULL_DIRECTION)
      {        
        if (this.Selectedentity != null)
        {
          // Copy of the primary list. Selectedentity is removed from it by reference.
          List<Entity> entitylist     = new List<Entity>(this.ListPullDirectionEntities);
          {
            for (int count = 0; count < this.ListPullDirectionEntities.Count; count++)
            {
              var widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
              if (null != widgetMgr)
              {
                widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.REMOVE_ENTITY),
                Selectedentity, varEntity.ToString());
              }
              if (entitylist.Contains(Selectedentity))
                entitylist.Remove(Selectedentity);
            }
          }
          ListPullDirectionEntities       =   entitylist;
          ClearHighlightedData();
          IsMultibodyDeleteEnabled        = false;
          NotifyPropertyChanged("IsMultibodyDeleteEnabled");
          GUIApp.GetGuiAppInstance().ClearStatusBarMessage(DocID);
        }
      }
      // Gate-area deletion mirrors the secondary case using SelectedGateAreaEntity.
      if (varEntity == EntitySelectionFrom.GATE_AREA)
      {
        if (this.SelectedGateAreaEntity.Count > 0)
        {
          List<Entity> entitylist = new List<Entity>(this.ListGateAreaEntities);
          {
            for (int count = 0; count < this.SelectedGateAreaEntity.Count; count++)
            {
              var widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
              if (null != widgetMgr)
              {
                widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.REMOVE_ENTITY),
                  this.SelectedGateAreaEntity[count], varEntity.ToString());
              }

              if (entitylist.Contains(this.SelectedGateAreaEntity[count]))
                entitylist.Remove(this.SelectedGateAreaEntity[count]);
            }
          }
          ListGateAreaEntities                = entitylist;
          ClearHighlightedData();
          GateAreaEntityIndex                 = -1;
          IsIMGateDeleteEnabled               = false;
          NotifyPropertyChanged("IsIMGateDeleteEnabled");
          GUIApp.GetGuiAppInstance().ClearStatusBarMessage(DocID);
        }
      }
    }

    /// <summary>
    /// ClearHighlightedData
    /// </summary>
    public void ClearHighlightedData()
    {
      // Asks the widget manager to remove all entity highlights from the graphics.
      WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
      if (null != widgetMgr)
      {
        widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.CLEAR_ENTITIES));
      }
    }

    /// <summary>
    /// Replaces the chosen list with a fresh empty list and clears highlights. Gate area and
    /// parting line are not handled here.
    /// </summary>
    public void ClearEntities(EntitySelectionFrom varEntity)
    {
      if (varEntity == EntitySelectionFrom.PULL_DIRECTION)
      {
        List<Entity> entities = new List<Entity>();
        ListPullDirectionEntities = entities;
      }
      if (varEntity == EntitySelectionFrom.SECONDARY_PULL_DIRECTION)
      {
        List<Entity> entities = new List<Entity>();
        ListEntities = entities;
      }
      if (varEntity == EntitySelectionFrom.SHEET_METAL || varEntity == EntitySelectionFrom.TURN)
      {
        List<Entity> entities = new List<Entity>();
        ListSheetMetalEntities = entities;
      }
      ClearHighlightedData();
    }

    /// <summary>
    /// SelectNextSheetMetalItem
    /// </summary>
    public void SelectNextSheetMetalItem()
    {
      // Moves the selection down one row, stopping at the last row. On an empty list the index
      // stays where it is.
      if (this.SheetMetalEntityIndex < this.listSheetMetalEntities.Count - 1)
      {
        this.SheetMetalEntityIndex++;
      }
    }

    /// <summary>
    /// SelectPreviousSheetMetalItem
    /// </summary>
    public void SelectPreviousSheetMetalItem()
    {
      // Moves the selection up one row, stopping at row 0.
      if (this.SheetMetalEntityIndex > 0)
      {
        this.SheetMetalEntityIndex--;
      }
    }

    /// <summary>
    /// ProcessInput
    /// </summary>
    public void ProcessInput()
    {
      // Confirms the input: clears downstream widgets and the data model, rebuilds
      // InputParameters, validates the selection, then either sends the parameters on or reports a
      // modified model.
      IsImportedData         = false;

      IsSMRemoveEnabled      = false;
      NotifyPropertyChanged("IsSMRemoveEnabled");
      // Without a widget manager nothing past the remove-button reset happens.
      WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
      if ((object)widgetMgr != null)
      {
        // Input and post-analysis widgets are cleared, and cost module widgets too when the cost
        // module can run.
        widgetMgr.ClearWidgets(GuiFramework.RefDefinitions.WidgetWorkflow.WIDGETS_INPUT_AND_POST_ANALYSIS);

        if(GUIApp.GetGuiAppInstance().CanCostModuleExecute())
          widgetMgr.ClearWidgets(GuiFramework.RefDefinitions.WidgetWorkflow.COST_MODULE);

        ViewHelper.RemoveMoldClassificationWidget(DocID);
        ViewHelper.RemoveAnalysisEntitySelectionWidget(DocID);
        ViewHelper.RemoveMachineSetupWidget(DocID);

        // Every adding mode is cleared so no continued pick fires during processing.
        ClearPrimarySelection();
        ClearSecondarySelection();
        ClearGateAreaSelection();

        // The data model is cleaned up before the new parameters are applied to it.
        IGuiDataModel dataModel =   GUIApp.GetGuiAppInstance().GetDataModel(DocID);
        if(dataModel != null)
          dataModel.Cleanup();

        // Analysis stays blocked until validation and later hints allow it again.
        bCanStartAnalysis	      = false;
        NotifyPropertyChanged("CanStartAnalysis");

        // The current selection is copied into inputParameters before it is used below.
        ProcessInputParameters();
        // Selection is locked while the input is being processed.
        IsEntitySelectionEnabled        = false;
        IsEntitySelectionPointerEnabled = false;
        IsPD_PartingLineEnable          = false;
        // The data model takes the process and mold-classification choice from this widget.
        GuiDataModel guiDataModel       =   GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
        if (guiDataModel != null)
        {
          guiDataModel.SelectedProcess  =   inputParameters.Process;
          guiDataModel.IsResultObtainedFrmProfileRun  =   false;
          guiDataModel.IsMoldWallClassificationChecked = IsEditMoldChecked;
        }

        // The widget manager's validation result is cast to an error code.
        DFXError_e err                  =     (DFXError_e)(widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.VALIDATE_INPUT_SELECTION)));

        // On success the updated parameters go to the widget manager.
        if (DFXError_e.DFX_NO_ERROR == err)
        {
          widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.UPDATE_INPUT_PARAMETERS), inputParameters);
        }
        else if (DFXError_e.DFX_MODEL_MODIFIED == err)
        {
          // A modified model blocks analysis with a warning for the two CAD types tested here.
          // Other CAD types do nothing on this result.
          if (GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.SOLIDWORKS || GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.NX)
          {
            GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Resources.ModelModifiedForSWAndNX, StatusBarMessageID.Warning);
            ToolTipOkBtn                = Resources.MsgInvalidInput;
            NotifyPropertyChanged("ToolTipOkBtn");
            bCanStartAnalysis           = false;
            NotifyPropertyChanged("CanStartAnalysis");
          }
        }

        // For the CAD type tested here with a combined process, highlights are cleared after
        // processing.
        SheetMetalEntityIndex           = -1;
        //If Combined Process is loaded don't highlight entities.
        if (GUIApp.GetGuiAppInstance().IsCombinedProcessSelected(inputParameters.Process, inputParameters.SecondaryProcess) && GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.CREO)
          widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.CLEAR_ENTITIES));
      }
    }

    /// <summary>
    /// Method to process input parameter for current selection.
    /// </summary>
    /// <returns></returns>
    public GUI.InputParameters ProcessInputParameters()
    {
      // Copies the visible selections and thickness options into inputParameters and returns that
      // same object. It must not be called before InputParameters is set.
      if (PullingDirectionVisibility)
      {
        if (null != ListPullDirectionEntities)
        {
          if (ListPullDirectionEntities.Count > 0)
          {
            // The primary list is stored by reference, while the secondary and gate-area lists
            // below are copied with ToList.
            inputParameters.PullDirectionEntities   = ListPullDirectionEntities;
          }
        }
      }

      if (SecondayPullingDirectionVisibility)
      {
        if (null != ListEntities)
        {
          // Secondary directions are copied only when their group is visible, so hidden inputs
          // keep whatever the parameters already held.
          inputParameters.SecPullDirectionEntities  = ListEntities.ToList();
        }
      }

      if(GateAreaVisibility)
      {
        if (null != ListGateAreaEntities)
        {
          inputParameters.GateAreaEntities          = ListGateAreaEntities.ToList();
        }
      }

      if (IstxtValueEnable)
      {
        inputParameters.NominalPartThickness        = partThicknessValue  = Convert.ToDouble(TxtValue);
      }

      // Recomputed regardless of the branch above: disabled text gives 0.0.
      partThicknessValue                            = IstxtValueEnable ? Convert.ToDouble(TxtValue) : 0.0;
      inputParameters.NominalPartThickness          = partThicknessValue;

     // The auto-compute flag mirrors IsComputeAutomatically.
     if (IsComputeAutomatically)
        inputParameters.IsAutoComputePartNominalThicknessCheck = true;
      else  
        inputParameters.IsAutoComputePartNominalThicknessCheck = false;
      
      // The mold classification flag is taken from the check box.
      inputParameters.IsMoldClassificationCheck     = IsEditMoldChecked;

      // A hidden secondary-process chooser forces the "none" option.
      if (!SecondaryProcessVisibility)
        SelectedSecondaryProcess                    = Resources.NoneProcess;

      inputParameters.SecondaryProcess              = SelectedSecondaryProcess;

      // For the CAD type tested here, a combined process runs a local analysis, and all other
      // cases run a complete one.
      if (GUIApp.GetGuiAppInstance().IsCombinedProcessSelected(inputParameters.Process, inputParameters.SecondaryProcess) && GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.CREO)
        inputParameters.AnalysisType                = Resources.WINPUT_AnalysisTypeLocal;
      else
        inputParameters.AnalysisType                = Resources.WINPUT_AnalysisTypeComplete;

      return inputParameters;
    }

    /// <summary>
    /// ProcessCancel
    /// </summary>
    public void ProcessCancel()
    {
      // Returns the workflow to input-ready, removes this widget and the related selection
      // widgets, then re-expands the main input widget.
      var widgetMgr             =   GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
      if (null == widgetMgr)
        return;

      // The stage change is sent before any widget is removed.
      widgetMgr.OnUpdate(new GUI.Interface.Hint(RefDefinitions.HintType.HINT_CHANGE_WIDGET_WORKFLOW_STAGE), WorkflowStage.WF_2_INPUT_READY);

      // Each related widget is removed only when it exists in the model widget list.
      var inputSelectionView              = widgetMgr.GetWidgets(DocID, GuiFramework.RefDefinitions.WidgetWorkflow.WIDGETS_MODEL).OfType<View.InputSelection>().FirstOrDefault();
      if (null != inputSelectionView)
      {
        widgetMgr.RemoveWidget(inputSelectionView);
      }

      var analysisEntitySelView           = widgetMgr.GetWidgets(DocID, GuiFramework.RefDefinitions.WidgetWorkflow.WIDGETS_MODEL).OfType<View.InputAnalysisEntitySelection>().FirstOrDefault();
      if (null != analysisEntitySelView)
      {
        widgetMgr.RemoveWidget(analysisEntitySelView);
      }

      var machineSetupView                = widgetMgr.GetWidgets(DocID, GuiFramework.RefDefinitions.WidgetWorkflow.WIDGETS_MODEL).OfType<View.EditMachiningSetup>().FirstOrDefault();
      if (null != machineSetupView)
      {
        widgetMgr.RemoveWidget(machineSetupView);
      }

      var moldClassViewWidget             = widgetMgr.GetWidgets(DocID, GuiFramework.RefDefinitions.WidgetWorkflow.WIDGETS_MODEL).OfType<View.EditMoldClassification>().FirstOrDefault();
      if (null != moldClassViewWidget)
      {
        widgetMgr.RemoveWidget(moldClassViewWidget);
      }
      // The main input widget is expanded again after the selection widgets are gone.
      ViewHelper.ExpandInputWidget<View.InputWidget>(DocID);
      SheetMetalEntityIndex              =   -1;
      // The cancel notice is sent last, after the widgets are removed.
      widgetMgr.OnUpdate(new GUI.Interface.Hint(RefDefinitions.HintType.CANCEL_INPUT_WIDGET));
    }

    /// <summary>
    /// ChangeEntityDirection
    /// </summary>
    public void ChangeEntityDirection(Entity inEntity)
    {
      // Flips the entity's direction flag in place and asks the widget manager to redraw it. Null
      // input is ignored.
      if (null == inEntity)
        return;

      // The direction is stored as a bool, and flipping toggles it.
      bool isReverseDirection = inEntity.EntityDirection;
      inEntity.EntityDirection = !isReverseDirection;

      var widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
      if (null != widgetMgr)
        widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.UPDATE_ANALYSIS_ENTITY_DIRECTION), inEntity);


    }

    /// <summary>
    /// Records a primary entity's direction, re-highlights it and, in primary adding mode, starts
    /// the next pick.
    /// </summary>
    public void SetPullDirectionEntityDirection(GUI.Entity ObjEntity)
    {
      if (ObjEntity != null)
      {
        var widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
        if (null == widgetMgr) return;
        // The field is set before highlighting, and the notification follows.
        pd_EntityDirection = ObjEntity.EntityDirection;
        var entityList  = new List<GUI.Entity>();
        if (entityList == null) return;
        entityList.Add(ObjEntity);
        // The selection target's name tells the widget manager which input the highlight belongs
        // to.
        widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.UpdateEntities), entityList, VarEntitySelectionFrom.ToString());
        NotifyPropertyChanged("PD_EntityDirection");
          // Starts the next pick while primary adding mode is on.
          if (primaryPullDirectionAdding)
            AddEntity();
      }
    }

    /// <summary>
    /// Same as the primary version, for a secondary entity. It also refreshes the delete state.
    /// </summary>
    public void SetSecondaryPullDirectionEntityDirection(GUI.Entity ObjEntity)
    {
      if (ObjEntity != null)
      {
        var widgetMgr         =    GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
        if (null == widgetMgr) return;
        spd_EntityDirection   =    ObjEntity.EntityDirection;
        var entityList        = new List<GUI.Entity>();
        if (entityList == null) return;
        entityList.Add(ObjEntity);
        widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.UpdateEntities), entityList, VarEntitySelectionFrom.ToString());
        NotifyPropertyChanged("SPD_EntityDirection");
        NotifyPropertyChanged("IsIMDeleteEnabled");
        // Starts the next pick while secondary adding mode is on.
        if (secondaryPullDirectionAdding)
          AddEntity();
      }
    }
    /// <summary>
    /// ShowImportedInputs
    /// </summary>
    /// <param name="inputParams"></param>
    public void ShowImportedInputs(ref GUI.InputParameters inputParams)
    {
      // Fills the widget from imported parameters. Assigning InputParameters first sets visibility
      // and mold defaults, which the explicit values below then override.
      GuiDataModel dataModel              =   GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;

      // Marked as imported, so CanStartAnalysis checks that the rule configuration file exists.
      IsImportedData                      =   true;

      // Going through the setter recomputes visibility before the lists are filled.
      this.InputParameters                =   inputParams;

      // Unlike the live-input path, multi-body status comes from the parameters, not from the
      // document.
      IsMultiBodyPullDirInputAvailable    =   inputParams.IsMultiBodyPart && inputParams.Process == Resources.SheetMetal;
      PullingDirectionVisibility          =  !IsMultiBodyPullDirInputAvailable;
      // The primary and sheet-metal properties share the imported list instance.
      ListPullDirectionEntities           =   inputParams.PullDirectionEntities;
      ListSheetMetalEntities              =   inputParams.PullDirectionEntities;
      ListEntities                        =   inputParams.SecPullDirectionEntities;
      // The auto-select placeholder case is handled as for live input.
      if (RefDefinitions.CADTypes.NX == GUIApp.GetGuiAppInstance().CurrentCadType && this.IsMultiBodyPullDirInputAvailable && ListPullDirectionEntities.Count > 1)
      {      
        MultipleSMComponentPresent        =   false;
        List<GUI.Entity> entityList       =   new List<GUI.Entity>();
        entityList.Add(new GUI.Entity(Resources.SMAssemblyAutoSelect, Resources.SMAssemblyAutoSelect, 0, false));
        ListPullDirectionEntities         =   entityList;
        ListSheetMetalEntities            =   entityList;
        pd_EntityDirection                =   entityList[0].EntityDirection;
      }

      // Gate area and mold classification come straight from the import.
      ListGateAreaEntities                =   inputParams.GateAreaEntities;
      IsEditMoldChecked                   =   inputParams.IsMoldClassificationCheck;

      // For the CAD type tested here, any imported secondary process other than prismatic milling
      // becomes "none". This also changes the caller's parameters.
      if (inputParams.SecondaryProcess != Resources.PrismaticMill && GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.CREO)
        inputParams.SecondaryProcess      = Resources.NoneProcess;

      SelectedSecondaryProcess            =   inputParams.SecondaryProcess;

      // A thickness within tolerance of zero counts as absent: the check box is cleared and the
      // text box disabled. Otherwise the value is shown as text.
      if (Math.Abs(inputParams.NominalPartThickness - 0.0) <= RefDefinitions.Constants.FloatValCompareTolerance)
      {
        IsNominalThicknessCheckd          =   false;
        TxtValue                          =   "";
        IstxtValueEnable                  =   false;
      }
      else
      {
        IsNominalThicknessCheckd          =   true;
        TxtValue                          =   inputParams.NominalPartThickness.ToString();
        IstxtValueEnable                  =   true;
      }

      // Mold types go through their setters, which write them back into InputParameters.
      SelectedThermoMoldType              =   inputParams.ThermoMoldType;
      SelectedInjectionMoldType           =   inputParams.InjectionMoldType;

      // Imported inputs may start analysis immediately, and the widget is expanded.
      bCanStartAnalysis                   =   true;
      NotifyPropertyChanged("CanStartAnalysis");
      IsInputWidgetExpanded               =   true;
      NotifyPropertyChanged("IsInputWidgetExpanded");
    }

    /// <summary>
    /// Asks the widget manager to write the rule file from the primary and secondary lists,
    /// thickness text and mold-classification choice.
    /// </summary>
    public void CreateInputFileFromSelectedEntities(bool isfrinputFile)
    {
      var widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
      if (null == widgetMgr) return;
      // Thermoforming passes the thermoforming mold type, and every other process passes the
      // injection mold type.
      if(SelectedProcess == Resources.Thermoforming)
        widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.CREATE_RULE_FILE_HINT), ListPullDirectionEntities, ListEntities, isfrinputFile, SelectedThermoMoldType, this.TxtValue, this.IsEditMoldChecked);
      else
        widgetMgr.OnUpdate(new GUI.Interface.Hint(GuiFramework.RefDefinitions.HintType.CREATE_RULE_FILE_HINT), ListPullDirectionEntities, ListEntities, isfrinputFile, selectedInjectionMoldType, this.TxtValue, this.IsEditMoldChecked);
    }

    /// <summary>
    /// Method returns true if allowed process is casting or IM.
    /// </summary>
    /// <returns></returns>
    public bool IsCastingProcess()
    {
      // Delegates the casting check for the current process to DataHelper.
      return DataHelper.IsCastingProcessSelected(this.SelectedProcess);
    }

    /// <summary>
    /// Is Planar Reference type of manufacturing process
    /// </summary>
    /// <returns></returns>
    public bool IsPlanarReferenceManufacturingProcess()
    {
      // Sheet metal, additive manufacturing, turn and forging use a planar reference.
      if (null != SelectedProcess && ((SelectedProcess == Resources.SheetMetal) || (SelectedProcess == Resources.AdditiveManufacturing) || (SelectedProcess == Resources.Turn) || (SelectedProcess == Resources.Forging)))
        return true;

      return false;
    }

    /// <summary>
    /// Enters secondary picking: other adding modes are cleared, the target is set, the status
    /// prompt is shown and a pick is started.
    /// </summary>
    public void SelectSecondaryPullDirection()
    {
      ClearPrimarySelection();
      ClearGateAreaSelection();
      // The target must be set before AddEntity, which passes it to the widget manager.
      VarEntitySelectionFrom = EntitySelectionFrom.SECONDARY_PULL_DIRECTION;
      if(SelectedProcess == Resources.SandCasting)
        GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Resources.MsgSelectCorePullDir, StatusBarMessageID.Info);
      else
        GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Resources.MsgSelectSecondaryPullingDir, StatusBarMessageID.Info);
      // Starts the graphical pick for the secondary direction.
      AddEntity();
    }

    /// <summary>
    /// ClearSecondarySelection
    /// </summary>
    public void ClearSecondarySelection()
    {
      // Leaves secondary adding mode and restores the neutral look. Each style setter notifies the
      // view.
      secondaryPullDirectionAdding              =   false;
      SelectionBorderColorSec                   =   new SolidColorBrush(Colors.LightGray);
      SelectionBorderThicknessSec               =   new System.Windows.Thickness(1);
      SelectionBackgroundSec                    =   new SolidColorBrush(Colors.Transparent);
    }

    /// <summary>
    /// SetSecondarySelection
    /// </summary>
    public void SetSecondarySelection()
    {
      // Enters secondary adding mode with the highlighted blue look.
      secondaryPullDirectionAdding              =   true;
      SelectionBorderColorSec                   =   new SolidColorBrush(Colors.Blue);
      SelectionBorderThicknessSec               =   new System.Windows.Thickness(1);
      SelectionBackgroundSec                    =   new SolidColorBrush(Colors.LightBlue);
    }
    /// <summary>
    /// SelectGateArea
    /// </summary>
    public void SelectGateArea()
    {
      // Enters gate-area picking, clearing the primary and secondary modes first.
      ClearPrimarySelection();
      ClearSecondarySelection();
      VarEntitySelectionFrom                    =   EntitySelectionFrom.GATE_AREA;
      GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Resources.MsgSelectGateArea, StatusBarMessageID.Info);
      AddEntity();
    }

    /// <summary>
    /// ClearGateAreaSelection
    /// </summary>
    public void ClearGateAreaSelection()
    {
      // When the gate-area group is hidden, nothing changes, including the gateAreaAdding flag.
      if (GateAreaVisibility != false)
      {
        gateAreaAdding              =   false;
        SelectionBorderColorGate    =   new SolidColorBrush(Colors.LightGray);
        SelectionBorderThicknessGate=   new System.Windows.Thickness(1);
        SelectionBackgroundGate     =   new SolidColorBrush(Colors.Transparent);
      }
    }
    
    /// <summary>
    /// SetGateAreaSelection
    /// </summary>
    public void SetGateAreaSelection()
    {      
      // Enters gate adding mode with the highlighted look.
      gateAreaAdding                =   true;
      SelectionBorderColorGate      =   new SolidColorBrush(Colors.Blue);
      SelectionBorderThicknessGate  =   new System.Windows.Thickness(1);
      SelectionBackgroundGate       =   new SolidColorBrush(Colors.LightBlue);
    }
    /// <summary>
    /// ClearPrimarySelection
    /// </summary>
    public void ClearPrimarySelection()
    {
      // Leaves primary adding mode and restores the neutral look.
      primaryPullDirectionAdding    =   false;
      SelectionBorderColorPri       =   new SolidColorBrush(Colors.LightGray);
      SelectionBorderThicknessPri   =   new System.Windows.Thickness(1);
      SelectionBackgroundPri        =   new SolidColorBrush(Colors.Transparent);
    }

    /// <summary>
    /// SetPrimarySelection
    /// </summary>
    public void SetPrimarySelection()
    {
      // Enters primary adding mode with the highlighted look.
      primaryPullDirectionAdding    =   true;
      SelectionBorderColorPri       =   new SolidColorBrush(Colors.Blue);
      SelectionBorderThicknessPri   =   new System.Windows.Thickness(1);
      SelectionBackgroundPri        =   new SolidColorBrush(Colors.LightBlue);
    }

    /// <summary>
    /// SelectPrimaryPullDirection
    /// </summary>
    public void SelectPrimaryPullDirection()
    {
      // Enters primary picking, clearing the other modes and choosing a prompt for the process.
      ClearSecondarySelection();
      ClearGateAreaSelection();
      // Sand casting is checked first, so its prompt is used even if the casting check would also
      // match.
      if(SelectedProcess == Resources.SandCasting)
        GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Resources.MsgSelectPartPullDir, StatusBarMessageID.Info);
      else if(IsCastingProcess())
        GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Resources.MsgSelectPrimaryPullingDir, StatusBarMessageID.Info);
      else if (SelectedProcess == Resources.AdditiveManufacturing)
        GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Resources.MsgSelectBuildDir, StatusBarMessageID.Info);
      else if (SelectedProcess == Resources.Turn)
        GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Resources.MsgSelectTurnReference, StatusBarMessageID.Info);
      else if (IsPlanarReferenceManufacturingProcess())
        GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Resources.MsgSelectPlanarReference, StatusBarMessageID.Info);
      // Sheet metal and turn target their own lists and return early.
      GuiDataModel dataModel        =   GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
      if (null != dataModel)
      {
        // Sheet metal and turn get their own selection targets.
        if (dataModel.SelectedProcess == Resources.SheetMetal || dataModel.SelectedProcess == Resources.Turn)
        {
          VarEntitySelectionFrom    =   dataModel.SelectedProcess == Resources.SheetMetal ?   EntitySelectionFrom.SHEET_METAL : EntitySelectionFrom.TURN;
          AddEntity();
          return;
        }
      }

      // All other processes pick a primary pull direction.
      VarEntitySelectionFrom        = EntitySelectionFrom.PULL_DIRECTION;
      AddEntity();
    }

    /// <summary>
    /// Needs at least one primary entity. For multi-body sheet metal the multi-body input must also
    /// be active, otherwise the primary group must be visible.
    /// </summary>
    private bool IsSelectedEntityValid()
    {
      // Multi-body status is read from the document here.
      if (null != this.InputParameters && this.InputParameters.Process == Resources.SheetMetal && GUIApp.GetGuiAppInstance().GetDocument(this.DocID).IsMultibodyPartFile)
        return IsMultiBodyPullDirInputAvailable && this.ListPullDirectionEntities.Count() > 0;

      return PullingDirectionVisibility && this.ListPullDirectionEntities.Count() > 0;
    }

    /// <summary>
    /// Combines the entity, thickness, existence and layer checks, and sets the error message that
    /// CanStartAnalysis shows.
    /// </summary>
    private bool IsValidInputProvided(ref string oErrorMsg)
    {
      bool isValidParamFile                 = false;

      // Fails if any secondary or primary entity was marked missing by a model-modified hint.
      // Gate-area entities are not checked.
      bool bCheckContainsVisibleEntities    =  this.ListEntities.All(i => i.IsEntityExist) && this.ListPullDirectionEntities.All(i => i.IsEntityExist);
      bool bCheckLayerCount                 = true;

      // A first primary entity with id "-1" and 2D geometry fails the layer check.
      if (this.ListPullDirectionEntities.Count > 0 && this.ListPullDirectionEntities[0].EntityID.Equals("-1") && this.ListPullDirectionEntities[0].EntityType == RefDefinitions.GeoEntityType_e.GEOMETRY_TYPE_2D)
       bCheckLayerCount                     =  false;

      GuiDataModel  dataModel               =   GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;

      if (null == dataModel)
        return false;

      // A fixed true value that takes part in the combined result.
      bool bMoldWallThicknessValue          = true;

      // A valid nominal thickness is required, even though the text box may be disabled.
      isValidParamFile                      =   this.IsSelectedEntityValid() && this.IsNPTValueValid &&
                                                        bMoldWallThicknessValue && bCheckContainsVisibleEntities && bCheckLayerCount;

      // The layer message replaces the generic one whenever the layer check fails.
      if (!bCheckLayerCount)
        oErrorMsg                           =   Resources.ToolTipPD_LayerPullingDirection;
      else
        oErrorMsg                           =   Resources.MsgInvalidInput;

      return isValidParamFile;
    }

    /// <summary>
    /// True only when both the primary and secondary lists exist and are non-empty.
    /// </summary>
    private bool IsAllInputsAvailable()
    {
      bool allInputsAvailable   = false;
      if (this.ListEntities != null && this.ListPullDirectionEntities != null)
      {
        allInputsAvailable      = ListPullDirectionEntities.Count > 0 && ListEntities.Count > 0;
      }
      return allInputsAvailable;
    }

    #endregion
  }
}
