/*
 * Computes cost totals for one part operation. ValidateData fills defaults and loads hourly rates.
 * Calculate turns those rates into per-second rates, loads setup times and operator count, sums
 * detail values into a 101-slot list indexed by detail type, and derives setup, labor and burden
 * slots. StoreArray then bulk-writes the nonzero slots. The caller sets the key, Operation, Plant,
 * quantities and Setups before calling Calculate. CalculateSF separately runs the detail-level
 * calculation for every detail of one operation.
 */
using JalviNor;
using System;
using System.Collections.Generic;

namespace JalviNor.PartCalculate
{
	public class PartCalculateOperation {
		
		/// <summary>
		/// Slot index equals detail Type. The list is rebuilt at the start of each Calculate.
		/// </summary>
		private readonly List<double> totalList =  new List<double>();

		public PartCalculateOperation() {
			this.AlternateKey = "-";
			this.State = 1;
			this.Route = "MTP_STD";
			this.LearningCurvePercent = 100.0;
		}

		public string PartNumber {
			get;
			set;
		}

		public string AlternateKey {
			get;
			set;
		}

		public int Version {
			get;
			set;
		}

		public int State {
			get;
			set;
		}

		public int Operation {
			get;
			set;
		}

		public string Plant {
			get;
			set;
		}

		public double Quantity {
			get;
			set;
		}

		public double ScrapPercent {
			get;
			set;
		}

		public double ScrapParts {
			get;
			set;
		}

		public double TotalQuantity {
			get;
			set;
		}

		public int Setups {
			get;
			set;
		}

		public double RunQuantity {
			get;
			set;
		}

		public string Route {
			get;
			set;
		}

		public double SetupRate {
			get;
			set;
		}

		public double LaborRate {
			get;
			set;
		}

		public double BurdenRate {
			get;
			set;
		}

		public double SetupTimeBase {
			get;
			set;
		}

		public double SetupTimeTool {
			get;
			set;
		}

		public double NumberOperators {
			get;
			set;
		}

		/// <summary>
		/// These per-second rates are assigned only when the hourly rate is positive. Otherwise
		/// they keep their previous value, which is zero on a new instance.
		/// </summary>
		private double SetupRateSecond {
			get;
			set;
		}

		private double LaborRateSecond {
			get;
			set;
		}

		private double BurdenRateSecond {
			get;
			set;
		}

		/// <summary>
		/// The default of 100 gives a learning-curve multiplier of exactly 1.
		/// </summary>
		public double LearningCurvePercent {
			get;
			set;
		}

