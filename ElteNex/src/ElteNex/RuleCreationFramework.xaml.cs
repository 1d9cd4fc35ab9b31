using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Interop;
using Excel = Microsoft.Office.Interop.Excel;

namespace ElteNex
{
    /// <summary>
    /// Interaction logic for RuleCreationFramework.xaml
    /// </summary>
    public partial class RuleCreationFramework : Window
    {
        /// <summary>
        /// maximum length of the parameter label
        /// </summary>
        const int MAX_LABEL_LENGTH = 80;
        int currentRow;
        private RuleWorkflowStage workflowStage; 
        const int StringLimit = 50;
        private bool _columnWidthChanging;
        private bool _handlerAdded;
        public RuleWorkflowStage WorkflowStage
        {
            get
            {
                return this.workflowStage;
            }
            private set
            {
                this.workflowStage = value;
                // Helper keeps its own copy of the stage, so every assignment must go through this
                // setter to keep the two in step.
                Helper.workflowStage = value;
            }
        }
        private IntPtr m_iOwner = IntPtr.Zero;
        private RuleCreationFrameworkVM rcfVM = null;
        private List<UIElement> imposedControls = new List<UIElement>();
        private DataGridCell currentCell = null;
        private DataGridCell cellForIndividualOperator = null;
        /// <summary>
        /// source cell which needs to be extended when drag to fill operation is performed
        /// </summary>
        private DataGridCell cellForDragToCopy = null;

        private UIElement paramExpression = null;

        private List<string> supportedOperators = new List<string>();
        private string defaultString = "Default";
        private bool manualValidation = false;
        private bool valuesRowAdded = false;
        // this is a list of all DFXValueInfo in the selectd unit.
        private List<DFXValueInfo> paramValuesWithDisplayInfo = new List<DFXValueInfo>();

        /// <summary>
        /// To track the parameter combobox changes in Values tab
        /// </summary>
        private Dictionary<int, bool> parameterOpeCBSelectionChange = new Dictionary<int, bool>();
        /// <summary>
        /// To track the constraint combobox changes in Values tab
        /// </summary>
        private Dictionary<int, bool> constraintOpeCBSelectionChange = new Dictionary<int, bool>();
        /// <summary>
        /// Hold the mouse down position of dragged from cell
        /// </summary>
        private Point dgcPoint = new Point(0, 0);
        //used to avoid repeated popups
        private string prevModuleSelection = string.Empty;
        private string ruleTypeSelection = string.Empty;
        private string categorySelection = string.Empty;
        private string featureSelection = string.Empty;
        private List<string> orgRuleTypes = new List<string>();

        //To check if all params in values tab do not have default values
        private bool ParamValuesColumnsDisabled = false;
        private string ruleNameBeforeTextChange = string.Empty;
        // Flag for disable ComboboxValueChange and TextChange  
        private bool UILaunchInProgress = true;

        Brush errorCellColor = new SolidColorBrush(Colors.PapayaWhip);
        Brush duplicateCellColor = new SolidColorBrush(System.Windows.Media.Color.FromRgb(165, 149, 237));

        private string prevBoolOption = string.Empty;
        private int prevEndRow = -1;
        private string prevParamOption = string.Empty;
        private string prevConstOption = string.Empty;
        private string previousCbValue = string.Empty;
        private string oldParamName = string.Empty;

