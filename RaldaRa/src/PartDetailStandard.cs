/*
 * Wraps PartDetailStandardControl in a fixed, centered dialog. Callers set key values through
 * mostly write-only properties that pass straight to the embedded control, then show the form.
 * When the control raises ButtonOK, the dialog ends with OK. On load, the form applies the stored
 * style and adds the item name to its title.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using JalviNor;
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace RaldaRa;

public	partial	class	PartDetailStandard	:	Form
{
		public PartDetailStandard()
		{
				InitializeComponent();
		}

		#region	Properties

		#region	Public

		public	string	PartNumber
		{
				set { partDetailStandardControl1.PartNumber = value; }
		}
		public	string	AlternateKey
		{
				set { partDetailStandardControl1.AlternateKey = value; }
		}
		public	int	Version
		{
				set { partDetailStandardControl1.Version = value; }
		}
		public	int	State
		{
				set { partDetailStandardControl1.State = value; }
		}
		public	string	Route
		{
				set { partDetailStandardControl1.Route = value; }
		}
		public	int	Operation
		{
				set { partDetailStandardControl1.Operation = value; }
		}
		public	int	DetailNumber
		{
				set { partDetailStandardControl1.DetailNumber = value; }
		}
		public	string	ItemName
		{
				// The Load handler reads this to build the title, so set it before showing the
				// form.
				get { return	partDetailStandardControl1.ItemName; }
				set { partDetailStandardControl1.ItemName = value; }
		}
		public bool IsNew
		{
				set { partDetailStandardControl1.IsNew = value; }
		}
		public	string	WorkCenterNumber
		{
				set { partDetailStandardControl1.WorkCenterNumber = value; }
		}
		public	string	Plant
		{
				set { partDetailStandardControl1.Plant = value; }
		}
		#endregion	Public

		#endregion	Properties

		#region	Event Handlers

		private void partDetailStandardControl1_ButtonOK(object sender, EventArgs e)
		{
				// Setting DialogResult on a modal form closes it, so ShowDialog returns OK.
				DialogResult	=	System.Windows.Forms.DialogResult.OK;
		}
		private void	PartDetailStandard_Load(object sender, EventArgs e)
		{
				// The registry value is cast directly to eStyle.
				styleManager1.ManagerStyle	=	(eStyle)MyRegistry.SystemStyle;
				// With ItemName "A1", the title becomes "Part Detail Standard - A1 명세(운영공정)". A
				// null ItemName joins as an empty string.
				string	title	=	Text	+	" - " + ItemName + " 명세(운영공정)";	
				Text	=	title;
		}

		#endregion	Event Handlers
}
