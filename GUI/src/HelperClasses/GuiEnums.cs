using GuiFramework.RefDefinitions;

namespace GUI
{
    /// <summary>Status bar message kinds, passed to GUIApp.SetStatusBarMessage as StatusBarMessageType values.</summary>
    public static class StatusBarMessageID
    {
        public const int Warning = (int)StatusBarMessageType.WARNING;
        public const int Error = (int)StatusBarMessageType.ERROR;
        public const int Info = (int)StatusBarMessageType.INFO;
    }

    /// <summary>Status bar pane of the analysis status text, passed as a message type.</summary>
    public static class GuiStatusBarPane
    {
        public const int ANALYSIS_STATUS_TEXT = (int)StatusBarMessageType.INFO;
    }

    public enum GuiBtnOperation_e { EXTERNAL_COMMAND }

    public enum StatusFlag { STATUS_FLAG_OFF }

    public enum GeneralStatus { IN_SELECTION_MODE }

    /// <summary>Buttons of the failed-instance options panel, in display order.</summary>
    public enum IOV_BUTTONS { IOV_ZOOM, IOV_ZOOM_TO_FIT, IOV_JUMP_TO_MODEL, IOV_IGNORE_RESTORE, IOV_IGNORE_RESTORE_SIMILAR, IOV_HELP }

    public enum ElementTypes { Lbeam }

    public enum ErrorCode { ReportDirectoryNotAvailable }

    /// <summary>Win32 window-long indices (also named GWL), window styles (GWL_STYLE, GWL_EXSTYLE) and SetWindowPos flags (SWP).</summary>
    public static class WindowLongFlags
    {
        public const int GWL_STYLE = -16;
        public const int GWL_EXSTYLE = -20;
    }

    public static class WindowStyles
    {
        public const uint WS_MAXIMIZEBOX = 0x00010000;
        public const uint WS_MINIMIZEBOX = 0x00020000;
        public const uint WS_EX_CONTEXTHELP = 0x00000400;
    }

    public static class WindowPos
    {
        public const uint SWP_NOSIZE = 0x0001;
        public const uint SWP_NOMOVE = 0x0002;
        public const uint SWP_NOZORDER = 0x0004;
        public const uint SWP_FRAMECHANGED = 0x0020;
    }
}

namespace GUI.HelperClasses
{
    /// <summary>Codes of the message boxes GUIApp.ShowMessageBox shows (kept clear of the DFXError_e codes it also takes).</summary>
    public enum MessageBoxReturnCodes_e { LICENSE_CHECK_FAILED = 1001, DOC_VALIDATION_FAILED, ONLY_SWITCH_TO_NEW_ANALYSIS }

    /// <summary>DFM licence state that the host passes to GUIApp.ShowInputWindow.</summary>
    public enum DFMLicenseStatus_e { LICENSE_AVAILABLE = 0, DOC_VALIDATION_FAILED }
}
