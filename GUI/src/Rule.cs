/*
 * A view-model for one rule row in a WPF results list. It holds the rule's name, severity,
 * category, execution status and instances, and derives bound text from them: a display name with
 * failure counts, an ignored-instance badge, and a tooltip. Selection drives a background brush,
 * and the setters raise PropertyChanged for every property derived from it. The constructor fills
 * the identity and instance list first. SetRuleSeverity, SetRuleCategory and
 * SetRuleExecutionStatus then turn raw string or integer values into enums. Reading
 * RuleIgnoreCount has side effects: it recounts ignored instances and rewrites the tooltip.
 */
namespace GUI
{
    using GUI.HelperClasses;
    using GuiFramework;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;

    public class Rule : INotifyPropertyChanged
    {
        public string RuleName { get; private set; }
        /// <summary>
        /// Computed on every read from the active document's data model, so the format can change
        /// without the rule itself changing. With out-of-instance display off, a rule named Hole
        /// with 2 failures gives "Hole [2]", or "Hole [5]" once the rule passes with 5 features
        /// run. Otherwise it gives "Hole [2/5]", or "Hole [5/5]" on pass.
        /// </summary>
        public string RuleDisplayName
        {
            get
            {
                // Rule name depending on the FilterOutOfInstanceIssues checkbox
                GuiFramework.DocumentDataManager document = GUIApp.GetGuiAppInstance().GetActiveDocument();
                string displayName;

                if (document != null)
                {
                    // The "as" cast yields null when the model is not a GuiDataModel, which falls
                    // through to the two-number format below.
                    GUI.HelperClasses.GuiDataModel dataModel = GUIApp.GetGuiAppInstance().GetDataModel(document.DocID) as GUI.HelperClasses.GuiDataModel;
                    if (dataModel != null)
                    {
                        if (dataModel.GetDisplayOutOfInstanceValue() == false)
                        {
                            // do not present Out-Of-Instance issue counters (display only # of failed features)
                            displayName = string.Format("{0} [{1}]", RuleName, NumFailedInstances);
                            if (ExecutionStatus == DFMRuleStatus_e.DFM_RULE_STATUS_PASS)
                                displayName = string.Format("{0} [{1}]", RuleName, NumFeaturesRun);
                            return displayName;
                        }
                    }
                }

                // Reached when there is no active document, no matching data model, or
                // out-of-instance display is on.
                displayName = string.Format("{0} [{1}/{2}]", RuleName, NumFailedInstances, NumFeaturesRun);
                if (ExecutionStatus == DFMRuleStatus_e.DFM_RULE_STATUS_PASS)
                    displayName = string.Format("{0} [{1}/{2}]", RuleName, NumFeaturesRun, NumFeaturesRun);
                return displayName;

            } // RuleDisplayName
        }

        /// <summary>
        /// Each read recounts ignored instances into IgnoreInstanceCount and assigns
        /// RuleToolTipText, which raises its own change notification. The tooltip is therefore
        /// refreshed only when a binding reads this property. With 3 ignored instances it returns
        /// "(3)", and the tooltip lists the name, the failed count and the ignored count on
        /// indented lines.
        /// </summary>
        public string RuleIgnoreCount
        {
            get
            {
                // Walks the whole instance list on every read; an empty list gives 0 and takes the
                // no-badge path.
                IgnoreInstanceCount = Instances.Where(itr => itr.IsIgnored == true).Count();

                if (IgnoreInstanceCount > 0)                
                {
                    RuleToolTipText = string.Format("{0}\n   {1} {2}\n   {3} {4}", RuleName, Properties.Resources.WLABELFailedInstanceCount, NumFailedInstances, Properties.Resources.WLABELIgnoredInstanceCount, IgnoreInstanceCount);

                    return string.Format("({0})", IgnoreInstanceCount);
                }

                // display the rule instance count 
                if (ExecutionStatus == DFMRuleStatus_e.DFM_RULE_STATUS_PASS || ExecutionStatus == DFMRuleStatus_e.DFM_RULE_STATUS_NOT_APPLICABLE)
                    RuleToolTipText = string.Format("{0}", RuleName);
                else
                    RuleToolTipText = string.Format("{0}\n   {1} {2}", RuleName, Properties.Resources.WLABELFailedInstanceCount, NumFailedInstances);

                // An empty string leaves the badge blank when nothing is ignored.
                return "";
            }
        } // RuleIgnoreCount
        /// <summary>
        /// Lets outside code raise a change for computed properties such as RuleDisplayName and
        /// RuleIgnoreCount, which have no setter to raise it themselves.
        /// </summary>
        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Relies on a reference comparison with the system highlight brush. This matches because
        /// IsSelected assigns that exact instance. Any other brush, or null, gets a fresh
        /// light-gray brush on each read.
        /// </summary>
        public SolidColorBrush RuleIgnoreCountBackground
        {
            get
            {
                if (StackPanelBackground == SystemColors.HighlightBrush)
                    return SystemColors.HighlightBrush;
                    
                return new SolidColorBrush(Colors.LightGray);
            }

        }//RuleIgnoreCountBackground

