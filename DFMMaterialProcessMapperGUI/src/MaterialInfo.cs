namespace DFMMaterialProcessMapperGUI
{
    using System.Collections.Generic;

    /// <summary>
    /// The class to hold the each row of the material table.
    /// </summary>
    public class MaterialInfo : System.ComponentModel.INotifyPropertyChanged
    {
        private MaterialFamily costMaterialFamily;
        private string costMaterialGrade, name;
        public MaterialInfo()
        {
            this.IsMaterialInfoSelected = this.IsMaterialInfoMarkedForDelete = false;
            this.DFMMaterialFamily = this.DFMMaterialGrade = string.Empty;
            this.CostMaterialGrade = string.Empty;
            this.CostMaterialFamily = new MaterialFamily();
            // Starts empty. Each key holds a process name, and its value says whether this
            // material supports it.
            this.SupportedProcesses = new Dictionary<string, bool>();
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public bool IsMaterialInfoSelected { get; set; }

        public bool IsMaterialInfoMarkedForDelete { get; set; }

        /// <summary>
        /// To hold the material family in the row.
        /// </summary>
        public string DFMMaterialFamily { get; set; }

        /// <summary>
        /// To hold the material grade in the row.
        /// </summary>
        public string DFMMaterialGrade { get; set; }

        /// <summary>
        /// To hold the material family in the row.
        /// </summary>
        public MaterialFamily CostMaterialFamily
        {
            get
            {
                return this.costMaterialFamily;
            }

            set
            {
                // Compared by reference, so assigning a different but equal family still clears
                // the grade, while reassigning the same instance keeps it. Clearing stops a grade
                // of the old family staying paired with the new one.
                if (!object.ReferenceEquals(this.costMaterialFamily, value))
                {
                    this.CostMaterialGrade = null;
                    if (this.PropertyChanged != null)
                        this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("CostMaterialGrade"));
                }
                // Null and the placeholder family are both stored as null, so
                // CostMaterialFamilyName reads as an empty string for either.
                if (value == null || value.MaterialFamilyName == Resources.COSTEMPTYSTRING)
                {
                    this.costMaterialFamily = null;
                }
                else
                {
                    this.costMaterialFamily = value;
                }
                // The notification is raised under CostMaterialFamilyName, not CostMaterialFamily.
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("CostMaterialFamilyName"));

            }
        }

        public string CostMaterialFamilyName
        {
            get
            {
                return this.costMaterialFamily == null ? string.Empty : costMaterialFamily.MaterialFamilyName;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// To hold the material grade in the row.
        /// </summary>
        public string CostMaterialGrade
        {
            get
            {
                return this.costMaterialGrade;
            }

            set
            {
                // The placeholder grade is stored as an empty string, so it never becomes a real
                // grade value. Null is stored as given.
                if (value == Resources.COSTEMPTYSTRING)
                {
                    this.costMaterialGrade = string.Empty;
                }
                else
                {
                    this.costMaterialGrade = value;
                }
            }
        }

        /// <summary>
        /// To hold the DFM Process like Cast, Extrusion, Turning, Forging, Sheet metal etc. in the row.
        /// </summary>
        public Dictionary<string, bool> SupportedProcesses { get; set; }
    }
}
