/*
 * A widget that only passes its construction arguments to BaseWidgetControl and loads its XAML
 * content, with no handlers or state of its own.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using GUI;
using GUI.HelperClasses;
using GUI.Interface;
using GUI.ViewModels;

using GuiFramework;
using GuiFramework.RefDefinitions;

namespace GUI.View
{
    /// <summary>
    /// Interaction logic for BuyToFly.xaml
    /// </summary>
    public partial class BuyToFly : BaseWidgetControl
    {
        /// <summary>
        /// All behaviour comes from the base class and the view model passed in;
        /// InitializeComponent builds the XAML content once the base constructor has run.
        /// </summary>
        public BuyToFly(UIntPtr docID, string strTitle, Window parentWnd,
                        GuiFramework.RefDefinitions.WidgetWorkflow wdWorkflow,
                        GuiFramework.RefDefinitions.WidgetCategory wdCategory,
                        GuiFramework.RefDefinitions.WidgetType wdType,
                        BaseWidgetControlVM inViewModel)
            : base(docID, strTitle, parentWnd, wdWorkflow, wdCategory, wdType, inViewModel)
        {
            InitializeComponent();
        }
    }
}
