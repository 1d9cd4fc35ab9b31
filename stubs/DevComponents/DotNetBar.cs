// Stand-in for DevComponents.DotNetBar (a commercial WinForms control suite): its buttons, labels,
// item bars, tab strip, docking and style classes, built on the standard WinForms controls.
// Styling members are stored and otherwise ignored.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace DevComponents.DotNetBar
{
    public enum eButtonColor { BlueWithBackground, OrangeWithBackground, Office2007WithBackground, BlueOrb, Orange, Blue }
    public enum eButtonTextAlignment { Left, Center, Right }
    public enum eCheckBoxPosition { Left, Right }
    public enum eCheckBoxStyle { CheckBox, RadioButton }
    public enum eColorSchemePart { None, PanelBackground2, PanelBackground, PanelBorder, PanelText, ItemPressedBackground2, ItemPressedBackground, ItemPressedBorder, ItemPressedText, BarBackground2, BarBackground, BarDockedBorder, ItemText }
    public enum eCornerType { Square, Rounded }
    public enum eDotNetBarStyle { StyleManagerControlled, Office2007, Metro }
    public enum eGrabHandleStyle { None, Caption }
    public enum eHorizontalItemsAlignment { Left, Center, Right }
    public enum eImagePosition { Left, Top }
    public enum eItemAlignment { Near, Far }
    public enum eLayoutType { Toolbar, DockContainer }
    public enum eOrientation { Horizontal, Vertical }
    public enum eShortcut { None, F1, F2, AltDown, CtrlA, CtrlC, CtrlV, CtrlX, CtrlY, CtrlZ, Del, Ins }
    public enum eStyle { Office2013, OfficeMobile2014, Office2016, Metro }
    public enum eStyleBorderType { None, Solid }
    public enum eStyleTextAlignment { Near, Center, Far }
    public enum eSuperTabStyle { Office2007, OneNote2007 }
    public enum eTooltipColor { Gray, Yellow, Office, System }
    public enum eVerticalItemsAlignment { Top, Middle, Bottom }

    /// <summary>Visual style record; stored only.</summary>
    public class ElementStyle : Component
    {
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BorderColorSchemePart { get; set; }
        public eColorSchemePart TextColorSchemePart { get; set; }
        public eColorSchemePart BorderTopColorSchemePart { get; set; }
        public int BackColorGradientAngle { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public int BorderTopWidth { get; set; }
        public int CornerDiameter { get; set; }
        public int PaddingBottom { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
        public int PaddingTop { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public eCornerType CornerType { get; set; }
        public eStyleTextAlignment TextAlignment { get; set; }
        public eStyleTextAlignment TextLineAlignment { get; set; }
        public string Class { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Color TextColor { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
    }

    public class ColorEx
    {
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    public class ItemStyle
    {
        public StringAlignment Alignment { get; set; }
        public ColorEx BackColor1 { get; } = new ColorEx();
        public ColorEx ForeColor { get; } = new ColorEx();
        public int GradientAngle { get; set; }
    }

    public class RoundRectangleShapeDescriptor { }

    /// <summary>Application-wide style setting; stored only.</summary>
    public class StyleManager : Component
    {
        public StyleManager() { }
        public StyleManager(IContainer container) { container?.Add(this); }
        public eStyle ManagerStyle { get; set; }
        public MetroColorGeneratorParameters MetroColorParameters { get; set; }
    }

    public static class MessageBoxEx
    {
        public static DialogResult Show(string text) => MessageBox.Show(text);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
            => MessageBox.Show(text, caption, buttons, icon);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
            => MessageBox.Show(owner, text, caption, buttons, icon);
    }

    /// <summary>List box of the suite; its items are ComboItems shown by their Text.</summary>
    public class ListBoxAdv : ListBox { }

    public class ButtonX : Button
    {
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public bool FocusCuesEnabled { get; set; }
        public eButtonTextAlignment TextAlignment { get; set; }
        public RoundRectangleShapeDescriptor Shape { get; set; }
        public string Tooltip { get; set; }
        public string Symbol { get; set; }
        public float SymbolSize { get; set; }
        public Color TextColor { get => ForeColor; set => ForeColor = value; }
    }

    public class LabelX : Label
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
        public StringAlignment TextAlignment
        {
            get => TextAlign == ContentAlignment.MiddleCenter ? StringAlignment.Center : TextAlign == ContentAlignment.MiddleRight ? StringAlignment.Far : StringAlignment.Near;
            set => TextAlign = value == StringAlignment.Center ? ContentAlignment.MiddleCenter : value == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
        }
    }

    public class PanelDockContainer : Panel
    {
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public Color DisabledBackColor { get; set; }
        public ItemStyle Style { get; } = new ItemStyle();
    }

    /// <summary>
    /// An item shown on a Bar, RibbonBar or tab strip. Each item kind shows itself through a
    /// standard control (<see cref="View"/>) that its host lays out.
    /// </summary>
    public class BaseItem : Component
    {
        string text;
        bool visible = true, enabled = true;
        Control view;
        public string Name { get; set; }
        public string Text { get => text; set { text = value; if (view != null) view.Text = value; } }
        public bool Visible { get => visible; set { visible = value; if (view != null) view.Visible = value; } }
        public bool Enabled { get => enabled; set { enabled = value; if (view != null) view.Enabled = value; } }
        public event EventHandler Click;
        protected internal virtual void OnClick(EventArgs e) => Click?.Invoke(this, e);
        protected virtual Control CreateView() => new Label { AutoSize = true };
        internal Control View
        {
            get
            {
                if (view == null)
                {
                    view = CreateView();
                    if (view != null) { view.Text = text; view.Visible = visible; view.Enabled = enabled; }
                }
                return view;
            }
        }
    }

    /// <summary>Item list of a bar or tab strip; tells its host when it changes.</summary>
    public class SubItemsCollection : Collection<BaseItem>
    {
        readonly Action changed;
        public SubItemsCollection() { }
        internal SubItemsCollection(Action changed) { this.changed = changed; }
        public void AddRange(IEnumerable<BaseItem> items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, BaseItem item) { base.InsertItem(index, item); changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); changed?.Invoke(); }
        protected override void SetItem(int index, BaseItem item) { base.SetItem(index, item); changed?.Invoke(); }
    }

    public class ButtonItem : BaseItem
    {
        Image image;
        public bool RibbonWordWrap { get; set; }
        public Image Image { get => image; set { image = value; if (View is Button b) b.Image = value; } }
        public Size FixedSize { get; set; }
        public int SubItemsExpandWidth { get; set; }
        public eImagePosition ImagePosition { get; set; }
        public eItemAlignment ItemAlignment { get; set; }
        public SubItemsCollection SubItems { get; } = new SubItemsCollection();
        protected override Control CreateView()
        {
            var b = new Button { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Image = image, TextImageRelation = TextImageRelation.ImageAboveText };
            b.Click += (s, e) => OnClick(e);
            return b;
        }
    }

    public class LabelItem : BaseItem
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
    }

    public delegate void CheckBoxChangeEventHandler(object sender, CheckBoxChangeEventArgs e);
    public class CheckBoxChangeEventArgs : EventArgs { }

    public class CheckBoxItem : BaseItem
    {
        bool isChecked;
        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                if (View is CheckBox c) c.Checked = value;
                CheckedChanged?.Invoke(this, new CheckBoxChangeEventArgs());
            }
        }
        public CheckState CheckState { get => Checked ? CheckState.Checked : CheckState.Unchecked; set => Checked = value != CheckState.Unchecked; }
        public eCheckBoxStyle CheckBoxStyle { get; set; }
        public event CheckBoxChangeEventHandler CheckedChanged;
        protected override Control CreateView()
        {
            var c = new CheckBox { AutoSize = true, Checked = isChecked };
            c.CheckedChanged += (s, e) => Checked = c.Checked;
            c.Click += (s, e) => OnClick(e);
            return c;
        }
    }

    /// <summary>Drop-down list item; its items live in an inner ComboBox.</summary>
    public class ComboBoxItem : BaseItem
    {
        readonly ComboBox box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        public ComboBoxItem()
        {
            box.SelectedIndexChanged += (s, e) => SelectedIndexChanged?.Invoke(this, e);
            box.Click += (s, e) => OnClick(e);
        }
        public ComboBox.ObjectCollection Items => box.Items;
        public int SelectedIndex { get => box.SelectedIndex; set => box.SelectedIndex = value; }
        public object SelectedItem { get => box.SelectedItem; set => box.SelectedItem = value; }
        public int ComboWidth { get => box.Width; set => box.Width = value; }
        public int DropDownHeight { get => box.DropDownHeight; set => box.DropDownHeight = value; }
        public int ItemHeight { get => box.ItemHeight; set => box.ItemHeight = value; }
        public bool Stretch { get; set; }
        public event EventHandler SelectedIndexChanged;
        protected override Control CreateView() => box;
    }

    /// <summary>Text box item with an optional custom button beside it.</summary>
    public class TextBoxItem : BaseItem
    {
        readonly TextBox box = new TextBox();
        public TextBoxItem() { ButtonCustom.Click += (s, e) => ButtonCustomClick?.Invoke(this, e); }
        public new string Text { get => box.Text; set => box.Text = value; }
        public ButtonItem ButtonCustom { get; } = new ButtonItem { Visible = false };
        public bool Stretch { get; set; }
        public int TextBoxWidth { get => box.Width; set => box.Width = value; }
        public Color WatermarkColor { get; set; }
        public event EventHandler ButtonCustomClick;
        protected override Control CreateView()
        {
            var p = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            p.Controls.Add(box);
            p.Controls.Add(ButtonCustom.View);
            return p;
        }
    }

    /// <summary>Item that shows a docked control (a PanelDockContainer) inside its Bar.</summary>
    public class DockContainerItem : BaseItem
    {
        Control control;
        public Control Control { get => control; set { control = value; if (value != null) value.Dock = DockStyle.Fill; } }
        protected override Control CreateView() => null;
    }

    /// <summary>Lays out the views of its items: docked controls fill it, the rest flow in a strip.</summary>
    public class Bar : Panel, ISupportInitialize
    {
        readonly FlowLayoutPanel strip = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
        public Bar() { Items = new SubItemsCollection(Arrange); }
        public SubItemsCollection Items { get; }
        public bool AntiAlias { get; set; }
        public bool CanMove { get; set; }
        public bool IsMaximized { get; set; }
        public bool RoundCorners { get; set; }
        public bool Stretch { get; set; }
        public bool AutoSyncBarCaption { get; set; }
        public bool CanDockBottom { get; set; }
        public bool CanDockRight { get; set; }
        public bool CanDockTop { get; set; }
        public bool CloseSingleTab { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public eGrabHandleStyle GrabHandleStyle { get; set; }
        public eLayoutType LayoutType { get; set; }
        internal static void Fill(Control host, FlowLayoutPanel strip, IEnumerable<BaseItem> items)
        {
            strip.Controls.Clear();
            foreach (var item in items)
            {
                if (item is DockContainerItem d) { if (d.Control != null && d.Control.Parent != host) host.Controls.Add(d.Control); }
                else if (item.View != null) strip.Controls.Add(item.View);
            }
            if (strip.Controls.Count == 0 || strip.Parent == host) return;
            host.Controls.Add(strip);
            // Docked controls are laid out from the back: a top strip goes first, a filling one last.
            if (strip.Dock == DockStyle.Fill) strip.BringToFront(); else strip.SendToBack();
        }
        void Arrange() => Fill(this, strip, Items);
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class RibbonBar : Panel
    {
        readonly FlowLayoutPanel strip = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
        public RibbonBar() { Items = new SubItemsCollection(() => Bar.Fill(this, strip, Items)); }
        public SubItemsCollection Items { get; }
        public bool AutoOverflowEnabled { get; set; }
        public bool ContainerControlProcessDialogKey { get; set; }
        public bool DragDropSupport { get; set; }
        public bool TitleVisible { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle BackgroundMouseOverStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyleMouseOver { get; } = new ElementStyle();
        public string LicenseKey { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public eOrientation LayoutOrientation { get => strip.FlowDirection == FlowDirection.TopDown ? eOrientation.Vertical : eOrientation.Horizontal; set { strip.FlowDirection = value == eOrientation.Vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight; strip.WrapContents = value == eOrientation.Vertical; } }
        public eHorizontalItemsAlignment HorizontalItemAlignment { get; set; }
        public eVerticalItemsAlignment VerticalItemAlignment { get; set; }
    }

    public abstract class DocumentBaseContainer { }
    public class DocumentBarContainer : DocumentBaseContainer
    {
        public DocumentBarContainer(Bar bar, int width, int height) { Bar = bar; }
        internal Bar Bar { get; }
    }
    public class DocumentDockContainer : DocumentBaseContainer
    {
        public DocumentDockContainer() { }
        public DocumentDockContainer(DocumentBaseContainer[] documents, eOrientation orientation) { }
    }

    /// <summary>Dock area of a form; its bars keep the places the designer gave them.</summary>
    public class DockSite : Panel
    {
        public DocumentDockContainer DocumentDockContainer { get; set; }
    }

    /// <summary>Docking manager of a form; the dock sites it names are ordinary docked panels.</summary>
    public class DotNetBarManager : Component
    {
        public DotNetBarManager(IContainer container) { container?.Add(this); }
        public List<eShortcut> AutoDispatchShortcuts { get; } = new List<eShortcut>();
        public DockSite BottomDockSite { get; set; }
        public DockSite LeftDockSite { get; set; }
        public DockSite RightDockSite { get; set; }
        public DockSite TopDockSite { get; set; }
        public DockSite ToolbarBottomDockSite { get; set; }
        public DockSite ToolbarLeftDockSite { get; set; }
        public DockSite ToolbarRightDockSite { get; set; }
        public DockSite ToolbarTopDockSite { get; set; }
        public bool EnableFullSizeDock { get; set; }
        public string LicenseKey { get; set; }
        public Form ParentForm { get; set; }
        public eDotNetBarStyle Style { get; set; }
    }

    public class SuperTabControlBox
    {
        public ButtonItem CloseBox { get; } = new ButtonItem();
        public ButtonItem MenuBox { get; } = new ButtonItem();
        public string Name { get; set; }
        public SubItemsCollection SubItems { get; } = new SubItemsCollection();
        public bool Visible { get; set; }
    }

    public class SuperTabItem : BaseItem
    {
        public SuperTabControlPanel AttachedControl { get; set; }
        public bool GlobalItem { get; set; }
        protected override Control CreateView() => new RadioButton { Appearance = Appearance.Button, AutoSize = true };
    }

    public class SuperTabControlPanel : Panel
    {
        public SuperTabItem TabItem { get; set; }
    }

    /// <summary>Tab control: a strip of tab buttons over the panel of the selected tab.</summary>
    public class SuperTabControl : Panel, ISupportInitialize
    {
        readonly FlowLayoutPanel strip = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
        int selected;
        public SuperTabControl()
        {
            Controls.Add(strip);
            Tabs = new SubItemsCollection(Arrange);
        }
        public SuperTabControlBox ControlBox { get; } = new SuperTabControlBox();
        public bool ReorderTabsEnabled { get; set; }
        public Font SelectedTabFont { get; set; }
        public Font TabFont { get; set; }
        public eSuperTabStyle TabStyle { get; set; }
        public SubItemsCollection Tabs { get; }
        public int SelectedTabIndex { get => selected; set { selected = value; Arrange(); } }
        void Arrange()
        {
            strip.Controls.Clear();
            for (int i = 0; i < Tabs.Count; i++)
            {
                var tab = Tabs[i] as SuperTabItem;
                var button = (RadioButton)Tabs[i].View;
                button.Checked = i == selected;
                button.Click -= TabClick;
                button.Click += TabClick;
                button.Tag = i;
                strip.Controls.Add(button);
                if (tab?.AttachedControl != null) { tab.AttachedControl.Dock = DockStyle.Fill; tab.AttachedControl.Visible = i == selected; }
            }
            strip.SendToBack();
        }
        void TabClick(object sender, EventArgs e) => SelectedTabIndex = (int)((Control)sender).Tag;
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class SuperTooltipInfo
    {
        public SuperTooltipInfo() { }
        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color)
        {
            HeaderText = headerText; FooterText = footerText; BodyText = bodyText;
        }
        internal string HeaderText, FooterText, BodyText;
    }

    /// <summary>Tool tips for controls, shown through a standard ToolTip.</summary>
    public class SuperTooltip : Component
    {
        readonly ToolTip tip = new ToolTip();
        public SuperTooltipInfo DefaultTooltipSettings { get; set; }
        public string LicenseKey { get; set; }
        public void SetSuperTooltip(object control, SuperTooltipInfo info)
        {
            if (control is Control c) tip.SetToolTip(c, info == null ? null : string.Join(Environment.NewLine, new[] { info.HeaderText, info.BodyText, info.FooterText }.Where(s => !string.IsNullOrEmpty(s))));
        }
        protected override void Dispose(bool disposing) { if (disposing) tip.Dispose(); base.Dispose(disposing); }
    }
}

namespace DevComponents.DotNetBar.Metro.ColorTables
{
    public class MetroColorGeneratorParameters
    {
        public MetroColorGeneratorParameters(Color canvasColor, Color baseColor) { CanvasColor = canvasColor; BaseColor = baseColor; }
        public Color CanvasColor { get; }
        public Color BaseColor { get; }
    }
}

namespace DevComponents.DotNetBar.Ribbon
{
    public class RibbonClientPanel : Panel
    {
        public Color CanvasColor { get; set; }
        public ElementStyle Style { get; } = new ElementStyle();
        public ElementStyle StyleMouseDown { get; } = new ElementStyle();
        public ElementStyle StyleMouseOver { get; } = new ElementStyle();
        public bool IsShadowEnabled { get; set; }
    }
}

namespace DevComponents.DotNetBar.Layout
{
    /// <summary>Only the namespace is named by the callers (an unused using).</summary>
    internal static class NamespaceMarker { }
}
