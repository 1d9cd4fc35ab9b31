using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace GUI.View
{
    /// <summary>
    /// Lays a TextBox over an EditableTextBlock, bound two-way to its Text, while it is edited.
    /// </summary>
    public class EditableTextBlockAdorner : Adorner
    {
        private readonly VisualCollection collection;
        private readonly TextBox textBox;
        private readonly TextBlock textBlock;

        public event KeyEventHandler TextBoxKeyUp
        {
            add { textBox.KeyUp += value; }
            remove { textBox.KeyUp -= value; }
        }

        public event RoutedEventHandler TextBoxLostFocus
        {
            add { textBox.LostFocus += value; }
            remove { textBox.LostFocus -= value; }
        }

        public event KeyboardFocusChangedEventHandler TextBoxLostKeyBoardFocus
        {
            add { textBox.LostKeyboardFocus += value; }
            remove { textBox.LostKeyboardFocus -= value; }
        }

        public EditableTextBlockAdorner(EditableTextBlock adornedElement)
            : base(adornedElement)
        {
            collection = new VisualCollection(this);
            textBlock = adornedElement;
            textBox = new TextBox();
            textBox.MaxLength = adornedElement.MaxLength;
            Binding binding = new Binding("Text") { Source = adornedElement, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged };
            textBox.SetBinding(TextBox.TextProperty, binding);
            collection.Add(textBox);
            textBox.Loaded += (sender, e) => { textBox.Focus(); textBox.SelectAll(); };
        }

        protected override Visual GetVisualChild(int index)
        {
            return collection[index];
        }

        protected override int VisualChildrenCount
        {
            get { return collection.Count; }
        }

        protected override Size MeasureOverride(Size constraint)
        {
            textBox.Measure(constraint);
            return new Size(textBlock.DesiredSize.Width, textBox.DesiredSize.Height);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            textBox.Arrange(new Rect(0, 0, textBlock.ActualWidth, finalSize.Height));
            return finalSize;
        }
    }
}
