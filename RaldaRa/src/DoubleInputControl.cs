namespace RaldaRa
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    public partial class DoubleInputControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleInputControl" /> class.
        /// </summary>
        public DoubleInputControl()
        {
            this.InitializeComponent();
            // Starts as empty text, as the box does (Mono cannot create a window whose text is null).
            this.CurrentValue = string.Empty;
            this.DisplayFormat = "N2";
            this.MinValue = 0;
            this.MaxValue = 999999999999999.0;
            this.EnableFormula = false;
            this.ShowZero = true;
            this.AllowNegative = false;
        }

        /// <summary>
        /// Occurs when [value changed].
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Occurs when [tab pressed].
        /// </summary>
        public event EventHandler TabPressed;

        /// <summary>
        /// Gets the current value in case of formula the formula instead of value
        /// </summary>
        public string CurrentValue { get; private set; }

        /// <summary>
        /// Gets or sets the display format.
        /// </summary>
        public string DisplayFormat { get; set; }

        /// <summary>
        /// Gets the old value.
        /// </summary>
        private string TextBoxOld { get; set; }

        /// <summary>
        /// Gets or sets the minimum value.
        /// </summary>
        public double MinValue { get; set; }

        /// <summary>
        /// Gets or sets the maximum value.
        /// </summary>
        public double MaxValue { get; set; }

        private bool HasValueChanged { get; set; }

        /// <summary>
        /// Determines whether [has key presssed].
        /// </summary>
        private bool HasKeyPressed { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [enable formula].
        /// </summary>
        /// <value><c>true</c> if [enable formula]; otherwise, <c>false</c>.</value>
        public bool EnableFormula { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [show 0] in textbox.
        /// </summary>
        /// <value><c>true</c> if [show zero]; otherwise, <c>false</c>.</value>
        public bool ShowZero { get; set; }

        /// <summary>
        /// Gets a value indicating whether [allow negative].
        /// </summary>
        /// <value><c>true</c> if [allow negative]; otherwise, <c>false</c>.</value>
        public bool AllowNegative { get; set; }

        /// <summary>
        /// Gets or sets the text associated with this control.
        /// </summary>
        /// <returns>
        /// The text associated with this control.
        /// </returns>
        public override string Text
        {
            get
            {
                return this.CurrentValue;
            }

            set
            {
                // Setting Text also resets the old value, so leaving without edits reports no
                // change.
                this.CurrentValue = value;
                this.textBoxX1.Text = value;
                this.TextBoxOld = value;
            }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public double Value
        {
            get
            {
                double val = 0;

                if (!String.IsNullOrEmpty(this.textBoxX1.Text))
                {
                    // This uses the current culture, so group separators produced by "N2" parse
                    // back. An empty box reads as 0.
                    val = Convert.ToDouble(this.textBoxX1.Text);
                }

                return val;
            }

            set
            {
                // Zero is always written as an empty box here, whatever ShowZero says.
                if (value.Equals(0))
                {
                    this.textBoxX1.Text = String.Empty;
                }
                else
                {
                    this.textBoxX1.Text = value.ToString(this.DisplayFormat);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether [input read only].
        /// </summary>
        /// <value><c>true</c> if [input read only]; otherwise, <c>false</c>.</value>
        public bool IsInputReadOnly
        {
            get
            {
                return this.textBoxX1.ReadOnly;
            }

            set
            {
                this.textBoxX1.ReadOnly = value;

                if (value)
                {
                    // The back colour is only changed to grey. Clearing ReadOnly later does not
                    // restore it.
                    this.textBoxX1.BackColor = Color.LightGray;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show check box].
        /// </summary>
        /// <value><c>true</c> if [show check box]; otherwise, <c>false</c>.</value>
        public bool ShowCheckBox
        {
            get
            {
                return this.textBoxX1.ReadOnly;
            }

            set
            {
                // This shares the textbox ReadOnly flag with IsInputReadOnly but leaves the colour
                // alone.
                this.textBoxX1.ReadOnly = value;
            }
        }

        /// <summary>
        /// Sets the tool tip.
        /// </summary>
        /// <param name="setHeaderText">The set header text.</param>
        /// <param name="setBodyText">The set body text.</param>
        public void SetToolTip(string setHeaderText, string setBodyText)
        {
            this.toolTipController1.SetTitle(this.textBoxX1, setHeaderText);
            this.toolTipController1.SetToolTip(this.textBoxX1, setBodyText);
        }

        /// <summary>
        /// Formats the text box.
        /// </summary>
        private void FormatTextBox()
        {
            // Formatting runs only after a key press or Delete since the control was entered, so
            // text set from code is left exactly as it was given.
            if (!this.HasKeyPressed)
            {
                return;
            }
            string val = this.textBoxX1.Text;
            if (string.IsNullOrEmpty(val))
            {
                val = "0";
            }            

            if (this.EnableFormula)
            {
                try
                {
                    // The formula result goes through a string before it is formatted. Any parse
                    // or evaluation failure, including a null result, gives 0, which the limits
                    // below then clamp.
                    val = Convert.ToDouble((string)this.calcEngine.Parse(val)).ToString(this.DisplayFormat);
                }
                catch (Exception)
                {
                    val = "0";
                }
            }

            // The value is clamped to the limits. For example, with MinValue 0, a typed -5 becomes
            // 0.00 under "N2", even when AllowNegative is true.
            double valueToParse;
            if (!double.TryParse(val, out valueToParse))
            {
                valueToParse = 0;
            }
            if (valueToParse < this.MinValue)
            {
                valueToParse = this.MinValue;
            }

            if (valueToParse > this.MaxValue)
            {
                valueToParse = this.MaxValue;
            }

            // With ShowZero false, a zero result leaves the box empty instead of showing "0.00".
            if (valueToParse.Equals(0) && !this.ShowZero)
            {
                val = string.Empty;
            }
            else
            {
                val = valueToParse.ToString(this.DisplayFormat);
            }

            // The comparison is against the text captured on Enter, or set through Text, not
            // against the last keystroke.
            if (string.CompareOrdinal(val, this.TextBoxOld) != 0)
            {
                this.HasValueChanged = true;
                // The text is cleared first so that TextChanged is sure to fire. Setting the text
                // to the value it already holds raises no event, and ValueChanged would then be
                // lost.
                this.textBoxX1.Text = "";
                this.textBoxX1.Text = val;
                // CurrentValue follows the textbox only when the formatted result differs from the
                // text the user found on entry.
                this.CurrentValue = this.textBoxX1.Text;
            }
            else
            {
                this.textBoxX1.Text = val;
            }
        }

        private void DoubleInputControl_Enter(object sender, EventArgs e)
        {
            this.TextBoxOld = this.textBoxX1.Text;
            // The flags are reset on each entry, so ValueChanged and formatting apply only to
            // edits made during this focus.
            this.HasValueChanged = false;
            this.HasKeyPressed = false;
        }

        private void DoubleInputControl_Leave(object sender, EventArgs e)
        {
            this.FormatTextBox();
        }

        private void textBoxX1_TextChanged(object sender, EventArgs e)
        {
            // HasValueChanged stays true until the next Enter, so every later text change in the
            // same focus also raises ValueChanged.
            if (this.HasValueChanged)
            {
                this.ValueChanged?.Invoke(sender, e);
            }
        }

        private void textBoxX1_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.HasKeyPressed = true;
            // With formulas enabled, no characters are filtered, so operators and letters can be
            // typed.
            if (!this.EnableFormula)
            {
                var decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
                if (!char.IsControl(e.KeyChar)
                    && !char.IsDigit(e.KeyChar)
                    && (e.KeyChar != decimalSeparator) && e.KeyChar != '-')
                {
                    e.Handled = true;
                }

                // only allow one decimal point
                {
                    var textBox = sender as TextBox;
                    if (textBox != null)
                    {
                        // A second decimal separator is refused even when the existing one is inside
                        // the current selection.
                        if ((e.KeyChar == decimalSeparator) && (textBox.Text.IndexOf(decimalSeparator) > -1))
                        {
                            e.Handled = true;
                        }
                    }
                }

                // only allow one '-'(negative number) at begining
                if (this.AllowNegative)
                {
                    var textBox = sender as TextBox;
                    if (textBox != null)
                    {
                        // '-' is accepted only once and only at position 0. When AllowNegative is
                        // false, the first filter above still lets '-' through.
                        if ((e.KeyChar == '-') && (textBox.Text.IndexOf('-') > -1 || textBox.SelectionStart != 0))
                        {
                            e.Handled = true;
                        }
                    }
                }
            }
        }

        private void textBoxX1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                // The text is formatted before TabPressed, so handlers read the final value.
                this.FormatTextBox();
                this.TabPressed?.Invoke(sender, e);
            }
            else if (e.KeyCode == Keys.Delete)
            {
                // Delete raises no KeyPress, so it is marked as an edit here. Otherwise deleting
                // the text alone would not trigger formatting.
                this.HasKeyPressed = true;
            }
        }
    }
}
