using JalviNor;
using Xunit;

namespace Tests
{
    public class CalculationTests
    {
        [Fact]
        public void Round_UpNearDown_AndZeroRule()
        {
            Assert.Equal(4, Round.RoundDouble(3.33, 0, Round.RoundUp));
            Assert.Equal(3.3, Round.RoundDouble(3.33, 1, Round.RoundNear));
            Assert.Equal(3, Round.RoundDouble(3.9, 0, Round.RoundDown));
            // A result of zero becomes one unless a ZeroOK flag is given.
            Assert.Equal(1, Round.RoundDouble(0.2, 0, Round.RoundDown));
            Assert.Equal(0, Round.RoundDouble(0.2, 0, Round.RoundDownZeroOK));
        }

        [Fact]
        public void UnitConversion_LengthAndTime()
        {
            var conversion = new UnitConversion();
            Assert.Equal(25.4, conversion.GetUnitConvert(MyConstants.English, MyConstants.Metric, UnitConversion.Measure_in_mm));
            Assert.Equal(0.0393700787, conversion.GetUnitConvert(MyConstants.Metric, MyConstants.English, UnitConversion.Measure_in_mm));
            Assert.Equal(1.0, conversion.GetUnitConvert(MyConstants.Metric, MyConstants.Metric, UnitConversion.Measure_in_mm));
            Assert.Equal(3600, conversion.GetTimeConvert(UnitConversion.Measure_hour, UnitConversion.Measure_second));
        }

        [Fact]
        public void MathParserQuick_EvaluatesWithVariables()
        {
            var parser = new MathParser_Quick();
            parser.Add("Width", "2.5");
            parser.Add("Length", "4");
            Assert.Equal(10 + 300, parser.QuickCalculate("Width * Length + vfNumber"));
            Assert.Equal(0, parser.QuickCalculate(""));
        }

        [Fact]
        public void MathParserCalcEngine_FormulaResultFeedsLaterFormulas()
        {
            var parser = new MathParser_CalcEngine(false);
            parser.LoadVariable("SETUP", 1.5);
            parser.LoadVariable("RUN", "0.25");
            Assert.True(parser.LoadFormula("TIME", "SETUP + RUN * 10", 2, out double time));
            Assert.Equal(4.0, time);
            Assert.True(parser.LoadFormula("COST", "TIME * 60", -1, out double cost));
            Assert.Equal(240.0, cost);
            // Template rules are wrapped as IF(rule,0,1) by their callers.
            parser.LoadVariable("PLANT", "Main");
            Assert.Equal(0.0, parser.Evaluate("IF(AND(COST >= 240, PLANT = \"Main\"), 0, 1)"));
            Assert.Equal(8.0, parser.Evaluate("=2^3"));
            // A formula that cannot be evaluated reports false and zero.
            Assert.False(parser.LoadFormula("BAD", "NOSUCHVARIABLE * 2", -1, out double bad));
            Assert.Equal(0, bad);
        }

        [Fact]
        public void FunctionParse_SplitsFormulaAndRebuildsIt()
        {
            EngineDb.Use();
            var parse = new FunctionParse();
            parse.ParseFormula("(WIDTH + 2) * LENGTH");
            Assert.Equal("(WIDTH + 2) * LENGTH", parse.BuildFormula());
            var segments = parse.MyFormulaArray;
            Assert.Equal(8, segments[0].ParameterType);                            // open parenthesis
            Assert.Contains(segments, s => s.Parameter == "2" && s.ParameterType == 6);   // number
            Assert.Contains(segments, s => s.Parameter == ")" && s.ParameterType == 9);   // close parenthesis
        }

        [Fact]
        public void FunctionParse_FormulaStartingWithComma()
        {
            EngineDb.Use();
            var parse = new FunctionParse();
            parse.ParseFormula(", 2");
            Assert.Equal(", 2", parse.BuildFormula());
        }

        [Fact]
        public void PartCalcConstant_NameMatchesItsNumber()
        {
            Assert.Equal("toolCount", PartCalcConstant.GetName(PartCalcConstant.ToolCount));
            Assert.Equal("totalCost", PartCalcConstant.GetName(PartCalcConstant.TotalCost));
            Assert.Equal("SGA", PartCalcConstant.GetName(PartCalcConstant.SGA));
        }

        [Fact]
        public void StringFunctions_XmlAndFileNameConversions()
        {
            Assert.Equal("a &lt; b &amp;&amp; c &gt; d", StringFunctions.ConvertForXml("a < b && c > d"));
            Assert.Equal("Part_1_and_plus__A_B_C_D_E_F_G", StringFunctions.ConvertToFileName(" Part 1+ A:B/C\\D*E|F\"G "));
        }

        [Fact]
        public void Regression_LogarithmicFit()
        {
            // Points on y = 1 + 2 ln x.
            var regression = new Regression { InputValue = 16 };
            foreach (double x in new double[] { 1, 2, 4, 8 })
                regression.AddArrayEntry(x, 1 + 2 * System.Math.Log(x));
            Assert.True(regression.Calculate(out double value));
            Assert.Equal(1 + 2 * System.Math.Log(16), value, 6);
        }
    }
}
