/*
 * Holds the name, notes and numeric value of one cost operation parameter for binding in the view.
 * The three setters raise PropertyChanged with the property name, while the constructors write the
 * fields directly and raise nothing. CanUserEdit is set only in the constructors and is true in
 * both. HasValidValue is true from the parameterless constructor and keeps its default of false
 * from the three-argument one.
 */
using System.ComponentModel;

namespace GUI
{
    public class CostOperationParameter : INotifyPropertyChanged
    {
        private string strParamName;
        private string strParamNotes;
        private double dParamValue;

        public event PropertyChangedEventHandler PropertyChanged;

        public string ParameterName
        {
            get
            {
                return strParamName;
            }
            set
            {
                strParamName = value;
                NotifyPropertyChanged("ParameterName");
            }
        }

        public string ParameterNotes
        {
            get
            {
                return strParamNotes;
            }
            set
            {
                strParamNotes = value;
                NotifyPropertyChanged("ParameterNotes");
            }
        }

        public double ParameterValue
        {
            get
            {
                return dParamValue;
            }
            set
            {
                dParamValue = value;
                NotifyPropertyChanged("ParameterValue");
            }
        }

        /// <summary>
        /// Its setter is private and only the constructors assign it, so it stays true for every
        /// instance.
        /// </summary>
        public bool CanUserEdit { get; private set; }

        public bool HasValidValue { get; set; }

        public CostOperationParameter()
        {
            strParamName = string.Empty;
            strParamNotes = string.Empty;
            dParamValue = 0.0;

            CanUserEdit = HasValidValue = true;
        }

        /// <summary>
        /// HasValidValue is not assigned here and stays false.
        /// </summary>
        public CostOperationParameter(string inParamName, double inParamVal,string inParamNote)
        {
            strParamName = inParamName;
            strParamNotes = inParamNote;
            dParamValue = inParamVal;
            CanUserEdit = true;
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
