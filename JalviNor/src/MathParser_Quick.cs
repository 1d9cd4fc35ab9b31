/*
 * Evaluates a formula string with CalcEngine, supplying a few fixed constants plus the name/value
 * pairs collected through Add. On each call QuickCalculate loads every collected pair into the
 * engine, parses and evaluates the formula, and turns any failure into a message box and a result
 * of 0.
 */
using CalcEngine;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JalviNor
{
    public class MathParser_Quick
    {
        /// <summary>
        /// Pairs accumulate across calls; nothing here clears them.
        /// </summary>
        private readonly List<QuickArray> listQuickArray = new();

        private readonly CalcEngine.CalcEngine calcEngine = new CalcEngine.CalcEngine();

        public MathParser_Quick()
        {
        }

        public double QuickCalculate(string newFormula)
        {
            // These are set before the empty-formula check and before the Add pairs, so a pair
            // with the same name replaces these values.
            calcEngine.Variables["vfPI"] = 3.141592653589793;
            calcEngine.Variables["vfNumber"] = 300.00;
            calcEngine.Variables["vfExpendBarDiameter"] = 10.00;
            calcEngine.Variables["vfRADIOMETRIC_ELECTRIC_CONVERT"] = EnumRegistryNumber.RADIOMETRIC_ELECTRIC_CONVERT;

            if (string.IsNullOrEmpty(newFormula))
            {
                return 0;
            }

            foreach (var part in listQuickArray)
            {
                // Numeric text is stored as a double so that arithmetic works, and other text
                // stays a string. A later pair with a name already used overwrites the earlier
                // value.
                if (StringFunctions.IsNumeric(part.Value))
                {
                    var doubleBuffer = Convert.ToDouble(part.Value);
                    calcEngine.Variables[part.VariableName] = doubleBuffer;
                }
                else
                {
                    calcEngine.Variables[part.VariableName] = part.Value;
                }
            }

            double result;
            try
            {
                var t = calcEngine.Parse(newFormula);
                var o = t.Evaluate();
                // The conversion sits inside the try, so a result that is not numeric also ends in
                // the message box and 0.
                result = Convert.ToDouble(o);
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowMessageBox(ex.Message, "計算錯誤", MessageBoxIcon.Asterisk);
                return 0;
            }

            return result;
        }

        public void Add(string setVariableName, string setValue)
        {
            var mathVariablePart = new QuickArray
            {
                VariableName = setVariableName,
                Value = setValue
            };

            listQuickArray.Add(mathVariablePart);
        }

    }

    class QuickArray
    {
        public string VariableName { get; set; }
        public string Value { get; set; }
    }

}
