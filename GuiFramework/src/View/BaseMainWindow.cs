/*
 * Abstract top-level WPF window for one document, identified by DocID and owned by a native CAD
 * window given by handle. The constructor registers the owner handles with OwnerAppWrapper, takes
 * its view model from the subclass, binds title, size and position to it, and hooks the window
 * events. On close, OnWindowClosed brings the owner forward, then CloseWindow cancels the workflow
 * and cleans up the view model, child windows and document data. The owner details are removed
 * last. A pair of methods shrinks the window while a graphical selection runs in docked mode and
 * grows it back afterwards.
 */
namespace GUI.View
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Documents;
    using System.Windows.Forms.Integration;
    using System.Windows.Interop;
    using System.Windows.Shapes;


    using GuiFramework;
    using Converters;
    using GUI.Interface;
    using System.Windows.Threading;
    using System.ComponentModel;
    

    public abstract class BaseMainWindow : System.Windows.Window
    {
        protected abstract GuiFramework.BaseGuiApp GetAppInstance();
        protected abstract ViewModels.BaseMainWindowVM CreateMainWndViewModel(nuint docID);
        public RefDefinitions.CADTypes CurrentCadType { get; protected set; }

        /// <summary>
        /// Amount the height is reduced for graphical selection: 80 while a selection is active, 0
        /// otherwise.
        /// </summary>
        private int HeightMarginForGraphicalSelWin;
        protected bool ShallGetCancelConfirmation = true;
        protected bool windowClosing = false;
        public bool IsWidgetDragInProgress = false;
        public bool IsWindowClosingInProgress = false;
        /// <summary>
        /// Neither ActualWindowHeight nor MinimumWindowHeight is set in this class; they bound the
        /// height changes made for graphical selection.
        /// </summary>
        protected double ActualWindowHeight;
        protected double MinimumWindowHeight;

        public IntPtr OwnerWndHnd;
        public IntPtr CADMainWindowHandle;
        public nuint DocID;

        /// <summary>
        /// Child windows are closed, and on minimize collapsed and docked, from last to first.
        /// </summary>
        public List<Window> ChildWindowsCollection = new List<Window>();
        public List<IntPtr> ChildWindowHandles = new List<IntPtr>();

        /// <summary>
        /// CreateMainWndViewModel is called from this constructor, so a subclass override runs
        /// before the subclass's own constructor body and can't rely on fields that body sets.
        /// </summary>
        public BaseMainWindow(IntPtr ownerWndHandle, IntPtr cadMainWindowHandle, nuint docID)
        {
            this.DocID = docID;
            OwnerWndHnd = ownerWndHandle;
            CADMainWindowHandle = cadMainWindowHandle;

            SetOwnerWindow(docID, ownerWndHandle, cadMainWindowHandle);

            // The view model becomes the DataContext before the bindings below are made, since
            // their paths resolve against it.
            this.ViewModel = CreateMainWndViewModel(docID);
            DataContext = this.ViewModel;

            Converters.BoolToVisibilityConverter visibilityConverter = new Converters.BoolToVisibilityConverter();
            this.Resources.Add("BoolVisibilityConverter", visibilityConverter);

            this.ShowInTaskbar = false;
            this.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
            
            ViewModel.SetWindowSizeBounds();

            this.Closed += new System.EventHandler(OnWindowClosed);

            this.StateChanged += new EventHandler(OnWindowStateChanged);

            this.Loaded += new RoutedEventHandler(OnMainWindowLoaded);

            this.Closing += new System.ComponentModel.CancelEventHandler(OnMainWindowClosingHandler);

            this.Focus();
            this.Activate();

            // Each of these names is mapped to a window property in GetDependencyProperty.
            BindViewProperty("Title", BindingMode.OneWay);
            // Two-way bindings with a PropertyChanged trigger carry a user resize or move to the
            // view model at once, and view-model changes move the window.
            BindViewProperty("Height", BindingMode.TwoWay);
            BindViewProperty("MinHeight", BindingMode.TwoWay);
            BindViewProperty("MaxHeight", BindingMode.TwoWay);
            BindViewProperty("Width", BindingMode.TwoWay);
            BindViewProperty("MinWidth", BindingMode.TwoWay);
            BindViewProperty("MaxWidth", BindingMode.TwoWay);
            BindViewProperty("Left", BindingMode.TwoWay);
            BindViewProperty("Top", BindingMode.TwoWay);

            HeightMarginForGraphicalSelWin = 0;
        }

        /// <summary>
        /// SetBinding replaces any earlier Title binding, so this rebinds the title to the current
        /// DataContext.
        /// </summary>
        public void SetTitle()
        {
            BindViewProperty("Title", BindingMode.OneWay);
        }

        public ViewModels.BaseMainWindowVM ViewModel { get; protected set; }

        public void DockWidget(IWidget widget)
        {
            if (widget == null)
                return;

            widget.IsFloating = false;
            widget.ParentWindow = this;
            ViewModel.AddWidget(widget, RefDefinitions.WidgetCollectionUpdateReason.WIDGET_DOCKED);
        }


        public void UndockWidget(IWidget widget)
        {
            if (widget == null)
                return;

            widget.IsFloating = true;
            ViewModel.RemoveWidget(widget, RefDefinitions.WidgetCollectionUpdateReason.WIDGET_UNDOCKED);
        }

        /// <summary>
        /// Uses the WPF Owner when one is set; otherwise it uses the native owner handle registered
        /// for this document.
        /// </summary>
        private void SetParentAsForegroundWindow()
        {
            if (Owner != null)
                Owner.Activate();
            else
                Win32Utils.SetForegroundWindow(OwnerAppWrapper.GetOwnerWndHandle(DocID));
        }

        private void OnMainWindowClosingHandler(object sender, CancelEventArgs e)
        {
            IsWindowClosingInProgress = true;
        }

        /// <summary>
        /// Passing true first sends a CANCEL_WORKFLOW hint to the document's widget manager. Then
        /// the view model, all child windows and the document data are cleaned up. Finally
        /// IsWindowClosingInProgress, which the Closing handler set, is cleared.
        /// </summary>
        public virtual void CloseWindow(bool bGetUserConfirmation = true)
        {
            ShallGetCancelConfirmation = bGetUserConfirmation;
            if (ShallGetCancelConfirmation)
            {
                var widgetMgr = GetAppInstance().GetWidgetManager(DocID);
                if (widgetMgr != null)
                {
                    Hint hint = new Hint(RefDefinitions.HintType.CANCEL_WORKFLOW);
                    widgetMgr.OnUpdate(hint);
                }
            }

            ViewModel.Cleanup();

            // Iterates from the end so that indices stay valid if a child's close handler removes
            // it from this list.
            for (int i = ChildWindowsCollection.Count - 1; i >= 0; i--)
                ChildWindowsCollection[i].Close();
            ChildWindowsCollection.Clear();
            ChildWindowHandles.Clear();


            DocumentDataManager docManager = GetAppInstance().GetDocument(DocID);
            if (docManager == null)
                Log.WriteLog(LogCategory.ERROR, string.Format("failed to get documentManager for DocID: {0}", DocID));
            else
                docManager.Cleanup();

            IsWindowClosingInProgress = false;
        }

        /// <summary>
        /// The binding path uses the same name as the window property, so the view model needs a
        /// property of that name. Names that GetDependencyProperty doesn't know are ignored.
        /// </summary>
        protected void BindViewProperty(string propertyName, BindingMode bindMode = BindingMode.TwoWay)
        {
            DependencyProperty bindProperty = GetDependencyProperty(propertyName);
            if (bindProperty == null)
                return;

            Binding binding = new Binding();
            binding.Path = new PropertyPath(propertyName);
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            binding.Mode = bindMode;
            this.SetBinding(bindProperty, binding);
        }


        /// <summary>
        /// The match is case-insensitive: "height" and "Height" both give Window.HeightProperty,
        /// and any other name gives null.
        /// </summary>
        protected DependencyProperty GetDependencyProperty(string propertyName)
        {
            DependencyProperty bindProperty = null;
            if (string.Compare(propertyName, "Height", true) == 0)
                bindProperty = Window.HeightProperty;
            else if (string.Compare(propertyName, "MinHeight", true) == 0)
                bindProperty = Window.MinHeightProperty;
            else if (string.Compare(propertyName, "MaxHeight", true) == 0)
                bindProperty = Window.MaxHeightProperty;
            else if (string.Compare(propertyName, "Width", true) == 0)
                bindProperty = Window.WidthProperty;
            else if (string.Compare(propertyName, "MinWidth", true) == 0)
                bindProperty = Window.MinWidthProperty;
            else if (string.Compare(propertyName, "MaxWidth", true) == 0)
                bindProperty = Window.MaxWidthProperty;
            else if (string.Compare(propertyName, "Left", true) == 0)
                bindProperty = Window.LeftProperty;
            else if (string.Compare(propertyName, "Top", true) == 0)
                bindProperty = Window.TopProperty;
            else if (string.Compare(propertyName, "Title", true) == 0)
                bindProperty = Window.TitleProperty;

            return bindProperty;
        }

        /// <summary>
        /// Stores the handles under the document ID, then sets this window's native owner to the
        /// handle OwnerAppWrapper returns for that ID, so the window stays above its owner.
        /// </summary>
        protected void SetOwnerWindow(nuint inDocID, IntPtr ownerWndHandle, IntPtr cadMainWindowHandle)
        {
            GuiFramework.OwnerAppWrapper.InitializeOwnerDetails(inDocID, ownerWndHandle, cadMainWindowHandle);

            WindowInteropHelper wih = new WindowInteropHelper(this);
            wih.Owner = GuiFramework.OwnerAppWrapper.GetOwnerWndHandle(inDocID);
        }

        protected void OnMainWindowLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            ViewModel.SetWindowSizeBounds();
        }

        /// <summary>
        /// On minimize, the window is put back at its restore position, and every widget window
        /// among the children is collapsed and docked. Maximize does nothing.
        /// </summary>
        protected virtual void OnWindowStateChanged(object sender, EventArgs e)
        {
            if (this.WindowState == System.Windows.WindowState.Minimized)
            {
                //restore position when window is minimized
                this.Left = this.RestoreBounds.Left;
                this.Top = this.RestoreBounds.Top;

                //collapse all chiled windows
                for (int i = ChildWindowsCollection.Count - 1; i >= 0; i--)
                {
                    View.BaseWidgetWindow childWindow = ChildWindowsCollection[i] as View.BaseWidgetWindow;
                    if (childWindow != null)
                    {
                        childWindow.CollapseWidget();
                        childWindow.DockWidget();
                    }
                }
            }
            else if (this.WindowState == System.Windows.WindowState.Maximized)
            {
                //do nothing
            }
        }

        /// <summary>
        /// The owner is brought forward and CloseWindow is run before RemoveOwnerDetails, because
        /// SetParentAsForegroundWindow may still need this document's owner handle.
        /// </summary>
        protected void OnWindowClosed(object sender, EventArgs e)
        {
            SetParentAsForegroundWindow();
            CloseWindow(true);

            OwnerAppWrapper.RemoveOwnerDetails(this.DocID);
        }

        /// <summary>
        /// Clears only the WS_MAXIMIZEBOX bit (65536) of the window style; the minimize box is
        /// kept.
        /// </summary>
        private void RemoveMinMaxButtons()
        {
            IntPtr wndhandle = new WindowInteropHelper(this).Handle;

            uint windowStyle = Win32Utils.GetWindowLong(wndhandle, -16);
            Win32Utils.SetWindowLong(wndhandle, -16/*GWL_STYLE*/, windowStyle & ~65536u/*WS_MAXIMIZEBOX*/);
        }
        protected override void OnSourceInitialized(EventArgs e)
        {
            RemoveMinMaxButtons();
        }

        /// <summary>
        /// Acts only in docked mode and only above MinimumWindowHeight. The height drops by 80, and
        /// Top moves so the bottom edge stays at the bottom of the work area: a work-area bottom of
        /// 1040 and height 600 give height 520 and Top 520. The margin is also passed to the view
        /// model.
        /// </summary>
        public void ReduceHeightOnGraphicalSelection()
        {
            if (OwnerAppWrapper.IsDocked)
            {
                ViewModel.HeighForCreoGraphicalSelWin = HeightMarginForGraphicalSelWin = 80;

                if (Height > MinimumWindowHeight)
                {
                    Rect desktopWorkingArea = SystemParameters.WorkArea;
                    if(Height > 0)
                        Height -= HeightMarginForGraphicalSelWin;
                    else
                        Height += HeightMarginForGraphicalSelWin;

                    Top = desktopWorkingArea.Bottom - Height;

                }
            }
        }
        /// <summary>
        /// Undoes the reduction when docked. If the height is below ActualWindowHeight, the stored
        /// margin is added back and the bottom edge is kept at the work-area bottom, so 520 becomes
        /// 600 with Top 440. The margin returns to 0 in every docked case.
        /// </summary>
        public void IncreaseHeightOnGraphicalSelectionComplete()
        {
            if (OwnerAppWrapper.IsDocked)
            {
                if (Height < ActualWindowHeight)
                {
                    Rect desktopWorkingArea = SystemParameters.WorkArea;
                    if(Height > 0)
                        Height += HeightMarginForGraphicalSelWin;
                    else
                        Height -= HeightMarginForGraphicalSelWin;

                    Top = desktopWorkingArea.Bottom - Height;
                }

                ViewModel.HeighForCreoGraphicalSelWin = HeightMarginForGraphicalSelWin = 0;
            }
        }
    }
}
