/*
 * A modal dialog that shows a source name, alternate key and version read-only and collects a new
 * name and key for copying or renaming a part or quote. The caller sets CopyType, and optionally
 * ShowAlternateKey, ShowChangeDate or SetRename, before showing it. Load fills the fields from
 * those settings. The OK handler writes PartNumberTo, AlternateKeyTo, PartVersionTo and
 * ChangeDate, then sets DialogResult.OK only when every check passes.
 */
using DevExpress.XtraEditors;
using JalviNor;
using JalviNor.Tables.Part;
using System;
using System.Windows.Forms;

namespace RaldaRa.Part {
	public partial class PartCopy : XtraForm {
		private readonly TablePart tablePart = new TablePart();
		private readonly JalviNor.Tables.Quote.TableQuote tableQuote = new JalviNor.Tables.Quote.TableQuote();

		/// <summary>
		/// CopyType_None is the value the constructor sets; Load reports an error if the caller
		/// leaves it unchanged.
		/// </summary>
		public const int CopyType_None = 0;
		public const int CopyType_Part = 1;
		public const int CopyType_Quote = 2;

		public PartCopy(string setPartNumberFrom, string setAlternateKeyFrom, int setPartVersionFrom) {
			InitializeComponent();
			PartNumberFrom = setPartNumberFrom;
			AlternateKeyFrom = setAlternateKeyFrom;
			PartVersionFrom = setPartVersionFrom;
			CopyType = CopyType_None;
			ShowChangeDate = false;
		}

		private string PartNumberFrom { get; set; }

		private string AlternateKeyFrom { get; set; }

		private int PartVersionFrom { get; set; }

		public string PartNumberTo { get; set; }

		public string AlternateKeyTo { get; set; }

		public int PartVersionTo { get; set; }

		/// <summary>
		/// This is set only through SetRename, which must be called before the form loads because
		/// Load reads it once.
		/// </summary>
		private bool Rename { get; set; }

		public int CopyType { get; set; }

		public enum CopyFromType { Part = CopyType_Part, Quote = CopyType_Quote }

		public bool ChangeDate { get; set; }

		public bool ShowAlternateKey { get; set; }

		public bool ShowChangeDate { get; set; }

		private void PartCopy_Load(object sender, EventArgs e) {
			if(CopyType == CopyType_None) {
				MyMessageBox.MessageBox("CopyType not selected -  program error. Please contact program support.",
					"", false, "", "", 0, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			if(Rename) {
				Text = "Rename";
				checkUpdateDate.Visible = false;
			}

			textFromPartNumber.Text = PartNumberFrom;
			textFromAlternateKey.Text = AlternateKeyFrom;
			// The target fields start as a copy of the source, so the user edits from the current
			// name.
			textToPartNumber.Text = PartNumberFrom;
			textToAlternateKey.Text = AlternateKeyFrom;

			if(!ShowAlternateKey) {
				labelFormAlternateKey.Visible = false;
				labelToAlternateKey.Visible = false;
				textFromAlternateKey.Visible = false;
				textToAlternateKey.Visible = false;
			}

			if(!ShowChangeDate) {
				checkUpdateDate.Visible = false;
			}
		}

		private void buttonOK_Click(object sender, EventArgs e) {
			PartNumberTo = textToPartNumber.Text;
			AlternateKeyTo = textToAlternateKey.Text;
			// The version is carried over unchanged, since the dialog has no field for editing it.
			PartVersionTo = PartVersionFrom;
			ChangeDate = checkUpdateDate.Checked;

			// An empty key becomes "Default" for the state lookups below, but the unchanged-name
			// check still compares the raw text boxes.
			if(String.IsNullOrEmpty(AlternateKeyTo)) {
				AlternateKeyTo = "Default";
			}

			if(textFromPartNumber.Text == textToPartNumber.Text) {
				if(textFromAlternateKey.Text == textToAlternateKey.Text) {
					MyMessageBox.MessageBox("You did not change the Name. Please change and try again.",
						"", false, "", "", 0, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}

			}

			// A failed check returns here and leaves the dialog open.
			if(!tablePart.IsValidPartNumber(PartNumberTo)) {
				return;
			}

			// Any CopyType other than Part is checked against quotes.
			if(CopyType == CopyType_Part) {
				bool isInactive;
				bool isQuote;
				bool isOrder;
				String quoteOrderStateComment;
				if(tablePart.GetPartState(PartNumberTo, AlternateKeyTo, PartVersionTo, out isInactive,
					out isQuote, out isOrder, out quoteOrderStateComment)) {
					// Only an inactive or quote match blocks the name; a match flagged only as an
					// order passes.
					if(isInactive | isQuote) {
						MyMessageBox.MessageBox("The Name \"" + PartNumberTo + "\" + already exists." +
						  "\r\rPlease try again.", "",
							false, "", "", 0, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return;
					}

				}
			}
			else {
				bool isInactive;
				bool isPart;
				bool isSalesOrder;
				String quoteOrderStateComment;
				if(tableQuote.GetQuoteState(PartNumberTo, out isInactive, out isPart,
					out isSalesOrder, out quoteOrderStateComment)) {
					if(isInactive | isPart) {
						MyMessageBox.MessageBox("The Name \"" + PartNumberTo + "\" + already exits." +
						  "\r\rPlease try again.", "",
							false, "", "", 0, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return;
					}

				}
			}

			// Setting DialogResult closes the modal dialog, and the caller then reads the To
			// properties.
			DialogResult = DialogResult.OK;
		}

		public void SetRename() {
			Rename = true;
		}

	}
}
