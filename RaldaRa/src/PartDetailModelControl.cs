/*
 * Hosts an embedded ModelControl for one part-detail record, keyed by part number, alternate key,
 * version, state, route, operation and detail number. A caller sets these key properties and then
 * calls Run. Run resolves the model name, checks that the model exists, reads the part's unit,
 * loads the model control in new or edit mode and shows the model's image. The OK button saves
 * through the model control and then raises ButtonOK. The other buttons open note, data-view and
 * read-only data-note dialogs. The OK button's enabled state follows modelControl1.EnableOkButton
 * after loading and after each ModelCalculate event.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JalviNor;
using static JalviNor.ModelCalculate;
using JalviNor.Tables.Part;
using DevExpress.LookAndFeel;

namespace RaldaRa
{
    /// <summary>
    /// Summary description for PartDetailModelControl.
    /// </summary>
    public class PartDetailModelControl : DevExpress.XtraEditors.XtraUserControl
    {
        private System.Windows.Forms.PictureBox pictureBox1;
        private ModelControl modelControl1;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private DevExpress.XtraEditors.StyleController styleController1;
        private DevExpress.XtraEditors.SimpleButton buttonOK;
        private DevExpress.XtraEditors.SimpleButton buttonNote;
        private DevExpress.XtraEditors.SimpleButton buttonShowData;
        private DevExpress.XtraEditors.SimpleButton buttonDataNote;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Holds ItemName after ConvertToDoubleQuotes, so it can be placed directly into the SQL
        /// text built in Run.
        /// </summary>
        private string convModelName = string.Empty;

        /// <summary>
        /// Gives AlternateKey, State (1) and Route their defaults before the designer runs; a
        /// caller may still overwrite them before calling Run.
        /// </summary>
        public PartDetailModelControl()
        {
            AlternateKey = NumericFunctions.AlternateKey;
            State = 1;
            Route = StringFunctions.FirstRoute;

            InitializeComponent();
        }
        /// <summary>
        /// Raised only after modelControl1.SaveModel_Part has run, with the OK button as sender.
        /// </summary>
        public event EventHandler ButtonOK;

        public string PartNumber { get; set; }

        public string AlternateKey { get; set; }

        public int Version { get; set; }

        public int State { get; set; }

        public string Route { get; set; }

        public int Operation { get; set; }

        public int DetailNumber { get; set; }

        public string ItemName { get; set; }

        public bool IsNew { get; set; }

        public string Plant { get; set; }

        /// <summary>
        /// Filled by Run from the part record; buttonShowData_Click treats the value 1 as metric
        /// and any other value as English.
        /// </summary>
        private int PartUnit { get; set; }

        public string ErrorMessage { get; set; }

        /// <summary>
        /// Returns false in three cases: ItemName is empty while IsNew is set, no PartModel row has
        /// that name, or LoadModel fails. The picture is filled only on the true path.
        /// </summary>
        public bool Run()
        {
            if (string.IsNullOrEmpty(this.ItemName))
            {
                // An existing record with no name supplied takes its model name from the
                // PartDetail row that matches the full key.
                if (!IsNew)
                {
                    TablePartDetail table = new TablePartDetail();

                    this.ItemName = table.GetString(this.PartNumber, this.AlternateKey, this.Version, this.State, this.Route,
                        this.Operation, this.DetailNumber, DataNames.ModelNameColumn);
                }
                else
                {
                    return false;
                }
            }

            convModelName = StringFunctions.ConvertToDoubleQuotes(this.ItemName);

            string partModelSqlPrefix = $"SELECT COUNT(ModelName) FROM {Tables.PartModel} WHERE ModelName = {convModelName}";

            JalviNor.Table myTable = new JalviNor.Table();

            // A zero count means no PartModel row carries this name, so nothing is loaded and Run
            // returns false.
            if (myTable.GetSqlCount("COUNT(ModelName)", partModelSqlPrefix) == 0)
            {
                if (myTable.GetSqlCount("COUNT(ModelName)", partModelSqlPrefix) == 0)
                {
                    return false;
                }
            }

            TablePart tablePart = new TablePart();

            // The unit lookup uses only part number, alternate key, version and state; route,
            // operation and detail number play no part in it.
            PartUnit = tablePart.GetInteger(PartNumber, AlternateKey, Version, State, DataNames.Unit);

            if (!LoadModel())
            {
                return false;
            }
            // Database2Display receives ItemName, so the image shown is chosen by model name and
            // not by the part key.
            this.pictureBox1.Visible = true;
            DataImage imageStore = new DataImage();

            imageStore.Database2Display(1, ItemName, this.pictureBox1, 0);

            return true;
        }

        /// <summary>
        /// Copies the whole key into modelControl1, then chooses between its new-model load and its
        /// edit load. Both paths must succeed before the control is repainted and the OK state is
        /// set.
        /// </summary>
        private bool LoadModel()
        {
            modelControl1.PartNumber = this.PartNumber;
            modelControl1.AlternateKey = this.AlternateKey;
            modelControl1.Version = this.Version;
            modelControl1.State = this.State;
            modelControl1.Route = this.Route;
            modelControl1.Operation = this.Operation;
            modelControl1.DetailNumber = this.DetailNumber;
            modelControl1.ModelName = this.ItemName;
            modelControl1.PartUnit = PartUnit;

            //Check for existence
            string sqlPrefix;

            Table myTable = new Table();

            string convPartNumber = StringFunctions.ConvertToDoubleQuotes(PartNumber);
            string convAlternateKey = StringFunctions.ConvertToDoubleQuotes(AlternateKey);
            string convRoute = StringFunctions.ConvertToDoubleQuotes(Route);

            // Quotes the string key fields and leaves the numeric ones bare; the alternate key
            // column name is bracketed.
            sqlPrefix = string.Format(
                $@"{DataNames.PartNumberColumn} = {convPartNumber} AND 
                  [{DataNames.AlternateKeyColumn}] = {convAlternateKey} AND 
                  {DataNames.VersionColumn} = {Version} AND 
                  {DataNames.StateColumn} = {State} AND 
                  {DataNames.RouteColumn} = {convRoute} AND 
                  {DataNames.OperationColumn} = {Operation} AND 
                  {DataNames.DetailNumberColumn} = {DetailNumber}");

            //Verify key
            if (myTable.GetSqlCountField("PartDetail", DataNames.PartNumberColumn, sqlPrefix) == 0)
            {
                // A key with no PartDetail row is forced to new, and that IsNew value is also
                // passed on to LoadModel_PartNew.
                IsNew = true;
            }

            // The new-model path runs when the record is new, or when the row exists but the count
            // on its model name column is zero. Otherwise the stored model is loaded for editing.
            if (IsNew || myTable.GetSqlCountField("PartDetail", DataNames.ModelNameColumn, sqlPrefix) == 0)
            {
                //New model
                if (!modelControl1.LoadModel_PartNew(
                    PartNumber, AlternateKey, Version, State, Route,
                    Operation, DetailNumber, ItemName, this.IsNew))
                {
                    return false;
                }
            }
            else
            {
                if (!modelControl1.LoadModel_PartEdit(
                    PartNumber, AlternateKey, Version, State, Route,
                    Operation, DetailNumber))
                {
                    return false;
                }
            }

            // After repainting, the OK state is copied from the model control and HasTextChanged
            // is cleared, so the flag only reflects changes made after loading.
            modelControl1.Repaint();
            this.buttonOK.Enabled = modelControl1.EnableOkButton;
            modelControl1.HasTextChanged = false;

            return true;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The save comes before the event, so ButtonOK handlers run after the model has been
            // written.
            modelControl1.SaveModel_Part();

            if (this.ButtonOK != null)
            {
                this.ButtonOK(sender, e);
            }
        }

        private void buttonNote_Click(object sender, EventArgs e)
        {
            // Show model note
            NoteEditor noteEditor = new NoteEditor();

            // The edited note is copied back only when the dialog returns OK; AllowNull lets the
            // note be cleared.
            noteEditor.Note = modelControl1.Note;
            noteEditor.AllowNull = true;

            if (noteEditor.ShowDialog() == DialogResult.OK)
            {
                modelControl1.Note = noteEditor.Note;
            }
        }

        private void buttonShowData_Click(object sender, EventArgs e)
        {
            PartDetailModelControlView showData = new PartDetailModelControlView();

            // Total rows fill only the name, formula and value columns. The value is formatted
            // with N2, so 12.345 is shown as "12.35" in an invariant-style culture.
            foreach (ModelTotalArray myTotal in this.modelControl1.MyModelCalculate.MyModelTotalArray)
            {
                string unitDesignator = string.Empty;

                // Only the total processing-time variable is marked, with " *" in its unit column.
                if (string.CompareOrdinal(myTotal.VariableName, ModelConstants.OutputTotalProcessingTimeSec) == 0)
                {
                    unitDesignator = " *";
                }

                showData.AddTree(myTotal.VariableName,
                    string.Empty,
                    myTotal.Formula,
                    string.Empty,
                    unitDesignator, string.Empty, string.Format("{0:N2}", myTotal.OutputValue), string.Empty);
            }

            foreach (ModelDetailArray d in this.modelControl1.MyModelCalculate.MyModelDetailArray)
            {
                // Part and model unit text are chosen separately: PartUnit 1 gives the metric
                // text, and ModelUnit 1 does the same for the model column.
                string partUnit = d.UnitText_English;

                if (PartUnit == 1)
                {
                    partUnit = d.UnitText_Metric;
                }

                string modelUnit = d.UnitText_English;

                if (modelControl1.ModelUnit == 1)
                {
                    modelUnit = d.UnitText_Metric;
                }

                showData.AddTree(
                    d.VariableName,
                    d.DisplayName,
                    d.Formula,
                    d.DisplayRule,
                    partUnit,
                    modelUnit,
                    d.OutputValue_Part,
                    d.OutputValue_Model);
            }
            DialogResult drDummy = showData.ShowDialog();
        }

        private void buttonDataNote_Click(object sender, EventArgs e)
        {
            // If the cost-model lookup by ItemName fails, nothing is shown; otherwise the data
            // note opens read-only.
            if (!new TableCostModel().GetSqlString(this.ItemName, DataNames.DataNoteColumn, out string noteString))
            {
                return;
            }

            NoteEditor noteEditor = new NoteEditor() { Note = noteString, ReadOnly = true };

            DialogResult drDummy = noteEditor.ShowDialog();
        }

        /// <summary>
        /// Recalculation can change whether the model is valid, so the OK button is re-synchronised
        /// on every ModelCalculate event.
        /// </summary>
        private void modelControl1_ModelCalculate(object sender, EventArgs e)
        {
            this.buttonOK.Enabled = modelControl1.EnableOkButton;
        }

        private void PartDetailModelControl_Load(object sender, EventArgs e)
        {
            // Sets the application-wide default DevExpress skin, which also affects other controls
            // that use the default look and feel.
            UserLookAndFeel.Default.SetSkinStyle(SkinStyle.WXICompact);
        }

        private void pictureBox1_DoubleClick(object sender, EventArgs e)
        {
            // A double-click with no image loaded does nothing; otherwise the image opens in a
            // larger dialog.
            if (this.pictureBox1.Image == null)
            {
                return;
            }

            ImageBox imageBox = new ImageBox() { ImageFile = pictureBox1.Image };

            imageBox.ShowDialog();
        }

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the child controls are disposed by the
            // base class through Controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.styleController1 = new DevExpress.XtraEditors.StyleController(this.components);
            this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
            this.buttonNote = new DevExpress.XtraEditors.SimpleButton();
            this.buttonShowData = new DevExpress.XtraEditors.SimpleButton();
            this.buttonDataNote = new DevExpress.XtraEditors.SimpleButton();
            this.modelControl1 = new RaldaRa.ModelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleController1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Location = new System.Drawing.Point(494, 189);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 100);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 18;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.DoubleClick += new System.EventHandler(this.pictureBox1_DoubleClick);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(517, 6);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 101;
            this.buttonOK.Text = "&OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonNote
            // 
            this.buttonNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNote.Location = new System.Drawing.Point(517, 82);
            this.buttonNote.Name = "buttonNote";
            this.buttonNote.Size = new System.Drawing.Size(75, 23);
            this.buttonNote.TabIndex = 102;
            this.buttonNote.Text = "&Note";
            this.buttonNote.Click += new System.EventHandler(this.buttonNote_Click);
            // 
            // buttonShowData
            // 
            this.buttonShowData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonShowData.Location = new System.Drawing.Point(517, 125);
            this.buttonShowData.Name = "buttonShowData";
            this.buttonShowData.Size = new System.Drawing.Size(75, 23);
            this.buttonShowData.TabIndex = 103;
            this.buttonShowData.Text = "&View Data";
            this.buttonShowData.Click += new System.EventHandler(this.buttonShowData_Click);
            // 
            // buttonDataNote
            // 
            this.buttonDataNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDataNote.Location = new System.Drawing.Point(517, 154);
            this.buttonDataNote.Name = "buttonDataNote";
            this.buttonDataNote.Size = new System.Drawing.Size(75, 23);
            this.buttonDataNote.TabIndex = 104;
            this.buttonDataNote.Text = "D&ata Note";
            this.buttonDataNote.Click += new System.EventHandler(this.buttonDataNote_Click);
            // 
            // modelControl1
            // 
            this.modelControl1.AlternateKey = null;
            this.modelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.modelControl1.AutoSize = true;
            this.modelControl1.CountTool = false;
            this.modelControl1.DataLocation = 1;
            this.modelControl1.DetailNumber = 0;
            this.modelControl1.EnableCalculation = true;
            this.modelControl1.HasTextChanged = false;
            this.modelControl1.Location = new System.Drawing.Point(0, 0);
            this.modelControl1.MaterialIndex = 0;
            this.modelControl1.MaterialNumber = null;
            this.modelControl1.ModelName = null;
            this.modelControl1.ModelTimeUnit = ((short)(2));
            this.modelControl1.ModelUnit = ((short)(0));
            this.modelControl1.Name = "modelControl1";
            this.modelControl1.Note = null;
            this.modelControl1.Operation = 0;
            this.modelControl1.PartNumber = null;
            this.modelControl1.PartUnit = ((short)(0));
            this.modelControl1.Route = null;
            this.modelControl1.ShowTotalsBox = true;
            this.modelControl1.Size = new System.Drawing.Size(482, 380);
            this.modelControl1.SpeedFeed = null;
            this.modelControl1.State = ((short)(0));
            this.modelControl1.TabIndex = 19;
            this.modelControl1.TimePieceUnit = ((short)(0));
            this.modelControl1.Version = 0;
            this.modelControl1.ModelCalculate += new System.EventHandler(this.modelControl1_ModelCalculate);
            // 
            // PartDetailModelControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.buttonDataNote);
            this.Controls.Add(this.buttonShowData);
            this.Controls.Add(this.buttonNote);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.modelControl1);
            this.Controls.Add(this.pictureBox1);
            this.helpProvider1.SetHelpKeyword(this, "");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.MinimumSize = new System.Drawing.Size(530, 380);
            this.Name = "PartDetailModelControl";
            this.helpProvider1.SetShowHelp(this, true);
            this.Size = new System.Drawing.Size(598, 380);
            this.Load += new System.EventHandler(this.PartDetailModelControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleController1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
