/*
 * Dialog for entering an item, shown either as a purchased raw material or as a material modifier.
 * The constructor builds the controls and defaults to purchased mode, so a caller can clear
 * IsPurchasedItem before the form loads. The Load handler applies the saved style and only then
 * calls PaintForm, which reads the flag once to hide and relabel controls for modifier mode.
 */
using JalviNor;
using System;
using System.Windows.Forms;

namespace RaldaRa.Database.PurchasedItem
{
    public partial class PurchasedItem : Form
    {
        public PurchasedItem()
        {
            InitializeComponent();
            // Default mode. Changing it after Load does not change the layout, since PaintForm
            // runs only from the Load handler.
            IsPurchasedItem = true;
        }

        public bool IsPurchasedItem { get; set; }

        public string ItemNumber { get; set; }

        public string ItemName { get; private set; }

        public string Description { get; private set; }

        public string Family { get; private set; }

      

        //==========================================================
        private void PurchasedItem_Load(object sender, EventArgs e)
        {
            styleManager1.ManagerStyle = (DevComponents.DotNetBar.eStyle)MyRegistry.SystemStyle;
            PaintForm();
        }
        //==========================================================
        private void PaintForm()
        {
            if(!IsPurchasedItem)
            {
                Text = "Add Material Modifier";
                this.labelItemWeight.Visible = false;
                this.doubleItemWeight.Visible = false;
                this.comboItemWeight.Visible = false;
                this.labelSellUnit.Visible = false;
                this.comboSellUnit.Visible = false;
                this.labelShippingCharge.Text = "Markup Charge";
                this.labelBuyUnit.Text = "Unit of entry";
                this.labelUnitConversion.Visible = false;
                this.doubleUnitConversion.Visible = false;
                this.unitUnitConversion.Visible = false;
                this.buttonImage.Visible = false;
                this.imageModel.Visible = false;
            }
            
        }
        //==========================================================
    }
}
