using System.ComponentModel;

namespace GUI.ViewModels
{
    /// <summary>
    /// View model of the progress bar windows: title, cancel text, icon, message and percentage.
    /// </summary>
    public class ProgressBarWndVM : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private string progressMessage = string.Empty;
        private int progressPercentage;
        private bool progressPercentageTextVisibility;

        public ProgressBarWndVM(string title, string cancelText, string iconPath)
        {
            Title = title;
            CancelText = cancelText;
            IconPath = iconPath;
        }

        public string Title { get; private set; }
        public string CancelText { get; private set; }
        public string IconPath { get; private set; }

        public string ProgressMessage
        {
            get { return progressMessage; }
            set { progressMessage = value; NotifyPropertyChanged("ProgressMessage"); }
        }

        public int ProgressPercentage
        {
            get { return progressPercentage; }
            set { progressPercentage = value; NotifyPropertyChanged("ProgressPercentage"); }
        }

        public bool ProgressPercentageTextVisibility
        {
            get { return progressPercentageTextVisibility; }
            set { progressPercentageTextVisibility = value; NotifyPropertyChanged("ProgressPercentageTextVisibility"); }
        }

        protected void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// View model of the progress bar widget docked in the main window.
    /// </summary>
    public class ProgressBarContinuousVM : BaseWidgetControlVM
    {
        private string messageText;

        public ProgressBarContinuousVM(string inMsgText)
        {
            messageText = inMsgText;
        }

        public string MessageText
        {
            get { return messageText; }
            set { messageText = value; NotifyPropertyChanged("MessageText"); }
        }
    }

    /// <summary>
    /// View model of the toast window (bound: WindowTitle, NotifyMessage).
    /// </summary>
    public class NotificationWindowVM
    {
        public NotificationWindowVM(string windowTitle, string notifyMessage)
        {
            WindowTitle = windowTitle;
            NotifyMessage = notifyMessage;
        }

        public string WindowTitle { get; private set; }
        public string NotifyMessage { get; private set; }
    }
}
