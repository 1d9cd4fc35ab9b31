using System;
using System.Linq;

using System.ComponentModel;

using GuiFramework;


namespace GUI
{
    /// <summary>
    /// Cost row for one component. Decimal costs are stored unrounded and rounded to three places
    /// only when read.
    /// </summary>
    public class Component : IComponent, INotifyPropertyChanged
    {

        private UInt64 id;
        private string name;
        private string type;
        private int quantity;
        private decimal totalCost;
        private double potentialCostSavings;
        private decimal partCost;
        private double processCost;
        private double rolledUpProcessCost;
        private RefDefinitions.ComponentCategory_e componentCategory;        
        private bool isValueUpdated;
        private bool isPartCostUpdated;
        private bool isProcessCostUpdated;
		private RefDefinitions.DfmDocType_e componentType;
        private RefDefinitions.ComponentState_e state;
        private bool isSelected;


        /// <summary>
        /// Id of the Component
        /// </summary>
        public UInt64 Id
        {
            get
            {
                return id;
            }
            private set
            {
                id = value;
            }
        }

        /// <summary>
        /// Name of the Component
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            private set
            {
                name = value;
            }
        }

        /// <summary>
        /// Type of the Component "MFG or BUY"
        /// </summary>
        public string Type
        {
            get
            {
                return type;
            }
            private set
            {
                type = value;
            }
        }

        /// <summary>
        /// Number of Components in an assembly
        /// </summary>
        public int Quantity
        {
            get
            {
                return quantity;
            }
            private set
            {
                quantity = value;
            }
        }

        /// <summary>
        /// Total Cost = Quantity * PartCost
        /// </summary>
        public decimal TotalCost
        {
            get
            {
                // Math.Round on decimal rounds half to even, so 1.2345 reads as 1.234 and 12.34567
                // reads as 12.346. The format and the parse both use the current culture, so the
                // string round trip keeps the value.
                String totalCostRounded = string.Format("{0:0.000}", Math.Round(totalCost, 3));
                return Convert.ToDecimal(totalCostRounded);
            }
            private set
            {
                totalCost = value;
                OnPropertyChanged("TotalCost");
            }
        }

        /// <summary>
        /// Part Cost of the each Component
        /// </summary>
        public decimal PartCost
        {
            get
            {
                // The setter raises PartCost with the unrounded value stored, but readers always
                // get the rounded value.
                String partCostRounded = string.Format("{0:0.000}", Math.Round(partCost, 3));
                return Convert.ToDecimal(partCostRounded);
            }
            private set
            {
                partCost = value;
                OnPropertyChanged("PartCost");
            }
        }

        /// <summary>
        /// Process Cost of the each Component
        /// </summary>
        public double ProcessCost
        {
            get
            {
                return processCost;
            }
            private set
            {
                processCost = value;
                OnPropertyChanged("ProcessCost");
            }
        }

        public double RolledUpProcessCost
        {
            get
            {
                return rolledUpProcessCost;
            }
            private set
            {
                rolledUpProcessCost = value;
                OnPropertyChanged("RolledUpProcessCost");

            }
        }

        /// <summary>
        /// Potential Cost Savings
        /// </summary>
        public double PotentialCostsavings
        {
            get
            {
                return potentialCostSavings;
            }
            private set
            {
                potentialCostSavings = value;                
            }
        }

        public RefDefinitions.ComponentCategory_e ComponentCategory
        {
            get
            {
                return componentCategory;
            }
            private set
            {
                componentCategory = value;
            }
        }

        /// <summary>
        /// There is no setter; only the constructor assigns the backing field.
        /// </summary>
        public RefDefinitions.DfmDocType_e ComponentType
        {
            get
            {
                return componentType;
            }
        }

        /// <summary>
        /// Flag for checking value update by user
        /// </summary>
        public bool IsValueUpdated
        {
            get
            {
                return isValueUpdated;
            }
            set
            {
                isValueUpdated = value;
            }
        }

        /// <summary>
        /// Flag for updating part Cost
        /// </summary>
        public bool IsPartCostUpdated
        {
            get
            {
                return isPartCostUpdated;
            }
            set
            {
                isPartCostUpdated = value;
                this.OnPropertyChanged("IsPartCostUpdated");
            }
        }

