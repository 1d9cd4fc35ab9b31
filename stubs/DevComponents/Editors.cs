// Stand-in for DevComponents.Editors, .Editors.DateTimeAdv and .Instrumentation (a commercial
// WinForms control suite): numeric, date and knob inputs built on NumericUpDown, DateTimePicker and
// TrackBar. Styling members are stored and otherwise ignored.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    /// <summary>List entry of the suite's combo and list boxes: shows Text, carries Value.</summary>
    public class ComboItem
    {
        public string Text { get; set; }
        public object Value { get; set; }
        public override string ToString() => Text;
    }

    public class InputButtonSettings
    {
        public bool Checked { get; set; }
        public bool Visible { get; set; }
        public eShortcut Shortcut { get; set; }
    }

    /// <summary>Numeric box holding a double.</summary>
    public class DoubleInput : NumericUpDown
    {
        string displayFormat;
        bool showCheckBox;
        readonly CheckBox lockCheck = new CheckBox { Dock = DockStyle.Left, Width = 16, Visible = false };
        public DoubleInput() { Minimum = -7.9e27m; Maximum = 7.9e27m; DecimalPlaces = 2; Controls.Add(lockCheck); }
        static decimal ToDecimal(double v) => double.IsNaN(v) ? 0m : (decimal)Math.Max(-7.9e27, Math.Min(7.9e27, v));
        public new double Value { get => (double)base.Value; set => base.Value = Math.Max(Minimum, Math.Min(Maximum, ToDecimal(value))); }
        public new double Increment { get => (double)base.Increment; set => base.Increment = ToDecimal(value); }
        public double MinValue { get => (double)Minimum; set => Minimum = ToDecimal(value); }
        public double MaxValue { get => (double)Maximum; set => Maximum = ToDecimal(value); }
        /// <summary>Number format; the digits after its decimal point (or of N2/F3 forms) set the shown decimals.</summary>
        public string DisplayFormat
        {
            get => displayFormat;
            set
            {
                displayFormat = value;
                if (string.IsNullOrEmpty(value)) return;
                int dot = value.IndexOf('.');
                if (dot >= 0) DecimalPlaces = value.Length - dot - 1;
                else if (value.Length > 1 && char.IsLetter(value[0]) && int.TryParse(value.Substring(1), out int n)) DecimalPlaces = n;
                else DecimalPlaces = 0;
                ThousandsSeparator = value.Contains(",") || value.StartsWith("N", StringComparison.OrdinalIgnoreCase);
            }
        }
        /// <summary>The check box at the left, shown when ShowCheckBox is set.</summary>
        public bool LockUpdateChecked { get => lockCheck.Checked; set => lockCheck.Checked = value; }
        public bool ShowCheckBox { get => showCheckBox; set => lockCheck.Visible = showCheckBox = value; }
        public bool FreeTextEntryMode { get; set; }
        public bool IsInputReadOnly { get => ReadOnly; set => ReadOnly = value; }
        public bool ShowUpDown { get; set; } = true;
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();
        public Color DisabledBackColor { get; set; }
        public Color DisabledForeColor { get; set; }
    }

    /// <summary>Numeric box holding an int.</summary>
    public class IntegerInput : NumericUpDown
    {
        public IntegerInput() { Minimum = int.MinValue; Maximum = int.MaxValue; }
        public new int Value { get => (int)base.Value; set => base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        public int MinValue { get => (int)Minimum; set => Minimum = value; }
        public int MaxValue { get => (int)Maximum; set => Maximum = value; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();
        public bool MouseWheelValueChangeEnabled { get; set; } = true;
        public bool ShowUpDown { get; set; } = true;
    }
}

namespace DevComponents.Editors.DateTimeAdv
{
    public enum eDateTimeSelectorVisibility { DateSelector, DateVisible }

    public class MonthCalendarItem
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle CommandsBackgroundStyle { get; } = new ElementStyle();
        public ElementStyle NavigationBackgroundStyle { get; } = new ElementStyle();
        public Size CalendarDimensions { get; set; }
        public bool ClearButtonVisible { get; set; }
        public bool TodayButtonVisible { get; set; }
        public DateTime DisplayMonth { get; set; }
    }

    public class DateTimeInput : DateTimePicker, System.ComponentModel.ISupportInitialize
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public InputButtonSettings ButtonDropDown { get; } = new InputButtonSettings();
        public eDateTimeSelectorVisibility DateTimeSelectorVisibility { get; set; }
        public bool IsPopupCalendarOpen { get; set; }
        public MonthCalendarItem MonthCalendar { get; } = new MonthCalendarItem();
        public eDotNetBarStyle Style { get; set; }
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
    }
}

namespace DevComponents.Instrumentation
{
    /// <summary>Rotary knob; a TrackBar over the same range.</summary>
    public class KnobControl : TrackBar
    {
        public decimal MaxValue { get => Maximum; set => Maximum = (int)value; }
        public decimal MinValue { get => Minimum; set => Minimum = (int)value; }
    }
}
