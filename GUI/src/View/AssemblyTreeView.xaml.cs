/*
 * A WPF window that shows one document's assembly cost tree and edits it through an
 * AssemblyTreeViewVM. The constructor stores the document id and wires the load, resize and
 * closing handlers. Cost text boxes filter keystrokes, save the starting value on focus in the
 * shared oldValue field, and on losing focus send only the change to the view model. Refresh
 * rebuilds the tree. Sync commits after confirmation and notifies the document's widget manager.
 * At source initialization the title bar loses its minimize and maximize buttons, gains a context
 * help button, and a message hook opens help when it is pressed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Text.RegularExpressions;
using TreeListView.CTRL.Tree;

using GuiFramework;
using GuiFramework.RefDefinitions;
using GUI.Interface;
using GUI.ViewModels;
using GUI.HelperClasses;

namespace GUI.View
{
    public partial class AssemblyTreeView : Window
    {
        private const uint WS_MINIMIZEBOX = 0x00020000;
        private const uint WS_EX_CONTEXTHELP = 0x00000400;
        private const uint SWP_NOZORDER = 0x0004;

        /// <summary>
        /// Set only by OnTreeLoaded; btnRefreshClick uses it, so the tree control must have been
        /// initialized before a refresh.
        /// </summary>
        private TreeList treeList;

        public UIntPtr DocID { get; private set; }
        /// <summary>
        /// The focused cost box's value at focus time, shared by the part and process columns
        /// because only one box holds focus at a time; each LostFocus handler resets it to 0.
        /// </summary>
        private double oldValue = 0.0;

        public AssemblyTreeView(UIntPtr docID, AssemblyTreeViewVM viewmodel)
        {
            // With a null view model DataContext stays unset, so every handler that casts it
            // returns early.
            if (viewmodel != null) 
            {
                viewmodel.DocID = docID;
                this.DataContext = viewmodel;
            }

            InitializeComponent();

            DocID = docID;

            this.SizeChanged += new SizeChangedEventHandler(AssemblyTreeView_SizeChanged);

            this.Closing += new CancelEventHandler(Window_Closing);

            this.Loaded += new RoutedEventHandler(OnAssemblyTreeViewLoaded);
        }

        private void OnAssemblyTreeViewLoaded(object sender, RoutedEventArgs e)
        {
            // If no widget manager exists for this document, the window stays without an owner.
            WidgetManager wm = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (wm != null)
            {
                ViewUtilities.SetCadAppAsOwner(this, wm.AppMainWindow);
            }
        }

        private void AssemblyTreeView_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            AssemblyTreeView asmTreeView = sender as AssemblyTreeView;
            AssemblyTreeViewVM viewModel = this.DataContext as AssemblyTreeViewVM;

            if (viewModel != null && asmTreeView!= null)
            {
                // Subtracts 47 pixels of fixed width. Example: ActualWidth 647 gives restWidth
                // 600, a component column of 200 and a cost column of (600 - 200) / 3 ≈ 133.3.
                double restWidth = asmTreeView.ActualWidth - 10 - 30 - 7;

                viewModel.ComponentColumnWidth = restWidth / 3;
                viewModel.CostColumnWidth = (restWidth - viewModel.ComponentColumnWidth) / 3;
            }
        }

        private void OnTreeLoaded(object sender, EventArgs e)
        {
            AssemblyTreeViewVM vm = this.DataContext as AssemblyTreeViewVM;

            if (vm == null) return;

            treeList = sender as TreeList;
            if (treeList != null)
            {
                treeList.Model = vm.TreeViewModel;
                // Unsubscribes itself from Initialized so the model assignment and root expansion
                // run only once.
                treeList.Initialized -= new EventHandler(OnTreeLoaded);

                // Expand root node
                TreeNode node = treeList.Nodes.FirstOrDefault();
                if (node != null)
                {
                    node.IsExpanded = true;
                }
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            WidgetManager wm = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (wm != null)
            {
                // Widgets get a refresh hint before this window is taken out of the main window's
                // child lists.
                IHint widgetUpdateHint = new Hint(HintType.WidgetUpdate);
                wm.OnUpdate(widgetUpdateHint);

                if(wm.AppMainWindow != null)
                {
                    wm.AppMainWindow.ChildWindowsCollection.Remove(this);
                    // Closing runs before the window is destroyed, so the HWND read here is still
                    // the live handle.
                    System.Windows.Interop.WindowInteropHelper helper = new System.Windows.Interop.WindowInteropHelper(this);
                    wm.AppMainWindow.ChildWindowHandles.Remove(helper.Handle);
                }
            }

        }

        private void txtCost_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Tests the text as it would read after the keystroke: either a dot followed by
            // digits, or digits with at most one dot. For example, "12" plus "." gives "12.",
            // which passes. "1.2" plus "." gives "1.2.", which fails, so Handled blocks the key. A
            // minus sign can never be typed.
            Regex r = new Regex(@"^[.][0-9]+$|^[0-9]*[.]{0,1}[0-9]*$");
            e.Handled = !r.IsMatch((sender as TextBox).Text.Insert((sender as TextBox).SelectionStart, e.Text));
        }

        private void txtPartCost_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox txtBox = sender as TextBox;
            if (txtBox != null)
            {
                string currentTextValue = txtBox.Text;
                // The "-" placeholder, empty text and a lone dot all count as zero.
                if (currentTextValue == "-" || currentTextValue == "" || currentTextValue == ".")
                {
                    currentTextValue = "0";
                }

                AssemblyTreeViewVM vm = this.DataContext as AssemblyTreeViewVM;

                if (vm == null) return;

                // reset the updated flag
                var dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                if(dataModel != null)
                {
                    // Clears IsValueUpdated on every component before this edit is applied.
                    dataModel.ComponentsCollection.ForEach(c => c.IsValueUpdated = false);
                }


                // Tag is bound to the row's component DetailId.
                ulong nodeId = Convert.ToUInt32(txtBox.Tag);
                // Only the change is sent. For example, a box that held 12.5 at focus and now
                // holds 15 sends +2.5 with "PARTCOST". Unparsable text falls back to the old
                // value, giving a change of 0 and no call.
                double oriVal = oldValue;
                double newVal;
                if (!double.TryParse(currentTextValue, out newVal))
                {
                    newVal = oriVal;
                }
                double diffVal = newVal - oriVal;

                if (diffVal != 0)
                {
                    vm.UpdateCost(nodeId, diffVal, "PARTCOST");
                }

                oldValue = 0.0;
            }
        }

        /// <summary>
        /// Works the same way as txtPartCost_LostFocus but tags the change "PROCESSCOST".
        /// </summary>
        private void txtProcessCost_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox txtBox = sender as TextBox;
            if (txtBox != null)
            {
                string currentTextValue = txtBox.Text;
                if (currentTextValue == "-" || currentTextValue == "" || currentTextValue == ".")
                {
                    currentTextValue = "0";
                }

                AssemblyTreeViewVM vm = this.DataContext as AssemblyTreeViewVM;

                if (vm == null) return;

                // reset the updated flag
                var dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                if (dataModel != null)
                {
                    dataModel.ComponentsCollection.ForEach(c => c.IsValueUpdated = false);
                }


                // Convert.ToUInt32 requires the tag to fit in 32 bits, and the result is widened
                // to ulong.
                ulong nodeId = Convert.ToUInt32(txtBox.Tag);
                double oriVal = oldValue;
                double newVal;
                if (!double.TryParse(currentTextValue, out newVal))
                {
                    newVal = oriVal;
                }
                double diffVal = newVal - oriVal;

                if (diffVal != 0)
                {
                    vm.UpdateCost(nodeId, diffVal, "PROCESSCOST");
                }

                oldValue = 0.0;
            }
        }

        private void txtCost_GotFocus(object sender, RoutedEventArgs e)
        {
            var txtBox = sender as TextBox;
            // Clears the "-" placeholder so typing starts from empty text.
            if (txtBox != null && txtBox.Text == "-")
                txtBox.Text = "";

            // cache the cost value
            if (txtBox != null && txtBox.Text != "" && txtBox.Text != "-")
            {
                // Parsed with the current culture, as double.TryParse is in the LostFocus
                // handlers, so the two values compare consistently.
                oldValue = Convert.ToDouble(txtBox.Text);
            }
            else
                oldValue = 0;
        }

        private void btnRefreshClick(object sender, RoutedEventArgs e)
        {
            AssemblyTreeViewVM vm = this.DataContext as AssemblyTreeViewVM;
            if (vm == null) return;

            vm.RefreshData();

            // Setting the model to null first forces the TreeList to rebuild even when
            // TreeViewModel is the same object as before.
            treeList.Model = null;
            treeList.Model = vm.TreeViewModel;
        }


        private void btnSyncClick(object sender, RoutedEventArgs e)
        {
            AssemblyTreeViewVM vm = this.DataContext as AssemblyTreeViewVM;
            if (vm == null) return;

            var doc = GUIApp.GetGuiAppInstance().GetDocument(DocID);
            if (doc == null) return;

            WidgetManager wm = doc.GetWidgetManager();
            if (wm == null) return;

            Window owner = wm?.AppMainWindow;

            MessageBoxResult result = GuiMessageBox.Show(owner, Properties.Resources.MsgCommitConfirmation,
                               Properties.Resources.ConfirmationBoxTitle, MessageBoxButton.YesNo);

            // Nothing is committed unless the user answers Yes. After the commit, the
            // CommitCostsUpdate hint tells the widgets to refresh.
            if (result == MessageBoxResult.Yes)
            {
                vm.CommitChanges();

                //flag to update the widgetview
                IHint updateHint = new Hint(HintType.CommitCostsUpdate);
                wm.OnUpdate(updateHint);

                GuiMessageBox.Show(owner, Properties.Resources.MsgCommitSuccessful,
                               Properties.Resources.ConfirmationBoxTitle, MessageBoxButton.OK);
            }
        }

        private void Window_SourceInitialized(object sender, System.EventArgs e)
        {
            var helper = new System.Windows.Interop.WindowInteropHelper(this).Handle;
            uint value = Win32Utils.GetWindowLong(helper, Win32Utils.GWL_STYLE);
            // Removes the minimize and maximize buttons. Windows shows the context help button
            // only on windows that have neither, so this step must come before the extended style
            // is set.
            value = value & ~(Win32Utils.WS_MAXIMIZEBOX | WS_MINIMIZEBOX);
            Win32Utils.SetWindowLong(helper, Win32Utils.GWL_STYLE, value);

            //Show the context help button in the title bar.
            uint exstyle = Win32Utils.GetWindowLong(helper, Win32Utils.GWL_EXSTYLE);
            exstyle |= WS_EX_CONTEXTHELP;
            Win32Utils.SetWindowLong(helper, Win32Utils.GWL_EXSTYLE, exstyle);

            //required to SetWindowLong effect
            Win32Utils.SetWindowPos(helper, IntPtr.Zero, 0, 0, 0, 0,
                Win32Utils.SWP_NOSIZE | Win32Utils.SWP_NOMOVE | SWP_NOZORDER | Win32Utils.SWP_FRAMECHANGED);

            ((HwndSource)PresentationSource.FromVisual(this)).AddHook(HelpHook);
        }

        private IntPtr HelpHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // The system uses the low four bits of wParam internally, so they are masked off
            // before the value is compared with SC_CONTEXTHELP.
            if (msg == Win32Utils.WM_SYSCOMMAND && ((int)wParam & 0xFFF0) == Win32Utils.SC_CONTEXTHELP)
            {
                // SOLIDWORKS opens the topic in the CHM file, and other CAD types go through
                // ShowHelp; both use the same topic id.
                if (CADTypes.SOLIDWORKS == GUIApp.GetGuiAppInstance().CurrentCadType)
                {
                    ViewUtilities.OpenChmWithTopic("22000");
                }
                else
                {
                    ViewUtilities.ShowHelp("22000");
                }
                // Marking the message as handled stops default processing, so the system's
                // help-cursor mode is not entered.
                handled = true;
            }

            return IntPtr.Zero;
        }
    }
}
