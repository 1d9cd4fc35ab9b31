using System.Windows;
using System.Windows.Controls;

using GUI.ViewModels;
using GuiFramework;
using GuiFramework.RefDefinitions;


namespace GUI.View
{
    /// <summary>
    /// Interaction logic for CostSummaryWidget.xaml
    /// </summary>
    public partial class CostSummaryWidget : BaseWidgetControl
    {
        public CostSummaryWidget(nuint docID, string strTitle, Window parentWnd, WidgetWorkflow wdWorkflow, WidgetCategory wdCategory, WidgetType wdType, BaseWidgetControlVM inViewModel)
        : base(docID, strTitle, parentWnd, wdWorkflow, wdCategory, wdType, inViewModel)
        {
            // Subscribed before InitializeComponent so the handler is in place before the control
            // can load.
            this.Loaded += new RoutedEventHandler(CostSummary_Loaded);

            InitializeComponent();
        }

        void CostSummary_Loaded(object sender, RoutedEventArgs e)
        {
            // Find the ListView object that displays the data so we can view it's width
            ListView listViewCostSummary = (ListView)ViewUtilities.FindChild(this, typeof(ListView));

            // Find the view model object
            CostSummaryWidgetVM vm = this.DataContext as CostSummaryWidgetVM;
            
            // Both the list and the view model are needed. The width used is the list's own
            // ActualWidth, not the widget's.
            if (vm != null && listViewCostSummary != null)
            {
                // Update the list control with the column widths for the control- 
                // since we can't do it in the view model because the control that
                // contains the listbox is stretched to fit the screen and therefore 
                // changes based on the size of the window
                vm.CalculateListBoxColumnsWidth(listViewCostSummary.ActualWidth);
            }

        }

        private void OnSendToDatabaseClick(object sender, RoutedEventArgs e)
        {
            // With any other DataContext the button does nothing. Sending is handled entirely by
            // the view model.
            CostSummaryWidgetVM vm = this.DataContext as CostSummaryWidgetVM;
            if (vm != null)
            {
                vm.SendCostDataToDatabase();
            }
        }

    }
}
