/*
 * A TextBlock that can be switched into an editing state through the IsInEditMode dependency
 * property. Turning the property on attaches an EditableTextBlockAdorner to the element's adorner
 * layer, and that adorner's key-up and focus-loss events are routed back into this control.
 * Turning it off removes those adorners, records the current Text, and re-reads Text from its
 * binding. Losing focus ends editing. Return or Escape on empty Text restores the recorded text.
 * When trimming is enabled, tooltips are shown only if the text does not fit.
 */
using GuiFramework;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;

namespace GUI.View
{
    public class EditableTextBlock : TextBlock
    {
        /// <summary>
        /// Held per instance. It holds the text captured when edit mode last ended.
        /// </summary>
        private string textBlockText = string.Empty;
        public static readonly DependencyProperty IsInEditModeProperty =
            DependencyProperty.Register("IsInEditMode", typeof(bool), typeof(EditableTextBlock),
                                        new UIPropertyMetadata(false, IsInEditModeUpdate));

        public static readonly DependencyProperty MaxLengthProperty =
            DependencyProperty.Register("MaxLength", typeof(int), typeof(EditableTextBlock), new UIPropertyMetadata(0));

        private EditableTextBlockAdorner _adorner;

        public bool IsInEditMode
        {
            get { return (bool)GetValue(IsInEditModeProperty); }
            set { SetValue(IsInEditModeProperty, value); }
        }

        /// <summary>
        /// Change callback for IsInEditMode. It runs after the new value is stored, so reading
        /// IsInEditMode here gives the new state. The adorner is built once and its events are
        /// subscribed only at creation, so entering edit mode again does not add duplicate
        /// handlers.
        /// </summary>
        private static void IsInEditModeUpdate(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {

            var editableTextBlock = obj as EditableTextBlock;
            if (editableTextBlock != null)
            {
                var adornerLayer = AdornerLayer.GetAdornerLayer(editableTextBlock);

                if (editableTextBlock.IsInEditMode)
                {
                    if (editableTextBlock._adorner == null)
                    {
                        editableTextBlock._adorner = new EditableTextBlockAdorner(editableTextBlock);
                        editableTextBlock._adorner.TextBoxKeyUp += editableTextBlock.TextBoxKeyUp;
                        editableTextBlock._adorner.TextBoxLostFocus += editableTextBlock.TextBoxLostFocus;
                        editableTextBlock._adorner.TextBoxLostKeyBoardFocus += editableTextBlock.TextBoxLostKeyBoardFocus;
                    }

                    adornerLayer.Add(editableTextBlock._adorner);
                }
                else
                {
                    // GetAdorners gives null when the element has no adorners. OfType limits
                    // removal to this control's adorner type, so any other adorners stay attached.
                    Adorner[] adorners = adornerLayer.GetAdorners(editableTextBlock);
                    if (adorners != null)
                    {
                        foreach (Adorner adorner in adorners.OfType<EditableTextBlockAdorner>())
                        {
                            adornerLayer.Remove(adorner);
                        }
                    }
                    // The recorded text is taken before UpdateTarget, so it holds the displayed
                    // text as it was when editing ended, not the refreshed binding value.
                    editableTextBlock.textBlockText = editableTextBlock.Text;

                    var expression = editableTextBlock.GetBindingExpression(TextBlock.TextProperty);
                    if (expression != null)
                    {
                        expression.UpdateTarget();
                    }
                }
            }
        }

        public int MaxLength
        {
            get { return (int)GetValue(MaxLengthProperty); }
            set { SetValue(MaxLengthProperty, value); }
        }

        private void TextBoxLostFocus(object sender, RoutedEventArgs e)
        {
            IsInEditMode = false;
        }

        private void TextBoxLostKeyBoardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            IsInEditMode = false;
        }

        /// <summary>
        /// Both keys act only when Text is empty, and both restore the recorded text. Return keeps
        /// edit mode on, and Escape turns it off. For example, with "Layer1" recorded and the text
        /// cleared, Return shows "Layer1" and editing continues. With non-empty text neither key
        /// does anything here, so editing ends through focus loss.
        /// </summary>
        private void TextBoxKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (this.Text.CompareTo(string.Empty) == 0)
                {
                    this.Text = textBlockText;
                    IsInEditMode = true;
                }

            }
            else if (e.Key == Key.Escape)
            {
                if (this.Text.CompareTo(string.Empty) == 0)
                {
                    this.Text = textBlockText;
                    IsInEditMode = false;
                }
            }
        }

        /// <summary>
        /// Empty override: the base mouse-down handling is not run.
        /// </summary>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Setting Handled to true cancels the tooltip. With TextTrimming set to None the tooltip
        /// always opens.
        /// </summary>
        protected override void OnToolTipOpening(ToolTipEventArgs e)
        {
            if (TextTrimming != TextTrimming.None)
            {
                e.Handled = (IsTextTrimmed() == false);
            }
        }

        /// <summary>
        /// Measures the whole Text on one line with the current font and compares it to the
        /// rendered width. For example, 140 units of text in a 120-unit-wide block counts as
        /// trimmed.
        /// </summary>
        private bool IsTextTrimmed()
        {
            Typeface typeface = new Typeface(FontFamily, FontStyle, FontWeight, FontStretch);
            FormattedText formattedText = new FormattedText(Text, CultureInfo.CurrentCulture, FlowDirection, typeface, FontSize, Foreground);
            return (formattedText.Width > ActualWidth);
        }
    }
}
