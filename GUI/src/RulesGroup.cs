/*
 * A tree-node view model for a bound tree of rule results. Its content comes from the first
 * non-empty source in a fixed order: subgroups, then associated components, then labels, then its
 * own rules. GroupDisplayName and Children both follow that same order. Setting IsFilteredByRF
 * pushes the flag down through subgroups and through the groups reached via components and labels.
 * RulesCollection applies that flag and the severity choice each time it is read. Selection drives
 * the background and foreground brushes, and every change is announced through PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using GUI.HelperClasses;
using System.ComponentModel;
using GuiFramework;
using GUI.Properties;

namespace GUI
{
    /// <summary>
    /// Implements INotifyPropertyChanged so bound views refresh when expansion, the filter flag,
    /// selection or background change.
    /// </summary>
    public class RulesGroup : INotifyPropertyChanged
    {
        #region private fields
        private bool isSelected;
        private SolidColorBrush bkgBrush;
        /// <summary>
        /// Unfiltered backing store for RulesCollection. ClearSelection reads it directly so that
        /// hidden rules are deselected too.
        /// </summary>
        private IEnumerable<Rule> listRules;
        private bool isRuleGroupExpanded;
        private bool bIsFilteredByRF;
        #endregion

        #region public properties        
        /// <summary>
        /// Getter for display name
        /// It should be of the form <GroupName> [<Filtered rule count>/<Total rule count>]
        /// </summary>
        public string GroupDisplayName
        {
            // Builds "Name [x/y]". Here x counts distinct rules, where two rules match when
            // RuleName, RuleCategory and RuleModuleName2D are all equal, and y is numTotalRules
            // from the constructor. Example: children yield A, A and B with equal keys for both A
            // entries, and the total is 10, so the result is "Name [2/10]".
            get
            {
                int countRulesUnderGrp = 0;
                string limitedRuleGroupName;

                if (RuleGroups.Count() > 0)
                {
                    countRulesUnderGrp = 0;
                    List<Rule> listChildRules = new List<Rule>();
                    // GetAllChildRules recurses through each subgroup's own rules, subgroups,
                    // components and labels, so the same rule can arrive more than once. The loop
                    // below removes those repeats.
                    RuleGroups.ForEach(grp => listChildRules.AddRange(grp.GetAllChildRules()));
                    List<Rule> listLimitedChildRules = new List<Rule>();
                    foreach (var itrRule in listChildRules)
                    {
                        // Only the first occurrence of each key is kept and counted; later
                        // duplicates are skipped.
                        Rule ruleExists = listLimitedChildRules
                            .Where(r => r.RuleName == itrRule.RuleName &&
                                        r.RuleCategory == itrRule.RuleCategory &&
                                        r.RuleModuleName2D == itrRule.RuleModuleName2D).FirstOrDefault();

                        if (ruleExists == null)
                        {
                            countRulesUnderGrp += 1;
                            listLimitedChildRules.Add(itrRule);
                        }
                    }

                    limitedRuleGroupName = GroupName;
                    return string.Format("{0} [{1}/{2}]", limitedRuleGroupName, countRulesUnderGrp, numTotalRules);
                }
                else if (AssociatedComponents.Count() > 0)
                {
                    List<Rule> listRules = new List<Rule>();
                    // Passes this group's category description to each component, unlike the
                    // subgroup branch and ClearSelection.
                    AssociatedComponents.ForEach(comp => listRules.AddRange(comp.GetAssociatedRulesCollection(RuleGroupCategory.GetDescription())));
                    List<Rule> listLimitedRules = new List<Rule>();
                    foreach (var itrRule in listRules)
                    {
                        Rule ruleExists = listLimitedRules.Where(r => r.RuleName == itrRule.RuleName &&
                                        r.RuleCategory == itrRule.RuleCategory &&
                                        r.RuleModuleName2D == itrRule.RuleModuleName2D).FirstOrDefault();

                        if (ruleExists == null)
                            listLimitedRules.Add(itrRule);
                    }
                    return string.Format("{0} [{1}/{2}]", GroupName, listLimitedRules.Count(), numTotalRules);
                }
                else if(Labels.Count() > 0)
                {
                    List<Rule> listRules = new List<Rule>();
                    // Labels are queried without a category argument.
                    Labels.ForEach(lbl => listRules.AddRange(lbl.GetAssociatedRulesCollection()));
                    List<Rule> listLimitedRules = new List<Rule>();
                    foreach (var itrRule in listRules)
                    {
                        Rule ruleExists = listLimitedRules.Where(r => r.RuleName == itrRule.RuleName &&
                                        r.RuleCategory == itrRule.RuleCategory &&
                                        r.RuleModuleName2D == itrRule.RuleModuleName2D).FirstOrDefault();

                        if (ruleExists == null)
                            listLimitedRules.Add(itrRule);
                    }
                    return string.Format("{0} [{1}/{2}]", GroupName, listLimitedRules.Count(), numTotalRules);
                }
                else
                {
                    // The unanalyzed group shows its bare name with no counts. Otherwise x is the
                    // current RulesCollection count, after filtering and severity selection and
                    // without deduplication.
                    if (Resources.RuleUnAnalyzedGroupName == GroupName)
                        return GroupName;
                    return string.Format("{0} [{1}/{2}]", GroupName, RulesCollection.Count(), numTotalRules);
                }
            }
        }

        /// <summary>
        /// Set first in the constructor because the localized-string lookups take it as their first
        /// argument.
        /// </summary>
        public UIntPtr DocID { get; private set; }

        public string GroupName { get; set; }

        public string GroupIcon { get; set; }

        public int GroupDisplayIndex { get; set; }

        public List<RulesGroup> RuleGroups { get; set; }

        /// <summary>
        /// Only changed through SetRuleGroupCategory. Its description string is what component
        /// lookups below receive.
        /// </summary>
        public DFMRuleCategory_e RuleGroupCategory { get; private set; }

        public List<AssemblyComponent> AssociatedComponents { get; set; }

        public List<LabelGroup> Labels { get; set; }

        /// <summary>
        /// Recomputed on every read. When IsFilteredByRF is set, only rules with status FAIL and at
        /// least one instance flagged IsFilteredByRF survive. The severity filter is then applied
        /// and the result is ordered by ExecutionStatus. OrderBy is stable, so rules with equal
        /// status keep their input order.
        /// </summary>
        public IEnumerable<Rule> RulesCollection
        {
            get
            {
                if (IsFilteredByRF)
                {
                    //check at leat one instance is filtered within this rule
                    List<Rule> filteredRules = new List<Rule>();
                    foreach (var itrRule in listRules)
                    {
                        if (itrRule.ExecutionStatus == DFMRuleStatus_e.DFM_RULE_STATUS_FAIL &&
                            itrRule.Instances.Any(iterInst => iterInst.IsFilteredByRF))
                            filteredRules.Add(itrRule);
                    }
                    return GetRulesOfApplicableSeverity(filteredRules).OrderBy(itrRule => itrRule.ExecutionStatus);
                }

                return GetRulesOfApplicableSeverity(listRules).OrderBy(itrRule => itrRule.ExecutionStatus);
            }
            // Stores the value as given; the constructor supplies an empty list so the getter
            // never starts from null.
            set { listRules = value; }
        }

        /// <summary>
        /// Evaluated lazily on each enumeration. Subgroups appear only if their own Children is
        /// non-empty, which recursively hides empty branches. Components and labels appear only if
        /// they have groups to display.
        /// </summary>
        public IEnumerable<object> Children
        {
            get
            {
                if (RuleGroups.Count() > 0)
                {
                    foreach (var itrRuleGroup in RuleGroups)
                        if (itrRuleGroup.Children.Count() > 0)
                            yield return itrRuleGroup;
                }
                else if (AssociatedComponents.Count > 0)
                {
                    foreach (var itrComp in AssociatedComponents)
                    {
                        if (itrComp.GetAssociatedRuleGrpsForDisplay(RuleGroupCategory.GetDescription()).Count() > 0)
                            yield return itrComp;
                    }
                }
                else if (Labels.Count() > 0)
                {
                    foreach (var lbl in Labels)
                    {
                        if (lbl.AssociatedRuleGrpsForDisplay.Count() > 0)
                            yield return lbl;
                    }
                }
                else
                {
                    foreach (Rule itrRule in RulesCollection)
                        yield return itrRule;
                }
                yield break;
            }
        }

        /// <summary>
        /// Raises a notification on every assignment, even when the value is unchanged.
        /// </summary>
        public bool IsRuleGroupExpanded
        {
            get { return isRuleGroupExpanded; }
            set
            {
                isRuleGroupExpanded = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("IsRuleGroupExpanded"));
            }
        }

        public bool IsFilteredByRF
        {
            get { return bIsFilteredByRF; }
            // Order matters: the own field is set before descendants so a reread during the
            // cascade sees the new value. RuleGroups must be non-null here.
            set
            {
                bIsFilteredByRF = value;
                //Filter sub-groups under this group
                RuleGroups.ForEach(ruleGrp => ruleGrp.IsFilteredByRF = value);
                // The constructor sets this flag before it creates AssociatedComponents and
                // Labels, so these null checks let that first call pass.
                if (AssociatedComponents != null)
                {
                    // Filter component groups under this group.
                    List<RulesGroup> listAssoCompRuleGrps = AssociatedComponents.SelectMany(itr => itr.GetAssociatedRuleGrps(RuleGroupCategory.GetDescription())).ToList();
                    listAssoCompRuleGrps.ForEach(ruleGrp => ruleGrp.IsFilteredByRF = value);
                }
                if (Labels != null)
                {
                    List<RulesGroup> listAssoLblRuleGrps = Labels.SelectMany(itr => itr.AssociatedRuleGrps).ToList();
                    listAssoLblRuleGrps.ForEach(ruleGrp => ruleGrp.IsFilteredByRF = value);
                }

                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("IsFilteredByRF"));
            }
        }

        /// <summary>
        /// Read lazily by the deferred Where in GetRulesOfApplicableSeverity, so a change takes
        /// effect on the next enumeration. It is not pushed to subgroups here.
        /// </summary>
        public Severity ShowRulesOfSeverity { get; set; }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Denominator shown in GroupDisplayName, fixed at construction.
        /// </summary>
        public int numTotalRules = 0;
        public int numFilteredRules = 0;

        #region ctor

        /// <summary>
        /// The raw grpName decides the localized GroupName. Exact matches for the passed,
        /// not-applicable and unanalysed-faces names are swapped for their display strings. Names
        /// containing the recommendation marker get it replaced with the localized text.
        /// </summary>
        public RulesGroup(string grpName, int filteredRulesCount, int totalRulesCount, UIntPtr docID)
        {
            DocID = docID;
            string localRecommendationString = UtilityHelper.getResourceString(DocID, GuiConstants.ID_Recommendation);
            string localRulePassedString = UtilityHelper.getResourceString(DocID, GuiConstants.ID_Passed_Rules);
            string localNotApplicableString = UtilityHelper.getResourceString(DocID, GuiConstants.ID_Not_Applicable);
            GroupName = grpName;
            if (grpName == Resources.RulePassedGroupName)
            {
                GroupName = localRulePassedString;
            }
            else if (grpName == Resources.RuleNotApplicableGroupName)
            {
                GroupName = localNotApplicableString;
            }
            else if (grpName == Resources.UNANALYSED_FACES_RULE_NAME)
            {
                GroupName = Resources.RuleUnAnalyzedGroupName;
            }
            else if (GroupName.Contains(Resources.RuleRecommendationGroupName))
            {
                // Inside the recommendation case only, the first criticality level whose
                // upper-case text appears is restored to its resource casing; at most one level is
                // rewritten. Example: if the Critical text is "Critical", then "... CRITICAL"
                // becomes "... Critical".
                GroupName = GroupName.Replace(Resources.RuleRecommendationGroupName, localRecommendationString);
            #region all strings in GUI(not in backend)
                 if (GroupName.Contains(Resources.CriticalityNodeTxtCritical.ToUpper()))
                { GroupName = GroupName.Replace(Resources.CriticalityNodeTxtCritical.ToUpper(), Resources.CriticalityNodeTxtCritical); }
                else if (GroupName.Contains(Resources.CriticalityNodeTxtHigh.ToUpper()))
                { GroupName = GroupName.Replace(Resources.CriticalityNodeTxtHigh.ToUpper(), Resources.CriticalityNodeTxtHigh); }
                else if (GroupName.Contains(Resources.CriticalityNodeTxtMedium.ToUpper()))
                { GroupName = GroupName.Replace(Resources.CriticalityNodeTxtMedium.ToUpper(), Resources.CriticalityNodeTxtMedium); }
                else if (GroupName.Contains(Resources.CriticalityNodeTxtLow.ToUpper()))
                { GroupName = GroupName.Replace(Resources.CriticalityNodeTxtLow.ToUpper(), Resources.CriticalityNodeTxtLow); }
                else if (GroupName.Contains(Resources.CriticalityNodeTxtInsignificant.ToUpper()))
                { GroupName = GroupName.Replace(Resources.CriticalityNodeTxtInsignificant.ToUpper(), Resources.CriticalityNodeTxtInsignificant); }
                #endregion all strings in GUI(not in backend)
            }
            RuleGroups = new List<RulesGroup>();
            RulesCollection = new List<Rule>();
            numTotalRules = totalRulesCount;
            numFilteredRules = filteredRulesCount;
            // Compares the raw grpName, not the rewritten GroupName, against the localized
            // recommendation text with a culture-sensitive CompareTo. Only an equal name starts
            // expanded.
            if (grpName.CompareTo(localRecommendationString) == 0)
                IsRuleGroupExpanded = true;
            else
                IsRuleGroupExpanded = false;
            // Must follow the RuleGroups initialization because the setter iterates RuleGroups.
            IsFilteredByRF = false;
            ShowRulesOfSeverity = Severity.ALL;
            AssociatedComponents = new List<AssemblyComponent>();
            Labels = new List<LabelGroup>();
        }
        #endregion

        #region Private functions        
        /// <summary>
        /// Returns its input unfiltered for the unanalyzed group, compared case-insensitively by
        /// name.
        /// </summary>
        private IEnumerable<Rule> GetRulesOfApplicableSeverity(IEnumerable<Rule> listInputRules)
        {
            if (string.Compare(GroupName, Resources.RuleUnAnalyzedGroupName, true) == 0)
                return listInputRules;

            switch (ShowRulesOfSeverity)
            {
                // The five named levels keep only rules whose RuleSeverity equals the selection.
                // ALL, UNKNOWN and any other value return the input unchanged.
                case Severity.CRITICAL: //Fall through
                case Severity.HIGH:
                case Severity.MEDIUM:
                case Severity.LOW:
                case Severity.VERY_LOW:
                    // Deferred query: ShowRulesOfSeverity is read when the caller enumerates, not
                    // when this method returns.
                    return listInputRules.Where(itrRule => itrRule.RuleSeverity == ShowRulesOfSeverity);
                    
                case Severity.ALL:
                    return listInputRules;
                    
                case Severity.UNKNOWN: //Fall through
                default:
                    //No Intent. returning the default set of rules.
                    break;
            }
            return listInputRules;
        }

        public SolidColorBrush StackPanelBackground
        {
            get { return bkgBrush; }
            set
            {
                // Also raises StackPanelForeGround because that value is derived from the
                // background.
                bkgBrush = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("StackPanelBackground"));
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("StackPanelForeGround"));
            }
        }
        
        /// <summary>
        /// Creates a new brush on each read: white when the background is the same object as
        /// SystemColors.HighlightBrush, black otherwise, including null.
        /// </summary>
        public SolidColorBrush StackPanelForeGround
        {
            get
            {
                SolidColorBrush solidBrushChk = new SolidColorBrush();
                if (StackPanelBackground == System.Windows.SystemColors.HighlightBrush)
                    solidBrushChk.Color = Colors.White;
                else
                    solidBrushChk.Color = Colors.Black;
                return solidBrushChk;
            }
            
        }

        public bool IsSelected 
        {
            get { return isSelected; }
            set 
            {
                isSelected = value;
                // The background is set before IsSelected is raised, so listeners see the matching
                // brush.
                if (isSelected)
                    StackPanelBackground = System.Windows.SystemColors.HighlightBrush;
                else
                    StackPanelBackground = null; // Setting background to null, to set default color
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("IsSelected"));
            }
        }

        /// <summary>
        /// Deselects this group, every rule in the unfiltered store, all subgroups recursively, and
        /// the rules reached through components and labels.
        /// </summary>
        public void ClearSelection()
        {
            IsSelected = false;

            // this. is required because the local listRules declared below shadows the field.
            this.listRules.ToList().ForEach(rule => rule.IsSelected = false);
            RuleGroups.ForEach(ruleGrp => ruleGrp.ClearSelection());

            List<Rule> listRules = new List<Rule>();
            AssociatedComponents.ForEach(comp => listRules.AddRange(comp.GetAssociatedRulesCollection()));
            listRules.ForEach(rule => rule.IsSelected = false);

            // The same list is reused for the label rules after clearing it, so components' rules
            // are not deselected twice.
            listRules.Clear();
            Labels.ForEach(lbl => listRules.AddRange(lbl.GetAssociatedRulesCollection()));
            listRules.ForEach(rule => rule.IsSelected = false);
        }

        /// <summary>
        /// Starts from the filtered, severity-selected RulesCollection and appends descendants
        /// recursively without removing duplicates. GroupDisplayName deduplicates the result.
        /// </summary>
        public IEnumerable<Rule> GetAllChildRules()
        {
            List<Rule> listChildRules = new List<Rule>(RulesCollection);
            foreach (var itrRuleGrp in RuleGroups)
                listChildRules.AddRange(itrRuleGrp.GetAllChildRules());
            if (AssociatedComponents.Count > 0)
                AssociatedComponents.ForEach(comp => listChildRules.AddRange(comp.GetAssociatedRulesCollection(RuleGroupCategory.GetDescription())));
            if (Labels.Count() > 0)
                Labels.ForEach(lbl => listChildRules.AddRange(lbl.GetAssociatedRulesCollection()));
            return listChildRules;
        }

        /// <summary>
        /// Defaults to DFM_GENERIC_RULE, then takes the first enum value whose description matches
        /// sCategory case-insensitively. An unmatched string leaves the generic category in place.
        /// </summary>
        public void SetRuleGroupCategory(string sCategory)
        {
            RuleGroupCategory = DFMRuleCategory_e.DFM_GENERIC_RULE;
            foreach (DFMRuleCategory_e enumCategory in System.Enum.GetValues(typeof(DFMRuleCategory_e)))
            {
                if (string.Compare(enumCategory.GetDescription(), sCategory, true) == 0)
                {
                    RuleGroupCategory = enumCategory;
                    break;
                }
            }
        }
        #endregion Private functions        
    }
}
