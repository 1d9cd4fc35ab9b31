using System.Collections.Generic;
using System.Linq;
using ElteNex;
using Xunit;
using ValueType = ElteNex.ValueType;

namespace Tests.ElteNex
{
    public class RuleCreationFrameworkVMTests
    {
        private static RuleCreationFrameworkVM VmWithColumns()
        {
            var vm = new RuleCreationFrameworkVM { SupportedOperators = new List<string> { "=", "ANY", ">=", "Range" } };
            vm.SelectedConstraints.Add(new DFXConstraintData { ConstraintName = "Size", ConstraintExpression = "Hole.Size", ConstraintSelectedOpearator = "=" });
            vm.Parameters.Add(new DFXParameterExpression { ParamName = "Depth", ParamExpression = "Hole.Depth", ParamOperator = ">=" });
            return vm;
        }

        [Fact]
        public void EnteringTheValuesStageBuildsBothTablesAndKeepsEnteredValues()
        {
            var vm = VmWithColumns();
            vm.CurrentStage = RuleStage.Values;

            Assert.Equal(new[] { "Size", "Depth", "DepthAlertValue", "LabelColumnName" },
                vm.ParameterAndConstraintsValues.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
            Assert.Equal("Hole.Depth", vm.SelectedParametersAndConstraintsData.Rows[0]["Depth"]);
            Assert.Equal(">=", vm.SelectedParametersAndConstraintsData.Rows[1]["Depth"]);
            Assert.Equal(1, vm.ParameterAndConstraintsValues.Rows.Count);

            vm.ParameterAndConstraintsValues.Rows[0]["Size"] = "M6";
            vm.Parameters.Add(new DFXParameterExpression { ParamName = "Width", ParamExpression = "Hole.Width", ParamOperator = "=" });
            vm.CurrentStage = RuleStage.Values;
            Assert.Equal("M6", vm.ParameterAndConstraintsValues.Rows[0]["Size"]);
            Assert.True(vm.ParameterAndConstraintsValues.Columns.Contains("Width"));
            Assert.Equal(2, vm.ParameterAndConstraintsValues.Rows.Count);
        }

        [Fact]
        public void SavedRuleFillsTheGridsAndIsCollectedBack()
        {
            var saved = new RuleData();
            foreach (var row in new[] { new[] { "", "5", "4" }, new[] { "M8", "7", "6" } })
                saved.RuleParameters.Add(new DFXRuleParameter
                {
                    Constraints = { new DFXParameterConstraint { Name = "Size", ParamExp = "Hole.Size", SelectedOperator = (int)OperatorType.DFX_IN, SelectedValue = row[0] } },
                    Expressions = { new DFXParameterExpression { ParamName = "Depth", ParamExpression = "Hole.Depth", ParamOperator = ">=", RecommendedValue = row[1], AlertValue = row[2], Label = "deep" } }
                });
            var vm = new RuleCreationFrameworkVM { SupportedOperators = new List<string> { "=", "ANY" }, RuleName = "Hole depth", AllowLabel = true };

            vm.PopulateParametersData(saved);

            Assert.Equal("ANY", vm.SelectedConstraints.Single().ConstraintSelectedOpearator);
            Assert.Equal("5", vm.SelectedParametersAndConstraintsData.Rows[2]["Depth"]);
            Assert.Equal("M8", vm.ParameterAndConstraintsValues.Rows[0]["Size"]);
            Assert.Equal("6", vm.ParameterAndConstraintsValues.Rows[0]["DepthAlertValue"]);
            Assert.Equal(2, vm.ParameterAndConstraintsValues.Rows.Count);

            var collected = new RuleData();
            vm.CollectRuleData(ref collected);
            Assert.Equal("Hole depth", collected.RuleName);
            Assert.True(collected.UseLabel);
            Assert.Equal("", collected.HelpFilePath);
            Assert.Equal("Hole.Depth", collected.Parameters.Single().ParamExpression);
        }

        [Fact]
        public void AStoredRuleIsEditedThroughTheStagesAndCollectedForOnOK()
        {
            var stored = new RuleData { RuleName = "Hole depth", Module = "Milling" };
            foreach (var row in new[] { new[] { "", "5" }, new[] { "M8", "7" } })
                stored.RuleParameters.Add(new DFXRuleParameter
                {
                    Constraints = { new DFXParameterConstraint { Name = "Size", ParamExp = "Hole.Size", SelectedOperator = (int)OperatorType.DFM_OPERATOR_EQUAL, SelectedValue = row[0] } },
                    Expressions = { new DFXParameterExpression { ParamName = "Depth", ParamExpression = "Hole.Depth", ParamOperator = ">=", RecommendedValue = row[1] } }
                });
            var vm = new RuleCreationFrameworkVM { SupportedOperators = new List<string> { "=", ">=" }, RuleName = stored.RuleName, SelectedModule = stored.Module };
            vm.PopulateParametersData(stored);

            // ScrollThroughStages: each stage in turn; the Parameters stage gives each grid its blank entry row
            for (var stage = RuleStage.Details; vm.CurrentStage != RuleStage.Values; stage = stage.Next())
            {
                vm.CurrentStage = stage;
                if (stage == RuleStage.Parameters)
                {
                    vm.Parameters.Add(new DFXParameterExpression());
                    vm.SelectedConstraints.Add(new DFXConstraintData());
                    vm.FilterParameters.Add(new DFXFilterParameter());
                    vm.AdditionalInfoParameters.Add(new DFXAdditionalInfoParam());
                }
            }

            Assert.Equal(new[] { "Size", "Depth", "DepthAlertValue", "LabelColumnName" },
                vm.ParameterAndConstraintsValues.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
            Assert.Equal("5", vm.SelectedParametersAndConstraintsData.Rows[2]["Depth"]);
            Assert.Equal("M8", vm.ParameterAndConstraintsValues.Rows[0]["Size"]);
            vm.ParameterAndConstraintsValues.Rows[0]["Depth"] = "9";

            Assert.Equal("9", vm.ParameterAndConstraintsValues.Rows[0]["Depth"]);

            // the rule OK hands to GUIApp.OnOK (GUIApp itself holds the WPF windows, which Mono cannot load)
            var rule = new RuleData();
            vm.CollectRuleData(ref rule);
            Assert.Equal("Hole depth", rule.RuleName);
            Assert.Equal("Milling", rule.Module);
            Assert.Equal("Hole.Depth", rule.Parameters.Single().ParamExpression);
        }

        [Fact]
        public void RowsWithTheSameConditionValuesAreGroupedAsDuplicates()
        {
            var vm = VmWithColumns();
            vm.CurrentStage = RuleStage.Values;
            var table = vm.ParameterAndConstraintsValues;
            table.Rows.Clear();
            foreach (var values in new[] { new[] { "M6", "1" }, new[] { "M8", "2" }, new[] { " m6", "3" }, new[] { "", "" } })
                table.Rows.Add(values[0], values[1], "", "");
            var rule = new RuleData();
            var messages = new List<string>();

            List<List<int>> groups;
            int next = vm.CheckDuplicateValues(1, messages, ref rule, out groups, false);

            Assert.Equal(new[] { 0, 2 }, groups.Single());
            Assert.Equal(2, next);
            Assert.Contains("rows 1, 3", messages.Single());

            vm.CheckDuplicateValues(1, messages, ref rule, out groups, true);
            Assert.Single(messages);
        }

        [Fact]
        public void AValueIsCheckedForItsTypeOperatorAndLimits()
        {
            var vm = new RuleCreationFrameworkVM();
            DFXValidationError Check(ValueType type, OperatorType op, string value, string min = "", string max = "")
                => vm.IsValidInputData(type, ParamType.DFM_PARAM_LINEARUNIT, op, value, min, max, false, false);

            Assert.Equal(DFXValidationError.DFM_NO_ERROR, Check(ValueType.DFM_DOUBLE, OperatorType.DFX_CHECK_RANGE, "1.5 : 3"));
            Assert.Equal(DFXValidationError.DFM_RANGE_NO_COLAN, Check(ValueType.DFM_DOUBLE, OperatorType.DFX_CHECK_RANGE, "1.5"));
            Assert.Equal(DFXValidationError.DFM_RANGE_NO_VALUE_BOTH_SIDES, Check(ValueType.DFM_INT, OperatorType.DFX_CHECK_RANGE, "1:"));
            Assert.Equal(DFXValidationError.DFM_RANGE_LHS_GREATER_THAN_RHS, Check(ValueType.DFM_INT, OperatorType.DFX_CHECK_RANGE, "5:2"));
            Assert.Equal(DFXValidationError.DFM_VALUE_NOT_IN_RANGE, Check(ValueType.DFM_INT, OperatorType.DFX_CHECK_RANGE, "1:20", "0", "10"));
            Assert.Equal(DFXValidationError.DFM_VALUE_NOT_IN_RANGE, Check(ValueType.DFM_DOUBLE, OperatorType.DFM_OPERATOR_GE, "0.5", "1"));
            Assert.Equal(DFXValidationError.DFM_VALUE_NOT_IN_RANGE, Check(ValueType.DFM_INT, OperatorType.DFM_OPERATOR_GE, "-3"));
            Assert.Equal(DFXValidationError.DFM_INT_INVALID_VALUE, Check(ValueType.DFM_INT, OperatorType.DFM_OPERATOR_EQUAL, "2.5"));
            Assert.Equal(DFXValidationError.DFM_DOUBLE_MULTIPLE_DECIMALS, Check(ValueType.DFM_DOUBLE, OperatorType.DFM_OPERATOR_EQUAL, "1.2.3"));
            Assert.Equal(DFXValidationError.DFM_BOOL_INVALID_VALUE, Check(ValueType.DFM_BOOL, OperatorType.DFM_OPERATOR_EQUAL, "maybe"));
            Assert.Equal(DFXValidationError.DFM_STRING_INVALID_VALUE, Check(ValueType.DFM_CSTRINGPTR, OperatorType.DFM_OPERATOR_EQUAL, "a<b"));
            Assert.Equal(DFXValidationError.DFM_NO_ERROR, Check(ValueType.DFM_INT, OperatorType.DFX_IN, "x,y"));
            Assert.Equal(DFXValidationError.DFM_NO_ERROR, vm.IsValidInputData(ValueType.DFM_INT, ParamType.DFM_PARAM_NONE, OperatorType.DFM_OPERATOR_GE, "width*2", "", "", false, true));
        }

        [Fact]
        public void TypedTextIsFilteredPerCharacterAndWholeTextPerType()
        {
            var vm = new RuleCreationFrameworkVM();
            Assert.True(vm.IsValidInteger("12", false));
            Assert.False(vm.IsValidInteger("1:2", false));
            Assert.True(vm.IsValidInteger("1:2", true));
            Assert.False(vm.IsValidDouble("1,5", false));
            Assert.True(vm.IsValidBool("Tru"));
            Assert.False(vm.IsValidBool("x"));
            Assert.False(vm.IsValidIntegerInput("-1"));
            Assert.False(vm.IsValidDoubleInput("1.2.3"));
            Assert.True(vm.IsValidRangeInput("1:2"));
            Assert.False(vm.IsValidRangeInput("2:1"));
        }

        [Fact]
        public void OneBlankEntryRowIsKeptAtTheEndOfTheValues()
        {
            var vm = VmWithColumns();
            vm.CurrentStage = RuleStage.Values;
            Assert.False(vm.AddEmptyRow());
            Assert.Equal(0, vm.GetLastEmptyRow());

            vm.ParameterAndConstraintsValues.Rows[0]["Depth"] = "3";
            Assert.Equal(-1, vm.GetLastEmptyRow());
            Assert.True(vm.AddEmptyRow());
            Assert.Equal(1, vm.GetLastEmptyRow());
        }

        [Fact]
        public void OperatorTextMapsToItsCodeAndStagesStepWithinBounds()
        {
            Assert.Equal((int)OperatorType.DFX_CHECK_RANGE, DataUtilities.GetOperator(" range "));
            Assert.Equal((int)OperatorType.DFX_IN, DataUtilities.GetOperator("ANY"));
            Assert.Equal((int)OperatorType.DFM_OPERATOR_LE, DataUtilities.GetOperator("<="));
            Assert.Equal((int)OperatorType.DFM_OPERATOR_NOCOMPARE, DataUtilities.GetOperator("?"));
            Assert.False(DataUtilities.IsValidRowContents(new List<object> { "", " ", System.DBNull.Value }));

            Assert.Equal(RuleStage.Parameters, RuleStage.Details.Next());
            Assert.Equal(RuleStage.Values, RuleStage.Values.Next());
            Assert.Equal(RuleStage.Details, RuleStage.Details.Previous());
        }
    }
}
