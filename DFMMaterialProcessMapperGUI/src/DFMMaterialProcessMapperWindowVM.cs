namespace DFMMaterialProcessMapperGUI
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Media;
    /// <summary>
    /// View model for the material mapping window; the cost columns' visibility decides how many
    /// columns are frozen.
    /// </summary>
    public class DFMMaterialProcessMapperWindowVM : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// To hold the default value in the result message box.
        /// </summary>
        private string statusMessage;

        /// <summary>
        /// To hold the brush to change color for result message box.
        /// </summary>
        private Brush statusMessageColor;
        private Visibility costColVis = Visibility.Hidden;
        private bool costColEnabled = true;

        /// <summary>
        /// DFMMaterialProcessMapperWindowVM instantiated to hold the updated values on the window.
        /// All error messages and status updates binded to UI thorugh this view model  class only.
        /// </summary>
        public DFMMaterialProcessMapperWindowVM()
        {
            // Starts empty rather than null, so bindings can read it before it is filled.
            // MaterialInfoList stays null until it is assigned.
            this.ListSupportedCostMatFamily = new List<MaterialFamily>();
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public MaterialInfo SelectedItem { get; set; }

        public List<MaterialFamily> ListSupportedCostMatFamily { get; set; }

        public Visibility CostColVis
        {
            get
            {
                return this.costColVis;
            }

            set
            {
                this.costColVis = value;
            }
        }

        public bool CostColEnabled
        {
            get
            {
                return this.costColEnabled;
            }
            set
            {
                this.costColEnabled = value;
            }
        }

        /// <summary>
        /// Hidden cost columns give 3 frozen columns; any other visibility, including Collapsed,
        /// gives 5.
        /// </summary>
        public int FrozenColumnCount
        {
            get
            {
                if (this.CostColVis == Visibility.Hidden)
                {
                    return 3;
                }
                else
                {
                    return 5;
                }
            }
        }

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

        /// <summary>
        /// To hold the material rows binded to the UI.
        /// </summary>
        public ObservableCollection<MaterialInfo> MaterialInfoList { get; set; }

        /// <summary>
        /// To remove the rows marked for delete.
        /// </summary>
        public void DeleteMaterialInfoRecords()
        {
            // MaterialInfoList must be assigned first. Unmarked rows keep their order: for
            // example, 4 rows with 1 marked leave 3. Building a separate list avoids changing the
            // collection while it is being enumerated, which would throw.
            List<MaterialInfo> copyMaterialInfoList = new List<MaterialInfo>();
            foreach (MaterialInfo materialInfo in this.MaterialInfoList)
            {
                if (!materialInfo.IsMaterialInfoMarkedForDelete)
                {
                    copyMaterialInfoList.Add(materialInfo);
                }
            }

            // This replaces the collection instance, so the change notification is what lets
            // bindings pick up the new rows. Anyone holding the old instance still sees the
            // deleted ones.
            this.MaterialInfoList = new ObservableCollection<MaterialInfo>(copyMaterialInfoList);
            this.OnPropertyChanged("MaterialInfoList");
        }

        internal void OnPropertyChanged(string name)
        {
            // Checked so that raising a change with no subscribers does not throw.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
    }
}
