/*
 * Holds the plain input record and the WPF-bindable list items used by the GUI. InputParameters
 * gathers one run's analysis inputs as public fields: rule file, process, material, stock, mold,
 * cutting, entity lists and flags. Instance is one reported item in the review list. Its
 * selection, background brush, derived foreground and computed icon path are linked through
 * PropertyChanged, so setting one property tells bindings to re-read the others. MachineSetup
 * groups FeatureGroup items under a named setup with a direction, arrow end points and a highlight
 * brush tied to selection. InputProcess and InputSubProcess are selectable entries whose tooltip
 * is refreshed whenever IsEnabled is set.
 */
using System;
using GUI.HelperClasses;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Media;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace GUI
{
    #region Data Objects common for all category ***
    /// <summary>
    /// Mutable bag of public fields with no validation; list fields stay null until a caller
    /// assigns them.
    /// </summary>
    public class InputParameters
    {
        #region RULE - PROCESS MATCH ***
        public string RuleFile;
        public string Process;
        public string SubProcess;
        public string SecondaryProcess;
        public string PlantLocation;
        public int Quantity;
        public string Material;
        public string MaterialGrade;
        public string AnalysisType;
        public string AsmAnalysisType;
        #endregion
        #region STOCK FILE ***
        public HelperClasses.StockType StockType;
        public double CustomStockAmount;
        public int AnnualQuantity;
        public int LifeCycle;
        #endregion
        #region MOLD AND TOOLING PARAMETERS ***
        public int NOofCavities;
        public string RunnerType;
        public double RunnerWeightPercentage;
        public double ToolingCost;
        public bool IsManualToolingCostCalculations;
        public string Template;
        #endregion
        #region CUTTING FILE ***
        public string CuttingProcess;
        public double NominalPartThickness;
        #endregion
        #region INVOLVED ENTITIES ***
        public List<Entity> SecPullDirectionEntities;
        public List<Entity> MachineRegionAnalysisEntities;
        public List<Entity> PullDirectionEntities;
        public List<Entity> GateAreaEntities;
        #endregion
        #region  OTHERS ***
        public HelperClasses.StockShape StockShape;
        public int CurrentWorkflowStage;
        public ThermoformingMoldTypes ThermoMoldType;
        public InjectionMoldTypes InjectionMoldType;
        public bool IsAutoComputePartNominalThicknessCheck;
        public string MachiningRegionType;
        public SolidColorBrush EntityColor;
        public RunAnalysisType RunAnalysisType;
        public DFXServerData ServerResponseData;
        #endregion
        #region ADDITIONAL ATTRIBUTES
        /// <summary>
        /// These flags start false, so a fresh InputParameters reports none of these options as
        /// chosen.
        /// </summary>
        public bool IsMoldClassificationCheck = false;
        public bool IsEditMachineSetupCheck = false;
        public bool IsDisplayMachineSetupAvailable = false;
        public bool IsMultiBodyPart = false;
        public bool IsIntermediateExportImport = false;
        public bool IsPrefStockSizeRuleSelected = false;
        public bool IsAxialMisalignedRuleSelected = false;
        public bool IsMachinedColorFacesExistInModel = false;
        #endregion
        #region Overriden Methods
        /// <summary>
        /// Two parameter sets count as equal when RuleFile, Process, SubProcess, Material and
        /// MaterialGrade match by string value, and all other fields are ignored. If obj is null or
        /// not an InputParameters, the method returns true. For example, two sets that differ only
        /// in Quantity (10 vs 500) compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            InputParameters inputQuery = obj as InputParameters;
            if (this == null || inputQuery == null)
                return true;
            else if (RuleFile != inputQuery.RuleFile || Process != inputQuery.Process || SubProcess != inputQuery.SubProcess || Material != inputQuery.Material
                || MaterialGrade != inputQuery.MaterialGrade)
                return false;
            else
                return true;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion
    }
    #endregion
    #region REVIEW TAB DATA OBJECTS *
    /// <summary>
    /// One item in the review list. Background, foreground, icon and selection changes are reported
    /// through PropertyChanged so a bound list item redraws itself.
    /// </summary>
    public class Instance : INotifyPropertyChanged
    {
        // Property containing the instance details in string format for the Review CTab Instance list item.
        public string InstanceName { get; private set; } // Name of instance [ Name could be entity unique id, auxiliary unique id, point etc. ]
        public int InstanceNumber { get; private set; } // Number of instance in analysis report

        /// <summary>
        /// Falls back to a generated label when InstanceName is null or empty. With InstanceNumber
        /// 3 this gives the LabelInstance resource text followed by " [ 3 ]".
        /// </summary>
        public string InstanceDisplayName
        {
            get
            {
                var name = InstanceName;
                if (string.IsNullOrEmpty(InstanceName))
                    name = string.Format("{0} [ {1} ]", Properties.Resources.LabelInstance, InstanceNumber);
                return name;
            }
        }
        public string InstanceID { get; private set; } // Unique id of instance in model explorer, x3d and mapping data file
        public int RuleID { get; private set; } // Rule id 

        public string InstanceToolTip { get; private set; } // ToolTip of instance, generally angle deviation of Inner/outer cylinder, cone etc.

        
        public string RuleModuleName { get; set; }
        
        public string AssociatedComponentPath { get; set; }

        
        public List<string> PartNames { get; set; }
       
        private SolidColorBrush bkgBrush;
        /// <summary>
        /// The foreground is computed from this brush, so the setter raises change events for both
        /// names to make bindings fetch the matching text colour.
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
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("StackPanelBackground"));

                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("StackPanelForeGround"));
            }
        }

        /// <summary>
        /// Compares by reference against SystemColors.HighlightBrush and returns a new brush on
        /// each read: white text on the highlight brush, black otherwise, including when the
        /// background is null.
        /// </summary>
        public SolidColorBrush StackPanelForeGround
        {
            get
            {
                SolidColorBrush foregroundBrush = new SolidColorBrush();
                if (StackPanelBackground == SystemColors.HighlightBrush)
                    foregroundBrush.Color = Colors.White;
                else
                    foregroundBrush.Color = Colors.Black;

                return foregroundBrush;
            }
        }
        /// <summary>
        /// Read and reset to false only in the plain branch of the IsSelected setter, so it forces
        /// one assignment to select and then stops applying.
        /// </summary>
        public bool IsSelectedByScatter { get; set; } // Added to prevent Deselection of Instances while handling Events in Scatter plot

        private bool isSelected;
        /// <summary>
        /// The setter gives LeftCtrl special handling so that Ctrl-clicks add to or toggle a
        /// multi-selection instead of replacing it. IsSelected is raised on every path, even when
        /// the stored value does not change.
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                // With Ctrl held, a request to deselect is turned into keeping the item
                // highlighted, unless ClearSelection has just set removedSel. This keeps earlier
                // picks when the list control clears the others.
                if (Keyboard.IsKeyDown(Key.LeftCtrl) && !value && !removedSel)
                {
                    StackPanelBackground = SystemColors.HighlightBrush;
                    isSelected = true;
                }

                else if (Keyboard.IsKeyDown(Key.LeftCtrl) && value != false && isSelected)
                {
                    // With Ctrl held, selecting an item that is already selected toggles it off.
                    // This clears the highlight and sets removedSel, so the control's following
                    // deselect request is not turned back into a selection.
                    ClearSelection(true);
                }

                else
                {
                    isSelected = value;
                    // Trace: with IsSelectedByScatter true, a value of false still leaves
                    // isSelected true. The flag is then cleared, so the next false does deselect.
                    if (IsSelectedByScatter) isSelected = true; // This is added to avoid duplicate swatch selection while slecting multiple instances
                    IsSelectedByScatter = false;
                    // Any plain assignment ends the one-shot state that ClearSelection left
                    // behind.
                    removedSel = false;

                    if (isSelected)
                        StackPanelBackground = SystemColors.HighlightBrush;
                    else
                        StackPanelBackground = null;
                }

                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("IsSelected"));
            }
        }
        public bool IsIgnored { get; set; }
        private bool isAutoIgnored = false;
        public bool IsAutoIgnored
        {
            get
            {
                return isAutoIgnored;
            }
            set
            {
                isAutoIgnored = value;
            }
        }
        public RuleFilters Filter { get; set; }
        private List<ReviewDetails> instanceReviewDetails;
        public List<ReviewDetails> InstanceReviewDetails
        {
            get
            {
                return instanceReviewDetails;
            }
            set
            {
                instanceReviewDetails = value;
                // ImageSource chooses a camera or plain icon from whether this list has entries,
                // so replacing the list tells bindings to re-read the icon.
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("ImageSource"));
            }
        }
        private List<double> dev;
        public List<double> Deviation
        {
            get { return dev; }
            set { dev = value; }
        }
        private string imageSource = null;
        /// <summary>
        /// The getter computes the path on every read from Filter, IsAutoIgnored, IsIgnored,
        /// IsUnanalyzed and whether InstanceReviewDetails has any entry. Filter values other than
        /// Recommended or Alert keep the default recommendation icon.
        /// </summary>
        public string ImageSource
        {
            get
            {
                string imgSource = @"..\Images\RecommendationSmall.png";
                // A null or empty review list both count as having no camera image.
                bool hasCameraImage = InstanceReviewDetails != null && InstanceReviewDetails.Count > 0 ? true : false;
                switch (Filter)
                {
                    case RuleFilters.Recommended:
                        // Auto-ignored items use the same recommendation-style icons under both
                        // filters, with or without a manual ignore.
                        if (IsAutoIgnored)
                        {
                            if (IsIgnored)
                                imgSource = hasCameraImage ? @"..\Images\CameraIgnoredAutoIgnoredRecommendation.png" : @"..\Images\IgnoredAutoIgnoredRecommendation.png";
                            else
                                imgSource = hasCameraImage ? @"..\Images\CameraAutoIgnoedRecommendation.png" : @"..\Images\AutoIgnoredRecommendation.png";
                        }
                        else
                        {
                            if (IsIgnored)
                                imgSource = hasCameraImage ? @"..\Images\CameraIgnoedRecommendation.png" : @"..\Images\IgnoredRecommendation.png";
                            else
                                imgSource = hasCameraImage ? @"..\Images\CameraRecommendation.png" : @"..\Images\RecommendationSmall.png";
                        }
                        break;
                    // Example: an Alert that is not ignored, has IsUnanalyzed true and has two
                    // review details gives CameraUnanalysed.png. With no details it gives
                    // UnAnalysed.png.
                    case RuleFilters.Alert:
                        if (IsAutoIgnored)
                        {
                            if (IsIgnored)
                                imgSource = hasCameraImage ? @"..\Images\CameraIgnoredAutoIgnoredRecommendation.png" : @"..\Images\IgnoredAutoIgnoredRecommendation.png";
                            else
                                imgSource = hasCameraImage ? @"..\Images\CameraAutoIgnoedRecommendation.png" : @"..\Images\AutoIgnoredRecommendation.png";
                        }
                        else
                        {
                            if (IsIgnored)
                                imgSource = hasCameraImage ? @"..\Images\CameraIgnoredAlert.png" : @"..\Images\IgnoredAlert.png";
                            else
                            {
                                imgSource = hasCameraImage ? @"..\Images\CameraAlert.png" : @"..\Images\Alert.png";
                                // IsUnanalyzed is only checked here, for Alert items that are
                                // neither auto-ignored nor ignored. It overrides the alert icon
                                // chosen just above.
                                if (IsUnanalyzed)
                                    imgSource = hasCameraImage ? @"..\Images\CameraUnanalysed.png" : @"..\Images\UnAnalysed.png";
                            }
                        }
                        break;
                    default:
                        break;
                }
                return imgSource;
            }
            // Raises ImageSource so bindings re-run the getter above.
            set
            {
                imageSource = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("ImageSource"));
            }
        }
        public bool ShowInstance { get; set; }
        public bool IsFilteredByRF { get; set; }
        private List<string> unitstring;
        private List<string> parameters;
        public List<string> FailureParameterList
        {
            get { return parameters; }
            set { parameters = value; }
        }
        public bool IsUnanalyzed { get; set; }
        public string Label { get; set; }

        private bool removedSel=false;  /// variable to clear the selected state of an instance, if it was a pre-selected one while LMB selection
        /// <summary>
        /// Sets only the id and the two empty strings. Deviation, FailureParameterList and
        /// InstanceReviewDetails stay null, and ImageSource then treats the item as having no
        /// camera image.
        /// </summary>
        public Instance(string instanceUniqueID, string imgFilePath, string imgComment)
        {
            InstanceID = instanceUniqueID;
            RuleModuleName = AssociatedComponentPath = string.Empty;
        }

        /// <summary>
        /// The passed review list sets the camera-or-plain choice in ImageSource. The other lists
        /// are not created here.
        /// </summary>
        public Instance(string instanceUniqueID, List<ReviewDetails> reviewDetails)
        {
            InstanceID = instanceUniqueID;
            InstanceReviewDetails = reviewDetails;
            RuleModuleName = AssociatedComponentPath = string.Empty;
        }

        /// <summary>
        /// Fully set up item with empty lists, shown and filter-passing by default, and an Alert
        /// filter until a caller changes Filter.
        /// </summary>
        public Instance(int instanceNo, string name, string instanceUniqueID, string tip, int ruleId)
        {
            InstanceName = name;
            InstanceNumber = instanceNo;
            InstanceID = instanceUniqueID;
            InstanceToolTip = tip;
            dev = new List<double>();
            parameters = new List<string>();
            unitstring = new List<string>();
            ShowInstance = true;
            IsFilteredByRF = true;
            InstanceReviewDetails = new List<ReviewDetails>();
            IsIgnored = false;
            Filter = RuleFilters.Alert;
            RuleID = ruleId;
            RuleModuleName = AssociatedComponentPath = string.Empty;
        }

        /// <summary>
        /// Same defaults as the constructor above, except Deviation is seeded with the single given
        /// value.
        /// </summary>
        public Instance(int instanceNo, string name, string instanceUniqueID, string tip, double dev, int ruleId)
        {
            InstanceName = name;
            InstanceNumber = instanceNo;
            InstanceID = instanceUniqueID;
            InstanceToolTip = tip;
            ShowInstance = true;
            IsFilteredByRF = true;
            this.dev = new List<double>();
            this.dev.Add(dev);
            parameters = new List<string>();
            unitstring = new List<string>();
            InstanceReviewDetails = new List<ReviewDetails>();
            IsIgnored = false;
            Filter = RuleFilters.Alert;
            RuleID = ruleId;
            RuleModuleName = AssociatedComponentPath = string.Empty;
        }

        /// <summary>
        /// The default true writes the field directly, skipping the Ctrl handling and the
        /// IsSelected event. False goes through the setter, which still keeps the item selected if
        /// LeftCtrl is down.
        /// </summary>
        public void ClearSelection(bool bForcefullyClearSelection = true)
        {
            if (bForcefullyClearSelection)
                isSelected = false; //avoiding the dependent code in the  IsSelected property
            else
                IsSelected = false;

            // Only an item that really ended up unselected loses its highlight. removedSel is then
            // set so that one later Ctrl-deselect request is let through.
            if(!isSelected)
            {
                StackPanelBackground = null;
                removedSel = true;
            }
            
        }

        /// <summary>
        /// Marks the item selected and highlighted without going through the IsSelected setter. Its
        /// Ctrl logic is bypassed and no IsSelected event is raised, only the brush events.
        /// </summary>
        public void SetSelectionFlags()
        {
            isSelected = true;
            StackPanelBackground = System.Windows.SystemColors.HighlightBrush;
            removedSel = false;
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
    #endregion
    #region CLASSIFICATION TAB DATA OBJECTS ***

    /// <summary>
    /// One machining setup shown in the classification tab. Selecting it swaps its background
    /// between the highlight brush and null.
    /// </summary>
    public class MachineSetup : INotifyPropertyChanged
    {
        public UIntPtr DocID { get; private set; }
        public event PropertyChangedEventHandler PropertyChanged;
        private List<FeatureGroup> featureGroupCollection;
        public List<FeatureGroup> FeatureGroupCollection
        {
            get
            {
                return featureGroupCollection;
            }
            set
            {
                featureGroupCollection = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("FeatureGroupCollection"));
            }
        }

        /// <summary>
        /// Gives the group count with two leading spaces, for example "  [4]" for four groups. It
        /// needs FeatureGroupCollection to be non-null.
        /// </summary>
        public string SetupFeatureCount
        {
            get
            {
                return string.Format("  [{0}]", FeatureGroupCollection.Count);
            }
        }

        private string setupName;
        public string SetupName
        {
            get
            {
                return setupName;
            }
            set
            {
                setupName = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SetupName"));
                }
            }
        }


        private SolidColorBrush bkgBrush;
        public SolidColorBrush StackPanelBackground
        {
            get
            {
                return bkgBrush;
            }
            set
            {
                bkgBrush = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("StackPanelBackground"));
            }
        }

        private bool isSelected;
        /// <summary>
        /// Unlike Instance.IsSelected there is no modifier-key handling, so the stored value always
        /// follows the assignment.
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                if (isSelected)
                    StackPanelBackground = SystemColors.HighlightBrush;
                else
                    StackPanelBackground = null;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("IsSelected"));
            }
        }
        public string AngularUint { get; set; }
        public string LinearUnit { get; set; }
        public FeatureDirection SetupDirection { get; set; }
        public bool IsExpanded { get; set; }
        /// <summary>
        /// Start and end points of the setup arrow, three coordinates each. Constructors replace
        /// these arrays with the caller's arrays rather than copying values.
        /// </summary>
        public double[] ArrowStartPoint = new double[3];
        public double[] ArrowEndPoint = new double[3];

        
        public MachineSetup()
        {
            FeatureGroupCollection = new List<FeatureGroup>();
        }
        /// <summary>
        /// ToList makes the setup own a separate list, so later changes to varFeatureList do not
        /// reach it. A null varFeatureList throws. The arrow arrays are the caller's own instances.
        /// </summary>
        public MachineSetup(string classificationName, List<FeatureGroup> varFeatureList, FeatureDirection direction, double[] strpt, double[] endpt, string LiUnit, string AngUnit)
        {
            SetupName = classificationName;
            FeatureGroupCollection = new List<FeatureGroup>();
            FeatureGroupCollection = varFeatureList.ToList<FeatureGroup>();
            SetupDirection = direction;
            ArrowStartPoint = strpt;
            ArrowEndPoint = endpt;
            AngularUint = AngUnit;
            LinearUnit = LiUnit;
            IsExpanded = true;
        }

        /// <summary>
        /// Shallow copy: the FeatureGroupCollection list and both arrow arrays are shared with the
        /// source setup, so editing one through either setup affects both. Selection and background
        /// start unset.
        /// </summary>
        public MachineSetup(MachineSetup newsetup)
        {
            SetupName = newsetup.SetupName;
            SetupDirection = newsetup.SetupDirection;
            ArrowStartPoint = newsetup.ArrowStartPoint;
            ArrowEndPoint = newsetup.ArrowEndPoint;
            AngularUint = newsetup.AngularUint;
            LinearUnit = newsetup.LinearUnit;
            IsExpanded = newsetup.IsExpanded;
            FeatureGroupCollection = newsetup.FeatureGroupCollection;
        }
    }
    #endregion
    #region USER INPUT DATA OBJECTS ***
    /// <summary>
    /// The constructor assigns the backing fields directly, so ProcessNameToolTip stays null and
    /// nothing is raised until IsEnabled is set through the property.
    /// </summary>
    public class InputProcess : INotifyPropertyChanged
    {
        private string processName;
        public string ProcessName
        {
            get
            {
                return processName;
            }
            set
            {
                processName = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("ProcessName"));
            }
        }

        private bool isEnabled;
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                isEnabled = value;

                // The tooltip copies processName at the moment of the call. A later ProcessName
                // change does not update it until IsEnabled is set again.
                if (isEnabled)
                {
                    ProcessNameToolTip = processName;
                }
                else
                {
                    ProcessNameToolTip = Properties.Resources.ToolTipManufacturingProcessItem;
                }

                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("IsEnabled"));
            }
        }

        private string processNameToolTip;
        public string ProcessNameToolTip
        {
            get { return processNameToolTip; }
            set
            {
                processNameToolTip = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("ProcessNameToolTip"));
            }
        }

        public string Uid { get; set; }
        public InputProcess(string procName, bool isSelectable)
        {
            processName = procName;
            isEnabled = isSelectable;
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// Unlike InputProcess, the constructor goes through the IsEnabled property, so a selectable
    /// sub-process starts with its name as tooltip.
    /// </summary>
    public class InputSubProcess : INotifyPropertyChanged
    {
        private string processName;
        public string ProcessName
        {
            get
            {
                return processName;
            }
            set
            {
                processName = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("ProcessName"));
            }
        }

        private string processDisplayName;
        public string ProcessDisplayName
        {
            get
            {
                return processDisplayName;
            }
            set
            {
                processDisplayName = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("ProcessDisplayName"));
            }
        }

        private bool isEnabled;
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                isEnabled = value;
                // There is no disabled branch: setting false keeps whatever tooltip was there
                // before, which is null for an item created disabled.
                if (isEnabled)
                {
                    ProcessNameToolTip = processName;
                }

                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("IsEnabled"));
            }
        }

        private string processNameToolTip;
        public string ProcessNameToolTip
        {
            get { return processNameToolTip; }
            set
            {
                processNameToolTip = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("ProcessNameToolTip"));
            }
        }

        public InputSubProcess(string procName, string procDispName, bool isSelectable)
        {
            processName = procName;
            processDisplayName = procDispName;
            IsEnabled = isSelectable;
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
    #endregion
}
