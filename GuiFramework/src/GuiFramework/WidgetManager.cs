/*
 * Keeps one document's widgets in a registry that maps each widget to its view model, creating
 * them through a factory and raising added, removed and collection-modified events.
 * CreateMainWindow stores the main window; later widgets are created with it as their owner, and
 * the show, hide and topmost calls spread from it to its child windows. When a view model asks for
 * the next or previous panel, the current widget is hidden and the sequencer names the
 * neighbouring type, which is reused or created and then shown. OnUpdate sends each hint first to
 * the event manager callback, then gives the callback result to the main window view model and to
 * every registered view model. ClearWidgets empties the registry, closes the main window and
 * forgets it, so a later CreateMainWindow builds a new one.
 */
using GUI.Interface;
using GUI.View;
using GUI.ViewModels;
using GuiFramework.RefDefinitions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Interop;
using System.Windows.Media;

namespace GuiFramework
{
    /// <summary>
    /// Every lookup goes through the widget-to-view-model dictionary; there is no separate list of
    /// widgets.
    /// </summary>
    public class WidgetManager
    {
        #region Attributes
        /// <summary>
        /// Raised after the widget is stored in the registry, with the widget itself as the sender.
        /// </summary>
        public event EventHandler WidgetAdded;
        /// <summary>
        /// Raised only when the dictionary removal actually succeeded, again with the widget as the
        /// sender.
        /// </summary>
        public event EventHandler WidgetRemoved;
        public event ModifiedWidgetsCollectionHandler WidgetCollectionModified;
        /// <summary>
        /// Forward lookups use the widget key directly; reverse lookups from a view model
        /// (GetWidget) scan every pair.
        /// </summary>
        protected Dictionary<IWidget, BaseWidgetControlVM> widgetsCollection;
        /// <summary>
        /// Given to each factory-created view model in AttachWidgetSequencer and asked by
        /// ShowPrevNextWidget for the neighbouring widget type.
        /// </summary>
        private BaseWidgetSequencer seqManager;
        private IWidgetFactory widgetFactory;
        private IEventManager eventManager;
        /// <summary>
        /// Stamped on every widget this manager creates and passed to the event manager callback;
        /// GetWidgets and UpdateWidgetBackground take a document id argument instead.
        /// </summary>
        private UIntPtr DocID;
        #endregion

        #region Event_Handlers
        /// <summary>
        /// Subscribed in AttachWidgetSequencer; a sender that is not a BaseWidgetControlVM is
        /// ignored without logging.
        /// </summary>
        private void OnShowPrevWidget(Object sender, EventArgs e)
        {
            BaseWidgetControlVM wdCtrlVM = sender as BaseWidgetControlVM;

            if (wdCtrlVM != null)
            {
                Log.WriteLog(LogCategory.INFO, String.Format("Previous of '{0}' widget is being shown. WidgetCategory: '{1}', CurrentWidgetType: '{2}'",
                    wdCtrlVM.Title, wdCtrlVM.Category, wdCtrlVM.Type));

                // false asks the sequencer for the previous type in the sequence.
                ShowPrevNextWidget(wdCtrlVM, false);
            }
        }


        private void OnShowNextWidget(Object sender, EventArgs e)
        {
            BaseWidgetControlVM wdCtrlVM = sender as BaseWidgetControlVM;

            if (wdCtrlVM != null)
            {
                Log.WriteLog(LogCategory.INFO, String.Format("Next of '{0}' widget is being shown. WidgetCategory: '{1}', CurrentWidgetType: '{2}'",
                    wdCtrlVM.Title, wdCtrlVM.Category, wdCtrlVM.Type));

                // true asks the sequencer for the following type.
                ShowPrevNextWidget(wdCtrlVM, true);
            }
        }


        /// <summary>
        /// The sender is not used; before CreateMainWindow has run there is no window to resize, so
        /// the change is dropped.
        /// </summary>
        private void OnWidgetHeightChanged(Object sender, EventArgs e)
        {
            // Now when a widget height is changed, adjust the height of the main window also.
            if (AppMainWindow != null)
            {
                BaseMainWindowVM mainWindowVM = AppMainWindow.ViewModel;
                mainWindowVM.AdjustWindowHeight();
            }
        }
        #endregion

        public BaseMainWindow AppMainWindow { get; private set; }


