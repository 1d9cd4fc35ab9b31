/*
 * Handles the expander that frames a widget: expanding or collapsing asks the parent IWidget to
 * resize, and collapsing a floating widget also minimizes its BaseWidgetWindow. Both events set a
 * flag that the next size change consumes, so the view model's height-changed call fires only
 * after an expand or collapse, while every size change is still forwarded. The previous/next
 * buttons and scroll bar capture forward to the BaseWidgetControlVM in DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GuiFramework.RefDefinitions;
using GUI.ViewModels;
using GUI.Interface;

namespace GUI.View
{
    /// <summary>
    /// Interaction logic for ExpanderControl.xaml
    /// </summary>
    public partial class ExpanderControl : UserControl
    {
        public ExpanderControl()
        {
            InitializeComponent();
        }

        private void OnWidgetCollapse(object sender, RoutedEventArgs e)
        {
            isWidgetExpandedCollapsed = true;
            BaseWidgetControlVM vm = DataContext as BaseWidgetControlVM;
            // Parent is the logical parent, so resizing happens only when the expander is hosted
            // directly by a widget.
            IWidget objWidget = this.Parent as IWidget;
            if (objWidget != null)
                objWidget.AdjustWidgetSize(WidgetSizeChangeReason.WIDGET_COLLAPSED);

            if (vm != null)
                if (vm.WidgetIsFloating)
                {
                    // A floating widget is minimized together with its window instead of staying
                    // open as a bare header.
                    BaseWidgetWindow floatingWindow = Window.GetWindow(this) as BaseWidgetWindow;
                    if (floatingWindow != null)
                    {
                        floatingWindow.WindowState = WindowState.Minimized;
                    }
                }
        }


        /// <summary>
        /// Widget expand handler - triggers resizing of widget 
        /// contents based on desired height of widget
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnWidgetExpansion(object sender, RoutedEventArgs e)
        {
            isWidgetExpandedCollapsed = true;
            IWidget objWidget = this.Parent as IWidget;
            if (objWidget != null)
                objWidget.AdjustWidgetSize(WidgetSizeChangeReason.WIDGET_EXPANDED);
        }
        /// <summary>
        /// Set by expand and collapse, cleared by the first SizeChanged that follows.
        /// </summary>
        private bool isWidgetExpandedCollapsed = false;

        private void OnSizeChangedEventHandler(object sender, SizeChangedEventArgs e)
        {
            BaseWidgetControlVM vm = this.DataContext as BaseWidgetControlVM;
            if (vm == null)
                return;
            //if widget is expanding or collapsing then only notify 
            if (isWidgetExpandedCollapsed)
            {
                vm.OnWidgetHeightChanged();
                isWidgetExpandedCollapsed = false;
            }
            // Forwarded on every size change, whether or not the flag was set.
            vm.OnWidgetSizeChanged(sender, e);
        }
        private void OnShowPrevWidgetEventHandler(object sender, RoutedEventArgs e)
        {
            BaseWidgetControlVM vm = this.DataContext as BaseWidgetControlVM;
            if (vm == null)
                return;

            vm.ShowPrevNext(false);
        }

        private void OnShowNextWidgetEventHandler(object sender, RoutedEventArgs e)
        {
            BaseWidgetControlVM vm = this.DataContext as BaseWidgetControlVM;
            if (vm == null)
                return;

            vm.ShowPrevNext(true);
        }
        private void ScrollBarMouseCaptureHandler(object sender, MouseEventArgs e)
        {
            BaseWidgetControlVM vm = this.DataContext as BaseWidgetControlVM;
            if (vm != null)
            {
                // Marks a scroll bar drag; BaseWidgetControl clears the flag on the next preview
                // mouse-up.
                vm.donotmove = true;
            }
        }
    }
}
