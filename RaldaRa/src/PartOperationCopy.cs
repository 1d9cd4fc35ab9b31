/*
 * Copies or moves one operation of a part to a new operation number, chosen by IsMove. The caller
 * sets the part key (PartNumber, AlternateKey, PartVersion, State, Route), OperationFrom and
 * IsMove before showing the dialog. Load retitles the dialog and cancels it when that input is
 * unusable. OK reads the target number from the editor, rejects it if it is not positive or
 * already taken, then calls TablePartOperation.Copy or Move.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using JalviNor;

namespace RaldaRa
{
	public partial class PartOperationCopy : Form
	{
		#region Public Properties
		public string PartNumber
		{
			get;
			set;
		}

		public string AlternateKey
		{
			get;
			set;
		}

		public int PartVersion
		{
			get;
			set;
		}

		public int State
		{
			get;
			set;
		}

		public string Route
		{
			get;
			set;
		}

		public int Operation
		{
			get;
			set;
		}

		public bool IsMove
		{
			get;
			set;
		}

		public int OperationFrom
		{
			get;
			set;
		}

		public int OperationTo
		{
			get;
			set;
		}
		#endregion

		public PartOperationCopy()
		{
			InitializeComponent();

			// AlternateKey and Route default to "*" unless the caller overrides them before
			// showing the dialog. OperationTo stays 0 until OK assigns it.
			AlternateKey = "*";
			Route = "*";
			OperationTo = 0;
            this.checkAutoRenumber.Visible = false;
		}

        private void PartOperationCopy_Load(object sender, EventArgs e)
        {
            // The copy wording is set first and replaced only when IsMove is true, so the title
            // and label always match the action.
            this.labelCopy.Text = String.Format("Copy Operation from operation {0}", OperationFrom);

            if (IsMove)
            {
                this.Text = "MTME: Move Operation";
                this.labelCopy.Text = String.Format("Move Operation from operation {0}", OperationFrom);
            }

            // Setting DialogResult on a modal form ends the dialog once this handler returns. Both
            // checks still run, so an empty part number and a non-positive source each show their
            // own message.
            if (string.IsNullOrEmpty(PartNumber))
            {
                ErrorCatch.ShowErrorMessage(string.Empty, string.Empty, "Part Number Not Specified");
                DialogResult = DialogResult.Cancel;                
            }

            if (OperationFrom <= 0)
            {
                ErrorCatch.ShowErrorMessage(string.Empty, string.Empty, "Source operation is invalid");
                DialogResult = DialogResult.Cancel;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The editor's MinValue is 0, so OperationTo can be 0 here. Like OperationFrom, it is
            // required to be positive.
            OperationTo = this.integerOperation.Value; 
            if (OperationTo <= 0)
            {
                ErrorCatch.ShowErrorMessage(string.Empty, string.Empty, "Target operation is invalid");
                return;
            }

			TablePartOperation table = new TablePartOperation();
			// This uses the same key as Copy and Move, with OperationTo instead of the source. A
			// taken target number returns early and leaves the dialog open so another number can
			// be entered.
			if (table.DoesOperationExist(PartNumber, AlternateKey, PartVersion, State, Route, OperationTo))
			{
				string message = String.Format("Operation {0} already exists", OperationTo);
				ErrorCatch.ShowErrorMessage(string.Empty, string.Empty, message);
				return;
			}

            OperationTo = this.integerOperation.Value; 
            
            bool ret;
            if (!IsMove)
            {
                // Copy always gets false as its last argument, because the renumber checkbox is
                // hidden at construction and never consulted.
                ret = table.Copy(PartNumber, 
                    AlternateKey, 
                    PartVersion, 
                    State, 
                    Route, 
                    OperationFrom, 
                    OperationTo, 
                    false);
            }
            else
            {
                ret = table.Move(
                    PartNumber,
                    AlternateKey,
                    PartVersion,
                    State,
                    Route,
                    OperationFrom,
                    OperationTo);
            }

			// Reached after either Copy or Move succeeds. Callers read OperationTo
			// once the dialog reports OK.
			if (!ret)
			{
				ErrorCatch.ShowErrorMessage(string.Empty, string.Empty, "Operation could not be completed");
				return;
			}
			// Every failure path above returns first, so the dialog reports OK only after a valid,
			// unused target and a true result from Copy or Move.
			DialogResult = DialogResult.OK;
        }
	}
}
