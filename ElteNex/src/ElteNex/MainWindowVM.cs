using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Controls;

namespace ElteNex
{
    /// <summary>View model of the older single-page rule window (MainWindow).</summary>
    public class MainWindowVM : PropertyStoreVM
    {
        public List<string> RuleModules { get { return Get<List<string>>(); } set { Set(value); } }
        public string SelectedModule { get { return Get<string>(); } set { Set(value); } }
        public List<string> ModuleCategories { get { return Get<List<string>>(); } set { Set(value); } }
        public string SelectedModuleCategory { get { return Get<string>(); } set { Set(value); } }
        public List<string> RuleTypes { get { return Get<List<string>>(); } set { Set(value); } }
        public string SelectedRuleType { get { return Get<string>(); } set { Set(value); } }
        public List<string> Features { get { return Get<List<string>>(); } set { Set(value); } }
        public string SelectedFeature { get { return Get<string>(); } set { Set(value); } }
        public string SelectedObject1 { get { return Get<string>(); } set { Set(value); } }
        public string SelectedObject2 { get { return Get<string>(); } set { Set(value); } }
        public List<string> CriticalityList { get { return Get<List<string>>(); } set { Set(value); } }
        public string SelectedCriticality { get { return Get<string>(); } set { Set(value); } }
        public List<string> ValidationTypes { get { return Get<List<string>>(); } set { Set(value); } }
        public string SelectedValidationType { get { return Get<string>(); } set { Set(value); } }
        public List<string> SupportedOperators { get { return Get<List<string>>(); } set { Set(value); } }
        public string RuleName { get { return Get(string.Empty); } set { Set(value); } }
        public string RuleDescription { get { return Get(string.Empty); } set { Set(value); } }
        public string RuleSummary { get { return Get(string.Empty); } set { Set(value); } }
        public string HelpFilePath { get { return Get(string.Empty); } set { Set(value); } }
        public bool ConsiderAlertValue { get { return Get<bool>(); } set { Set(value); } }
        public bool SelectConstraintEnabled { get { return Get<bool>(); } set { Set(value); } }
        public List<TabItem> TabItems { get { return Get<List<TabItem>>(); } set { Set(value); } }
        public int SelectedTabIndex { get { return Get<int>(); } set { Set(value); } }
        public ObservableCollection<DFXParameterExpression> Parameters { get; } = new ObservableCollection<DFXParameterExpression>();
    }
}
