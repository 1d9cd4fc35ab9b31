/*
 * A user control that holds a list of IWidget items in the WidgetItemsCollection dependency
 * property, which a plain property reads and writes through GetValue and SetValue.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using GUI.Interface;

namespace GUI.View
{
    /// <summary>
    /// Interaction logic for WidgetItemsControl.xaml
    /// </summary>
    public partial class WidgetItemsControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// No metadata is given, so the default is null and the getter returns null until a list is
        /// set or bound.
        /// </summary>
        public static readonly DependencyProperty WidgetItemsCollectionProperty =
            DependencyProperty.Register("WidgetItemsCollection", typeof(List<IWidget>), typeof(WidgetItemsControl));

        public WidgetItemsControl()
        {
            InitializeComponent();
        }

        public List<IWidget> WidgetItemsCollection
        {
            get { return (List<IWidget>) GetValue(WidgetItemsCollectionProperty); }
            set { SetValue(WidgetItemsCollectionProperty, value); }
        }
    }
}