        /// <summary>
        /// The main window starts null, so the window-related methods do nothing until
        /// CreateMainWindow is called.
        /// </summary>
        public WidgetManager(UIntPtr docID, IWidgetFactory widFactory, IEventManager evtManager, BaseWidgetSequencer widSeqManager)
        {
            DocID = docID;
            AppMainWindow = null;
            widgetsCollection = new Dictionary<IWidget, BaseWidgetControlVM>();
            seqManager = widSeqManager;
            widgetFactory = widFactory;
            eventManager = evtManager;
        }


        /// <summary>
        /// Filters on document id, workflow and visibility; ToList returns a snapshot, so the
        /// caller can add or remove widgets while iterating the result.
        /// </summary>
        public IEnumerable<IWidget> GetWidgets(UIntPtr docID, WidgetWorkflow wdWorkflow)
        {
            return (from wd in widgetsCollection.Keys
                    where wd.DocID == docID && wd.WidgetWorkflow == wdWorkflow && wd.IsHidden == false
                    select wd).ToList<IWidget>();
        }


        /// <summary>
        /// The factory fills the out view model; if it returns no widget, nothing is registered, no
        /// event fires and null is returned.
        /// </summary>
        public IWidget AddWidget(String title, WidgetWorkflow wdWorkflow, WidgetCategory wdCategory, WidgetType wdType, out BaseWidgetControlVM widgetViewModel)
        {
            widgetViewModel = null;
            IWidget widget = widgetFactory.CreateWidget(DocID, title, AppMainWindow, wdWorkflow, wdCategory, wdType, out widgetViewModel);

            if (widget != null)
            {
                // The indexer is used instead of Add, so registering the same widget again
                // replaces its view model instead of throwing.
                widgetsCollection[widget] = widgetViewModel;
                // Without this hook the manager would not react to the widget's next, previous or
                // height requests.
                AttachWidgetSequencer(widgetViewModel);
                Log.WriteLog(LogCategory.INFO, String.Format("'{0}' widget has been added under '{1}' workflow. WidgetCategory: '{2}'",
                    title, wdWorkflow.GetDescription<WidgetWorkflow>(), wdCategory.ToString()));


                if (WidgetAdded != null)
                    WidgetAdded(widget, new EventArgs());

                // The default size is applied only after the WidgetAdded handlers have run.
                widget.SetDefaultWidgetSize();
            }

            return widget;
        }


        /// <summary>
        /// Skips the factory and AttachWidgetSequencer, so the manager does not handle next,
        /// previous or height events from this progress bar's view model; inMsgText goes only to
        /// that view model.
        /// </summary>
        public IWidget AddProgressBarWidget(String title, WidgetWorkflow wdWorkflow, WidgetCategory wdCategory, WidgetType wdType, string inMsgText)
        {
            IWidget widget = null;
            BaseWidgetControlVM widgetViewModel = new ProgressBarContinuousVM(inMsgText);

            widget = new ProgressBarContinuous(DocID, title, AppMainWindow, wdWorkflow, wdCategory, wdType, widgetViewModel);

            widgetsCollection[widget] = widgetViewModel;

            if (WidgetAdded != null)
                WidgetAdded(widget, new EventArgs());

            return widget;
        }


        /// <summary>
        /// Scans from the end and compares by reference, because IWidget is an interface and ==
        /// cannot be overloaded on it; a widget that is not registered is ignored.
        /// </summary>
        public void RemoveWidget(IWidget widgetToRemove)
        {
            if (widgetToRemove == null)
                return;

            for (int widgetIndex = widgetsCollection.Count() - 1; widgetIndex >= 0; widgetIndex--)
            {
                IWidget wd = widgetsCollection.ElementAt(widgetIndex).Key;

                if (wd == widgetToRemove)
                {
                    Log.WriteLog(LogCategory.INFO, String.Format("'{0}' widget of category '{1}' has been removed from '{2}' workflow.",
                        wd.Title, wd.WidgetCategory.ToString(), wd.WidgetWorkflow.GetDescription<WidgetWorkflow>()));

                    BaseWidgetControlVM wdCtrlVM = widgetsCollection.ElementAt(widgetIndex).Value;
                    wdCtrlVM.Cleanup();

                    // A floating widget lives in its own BaseWidgetWindow, which is closed here so
                    // that it does not outlive its registry entry.
                    if (widgetToRemove.IsFloating == true)
                    {
                        BaseWidgetWindow wdWnd = widgetToRemove.ParentWindow as BaseWidgetWindow;
                        if (wdWnd != null)
                            wdWnd.Close();
                    }

                    if (widgetsCollection.Remove(widgetToRemove))
                        if (WidgetRemoved != null)
                            WidgetRemoved(widgetToRemove, new EventArgs());

                    // Keys are unique, so the scan stops at the first match.
                    return;
                }
            }
        }


