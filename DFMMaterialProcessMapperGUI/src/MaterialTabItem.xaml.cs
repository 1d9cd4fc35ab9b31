using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace DFMMaterialProcessMapperGUI
{
    /// <summary>
    /// Material Family class
    /// </summary>
    public class MaterialFamily
    {
        /// <summary>
        /// A family is identified by its name alone. Equals compares only this field,
        /// case-sensitively, and ignores the grade list.
        /// </summary>
        private string strMatFamilyName = null;
        private List<string> listMaterialGrades = null;

        /// <summary>
        /// Gets MaterialFamilyName
        /// </summary>
        public string MaterialFamilyName
        {
            get
            {
                return strMatFamilyName;
            }

            set
            {
                strMatFamilyName = value;
            }
        }

        /// <summary>
        /// Gets CollectionOfMaterialGrades
        /// </summary>
        public List<string> MatGradeCollection
        {
            get
            {
                return listMaterialGrades;
            }

            // The setter stores the given reference, so the caller and this family share one list.
            set
            {
                listMaterialGrades = value;
            }
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public MaterialFamily()
        {
            // A default instance starts with an empty grade list, not null.
            this.strMatFamilyName = Resources.COSTEMPTYSTRING;
            this.listMaterialGrades = new List<string>();
        }

        /// <summary>
        /// Constructs MaterialFamiliesAndGrades
        /// </summary>
        /// <param name="inMatFamilyName"> Material Family Name </param>
        /// <param name="inListGrades"> List of Material Grades </param>
        public MaterialFamily(string inMatFamilyName, IEnumerable<string> inListGrades)
        {
            this.strMatFamilyName = inMatFamilyName;
            // Grades are copied into a new list, so later changes to the caller's sequence do not
            // reach this family. A null sequence throws ArgumentNullException.
            this.listMaterialGrades = new List<string>(inListGrades);
        }
        /// <summary>
        /// Equals method
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            bool equal = false;
            MaterialFamily matFamily = obj as MaterialFamily;
            // A null argument or any other type gives false.
            if (matFamily != null)
                equal = string.Compare(this.MaterialFamilyName, matFamily.MaterialFamilyName, ignoreCase: false) == 0;
            return equal;
        }
    }
}
