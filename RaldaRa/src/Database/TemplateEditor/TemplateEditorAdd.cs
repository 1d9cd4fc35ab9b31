/*
 * Runs a dialog that creates, renames or copies a template and records which part types it covers.
 * The caller sets IsNew, TemplateName, the PartType flags and Note before showing it, and reads
 * TemplateName and the flags back after it returns OK. On load, ShowPartType shows only the
 * part-type boxes found in the part-type table, and the boxes are then ticked from the caller's
 * flags. The OK handler checks the name and the selection, then either copies a chosen template or
 * saves or renames this one. In the save or rename case it adds or removes part-type records by
 * comparing the ticked boxes with the flags captured at load.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using JalviNor.Tables;

namespace RaldaRa.Database.TemplateEditor
{
    public class TemplateEditorAdd : Form
	{
		private IContainer components;
		private ButtonX buttonOk;
		private TextBoxX textTemplateName;
		private LabelX labelTo;
		private LabelX labelFrom;
		private ComboBoxEx comboTemplates;
		private StyleManager styleManager1;
		private HelpProvider helpProvider1;
		private GroupPanel groupCopy;
		private GroupPanel groupPartType;
		private CheckBoxX checkSheetMetal;
		private CheckBoxX checkTurn;
		private CheckBoxX checkMill;
		private ButtonX buttonNote;
		private CheckBoxX checkPartCreate;
		private CheckBoxX checkFeatureExtraction;
		private GroupPanel groupMethodType;
		/// <summary>
		/// The same instance receives TemplateName and Note just before SaveData, so its field
		/// values carry into that save.
		/// </summary>
		private readonly TableTemplate tableTemplate = new TableTemplate();
		private readonly TableTemplateType tableTemplateType = new TableTemplateType();
		public TemplateEditorAdd()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The getter is private because only this form reads it; the caller just sets it before
		/// showing the dialog.
		/// </summary>
		public bool IsNew
		{
			private get;
			set;
		}

		public string TemplateName
		{
			get;
			set;
		}
        public bool PartType_Mill
        {
            get;
            set;
        }
        public bool PartType_Turn
        {
            get;
            set;
        }
        public bool PartType_SheetMetal
        {
            get;
            set;
        }
        public string Note
        {
            get;
            set;
        }

        /// <summary>
        /// These snapshots are captured only when editing an existing template; for a new one they
        /// stay false, so every ticked type counts as added.
        /// </summary>
        private bool Initial_PartType_Mill { get; set; }
        private bool Initial_PartType_Turn { get; set; }
        private bool Initial_PartType_SheetMetal { get; set; }

        private void TemplateEditorAdd_Load(object sender, EventArgs e)
		{
            // The registry value is cast directly to the style enum, so it must hold a valid
            // eStyle number.
            styleManager1.ManagerStyle = (eStyle)JalviNor.MyRegistry.SystemStyle;
            textTemplateName.Text = TemplateName;
            if (!String.IsNullOrEmpty(TemplateName))
                Text = @"Rename Template";

            // Must run before the boxes are ticked below, because ShowPartType clears every box.
            ShowPartType();

            if (!IsNew)
            {
                groupCopy.Visible = false;
                Initial_PartType_Mill = PartType_Mill;
                Initial_PartType_Turn = PartType_Turn;
                Initial_PartType_SheetMetal = PartType_SheetMetal;
            }
            checkMill.Checked = PartType_Mill;
            checkTurn.Checked = PartType_Turn;
            checkSheetMetal.Checked = PartType_SheetMetal;
        }

        private void buttonOk_Click(object sender, EventArgs e)
		{
            // Uniqueness is checked only for a new name or a changed one; the comparison is
            // ordinal, so changing "abc" to "ABC" is also checked.
            if (IsNew || String.CompareOrdinal(TemplateName, textTemplateName.Text) != 0)
            {
                if (tableTemplate.DoesExist(textTemplateName.Text))
                {
                    string message = @"Template: " + textTemplateName.Text + " already exists.";
                    JalviNor.ErrorCatch.ShowErrorMessage(String.Empty, String.Empty, message);
                    return;
                }
            }

            bool lCopy = false;
            string copyFromTemplate = comboTemplates.Text;
            // A non-empty combo selection switches to copy mode, where the part types come from
            // the source template, so the no-part-type check below is skipped.
            if (!String.IsNullOrEmpty(copyFromTemplate))
                lCopy = true;
            if (!lCopy && !checkMill.Checked && !checkTurn.Checked && !checkSheetMetal.Checked)
            {
                JalviNor.ErrorCatch.ShowErrorMessage(String.Empty, String.Empty, @"No part type selected.");
                return;
            }

            if (!IsNew)
            {
                if (String.CompareOrdinal(TemplateName, textTemplateName.Text) != 0)
                {
                    bool lOk = tableTemplate.Rename(TemplateName, textTemplateName.Text);
                }
            }

            if (IsNew && !lCopy)
            {
                tableTemplate.TemplateName = textTemplateName.Text;
                tableTemplate.Note = Note;
                bool lOk = tableTemplate.SaveData(true);
            }

            if (!lCopy)
            {
                TemplateName = textTemplateName.Text;
                PartType_Mill = checkMill.Checked;
                PartType_Turn = checkTurn.Checked;
                PartType_SheetMetal = checkSheetMetal.Checked;
                if (!IsNew)
                {
                    if (String.CompareOrdinal(TemplateName, textTemplateName.Text) != 0)
                    {
                        bool lOk = tableTemplate.Rename(TemplateName, textTemplateName.Text);
                    }
                }

                // Each type gets records created when it goes from unticked to ticked, and deleted
                // when it goes the other way. Example: initial Mill on and Turn off, user clears
                // Mill and ticks Turn, giving DeleteRecords(name, 1) and CreateRecords(name, 2).
                if (!Initial_PartType_Mill)
                {
                    if (PartType_Mill)
                    {
                        bool lOk = tableTemplateType.CreateRecords(textTemplateName.Text, 1);
                    }
                }
                if (Initial_PartType_Mill)
                {
                    if (!PartType_Mill)
                    {
                        tableTemplateType.DeleteRecords(textTemplateName.Text, 1);
                    }
                }

                if (!Initial_PartType_Turn)
                {
                    if (PartType_Turn)
                    {
                        bool lOk = tableTemplateType.CreateRecords(textTemplateName.Text, 2);
                    }
                }
                if (Initial_PartType_Turn)
                {
                    if (!PartType_Turn)
                    {
                        tableTemplateType.DeleteRecords(textTemplateName.Text, 2);
                    }
                }

                if (!Initial_PartType_SheetMetal)
                {
                    if (PartType_SheetMetal)
                    {
                        bool lOk = tableTemplateType.CreateRecords(textTemplateName.Text, 3);
                    }
                }
                if (Initial_PartType_SheetMetal)
                {
                    if (!PartType_SheetMetal)
                    {
                        bool lOk = tableTemplateType.DeleteRecords(textTemplateName.Text, 3);
                    }
                }
            }
            else
            {
                JalviNor.Table table = new JalviNor.Table();

                // fromWhere stays 0 unless the lookup returns 2. In that case it becomes 2 when
                // the source and target names match ordinally, and 1 otherwise.
                int fromWhere = 0;
                if (table.InDatabaseOrLibraryInt("TPLT",  "TemplateName",  "TemplateName",  copyFromTemplate) == 2)
                {
                    if (String.CompareOrdinal(copyFromTemplate, textTemplateName.Text) == 0)
                        fromWhere = 2;
                    else
                        fromWhere = 1;
                }
                tableTemplate.Copy(copyFromTemplate, textTemplateName.Text, fromWhere);

                // After the copy, the returned flags are read from tableTemplate rather than from
                // the checkboxes, which are hidden in copy mode.
                TemplateName = textTemplateName.Text;
                PartType_Mill = tableTemplate.PartType_Mill;
                PartType_Turn = tableTemplate.PartType_Turn;
                PartType_SheetMetal = tableTemplate.PartType_SheetMetal;
            }

            DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// The list is refilled on every drop-down, so it reflects templates added since the dialog
		/// opened.
		/// </summary>
		private void comboTemplates_DropDown(object sender, EventArgs e)
		{
			tableTemplate.FillTemplateCombo(comboTemplates, true);
			int _ = comboTemplates.Items.Add(String.Empty); // Needed to prevent being forced to select a choice
		}

		private void buttonNote_Click(object sender, EventArgs e)
		{
			NoteEditor noteEditor = new NoteEditor();
			noteEditor.Note = Note;
			if (noteEditor.ShowDialog() == DialogResult.OK)
				Note = noteEditor.Note;
		}

		/// <summary>
		/// An empty selection means no copy, so the part-type group and the note button come back
		/// into view.
		/// </summary>
		private void comboTemplates_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!String.IsNullOrEmpty(comboTemplates.Text))
			{
				groupPartType.Visible = false;
				buttonNote.Visible = false;
			}
			else
			{
				groupPartType.Visible = true;
				buttonNote.Visible = true;
			}
		}

		/// <summary>
		/// buttonOk starts disabled, so Load setting a non-empty name is what enables it for a
		/// rename.
		/// </summary>
		private void textTemplateName_TextChanged(object sender, EventArgs e)
		{
			if (textTemplateName.TextLength == 0)
				buttonOk.Enabled = false;
			else
				buttonOk.Enabled = true;
		}

        /// <summary>
        /// Hides and clears all three boxes, then shows each one whose type code appears in the
        /// part-type table. Codes other than 1, 2 and 3 are ignored.
        /// </summary>
        private void ShowPartType()
        {
            TableFixedFeaturePartType fixedFeaturePartType = new TableFixedFeaturePartType();
            var pts = fixedFeaturePartType.FillArray();

            // With zero or one part-type rows, the whole group is hidden, although the loop below
            // still sets the boxes' visibility.
            if (pts.Count <= 1)
                groupPartType.Visible = false;

            checkMill.Visible = false;
            checkMill.Checked = false;

            checkTurn.Visible = false;
            checkTurn.Checked = false;

            checkSheetMetal.Visible = false;
            checkSheetMetal.Checked = false;
            foreach (var pt in pts)
            {
                var x = pt;

                // 1: Mill, 2: Turn, 3: SheetMetal
                if (x.PartType == 1)
                    checkMill.Visible = true;
                else if (x.PartType == 2)
                    checkTurn.Visible = true;
                else if (x.PartType == 3)
                    checkSheetMetal.Visible = true;
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls. It also sets a 50-character limit on the name and
        /// starts the OK button disabled, and wires the Load, Click, DropDown, SelectedIndexChanged
        /// and TextChanged handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            buttonOk = new ButtonX();
            textTemplateName = new TextBoxX();
            labelTo = new LabelX();
            labelFrom = new LabelX();
            comboTemplates = new ComboBoxEx();
            styleManager1 = new StyleManager(components);
            helpProvider1 = new HelpProvider();
            groupCopy = new GroupPanel();
            groupPartType = new GroupPanel();
            checkSheetMetal = new CheckBoxX();
            checkTurn = new CheckBoxX();
            checkMill = new CheckBoxX();
            buttonNote = new ButtonX();
            checkPartCreate = new CheckBoxX();
            checkFeatureExtraction = new CheckBoxX();
            groupMethodType = new GroupPanel();
            groupCopy.SuspendLayout();
            groupPartType.SuspendLayout();
            groupMethodType.SuspendLayout();
            SuspendLayout();
            // 
            // buttonOk
            // 
            buttonOk.AccessibleRole = AccessibleRole.PushButton;
            buttonOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonOk.ColorTable = eButtonColor.OrangeWithBackground;
            buttonOk.Enabled = false;
            buttonOk.Location = new Point(444, 10);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new Size(75, 23);
            buttonOk.Style = eDotNetBarStyle.StyleManagerControlled;
            buttonOk.TabIndex = 1;
            buttonOk.Text = "";
            buttonOk.Click += new EventHandler(buttonOk_Click);
            // 
            // textTemplateName
            // 
            textTemplateName.BackColor = Color.White;
            textTemplateName.Border.Class = "";
            textTemplateName.Border.CornerType = eCornerType.Square;
            textTemplateName.DisabledBackColor = Color.White;
            textTemplateName.ForeColor = Color.Black;
            textTemplateName.Location = new Point(108, 10);
            textTemplateName.MaxLength = 50;
            textTemplateName.Name = "textTemplateName";
            textTemplateName.Size = new Size(259, 20);
            textTemplateName.TabIndex = 0;
            textTemplateName.TextChanged += new EventHandler(textTemplateName_TextChanged);
            // 
            // labelTo
            // 
            labelTo.BackColor = Color.Transparent;
            labelTo.BackgroundStyle.CornerType = eCornerType.Square;
            labelTo.Location = new Point(3, 3);
            labelTo.Name = "labelTo";
            labelTo.Size = new Size(357, 20);
            labelTo.Style = eDotNetBarStyle.StyleManagerControlled;
            labelTo.TabIndex = 11;
            labelTo.Text = "";
            // 
            // labelFrom
            // 
            labelFrom.BackgroundStyle.CornerType = eCornerType.Square;
            labelFrom.Location = new Point(10, 10);
            labelFrom.Name = "labelFrom";
            labelFrom.Size = new Size(92, 20);
            labelFrom.Style = eDotNetBarStyle.StyleManagerControlled;
            labelFrom.TabIndex = 9;
            labelFrom.Text = "";
            // 
            // comboTemplates
            // 
            comboTemplates.DisplayMember = "";
            comboTemplates.DrawMode = DrawMode.OwnerDrawFixed;
            comboTemplates.DropDownStyle = ComboBoxStyle.DropDownList;
            comboTemplates.ForeColor = Color.Black;
            comboTemplates.FormattingEnabled = true;
            comboTemplates.ItemHeight = 14;
            comboTemplates.Location = new Point(101, 29);
            comboTemplates.Name = "comboTemplates";
            comboTemplates.Size = new Size(259, 20);
            comboTemplates.Sorted = true;
            comboTemplates.Style = eDotNetBarStyle.StyleManagerControlled;
            comboTemplates.TabIndex = 0;
            comboTemplates.TabStop = false;
            comboTemplates.DropDown += new EventHandler(comboTemplates_DropDown);
            comboTemplates.SelectedIndexChanged += new EventHandler(comboTemplates_SelectedIndexChanged);
            // 
            // styleManager1
            // 
            styleManager1.ManagerStyle = eStyle.Metro;
            styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(Color.FromArgb(255, 255, 255), Color.FromArgb(1, 115, 199));
            // 
            // groupCopy
            // 
            groupCopy.BackColor = Color.Transparent;
            groupCopy.CanvasColor = SystemColors.Control;
            groupCopy.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            groupCopy.Controls.Add(labelTo);
            groupCopy.Controls.Add(comboTemplates);
            groupCopy.DisabledBackColor = Color.Empty;
            groupCopy.Location = new Point(10, 150);
            groupCopy.Name = "groupCopy";
            groupCopy.Size = new Size(492, 83);
            groupCopy.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            groupCopy.Style.BackColorGradientAngle = 90;
            groupCopy.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            groupCopy.Style.BorderBottom = eStyleBorderType.Solid;
            groupCopy.Style.BorderBottomWidth = 1;
            groupCopy.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            groupCopy.Style.BorderLeft = eStyleBorderType.Solid;
            groupCopy.Style.BorderLeftWidth = 1;
            groupCopy.Style.BorderRight = eStyleBorderType.Solid;
            groupCopy.Style.BorderRightWidth = 1;
            groupCopy.Style.BorderTop = eStyleBorderType.Solid;
            groupCopy.Style.BorderTopWidth = 1;
            groupCopy.Style.CornerDiameter = 4;
            groupCopy.Style.CornerType = eCornerType.Rounded;
            groupCopy.Style.TextAlignment = eStyleTextAlignment.Center;
            groupCopy.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            groupCopy.Style.TextLineAlignment = eStyleTextAlignment.Near;
            groupCopy.StyleMouseDown.CornerType = eCornerType.Square;
            groupCopy.StyleMouseOver.CornerType = eCornerType.Square;
            groupCopy.TabIndex = 13;
            groupCopy.Text = "";
            // 
            // groupPartType
            // 
            groupPartType.BackColor = Color.Transparent;
            groupPartType.CanvasColor = SystemColors.Control;
            groupPartType.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            groupPartType.Controls.Add(checkSheetMetal);
            groupPartType.Controls.Add(checkTurn);
            groupPartType.Controls.Add(checkMill);
            groupPartType.DisabledBackColor = Color.Empty;
            groupPartType.Location = new Point(10, 44);
            groupPartType.Name = "groupPartType";
            groupPartType.Size = new Size(200, 90);
            groupPartType.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            groupPartType.Style.BackColorGradientAngle = 90;
            groupPartType.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            groupPartType.Style.BorderBottom = eStyleBorderType.Solid;
            groupPartType.Style.BorderBottomWidth = 1;
            groupPartType.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            groupPartType.Style.BorderLeft = eStyleBorderType.Solid;
            groupPartType.Style.BorderLeftWidth = 1;
            groupPartType.Style.BorderRight = eStyleBorderType.Solid;
            groupPartType.Style.BorderRightWidth = 1;
            groupPartType.Style.BorderTop = eStyleBorderType.Solid;
            groupPartType.Style.BorderTopWidth = 1;
            groupPartType.Style.CornerDiameter = 4;
            groupPartType.Style.CornerType = eCornerType.Rounded;
            groupPartType.Style.TextAlignment = eStyleTextAlignment.Center;
            groupPartType.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            groupPartType.Style.TextLineAlignment = eStyleTextAlignment.Near;
            groupPartType.StyleMouseDown.CornerType = eCornerType.Square;
            groupPartType.StyleMouseOver.CornerType = eCornerType.Square;
            groupPartType.TabIndex = 15;
            groupPartType.Text = "";
            // 
            // checkSheetMetal
            // 
            checkSheetMetal.BackColor = Color.Transparent;
            checkSheetMetal.BackgroundStyle.CornerType = eCornerType.Square;
            checkSheetMetal.Location = new Point(47, 23);
            checkSheetMetal.Name = "checkSheetMetal";
            checkSheetMetal.Size = new Size(100, 20);
            checkSheetMetal.Style = eDotNetBarStyle.StyleManagerControlled;
            checkSheetMetal.TabIndex = 1;
            checkSheetMetal.Text = "";
            // 
            // checkTurn
            // 
            checkTurn.BackColor = Color.Transparent;
            checkTurn.BackgroundStyle.CornerType = eCornerType.Square;
            checkTurn.Location = new Point(47, 41);
            checkTurn.Name = "checkTurn";
            checkTurn.Size = new Size(100, 20);
            checkTurn.Style = eDotNetBarStyle.StyleManagerControlled;
            checkTurn.TabIndex = 2;
            checkTurn.Text = "";
            // 
            // checkMill
            // 
            checkMill.BackColor = Color.Transparent;
            checkMill.BackgroundStyle.CornerType = eCornerType.Square;
            checkMill.Location = new Point(47, 5);
            checkMill.Name = "checkMill";
            checkMill.Size = new Size(100, 20);
            checkMill.Style = eDotNetBarStyle.StyleManagerControlled;
            checkMill.TabIndex = 0;
            checkMill.Text = "";
            // 
            // buttonNote
            // 
            buttonNote.AccessibleRole = AccessibleRole.PushButton;
            buttonNote.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonNote.ColorTable = eButtonColor.OrangeWithBackground;
            buttonNote.Location = new Point(444, 49);
            buttonNote.Name = "buttonNote";
            buttonNote.Size = new Size(75, 23);
            buttonNote.Style = eDotNetBarStyle.StyleManagerControlled;
            buttonNote.TabIndex = 2;
            buttonNote.Text = "";
            buttonNote.Click += new EventHandler(buttonNote_Click);
            // 
            // checkPartCreate
            // 
            checkPartCreate.BackColor = Color.Transparent;
            checkPartCreate.BackgroundStyle.CornerType = eCornerType.Square;
            checkPartCreate.Location = new Point(38, 5);
            checkPartCreate.Name = "checkPartCreate";
            checkPartCreate.Size = new Size(119, 20);
            checkPartCreate.Style = eDotNetBarStyle.StyleManagerControlled;
            checkPartCreate.TabIndex = 0;
            checkPartCreate.Text = "";
            // 
            // checkFeatureExtraction
            // 
            checkFeatureExtraction.BackColor = Color.Transparent;
            checkFeatureExtraction.BackgroundStyle.CornerType = eCornerType.Square;
            checkFeatureExtraction.Location = new Point(38, 23);
            checkFeatureExtraction.Name = "checkFeatureExtraction";
            checkFeatureExtraction.Size = new Size(119, 20);
            checkFeatureExtraction.Style = eDotNetBarStyle.StyleManagerControlled;
            checkFeatureExtraction.TabIndex = 1;
            checkFeatureExtraction.Text = "";
            // 
            // groupMethodType
            // 
            groupMethodType.BackColor = Color.Transparent;
            groupMethodType.CanvasColor = SystemColors.Control;
            groupMethodType.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            groupMethodType.Controls.Add(checkFeatureExtraction);
            groupMethodType.Controls.Add(checkPartCreate);
            groupMethodType.DisabledBackColor = Color.Empty;
            groupMethodType.Location = new Point(226, 44);
            groupMethodType.Name = "groupMethodType";
            groupMethodType.Size = new Size(200, 90);
            groupMethodType.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            groupMethodType.Style.BackColorGradientAngle = 90;
            groupMethodType.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            groupMethodType.Style.BorderBottom = eStyleBorderType.Solid;
            groupMethodType.Style.BorderBottomWidth = 1;
            groupMethodType.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            groupMethodType.Style.BorderLeft = eStyleBorderType.Solid;
            groupMethodType.Style.BorderLeftWidth = 1;
            groupMethodType.Style.BorderRight = eStyleBorderType.Solid;
            groupMethodType.Style.BorderRightWidth = 1;
            groupMethodType.Style.BorderTop = eStyleBorderType.Solid;
            groupMethodType.Style.BorderTopWidth = 1;
            groupMethodType.Style.CornerDiameter = 4;
            groupMethodType.Style.CornerType = eCornerType.Rounded;
            groupMethodType.Style.TextAlignment = eStyleTextAlignment.Center;
            groupMethodType.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            groupMethodType.Style.TextLineAlignment = eStyleTextAlignment.Near;
            groupMethodType.StyleMouseDown.CornerType = eCornerType.Square;
            groupMethodType.StyleMouseOver.CornerType = eCornerType.Square;
            groupMethodType.TabIndex = 14;
            groupMethodType.Text = "";
            groupMethodType.Visible = false;
            // 
            // TemplateEditorAdd
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(528, 242);
            Controls.Add(buttonNote);
            Controls.Add(groupPartType);
            Controls.Add(groupMethodType);
            Controls.Add(groupCopy);
            Controls.Add(textTemplateName);
            Controls.Add(labelFrom);
            Controls.Add(buttonOk);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            helpProvider1.SetHelpKeyword(this, "");
            helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "TemplateEditorAdd";
            helpProvider1.SetShowHelp(this, true);
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "";
            Load += new EventHandler(TemplateEditorAdd_Load);
            groupCopy.ResumeLayout(false);
            groupPartType.ResumeLayout(false);
            groupMethodType.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
