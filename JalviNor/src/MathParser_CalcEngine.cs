using System;
using System.Globalization;
using System.Windows.Forms;

namespace JalviNor
{
    /// <summary>
    /// Evaluates the formulas of a cost model and of the template rules on CalcEngine. The part,
    /// operation and material context is kept with the parser; the model's variables are loaded
    /// one by one, and each formula result is stored back under its own variable name so later
    /// formulas can use it.
    /// </summary>
    public class MathParser_CalcEngine
    {
        private readonly CalcEngine.CalcEngine calcEngine = new CalcEngine.CalcEngine();
        private readonly bool showErrors;

        public MathParser_CalcEngine(bool setShowErrors)
        {
            showErrors = setShowErrors;
        }

        public string PartNumber { get; private set; }
        public string AlternateKey { get; private set; }
        public int Version { get; private set; }
        public int State { get; private set; }
        public string Route { get; private set; }
        public int OperationNumber { get; private set; }
        public string WorkCenter { get; private set; }
        public int UnitDimensionDatabase { get; private set; }
        public int UnitDimensionPart { get; private set; }
        public double ShopRate2 { get; private set; }
        public int MaterialIndex { get; private set; }
        public string SpeedFeed { get; private set; }
        public string Plant { get; private set; }
        public double Quantity { get; private set; }
        public string FeatureName { get; private set; }
        public int OutputUnitTime { get; private set; }

        public void SetPartNumber(string value) => PartNumber = value;
        public void SetAlternateKey(string value) => AlternateKey = value;
        public void SetVersion(int value) => Version = value;
        public void SetState(int value) => State = value;
        public void SetRoute(string value) => Route = value;
        public void SetOperationNumber(int value) => OperationNumber = value;
        public void SetWorkCenter(string value) => WorkCenter = value;
        public void SetUnitDimensionDatabase(int value) => UnitDimensionDatabase = value;
        public void SetUnitDimensionPart(int value) => UnitDimensionPart = value;
        public void SetShopRate2(double value) => calcEngine.Variables["SHOPRATE2"] = ShopRate2 = value;
        public void SetPlant(string value) => Plant = value;
        public void SetQuantity(double value) => Quantity = value;
        public void SetFeatureName(string value) => FeatureName = value;
        public void SetOutputUnitTime(int value) => OutputUnitTime = value;

        public void SetMaterial(int setMaterialIndex, string setSpeedFeed)
        {
            MaterialIndex = setMaterialIndex;
            SpeedFeed = setSpeedFeed;
        }

        public void LoadVariable(string setName, double setValue)
        {
            calcEngine.Variables[setName] = setValue;
        }

        /// <summary>A numeric text is loaded as a number, any other text as a string.</summary>
        public void LoadVariable(string setName, string setValue)
        {
            if (StringFunctions.IsNumeric(setValue))
                calcEngine.Variables[setName] = Convert.ToDouble(setValue, CultureInfo.InvariantCulture);
            else
                calcEngine.Variables[setName] = setValue ?? string.Empty;
        }

        public void LoadVariableString(string setName, string setValue)
        {
            calcEngine.Variables[setName] = setValue ?? string.Empty;
        }

        /// <summary>
        /// Evaluates the formula, rounds it to the precision (none when negative), stores it under
        /// the variable name and returns true. An empty formula gives 0; a formula that cannot be
        /// evaluated gives 0 and false.
        /// </summary>
        public bool LoadFormula(string setName, string setFormula, int setPrecision, out double value)
        {
            value = 0;
            if (!string.IsNullOrWhiteSpace(setFormula))
            {
                try
                {
                    value = Convert.ToDouble(calcEngine.Evaluate(setFormula), CultureInfo.InvariantCulture);
                }
                catch (Exception ex)
                {
                    if (showErrors) ErrorCatch.ShowMessageBox(setName + ": " + ex.Message, "", MessageBoxIcon.Asterisk);
                    calcEngine.Variables[setName] = 0d;
                    return false;
                }
            }

            if (setPrecision >= 0)
                value = Math.Round(value, setPrecision);
            calcEngine.Variables[setName] = value;
            return true;
        }

        /// <summary>The value of an expression (a rule) with the variables loaded so far.</summary>
        public object Evaluate(string setExpression)
        {
            return calcEngine.Evaluate(setExpression);
        }
    }
}
