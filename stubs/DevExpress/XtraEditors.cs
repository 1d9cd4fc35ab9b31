// Stand-in for the DevExpress WinForms editors and utilities (a commercial control suite):
// DevExpress.XtraEditors (+ .Controls, .Repository), .LookAndFeel, .Utils (+ .Svg, .Behaviors),
// .Data and .XtraBars.Navigation, as thin subclasses of the standard WinForms controls. Editors
// keep their items and values; skins, appearances, SVG images and image collections are stored
// and otherwise ignored.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.Utils.Svg
{
    /// <summary>Vector image of the suite; carried, not drawn.</summary>
    [System.ComponentModel.TypeConverter(typeof(SvgImageConverter))]
    public class SvgImage { }

    /// <summary>Reads an SvgImage from the SVG bytes a .resx holds (020's resources).</summary>
    public class SvgImageConverter : System.ComponentModel.TypeConverter
    {
        public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Type sourceType)
        {
            return sourceType == typeof(byte[]) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            return value is byte[] ? new SvgImage() : base.ConvertFrom(context, culture, value);
        }
    }
}

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum WordWrap { Default, NoWrap, Wrap }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
    }
    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
    }
    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }
    /// <summary>How a value is turned into text: a .NET format string.</summary>
    public class FormatInfo
    {
        public string FormatString { get; set; }
        public FormatType FormatType { get; set; }
        internal string Format(object value)
            => value is IFormattable f && FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString)
                ? f.ToString(FormatString, CultureInfo.CurrentCulture) : Convert.ToString(value, CultureInfo.CurrentCulture);
    }

    public class ToolTipItem
    {
        public string Text { get; set; }
    }
    public class ToolTipItemCollection : List<ToolTipItem> { }
    public class SuperToolTip
    {
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();
        public override string ToString() => string.Join(Environment.NewLine, Items.Select(i => i.Text));
    }

    /// <summary>Tool tips with titles for controls, shown through a standard ToolTip.</summary>
    public class ToolTipController : Component
    {
        readonly ToolTip tip = new ToolTip();
        public ToolTipController() { }
        public ToolTipController(IContainer container) { container?.Add(this); }
        public void SetTitle(Control control, string title) => tip.ToolTipTitle = title;
        public void SetToolTip(Control control, string text) => tip.SetToolTip(control, text);
        protected override void Dispose(bool disposing) { if (disposing) tip.Dispose(); base.Dispose(disposing); }
    }

    public class LocalImageLocator
    {
        public LocalImageLocator(string name) { Name = name; }
        public string Name { get; }
    }
    public class DPIAwareImage
    {
        public DPIAwareImage(LocalImageLocator locator, int dpi) { }
    }
    public class DefaultImage
    {
        public DefaultImage(LocalImageLocator locator, DPIAwareImage[] images) { }
    }
    public class DefaultImageCollection : List<DefaultImage> { }
    public class DPIAwareImageCollectionStreamer { }
    public class DPIAwareImageCollection : Component, ISupportInitialize
    {
        public DPIAwareImageCollection(IContainer container) { container?.Add(this); }
        public DefaultImageCollection Images { get; } = new DefaultImageCollection();
        public Size ImageSize { get; set; }
        public Control Owner { get; set; }
        public DPIAwareImageCollectionStreamer Stream { get; set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.Utils.Behaviors
{
    public class BehaviorManager : Component, ISupportInitialize
    {
        public BehaviorManager(IContainer container) { container?.Add(this); }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.Data
{
    public class UnboundSource : Component, ISupportInitialize
    {
        public UnboundSource(IContainer container) { container?.Add(this); }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.XtraBars.Navigation
{
    public enum ElementStyle { Group, Item }
    public class AccordionControlElement
    {
        public string Name { get; set; }
        public ElementStyle Style { get; set; }
    }
}

namespace DevExpress.LookAndFeel
{
    public class SkinStyle
    {
        SkinStyle(string name) { Name = name; }
        public string Name { get; }
        public static SkinStyle WXICompact { get; } = new SkinStyle("WXICompact");
    }
    /// <summary>Skin choice; stored only (standard WinForms drawing is used).</summary>
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        SkinStyle skin;
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public void SetSkinStyle(SkinStyle skin) => this.skin = skin;
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple }
    public enum ButtonPredefines { Combo, Ellipsis }
    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
    }
    public class EditorButtonCollection : List<EditorButton> { }
    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
    }
    /// <summary>Items of a RadioGroup; tells the group when they change.</summary>
    public class RadioGroupItemCollection : Collection<RadioGroupItem>
    {
        internal Action Changed;
        public void AddRange(IEnumerable<RadioGroupItem> items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, RadioGroupItem item) { base.InsertItem(index, item); Changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an editor (its "Properties").</summary>
    public class RepositoryItem : ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
    public class MaskSettings
    {
        public string MaskManagerType { get; private set; }
        public string Mask { get; private set; }
        public void Set(string name, string value) { MaskManagerType = name; Mask = value; }
    }
    public class RepositoryItemTextEdit : RepositoryItem { }
    public class RepositoryItemTimeEdit : RepositoryItem
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
    }
    public class RepositoryItemDateEdit : RepositoryItem
    {
        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public MaskSettings MaskSettings { get; } = new MaskSettings();
    }
    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public BorderStyles BorderStyle { get; set; }
        public int Columns { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
    }
    public class RepositoryItemTokenEdit : RepositoryItem
    {
        public TokenEditTokenCollection Tokens { get; } = new TokenEditTokenCollection();
        public TokenEditMode EditMode { get; set; }
        public List<string> Separators { get; } = new List<string>();
    }
}

namespace DevExpress.XtraEditors
{
    public enum ImageAlignToText { None, LeftCenter, TopCenter }
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum TokenEditMode { Default, Manual, TokenList }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
            => MessageBox.Show(text, caption, buttons, icon);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
            => MessageBox.Show(text, caption, buttons, icon, defaultButton);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
            => MessageBox.Show(owner, text, caption, buttons, icon);
    }

    public class FormIconOptions
    {
        readonly Form form;
        internal FormIconOptions(Form form) { this.form = form; }
        public bool ShowIcon { get => form.ShowIcon; set => form.ShowIcon = value; }
    }

    public class XtraForm : Form
    {
        public XtraForm() { IconOptions = new FormIconOptions(this); }
        public FormIconOptions IconOptions { get; }
    }

    public class XtraUserControl : UserControl { }

    public class StyleController : Component, ISupportInitialize
    {
        public StyleController() { }
        public StyleController(IContainer container) { container?.Add(this); }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class LabelControl : Label
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public LabelAutoSizeMode AutoSizeMode { get => AutoSize ? LabelAutoSizeMode.Default : LabelAutoSizeMode.None; set => AutoSize = value != LabelAutoSizeMode.None; }
    }

    /// <summary>Horizontal or vertical line between controls.</summary>
    public class SeparatorControl : Control, ISupportInitialize
    {
        public Orientation LineOrientation { get; set; }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (LineOrientation == Orientation.Horizontal) e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height / 2, Width, Height / 2);
            else e.Graphics.DrawLine(SystemPens.ControlDark, Width / 2, 0, Width / 2, Height);
        }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class NumericChartRangeControlClient : Component, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class SimpleButtonImageOptions
    {
        readonly Button button;
        internal SimpleButtonImageOptions(Button button) { this.button = button; }
        public int ImageIndex { get => button.ImageIndex; set => button.ImageIndex = value; }
        public ImageAlignToText ImageToTextAlignment
        {
            get => button.TextImageRelation == TextImageRelation.ImageAboveText ? ImageAlignToText.TopCenter : ImageAlignToText.LeftCenter;
            set => button.TextImageRelation = value == ImageAlignToText.TopCenter ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
        }
        public SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
        public object ImageList { get => button.ImageList; set => button.ImageList = value as ImageList; }
        public Image Image { get => button.Image; set => button.Image = value; }
        public DefaultBoolean AllowGlyphSkinning { get; set; }
    }

    public class SimpleButton : Button
    {
        readonly ToolTip tip = new ToolTip();
        string toolTip;
        public SimpleButton() { ImageOptions = new SimpleButtonImageOptions(this); }
        public SimpleButtonImageOptions ImageOptions { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();
        public BorderStyles ButtonStyle { get; set; }
        public StyleController StyleController { get; set; }
        public DefaultBoolean ShowFocusRectangle { get; set; }
        public string ToolTip { get => toolTip; set { toolTip = value; tip.SetToolTip(this, value); } }
        public SuperToolTip SuperTip { get; set; }
        public bool AllowFocus { get => GetStyle(ControlStyles.Selectable); set => SetStyle(ControlStyles.Selectable, value); }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        protected override void Dispose(bool disposing) { if (disposing) tip.Dispose(); base.Dispose(disposing); }
    }

    public class TextEdit : TextBox
    {
        public RepositoryItemTextEdit Properties { get; } = new RepositoryItemTextEdit();
    }

    /// <summary>Date box that may be empty: empty gives DateTime.MinValue and a null EditValue.</summary>
    public class DateEdit : DateTimePicker
    {
        public DateEdit() { ShowCheckBox = true; Checked = false; }
        public RepositoryItemDateEdit Properties { get; } = new RepositoryItemDateEdit();
        public DateTime DateTime { get => Checked ? Value : DateTime.MinValue; set => EditValue = value; }
        /// <summary>The date, or null when empty; a string is parsed as a date.</summary>
        public object EditValue
        {
            get => Checked ? (object)Value : null;
            set
            {
                DateTime date;
                if (value is DateTime d) date = d;
                else if (value is string s && DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) date = d;
                else if (value is string s2 && DateTime.TryParse(s2, out d)) date = d;
                else { Checked = false; return; }
                Value = date < MinDate ? MinDate : date;
                Checked = date != DateTime.MinValue;
            }
        }
        public void Reset() => EditValue = null;
    }

    public class TokenEditToken
    {
        public TokenEditToken(string description, object value) { Description = description; Value = value; }
        public string Description { get; set; }
        public object Value { get; set; }
        public override string ToString() => Description;
    }
    /// <summary>Tokens offered by a TokenEdit; tells the editor when they change.</summary>
    public class TokenEditTokenCollection : Collection<TokenEditToken>
    {
        internal Action Changed;
        protected override void InsertItem(int index, TokenEditToken item) { base.InsertItem(index, item); Changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
    }

    /// <summary>Pick-several editor: its tokens are a checked list, the checked ones are selected.</summary>
    public class TokenEdit : CheckedListBox
    {
        public TokenEdit()
        {
            CheckOnClick = true;
            Properties.Tokens.Changed = () =>
            {
                var selected = SelectedItems;
                Items.Clear();
                foreach (var t in Properties.Tokens) Items.Add(t, selected.Contains(t.Value));
            };
        }
        public RepositoryItemTokenEdit Properties { get; } = new RepositoryItemTokenEdit();
        /// <summary>Values of the selected tokens.</summary>
        public new List<object> SelectedItems => CheckedItems.Cast<TokenEditToken>().Select(t => t.Value).ToList();
        /// <summary>Selected values joined by the first separator; setting it selects those values (empty clears).</summary>
        public object EditValue
        {
            get => string.Join(Properties.Separators.FirstOrDefault() ?? ",", SelectedItems);
            set
            {
                var values = Convert.ToString(value).Split(Properties.Separators.Count > 0 ? Properties.Separators.ToArray() : new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < Items.Count; i++) SetItemChecked(i, values.Contains(Convert.ToString(((TokenEditToken)Items[i]).Value)));
            }
        }
        public void SelectItem(object value)
        {
            for (int i = 0; i < Items.Count; i++) if (Equals(((TokenEditToken)Items[i]).Value, value)) SetItemChecked(i, true);
        }
    }

    /// <summary>A set of radio buttons, one per item; SelectedIndex is the checked one.</summary>
    public class RadioGroup : FlowLayoutPanel
    {
        int selectedIndex = -1;
        public RadioGroup() { Properties.Items.Changed = Arrange; }
        public RepositoryItemRadioGroup Properties { get; } = new RepositoryItemRadioGroup();
        public StyleController StyleController { get; set; }
        public int SelectedIndex
        {
            get => selectedIndex;
            set
            {
                if (selectedIndex == value) return;
                selectedIndex = value;
                for (int i = 0; i < Controls.Count; i++) ((RadioButton)Controls[i]).Checked = i == value;
            }
        }
        void Arrange()
        {
            Controls.Clear();
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                int index = i;
                var button = new RadioButton { Text = Properties.Items[i].Description, AutoSize = true, Checked = i == selectedIndex };
                button.CheckedChanged += (s, e) => { if (button.Checked) SelectedIndex = index; };
                Controls.Add(button);
            }
        }
    }
}
