using GuiFramework.RefDefinitions;

namespace GUI.Interface
{
    /// <summary>
    /// A notification passed from the host and the views to the widget manager, the main window
    /// and every widget.
    /// </summary>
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
}