        string ruleToolTipText;
        public string RuleToolTipText
        {
            get
            {
                return ruleToolTipText;
            }
            set
            {
                ruleToolTipText = value;
                // Raises on every assignment, even when the text is unchanged, so each
                // RuleIgnoreCount read produces a tooltip notification.
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("RuleToolTipText"));
            }

        } // RuleToolTipText

        public Severity RuleSeverity { get; private set; }

        public DFMRuleCategory_e RuleCategory { get; private set; }

        public DFMRuleStatus_e ExecutionStatus { get; private set; }

        public List<Instance> Instances { get; private set; }

        public bool IsRuleParametric { get; private set; }

        public string FailureDescription { get; set; }

        /// <summary>
        /// Used as the denominator in RuleDisplayName, and as both numbers when the rule passed.
        /// </summary>
        public int NumFeaturesRun { get; set; }

        public int NumFailedInstances { get; set; }

        /// <summary>
        /// A public field, not a property, so bindings get no change notification for it; it is
        /// overwritten on each RuleIgnoreCount read.
        /// </summary>
        public int IgnoreInstanceCount = 0;

        public string RuleModuleName { get; set; }

        public string AssociatedComponentPath { get; set; }

        public string RuleModuleName2D { get; set; }

        public bool UseLabel { get; set; }

        #region DataBinding

