using GuiFramework.RefDefinitions;

namespace GUI.View
{
    /// <summary>
    /// One entry of the main window's status bar history (MainWindowVM.StatusBarMessages).
    /// </summary>
    public class StatusBarMessage
    {
        public StatusBarMessage(string messageText, StatusBarMessageType messageType)
        {
            MessageText = messageText;
            MessageType = messageType;
        }

        public string MessageText { get; private set; }
        public StatusBarMessageType MessageType { get; private set; }
    }
}
