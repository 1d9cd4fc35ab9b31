/*
 * Holds one mold classification: its enum kind, a name that also serves as the initial display
 * name, its list of groups and a side-action index, all settable after construction.
 */
namespace GUI.ViewModels
{
    using System.Collections.Generic;
    using System.Linq;

    public class MoldClassificationType
    {
        public MoldClassification_e ClassificationMoldType
        {
            get;
            set;
        }

        public List<MoldClassificationGroup> MoldClassificationGroupList
        {
            get; set;
        }

        public string ClassificationName { get; set; }
        
        public string ClassificationDisplayName { get; set; }
        public int SideActionIndex { get; set; }

        public MoldClassificationType(MoldClassification_e varTypeName, string classificationName, List<MoldClassificationGroup> varGroupList, int iSideActionIndex)
        {
            this.ClassificationMoldType = varTypeName;
            this.ClassificationName = this.ClassificationDisplayName = classificationName;
            this.MoldClassificationGroupList = new List<MoldClassificationGroup>();
            // ToList copies the passed list, so later changes to the caller's list do not affect
            // this one; a null list throws here.
            this.MoldClassificationGroupList = varGroupList.ToList();
            this.SideActionIndex = iSideActionIndex;
        }

    }
}
