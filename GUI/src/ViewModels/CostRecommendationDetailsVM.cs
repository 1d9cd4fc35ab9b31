/*
 * Holds the text of a cost recommendation for display and replaces it when a
 * recommendation-updated hint arrives; ShowHelp opens the cost help topic.
 */
using System;
using System.Linq;
using GuiFramework;
using GUI.HelperClasses;
using GUI.Interface;

namespace GUI.ViewModels
{
    class CostRecommendationDetailsVM : BaseWidgetControlVM
    {
        #region Properties

        public string CostRecommendationText
        {
            get
            {
                return costRecommendationText;
            }
            set
            {
                costRecommendationText = value;
                NotifyPropertyChanged("CostRecommendationText");
            }
        }

        #endregion Properties

        #region Private Variables

        private string costRecommendationText;

        #endregion Private Variables

        #region Constructor & Destructor

        public CostRecommendationDetailsVM()
        {
            // Starts empty, so the view shows nothing until the first recommendation hint.
            this.costRecommendationText = "";
        }

        #endregion Constructor & destructor

        #region Public Overridden functions

        /// <summary>
        /// Shows help to user
        /// </summary>
        public override void ShowHelp()
        {
            // Inventor uses OpenChmWithTopic and other CAD types use ShowHelp, both with topic
            // 1060.
            if (GuiFramework.RefDefinitions.CADTypes.eInventor == GUIApp.GetGuiAppInstance().CurrentCadType)
                ViewUtilities.OpenChmWithTopic("1060");
            else
                ViewUtilities.ShowHelp("1060");
        }

        /// <summary>
        /// Cleanup function, releases objects held and handles deregistering 
        /// from events
        /// </summary>
        public override void Cleanup()
        {
        }

        /// <summary>
        /// view update event raised for action on the viewport
        /// </summary>
        /// <param name="hint">hint information</param>
        /// <param name="hintData">hint data</param>
        public override void OnUpdate(IHint hint, params object[] hintData)
        {
            if (null == hint)
                return;

            if (GuiFramework.RefDefinitions.HintType.HINT_RECOMMENDATION_UPDATED == (GuiFramework.RefDefinitions.HintType)hint.GetHint())
            {
                // The hint needs at least two data items; with only one, the text stays unchanged.
                if (null != hintData && 1 < hintData.Count())
                {
                    // The first item becomes the text through ToString, and a null item clears it
                    // to an empty string; the property setter raises the change notice.
                    this.CostRecommendationText = null == hintData[0] ? string.Empty : hintData[0].ToString();
                }
            }
        }

        #endregion
    }
}
