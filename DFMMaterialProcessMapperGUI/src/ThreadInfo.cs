/*
 * Holds one row of the thread table that DFMThreadDataWindowVM lists: thread type, thread size and
 * drill diameter in inches and millimetres, each kept as text.
 */
namespace DFMMaterialProcessMapperGUI
{
    public class ThreadInfo : System.ComponentModel.INotifyPropertyChanged
    {
        public ThreadInfo()
        {
            // All four values start as empty strings, so a new row never holds null.
            this.ThreadType = string.Empty;
            this.ThreadSize = string.Empty;
            this.DrillDiameterInch = string.Empty;
            this.DrillDiameterMM = string.Empty;
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public string ThreadType { get; set; }

         public string ThreadSize { get; set; }

        public string DrillDiameterInch { get; set; }

        public string DrillDiameterMM { get; set; }
    }
}
