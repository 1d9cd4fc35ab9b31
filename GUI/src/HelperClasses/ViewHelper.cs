using GUI.Properties;
using GUI.View;
using GUI.ViewModels;
using GuiFramework;
using GuiFramework.RefDefinitions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms.Integration;
using System.Windows.Media;

namespace GUI.HelperClasses
{
    /// <summary>
    /// UI operation related helper methods
    /// </summary>
    public static class ViewHelper
    {
        /// <summary>
        /// Collapse Input widget of specified type
        /// </summary>
        /// <param name="inDocID">Document Id</param>
        /// <param name="T">Specified widget type</param>
        public static void CollapseInputWidget<T>(nuint inDocID) where T : BaseWidgetControl
        {
            // Affects only the first widget of type T in the document's input workflow. Does
            // nothing if the document has no widget manager or no such widget.
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(inDocID);
            if (widgetManager != null)
            {
                IEnumerable<T> inputSelectionWidget = widgetManager.GetWidgets(inDocID, WidgetWorkflow.WidgetWorkflowType_Input).OfType<T>();
                if (inputSelectionWidget != null && inputSelectionWidget.Count() > 0)
                {
                    BaseWidgetControl objWidget = null;
                    objWidget = inputSelectionWidget.ElementAt(0) as BaseWidgetControl;
                    if (objWidget != null)
                        objWidget.IsExpanded = false;
                }
            }
        }
        /// <summary>
        /// Expand Input widget of specified type
        /// </summary>
        /// <param name="inDocID">Document Id</param>
        /// <param name="T">Specified widget type</param>
        public static void ExpandInputWidget<T>(nuint inDocID) where T : BaseWidgetControl
        {
            // Mirrors CollapseInputWidget. Only the first input widget of type T is expanded, and
            // a missing manager or widget is a no-op.
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(inDocID);
            if (widgetManager != null)
            {
                IEnumerable<T> inputSelectionWidget = widgetManager.GetWidgets(inDocID, WidgetWorkflow.WidgetWorkflowType_Input).OfType<T>();
                if (inputSelectionWidget != null && inputSelectionWidget.Count() > 0)
                {
                    BaseWidgetControl objWidget = null;
                    objWidget = inputSelectionWidget.ElementAt(0) as BaseWidgetControl;
                    if (objWidget != null)
                        objWidget.IsExpanded = true;
                }
            }
        }
        /// <summary>
        /// Is required to bring DFMProWindow foreground explicitly on Creo5 and above 
        /// </summary>
        public static bool IsDFMProWndRequiredToBringToFrontExplicitly()
        {
            // Only Creo hosts whose version equals one of the listed constants return true. Any
            // other Creo version, and every other host, returns false, so a new version must be
            // added here explicitly.
            var isDFMProWndToBringToFrontExplicitly = GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.CADTYPES_CREO
                && (GuiConstants.CADVersion == GuiConstants.Creo5Version || GuiConstants.CADVersion == GuiConstants.Creo6Version
                                                                        || GuiConstants.CADVersion == GuiConstants.Creo7Version || GuiConstants.CADVersion == GuiConstants.Creo8Version
                                                                        || GuiConstants.CADVersion == GuiConstants.Creo9Version
                                                                        || GuiConstants.CADVersion == GuiConstants.Creo10Version);

            return isDFMProWndToBringToFrontExplicitly;
        }

        /// <summary>
        ///Remove additional Input Widgets
        /// </summary>
        /// <param name="inDocID">Document Id</param>
        public static void RemoveAdditionalInputWidgets(nuint inDocID)
        {
            // Each removal is a no-op when the document has no widget manager or the widget is
            // absent, so this is safe to call repeatedly. Child windows are closed last, after the
            // input widgets are gone.
            RemoveMoldClassificationWidget(inDocID);
            RemoveEntitySelectionWidget(inDocID);
            RemoveAnalysisEntitySelectionWidget(inDocID);
            RemoveComponentSelectionWidget(inDocID);
            RemoveMachineSetupWidget(inDocID);
            RemoveChildWindow(inDocID);
        }