        public RuleCreationFramework(IntPtr iOwner)
        {
            InitializeComponent();
            m_iOwner = iOwner;
            System.Windows.Interop.WindowInteropHelper helper = new System.Windows.Interop.WindowInteropHelper(this);
            helper.Owner = m_iOwner;

            // Creation is the default stage. InitializeDFXRuleCreationWindow overwrites it with
            // the stage the caller passes in.
            this.WorkflowStage = RuleWorkflowStage.DFX_RULE_CREATION;

            stkValuesCriticality.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Initializes RCF Window.
        /// Data in the UI is set here
        /// </summary>
        /// <param name="supportedModules"></param>
        /// <param name="defaultModule"></param>
        /// <param name="ruleTypes"></param>
        /// <param name="defaultRuleType"></param>
        /// <param name="criticalityList"></param>
        /// <param name="defaultCriticality"></param>
        /// <param name="validationTypes"></param>
        /// <param name="defaultValidationType"></param>
        /// <param name="supportedOperators"></param>
        /// <param name="ieWorkFlowStage"></param>
        /// <param name="linUnit"></param>
        /// <param name="angUnit"></param>
        public void InitializeDFXRuleCreationWindow(List<string> supportedModules, string defaultModule, List<string> ruleTypes, string defaultRuleType,
        List<string> criticalityList, string defaultCriticality, List<string> validationTypes, string defaultValidationType, List<string> supportedOperators, RuleWorkflowStage ieWorkFlowStage,
        string linUnit, string angUnit)
        {
            // A new view model is built on each call and becomes the DataContext, so every binding
            // starts from this data.
            this.rcfVM = new RuleCreationFrameworkVM();
            this.DataContext = this.rcfVM;

            this.WorkflowStage = ieWorkFlowStage;

            this.rcfVM.RuleModules = supportedModules;
            this.rcfVM.SelectedModule = defaultModule;

            this.rcfVM.RuleTypes = ruleTypes;
            // The full rule type list is kept so that Modules_SelectionChanged can restore
            // "Module" after switching away from Assembly or Cabling.
            this.orgRuleTypes = ruleTypes;
            this.rcfVM.SelectedRuleType = defaultRuleType;

            this.rcfVM.CriticalityList = criticalityList;
            this.rcfVM.SelectedCriticality = defaultCriticality;

            this.rcfVM.SupportedOperators = supportedOperators;
            this.supportedOperators = supportedOperators;

            this.rcfVM.SelectedConstraints = new ObservableCollection<DFXConstraintData>();
            this.rcfVM.SelectedParametersAndConstraints = new List<SelectedParameter>();

            this.rcfVM.LinearUnit = linUnit;
            this.rcfVM.AngularUnit = angUnit;

            //When EGR is invoked in edit mode disable the basic info.
            if (this.WorkflowStage == RuleWorkflowStage.DFX_RULE_EDITING)
            {
                RuleName.IsEnabled = false;
                Modules.IsEnabled = false;
                Categories.IsEnabled = false;
                RuleTypes.IsEnabled = false;
                Features.IsEnabled = false;
                Object1.IsEnabled = false;
                Object2.IsEnabled = false;
            }
        }

        private void SelectedParameterActive_Changed(object sender, RoutedEventArgs e)
        {
            CheckBox chk = sender as CheckBox;
            // The checkbox content is the parameter or constraint name. The same name is matched
            // in all three collections, and one checkbox can update more than one of them.
            SelectedParameter paramToChngActiveStat = this.rcfVM.SelectedParametersAndConstraints.Where(p => p.Name == chk.Content.ToString()).FirstOrDefault();
            if (paramToChngActiveStat != null)
                paramToChngActiveStat.Active = chk.IsChecked.Value;
            DFXParameterExpression DFXParameterExpressionToChngActiveStat = this.rcfVM.Parameters.Where(itrParam => itrParam.ParamName == chk.Content.ToString()).FirstOrDefault();
            if (DFXParameterExpressionToChngActiveStat != null)
                DFXParameterExpressionToChngActiveStat.Validate = chk.IsChecked.Value;
            DFXConstraintData constraintToChngActiveStat = rcfVM.SelectedConstraints.Where(itrConstraint => itrConstraint.ConstraintName == chk.Content.ToString()).FirstOrDefault();
            if (constraintToChngActiveStat != null)
                constraintToChngActiveStat.Status = chk.IsChecked.Value;

            // With no active condition constraint, default values become mandatory. Allow Default
            // is forced on and locked until some constraint is active again.
            if (!this.rcfVM.SelectedConstraints.Any(c => c.Status))
            {
                if (!rcfVM.AllowDefault)
                {
	                MessageBox.Show("Default values are mandatory when no condition parameter is selected.'Allow Default' option will be selected automatically.", this.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                    rcfVM.AllowDefault = true;
                }
                chkAllowDefault.IsEnabled = false;
            }
            else
            {
                chkAllowDefault.IsEnabled = true;
            }
        }

        /// <summary>
        /// Window Content Rendered Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_ContentRendered(object sender, EventArgs e)
        {
            // Configure mode has limited functionality > limited UI is design here
            if (WorkflowStage == RuleWorkflowStage.DFX_RULE_CONFIGURATION)
            {
                UIConfigurationMode();
                if (rcfVM.AllowEditingInConfigMode)
                {
                    // When only two non-AlertValue columns remain, the values grid needs the
                    // narrow 601 px layout; any other count gets the wide 966 px layout.
                    if (grdSelectedParametersAndConstraints.Columns.Where(c => !c.Header.ToString().Contains("AlertValue")).Count() == 2)
                        this.Width = 601;
                    else
                        this.Width = 966;
                }
                else
                {
                    this.Width = 326;
                }
                this.Height = 500;
                btnOK.Focus();
                // Configuration mode parks the window 10000 px off-screen here; Window_Loaded adds
                // the same 10000 back when this stage is active, so the two offsets must stay
                // equal or the dialog will open displaced.
                this.Left = this.Left - 10000;

                foreach (DataGridColumn col in grdSelectedParametersAndConstraints.Columns)
                {
                    if (!(col.Header.ToString().Contains("AlertValue")) ||
                        (col.Header.ToString().Equals(ElteNex.Properties.Resources.LabelColumnName) && rcfVM.AllowLabel))
                         col.Width = (gridValues.ActualWidth - 1) / (grdSelectedParametersAndConstraints.Columns.Where(c => !(c.Header.ToString().Contains("AlertValue"))).Count() - (rcfVM.AllowLabel ? 0 : 1));
                }
            }

            // The labels take the column width less 16. The guard of 23 keeps that result positive
            // while the column is still being laid out.
            if (this.gridRuleDetails.ColumnDefinitions[3].ActualWidth > 23)
                lblObject2.Width = lblFeature1.Width = gridRuleDetails.ColumnDefinitions[3].ActualWidth - 16;

            if (WorkflowStage == RuleWorkflowStage.DFX_RULE_EDITING || WorkflowStage == RuleWorkflowStage.DFX_RULE_CONFIGURATION)
            {
                // The same rule is applied on first render for edit and configuration modes,
                // without the message box, because the state comes from stored data and not from
                // the user.
                if (this.rcfVM.SelectedConstraints != null && !this.rcfVM.SelectedConstraints.Any(c=>c.Status))
                {
                    if (!rcfVM.AllowDefault)
                        rcfVM.AllowDefault = true;
                    chkAllowDefault.IsEnabled = false;
                }
                else
                    chkAllowDefault.IsEnabled = true;
            }

            //UI setting for Reference images
            if (WorkflowStage == RuleWorkflowStage.DFX_RULE_EDITING || WorkflowStage == RuleWorkflowStage.DFX_RULE_CREATION)
            {
                AdjustBrowseHelpWidth();
            }

            // Change handlers check this flag, so it is cleared only after the first render has
            // finished setting the controls.
            this.UILaunchInProgress = false;
        }

        // These two functions (Window_ContentRendered and Window_SizeChanged) align the table columns in values tab

        /// <summary>
        /// Window Size Changed Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Overlay controls are placed by absolute position. After a resize they would be
            // misplaced, so they are discarded; configuration mode rebuilds them through
            // AlignControls.
            imposedControls.ForEach(c => gridValues.Children.Remove(c));
            imposedControls.Clear();
            if (WorkflowStage == RuleWorkflowStage.DFX_RULE_CONFIGURATION)
                AlignControls();

            //UI setting for Reference images
            if (WorkflowStage == RuleWorkflowStage.DFX_RULE_EDITING || WorkflowStage == RuleWorkflowStage.DFX_RULE_CREATION)
            {
                AdjustBrowseHelpWidth();
            }
        }

        private void AdjustBrowseHelpWidth()
        {
            // The browse button is sized 18 less than the image button beside it. The guard keeps
            // the width from going negative before layout has given the image button a real size.
            if (this.btnBrowseImage.ActualWidth > 18)
                this.btnBrowse.Width = this.btnBrowseImage.ActualWidth - 18;
            this.cbHelpOptions.Width = this.btnBrowseImage.ActualWidth;
        }


        /// <summary>
        /// Window Loaded Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (WorkflowStage == RuleWorkflowStage.DFX_RULE_CONFIGURATION)
                this.Left = this.Left + 10000;
            gridStages.Width = gridStages.ActualWidth + 5;
            this.rcfVM.UpdateConstainDispName();			
            if (WorkflowStage == RuleWorkflowStage.DFX_RULE_CREATION)
                SetCurrentStage(RuleStage.Details);
            else if (WorkflowStage == RuleWorkflowStage.DFX_RULE_EDITING)
            {
                this.ScrollThroughStages();
            }
            else if (WorkflowStage == RuleWorkflowStage.DFX_RULE_CONFIGURATION)
            {
                // Collapsing to zero size before switching to the Values stage keeps the
                // configuration window from showing at full size; the final width and height are
                // set later in Window_ContentRendered.
                this.Height = 0;
                this.Width = 0;
                stkValuesCriticality.Visibility =  System.Windows.Visibility.Visible;
                SetCurrentStage(RuleStage.Values);
            }
            else
                SetCurrentStage(RuleStage.Values);
            // Clearing this flag lets later selection changes apply default category and feature
            // values, which are suppressed while the initial data loads.
            rcfVM.bDataLoadingInProgress = false;
           
            // The ratio of Windows Forms working-area pixels to WPF device-independent units gives
            // the display scaling. The larger of the two axes is used, so the clamps below keep
            // the window inside the working area on both axes. For example, a 1920 px working-area
            // width against a 1536-unit screen width gives a scaling of 1.25.
            double scaling = Math.Max(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width / SystemParameters.PrimaryScreenWidth,
                                            System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / SystemParameters.PrimaryScreenHeight);
            // Height and width are capped at the working area converted to WPF units, and top and
            // left are pulled back to its origin, so the dialog never opens partly off the primary
            // screen.
            if (this.ActualHeight > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / scaling)
                this.Height = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / scaling;

            if (this.Top < System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Top)
                this.Top = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Top;
                                            
            if (this.ActualWidth > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width / scaling)
                this.Width = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width / scaling;

            if (this.Left < System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Left)
                this.Left = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Left;

            if (WorkflowStage == RuleWorkflowStage.DFX_RULE_EDITING || WorkflowStage == RuleWorkflowStage.DFX_RULE_CREATION)
            {
                // Check if Word is installed or not and accordingly set the default selection in help options
                Type typeWord = Type.GetTypeFromProgID("Word.Application");
                //Disable Edit option for Product Rule.
                if (typeWord == null || ((WorkflowStage == RuleWorkflowStage.DFX_RULE_EDITING) && GUIApp.IsProductRule()))
                {
                    ComboBoxItem wordEditOption = this.cbHelpOptions.Items[0] as ComboBoxItem;
                    wordEditOption.IsEnabled = false;
                    // Tooltips on a disabled item show only with ShowOnDisabled set, and this is
                    // how the user learns why Edit is unavailable.
                    wordEditOption.SetValue(ToolTipService.IsEnabledProperty, true);
                    wordEditOption.SetValue(ToolTipService.ShowOnDisabledProperty, true);
                    if (typeWord == null)
                        (this.cbHelpOptions.Items[0] as ComboBoxItem).ToolTip = "Edit is unavailable as Microsoft Word is not installed.";
                    else if ((WorkflowStage == RuleWorkflowStage.DFX_RULE_EDITING) && GUIApp.IsProductRule())
                        (this.cbHelpOptions.Items[0] as ComboBoxItem).ToolTip = "Edit is unavailable while editing product rule.";
                    this.cbHelpOptions.SelectedIndex = 1;
                }
            }
        }

