/*
 * A modal dialog that copies a part record to a new part number and alternate key, and is also
 * used for renaming. The caller sets FromPartNumber and FromAlternateKey before showing the
 * dialog, which pre-fills both the source and destination boxes. Load then applies the style,
 * caption and licence-based visibility. OK checks the destination in several steps: it must be
 * non-empty, differ from the source, be absent from the parts table and not be locked. It then
 * calls TablePart.Copy. Every failed step leaves DialogResult as None so the dialog stays open,
 * and only full success returns OK.
 */
using DevComponents.DotNetBar;
using JalviNor;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaRa
{
    public class CopyPart : Form
    {
        private System.ComponentModel.IContainer components;

        public CopyPart()
        {
            //
            // Required for Win Form Designer support
            //
            InitializeComponent();
        }

        public bool IsRename { get; set; }
        /// <summary>
        /// Writing the source also fills the destination box, so the user starts from a copy of the
        /// source and edits it.
        /// </summary>
        public string FromPartNumber
        {
            get { return textFromPartNumber.Text; }
            set
            {
                textFromPartNumber.Text = value;
                textToPartNumber.Text = value;
            }
        }

        public string FromAlternateKey
        {
            get { return textFromAlternateKey.Text; }
            set
            {
                textFromAlternateKey.Text = value;
                textToAlternateKey.Text = value;
            }
        }

        /// <summary>
        /// After OK, ToAlternateKey returns "#" rather than an empty string when the user left the
        /// key blank, because buttonOK_Click writes "#" into the box.
        /// </summary>
        public string ToPartNumber => textToPartNumber.Text;
        public string ToAlternateKey => textToAlternateKey.Text;

        private void Copy_Load(object sender, EventArgs e)
        {
            styleManager1.ManagerStyle = (eStyle)MyRegistry.SystemStyle;
            if (IsRename)
            {
                Text = "Redenumire articol";
            }

            // "#" is the stored form of an empty alternate key and is shown blank here. This runs
            // at show time, so FromAlternateKey must already be set.
            if (textFromAlternateKey.Text == "#")
            {
                textFromAlternateKey.Text = string.Empty;
                textToAlternateKey.Text = string.Empty;
            }

            // When this licence option is set, the alternate key and creation-date controls are
            // hidden and only part numbers are edited.
            var oLicenseKey = new LicenseKey14(string.Empty, true);
            if (oLicenseKey.Option_OemHCL)
            {
                labelFromAlternateKey.Visible = false;
                labelToAlternateKey.Visible = false;
                textFromAlternateKey.Visible = false;
                textToAlternateKey.Visible = false;
                checkUpdateDateCreated.Visible = false;
            }
        }

        #region Windows Form Designer Support Code

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string sCaptionCopy = "Copiere articol";
            if (IsRename)
            {
                sCaptionCopy = "Redenumire articol";
            }
            if (string.IsNullOrEmpty(textToPartNumber.Text))
            {
                ErrorCatch.ShowMessageBox(this, "Numarul articolului destinatie nu poate fi gol!", sCaptionCopy, MessageBoxIcon.Information);
                // buttonOK carries DialogResult.Cancel from the designer, so every exit path sets
                // the result itself; None keeps the dialog open.
                DialogResult = DialogResult.None;
                return;
            }
            // The comparison ignores case, so "ab-1" against "AB-1" with equal keys is rejected. A
            // blank source key (shown blank for "#") and a blank destination key also count as
            // equal.
            if (string.Compare(textFromPartNumber.Text, textToPartNumber.Text, true) == 0 && string.Compare(textFromAlternateKey.Text, textToAlternateKey.Text, true) == 0)
            {
                ErrorCatch.ShowMessageBox(this, "Numarul sursa si destinatie nu pot fi identice!", sCaptionCopy, MessageBoxIcon.Information);
                DialogResult = DialogResult.None;
                return;
            }

            var oTable = new Table();
            string sAlternateKey = textToAlternateKey.Text;
            // An empty key is looked up as "#", its stored form. Quotes are doubled to keep the
            // SQL literal intact, for example O'Neil becomes O''Neil.
            if (string.IsNullOrEmpty(sAlternateKey))
            {
                sAlternateKey = "#";
            }
            string sWhere = "PartNumber = '" + textToPartNumber.Text.Replace("'", "''") + "' AND AlternateKey = '" + sAlternateKey.Replace("'", "''") + "'";
            if (oTable.GetSqlCount(DBConstants.TableParts, sWhere) > 0)
            {
                string sMessageCopy = "'" + textToPartNumber.Text + " exista in baza de date. Copierea nu este permisa!";
                ErrorCatch.ShowMessageBox(this, sMessageCopy, sCaptionCopy, MessageBoxIcon.Information);
                DialogResult = DialogResult.None;
                return;
            }

            if (string.IsNullOrEmpty(textToAlternateKey.Text))
            {
                // The "#" is written back into the box so the lock check, Copy and ToAlternateKey
                // all see the stored form.
                textToAlternateKey.Text = "#";
            }

            // A result of 1 means the destination is locked. No message is shown here, and the
            // dialog just stays open.
            if (new JalviNor.Tables.User.TableUserDataLock().IsLocked(1, textToPartNumber.Text, textToAlternateKey.Text, true) == 1)
            {
                DialogResult = DialogResult.None;
                return;
            }

            // The source shows "#" as empty too (Copy_Load), so it is stored as "#" again.
            string fromAlternateKey = string.IsNullOrEmpty(textFromAlternateKey.Text) ? "#" : textFromAlternateKey.Text;
            var oPart = new JalviNor.Tables.Part.TablePart();
            // A false result from Copy keeps the dialog open for another attempt.
            if (!oPart.Copy(textFromPartNumber.Text, fromAlternateKey, 0, 0, textToPartNumber.Text, textToAlternateKey.Text, 0, 0, false))
            {
                DialogResult = DialogResult.None;
                return;
            }

            if (checkUpdateDateCreated.Checked)
            {
                // Passes the source number and key together with the current local time.
                oPart.UpdateDateCreated(textFromPartNumber.Text, fromAlternateKey, 0, 0, DateTime.Now);
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Releases the designer container, which owns styleManager1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private DevComponents.DotNetBar.Controls.TextBoxX textToPartNumber;
        private DevComponents.DotNetBar.Controls.TextBoxX textFromPartNumber;
        private DevComponents.DotNetBar.ButtonX buttonOK;
        private DevComponents.DotNetBar.LabelX labelFrom;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private DevComponents.DotNetBar.StyleManager styleManager1;
        private DevComponents.DotNetBar.Controls.TextBoxX textFromAlternateKey;
        private DevComponents.DotNetBar.LabelX labelFromAlternateKey;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Controls.TextBoxX textToAlternateKey;
        private DevComponents.DotNetBar.LabelX labelToAlternateKey;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkUpdateDateCreated;
        /// <summary>
        /// Both source boxes are disabled, so only the destination can be edited. Enter triggers
        /// buttonOK through AcceptButton, and Copy_Load is attached to Load.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            textToPartNumber = new DevComponents.DotNetBar.Controls.TextBoxX();
            textFromPartNumber = new DevComponents.DotNetBar.Controls.TextBoxX();
            buttonOK = new DevComponents.DotNetBar.ButtonX();
            labelFrom = new DevComponents.DotNetBar.LabelX();
            helpProvider1 = new System.Windows.Forms.HelpProvider();
            styleManager1 = new DevComponents.DotNetBar.StyleManager(components);
            textFromAlternateKey = new DevComponents.DotNetBar.Controls.TextBoxX();
            labelFromAlternateKey = new DevComponents.DotNetBar.LabelX();
            groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            checkUpdateDateCreated = new DevComponents.DotNetBar.Controls.CheckBoxX();
            textToAlternateKey = new DevComponents.DotNetBar.Controls.TextBoxX();
            labelToAlternateKey = new DevComponents.DotNetBar.LabelX();
            labelX3 = new DevComponents.DotNetBar.LabelX();
            groupPanel2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            groupPanel1.SuspendLayout();
            groupPanel2.SuspendLayout();
            SuspendLayout();
            // 
            // textToPartNumber
            // 
            textToPartNumber.BackColor = Color.White;
            // 
            // 
            // 
            textToPartNumber.Border.Class = "TextBoxBorder";
            textToPartNumber.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            textToPartNumber.DisabledBackColor = Color.White;
            textToPartNumber.ForeColor = Color.Black;
            textToPartNumber.Location = new Point(105, 3);
            textToPartNumber.MaxLength = 50;
            textToPartNumber.Name = "textToPartNumber";
            textToPartNumber.Size = new Size(259, 20);
            textToPartNumber.TabIndex = 0;
            // 
            // textFromPartNumber
            // 
            textFromPartNumber.BackColor = Color.White;
            // 
            // 
            // 
            textFromPartNumber.Border.Class = "TextBoxBorder";
            textFromPartNumber.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            textFromPartNumber.DisabledBackColor = Color.White;
            textFromPartNumber.Enabled = false;
            textFromPartNumber.ForeColor = Color.Black;
            textFromPartNumber.Location = new Point(105, 3);
            textFromPartNumber.MaxLength = 50;
            textFromPartNumber.Name = "textFromPartNumber";
            textFromPartNumber.Size = new Size(259, 20);
            textFromPartNumber.TabIndex = 0;
            // 
            // buttonOK
            // 
            buttonOK.AccessibleRole = AccessibleRole.PushButton;
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            buttonOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            buttonOK.DialogResult = DialogResult.Cancel;
            buttonOK.Location = new Point(153, 205);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(75, 23);
            buttonOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            buttonOK.TabIndex = 0;
            buttonOK.Text = "OK";
            buttonOK.Click += buttonOK_Click;
            // 
            // labelFrom
            // 
            // 
            // 
            // 
            labelFrom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelFrom.Location = new Point(6, 3);
            labelFrom.Name = "labelFrom";
            labelFrom.Size = new Size(75, 20);
            labelFrom.TabIndex = 11;
            labelFrom.Text = "Numar sursa";
            // 
            // styleManager1
            // 
            styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Metro;
            styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(Color.FromArgb(255, 255, 255), Color.FromArgb(1, 115, 199));
            // 
            // textFromAlternateKey
            // 
            textFromAlternateKey.BackColor = Color.White;
            // 
            // 
            // 
            textFromAlternateKey.Border.Class = "TextBoxBorder";
            textFromAlternateKey.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            textFromAlternateKey.DisabledBackColor = Color.White;
            textFromAlternateKey.Enabled = false;
            textFromAlternateKey.ForeColor = Color.Black;
            textFromAlternateKey.Location = new Point(105, 25);
            textFromAlternateKey.MaxLength = 50;
            textFromAlternateKey.Name = "textFromAlternateKey";
            textFromAlternateKey.Size = new Size(259, 20);
            textFromAlternateKey.TabIndex = 1;
            // 
            // labelFromAlternateKey
            // 
            // 
            // 
            // 
            labelFromAlternateKey.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelFromAlternateKey.Location = new Point(6, 25);
            labelFromAlternateKey.Name = "labelFromAlternateKey";
            labelFromAlternateKey.Size = new Size(93, 20);
            labelFromAlternateKey.TabIndex = 13;
            labelFromAlternateKey.Text = "Alternate key";
            // 
            // groupPanel1
            // 
            groupPanel1.BackColor = Color.Transparent;
            // 
            // 
            // 
            groupPanel1.CanvasColor = SystemColors.Control;
            groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            groupPanel1.Controls.Add(checkUpdateDateCreated);
            groupPanel1.Controls.Add(textToAlternateKey);
            groupPanel1.Controls.Add(labelToAlternateKey);
            groupPanel1.Controls.Add(textToPartNumber);
            groupPanel1.Controls.Add(labelX3);
            groupPanel1.DisabledBackColor = Color.Empty;
            groupPanel1.Location = new Point(10, 97);
            groupPanel1.Name = "groupPanel1";
            groupPanel1.Size = new Size(375, 92);
            // 
            // 
            // 
            groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            groupPanel1.Style.BackColorGradientAngle = 90;
            groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderBottomWidth = 1;
            groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderLeftWidth = 1;
            groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderRightWidth = 1;
            groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderTopWidth = 1;
            groupPanel1.Style.CornerDiameter = 4;
            groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            groupPanel1.TabIndex = 14;
            groupPanel1.Text = "Numar destinatie";
            // 
            // checkUpdateDateCreated
            // 
            // 
            // 
            // 
            checkUpdateDateCreated.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            checkUpdateDateCreated.Location = new Point(239, 48);
            checkUpdateDateCreated.Name = "checkUpdateDateCreated";
            checkUpdateDateCreated.Size = new Size(125, 20);
            checkUpdateDateCreated.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            checkUpdateDateCreated.TabIndex = 14;
            checkUpdateDateCreated.Text = "Actualizeaza totodata si data-ora creatiei";
            // 
            // textToAlternateKey
            // 
            textToAlternateKey.BackColor = Color.White;
            // 
            // 
            // 
            textToAlternateKey.Border.Class = "TextBoxBorder";
            textToAlternateKey.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            textToAlternateKey.DisabledBackColor = Color.White;
            textToAlternateKey.ForeColor = Color.Black;
            textToAlternateKey.Location = new Point(105, 25);
            textToAlternateKey.MaxLength = 50;
            textToAlternateKey.Name = "textToAlternateKey";
            textToAlternateKey.Size = new Size(259, 20);
            textToAlternateKey.TabIndex = 1;
            // 
            // labelToAlternateKey
            // 
            // 
            // 
            // 
            labelToAlternateKey.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelToAlternateKey.Location = new Point(7, 25);
            labelToAlternateKey.Name = "labelToAlternateKey";
            labelToAlternateKey.Size = new Size(92, 20);
            labelToAlternateKey.TabIndex = 13;
            labelToAlternateKey.Text = "Alternate key";
            // 
            // labelX3
            // 
            // 
            // 
            // 
            labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX3.Location = new Point(7, 3);
            labelX3.Name = "labelX3";
            labelX3.Size = new Size(75, 20);
            labelX3.TabIndex = 11;
            labelX3.Text = "Numar sursa";
            // 
            // groupPanel2
            // 
            groupPanel2.BackColor = Color.Transparent;
            // 
            // 
            // 
            groupPanel2.CanvasColor = SystemColors.Control;
            groupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            groupPanel2.Controls.Add(textFromPartNumber);
            groupPanel2.Controls.Add(textFromAlternateKey);
            groupPanel2.Controls.Add(labelFrom);
            groupPanel2.Controls.Add(labelFromAlternateKey);
            groupPanel2.DisabledBackColor = Color.Empty;
            groupPanel2.Location = new Point(10, 10);
            groupPanel2.Name = "groupPanel2";
            groupPanel2.Size = new Size(375, 77);
            // 
            // 
            // 
            groupPanel2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            groupPanel2.Style.BackColorGradientAngle = 90;
            groupPanel2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            groupPanel2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel2.Style.BorderBottomWidth = 1;
            groupPanel2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            groupPanel2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel2.Style.BorderLeftWidth = 1;
            groupPanel2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel2.Style.BorderRightWidth = 1;
            groupPanel2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel2.Style.BorderTopWidth = 1;
            groupPanel2.Style.CornerDiameter = 4;
            groupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            groupPanel2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            groupPanel2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            groupPanel2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            groupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            groupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            groupPanel2.TabIndex = 15;
            groupPanel2.Text = "Numar sursa";
            // 
            // CopyPart
            // 
            AcceptButton = buttonOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(397, 241);
            Controls.Add(groupPanel2);
            Controls.Add(groupPanel1);
            Controls.Add(buttonOK);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            helpProvider1.SetHelpKeyword(this, "copy_panel.htm");
            helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CopyPart";
            helpProvider1.SetShowHelp(this, true);
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Copiere articol";
            Load += Copy_Load;
            groupPanel1.ResumeLayout(false);
            groupPanel2.ResumeLayout(false);
            ResumeLayout(false);

        }
        #endregion
    }
}
