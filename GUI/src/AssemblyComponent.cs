/*
 * Models one node of an assembly tree for a WPF view: a part or assembly with its rule groups per
 * category, its child nodes and a three-state selection. Identity values are set once in the
 * constructor. Cost, category and modified flags are not stored here. Each read looks them up in
 * the active document's GuiDataModel, in the first ComponentsCollection entry whose Id equals
 * DetailId. Selection moves both ways: setting it on an included assembly pushes the value down to
 * the children, and any property change of a child makes the parent recompute its own state.
 * NotifyCostChanges re-raises the computed properties so bindings read them again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using GuiFramework.RefDefinitions;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Interop;

namespace GUI
{
    /// <summary>
    /// Raises PropertyChanged for selection, expansion and the computed cost properties. Dispose
    /// detaches UpdateCostsInUI from the matching data-model entry.
    /// </summary>
    public class AssemblyComponent : INotifyPropertyChanged,IDisposable
    {
        private ulong assembyComponentId;
        private string name;
        private ulong parentId;
        private ulong detailId;
        /// <summary>
        /// Stored and exposed, but no logic in this class reads it.
        /// </summary>
        private ulong cadID;
        private DfmDocType_e componentType;
        private ComponentState_e componentState;
        /// <summary>
        /// Backing collection for ChildComponents. The constructor attaches
        /// ChildComponents_CollectionChanged to it, so items added later report their property
        /// changes to this node.
        /// </summary>
        private ObservableCollection<AssemblyComponent> listComp;
        private string uniqueid;
        /// <summary>
        /// Backing field for the expander state. The setter notifies on every assignment, even when
        /// the value is unchanged.
        /// </summary>
        private bool isRuleGroupExpanded;

        public ulong AssembyComponentId
        {
            get { return assembyComponentId; }
            private set { assembyComponentId = value; }
        }

        public string Name
        {
            get { return name; }
            private set { name = value; }
        }

        public string UniqueID
        {
            get { return uniqueid; }
            private set { uniqueid = value; }
        }

        /// <summary>
        /// Key into the data model's ComponentsCollection. Every cost, category and modified lookup
        /// depends on it, and SetDetailID is its only public writer.
        /// </summary>
        public ulong DetailId
        {
            get { return detailId; }
            private set { detailId = value; }
        }

        public ulong ParentId
        {
            get { return parentId; }
            private set { parentId = value; }
        }

        public ulong CadId
        {
            get { return cadID; }
            private set { cadID = value; }
        }

        /// <summary>
        /// Returns a new list holding only the groups of the category that have at least one child.
        /// An unknown category gives an empty list.
        /// </summary>
        public List<RulesGroup> GetAssociatedRuleGrpsForDisplay(string inRuleCategory)
        {
            List<RulesGroup> ruleGrpList = new List<RulesGroup>();
            if (DictRuleCategoryRuleGrps.Keys.Contains(inRuleCategory)==true)
                ruleGrpList = this.DictRuleCategoryRuleGrps[inRuleCategory];
            return ruleGrpList.Where((grp) => grp.Children.Count() > 0).ToList();
        }

        /// <summary>
        /// For a known category this returns the list stored in the dictionary itself, so changes
        /// to the result change this component's rule groups. An unknown category gives a new empty
        /// list that is not stored.
        /// </summary>
        public List<RulesGroup> GetAssociatedRuleGrps(string inRuleCategory)
        {
            List<RulesGroup> ruleGrpList = new List<RulesGroup>();
            if (DictRuleCategoryRuleGrps.Keys.Contains(inRuleCategory) == true)
                ruleGrpList = this.DictRuleCategoryRuleGrps[inRuleCategory];
            return ruleGrpList;
        }

        public Dictionary<string, List<RulesGroup>> DictRuleCategoryRuleGrps { get; set; }

        public string Path { get; private set; }

        /// <summary>
        /// Has no backing field. The getter formats the data-model value and the setter writes
        /// through SetPartCost, so the value depends on the active document at the moment of
        /// access.
        /// </summary>
        public string PartCost
        {
            get
            {
                return GetPartCost();
            }
            set
            {
                SetPartCost(value);
            }
        }

        public string ProcessCost
        {
            get
            {
                return GetProcessCost();
            }
            set
            {
                SetProcessCost(value);
            }
        }

        /// <summary>
        /// Read-only. There is no setter, so this value cannot be edited through the component.
        /// </summary>
        public string RolledUpProcessCost
        {
            get
            {
                return GetRolledUpProcessCost();
            }
        }

        public ObservableCollection<AssemblyComponent> ChildComponents
        {
            get
            {
                return listComp;
            }
            // Replacing the collection does not move the CollectionChanged subscription made in
            // the constructor onto the new collection.
            set
            {
                listComp = value;
            }
        }

        public bool IsAsmSubAsmComponent
        {
            get
            {
                return(ComponentType == DfmDocType_e.Asm);
            }
        }

        /// <summary>
        /// A null selection counts as enabled here, because the check is "not false". An assembly
        /// with partly selected children can therefore still have its process cost edited.
        /// </summary>
        public bool IsProcessCostEnable
        {
            get
            {
                if (    GetComponentCategory()==ComponentCategory_e.Make
                && ComponentType == DfmDocType_e.Asm
                && this.ComponentState==ComponentState_e.Include
                && this.IsComponentSelected != false
                ) return true;
                else return false;
            }
        }


        /// <summary>
        /// Unlike IsProcessCostEnable, this requires the selection to be exactly true. Parts are
        /// normally never null, because their setter turns null into false.
        /// </summary>
        public bool IsPartCostEnable
        {
            get
            {
                if (GetComponentCategory() == ComponentCategory_e.Make
                && componentType == DfmDocType_e.Prt
                && componentState == ComponentState_e.Include
                && this.IsComponentSelected == true
                ) return true;
                else return false;
            }
        }

        public DfmDocType_e ComponentType
        {
            get { return componentType; }
            private set { componentType = value; }
        }

        /// <summary>
        /// GetComponentCategory falls back to Make when no data-model entry matches, so an
        /// unresolved component shows "MAKE".
        /// </summary>
        public string ComponentCategory
        {
            get
            {
                if (GetComponentCategory() == ComponentCategory_e.Make)
                    return "MAKE";
                else return "BUY";
            }
        }

        /// <summary>
        /// Anything that is not a part, assemblies and any other type value included, gets the
        /// assembly icon.
        /// </summary>
        public string ComponentIcon
        {
            get
            {
                if (componentType == DfmDocType_e.Prt)
                    return @"..\Images\Part.png";
                return @"..\Images\Assembly.png";
            }
        }

        public bool IsRuleGroupExpanded
        {
            get
            {
                return isRuleGroupExpanded;
            }
            set
            {
                isRuleGroupExpanded = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("IsRuleGroupExpanded"));
            }
        }

        /// <summary>
        /// Read from the data model on each access. It only refreshes in the view when
        /// NotifyCostChanges raises its name.
        /// </summary>
        public bool IsPartCostModified
        {
            get
            {
                return IsPartCostUpdated();
            }
        }
        public bool IsProcessCostModified
        {
            get
            {
                return IsProcessCostUpdated();
            }
        }

        public ComponentState_e ComponentState
        {
            get { return componentState; }
            private set { componentState = value; }
        }

        public bool IsComponentSelectionEnabled
        {
            get { return componentState == ComponentState_e.Include; }
        }

        /// <summary>
        /// Starts as true, so a new component is selected until a setter or a child recompute
        /// changes it.
        /// </summary>
        private Nullable<bool> isSelected = new Nullable<bool>(true);

        public Nullable<bool> IsComponentSelected
        {
            // Three states: true, false, or null when an assembly's children are mixed.
            get { return isSelected; }
            set
            {
                // Reset first so that a component that is not included always ends up false,
                // whatever value was passed.
                isSelected = new Nullable<bool>(false);
                if (ComponentState == ComponentState_e.Include)
                {
                    if (IsAsmSubAsmComponent)
                    {
                        // An assembly keeps null as a value, and the same value is pushed to every
                        // child over a ToList snapshot. Each child then raises PropertyChanged,
                        // which runs OnChildComponentSelctionChanged on this node. So after the
                        // loop isSelected may already hold the value recomputed from the children.
                        // Example: set true with one child excluded; that child stays false, the
                        // others become true, and the recompute gives true.
                        isSelected = value;
                        // The CollectionChanged handler is removed and then added back around the
                        // loop. The children's own PropertyChanged subscriptions stay in place the
                        // whole time.
                        ChildComponents.CollectionChanged -= ChildComponents_CollectionChanged;
                        ChildComponents.ToList().ForEach((itrComp)=> itrComp.IsComponentSelected =value );
                        ChildComponents.CollectionChanged += ChildComponents_CollectionChanged;
                    }
                    else
                    {
                        // A part cannot be partly selected, so null becomes false.
                        isSelected = !value.HasValue?new Nullable<bool>(false):value;
                    }
                }
                OnPropertyChanged("IsComponentSelected");
            }
        }

        /// <summary>
        /// The type and state ints are cast straight to the enums without a range check.
        /// </summary>
        public AssemblyComponent(ulong id, string name, string path, ulong detailId, ulong parentid, 
            int type, int state, ulong iCadId, string uniqueID)
        {
            AssembyComponentId = id;
            Name = name;
            this.Path = path;
            this.DetailId = detailId;
            DictRuleCategoryRuleGrps = new Dictionary<string, List<RulesGroup>>();
            ChildComponents = new ObservableCollection<AssemblyComponent>();
            // Attached before any child is added, so every child added through the collection gets
            // its PropertyChanged handler.
            ChildComponents.CollectionChanged += ChildComponents_CollectionChanged;
            ParentId = parentid;
            CadId = iCadId;
            ComponentType = (DfmDocType_e)type;
            ComponentState = (ComponentState_e)state;
            UniqueID = uniqueID;
        }

        /// <summary>
        /// Keeps the child subscriptions in step with the collection: added items gain
        /// OnChildComponentSelctionChanged and removed items lose it. A replaced item appears in
        /// both lists and is handled by both branches.
        /// </summary>
        private void ChildComponents_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if(e.NewItems != null)
            {
                foreach (var currItem in e.NewItems)
                {
                    (currItem as INotifyPropertyChanged).PropertyChanged += OnChildComponentSelctionChanged;
                }
            }

            if(e.OldItems != null)
            {
                foreach (var currItem in e.OldItems)
                {
                    (currItem as INotifyPropertyChanged).PropertyChanged -= OnChildComponentSelctionChanged;
                }
            }
        }

        /// <summary>
        /// Runs on any property change of a child, not only selection. It writes the field
        /// directly, so the new value is not pushed back down to the children. The checks run in
        /// order: with no included children the current value is kept. If every included child is
        /// a partly selected sub-assembly, the result is null. Otherwise, if every included
        /// child is non-false, it is true; if none is, it is false; anything else is null. Example:
        /// 3 included children with 2 true and 1 false give null. A true part plus a null
        /// sub-assembly give true, because null counts as non-false.
        /// </summary>
        private void OnChildComponentSelctionChanged(object sender, PropertyChangedEventArgs e)
        {
            var allInclChildComp = ChildComponents.Where((itrComp) => itrComp.ComponentState == ComponentState_e.Include).ToList();
            var allInclChildSubAsms = ChildComponents.Where((itrComp) => itrComp.ComponentState == ComponentState_e.Include
                                                                        && itrComp.ComponentType == DfmDocType_e.Asm 
                                                                        && !itrComp.IsComponentSelected.HasValue
                                                                        ).ToList();
            var selectedInclComp = ChildComponents.Where((itrComp) => itrComp.ComponentState == ComponentState_e.Include
                                                                        && itrComp.IsComponentSelected != false
                                                                        ).ToList();
            if (allInclChildComp.Count == 0)
                return;
            if (allInclChildComp.Count == allInclChildSubAsms.Count)
                isSelected = default(bool?);
            else if (allInclChildComp.Count == selectedInclComp.Count)
                this.isSelected = true;
            else if (selectedInclComp.Count == 0)
                this.isSelected = false;
            else this.isSelected = default(bool?);

            OnPropertyChanged("IsComponentSelected");
        }

        /// <summary>
        /// Removes UpdateCostsInUI from the first matching data-model entry of the document that is
        /// active at disposal time. With no active document, no model or no match, nothing is
        /// detached.
        /// </summary>
        void IDisposable.Dispose()
        {
            var activeDoc = GUIApp.GetGuiAppInstance().GetActiveDocument();
            if (activeDoc != null)
            {
                var datamodel = GUIApp.GetGuiAppInstance().GetDataModel(activeDoc.DocID)as HelperClasses.GuiDataModel;
                if(datamodel !=null)
                {
                    var matchingdetails = datamodel.ComponentsCollection.Where(c => c.Id == DetailId);
                    var matchingdetail = matchingdetails.FirstOrDefault();
                    if (matchingdetail != null)
                        matchingdetail.PropertyChanged -= UpdateCostsInUI;
                }
            }
        }

        /// <summary>
        /// Walks the tree depth-first and adds each node before its descendants. Example: A has
        /// children B (which has child C) and D; A.GetChildren gives B, C, D. The list is not
        /// cleared first, so results add onto what the caller passes in.
        /// </summary>
        public void GetChildren(ref List<AssemblyComponent> outListChildren)
        {
            foreach(AssemblyComponent chldComp in ChildComponents)
            {
                outListChildren.Add(chldComp);
                chldComp.GetChildren(ref outListChildren);
            }
        }

        /// <summary>
        /// Flattens the rules of every group in every category into one new list. Rules shared by
        /// several groups appear once per group.
        /// </summary>
        public IEnumerable<Rule> GetAssociatedRulesCollection()
        {
            List<Rule> listRules = new List<Rule>();
            foreach(string itrRuleCategoryKey in DictRuleCategoryRuleGrps.Keys)
            {
                foreach(RulesGroup itrRuleGrp in DictRuleCategoryRuleGrps[itrRuleCategoryKey])
                {
                    listRules.AddRange(itrRuleGrp.RulesCollection);
                }
            }
            return listRules; 
        }

        /// <summary>
        /// Flattens the rules of one category. An unknown category gives an empty list.
        /// </summary>
        public IEnumerable<Rule> GetAssociatedRulesCollection( string inRuleCategory)
        {
            List<Rule> listRules = new List<Rule>();
            List<RulesGroup> ruleGrpList = new List<RulesGroup>();
            if (DictRuleCategoryRuleGrps.Keys.Contains(inRuleCategory))
            {
                ruleGrpList = DictRuleCategoryRuleGrps[inRuleCategory];
                ruleGrpList.ForEach((itrRuleGrp) => listRules.AddRange(itrRuleGrp.RulesCollection));
            }
            return listRules;
        }

        /// <summary>
        /// Returns the data-model process cost rounded to 3 decimals and formatted with the current
        /// culture, for example 12.34567 becomes "12.346". A zero cost, or no matching entry, gives
        /// "-" for Make and "" for Buy, and SetProcessCost turns both strings back into 0.
        /// </summary>
        private string GetProcessCost()
        {
            var activeDoc = GUIApp.GetGuiAppInstance().GetActiveDocument();
            if (activeDoc != null)
            {
                var datamodel = GUIApp.GetGuiAppInstance().GetDataModel(activeDoc.DocID) as HelperClasses.GuiDataModel;
                if (datamodel != null)
                {
                    var matchingdetails = datamodel.ComponentsCollection.Where(c => c.Id == DetailId);
                    if (matchingdetails != null && matchingdetails.Count() > 0 && matchingdetails.FirstOrDefault() != null)
                    {
                        if (matchingdetails.FirstOrDefault().ProcessCost == 0)
                        {
                            if (GetComponentCategory() == ComponentCategory_e.Make)
                                return "-";
                            return "";
                        }
                        return System.Math.Round(matchingdetails.FirstOrDefault().ProcessCost, 3).ToString();
                    }
                }
            }
            if (GetComponentCategory() == ComponentCategory_e.Make)
                return "-";
            return "";
        }

        /// <summary>
        /// Same lookup and formatting as GetProcessCost, but reads RolledUpProcessCost.
        /// </summary>
        private string GetRolledUpProcessCost()
        {
            var activeDoc = GUIApp.GetGuiAppInstance().GetActiveDocument();
            if (activeDoc != null)
            {
                var datamodel = GUIApp.GetGuiAppInstance().GetDataModel(activeDoc.DocID) as HelperClasses.GuiDataModel;
                if (datamodel != null)
                {
                    var matchingdetails = datamodel.ComponentsCollection.Where(c => c.Id == DetailId);
                    if (matchingdetails != null && matchingdetails.Count() > 0 && matchingdetails.FirstOrDefault() != null)
                    {
                        if (matchingdetails.FirstOrDefault().RolledUpProcessCost == 0)
                        {
                            if (GetComponentCategory() == ComponentCategory_e.Make)
                                return "-";
                            return "";
                        }
                        return System.Math.Round(matchingdetails.FirstOrDefault().RolledUpProcessCost, 3).ToString();
                    }
                }
            }
            if (GetComponentCategory() == ComponentCategory_e.Make)
                return "-";
            return "";
        }

        /// <summary>
        /// Same lookup and formatting as GetProcessCost, but reads PartCost.
        /// </summary>
        private string GetPartCost()
        {
            var activeDoc = GUIApp.GetGuiAppInstance().GetActiveDocument();
            if (activeDoc != null)
            {
                var datamodel = GUIApp.GetGuiAppInstance().GetDataModel(activeDoc.DocID) as HelperClasses.GuiDataModel;
                if(datamodel !=null)
                {
                    var matchingdetails = datamodel.ComponentsCollection.Where(c => c.Id == DetailId);
                    if(matchingdetails != null && matchingdetails.Count()>0 && matchingdetails.FirstOrDefault()!=null)
                    {
                        if (matchingdetails.FirstOrDefault().PartCost == 0)
                        {
                            if (GetComponentCategory() == ComponentCategory_e.Make)
                                return "-";
                            return "";
                        }
                        return System.Math.Round(matchingdetails.FirstOrDefault().PartCost, 3).ToString();
                    }
                }
            }
            if (GetComponentCategory() == ComponentCategory_e.Make)
                return "-";
            return "";
        }

        /// <summary>
        /// The cost counts when the component is included and its selection is true or null. Only
        /// an explicit false, or exclusion, leaves it out.
        /// </summary>
        public bool IsCostToBeConsidered()
        {
            if (ComponentState_e.Include == componentState && IsComponentSelected != false)
                return true;
            return false;
        }

        public void SetDetailID(ulong inDetailID)
        {
            DetailId = inDetailID;
        }

        public void SetProcessCost( string strValue)
        {
            // The placeholders that the cost getters show for zero are mapped back to 0 before
            // parsing.
            if(strValue == "" || strValue == "-")
            {
                strValue = "0";
            }

            // With no active document, no model or no matching entry, the value is dropped without
            // any error.
            var activeDoc = GUIApp.GetGuiAppInstance().GetActiveDocument();
            if (activeDoc != null)
            {
                var datamodel = GUIApp.GetGuiAppInstance().GetDataModel(activeDoc.DocID) as HelperClasses.GuiDataModel;
                if (datamodel != null)
                {
                    var matchingdetails = datamodel.ComponentsCollection.Where(c => c.Id == DetailId);
                    if (matchingdetails != null && matchingdetails.Count() > 0 && matchingdetails.FirstOrDefault() != null)
                    {
                        double dOldCostValue = (double)System.Convert.ToDouble(strValue);

                        // The process cost is handed over as an absolute value, while SetPartCost
                        // passes a difference.
                        matchingdetails.FirstOrDefault().SetProcessCost(dOldCostValue);

                        // Marks the entry as changed. The modified flags used by
                        // IsPartCostModified and IsProcessCostModified are read back from this
                        // data-model entry.
                        matchingdetails.FirstOrDefault().IsValueUpdated = true;
                    }
                }
            }
        }

        public void SetPartCost(string strValue)
        {
            if (strValue == "" || strValue == "-")
            {
                strValue = "0";
            }

            var activeDoc = GUIApp.GetGuiAppInstance().GetActiveDocument();
            if (activeDoc != null)
            {
                var datamodel = GUIApp.GetGuiAppInstance().GetDataModel(activeDoc.DocID) as HelperClasses.GuiDataModel;
                if (datamodel != null)
                {
                    var matchingdetails = datamodel.ComponentsCollection.Where(c => c.Id == DetailId);
                    if (matchingdetails != null && matchingdetails.Count() > 0 && matchingdetails.FirstOrDefault() != null)
                    {
                        // The current part cost is read first, so that only the difference is sent
                        // to UpdatePartCost.
                        double dExistCost = System.Convert.ToDouble(matchingdetails.FirstOrDefault().PartCost);

                        double dOldCostValue = (double)System.Convert.ToDouble(strValue);

                        // Example: existing cost 10, input "12.5", giving a difference of 2.5 and
                        // a stored cost of 12.5 if UpdatePartCost adds the difference.
                        double dDiffCost = dOldCostValue - dExistCost;

                        matchingdetails.FirstOrDefault().UpdatePartCost(dDiffCost);

                        matchingdetails.FirstOrDefault().IsValueUpdated = true;
                    }
                }
            }
        }

        /// <summary>
        /// The cost properties are computed on each read, so views only refresh when these names
        /// are raised. UpdateCostsInUI calls this when the data-model entry raises PropertyChanged.
        /// </summary>
        public void NotifyCostChanges()
        {
            OnPropertyChanged("PartCost");
            OnPropertyChanged("ProcessCost");
            OnPropertyChanged("RolledUpProcessCost");
            OnPropertyChanged("IsPartCostModified");
            OnPropertyChanged("IsProcessCostModified");
        }
        /// <summary>
        /// Defaults to Make when the active document, the model or a matching entry is absent. That
        /// default decides the "-" placeholders and the "MAKE" label.
        /// </summary>
        private ComponentCategory_e GetComponentCategory()
        {
            var activeDoc = GUIApp.GetGuiAppInstance().GetActiveDocument();
            if (activeDoc != null)
            {
                var datamodel = GUIApp.GetGuiAppInstance().GetDataModel(activeDoc.DocID) as HelperClasses.GuiDataModel;
                if (datamodel != null)
                {
                    var matchingdetails = datamodel.ComponentsCollection.Where(c => c.Id == DetailId);
                    if (matchingdetails != null && matchingdetails.Count() > 0 && matchingdetails.FirstOrDefault() != null)
                    {
                        return matchingdetails.FirstOrDefault().ComponentCategory;
                    }
                }
            }
            return ComponentCategory_e.Make;
        }

        /// <summary>
        /// Returns false when no matching data-model entry exists.
        /// </summary>
        private bool IsPartCostUpdated()
        {
            var activeDoc = GUIApp.GetGuiAppInstance().GetActiveDocument();
            if (activeDoc != null)
            {
                var datamodel = GUIApp.GetGuiAppInstance().GetDataModel(activeDoc.DocID) as HelperClasses.GuiDataModel;
                if (datamodel != null)
                {
                    var matchingdetails = datamodel.ComponentsCollection.Where(c => c.Id == DetailId);
                    if (matchingdetails != null && matchingdetails.Count() > 0 && matchingdetails.FirstOrDefault() != null)
                    {
                        return matchingdetails.FirstOrDefault().IsPartCostUpdated;
                    }
                }
            }
            return false;
        }

        private bool IsProcessCostUpdated()
        {
            var activeDoc = GUIApp.GetGuiAppInstance().GetActiveDocument();
            if (activeDoc != null)
            {
                var datamodel = GUIApp.GetGuiAppInstance().GetDataModel(activeDoc.DocID) as HelperClasses.GuiDataModel;
                if (datamodel != null)
                {
                    var matchingdetails = datamodel.ComponentsCollection.Where(c => c.Id == DetailId);
                    if (matchingdetails != null && matchingdetails.Count() > 0 && matchingdetails.FirstOrDefault() != null)
                    {
                        return matchingdetails.FirstOrDefault().IsProcessCostUpdated;
                    }
                }
            }
            return false;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Event handler that lets the data-model entry trigger NotifyCostChanges. Dispose detaches
        /// it.
        /// </summary>
        private void UpdateCostsInUI(object sender, EventArgs e)
        {
            this.NotifyCostChanges();
        }
    }
}