		public bool Calculate() {
			this.totalList.Clear();
			// Indices 0 through 100 exist, 101 slots in all. A detail Type outside that range
			// throws ArgumentOutOfRangeException in the accumulation loop.
			for (int index1 = 0; index1 <= 100; index1++) {
				this.totalList.Add(0.0);
			}

			// Must run before the rate conversion below, because ValidateData is what loads
			// SetupRate, LaborRate and BurdenRate.
			if (!ValidateData()) {
				return false;
			}
			if (this.SetupRate > 0.0) {
				// For example, a rate of 72 per hour becomes 0.02 per second.
				this.SetupRateSecond = this.SetupRate / 3600.0;
			}
			if (this.LaborRate > 0.0) {
				this.LaborRateSecond = this.LaborRate / 3600.0;
			}
			if (this.BurdenRate > 0.0) {
				this.BurdenRateSecond = this.BurdenRate / 3600.0;
			}
			TablePartOperation myTablePartOperation = new TablePartOperation();
			// The boolean result is ignored, so SetupBase, SetupTool and NumberOperators are read
			// whether or not the lookup succeeded.
			myTablePartOperation.GetData_PartCalculate(this.PartNumber, this.AlternateKey, this.Version, this.State, this.Route, this.Operation, this.Plant);
			this.SetupTimeBase = myTablePartOperation.SetupBase;
			this.SetupTimeTool = myTablePartOperation.SetupTool;
			this.NumberOperators = myTablePartOperation.NumberOperators;

			TablePartTotalOperationDetail myPartTotalOperationDetail = new TablePartTotalOperationDetail();
			if (!myPartTotalOperationDetail.FillArray(this.PartNumber, this.AlternateKey, this.Version, this.State, this.Plant, this.RunQuantity, this.Operation, 0)) {
				return false;
			}
			foreach (TablePartTotalOperationDetail.PartTotalDetailArray explicitMyPKD in myPartTotalOperationDetail.MyPartTotalDetailArray) {
				TablePartTotalOperationDetail.PartTotalDetailArray fMyPKD = explicitMyPKD;
				int type = fMyPKD.Type;
				double sourceValue = fMyPKD.Value;
				// Details sharing a Type are summed into the same slot.
				this.totalList[type] += sourceValue;
			}

			double totalCost = this.totalList[1];
			// For example, slot 1 = 100, base 30, tool 5, slot 41 = 4 and 2 setups gives 100 + (30
			// + 5×4) × 2 = 200.
			totalCost += ((this.SetupTimeBase + this.SetupTimeTool * this.totalList[41]) * (double)this.Setups);

			TableCompanyPolicy myTableCompanyPolicy = new TableCompanyPolicy();
			// ValidateData guarantees Quantity is nonzero and TotalQuantity is at least 1, so this
			// division and the per-piece divisions below cannot divide by zero.
			if (myTableCompanyPolicy.GetValueYesNo("PDM_CalcByQuantity", "Yes")) {
				totalCost = totalCost / this.Quantity * this.TotalQuantity;
			}
			// Continuing the example, 200 × 3600 = 720000. At 0.02 per second, slot 3 becomes
			// 14400 and slot 4 becomes that divided by TotalQuantity.
			totalCost *= 3600.0;

			this.totalList[1] = totalCost;
			this.totalList[2] = totalCost / this.TotalQuantity;
			this.totalList[3] = totalCost * this.SetupRateSecond;
			this.totalList[4] = totalCost / this.TotalQuantity * this.SetupRateSecond;


			// The multiplier is 2 minus the percent over 100: 90% gives 1.1, 100% gives 1.0 and
			// 110% gives 0.9. It applies to slot pairs 13/14, 17/18, 29/30, 33/34, 44/45 and
			// 21/22.
			double LearningCurveMult = 2.0 - this.LearningCurvePercent / 100.0;

			// Learning Curve
			this.totalList[13] *= LearningCurveMult;
			this.totalList[14] *= LearningCurveMult;

			this.totalList[17] *= LearningCurveMult;
			this.totalList[18] *= LearningCurveMult;

			this.totalList[29] *= LearningCurveMult;
			this.totalList[30] *= LearningCurveMult;

			this.totalList[33] *= LearningCurveMult;
			this.totalList[34] *= LearningCurveMult;

			this.totalList[44] *= LearningCurveMult;
			this.totalList[45] *= LearningCurveMult;

			this.totalList[21] *= LearningCurveMult;
			this.totalList[22] *= LearningCurveMult;

			// Calculate Total Operation cost...
			if (Math.Abs(this.NumberOperators) <= 0.0) {
				// A zero operator count is treated as one, so the multiplication below leaves the
				// labor slots unchanged instead of zeroing them.
				this.NumberOperators = 1.0;
			}

			// Slots 44 and 45 take the learning-curve factor above but are not part of this
			// operator multiplication.
			this.totalList[13] *= this.NumberOperators;
			this.totalList[14] *= this.NumberOperators;

			this.totalList[17] *= this.NumberOperators;
			this.totalList[18] *= this.NumberOperators;

			this.totalList[29] *= this.NumberOperators;
			this.totalList[30] *= this.NumberOperators;

			this.totalList[33] *= this.NumberOperators;
			this.totalList[34] *= this.NumberOperators;

			this.totalList[21] *= this.NumberOperators;
			this.totalList[22] *= this.NumberOperators;

			// Slots 5 to 8 are six-slot group sums. Slots 7 and 8 are built from slots that
			// neither multiplier touches.
			this.totalList[5] = this.totalList[13] + this.totalList[17] + this.totalList[29] + this.totalList[33] + this.totalList[44] + this.totalList[21];
			this.totalList[6] = this.totalList[14] + this.totalList[18] + this.totalList[30] + this.totalList[34] + this.totalList[45] + this.totalList[22];
			this.totalList[7] = this.totalList[15] + this.totalList[19] + this.totalList[31] + this.totalList[35] + this.totalList[46] + this.totalList[23];
			this.totalList[8] = this.totalList[16] + this.totalList[20] + this.totalList[32] + this.totalList[36] + this.totalList[47] + this.totalList[24];

			// timeBurden is either 0 or the scaled setup total, depending on the policy. When it
			// is 0, slots 11 and 12 are unchanged.
			double timeBurden = 0.0;
			if (myTableCompanyPolicy.GetValueYesNo("MTP_BurdenTotalTime", "Yes")) {
				timeBurden = timeBurden + totalCost;
			}
			this.totalList[11] += (timeBurden * this.BurdenRateSecond);
			this.totalList[12] += (timeBurden / this.TotalQuantity * this.BurdenRateSecond);

			if (!StoreArray()) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Only a missing PartNumber or a failed rate lookup makes validation fail. Other blanks
		/// get defaults. Quantity is replaced only when it is exactly zero, so a negative value
		/// passes. The loaded rates always overwrite any rates the caller set.
		/// </summary>
		private bool ValidateData() {
			if (string.IsNullOrEmpty(this.PartNumber)) {
				return false;
			}
			if (string.IsNullOrEmpty(this.AlternateKey)) {
				this.AlternateKey = "-";
			}
			if (string.IsNullOrEmpty(this.Route)) {
				this.Route = "MTP_STD";
			}
			if (string.IsNullOrEmpty(this.Plant)) {
				this.Plant = "01";
			}
			if (this.Quantity.Equals(0.0)) {
				this.Quantity = 1.0;
			}
			if (this.TotalQuantity <= 0.0) {
				this.TotalQuantity = 1.0;
			}


			TablePartOperationRates myTablePartOperatorRates = new TablePartOperationRates();
			if (!myTablePartOperatorRates.GetRates(this.PartNumber, this.AlternateKey, this.Version, this.State, this.Operation, this.Plant)) {
				return false;
			}

			this.SetupRate = myTablePartOperatorRates.SetupRate;
			this.LaborRate = myTablePartOperatorRates.LaborRate;
			this.BurdenRate = myTablePartOperatorRates.BurdenRate;
			if (this.ScrapParts <= 0.0) {
				this.ScrapParts = 1.0;
			}
			return true;
		}

		/// <summary>
		/// Only slots 1 to 99 with nonzero values are written, so slots 0 and 100 are never stored.
		/// Header fields are set before AddArray, and the result of StoreListBulk decides success.
		/// </summary>
		private bool StoreArray() {
			TablePartTotalOperation myPartTotalOperation = new TablePartTotalOperation();
			myPartTotalOperation.ClearArray();
			myPartTotalOperation.PartNumber = this.PartNumber;
			myPartTotalOperation.AlternateKey = this.AlternateKey;
			myPartTotalOperation.Version = this.Version;
			myPartTotalOperation.State = this.State;
			myPartTotalOperation.Plant = this.Plant;
			myPartTotalOperation.RunQuantity = this.RunQuantity;
			myPartTotalOperation.Operation = this.Operation;
			for (int index1 = 1; index1 < 100; index1++) {
				double total = this.totalList[index1];
				if (!total.Equals(0.0)) {
					myPartTotalOperation.AddArray(this.Plant, this.RunQuantity, this.Operation, index1, total);
				}
			}
			if (!myPartTotalOperation.StoreListBulk()) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Uses the instance key fields with the given operation number. One detail calculator is
		/// reused, and only DetailNumber changes per row. It stops at the first detail that fails
		/// and returns true when the operation has no details.
		/// </summary>
		public bool CalculateSF(int setOperationNumber) {
			if (setOperationNumber <= 0) {
				return false;
			}
			
			TablePartDetail myPartDetail = new TablePartDetail();
			if (!myPartDetail.FillDetailArray(this.PartNumber, this.AlternateKey, this.Version, this.State, setOperationNumber)) {
				return false;
			}
			PartCalculateOperationDetail myPartCalculateDetail = new PartCalculateOperationDetail();
			myPartCalculateDetail.PartNumber = this.PartNumber;
			myPartCalculateDetail.AlternateKey = this.AlternateKey;
			myPartCalculateDetail.Version = this.Version;
			myPartCalculateDetail.State = this.State;
			myPartCalculateDetail.Operation = setOperationNumber;
			for (int index = 0; index < myPartDetail.MyOperationDetailArray.Count; index++) {
				myPartCalculateDetail.DetailNumber = myPartDetail.MyOperationDetailArray[index].DetailNumber;
				if (!myPartCalculateDetail.CalculateSF()) {
					return false;
				}
			}
			return true;
		}
	}
}
