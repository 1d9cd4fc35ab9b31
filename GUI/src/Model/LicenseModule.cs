using System.ComponentModel;

namespace GUI.Model
{
    /// <summary>
    /// One licensable module listed in the licence status window (LicenseStatusWindowVM.LicenseModules).
    /// </summary>
    public class LicenseModule : INotifyPropertyChanged
    {
        private bool isActive;
        private bool isLicenseEnabled;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>True when the module comes with the global package rather than its own licence.</summary>
        public bool IsInGlobalPackage { get; set; }

        public bool IsActive
        {
            get { return isActive; }
            set { isActive = value; NotifyPropertyChanged("IsActive"); }
        }

        public bool IsLicenseEnabled
        {
            get { return isLicenseEnabled; }
            set { isLicenseEnabled = value; NotifyPropertyChanged("IsLicenseEnabled"); }
        }

        private void NotifyPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
