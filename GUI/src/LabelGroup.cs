/*
 * Groups rule groups under a display label and tracks whether the group's expander is open.
 * AssociatedRuleGrpsForDisplay filters the stored groups on every read and returns a new list each
 * time. GetAssociatedRulesCollection flattens the rules of all groups into a new list, keeping
 * duplicates. IsRuleGroupExpanded raises PropertyChanged on every assignment.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Controls.Primitives;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using GuiFramework.RefDefinitions;

namespace GUI
{
    /*
     * This class is to be used exclusively for labeling groups.
     * This doesn't cover CostDataGroup
     * This doesn't have price, material, process
     * 
     */
    public class LabelGroup : INotifyPropertyChanged
    {
        string name;
        bool isRuleGroupExpanded;

        public string Name
        {
            get { return name; }
            private set { name = value; }
        }

        public List<RulesGroup> AssociatedRuleGrpsForDisplay
        {
            get
            {
                // Computed on each read: it keeps only the groups with at least one child, and the
                // result is not cached.
                return AssociatedRuleGrps.Where((grp) => grp.Children.Count() > 0).ToList();
            }
        }

        /// <summary>
        /// Starts as an empty list in the constructor. The public setter can replace it, and both
        /// readers use whatever list is current.
        /// </summary>
        public List<RulesGroup> AssociatedRuleGrps
        {
            get;
            set;
        }
        
        public bool IsRuleGroupExpanded
        {
            get
            {
                return isRuleGroupExpanded;
            }
            set
            {
                // Notifies even when the value does not change.
                isRuleGroupExpanded = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("IsRuleGroupExpanded"));
            }
        }

        public LabelGroup(string name)
        {
            Name = name;
            AssociatedRuleGrps = new List<RulesGroup>();
        }

        public IEnumerable<Rule> GetAssociatedRulesCollection()
        {
            List<Rule> listRules = new List<Rule>();
            // Groups are read in list order, so the rules come out grouped the same way.
            foreach (RulesGroup itrRuleGrp in AssociatedRuleGrps)
            {
                listRules.AddRange(itrRuleGrp.RulesCollection);
            }
            return listRules;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
