/*
 * Provides a WPF user control base for widgets that sit docked in a main window and can be dragged
 * out into a floating window of their own. Identity, title and navigation state live in the view
 * model passed to the constructor, which also becomes the DataContext, and most properties just
 * forward to it. Preview mouse-down records the press point and flags scroll bar presses in the
 * view model's donotmove, which preview mouse-up clears. Mouse-move checks the host window, the
 * element under the pointer and the drag distance, then undocks the control and hosts it in a new
 * BaseWidgetWindow placed where the control was on screen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using GUI.Interface;
using GUI.ViewModels;
using GuiFramework;
using GuiFramework.RefDefinitions;
using System.Windows.Input;

namespace GUI.View
{
    public class BaseWidgetControl : UserControl, IWidget, INotifyPropertyChanged
    {
        #region Private Fields

        private Window parentWnd;
        private bool isHidden;
        /// <summary>
        /// Setting this field directly skips the IsFloating setter, so height and navigation state
        /// are not updated.
        /// </summary>
        public bool isFloating;
        private bool canfloat;
        private SolidColorBrush widgetBackground;
        protected BaseWidgetControlVM viewModel;
        /// <summary>
        /// Pointer position relative to this control at the last preview mouse-down; mouse-move
        /// measures drag distance from it.
        /// </summary>
        private Point Point1;

        #endregion Private Fields

        #region Control Constructor

        /// <summary>
        /// Setting ParentWindow here calls the virtual NotifyParentWindowChanged before any derived
        /// constructor body has run, so overrides must not rely on fields those constructors set.
        /// </summary>
        public BaseWidgetControl(nuint docID, string strTitle, Window parentWnd, WidgetWorkflow wdWorkflow,
            WidgetCategory wdCategory, WidgetType wdType, BaseWidgetControlVM inViewModel)
        {
            viewModel = inViewModel;
            this.DataContext = inViewModel;
            ParentWindow = parentWnd;
            viewModel.InitializeParameters(docID, strTitle, wdWorkflow, wdCategory, wdType);
            isFloating = false;
            canfloat = true;
            isHidden = false;
            this.MouseMove += new System.Windows.Input.MouseEventHandler(OnMouseMoveEventHanlder);
            // Preview events are used so the press is seen even when a child element handles the
            // mouse event itself.
            this.PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(PreviewMouseDownEventHanlder);
            this.PreviewMouseUp += new System.Windows.Input.MouseButtonEventHandler(PrivewMouseUpEventHanlder);
            widgetBackground = new SolidColorBrush(Colors.White);
        }
        private void PrivewMouseUpEventHanlder(object sender, MouseButtonEventArgs e)
        {
            // Any button release ends the scroll bar press marked by the preview mouse-down
            // handler or by the expander's scroll bar capture handler.
            if (viewModel.donotmove) viewModel.donotmove = false;
        }
        private void PreviewMouseDownEventHanlder(object sender, MouseButtonEventArgs e)
        {
            Point1 = Mouse.GetPosition(this);
            // Exact type comparison: a routed Source whose type derives from ScrollBar does not
            // set the flag.
            if (e.Source.GetType() == typeof(System.Windows.Controls.Primitives.ScrollBar))
            {
                viewModel.donotmove = true;
            }
        }

        #endregion Control Constructor

        #region Private Properties

        /// <summary>
        /// No-op used with Dispatcher.Invoke at Render priority to block until queued work at that
        /// priority and higher has been processed.
        /// </summary>
        private System.Action EmptyDelegate = delegate() { };
        private int iPositionIndex = 0;

        #endregion Private Properties

        #region IWidget members

        #region Properties

        public event PropertyChangedEventHandler PropertyChanged;

        public string WidgetUID
        {
            get
            {
                // Joins the three enum names with underscores, for example workflow A, category B
                // and type C give "A_B_C".
                return String.Format("{0}_{1}_{2}", WidgetWorkflow, WidgetCategory, WidgetType);
            }
        }

        public WidgetType WidgetType
        {
            get
            {
                return viewModel.Type;
            }

        }

        public WidgetWorkflow WidgetWorkflow
        {
            get
            {
                return viewModel.Workflow;
            }

        }

        public WidgetCategory WidgetCategory
        {
            get
            {
                return viewModel.Category;
            }

        }


        public string Title
        {
            get
            {
                return viewModel.Title;
            }

            set
            {
                viewModel.Title = value;
            }
        }

        public nuint DocID
        {
            get
            {
                return viewModel.DocID;
            }

        }

        /// <summary>
        /// Always reports false; assignments are ignored.
        /// </summary>
        public bool CanMaximize
        {
            get
            {
                return false;
            }

            set
            {
            }
        }

        public bool CanFloat
        {
            get
            {
                return canfloat;
            }

            set
            {
                canfloat = value;
            }
        }

        public bool IsHidden
        {
            get
            {
                return isHidden;
            }

            set
            {
                isHidden = value;
            }
        }

        public bool IsFloating
        {
            get
            {
                return isFloating;
            }
            set
            {
                isFloating = value;
                // Floating lifts the height cap and sets Height to NaN so the control sizes to its
                // content, and hides the previous/next navigation.
                if (isFloating)
                {
                    this.MaxHeight = double.PositiveInfinity;
                    this.Height = Double.NaN;
                    viewModel.IsNextWidgetViewAvailable = viewModel.IsPrevWidgetViewAvailable = false;
                    viewModel.WidgetIsFloating = true;
                }
                else
                {
                    viewModel.WidgetIsFloating = false;
                    
                    // When docking back, a fixed height is restored: the GetHeight result if
                    // expanded, otherwise just the expander header height.
                    if (IsExpanded) this.Height = GetHeight();
                    else this.Height = Constants.ExpanderHeaderHeight;
                    // The navigation flags are not assigned here; change notifications make
                    // bindings re-read whatever the view model now reports.
                    viewModel.NotifyPropertyChanged("IsNextWidgetViewAvailable");
                    viewModel.NotifyPropertyChanged("IsPrevWidgetViewAvailable");
                }
            }
        }

        /// <summary>
        /// Snapshots taken by SetDefaultWidgetSize; the drag handler uses them to size the floating
        /// window.
        /// </summary>
        public double WidgetHeight
        {
            get;
            private set;
        }

        public double WidgetWidth
        {
            get;
            private set;
        }

        public int PositionIndex
        {
            get
            {
                return iPositionIndex;
            }

            set
            {
                iPositionIndex = value;
                // The index is mirrored into the view model only when one is present.
                if (viewModel != null)
                    viewModel.WidgetPositionIndex = value;

            }
        }

        public SolidColorBrush WidgetBackground
        {
            get
            {
                return widgetBackground;
            }
            set
            {
                widgetBackground = value;
                NotifyPropertyChanged("WidgetBackground");
            }
        }

        public Window ParentWindow
        {
            get
            {
                return parentWnd;
            }

            set
            {
                parentWnd = value;
                NotifyParentWindowChanged(value);
            }
        }

        #endregion Properties

        /// <summary>
        /// Records the current rendered size, so it must run after layout has happened or the
        /// snapshot will be zero; the dispatcher call then waits for pending render work.
        /// </summary>
        public void SetDefaultWidgetSize()
        {
            WidgetWidth = this.ActualWidth;
            WidgetHeight = this.ActualHeight;
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render,
                        EmptyDelegate);
        }

        /// <summary>
        /// Expanded uses GetHeight, collapsed shrinks to the header height, and resized or NONE
        /// leave Height unchanged.
        /// </summary>
        public virtual void AdjustWidgetSize(WidgetSizeChangeReason updateReason)
        {
            switch (updateReason)
            {
                case WidgetSizeChangeReason.WIDGET_EXPANDED:
                    this.Height = GetHeight();
                    break;
                case WidgetSizeChangeReason.WIDGET_COLLAPSED:
                    this.Height = Constants.ExpanderHeaderHeight;
                    break;
                case WidgetSizeChangeReason.WIDGET_RESIZED:
                    break;
                case WidgetSizeChangeReason.NONE:
                    break;
            }
        }

        public virtual double GetHeight()
        {
            // NaN as a WPF Height means auto-size, so the base widget expands to fit its content;
            // overrides can return a fixed height.
            return double.NaN;
        }

        /// <summary>
        /// Hook invoked on every ParentWindow assignment, including during construction and when
        /// the widget is moved into its floating window.
        /// </summary>
        protected virtual void NotifyParentWindowChanged(Window iParentWnd)
        {

        }

        #endregion IWidget members

        #region Public Methods
        /// <summary>
        /// Reports false when no Expander child is found, and the setter then does nothing.
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                if (ChildExpanderControl != null)
                    return ChildExpanderControl.IsExpanded;
                return false;
            }
            set
            {
                if (ChildExpanderControl != null)
                    ChildExpanderControl.IsExpanded = value;
            }
        }

        #endregion Public Methods

        #region Event Handlers

        public void OnMouseMoveEventHanlder(object sender, MouseEventArgs e)
        {

            // Only a TextBlock or a Grid directly under the pointer may start a drag.
            List<Type> permissibleElemTypes = new List<Type>
            {
                typeof(TextBlock),
                typeof(Grid)
            };

            /**
             * widget drag is not allowed if :
             * 1. no widget instance is hosted by immediate container window (which is ideally an instance of BaseMainWindow*/

            BaseMainWindow mainWindow = ParentWindow as BaseMainWindow;

            // Without a BaseMainWindow host, or while another drag is running, the event is
            // swallowed.
            if (mainWindow == null || mainWindow.IsWidgetDragInProgress)
            {
                e.Handled = true;
                return;
            }

            if (!(e.Source is BaseWidgetControl) || !permissibleElemTypes.Contains(e.OriginalSource.GetType()))
            {
                e.Handled = true;
                return;
            }

            TextBlock title = e.OriginalSource as TextBlock;

            // A TextBlock counts only when its text matches the widget title (culture-sensitive
            // comparison), so other labels do not start a drag.
            if (title != null && title.Text.CompareTo(Title) != 0)
            {
                e.Handled = true;
                return;
            }

            Grid expanderGrid = e.OriginalSource as Grid;

            // A Grid counts only when it is the one named ExpanderHeaderGrid.
            if (expanderGrid != null && expanderGrid.Name.CompareTo("ExpanderHeaderGrid") != 0)
            {
                e.Handled = true;
                return;
            }

            if (e.LeftButton == MouseButtonState.Pressed && !isFloating && CanFloat)
            {
                Point MouseRelativePoint = new Point();
                MouseRelativePoint = Mouse.GetPosition(this);
                // Example: pressed at (4,2), now at (10,3), with a horizontal threshold of 4: X
                // differs by 6, which exceeds 4, so undocking starts.
                if ((Math.Abs(MouseRelativePoint.X - Point1.X) > SystemParameters.MinimumHorizontalDragDistance ||
                 Math.Abs(MouseRelativePoint.Y - Point1.Y) > SystemParameters.MinimumVerticalDragDistance))
                {
                    // Switching to floating first gives the control auto height and hides
                    // navigation before it leaves the main window.
                    IsFloating = true;
                    Point Point2 = this.PointToScreen(new Point(0, 0));
                    System.Windows.PresentationSource source = System.Windows.PresentationSource.FromVisual(this);
                    // M11 and M22 are the device scale factors; dividing screen pixels by them
                    // gives device-independent units for Top and Left, e.g. X 300 at scale 1.5
                    // gives Left 200.
                    double dpiX = source.CompositionTarget.TransformToDevice.M11;
                    double dpiY = source.CompositionTarget.TransformToDevice.M22;

                    if (mainWindow != null)
                    {
                        //Switch parent before closing
                        if (ChildExpanderControl != null)
                            ChildExpanderControl.IsExpanded = true;

                        // The main window releases the widget before the new window is built
                        // around it; a WPF element can have only one visual parent at a time.
                        mainWindow.UndockWidget(this);
                        BaseWidgetWindow cc = new BaseWidgetWindow(this, mainWindow);
                        ParentWindow = cc;
                        cc.Top = Point2.Y / dpiY;
                        cc.Left = Point2.X / dpiX;
                        // The snapshot size plus the margin becomes both the size and the minimum
                        // size, e.g. height 300 with margin 10 gives 310.
                        cc.Height = cc.MinHeight = WidgetHeight + Constants.WidgetSideMargin;
                        cc.Width = cc.MinWidth = WidgetWidth + Constants.WidgetSideMargin;
                        cc.Show();
                        mainWindow.IsWidgetDragInProgress = false;
                    }
                }
            }
        }


        /// <summary>
        /// Raises PropertyChanged on the control itself, separate from the view model's
        /// notifications.
        /// </summary>
        public void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion Event Handlers

         #region Private Properties

        private Expander expanderCtrl;

        /// <summary>
        /// Lazily finds the first Expander descendant through ViewUtilities.FindChild and caches
        /// it; while none is found the search repeats on each access.
        /// </summary>
        private Expander ChildExpanderControl
        {
            get
            {
                if (expanderCtrl == null)
                {
                    expanderCtrl = (Expander)ViewUtilities.FindChild(this, typeof(Expander));
                }
                return expanderCtrl;
            }
        }
        #endregion Private Properties
    }
}
