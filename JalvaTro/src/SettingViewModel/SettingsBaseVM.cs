using JalvaTro.SettingsHelperClasses;

namespace JalvaTro.SettingViewModel
{
    /// <summary>
    /// Base of the settings pages' view models: each page refreshes itself from the data model
    /// when the settings window passes a hint on (after reset or upgrade).
    /// </summary>
    public class SettingsBaseVM
    {
        public virtual bool OnUpdate(IHint hint, params object[] hintData)
        {
            return false;
        }
    }
}
