namespace JalvaTro.SettingsHelperClasses
{
    public interface IHint
    {
        HintType GetHint();
    }

    public class Hint : IHint
    {
        private readonly HintType hintType;

        public Hint(HintType inHintType)
        {
            hintType = inHintType;
        }

        public HintType GetHint()
        {
            return hintType;
        }
    }

    public enum HintType
    {
        APPLY_SETTING,
        RESET_SETTINGS,
        UPGRADE_SETTINGS,
        IS_SETTING_NODE_PRESENT,
        CAN_ENABLE_CABLING_RULES
    }

    /// <summary>
    /// Holds the host's callbacks and calls the one a hint stands for. A hint whose callback the
    /// host has not registered gives null.
    /// </summary>
    public class EventManager
    {
        public ApplySettingsDeleget ApplySettings { get; set; }
        public ResetSettingsDeleget ResetSettings { get; set; }
        public UpgradeSettingsDeleget UpgradeSettings { get; set; }
        public ValidatedatabaseConnectionDelegate ValidateDatabaseConnection { get; set; }
        public ValidateAnalyticsDatabaseConnectionDelegate ValidateAnalyticsDatabaseConnection { get; set; }
        public IsSettingNodePresentDelegate IsSettingNodePresent { get; set; }
        public CanEnableCablingRulesDelegate CanEnableCablingRules { get; set; }

        public object InvokeCallBack(IHint hint, params object[] hintData)
        {
            if (hint == null)
                return null;
            string firstArg = (hintData != null && hintData.Length > 0) ? hintData[0] as string : null;
            switch (hint.GetHint())
            {
                case HintType.APPLY_SETTING:
                    if (ApplySettings == null)
                        return null;
                    ApplySettings(JalvaTroApp.GetSettingGUIApp().GetDataModel());
                    return true;
                case HintType.RESET_SETTINGS:
                    if (ResetSettings == null)
                        return null;
                    ResetSettings(JalvaTroApp.GetSettingGUIApp().GetDataModel());
                    return true;
                case HintType.UPGRADE_SETTINGS:
                    if (UpgradeSettings == null)
                        return null;
                    UpgradeSettings(firstArg);
                    return true;
                case HintType.IS_SETTING_NODE_PRESENT:
                    return (IsSettingNodePresent != null) ? (object)IsSettingNodePresent(firstArg) : null;
                case HintType.CAN_ENABLE_CABLING_RULES:
                    return (CanEnableCablingRules != null) ? (object)CanEnableCablingRules() : null;
            }
            return null;
        }
    }
}