        /// <summary>
        /// Window Key Up Event
        /// - To Capture 'F1' key pressed to open help file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            //To display help file : Help file for rule is displayed when the window is in Values tab even if its in creation mode
            if (e.Key == System.Windows.Input.Key.F1)
            {
                if (rcfVM.CurrentStage == RuleStage.Values)
                {
                    // For a product rule, the compiled help is tried first. Only when it fails
                    // does the handling fall through to the HTML help path checks.
                    if (GUIApp.IsProductRule() && GUIApp.ShowCHMHelp(rcfVM.HelpFilePath))
                    {
                        return;
                    }
                    // condition to check if path string is empty or default value
                    bool bFileNotValid = string.IsNullOrWhiteSpace(rcfVM.HelpFilePath) || rcfVM.HelpFilePath == "Rule help html path...";
                    if (bFileNotValid)
                    {
                        System.Windows.MessageBox.Show(
		                    "Rule help page is not defined, please define it in 'Initial Rule Details' page.",
		                    rcfVM.RuleName,
		                    MessageBoxButton.OK
		                    , MessageBoxImage.Warning);

                        return;
                    }

                    // condition to check if path string has .htm or .html extension
                    bool bIsHTML = rcfVM.HelpFilePath.Contains(@".htm");
                    if (!bIsHTML)
                        bIsHTML = rcfVM.HelpFilePath.Contains(@".html");
                    
                    if (File.Exists(rcfVM.HelpFilePath) && bIsHTML)
                    System.Windows.Forms.Help.ShowHelp(null, rcfVM.HelpFilePath);
                }
                else
                {
                    //To display help file(framework) : Framework help file, on clicking help button 
                    string helpPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\lang\English\UserGuide\VisualRuleModelerFrameworkHelp.pdf";
                    if (File.Exists(helpPath))
                        System.Windows.Forms.Help.ShowHelp(null, helpPath);
                }
            }
            //To close the window 
            else if (e.Key == Key.Escape)
            {
                // An Escape that dismissed a popup is consumed here by resetting the flag, so the
                // dialog itself stays open.
                if (!Helper.popUpDialog)
                    this.btnCancel_Click(null, null);
                else
                    Helper.popUpDialog = false;
            }
            //Feature to import information from an excel file
            else if (ExcelImportBtn.Visibility == System.Windows.Visibility.Visible && e.Key == Key.I && (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)))
            {
                e.Handled = true;
                grdParametersAndConstraintsValues.Focus();
                ShowExcelFileSelectDialog();
            }
        }

        /// <summary>
        /// IE Retrieval: Data Grid Parameters And Constraints Values Loading Row Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdParametersAndConstraintsValues_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            valuesRowAdded = true;
            // Each newly loaded row is scrolled into view, so rows added from an import or fill
            // stay visible.
            grdParametersAndConstraintsValues.ScrollIntoView(e.Row.Item);
        }

        /// <summary>
        /// IE Retrieval: Data Grid Parameters And Constraints Values Selected Cells Changed Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdParametersAndConstraintsValues_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            DataGrid dg = sender as DataGrid;
            if (dg.SelectedCells != null && dg.SelectedCells.Count > 0)
            {
                DataGridCellInfo dgci = dg.SelectedCells[0];
                DataGridRow row = dg.ItemContainerGenerator.ContainerFromItem(dgci.Item) as DataGridRow;
                // Selecting a whole row removes any overlay editors left on the values grid.
                if (row != null && row.IsSelected)
                {
                    imposedControls.ForEach(c => gridValues.Children.Remove(c));
                    imposedControls.Clear();
                }
            }
        }

        /// <summary>
        /// Modules Drop Down Selection Change Event- This event sets the Rule types and Module Categories
        /// based on the Module selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Modules_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            // The last selection is remembered, so a repeated event with the same module does not
            // reload the categories and the images.
            if (comboBox.SelectedItem != null && (string.IsNullOrEmpty(prevModuleSelection) || (prevModuleSelection != comboBox.SelectedItem.ToString())))
            {
                prevModuleSelection = comboBox.SelectedItem.ToString();
                List<string> supportedCategories = new List<string>();
                GUIApp.GetSupportedCategories(comboBox.SelectedItem.ToString(), ref supportedCategories);
                rcfVM.ModuleCategories = supportedCategories;

                string defaultCategory = string.Empty;
                GUIApp.GetDefaultModuleCategory(comboBox.SelectedItem.ToString(), ref defaultCategory);
                if (!rcfVM.bDataLoadingInProgress)
                    rcfVM.SelectedModuleCategory = defaultCategory;

                //Assembly/cabling installations cannot be done at module level
                if (comboBox.SelectedItem.ToString() == "Assembly" || comboBox.SelectedItem.ToString() == "Cabling")
                {
                    rcfVM.RuleTypes = rcfVM.RuleTypes.Where(rt => rt != "Module").ToList();       //Remove Module for Assembly
                    if (rcfVM.SelectedRuleType == null)
                        rcfVM.SelectedRuleType = rcfVM.RuleTypes.FirstOrDefault();
                }
                else
                    rcfVM.RuleTypes = orgRuleTypes;

                UpdateImages(false);

                //Ticket 57: For Sheet Metal Distance Rules - Feature1 selection is needed
                if (rcfVM.SelectedRuleType != null && rcfVM.SelectedRuleType == "Distance" && comboBox.SelectedItem.ToString() == "SheetMetalForm")
                {
                    rcfVM.ShowDistFeature = true;
                    tbCRF.SetValue(Grid.RowProperty, 8);
                }
                else
                {
                    rcfVM.ShowDistFeature = false;
                    tbCRF.SetValue(Grid.RowProperty, 10);
                }
                ConfigureSupportedObjects();
            }
        }

        /// <summary>
        /// Rule Types Drop Down Selection Change Event - This event sets the Rule Image based on the selection
        /// When SheetMetalForm Module and Distance Rule Type is selected Feature1(Part2 Feature) is needed for the rule,
        /// this is to determine whether the rule can be created or not
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RuleType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            if (comboBox.SelectedItem != null && (string.IsNullOrEmpty(ruleTypeSelection) || (ruleTypeSelection != comboBox.SelectedItem.ToString())))
            {
                ruleTypeSelection = comboBox.SelectedItem.ToString();
                string ruleType = comboBox.SelectedItem.ToString();
                if (rcfVM.SelectedModule != null && rcfVM.SelectedModule == "SheetMetalForm" && ruleType == "Distance")
                {
                    rcfVM.ShowDistFeature = true;
                    tbCRF.SetValue(Grid.RowProperty, 8);
                }
                else
                {
                    // to remove blank space when Distance rule type and SMF Module is not selected
                    rcfVM.ShowDistFeature = false;
                    tbCRF.SetValue(Grid.RowProperty, 10);
                }
                
                // Module rules have no feature, so grid rows 9 and 10 collapse to zero height and
                // the selected feature is cleared.
                if (ruleType == "Module")
				{
					// Remove feature and blank space below it
					gridRuleDetails.RowDefinitions[9].Height = new GridLength(0);
                    gridRuleDetails.RowDefinitions[10].Height = new GridLength(0);
					// Remove feature related info
					rcfVM.SelectedFeature = string.Empty;
					// change the row in which distance feature selection is added for this type of rules
                    tbCRF.SetValue(Grid.RowProperty, 8);
				}
				else
				{
					// Add feature and blank space below it
					gridRuleDetails.RowDefinitions[9].Height = new GridLength(7);
                    gridRuleDetails.RowDefinitions[10].Height = new GridLength(1, GridUnitType.Auto);
					// When leaving the Module type, the last feature the user picked is restored,
					// because it was blanked while Module was selected.
					if(!string.IsNullOrEmpty(featureSelection))
						rcfVM.SelectedFeature = featureSelection;
					if (!rcfVM.ShowDistFeature)
	                    tbCRF.SetValue(Grid.RowProperty, 10);
				}
                ConfigureSupportedObjects();
                // Changing the rule type invalidates any constraints already chosen. Rule images
                // are then fetched for the new selection in the five sizes the dialog uses, plus
                // the associated images.
                rcfVM.ClearConstraintsData();
                Dictionary<int, IntPtr> dictRuleImgSize16x16 = new Dictionary<int, IntPtr>();
                Dictionary<int, IntPtr> dictRuleImgSize30x30 = new Dictionary<int, IntPtr>();
                Dictionary<int, IntPtr> dictRuleImgSize41x16 = new Dictionary<int, IntPtr>();
                Dictionary<int, IntPtr> dictRuleImgSize150x100 = new Dictionary<int, IntPtr>();
                Dictionary<int, IntPtr> dictRuleImgSize250x500 = new Dictionary<int, IntPtr>();
                Dictionary<string, Dictionary<int, IntPtr>> dictRuleAssociatedImages = new Dictionary<string, Dictionary<int, IntPtr>>();

                GUIApp.GetRuleImagePaths(rcfVM.SelectedModule, rcfVM.SelectedModuleCategory, rcfVM.SelectedFeature, rcfVM.SelectedObject1, rcfVM.SelectedObject2,
                    ref dictRuleImgSize16x16, ref dictRuleImgSize30x30, ref dictRuleImgSize41x16, ref dictRuleImgSize150x100, ref dictRuleImgSize250x500, ref dictRuleAssociatedImages);

                this.UpdateImages(dictRuleImgSize16x16, dictRuleImgSize30x30, dictRuleImgSize41x16, dictRuleImgSize150x100, dictRuleImgSize250x500, dictRuleAssociatedImages, false);
            }
        }

        /// <summary>
        /// Module Category Drop Down Selection Change event - This event sets the features as well as the checkers based on 
        /// the selected category.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Categories_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            if (comboBox.SelectedItem != null && (string.IsNullOrEmpty(categorySelection) || (categorySelection != comboBox.SelectedItem.ToString())))
            {
                categorySelection = comboBox.SelectedItem.ToString();
            List<string> newSupportedFeatures = new List<string>();
            GUIApp.GetSupportedFeatures(rcfVM.SelectedModule, comboBox.SelectedItem.ToString(), ref newSupportedFeatures);
            rcfVM.Features = newSupportedFeatures;
            string defaultFeature = string.Empty;
            GUIApp.GetDefaultFeature(rcfVM.SelectedModule, comboBox.SelectedItem.ToString(), ref defaultFeature);
            // Module rules keep an empty feature, so the default feature is applied only for other
            // rule types and only after the initial load.
            if (!rcfVM.bDataLoadingInProgress && rcfVM.SelectedRuleType != "Module")
                rcfVM.SelectedFeature = defaultFeature;

            //Ticket 57: For Sheet Metal Distance Rules - Feature1 selection is needed     
            if (rcfVM.SelectedRuleType != null && rcfVM.SelectedRuleType == "Distance" && comboBox.SelectedItem.ToString() == "Sheet Metal Forming")
            {
                rcfVM.ShowDistFeature = true;
                tbCRF.SetValue(Grid.RowProperty, 8);
            }
            else
            {
                rcfVM.ShowDistFeature = false;
                tbCRF.SetValue(Grid.RowProperty, 10);
            }

            // Changing the selection of Group/Instance selection
            ConfigureSupportedObjects();
            }
            // First clear the constraints data
            rcfVM.ClearConstraintsData();
            // For new rule clear all data including grid data
            if (this.WorkflowStage == RuleWorkflowStage.DFX_RULE_CREATION)
                rcfVM.ClearAllData();
        }
    }
}