        /// <summary>
        /// Tears down everything the manager owns: every view model is detached and cleaned, the
        /// registry is emptied, and the main window is sent WM_CLOSE through Win32Utils.
        /// </summary>
        public void ClearWidgets()
        {
            if (widgetsCollection != null)
            {
                foreach (BaseWidgetControlVM widgetVM in widgetsCollection.Values)
                {
                    CleanupWidgetViewModel(widgetVM);
                }

                widgetsCollection.Clear();
            }

            if (AppMainWindow != null)
            {
                WindowInteropHelper interopHelper = new WindowInteropHelper(AppMainWindow);
                if (interopHelper != null)
                    Win32Utils.SendMessage(interopHelper.Handle, Win32Utils.WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
            }

            // Clearing the reference lets the next CreateMainWindow call build a fresh window.
            AppMainWindow = null;
        }


        /// <summary>
        /// Walks backwards because RemoveWidget deletes entries during the loop; for example, with
        /// 3 entries, removing index 2 leaves indices 1 and 0 still pointing at the same entries.
        /// </summary>
        public void ClearWidgets(WidgetWorkflow inpWorkflow)
        {
            if (widgetsCollection == null || widgetsCollection.Count == 0)
                return;

            int clearedWidgets = 0;

            for (int widgetIndex = widgetsCollection.Count() - 1; widgetIndex >= 0; widgetIndex--)
            {
                IWidget wd = widgetsCollection.ElementAt(widgetIndex).Key;

                if (wd.WidgetWorkflow == inpWorkflow)
                {
                    BaseWidgetControlVM wdCtrlVM = widgetsCollection.ElementAt(widgetIndex).Value;
                    CleanupWidgetViewModel(wdCtrlVM);
                    RemoveWidget(wd);
                    clearedWidgets++;
                }
            }

            // The count covers only widgets of the given workflow; entries from other workflows
            // remain.
            Log.WriteLog(LogCategory.INFO, String.Format("Cleaned up {0} widgets for Workflow: {1}", clearedWidgets, inpWorkflow));
        }


        /// <summary>
        /// Runs only once per window: while a window exists, later calls return it and ignore the
        /// new handles.
        /// </summary>
        public BaseMainWindow CreateMainWindow(IntPtr ownerWndHandle, IntPtr cadMainWindowHandle)
        {
            if (AppMainWindow == null)
            {
                Log.WriteLog(LogCategory.INFO, "Main Window created");
                AppMainWindow = widgetFactory.CreateMainWindow(ownerWndHandle, cadMainWindowHandle, DocID);
            }

            return AppMainWindow;
        }


        /// <summary>
        /// The main window is shown first, then only those child windows that are BaseWidgetWindow
        /// instances.
        /// </summary>
        public void ShowMainWindow()
        {
            if (AppMainWindow != null)
            {
                BaseMainWindow mainWindow = AppMainWindow;
                mainWindow.Show();
                foreach (System.Windows.Window item in mainWindow.ChildWindowsCollection)
                {
                    if (item != null && item is BaseWidgetWindow)
                        item.Show();
                }
            }
        }


        /// <summary>
        /// Unlike ShowMainWindow, every non-null child window is hidden whatever its type, and the
        /// children are hidden before the main window.
        /// </summary>
        public void HideMainWindow()
        {
            if (AppMainWindow != null)
            {
                BaseMainWindow mainWindow = AppMainWindow;
                foreach (System.Windows.Window item in mainWindow.ChildWindowsCollection)
                {
                    if (item != null)
                        item.Hide();
                }
                mainWindow.Hide();
            }
        }


        /// <summary>
        /// The main window and every non-null child get the same topmost flag.
        /// </summary>
        public void SetWindowTopmostState(bool inIsTopMost)
        {
            if (AppMainWindow != null)
            {
                var mainWindow = AppMainWindow;
                mainWindow.Topmost = inIsTopMost;
                foreach (System.Windows.Window item in mainWindow.ChildWindowsCollection)
                {
                    if (item != null)
                        item.Topmost = inIsTopMost;
                }
            }
        }


        /// <summary>
        /// CLOSE_WINDOW ends the call early: the main window closes with false, and the method
        /// returns null without running the callback or sending the hint to any view model.
        /// </summary>
        public Object OnUpdate(IHint hint, params Object[] hintData)
        {
            if (hint.GetHint() == HintType.CLOSE_WINDOW)
            {
                AppMainWindow.CloseWindow(false);
                return null;
            }

            // For INPUT_OK the main view model first gets a separate START_ANALYSIS hint, then
            // gets INPUT_OK on the normal path below.
            if(hint.GetHint() == HintType.INPUT_OK)
            {
                var vmodel = AppMainWindow.ViewModel;
                vmodel.OnUpdate(new Hint(HintType.START_ANALYSIS));
            }

            // These status and tab hints are left out of the log.
            if (hint.GetHint() != HintType.STATUSBAR_MESSAGE 
                && hint.GetHint() != HintType.CLEAR_STATUSBAR_MESSAGE 
                && hint.GetHint() != HintType.TAB_INDEX_CHANGED
                && hint.GetHint() != HintType.SHOW_DFX_EXECUTION_STATUS
                && hint.GetHint() != HintType.SHOW_COST_EXECUTION_STATUS)
                Log.WriteLog(LogCategory.INFO, String.Format("Hint of type '{0}' has been raised", hint.GetHint().ToString()));

            // The callback result is returned to the caller and also passed to every view model
            // below.
            Object callBckObject = eventManager.InvokeCallBack(DocID, hint, hintData);

            if (AppMainWindow != null)
            {
                BaseMainWindowVM vm = AppMainWindow.ViewModel;
                vm.OnUpdate(hint, callBckObject, hintData);
            }

            // The copy is made before the iteration because during the widget processing/changing the current widget could be added to the watchlist collection when pressing next or previous. 
            // InvalidOperationException occurs if the OnUpdate is called for the added viewModel. 
            List<BaseWidgetControlVM> widgetsCollectionCopy = widgetsCollection.Values.ToList();

            foreach (BaseWidgetControlVM item in widgetsCollectionCopy)
            {
                item.OnUpdate(hint, callBckObject, hintData);
            }

            return callBckObject;
        }

        /// <summary>
        /// Widgets that are hidden or in the DFXServer workflow keep their current brush.
        /// </summary>
        public void  UpdateWidgetBackground(UIntPtr DocId , SolidColorBrush ColorBrush)
        {
            var widgets = widgetsCollection.Keys.Where(wd => wd.DocID == DocId && wd.IsHidden == false && wd.WidgetWorkflow != WidgetWorkflow.WidgetWorkflow_DFXServer).ToList<IWidget>();

            if (widgets == null && widgets.Count() == 0)
                return;

            foreach (IWidget wd in widgets)
            {
                wd.WidgetBackground = ColorBrush;
            }
        }


        #region Private_Methods
        /// <summary>
        /// Returns the view model of the first registered widget of type T, in dictionary order, or
        /// null if no widget matches.
        /// </summary>
        private BaseWidgetControlVM GetWidgetViewModel<T>() where T : IWidget
        {
            BaseWidgetControlVM viewModel = null;
            foreach (var keyValPair in widgetsCollection)
            {
                if (keyValPair.Key is T)
                {
                    viewModel = keyValPair.Value;
                    break;
                }
            }

            return viewModel;
        }


        /// <summary>
        /// When no pair matches, FirstOrDefault yields the default pair, whose key is null, so the
        /// method returns null.
        /// </summary>
        private IWidget GetWidget(BaseWidgetControlVM widgetViewModel)
        {
            IWidget widget = null;
            KeyValuePair<IWidget, BaseWidgetControlVM> keyValPair = widgetsCollection.Where(pair => widgetViewModel.Equals(pair.Value)).FirstOrDefault<KeyValuePair<IWidget, BaseWidgetControlVM>>();

            if (!keyValPair.Equals(default(KeyValuePair<IWidget, BaseWidgetControlVM>)))
                widget = keyValPair.Key;

            return widget;
        }


        /// <summary>
        /// For example, if the current widget is type A and the sequencer answers B, then an
        /// existing B widget for the same document, workflow and category is shown again, even if
        /// it was hidden earlier; only when none exists is a new one created. So switching back and
        /// forth reuses widgets.
        /// </summary>
        private void ShowPrevNextWidget(BaseWidgetControlVM widgetViewModel, bool showNext)
        {
            IWidget crtWidget = GetWidget(widgetViewModel);
            if (crtWidget == null)
                return;

            // The current widget is hidden before the target is known; the only path below that
            // makes it visible again is a failed AddWidget.
            crtWidget.IsHidden = true;

            WidgetType nxtWidgetType = seqManager.GetWidgetType(widgetViewModel.Workflow, widgetViewModel.Category, widgetViewModel.Type, showNext);
            // Undefined means the sequence has no neighbour in that direction.
            if (nxtWidgetType == WidgetType.WidgetType_Undefined)
                return;


            IEnumerable<IWidget> widgetList = widgetsCollection.Keys.Where(item => item.DocID == DocID && item.WidgetWorkflow == widgetViewModel.Workflow &&
                                                                            item.WidgetCategory == widgetViewModel.Category && item.WidgetType == nxtWidgetType).ToList();


            IWidget trueNxtWidget = widgetList.FirstOrDefault();
            if (trueNxtWidget == null)
            {
                BaseWidgetControlVM newWidgetViewModel = null;
                trueNxtWidget = this.AddWidget(widgetViewModel.Title, widgetViewModel.Workflow, widgetViewModel.Category, nxtWidgetType, out newWidgetViewModel);

                // AddWidget returns null when the factory fails; the current panel is then shown again.
                if (trueNxtWidget == null)
                {
                    crtWidget.IsHidden = false;
                    return;
                }
                // The new widget takes the current widget's position index, so it appears in the
                // slot it replaces.
                trueNxtWidget.PositionIndex = crtWidget.PositionIndex;
            }

            trueNxtWidget.IsHidden = false;

            // Listeners get only the visible, docked widgets of that workflow for this document.
            if(WidgetCollectionModified != null)
                WidgetCollectionModified(this, new WidgetCollectionModifiedEventArgs(widgetViewModel.Workflow, this.GetWidgets(DocID, widgetViewModel.Workflow).Where(wid => wid.IsFloating == false)));
        }


        /// <summary>
        /// CleanupWidgetViewModel can remove these handlers with new delegate instances, because
        /// delegates compare equal when they share the same method and target.
        /// </summary>
        private void AttachWidgetSequencer(BaseWidgetControlVM newViewModel)
        {
            newViewModel.SetWidgetSequencer(seqManager);
            newViewModel.ShowNextWidget += new EventHandler(OnShowNextWidget);
            newViewModel.ShowPrevWidget += new EventHandler(OnShowPrevWidget);
            newViewModel.WidgetHeightChanged += new EventHandler(OnWidgetHeightChanged);
        }


        /// <summary>
        /// Matches on workflow, category and type, not on identity, and returns the position of the
        /// first match, or -1 if none matches.
        /// </summary>
        private int FindIdexOfWidget(List<IWidget> widgetCollection, IWidget widget2)
        {
            int index = 0;

            foreach (IWidget wd in widgetCollection)
            {
                if (wd.WidgetWorkflow == widget2.WidgetWorkflow && wd.WidgetCategory == widget2.WidgetCategory && wd.WidgetType == widget2.WidgetType)
                    return index;

                index++;
            }

            return -1;
        }


        /// <summary>
        /// Unsubscribes the manager's handlers before Cleanup, so a view model being torn down
        /// cannot call back into the manager; a null argument is ignored.
        /// </summary>
        private void CleanupWidgetViewModel(BaseWidgetControlVM widgetViewModel)
        {
            if (widgetViewModel == null)
                return;

            widgetViewModel.ShowNextWidget -= new EventHandler(OnShowNextWidget);
            widgetViewModel.ShowPrevWidget -= new EventHandler(OnShowPrevWidget);
            widgetViewModel.WidgetHeightChanged -= new EventHandler(OnWidgetHeightChanged);
            widgetViewModel.Cleanup();
        }
        #endregion
    }
}
