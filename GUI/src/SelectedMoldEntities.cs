/*
 * Plain data holders for mold entities grouped by classification, with no behavior beyond their
 * constructors. SelectedMoldEntities pairs selected with removed entities. MoldGroupsChangeData
 * records added and removed entity groups, plus group names, under each MoldClassification_e.
 * EntitiesofMoldType binds one entity list to a classification, side action index and group name.
 */
using System.Collections.Generic;

namespace GUI
{
    public class SelectedMoldEntities
    {
        public List<Entity> m_SelectedEntities;
        public List<Entity> m_RemovedEntities;
        /// <summary>
        /// This constructor leaves both lists null, so a caller must assign them before use.
        /// </summary>
        public SelectedMoldEntities()
        {

        }
    }
    public class MoldGroupsChangeData
    {
        /// <summary>
        /// Each classification maps to a list of groups, and each group is its own entity list.
        /// </summary>
        public Dictionary<MoldClassification_e, List<List<Entity>>> dictAddedMoldEntities;
        public Dictionary<MoldClassification_e, List<List<Entity>>> dictRemovedMoldEntities;

        public List<List<int>> listAddedSideActionIndexNGrpIndex;

        public List<List<int>> listRemovedSideActionIndexNGrpIndex;

        public List<string> listCoreGroupNames;
        public List<string> listCavityGroupNames;
        public List<List<string>> listSideActionGroupNames;
        public List<string> listOthersGroupNames;

        /// <summary>
        /// Every collection starts empty and not null, so callers can add keys and items directly.
        /// </summary>
        public MoldGroupsChangeData()
        {
            dictAddedMoldEntities = new Dictionary<MoldClassification_e, List<List<Entity>>>();
            dictRemovedMoldEntities = new Dictionary<MoldClassification_e, List<List<Entity>>>();

            listAddedSideActionIndexNGrpIndex = new List<List<int>>();
            listRemovedSideActionIndexNGrpIndex = new List<List<int>>();

            listCoreGroupNames=new List<string>();
            listCavityGroupNames=new List<string>();
            listOthersGroupNames=new List<string>();
            listSideActionGroupNames = new List<List<string>>();
        }
     }
    public class EntitiesofMoldType
    {
        public string GroupName;
        public MoldClassification_e MoldClassificationType;
        public int SideActionIndex;
        public List<Entity> EnyityList;
        /// <summary>
        /// Leaves every field at its default: null references and a SideActionIndex of zero.
        /// </summary>
        public EntitiesofMoldType()
        {

        }

        /// <summary>
        /// The caller's list is stored by reference, so later changes to that list show through
        /// EnyityList.
        /// </summary>
        public EntitiesofMoldType(MoldClassification_e moldClassificationType, int sideActionIndex, List<Entity> enityList,string inStrGrpName)
        {
            GroupName = inStrGrpName;
            EnyityList = new List<Entity>();
            MoldClassificationType = moldClassificationType;
            SideActionIndex = sideActionIndex;
            EnyityList = enityList;
        }

    }
}
