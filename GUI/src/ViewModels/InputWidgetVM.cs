/*
 * View model behind the analysis input widget of one document: it holds the chosen rule file,
 * process, material, grade, analysis types and cost inputs, and GetInputParameters turns them into
 * an InputParameters snapshot. Data comes in mainly through OnUpdate, which dispatches on the hint
 * type to fill lists, restore recent choices, apply browsed, imported or profile inputs, and
 * follow the analysis lifecycle. Property setters raise change notifications, call
 * EnableDisableInputControls to refresh every computed enable flag, and call
 * HandleInputModification, which stays silent while isWidgetInitialized is false or an import
 * runs. ProcessInput sends the snapshot to the widget manager to start a run, then stores the
 * choices through AppDataPorter so GetRecentDFMProInputs and GetRecentCostInputs can restore them
 * later.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using GUI.Properties;
using System.Diagnostics;
using GUI.Interface;
using GUI.HelperClasses;
using GUI.View;
using GuiFramework;

namespace GUI.ViewModels
{
    /// <summary>
    /// Derives from BaseWidgetControlVM and overrides ShowHelp, Cleanup and OnUpdate; every other
    /// member is binding surface for the widget's view, and all lookups go through the GUIApp
    /// instance keyed by DocID.
    /// </summary>
    public class InputWidgetVM : BaseWidgetControlVM
    {
        /// <summary>
        /// Keys under which recent inputs are stored with AppDataPorter in the DEFAULT_INPUT
        /// category; RememberDFMProInputs and RememberCostInputs write them and the GetRecent
        /// methods read them, so a key must stay identical on both sides or the stored value is
        /// lost.
        /// </summary>
        readonly private string RecentRuleConfigFile = "RecentRuleConfigFile";
        readonly private string RecentRuleConfigDirectory = "RecentRuleConfigDirectory";
        readonly private string RecentProcessType = "RecentProcessType";
        readonly private string RecentPlant = "RecentPlant";
        readonly private string RecentMaterial = "RecentMaterial";
        readonly private string RecentMaterialGrade = "RecentMaterialGrade";
        readonly private string RecentBatchQuantity = "RecentBatchQuantity";
        readonly private string RecentAnnualQuantity = "RecentAnnualQuantity";
        readonly private string RecentLifeCycle = "RecentLifeCycle";
        readonly private string RecentTemplate = "RecentTemplate";
        readonly private string RecentToolingCost = "RecentToolingCost";
        readonly private string RecentNumCavities = "RecentNumCavities";
        readonly private string RecentCuttingProcess = "RecentCuttingProcess";
        readonly private string RecentAnalysisType = "RecentAnalysisType";
        readonly private string RecentAsmAnalysisType = "RecentAsmAnalysisType";
        readonly private string RecentSubProcess = "RecentSubProcess";
        readonly private string RecentStockType = "RecentStockType";
        readonly private string RecentCustomStockAmount = "RecentCustomStockAmount";
        /// <summary>
        /// Separator placed between process names by ConcatMultiProcessString, which adds a space
        /// after it; the splits in OnUpdate and IsValidMultiProcessInput use a literal comma
        /// instead of this field.
        /// </summary>
        readonly private string multiProcessSeperator = ",";
        /// <summary>
        /// Rewritten on every CanStartAnalysis read by IsAnalysisComplete, which also raises its
        /// change, so the tooltip always matches the last evaluation of the start button.
        /// </summary>
        public string ToolTipOkBtn { get; private set; }
        private string userSelectedFolderPath;
        /// <summary>
        /// True only while the rule-file dialog of ListRuleFilesFromUserSelectedFolder is open; the
        /// SelectedRuleConfig and SelectedRuleConfigIndex setters return at once while it is set,
        /// so bindings refreshed by the list rebuild cannot overwrite the choice being made.
        /// </summary>
        private bool bRuleConfigBrowsingInProgress;

        // Mapping of process type and its corresponding dfminput file exists /not ?
        private Dictionary<string, bool> mapProcessAndMatInputReq;

        /// <summary>
        /// Upper bound of a custom stock amount in IsValidStockInput; the lower bound there is
        /// zero.
        /// </summary>
        private const double maxCustomStockValue = 999999999999.999;
        /// <summary>
        /// Upper bound for the value checked by IsValidQuantityInput; the other quantity range
        /// checks in this class use the same number written as a literal.
        /// </summary>
        private const int maxAllowedQuantity = 1000000000;

        /// <summary>
        /// Whether the cost module supports the selected process; ManageVisibilityOnProcessChange
        /// sets it on every process change, and IsValidInputProvided demands cost inputs only when
        /// both this and IsCostEnabled are true.
        /// </summary>
        public bool CanCostModuleExecute
        {
            set
            {
                canCostModuleExecute = value;
                NotifyPropertyChanged("CanCostModuleExecute");
            }
            get
            {
                return canCostModuleExecute;
            }
        }
        /// <summary>
        /// True when the selected process is InjectionMolding; ManageVisibilityOnProcessChange uses
        /// it to choose the larger list of cavity counts.
        /// </summary>
        private bool isIMProcessSelected;
        private bool canCostModuleExecute;
        private bool isCostEnabled;

        /// <summary>
        /// The flag to represents whether the cost module is enabled or not
        /// Special Scenario: This flag always return false if user doesnt have 
        /// edit permissions for part/assm in integrated/workflow mode.
        /// </summary>
        public bool IsCostEnabled
        {
            get
            {
                // Permission is checked on every read, so the stored flag survives a permission
                // change and shows again once input is allowed.
                if (!DataHelper.IsUserInputAllowed(DocID))
                    return false;

                return isCostEnabled;
            }

            set
            {
                isCostEnabled = value;
                NotifyPropertyChanged("IsCostEnabled");
                // CostModuleTooltip has no setter and no state, so it is refreshed from here
                // whenever the enable flag changes.
                NotifyPropertyChanged("CostModuleTooltip");
            }
        }

        /// <summary>
        /// Maps the cost module's initialise status to a tooltip; each branch queries the status
        /// again, and any status other than the three failure values gives null, which leaves the
        /// control without a tooltip.
        /// </summary>
        public string CostModuleTooltip
        {
            get
            {
                if (GUIApp.GetGuiAppInstance().GetCostModuleInitialiseStatus() == CostModuleInitialiseStatus.COST_MODULE_LICENSE_NOT_AVAILABLE)
                    return Properties.Resources.TooltipCostLicenseNotAvailable;
                else if (GUIApp.GetGuiAppInstance().GetCostModuleInitialiseStatus() == CostModuleInitialiseStatus.COST_DB_CONNECTION_FAILED)
                    return Properties.Resources.TooltipCostDatabaseNotConnected;
                else if (GUIApp.GetGuiAppInstance().GetCostModuleInitialiseStatus() == CostModuleInitialiseStatus.COST_DB_NOT_CONFIGURED)
                    return Properties.Resources.TooltipCostDatabaseNotConfigured;
                else
                    return null;
            }
        }

        private bool isNoOfCavitiesVisible;

        public bool IsNoOfCavitiesVisible
        {
            get
            {
                return isNoOfCavitiesVisible;
            }

            set
            {
                isNoOfCavitiesVisible = value;
                NotifyPropertyChanged("IsNoOfCavitiesVisible");
            }
        }
        /// <summary>
        /// Visible only for PrismaticMill on a document that is neither a drawing nor an assembly,
        /// and never under the one CAD type excluded at the end; a missing document hides it.
        /// </summary>
        public bool IsAnalysisTypeVisible
        {
            get
            {
                DocumentDataManager docmgr = GUIApp.GetGuiAppInstance().GetDocument(DocID);

                if (docmgr == null)
                    return false;

                if (docmgr.DocType == RefDefinitions.DfmDocType_e.DRW ||
                    docmgr.DocType == RefDefinitions.DfmDocType_e.ASY)
                    return false;

                return (selectedProcess != null) &&
                       (selectedProcess.ProcessName == Resources.PrismaticMill) &&
                       GUIApp.GetGuiAppInstance().CurrentCadType != RefDefinitions.CADTypes.DASSAULTSYSTEMES_CATIA_V5;
            }
        }

        /// <summary>
        /// True when AdditiveManufacturing is selected; the document lookup only guards against a
        /// missing document, and the document type plays no part.
        /// </summary>
        public bool IsSubProcess
        {
            get
            {
                DocumentDataManager docmgr = GUIApp.GetGuiAppInstance().GetDocument(DocID);

                if (docmgr == null)
                    return false;
                return (selectedProcess != null) && (selectedProcess.ProcessName == Resources.AdditiveManufacturing);
            }
        }

        /// <summary>
        /// Visible only for the Assembly process on a document that is neither a drawing nor a
        /// part, and never under the one CAD type excluded in the first test; a missing document
        /// hides it.
        /// </summary>
        public bool IsAsmAnalysisTypeVisible
        {
            get
            {
                DocumentDataManager docmgr = GUIApp.GetGuiAppInstance().GetDocument(DocID);

                if (docmgr == null)
                    return false;

                if (docmgr.DocType == RefDefinitions.DfmDocType_e.DRW ||
                    docmgr.DocType == RefDefinitions.DfmDocType_e.PRT ||
                    GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.UG)
                    return false;

                return (selectedProcess != null) &&
                       (selectedProcess.ProcessName == Resources.Assembly);
            }
        }

        /// <summary>
        /// Visible for assembly, cabling and tubing processes when the DFX server workflow is enabled
        /// </summary>
        public bool IsDFXServerAnalysisTypeVisible
        {
            get
            {
                // Hidden when the document or data model is missing, for drawings and parts, and
                // for any CAD type outside the four listed; in the remaining cases it also needs
                // one of the three assembly-family processes and the data model's server workflow
                // switch.
                DocumentDataManager docmgr = GUIApp.GetGuiAppInstance().GetDocument(DocID);
                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;

                if (docmgr == null || dataModel == null)
                    return false;
                if (docmgr.DocType == RefDefinitions.DfmDocType_e.DRW ||
                    docmgr.DocType == RefDefinitions.DfmDocType_e.PRT ||
                    (GUIApp.GetGuiAppInstance().CurrentCadType != RefDefinitions.CADTypes.PTC &&
                    GUIApp.GetGuiAppInstance().CurrentCadType != RefDefinitions.CADTypes.UG &&
                    GUIApp.GetGuiAppInstance().CurrentCadType != RefDefinitions.CADTypes.NONAPI &&
                     GUIApp.GetGuiAppInstance().CurrentCadType != RefDefinitions.CADTypes.DASSAULTSYSTEMES_CATIA_V5))
                    return false;
                // In NX, PLM parts need CAD version 1926 or later
                if (GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.UG &&
                    docmgr.IsPLMPart && (GUIApp.GetGuiAppInstance().GetCADMainVersion() < 1926))
                    return false;

                return ((selectedProcess != null) &&
                       (selectedProcess.ProcessName == Resources.Assembly
                       || selectedProcess.ProcessName == Resources.Cabling
                       || selectedProcess.ProcessName == Resources.Tubing)
                       && dataModel.IsDFXServerWorkFlowEnabled());
            }
        }

        /// <summary>
        /// False means the server side of the slider is chosen; ProcessChanged resets it from the
        /// data model's IsServerSelected on each process change, and ProcessInput reads it to
        /// choose a LOCAL or DFXSERVER run.
        /// </summary>
        private bool isDFXLocalAnalysisSelected = true;// Default Value = Local

        public bool IsDFXLocalAnalysisSelected
        {
            get { return isDFXLocalAnalysisSelected; }
            set
            {
                // The four label brushes are computed from this flag, so each is re-raised; the
                // setter does not write the choice to the data model.
                isDFXLocalAnalysisSelected = value;
                NotifyPropertyChanged("DFXServerLabelBackground");
                NotifyPropertyChanged("DFXLocalLabelBackground");
                NotifyPropertyChanged("DFXServerLabelBorderBackground");
                NotifyPropertyChanged("DFXLocalLabelBorderBackground");
                NotifyPropertyChanged("IsDFXLocalAnalysisSelected");

            }
        }

        /// <summary>
        /// Each read builds a new brush: the server label gets the fixed RGB colour only when the
        /// server side is chosen and grey otherwise; DFXLocalLabelBackground below is its mirror
        /// image.
        /// </summary>
        public Brush DFXServerLabelBackground
        {
            get
            {
                if (isDFXLocalAnalysisSelected)
                {
                    return new SolidColorBrush(Colors.Gray);
                }
                else
                {
                    return new SolidColorBrush(Color.FromRgb(0, 102, 179));
                }
            }
        }

        public Brush DFXLocalLabelBackground
        {
            get
            {
                if (isDFXLocalAnalysisSelected)
                {
                    return new SolidColorBrush(Color.FromRgb(0, 102, 179));
                }
                else
                {
                    return new SolidColorBrush(Colors.Gray);
                }
            }
        }

        /// <summary>
        /// Border brushes follow the same flag: the selected side gets the light grey border and
        /// the other side a transparent one.
        /// </summary>
        public Brush DFXServerLabelBorderBackground
        {
            get
            {
                if (isDFXLocalAnalysisSelected)
                {
                    return new SolidColorBrush(Colors.Transparent);
                }
                else
                {
                    return new SolidColorBrush(Colors.LightGray);
                }
            }
        }

        public Brush DFXLocalLabelBorderBackground
        {
            get
            {
                if (isDFXLocalAnalysisSelected)
                {
                    return new SolidColorBrush(Colors.LightGray);
                }
                else
                {
                    return new SolidColorBrush(Colors.Transparent);
                }
            }
        }

        /// <summary>
        /// The slider can be used only while input changes are allowed and canStartAnalysis holds;
        /// ProcessInput clears canStartAnalysis, so the slider locks during a run.
        /// </summary>
        public bool IsDFXServerSliderEnable
        {
            get
            {
                return IsInputChangesAllowedFlag && canStartAnalysis;
            }
        }

        /// <summary>
        /// Computed on read from IsDFXServerSliderEnable, so both names must be raised together, as
        /// EnableDisableInputControls and the failure paths do.
        /// </summary>
        public double DFXServerSliderOpacity
        {
            get
            {
                if (IsDFXServerSliderEnable)
                    return 1.0;
                else
                    return 0.3;
            }
        }

        private bool isToolingCostVisible;
        /// <summary>
        /// A public field rather than a property, so bindings are not told when it changes;
        /// OnUpdate raises IsToolingCostEnabled by hand after updating it. False means tooling cost
        /// is computed automatically.
        /// </summary>
        public bool IsManualToolingCostCalculations = true;
        public bool IsToolingCostVisible
        {
            get
            {
                return isToolingCostVisible;
            }

            set
            {
                isToolingCostVisible = value;
                NotifyPropertyChanged("IsToolingCostVisible");
            }
        }
        /// <summary>
        /// Tooling cost is editable only when entered manually and the quantity boxes are editable,
        /// so it locks together with them during a run.
        /// </summary>
        public bool IsToolingCostEnabled
        {
            get
            {
                return IsManualToolingCostCalculations && CanEditQuantity;
            }
        }

        private bool isCuttingProcessVisible;
        public bool IsCuttingProcessVisible
        {
            get
            {
                return isCuttingProcessVisible;
            }

            set
            {
                isCuttingProcessVisible = value;
                NotifyPropertyChanged("IsCuttingProcessVisible");
            }
        }

        /// <summary>
        /// Holds the result last computed by IsValidQuantityInput; it starts false, which makes
        /// CanEditQuantity true until a valid pair of quantities has been checked.
        /// </summary>
        private bool bValidQuantitySpeified = false;
        public bool IsQuantityValueValid
        {
            get
            {
                return bValidQuantitySpeified;
            }
            set
            {
                bValidQuantitySpeified = value;
                // Every change re-evaluates the enable flags, since CanEditQuantity,
                // IsToolingCostEnabled and CanStartAnalysis all depend on this value.
                EnableDisableInputControls();
            }
        }

        /// <summary>
        /// Set by ProcessInput and HINT_ANALYSIS_START, cleared by completion, failure,
        /// HINT_ANALYSIS_START_REQ and the settings hints; while set, IsAnalysisComplete leaves
        /// canStartAnalysis alone instead of recomputing it from input validity.
        /// </summary>
        private bool isAnalysisInProgress;
        /// <summary>
        /// Start gate read by IsAnalysisComplete and the server slider: ProcessInput clears it,
        /// widget, cancel and failure hints set it, and IsAnalysisComplete rewrites it on each read
        /// outside a run.
        /// </summary>
        private bool canStartAnalysis;
        /// <summary>
        /// Set once a profile run is accepted in OnUpdate and cleared by
        /// HINT_AXIAL_MISALIGNMENT_RULE_READ_RESULTS when input is not allowed; without edit
        /// permission it decides IsUserInputAllowed and restricts rule, assembly type and process
        /// index changes.
        /// </summary>
        private bool isProfileSelected = false;

        /// <summary>
        /// Flag to indicate the cost license is successfully checked-out
        /// </summary>
        private bool isCostLicenseChecked = false;

        private List<string> ListGrade;
        /// <summary>
        /// Analysis type choices; the AnalysisTypeCollection getter adds or removes the local
        /// option in place depending on whether the part is multibody.
        /// </summary>
        private List<string> ListAnalysisType;
        /// <summary>
        /// Sub-process options built in the constructor; the recent choice is matched against their
        /// ProcessName.
        /// </summary>
        private List<InputSubProcess> ListSubProcess;
        private string selectedAnalysisType;
        private string selectedSubProcess;
        private List<string> ListAsmAnalysisType;
        private string selectedAsmAnalysisType;

        /// <summary>
        /// Combines the document permission check with IsInputChangesAllowed; the single &amp;
        /// evaluates both sides, so both lookups run on every read.
        /// </summary>
        public bool CanEnableCtrl
        {
            get
            {
                bool isEnableCtrl = true;
                if (!DataHelper.IsUserInputAllowed(DocID))
                    isEnableCtrl = false;

                return IsInputChangesAllowed() & isEnableCtrl;

            }
        }

        #region PUBLIC_PROPERTIES

        /// <summary>
        /// The assembly analysis type locks only during a profile run without edit permission and
        /// only when the preselected option is absent, leaving a single choice; otherwise it
        /// follows IsInputChangesAllowed.
        /// </summary>
        public bool CanEnableAsmAnalysisType
        {
            get
            {
                bool isEnableAsmAnalysisType = true;
                if (!DataHelper.IsUserInputAllowed(DocID) && isProfileSelected)
                {
                    if (!AsmAnalysisTypeCollection.Contains(Properties.Resources.WINPUT_AsmAnalysisTypePreSelected))
                        isEnableAsmAnalysisType = false;
                }

                return IsInputChangesAllowed() & isEnableAsmAnalysisType;

            }
        }

        /// <summary>
        /// Bindable copy of IsInputChangesAllowed with no backing state, so
        /// EnableDisableInputControls raises it to make the view read it again.
        /// </summary>
        public bool IsInputChangesAllowedFlag
        {
            get
            {
                return IsInputChangesAllowed();

            }
        }

        /// <summary>
        /// With no rule chosen the selector stays open whatever else holds. A count of 2 means one
        /// rule file plus the browse entry that PopulateRuleConfigurations always appends, so a
        /// permission-less profile run with a single rule locks the selection.
        /// </summary>
        public bool CanSelectRuleConfig
        {
            get
            {
                if (selectedRuleConfig == null)
                    return true;
                bool isEnableRuleConfig = true;
                if (!DataHelper.IsUserInputAllowed(DocID) && isProfileSelected)
                {
                    if (ListRuleConfig.Count == 2)
                        isEnableRuleConfig = false;
                }

                return IsInputChangesAllowed() & isEnableRuleConfig;

            }
        }

        /// <summary>
        /// Invalid quantities keep the boxes editable even during a run or without schema access,
        /// so the user can always correct them; valid ones follow IsInputChangesAllowed.
        /// </summary>
        public bool CanEditQuantity
        {

            get
            {
                if (!IsQuantityValueValid)
                    return true;

                return IsInputChangesAllowed();
            }

        }
        /// <summary>
        /// Every read goes through IsAnalysisComplete, which also rewrites canStartAnalysis and
        /// ToolTipOkBtn as side effects.
        /// </summary>
        public bool CanStartAnalysis
        {

            get
            {
                return IsAnalysisComplete();
            }


        }

        /// <summary>
        /// InjectionMolding with the data model's part material equal to
        /// IMMultiBodyMaterialFromPartOption disables the list; otherwise it needs a process that
        /// requires material, input changes allowed and a checked-out cost license.
        /// </summary>
        public bool IsMaterialEnabled
        {
            get
            {
                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                if (SelectedProcess != null &&
                    SelectedProcess.ProcessName.Equals(Resources.InjectionMolding) &&
                    dataModel != null && dataModel.PartMaterial.Equals(Resources.IMMultiBodyMaterialFromPartOption))
                {
                    return false;
                }
                
                return DoesSelectedProcessRequireMaterialInput() && IsInputChangesAllowed() && isCostLicenseChecked;
            }

        }

        /// <summary>
        /// Disabled in two multibody cases: AdditiveManufacturing or PrismaticMill with
        /// AdditiveMultiBodyMaterialFromPartOption as the selected material, and InjectionMolding
        /// whose part material is IMMultiBodyMaterialFromPartOption; every other case uses the same
        /// three conditions as IsMaterialEnabled.
        /// </summary>
        public bool IsMaterialGradeEnabled
        {
            get
            {
                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;

                if (SelectedProcess != null
                    && SelectedMaterial != null
                    && (SelectedProcess.ProcessName.Equals(Resources.AdditiveManufacturing) ||
                    SelectedProcess.ProcessName.Equals(Resources.PrismaticMill))
                    && SelectedMaterial.Equals(Resources.AdditiveMultiBodyMaterialFromPartOption))
                {
                    return false;
                }
                else if (SelectedProcess != null && SelectedProcess.ProcessName.Equals(Resources.InjectionMolding) &&
                    dataModel != null && dataModel.PartMaterial.Equals(Resources.IMMultiBodyMaterialFromPartOption))
                {
                    return false;
                }

                return DoesSelectedProcessRequireMaterialInput() && IsInputChangesAllowed() && isCostLicenseChecked;
            }
        }

        /// <summary>
        /// Cancel is blocked while either report of the document is being generated; with no
        /// document there is nothing to block, so it returns true.
        /// </summary>
        public bool CanCancel
        {
            get
            {
                DocumentDataManager docInfo = GUIApp.GetGuiAppInstance().GetDocument(DocID);
                if (docInfo != null)
                    return !docInfo.IsCostReportGenerationInProgress && !docInfo.IsDfmReportGenerationInProgress;
                else
                    return true;
            }
        }

        public List<string> GradeCollection
        {
            get { return ListGrade; }
            set
            {
                ListGrade = value;
                NotifyPropertyChanged("GradeCollection");
            }
        }

        public List<string> AnalysisTypeCollection
        {
            get
            {
                // The getter adjusts the list in place for PrismaticMill depending on whether the
                // part is multibody; for other processes or a missing document the list is
                // returned untouched.
                DocumentDataManager docInfo = GUIApp.GetGuiAppInstance().GetDocument(DocID);

                if (SelectedProcess != null &&
                    SelectedProcess.ProcessName.Equals(Resources.PrismaticMill) &&
                    docInfo != null)
                {
                    if (docInfo.IsMultibodyPartFile)
                    {
                        // The Count() > 1 guard keeps at least one option: removing local from
                        // [Complete, Local] leaves [Complete], resets the selection to it and
                        // posts a warning on the status bar.
                        if (ListAnalysisType != null && (ListAnalysisType.Count() > 1))
                        {
                            if (ListAnalysisType.Contains(Resources.WINPUT_AnalysisTypeLocal))
                            {
                                ListAnalysisType.Remove(Resources.WINPUT_AnalysisTypeLocal);
                                selectedAnalysisType = ListAnalysisType[0];
                                GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Resources.LocalAnalyzeRegionDisableMsg, StatusBarMessageID.Warning);
                            }
                        }
                    }
                    else
                    {
                        // For a single-body part the local option is appended back, so [Complete]
                        // becomes [Complete, Local] and the selection returns to the first entry.
                        if (ListAnalysisType != null && (ListAnalysisType.Count() > 0))
                        {
                            if (!ListAnalysisType.Contains(Resources.WINPUT_AnalysisTypeLocal))
                            {
                                ListAnalysisType.Add(Resources.WINPUT_AnalysisTypeLocal);
                                // Writes the field, not the property, so SelectedAnalysisType's
                                // notifications and input handling do not run from inside this
                                // getter.
                                selectedAnalysisType = ListAnalysisType[0];
                            }
                        }
                    }
                }

                return ListAnalysisType;
            }

            set
            {
                ListAnalysisType = value;
                NotifyPropertyChanged("AnalysisTypeCollection");
            }
        }

        public List<InputSubProcess> SubProcessCollection
        {
            get { return ListSubProcess; }
            set
            {
                ListSubProcess = value;
                NotifyPropertyChanged("SubProcessCollection");
            }
        }


        /// <summary>
        /// HandleInputModification is called without the hint flag, so an analysis type change
        /// updates the widget background but does not raise HINT_INPUT_MODIFIED.
        /// </summary>
        public string SelectedAnalysisType
        {
            get
            {
                return selectedAnalysisType;
            }
            set
            {
                selectedAnalysisType = value;
                EnableDisableInputControls();
                NotifyPropertyChanged("SelectedAnalysisType");
                HandleInputModification();
            }
        }

        /// <summary>
        /// Besides raising HINT_INPUT_MODIFIED, this setter copies the value into the data model
        /// when a process is selected and sends HINT_SUBPROCESS_INPUT_READ with a fresh snapshot;
        /// the constructor also runs it once.
        /// </summary>
        public string SelectedSubProcess
        {
            get
            {
                return selectedSubProcess;
            }
            set
            {
                selectedSubProcess = value;
                EnableDisableInputControls();
                NotifyPropertyChanged("SelectedSubProcess");
                HandleInputModification(true);

                // Update AMProperties in GuiDataModel
                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                if (dataModel != null)
                {
                    if (SelectedProcess != null)
                        dataModel.SelectedSubProcess = selectedSubProcess;
                }

                WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID) as WidgetManager;
                if (widgetMgr != null)
                    widgetMgr.OnUpdate(new Hint(RefDefinitions.HintType.HINT_SUBPROCESS_INPUT_READ), new object[] { GetInputParameters() });
            }
        }

        public List<string> AsmAnalysisTypeCollection
        {
            get { return ListAsmAnalysisType; }
            set
            {
                ListAsmAnalysisType = value;
                NotifyPropertyChanged("AsmAnalysisTypeCollection");
            }
        }

        /// <summary>
        /// IsDFXServerAnalysisTypeVisible is re-raised here on top of EnableDisableInputControls,
        /// and the change is reported with HINT_INPUT_MODIFIED.
        /// </summary>
        public string SelectedAsmAnalysisType
        {
            get
            {
                return selectedAsmAnalysisType;
            }
            set
            {
                selectedAsmAnalysisType = value;
                EnableDisableInputControls();
                NotifyPropertyChanged("SelectedAsmAnalysisType");
                NotifyPropertyChanged("IsDFXServerAnalysisTypeVisible");
                HandleInputModification(true);
            }
        }

        private string selectedMaterialGrade;
        public string SelectedMaterialGrade
        {
            get
            {
                return selectedMaterialGrade;
            }
            set
            {
                // A non-empty grade clears the grade error and the status bar; null or empty
                // leaves both, which is how ValidateMatCollectionWRTPartMat keeps its error
                // visible after UpdateMaterialGrade resets the grade.
                selectedMaterialGrade = value;
                if (!String.IsNullOrEmpty(selectedMaterialGrade))
                    MatGradeAssignmentError = string.Empty;

                if (selectedMaterialGrade != null && selectedMaterialGrade != "")
                    GUIApp.GetGuiAppInstance().ClearStatusBarMessage(DocID);

                NotifyPropertyChanged("SelectedMaterialGrade");
                HandleInputModification(true);
                EnableDisableInputControls();
            }
        }

        /// <summary>
        /// An empty grade list disables the selector even when the process needs material input.
        /// </summary>
        public bool CanSelectMaterialGrade
        {
            get
            {
                return DoesSelectedProcessRequireMaterialInput() && GradeCollection.Count > 0 && IsInputChangesAllowed();
            }
        }

        private string strMatGradeAssignmentError;
        public string MatGradeAssignmentError
        {
            get { return strMatGradeAssignmentError; }
            // Also raises IsMatGradeAssignmentError, since that flag is derived from this text.
            private set
            {
                strMatGradeAssignmentError = value;
                NotifyPropertyChanged("IsMatGradeAssignmentError");
                NotifyPropertyChanged("MatGradeAssignmentError");
            }
        }

        /// <summary>
        /// Shown only while there is error text, no grade is selected and the process needs
        /// material; choosing any grade hides the error without clearing its text.
        /// </summary>
        public bool IsMatGradeAssignmentError
        {
            get
            {
                var inputReqForProcess = DoesSelectedProcessRequireMaterialInput();

                return (!String.IsNullOrEmpty(MatGradeAssignmentError) && String.IsNullOrEmpty(SelectedMaterialGrade)) &&
                    inputReqForProcess;
            }
        }

        public List<String> StockTypeCollection
        {
            get { return ListStockType; }

            set
            {
                ListStockType = value;
                NotifyPropertyChanged("StockTypeCollection");
            }
        }

        /// <summary>
        /// Null writes are ignored, so a selector that briefly clears its selection cannot wipe the
        /// stock type. Choosing CUSTOM reloads the last saved custom amount through
        /// SetStockTypeInput before the enable flags are refreshed.
        /// </summary>
        public String SelectedStockType
        {
            get { return selectedStockType; }

            set
            {
                if (value != null)
                {
                    selectedStockType = value;
                    SetStockTypeInput();
                    EnableDisableInputControls();
                    NotifyPropertyChanged("SelectedStockType");
                    NotifyPropertyChanged("StockInputForeground");
                    HandleInputModification();
                }
            }
        }

        /// <summary>
        /// StockInputForeground is re-raised because its colour is computed from this text by
        /// IsValidStockInput.
        /// </summary>
        public String CustomStock
        {
            get { return strCustomStockVal; }

            set
            {
                strCustomStockVal = value;
                EnableDisableInputControls();
                NotifyPropertyChanged("CustomStock");
                NotifyPropertyChanged("StockInputForeground");
                HandleInputModification();
            }
        }

        /// <summary>
        /// This method determines the foreground of CustomStock text box based on the validity of Stock
        /// </summary>
        ///
        public Brush StockInputForeground
        {
            get
            {
                return (IsValidStockInput()) ? Brushes.Black : Brushes.Red;
            }
        }

        public bool IsCustomStockTypeSelected
        {
            get
            {
                return isCustomStockTypeSelected;
            }

            set
            {
                isCustomStockTypeSelected = value;
                NotifyPropertyChanged("IsCustomStockTypeSelected");
            }
        }

        /// <summary>
        /// Set when a profile or browsed input names several comma-separated processes; the
        /// SelectedProcessIndex setter clears it on every write, so it must be set after the index.
        /// </summary>
        private bool bIsMultiProcessProfileExecuted = false;
        public bool IsMultiProcessProfileExecuted
        {
            get { return bIsMultiProcessProfileExecuted; }
            private set
            {
                bIsMultiProcessProfileExecuted = value;
                NotifyPropertyChanged("IsMultiProcessProfileExecuted");
            }
        }

        /// <summary>
        /// Passed as Process by GetInputParameters when no single process is selected and
        /// multi-process mode is on.
        /// </summary>
        private string strSelectedMultiProcesses = string.Empty;
        public string SelectedMultiProcesses
        {
            get { return strSelectedMultiProcesses; }
            private set
            {
                strSelectedMultiProcesses = value;
                NotifyPropertyChanged("SelectedMultiProcesses");
            }
        }
        /// <summary>
        /// Set by EvaluateMultiProcessData when the rule covers several assembly-family processes;
        /// GetInputParameters uses SelectedCombinedProcesses only after the single and
        /// multi-process cases.
        /// </summary>
        private bool bIsCombinedProcessExecution = false;
        public bool IsCombinedProcessExecution
        {
            get { return bIsCombinedProcessExecution; }
            private set
            {
                bIsCombinedProcessExecution = value;
                NotifyPropertyChanged("IsCombinedProcessExecution");
            }
        }
        private string strSelectedCombinedProcesses = string.Empty;
        public string SelectedCombinedProcesses
        {
            get { return strSelectedCombinedProcesses; }
            private set
            {
                strSelectedCombinedProcesses = value;
                NotifyPropertyChanged("SelectedCombinedProcesses");
            }
        }

        /// <summary>
        /// Stock inputs apply only to PrismaticMill and Turn; IsValidStockInput skips its range
        /// check for every other process.
        /// </summary>
        public bool IsStockInputRequired
        {
            get
            {
                return selectedProcess != null &&
                    (selectedProcess.ProcessName == Resources.PrismaticMill ||
                    selectedProcess.ProcessName == Resources.Turn);
            }
        }

        /// <summary>
        /// Replacing the collection refreshes the enable flags; inserts into the existing
        /// ObservableCollection, as ValidateMatCollectionWRTPartMat does, reach the view through
        /// the collection's own change events.
        /// </summary>
        public ObservableCollection<string> MaterialCollection
        {
            get { return ListMaterial; }
            set
            {
                ListMaterial = value;
                NotifyPropertyChanged("MaterialCollection");
                EnableDisableInputControls();
            }
        }

        public string SelectedMaterial
        {
            get { return selectedMaterial; }
            set
            {
                // Each material change clears and re-requests the grade list through
                // UpdateMaterialGrade, which sets the grade to null; callers that restore both
                // values must assign the grade after the material.
                selectedMaterial = value;
                if (!String.IsNullOrEmpty(selectedMaterial))
                    MaterialAssignmentError = string.Empty;
                NotifyPropertyChanged("SelectedMaterial");
                NotifyPropertyChanged("CanStartAnalysis");
                NotifyPropertyChanged("IsMaterialGradeEnabled"); // Grade follows material.
                UpdateMaterialGrade(selectedMaterial);
                HandleInputModification(true);
            }
        }

        private string strMaterialAssignmentError;
        public string MaterialAssignmentError
        {
            get { return strMaterialAssignmentError; }
            private set
            {
                strMaterialAssignmentError = value;
                NotifyPropertyChanged("IsMaterialAssignmentError");
                NotifyPropertyChanged("MaterialAssignmentError");
            }
        }

        /// <summary>
        /// Same rule as IsMatGradeAssignmentError, applied to the material: visible only while the
        /// text is set, no material is selected and the process needs material.
        /// </summary>
        public bool IsMaterialAssignmentError
        {
            get
            {
                var inputReqForProcess = DoesSelectedProcessRequireMaterialInput();
                return (!String.IsNullOrEmpty(MaterialAssignmentError) && String.IsNullOrEmpty(SelectedMaterial)) &&
                    inputReqForProcess;
            }
        }

        public bool IsMaterialVisible
        {
            get { return GetMaterialVisibility(); }
        }

        /// <summary>
        /// Assigning does not replace the list: PopulateRuleConfigurations merges the new entries
        /// with the current ones, sorts them, appends the browse entry and clears the selected
        /// rule. Example: current [b.dfm, Browse] and assigned [a.dfm] give [a.dfm, b.dfm, Browse].
        /// </summary>
        public List<string> RuleConfigCollection
        {
            get { return ListRuleConfig; }
            set { PopulateRuleConfigurations(value); }
        }

        public List<int> ListNumberOfCavities
        {
            get { return listNumberOfCavities; }
            set
            {
                listNumberOfCavities = value;
                NotifyPropertyChanged("ListNumberOfCavities");
            }
        }

        public int SelectedNoOfcavity
        {
            get { return selectedNoOfcavity; }
            set
            {
                selectedNoOfcavity = value;
                NotifyPropertyChanged("SelectedNoOfcavity");
                EnableDisableInputControls();
                HandleInputModification();
            }
        }

        public List<string> ListTemplates
        {
            get { return listTemplates; }
            set
            {
                listTemplates = value;
                NotifyPropertyChanged("ListTemplates");
            }
        }

        public string SelectedTemplate
        {
            get { return selectedTemplate; }
            set
            {
                selectedTemplate = value;
                NotifyPropertyChanged("SelectedTemplate");
                EnableDisableInputControls();
                HandleInputModification();

            }
        }

        public List<string> ListCuttingProcess
        {
            get { return listCuttingProcess; }
            set
            {
                listCuttingProcess = value;
                NotifyPropertyChanged("ListCuttingProcess");
            }
        }

        /// <summary>
        /// No HandleInputModification call here, so a cutting process change reaches the widget
        /// manager only with the next snapshot.
        /// </summary>
        public string SelectedCuttingProcess
        {
            get { return selectedCuttingProcess; }
            set
            {
                selectedCuttingProcess = value;
                NotifyPropertyChanged("SelectedCuttingProcess");
                EnableDisableInputControls();
            }
        }

        public List<LifeCycle> ListLifeCycle
        {
            get { return listLifeCycle; }
            set
            {
                listLifeCycle = value;
                NotifyPropertyChanged("ListLifeCycle");
            }
        }

        public LifeCycle SelectedLifeCycle
        {
            get
            {
                return selectedLifeCycle;
            }

            set
            {
                selectedLifeCycle = value;
                NotifyPropertyChanged("SelectedLifeCycle");
                HandleInputModification();
            }
        }

        /// <summary>
        /// Writes are dropped while the browse dialog is open. Otherwise the change is reported
        /// with HINT_INPUT_MODIFIED; the index is not updated here, SelectedRuleConfigIndex keeps
        /// the two in step.
        /// </summary>
        public string SelectedRuleConfig
        {
            get
            {
                return selectedRuleConfig;
            }
            set
            {
                if (bRuleConfigBrowsingInProgress)
                    return;
                selectedRuleConfig = value;
                NotifyPropertyChanged("SelectedRuleConfig");
                EnableDisableInputControls();
                HandleInputModification(true);
            }
        }
        /// <summary>
        /// The list is sorted by ProcessName on assignment, so SelectedProcessIndex and every loop
        /// over ListProcess refer to the sorted order, not the order the caller supplied.
        /// </summary>
        public List<InputProcess> ProcessCollection
        {
            get { return ListProcess; }
            set
            {
                ListProcess = value;
                //Alphabetical ordering of elements
                ListProcess = ListProcess.OrderBy(o => o.ProcessName).ToList();

                NotifyPropertyChanged("ProcessCollection");
            }
        }

        /// <summary>
        /// Re-raises every process-dependent visibility flag, recomputes cavity, tooling and
        /// cutting visibility in ManageVisibilityOnProcessChange and reports the change with
        /// HINT_INPUT_MODIFIED; SelectedProcessIndex is the usual entry point that assigns it.
        /// </summary>
        public InputProcess SelectedProcess
        {
            get { return selectedProcess; }
            set
            {

                selectedProcess = value;
                NotifyPropertyChanged("SelectedProcess");
                NotifyPropertyChanged("IsAnalysisTypeVisible");
                NotifyPropertyChanged("IsAsmAnalysisTypeVisible");
                NotifyPropertyChanged("IsDFXServerAnalysisTypeVisible");
                NotifyPropertyChanged("IsStockInputRequired");
                NotifyPropertyChanged("IsSubProcess");
                ManageVisibilityOnProcessChange();
                HandleInputModification(true);

            }
        }

        /// <summary>
        /// Raw text from the box, parsed only by the validators and GetInputParameters;
        /// ChangeQuantityTextBoxProperties recolours both quantity boxes because batch and annual
        /// values are checked against each other.
        /// </summary>
        public string Quantity
        {
            get
            {
                return strBatchQuantity;
            }

            set
            {
                strBatchQuantity = value;
                NotifyPropertyChanged("Quantity");
                EnableDisableInputControls();
                ChangeQuantityTextBoxProperties();
                HandleInputModification();
            }
        }

        public string BatchQuantityToolTip { get { return batchQuantityToolTip; } set { batchQuantityToolTip = value; NotifyPropertyChanged("BatchQuantityToolTip"); } }
        public Brush BatchQuantityForeground { get { return batchQuantityForeground; } set { batchQuantityForeground = value; NotifyPropertyChanged("BatchQuantityForeground"); } }

        public string ToolingCost
        {
            get { return toolingCost; }
            set
            {
                toolingCost = value;
                NotifyPropertyChanged("ToolingCost");
                EnableDisableInputControls();
                HandleInputModification();
            }
        }

        /// <summary>
        /// Validated together with Quantity, so a change here can also turn the batch box red or
        /// back to black.
        /// </summary>
        public string AnnualQuantity
        {
            get
            {
                return annualQuantity;
            }

            set
            {
                annualQuantity = value;
                NotifyPropertyChanged("AnnualQuantity");
                EnableDisableInputControls();
                ChangeQuantityTextBoxProperties();
                HandleInputModification();
            }
        }

        public string AnnualQuantityToolTip { get { return annualQuantityToolTip; } set { annualQuantityToolTip = value; NotifyPropertyChanged("AnnualQuantityToolTip"); } }
        public Brush AnnualQuantityForeground { get { return annualQuantityForeground; } set { annualQuantityForeground = value; NotifyPropertyChanged("AnnualQuantityForeground"); } }

        public List<string> PlantCollection
        {
            get { return ListPlant; }
            set
            {
                ListPlant = value;
                NotifyPropertyChanged("PlantCollection");
            }
        }

        public string SelectedPlant
        {
            get { return selectedPlant; }
            set
            {
                selectedPlant = value;
                NotifyPropertyChanged("SelectedPlant");
                EnableDisableInputControls();
                HandleInputModification();
            }
        }

        public int SelectedProcessIndex
        {
            get { return selectedProcessIndex; }
            set
            {
                // Any index write first leaves multi-process mode; callers that want it, such as
                // the profile run, set IsMultiProcessProfileExecuted after this setter.
                IsMultiProcessProfileExecuted = false;
                SelectedMultiProcesses = string.Empty;
                // Without edit permission a profile run freezes the index: the value is stored
                // only when permission exists or no profile is selected, otherwise the process is
                // recomputed from the old index.
                if (!DataHelper.IsUserInputAllowed(DocID) && !isProfileSelected)
                    selectedProcessIndex = value;
                else if (DataHelper.IsUserInputAllowed(DocID))
                    selectedProcessIndex = value;
                // Out-of-range indices, -1 included, select no process. Example: with three
                // processes, 3 or -1 give null and 2 gives the last entry of the sorted list.
                SelectedProcess = (SelectedProcessIndex < 0 || SelectedProcessIndex >= ListProcess.Count()) ? null : ListProcess[selectedProcessIndex];

                // Combined-process mode is left only when a single process resolved, so
                // EvaluateMultiProcessData can write -1 after turning it on.
                if (SelectedProcess != null)
                {
                    IsCombinedProcessExecution = false;
                    SelectedCombinedProcesses = string.Empty;
                }

                NotifyPropertyChanged("SelectedProcessIndex");

                // The material flags depend on the new process but are not among the names
                // SelectedProcess raises.
                NotifyPropertyChanged("IsMaterialVisible");
                NotifyPropertyChanged("IsMaterialEnabled");
                NotifyPropertyChanged("IsMaterialGradeEnabled");
            }
        }

        public int SelectedRuleConfigIndex
        {
            get { return selectedRuleConfigIndex; }
            set
            {
                //Don't change the value if we are in the middle of 'Browse' file operation
                if (bRuleConfigBrowsingInProgress)
                    return;

                
                // Picking the browse entry opens the file dialog instead of storing the index; the
                // dialog writes the index itself when it closes. A value of -1 skips this test, so
                // clearing the selection never opens the dialog.
                if (value >= 0 && string.Compare(RuleConfigCollection[value], Resources.TextBrowseOption, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    ListRuleFilesFromUserSelectedFolder();
                }
                else
                {
                    selectedRuleConfigIndex = value;
                    // The last entry is the browse option, so it is never copied into
                    // SelectedRuleConfig.
                    if (value != -1 && value != RuleConfigCollection.Count - 1)
                        SelectedRuleConfig = RuleConfigCollection[selectedRuleConfigIndex];

                    GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                    //Set Active Rule Selection and time.
                    if (dataModel != null && !String.IsNullOrEmpty(SelectedRuleConfig))
                    {
                        // The data model flag brackets the change detection below and is cleared
                        // again right after it.
                        dataModel.IfServerSelectionIsRequired = true;
                        // For a file that does not exist this returns the same value as
                        // DateTime.FromFileTime(0) built next, so the comparison below sends no
                        // clear-view hint for a missing file.
                        DateTime fileModTime = System.IO.File.GetLastWriteTime(SelectedRuleConfig);

                        System.DateTime creationTimeZone = System.DateTime.FromFileTime(0);
                        if (creationTimeZone != fileModTime && (dataModel.SelectedRuleConfig != SelectedRuleConfig || (dataModel.SelectedRuleConfig == SelectedRuleConfig && dataModel.SelectedRuleConfigTimestamp < fileModTime)))
                        {
                            //RuleConfigName is changed or 
                            //Same rule config name but new version is used or 
                            //comparing to older analysis rule got changed.
                            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                            if (widgetMgr != null)
                                widgetMgr.OnUpdate(new Hint(RefDefinitions.HintType.HINT_CLEAR_VIEW_ON_RULE_CHANGED), new object[] { selectedRuleConfig });
                        }

                        dataModel.IfServerSelectionIsRequired = false;
                        dataModel.SelectedRuleConfig = SelectedRuleConfig;
                        // Stores the later of write and creation time; the next selection of the
                        // same rule compares its write time against this value to decide whether
                        // the view must be cleared.
                        DateTime fileCreatedTime = System.IO.File.GetCreationTime(SelectedRuleConfig);
                        if (fileModTime > fileCreatedTime)
                            dataModel.SelectedRuleConfigTimestamp = fileModTime;
                        else
                            dataModel.SelectedRuleConfigTimestamp = fileCreatedTime;
                    }
                }
                // Raised in both branches, so the selector re-reads the index even when the browse
                // entry was picked and the stored index stayed the same.
                NotifyPropertyChanged("SelectedRuleConfigIndex");
            }
        }

        /// <summary>
        /// File names for display, index-aligned with RuleConfigCollection by
        /// PopulateRuleConfigurations and RemoveNonExistingRuleFileFromList; the setter raises no
        /// notification.
        /// </summary>
        public ObservableCollection<string> RuleConfigCollectionNames
        {
            get { return ListRuleConfigNames; }
            set { ListRuleConfigNames = value; }
        }

        #endregion

        #region PRIVATE_VARIABLES

        private List<int> listNumberOfCavities;

        /// <summary>
        /// False until the first initial-data or cost-input hint has been applied, and false again
        /// while either is applied; HandleInputModification does nothing while it is false.
        /// </summary>
        private bool isWidgetInitialized = false;

        /// <summary>
        /// Plain auto-property: every writer raises its change by hand.
        /// </summary>
        public bool IsInputWidgetExpanded { get; set; }

        /// <summary>
        /// For the two CAD types tested first, a profile selection grants input even without
        /// document permission; other CAD types follow the permission check alone.
        /// </summary>
        public bool IsUserInputAllowed
        {
            get
            {
                if (GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.PTC ||
                    GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.UG)
                {
                    //Special scenario:
                    //Profile is a data entry for input widget where we let user control to edit the existing inputs.
                    if (!DataHelper.IsUserInputAllowed(DocID))
                        return isProfileSelected;

                    return true;
                }
                return DataHelper.IsUserInputAllowed(DocID);
            }
        }

        #endregion PRIVATE_VARIABLES

        public InputWidgetVM()
        {

            // Empty until a rule-change hint arrives, so DoesSelectedProcessRequireMaterialInput
            // finds no entries at first.
            mapProcessAndMatInputReq = new Dictionary<string, bool>();

            IsInputWidgetExpanded = true;
            bRuleConfigBrowsingInProgress = false;
            userSelectedFolderPath = String.Empty;
            ListProcess = new List<InputProcess>();

            ListRuleConfigNames = new ObservableCollection<string>();
            ListRuleConfig = new List<string>();
            ListMaterial = new ObservableCollection<string>();
            ListPlant = new List<string>();
            ListGrade = new List<string>();
            // bNotify false skips the notification and EnableDisableInputControls; the list
            // becomes only the browse entry.
            PopulateRuleConfigurations(new List<string>(), false);

            // The defaults batch 10 and annual 100 pass the batch-not-above-annual check used by
            // IsValidQuantityInput and ChangeQuantityTextBoxProperties.
            strBatchQuantity = "10";
            annualQuantity = "100";

            batchQuantityToolTip = strBatchQuantity;
            annualQuantityToolTip = annualQuantity;
            batchQuantityForeground = Brushes.Black;
            annualQuantityForeground = Brushes.Black;


            selectedRuleConfigIndex = -1;
            selectedProcessIndex = -1;
            isAnalysisInProgress = canStartAnalysis = false;

            //If cost feature is not supported in particular CAD, hardcode the IsCostEnabled members
            isCostEnabled = false;
            isCostLicenseChecked = false;

            // One call seeds five flags at once; ManageVisibilityOnProcessChange overwrites them
            // per process once a process is chosen.
            isCuttingProcessVisible = isToolingCostVisible = isNoOfCavitiesVisible = canCostModuleExecute = isIMProcessSelected = GUIApp.GetGuiAppInstance().CanCostModuleExecute();

            // Placeholder cavity choices, replaced when a process supporting tooling cost is
            // selected.
            listNumberOfCavities = new List<int> { 1, 2 };
            selectedNoOfcavity = listNumberOfCavities[0];

            // Complete is added first so it is the default; the local option may later be removed
            // or re-added by the AnalysisTypeCollection getter.
            ListAnalysisType = new List<string>();
            ListAnalysisType.Add(Properties.Resources.WINPUT_AnalysisTypeComplete);
            ListAnalysisType.Add(Properties.Resources.WINPUT_AnalysisTypeLocal);
            selectedAnalysisType = ListAnalysisType[0];

            ListSubProcess = new List<InputSubProcess>();

            ListSubProcess.Add(new InputSubProcess(Properties.Resources.WINPUT_Default, Properties.Resources.WINPUT_Default, true));
            ListSubProcess.Add(new InputSubProcess(Properties.Resources.WINPUT_FDMSubProcess, Properties.Resources.WINPUT_FDM, true));
            ListSubProcess.Add(new InputSubProcess(Properties.Resources.WINPUT_SLSSubProcess, Properties.Resources.WINPUT_SLS, true));
            ListSubProcess.Add(new InputSubProcess(Properties.Resources.WINPUT_SLASubProcess, Properties.Resources.WINPUT_SLA, true));

            // Assigned through the property, so the sub-process setter's side effects run here: it
            // builds a snapshot with GetInputParameters and sends HINT_SUBPROCESS_INPUT_READ if a
            // widget manager exists for DocID.
            SelectedSubProcess = ListSubProcess[0].ProcessName;

            // Entries are StockType descriptions in enum order; SetStockType maps a description
            // back to its value case-insensitively.
            ListStockType = new List<string>();
            ListStockType.Add(StockType.STANDARD.GetDescription());
            ListStockType.Add(StockType.FORGING.GetDescription());
            ListStockType.Add(StockType.DIE_CASTING.GetDescription());
            ListStockType.Add(StockType.SAND_CASTING.GetDescription());
            ListStockType.Add(StockType.CUSTOM.GetDescription());

            selectedStockType = ListStockType[0];
            strCustomStockVal = "0";

            // Life cycles of 1 to 10 years; GetLifeCycle finds them by YearsValue or YearsString,
            // and the first is the default.
            listLifeCycle = new List<LifeCycle>();
            LifeCycle lifeCycle1 = new LifeCycle(1, "1 Year");
            listLifeCycle.Add(lifeCycle1);
            LifeCycle lifeCycle2 = new LifeCycle(2, "2 Years");
            listLifeCycle.Add(lifeCycle2);
            LifeCycle lifeCycle3 = new LifeCycle(3, "3 Years");
            listLifeCycle.Add(lifeCycle3);
            LifeCycle lifeCycle4 = new LifeCycle(4, "4 Years");
            listLifeCycle.Add(lifeCycle4);
            LifeCycle lifeCycle5 = new LifeCycle(5, "5 Years");
            listLifeCycle.Add(lifeCycle5);
            LifeCycle lifeCycle6 = new LifeCycle(6, "6 Years");
            listLifeCycle.Add(lifeCycle6);
            LifeCycle lifeCycle7 = new LifeCycle(7, "7 Years");
            listLifeCycle.Add(lifeCycle7);
            LifeCycle lifeCycle8 = new LifeCycle(8, "8 Years");
            listLifeCycle.Add(lifeCycle8);
            LifeCycle lifeCycle9 = new LifeCycle(9, "9 Years");
            listLifeCycle.Add(lifeCycle9);
            LifeCycle lifeCycle10 = new LifeCycle(10, "10 Years");
            listLifeCycle.Add(lifeCycle10);
            selectedLifeCycle = listLifeCycle[0];

            // Goes through the ToolingCost setter, unlike the surrounding field assignments, so it
            // also refreshes the enable flags.
            ToolingCost = "0";
            bIsMultiProcessProfileExecuted = false;
            strSelectedMultiProcesses = string.Empty;
            bIsCombinedProcessExecution = false;
            strSelectedCombinedProcesses = string.Empty;
        }

        /// <summary>
        /// Both branches open the same help topic id; only the way help is opened differs for the
        /// one CAD type tested.
        /// </summary>
        public override void ShowHelp()
        {
            if (RefDefinitions.CADTypes.DASSAULTSYSTEMES_CATIA_V5 == GUIApp.GetGuiAppInstance().CurrentCadType)
            {
                //For CATIA workbench, will have to redirect help file into separate chm help file
                GuiFramework.ViewUtilities.OpenChmWithTopic("1040");
            }
            else
            {
                GuiFramework.ViewUtilities.ShowHelp("1040");
            }
        }

        public override void Cleanup()
        {
        }

        /// <summary>
        /// Dispatcher for widget-manager hints: each branch handles one hint type and reads its
        /// payload by position, usually an object[] at hintData[1] for data hints and a list at
        /// hintData[0] otherwise. The enable flags are raised first, so every hint, handled or not,
        /// refreshes the view's enabled state.
        /// </summary>
        public override void OnUpdate(IHint hint, params Object[] hintData)
        {
            //lets call CanRunAnalysis for every onUpdate hint to check for input validity.
            EnableDisableInputControls();

            // HINT_INITIAL_DATA is tested by its own if, outside the else-if chain below; its
            // object[] at hintData[1] holds materials, grades, rule files and processes in that
            // order.
            if (hint.GetHint() == RefDefinitions.HintType.HINT_INITIAL_DATA
                && hintData.GetLength(0) >= 2)
            {
                object[] inputDFMInputData = hintData[1] as object[];

                if (inputDFMInputData.GetLength(0) < 4)
                    return;


                // Clearing isWidgetInitialized around the population keeps each setter's
                // HandleInputModification from reporting the programmatic changes as user edits.
                isWidgetInitialized = false;
                PopulateDFMInputFields(inputDFMInputData[0] as List<string>, inputDFMInputData[1] as List<string>, inputDFMInputData[2] as List<string>, inputDFMInputData[3] as List<string>);
                isWidgetInitialized = true;
            }

            // HINT_COST_INPUT_READ starts the else-if chain that handles all remaining hints; the
            // license flag is set before the payload check, so even a short payload enables
            // material controls and validity.
            if (hint.GetHint() == RefDefinitions.HintType.HINT_COST_INPUT_READ && hintData.GetLength(0) >= 2)
            {
                isCostLicenseChecked = true;
                object[] inputCostInputData = hintData[1] as object[];

                if (inputCostInputData.GetLength(0) < 6)
                    return;

                isWidgetInitialized = false;
                // Refreshed before the fields are filled, because PopulateCostInputFields and
                // GetRecentCostInputs decide from this flag whether a tooling cost value applies.
                IsManualToolingCostCalculations = CheckManulToolingCostEnable();
                NotifyPropertyChanged("IsToolingCostEnabled");
                // Positional payload: plants, materials, grades, batch quantity, annual quantity,
                // life cycle, cavities, tooling cost, templates and cutting processes.
                PopulateCostInputFields(inputCostInputData[0] as List<string>, inputCostInputData[1] as List<string>, inputCostInputData[2] as List<string>, (int)inputCostInputData[3], (int)inputCostInputData[4], (int)inputCostInputData[5], (int)inputCostInputData[6], (double)inputCostInputData[7], inputCostInputData[8] as List<string>, inputCostInputData[9] as List<string>);

                WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                // Requests a material list matching the freshly filled inputs, passing a new
                // snapshot.
                if (widgetMgr != null)
                    widgetMgr.OnUpdate(new Hint(RefDefinitions.HintType.HINT_UPDATE_MATERIAL_COLLECTION), new object[] { GetInputParameters() });

                isWidgetInitialized = true;
            }
            else if (hint.GetHint() == RefDefinitions.HintType.HINT_UPDATE_MATERIAL_GRADE && hintData.GetLength(0) >= 1)
            {

                // The grade list replaces GradeCollection and its first entry is selected; a null
                // or empty list leaves the selection as it was.
                List<string> listMatGrades = hintData[0] as List<string>;
                GradeCollection = listMatGrades;
                if (listMatGrades != null && listMatGrades.Count > 0)
                    SelectedMaterialGrade = listMatGrades[0];

            }
            else if (hint.GetHint() == RefDefinitions.HintType.HINT_CLEAR_VIEW_ON_RULE_CHANGED && hintData.GetLength(0) >= 1)
            {
                // The payload maps each process of the new rule to whether it needs material
                // input; its keys decide which processes are enabled below.
                mapProcessAndMatInputReq = hintData[0] as Dictionary<string, bool>;

                // As Contextual Rule File is set, Disable all and enable as applicable.
                foreach (InputProcess inputProc in ListProcess)
                    inputProc.IsEnabled = false;

                if (mapProcessAndMatInputReq != null)
                {
                    GetRecentDFMProInputs();

                    // Only the map's keys matter here: they are the processes to enable.
                    List<string> listProcessTypes = new List<string>(mapProcessAndMatInputReq.Keys);

                    SetProcessFromSelectedRule(listProcessTypes);
                }
            }
            else if (hint.GetHint() == RefDefinitions.HintType.HINT_UPDATE_MATERIAL_COLLECTION && hintData.GetLength(0) >= 1)
            {
                // Replaces the list wholesale, then, with a process chosen, tries to preselect the
                // part's material through ValidateMatCollectionWRTPartMat.
                List<string> listUpdatedMaterials = hintData[0] as List<string>;
                MaterialCollection = new ObservableCollection<string>(listUpdatedMaterials);
                if (SelectedProcess != null)
                    ValidateMatCollectionWRTPartMat();

                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                // Stored setup data from the last run is dropped unless a combined-process rule is
                // available or the current process is PrismaticMill.
                if (!dataModel.IsCombinedProcessRuleAvailable)
                {
                    if (dataModel != null && dataModel.SelectedProcess != Resources.PrismaticMill)
                        dataModel.LastRunSetupData.Clear();
                }
            }
            else if (hint.GetHint() == RefDefinitions.HintType.HINT_RULE_BROWSED)
            {
                //We cannot re-call ListRuleFilesFromUserSelectedFolder() as the 
                //user browsed file path must have moved from current rule config list
                //Otherwise , we will end up in infinite loop

                if (hintData.Length > 1)
                {
                    // Payload: hintData[1] is an object[] whose first element is the
                    // InputParameters to apply.
                    InputParameters inputParams = null;
                    object[] otherData = hintData[1] as object[];

                    if (otherData != null && otherData.Count() > 0)
                        inputParams = otherData[0] as InputParameters;

                    if (inputParams != null)
                    {
                        if (inputParams.RuleFile != null)
                        {
                            // A known rule is selected directly; an unknown one is added to the
                            // list first, except when the results were imported from a server.
                            int configIndex = RuleConfigCollection.IndexOf(inputParams.RuleFile);
                            if (configIndex != -1)
                                SelectedRuleConfigIndex = configIndex;
                            else if (!inputParams.ServerResponseData.IsResultsImportedFromServer)
                            {
                                PopulateRuleConfigurations(new List<string>(new string[] { inputParams.RuleFile }));
                                SelectedRuleConfigIndex = RuleConfigCollection.IndexOf(inputParams.RuleFile);
                            }
                        }

                        if (inputParams.Process != null && ListProcess != null)
                        {
                            // More than one comma-separated name means a multi-process run: no
                            // single process is selected and the whole string is kept, set after
                            // the index because the index setter clears it.
                            String[] multiProcesses = inputParams.Process.Split(',');
                            if (multiProcesses.Length > 1)
                            {
                                SelectedProcessIndex = -1;
                                IsMultiProcessProfileExecuted = true;
                                SelectedMultiProcesses = inputParams.Process;
                            }
                            else
                            {
                                //This is single process profile execution
                                for (int i = 0; i < ListProcess.Count; i++)
                                {
                                    if (ListProcess[i].ProcessName == inputParams.Process)
                                    {
                                        // A disabled matching process is re-enabled only when the
                                        // rule file is absent locally and the results were not
                                        // imported from a server; otherwise the selection stays as
                                        // it was.
                                        if (ListProcess[i].IsEnabled)
                                            SelectedProcessIndex = i;
                                        else if (!File.Exists(inputParams.RuleFile) && !inputParams.ServerResponseData.IsResultsImportedFromServer)
                                        {
                                            ListProcess[i].IsEnabled = true;
                                            SelectedProcessIndex = i;
                                        }
                                    }
                                }
                            }
                        }

                        // Process-specific options are restored only for the process they belong
                        // to.
                        if (selectedProcess != null && selectedProcess.ProcessName == Resources.PrismaticMill)
                        {
                            SelectedAnalysisType = inputParams.AnalysisType;
                        }

                        if (selectedProcess != null && selectedProcess.ProcessName == Resources.AdditiveManufacturing)
                        {
                            SelectedSubProcess = inputParams.SubProcess;
                        }

                        if (selectedProcess != null && selectedProcess.ProcessName == Resources.Assembly)
                        {
                            SelectedAsmAnalysisType = inputParams.AsmAnalysisType;
                        }

                        // Material first, then grade: the material setter clears the grade list
                        // and grade, so the reverse order would lose the grade. The
                        // injection-molding multibody option is put at the top of the grade list
                        // before being selected.
                        if (!string.IsNullOrEmpty(inputParams.Material))
                            SelectedMaterial = inputParams.Material;
                        else
                            SelectedMaterial = null;
                        if (!string.IsNullOrEmpty(inputParams.MaterialGrade))
                        {
                            if (inputParams.MaterialGrade.Equals(Resources.IMMultiBodyMaterialFromPartOption))
                            {
                                GradeCollection.Insert(0, Resources.IMMultiBodyMaterialFromPartOption);
                                SelectedMaterialGrade = GradeCollection[0];
                            }
                            else
                                SelectedMaterialGrade = inputParams.MaterialGrade;
                        } 
                        else
                            SelectedMaterialGrade = null;

                        // Cost inputs are applied only when the cost module can run.
                        if (GUIApp.GetGuiAppInstance().CanCostModuleExecute())
                            SetPartParameterInputs(inputParams);


                        IsInputWidgetExpanded = true;
                        NotifyPropertyChanged("IsInputWidgetExpanded");
                    }
                }
            }
            else if (hint.GetHint() == RefDefinitions.HintType.HINT_LOAD_INPUT_PARAMETERS)
            {
                // Payload: hintData[1] is an object[] holding the InputParameters and a bool that
                // is true for an import.
                if (hintData != null && hintData.Count() > 1 && hintData[1] != null)
                {
                    object[] importData = hintData[1] as object[];
                    InputParameters importedParams = importData[0] as InputParameters;
                    bool isImport = (bool)importData[1];
                    // A non-import applies only the cost-related inputs through
                    // SetPartParameterInputs.
                    if (!isImport)
                        SetPartParameterInputs(importedParams);
                    else
                    {
                        GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                        if (dataModel == null)
                            return;

                        // Held for the whole import so HandleInputModification stays silent,
                        // CanStartAnalysis stays false and ProcessChanged takes its import path;
                        // cleared at the end.
                        dataModel.IsImportInProgress = true;
                        if (importData != null && importData.Count() != 0 && importData[0] != null)
                        {
                            if (importedParams != null)
                            {
                                if (importedParams.RuleFile != null)
                                {
                                    int configIndex = RuleConfigCollection.IndexOf(importedParams.RuleFile);
                                    if (configIndex != -1)
                                        SelectedRuleConfigIndex = configIndex;
                                }

                                if (importedParams.Process != null && ListProcess != null)
                                {
                                    for (int i = 0; i < ListProcess.Count; i++)
                                    {
                                        if (ListProcess[i].ProcessName == importedParams.Process)
                                            SelectedProcessIndex = i;
                                    }
                                }

                                // Imported material and grade are accepted only if the current
                                // lists contain them, compared case-insensitively; otherwise the
                                // selection is cleared, apart from the injection-molding multibody
                                // grade, which is inserted.
                                if (MaterialCollection.Contains(importedParams.Material, StringComparer.OrdinalIgnoreCase))
                                    SelectedMaterial = importedParams.Material;
                                else
                                    SelectedMaterial = null;

                                if (GradeCollection.Contains(importedParams.MaterialGrade, StringComparer.OrdinalIgnoreCase))
                                {
                                    SelectedMaterialGrade = importedParams.MaterialGrade;
                                }
                                else if (!string.IsNullOrEmpty(importedParams.MaterialGrade) && importedParams.MaterialGrade.Equals(Resources.IMMultiBodyMaterialFromPartOption))
                                {
                                    GradeCollection.Insert(0, Resources.IMMultiBodyMaterialFromPartOption);
                                    SelectedMaterialGrade = GradeCollection[0];
                                }
                                else
                                    SelectedMaterialGrade = null;

                                // The imported parameters are recorded in the data model as the
                                // last analysed inputs.
                                dataModel.LastAnalyzedInputParams = importedParams;
                            }
                        }
                        dataModel.IsImportInProgress = false;
                    }
                }
            }
            else if (hint.GetHint() == RefDefinitions.HintType.HINT_COST_SETTINGS_CHANGED || hint.GetHint() == RefDefinitions.HintType.HINT_NON_COST_SETTINGS_CHANGED)
            {
                //It got greyed earlier while verifying, so make it enable here!
                DocumentDataManager docMgr = GUIApp.GetGuiAppInstance().GetDocument(DocID);
                // Acts only once the document's workflow is at STAGE_ANALYSIS_DONE: the widget is
                // re-expanded and the in-progress flag cleared so CanStartAnalysis can be
                // evaluated afresh.
                if (docMgr != null && WorkflowStage.STAGE_ANALYSIS_DONE == docMgr.CurrentWorkflowStage)
                {
                    IsInputWidgetExpanded = true;
                    isAnalysisInProgress = false;
                    NotifyPropertyChanged("IsInputWidgetExpanded");
                    NotifyPropertyChanged("CanStartAnalysis");
                    NotifyPropertyChanged("SelectedMaterial");
                    NotifyPropertyChanged("SelectedMaterialGrade");
                }
            }
            else if (hint.GetHint() == RefDefinitions.HintType.HINT_PART_INPUT_IMPORTED
                || hint.GetHint() == RefDefinitions.HintType.HINT_COND_PART_INPUT_IMPORTED)
            {
                NotifyPropertyChanged("CanCancel");
            }
            else if (hint.GetHint() == RefDefinitions.HintType.HINT_ANALYSIS_COMPLETED)
            {
                if (hintData != null && hintData.Count() > 1 && hintData[1] != null)
                {
                    var objectData = hintData[1] as object[];
                    if (objectData != null && objectData.Count() != 0)
                    {
                        if (objectData[0] != null)
                        {
                            WorkflowStage lastCompletedStage = (WorkflowStage)objectData[0];
                            if (lastCompletedStage == WorkflowStage.STAGE_DISPLAY_AVAILABLE)
                            {
                                bool isMultiThreadSupported = GUIApp.GetGuiAppInstance().IsMultiThreadExecutionSupported;
                                while (isMultiThreadSupported && GUIApp.GetGuiAppInstance().IsAnalysisRunningInBackground())
                                    ; // wait
                            }
                        }
                    }
                }
                // Clearing the flag lets the next CanStartAnalysis read recompute canStartAnalysis
                // from input validity.
                isAnalysisInProgress = false;
                EnableDisableInputControls();
            }
            else if (hint.GetHint() == RefDefinitions.HintType.HINT_ANALYSIS_START)
            {
                // While set, IsAnalysisComplete keeps canStartAnalysis unchanged, so the start
                // state comes from ProcessInput.
                isAnalysisInProgress = true;
                NotifyPropertyChanged("CanStartAnalysis");
            }
            else if (hint.GetHint() == RefDefinitions.HintType.HINT_ANALYSIS_START_REQ)
            {
                isAnalysisInProgress = false;
                NotifyPropertyChanged("CanStartAnalysis");
            }
            else if (hint.GetHint() == RefDefinitions.HintType.HINT_COST_INIT_FINISHED)
            {
                if (hintData != null && hintData.Count() > 1 && hintData[1] != null)
                {
                    // The license flag and cost enable state change only when the hint carries
                    // data; the status bar and auto-browse steps below run either way.
                    isCostLicenseChecked = true;
                    IsCostEnabled = GUIApp.GetGuiAppInstance().CanCostModuleExecute();

                    NotifyPropertyChanged("CanStartAnalysis");
                    NotifyPropertyChanged("IsMaterialEnabled"); // Material is dependent on cost module.
                    NotifyPropertyChanged("IsMaterialGradeEnabled");
                }

                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                WidgetManager widgetMgr;

                // With profile workflow on, only the profile message is shown; otherwise a DFX
                // recommendation, for server or local depending on the slider, comes first,
                // followed by the input widget message.
                if (dataModel != null && dataModel.IsProfileWorkflowEnabled())
                {
                    GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Resources.MsgProfileTabLoads, StatusBarMessageID.Info);
                }
                else
                {
                    // If the DFX server analysis is available, show the recommendation
                    if (IsDFXServerAnalysisTypeVisible)
                    {
                        string message = ""; 

                        if (!isDFXLocalAnalysisSelected && dataModel != null)
                        {
                            message = string.Format("Recommendation: Use DFX Server Analysis\nAssembly Details:\nTotal Number of Components: {0}\nApplicable Rule Count: {1}\nMachine Details:\nNumber of CPUs: {2}\nRAM: {3} GB",dataModel.NumComponents,dataModel.NumApplicableRules,dataModel.NumCPU,dataModel.NRAM);
                            GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, message, StatusBarMessageID.Info);
                        }
                        else
                        {
                            message = string.Format(Properties.Resources.MsgForLocalRecommendation);
                            GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, message, StatusBarMessageID.Info);
                        }

                        HelperClasses.ViewHelper.ShowNotificationWindow(DocID, message, 5);
                    }
                    GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Resources.MsgInputWidgetLoads, StatusBarMessageID.Info);
                }

                widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                // Requests automatic rule browsing once cost initialisation has finished.
                if (widgetMgr != null)
                    widgetMgr.OnUpdate(new Hint(RefDefinitions.HintType.HINT_AUTO_BROWSE_CONFIG), new object[] { });
            }
            else if (hint.GetHint() == RefDefinitions.HintType.HINT_POST_DATA_INHERITANCE)
            {
                if (hintData != null && hintData.Count() > 1 && hintData[0] != null)
                {
                    // The widget collapses only when auto-collapse is allowed and
                    // IsValidInputProvided passes; invalid input or a disallowed collapse keeps it
                    // open.
                    bool isAutoCollapseAllowed = (bool)hintData[0];
                    IsInputWidgetExpanded = !IsValidInputProvided() || !isAutoCollapseAllowed;
                    NotifyPropertyChanged("IsInputWidgetExpanded");
                    if (!IsInputWidgetExpanded)
                    {
                        GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Resources.MsgValidInputSelected, StatusBarMessageID.Info);
                    }

                    WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                    // HINT_INPUT_WIDGET_COLLAPSED is sent whether or not the widget actually
                    // collapsed.
                    if (widgetMgr != null)
                        widgetMgr.OnUpdate(new Hint(RefDefinitions.HintType.HINT_INPUT_WIDGET_COLLAPSED), new object[] { });
                }
            }
            else if (hint.GetHint() == RefDefinitions.HintType.HINT_WIDGET_ADDED)
            {
                // Analysis may start only from the last widget of the Env workflow. Example: with
                // three widgets, position 2 enables it and position 1 disables it; without a
                // widget manager it stays true.
                canStartAnalysis = true;
                WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                if (widgetMgr != null)
                {
                    int widgetCount = widgetMgr.GetWidgets(DocID, RefDefinitions.WidgetWorkflow.Env).Count();
                    canStartAnalysis = WidgetPositionIndex == widgetCount - 1;
                }
                NotifyPropertyChanged("CanStartAnalysis");
            }
            else if (hint.GetHint() == RefDefinitions.HintType.HINT_WIDGET_REMOVED)
            {
                // The same last-widget rule on removal, but only for the two CAD types tested;
                // other CAD types keep the previous value.
                if (GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.SOLIDWORKS ||
                    GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.UG)
                {
                    canStartAnalysis = true;
                    WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                    if (widgetMgr != null)
                    {
                        int widgetCount = widgetMgr.GetWidgets(DocID, RefDefinitions.WidgetWorkflow.Env).Count();
                        canStartAnalysis = WidgetPositionIndex == widgetCount - 1;
                    }
                    NotifyPropertyChanged("CanStartAnalysis");
                }
            }
            else if (hint.GetHint() == RefDefinitions.HintType.HINT_WIDGET_CLOSED)
            {
                // Closing the widget, cancelling, or a failed server run each make a new analysis
                // startable again.
                canStartAnalysis = true;
                NotifyPropertyChanged("CanStartAnalysis");
            }
            else if (hint.GetHint() == RefDefinitions.HintType.HINT_ANALYSIS_CANCELLED)
            {
                canStartAnalysis = true;
                NotifyPropertyChanged("CanStartAnalysis");
            }
            else if (hint.GetHint() == RefDefinitions.HintType.HINT_SERVER_ANALYSIS_FAILED)
            {
                canStartAnalysis = true;
                NotifyPropertyChanged("CanStartAnalysis");
            }
            else if (hint.GetHint() == RefDefinitions.HintType.HINT_REPORT_GENERATED)
            {
                NotifyPropertyChanged("CanCancel");
                NotifyPropertyChanged("CanStartAnalysis");
            }
            else if (hint.GetHint() == RefDefinitions.HintType.HINT_ANALYSIS_FAILED)
            {
                // A failure ends the run; the last element of hintData is read as an object[]
                // status, and a model in transient state makes a retry startable at once.
                isAnalysisInProgress = false;
                if (hintData != null && hintData.Count() > 1)
                {
                    int dataCount = hintData.Count();
                    if (hintData[dataCount - 1] != null)
                    {
                        object[] statusData = hintData[dataCount - 1] as object[];
                        if (statusData.GetLength(0) > 0)
                        {
                            int statusValue = (int)statusData[0];
                            DFXExecutionStatus_e executionStatus = (DFXExecutionStatus_e)statusValue;
                            if (DFXExecutionStatus_e.DFX_MODEL_IN_TRANSIENT_STATE == executionStatus)
                                canStartAnalysis = true;
                        }
                    }
                }
                NotifyPropertyChanged("CanStartAnalysis");
                NotifyPropertyChanged("IsDFXServerSliderEnable");
                NotifyPropertyChanged("DFXServerSliderOpacity");
            }
            else if (hint.GetHint() == RefDefinitions.HintType.HINT_PERFORM_PROFILE_RUN)
            {
                // Payload: hintData[1] is an object[] holding the ProfileInputs and a bool telling
                // whether the profile was already selected; only a new selection is processed.
                object[] otherData = hintData[1] as object[];
                if (otherData != null && otherData.Count() > 0)
                {
                    ProfileInputs inputProfile = otherData[0] as ProfileInputs;
                    bool isProfileAlreadySelected = (bool)otherData[1];
                    if (inputProfile != null && !isProfileAlreadySelected)
                    {
                        // The rule list is emptied first, so after PopulateRuleConfigurations it
                        // holds exactly the profile's rule files plus the browse entry.
                        ListRuleConfig.Clear();
                        List<string> ruleList = new List<string>();
                        List<string> activeRuleList = new List<string>();
                        foreach (string rule in inputProfile.RuleFiles)
                        {
                            if (!RuleConfigCollection.Contains(rule))
                                ruleList.Add(rule);
                        }
                        PopulateRuleConfigurations(ruleList);

                        // The profile's first rule file becomes the selected rule.
                        int configIndex = RuleConfigCollection.IndexOf(inputProfile.RuleFiles[0]);
                        if (configIndex != -1)
                            SelectedRuleConfigIndex = configIndex;

                        WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);

                        // For several rule files the widget manager returns a list of rules; an
                        // empty list lets the run proceed, a non-empty one is named in the warning
                        // below.
                        if (inputProfile.RuleFiles.Count > 1)
                        {
                            if (widgetMgr != null)
                                activeRuleList = widgetMgr.OnUpdate(new Hint(RefDefinitions.HintType.HINT_GET_ACTIVE_RULES_FOR_PROFILE_RUN), new object[] { inputProfile.Process, inputProfile.RuleFiles }) as List<string>;
                        }

                        // The lookup compares the whole Process string with each name, so a
                        // comma-separated value matches only a process carrying that exact name,
                        // and otherwise procIndex is -1.
                        InputProcess checkProcess = ProcessCollection.Where(itrProc => itrProc.ProcessName == inputProfile.Process).FirstOrDefault();
                        int procIndex = ListProcess.IndexOf(checkProcess);
                        bool isProcessActiveForMultiCase = false;
                        if (inputProfile.RuleFiles.Count > 1)
                        {
                            if (activeRuleList.Count == 0)
                                isProcessActiveForMultiCase = true;
                        }
                        else if (inputProfile.RuleFiles.Count == 1)
                        {
                            // With a single rule file the run proceeds when the process exists and
                            // is enabled.
                            if (procIndex >= 0 && checkProcess.IsEnabled)
                                isProcessActiveForMultiCase = true;
                        }

                        // Either check suffices: IsValidMultiProcessInput accepts a multi-process
                        // profile with at least one enabled listed process.
                        if (IsValidMultiProcessInput(inputProfile)
                            || isProcessActiveForMultiCase)
                        {
                            var profileRunMsg = string.Format(Properties.Resources.MsgProfileRunInProgress, inputProfile.ProfileName);
                            GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, profileRunMsg, StatusBarMessageID.Info);

                            // Must precede the multi-process flags, since the index setter clears
                            // them.
                            SelectedProcessIndex = procIndex;

                            if (inputProfile.IsMultiProcessProfile)
                            {
                                IsMultiProcessProfileExecuted = true;
                                SelectedMultiProcesses = inputProfile.Process;
                            }

                            // In this CAD-type branch the run starts at once unless a DFX server
                            // option is offered; in that case the input widget is brought forward
                            // and expanded so the user can choose.
                            if (GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.UG)
                            {
                                if (!IsDFXServerAnalysisTypeVisible)
                                    ProcessInput();
                                else
                                {
                                    if (widgetMgr != null)
                                    {
                                        MainWindowVM mainWindowContext = widgetMgr.AppMainWindow.ViewModel as MainWindowVM;
                                        if (mainWindowContext != null)
                                        {
                                            mainWindowContext.SelectedTabIndex = 1; // input to switch to Env widget workflow tab.
                                        }
                                        ViewHelper.RemoveAdditionalInputWidgets(DocID);
                                        InputWidget inputWidget = widgetMgr.GetWidgets(DocID, RefDefinitions.WidgetWorkflow.Env).OfType<InputWidget>().FirstOrDefault();
                                        if (inputWidget != null)
                                            ViewHelper.ExpandInputWidget<InputWidget>(DocID);
                                    }
                                }
                                // Set whether the run started or the widget was shown, and the
                                // flags that read it are raised.
                                isProfileSelected = true;
                                NotifyPropertyChanged("IsUserInputAllowed");
                                NotifyPropertyChanged("CanStartAnalysis");
                                NotifyPropertyChanged("CanSelectRuleConfig");
                                NotifyPropertyChanged("CanEnableAsmAnalysisType");
                            }
                            else if (GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.PTC)
                            {
                                // Here the run starts at once only when nothing needs choosing: a
                                // single rule (one entry plus browse), a selected process needing
                                // no material, no DFX server option and no preselected assembly
                                // option; otherwise the input widget is shown.
                                if (ListRuleConfig.Count == 2 &&
                                    SelectedProcess != null &&
                                    !String.IsNullOrEmpty(SelectedProcess.ProcessName) &&
                                    !DoesSelectedProcessRequireMaterialInput() &&
                                    !IsDFXServerAnalysisTypeVisible &&
                                    !(IsAsmAnalysisTypeVisible && AsmAnalysisTypeCollection.Contains(Resources.WINPUT_AsmAnalysisTypePreSelected))
                                   )
                                    ProcessInput();
                                else
                                {
                                    if (widgetMgr != null)
                                    {
                                        MainWindowVM mainWindowContext = widgetMgr.AppMainWindow.ViewModel as MainWindowVM;
                                        if (mainWindowContext != null)
                                        {
                                            mainWindowContext.SelectedTabIndex = 1; // input to switch to Env widget workflow tab.
                                        }
                                        ViewHelper.RemoveAdditionalInputWidgets(DocID);
                                        InputWidget inputWidget = widgetMgr.GetWidgets(DocID, RefDefinitions.WidgetWorkflow.Env).OfType<InputWidget>().FirstOrDefault();
                                        if (inputWidget != null)
                                            ViewHelper.ExpandInputWidget<InputWidget>(DocID);
                                    }
                                }
                                isProfileSelected = true;
                                NotifyPropertyChanged("IsUserInputAllowed");
                                NotifyPropertyChanged("CanStartAnalysis");
                                NotifyPropertyChanged("CanSelectRuleConfig");
                                NotifyPropertyChanged("CanEnableAsmAnalysisType");
                            }
                        }
                        else
                        {
                            string profileRunWarningMsg = string.Empty;
                            // For several rule files the returned paths are reduced to file names
                            // and joined with commas; one rule file gives a process-only message;
                            // any other case leaves the message empty.
                            if (inputProfile.RuleFiles.Count > 1 && (activeRuleList.Count > 0))
                            {
                                for (int index = 0; index < activeRuleList.Count; index++)
                                    activeRuleList[index] = Path.GetFileName(activeRuleList[index]);

                                string activeRulesCombined = string.Join(", ", activeRuleList);
                                profileRunWarningMsg = string.Format(Properties.Resources.MsgMultipleRuleFileNotSupportingProcessWarning, activeRulesCombined, inputProfile.Process);
                            }
                            else if (inputProfile.RuleFiles.Count == 1)
                            {
                                profileRunWarningMsg = string.Format(Properties.Resources.MsgRuleFileNotSupportingProcessWarning, inputProfile.Process);
                            }

                            ViewHelper.AddProfileWarningWidget(DocID, Resources.titleWarning, profileRunWarningMsg, @"../Images/warning.png");
                            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                            // The profile run is marked finished because nothing will be started.
                            if (dataModel != null)
                                dataModel.IsProfileRunInProgress = false;
                        }

                    }
                }
            }
            else if (hint.GetHint() == RefDefinitions.HintType.HINT_AXIAL_MISALIGNMENT_RULE_READ_RESULTS)
            {
                // Without edit permission this result ends the profile selection, withdrawing the
                // input that IsUserInputAllowed granted for it.
                if (!DataHelper.IsUserInputAllowed(DocID))
                {
                    isProfileSelected = false;
                    NotifyPropertyChanged("IsUserInputAllowed");
                }

            }

        }

        /// <summary>
        /// Returns false for single-process profiles; for a multi-process one, true when any listed
        /// name matches an enabled process. Example: "A,B" with A disabled and B enabled gives
        /// true; names without a matching process are skipped.
        /// </summary>
        private bool IsValidMultiProcessInput(ProfileInputs inProfile)
        {
            bool isProcessAvailable = false;
            if (inProfile.IsMultiProcessProfile)
            {
                string[] multiProcesses = inProfile.Process.Split(',');

                foreach (string itrProcess in multiProcesses)
                {
                    InputProcess currentProc = ProcessCollection.Where(itr => itr.ProcessName == itrProcess).FirstOrDefault();
                    if (currentProc != null)
                        isProcessAvailable = currentProc.IsEnabled;
                    // The loop stops at the first enabled process, so a later disabled one cannot
                    // reset the result.
                    if (isProcessAvailable)
                    {
                        break;
                    }
                }
            }
            return isProcessAvailable;
        }

        public void ProcessInput()
        {
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetManager != null)
            {
                // Start is blocked and the run marked in progress before anything else, so the
                // view locks while the request is prepared.
                canStartAnalysis = false;
                isAnalysisInProgress = true;

                ViewHelper.RemoveAdditionalInputWidgets(DocID);

                // One snapshot serves the whole run; only the assembly type and run type are
                // patched into it below.
                InputParameters iInputParameters = GetInputParameters();
                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                if (dataModel != null)
                {
                    dataModel.SelectedProcess = iInputParameters.Process;
                    iInputParameters.IsDisplayMachineSetupAvailable = dataModel.IsDisplayMachiningSetupOn();
                    dataModel.IsResultObtainedFrmProfileRun = false;
                }

                // If Process Changes after Assembly option libe/mold/die it would not be governed.
                if (!AsmAnalysisTypeCollection.Contains(SelectedAsmAnalysisType))
                {
                    // Falls back to the first entry, which InitializeAsmAnalysisTypeList always
                    // makes the Complete option, and patches the snapshot taken above.
                    SelectedAsmAnalysisType = AsmAnalysisTypeCollection.First();
                    iInputParameters.AsmAnalysisType = SelectedAsmAnalysisType;
                }

                // A server run needs the slider on server and the option visible; if the server
                // cannot be reached the method restores the start state and returns without
                // validating, starting or remembering inputs.
                if (!isDFXLocalAnalysisSelected && IsDFXServerAnalysisTypeVisible)
                {
                    if (DFXServerHelper.CheckServerAvailabel(DocID))
                    {
                        iInputParameters.RunAnalysisType = RunAnalysisType.DFXSERVER;
                        GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Properties.Resources.MsgRequestToServer, StatusBarMessageID.Info);
                    }
                    else
                    {
                        canStartAnalysis = true;
                        isAnalysisInProgress = false;
                        NotifyPropertyChanged("CanStartAnalysis");
                        NotifyPropertyChanged("IsDFXServerSliderEnable");
                        NotifyPropertyChanged("DFXServerSliderOpacity");
                        return;
                    }
                }
                else
                    iInputParameters.RunAnalysisType = RunAnalysisType.LOCAL;

                // Setup data is validated before anything is sent; the start hint goes out only
                // when the result is DFX_NO_ERROR.
                DFXError_e err = (DFXError_e)widgetManager.OnUpdate(new Interface.Hint(RefDefinitions.HintType.HINT_VALIDATE_SETUP_DATA_BEFORE_ANALYSIS));

                if (err == DFXError_e.DFX_NO_ERROR)
                {
                    // Server availability is checked again before the progress widget is added.
                    if (!isDFXLocalAnalysisSelected && IsDFXServerAnalysisTypeVisible)
                    {
                        if (DFXServerHelper.CheckServerAvailabel(DocID))
                        {
                            if (widgetManager != null)
                            {
                                widgetManager.AddProgressBarWidget("Progress", RefDefinitions.WidgetWorkflow.Env, RefDefinitions.WidgetCategory.Live_Content, RefDefinitions.WidgetType.LiveContentWidget, Properties.Resources.MsgSendingRequest);
                            }
                        }
                    }

                    widgetManager.OnUpdate(new Interface.Hint(RefDefinitions.HintType.HINT_ANALYSIS_STARTING), new object[] { iInputParameters });
                }
                NotifyPropertyChanged("CanSelectMaterialGrade");
                NotifyPropertyChanged("CanSelectRuleConfig");
                NotifyPropertyChanged("CanEditQuantity");
                NotifyPropertyChanged("IsToolingCostEnabled");
                NotifyPropertyChanged("IsMaterialEnabled");
                NotifyPropertyChanged("IsMaterialGradeEnabled");
                NotifyPropertyChanged("IsInputChangesAllowedFlag");
                NotifyPropertyChanged("CanEnableCtrl");
                NotifyPropertyChanged("CanEnableAsmAnalysisType");
                NotifyPropertyChanged("CanStartAnalysis");
            }

            //remember this data for next use
            RememberDFMProInputs();
            RememberCostInputs();


        }

        public bool IsValidQuantityInput(string inValue)
        {
            int validValue = -1;
            // The return value judges only inValue: parsed as an int, within
            // 1..maxAllowedQuantity, and the current batch not above the current annual quantity.
            bool isInBatchQuantity = int.TryParse(inValue, out validValue);

            // TryParse writes 0 on failure, so these -1 initial values never survive; unparsable
            // text counts as 0 and fails the > 0 checks.
            long annualQty = -1;
            bool isInAnnualQuantity = long.TryParse(AnnualQuantity, out annualQty);

            long batchQty = -1;
            bool isInBatchQty = long.TryParse(Quantity, out batchQty);

            bool quantityCheck = isInBatchQuantity && validValue > 0 && validValue <= maxAllowedQuantity && !(batchQty > annualQty);

            // As a side effect IsQuantityValueValid is recomputed from the current Quantity and
            // AnnualQuantity, plus ToolingCost being a non-negative number for a casting process
            // with manual cost. Example: batch 10, annual 100, cost 0 gives true; batch 200,
            // annual 100 gives false.
            if (IsCastingProcessWithCost() && IsManualToolingCostCalculations)
            {
                double toolCost = 0;
                bool isInToolCost = double.TryParse(ToolingCost, out toolCost);
                IsQuantityValueValid =
                                      (isInAnnualQuantity && annualQty > 0 && annualQty <= 1000000000) &&
                                      (isInBatchQty && batchQty > 0 && batchQty <= 1000000000) && isInToolCost
                                      && toolCost >= 0 && !(batchQty > annualQty);
            }
            else
            {
                 IsQuantityValueValid =
                                      (isInAnnualQuantity && annualQty > 0 && annualQty <= 1000000000) &&
                                      (isInBatchQty && batchQty > 0 && batchQty <= 1000000000) && !(batchQty > annualQty);
            }

            return quantityCheck;
        }



        public bool IsValidStockInput()
        {
            // Only a custom stock amount for a stock-using process is checked; in every other case
            // the input counts as valid. Example: "12.5" passes, while "-1", "abc" and values
            // above 999999999999.999 fail.
            bool isValidStockInput = true;
            if (IsStockInputRequired && isCustomStockTypeSelected)
            {
                double stockValue = -1.0;
                isValidStockInput = double.TryParse(strCustomStockVal, out stockValue) &&
                    stockValue <= maxCustomStockValue && stockValue >= 0;
            }

            return isValidStockInput;
        }

        /// <summary>
        /// Check Tool cost is valid or Not
        /// </summary>
        /// <param name="Value">Value</param>
        /// <returns>return true if input is valid</returns>
        public bool IsValidDoubleInputForToolingCost(string Value)
        {
            double validValue = -1.0;

            bool re = double.TryParse(Value, out validValue);
            bool flagState = false;
            //If value is Negative or string then return false
            if (re && validValue >= 0)
            {
                flagState = true;
            }

            // Called for its side effect of refreshing IsQuantityValueValid, which depends on
            // ToolingCost; its result for the argument is discarded.
            IsValidQuantityInput("0");
            return flagState;
        }

        public void SetStockTypeInput()
        {
            // Selecting CUSTOM restores the last saved custom amount through the CustomStock
            // setter, which re-checks and recolours the box; other types only clear the custom
            // flag and leave the amount as it was.
            if (selectedStockType != null)
            {
                if (StockType.CUSTOM.GetDescription() == selectedStockType)
                {
                    IsCustomStockTypeSelected = true;
                    string recentCustomStockAmt = AppDataPorter.GetDefaultValue(RecentCustomStockAmount, AppDataCategory.DEFAULT_INPUT);
                    if (!string.IsNullOrEmpty(recentCustomStockAmt))
                        CustomStock = recentCustomStockAmt;
                }
                else
                {
                    IsCustomStockTypeSelected = false;
                }
            }
        }

        /// <summary>
        /// Fills material, grade and process lists, then the assembly analysis types and the rule
        /// files, asks for a view refresh for the chosen rule, restores recent DFM choices and
        /// finally sends HINT_POST_DATA_INHERITANCE; the rule is chosen before the clear-view hint
        /// because that hint carries selectedRuleConfig.
        /// </summary>
        private void PopulateDFMInputFields(List<string> listMaterials, List<string> listMatGrades, List<string> listRuleFile, List<string> listProcesses)
        {
            MaterialCollection = new ObservableCollection<string>(listMaterials);
            GradeCollection = listMatGrades;

            List<InputProcess> listInputProcesses = new List<InputProcess>();
            // Every process starts enabled; a later rule-change hint disables those the rule does
            // not cover.
            listProcesses.ForEach(item => listInputProcesses.Add(new InputProcess(item.ToString(), true)));
            ProcessCollection = listInputProcesses;

            // Only for Assembly set the Analysis Type(Complete or Preselected).
            InitializeAsmAnalysisTypeList();

            InitializeRuleFilesList(listRuleFile);

            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID) as WidgetManager;
            if (widgetMgr != null)
                widgetMgr.OnUpdate(new Hint(RefDefinitions.HintType.HINT_CLEAR_VIEW_ON_RULE_CHANGED), new object[] { selectedRuleConfig });

            GetRecentDFMProInputs();

            if (widgetMgr != null)
                widgetMgr.OnUpdate(new Hint(RefDefinitions.HintType.HINT_POST_DATA_INHERITANCE), new object[] { });
        }

        /// <summary>
        /// Applies the cost defaults from the payload, then lets GetRecentCostInputs override them
        /// with stored values; with automatic tooling cost and a process chosen, the tooling box
        /// shows the automatic placeholder text instead of a number.
        /// </summary>
        private void PopulateCostInputFields(List<string> listPlants, List<string> listMaterials, List<string> listMatGrades, int quantity, int annualQty, int lifeCycle, int NoOfCavities, double toolCost, List<string> listTemplate, List<string> listCuttingProcesses)
        {
            PlantCollection = listPlants;
            MaterialCollection = new ObservableCollection<string>(listMaterials);

            GradeCollection = listMatGrades;

            Quantity = quantity.ToString();
            BatchQuantityToolTip = Quantity;
            AnnualQuantity = annualQty.ToString();
            AnnualQuantityToolTip = AnnualQuantity;
            // Called directly as well, because the tooltips were assigned after the quantity
            // setters had already run it.
            ChangeQuantityTextBoxProperties();
            ToolingCost = toolCost.ToString();
            SelectedNoOfcavity = NoOfCavities;

            ListTemplates = new List<string>(listTemplate);
            if (ListTemplates != null && ListTemplates.Count > 0)
                SelectedTemplate = ListTemplates[0];

            ListCuttingProcess = new List<string>(listCuttingProcesses);
            SelectedCuttingProcess = ListCuttingProcess[0];

            // An unknown life cycle value gives null, which GetInputParameters later sends as 1.
            SelectedLifeCycle = GetLifeCycle(lifeCycle);
            if (listPlants != null && listPlants.Count > 0)
                SelectedPlant = listPlants[0];

            GetRecentCostInputs();

            if ((selectedProcess != null) && (IsManualToolingCostCalculations == false))
                ToolingCost = Resources.WINPUT_ValToolingCostAutoText;

            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetMgr != null)
                widgetMgr.OnUpdate(new Hint(RefDefinitions.HintType.HINT_POST_DATA_INHERITANCE), new object[] { });
        }

        #region Private_Methods

        /// <summary>
        /// Splits the stored recent-rule string on ';' and keeps tokens naming existing files,
        /// duplicates included; idxLastRuleFile receives the token index of the first existing file
        /// if the caller passed -1. Example: "a;missing;b;" with a and b present gives [a, b] and
        /// 0; the empty last token fails File.Exists.
        /// </summary>
        private List<string> GetConfigRuleFileList(ref int idxLastRuleFile)
        {

            //get the configuration rule from the App.Config file
            string ruleConfigs = AppDataPorter.GetDefaultValue(RecentRuleConfigFile, AppDataCategory.DEFAULT_INPUT);
            string[] tokens = null;
            char[] delimeter = { ';' };
            tokens = ruleConfigs.Split(delimeter);


            List<string> listRuleFile = new List<string>();

            for (int itr = 0; itr < tokens.Length; ++itr)
            {
                if (System.IO.File.Exists(tokens[itr]))
                {
                    if (idxLastRuleFile == -1)
                        idxLastRuleFile = itr;
                    listRuleFile.Add(tokens[itr]);
                }
            }

            return listRuleFile;

        }

        private void InitializeRuleFilesList(List<string> listRuleFile)
        {
            //Get the Default Rule Config from App Settings File.  
            string ruleConfigs = AppDataPorter.GetDefaultValue(RecentRuleConfigFile, AppDataCategory.DEFAULT_INPUT);
            String activeRuleComponentName = GUIApp.GetGuiAppInstance().PartRuleFile;

            // The part's own rule file, when it exists, is put in front of the recent list so it
            // wins the first-existing-file test below.
            if (!String.IsNullOrEmpty(activeRuleComponentName))
            {
                if (System.IO.File.Exists(activeRuleComponentName))
                {
                    activeRuleComponentName = activeRuleComponentName + ";";
                    ruleConfigs = ruleConfigs.Insert(0, activeRuleComponentName);
                }
            }

            string[] tokens = null;
            char[] delimeter = { ';' };
            tokens = ruleConfigs.Split(delimeter);

            //need to reset it since we are adding lastest - which just got added.
            listRuleFile.Clear();

            // idxLastRuleFile is a token index, not a list index, so the selection resolves
            // tokens[idxLastRuleFile] by looking it up again; duplicates are skipped, so a part
            // rule already in the recent list appears once.
            int idxLastRuleFile = -1;
            for (int itr = 0; itr < tokens.Length; ++itr)
            {
                if (System.IO.File.Exists(tokens[itr]) && !listRuleFile.Contains(tokens[itr]))
                {
                    if (idxLastRuleFile == -1)
                        idxLastRuleFile = itr;
                    listRuleFile.Add(tokens[itr]);
                }
            }

            /*  .start onetime initialization empty rule case */
            if (BindRuleListFromSettingFilePath())
            {
                // When the settings folder has rule files they form the list; the first is
                // selected (Count > 1 means at least one rule besides browse), and the recent rule
                // replaces it if that rule is in the list.
                if (RuleConfigCollection.Count > 1)
                {
                    SelectedRuleConfig = RuleConfigCollection[0];
                    SelectedRuleConfigIndex = 0;
                }
                else
                {
                    SelectedRuleConfig = string.Empty;
                    SelectedRuleConfigIndex = -1;
                }
                if ((listRuleFile.Count != 0) && (idxLastRuleFile != -1))
                {
                    int found = RuleConfigCollection.IndexOf(tokens[idxLastRuleFile]);
                    if (found != -1)
                    {
                        SelectedRuleConfigIndex = RuleConfigCollection.IndexOf(tokens[idxLastRuleFile]);
                        SelectedRuleConfig = tokens[idxLastRuleFile];
                    }
                }
            }
                /*  .end onetime initialization empty rule case */
            else if (idxLastRuleFile == -1)
            {
                // No recent rule exists: fall back to a sample rule file located from this
                // assembly's folder; for three CAD types a folder containing "etc" gets a fixed
                // subfolder appended, otherwise the path is resolved one level up under RuleFiles.
                string filenameRule = "";
                string directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                if (GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.NONAPI)
                    filenameRule = "\\..\\..\\..\\RuleFiles\\SampleRules.dfm";
                else if (GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.DASSAULTSYSTEMES_CATIA_V5)
                    filenameRule = "\\..\\..\\..\\RuleFiles\\SampleRules.dfm";
                else if (GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.PTC)
                {
                    if (directory.Contains("etc"))
                        filenameRule = "\\ProE\\RuleFiles\\SampleRules.dfm";
                    else
                        // If Creo is not installed in default path, the rule file path is set relative to the Creo directory.
                        directory = Path.GetFullPath(Path.Combine(directory, "..\\\\RuleFiles\\\\SampleRules.dfm"));
                }
                else if (GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.UG)
                {
                    if (directory.Contains("etc"))
                        filenameRule = "\\nx\\RuleFiles\\SampleRules.dfm";
                    else
                        directory = Path.GetFullPath(Path.Combine(directory, "..\\\\RuleFiles\\\\SampleRules.dfm"));
                }
                else if (GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.SOLIDWORKS)
                {
                    if (directory.Contains("etc"))
                        filenameRule = "\\SW\\RuleFiles\\SampleRules.dfm";
                    else
                        directory = Path.GetFullPath(Path.Combine(directory, "..\\\\RuleFiles\\\\SampleRules.dfm"));
                }
                // filenameRule is still empty after the GetFullPath branches, so this append
                // leaves the resolved path unchanged.
                directory += filenameRule;

                // The sample is used only if the file exists; otherwise the list keeps only the
                // browse entry and no rule is selected.
                if (File.Exists(directory))
                {
                    listRuleFile.Add(directory);
                    RuleConfigCollection = listRuleFile;
                    SelectedRuleConfig = RuleConfigCollection[0];
                    SelectedRuleConfigIndex = 0;
                }
            }// end if(idxLastRuleFile == -1)
            else
            {
                // Else part not of onetime use - to be used always when rule config found in dfm-input/Appconfig settings. 

                RuleConfigCollection = listRuleFile;
                // Recent rules exist and no settings folder applies: the list is merged in and the
                // first existing recent rule selected.
                SelectedRuleConfigIndex = RuleConfigCollection.IndexOf(tokens[idxLastRuleFile]);
                SelectedRuleConfig = tokens[idxLastRuleFile];
            }


        }

        // Only for Assembly we show the Analysis Type(Complete or Preselected).
        private void InitializeAsmAnalysisTypeList()
        {
            // Complete is always first, so it is the default and the fallback ProcessInput relies
            // on; PreSelected is offered only when the data model has assembly preselection on.
            List<string> listAsmAnalysisType = new List<string>();
            listAsmAnalysisType.Add(Properties.Resources.WINPUT_AsmAnalysisTypeComplete);
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            if (dataModel != null)
            {
                if (dataModel.IsAssemblyPreSelectionOn())
                    listAsmAnalysisType.Add(Properties.Resources.WINPUT_AsmAnalysisTypePreSelected);
            }
            AsmAnalysisTypeCollection = listAsmAnalysisType;
            SelectedAsmAnalysisType = listAsmAnalysisType[0];
        }
        /// <summary>
        /// Returns null when no entry has the given YearsValue; callers assign the result to
        /// SelectedLifeCycle as it is.
        /// </summary>
        private LifeCycle GetLifeCycle(int inpLifeCycleVal)
        {
            LifeCycle l = null;
            if (listLifeCycle != null && listLifeCycle.Count > 0)
            {
                l = listLifeCycle.Where(val => val.YearsValue == inpLifeCycleVal).FirstOrDefault();
            }
            return l;
        }
        /// <summary>
        /// Matches by display text, used for the stored recent value; returns null when nothing
        /// matches.
        /// </summary>
        private LifeCycle GetLifeCycle(String inpLifeCycleVal)
        {
            LifeCycle l = null;
            l = listLifeCycle.Where(val => val.YearsString == inpLifeCycleVal).FirstOrDefault();

            return l;
        }

        public void ValidateMatCollectionWRTPartMat()
        {
            // Preselects material and grade from the part's own material. Cases are tried in
            // order: sheet-metal assembly placeholder, direct material match, multibody options, a
            // match among each material's grades, and finally showing the unmatched name with
            // errors; no part material clears both selections.
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            DocumentDataManager docInfo = GUIApp.GetGuiAppInstance().GetDocument(DocID);

            if (dataModel != null && !String.IsNullOrEmpty(dataModel.PartMaterial))
            {
                // matchedIdx is the index of the case-insensitive match of the part material, or
                // -1.
                int matchedIdx = MaterialCollection.IndexOf(MaterialCollection.Where(s => s.Equals(dataModel.PartMaterial, StringComparison.OrdinalIgnoreCase)).FirstOrDefault());
                bool isPartMaterialMatched = MaterialCollection.Contains(dataModel.PartMaterial, StringComparer.OrdinalIgnoreCase);

                // Sheet metal assemblies on one CAD type use a component-selection placeholder,
                // inserted at the top of both lists when absent and then selected.
                if (dataModel != null && dataModel.SelectedProcess != null &&
                    (dataModel.SelectedProcess.Equals(Resources.SheetMetal) ||
                    dataModel.SelectedProcess.Equals(Resources.SheetMetalForming))
                    && docInfo != null && docInfo.DocType == RefDefinitions.DfmDocType_e.ASY &&
                    GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.UG)
                {
                    if (!MaterialCollection.Contains(Resources.SMAssemblySelectComp))
                    {
                        MaterialCollection.Insert(0, Resources.SMAssemblySelectComp);
                    }
                    SelectedMaterial = Resources.SMAssemblySelectComp;

                    if (!GradeCollection.Contains(Resources.SMAssemblySelectComp))
                    {
                        GradeCollection.Insert(0, Resources.SMAssemblySelectComp);
                    }
                    SelectedMaterialGrade = Resources.SMAssemblySelectComp;
                }
                        else if (isPartMaterialMatched && matchedIdx != -1)
                        {
                            // A direct match selects the list's own spelling and clears the
                            // material error; the grade error text is still set, but
                            // IsMatGradeAssignmentError shows it only while no grade is selected.
                            SelectedMaterial = MaterialCollection[matchedIdx];
                            MaterialAssignmentError = string.Empty;

                            var selectedProcName = SelectedProcess != null ? SelectedProcess.ProcessName : string.Empty;
                            MatGradeAssignmentError = string.Format(Resources.MsgMaterialConfigurationError,
                                                                    dataModel.PartMaterial, selectedProcName);


                        }
                        else if ((dataModel.SelectedProcess.Equals(Resources.AdditiveManufacturing) ||
                            dataModel.SelectedProcess.Equals(Resources.PrismaticMill)) && dataModel.PartMaterial.Equals(Resources.AdditiveMultiBodyMaterialFromPartOption)
                            && !MaterialCollection.Contains(Resources.AdditiveMultiBodyMaterialFromPartOption))
                        {
                            // Additive or milling multibody parts get the part-material option
                            // inserted at the top and selected, only when it is not already
                            // listed.
                            MaterialCollection.Insert(0, Resources.AdditiveMultiBodyMaterialFromPartOption);
                            SelectedMaterial = MaterialCollection[0];
                        }
                       else if ((dataModel.SelectedProcess.Equals(Resources.InjectionMolding)) && dataModel.PartMaterial.Equals(Resources.IMMultiBodyMaterialFromPartOption))
                       {
                           // InjectionMolding with its multibody option: one material is selected
                           // as is, several get the option inserted and selected, and the grade
                           // list always gets the option; an empty material list clears both
                           // selections.
                           if (MaterialCollection.Count() > 0)
                           {
                               if (MaterialCollection.Count() == 1)
                               {
                                   SelectedMaterial = MaterialCollection[0];
                               }
                               else
                               {
                                   if (!MaterialCollection.Contains(Resources.IMMultiBodyMaterialFromPartOption))
                                   {
                                       MaterialCollection.Insert(0, Resources.IMMultiBodyMaterialFromPartOption);
                                   }
                                   SelectedMaterial = Resources.IMMultiBodyMaterialFromPartOption;
                               }
                               if (!GradeCollection.Contains(Resources.IMMultiBodyMaterialFromPartOption))
                               {
                                   GradeCollection.Insert(0, Resources.IMMultiBodyMaterialFromPartOption);
                               }
                               SelectedMaterialGrade = Resources.IMMultiBodyMaterialFromPartOption;
                           }
                           else
                           {
                               SelectedMaterial = "";
                               SelectedMaterialGrade = "";
                           }
                       }
                        else
                        {
                            // Otherwise UpdateMaterialGrade is called for each material in turn
                            // and the current GradeCollection searched for the part material; the
                            // first material whose grades contain it is selected with that grade
                            // and both errors cleared.
                            bool gradeMatched = false;
                            foreach (string itrMat in MaterialCollection)
                            {
                                UpdateMaterialGrade(itrMat);
                                gradeMatched = GradeCollection.Contains(dataModel.PartMaterial, StringComparer.OrdinalIgnoreCase);
                                if (gradeMatched)
                                {
                                    var gradeMatchedIdx = GradeCollection.FindIndex(s => s.Equals(dataModel.PartMaterial, StringComparison.OrdinalIgnoreCase));
                                    SelectedMaterial = itrMat;
                                    SelectedMaterialGrade = GradeCollection[gradeMatchedIdx];
                                    MaterialAssignmentError = string.Empty;
                                    MatGradeAssignmentError = string.Empty;
                                    break;
                                }
                            }

                            // No match anywhere: the part material is shown as both material and
                            // grade and both error texts are set, naming the part material and
                            // process.
                            if (!isPartMaterialMatched && !gradeMatched)
                            {
                                var partMat = SelectedMaterialGrade = dataModel.PartMaterial;
                                SelectedMaterial = partMat;
                                var selectedProcName = SelectedProcess != null ? SelectedProcess.ProcessName : string.Empty;
                                MaterialAssignmentError = string.Format(Resources.MsgMaterialConfigurationError, partMat, selectedProcName);
                                MatGradeAssignmentError = string.Format(Resources.MsgMaterialConfigurationError, partMat, selectedProcName);
                            }
                        }
                    }
            else
            {
                // No part material: both selections are cleared and the assignment errors set, and
                // the sheet-metal assembly placeholder is still applied.
                SelectedMaterialGrade = null;
                SelectedMaterial = null;
                MaterialAssignmentError = Resources.MsgMaterialAssignmentError;
                MatGradeAssignmentError = Resources.MsgMaterialAssignmentError;

                if (dataModel != null && dataModel.SelectedProcess != null &&
                 (dataModel.SelectedProcess.Equals(Resources.SheetMetal) ||
                  dataModel.SelectedProcess.Equals(Resources.SheetMetalForming))
                 && docInfo != null && docInfo.DocType == RefDefinitions.DfmDocType_e.ASY &&
                 GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.UG)
                {
                    if (!MaterialCollection.Contains(Resources.SMAssemblySelectComp))
                    {
                        MaterialCollection.Insert(0, Resources.SMAssemblySelectComp);
                    }
                    SelectedMaterial = Resources.SMAssemblySelectComp;
                    if (!GradeCollection.Contains(Resources.SMAssemblySelectComp))
                    {
                        GradeCollection.Insert(0, Resources.SMAssemblySelectComp);
                    }
                    SelectedMaterialGrade = Resources.SMAssemblySelectComp;
                }
            }
        }

        public void ValidateImportedMatsWRTCurMats(string strMat, string strGrade)
        {
            // Applies an imported material and grade, material first because its setter resets the
            // grade. For processes other than Assembly and Welding it reports a part-material
            // mismatch as info and, when either value is missing from the current lists, warns and
            // clears both; the info message is posted last.
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;

            if (dataModel == null)
                return;

            SelectedMaterial = strMat;
            SelectedMaterialGrade = strGrade;

            // Material not required for Assembly and Welding Processes
            bool isMatAndGradeRequired = (selectedProcess != null) && (selectedProcess.ProcessName != Resources.Assembly) && (selectedProcess.ProcessName != Resources.Welding);

            string infoMsg = string.Empty;
            if (isMatAndGradeRequired)
            {
                if (!String.IsNullOrEmpty(dataModel.PartMaterial))
                {
                    // Info is given only when the part material matches neither the imported
                    // material nor the imported grade, compared case-insensitively.
                    if (!dataModel.PartMaterial.Equals(strMat, StringComparison.OrdinalIgnoreCase) && !dataModel.PartMaterial.Equals(strGrade, StringComparison.OrdinalIgnoreCase))
                    {
                        infoMsg = string.Format("{0}\n{1}", string.Format(Resources.MsgPartMaterialInfo, dataModel.PartMaterial),
                            string.Format(Resources.MsgSelectedMaterialInfo, strMat));
                    }
                }
                else
                {
                    infoMsg = string.Format("{0}\n{1}", Resources.MsgMaterialAssignmentError,
                        string.Format(Resources.MsgSelectedMaterialInfo, strMat));
                }
                if (
                      !MaterialCollection.Contains(SelectedMaterial, StringComparer.OrdinalIgnoreCase) ||
                      !GradeCollection.Contains(SelectedMaterialGrade, StringComparer.OrdinalIgnoreCase)
                   )
                {
                    String errMsg = string.Format(Resources.MsgMaterialConfigurationError, dataModel.PartMaterial, SelectedProcess.ProcessName);
                    if (!string.IsNullOrEmpty(errMsg))
                        GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, errMsg, StatusBarMessageID.Warning);

                    // Assignment runs right to left: SelectedMaterial becomes null first, its
                    // setter resets the grade, then SelectedMaterialGrade is set to null too.
                    SelectedMaterialGrade = SelectedMaterial = null;
                }
            }

            if (!string.IsNullOrEmpty(infoMsg))
                GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, infoMsg, StatusBarMessageID.Info);
        }

        private InputParameters GetInputParameters()
        {
            DocumentDataManager docInfo = GUIApp.GetGuiAppInstance().GetDocument(DocID);

            InputParameters inputParams = new InputParameters();
            inputParams.RuleFile = GetRuleConfigFile();
            inputParams.Process = string.Empty;
            // Process falls back in order: the selected process, the multi-process string, the
            // combined-process string, then empty.
            if (SelectedProcess != null)
                inputParams.Process = SelectedProcess.ProcessName;
            else if (bIsMultiProcessProfileExecuted)
                inputParams.Process = strSelectedMultiProcesses;
            else if (bIsCombinedProcessExecution)
                inputParams.Process = strSelectedCombinedProcesses;
            inputParams.SubProcess = SelectedSubProcess;
            inputParams.PlantLocation = SelectedPlant;
            // Unparsable quantities become 0 because TryParse writes 0 on failure; a missing life
            // cycle is sent as 1.
            int.TryParse(Quantity, out inputParams.Quantity);
            int.TryParse(AnnualQuantity, out inputParams.AnnualQuantity);
            inputParams.LifeCycle = (SelectedLifeCycle != null) ? SelectedLifeCycle.YearsValue : 1;
            inputParams.Material = SelectedMaterial;
            inputParams.MaterialGrade = SelectedMaterialGrade;
            inputParams.Template = SelectedTemplate;
            inputParams.AnalysisType = SelectedAnalysisType;
            inputParams.AsmAnalysisType = SelectedAsmAnalysisType;

            // Default Analysis Type is Complete - in case the process is not Prismatic Mill
            if ((SelectedProcess != null && inputParams.Process != Resources.PrismaticMill) ||
                (docInfo != null && docInfo.DocType == RefDefinitions.DfmDocType_e.DRW))
            {
                // With the assembly-document check below, the chosen analysis type survives only
                // for PrismaticMill on a part or when no single process is selected; drawings,
                // other processes and PrismaticMill on an assembly get Complete.
                inputParams.AnalysisType = Properties.Resources.WINPUT_AnalysisTypeComplete;
            }

            if ((SelectedProcess != null && inputParams.Process != Resources.Assembly) ||
                 (docInfo != null && docInfo.DocType == RefDefinitions.DfmDocType_e.DRW))
            {
                // The assembly analysis type is kept only for the Assembly process or when no
                // single process is selected; drawings always get Complete.
                inputParams.AsmAnalysisType = Properties.Resources.WINPUT_AsmAnalysisTypeComplete;
            }

            if (SelectedProcess != null && inputParams.Process == Resources.PrismaticMill &&
                (docInfo != null && docInfo.DocType == RefDefinitions.DfmDocType_e.ASY))
            {
                inputParams.AnalysisType = Properties.Resources.WINPUT_AnalysisTypeComplete;
            }

            inputParams.IsManualToolingCostCalculations = IsManualToolingCostCalculations;
            // A null or unknown stock description maps to CUSTOM in SetStockType, and an
            // unparsable custom amount becomes 0.0.
            inputParams.StockType = SetStockType(SelectedStockType);
            if (!Double.TryParse(CustomStock, out inputParams.CustomStockAmount))
                inputParams.CustomStockAmount = 0.0;
            // With automatic tooling cost the field is not parsed, so the placeholder text in
            // ToolingCost never reaches the parameters.
            if (IsManualToolingCostCalculations)
                Double.TryParse(ToolingCost, out inputParams.ToolingCost);
            inputParams.NOofCavities = SelectedNoOfcavity;

            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            if (dataModel != null)
            {
                inputParams.RunnerType = dataModel.GetRunnerType();
                inputParams.RunnerWeightPercentage = dataModel.GetRunnerWeightPercentage();
                inputParams.IsPrefStockSizeRuleSelected = dataModel.IsPreferredStockSizeRuleAvailable;
                inputParams.IsAxialMisalignedRuleSelected = dataModel.IsAxialMisAlignedRuleAvailable;
            }
            inputParams.CuttingProcess = SelectedCuttingProcess;
            return inputParams;
        }

        /// <summary>
        /// Case-insensitive match against each description; anything else, null included, is
        /// treated as CUSTOM.
        /// </summary>
        private StockType SetStockType(String selectedtype)
        {
            if (String.Compare(selectedtype, StockType.STANDARD.GetDescription(), StringComparison.OrdinalIgnoreCase) == 0)
                return StockType.STANDARD;
            else if (String.Compare(selectedtype, StockType.FORGING.GetDescription(), StringComparison.OrdinalIgnoreCase) == 0)
                return StockType.FORGING;
            else if (String.Compare(selectedtype, StockType.DIE_CASTING.GetDescription(), StringComparison.OrdinalIgnoreCase) == 0)
                return StockType.DIE_CASTING;
            else if (String.Compare(selectedtype, StockType.SAND_CASTING.GetDescription(), StringComparison.OrdinalIgnoreCase) == 0)
                return StockType.SAND_CASTING;
            else
                return StockType.CUSTOM;
        }

        private string GetRuleConfigFile()
        {

            return SelectedRuleConfig;
        }

        private void PopulateRuleConfigurations(List<string> listConfigs, bool bNotify = true)
        {
            // Current entries are merged into the caller's list, which is changed in place,
            // skipping nulls, the browse entry and names already present.
            foreach (string _ruleConfig in ListRuleConfig)
            {
                if (null != _ruleConfig && _ruleConfig != Resources.TextBrowseOption)
                {
                    if (!listConfigs.Contains(_ruleConfig))
                        listConfigs.Add(_ruleConfig);
                }
            }
            // Sorted before the browse entry is appended, so browse is always last and Count - 1
            // is its index; the sort uses the default string comparison of full paths.
            listConfigs.Sort();
            listConfigs.Add(Resources.TextBrowseOption);
            // Display names are rebuilt in the same order, keeping both lists index-aligned.
            ListRuleConfigNames.Clear();
            foreach (string j in listConfigs)
            {
                ListRuleConfigNames.Add(Path.GetFileName(j));
            }
            ListRuleConfig = listConfigs;
            // The selected rule is reset on every rebuild without a notification; callers wanting
            // a selection set it again afterwards, as ListRuleFilesFromUserSelectedFolder does.
            selectedRuleConfig = null;

            if (bNotify)
            {
                NotifyPropertyChanged("RuleConfigCollection");
                EnableDisableInputControls();
            }
        }

        private void ListRuleFilesFromUserSelectedFolder()
        {
            using (System.Windows.Forms.OpenFileDialog openFileDlg = new System.Windows.Forms.OpenFileDialog())
            {
                openFileDlg.Filter = "DFM Files (*.dfm)|*.dfm";
                openFileDlg.Multiselect = false;

                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;

                String ruleConfigDirectoryPath = null;
                if (null != dataModel)
                {
                    ruleConfigDirectoryPath = dataModel.GetRuleDirectoryPath();
                }

                // Start folder: the data model's rule directory, else the last rule directory
                // stored in settings, else the local application data folder.
                if (null != ruleConfigDirectoryPath)
                    openFileDlg.InitialDirectory = ruleConfigDirectoryPath;
                else
                {
                    //Try Getting the value from App Settings
                    string strDir = AppDataPorter.GetDefaultValue(RecentRuleConfigDirectory, AppDataCategory.DEFAULT_INPUT);
                    if (strDir == null || String.IsNullOrEmpty(strDir) || String.IsNullOrWhiteSpace(strDir))
                        openFileDlg.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                    else
                        openFileDlg.InitialDirectory = strDir;
                }

                openFileDlg.RestoreDirectory = true;
                openFileDlg.ValidateNames = false;
                openFileDlg.CheckFileExists = true;
                openFileDlg.CheckPathExists = true;

                // Raised just before the modal dialog so the rule selection setters ignore writes
                // while it is open and during the list rebuild below.
                bRuleConfigBrowsingInProgress = true;
                System.Windows.Forms.DialogResult rsltChoice = openFileDlg.ShowDialog();

                if (rsltChoice.Equals(System.Windows.Forms.DialogResult.OK))
                {
                    if (null != openFileDlg.FileName &&
                        0 == string.Compare(Path.GetExtension(openFileDlg.FileName), ".dfm", true))
                    {
                        string ruleConfig = openFileDlg.FileName.Trim();
                        int idx = RuleConfigCollection.IndexOf(ruleConfig);
                        if (idx == -1)
                        {
                            PopulateRuleConfigurations(new List<string>() { ruleConfig });
                            idx = RuleConfigCollection.IndexOf(ruleConfig);
                        }

                        // Assigned after PopulateRuleConfigurations, which resets
                        // selectedRuleConfig to null.
                        selectedRuleConfig = ruleConfig;
                        bRuleConfigBrowsingInProgress = false;
                    }
                }
                else
                {
                    // Cancelling when the list holds only the browse entry leaves no rule
                    // selected; with other rules present the previous selection is kept.
                    if (RuleConfigCollection.Count <= 1)
                    {
                        selectedRuleConfig = string.Empty;
                        SelectedRuleConfigIndex = -1;
                    }
                }
                bRuleConfigBrowsingInProgress = false;

                // The flag is cleared first so this write reaches the setter: a non-empty rule is
                // selected by its index, copied into SelectedRuleConfig and recorded in the data
                // model; otherwise the index becomes -1.
                SelectedRuleConfigIndex = String.IsNullOrEmpty(selectedRuleConfig) ? -1 : RuleConfigCollection.IndexOf(selectedRuleConfig);
            }
        }

        private void UpdateMaterialGrade(string material)
        {
            // Clears the list in place without raising GradeCollection, then resets the grade,
            // whose setter reports the change; grades for a non-empty material are requested with
            // HINT_UPDATE_MATERIAL_GRADE, passing the material and process name.
            GradeCollection.Clear();
            SelectedMaterialGrade = null;


            if (!String.IsNullOrEmpty(material))
            {

                WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                if (widgetManager != null && selectedProcess != null)
                    widgetManager.OnUpdate(new Hint(RefDefinitions.HintType.HINT_UPDATE_MATERIAL_GRADE), new object[] { material, selectedProcess.ProcessName });
            }


            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            DocumentDataManager docInfo = GUIApp.GetGuiAppInstance().GetDocument(DocID);

            // For a sheet metal assembly on one CAD type with the placeholder material, the
            // placeholder is also put in front of the grades and selected.
            if (dataModel.SelectedProcess != null &&
                dataModel.SelectedProcess.Equals(Resources.SheetMetal) &&
                docInfo != null && docInfo.DocType == RefDefinitions.DfmDocType_e.ASY &&
                GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.UG &&
                 material != null && material.Equals(Resources.SMAssemblySelectComp))
            {
                if (!GradeCollection.Contains(Resources.SMAssemblySelectComp))
                {
                    GradeCollection.Insert(0, Resources.SMAssemblySelectComp);
                }
                SelectedMaterialGrade = Resources.SMAssemblySelectComp;
            }

            NotifyPropertyChanged("CanSelectMaterialGrade");
        }

        public void ProcessChanged()
        {
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;

            if (dataModel == null)
                return;

            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            // During an import only a fresh material list is requested; the data model's process
            // and the slider state are left alone.
            if (dataModel.IsImportInProgress)
            {
                if (widgetManager != null)
                    widgetManager.OnUpdate(new Hint(RefDefinitions.HintType.HINT_UPDATE_MATERIAL_COLLECTION), new object[] { GetInputParameters() });
            }
            else
            {

                if (widgetManager != null)
                {
                    // The data model learns the process before the material list is requested, and
                    // the analysis types are raised for PrismaticMill so the getter can adjust the
                    // local option.
                    if (dataModel != null && SelectedProcess != null)
                        dataModel.SelectedProcess = SelectedProcess.ProcessName;
                    widgetManager.OnUpdate(new Hint(RefDefinitions.HintType.HINT_UPDATE_MATERIAL_COLLECTION), new object[] { GetInputParameters() });
                    if ((SelectedProcess != null) && SelectedProcess.ProcessName.Equals(Resources.PrismaticMill))
                    {
                        NotifyPropertyChanged("AnalysisTypeCollection");
                    }
                    // The slider follows the data model's server choice on every process change.
                    isDFXLocalAnalysisSelected = !dataModel.IsServerSelected;
                    EnableDisableInputControls();
                }

                // The DFX recommendation and input message appear only once the license is
                // checked, no material is chosen and profile workflow is off.
                if (isCostLicenseChecked && (SelectedMaterial == null || SelectedMaterial == ""))
                {
                    if (dataModel != null && !dataModel.IsProfileWorkflowEnabled())
                    {
                        // If the DFX server analysis is available, show the recommendation
                        if (IsDFXServerAnalysisTypeVisible)
                        {
                            string message = "";

                            if (!isDFXLocalAnalysisSelected)
                            {
                                message = string.Format("Recommendation: Use DFX Server Analysis\nAssembly Details:\nTotal Number of Components: {0}\nApplicable Rule Count: {1}\nMachine Details:\nNumber of CPUs: {2}\nRAM: {3} GB", dataModel.NumComponents, dataModel.NumApplicableRules, dataModel.NumCPU, dataModel.NRAM);
                                GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, message, StatusBarMessageID.Info);
                            }
                            else
                            {
                                message = string.Format(Properties.Resources.MsgForLocalRecommendation);
                                GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, message, StatusBarMessageID.Info);
                            }


                            HelperClasses.ViewHelper.ShowNotificationWindow(DocID, message, 5);
                        }

                        GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, Resources.MsgInputWidgetLoads, StatusBarMessageID.Info);
                    }
                }// end of IsCost...
            }// if import is not in progress
        }// ProcessChanged ends here.

        private bool IsValidInputProvided()
        {
            bool requiredInputs = false;
            if (SelectedProcess != null)
            {
                // Three groups are checked: required inputs, which depend on whether material is
                // needed; cost inputs, only when cost runs for this process; and existence of the
                // rule file. All must pass together with the cost license flag.
                if (!String.IsNullOrEmpty(SelectedProcess.ProcessName) && DoesSelectedProcessRequireMaterialInput())
                {

                    GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;

                    //Ignore Required Material input valid check
                    //For InjectionMolding process
                    if (!String.IsNullOrEmpty(SelectedProcess.ProcessName)
                        && SelectedProcess.ProcessName.Equals(Resources.InjectionMolding)
                        && dataModel != null && !String.IsNullOrEmpty(dataModel.PartMaterial) && dataModel.PartMaterial.Equals(Resources.IMMultiBodyMaterialFromPartOption))
                    {
                        // In this multibody case neither the rule nor the material is checked.
                        requiredInputs = true;
                    }
                    else
                    {
                        //Check Required Material input for all other cases
                        requiredInputs = !String.IsNullOrEmpty(SelectedRuleConfig) &&
                                       !String.IsNullOrEmpty(SelectedProcess.ProcessName) &&
                                        !String.IsNullOrEmpty(SelectedMaterial) && MaterialCollection.Contains(SelectedMaterial, StringComparer.OrdinalIgnoreCase) &&
                                         (((SelectedProcess.ProcessName.Equals(Resources.AdditiveManufacturing) || SelectedProcess.ProcessName.Equals(Resources.PrismaticMill))
                                         && SelectedMaterial.Equals(Resources.AdditiveMultiBodyMaterialFromPartOption)) ||
                                         (!String.IsNullOrEmpty(SelectedMaterialGrade) && GradeCollection.Contains(SelectedMaterialGrade, StringComparer.OrdinalIgnoreCase)));
                    }
                }
                else
                {
                    // Without material input only a rule and a process name are required.
                    requiredInputs = !String.IsNullOrEmpty(SelectedRuleConfig) &&
                    !String.IsNullOrEmpty(SelectedProcess.ProcessName);
                }
            }

            bool castingInputs = true;
            // Example: with cost active, batch 10, annual 100, a plant chosen and a valid stock
            // value this group passes; an empty plant fails it.
            if (CanCostModuleExecute && IsCostEnabled)
                castingInputs = IsQuantityValueValid && !String.IsNullOrEmpty(SelectedPlant) && IsValidStockInput();

            bool fileExists = true;
            // A rule path no longer on disk makes the input invalid.
            if (!String.IsNullOrEmpty(selectedRuleConfig))
            {
                if (!File.Exists(SelectedRuleConfig))
                    fileExists = false;
            }

            // Check for the cost module only if it supports cost
            return requiredInputs & castingInputs & isCostLicenseChecked & fileExists;
        }

        // Include only .dfm files referred as rulefiles in the setting folder.
        private List<string> GetRuleFilesUnderSettingFolder()
        {
            // The EndsWith filter is needed because a three-letter extension pattern in
            // Directory.GetFiles also matches longer extensions starting with those letters; an
            // empty list comes back when there is no data model or folder.
            GuiDataModel datamodel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            List<string> ruleFilesUnderSettingFolder = new List<string>();
            String strRuleConfigDirectory = null;

            if (null != datamodel)
            {
                strRuleConfigDirectory = datamodel.GetRuleDirectoryPath();
                if (!String.IsNullOrEmpty(strRuleConfigDirectory) && System.IO.Directory.Exists(strRuleConfigDirectory))
                {
                    ruleFilesUnderSettingFolder = System.IO.Directory.GetFiles(strRuleConfigDirectory, "*.dfm")
                        .Where(s => s.EndsWith(".dfm", StringComparison.OrdinalIgnoreCase)).ToList();
                }
            }
            return ruleFilesUnderSettingFolder;
        }

        private void RememberDFMProInputs()
        {
            /*
             * Remember the Recent files
             */
            if (SelectedRuleConfig != null)
            {
                int idxLastRuleFile = -1;
                StringBuilder newRuleFileList = new StringBuilder();

                List<string> listRuleFile = GetConfigRuleFileList(ref idxLastRuleFile);
                List<string> ruleFilesUnderSettingFolder = GetRuleFilesUnderSettingFolder();

                // When the settings folder holds rule files, the stored list is just the selected
                // rule if it lies in that folder, and empty otherwise.
                if (ruleFilesUnderSettingFolder != null && ruleFilesUnderSettingFolder.Count != 0)
                {
                    if (ruleFilesUnderSettingFolder.Contains(SelectedRuleConfig))
                    {
                        newRuleFileList.Append(SelectedRuleConfig + ";");
                    }
                }
                else
                {
                    // Otherwise a most-recent list is built: the selected rule first, then up to
                    // four earlier ones. Example: stored a;b;c;d;e;f with c selected gives
                    // c;a;b;d;e;.
                    newRuleFileList.Append(SelectedRuleConfig + ";");
                    int index = listRuleFile.IndexOf(SelectedRuleConfig);
                    if (index != -1)
                        listRuleFile.Remove(SelectedRuleConfig);

                    int maxFiles = listRuleFile.Count;
                    if (maxFiles > 4)  //limiting upto total 5 files
                        maxFiles = 4;

                    for (int itr = 0; itr < maxFiles; itr++)
                    {
                        // Skips a literal browse label in case one was stored.
                        if (!listRuleFile[itr].Equals("Browse..."))
                            newRuleFileList.Append(listRuleFile[itr] + ";");
                    }
                }
                AppDataPorter.SetDefaultValue(RecentRuleConfigFile, newRuleFileList.ToString(), AppDataCategory.DEFAULT_INPUT);
                // The selected rule's folder becomes the dialog's start folder next time the data
                // model has no rule directory.
                AppDataPorter.SetDefaultValue(RecentRuleConfigDirectory, Path.GetDirectoryName(SelectedRuleConfig), AppDataCategory.DEFAULT_INPUT);
            }
            if (SelectedProcess != null)
            {
                if (SelectedProcess.ProcessName != null)
                    AppDataPorter.SetDefaultValue(RecentProcessType, SelectedProcess.ProcessName, AppDataCategory.DEFAULT_INPUT);
            }
            // Null values are not written, so the previously stored value is kept.
            if (SelectedMaterial != null)
                AppDataPorter.SetDefaultValue(RecentMaterial, SelectedMaterial, AppDataCategory.DEFAULT_INPUT);
            if (selectedMaterialGrade != null)
                AppDataPorter.SetDefaultValue(RecentMaterialGrade, selectedMaterialGrade, AppDataCategory.DEFAULT_INPUT);
            if (selectedAnalysisType != null)
                AppDataPorter.SetDefaultValue(RecentAnalysisType, selectedAnalysisType, AppDataCategory.DEFAULT_INPUT);
            if (selectedAsmAnalysisType != null)
                AppDataPorter.SetDefaultValue(RecentAsmAnalysisType, selectedAsmAnalysisType, AppDataCategory.DEFAULT_INPUT);
            if (selectedSubProcess != null)
                AppDataPorter.SetDefaultValue(RecentSubProcess, selectedSubProcess, AppDataCategory.DEFAULT_INPUT);



        }
        private void RememberCostInputs()
        {
            // Quantities, cavities and stock type are always written; plant, life cycle, cutting
            // process, template and custom amount only when set, and tooling cost only when
            // entered manually.
            if (SelectedPlant != null)
                AppDataPorter.SetDefaultValue(RecentPlant, SelectedPlant, AppDataCategory.DEFAULT_INPUT);
            AppDataPorter.SetDefaultValue(RecentBatchQuantity, Quantity.ToString(), AppDataCategory.DEFAULT_INPUT);
            AppDataPorter.SetDefaultValue(RecentAnnualQuantity, AnnualQuantity.ToString(), AppDataCategory.DEFAULT_INPUT);
            if (IsManualToolingCostCalculations && !string.IsNullOrEmpty(ToolingCost))
                AppDataPorter.SetDefaultValue(RecentToolingCost, ToolingCost.ToString(), AppDataCategory.DEFAULT_INPUT);
            AppDataPorter.SetDefaultValue(RecentNumCavities, SelectedNoOfcavity.ToString(), AppDataCategory.DEFAULT_INPUT);
            if (SelectedLifeCycle != null)
                AppDataPorter.SetDefaultValue(RecentLifeCycle, SelectedLifeCycle.ToString(), AppDataCategory.DEFAULT_INPUT);
            if (!string.IsNullOrEmpty(SelectedCuttingProcess))
                AppDataPorter.SetDefaultValue(RecentCuttingProcess, SelectedCuttingProcess, AppDataCategory.DEFAULT_INPUT);
            if (!string.IsNullOrEmpty(SelectedTemplate))
                AppDataPorter.SetDefaultValue(RecentTemplate, SelectedTemplate, AppDataCategory.DEFAULT_INPUT);
            if (selectedStockType.ToString() != null)
                AppDataPorter.SetDefaultValue(RecentStockType, selectedStockType.ToString(), AppDataCategory.DEFAULT_INPUT);
            if (!string.IsNullOrEmpty(strCustomStockVal))
                AppDataPorter.SetDefaultValue(RecentCustomStockAmount, strCustomStockVal, AppDataCategory.DEFAULT_INPUT);
        }

        private void GetRecentDFMProInputs()
        {

            //Check for process type set and then do something
            string strPartProcess = GUIApp.GetGuiAppInstance().PartProcess;
            string recentProcessType;
            bool bIsPrismaticMillPartProcess = false;
            // The part's own process wins when it is listed and enabled; otherwise the last stored
            // process is tried. Disabled processes are never selected here.
            if (!String.IsNullOrEmpty(strPartProcess))
            {
                recentProcessType = GUIApp.GetGuiAppInstance().PartProcess;
                for (int index = 0; index < ProcessCollection.Count(); index++)
                {
                    if (ProcessCollection[index].ProcessName == recentProcessType && ProcessCollection[index].IsEnabled)
                    {
                        SelectedProcessIndex = index;
                        // Set for any matching part process, whatever its name; it only records
                        // that the part process was applied.
                        bIsPrismaticMillPartProcess = true;
                        break;
                    }
                }
            }
            if (!bIsPrismaticMillPartProcess)
            {
                recentProcessType = AppDataPorter.GetDefaultValue(RecentProcessType, AppDataCategory.DEFAULT_INPUT);
                for (int index = 0; index < ProcessCollection.Count(); index++)
                {
                    if (ProcessCollection[index].ProcessName == recentProcessType && ProcessCollection[index].IsEnabled)
                    {
                        SelectedProcessIndex = index;
                        break;
                    }
                }
            }
            // Stored choices are applied only when the current lists contain them.
            string strRecentAnalysisType = AppDataPorter.GetDefaultValue(RecentAnalysisType, AppDataCategory.DEFAULT_INPUT);
            if (!string.IsNullOrEmpty(strRecentAnalysisType) && ListAnalysisType.Contains(strRecentAnalysisType))
                SelectedAnalysisType = strRecentAnalysisType;

            string strRecentSubProcess = AppDataPorter.GetDefaultValue(RecentSubProcess, AppDataCategory.DEFAULT_INPUT);
            if (!string.IsNullOrEmpty(strRecentSubProcess) && ListSubProcess.Any(sp => sp.ProcessName == strRecentSubProcess))
                SelectedSubProcess = ListSubProcess.Where(sp => sp.ProcessName == strRecentSubProcess).FirstOrDefault().ProcessName;
            string strRecentAsmAnalysisType = AppDataPorter.GetDefaultValue(RecentAsmAnalysisType, AppDataCategory.DEFAULT_INPUT);
            if (!string.IsNullOrEmpty(strRecentAsmAnalysisType) && ListAsmAnalysisType.Contains(strRecentAsmAnalysisType))
                SelectedAsmAnalysisType = strRecentAsmAnalysisType;



        }

        private void GetRecentCostInputs()
        {
            // Stored values override the defaults just set; plant, template and cutting process
            // only when listed, quantities without any check, left to the validators to judge.
            string strPlant = AppDataPorter.GetDefaultValue(RecentPlant, AppDataCategory.DEFAULT_INPUT);
            if (!string.IsNullOrEmpty(strPlant) && ListPlant.Contains(strPlant))
                SelectedPlant = strPlant;
            string strBatchQty = AppDataPorter.GetDefaultValue(RecentBatchQuantity, AppDataCategory.DEFAULT_INPUT);
            if (!string.IsNullOrEmpty(strBatchQty))
                Quantity = strBatchQty;
            string strAnnualQty = AppDataPorter.GetDefaultValue(RecentAnnualQuantity, AppDataCategory.DEFAULT_INPUT);
            if (!string.IsNullOrEmpty(strAnnualQty))
                AnnualQuantity = strAnnualQty;
            string strToolingCost = AppDataPorter.GetDefaultValue(RecentToolingCost, AppDataCategory.DEFAULT_INPUT);
            if (!string.IsNullOrEmpty(strToolingCost))
                if (IsManualToolingCostCalculations) ToolingCost = strToolingCost;
            string strTemplate = AppDataPorter.GetDefaultValue(RecentTemplate, AppDataCategory.DEFAULT_INPUT);
            if (!string.IsNullOrEmpty(strTemplate) && ListTemplates.Contains(strTemplate))
                SelectedTemplate = strTemplate;

            string strCuttingProcess = AppDataPorter.GetDefaultValue(RecentCuttingProcess, AppDataCategory.DEFAULT_INPUT);
            if (!string.IsNullOrEmpty(strCuttingProcess) && ListCuttingProcess.Contains(strCuttingProcess))
                SelectedCuttingProcess = strCuttingProcess;
            string strLifeCycle = AppDataPorter.GetDefaultValue(RecentLifeCycle, AppDataCategory.DEFAULT_INPUT);
            if (!string.IsNullOrEmpty(strLifeCycle))
                SelectedLifeCycle = GetLifeCycle(strLifeCycle);
            string strNumCavities = AppDataPorter.GetDefaultValue(RecentNumCavities, AppDataCategory.DEFAULT_INPUT);
            if (!string.IsNullOrEmpty(strNumCavities))
            {
                // The stored cavity count must be one of the current choices, which depend on the
                // selected process.
                int id = Int32.Parse(strNumCavities);
                if (ListNumberOfCavities.Contains(id))
                    SelectedNoOfcavity = id;
            }

            string strStockType = AppDataPorter.GetDefaultValue(RecentStockType, AppDataCategory.DEFAULT_INPUT);
            // Applied even when not a listed description; GetInputParameters then maps it to
            // CUSTOM.
            if (!string.IsNullOrEmpty(strStockType))
                SelectedStockType = strStockType;

            string strCustomStockAmt = AppDataPorter.GetDefaultValue(RecentCustomStockAmount, AppDataCategory.DEFAULT_INPUT);
            if (!string.IsNullOrEmpty(strCustomStockAmt))
                CustomStock = strCustomStockAmt;

            isIMProcessSelected = ((selectedProcess != null) && (selectedProcess.ProcessName == Resources.InjectionMolding));
        }

        private void SetPartParameterInputs(InputParameters iInputParameters)
        {
            // Zero or empty values keep the current input, so only provided fields overwrite the
            // widget; cavities must be among the current choices and the stock type a defined enum
            // value.
            if (iInputParameters != null)
            {
                if (!string.IsNullOrEmpty(iInputParameters.PlantLocation))
                    SelectedPlant = iInputParameters.PlantLocation;
                if (iInputParameters.Quantity != 0)
                    Quantity = iInputParameters.Quantity.ToString();
                if (iInputParameters.AnnualQuantity != 0)
                    AnnualQuantity = iInputParameters.AnnualQuantity.ToString();
                if (IsManualToolingCostCalculations)
                {
                    if (iInputParameters.ToolingCost != 0)
                        ToolingCost = iInputParameters.ToolingCost.ToString();
                }
                if (!string.IsNullOrEmpty(iInputParameters.Template))
                    SelectedTemplate = iInputParameters.Template;
                if (iInputParameters.LifeCycle != 0)
                {
                    SelectedLifeCycle = GetLifeCycle(iInputParameters.LifeCycle);
                }
                if (iInputParameters.NOofCavities != 0)
                {
                    if (ListNumberOfCavities.Contains(iInputParameters.NOofCavities))
                        SelectedNoOfcavity = iInputParameters.NOofCavities;
                }
                if (Enum.IsDefined(typeof(StockType), iInputParameters.StockType))
                    SelectedStockType = iInputParameters.StockType.GetDescription();
            }
        }

        private void EnableDisableInputControls()
        {
            // Re-raises every computed flag; none of them store state, so this is how the view
            // learns that something they read has changed. Called from most setters and at the
            // start of every OnUpdate.
            NotifyPropertyChanged("IsMaterialEnabled");
            NotifyPropertyChanged("IsMaterialGradeEnabled");
            NotifyPropertyChanged("CanSelectMaterialGrade");
            NotifyPropertyChanged("CanSelectRuleConfig");
            NotifyPropertyChanged("CanEditQuantity");
            NotifyPropertyChanged("IsToolingCostEnabled");
            NotifyPropertyChanged("IsInputChangesAllowedFlag");
            NotifyPropertyChanged("CanEnableCtrl");
            NotifyPropertyChanged("CanEnableAsmAnalysisType");
            NotifyPropertyChanged("CanStartAnalysis");
            NotifyPropertyChanged("IsAnalysisTypeVisible");
            NotifyPropertyChanged("IsSubProcess");
            NotifyPropertyChanged("IsAsmAnalysisTypeVisible");
            NotifyPropertyChanged("IsDFXServerAnalysisTypeVisible");
            NotifyPropertyChanged("isDFXLocalAnalysisSelected");
            NotifyPropertyChanged("DFXServerLabelBackground");
            NotifyPropertyChanged("DFXLocalLabelBackground");
            NotifyPropertyChanged("DFXServerLabelBorderBackground");
            NotifyPropertyChanged("DFXLocalLabelBorderBackground");
            NotifyPropertyChanged("IsDFXServerSliderEnable");
            NotifyPropertyChanged("DFXServerSliderOpacity");
        }

        private void ManageVisibilityOnProcessChange()
        {
            isIMProcessSelected = ((selectedProcess != null) && (selectedProcess.ProcessName == Resources.InjectionMolding));
            // Cavity and tooling cost fields share one visibility, true for processes DataHelper
            // marks as supporting tooling cost; the cutting process is shown only for SheetMetal.
            IsNoOfCavitiesVisible = IsToolingCostVisible = selectedProcess != null && DataHelper.IsToolingCostSupportedProcess(SelectedProcess.ProcessName);
            IsCuttingProcessVisible = selectedProcess != null && selectedProcess.ProcessName == Resources.SheetMetal;
            CanCostModuleExecute = selectedProcess != null && DataHelper.IsCostModuleSupportedProcess(SelectedProcess.ProcessName, DocID);
            // The old list is cleared in place; if the fields are hidden no new list is set, so
            // the choices stay empty. InjectionMolding offers 1, 2, 3, 4, 8 and 16 cavities, other
            // tooling processes only 1, and the first entry is selected.
            listNumberOfCavities.Clear();
            if (IsNoOfCavitiesVisible)
            {
                List<int> recentNumCavity;

                if (!isIMProcessSelected)
                {
                    recentNumCavity = new List<int> { 1 };
                }
                else
                {
                    recentNumCavity = new List<int> { 1, 2, 3, 4, 8, 16 };
                }
                ListNumberOfCavities = recentNumCavity;
                SelectedNoOfcavity = listNumberOfCavities[0];
            }
        }

        private void ChangeQuantityTextBoxProperties()
        {
            // Tooltips default to the values and colours to black, then each failed check
            // overrides them; later checks win, so a range error replaces the batch-above-annual
            // tooltip on the offending box.
            BatchQuantityToolTip = Quantity;
            AnnualQuantityToolTip = AnnualQuantity;
            System.Windows.Media.SolidColorBrush stdColor = Brushes.Black;
            System.Windows.Media.Brush bAnnualQuantityColor = stdColor;
            BatchQuantityForeground = stdColor;
            AnnualQuantityForeground = bAnnualQuantityColor;

            // Unparsable text reads as 0, which fails the > 0 test. Example: batch 80 with annual
            // 50 turns both boxes red with the cross tooltips; batch 0 turns only the batch box
            // red.
            long currentAnnualQty = -1;
            bool annualConverted = long.TryParse(AnnualQuantity, out currentAnnualQty);
            long batchQty = -1;
            bool batchConverted = long.TryParse(Quantity, out batchQty);

            if (batchQty > currentAnnualQty)
            {
                AnnualQuantityToolTip = Resources.TooltipforInvalidAnnualQuantityAgainstBatchQuantity;
                BatchQuantityToolTip = Resources.TooltipforInvalidBatchQuantityAgainstAnnualQuantity;
                System.Windows.Media.SolidColorBrush refColor = Brushes.Red;
                bAnnualQuantityColor = refColor;
                BatchQuantityForeground = refColor;
                AnnualQuantityForeground = bAnnualQuantityColor;
            }

            if ((batchQty > 1000000000 || !(batchQty > 0)))
            {
                BatchQuantityToolTip = Resources.TooltipforInvalidBatchQuantity;
                BatchQuantityForeground = Brushes.Red;
            }

            if ((currentAnnualQty > 1000000000 || !(currentAnnualQty > 0)))
            {
                AnnualQuantityToolTip = Resources.TooltipforInvalidAnnualQuantity;
                AnnualQuantityForeground = Brushes.Red;
            }

        }

        /// <summary>
        /// True only when the process supports tooling cost and the cost module supports it for
        /// this document; decides whether IsValidQuantityInput also checks the tooling cost.
        /// </summary>
        public bool IsCastingProcessWithCost()
        {
            if (SelectedProcess == null)
                return false;

            return (DataHelper.IsToolingCostSupportedProcess(SelectedProcess.ProcessName) 
                && DataHelper.IsCostModuleSupportedProcess(SelectedProcess.ProcessName, DocID));
        }

        private bool GetMaterialVisibility()
        {
            // Drawings and a missing document hide the material; assemblies show it only for one
            // CAD type.
            DocumentDataManager docMgr = GUIApp.GetGuiAppInstance().GetDocument(DocID);
            if (docMgr == null)
                return false;

            //If the Doc type is PRT always show the material
            if (docMgr.DocType == RefDefinitions.DfmDocType_e.PRT ||
                (docMgr.DocType == RefDefinitions.DfmDocType_e.ASY && RefDefinitions.CADTypes.UG == GUIApp.GetGuiAppInstance().CurrentCadType))
                return true;
            return false;

        }

        private bool DoesSelectedProcessRequireMaterialInput()
        {
            bool reqMatInput = false;
            if (SelectedProcess != null)
            {
                DocumentDataManager docMgr = GUIApp.GetGuiAppInstance().GetDocument(DocID);
                // Material is needed when it is visible and the cost module handles the process;
                // otherwise the rule's map decides, and a process absent from the map needs none.
                bool isSelectedProcSupportsCost = GUIApp.GetGuiAppInstance().CanCostModuleExecute() && DataHelper.IsCostModuleSupportedProcess(SelectedProcess.ProcessName, DocID);
                bool matInputReq = GetMaterialVisibility() && isSelectedProcSupportsCost;
                reqMatInput = matInputReq;
                if (!matInputReq)
                {
                    // Map lookups use the exact process name as key.
                    if (mapProcessAndMatInputReq.ContainsKey(SelectedProcess.ProcessName))
                        reqMatInput = mapProcessAndMatInputReq[SelectedProcess.ProcessName];

                    // For assemblies, material input is required only for sheet metal and additive manufacturing processes.
                    if (reqMatInput)
                        if (GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.UG ||
                            GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.NONAPI ||
                            GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.DASSAULTSYSTEMES_CATIA_V5)
                            if (docMgr.DocType == RefDefinitions.DfmDocType_e.ASY &&
                                SelectedProcess.ProcessName != Resources.SheetMetal && SelectedProcess.ProcessName != Resources.SheetMetalForming && SelectedProcess.ProcessName != Resources.AdditiveManufacturing)
                                reqMatInput = false;
                }
            }
            return reqMatInput;
        }

        private bool CheckManulToolingCostEnable()
        {
            // Settings are updated for the document before the data model's tooling cost mode is
            // read; no data model means automatic cost.
            GUIApp.GetGuiAppInstance().UpdateSettings(DocID);

            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            if (dataModel != null)
                return dataModel.IsManualToolingCostCalculations();
            else
                return false;
        }

        private void SetProcessFromSelectedRule(List<string> listProcessTypes)
        {
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            // Selection is reset before processes are enabled, so the final choice comes only from
            // the loop at the end.
            SelectedProcessIndex = -1;

            foreach (string strProcessType in listProcessTypes)
            {
                foreach (InputProcess process in ListProcess)
                {
                    if (process.ProcessName == strProcessType)
                        process.IsEnabled = true;

                    // A rule naming PrismaticMill also enables Turn.
                    if (strProcessType == Resources.PrismaticMill && process.ProcessName == Resources.Turn)
                        process.IsEnabled = true;
                }
            }
            bool isAssemblyDocType = false;
            DocumentDataManager docInfo = GUIApp.GetGuiAppInstance().GetDocument(DocID);
            if (docInfo != null)
            {
                // Only assemblies on the two CAD types tested get the assembly-family handling.
                if (docInfo.DocType == RefDefinitions.DfmDocType_e.ASY &&
                    (GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.PTC ||
                    GUIApp.GetGuiAppInstance().CurrentCadType == RefDefinitions.CADTypes.UG))
                    isAssemblyDocType = true;
            }
            // If the doc type is assembly, we have to handle Tubing,Cabling & Assembly process
            // Enable Assembly when only its sub-categories are present in the rule

            if (isAssemblyDocType)
            {
                bool isAssemblyPresent = false;
                bool isAssemblySubCategoriesPresent = false;
                foreach (string processType in listProcessTypes)
                {
                    if (processType == Resources.Assembly)
                    {
                        isAssemblyPresent = true;
                    }
                    else if (processType == Resources.Tubing || processType == Resources.Cabling || processType == Resources.Welding)
                    {
                        isAssemblySubCategoriesPresent = true;
                    }
                }
                // Example: a rule listing Tubing and Welding but not Assembly still enables
                // Assembly.
                if (!isAssemblyPresent && isAssemblySubCategoriesPresent)
                {
                    foreach (var process in ListProcess)
                    {
                        if (process.ProcessName == Resources.Assembly)
                        {
                            if (!process.IsEnabled)
                            {
                                process.IsEnabled = true;
                            }
                            break;
                        }
                    }
                }
            }


            // The first enabled process in the sorted list becomes the selection; with none
            // enabled it stays -1.
            for (int index = 0; index < ProcessCollection.Count(); index++)
            {
                if (ProcessCollection[index].IsEnabled)
                {
                    SelectedProcessIndex = index;
                    break;
                }
            }
            NotifyPropertyChanged("SelectedProcessIndex");
            NotifyPropertyChanged("SelectedProcess");
        }

        private bool BindRuleListFromSettingFilePath()
        {
            // Merges the settings folder's .dfm files into the rule list and reports whether there
            // were any; PopulateRuleConfigurations runs even for an empty folder, which also
            // resets the selected rule.
            GuiDataModel datamodel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            String strRuleConfigDirectory = null;

            if (null != datamodel)
            {
                strRuleConfigDirectory = datamodel.GetRuleDirectoryPath();
                if (!String.IsNullOrEmpty(strRuleConfigDirectory) && System.IO.Directory.Exists(strRuleConfigDirectory))
                {
                    List<string> ruleFilesUnderSettingFolder = System.IO.Directory.GetFiles(strRuleConfigDirectory, "*.dfm")
                        .Where(s => s.EndsWith(".dfm", StringComparison.OrdinalIgnoreCase)).ToList();
                    PopulateRuleConfigurations(ruleFilesUnderSettingFolder);
                    if (ruleFilesUnderSettingFolder.Count != 0)
                        return true;
                }
            }
            return false;
        }

        private bool IsAnalysisComplete()
        {
            // An analysis running in the background or for another document blocks the start but
            // sets canStartAnalysis, so the button is ready once that run ends.
            bool analyisRunningInBG = GUIApp.GetGuiAppInstance().IsAnalysisRunningInBackground();
            bool analyisRunningForOtherDocuments = GUIApp.GetGuiAppInstance().IsAnalysisRunningForOtherDocuments(DocID);
            analyisRunningInBG = analyisRunningInBG || analyisRunningForOtherDocuments;
            if (analyisRunningInBG)
                canStartAnalysis = true;

            DocumentDataManager docInfo = GUIApp.GetGuiAppInstance().GetDocument(DocID);
            // Without a document the schema counts as not modifiable, which blocks the start.
            bool canNewAnalysisStart = (null != docInfo) ? docInfo.CanSchemaModify() : false;

            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            bool isImportInProgress = (dataModel != null) ? dataModel.IsImportInProgress : false;

            bool inputValidityCheck = IsValidInputProvided();

            // Outside a run canStartAnalysis simply follows input validity; during a run it keeps
            // the value ProcessInput or a hint set.
            if (!isAnalysisInProgress)
                canStartAnalysis = inputValidityCheck;

            // Tooltip priority by overwrite order: a running analysis beats data writing, which
            // beats invalid input, which beats the plain start text.
            ToolTipOkBtn = Resources.MsgStartAnalysis;
            if (!inputValidityCheck)
                ToolTipOkBtn = Resources.MsgInvalidInput;
            if (!canNewAnalysisStart)
                ToolTipOkBtn = Resources.MsgDataWritingInProgress;
            if (analyisRunningInBG)
                ToolTipOkBtn = Resources.MsgAnalysisRunning;

            NotifyPropertyChanged("ToolTipOkBtn");

            // Example: valid input, nothing running, no import, schema modifiable and no run in
            // progress give true; an import in progress alone gives false.
            return ((canStartAnalysis && !analyisRunningInBG && !isImportInProgress) && inputValidityCheck && canNewAnalysisStart);
        }

        private bool IsInputChangesAllowed()
        {
            // Inputs are locked while an analysis runs in the background or the document's schema
            // cannot be modified; a missing document locks them too.
            bool analyisRunningInBG = GUIApp.GetGuiAppInstance().IsAnalysisRunningInBackground();
            DocumentDataManager docInfo = GUIApp.GetGuiAppInstance().GetDocument(DocID);
            bool canNewAnalysisStart = (null != docInfo) ? docInfo.CanSchemaModify() : false;

            return !analyisRunningInBG && canNewAnalysisStart;
        }

        private void HandleInputModification(bool bRaiseInputModifiedHint = false)
        {
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            if (null == dataModel || null == widgetManager)
                return;

            //HandleInputModification does for granular level input change (cost input) also.
            //Cost Input can be set in thrid party cost system, when it happens this method
            // give callback to the dfm-pro to update the settings which intern results in invocation
            // of this method.
            if (dataModel.IsImportInProgress || !isWidgetInitialized)
                return;

            // The snapshot is taken after the guards, so no parameters are built during imports or
            // initialisation.
            InputParameters inputParams = GetInputParameters();

            // Update runner type and weight percentage in widget window border
            UtilityHelper.UpdateWidgetBackground(DocID, inputParams);

            // Only callers passing true raise HINT_INPUT_MODIFIED; the others just refresh the
            // widget background.
            if (null != widgetManager && bRaiseInputModifiedHint)
                widgetManager.OnUpdate(new Hint(RefDefinitions.HintType.HINT_INPUT_MODIFIED), new object[] { inputParams });
        }

        private string ConcatMultiProcessString(List<string> ilistofMultiProcess)
        {
            // Joins names with the separator plus a space. Example: [Assembly, Tubing, Welding]
            // gives "Assembly, Tubing, Welding"; an empty list gives an empty string.
            string concatenatedString = "";

            if (ilistofMultiProcess.Count() > 0)
            {
                concatenatedString += ilistofMultiProcess[0];

                for (int itr = 1; itr < ilistofMultiProcess.Count(); ++itr)
                {
                    concatenatedString += multiProcessSeperator;
                    concatenatedString += " ";
                    concatenatedString += ilistofMultiProcess[itr];
                }
            }
            return concatenatedString;
        }

        public void EvaluateMultiProcessData()
        {
            // With Assembly selected, collects the assembly-family processes among the rule map's
            // keys; two or more switch to combined execution with their joined names. Example:
            // keys Assembly, Welding, Turn give "Assembly, Welding", in the map's key order.
            if (selectedProcess.ProcessName == Resources.Assembly)
            {
                List<string> filteredProcessList = new List<string>();
                List<string> fullProcessList = new List<string>(mapProcessAndMatInputReq.Keys);
                foreach (string processType in fullProcessList)
                {
                    if (processType == Resources.Tubing 
                        || processType == Resources.Cabling 
                        || processType == Resources.Welding
                        || processType == Resources.Assembly)
                    {
                        filteredProcessList.Add(processType);
                    }
                }
                if (filteredProcessList.Count() > 1)
                {
                    IsCombinedProcessExecution = true;
                    SelectedCombinedProcesses = ConcatMultiProcessString(filteredProcessList);
                    // Written after the combined flags: the index setter keeps them because -1
                    // resolves to no single process.
                    SelectedProcessIndex = -1;
                }
            }
        }

        public void RemoveNonExistingRuleFileFromList(int index)
        {
            // The bound excludes the last entry, the browse option, which is never removed. Both
            // parallel lists lose the same index; no notification is raised and the selected rule
            // is left untouched.
            if (index >= 0 && index < (RuleConfigCollection.Count-1))
            {
                ListRuleConfig.RemoveAt(index);
                ListRuleConfigNames.RemoveAt(index);
            }
        }
       #endregion

        #region Private_Variables

        private List<string> ListStockType;
        private string selectedStockType;
        private string strCustomStockVal;
        private bool isCustomStockTypeSelected;
        private ObservableCollection<string> ListMaterial;
        private string selectedMaterial;
        /// <summary>
        /// Full rule-file paths with the browse label always last; ListRuleConfigNames holds the
        /// matching file names at the same indices.
        /// </summary>
        private List<string> ListRuleConfig;
        private int selectedNoOfcavity;
        private List<string> listTemplates;
        private string selectedTemplate;
        private List<string> listCuttingProcess;
        private string selectedCuttingProcess;
        private List<LifeCycle> listLifeCycle;
        private LifeCycle selectedLifeCycle;
        private string selectedRuleConfig;
        /// <summary>
        /// Sorted by ProcessName on assignment; each InputProcess.IsEnabled marks whether the
        /// current rule covers it.
        /// </summary>
        private List<InputProcess> ListProcess;
        private InputProcess selectedProcess;
        /// <summary>
        /// Quantities and tooling cost are kept as raw text and parsed on demand.
        /// </summary>
        private string strBatchQuantity;
        private string batchQuantityToolTip;
        private Brush batchQuantityForeground;
        private string toolingCost;
        private string annualQuantity;
        private string annualQuantityToolTip;
        private Brush annualQuantityForeground;
        private List<string> ListPlant;
        private string selectedPlant;
        /// <summary>
        /// -1 means no process; selectedProcess is recomputed from this index by the setter.
        /// </summary>
        private int selectedProcessIndex;
        /// <summary>
        /// -1 means no rule; the browse entry's index is never stored here.
        /// </summary>
        private int selectedRuleConfigIndex;
        private ObservableCollection<string> ListRuleConfigNames;
        #endregion
    }
}