        /// <summary>
        /// Flag for updating Process cost
        /// </summary>
        public bool IsProcessCostUpdated
        {
            get
            {
                return isProcessCostUpdated;
            }
            set
            {
                isProcessCostUpdated = value;
                this.OnPropertyChanged("IsProcessCostUpdated");
            }
        }

        /// <summary>
        /// gives the Status of Component
        /// </summary>
        public RefDefinitions.ComponentState_e State
        {
            get
            {
                return state;
            }
            private set
            {
                state = value;
            }
        }

        /// <summary>
        /// Component is selected from Cost Sheet
        /// </summary>
        public bool IsComponentSelected
        {
            get
            {
                return isSelected;
            }
            private set
            {
                isSelected = value;
            }
        }

        /// <summary>
        /// Constructor for initializing Component's properties
        /// </summary>
        public Component(UInt64 id, string name, int quantity, double potentialCostSave, double partCost, double processCost, double rolledUpProcessCost, int componentCategory,int ComponentType,int compState,bool isCompSelected)
        {
            this.Id = id;
            this.Name = name;
            this.Quantity = quantity;
            this.PotentialCostsavings = potentialCostSave;
            // Convert.ToDecimal(double) throws OverflowException for NaN, infinity, or values
            // beyond the decimal range.
            this.PartCost = (System.Convert.ToDecimal(partCost));
            this.ProcessCost = processCost;
            this.RolledUpProcessCost = rolledUpProcessCost;
			// Computed from the unrounded part cost. For example, quantity 4 and part cost 2.5
			// give 10. Nothing is subscribed yet, so its change notification reaches no one.
			this.TotalCost = quantity * Convert.ToDecimal(partCost);
            this.ComponentCategory = (RefDefinitions.ComponentCategory_e)componentCategory;
            // Only BOUGHTOUT maps to "BUY"; every other category is "MFG".
            if (this.ComponentCategory == RefDefinitions.ComponentCategory_e.BOUGHTOUT)
                this.Type = "BUY";
            else
                this.Type = "MFG";

			// Resets the user-edit flags. Their setters raise PropertyChanged, but nothing can be
			// subscribed during construction.
			this.IsValueUpdated = false;
            this.IsProcessCostUpdated = false;
            this.IsPartCostUpdated = false;
			this.componentType = (RefDefinitions.DfmDocType_e)ComponentType;
            this.State = (RefDefinitions.ComponentState_e)compState;
            this.IsComponentSelected = isCompSelected;
        }

        /// <summary>
        /// This method is used to set the value for Potential Cost Savings
        /// </summary>
        public void SetPotentialCostSavings( double currentPotentialCostSave)
        {
            PotentialCostsavings = currentPotentialCostSave;
        }

        /// <summary>
        /// This method is used to set Part cost
        /// </summary>
        public void SetPartCost(double currentPartCost)
        {
            // TotalCost follows from the unrounded cost, as in the constructor. Unlike
            // UpdatePartCost, this leaves IsPartCostUpdated unchanged.
            this.PartCost =  System.Convert.ToDecimal(currentPartCost);
            this.TotalCost = this.Quantity * System.Convert.ToDecimal(currentPartCost);
        }

        /// <summary>
        /// This method is used to set Process cost
        /// </summary>
        public void SetProcessCost(double currentProcessCost)
        {
            this.ProcessCost = currentProcessCost;
        }

        /// <summary>
        /// This method is used to update Part Cost
        /// </summary>
        public void UpdatePartCost( double changeInCost )
        {
            // Adds to the rounded PartCost, not the stored value. A stored 2.34567 plus 1 gives
            // 3.346. TotalCost is then rebuilt from that rounded value times Quantity.
            this.PartCost = this.PartCost + System.Convert.ToDecimal( changeInCost );
            this.TotalCost = this.PartCost * this.Quantity;

            // A zero change still recomputes TotalCost but does not set the flag. This method
            // never clears the flag.
            if( changeInCost != 0 )
                this.IsPartCostUpdated = true;
        }

        /// <summary>
        /// This method is used to update process Cost
        /// </summary>
        public void UpdateProcessCost( double changeInCost )
        {
            // Only RolledUpProcessCost moves; ProcessCost is untouched. The flag is set only for a
            // non-zero change.
            this.RolledUpProcessCost = this.RolledUpProcessCost + changeInCost;
            if (changeInCost != 0)
                this.IsProcessCostUpdated = true;
        }

        /// <summary>
        /// Property Event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Public so other code can raise notifications for any property name on this component.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }


    }
}
