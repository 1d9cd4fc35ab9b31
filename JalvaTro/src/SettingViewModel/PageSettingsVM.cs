using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;
using JalvaTro.SettingsHelperClasses;

namespace JalvaTro.SettingViewModel
{
    /// <summary>
    /// Page view model over a colour list of the data model, each colour as "R,G,B".
    /// </summary>
    public abstract class ColorListSettingsVM : SettingsBaseVM, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected abstract List<string> GetColorList();

        public List<string> SelectedColorsList
        {
            get { return GetColorList() ?? new List<string>(); }
        }

        public static string ToRgbString(SolidColorBrush brush)
        {
            return string.Format("{0},{1},{2}", brush.Color.R, brush.Color.G, brush.Color.B);
        }

        public void AddColor(SolidColorBrush brush)
        {
            List<string> colors = GetColorList();
            if (colors == null || brush == null)
                return;
            colors.Add(ToRgbString(brush));
            NotifyPropertyChanged("SelectedColorsList");
        }

        public void EditColor(SolidColorBrush oldBrush, SolidColorBrush newBrush)
        {
            List<string> colors = GetColorList();
            if (colors == null || oldBrush == null || newBrush == null)
                return;
            int index = colors.IndexOf(ToRgbString(oldBrush));
            if (index < 0)
                return;
            colors[index] = ToRgbString(newBrush);
            NotifyPropertyChanged("SelectedColorsList");
        }

        public void RemoveColor(SolidColorBrush brush)
        {
            List<string> colors = GetColorList();
            if (colors == null || brush == null)
                return;
            colors.Remove(ToRgbString(brush));
            NotifyPropertyChanged("SelectedColorsList");
        }

        public override bool OnUpdate(IHint hint, params object[] hintData)
        {
            NotifyPropertyChanged("SelectedColorsList");
            return true;
        }

        protected void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    class MillSettingsVM : ColorListSettingsVM
    {
        protected override List<string> GetColorList()
        {
            DataModel model = JalvaTroApp.GetSettingGUIApp().GetDataModel();
            return (model != null) ? model.GetMachiningSettings().SelectedColorsList : null;
        }
    }

    class CompositeSettingsVM : ColorListSettingsVM
    {
        protected override List<string> GetColorList()
        {
            DataModel model = JalvaTroApp.GetSettingGUIApp().GetDataModel();
            return (model != null) ? model.GetCompositeSettings().SelectedColorsList : null;
        }
    }

    /// <summary>
    /// Sheet metal page: the attribute that identifies sheet metal parts, read and written in the
    /// data model as the general page does.
    /// </summary>
    class SMSettingsVM : SettingsBaseVM, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private SMSettings Settings
        {
            get { return JalvaTroApp.GetSettingGUIApp().GetDataModel().GetSMSettings(); }
        }

        public bool SMIdtAttribute { get { return Settings.SMIdtAttribute; } set { Settings.SMIdtAttribute = value; NotifyPropertyChanged("SMIdtAttribute"); } }
        public string SMIdtAttrParamName { get { return Settings.SMIdtAttrParamName; } set { Settings.SMIdtAttrParamName = value; NotifyPropertyChanged("SMIdtAttrParamName"); } }
        public string SMIdtAttrParamVal { get { return Settings.SMIdtAttrParamVal; } set { Settings.SMIdtAttrParamVal = value; NotifyPropertyChanged("SMIdtAttrParamVal"); } }

        public override bool OnUpdate(IHint hint, params object[] hintData)
        {
            NotifyPropertyChanged(string.Empty);
            return true;
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    class RuleManagerVM : SettingsBaseVM
    {
    }

    class IMSettingsVM : SettingsBaseVM
    {
    }

    class TubingSettingsVM : SettingsBaseVM
    {
    }

    class CablingSettingsVM : SettingsBaseVM
    {
    }
}
