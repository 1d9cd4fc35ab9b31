using System;
using System.Collections.Generic;
using System.Windows;
using GUI.HelperClasses;
using GUI.Properties;
using GUI.View;

namespace GUI
{
    /// <summary>
    /// Shows the message box or status bar text of an error code (a DFXError_e, MessageBoxReturnCodes_e
    /// or ErrorCode value) for a document.
    /// </summary>
    public static class ErrorHandler
    {
        // The analysis errors whose message resource carries the error's own name; any other code
        // shows the unknown-error text.
        private static readonly Dictionary<int, Func<string>> Messages = new Dictionary<int, Func<string>>
        {
            { (int)DFXError_e.DFX_MODEL_MODIFIED, () => Resources.ModelModified },
            { (int)DFXError_e.ANOTHER_COMMAND_ACTIVE, () => Resources.IDS_ANOTHER_COMMAND_ACTIVE },
            { (int)DFXError_e.DFX_NO_IM_BODY_FOR_IM_PART, () => Resources.NoIMBodyForIMPart },
            { (int)DFXError_e.DFX_NO_MATERIAL_MAPPED_FOR_PROCESS, () => Resources.NoMaterialMapped },
            { (int)DFXError_e.DFX_NO_VALID_IM_BODY_MATERIAL, () => Resources.NoValidIMBodyMaterial },
            { (int)DFXError_e.DFX_MULTI_SOLID_BODY_FOR_PART, () => Resources.MultiSolidBodyForPart },
            { (int)DFXError_e.DFX_NO_SM_BODY_FOR_PART, () => Resources.NoSMBodyForSMPart },
            { (int)DFXError_e.DFX_NO_SOLID_BODY_FOR_PART, () => Resources.NoSolidBodyForPart },
        };

        public static string GetMessage(int errorCode)
        {
            Func<string> message;
            return Messages.TryGetValue(errorCode, out message) ? message() : Resources.IDS_UNKNOWN_ERROR;
        }

        public static void ShowMessageBox(nuint docID, int errorCode)
        {
            ShowMessageBox(docID, GetMessage(errorCode));
        }

        public static void ShowMessageBox(nuint docID, ErrorCode errorCode)
        {
            ShowMessageBox(docID, errorCode == ErrorCode.ReportDirectoryNotAvailable ? Resources.IDS_REPORT_FOLDER_DOES_NOT_EXIST : Resources.IDS_UNKNOWN_ERROR);
        }

        public static void ShowStatusBarMessage(nuint docID, int errorCode, int messageType)
        {
            GUIApp.GetGuiAppInstance().SetStatusBarMessage(docID, GetMessage(errorCode), messageType);
        }

        private static void ShowMessageBox(nuint docID, string text)
        {
            GuiFramework.WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(docID);
            Window owner = widgetMgr != null ? widgetMgr.AppMainWindow : null;
            GuiMessageBox.Show(owner, text, Resources.IDS_ERROR_CAPTION, MessageBoxButton.OK);
        }
    }
}
