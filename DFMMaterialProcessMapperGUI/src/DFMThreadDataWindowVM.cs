namespace DFMMaterialProcessMapperGUI
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows.Media;
    public class DFMThreadDataWindowVM : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// To hold the default value in the result message box.
        /// </summary>
        private string statusMessage;

        /// <summary>
        /// Default thread types. The SupportedType setter only adds to this list and never removes
        /// these three.
        /// </summary>
        private List<string> supportedType = new List<string> { "ISO", "UNC", "UNF" };

        /// <summary>
        /// To hold the brush to change color for result message box.
        /// </summary>
        private Brush statusMessageColor;

        /// <summary>
        /// DFMThreadDataWindowVM instantiated to hold the updated values on the window.
        /// All error messages and status updates binded to UI thorugh this view model  class only.
        /// </summary>
        public DFMThreadDataWindowVM()
        {
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public ThreadInfo SelectedItem { get; set; }

        /// <summary>
        /// Left null by the constructor until it is assigned.
        /// </summary>
        public ObservableCollection<ThreadInfo> ThreadInfoList { get; set; }

        /// <summary>
        /// To update the result message box.
        /// </summary>
        public string StatusMessage
        {
            get
            {
                return this.statusMessage;
            }

            set
            {
                this.statusMessage = value;
                this.OnPropertyChanged("StatusMessage");
            }
        }

        public List<string> SupportedType
        {
            // Returns the live list, so changes made by callers change the view model's own list.
            get
            {
                return this.supportedType;
            }

            // Assigning appends rather than replaces: setting { "UNEF" } gives ISO, UNC, UNF,
            // UNEF. Duplicates are kept, and assigning null throws.
            set
            {
                this.supportedType.AddRange(value);
            }
        }

        /// <summary>
        /// To change the color of message box to "RED" or "BLACK" dynamically.
        /// </summary>
        public Brush StatusMessageColor
        {
            get
            {
                return this.statusMessageColor;
            }

            set
            {
                this.statusMessageColor = value;
                this.OnPropertyChanged("StatusMessageColor");
            }
        }

        internal void OnPropertyChanged(string name)
        {
            // Checked so that raising a change with no subscribers does not throw.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
    }
}
