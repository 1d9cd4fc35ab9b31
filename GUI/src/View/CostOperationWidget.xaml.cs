using System.Windows;
using System.Windows.Controls;

using GUI.ViewModels;
using GuiFramework;
using GuiFramework.RefDefinitions;



namespace GUI.View
{
    /// <summary>
    /// Interaction logic for CostOperationWidget.xaml
    /// </summary>

    public partial class CostOperationWidget : BaseWidgetControl
    {
        public CostOperationWidget(nuint docID, string strTitle, Window parentWnd, WidgetWorkflow wdWorkflow, WidgetCategory wdCategory, WidgetType wdType, BaseWidgetControlVM inViewModel)
            : base(docID, strTitle, parentWnd, wdWorkflow, wdCategory, wdType, inViewModel)
        {
            this.Loaded += new RoutedEventHandler(CostOperationWidget_Loaded);
            InitializeComponent();
            // The base control's view model becomes the binding source for the process lists.
            this.DataContext = viewModel;
            
        }

        void CostOperationWidget_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Find out which one triggered me and call the VM to update the lists
            ListBox ThisProcHierarchyList = sender as ListBox;

            if (ThisProcHierarchyList != null)
            {
                // For this to work, the items source has to be a simplie collection of string that represents
                // the process genus/species.  
                string SelectedProcGenus = ThisProcHierarchyList.SelectedItem as string;

                CostOperationVM vm = viewModel as CostOperationVM;
                // The view model must be a CostOperationVM for either list handler to work.
                vm.ProcessFamilySelected(SelectedProcGenus);
            }
        }

        private void ListBox_SubType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Find out which one triggered me and call the VM to update the lists
            ListBox ThisProcHierarchyList = sender as ListBox;

            if (ThisProcHierarchyList != null)
            {
                // For this to work, the items source has to be a ProcFamilyDetail object because the current behavior
                // assumes hte VM will display the details for the process
                IDetail SelectedProcessDetail = ThisProcHierarchyList.SelectedItem as IDetail;

                CostOperationVM vm = viewModel as CostOperationVM;
                vm.ProcessSubFamilySelected(SelectedProcessDetail);
            }
        }

    }
}
