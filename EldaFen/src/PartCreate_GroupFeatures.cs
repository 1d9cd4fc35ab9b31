/*
 * Expands each grouped operation into detail rows read from the template rule tables, numbers
 * those details within their operation group, then picks a map rule for each detail and attaches
 * the variables that rule maps. GroupFeatures runs the three steps in a fixed order:
 * UpdateDetailNumbers needs the detail list filled, and ProcessMapRules needs the stored XmlData
 * and loads the map tables itself before EvaluateRules reads them. EvaluateRules takes its match
 * keys from the FeatureType, ProcessCode, DetailCode and DetailName properties, which
 * ProcessMapRules sets before each call. When MyRegistry.SystemTest is set, each step is timed and
 * printed to the console.
 */
using JalviNor;
using JalviNor.Tables;
using System;
using System.Diagnostics;

namespace EldaFen
{
    public class PartCreate_GroupFeatures
    {
        /// <summary>
        /// Set at the start of each GroupFeatures call and read by the private steps, so they
        /// cannot run before it.
        /// </summary>
        private XmlData xmlData;
        /// <summary>
        /// Filled per part type in ProcessMapRules and scanned by EvaluateRules for the rule
        /// conditions of each detail.
        /// </summary>
        private readonly TableTemplateMap tableTemplateMap = new TableTemplateMap();
        /// <summary>
        /// Filled per part type in ProcessMapRules; its variable map rows say which feature
        /// variables a chosen map rule puts onto a detail.
        /// </summary>
        private readonly TableTemplateMapDetail tableTemplateMapDetail = new TableTemplateMapDetail();

        //===========================================================================
        private int FeatureType { get; set; }
        /// <summary>
        /// Together with FeatureType, these are the match keys for EvaluateRules; ProcessMapRules
        /// overwrites them for each detail, so they act as hidden parameters to that method.
        /// </summary>
        private int ProcessCode { get; set; }
        private int DetailCode { get; set; }
        private string DetailName { get; set; }

        //===========================================================================
        public bool GroupFeatures(XmlData setXmlData, ref PartCreate.PartCreateOperation listOperation, ref PartCreate.PartCreateDetail listDetail)
        {
            this.xmlData = setXmlData;
            // One lookup object serves every operation; its MyRuleDetailList is read straight
            // after the GetDetails call for that operation.
            TableTemplateRuleOperationDetail tableTemplateRuleOperationDetail = new TableTemplateRuleOperationDetail();
            // The three stopwatches time the detail expansion, the numbering and the map rules,
            // and are only started when MyRegistry.SystemTest is set.
            Stopwatch stopWatch1 = new Stopwatch();
            Stopwatch stopWatch2 = new Stopwatch();
            Stopwatch stopWatch3 = new Stopwatch();

            if (MyRegistry.SystemTest)
            {
                stopWatch1.Start();
            }

            //get detail groups for each operation group
            foreach (PartCreate.PartCreateOperation.Operation operation in listOperation.MyOperationList)
            {
                // Every detail row copies these operation fields, so a detail carries its
                // operation's group, feature, rule, work center and parent data.
                var setGroupId = operation.GroupId;
                var setFeatureIndex = operation.FeatureIndex;
                var setFeatureType = operation.FeatureType;
                var setRuleIndex = operation.RuleIndex;
                var setOperationIndex = operation.OperationIndex;
                var setFeatureName = operation.PartFeatureName;
                var setWorkCenter = operation.WorkCenter;
                var setOperationGroup = operation.OperationGroup;
                var setParentChildState = operation.ParentChildState;
                var setParentIndex = operation.ParentIndex;
                var setCombineLikeCount = operation.CombineLikeCount;

                //getting details for each operation
                tableTemplateRuleOperationDetail.GetDetails(this.xmlData.TemplateName, this.xmlData.PartType, setFeatureType, setRuleIndex, this.xmlData.MethodType, setOperationIndex);

                // The lookup is keyed by template, part type and method type from XmlData plus
                // this operation's feature type, rule index and operation index; an operation with
                // no matching rows adds no details.
                foreach (TableTemplateRuleOperationDetail.RuleDetailList item in tableTemplateRuleOperationDetail.MyRuleDetailList)
                {
                    int setDetailIndex = item.DetailIndex;
                    string itemName = item.ItemName;

                    // With method type 2 every detail goes into operation group 1 whatever the
                    // operation's own group; the change stays on the local copy for the rest of
                    // this operation's details.
                    if (this.xmlData.MethodType == 2)
                    {
                        setOperationGroup = 1;
                    }

                    // Add is called per detail in operation order and, within an operation, in
                    // lookup order.
                    listDetail.Add(setGroupId, setFeatureIndex, setFeatureType, setRuleIndex, setOperationIndex, setFeatureName, setWorkCenter, setOperationGroup, setDetailIndex, itemName, setParentChildState, setParentIndex, setCombineLikeCount);
                }
            }

            if (MyRegistry.SystemTest)
            {
                stopWatch1.Stop();
                stopWatch2.Start();
            }

            //give unique numbers to all detail groups
            UpdateDetailNumbers(ref listOperation, ref listDetail);

            if (MyRegistry.SystemTest)
            {
                stopWatch2.Stop();
                stopWatch3.Start();
            }

            //now load map rule variables
            ProcessMapRules(ref listDetail);

            if (MyRegistry.SystemTest)
            {
                stopWatch3.Stop();

                //print elapsed time
                TimeSpan t1 = stopWatch1.Elapsed;
                TimeSpan t2 = stopWatch2.Elapsed;
                TimeSpan t3 = stopWatch3.Elapsed;

                // Formats as hours:minutes:seconds.hundredths; for example 1234 ms gives
                // 00:00:01.23, because 234 / 10 is 23 in integer division.
                string elapsedTime1 = ($"{t1.Hours:00}:{t1.Minutes:00}:{t1.Seconds:00}.{t1.Milliseconds / 10:00}");
                string elapsedTime2 = ($"{t2.Hours:00}:{t2.Minutes:00}:{t2.Seconds:00}.{t2.Milliseconds / 10:00}");
                string elapsedTime3 = ($"{t3.Hours:00}:{t3.Minutes:00}:{t3.Seconds:00}.{t3.Milliseconds / 10:00}");

                Console.WriteLine("GroupFeatures............ " + elapsedTime1);
                Console.WriteLine("UpdateDetailNumbers...... " + elapsedTime2);
                Console.WriteLine("ProcessMapRules.......... " + elapsedTime3);
            }

            // Returns true whenever the steps complete; exceptions from the table lookups or the
            // rule engine propagate to the caller.
            return true;
        }

