/*
 * A top-level window that lists entities from an EntityListVM and drives highlighting in the host
 * CAD application by sending hints to the document's WidgetManager. Selecting a row highlights
 * that one entity, the highlight-all button sends the whole list, and both the clear button and
 * closing the window send the clear-highlight hint. An EntityIndex of -1 means no single row is
 * chosen. On load the CAD main window becomes the owner, and on closing the window removes itself
 * and its handle from that window's child collections. At source initialisation it changes the
 * native window styles and hooks the title-bar help command.
 */
namespace GUI.View
{
    using System;
    using System.Windows;
    using System.ComponentModel;
    using GUI.ViewModels;
    using System.Windows.Controls;
    using System.Collections.Generic;
    using GuiFramework;
    using GuiFramework.RefDefinitions;
    using GUI.Interface;
    using System.Windows.Interop;


    public partial class EntityList : Window
    {
        /// <summary>
        /// Title-bar system commands, including the context-help button, arrive as this message.
        /// </summary>
        private const int WM_SYSCOMMAND = 0x0112;

        /// <summary>
        /// HelpHook compares this system-command code against the masked wParam to detect the
        /// context-help button.
        /// </summary>
        private const int SC_HELP = 0xF180;

        /// <summary>
        /// Gets the doc ID.
        /// </summary>
        /// <value>The doc ID.</value>
        public nuint DocID
        {
            get;
            private set;
        }
        /// <summary>
        /// The docID is stored on both the window and the view model, so later WidgetManager
        /// lookups by DocID agree; with a null view model DataContext stays unset, and every
        /// handler that casts it returns early.
        /// </summary>
        public EntityList(nuint docID, EntityListVM viewmodel)
        {
            InitializeComponent();
            DocID = docID;
            if (viewmodel != null)
            {
                viewmodel.DocID = docID;
                this.DataContext = viewmodel;
            }
            this.Loaded += this.OnEntityListLoaded;

        }

        private void OnEntityListLoaded(object sender, RoutedEventArgs e)
        {
            //Set the CAD App window as the Owner Window of this Window.
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID);
            // Without a WidgetManager for this document, the window keeps no owner.
            if(widgetManager != null)
                ViewUtilities.SetCadAppAsOwner(this, widgetManager.AppMainWindow);
        }

