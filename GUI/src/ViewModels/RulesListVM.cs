/*
 * Turns the flat rule groups delivered with a database-load hint into top-level status groups
 * (recommendation, passed, not applicable, unanalysed) with nested category, criticality,
 * component or label subgroups, and exposes them to the view with counts, toggles and a severity
 * filter. The load path runs OnUpdate, PopulateRuleGroups, ArrangeMatchingSubGroups and then the
 * RuleGroupsCollection setter, which rebinds the flat rule list and auto-selects a rule; setting
 * SelectedRule broadcasts hints through the document's WidgetManager. Other hints maintain the
 * region-based-filter entity list and reset the list to graphically filtered results.
 */
using GuiFramework;
using GuiFramework.RefDefinitions;
using GUI.HelperClasses;
using GUI.Interface;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace GUI.ViewModels
{
    /// <summary>
    /// Every lookup of the document, data model and widget manager goes through the GUIApp
    /// singleton keyed by DocID, so all state here belongs to one document.
    /// </summary>
    internal class RulesListVM : BaseWidgetControlVM
    {
        /// <summary>
        /// Group-by choices shown to the view; the constructor fills it with three resource
        /// strings, and only the selected entry is ever sent to the backend.
        /// </summary>
        private List<string> GroupList;
        /// <summary>
        /// Severity filter choices; the SelectedFilter setter compares against these same resource
        /// strings to choose a Severity value.
        /// </summary>
        private List<string> FilterList; 
        /// <summary>
        /// Every top-level status group built by the last PopulateRuleGroups call. GetRuleGroup
        /// searches only this list, so a group removed from the visible list by a toggle can still
        /// be found and added back, and the counts stay the same while groups are hidden.
        /// </summary>
        private List<RulesGroup> originalListRuleGroups;
        /// <summary>
        /// Visible subset of originalListRuleGroups that the toggle setters add to and remove from;
        /// the RuleGroupsCollection getter returns this same instance.
        /// </summary>
        private List<RulesGroup> listRuleGroups;
        /// <summary>
        /// Flat rule list rebuilt by BindRulesCollection; it is cleared in place there before
        /// RulesCollection is replaced with a new list.
        /// </summary>
        private List<Rule> listRules;
        /// <summary>
        /// Group-by choice passed to InvokeBackendRulesFiltering when component categorization is
        /// switched off; it defaults to the category grouping set in the constructor.
        /// </summary>
        private string selGroup;
        /// <summary>
        /// Holds the region-based-filter entity list that the entity-selection hints in OnUpdate
        /// add to and remove from.
        /// </summary>
        public RegionBasedFilterVM regionBasedFilterVM;
        /// <summary>
        /// Group by component (true), by label (false) or neither (null)
        /// </summary>
        public Nullable<bool> GroupByComponent = null;
        /// <summary>
        /// Currently chosen severity filter string; the constructor sets the field directly to the
        /// all-rules entry, so no filtering or rebind runs at construction.
        /// </summary>
        private string selFilter;
        /// <summary>
        /// Backing field of SelectedRule; the setter compares against it to tell a repeated
        /// selection from a change.
        /// </summary>
        private Rule selRule;
        /// <summary>
        /// The four status flags decide which top-level groups PopulateRuleGroups builds and which
        /// group SelectFirstFailedRule tries first; several methods assign them directly to skip
        /// the setters' rebinding.
        /// </summary>
        private bool isFailedRuleEnabled;
        private string failedToggleTooltip;
        private bool isPassedRuleEnabled;
        private string passedToggleTooltip;
        private bool isNotApplicableRuleEnabled;
        private string notApplicableToggleTooltip;
        private bool isUnAnalysedRuleEnabled;
        private string unAnalysedToggleTooltip;
        private bool isResetEnabled;
        /// <summary>
        /// Set to true only when the reset-rules hint restores the user's own rule selection.
        /// </summary>
        public bool IsUserSelectionApplied = false;
        /// <summary>
        /// Cleared in the constructor and when the region-filter-closed hint arrives.
        /// </summary>
        public bool IsOpenRBFWindow;
        private bool isPlainView;
        /// <summary>
        /// Backing fields for the two component-categorization switches; each setter asks the
        /// backend to regroup the rules.
        /// </summary>
        private bool bIsComptCategorizedRuleTree;
        private bool bIsComptCategorizedRuleTreeNew;
        /// <summary>
        /// Bound list of visible top-level groups. Every rebind in this class goes through this
        /// setter, which stores the list, notifies the view, rebuilds RulesCollection and refreshes
        /// the four counts, then picks a default rule when the user has no selection of their own.
        /// </summary>
        public List<RulesGroup> RuleGroupsCollection
        {
            get
            {
                return listRuleGroups;
            }
            set
            {
                listRuleGroups = value;
                NotifyPropertyChanged("RuleGroupsCollection");
                // Must follow the assignment, because BindRulesCollection reads
                // RuleGroupsCollection to rebuild the flat rule list.
                BindRulesCollection();
                // The counts read originalListRuleGroups, so hiding a group with a toggle does not
                // zero its count; they are raised here so the view re-reads them after a reload.
                NotifyPropertyChanged("FailedRuleCount");
                NotifyPropertyChanged("PassedRuleCount");
                NotifyPropertyChanged("NotApplicableRuleCount");
                NotifyPropertyChanged("UnAnalysedRuleCount");
                //In Rules there is no user selction, select the first failed rule
                if (!CheckAnyRuleIsSelected())
                {
                    SelectFirstFailedRule();
                }
            }
        }

        /// <summary>
        /// Chooses one status group by the first enabled flag (recommendation, then passed, then
        /// not applicable; unanalysed is never tried), expands a path down through it and selects
        /// the first rule found. If the chosen group is missing from originalListRuleGroups,
        /// failedRules stays null, the later flags are not tried and the selection is left
        /// unchanged.
        /// </summary>
        public void SelectFirstFailedRule()
        {
            // Per-document resource strings; they must equal the GroupName values that
            // PopulateRuleGroups matched, because GetRuleGroup compares names exactly.
            string RuleGrpRecommendation = UtilityHelper.getResourceString(DocID, GuiConstants.ID_Recommendation);
            string RulePassed = UtilityHelper.getResourceString(DocID, GuiConstants.ID_Passed_Rules);
            string RuleNotApplicable = UtilityHelper.getResourceString(DocID, GuiConstants.ID_Not_Applicable);
               
            //Select first failed rule
            RulesGroup failedRules = null;
            if (IsFailedRuleEnabled)
                failedRules = GetRuleGroup(RuleGrpRecommendation);
            else if (IsPassedRuleEnabled)
                failedRules = GetRuleGroup(RulePassed);
            else if (IsNotApplicableRuleEnabled)
                failedRules = GetRuleGroup(RuleNotApplicable);
            if (failedRules != null)
            {
                failedRules.IsRuleGroupExpanded = true;

                RulesGroup ruleGrp = null;

                // GroupByComponent is a nullable bool, so null is false for both this test and the
                // one below and falls through to the plain category path.
                if(GroupByComponent == true)
                {
                    // Component layout: status group, then first category, then first associated
                    // component, then the component's dictionary list for that category.
                    RulesGroup componentGroup = failedRules.RuleGroups.Count > 0 ? failedRules.RuleGroups[0] : null;
                    if (componentGroup != null)
                    {
                        componentGroup.IsRuleGroupExpanded = true;
                        AssemblyComponent component = componentGroup.AssociatedComponents.FirstOrDefault();
                        if (component != null)
                        {
                            component.IsRuleGroupExpanded = true;
                            // The dictionary is keyed by the raw category name from
                            // ArrangeMatchingSubGroups, so the lookup succeeds only when the
                            // category's description equals that name; otherwise ruleGrp stays
                            // null and the fallback below selects from the whole status group.
                            string categoryName = componentGroup.RuleGroupCategory.GetDescription();
                            if (component.DictRuleCategoryRuleGrps.ContainsKey(categoryName))
                                ruleGrp = component.DictRuleCategoryRuleGrps[categoryName].FirstOrDefault();
                        }
                    }
                }
                else if(GroupByComponent == false)
                {
                    // Label layout: status group, then first category, then its first label, then
                    // the first of that label's groups for display.
                    RulesGroup labelGrp = failedRules.RuleGroups.Count > 0 ? failedRules.RuleGroups[0] : null;
    
                    if(labelGrp != null)
                    {
                        labelGrp.IsRuleGroupExpanded = true;
                        LabelGroup assRuleGrp = labelGrp.Labels.FirstOrDefault();
                        if (assRuleGrp != null)
                        {
                            assRuleGrp.IsRuleGroupExpanded = true;
                            ruleGrp = assRuleGrp.AssociatedRuleGrpsForDisplay.FirstOrDefault();
                        }
                        
                    }
                }

                else
                {
                    // Neither grouping: status group, then first category, then its first
                    // criticality subgroup.
                    RulesGroup ruleGrpdummy = failedRules.RuleGroups.Count > 0 ? failedRules.RuleGroups[0] : null;
                    if (ruleGrpdummy != null)
                    {
                        ruleGrpdummy.IsRuleGroupExpanded = true;
                        ruleGrp = ruleGrpdummy.RuleGroups.FirstOrDefault(); 
                    }                     
                } 
                
                // Selects the first rule under the deepest group reached; when no leaf group was
                // found, any rule anywhere under the status group is taken instead.
                if (ruleGrp != null)
                {
                    ruleGrp.IsRuleGroupExpanded = true;
                    SelectedRule = ruleGrp.GetAllChildRules().FirstOrDefault();
                }
                else
                {
                    SelectedRule = failedRules.GetAllChildRules().FirstOrDefault();
                }
                // When nothing could be selected, this hint is sent explicitly because the
                // SelectedRule setter sends it only when the selection actually changes; a rule
                // that was already null would otherwise leave other widgets without the update.
                // The payload shape matches the one the setter sends.
                if(SelectedRule == null)
                {
                    WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                    if (widgetMgr != null)
                        widgetMgr.OnUpdate(new Hint(HintType.HINTTYPE_FILTERBY_GROUPBY_CHANGE), new object[2] { null, false});
                }
            }
        }

        /// <summary>
        /// List of rules
        /// </summary>
        public List<Rule> RulesCollection
        {
            get
            {
                return listRules;
            }
            set
            {
                // Replaced wholesale by BindRulesCollection rather than edited, so the
                // notification always accompanies a new list.
                listRules = value;
                NotifyPropertyChanged("RulesCollection");
            }
        }

        /// <summary>
        /// Selected Function group
        /// </summary>
        public string SelectedGroup
        {
            get
            {
                return selGroup;
            }
            set
            {
                // Only stored and announced; the backend sees the value when a
                // component-categorization switch is turned off.
                selGroup = value;
                NotifyPropertyChanged("SelectedGroup");
            }
        }

        /// <summary>
        /// Rule groups
        /// </summary>
        public List<string> Groups
        {
            get
            {
                return GroupList;
            }
            set
            {
                GroupList = value;
                NotifyPropertyChanged("Groups");
            }
        }

        /// <summary>
        /// Rule filter
        /// </summary>
        public List<string> Filters
        {
            get
            {
                return FilterList;
            }
            set
            {
                FilterList = value;
                NotifyPropertyChanged("Filters");
            }
        }

        /// <summary>
        /// Selected filter
        /// </summary>
        public string SelectedFilter
        {
            get
            {
                return selFilter;
            }
            set
            {
                // An unmatched string leaves each group's severity unchanged, but the rebind below
                // still runs.
                selFilter = value;
                NotifyPropertyChanged("SelectedFilter");
                
                // The severity is set on all built groups, hidden ones included, so a group
                // restored later by its toggle already shows the chosen severity.
                if (Properties.Resources.FilterAllRules == selFilter)
                    originalListRuleGroups.ForEach(ruleGrp => ruleGrp.ShowRulesOfSeverity = Severity.ALL);
                else if (Properties.Resources.FilterCriticalSeverityRules == selFilter)
                    originalListRuleGroups.ForEach(ruleGrp => ruleGrp.ShowRulesOfSeverity = Severity.CRITICAL);
                else if (Properties.Resources.FilterHighSeverityRules == selFilter)
                    originalListRuleGroups.ForEach(ruleGrp => ruleGrp.ShowRulesOfSeverity = Severity.HIGH);
                else if (Properties.Resources.FilterMediumSeverityRules == selFilter)
                    originalListRuleGroups.ForEach(ruleGrp => ruleGrp.ShowRulesOfSeverity = Severity.MEDIUM);
                else if (Properties.Resources.FilterLowSeverityRules == selFilter)
                    originalListRuleGroups.ForEach(ruleGrp => ruleGrp.ShowRulesOfSeverity = Severity.LOW);
                else if (Properties.Resources.FilterInsignificantRules == selFilter)
                    originalListRuleGroups.ForEach(ruleGrp => ruleGrp.ShowRulesOfSeverity = Severity.VERY_LOW);

                //Rebind the rules
                RuleGroupsCollection = new List<RulesGroup>(listRuleGroups);
            }
        }

        /// <summary>
        /// Selected rule
        /// </summary>
        public Rule SelectedRule
        {
            get
            {
                return selRule;
            }
            set
            {
                // The description text is chosen first: empty for null, the unanalysed-instance
                // description when the rule name matches either unanalysed rule resource ignoring
                // case, otherwise the rule's FailureDescription.
                WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                string to = value == null ? string.Empty : (string.Compare(value.RuleName, Properties.Resources.RuleUnAnalysed, true) == 0 ||
                    string.Compare(value.RuleName,Properties.Resources.UNANALYSED_FACES_RULE_NAME,true)==0) ? Properties.Resources.UnanalysedInstanceDescription : value.FailureDescription;
                string htmlDataForRuleDescTab = value == null ? string.Empty : Properties.Resources.LabelRuleDesc;
                // A null selection always asks the other widgets to clear their instance
                // selection, whichever branch runs next.
                if (value == null)
                {
                    if (widgetMgr != null)
                        widgetMgr.OnUpdate(new Hint(HintType.HINTTYPE_CLEAR_INSTANCE_SELECTION), new object[0] { });
                }
                // Setting the same rule again, null included, only refreshes the description; when
                // both are null it also clears the selection state held by every group. Without a
                // widget manager this branch is skipped, so the else branch runs even for a
                // repeated value.
                if (selRule == value && widgetMgr != null)
                {
                    if (value == null)
                        originalListRuleGroups.ForEach(ruleGrp => ruleGrp.ClearSelection());
                    widgetMgr.OnUpdate(new Hint( HintType.HINTTYPE_INSTANCE_DESC_UPDATE), new object[2] { to, htmlDataForRuleDescTab });
                }
                else
                {
                    // Selection state on every built group is cleared before the new rule is
                    // flagged, so the view shows a single selected rule.
                    originalListRuleGroups.ForEach(ruleGrp => ruleGrp.ClearSelection());
                    if (value != null)
                        value.IsSelected = true;
                    // The previous rule's instance selections are cleared before selRule is
                    // overwritten, since its reference is lost after the assignment.
                    CleanupRuleSpecificSelectedInstance(selRule);
                    selRule = value;
                    if (widgetMgr != null)
                    {
                        bool bIsCTRLPress = false;
                        // Ctrl state is read at the moment of assignment and passed as the second
                        // item of the payload, alongside the newly selected rule.
                        if(Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                        {
                            bIsCTRLPress = true;
                        }
                        // The group-by hint carries the new rule first, then the description hint
                        // sends the text computed above.
                        widgetMgr.OnUpdate(new Hint(HintType.HINTTYPE_FILTERBY_GROUPBY_CHANGE),new object[]{selRule, bIsCTRLPress});
                        widgetMgr.OnUpdate(new Hint(HintType.HINTTYPE_INSTANCE_DESC_UPDATE), new object[2] { to, htmlDataForRuleDescTab });
                    }
                }
            }
        }
        /// <summary>
        /// If failed rule is enabled
        /// </summary>
        public bool IsFailedRuleEnabled
        {
            get
            {
                return isFailedRuleEnabled;
            }
            set
            {
                // The flag is stored before the rebind because SelectFirstFailedRule, reached
                // through the RuleGroupsCollection setter, reads it.
                isFailedRuleEnabled = value;
                string recommendation = UtilityHelper.getResourceString(DocID, GuiConstants.ID_Recommendation);
                if (isFailedRuleEnabled)
                {
                    // Enabling copies the visible list, appends the recommendation group found in
                    // originalListRuleGroups and sorts by GroupDisplayIndex. Example: visible
                    // passed (1) and not applicable (2); appending recommendation (0) sorts to
                    // recommendation, passed, not applicable.
                    List<RulesGroup> listRuleGrpTemp = new List<RulesGroup>(listRuleGroups);
                    RulesGroup failedRules = GetRuleGroup(recommendation);
                    if (failedRules != null)
                        listRuleGrpTemp.Add(failedRules);
                    RuleGroupsCollection = new List<RulesGroup>(listRuleGrpTemp.OrderBy(ruleGrp => ruleGrp.GroupDisplayIndex));
                    failedToggleTooltip = Properties.Resources.TooltipRulesFailedToggleBtnChecked;
                }
                else
                {
                    // Disabling keeps every visible group whose name differs from the
                    // recommendation name; the group itself stays in originalListRuleGroups, so
                    // counts and a later re-enable still find it.
                    RuleGroupsCollection = new List<RulesGroup>(listRuleGroups.Where(ruleGrp => ruleGrp.GroupName != recommendation));
                    failedToggleTooltip = Properties.Resources.TooltipRulesFailedToggleBtnUnChecked;
                }
                NotifyPropertyChanged("FailedToggleTooltip");
                NotifyPropertyChanged("IsFailedRuleEnabled");
            }
        }
        /// <summary>
        /// Returns failed rule instance tooltip
        /// </summary>
        public string FailedToggleTooltip
        {
            get
            {
                return failedToggleTooltip;
            }
        }
        /// <summary>
        /// If passed rule is enabled
        /// </summary>
        public bool IsPassedRuleEnabled
        {
            get
            {
                return isPassedRuleEnabled;
            }
            set
            {
                // Same add-then-sort or filter-out rebuild as IsFailedRuleEnabled, keyed by the
                // passed group name.
                isPassedRuleEnabled = value;
                string RulePassed = UtilityHelper.getResourceString(DocID, GuiConstants.ID_Passed_Rules);
                if (isPassedRuleEnabled)
                {
                    passedToggleTooltip = Properties.Resources.TooltipRulesPassedToggleBtnChecked;
                    List<RulesGroup> listRuleGrpTemp = new List<RulesGroup>(listRuleGroups);
                    RulesGroup passedRules = GetRuleGroup(RulePassed);
                    if (passedRules != null)
                        listRuleGrpTemp.Add(passedRules);
                    RuleGroupsCollection = new List<RulesGroup>(listRuleGrpTemp.OrderBy(ruleGrp => ruleGrp.GroupDisplayIndex));
                }
                else
                {
                    passedToggleTooltip = Properties.Resources.TooltipRulesPassedToggleBtnUnChecked;
                    RuleGroupsCollection = new List<RulesGroup>(listRuleGroups.Where(ruleGrp => ruleGrp.GroupName != RulePassed));
                }
                NotifyPropertyChanged("FailedToggleTooltip");
                NotifyPropertyChanged("PassedToggleTooltip");

            }
        }
        /// <summary>
        /// Returns passed rule instance tooltip
        /// </summary>
        public string PassedToggleTooltip
        {
            get
            {
                return passedToggleTooltip;
            }
        }
        /// <summary>
        /// If not applicable rule is enabled
        /// </summary>
        public bool IsNotApplicableRuleEnabled
        {
            get
            {
                return isNotApplicableRuleEnabled;
            }
            set
            {
                // Same add-then-sort or filter-out rebuild as IsFailedRuleEnabled, keyed by the
                // not-applicable group name.
                isNotApplicableRuleEnabled = value;
                string RuleNotApplicable = UtilityHelper.getResourceString(DocID, GuiConstants.ID_Not_Applicable);
                if (isNotApplicableRuleEnabled)
                {
                    notApplicableToggleTooltip = Properties.Resources.TooltipRulesNotApplicableToggleBtnChecked;

                    List<RulesGroup> listRuleGrpTemp = new List<RulesGroup>(listRuleGroups);
                    RulesGroup notApplicableRules = GetRuleGroup(RuleNotApplicable);
                    if (notApplicableRules != null)
                        listRuleGrpTemp.Add(notApplicableRules);
                    RuleGroupsCollection = new List<RulesGroup>(listRuleGrpTemp.OrderBy(ruleGrp => ruleGrp.GroupDisplayIndex));
                }
                else
                {
                    notApplicableToggleTooltip = Properties.Resources.TooltipRulesNotApplicableToggleBtnUnChecked;
                    RuleGroupsCollection = new List<RulesGroup>(listRuleGroups.Where(ruleGrp => ruleGrp.GroupName != RuleNotApplicable));
                }
                NotifyPropertyChanged("NotApplicableToggleTooltip");
                NotifyPropertyChanged("IsNotApplicableRuleEnabled");

            }
        }

        /// <summary>
        /// Returns not applicable rule instance tooltip
        /// </summary>
        public string NotApplicableToggleTooltip
        {
            get
            {
                return notApplicableToggleTooltip;
            }
        }

        /// <summary>
        /// If unanalysed rule is enabled
        /// </summary>
        public bool IsUnAnalysedRuleEnabled
        {
            get
            {
                return isUnAnalysedRuleEnabled;
            }
            set
            {
                // Same rebuild as the other toggles, but the group name comes from the application
                // resources rather than from the per-document resource string.
                isUnAnalysedRuleEnabled = value;
                if (isUnAnalysedRuleEnabled)
                {
                    unAnalysedToggleTooltip = Properties.Resources.TooltipRulesUnAnalysedToggleBtnChecked;
                    List<RulesGroup> listRuleGrpTemp = new List<RulesGroup>(listRuleGroups);
                    RulesGroup unAnalysedRules = GetRuleGroup(Properties.Resources.RuleUnAnalyzedGroupName);
                    if (unAnalysedRules != null)
                        listRuleGrpTemp.Add(unAnalysedRules);
                    RuleGroupsCollection = new List<RulesGroup>(listRuleGrpTemp.OrderBy(ruleGrp => ruleGrp.GroupDisplayIndex));
                }
                else
                {
                    unAnalysedToggleTooltip = Properties.Resources.TooltipRulesUnAnalysedToggleBtnUnChecked;
                    RuleGroupsCollection = new List<RulesGroup>(listRuleGroups.Where(ruleGrp => ruleGrp.GroupName != Properties.Resources.RuleUnAnalyzedGroupName));                    
                }
                NotifyPropertyChanged("UnAnalysedToggleTooltip");
                NotifyPropertyChanged("IsUnAnalysedRuleEnabled");
            }
        }
        /// <summary>
        /// Returns unanalysed rule instance tooltip
        /// </summary>
        public string UnAnalysedToggleTooltip
        {
            get
            {
                return unAnalysedToggleTooltip;
            }
        }

        /// <summary>
        /// If reset is enabled
        /// </summary>
        public bool IsResetEnabled
        {
            get
            {
                return isResetEnabled;
            }
            set
            {
                // Any assignment, true or false, clears the selected rule, which sends the
                // clear-selection and description hints.
                isResetEnabled = value;
                SelectedRule = null;
                NotifyPropertyChanged("IsResetEnabled");
            }
        }
        public bool IsPlainView 
        {
            get
            {
                return isPlainView;
            }
            set
            {
                // Only re-selects the default rule; the groups themselves are not rebuilt for the
                // plain view.
                isPlainView = value;
                NotifyPropertyChanged("IsPlainView");
                SelectFirstFailedRule();
            }
        }

        public bool IsComptCategorizedRuleTree
        {
            get
            {
                return bIsComptCategorizedRuleTree;
            }
            set
            {
                // True forces GroupByComponent and asks the backend to regroup by the literal
                // "Components"; false regroups by SelectedGroup but leaves GroupByComponent as it
                // was. Either way the filter sent is the all-rules entry, whatever SelectedFilter
                // holds, and a default rule is chosen afterwards from whatever groups exist then.
                bIsComptCategorizedRuleTree = value;
                if (bIsComptCategorizedRuleTree)
                {
                    GroupByComponent = true;
                    InvokeBackendRulesFiltering("Components", Properties.Resources.FilterAllRules);
                }
                else
                    InvokeBackendRulesFiltering(SelectedGroup, Properties.Resources.FilterAllRules);
                NotifyPropertyChanged("IsComptCategorizedRuleTree");
                SelectFirstFailedRule();
            }
        }

        public bool IsComptCategorizedRuleTreeNew
        {
            get
            {
                return bIsComptCategorizedRuleTreeNew;
            }
            set
            {
                // Only turning this off contacts the backend; turning it on just stores the flag.
                bIsComptCategorizedRuleTreeNew = value;
                if (!bIsComptCategorizedRuleTreeNew)
                    InvokeBackendRulesFiltering(SelectedGroup, Properties.Resources.FilterAllRules);
                NotifyPropertyChanged("IsComptCategorizedRuleTreeNew");
            }
        }

        public bool IsAssemblyDocumentOpen
        {
            get
            {
                // False when no document is registered for DocID as well as for non-assembly
                // documents.
                bool isAssemblyDocOpen = false;
                DocumentDataManager docDataMgr = GUIApp.GetGuiAppInstance().GetDocument(DocID);
                if (docDataMgr != null)
                    isAssemblyDocOpen = docDataMgr.DocType == DfmDocType_e.dfmDocTypeDesignAssembly;
                return isAssemblyDocOpen;
            }

        }

        public bool DisplayRegionBasedFilter
        {
            get
            {
                // Hidden only for the CADTYPE_CNET case.
                if (CADTypes.CADTYPE_CNET == GUIApp.GetGuiAppInstance().CurrentCadType)
                    return false;
                else
                return true;
            }
        }

        public bool DisplayGroupByComponent
        {
            get
            {
                // Needs an assembly document and a CAD type outside CREO, CATIAV5 and CNET.
                // IsGroupByAvailable below requires one of exactly those three, so the two
                // properties are never true together.
                return IsAssemblyDocumentOpen && GUIApp.GetGuiAppInstance().CurrentCadType != CADTypes.CADTYPE_CREO &&
                    GUIApp.GetGuiAppInstance().CurrentCadType != CADTypes.CADTYPE_CATIAV5 && CADTypes.CADTYPE_CNET != GUIApp.GetGuiAppInstance().CurrentCadType;
            }
        }
        public bool IsGroupByAvailable
        {
            get 
            {
                // True when an assembly document is open or label grouping applies, and the CAD
                // type is one of CREO, CATIAV5 or CNET.
                return (IsAssemblyDocumentOpen || IsLabelGroupingAvailable) && (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.CADTYPE_CREO ||
                    GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.CADTYPE_CATIAV5 || CADTypes.CADTYPE_CNET == GUIApp.GetGuiAppInstance().CurrentCadType);
            }
        }
        public bool IsLabelGroupingAvailable
        {
            get
            {
                // True when the data model's selected process equals the Assembly or Cabling
                // resource string.
                bool settingVal = false;
                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                settingVal = dataModel.SelectedProcess == Properties.Resources.Assembly || dataModel.SelectedProcess == Properties.Resources.Cabling;                
                return settingVal;
            }
        }

        /// <summary>
        /// Get failed rule count
        /// </summary>
        public int FailedRuleCount
        {
            get
            {
                // Each count is the number of rules under the built status group of that name,
                // whether or not its toggle currently shows it, and 0 when the group was not
                // built.
                string RuleGrpRecommendation = UtilityHelper.getResourceString(DocID, GuiConstants.ID_Recommendation);
                int count = 0;
                RulesGroup failedRules = GetRuleGroup(RuleGrpRecommendation);
                if (failedRules != null)
                    count = failedRules.GetAllChildRules().Count();
                return count;
            }
        }

        /// <summary>
        /// Get Passed rule count
        /// </summary>
        public int PassedRuleCount
        {
            get
            {
                string RulePassed = UtilityHelper.getResourceString(DocID, GuiConstants.ID_Passed_Rules);
                int count = 0;
                RulesGroup failedRules = GetRuleGroup(RulePassed);
                if (failedRules != null)
                    count = failedRules.GetAllChildRules().Count();
                return count;
            }
        }

        /// <summary>
        /// Get Not Appicable rule count
        /// </summary>
        public int NotApplicableRuleCount
        {
            get
            {
                string RuleNotApplicable = UtilityHelper.getResourceString(DocID, GuiConstants.ID_Not_Applicable);
                int count = 0;
                RulesGroup failedRules = GetRuleGroup(RuleNotApplicable);
                if (failedRules != null)
                    count = failedRules.GetAllChildRules().Count();
                return count;
            }
        }

        /// <summary>
        /// Get Un-analysed rule count
        /// </summary>
        public int UnAnalysedRuleCount
        {
            get
            {
                int count = 0;
                RulesGroup unAnalysedRules = GetRuleGroup(Properties.Resources.RuleUnAnalyzedGroupName);
                if (unAnalysedRules != null)
                    count = unAnalysedRules.GetAllChildRules().Count();
                return count;
            }
        }

        public RulesListVM() : base()
        {
            // The order here is the order the view lists the choices in.
            GroupList = new List<string>();
            GroupList.Add(Properties.Resources.GroupByRules);
            GroupList.Add(Properties.Resources.GroupByRulesCriticality);
            GroupList.Add(Properties.Resources.GroupByRulesCategory);
            FilterList = new List<string>();

            FilterList.Add(Properties.Resources.FilterAllRules);
            FilterList.Add(Properties.Resources.FilterCriticalSeverityRules);
            FilterList.Add(Properties.Resources.FilterHighSeverityRules);
            FilterList.Add(Properties.Resources.FilterMediumSeverityRules);
            FilterList.Add(Properties.Resources.FilterLowSeverityRules);
            FilterList.Add(Properties.Resources.FilterInsignificantRules);

            // Defaults are written to the fields so no setter, and so no filtering or rebind, runs
            // during construction.
            selGroup = Properties.Resources.GroupByRulesCategory;
            selFilter = Properties.Resources.FilterAllRules;

            // The lists start empty rather than null so ForEach, Clear and the toggle copies work
            // before the first database load.
            originalListRuleGroups = new List<RulesGroup>();
            listRuleGroups = new List<RulesGroup>();
            listRules = new List<Rule>();

            // Flags are assigned directly; the setters would rebind and query resources for DocID
            // during construction.
            isFailedRuleEnabled = true;
            isNotApplicableRuleEnabled = true;
            isPassedRuleEnabled = true;
            isNotApplicableRuleEnabled = true;
            isUnAnalysedRuleEnabled = true;
            isResetEnabled = false;
            isPlainView = false;
            bIsComptCategorizedRuleTree = false;

            // Tooltips start in the checked wording to match the flags above.
            failedToggleTooltip = Properties.Resources.TooltipRulesFailedToggleBtnChecked;
            passedToggleTooltip = Properties.Resources.TooltipRulesPassedToggleBtnChecked;
            notApplicableToggleTooltip = Properties.Resources.TooltipRulesNotApplicableToggleBtnChecked;
            unAnalysedToggleTooltip = Properties.Resources.TooltipRulesUnAnalysedToggleBtnChecked;
            // FilteredEntities starts as an empty list because OnUpdate copies it and reads Count
            // without a null check.
            regionBasedFilterVM = new RegionBasedFilterVM();
            regionBasedFilterVM.FilteredEntities = new List<Entity>();
            IsOpenRBFWindow = false;
        }

        public override void ShowHelp()
        {

            // The help topic depends on the CAD type, and CADTYPE_CNET opens it through
            // OpenChmWithTopic instead of ShowHelp.
            if (GUIApp.GetGuiAppInstance().CurrentCadType == CADTypes.CADTYPE_NX)
            {
                ViewUtilities.ShowHelp("2070");
            }
            else
            {
                // If its CNetHarness, then display the required help topic.
                if (CADTypes.CADTYPE_CNET == GUIApp.GetGuiAppInstance().CurrentCadType)
                {
                    ViewUtilities.OpenChmWithTopic("2000");
                }
                else
                {
                    ViewUtilities.ShowHelp("2000");
                }
            }

        }


        /// <summary>
        /// Cleanup method
        /// </summary>
        public override void Cleanup()
        {
        }

        /// <summary>
        /// This method is used to handle hint
        /// </summary>
        /// <param name="hint"></param>
        /// <param name="hintData"></param>
        public override void OnUpdate(IHint hint, params object[] hintData)
        {
            // With at least two payload items, every instance of the currently selected rule is
            // made visible.
            if (GuiFramework.RefDefinitions.HintType.HINTTYPE_FILTERBY_GROUPBY_CHANGE == hint.GetHint() && hintData.GetLength(0) >= 2)
            {
                if(SelectedRule != null && SelectedRule.Instances != null)
                {
                    foreach (Instance instance in SelectedRule.Instances)
                    {
                        instance.ShowInstance = true;
                    }
                }
            }

            else if (GuiFramework.RefDefinitions.HintType.HINTTYPE_DB_LOAD_DONE == hint.GetHint())
            {
                // The unanalysed flag is re-read from the data model setting before the build,
                // defaulting to true without a data model; it is set on the field so the toggle's
                // rebind does not run over the previous groups.
                GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                isUnAnalysedRuleEnabled = dataModel == null || dataModel.IsShowUnanalyzedRegionSettingOn();
                // The first payload item is expected to be the flat list of rule groups to build
                // from.
                PopulateRuleGroups(hintData[0] as List<RulesGroup>);
            }

            // This check is a separate if, so it is evaluated even when one of the hints above
            // matched.
            if (hint.GetHint() == HintType.HINTTYPE_ENTITYBASED_FILTERING_UPDATE && hintData.GetLength(0) >= 1)
            {
                if (hintData[0] != null || hintData[1]!=null )
                {
                    if (regionBasedFilterVM == null) return;

                    // Entity picks count only while the region-based filter is the selection
                    // source.
                    if (regionBasedFilterVM.VarEntitySelectionFrom == EntitySelectionFrom.REGION_BASED_FILTER)
                    {
                        // The picked entity comes from the first payload item, or else from the
                        // first element of an object array in the second item.
                        Entity variableSelectionEntityID = hintData[0] as Entity;

                        if (variableSelectionEntityID == null)
                        {
                            if (hintData.Length >= 1)
                            {
                                var objdata = hintData[1] as object[];
                                if (objdata.Length >= 1)
                                    variableSelectionEntityID = objdata[0] as Entity;
                            }
                        }


                        // Works on a copy, which is assigned back as a new list once the add or
                        // removal is done.
                        List<Entity> updatedVariableSetVal = regionBasedFilterVM.FilteredEntities.GetRange(0, regionBasedFilterVM.FilteredEntities.Count);
                        if (variableSelectionEntityID != null)
                        {
                            CADTypes cadtype = GUIApp.GetGuiAppInstance().CurrentCadType;
                            int index = -1;
                           

                            // NX always looks the entity up; other CAD types never look up
                            // assembly component instances, so index stays -1 and such an entity
                            // is always appended.
                            if (CADTypes.CADTYPE_NX == cadtype)
                            {
                                index = GetRBFEntityPositionIndex(variableSelectionEntityID);
                            }
                            else
                            {
                                if (variableSelectionEntityID.EntityType != GeoEntityType_e.ASSEMBLY_COMPONENT_INSTANCE)
                                    index = GetRBFEntityPositionIndex(variableSelectionEntityID);
                            }

                            // A picked entity not yet in the list is appended; one already present
                            // records its position, and only for CATIAV5 and CNET is it removed,
                            // making a second pick toggle it off. Example: a CNET part document
                            // holding one entity with ID 5; picking ID 5 gives index 0, the entity
                            // is removed and the count shown becomes 0.
                            if (index < 0)
                            {
                                updatedVariableSetVal.Add(variableSelectionEntityID);
                            }
                            if (index >= 0)
                            {
                                regionBasedFilterVM.EntityIndex = index;
                                DocumentDataManager assemblyDataManager = GUIApp.GetGuiAppInstance().GetDocument(DocID);
                                
                                if ((CADTypes.CADTYPE_CATIAV5 == GUIApp.GetGuiAppInstance().CurrentCadType) || (CADTypes.CADTYPE_CNET == GUIApp.GetGuiAppInstance().CurrentCadType))
                                {
                                    if (assemblyDataManager.DocType == DfmDocType_e.dfmDocTypeDesignAssembly)
                                    {
                                        // In an assembly both tests must pass, but they are
                                        // checked separately: some entity with the same EntityID
                                        // and some entity with the same AsmCompPathStr; the first
                                        // entity with that EntityID is then removed.
                                        if (updatedVariableSetVal.Any(e => variableSelectionEntityID.EntityID == e.EntityID) && updatedVariableSetVal.Any(e => variableSelectionEntityID.AsmCompPathStr == e.AsmCompPathStr))
                                            updatedVariableSetVal.Remove(updatedVariableSetVal.Where(e => variableSelectionEntityID.EntityID == e.EntityID).FirstOrDefault());
                                        regionBasedFilterVM.ClearHighlightedData();
                                    }
                                    else
                                    {
                                        if (updatedVariableSetVal.Any(e => variableSelectionEntityID.EntityID == e.EntityID))
                                            updatedVariableSetVal.Remove(updatedVariableSetVal.Where(e => variableSelectionEntityID.EntityID == e.EntityID).FirstOrDefault());
                                        regionBasedFilterVM.ClearHighlightedData();
                                    }
                                }
                            }
                            else
                                regionBasedFilterVM.EntityIndex = regionBasedFilterVM.FilteredEntities.Count;

                            regionBasedFilterVM.FilteredEntities = updatedVariableSetVal;

                            // The status bar reports the count after the add or removal, with a
                            // separate resource text for CATIAV5 and CNET.
                            string msgtoDisplay = "";
                            if (CADTypes.CADTYPE_CATIAV5 == GUIApp.GetGuiAppInstance().CurrentCadType || (CADTypes.CADTYPE_CNET == GUIApp.GetGuiAppInstance().CurrentCadType))
                                msgtoDisplay = string.Format(Properties.Resources.CATIAEntitySelectedForFilter, regionBasedFilterVM.FilteredEntities.Count);
                            else
                                msgtoDisplay = string.Format(Properties.Resources.EntitySelectedForFilter, regionBasedFilterVM.FilteredEntities.Count);
                            GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, msgtoDisplay, StatusBarMessageID.Info);
                        }
                        // The dialog buttons are enabled whenever the hint is handled in
                        // region-filter mode, even if no entity could be resolved.
                        regionBasedFilterVM.RButtonsEnabled = true;
                        regionBasedFilterVM.IsCancelEnable = true;
                        regionBasedFilterVM.IsOkEnable = true;
                    }
                }
            }

            //Highlighted Entity
            if (hint.GetHint() == HintType.HINTTYPE_HIGHLIGHT_VARAIBLESELECTION_ON_RULES && hintData.GetLength(0) >= 1)
            {
                if (hintData[0] != null || hintData[1] != null)
                {
                    if (regionBasedFilterVM == null) return;

                    if (regionBasedFilterVM.VarEntitySelectionFrom == EntitySelectionFrom.REGION_BASED_FILTER)
                    {
                        // The second payload item is expected to be an object array whose first
                        // element is the list of highlighted entities.
                        var objUSelData = hintData[1] as object[];
                        var objdata = objUSelData[0] as List<Entity>;
                        CADTypes currentCadType = GUIApp.GetGuiAppInstance().CurrentCadType;
                        foreach (var item in objdata)
                        {
                            bool isSkipProcessing = false;
                            // Matches are found by EntityID alone; an entity already listed with
                            // an assembly path is highlighted with all its matches, and the data
                            // model's one-shot IsSimilarComponentPath flag, reset here, decides
                            // whether to skip it.
                            var filteredBasedItem = regionBasedFilterVM.FilteredEntities.FindAll(x => x.EntityID == item.EntityID);
                            if (filteredBasedItem.Count > 0 && item.AssemblyCompPath != UIntPtr.Zero)
                            {
                                var widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                                if (widgetMgr != null)
                                {
                                    widgetMgr.OnUpdate(
                                         new Hint(HintType.HINTTYPE_HIGHLIGHTENTITY),
                                          new object[] { item, filteredBasedItem });
                                    GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                                    if (dataModel != null)
                                    {
                                        isSkipProcessing = dataModel.IsSimilarComponentPath;
                                        dataModel.IsSimilarComponentPath = false;
                                    }
                                }
                            }
                            else if (filteredBasedItem.Count > 0 && item.AssemblyCompPath == UIntPtr.Zero)
                                    isSkipProcessing = true;

                            if (isSkipProcessing)
                                continue;

                            // Entities that were not skipped go through the CAD-specific position
                            // lookup and are appended only if it finds no match. Example: an item
                            // with ID 7 and a non-zero path while the list holds ID 7 under
                            // another path; if the flag was false, a path-aware lookup returns -1
                            // and the item is added.
                            var index = GetRBFEntityPositionIndex(item);

                            if (index < 0)
                            {
                                 // A new list per addition, so each add replaces FilteredEntities
                                 // rather than editing it.
                                 List<Entity> updatedVariableSetVal = new List<Entity>(regionBasedFilterVM.FilteredEntities);
                                    updatedVariableSetVal.Add(item);
                                    regionBasedFilterVM.FilteredEntities = updatedVariableSetVal;
                                
                            }
                        }
                        
                        regionBasedFilterVM.RButtonsEnabled = true;
                        regionBasedFilterVM.IsCancelEnable = true;
                        regionBasedFilterVM.IsOkEnable = true;
                    }
                }
            }
            //RESET RULES
            else if (hint.GetHint() == HintType.HINTTYPE_RESET_RULES_FROM_GRAPHICAL_DATA)
            {
                // Clearing the selection and then setting IsResetEnabled, which clears it again,
                // happens before the rebind so no stale rule stays selected.
                SelectedRule = null;
                IsResetEnabled = true;
                GUIApp.GetGuiAppInstance().ClearStatusBarMessage(DocID);
                // Flagging every group makes BindRulesCollection keep only failing rules that
                // still have a region-filtered instance.
                originalListRuleGroups.ForEach(ruleGrp => ruleGrp.IsFilteredByRF = true);
                RuleGroupsCollection = new List<RulesGroup>(listRuleGroups);
                //Reset last User selection
                GuiDataModel datamodel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
                // The rule restored is the data model's UserSelectedRule, reached only when a
                // user-selected instance is recorded.
                if (datamodel.UserselectedInstance != null)
                {
                    originalListRuleGroups.ForEach(ruleGrp => ruleGrp.ClearSelection());
                    Rule selRule = datamodel.UserSelectedRule;
                    selRule.IsSelected = true;

                    //check any instance availle
                    bool anyInstanceAvailable = false;
                    // The user's rule is reselected only if at least one of its instances survived
                    // the region filter.
                    foreach (var iterInstance in selRule.Instances)
                    {
                        if (iterInstance.IsFilteredByRF)
                        {
                            anyInstanceAvailable = true;
                            break;
                        }
                    }

                    if (anyInstanceAvailable)
                    {
                        // Its instance selections are cleared first; the setter then selects the
                        // rule and sends the group-by and description hints.
                        CleanupRuleSpecificSelectedInstance(selRule);
                        SelectedRule = selRule;
                        IsUserSelectionApplied = true;
                    }
                    else //Select first group
                    {
                        // Otherwise the first built group is flagged as selected, and only when it
                        // is the recommendation group.
                        RulesGroup groupRule = originalListRuleGroups[0];
                        if(groupRule!= null)
                        {
                            string RuleGrpRecommendation = UtilityHelper.getResourceString(DocID, GuiConstants.ID_Recommendation);
                            if(groupRule.GroupName == RuleGrpRecommendation)
                            {
                                groupRule.IsSelected = true;
                            }
                        }
                    }
                }
            }
            else if (hint.GetHint() == HintType.HINTTYPE_PLUGIN_RF_CLOSED)
            {
                IsOpenRBFWindow = false;
            }
            else if (hint.GetHint() == HintType.HINTTYPE_SET_DEFAULT_PROCESS_SELECTION)
            {
                //Will be populated after model get part association data frm DB.
                if (regionBasedFilterVM == null) return;
                // Turns region-filter entity picking off until a region-filter source is set
                // again.
                regionBasedFilterVM.VarEntitySelectionFrom = EntitySelectionFrom.NONE;
            }
            else if (hint.GetHint() == HintType.HINTTYPE_SHOW_HELP_IN_SELECTED_INSTANCE)
            {
                WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
                DocumentDataManager objDocumentDataManager = GUIApp.GetGuiAppInstance().GetDocument(DocID);
                // Instance help is requested only when a rule is selected; the document is marked
                // first so it knows help was invoked.
                if (widgetMgr != null && SelectedRule != null)
                {
                    if (objDocumentDataManager != null)
                        objDocumentDataManager.IsInstanceHelpInvoked = true;
                    widgetMgr.OnUpdate(new Hint(HintType.HINTTYPE_DISPLAY_INSTANCE_HELP), new object[1] { SelectedRule });
                }
            }
            //For Update
            else if ((hint.GetHint() == HintType.HINTTYPE_DELETE_IGNORE_STATE || hint.GetHint() == HintType.HINTTYPE_DELETE_IGNORE_RULE
                || hint.GetHint() == HintType.HINTTYPE_APPLY_IGNORE_STATE || hint.GetHint() == HintType.HINTTYPE_APPLY_IGNORE_RULE) && hintData.GetLength(0) >= 1)
            {
                // Ignore-state changes only refresh the selected rule's ignore count binding.
                SelectedRule.NotifyPropertyChanged("RuleIgnoreCount");
            }
        }

        /// <summary>
        /// Invokes the backend to filter the rules
        /// </summary>
        internal void InvokeBackendRulesFiltering(string inpRuleGrp, string inpRuleFilter)
        {
            // Asks for a regroup by sending the database-load hint with the group and filter
            // strings. When reset mode is on and entities are listed in the region filter, the
            // filter is re-applied so the regrouped rules keep respecting it. Nothing happens
            // without a widget manager.
            WidgetManager widgetMgr = GUIApp.GetGuiAppInstance().GetWidgetManager(DocID);
            if (widgetMgr != null)
            {
                widgetMgr.OnUpdate(new Hint(HintType.HINTTYPE_DB_LOAD_DONE), new object[2] { inpRuleGrp, inpRuleFilter });
                if (regionBasedFilterVM != null && this.IsResetEnabled && regionBasedFilterVM.FilteredEntities.Count > 0)
                    regionBasedFilterVM.FilterInstances();
            }
        }

        /// <summary>
        /// This method is used to populate the first teir rule group
        /// </summary>
        /// <param name="listRuleGrps"></param>
        private void PopulateRuleGroups(List<RulesGroup> listRuleGrps)
        {
            // These names must match the GroupName of the incoming top-level groups exactly, since
            // the Where filters below compare with ==.
            string RuleGrpRecommendation = UtilityHelper.getResourceString(DocID, GuiConstants.ID_Recommendation);
            string RulePassed = UtilityHelper.getResourceString(DocID, GuiConstants.ID_Passed_Rules);
            string RuleNotApplicable = UtilityHelper.getResourceString(DocID, GuiConstants.ID_Not_Applicable);
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            // Selections held by the previous groups are cleared before those groups are replaced.
            originalListRuleGroups.ForEach(ruleGrp => ruleGrp.ClearSelection());
            // Clears the visible list in place, since the getter returns the field itself; no
            // notification is raised until the new list is assigned below.
            RuleGroupsCollection.Clear();

            //clean rule category dictionary
            if (GroupByComponent == true)
            {
                // The component dictionaries are emptied across the root and all its children,
                // which GetChildren appends to the list, so ArrangeMatchingSubGroups starts
                // component grouping from scratch.
                if(dataModel != null && dataModel.AssemblyCoponents != null)
                {
                    List<AssemblyComponent> listComponents = new List<AssemblyComponent>();
                    listComponents.Add(dataModel.AssemblyCoponents);
                    dataModel.AssemblyCoponents.GetChildren(ref listComponents);
                    listComponents.ForEach(component => component.DictRuleCategoryRuleGrps.Clear());
                }
            }
            
            // Despite its name this collects every enabled status group, in the order
            // recommendation, passed, not applicable, unanalysed; the display indices 0 to 3 are
            // what the toggle setters sort by.
            List<RulesGroup> failedRules = new List<RulesGroup>();
            RulesGroup failedGroups = listRuleGrps.Where(ruleGrp => ruleGrp.GroupName == RuleGrpRecommendation).FirstOrDefault();
            if (isFailedRuleEnabled)
            {
                if (failedGroups != null)
                {
                    failedGroups.GroupDisplayIndex = 0;                    
                    // The icon is set before ArrangeMatchingSubGroups because that method copies
                    // the status group's icon onto every subgroup it attaches.
                    failedGroups.GroupIcon = @"..\Images\RecommendationSmall.png";
                    failedRules.Add(failedGroups);
                    ArrangeMatchingSubGroups(listRuleGrps, failedGroups);
                }
            }

            RulesGroup passedRuleGroups = listRuleGrps.Where(ruleGrp => ruleGrp.GroupName == RulePassed).FirstOrDefault();
            if (isPassedRuleEnabled)
            {
                if (passedRuleGroups != null)
                {
                    passedRuleGroups.GroupDisplayIndex = 1;
                    passedRuleGroups.GroupIcon = @"..\Images\PassedRule.png";
                    failedRules.Add(passedRuleGroups);
                    ArrangeMatchingSubGroups(listRuleGrps, passedRuleGroups);
                }
            }

            RulesGroup notAppRuleGroups = listRuleGrps.Where(ruleGrp => ruleGrp.GroupName == RuleNotApplicable).FirstOrDefault();
            if (isNotApplicableRuleEnabled)
            {                
                if (notAppRuleGroups != null)
                {
                    notAppRuleGroups.GroupDisplayIndex = 2;
                    notAppRuleGroups.GroupIcon = @"..\Images\NotApplicable.png";
                    failedRules.Add(notAppRuleGroups);
                    ArrangeMatchingSubGroups(listRuleGrps, notAppRuleGroups);
                }
            }

            // The unanalysed group also needs a data model, unlike the other three.
            if (isUnAnalysedRuleEnabled && dataModel != null)
            {
                RulesGroup unAnalysedRuleGroups = listRuleGrps.Where(ruleGrp => ruleGrp.GroupName == Properties.Resources.RuleUnAnalyzedGroupName).FirstOrDefault();
                if (unAnalysedRuleGroups != null)
                {
                    unAnalysedRuleGroups.GroupDisplayIndex = 3;
                    unAnalysedRuleGroups.GroupIcon = @"..\Images\UnAnalysed.png";
                    failedRules.Add(unAnalysedRuleGroups);
                    ArrangeMatchingSubGroups(listRuleGrps, unAnalysedRuleGroups);
                }
            }
            // Only enabled groups are kept as originals, so a status disabled at load time cannot
            // be brought back by its toggle until the next load.
            originalListRuleGroups = new List<RulesGroup>(failedRules);
            RuleGroupsCollection = new List<RulesGroup>(failedRules);
            // The setter above has already bound the rules and may have chosen a rule; these calls
            // repeat that, and SelectFirstFailedRule runs here even when a user selection exists.
            BindRulesCollection();
            SelectFirstFailedRule();
        }

        private void ArrangeMatchingSubGroups(List<RulesGroup> listRuleGrps, RulesGroup rulesGrp)
        {
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;

            // Subgroups are incoming groups whose name contains the status group's name without
            // equalling it, ignoring case for the equality test; their names are '%'-separated
            // paths that start with that status name.
            IEnumerable<RulesGroup> subGroup = listRuleGrps.Where(grp => string.Compare(grp.GroupName, rulesGrp.GroupName, true) != 0 && grp.GroupName.Contains(rulesGrp.GroupName));
            foreach (RulesGroup itrRuleGrp in subGroup)
            {
                string[] arrGrpNameDetails = itrRuleGrp.GroupName.Split('%');
                // Up to two parts, as in "S%A", the group is renamed "A" and attached directly
                // under the status group S.
                if (arrGrpNameDetails.GetLength(0) <= 2)
                {
                    //adjust group name 
                    itrRuleGrp.GroupName = arrGrpNameDetails[1];
                    itrRuleGrp.GroupIcon = rulesGrp.GroupIcon;
                    rulesGrp.RuleGroups.Add(itrRuleGrp);
                }
                else if (arrGrpNameDetails.GetLength(0) == 3)
                {
                    string strCategoryName = arrGrpNameDetails[1];
                    string strCriticality = arrGrpNameDetails[2];
                    RulesGroup ruleCategory;
                    if (!rulesGrp.RuleGroups.Any(cat => cat.GroupName == strCategoryName))
                    {
                        // A new category takes the status group's rule counts and document, and is
                        // tagged with the category name.
                        ruleCategory = new RulesGroup(strCategoryName, rulesGrp.numFilteredRules, rulesGrp.numTotalRules, rulesGrp.DocID);
                        ruleCategory.SetRuleGroupCategory(strCategoryName);
                        rulesGrp.RuleGroups.Add(ruleCategory);
                    }
                    else
                    {
                        ruleCategory = rulesGrp.RuleGroups.Where(cat => cat.GroupName == strCategoryName).FirstOrDefault();
                    }
                    if(ruleCategory != null && ruleCategory.RuleGroups != null)
                    { 
                        ruleCategory.GroupIcon = rulesGrp.GroupIcon;
                        RulesGroup ruleCriticality = ruleCategory.RuleGroups.Where(itrRuleGroup => string.Compare(itrRuleGroup.GroupName, strCriticality, true) == 0).FirstOrDefault();
                        if (ruleCriticality == null)
                        {
                            itrRuleGrp.GroupName = strCriticality;
                            itrRuleGrp.GroupIcon = rulesGrp.GroupIcon;
                            ruleCategory.RuleGroups.Add(itrRuleGrp);
                            itrRuleGrp.SetRuleGroupCategory(strCategoryName);                            
                        }
                    }
                }
                else if(GroupByComponent == true) //Group by components
                {
                    string strCategoryName = arrGrpNameDetails[1];
                    string strCompPath = arrGrpNameDetails[2];
                    string strCriticality = arrGrpNameDetails[3];
                    RulesGroup ruleCategory;
                    if (!rulesGrp.RuleGroups.Any(cat => cat.GroupName == strCategoryName))
                    {
                        ruleCategory = new RulesGroup(strCategoryName, rulesGrp.numFilteredRules, rulesGrp.numTotalRules, rulesGrp.DocID);
                        ruleCategory.SetRuleGroupCategory(strCategoryName);
                        rulesGrp.RuleGroups.Add(ruleCategory);
                    }
                    else
                    {
                        ruleCategory = rulesGrp.RuleGroups.Where(cat => cat.GroupName == strCategoryName).FirstOrDefault();                        
                    }
                    if (ruleCategory != null && ruleCategory.RuleGroups != null)
                    { 
                        ruleCategory.GroupIcon = rulesGrp.GroupIcon;
                        // The search covers the root component and all its children, and falls
                        // back to the root when no path matches.
                        List<AssemblyComponent> allComponents = new List<AssemblyComponent>();
                        allComponents.Add(dataModel.AssemblyCoponents);
                        dataModel.AssemblyCoponents.GetChildren(ref allComponents);
                        AssemblyComponent component = allComponents.Where(itrComp => string.Compare(itrComp.Path, strCompPath, true) == 0).FirstOrDefault();
                        if(component == null)    //ASM component without any instance, Rules list to be displayed under ASM component name
                        {
                            component = dataModel.AssemblyCoponents;
                        }
                        // Each component is listed once per category, which is what
                        // SelectFirstFailedRule walks to reach it.
                        if (component != null && !ruleCategory.AssociatedComponents.Contains(component))
                        {
                            ruleCategory.AssociatedComponents.Add(component);
                        }
                        if(component != null && component.DictRuleCategoryRuleGrps != null)
                        { 
                            // A criticality already present under the same category for this
                            // component wins and the new group is dropped; a missing category key
                            // starts a new list with this group.
                            if (component.DictRuleCategoryRuleGrps.Keys.Contains(strCategoryName))
                            {
                                List<RulesGroup> listCriticalities = component.DictRuleCategoryRuleGrps[strCategoryName];
                                RulesGroup ruleCriticality = listCriticalities.Where(itrRuleGroup => string.Compare(itrRuleGroup.GroupName, strCriticality, true) == 0).FirstOrDefault();
                                if (ruleCriticality == null)
                                {
                                    itrRuleGrp.GroupName = arrGrpNameDetails[3];
                                    itrRuleGrp.GroupIcon = rulesGrp.GroupIcon;
                                    component.DictRuleCategoryRuleGrps[strCategoryName].Add(itrRuleGrp);
                                }
                            }
                            else
                            {
                                itrRuleGrp.GroupName = arrGrpNameDetails[3];
                                itrRuleGrp.GroupIcon = rulesGrp.GroupIcon;
                                component.DictRuleCategoryRuleGrps[strCategoryName] = new List<RulesGroup>() { itrRuleGrp };
                            }
                        }
                    }
                }
                else if(GroupByComponent == false) //Group by labels
                {
                    string strCategoryName = arrGrpNameDetails[1];
                    RulesGroup ruleCategory;
                    if (!rulesGrp.RuleGroups.Any(cat => cat.GroupName == strCategoryName))
                    {
                        ruleCategory = new RulesGroup(strCategoryName, rulesGrp.numFilteredRules, rulesGrp.numTotalRules, rulesGrp.DocID);
                        rulesGrp.RuleGroups.Add(ruleCategory);
                    }
                    else
                    {
                        ruleCategory = rulesGrp.RuleGroups.Where(cat => cat.GroupName == strCategoryName).FirstOrDefault();
                    }
                    if (ruleCategory != null && ruleCategory.RuleGroups != null)
                    {                        
                        ruleCategory.GroupIcon = rulesGrp.GroupIcon;
                        string strLabelName = arrGrpNameDetails[2];
                        LabelGroup currentLabel;
                        if (!ruleCategory.Labels.Any(lbl => lbl.Name == strLabelName))
                        {
                            currentLabel = new LabelGroup(strLabelName);
                            // New labels go in before the last entry once a "No Label" label
                            // exists, so that label stays last. Example: after "No Label", adding
                            // X gives X, No Label, and then Y gives X, Y, No Label.
                            if (ruleCategory.Labels.Any(lbl => lbl.Name == "No Label"))
                                ruleCategory.Labels.Insert(ruleCategory.Labels.Count - 1, currentLabel);
                            else
                                ruleCategory.Labels.Add(currentLabel);
                        }
                        else
                        {
                            currentLabel = ruleCategory.Labels.Where(lbl => lbl.Name == strLabelName).FirstOrDefault();
                        }
                        if (currentLabel != null && currentLabel.AssociatedRuleGrps != null)
                        {
                            // A criticality already present under the label, ignoring case, wins
                            // and the new group is dropped.
                            RulesGroup ruleCriticality = currentLabel.AssociatedRuleGrps.Where(itrRuleGroup => string.Compare(itrRuleGroup.GroupName, arrGrpNameDetails[3], true) == 0).FirstOrDefault();
                            if (ruleCriticality == null)
                            {
                                itrRuleGrp.GroupName = arrGrpNameDetails[3];
                                itrRuleGrp.GroupIcon = rulesGrp.GroupIcon;
                                currentLabel.AssociatedRuleGrps.Add(itrRuleGrp);                                
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the selection state of every instance of the given rule; a null rule or a rule
        /// with no instance list is a no-op.
        /// </summary>
        private void CleanupRuleSpecificSelectedInstance(Rule oldSel)
        {
            if (oldSel == null)
                return;
            List<Instance> ruleInstances = oldSel.Instances;
            if (ruleInstances != null)
            {
                foreach (Instance instance in ruleInstances)
                {
                    instance.ClearSelection(false);
                    instance.ClearSelection(false);
                }
            }
        }

        /// <summary>
        /// This method is used for binding rules collection
        /// </summary>
        private void BindRulesCollection()
        {
            // Rebuilds the flat rule list from the visible groups; with no visible groups
            // RulesCollection still becomes an empty list.
            List<Rule> failedInstances = new List<Rule>();
            if (RuleGroupsCollection != null && RuleGroupsCollection.Count > 0)
            {
                listRules.Clear();

                for (int i = 0; i < RuleGroupsCollection.Count; i++)
                {
                    RulesGroup ruleGrp = RuleGroupsCollection[i];
                    // A group flagged by the reset-rules hint contributes only rules with
                    // DFM_RULE_STATUS_FAIL that have at least one instance still passing the
                    // region filter; an unflagged group contributes all its child rules.
                    if (ruleGrp.IsFilteredByRF)
                    {
                        foreach (var itrRule in ruleGrp.GetAllChildRules())
                        {
                            if (itrRule.ExecutionStatus == DFMRuleStatus_e.DFM_RULE_STATUS_FAIL
                                && itrRule.Instances.Any(iterInst => iterInst.IsFilteredByRF))
                                failedInstances.Add(itrRule);
                        }
                    }
                    else
                        failedInstances.AddRange(ruleGrp.GetAllChildRules());
                }
            }
            RulesCollection = new List<Rule>(failedInstances);
        }

        /// <summary>
        /// This method is used to get index of entity from FilteredEntities
        /// </summary>
        /// <param name="inputEntity"></param>
        /// <returns></returns>
        private int GetRBFEntityPositionIndex(Entity inputEntity)
        {
            // Without a filter view model this returns 0, which callers read as already listed, so
            // nothing is appended.
            if (regionBasedFilterVM == null) return 0;
            CADTypes curentCadType = GUIApp.GetGuiAppInstance().CurrentCadType;
            // A null entity yields -1.
            int EntPosition = -1;
            if (inputEntity != null)
            {
                // The match key depends on context: the name when EntityID is the string "0" or
                // for ACAD; ID and AssemblyCompPath for CREO assemblies; ID and AsmCompPathStr for
                // CATIAV5 or CNET assemblies; otherwise ID alone.
                if (inputEntity.EntityID == "0" || CADTypes.CADTYPE_ACAD == curentCadType)
                    EntPosition = regionBasedFilterVM.FilteredEntities.FindIndex(ent => ent.EntityName == inputEntity.EntityName);
                else if (IsAssemblyDocumentOpen && CADTypes.CADTYPE_CREO == curentCadType)
                    EntPosition = regionBasedFilterVM.FilteredEntities.FindIndex(ent => ent.EntityID == inputEntity.EntityID && ent.AssemblyCompPath == inputEntity.AssemblyCompPath);
                else if (IsAssemblyDocumentOpen && (CADTypes.CADTYPE_CATIAV5 == curentCadType || CADTypes.CADTYPE_CNET == curentCadType))
                    EntPosition = regionBasedFilterVM.FilteredEntities.FindIndex(ent => ent.EntityID == inputEntity.EntityID && ent.AsmCompPathStr == inputEntity.AsmCompPathStr);
                else
                    EntPosition = regionBasedFilterVM.FilteredEntities.FindIndex(ent => ent.EntityID == inputEntity.EntityID);
            }
            return EntPosition;
        }

        public void ResetGraphicalyFilteredData()
        {
            // Leaves reset mode, which clears the selected rule, and re-enables three status flags
            // on their fields so their setters' rebinds do not run; the unanalysed flag is left as
            // it is.
            IsResetEnabled = false;
            isFailedRuleEnabled = true;
            isPassedRuleEnabled = true;
            isNotApplicableRuleEnabled = true;
            NotifyPropertyChanged("IsFailedRuleEnabled");
            NotifyPropertyChanged("IsPassedRuleEnabled");
            NotifyPropertyChanged("IsNotApplicableRuleEnabled");
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            if (dataModel != null)
            {
                // Every instance of every rule in the data model passes the region filter again.
                List<Instance> listInstance = dataModel.RulesCollection.SelectMany(itrRule => itrRule.Instances).ToList();
                listInstance.ForEach(itrInstance => itrInstance.IsFilteredByRF = true);
            }
            // Unflagged groups contribute all their rules in BindRulesCollection, and rebuilding
            // from the originals also restores groups hidden by toggles, all in one rebind.
            originalListRuleGroups.ForEach(ruleGrp => ruleGrp.IsFilteredByRF = false);
            RuleGroupsCollection = new List<RulesGroup>(originalListRuleGroups);
            
            GUIApp.GetGuiAppInstance().SetStatusBarMessage(DocID, string.Empty, StatusBarMessageID.Info);
        }

        /// <summary>
        /// Get rule groups
        /// </summary>
        /// <param name="grpName"></param>
        /// <returns></returns>
        private RulesGroup GetRuleGroup(string grpName)
        {
            // Exact name match against the built groups only; returns the first match, or null
            // when none exists.
            return originalListRuleGroups.Where(ruleGrp => ruleGrp.GroupName == grpName).FirstOrDefault();
        }

        /// <summary>
        /// True only when the data model's user-selected rule has, by reference, the user-selected
        /// instance among its instances; a selected rule on its own is not enough.
        /// </summary>
        public bool CheckAnyRuleIsSelected()
        {
            bool isUserSelectionApplied = false;
            GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(DocID) as GuiDataModel;
            if (dataModel.UserSelectedRule != null)
            {
                Rule selRule = dataModel.UserSelectedRule;
                if (selRule != null && selRule.Instances != null)
                {
                    foreach (Instance inst in selRule.Instances)
                    {
                        if (inst == dataModel.UserselectedInstance)
                        {
                            isUserSelectionApplied = true;
                            break;
                        }
                    }
                }
            }
            return isUserSelectionApplied;
        }
    }
}
