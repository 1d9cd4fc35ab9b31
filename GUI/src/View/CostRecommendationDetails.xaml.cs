using System.Windows;
using System.Windows.Controls;

using GUI.ViewModels;
using GuiFramework;
using GuiFramework.RefDefinitions;

namespace GUI.View
{
    /// <summary>
    /// Interaction logic for CostRecommendationDetails.xaml
    /// </summary>
    public partial class CostRecommendationDetails : BaseWidgetControl
    {
        public CostRecommendationDetails(nuint docID, string strTitle, Window parentWnd,
                                WidgetWorkflow wdWorkflow, WidgetCategory wdCategory,
                                WidgetType wdType, BaseWidgetControlVM inViewModel) : base(docID, strTitle, parentWnd, wdWorkflow, wdCategory, wdType, inViewModel)
        {
            InitializeComponent();

            // The passed-in view model is the binding source.
            this.DataContext = inViewModel;

            Title = GUI.Properties.Resources.TitleCostRecommendationDetails;

            // The starting height matches GetHeight, so the widget shows only its header.
            this.Height = Constants.SmallWidgetHeight;
        }


        /// <summary>
        /// ovveride the get height method in order to have a header visible only widgets
        /// </summary>
        public override double GetHeight()
        {
            // Layout always receives this fixed small height, whatever the content size.
            return Constants.SmallWidgetHeight;
        }
    }
}