        /// <summary>
        /// Raises the ClOSING event.
        /// </summary>
        /// <param name="e">The <see cref="CancelEventArgs"/> instance containing the event data.</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // clearing the highlight in case if it is opended 
            // here otherwise if it come from automatic function
            // it removes space and makes renders visible.
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID);
            if (widgetManager != null)
            {
                // This is sent on every close, so highlights left by the selection or
                // highlight-all handlers are cleared before the window goes.
                widgetManager.OnUpdate(new Hint(HintType.HINT_MAIN_CONTROLLER_MODHANDLING_NOTIFY_ENTITY_HIGHLIGHT_CLEAR), new Object[0]);
            }

            //Remove the window from ChildWindowsCollection list .
            if (widgetManager != null && widgetManager.AppMainWindow != null)
            {
                widgetManager.AppMainWindow.ChildWindowsCollection.Remove(this);
                // The handle is read here, while the HWND still exists, so the same value recorded
                // in ChildWindowHandles can be removed.
                WindowInteropHelper wih = new WindowInteropHelper(this);
                widgetManager.AppMainWindow.ChildWindowHandles.Remove(wih.Handle);
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// On selction chanege event handler
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">SelectionChangedEventArgs</param>
        private void OnSelctionChangeEventHandler(object sender, SelectionChangedEventArgs e)
        {

            EntityListVM entityViewModel = this.DataContext as EntityListVM;
            if (entityViewModel == null)
                return;
            // Both buttons store -1, and a selection change that arrives with it sends nothing.
            if (entityViewModel.EntityIndex == -1)
                return;
            // This bounds the index by the list: with 3 entities, an EntityIndex of 0 to 2
            // highlights that entity and 3 or more is skipped.
            if (entityViewModel.EnitityList != null && entityViewModel.EnitityList.Count > 0 && entityViewModel.EnitityList.Count > entityViewModel.EntityIndex)
            {
                // The highlight hint takes a list, so the single entity is wrapped in a one-item
                // list.
                List<Entity> entity = new List<Entity>();
                entity.Add(entityViewModel.EnitityList[entityViewModel.EntityIndex]);
                WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID);
                if(widgetManager != null)
                {
                    // The payload is the entity list, a mode string and false;
                    // HighLightAllBtnClick sends the same shape with the whole list.
                    widgetManager.OnUpdate(new GUI.Interface.Hint(HintType.HINT_MAIN_CONTROLLER_MODHANDLING_NOTIFY_ENTITY_ID_SET_TO_HIGHLIGHT), new Object[] { entity, "EDITMOLDCLASSIFICATION", false });
                }
            }
        }
        /// <summary>
        /// high light the all entities on high light all button click
        /// </summary>
        private void HighLightAllBtnClick(object sender, RoutedEventArgs e)
        {
            EntityListVM entityViewModel = this.DataContext as EntityListVM;
            if (entityViewModel == null)
                return;
            // The index is reset before the whole list is highlighted, so no single row stays
            // marked as the chosen one.
            entityViewModel.EntityIndex = -1;
            // A null or empty list sends nothing and leaves any current highlight as it is.
            if (entityViewModel.EnitityList != null && entityViewModel.EnitityList.Count > 0)
            {
                WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID);
                if (widgetManager != null)
                {
                    widgetManager.OnUpdate(new GUI.Interface.Hint(HintType.HINT_MAIN_CONTROLLER_MODHANDLING_NOTIFY_ENTITY_ID_SET_TO_HIGHLIGHT), new Object[] { entityViewModel.EnitityList, "EDITMOLDCLASSIFICATION", false });
                }
            }
        }

        /// <summary>
        /// Clear the heighliting of entity
        /// </summary>
        private void ClearHighlightBtnClick(object sender, RoutedEventArgs e)
        {
            EntityListVM entityViewModel = this.DataContext as EntityListVM;
            if (entityViewModel == null)
                return;
            // Clearing always resets the index and sends the clear hint, even when the list is
            // empty.
            entityViewModel.EntityIndex = -1;
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(this.DocID);
            if (widgetManager != null)
            {
                widgetManager.OnUpdate(new Hint(HintType.HINT_MAIN_CONTROLLER_MODHANDLING_NOTIFY_ENTITY_HIGHLIGHT_CLEAR), new Object[0]);
            }
        }


        private void Window_SourceInitialized(object sender, EventArgs e)
        {
            IntPtr handle = new WindowInteropHelper(this).Handle;

            // Remove the minimize and maximize boxes
            uint windowStyle = Win32Utils.GetWindowLong(handle, (int)WindowLongFlags.GWL_STYLE);
            // AND-NOT clears only these two bits and leaves every other style bit as it was.
            windowStyle &= ~((uint)(WindowStyles.WS_MINIMIZEBOX | WindowStyles.WS_MAXIMIZEBOX));
            Win32Utils.SetWindowLong(handle, (int)WindowLongFlags.GWL_STYLE, windowStyle);

            // Show the context help button in the title bar
            uint extendedStyle = Win32Utils.GetWindowLong(handle, (int)WindowLongFlags.GWL_EXSTYLE);
            // Windows shows the context-help button only when the minimize and maximize boxes are
            // absent, which is why they are removed first.
            extendedStyle |= (uint)(WindowStyles.WS_EX_CONTEXTHELP);
            Win32Utils.SetWindowLong(handle, (int)WindowLongFlags.GWL_EXSTYLE, extendedStyle);

            // Update the window's non-client area to reflect the changes
            Win32Utils.SetWindowPos(handle, IntPtr.Zero, 0, 0, 0, 0, (uint)(WindowPos.SWP_FRAMECHANGED | WindowPos.SWP_NOMOVE | WindowPos.SWP_NOSIZE | WindowPos.SWP_NOZORDER));
            // The HwndSource exists only once SourceInitialized has fired, so the hook is attached
            // here and not in the constructor.
            PresentationSource source = PresentationSource.FromVisual(this);
            ((HwndSource)source).AddHook(new HwndSourceHook(this.HelpHook));
        }

       
        private IntPtr HelpHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // The system uses the low four bits of wParam, so they are masked off before the
            // comparison with SC_HELP.
            if (msg == WM_SYSCOMMAND && (((int)(System.IntPtr)wParam) & 0xFFF0) == SC_HELP)
            {
                // Inventor uses OpenChmWithTopic, and other CAD types use ShowHelp, both with the
                // same topic string.
                if (CADTypes.INVENTOR == GUIApp.GetGuiAppInstance().CurrentCadType)
                {
                    GuiFramework.ViewUtilities.OpenChmWithTopic("22000");
                }
                else
                {
                    GuiFramework.ViewUtilities.ShowHelp("22000");
                }

                // Marking the message handled stops the help command from being processed further
                // by the default window handling.
                handled = true;
            }
            return IntPtr.Zero;
        }
    }
}
