/*
 * Edits one standard detail record. On Load, the identifying properties are copied into a
 * TablePartDetailStandard, which loads the record with GetData, and PaintValues shows its uses,
 * time value and per-piece time and cost. Editing uses clears the per-piece totals. Leaving the
 * uses field writes the new value into the table, recalculates and repaints. OK writes the
 * override flag and note back and raises ButtonOK only when StoreData succeeds.
 */
using System;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using JalviNor;

namespace RaldaRa
{
	public partial class PartDetailStandardControl : UserControl
	{
		#region Fields
		/// <summary>
		/// Loaded from the table in InitializeControl, changed only through the note dialog, and
		/// written back to the table on OK.
		/// </summary>
		private string note;
		/// <summary>
		/// Set by any change to doubleUses; it makes the Leave handler recalculate only when uses
		/// was edited since the last recalculation.
		/// </summary>
		private bool inputChanged;
		private EventHandler okHandler;
		private TablePartDetailStandard tablePartDetailStandard = new TablePartDetailStandard();
		#endregion

		#region Events
		public event EventHandler ButtonOK
		{
			add { okHandler += value; }
			remove { okHandler -= value; }
		}
		#endregion

		#region Constructors
		public PartDetailStandardControl()
		{
			InitializeComponent();
		}
		#endregion

		#region Properties
		/// <summary>
		/// These are read only once, when Load copies them into the table, so they must be set
		/// before the control loads.
		/// </summary>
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
		public string WorkCenterNumber { get; set; }
		#endregion

		#region Handlers
		private void PartDetailStandardControl_Load(object sender, EventArgs e)
		{
#pragma warning disable 612, 618
			styleManager1.ManagerStyle = (eStyle)MyRegistry.SystemStyle;
#pragma warning restore 612, 618

            InitializeControl();
			PaintValues();

			// Clears any flag raised while PaintValues filled doubleUses, so the first Leave does
			// not recalculate unedited input.
			inputChanged = false;
		}

		private void buttonNote_Click(object sender, EventArgs e)
		{
			NoteEditor dialog = new NoteEditor();
			dialog.Note = note;
			if (dialog.ShowDialog() == DialogResult.OK) {
				note = dialog.Note;
			}
		}
		#endregion

		#region Methods
		private void InitializeControl()
		{
			tablePartDetailStandard.PartNumber = PartNumber;
			tablePartDetailStandard.AlternateKey = AlternateKey;
			tablePartDetailStandard.Version = Version;
			tablePartDetailStandard.State = State;
			tablePartDetailStandard.Route = Route;
			tablePartDetailStandard.Operation = Operation;
			tablePartDetailStandard.DetailNumber = DetailNumber;
			tablePartDetailStandard.ItemName = ItemName;
			tablePartDetailStandard.IsNew = IsNew;
			tablePartDetailStandard.WorkCenterNumber = WorkCenterNumber;
            tablePartDetailStandard.Plant = Plant;

			// If loading fails, the unit labels keep their designer text and all per-piece fields
			// stay visible.
			if (tablePartDetailStandard.GetData() == false) return;
			note = tablePartDetailStandard.Note;

			// UsesType 0 labels uses as Pieces and any other value labels them Hours, but only
			// UsesType 1 hides the per-piece fields below.
			if (tablePartDetailStandard.UsesType == 0)
			{
				labelUsesUnit.Text = "Pieces";
			}
			else
			{
				labelUsesUnit.Text = "Hours";
			}
			labelTimePerUnit.Text = MyConstants.GetTimeUnit(tablePartDetailStandard.TimeUnit);
			labelTimePieceUnit.Text = MyConstants.GetTimeUnit(MyRegistry.PartTimePieceUnit);

			// Hide all pieces stuff for minute labors.
			if (tablePartDetailStandard.UsesType == 1)
			{
				labelTimePiece.Visible = false;
				textTimePiece.Visible = false;
				labelTimePieceUnit.Visible = false;

				labelCostPiece.Visible = false;
				textCostPiece.Visible = false;
			}
		}

		private void PaintValues()
		{
			doubleUses.DisplayFormat = "N2";
			doubleTimeValue.DisplayFormat = string.Format("N{0}", MyRegistry.PrecisionDetailTime);

			string fmtTime = MyConstants.GetPrecision(0, MyRegistry.PrecisionDetailTime);
			string fmtCost = MyConstants.GetPrecision(0, MyRegistry.PrecisionDetailCost);

			// A zero or negative uses value shows an empty field instead of 0.00.
			if (tablePartDetailStandard.Uses > 0) {
				doubleUses.Value = tablePartDetailStandard.Uses;
			} else {
				doubleUses.Text = string.Empty;
			}

			doubleTimeValue.LockUpdateChecked = tablePartDetailStandard.OverrideDatabase;
			doubleTimeValue.Value = tablePartDetailStandard.TimeValue;

			// Time and cost per piece only apply to piece based uses.
			if (tablePartDetailStandard.UsesType == 0) {
				if (tablePartDetailStandard.TimePiece > 0) {
					// Converts TimePiece from time unit code 2 into the unit shown in
					// labelTimePieceUnit.
					double factor = new UnitConversion().GetTimeConvert(2, MyRegistry.PartTimePieceUnit);
					textTimePiece.Text = string.Format(fmtTime, tablePartDetailStandard.TimePiece * factor);
				} else {
					textTimePiece.Text = string.Empty;
				}
				if (tablePartDetailStandard.CostPiece > 0) {
					textCostPiece.Text = string.Format(fmtCost, tablePartDetailStandard.CostPiece);
				} else {
					textCostPiece.Text = string.Empty;
				}
			}
		}

		private void ClearTotal()
		{
			textTimePiece.Text = string.Empty;
			textCostPiece.Text = string.Empty;
		}
		#endregion

		private void doubleUses_ValueChanged(object sender, EventArgs e)
		{
			inputChanged = true;
			// The per-piece totals are stale until Leave recalculates them, so they are blanked at
			// once.
			ClearTotal();
		}

		private void doubleUses_Leave(object sender, EventArgs e)
		{
			if (inputChanged == true) {
				tablePartDetailStandard.Uses = doubleUses.Value;
				tablePartDetailStandard.Calculate();
				PaintValues();
			}

			inputChanged = false;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// The checkbox was loaded from OverrideDatabase in PaintValues, so its current state
			// is copied back before storing.
			tablePartDetailStandard.OverrideDatabase = doubleTimeValue.LockUpdateChecked;
			tablePartDetailStandard.Note = note;

			// When storing fails, ButtonOK subscribers are not notified.
			if (tablePartDetailStandard.StoreData() == false) return;

			if (okHandler != null) {
				okHandler(sender, e);
			}
		}
	}
}
