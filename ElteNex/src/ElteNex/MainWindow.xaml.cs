/*
 * Code-behind for a WPF dialog that builds one rule from module, category, feature, parameter and
 * constraint choices. The host constructs the window and then calls
 * InitializeDFXRuleCreationWindow, which creates the view model and fills the lists. The selection
 * handlers cascade from module to category to feature by asking GUIApp for the next list and its
 * default. Each category or feature change also empties the constraint lists shared through Helper
 * and rebuilds the constraint grid columns. OK validates the inputs, packs them into a RuleData
 * for GUIApp.OnOK, and closes the window only when that call returns true.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using System.Runtime.InteropServices;

using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using Microsoft.Win32;

namespace ElteNex
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Native owner window handle, stored as given to the constructor.
        /// </summary>
        private IntPtr m_iOwner = IntPtr.Zero;
        /// <summary>
        /// Stays null until InitializeDFXRuleCreationWindow runs; every handler dereferences it, so
        /// that method must be called before the user interacts with the window.
        /// </summary>
        MainWindowVM vm = null;
        /// <summary>
        /// Filled by GUIApp in btnSelectConstraint_Click and replaced for each part entity, so
        /// after the loop it holds only the last entity's parameters.
        /// </summary>
        List<DFXDisplayParam> partParameters;
        List<DFXDisplayParam> moduleParameters;
        List<DFXDisplayParam> featureParameters;

        /// <summary>
        /// Starts at 1100 by 800, but InitializeDFXRuleCreationWindow hides the constraint area,
        /// which sets the height to 600.
        /// </summary>
        public MainWindow(IntPtr iOwner)
        {
            InitializeComponent();
            this.Width = 1100;
            this.Height = 800;
            m_iOwner = iOwner;
        }

        public void InitializeDFXRuleCreationWindow(List<string> supportedModules, string defaultModule, List<string> ruleTypes, string defaultRuleType, List<string> criticalityList, string defaultCriticality, List<string> validationTypes, string defaultValidationType, List<string> supportedOperators)
        {
            // The view model is assigned to the field before it becomes the DataContext, so
            // handlers raised by the bindings already find it.
            vm = new MainWindowVM();
            this.DataContext = vm;

            // Each option list is set before its default selection, so the bound selector already
            // contains the default item when it is chosen.
            vm.RuleModules = supportedModules;
            vm.SelectedModule = defaultModule;

            vm.RuleTypes = ruleTypes;
            vm.SelectedRuleType = defaultRuleType;

            vm.CriticalityList = criticalityList;
            vm.SelectedCriticality = defaultCriticality;

            vm.ValidationTypes = validationTypes;
            vm.SelectedValidationType = defaultValidationType;

            vm.SupportedOperators = supportedOperators;

            // Starts with the constraint area collapsed; it reopens only through the
            // validation-type and parameter-row handlers.
            ShowConstraints(false);
        }

        private void Modules_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Unlike the category and feature handlers, this one reads SelectedItem without a null
            // check, so a module must be selected whenever it fires.
            var cmbSelectedModules = sender as ComboBox;

            List<string> moduleCategories = new List<string>();
            // GUIApp fills the list passed by ref with the categories of the newly selected
            // module.
            GUIApp.GetSupportedCategories(cmbSelectedModules.SelectedItem.ToString(), ref moduleCategories);
            vm.ModuleCategories = moduleCategories;

            String defaultModuleCategory = String.Empty;
            //Get the default module category
            GUIApp.GetDefaultModuleCategory(cmbSelectedModules.SelectedItem.ToString(), ref defaultModuleCategory);
            // Sets the module's default category in the view model.
            vm.SelectedModuleCategory = defaultModuleCategory;            
        }

        private void Categories_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var cmbSelectedCategory = sender as ComboBox;
            // When no category is selected, the feature list is left as it is, but the constraint
            // data below is still cleared.
            if (cmbSelectedCategory.SelectedItem != null)
            {
                List<string> features = new List<string>();
                // The module is read from the view model rather than from a control, so
                // vm.SelectedModule must already hold the current module.
                GUIApp.GetSupportedFeatures(vm.SelectedModule, cmbSelectedCategory.SelectedItem.ToString(), ref features);
                vm.Features = features;

                String defaultFeature = string.Empty;
                //Get the default feature
                GUIApp.GetDefaultFeature(vm.SelectedModule, cmbSelectedCategory.SelectedItem.ToString(), ref defaultFeature);
                vm.SelectedFeature = defaultFeature;                
            }

            //refresh the constraint screen parameters            
            ClearConstraintsData();
            ModifyConstraintGridColumns();            
        }

        private void Features_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var cmbSelectedFeatures = sender as ComboBox;
            if (cmbSelectedFeatures.SelectedItem != null)
            {
                Dictionary<Int32, IntPtr> iFeatureImagePtrs = new Dictionary<Int32, IntPtr>();
                Dictionary<Int32, IntPtr> iModuleImagePtrs = new Dictionary<Int32, IntPtr>();
                Dictionary<Int32, IntPtr> iMainBodyParamImgPtrs = new Dictionary<Int32, IntPtr>();
                Dictionary<Int32, IntPtr> iPartObjBodyParamImgPtrs = new Dictionary<Int32, IntPtr>();
                Dictionary<Int32, IntPtr> iPartObjSubBodyParamImgPtrs = new Dictionary<Int32, IntPtr>();
                Dictionary<String, Dictionary<Int32, IntPtr>> iPartObjTypeSubBodyParamImgPtrs = new Dictionary<string, Dictionary<Int32, IntPtr>>();
                
                // GUIApp fills the six dictionaries passed by ref with image handles keyed by
                // integer, for the chosen module, category and feature and the two selected
                // objects.
                GUIApp.GetRuleImagePaths(vm.SelectedModule, vm.SelectedModuleCategory, cmbSelectedFeatures.SelectedItem.ToString(), vm.SelectedObject1, vm.SelectedObject2,
                    ref iFeatureImagePtrs, ref iModuleImagePtrs, ref iMainBodyParamImgPtrs, 
                    ref iPartObjBodyParamImgPtrs, ref iPartObjSubBodyParamImgPtrs, ref iPartObjTypeSubBodyParamImgPtrs);
				
                String strFeatureName = cmbSelectedFeatures.SelectedItem.ToString();
            }

            //refresh the constraint screen parameters            
            ClearConstraintsData();
            ModifyConstraintGridColumns();
        }
        /// <summary>
        /// Builds one tab per non-zero handle: all feature images first, then module images, then
        /// part images, and selects the first tab. Each tab is named by a prefix plus its 1-based
        /// position in the source list, and a skipped zero handle still uses up its number. For
        /// example, with feature handles [h, 0, h] and feature "Hole", the tabs are "Hole-1" and
        /// "Hole-3".
        /// </summary>
        private void UpdateImages(List<IntPtr> iFeatureImagePtrs, List<IntPtr> iModuleImagePtrs, List<IntPtr> iPartImagePtrs, string iFeatureName)
        {
            List<TabItem> imageTabs = new List<TabItem>();

            // Feature Image paths
            for (int i = 0; i < iFeatureImagePtrs.Count(); i++)
            {
                IntPtr img = iFeatureImagePtrs[i];
                string imgName = iFeatureName + "-" + (i + 1).ToString();
                if (img != IntPtr.Zero && imgName != null)
                    AddTabImage(img, imgName, ref imageTabs);
            }

            // Module Image paths
            for (int i = 0; i < iModuleImagePtrs.Count(); i++)
            {
                IntPtr img = iModuleImagePtrs[i];
                string imgName = vm.SelectedModule + "-" + (i + 1).ToString();
                if (img != IntPtr.Zero && imgName != null)
                    AddTabImage(img, imgName, ref imageTabs);
            }

            // Part Image paths
            for (int i = 0; i < iPartImagePtrs.Count(); i++)
            {
                IntPtr img = iPartImagePtrs[i];
                string imgName = "PartBodyParam-" + (i + 1).ToString();
                if (img != IntPtr.Zero && imgName != null)
                    AddTabImage(img, imgName, ref imageTabs);
            }

            // Replaces the whole tab collection rather than appending, so images from an earlier
            // selection are dropped.
            vm.TabItems = imageTabs;
            vm.SelectedTabIndex = 0;
        }

        /// <summary>
        /// Turns a native bitmap handle into a tab holding a uniformly stretched WPF image. The
        /// header passes through Path.GetFileNameWithoutExtension, which cuts everything from the
        /// last dot, so "A.B-1" shows as "A". If the conversion returns null, the tab is still
        /// added, with an empty image.
        /// </summary>
        private void AddTabImage(IntPtr imagePtr, string imageName, ref List<TabItem> tabItems)
        {
            if (imagePtr != IntPtr.Zero && imageName != null)
            {
                TabItem newTab = new TabItem();
                newTab.Header = Path.GetFileNameWithoutExtension(imageName);
                System.Drawing.Bitmap bmImg = System.Drawing.Image.FromHbitmap(imagePtr);
                System.Windows.Controls.Image imgObj = new System.Windows.Controls.Image();

                // FromHbitmap gives a GDI+ bitmap, and Bitmap2BitmapImage then turns that into a
                // WPF image source.
                var imageSource = Bitmap2BitmapImage(bmImg);
                if (imageSource != null)
                    imgObj.Source = imageSource;

                // Uniform stretch keeps the aspect ratio while fitting the image into the tab.
                imgObj.Stretch = Stretch.Uniform;
                newTab.Content = imgObj;

                tabItems.Add(newTab);
            }
        }

        private void ValidationTypes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var cmbSelectedValidationType = sender as ComboBox;
            // The first validation type is treated as the one without constraints: it disables
            // constraint selection and hides the panel, whatever the list's contents are.
            if (cmbSelectedValidationType.SelectedIndex == 0)
            { 
                vm.SelectConstraintEnabled = false;
                ShowConstraints(false);
            }
            else
            { 
                vm.SelectConstraintEnabled = true;
                // With any other validation type, the panel opens right away only if a parameter
                // row is already selected; otherwise grdParameters_SelectionChanged opens it
                // later.
                if (grdParameters.SelectedItem != null)
                    ShowConstraints(true);
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Nothing reaches GUIApp until validation passes, and the window stays open when
            // GUIApp.OnOK returns false.
            if (ValidateRuleData())
            {
                if (GUIApp.OnOK(CollectRuleData()))
                    this.Close();
            }
        }

        /// <summary>
        /// Collects every missing input into one numbered list and shows it once, returning false;
        /// returns true only when nothing is missing. The counter grows only when an item is added,
        /// so the numbers run without gaps. "{0,8}" right-aligns the number and its ".  " in eight
        /// characters: count 1 gives "    1.  ". For example, an empty rule name plus a parameter
        /// with no operator gives "1. Rule Name" and "2. Parameter Operator for Parameter in row
        /// 1".
        /// </summary>
        bool ValidateRuleData()
        {
            int count = 1;
            List<string> missingItems = new List<string>();
            if (String.IsNullOrEmpty(vm.RuleName))
            {
                missingItems.Add("\n" + string.Format("{0,8}", (count.ToString() + ".  "))  + "Rule Name");
                count++;
            }
            if (String.IsNullOrEmpty(vm.RuleDescription))
            {
                missingItems.Add("\n" + string.Format("{0,8}", (count.ToString() + ".  "))  + "Rule Description");
                count++;
            }
            if (String.IsNullOrEmpty(vm.RuleSummary))
            {
                missingItems.Add("\n" + string.Format("{0,8}", (count.ToString() + ".  "))  + "Rule Summary");
                count++;
            }
                // An empty parameter list yields this single message, and the row loop below adds
                // nothing.
                if (vm.Parameters.Count == 0)
                {
                    missingItems.Add("\n" + string.Format("{0,8}", (count.ToString() + ".  "))  + "Parameters (at least one)");
                    count++;
                }

                // Row numbers are 1-based and count every parameter, so they match the row the
                // user sees in the grid.
                int index = 0;
                foreach (DFXParameterExpression p in vm.Parameters)
                {
                    index++;
                    if (String.IsNullOrEmpty(p.ParamName))
                    {
                        missingItems.Add("\n" + string.Format("{0,8}", (count.ToString() + ".  ")) + "Parameter Name for Parameter in row " + index.ToString());
                        count++;
                    }
                    if (String.IsNullOrEmpty(p.ParamExpression))
                    {
                        missingItems.Add("\n" + string.Format("{0,8}", (count.ToString() + ".  ")) + "Parameter Expression for Parameter in row " + index.ToString());
                        count++;
                    }
                    if (String.IsNullOrEmpty(p.ParamOperator))
                    {
                        missingItems.Add("\n" + string.Format("{0,8}", (count.ToString() + ".  ")) + "Parameter Operator for Parameter in row " + index.ToString());
                        count++;
                    }
                    if (String.IsNullOrEmpty(p.RecommendedValue))
                    {
                        missingItems.Add("\n" + string.Format("{0,8}", (count.ToString() + ".  ")) + "Recommended Value for Parameter in row " + index.ToString());
                        count++;
                    }
                    if (String.IsNullOrEmpty(p.AlertValue))
                    {
                        missingItems.Add("\n" + string.Format("{0,8}", (count.ToString() + ".  ")) + "Alert Value for Parameter in row " + index.ToString());
                        count++;
                    }
                }
            if (missingItems.Count == 0)
                return true;
            else
                MessageBox.Show("Please provide following inputs:\n" + String.Join(String.Empty, missingItems), Title, MessageBoxButton.OK, MessageBoxImage.Warning);

            return false;
        }

        /// <summary>
        /// Copies the view model's selections into a new RuleData. The help path is kept only if
        /// the file exists at the moment OK is pressed, and is empty otherwise.
        /// </summary>
        RuleData CollectRuleData()
        {
            RuleData ruleData = new RuleData();

            ruleData.Module = vm.SelectedModule;
            ruleData.ModuleCategory = vm.SelectedModuleCategory;
            ruleData.RuleType = vm.SelectedRuleType;
            ruleData.Feature = vm.SelectedFeature;
            ruleData.RuleName = vm.RuleName;
            ruleData.RuleDescription = vm.RuleDescription;
            ruleData.RuleSummary = vm.RuleSummary;
            ruleData.Criticality = vm.SelectedCriticality;
            ruleData.ValidationType = vm.SelectedValidationType;
            if (File.Exists(vm.HelpFilePath))
                ruleData.HelpFilePath = vm.HelpFilePath;
            else
                ruleData.HelpFilePath = string.Empty;
            ruleData.ConsiderAlertValue = vm.ConsiderAlertValue;
            // ToList gives RuleData its own list, so later additions to or removals from
            // vm.Parameters don't change it, though the parameter objects are shared.
            ruleData.Parameters = vm.Parameters.ToList();
            return ruleData;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            // Restricts the picker to .htm and .html files, and the path is stored only when the
            // dialog is confirmed and the file exists.
            dlg.Filter = "HTML Files (*.htm, *.html)|*.htm;*.html";
            if (dlg.ShowDialog() == true && File.Exists(dlg.FileName))
            {
                vm.HelpFilePath = dlg.FileName;
            }
        }

        private void DataGridCell_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Walks up the visual tree starting with the element itself and returns the first element
        /// of type T. It returns null at the root, or as soon as a parent is not a UIElement,
        /// because the cast then yields null and ends the loop.
        /// </summary>
        T FindVisualParent<T>(UIElement element) where T : UIElement
        {
            UIElement parent = element;
            while (parent != null)
            {
                T correctlyTyped = parent as T;
                if (correctlyTyped != null)
                {
                    return correctlyTyped;
                }

                parent = VisualTreeHelper.GetParent(parent) as UIElement;
            }

            return null;
        }

        /// <summary>
        /// Depth-first, pre-order search below prop; prop itself is not tested. Each child is
        /// checked and then searched in full before its next sibling, so a deep descendant of the
        /// first child wins over a matching second child.
        /// </summary>
        private T GetFirstChildByType<T>(DependencyObject prop) where T : DependencyObject
        {

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(prop); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(prop, i) as DependencyObject;
                if (child == null)
                    continue;

                T castedProp = child as T;
                if (castedProp != null)
                    return castedProp;

                castedProp = GetFirstChildByType<T>(child);

                if (castedProp != null)
                    return castedProp;
            }
            return null;
        }

        private void btnSelectConstraint_Click(object sender, RoutedEventArgs e)
        {
            // The concatenation of module, category and feature acts as a cache key in Helper, and
            // the lists are rebuilt only when that key differs from the stored one.
            if (string.IsNullOrEmpty(Helper.constraintSelectionParameters) || !Helper.constraintSelectionParameters.Equals(vm.SelectedModule + vm.SelectedModuleCategory + vm.SelectedFeature))
            {
                Helper.constraintSelectionParameters = vm.SelectedModule + vm.SelectedModuleCategory + vm.SelectedFeature;

                moduleParameters = new List<DFXDisplayParam>();
                featureParameters = new List<DFXDisplayParam>();

                List<string> partEntities = new List<string>();
                GUIApp.GetSupportedModuleParameters(vm.SelectedModule, ref moduleParameters);
                GUIApp.GetSupportedFeatureParameters(vm.SelectedModule, vm.SelectedModuleCategory, vm.SelectedFeature,
                    vm.SelectedObject1, vm.SelectedObject2, ref featureParameters);

                GUIApp.GetSupportedPartEntities(vm.SelectedModule, vm.SelectedModuleCategory, vm.SelectedFeature, ref partEntities);
                // Empties the shared lists, selected constraints included, before refilling them,
                // so items are not duplicated.
                ClearConstraintsData();

                // Each part entity contributes its parameters as items shown as
                // "entity.Name(Symbol)" and tagged with the entity name. For example, entity
                // "Boss" with parameter "Height", symbol "H" gives "Boss.Height(H)".
                foreach (string i in partEntities)
                {
                    partParameters = new List<DFXDisplayParam>();
                    GUIApp.GetSupportedPartParameters(vm.SelectedModule, vm.SelectedModuleCategory, vm.SelectedFeature, i, ref partParameters);

                    foreach (DFXDisplayParam j in partParameters)
                    {
                        ListBoxItem item = new ListBoxItem();
                        // Only a null symbol or a single space counts as no symbol; an empty
                        // string still adds parentheses, giving "Boss.Height()".
                        if (j.Symbol != null && j.Symbol != " ")
                            item.Content = i + "." + j.Name + "(" + j.Symbol + ")";
                        else
                            item.Content = i + "." + j.Name;
                        item.Tag = i;
                        Helper.parts.Add(item);
                    }
                }

                foreach (DFXDisplayParam j in moduleParameters)
                {
                    ListBoxItem item = new ListBoxItem();
                    if (j.Symbol != null && j.Symbol != " ")
                        item.Content = vm.SelectedModule + "." + j.Name + "(" + j.Symbol + ")";
                    else
                        item.Content = vm.SelectedModule + "." + j.Name;
                    // The fixed tags "Module" and "Feature" mark where an item came from, while
                    // part items are tagged with their entity name.
                    item.Tag = "Module";
                    Helper.modules.Add(item);
                }

                foreach (DFXDisplayParam j in featureParameters)
                {
                    ListBoxItem item = new ListBoxItem();
                    if (j.Symbol != null && j.Symbol != " ")
                        item.Content = vm.SelectedFeature + "." + j.Name + "(" + j.Symbol + ")";
                    else
                        item.Content = vm.SelectedFeature + "." + j.Name;

                    item.Tag = "Feature";
                    Helper.features.Add(item);
                }
            }
        }

        /// <summary>
        /// Empties the four lists shared through Helper but leaves
        /// Helper.constraintSelectionParameters as it is.
        /// </summary>
        private static void ClearConstraintsData()
        {
            Helper.selectedConstraints.Clear();
            Helper.parts.Clear();
            Helper.modules.Clear();
            Helper.features.Clear();
        }

        /// <summary>
        /// Treats the last two columns of the constraint grid as fixed and removes every column
        /// before them. It then inserts one text column per selected constraint at index 0, walking
        /// backwards so the final order matches Helper.selectedConstraints. For example, with five
        /// columns and constraints [A, B], three columns are removed, then B and A are inserted,
        /// giving A, B, fixed, fixed. All columns then share the width equally.
        /// </summary>
        private void ModifyConstraintGridColumns()
        {
            if (grdParamConstraints.Columns.Count > 2)
            {
                int totalColumnsToRemove = grdParamConstraints.Columns.Count - 2;
                for (int i = 0; i < totalColumnsToRemove; i++)
                {
                    grdParamConstraints.Columns.RemoveAt(0);
                }
            }
            

            for (int i = Helper.selectedConstraints.Count - 1; i >= 0; i--)
            {
                DataGridTextColumn newColumn = new DataGridTextColumn();
                newColumn.Header = Helper.selectedConstraints[i].Content;
                grdParamConstraints.Columns.Insert(0, newColumn);
            }

            foreach (DataGridColumn col in grdParamConstraints.Columns)
            {
                col.Width = new DataGridLength(1, DataGridLengthUnitType.Star);
            }
        }

        private void RuleName_TextChanged(object sender, TextChangedEventArgs e)
        {
            var txtRuleName = sender as TextBox;
            // Whitespace-only names fall back to the default title.
            if (!string.IsNullOrWhiteSpace(txtRuleName.Text))
                this.Title = txtRuleName.Text;
            else
                this.Title = "New Rule Creation";
        }

        private void grdParameters_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // The edited column is found by its literal header text, so renaming the "Param Name"
            // column header would stop this update. The heading is taken from the editor's text
            // before the edit is committed.
            if (e.Column.Header.ToString().Equals("Param Name"))
            {
                TextBox txtParamName = e.EditingElement as TextBox;
                if (!string.IsNullOrWhiteSpace(txtParamName.Text))
                    ConstraintsGridHeader.Text = "Constraints for '" + txtParamName.Text + "'";
                else
                    ConstraintsGridHeader.Text = "Parameter Constraints";
            }
        }

        /// <summary>
        /// Switches the layout between parameters only and parameters with constraints, by row
        /// heights and window height. The row indexes require at least five rows in MainPlaceHolder
        /// and four in ParametersPlaceHolder. The Recommended Value and Alert Value columns are
        /// shown only while the constraint area is hidden.
        /// </summary>
        private void ShowConstraints(bool show)
        {
            if (show)
            {
                // Open state: rows 1 and 4 share the space equally, and the constraint rows get
                // 15, 35 and the remaining star space.
                MainPlaceHolder.RowDefinitions[1].Height = new GridLength(1, GridUnitType.Star);
                MainPlaceHolder.RowDefinitions[4].Height = new GridLength(1, GridUnitType.Star);

                ParametersPlaceHolder.RowDefinitions[1].Height = new GridLength(15);
                ParametersPlaceHolder.RowDefinitions[2].Height = new GridLength(35);
                ParametersPlaceHolder.RowDefinitions[3].Height = new GridLength(1, GridUnitType.Star);

                this.Height = 800;
                paramRecommendedValue.Visibility = System.Windows.Visibility.Collapsed;
                paramAlertValue.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                // Closed state: a 7:3 split between rows 1 and 4, with the constraint rows
                // collapsed to zero height.
                MainPlaceHolder.RowDefinitions[1].Height = new GridLength(7, GridUnitType.Star);
                MainPlaceHolder.RowDefinitions[4].Height = new GridLength(3, GridUnitType.Star);

                ParametersPlaceHolder.RowDefinitions[1].Height = new GridLength(0);
                ParametersPlaceHolder.RowDefinitions[2].Height = new GridLength(0);
                ParametersPlaceHolder.RowDefinitions[3].Height = new GridLength(0);

                this.Height = 600;
                paramRecommendedValue.Visibility = System.Windows.Visibility.Visible;
                paramAlertValue.Visibility = System.Windows.Visibility.Visible;
            }
        }

        private void grdParameters_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the selection always hides the panel, even when constraint selection is
            // enabled.
            if (grdParameters.SelectedItem == null)
            {
                ShowConstraints(false);
                return;
            }
            // With constraint selection disabled, a new row selection leaves the layout as it is.
            if (vm.SelectConstraintEnabled)
            {
                ShowConstraints(true);
                // The DataGrid's blank new-item row is excluded before the cast, so only real
                // parameter rows name the heading.
                if (grdParameters.SelectedItem != null && !grdParameters.SelectedItem.ToString().Equals("{NewItemPlaceholder}") &&
                    !string.IsNullOrWhiteSpace((grdParameters.SelectedItem as DFXParameterExpression).ParamName))
                    ConstraintsGridHeader.Text = "Constraints for '" + (grdParameters.SelectedItem as DFXParameterExpression).ParamName + "'";
                else
                    ConstraintsGridHeader.Text = "Parameter Constraints";
            }
        }

        /// <summary>
        /// Native GDI call that releases the bitmap handle made in Bitmap2BitmapImage.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Makes a fresh GDI bitmap handle from the GDI+ bitmap and builds a WPF bitmap source from
        /// it. The result is null if that source is not an InteropBitmap.
        /// </summary>
        private InteropBitmap Bitmap2BitmapImage(System.Drawing.Bitmap bitmap)
        {
            InteropBitmap bitmapSource = null;
            IntPtr hBitmap = bitmap.GetHbitmap();
            if (bitmap == null) return bitmapSource;
            try
            {
                bitmapSource = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero,
                              Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions()) as InteropBitmap;
            }
            finally
            {
                // The finally block frees the handle made by GetHbitmap even when the conversion
                // throws.
                DeleteObject(hBitmap);
            }
            return bitmapSource;
        }
    }
}
