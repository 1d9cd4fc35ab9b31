namespace RaldaRa.Database
{
	partial class TemplateEditorRule
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.buttonOk = new DevComponents.DotNetBar.ButtonX();
			this.labelX1 = new DevComponents.DotNetBar.LabelX();
			this.labelFrom = new DevComponents.DotNetBar.LabelX();
			this.labelPartVariables = new DevComponents.DotNetBar.LabelX();
			this.labelX3 = new DevComponents.DotNetBar.LabelX();
			this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.textRule = new System.Windows.Forms.TextBox();
			this.treeOperator = new DevComponents.AdvTree.AdvTree();
			this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
			this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
			this.treePartVariables = new DevComponents.AdvTree.AdvTree();
			this.nodeConnector2 = new DevComponents.AdvTree.NodeConnector();
			this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
			this.treeFeature = new DevComponents.AdvTree.AdvTree();
			this.nodeConnector3 = new DevComponents.AdvTree.NodeConnector();
			this.elementStyle3 = new DevComponents.DotNetBar.ElementStyle();
			((System.ComponentModel.ISupportInitialize)(this.treeOperator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.treePartVariables)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.treeFeature)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonOk
			// 
			this.buttonOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.buttonOk.Location = new System.Drawing.Point(504, 10);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.buttonOk.TabIndex = 11;
			this.buttonOk.Text = "OK";
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// labelX1
			// 
			this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX1.Location = new System.Drawing.Point(10, 45);
			this.labelX1.Name = "labelX1";
			this.labelX1.Size = new System.Drawing.Size(92, 20);
			this.labelX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.labelX1.TabIndex = 17;
			this.labelX1.Text = "Feature";
			// 
			// labelFrom
			// 
			this.labelFrom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelFrom.Location = new System.Drawing.Point(10, 10);
			this.labelFrom.Name = "labelFrom";
			this.labelFrom.Size = new System.Drawing.Size(42, 20);
			this.labelFrom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.labelFrom.TabIndex = 12;
			this.labelFrom.Text = "Rule";
			// 
			// labelPartVariables
			// 
			this.labelPartVariables.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelPartVariables.Location = new System.Drawing.Point(392, 45);
			this.labelPartVariables.Name = "labelPartVariables";
			this.labelPartVariables.Size = new System.Drawing.Size(92, 20);
			this.labelPartVariables.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.labelPartVariables.TabIndex = 20;
			this.labelPartVariables.Text = "Part Variables";
			// 
			// labelX3
			// 
			this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX3.Location = new System.Drawing.Point(201, 45);
			this.labelX3.Name = "labelX3";
			this.labelX3.Size = new System.Drawing.Size(92, 20);
			this.labelX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.labelX3.TabIndex = 22;
			this.labelX3.Text = "Operator";
			// 
			// styleManager1
			// 
			this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2013;
			this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255))))), System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(115)))), ((int)(((byte)(199))))));
			// 
			// textRule
			// 
			this.textRule.AllowDrop = true;
			this.textRule.Location = new System.Drawing.Point(45, 10);
			this.textRule.MaxLength = 300;
			this.textRule.Name = "textRule";
			this.textRule.Size = new System.Drawing.Size(439, 20);
			this.textRule.TabIndex = 24;
			this.textRule.DragDrop += new System.Windows.Forms.DragEventHandler(this.textRule_DragDrop);
			this.textRule.DragEnter += new System.Windows.Forms.DragEventHandler(this.textRule_DragEnter);
			// 
			// treeOperator
			// 
			this.treeOperator.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.treeOperator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.treeOperator.BackColor = System.Drawing.SystemColors.Window;
			this.treeOperator.BackgroundStyle.Class = "TreeBorderKey";
			this.treeOperator.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.treeOperator.ExpandWidth = 0;
			this.treeOperator.Indent = 0;
			this.treeOperator.LicenseKey = "LICENSE_KEY_PLACEHOLDER";
			this.treeOperator.Location = new System.Drawing.Point(202, 71);
			this.treeOperator.Name = "treeOperator";
			this.treeOperator.NodesConnector = this.nodeConnector1;
			this.treeOperator.NodeStyle = this.elementStyle1;
			this.treeOperator.PathSeparator = ";";
			this.treeOperator.Size = new System.Drawing.Size(184, 244);
			this.treeOperator.Styles.Add(this.elementStyle1);
			this.treeOperator.TabIndex = 25;
			this.treeOperator.Text = "advTree1";
			this.treeOperator.NodeDoubleClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.treeOperator_NodeDoubleClick);
			this.treeOperator.MouseMove += new System.Windows.Forms.MouseEventHandler(this.treeOperator_MouseMove);
			// 
			// nodeConnector1
			// 
			this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
			// 
			// elementStyle1
			// 
			this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyle1.Name = "elementStyle1";
			this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
			// 
			// treePartVariables
			// 
			this.treePartVariables.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.treePartVariables.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.treePartVariables.BackColor = System.Drawing.SystemColors.Window;
			this.treePartVariables.BackgroundStyle.Class = "TreeBorderKey";
			this.treePartVariables.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.treePartVariables.ExpandWidth = 0;
			this.treePartVariables.Indent = 0;
			this.treePartVariables.LicenseKey = "LICENSE_KEY_PLACEHOLDER";
			this.treePartVariables.Location = new System.Drawing.Point(395, 72);
			this.treePartVariables.Name = "treePartVariables";
			this.treePartVariables.NodesConnector = this.nodeConnector2;
			this.treePartVariables.NodeStyle = this.elementStyle2;
			this.treePartVariables.PathSeparator = ";";
			this.treePartVariables.Size = new System.Drawing.Size(184, 244);
			this.treePartVariables.Styles.Add(this.elementStyle2);
			this.treePartVariables.TabIndex = 26;
			this.treePartVariables.Text = "advTree1";
			this.treePartVariables.NodeDoubleClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.treePartVariables_NodeDoubleClick);
			this.treePartVariables.MouseMove += new System.Windows.Forms.MouseEventHandler(this.treePartVariables_MouseMove);
			// 
			// nodeConnector2
			// 
			this.nodeConnector2.LineColor = System.Drawing.SystemColors.ControlText;
			// 
			// elementStyle2
			// 
			this.elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyle2.Name = "elementStyle2";
			this.elementStyle2.TextColor = System.Drawing.SystemColors.ControlText;
			// 
			// treeFeature
			// 
			this.treeFeature.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.treeFeature.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.treeFeature.BackColor = System.Drawing.SystemColors.Window;
			this.treeFeature.BackgroundStyle.Class = "TreeBorderKey";
			this.treeFeature.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.treeFeature.ExpandWidth = 0;
			this.treeFeature.Indent = 0;
			this.treeFeature.LicenseKey = "LICENSE_KEY_PLACEHOLDER";
			this.treeFeature.Location = new System.Drawing.Point(10, 71);
			this.treeFeature.Name = "treeFeature";
			this.treeFeature.NodesConnector = this.nodeConnector3;
			this.treeFeature.NodeStyle = this.elementStyle3;
			this.treeFeature.PathSeparator = ";";
			this.treeFeature.Size = new System.Drawing.Size(184, 244);
			this.treeFeature.Styles.Add(this.elementStyle3);
			this.treeFeature.TabIndex = 27;
			this.treeFeature.Text = "advTree1";
			this.treeFeature.NodeDoubleClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.treeFeature_NodeDoubleClick);
			this.treeFeature.MouseMove += new System.Windows.Forms.MouseEventHandler(this.treeFeature_MouseMove);
			// 
			// nodeConnector3
			// 
			this.nodeConnector3.LineColor = System.Drawing.SystemColors.ControlText;
			// 
			// elementStyle3
			// 
			this.elementStyle3.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyle3.Name = "elementStyle3";
			this.elementStyle3.TextColor = System.Drawing.SystemColors.ControlText;
			// 
			// TemplateEditorRule
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(588, 327);
			this.Controls.Add(this.treeFeature);
			this.Controls.Add(this.treePartVariables);
			this.Controls.Add(this.treeOperator);
			this.Controls.Add(this.textRule);
			this.Controls.Add(this.labelX3);
			this.Controls.Add(this.labelPartVariables);
			this.Controls.Add(this.labelX1);
			this.Controls.Add(this.labelFrom);
			this.Controls.Add(this.buttonOk);
			this.helpProvider1.SetHelpKeyword(this, "TemplateEditorRule");
			this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(604, 366);
			this.Name = "TemplateEditorRule";
			this.helpProvider1.SetShowHelp(this, true);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Rule Editor";
			this.Load += new System.EventHandler(this.TemplateEditorRule_Load);
			this.Resize += new System.EventHandler(this.TemplateEditorRule_Resize);
			((System.ComponentModel.ISupportInitialize)(this.treeOperator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.treePartVariables)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.treeFeature)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private DevComponents.DotNetBar.ButtonX buttonOk;
		private DevComponents.DotNetBar.LabelX labelX1;
		private DevComponents.DotNetBar.LabelX labelFrom;
		private DevComponents.DotNetBar.LabelX labelPartVariables;
		private DevComponents.DotNetBar.LabelX labelX3;
		private DevComponents.DotNetBar.StyleManager styleManager1;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.TextBox textRule;
		private DevComponents.AdvTree.AdvTree treeOperator;
		private DevComponents.AdvTree.NodeConnector nodeConnector1;
		private DevComponents.DotNetBar.ElementStyle elementStyle1;
		private DevComponents.AdvTree.AdvTree treePartVariables;
		private DevComponents.AdvTree.NodeConnector nodeConnector2;
		private DevComponents.DotNetBar.ElementStyle elementStyle2;
		private DevComponents.AdvTree.AdvTree treeFeature;
		private DevComponents.AdvTree.NodeConnector nodeConnector3;
		private DevComponents.DotNetBar.ElementStyle elementStyle3;
	}
}