        /// <summary>
        /// remove all the child windows
        /// </summary>
        /// <param name="inDocID"></param>
        public static void RemoveChildWindow(nuint inDocID)
        {
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(inDocID);
            MainWindow appWin = widgetManager?.AppMainWindow as MainWindow;
            if (appWin != null) {
                // Held true while child windows close and reset once the lists are cleared. Code
                // reading this flag can then tell a programmatic close from one the user started.
                appWin.IsWindowClosingInProgress = true;
                for (var i = appWin.ChildWindowsCollection.Count - 1; i >= 0; i--) // Loop backward to avoid index out of bound exception
                    appWin.ChildWindowsCollection[i].Close();

                // Clear the list as child window is closed by code
                appWin.ChildWindowsCollection.Clear();
                // The handle list is cleared together with the window list so the two stay in step
                // after a forced close.
                appWin.ChildWindowHandles.Clear();
                appWin.IsWindowClosingInProgress = false;
            }
        }
        /// <summary>
        /// Remove Analysis Entity Selection Input widget from the widget collection-using in analysis module also.
        /// </summary>
        ///<param name="inDocID">Document Id</param>
        public static void RemoveAnalysisEntitySelectionWidget(nuint inDocID)
        {
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(inDocID);
            if (widgetManager != null)
            {
                IEnumerable<InputAnalysisEntitySelection> analysisEntitySelectionWidget = widgetManager.GetWidgets(inDocID, WidgetWorkflow.WidgetWorkflowType_Input).OfType<InputAnalysisEntitySelection>();
                // Only the first matching widget is removed. If duplicates exist, the rest stay in
                // the collection.
                if (analysisEntitySelectionWidget.Count() > 0)
                {
                    widgetManager.RemoveWidget(analysisEntitySelectionWidget.ElementAt(0) as InputAnalysisEntitySelection);
                }
            }            
        }
        /// <summary>
        /// Remove Component Selection Input widget from the widget collection
        /// </summary>
        ///<param name="inDocID">Document Id</param>
        public static void RemoveComponentSelectionWidget(nuint inDocID)
        {
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(inDocID);
            if (widgetManager != null)
            {
                IEnumerable<AssemblyComponentSelection> componentSelectionWidget = widgetManager.GetWidgets(inDocID, WidgetWorkflow.WidgetWorkflowType_Input).OfType<AssemblyComponentSelection>();
                if (componentSelectionWidget.Count() > 0)
                {
                    widgetManager.RemoveWidget(componentSelectionWidget.ElementAt(0) as AssemblyComponentSelection);
                }
            }
        }
        /// <summary>
        /// Remove Entity Selection Input widget from the widget collection
        /// </summary>
        ///<param name="inDocID">Document Id</param>
        public static void RemoveEntitySelectionWidget(nuint inDocID)
        {
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(inDocID);
            if (widgetManager == null) return;

            IEnumerable<InputSelection> entitySelectionWidget = widgetManager.GetWidgets(inDocID, WidgetWorkflow.WidgetWorkflowType_Input).OfType<InputSelection>();
            if (entitySelectionWidget.Count() > 0)
            {
                widgetManager.RemoveWidget(entitySelectionWidget.ElementAt(0) as InputSelection);
            }
        }        
        /// <summary>
        /// Remove Editmold input widget from the widget collection
        /// </summary>
        /// <param name="inDocID"></param>
        public static void RemoveMoldClassificationWidget(nuint inDocID)
        {
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(inDocID);
            if (widgetManager == null) return;

            // FirstOrDefault yields null when the widget is absent, so the null check below is the
            // only guard needed.
            EditMoldClassification objEditMold = widgetManager.GetWidgets(inDocID, WidgetWorkflow.WidgetWorkflowType_Input).OfType<EditMoldClassification>().FirstOrDefault() as EditMoldClassification;
            if (objEditMold != null)
            {
                widgetManager.RemoveWidget(objEditMold);
            }
        }
        /// <summary>
        /// Remove EditMachiningSetup input widget from the widget collection
        /// </summary>
        /// <param name="inDocID"></param>
        public static void RemoveMachineSetupWidget(nuint inDocID)
        {
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(inDocID);
            if (widgetManager == null) return;

            EditMachiningSetup objMachineSetup = widgetManager.GetWidgets(inDocID, WidgetWorkflow.WidgetWorkflowType_Input).OfType<EditMachiningSetup>().FirstOrDefault() as EditMachiningSetup;
            if (objMachineSetup != null)
            {
                widgetManager.RemoveWidget(objMachineSetup);
            }
        }

