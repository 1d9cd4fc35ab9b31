using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using GUI.HelperClasses;
using GUI.Interface;
using GUI.ViewModels;
using GuiFramework.RefDefinitions;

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
            // Each button's tab index is its IOV_BUTTONS value.
            foreach (UIContent button in viewModel.UIContentList)
                button.ButtonCommand = new RelayCommand(p => OnOption((IOV_BUTTONS)button.ButtonTabIndex));
        }

        /// <summary>
        /// Sends the hint of the pressed button for the selected instances of the current rule.
        /// </summary>
        private void OnOption(IOV_BUTTONS option)
        {
            GuiFramework.WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(viewModel.DocID);
            List<Instance> selected = viewModel.GetSelectedInstances();
            if (widgetMgr == null || selected.Count == 0)
                return;
            List<string> ids = selected.Select(instance => instance.InstanceID).ToList();
            List<int> ruleIds = selected.Select(instance => instance.RuleID).ToList();
            bool ignore = !selected[0].IsIgnored;
            switch (option)
            {
                case IOV_BUTTONS.IOV_ZOOM:
                    widgetMgr.OnUpdate(new Hint(HintType.InstanceSelectionChanged), ids, ruleIds, true);
                    break;
                case IOV_BUTTONS.IOV_ZOOM_TO_FIT:
                    widgetMgr.OnUpdate(new Hint(HintType.ZoomtoFitInstance), ids, ruleIds, true);
                    break;
                case IOV_BUTTONS.IOV_JUMP_TO_MODEL:
                    widgetMgr.OnUpdate(new Hint(HintType.CaptureImage), selected, 0);
                    break;
                case IOV_BUTTONS.IOV_IGNORE_RESTORE:
                    widgetMgr.OnUpdate(new Hint(ignore ? HintType.IgnoreInstancesCallback : HintType.RestoreInstancesCallback), selected);
                    widgetMgr.OnUpdate(new Hint(HintType.HINT_IGNORE_SELECTED_INSTANCES), selected);
                    break;
                case IOV_BUTTONS.IOV_IGNORE_RESTORE_SIMILAR:
                    widgetMgr.OnUpdate(new Hint(ignore ? HintType.IgnoreSimilarInstancesCallback : HintType.RestoreSimilarInstancesCallback),
                        viewModel.GetSimilarInstances(selected[0]));
                    widgetMgr.OnUpdate(new Hint(ignore ? HintType.HINT_IGNORE_SIMILARINSTANCES : HintType.HINT_UNIGNORE_SIMILARINSTANCES), selected);
                    break;
                case IOV_BUTTONS.IOV_HELP:
                    widgetMgr.OnUpdate(new Hint(HintType.HINTTYPE_SHOW_HELP_IN_SELECTED_INSTANCE));
                    break;
            }
        }
    }
}
