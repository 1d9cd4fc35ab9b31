/*
 * Loads one part's quantity rows, material record and material-dimension record through three
 * table helpers. For stock of shape 10 it then copies stock and part dimensions into private
 * properties for each quantity row. GetMaterialCost_Rectangle is separate and uses none of the
 * instance state. It reads a material's unit cost with SQL and passes the resulting stock cost to
 * a vendor price-break lookup. The copied values only hold data after CalculateMaterial has
 * succeeded, because that is where the helpers are filled.
 */
using JalviNor;
using System;

namespace JalviNor.PartCalculate {
	public class PartCalculateMaterial {
		
		/// <summary>
		/// The three helpers are created once per instance, and each CalculateMaterial call refills
		/// them. The properties below read from whatever the last successful GetData left in them.
		/// </summary>
		private readonly TablePartMaterial			tablePartMaterial			= new TablePartMaterial();
		private readonly TablePartMaterialDimension tablePartMaterialDimension	= new TablePartMaterialDimension();
		private readonly TablePartQuantity			tablePartQuantity			= new TablePartQuantity();


		/// <summary>
		/// Defaults are alternate key "-", state 1 and vendor "*". CalculateMaterial later
		/// overwrites the key and the state with its arguments.
		/// </summary>
		public PartCalculateMaterial() {
			this.AlternateKey	= "-";
			this.State			= 1;
			this.VendorNumber	= "*";
		}

		#region Properties
		string PartNumber {
			get;
			set;
		}

		string AlternateKey {
			get;
			set;
		}

		int Version {
			get;
			set;
		}

		int State {
			get;
			set;
		}
		
		int DetailNumber {
			get;
			set;
		}

		string SpeedFeed {
			get;
			set;
		}

		int StockShape {
			get;
			set;
		}

		string Plant {
			get;
			set;
		}

		double Quantity {
			get;
			set;
		}

		double ScrapRate {
			get;
			set;
		}

		double QuantityTotal {
			get;
			set;
		}

		double PriceBreak {
			get;
			set;
		}

		double TotalWeight {
			get;
			set;
		}

		double TotalStock {
			get;
			set;
		}

		string VendorNumber {
			get;
			set;
		}

		double StockLength {
			get;
			set;
		}

		double StockWidth {
			get;
			set;
		}

		double StockThickness {
			get;
			set;
		}

		double StockWallThickness {
			get;
			set;
		}

		double StockDensity {
			get;
			set;
		}

		double StockCrossSectionalArea {
			get;
			set;
		}

		double StockWeight {
			get;
			set;
		}

		double PartLength {
			get;
			set;
		}

		double PartWidth {
			get;
			set;
		}

		double PartThickness {
			get;
			set;
		}

		double PartCutoffAllowance {
			get;
			set;
		}

		double PartMinimumLeftover {
			get;
			set;
		}
		#endregion

		/// <summary>
		/// Quantities load first, then the material, then the dimensions. The method returns false
		/// at the first load that fails and leaves the later helpers unfilled. A false result from
		/// Convert_ShapeRectangle does not change the outcome, so the method returns true once all
		/// three loads succeed.
		/// </summary>
		public bool CalculateMaterial(string setPartNumber, string setAlternateKey, int setVersion, int setState, int setDetailNumber) {
			this.PartNumber		= setPartNumber;
			this.AlternateKey	= setAlternateKey;
			this.Version		= setVersion;
			this.State			= setState;
			this.DetailNumber	= setDetailNumber;

			if (!tablePartQuantity.FillQuantityArray(this.PartNumber, this.AlternateKey, this.Version, this.State)) {
				return false;
			}

			if (!tablePartMaterial.GetData(setPartNumber, setAlternateKey, setVersion, setState, setDetailNumber)) {
				return false;
			}
			if (!tablePartMaterialDimension.GetData(setPartNumber, setAlternateKey, setVersion, setState, setDetailNumber)) {
				return false;
			}
			this.StockShape = this.tablePartMaterial.Shape;
			// Plant and Quantity are overwritten on each pass. After the loop they hold the last
			// quantity row's values, and they keep their earlier values if the array is empty.
			foreach (PartQuantityArray myQtyArray in this.tablePartQuantity.MyQuantityArray) {
				this.Plant = myQtyArray.Plant;
				this.Quantity = myQtyArray.Quantity;
				// Only shape code 10 is mapped. For any other shape the stock and part fields keep
				// their earlier values.
				if (this.StockShape == 10) {
					if (!Convert_ShapeRectangle()) {
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Part dimensions do not come from the columns in name order: length is Dimension1, cutoff
		/// allowance Dimension2, minimum leftover Dimension3, width Dimension4 and thickness
		/// Dimension5. Keep this mapping if the columns change.
		/// </summary>
		private bool Convert_ShapeRectangle() {
			this.StockLength = this.tablePartMaterial.Length;
			this.StockWidth = this.tablePartMaterial.Dimension1;
			this.StockThickness = this.tablePartMaterial.Dimension2;
			this.StockWallThickness = this.tablePartMaterial.Dimension3;
			this.StockDensity = this.tablePartMaterial.Density;
			this.StockCrossSectionalArea = this.tablePartMaterial.CrossSectionalArea;
			this.StockWeight = this.tablePartMaterial.StockWeight;
			//Table Material Dimensions start here
			this.PartLength = this.tablePartMaterialDimension.Dimension1;
			this.PartWidth = this.tablePartMaterialDimension.Dimension4;
			this.PartThickness = this.tablePartMaterialDimension.Dimension5;
			this.PartCutoffAllowance = this.tablePartMaterialDimension.Dimension2;
			this.PartMinimumLeftover = this.tablePartMaterialDimension.Dimension3;

			return true;
		}

		private bool GetPriceBreak() {
			return true;
		}

		private bool Calculate() {
			return true;
		}

		/// <summary>
		/// Returns double.NaN when the cost query fails and 0.0 when the stored cost is zero. In
		/// both cases the vendor lookup is skipped. Otherwise it returns the vendor Price, not the
		/// raw stock cost.
		/// </summary>
		public double GetMaterialCost_Rectangle(string setPlant, double setQuantity, string setMaterial, int setUnit, double setStockWidth, double setStockThickness, double setStockLength) {
			double myPrice = 0.0;
			TableMaterialVendorPrice myTableMaterialVendorPrice = new TableMaterialVendorPrice();
			// The material name goes through ConvertToDoubleQuotes before it is concatenated into
			// the SQL text, while the unconverted name goes to GetPriceBreak.
			string myMaterial = StringFunctions.ConvertToDoubleQuotes(setMaterial);
			string sqlString = "SELECT Cost FROM ToolingCore_Materials WHERE Material = " + myMaterial + ";";
			Table myTable = new Table();
			double myCost;
			if (!myTable.GetSqlDouble(sqlString, out myCost)) {
				return double.NaN;
			}
			if (myCost.Equals(0.0)) {
				return 0.0;
			}
			// For example, length 10 × width 2 × thickness 0.5 × cost 3.0 × quantity 4 gives 120.
			// That value is passed as the price-break amount with the fixed plant code "01".
			double myStockCost = setStockLength * setStockWidth * setStockThickness * myCost * setQuantity;
			myTableMaterialVendorPrice.GetPriceBreak(setMaterial, "01", setPlant, setUnit, myStockCost);
			myPrice = myTableMaterialVendorPrice.Price;
			return myPrice;
		}
	}
}