        /// <summary>
        /// Remove DFX server request status widget from the widget collection
        /// </summary>
        /// <param name="inDocID"></param>
        public static void RemoveDFXServerDashBoardWidget(nuint inDocID)
        {
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(inDocID);
            if (widgetManager == null) return;

            // This widget lives in the Setting workflow, not Input, so the
            // RemoveAdditionalInputWidgets sequence never removes it.
            DFXServerRequestStatus dFXServerRequestStatus = widgetManager.GetWidgets(inDocID, WidgetWorkflow.WidgetWorkflowType_Setting).OfType<DFXServerRequestStatus>().FirstOrDefault() as DFXServerRequestStatus;
            if (dFXServerRequestStatus != null)
            {
                widgetManager.RemoveWidget(dFXServerRequestStatus);
            }
        }

        /// <summary>
        /// Remove respective progress bar from widgetmanager
        /// </summary>
        /// <param name="inDocID"></param>
        public static void RemoveProgressBarWidget(nuint inDocID, WidgetWorkflow inWidgetWorkflowType)
        {
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(inDocID);
            if (widgetManager != null)
            {
                //Find the specific widget( based on doc id and widget wf type) in widgets collection
                ProgressBarContinuous objWidget = widgetManager.GetWidgets(inDocID, inWidgetWorkflowType).OfType<ProgressBarContinuous>().FirstOrDefault();
                if (objWidget != null)
                {
                    widgetManager.RemoveWidget(objWidget);
                }
            }
        }
        /// <summary>
        /// Add Cost Warning Widget with its own title
        /// </summary>
        /// <param name="inDocID">Doc ID</param>
        /// <param name="title">Title of the Cost Warning widget</param>
        public static void AddCostWarningWidget(nuint inDocID, string title)
        {
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(inDocID);
            if (widgetManager != null)
            {
                //Find the specific widget( based on document id) in widgets collection
                IEnumerable<CostWarnings> objCostWarningsWidget = widgetManager.GetWidgets(inDocID, WidgetWorkflow.WidgetWorkflowType_Output).OfType<CostWarnings>();
                // An existing cost warning is removed before a new one is added, which keeps at
                // most one in the output workflow. The new widget's view model is not used here.
                if (objCostWarningsWidget.Count() > 0)
                {
                    widgetManager.RemoveWidget(objCostWarningsWidget.ElementAt(0) as CostWarnings);
                }
                BaseWidgetControlVM objWidget = null;
                widgetManager.AddWidget(title, WidgetWorkflow.WidgetWorkflowType_Output, WidgetCategory.WidgetCategory_Warning, WidgetType.WidgetType_Outputs, out objWidget);
            }
        }

        /// <summary>
        /// ProfileWarningWidget to add
        /// </summary>
        /// <param name="inDocID"></param>
        public static void AddProfileWarningWidget(nuint inDocID, string inStrTitle, string inStrMessage,string inStrImage)
        {
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(inDocID);
            if (widgetManager != null)
            {
                BaseWidgetControlVM objWidget = null;
                // No existing profile warning is removed first, so repeated calls add further
                // widgets. RemoveProfileWarningWidget removes only the first one.
                widgetManager.AddWidget(inStrTitle, WidgetWorkflow.WidgetWorkflowType_Profile, WidgetCategory.WidgetCategory_Warning, WidgetType.WidgetType_Outputs, out objWidget);
                CostWarningsVM objWarningvm = objWidget as CostWarningsVM;
                // The message and image are applied only when the created view model is a
                // CostWarningsVM. Otherwise the widget shows just its title.
                if(objWarningvm != null)
                    objWarningvm.ShowWarningMsg(inStrMessage, inStrImage);
            }
        }

