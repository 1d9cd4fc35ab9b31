// Stand-in for DevComponents.DotNetBar.Controls (a commercial WinForms control suite): enhanced
// text, combo, check box, group panel and rich-text controls, as thin standard WinForms subclasses.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class TextBoxX : TextBox
    {
        public ElementStyle Border { get; } = new ElementStyle();
        public bool PreventEnterBeep { get; set; }
        public Color DisabledBackColor { get; set; }
        public string WatermarkText { get; set; }
    }

    public class ComboBoxEx : ComboBox
    {
        public eDotNetBarStyle Style { get; set; }
        /// <summary>Draws an owner-drawn item as the suite's box does (Mono draws them only here); a DrawItem handler draws over it.</summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0) TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    public class CheckBoxX : CheckBox
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eCheckBoxPosition CheckBoxPosition
        {
            get => CheckAlign == ContentAlignment.MiddleRight ? eCheckBoxPosition.Right : eCheckBoxPosition.Left;
            set => CheckAlign = value == eCheckBoxPosition.Right ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
        }
        public eDotNetBarStyle Style { get; set; }
        public bool TextVisible { get; set; } = true;
    }

    /// <summary>Titled group of controls (the title is the Text).</summary>
    public class GroupPanel : GroupBox
    {
        public Color CanvasColor { get; set; }
        public Color DisabledBackColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public ElementStyle Style { get; } = new ElementStyle();
        public ElementStyle StyleMouseDown { get; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; } = new ElementStyle();
    }

    /// <summary>On/off switch: a push-style check box showing OnText or OffText.</summary>
    public class SwitchButton : CheckBox
    {
        string onText = "ON", offText = "OFF";
        public SwitchButton() { Appearance = Appearance.Button; Text = offText; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public Color OffBackColor { get; set; }
        public string OnText { get => onText; set { onText = value; OnCheckedChanged(System.EventArgs.Empty); } }
        public string OffText { get => offText; set { offText = value; OnCheckedChanged(System.EventArgs.Empty); } }
        public eDotNetBarStyle Style { get; set; }
        protected override void OnCheckedChanged(System.EventArgs e) { Text = Checked ? onText : offText; base.OnCheckedChanged(e); }
    }

    /// <summary>A bordered host of an inner RichTextBox, whose text and selection it exposes and whose keys and
    /// mouse presses it raises as its own, same args (a key a handler marks handled is not typed); mouse clicks,
    /// moves and drops stay the inner box's, where its caller hooks them.</summary>
    public class RichTextBoxEx : Control
    {
        public RichTextBoxEx()
        {
            RichTextBox = new RichTextBox { Dock = DockStyle.Fill };
            RichTextBox.TextChanged += (s, e) => OnTextChanged(e);
            RichTextBox.KeyDown += (s, e) => OnKeyDown(e);
            RichTextBox.KeyPress += (s, e) => OnKeyPress(e);
            RichTextBox.MouseDown += (s, e) => OnMouseDown(e);
            Controls.Add(RichTextBox);
        }
        public RichTextBox RichTextBox { get; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public override string Text { get => RichTextBox.Text; set => RichTextBox.Text = value; }
        public Color SelectionColor { get => RichTextBox.SelectionColor; set => RichTextBox.SelectionColor = value; }
        public int SelectionStart { get => RichTextBox.SelectionStart; set => RichTextBox.SelectionStart = value; }
        public int SelectionLength { get => RichTextBox.SelectionLength; set => RichTextBox.SelectionLength = value; }
        public int TextLength => RichTextBox.TextLength;
        public string SelectedText { get => RichTextBox.SelectedText; set => RichTextBox.SelectedText = value; }
    }
}