        //===========================================================================
        private void ProcessMapRules(ref PartCreate.PartCreateDetail listDetail)
        {
            // Both tables are loaded once per call for the current part type, before the loop,
            // since EvaluateRules reads tableTemplateMap for every detail.
            bool loaded1 = tableTemplateMap.FillRulesArray(this.xmlData.PartType);
            bool loaded2 = tableTemplateMapDetail.FillVariableMap2(this.xmlData.PartType);

            //process map rules for each detail
            foreach (PartCreate.PartCreateDetail.Detail item1 in listDetail.MyDetailList)
            {
                this.FeatureType = item1.FeatureType;
                // Map rules are looked up under process code 209 and detail code 0 for every
                // detail; only the feature type and detail name vary.
                this.ProcessCode = 209;
                this.DetailCode = 0;
                this.DetailName = item1.DetailName;
                // Yields the index of the first map rule that matches, or 0 when none does; only
                // variable map rows with that same rule index are applied below.
                item1.MapRuleIndex = EvaluateRules();

                foreach (TableTemplateMapDetail.VariableMap2 item2 in tableTemplateMapDetail.MyVariableMap2)
                {
                    //reject if not found in map
                    if (FeatureType != item2.FeatureType) { continue; }
                    if (ProcessCode != item2.ProcessCode) { continue; }
                    if (DetailCode != item2.DetailCode) { continue; }
                    // The detail name is matched case-sensitively here, while EvaluateRules
                    // matches it ignoring case.
                    if (DetailName != item2.DetailName) { continue; }
                    if (item1.MapRuleIndex != item2.RuleIndex) { continue; }

                    var variableName = item2.VariableName;
                    var featureAttribute = item2.FeatureAttribute;

                    // Rows with an empty feature attribute add nothing to the detail.
                    if (!string.IsNullOrEmpty(featureAttribute))
                    {
                        //check for non-attribute values
                        if (featureAttribute[0] != '<')
                        {
                            //check if this feature variable exists
                            foreach (XmlData.FeatureVariable item3 in this.xmlData.MyFeatureVariable)
                            {
                                // Only variables of the detail's own feature count, and the name
                                // must equal the attribute exactly (ordinal); the first such
                                // variable is added and the search stops, so later duplicates are
                                // ignored and a missing variable adds nothing.
                                if (item3.FeatureIndex != item1.FeatureIndex) { continue; }

                                var variableValue = item3.VariableValue;
                                var unitMeasure = item3.UnitMeasure;

                                if (string.CompareOrdinal(featureAttribute, item3.VariableName) != 0) { continue; }

                                {
                                    item1.Add(variableName, featureAttribute, variableValue, unitMeasure);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // An attribute starting with '<' is added as a name only, with an
                            // empty value and unit 0, without looking at the feature variables.
                            item1.Add(variableName, featureAttribute, String.Empty, 0);
                        }
                    }
                }
            }
        }

        //===========================================================================
        //initialize variables, load variables, evaluate rules
        private int EvaluateRules()
        {
            int lastRuleIndex;
            MathParser_CalcEngine mathParserCalcEngine;

            // A new engine per call, so variables loaded for one detail do not carry over to the
            // next; the header values set below are the same for every detail.
            mathParserCalcEngine = new MathParser_CalcEngine(false);

            mathParserCalcEngine.SetPartNumber(xmlData.PartNumber);
            mathParserCalcEngine.SetAlternateKey(xmlData.AlternateKey);
            mathParserCalcEngine.SetVersion(0);
            mathParserCalcEngine.SetState(1);
            mathParserCalcEngine.SetRoute("DEFAULT");
            mathParserCalcEngine.SetUnitDimensionDatabase(xmlData.PartUnit);
            mathParserCalcEngine.SetUnitDimensionPart(xmlData.PartUnit);
            mathParserCalcEngine.SetPlant(xmlData.Plant);
            mathParserCalcEngine.SetQuantity(xmlData.Quantity);
            mathParserCalcEngine.SetMaterial(xmlData.MaterialIndex, xmlData.SpeedFeed);

            // The first pass only counts matching rules, including ones with index 0 or below, so
            // a detail without any rule returns 0 before any variables are loaded.
            var countRules = 0;

            foreach (TableTemplateMap.RulesClass item in tableTemplateMap.MyRulesClass)
            {
                if (item.FeatureType != FeatureType) { continue; }
                if (item.ProcessCode != ProcessCode) { continue; }
                if (item.DetailCode != DetailCode) { continue; }
                if (string.Compare(item.DetailName, DetailName, StringComparison.OrdinalIgnoreCase) != 0) { continue; }
                countRules = countRules + 1;
            }

            if (countRules == 0) { return 0; }

            //load xml header variables
            foreach (XmlData.FeatureVariable item in xmlData.MyFeatureVariable)
            {
                // All feature variables of the part are loaded, not only those of the detail's
                // feature, and they reach the engine in list order.
                var key = item.VariableName;
                var value = item.VariableValue;
                mathParserCalcEngine.LoadVariable(key, value);
            }

            //check for default
            lastRuleIndex = 0;

            foreach (TableTemplateMap.RulesClass item in tableTemplateMap.MyRulesClass)
            {
                // Rules with index 0 or below are never evaluated, so a result of 0 can only mean
                // that no rule matched.
                if (item.RuleIndex <= 0) { continue; }
                if (item.FeatureType != FeatureType) { continue; }
                if (item.ProcessCode != ProcessCode) { continue; }
                if (item.DetailCode != DetailCode) { continue; }
                if (string.Compare(item.DetailName, DetailName, StringComparison.OrdinalIgnoreCase) != 0) { continue; }

                // The rule is wrapped as IF(rule,1,0) and the converted result treated as the
                // match flag; the first matching rule in table order wins.
                var rule = "IF(" + item.Rule + ",1,0)";
                var ruleIndex = item.RuleIndex;

                bool evaluateRule = Convert.ToBoolean(mathParserCalcEngine.Evaluate(rule));

                if (!evaluateRule) { continue; }

                lastRuleIndex = ruleIndex;
                break;
            }

            // Example: matching rules with indexes 4 then 2 in table order, where only rule 2's
            // condition holds, return 2; if neither holds, 0.
            return lastRuleIndex;
        }

        //===========================================================================
        private void UpdateDetailNumbers(ref PartCreate.PartCreateOperation listOperation, ref PartCreate.PartCreateDetail listDetail)
        {
            // For each operation, numbers from 1 every detail in that operation's operation group,
            // in list order; operations sharing a group repeat the same numbering, so a group with
            // details d1, d2, d3 ends with 1, 2, 3. Details whose operation group matches no
            // operation keep their DetailGroup.
            foreach (PartCreate.PartCreateOperation.Operation oitem in listOperation.MyOperationList)
            {
                int localDetailGroup = 0;

                foreach (PartCreate.PartCreateDetail.Detail ditem in listDetail.MyDetailList)
                {
                    if (oitem.OperationGroup != ditem.OperationGroup) { continue; }
                    ++localDetailGroup;
                    ditem.DetailGroup = localDetailGroup;
                }
            }
        }
    }
}