        /// <summary>
        /// Remove Profile Warning Widget
        /// </summary>
        /// <param name="inDocID">Doc ID</param>
        public static void RemoveProfileWarningWidget(nuint inDocID)
        {
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(inDocID);
            if (widgetManager != null)
            {
                //Find the specific widget( based on document id) in widgets collection
                IEnumerable<CostWarnings> objCostWarningsWidget = widgetManager.GetWidgets(inDocID, WidgetWorkflow.WidgetWorkflowType_Profile).OfType<CostWarnings>();
                if (objCostWarningsWidget.Count() > 0)
                {
                    widgetManager.RemoveWidget(objCostWarningsWidget.ElementAt(0) as CostWarnings);
                }                
            }
        }
        /// <summary>
        /// User Confirmation before closing the dfm main window.
        /// </summary>
        /// <param name="inDocID"></param>
        /// <returns></returns>
        public static bool GetCancelConfirmation(nuint inDocID, string cancelFrom = "")
        {
            string cancelMsg = string.Empty;

            DocumentDataManager docMgr = GUIApp.GetGuiAppInstance().GetDocument(inDocID);
            // A missing document returns false, so the caller must not proceed with the cancel.
            if (docMgr == null) return false;

            // Only an empty value or "CaptureImageCancel" selects a message. Any other value
            // leaves the message empty, skips the prompt and returns true.
            if (cancelFrom == "") cancelMsg = Resources.MsgOnMainWindowClose;
            else if (cancelFrom == "CaptureImageCancel") cancelMsg = Resources.MsgOnCaptureImageCncl;
            bool proceed = true;
            if (!string.IsNullOrEmpty(cancelMsg))
            {
                WidgetManager widgetManager = docMgr.GetWidgetManager();
                Window owner = widgetManager?.AppMainWindow;
                MessageBoxResult res = GuiMessageBox.Show(owner, cancelMsg, Resources.MainWindowTitle, MessageBoxButton.YesNo);
                // Declining resets the main window's closing flag. Without this, a later close
                // attempt would still see a close in progress.
                if (MessageBoxResult.No == res || MessageBoxResult.Cancel == res)
                {
                    proceed = false; // Cancel the window closing operation
                    //Reset main window closing flag
                    if (widgetManager != null && widgetManager.AppMainWindow != null)
                        widgetManager.AppMainWindow.IsWindowClosingInProgress = false; //Reset the flag
                }
            }

            return proceed;
        }
        /// <summary>
        /// Same flow as GetCancelConfirmation but with the PLM close message and OK/Cancel buttons.
        /// Cancel returns false and resets the closing flag.
        /// </summary>
        public static bool GetPLMCancelConfirmation(nuint inDocID, string cancelFrom = "")
        {
            string cancelMsg = string.Empty;

            DocumentDataManager docMgr = GUIApp.GetGuiAppInstance().GetDocument(inDocID);
            if (docMgr == null) return false;

            if (cancelFrom == "") cancelMsg = Resources.MsgOnPLMMainWindowClose;
            else if (cancelFrom == "CaptureImageCancel") cancelMsg = Resources.MsgOnCaptureImageCncl;
            bool proceed = true;
            if (!string.IsNullOrEmpty(cancelMsg))
            {
                WidgetManager widgetManager = docMgr.GetWidgetManager();
                Window owner = widgetManager?.AppMainWindow;
                MessageBoxResult res = GuiMessageBox.Show(owner, cancelMsg, Resources.MainWindowTitle, MessageBoxButton.OKCancel);
                if (MessageBoxResult.No == res || MessageBoxResult.Cancel == res)
                {
                    proceed = false; // Cancel the window closing operation
                    //Reset main window closing flag
                    if (widgetManager != null && widgetManager.AppMainWindow != null)
                        widgetManager.AppMainWindow.IsWindowClosingInProgress = false; //Reset the flag
                }
            }

            return proceed;
        }

        /// <summary>
        /// check whether the DFM Rule failed to execute or not
        /// </summary>
        /// <param name="ieRuleExecutionStatus"></param>
        /// <returns></returns>
        public static bool IsRuleFailedToExecute(DFMRuleStatus_e ieRuleExecutionStatus)
        {
            // Only these four statuses count as failure to execute. Every other status, including
            // ones added later, returns false.
            if (DFMRuleStatus_e.DFM_RULE_STATUS_DB_CONNECTION_FAILED == ieRuleExecutionStatus ||
                DFMRuleStatus_e.DFM_RULE_STATUS_EXECUTION_FAILED == ieRuleExecutionStatus ||
                DFMRuleStatus_e.DFM_RULE_STATUS_LIC_CHECK_FAILED == ieRuleExecutionStatus ||
                DFMRuleStatus_e.DFM_RULE_STATUS_MATERIAL_CONFIGRATION_FAILED == ieRuleExecutionStatus)
                return true;

            return false;
        }
        /// <summary>
        /// Show notification window with some wait delay
        /// </summary>
        /// <param name="inDocID"></param>
        /// <param name="notifyMessage"></param>
        /// <param name="notifyWaitTime"></param>
        public static void ShowNotificationWindow(nuint inDocID, string notifyMessage, double notifyWaitTime)
        {
            WidgetManager widgetManager = GUIApp.GetGuiAppInstance().GetWidgetManager(inDocID);
            if (widgetManager != null)
            {
                // The window is shown modeless with the main window as owner. The wait time is
                // passed through to the window unchanged.
                NotificationWindow myNotifyWindow = new NotificationWindow(inDocID, widgetManager.AppMainWindow, Resources.MainWindowTitle, notifyMessage, notifyWaitTime);
                myNotifyWindow.Show();
            }
        }

