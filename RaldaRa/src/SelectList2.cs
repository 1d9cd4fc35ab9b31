/*
 * Presents a modal picker that wraps one SelectListControl2 filling the form and passes table,
 * key, column and display settings straight through to it. Callers set these properties, then show
 * the form; when the control raises ButtonSelect, the form copies the control's choice into
 * SelectedItem and sets DialogResult to OK, which ends a ShowDialog call.
 */
using System;
using System.Windows.Forms;

namespace RaldaRa
{
    public partial class SelectList2 : Form
    {
        public SelectList2()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Stays null until ButtonSelect fires, since only the handler below assigns it; read it
        /// after ShowDialog returns OK.
        /// </summary>
        public string SelectedItem { get; private set; }

        /// <summary>
        /// This and every property below hold no state of their own and read or write the control's
        /// property of the same name. The constructor creates that control, so the properties can
        /// be set before the form is shown.
        /// </summary>
        public bool ShowDataSource
        {
            get { return selectListControl1.ShowDataSource; }
            set { selectListControl1.ShowDataSource = value; }
        }

        public string TableName
        {
            get { return selectListControl1.TableName; }
            set { selectListControl1.TableName = value; }
        }
        public string TableNameLibrary
        {
            get { return selectListControl1.TableNameLibrary; }
            set { selectListControl1.TableNameLibrary = value; }
        }
        public string TableKey1
        {
            get { return selectListControl1.TableKey1; }
            set { selectListControl1.TableKey1 = value; }
        }
        public string TableKey2
        {
            get { return selectListControl1.TableKey2; }
            set { selectListControl1.TableKey2 = value; }
        }

        public string TableColumn1
        {
            get { return selectListControl1.TableColumn1; }
            set { selectListControl1.TableColumn1 = value; }
        }
        public string TableColumn2
        {
            get { return selectListControl1.TableColumn2; }
            set { selectListControl1.TableColumn2 = value; }
        }
        public string TableColumn3
        {
            get { return selectListControl1.TableColumn3; }
            set { selectListControl1.TableColumn3 = value; }
        }

        public int ColumnCount
        {
            get { return selectListControl1.ColumnCount; }
            set { selectListControl1.ColumnCount = value; }
        }
        public string Column1Name
        {
            get { return selectListControl1.Column1Name; }
            set { selectListControl1.Column1Name = value; }
        }
        public string Column2Name
        {
            get { return selectListControl1.Column2Name; }
            set { selectListControl1.Column2Name = value; }
        }
        public string Column3Name
        {
            get { return selectListControl1.Column3Name; }
            set { selectListControl1.Column3Name = value; }
        }

        private void selectListControl1_ButtonSelect(object sender, EventArgs e)
        {
            // The value is copied before DialogResult is set, so SelectedItem is already filled
            // when a modal ShowDialog returns OK.
            SelectedItem = selectListControl1.SelectedItem;
            this.DialogResult = DialogResult.OK;
        }
    }
}
