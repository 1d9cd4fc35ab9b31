using System;
using System.Windows;
using System.Windows.Controls;
using GUI.ViewModels;
using GuiFramework.RefDefinitions;

namespace GUI.View
{
    /// <summary>
    /// Input panel (process, material, rule file, stock, quantity) of InputWidgetVM.
    /// </summary>
    public partial class InputWidget : BaseWidgetControl
    {
        public InputWidget(nuint docID, string strTitle, Window parentWnd, WidgetWorkflow wdWorkflow, WidgetCategory wdCategory, WidgetType wdType, BaseWidgetControlVM inViewModel)
            : base(docID, strTitle, parentWnd, wdWorkflow, wdCategory, wdType, inViewModel)
        {
            InitializeComponent();
        }

        private void OnProcessSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            InputWidgetVM vm = DataContext as InputWidgetVM;
            if (vm != null)
                vm.ProcessChanged();
        }

        private void OnAnalyzeClick(object sender, RoutedEventArgs e)
        {
            InputWidgetVM vm = DataContext as InputWidgetVM;
            if (vm != null)
                vm.ProcessInput();
        }
    }
}