        private SolidColorBrush bkgBrush;
        public SolidColorBrush StackPanelBackground
        {
            get
            {
                return bkgBrush;
            }
            set
            {
                // After storing the brush, three notifications follow, because the foreground and
                // badge background are computed from it and would otherwise stay stale in the
                // view.
                bkgBrush = value;

                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("StackPanelBackground"));

                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("StackPanelForeGround"));

                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("RuleIgnoreCountBackground"));
            }
        }
        
        public SolidColorBrush StackPanelForeGround
        {
            get 
            {
                // A new brush is built on every read: white text on the highlight background,
                // black on anything else, including null.
                SolidColorBrush color = new SolidColorBrush();
                if (StackPanelBackground == SystemColors.HighlightBrush)
                    color.Color = Colors.White;
                else
                    color.Color = Colors.Black;

                return color;
            }

        }//StackPanelForeGround
                
        /// <summary>
        /// Starts true from the constructor.
        /// </summary>
        public bool IsFilteredByRF { get; set; }

        private bool isSelected;
        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                isSelected = value;
                
                // Selection is expressed only through the background. Assigning it here triggers
                // the foreground and badge-background notifications before IsSelected itself is
                // raised.
                if (isSelected)
                    StackPanelBackground = SystemColors.HighlightBrush; 
                else 
                    StackPanelBackground = null;
                
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("IsSelected"));
            }
        }

        #endregion
        // for NotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="RName">Rule Name</param>
        /// <param name="bIsRuleParametric">Flag indicates if a rule is parametric</param>
        /// <param name="listRuleInstances">Rule instance list.</param>
        public Rule(string RName, bool bIsRuleParametric, IEnumerable<Instance> listRuleInstances)
        {
            // The name and parametric flag are fixed here, since their setters are private.
            RuleName = RName;
            IsRuleParametric = bIsRuleParametric;
            // Copies the sequence into a new list, so later changes to the caller's collection do
            // not reach Instances. A null sequence throws ArgumentNullException.
            Instances = new List<Instance>(listRuleInstances);
            // Rules start as passing the filter.
            IsFilteredByRF = true;
        }

        /// <summary>
        /// Sets rule severity.  
        ///  IDS_CRITICAL ==> DFM_SEV_CRITICAL
        ///  IDS_HIGH ==> DFM_SEV_HIGH,
        ///  IDS_MEDIUM ==> DFM_SEV_MEDIUM,
        ///  IDS_LOW ==> DFM_SEV_LOW,
        ///  IDS_VERY_LOW ==> DFM_SEV_VERY_LOW,
        /// </summary>
        /// <param name="sSeverity"></param>
        public void SetRuleSeverity(string sSeverity)
        {
            // UNKNOWN is kept for any text not in the chain below. Comparison is case-insensitive
            // through ToUpper, and a null argument throws on the first ToUpper call.
            RuleSeverity = Severity.UNKNOWN;

            if (sSeverity.ToUpper() == "IDS_CRITICAL")
                RuleSeverity = Severity.CRITICAL;
            else if (sSeverity.ToUpper() == "IDS_HIGH")
                RuleSeverity = Severity.HIGH;
            else if (sSeverity.ToUpper() == "IDS_MEDIUM")
                RuleSeverity = Severity.MEDIUM;
            else if (sSeverity.ToUpper() == "IDS_LOW")
                RuleSeverity = Severity.LOW;
            else if (sSeverity.ToUpper() == "IDS_VERY_LOW")
                RuleSeverity = Severity.VERY_LOW;
        }

        /// <summary>
        /// Converts a localized category name to the English category name.
        /// </summary>
        /// <param name="sCategory">Localized category name.</param>
        /// <returns>English category name.</returns>
        public string SetRuleCategoryInEnglish(string sCategory)
        {
            // default
            string sEnglishCategory = sCategory;

            // Each localized resource name is compared case-insensitively against the input, and
            // the first match wins. Unmatched input is returned unchanged, and this method changes
            // no state despite its name. Both the Drilling and Drill resources map to "Drilling".
            if (string.Compare(GUI.Properties.Resources.Milling, sCategory, true) == 0)
            {
                sEnglishCategory = "Milling";
            }
            else if (string.Compare(GUI.Properties.Resources.Unknown, sCategory, true) == 0)
            {
                sEnglishCategory = "Unknown";
            }
            else if (string.Compare(GUI.Properties.Resources.Turning, sCategory, true) == 0)
            {
                sEnglishCategory = "Turning";
            }
            else if (string.Compare(GUI.Properties.Resources.General_Rule_category, sCategory, true) == 0)
            {
                sEnglishCategory = "General";
            }
            else if (string.Compare(GUI.Properties.Resources.Tolerance_Rule, sCategory, true) == 0)
            {
                sEnglishCategory = "Tolerance Rule";
            }
            else if (string.Compare(GUI.Properties.Resources.Sheet_Metal, sCategory, true) == 0)
            {
                sEnglishCategory = "Sheet Metal";
            }
            else if (string.Compare(GUI.Properties.Resources.Assembly_rule_category, sCategory, true) == 0)
            {
                sEnglishCategory = "Assembly";
            }
            else if (string.Compare(GUI.Properties.Resources.Injection_Molding, sCategory, true) == 0)
            {
                sEnglishCategory = "Injection Molding";
            }
            else if (string.Compare(GUI.Properties.Resources.Die_Casting, sCategory, true) == 0)
            {
                sEnglishCategory = "Die Casting";
            }
            else if (string.Compare(GUI.Properties.Resources.Casting_rule_category, sCategory, true) == 0)
            {
                sEnglishCategory = "Casting";
            }
            else if (string.Compare(GUI.Properties.Resources.Additive_Manufacturing, sCategory, true) == 0)
            {
                sEnglishCategory = "Additive Manufacturing";
            }
            else if (string.Compare(GUI.Properties.Resources.Welding, sCategory, true) == 0)
            {
                sEnglishCategory = "Welding";
            }
            else if (string.Compare(GUI.Properties.Resources.Tubing, sCategory, true) == 0)
            {
                sEnglishCategory = "Tubing";
            }
            else if (string.Compare(GUI.Properties.Resources.Cabling, sCategory, true) == 0)
            {
                sEnglishCategory = "Cabling";
            }
            else if (string.Compare(GUI.Properties.Resources.Drilling, sCategory, true) == 0)
            {
                sEnglishCategory = "Drilling";
            }
            else if (string.Compare(GUI.Properties.Resources.Drill, sCategory, true) == 0)
            {
                sEnglishCategory = "Drilling";
            }
            else if (string.Compare(GUI.Properties.Resources.Thermoforming, sCategory, true) == 0)
            {
                sEnglishCategory = "Thermoforming";
            }
            else if (string.Compare(GUI.Properties.Resources.Forging, sCategory, true) == 0)
            {
                sEnglishCategory = "Forging";
            }
            else if (string.Compare(GUI.Properties.Resources.Sand_Casting, sCategory, true) == 0)
            {
                sEnglishCategory = "Sand Casting";
            }
            else if (string.Compare(GUI.Properties.Resources.Investmen_Casting, sCategory, true) == 0)
            {
                sEnglishCategory = "Investment Casting";
            }
            else if (string.Compare(GUI.Properties.Resources.Composite, sCategory, true) == 0)
            {
                sEnglishCategory = "Composite";
            }
            else if (string.Compare(GUI.Properties.Resources.Drafting, sCategory, true) == 0)
            {
                sEnglishCategory = "Drafting";
            }
            else if (string.Compare(GUI.Properties.Resources.Sheet_Metal_Forming, sCategory, true) == 0)
            {
                sEnglishCategory = "Sheet Metal Forming";
            }
            else if (string.Compare(GUI.Properties.Resources.Vacuum_Infusion, sCategory, true) == 0)
            {
                sEnglishCategory = "Vacuum Infusion";
            }

            // For example, text already in English that matches no localized resource passes
            // through as-is, so SetRuleCategory can still match it.
            return sEnglishCategory;
        }
        /// <summary>
        /// Sets rule category
        /// </summary>
        /// <param name="sCategory">Rule Category</param>
        public void SetRuleCategory(string sCategory)
        {
            // default setting
            RuleCategory = DFMRuleCategory_e.DFM_GENERIC_RULE;

            // Localized input is normalized first, so the matching below only has to compare
            // against English text.
            string sEnglishCategory = SetRuleCategoryInEnglish(sCategory);

            // Enum values are tried in declaration order, comparing GetDescription results
            // case-insensitively; the break keeps the first match if two descriptions are equal.
            foreach (DFMRuleCategory_e category in Enum.GetValues(typeof(DFMRuleCategory_e)))
            {
                if (string.Compare(category.GetDescription(), sEnglishCategory, true) == 0)
                {
                    RuleCategory = category;
                    break;
                }
            }
        }

        /// <summary>
        /// Sets rule execution status
        /// </summary>
        /// <param name="iStatus">Rule Execution Status</param>
        public void SetRuleExecutionStatus(int iStatus)
        {
            // A plain cast does no range check, so an integer with no matching member is stored as
            // that raw value. Display and tooltip logic then treat it as neither pass nor
            // not-applicable.
            ExecutionStatus = (DFMRuleStatus_e)iStatus;
        }
    }
}
