/*
 * Widget view model for the rule chart; its constructor, cleanup and hint handler all have empty
 * bodies, so it keeps no state.
 */
using GUI.Interface;
using GuiFramework;
using GUI.HelperClasses;

namespace GUI.ViewModels
{
    //To build the control for showing rule chart.
    class RulesChartVM : BaseWidgetControlVM
    {
        #region Public Methods

        public RulesChartVM()
        {
        }

        public override void Cleanup()
        {            
        }

        /// <summary>
        /// Hints and their data are received here but ignored.
        /// </summary>
        public override void OnUpdate(IHint hint, params object[] hintData)
        {
            
        }
        #endregion
    }

   
}
