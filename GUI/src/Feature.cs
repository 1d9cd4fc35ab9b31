/*
 * Holds one cost-analysed feature: its name, cost, potential saving, suggestion and id. It also
 * holds selection colours for a WPF list and lists of entities, parameters and interpretations.
 * Costs are stored as double and exposed as decimals rounded to three places. The two constructors
 * set up different state. Feature(name, cost) sets the cost fields but leaves every list null,
 * while the parameterless one only creates empty lists. FeatureDirection compares direction
 * vectors, either exactly or as parallel within a small angle.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.ComponentModel;
using System.Windows.Media;

using GuiFramework;

namespace GUI
{
    public class Feature : ICostFeature, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public string FeatureName { get; set; }
        public double[] m_EntStartPoint = new double[3];
        public double[] m_EntEndPoint = new double[3];
        private double potentialCostSaving;
        private double featureCost;
        public decimal FeatureCost
        {
            get
            {
                // For example, 12.34567 rounds to 12.346, is formatted as "12.346" and is parsed
                // back to 12.346m. The format and the parse both use the current culture, so the
                // decimal separator matches. A NaN or infinite cost makes the parse throw.
                String featureCostRounded = string.Format("{0:0.000}", Math.Round(featureCost, 3));
                return Convert.ToDecimal(featureCostRounded);
            }
        }
        public decimal PotentialCostSaving
        {
            get
            {

                // The saving is rounded the same way as FeatureCost. It is 0 after Feature(name,
                // cost) until SetPotentialSavingsValue is called.
                String potentialCostSavingRounded = string.Format("{0:0.000}", Math.Round(potentialCostSaving, 3));
                return Convert.ToDecimal(potentialCostSavingRounded);
            }
        }
        private string costSuggestion;
        public string CostSuggestion
        {
            get
            {
                return costSuggestion;
            }
            set
            {
                // This raises no notification, and SetSuggestion writes the field directly.
                costSuggestion = value;
            }
        }
        private int featureId;
        public int FeatureId
        {
            get
            {
                return featureId;
            }
            set
            {
                featureId = value;
                if (PropertyChanged != null)
                {
                    // Only this setter notifies, because GetFeatureId reads the field.
                    PropertyChanged(this, new PropertyChangedEventArgs("FeatureId"));
                }
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public Feature(string name, double cost)
        {
            featureCost = cost;
            FeatureName = name;
            potentialCostSaving = 0;
        }

        public Feature()
        {
            ListFeatureEntity = new List<FeatureEntity>();
            FeatureInterpretation = new List<String>();
            ListFeatureParameter = new List<FeatureParameter>();
            ListOfInterpretationData = new List<Feature>();
        }

        public void SetName( string name )
        {
            this.FeatureName = name;
        }
        public string GetName()
        {
            return FeatureName;
        }

        public void SetCost( double cost )
        {
            // SetCost and SetPotentialSavingsValue write the fields without raising notifications,
            // so bound cost cells keep their old text until they are read again.
            this.featureCost = cost;
        }
        public string GetCost()
        {
            // The parsed decimal keeps three decimal places, so a cost of 12.3 gives "12.300".
            return FeatureCost.ToString();
        }

        public void SetPotentialSavingsValue( double dSavingsVal )
        {
            this.potentialCostSaving = dSavingsVal;
        }

        public void SetSuggestion( string suggestion )
        {
            this.costSuggestion = suggestion;
        }

        public string GetSuggestion()
        {
            return this.costSuggestion;
        }

        public int GetFeatureId()
        {
            return this.featureId;
        }

        /// <summary>
        /// To get the feature type referred from HelperClasses
        /// </summary>
        public HelperClasses.DFXFeatureType_e FeatureType { get; set; }

        private bool isSelected = false;
        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {                
                // Setting StackPanelBackground also raises the foreground notification, so the
                // text colour flips together with the highlight.
                isSelected = value;
                if (isSelected == true)
                    StackPanelBackground = System.Windows.SystemColors.HighlightBrush;
                else
                    StackPanelBackground = null;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IsSelected"));
            }
        }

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
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("StackPanelBackground"));
                // StackPanelForeGround has no setter, so it is refreshed only through this
                // notification.
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("StackPanelForeGround"));
            }
        }

        public System.Windows.Media.SolidColorBrush StackPanelForeGround
        {
            get
            {
                System.Windows.Media.SolidColorBrush fgBrush = new System.Windows.Media.SolidColorBrush();
                // A new brush is returned on each read. It is white only when the background is,
                // by reference, the brush that SystemColors.HighlightBrush returns; otherwise,
                // including for a null background, it is black.
                if (StackPanelBackground == System.Windows.SystemColors.HighlightBrush)
                    fgBrush.Color = System.Windows.Media.Colors.White;
                else
                    fgBrush.Color = System.Windows.Media.Colors.Black;

                return fgBrush;


            }
        }

        private bool isZoomOnFeature = false;
        public bool IsZoomOnFeature
        {
            get
            {
                return isZoomOnFeature;
            }
            set
            {
                isZoomOnFeature = value;
            }
        }

        private bool bCanEditSetup = false;
        public bool CanEditSetup
        {
            get
            {
                return bCanEditSetup;
            }
            set
            {
                bCanEditSetup = value;
            }
        }

        private bool bIsMultipleInterpretationAvailable = false;
        public bool IsMultipleInterpretationAvailable
        {
            get
            {
                return bIsMultipleInterpretationAvailable;
            }
            set
            {
                bIsMultipleInterpretationAvailable = value;
            }
        }

        public int InterpretationCount
        {
            get
            {
                // This throws on a Feature built with Feature(name, cost), because
                // FeatureInterpretation is still null there. It raises no notification when the
                // list changes.
                return FeatureInterpretation.Count;
            }
        }

        public List<FeatureParameter> ListFeatureParameter { get; set; }

        public List<string> FeatureInterpretation { get; set; }

        public FeatureDirection FeatDirection { get; set; }

        public List<FeatureEntity> ListFeatureEntity { get; set; }

        private bool bIsMove = false;
        public bool IsMove
        {
            get
            {
                return bIsMove;
            }
            set
            {
                bIsMove = value;
            }
        }

        public string FeatureSelectedInterpretation { get; set; }

        public List<Feature> ListOfInterpretationData { get; set; }
    }

    /// <summary>
    /// A direction as three double components, with no normalisation applied.
    /// </summary>
    public class FeatureDirection
    {
        public double X;
        public double Y;
        public double Z;

        public FeatureDirection(double xCord, double yCord, double zCord)
        {
            X = xCord;
            Y = yCord;
            Z = zCord;
        }

        /// <summary>
        /// Components must match exactly, with no tolerance, so (0,0,1) and (0,0,0.9999999) are not
        /// equal. Null or any non-FeatureDirection argument gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            FeatureDirection other = obj as FeatureDirection;
            if (other == null)
                return false;

            if (this.X != other.X || this.Y != other.Y || this.Z != other.Z)
                return false;

            return true;
        }

        public bool IsParallel(object obj)
        {

            // A null or non-FeatureDirection argument leaves other null, and the next line then
            // throws.
            FeatureDirection other = obj as FeatureDirection;

            double dot = 0.0;

            dot = X * other.X + Y * other.Y + Z * other.Z;

            double lenSq1 = Math.Sqrt(Math.Pow(X, 2) + Math.Pow(Y, 2) + Math.Pow(Z, 2));

            double lenSq2 = Math.Sqrt(Math.Pow(other.X, 2) + Math.Pow(other.Y, 2) + Math.Pow(other.Z, 2));

            // The absolute dot product makes opposite directions count as parallel. For example,
            // (0,0,1) and (0,0,-2) give 2/(1*2)=1, so the angle is 0 and the result is true, while
            // (1,0,0) and (0,1,0) give 0, an angle of π/2, and false. Math.Min clamps rounding
            // overshoot above 1, which would otherwise make Acos return NaN. A zero-length vector
            // gives 0/0, which is NaN, so the check fails and the result is false.
            double angle = Math.Acos(Math.Min(1.0, Math.Abs(dot) / (Math.Abs(lenSq1) * Math.Abs(lenSq2))));

            if (angle <= 1e-6)
                return true;

            return false;

        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
