/*
 * Groups features of one type under a display name for an expandable list, showing a count badge
 * and a selection highlight. The constructor takes a new list from the caller's features, so
 * adding to or removing from the caller's list later leaves the group unchanged, although the
 * Feature objects themselves are shared. FeatureCount is derived from FeatureList and raises no
 * notification of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.ComponentModel;

using GuiFramework;

namespace GUI
{
    public class FeatureGroup : System.ComponentModel.INotifyPropertyChanged
    {
        private string featureName;
        private List<Feature> featurelist;
        /// <summary>
        /// FeatureIndex is a public field that nothing here assigns, so it stays 0 unless set from
        /// outside.
        /// </summary>
        public int FeatureIndex;

        public string FeatureName
        {
            get
            {
                return featureName;
            }
            set
            {
                featureName = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("FeatureName"));
            }
        }
        public string FeatureCount
        {
            get
            {
                // For example, three features give "  [3]" with two leading spaces. This throws if
                // FeatureList has been set to null.
                return string.Format("  [{0}]", FeatureList.Count);
            }
        }

        public List<Feature> FeatureList
        {
            get
            {
                return featurelist;
            }
            set
            {
                featurelist = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("FeatureList"));
            }
        }

        public bool IsExpanded { get; set; }

        public FeatureGroup()
        {
            FeatureList = new List<Feature>();
        }

        public FeatureGroup(string varFeatureName, List<Feature> varFeatures, HelperClasses.DFXFeatureType_e inType)
        {
            FeatureName = varFeatureName;

            FeatureList = new List<Feature>();
             // This replaces the empty list from the line above. A null varFeatures makes ToList
             // throw.
             FeatureList =  varFeatures.ToList();

            IsExpanded = false;
            FeatureType = inType;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private System.Windows.Media.SolidColorBrush bkgBrush;
        public System.Windows.Media.SolidColorBrush StackPanelBackground
        {
            get
            {
                return bkgBrush;
            }
            set
            {
                bkgBrush = value;
                if (this.PropertyChanged != null)
                    PropertyChanged( this, new System.ComponentModel.PropertyChangedEventArgs( "StackPanelBackground" ) );
            }
        }
        private bool isSelected = false;
        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                // Setting the background first raises its notification, and the IsSelected
                // notification follows it.
                isSelected = value;
                if (isSelected == true)
                    StackPanelBackground = System.Windows.SystemColors.HighlightBrush;
                else
                    StackPanelBackground = null;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IsSelected"));
            }
        }

        public HelperClasses.DFXFeatureType_e FeatureType { get; set; }

        private string featureImageSource;
        public string FeatureImageSource
        {
            get
            {
                return featureImageSource;
            }
            set
            {
                // The text is stored as given, with no check that it names an existing image.
                featureImageSource = value;
                if (this.PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("FeatureImageSource"));
                }
            }
        }
    }
}
