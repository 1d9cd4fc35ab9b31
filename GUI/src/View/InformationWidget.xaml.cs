using System;
using GuiFramework.RefDefinitions;
using GUI.ViewModels;

namespace GUI.View
{
    /// <summary>
    /// Interaction logic for InformationWidget.xaml
    /// </summary>
    public partial class InformationWidget : BaseWidgetControl
    {
        #region Constructor

        /// <summary>
        /// Creates a new instance of <see cref="InformationWidget"/>.
        /// </summary>
        /// <param name="docID">The document ID for this widget.</param>
        /// <param name="strTitle">The title displayed on the widget.</param>
        /// <param name="parentWnd">base for some user controls</param>
        /// <param name="wdWorkflow">the workflow this widget belongs to.</param>
        /// <param name="wdCategory">Where this widget is displayed, primary or secondary.</param>
        /// <param name="wdType">the information in this widget is a certain type. This specifies the type.</param>
        /// <param name="inViewModel">The view model of this widget.</param>
        public InformationWidget(nuint docID, string strTitle, System.Windows.Window parentWnd,
                                 WidgetWorkflow wdWorkflow, WidgetCategory wdCategory, WidgetType wdType,
                                 BaseWidgetControlVM inViewModel)
            : base(docID, strTitle, parentWnd, wdWorkflow, wdCategory, wdType, inViewModel)
        {
            // Height is set after InitializeComponent so this fixed small value replaces any
            // height the loaded XAML gives the widget, keeping it at Constants.SmallWidgetHeight.
            InitializeComponent();
            Height = Constants.SmallWidgetHeight;
        }
        #endregion Constructor

        /// <summary>
        /// Returns the height of the widget.
        /// </summary>
        /// <returns>Constants.SmallWidgetHeight, as this widget does not expand.</returns>
        public override double GetHeight()
        {
            // Returns the same constant the constructor assigns, so the reported height and the
            // actual Height stay equal; changing one without the other would make them disagree.
            return Constants.SmallWidgetHeight;
        }
    }
}