        /// <summary>
        /// Shared static settings that apply to every document in the process.
        /// </summary>
        public static bool HideIgnoreInstance = true;
        public static bool HideRecommendationInstances = true;
        public static bool HideAlertInstances = true;

        /// <summary>
        /// Return false if the passed instanced is to be ignored in the instance view. So that the caller can bind the same to the Visibility property of the instance UI
        /// </summary>
        public static bool HideShowInstance(Instance instance)
        {
            // Each flag, when false, hides its group of instances. Ignored or auto-ignored
            // instances fall only under the ignore flag, because the recommendation and alert
            // checks exclude them. Any other filter value stays visible.
            bool result = true;

            if (!HideIgnoreInstance && ( instance.IsAutoIgnored || instance.IsIgnored)) result = false;
            if (!HideRecommendationInstances && !instance.IsAutoIgnored && !instance.IsIgnored && instance.Filter == RuleFilters.Recommended) result = false;
            if (!HideAlertInstances && !instance.IsAutoIgnored && !instance.IsIgnored && instance.Filter == RuleFilters.Alert) result = false;

            return result;
        }

        #region Non - view model specifi UI Operations

        /// <summary>
        /// Findout the children of specified visual
        /// </summary>
        /// <typeparam name="T">Requested child type</typeparam>
        /// <param name="depObj">Dependency object to search for the children with specified type</param>
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            // Lazy depth-first walk: each child is yielded before its descendants, and matches
            // nested inside matches are yielded too. A null root yields an empty sequence.
            if (depObj != null)
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T)
                    {
                        yield return (T)child;
                    }

                    foreach (T childOfChild in FindVisualChildren<T>(child))
                    {
                        yield return childOfChild;
                    }
                }
        }

        /// <summary>
        /// Find child with specified type name
        /// </summary>
        public static T FindVisualChild<T>(DependencyObject parent, string childName) where T : DependencyObject
        {
            if (parent == null)
                return null;

            T foundChild = null;
            int childrenCount = VisualTreeHelper.GetChildrenCount(parent);

            for (int i = 0; i < childrenCount; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);

                // If the child is not of the request child type child
                T childType = child as T;
                // Only children that are not T are descended into. A T whose name does not match
                // is skipped along with its whole subtree.
                if (childType == null)
                {
                    // recursively drill down the tree
                    foundChild = FindVisualChild<T>(child, childName);
                    // If the child is found, break so we do not overwrite the found child.
                    if (foundChild != null) break;
                }
                else if (!string.IsNullOrEmpty(childName))
                {
                    // Only a FrameworkElement carries a Name, so any other T can never match a
                    // non-empty name.
                    var frameworkElement = child as FrameworkElement;
                    // If the child's name is set for search
                    if (frameworkElement != null && frameworkElement.Name == childName)
                    {
                        // if the child's name is of the request name
                        foundChild = (T)child;
                        break;
                    }
                }
                else
                {
                    // child element found.
                    foundChild = (T)child;
                    break;
                }
            }

            // Null when nothing matches or the parent is null.
            return foundChild;
        }

        #endregion

        /// <summary>
        /// Returns boolean if all the assembly components are disabled 
        /// </summary>
        /// <param name="Root">Pass the root Component</param>
        public static bool AllAssemblyComponentsDisabled(AssemblyComponent Root)
        {
            // Every host other than NX and InDesign returns false without inspecting the tree.
            if (GUIApp.GetGuiAppInstance().CurrentCadType != CADTypes.CADTYPES_NX && !(GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.CADTYPES_INDESIGN))
                return false;
            // A null root, or one without children, returns true.
            if (Root != null)
            {
                foreach (AssemblyComponent oChild in Root.ChildComponents)
                {
                    // Sub-assemblies are checked recursively, and a false result from any of them
                    // ends the search.
                    if (oChild.ComponentType == DfmDocType_e.DFM_DOC_TYPE_ASM)
                    {
                        if (!AllAssemblyComponentsDisabled(oChild))
                            return false;
                    }
                    else
                    {
                        if (oChild.ComponentState != ComponentState_e.COMP_DISABLED)
                        {
                            return false;
                        }
                    }

                }
            }
            return true;
        }
    }
}
