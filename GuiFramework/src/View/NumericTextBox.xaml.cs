using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

/// <summary>
/// Behavior class for NumericTextbox and it has text numeric value,allow flaotating number,max value and min value attached properties.
/// </summary>
namespace GUI.View
{
    /// <summary>
    /// Interaction logic for NumericTextBox.xaml
    /// </summary>
    public partial class NumericTextBox : System.Windows.Controls.UserControl
    {
        public static readonly DependencyProperty NumericTextProperty =
            DependencyProperty.RegisterAttached("NumericText", typeof(string), typeof(NumericTextBox), new FrameworkPropertyMetadata(String.Empty));

        public static readonly DependencyProperty AllowFloatingNumberProperty =
            DependencyProperty.RegisterAttached("AllowFloatingNumber", typeof(bool), typeof(NumericTextBox), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// NaN is the default for both limits and means no limit on that side, because IsNumInRange
        /// skips any bound that is NaN.
        /// </summary>
        public static readonly DependencyProperty MaxValueProperty =
            DependencyProperty.RegisterAttached("MaxValue", typeof(double), typeof(NumericTextBox), new FrameworkPropertyMetadata(double.NaN));

        public static readonly DependencyProperty MinValueProperty =
            DependencyProperty.RegisterAttached("MinValue", typeof(double), typeof(NumericTextBox), new FrameworkPropertyMetadata(double.NaN));

        public string NumericText
        {
            get { return (string)GetValue(NumericTextProperty); }
            set { SetValue(NumericTextProperty, value); }
        }

        public bool AllowFloatingNumber
        {
            get { return (bool)GetValue(AllowFloatingNumberProperty); }
            set { SetValue(AllowFloatingNumberProperty, value); }
        }

        public double MaxValue
        {
            get { return (double)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }

        public double MinValue
        {
            get { return (double)GetValue(MinValueProperty); }
            set { SetValue(MinValueProperty, value); }
        }

        public NumericTextBox()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Accepts both top-row and number-pad digits. This relies on D0 to D9 and NumPad0 to
        /// NumPad9 each being contiguous in the Key enum.
        /// </summary>
        private bool IsNumberKey(System.Windows.Input.Key inKey)
        {
            if (inKey < Key.D0 || inKey > Key.D9)
            {
                if (inKey < Key.NumPad0 || inKey > Key.NumPad9)
                {
                    return false;
                }
            }

            return true;
        }

        private bool IsDelOrBackspaceOrTabKey(System.Windows.Input.Key inKey)
        {
            return inKey == Key.Delete || inKey == Key.Back || inKey == Key.Tab || (AllowFloatingNumber && inKey == Key.Decimal);
        }

        private void OnKeyDownhandler(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Any other key is marked handled. When the key is not handled, NumericText takes the
            // text as it stands before this key edits it.
            e.Handled = !IsNumberKey(e.Key) && !IsDelOrBackspaceOrTabKey(e.Key);
            if (!e.Handled)
                NumericText = numericTextBox.Text;
        }

        /// <summary>
        /// Find whether a given number falls in the range of min and max values
        /// </summary>
        /// <param name="newNum"></param>
        /// <returns>Returns true if the given number falls in the range.</returns>
        public bool IsNumInRange(string newNum)
        {
            // Text that does not parse, such as an empty box, counts as in range. Both bounds are
            // exclusive, so with MinValue 0 an entry of 0 is rejected.
            double uVal = double.MinValue;
            if (double.TryParse(newNum, out uVal))
            {
                if (!double.IsNaN(MinValue) && uVal <= MinValue)
                {
                    return false;
                }
                if (!double.IsNaN(MaxValue) && uVal >= MaxValue)
                {
                    return false;
                }
            }
            return true;
        }

        private void PreviewKeyDownHandler(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Check to see if Decimal key is alredy in the Text box.
            if (e.Key == Key.Decimal && (NumericText != null && (NumericText.EndsWith(".")
                    || NumericText.Count(c => c == '.') == 1)))
            {
                // NumericText still holds the text from before this key, so a second '.' is
                // refused while one is already present.
                e.Handled = true;
                return;
            }

            e.Handled = (e.Key == Key.Space); //Just stop space from entering textbox but still allow other white spaces.
            if (!e.Handled)
                NumericText = numericTextBox.Text;
            }

        private void numericTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (e.Changes.Count > 0)
            {
                TextChange cng = e.Changes.ElementAt(0);
                if (cng != null)
                {
                    // Example: with MaxValue 100 and text "10", typing "0" at the end gives "100".
                    // That is not below 100, so the character at offset 2 is removed and "10"
                    // stays.
                    if (cng.AddedLength > 0)
                    {
                        //Delete the added character if it takes the value to or over the maximum.
                        //The minimum is not checked here, because a partial entry may still grow into range.
                        double addedVal;
                        if (!double.IsNaN(MaxValue) && double.TryParse(numericTextBox.Text, out addedVal) && addedVal >= MaxValue)
                        {
                            numericTextBox.Text = numericTextBox.Text.Remove(cng.Offset, 1);
                            NumericText = numericTextBox.Text;
                            numericTextBox.CaretIndex = cng.Offset; //Put carat indes at added point.
                        }
                        else
                            NumericText = numericTextBox.Text;
                    }
                    else if (cng.RemovedLength > 0)
                    {
                        // NumericText was refreshed on key down, before the deletion, so restoring
                        // it undoes a deletion that left the value out of range.
                        if (!IsNumInRange(numericTextBox.Text))
                        {
                            numericTextBox.Text = NumericText;
                            numericTextBox.CaretIndex = cng.Offset + 1; //Put carat at next point of deleted position.
                        }
                        else
                            NumericText = numericTextBox.Text;
                    }
                }
            }
        }
    }
}
