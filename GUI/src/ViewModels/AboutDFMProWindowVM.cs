/*
 * Supplies an About window with read-only version details through bindable properties. Each getter
 * reads GuiConstants afresh and keeps no state of its own. The CAD version falls back to a
 * resource string when it is empty.
 */
namespace GUI.ViewModels
{
    #region namespaces... start
    using HelperClasses;
    #region namespaces... references from FrameworkApp
    using System.ComponentModel;
    using System.Windows.Threading;
    #endregion
    #endregion

    public class AboutDFMProWindowVM : INotifyPropertyChanged
    {
        #region user-defined-data-p-members... start

        #region INotifyPropertyChanged member... start

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null, and invoking it would throw a
            // NullReferenceException.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion // end of INotifyPropertyChanged member

        #endregion // end of user-defined data-p-members

        public AboutDFMProWindowVM() { }
               
        #region user-defined-property... start
        /// <summary>
        /// Values are not cached, but bound views refresh only when OnPropertyChanged is called
        /// with the property's name.
        /// </summary>
        public string ProductVersion
        {
            get { return GuiConstants.ProductVersion; }
        }

        public string CADVersionValue
        {
            get                
            {
                // Only an exact empty string takes the resource text; a null CADVersion fails this
                // test and is returned as null.
                if (GuiConstants.CADVersion == "") return GUI.Properties.Resources.AboutCADVersionValue;
                else return GuiConstants.CADVersion;
            
            }
        }
        public string BuildVersion
        {
            get { return GuiConstants.BuildVersion; }
        }

        public string BuildDate
        {
            get { return GuiConstants.BuildDate; }
        }

        #endregion // end of user-defined-property
                
        #region user-defined-method... start

        public void GetVersionData()
        {
        }
               
        #endregion // end of user-defined-methods
    }
}
