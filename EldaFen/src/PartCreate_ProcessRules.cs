/*
 * Assigns a rule group to every feature of the part by evaluating the template's rules for the
 * feature's type against that feature's variables. ProcessRules loads the rule table once for the
 * template and part type, then calls EvaluateRules per feature and stores the result in the
 * feature's RuleGroup. EvaluateRules skips the engine when a feature type has no rules or a single
 * rule, and otherwise returns the index of the first rule whose condition holds. With the trace
 * flag set, each feature's evaluation is timed, printed and logged.
 */
using JalviNor;
using JalviNor.Tables;
using System;
using System.Diagnostics;
using System.Globalization;

namespace EldaFen
{
    public class PartCreate_ProcessRules
    {
        /// <summary>
        /// Set by ProcessRules and read by EvaluateRules for part data and feature variables.
        /// </summary>
        private XmlData xmlData;
        private readonly TableTemplateRule tableTemplateRule = new TableTemplateRule();

        //===========================================================================
        public PartCreate_ProcessRules()
        {
            // Read once at construction, so later changes to MyRegistry.SystemTest do not affect
            // an existing instance.
            SaveTraceLog = MyRegistry.SystemTest;
        }

        //===========================================================================
        private bool SaveTraceLog { get; }

        //===========================================================================
        public void ProcessRules(ref XmlData setXmlData)
        {
            this.xmlData = setXmlData;

            //load rules array
            bool loaded = tableTemplateRule.FillArray(this.xmlData.TemplateName, this.xmlData.PartType, 0);

            // The table holds rules for all feature types of this template and part type;
            // EvaluateRules filters it per feature.
            try
            {
                for (int index = 0; index < this.xmlData.MyFeature.Count; index++)
                {
                    Stopwatch sw = new Stopwatch();

                    if (SaveTraceLog)
                    {
                        sw.Start();
                    }

                    var item = this.xmlData.MyFeature[index];
                    
                    var setFeatureType = item.FeatureType;
                    var setFeatureIndex = item.FeatureIndex;

                    // The feature's FeatureIndex is passed as the line number that selects its
                    // variables.
                    item.RuleGroup = EvaluateRules(setFeatureType, setFeatureIndex);

                    // Writing the item back keeps the new RuleGroup even if Feature is a value
                    // type, where item would be a copy.
                    this.xmlData.MyFeature[index] = item;

                    if (SaveTraceLog)
                    {
                        sw.Stop();

                        TimeSpan t = sw.Elapsed;
                        var elapsedTime = ($"{t.Hours:00}:{t.Minutes:00}:{t.Seconds:00}.{t.Milliseconds / 10:00}");
                        var trace = "ProcessRules............ " + elapsedTime;
                        Console.WriteLine(trace);
                        LogFile.Write(trace, string.Empty);
                    }
                }
            }
            catch (Exception ex)
            {
                // Callers receive an ApplicationException carrying only the message text; the
                // original exception's type and stack are not attached.
                LogFile.WriteDebug("ProcessRules(Exception): " + ex.Message);
                throw new ApplicationException(ex.Message);
            }
        }

        //===========================================================================
        private int EvaluateRules(int setFeatureType, int setLineNumber)
        {
            MathParser_CalcEngine mathParserCalcEngine = new MathParser_CalcEngine(true);

            mathParserCalcEngine.SetPartNumber(this.xmlData.PartNumber);
            mathParserCalcEngine.SetAlternateKey(this.xmlData.AlternateKey);
            mathParserCalcEngine.SetVersion(0);
            mathParserCalcEngine.SetState(1);
            mathParserCalcEngine.SetRoute("DEFAULT");
            mathParserCalcEngine.SetUnitDimensionDatabase(this.xmlData.PartUnit);
            mathParserCalcEngine.SetUnitDimensionPart(this.xmlData.PartUnit);
            mathParserCalcEngine.SetPlant(this.xmlData.Plant);
            mathParserCalcEngine.SetQuantity(this.xmlData.Quantity);

            //count matching records
            var ruleCount = 0;
            var localSetMapGroup = 0;

            // Counts rules of this feature type and remembers the index of the last one seen,
            // which is used only when there is exactly one.
            foreach (TableTemplateRule.RuleList item1 in tableTemplateRule.MyRuleList)
            {
                if (item1.FeatureType != setFeatureType) { continue; }
                ruleCount++;
                localSetMapGroup = item1.RuleIndex;
            }

            // Feature type 0 always gets rule group 0.
            if (ruleCount == 0 || setFeatureType == 0) { return 0; }

            // A single rule is taken without evaluating it: index 1 maps to 0 and any other index
            // is returned as is, e.g. a lone rule with index 3 gives 3.
            if (ruleCount == 1)
            {
                if (localSetMapGroup == 1) { return 0; }
                return localSetMapGroup;
            }

            //load variables from featurevariable array
            foreach (XmlData.FeatureVariable item in xmlData.MyFeatureVariable)
            {
                // Only variables belonging to this feature are loaded.
                if (item.FeatureIndex != setLineNumber) { continue; }
                var key = item.VariableName;
                var value = item.VariableValue;
                mathParserCalcEngine.LoadVariable(key, value);
            }

            // Quantity is formatted with the invariant culture, so a fractional value reaches the
            // engine with a decimal point, not a comma; RuleIndex, PLANT and QUANTITY are loaded
            // after the feature variables.
            mathParserCalcEngine.LoadVariable("RuleIndex", "0");
            var plant = this.xmlData.Plant;
            var quantity = Convert.ToString(this.xmlData.Quantity, CultureInfo.InvariantCulture);
            mathParserCalcEngine.LoadVariable("PLANT", plant);
            mathParserCalcEngine.LoadVariable("QUANTITY", quantity);

            //check for default
            var lastRuleIndex = 0;

            for (var rcindex = 0; rcindex < tableTemplateRule.MyRuleList.Count; rcindex++)
            {
                if (tableTemplateRule.MyRuleList[rcindex].FeatureType != setFeatureType) { continue; }
                // Rules with index 0 or below and rules with empty text are skipped; the first
                // remaining rule in table order whose IF(...,1,0) wrapper evaluates true decides
                // the result, and 0 is returned when none does.
                if (tableTemplateRule.MyRuleList[rcindex].RuleIndex <= 0) { continue; }

                var rule1 = tableTemplateRule.MyRuleList[rcindex].Rules;
                if (string.IsNullOrEmpty(rule1)) { continue; }

                var rule2 = "IF(" + rule1 + ",1,0)";
                bool evaluateRule2 = Convert.ToBoolean(mathParserCalcEngine.Evaluate(rule2));

                if (!evaluateRule2) { continue; }

                lastRuleIndex = tableTemplateRule.MyRuleList[rcindex].RuleIndex;
                break;
            }

            return lastRuleIndex;
        }
    }
}
