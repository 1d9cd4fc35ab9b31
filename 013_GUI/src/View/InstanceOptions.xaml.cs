using System;
using System.Windows;
using GUI.ViewModels;

namespace GUI.View
{
    /// <summary>
    /// Floating button panel shown over the failed-instance views; its buttons come from InstanceOptionsVM.
    /// </summary>
    public partial class InstanceOptions : Window
    {
        private readonly InstanceOptionsVM viewModel;

        public InstanceOptions(nuint docID)
        {
            InitializeComponent();
            viewModel = new InstanceOptionsVM();
            viewModel.DocID = docID;
            DataContext = viewModel;
            // The view model rebuilds its buttons for the current selection when it is made visible.
            IsVisibleChanged += (s, e) => viewModel.optionsVisibility = Visibility;
        }
    }
}
