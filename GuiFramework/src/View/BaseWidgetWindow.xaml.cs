/*
 * Shows a widget control in its own floating window tied to a main application window, and docks
 * the widget back into that main window when it is dropped over it or minimized. The constructor
 * limits the window's size to the owner application window, places the child in GridContainer and
 * gives it the main window's merged resource dictionaries. On load, the window sets its owner and
 * starts a drag right away. Mouse-up over the main window and minimizing both call DockWidget,
 * which hands the child over, removes this window from the main window's lists and closes it.
 * OnClosing does the same removal when the window is closed another way.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using GuiFramework;
using System.Windows.Interop; 
using GUI.Interface;
namespace GUI.View
{
    /// <summary>
    /// Interaction logic for BaseWidgetWindow.xaml
    /// </summary>
    public partial class BaseWidgetWindow : Window
    {
        /// <summary>
        /// Backing field for CanMaximize. It is only stored here and not read by any code in this
        /// class.
        /// </summary>
        public bool canMaximize;
        private Point relativePoint;
        private BaseMainWindow GuiAppMainWindow;
        private BaseWidgetControl ChildWidget = null;
        public BaseWidgetWindow(UserControl child, BaseMainWindow guiMainWnd)
            : base()
        {
            InitializeComponent();            
            // With no main window the constructor stops here, so no size limits, Loaded handler or
            // child are set up.
            if (null == guiMainWnd)
                return;

            double appWindowHeight = OwnerAppWrapper.GetOwnerWindowHeight(guiMainWnd.DocID);
            double appWindowWidth = OwnerAppWrapper.GetOwnerWindowWidth(guiMainWnd.DocID);
            // A size of zero or less from the owner query leaves the default, unlimited maximum.
            if (0 < appWindowHeight)
                MaxHeight = appWindowHeight;
            if (0 < appWindowWidth)
                MaxWidth = appWindowWidth;

            Loaded += OnBaseWidgetWindowLoaded;
            ResizeMode = ResizeMode.NoResize;
            canMaximize = false;
            GuiAppMainWindow = guiMainWnd;            
            if (null != child)
            {
                ChildWidget = child as BaseWidgetControl;
                GridContainer.Children.Add(child);
                Title = ChildWidget.Title;
            }
            if ((null != guiMainWnd) && (null != child))
            {
                // Copies the main window's merged dictionaries because this window is outside the
                // main window's element tree, so resources found there would not otherwise resolve
                // for the child.
                for (int i = 0; i < guiMainWnd.Resources.MergedDictionaries.Count; ++i)
                {
                    child.Resources.MergedDictionaries.Add(guiMainWnd.Resources.MergedDictionaries[i]);
                }
            }
        }

        private void OnBaseWidgetWindowLoaded(object sender, RoutedEventArgs e)
        {

            ViewUtilities.SetCadAppAsOwner(this, GuiAppMainWindow);
        
            this.Focus();            
            Activate();

            // The flag is raised before DragMove, which runs a drag loop until the left button is
            // released.
            GuiAppMainWindow.IsWidgetDragInProgress = true;
            DragMove();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (null != GuiAppMainWindow)
            {
                WindowInteropHelper windowInteropHelper = new WindowInteropHelper(this);
                // The window handle is the key this window was listed under in the main window's
                // handle list.
                GuiAppMainWindow.ChildWindowHandles.Remove(windowInteropHelper.Handle);
                GuiAppMainWindow.ChildWindowsCollection.Remove(this);
                GuiAppMainWindow = null;
            }
            ChildWidget = null;
            base.OnClosing(e);            
        }

        public bool CanMaximize
        {
            get
            {
                return canMaximize;
            }
            set
            {
                canMaximize = value;
            }
        }

        private void OnMouseMoveEventHandler(object sender, MouseEventArgs e)
        {
        }

        private void OnMouseButtonUpEventHandler(object sender, MouseButtonEventArgs e)
        {
            // Turns the resize grip back on, after OnMouseLeftButtonDown turned it off for the
            // drag.
            ResizeMode = ResizeMode.CanResizeWithGrip;
            this.UpdateLayout();
            relativePoint = Mouse.GetPosition(this);
            Point absolutePoint = this.PointToScreen(relativePoint);
            PresentationSource source = PresentationSource.FromVisual(this);
            // M11 and M22 give device pixels per unit, so dividing converts the screen point into
            // the units of Left and Top. For example, at 150% scaling a screen x of 1500 becomes
            // 1000.
            double dpiscalex = source.CompositionTarget.TransformToDevice.M11;
            double dpiscaley = source.CompositionTarget.TransformToDevice.M22;
            double x = absolutePoint.X / dpiscalex;
            double y = absolutePoint.Y / dpiscaley;
            // Without a main window, the drop counts as inside.
            bool bWithinHost = true ;
            if (null != GuiAppMainWindow)
                bWithinHost = ((x > GuiAppMainWindow.Left) && (x < (GuiAppMainWindow.Left + GuiAppMainWindow.ActualWidth)) &&
                           ((y > GuiAppMainWindow.Top) && (y < (GuiAppMainWindow.Top + GuiAppMainWindow.ActualHeight))));

            // A minimized window is skipped here because minimizing already docks through
            // OnStateChangedEventHandler.
            if ((this.WindowState != WindowState.Minimized) && bWithinHost)
            {
                DockWidget();
            }
        }

        private void OnStateChangedEventHandler(object sender, EventArgs e)
        {
            if (WindowState == System.Windows.WindowState.Minimized)
                OnMinimizeEventHandler(sender, new RoutedEventArgs());
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Resizing is turned off while the window is being dragged.
            ResizeMode = System.Windows.ResizeMode.NoResize;
            this.UpdateLayout();
            DragMove();
        }

        private void OnMinimizeEventHandler(object sender, RoutedEventArgs e)
        {
            DockWidget();
        }


        public void CollapseWidget()
        {
            if (null != ChildWidget)
                ChildWidget.IsExpanded = false;
        }

        public void DockWidget()
        {
            GUI.Interface.IWidget childWidget = null;
            Grid containerGrid = GridContainer;
            if (containerGrid.Children.Count > 0)
            {
                // Only the first grid child is taken as the widget. It is removed from the grid
                // before it is handed over, because an element can have only one visual parent.
                childWidget = containerGrid.Children[0] as GUI.Interface.IWidget;
                containerGrid.Children.RemoveAt(0);
            }
            if ((null != GuiAppMainWindow) && (null != childWidget))
            {
                GuiAppMainWindow.DockWidget(childWidget);
                GuiAppMainWindow.ChildWindowsCollection.Remove(this);
                WindowInteropHelper windowInteropHelper = new WindowInteropHelper(this);
                GuiAppMainWindow.ChildWindowHandles.Remove(windowInteropHelper.Handle);
                // Close runs OnClosing, which removes the same entries again and clears the
                // references.
                Close();
            }
        }
    }
}
