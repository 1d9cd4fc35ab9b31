/*
 * Pairs a number of years with the text shown for it.
 */
namespace GUI.ViewModels
{
    public class LifeCycle
    {
        public int YearsValue { get; set; }
        public string YearsString { get; set; }

        public LifeCycle(int yearsValue, string yearsString)
        {
            YearsValue = yearsValue;
            YearsString = yearsString;
        }

        /// <summary>
        /// Yields only the text, so callers of ToString show it instead of the type name.
        /// </summary>
        public override string ToString() => YearsString;

    }
}
