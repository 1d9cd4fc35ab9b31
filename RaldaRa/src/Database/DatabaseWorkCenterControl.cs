/*
 * Declares the fields of a WinForms user control built from DevComponents DotNetBar, AdvTree and
 * Editors parts: a styled tab control whose panels hold labelled text boxes, combo boxes, numeric
 * inputs, tree views, buttons, check boxes and an image box. None of the fields has an
 * initializer, so each is null until InitializeComponent assigns it. The constructor therefore has
 * to run InitializeComponent before any other member touches a control. Dispose releases the
 * shared components container and then defers to the base UserControl.
 */
using System.Windows.Forms;
using DevComponents.Editors;
using DevComponents.AdvTree;

namespace RaldaRa.Database
{
    public partial class DatabaseWorkCenterControl : UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// A single StyleManager lets DotNetBar apply one visual style across every DotNetBar
        /// control on this surface.
        /// </summary>
        private DevComponents.DotNetBar.StyleManager styleManager1;
        /// <summary>
        /// The tab control pairs each SuperTabControlPanel with a SuperTabItem, and each panel
        /// holds the controls shown while its tab is selected. The numbered panels 1 to 7 and their
        /// items below follow this pairing, with tabStandard as the item name that breaks the
        /// numbering.
        /// </summary>
        private DevComponents.DotNetBar.SuperTabControl superTabControl1;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;
        private DevComponents.DotNetBar.ButtonX buttonNote;
        private DevComponents.DotNetBar.SuperTabItem superTabItem1;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel5;
        private DevComponents.DotNetBar.SuperTabItem superTabItem5;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel4;
        private DevComponents.DotNetBar.SuperTabItem superTabItem4;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel3;
        private DevComponents.DotNetBar.SuperTabItem superTabItem3;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel2;
        private DevComponents.DotNetBar.SuperTabItem superTabItem2;
        /// <summary>
        /// A row of labelled fields: text boxes for free text, ComboBoxEx lists whose choices are
        /// ComboItem entries, and DoubleInput editors for numeric values.
        /// </summary>
        private DevComponents.DotNetBar.Controls.TextBoxX textDateChanged;
        private DevComponents.DotNetBar.LabelX labelX10;
        /// <summary>
        /// The PictureBox comes from standard WinForms, unlike the DotNetBar controls around it.
        /// </summary>
        private System.Windows.Forms.PictureBox imageModel;
        private DevComponents.DotNetBar.ButtonX buttonImage;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.LabelX labelX16;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx1;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx4;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.DotNetBar.LabelX labelX15;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx3;
        private DevComponents.Editors.ComboItem comboItem5;
        private DevComponents.Editors.ComboItem comboItem6;
        private DevComponents.DotNetBar.LabelX labelX14;
        private DevComponents.Editors.DoubleInput doubleInput2;
        private DevComponents.DotNetBar.LabelX labelX12;
        private DevComponents.DotNetBar.LabelX labelX13;
        private DevComponents.Editors.DoubleInput doubleInput1;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.LabelX labelX11;
        private DevComponents.Editors.DoubleInput doubleAllowance;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx2;
        /// <summary>
        /// These two ComboItem fields are named for English and Metric unit choices; which combo
        /// box lists them is not set in this code.
        /// </summary>
        private DevComponents.Editors.ComboItem comboUnit_English;
        private DevComponents.Editors.ComboItem comboUnit_Metric;
        private DevComponents.DotNetBar.LabelX labelUnit;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.Controls.TextBoxX textItemName;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboDepartmentCode;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.TextBoxX textDescription;
        private DevComponents.DotNetBar.Controls.TextBoxX textItemNumber;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboFamily;
        private DevComponents.Editors.DoubleInput doubleInput3;
        private DevComponents.DotNetBar.LabelX labelX18;
        private DevComponents.Editors.DoubleInput doubleInput4;
        private DevComponents.DotNetBar.LabelX labelX19;
        private DevComponents.DotNetBar.LabelX labelX20;
        private DevComponents.DotNetBar.LabelX labelX17;
        /// <summary>
        /// Each tree uses a group of four fields: the AdvTree control, a Node, a NodeConnector for
        /// the lines the tree draws between nodes, and an ElementStyle for node appearance.
        /// advTree1 to advTree5 and advTree8 all follow this pattern.
        /// </summary>
        private DevComponents.AdvTree.AdvTree advTree1;
        private DevComponents.AdvTree.Node node1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.AdvTree.AdvTree advTree3;
        private DevComponents.AdvTree.Node node3;
        private DevComponents.AdvTree.NodeConnector nodeConnector3;
        private DevComponents.DotNetBar.ElementStyle elementStyle3;
        private DevComponents.AdvTree.AdvTree advTree2;
        private DevComponents.AdvTree.Node node2;
        private DevComponents.AdvTree.NodeConnector nodeConnector2;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX2;
        private DevComponents.DotNetBar.ButtonX buttonSearch;
        private DevComponents.DotNetBar.ButtonX buttonRemove;
        private DevComponents.DotNetBar.ButtonX buttonAdd;
        /// <summary>
        /// Two separate HelpProvider components are declared, and each one can attach its own help
        /// text or help file to controls.
        /// </summary>
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.HelpProvider helpProvider2;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.AdvTree.AdvTree advTree5;
        private DevComponents.AdvTree.Node node5;
        private DevComponents.AdvTree.NodeConnector nodeConnector5;
        private DevComponents.DotNetBar.ElementStyle elementStyle5;
        private DevComponents.DotNetBar.ButtonX buttonX2;
        private DevComponents.AdvTree.AdvTree advTree4;
        private DevComponents.AdvTree.Node node4;
        private DevComponents.AdvTree.NodeConnector nodeConnector4;
        private DevComponents.DotNetBar.ElementStyle elementStyle4;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX3;
        private DevComponents.DotNetBar.ButtonX buttonX3;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX1;
        /// <summary>
        /// groupPanel2 and the DoubleInput fields after it form a second numeric block with more
        /// labels than inputs, so some labels carry captions or units rather than sitting beside
        /// their own input.
        /// </summary>
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        private DevComponents.Editors.DoubleInput doubleInput10;
        private DevComponents.DotNetBar.LabelX labelX28;
        private DevComponents.DotNetBar.LabelX labelX33;
        private DevComponents.DotNetBar.LabelX labelX29;
        private DevComponents.DotNetBar.LabelX labelX32;
        private DevComponents.Editors.DoubleInput doubleInput8;
        private DevComponents.Editors.DoubleInput doubleInput9;
        private DevComponents.DotNetBar.LabelX labelX30;
        private DevComponents.DotNetBar.LabelX labelX31;
        private DevComponents.DotNetBar.LabelX labelX26;
        private DevComponents.DotNetBar.LabelX labelX27;
        private DevComponents.Editors.DoubleInput doubleInput7;
        private DevComponents.DotNetBar.LabelX labelX24;
        private DevComponents.DotNetBar.LabelX labelX25;
        private DevComponents.Editors.DoubleInput doubleInput6;
        private DevComponents.DotNetBar.LabelX labelX23;
        private DevComponents.DotNetBar.LabelX labelX22;
        private DevComponents.Editors.DoubleInput doubleInput5;
        private DevComponents.DotNetBar.LabelX labelX21;
        /// <summary>
        /// Unlike the other trees, advTree6 declares five ColumnHeader fields and no Node field, so
        /// its rows come from outside these declarations and appear in columns.
        /// </summary>
        private DevComponents.AdvTree.AdvTree advTree6;
        private DevComponents.AdvTree.ColumnHeader columnHeader7;
        private DevComponents.AdvTree.ColumnHeader columnHeader8;
        private DevComponents.AdvTree.ColumnHeader columnHeader9;
        private DevComponents.AdvTree.ColumnHeader columnHeader10;
        private DevComponents.AdvTree.ColumnHeader columnHeader11;
        private DevComponents.AdvTree.NodeConnector nodeConnector6;
        private DevComponents.DotNetBar.ElementStyle elementStyle6;
        private DevComponents.DotNetBar.ButtonX buttonDelete;
        private DevComponents.DotNetBar.ButtonX buttonX4;
        private DevComponents.DotNetBar.LabelX labelX35;
        private DevComponents.Editors.DoubleInput doubleInput11;
        private DevComponents.DotNetBar.LabelX labelX55;
        private DevComponents.DotNetBar.LabelX labelX57;
        private DevComponents.Editors.DoubleInput doubleInput26;
        private DevComponents.DotNetBar.LabelX labelX51;
        private DevComponents.DotNetBar.LabelX labelX53;
        private DevComponents.Editors.DoubleInput doubleInput25;
        private DevComponents.DotNetBar.LabelX labelX60;
        private DevComponents.Editors.DoubleInput doubleInput24;
        private DevComponents.DotNetBar.LabelX labelX58;
        private DevComponents.Editors.DoubleInput doubleInput23;
        private DevComponents.DotNetBar.LabelX labelX56;
        private DevComponents.Editors.DoubleInput doubleInput22;
        private DevComponents.DotNetBar.LabelX labelX45;
        private DevComponents.DotNetBar.LabelX labelX46;
        private DevComponents.Editors.DoubleInput doubleInput17;
        private DevComponents.DotNetBar.LabelX labelX48;
        private DevComponents.DotNetBar.LabelX labelX49;
        private DevComponents.Editors.DoubleInput doubleInput19;
        private DevComponents.DotNetBar.LabelX labelX47;
        private DevComponents.Editors.DoubleInput doubleInput18;
        private DevComponents.DotNetBar.LabelX labelX34;
        private DevComponents.Editors.DoubleInput doubleInput12;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel7;
        private DevComponents.DotNetBar.LabelX labelX37;
        private DevComponents.DotNetBar.LabelX labelX36;
        private DevComponents.DotNetBar.ButtonX buttonX5;
        private DevComponents.DotNetBar.ButtonX buttonX6;
        private DevComponents.AdvTree.AdvTree advTree8;
        private DevComponents.AdvTree.Node node7;
        private DevComponents.AdvTree.NodeConnector nodeConnector8;
        private DevComponents.DotNetBar.ElementStyle elementStyle8;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX4;
        private DevComponents.DotNetBar.ButtonX buttonX7;
        private DevComponents.DotNetBar.SuperTabItem superTabItem7;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel6;
        private DevComponents.DotNetBar.SuperTabItem tabStandard;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel3;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX3;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX2;
        /// <summary>
        /// DatabaseSelectTree is a type from the RaldaRa.Database namespace and is the only field
        /// whose type is not from WinForms or DevComponents.
        /// </summary>
        private DatabaseSelectTree databaseSelectTree1;

        /// <summary>
        /// Callers get a control with its full layout only through this constructor, because its
        /// single action builds the controls behind the fields.
        /// </summary>
        public DatabaseWorkCenterControl()
        {
            // This call has to come first, because until it runs every control field above is
            // still null.
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components are disposed only when disposing is true, which is the path taken
            // when Dispose is called directly. When a finalizer runs with false, these managed
            // objects may already be gone and must not be touched. The null check also covers a
            // control whose container was never created.
            if (disposing && (components != null))
            {
                // Disposing the container releases the components that were registered with it.
                components.Dispose();
            }
            // The base call always runs, whether or not the container existed, so the UserControl
            // still releases its own resources in both cases.
            base.Dispose(disposing);
        }
    }
}
