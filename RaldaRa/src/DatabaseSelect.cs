/*
 * Wraps a DatabaseSelectPanel in a modal dialog. Almost every property passes straight through to
 * the panel, and each panel button event is raised again on the form's own event of the same name,
 * with the panel's sender and args. Pressing Select copies the panel's selection into the form and
 * closes the dialog with OK, unless KeepOpen is set. If a user close ends the dialog without OK,
 * the selection is cleared and the result becomes Cancel. The caller reads SelectedItem,
 * ProcessCode and DetailCode afterwards.
 */
using DevComponents.DotNetBar;
using JalviNor;
using System;
using System.Windows.Forms;

namespace RaldaRa
{
    public partial class DatabaseSelect : Form
    {
        #region ////// Public Event Handler
        /// <summary>
        /// All of these events except ButtonSelect share one rule: when nobody subscribes, the
        /// handler sets ButtonNull on the panel instead of raising the event.
        /// </summary>
        public event EventHandler ButtonSelect;
        public event EventHandler ButtonNew;
        public event EventHandler ButtonEdit;
        public event EventHandler ButtonCopy;
        public event EventHandler ButtonRename;
        public event EventHandler ButtonDelete;
        public event EventHandler ButtonPrint;
        #endregion
        #region ////// Public Properties
        /// <summary>
        /// Belongs to the form only and is not passed to the panel. When true, Select still raises
        /// ButtonSelect but never sets DialogResult, so the dialog stays open for another pick.
        /// </summary>
        public bool KeepOpen { get; set; }
        public int NewDetailsAdded
        {
            get { return databaseSelectPanel1.NewDetailsAdded; }
        }
        /// <summary>
        /// Write-only; it sets the window caption, which the designer leaves as an empty string.
        /// </summary>
        public string FormTitle
        {
            set
            {
                Text = value;
            }
        }
        public int DatabaseCode
        {
            get { return databaseSelectPanel1.DatabaseCode; }
            set { databaseSelectPanel1.DatabaseCode = value; }
        }
        /// <summary>
        /// Reads and writes the panel's own value, so clearing it here in FormClosing also clears
        /// the panel's selection.
        /// </summary>
        public string SelectedItem
        {
            get { return databaseSelectPanel1.SelectedItem; }
            set { databaseSelectPanel1.SelectedItem = value; }
        }
        public string SelectedItem_Column2
        {
            get { return databaseSelectPanel1.SelectedItem_Column2; }
            set { databaseSelectPanel1.SelectedItem_Column2 = value; }
        }
        public string SelectedItem_Column3
        {
            get { return databaseSelectPanel1.SelectedItem_Column3; }
            set { databaseSelectPanel1.SelectedItem_Column3 = value; }
        }
        /// <summary>
        /// These two are snapshots. They are copied from the panel only when Select is pressed, so
        /// they stay 0 if the dialog is cancelled or Select is never used.
        /// </summary>
        public int ProcessCode { get; private set; }
        public int DetailCode { get; private set; }
        /// <summary>
        /// This and the setters below write straight into the panel and keep no copy on the form,
        /// so they cannot be read back through the form.
        /// </summary>
        public bool ShowDatabaseBar
        {
            set { databaseSelectPanel1.ShowDatabaseBar = value; }
        }
        public bool ShowSearchBar
        {
            set { databaseSelectPanel1.ShowSearchBar = value; }
        }
        public bool ShowOptionImage
        {
            set { databaseSelectPanel1.ShowOptionImage = value; }
        }
        public bool ShowSelect
        {
            set { databaseSelectPanel1.ShowSelect = value; }
        }
        public bool ShowEdit
        {
            set { databaseSelectPanel1.ShowEdit = value; }
        }
        public bool ShowNew
        {
            set { databaseSelectPanel1.ShowNew = value; }
        }
        public bool ShowCopy
        {
            set { databaseSelectPanel1.ShowCopy = value; }
        }
        public bool ShowRename
        {
            set { databaseSelectPanel1.ShowRename = value; }
        }
        public bool ShowDelete
        {
            set { databaseSelectPanel1.ShowDelete = value; }
        }
        public bool ShowPrint
        {
            set { databaseSelectPanel1.ShowPrint = value; }
        }
        public bool ShowViewNotes
        {
            set { databaseSelectPanel1.ShowViewNotes = value; }
        }
        public bool ShowGroupBy
        {
            set { databaseSelectPanel1.ShowGroupBy = value; }
        }
        public bool ShowDisplayGroup
        {
            set { databaseSelectPanel1.ShowDisplayGroup = value; }
        }
        /// <summary>
        /// Read-only view of the panel's value, useful after a selection has been made.
        /// </summary>
        public int SourceType
        {
            get { return databaseSelectPanel1.SourceType; }
        }
        public bool ShowNotSpecified
        {
            set { databaseSelectPanel1.ShowNotSpecified = value; }
        }
        public bool IsPartOperation
        {
            set { databaseSelectPanel1.IsPartOperation = value; }
        }
        public bool IsPartDetail
        {
            set { databaseSelectPanel1.IsPartDetail = value; }
        }
        public string PartNumber
        {
            set { databaseSelectPanel1.PartNumber = value; }
        }
        public string AlternateKey
        {
            set { databaseSelectPanel1.AlternateKey = value; }
        }
        public int Version
        {
            set { databaseSelectPanel1.Version = value; }
        }
        public int State
        {
            set { databaseSelectPanel1.State = value; }
        }
        public string Route
        {
            set { databaseSelectPanel1.Route = value; }
        }
        public int Operation
        {
            set { databaseSelectPanel1.Operation = value; }
        }
        public int DetailNumber
        {
            get { return databaseSelectPanel1.DetailNumber; }
            set { databaseSelectPanel1.DetailNumber = value; }
        }
        /// <summary>
        /// Write-only, and unlike the other setters it calls the panel's SetDatabase method rather
        /// than assigning a property.
        /// </summary>
        public int SetDatabase
        {
            set
            {
                databaseSelectPanel1.SetDatabase(value);
            }
        }
        public bool IsNew
        {
            set { databaseSelectPanel1.IsNew = value; }
        }
        public string Plant
        {
            set { databaseSelectPanel1.Plant = value; }
        }
        public int MaterialIndex
        {
            set { databaseSelectPanel1.MaterialIndex = value; }
        }
        public string SpeedFeed
        {
            set { databaseSelectPanel1.SpeedFeed = value; }
        }
        public string WorkCenter
        {
            set { databaseSelectPanel1.WorkCenter = value; }
        }
        public int MethodType
        {
            set { databaseSelectPanel1.MethodType = value; }
        }
        public int PartType
        {
            set { databaseSelectPanel1.PartType = value; }
        }
        public int FeatureType
        {
            set { databaseSelectPanel1.FeatureType = value; }
        }
        #endregion
        #region ////// Constructors
        /// <summary>
        /// Builds the designer layout, which docks the panel to fill the form and hooks the panel's
        /// seven button events to the handlers below.
        /// </summary>
        public DatabaseSelect()
        {
            InitializeComponent();
        }
        #endregion
        #region ////// Private Event Hanlders
        /// <summary>
        /// The state is copied before ButtonSelect is raised, so subscribers can already read the
        /// form's ProcessCode and DetailCode inside their handler.
        /// </summary>
        private void databaseSelectPanel1_ButtonSelect(object sender, EventArgs e)
        {
            SelectedItem = databaseSelectPanel1.SelectedItem;
            ProcessCode = databaseSelectPanel1.ProcessCode;
            DetailCode = databaseSelectPanel1.DetailCode;

            if (null != ButtonSelect)
            {
                ButtonSelect(sender, e);
            }

            // On a dialog shown modally, assigning DialogResult closes the form. FormClosing then
            // sees OK and leaves the selection alone.
            if (!KeepOpen)
            {
                DialogResult = DialogResult.OK;
            }
        }
        /// <summary>
        /// When something subscribes, the event is raised on the form. When nothing does,
        /// ButtonNull is set to true on the panel to flag that no handler is attached. Nothing here
        /// resets the flag. Edit, Delete, Copy, Print and Rename below follow the same pattern.
        /// </summary>
        private void databaseSelectPanel1_ButtonNew(object sender, EventArgs e)
        {
            if (null != ButtonNew)
            {
                ButtonNew(sender, e);
            }
            else
            {
                databaseSelectPanel1.ButtonNull = true;
            }
        }
        private void databaseSelectPanel1_ButtonEdit(object sender, EventArgs e)
        {
            if (null != ButtonEdit)
            {
                ButtonEdit(sender, e);
            }
            else
            {
                databaseSelectPanel1.ButtonNull = true;
            }
        }
        private void databaseSelectPanel1_ButtonDelete(object sender, EventArgs e)
        {
            if (null != ButtonDelete)
            {
                ButtonDelete(sender, e);
            }
            else
            {
                databaseSelectPanel1.ButtonNull = true;
            }
        }
        private void databaseSelectPanel1_ButtonCopy(object sender, EventArgs e)
        {
            if (null != ButtonCopy)
            {
                ButtonCopy(sender, e);
            }
            else
            {
                databaseSelectPanel1.ButtonNull = true;
            }
        }
        private void databaseSelectPanel1_ButtonPrint(object sender, EventArgs e)
        {
            if (null != ButtonPrint)
            {
                ButtonPrint(sender, e);
            }
            else
            {
                databaseSelectPanel1.ButtonNull = true;
            }
        }
        private void databaseSelectPanel1_ButtonRename(object sender, EventArgs e)
        {
            if (null != ButtonRename)
            {
                ButtonRename(sender, e);
            }
            else
            {
                databaseSelectPanel1.ButtonNull = true;
            }
        }
        /// <summary>
        /// For example, with KeepOpen false, Select sets OK first, so the later close keeps
        /// SelectedItem. With KeepOpen true, or when the title-bar close is used without selecting,
        /// DialogResult is not OK, so the selection is emptied and the result is Cancel. Closes
        /// with other reasons, such as an application shutdown, pass through untouched.
        /// </summary>
        private void DatabaseSelect_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Mono reports the close that setting DialogResult starts as UserClosing too.
            if (e.CloseReason == CloseReason.UserClosing && DialogResult != DialogResult.OK)
            {
                // Callers that test SelectedItem after the dialog returns see an empty string, not
                // the last highlighted row.
                SelectedItem = string.Empty;
                DialogResult = DialogResult.Cancel;
            }
        }
        /// <summary>
        /// Replaces the Metro style chosen in the designer with the style number stored in
        /// MyRegistry, cast directly to eStyle without any range check.
        /// </summary>
        private void DatabaseSelect_Load(object sender, EventArgs e)
        {
            styleManager1.ManagerStyle = (eStyle)MyRegistry.SystemStyle;
        }
        #endregion
        #region ////// Public Methods
        /// <summary>
        /// Gives callers direct access to panel settings and members that have no forwarding
        /// property on this form.
        /// </summary>
        public DatabaseSelectPanel GetDatabaseSelectPanel()
        {
            return databaseSelectPanel1;
        }
        /// <summary>
        /// Only delegates to the panel. Call it after the properties it depends on have been set.
        /// </summary>
        public void InitializeControl()
        {
            databaseSelectPanel1.InitializeControl();
        }
        #endregion
    }
}
