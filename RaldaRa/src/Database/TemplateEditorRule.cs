/*
 * Builds a rule string in a text box from three lists: feature variable names fetched by part and
 * feature type, a fixed list of operator names, and part variables chosen by ThirdBoxType and
 * PartType. The caller sets PartType, FeatureType, Rules, ValidationList and ThirdBoxType before
 * the form loads, because Load reads them once to fill the trees and the text box. Double-clicking
 * a node appends its name after a single space, while dragging one drops its name in square
 * brackets at the end of the text. OK rejects empty text or text already in ValidationList, stores
 * the text back into Rules and closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JalviNor.Tables;
using DevComponents.AdvTree;
using JalviNor;

namespace RaldaRa.Database
{
	public partial class TemplateEditorRule : Form
	{
		/// <summary>
		/// FillPartVariables lists part properties for BoxType_Method_PartCreate and one table
		/// entry for BoxType_Map; BoxType_Method_FeatureExtraction matches neither branch, so the
		/// part-variable tree stays empty.
		/// </summary>
		public const int BoxType_Method_PartCreate = 0;
		public const int BoxType_Method_FeatureExtraction = 1;
		public const int BoxType_Map = 2;
		private readonly TableTemplateRule tableTemplateRule = new TableTemplateRule();

		public TemplateEditorRule()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Rules is both input and output: its value seeds the text box on Load, and after OK it
		/// holds the accepted rule.
		/// </summary>
		public Int32 PartType { get; set; }
		public Int32 FeatureType { get; set; }
		public String Rules { get; set; }
		public List<String> ValidationList { get; set; }
		public Int32 ThirdBoxType { get; set; }


		private void TemplateEditorRule_Load(object sender, EventArgs e)
		{
			this.styleManager1.ManagerStyle = (DevComponents.DotNetBar.eStyle)MyRegistry.SystemStyle;

			// A non-empty starting rule replaces the designer title with an edit marker.
			this.textRule.Text = this.Rules;
			if (!string.IsNullOrEmpty(this.textRule.Text))
			{
				this.Text = " [수정]";
			}

			// Each Fill method appends to its tree without clearing it, so it depends on Load
			// running once.
			this.FillFeatureAttributes();
			this.FillOperator();
			this.FillPartVariables();
		}

		private void FillFeatureAttributes()
		{
			foreach (var item in new TableFixedFeatureVariable().FillVariableList(PartType, FeatureType))
			{
				Node node = new Node()
				{
					Name = item,
					Text = item
				};

				this.treeFeature.Nodes.Add(node);
			}
		}

		private void FillOperator()
		{
			String[] nameList = {
					"절대값",
					"산술평균",
					"기하평균",
					"변화량",
					"실효값",
					"왜도",
					"첨도",
					"기하제곱근",
					"표준편차",
					"분산",
					"제곱근",
					"Kurtosis Factor",
					"Crest Factor"
				};

			for (int i = 0; i < nameList.Count(); i++)
			{
				Node node = new Node()
				{
					Name = nameList[i],
					Text = nameList[i]
				};

				this.treeOperator.Nodes.Add(node);
			}
		}

		private void FillPartVariables()
		{
			// Bearing part types get BEARING_ and Bearing-prefixed load names; other types get
			// BASIC_ and unprefixed load names, and both share the speed, width and diameter
			// entries.
			if (this.ThirdBoxType == BoxType_Method_PartCreate)
			{
				if (this.PartType == (Int32)Part.Product.EnumPartType.BearingGB
					|| this.PartType == (Int32)Part.Product.EnumPartType.BearingNGB)
				{
					String[] nameList = {
						"RotateSpeed",
						"RotateFreq",
						"BEARING_LOAD_CAPACITY_DYNAMIC",
						"BEARING_LOAD_CAPACITY_STATIC",
						"BearingWidth",
						"BearingAxialLoad",
						"BearingRadialLoad",
						"InnerDiameter",
						"OuterDiameter"
					};

					for (int i = 0; i < nameList.Count(); i++)
					{
						Node node = new Node()
						{
							Name = nameList[i],
							Text = nameList[i]
						};


						this.treePartVariables.Nodes.Add(node);
					}
				}
				else
				{
					String[] nameList = {
						"RotateSpeed",
						"RotateFreq",
						
						"BASIC_LOAD_CAPACITY_DYNAMIC",
						"BASIC_LOAD_CAPACITY_STATIC",
						
						"BearingWidth",
						"AxialLoad",
						"RadialLoad",
						"InnerDiameter",
						"OuterDiameter"
					};


					for (int i = 0; i < nameList.Count(); i++)
					{
						Node node = new Node()
						{
							Name = nameList[i],
							Text = nameList[i]
						};

	
						this.treePartVariables.Nodes.Add(node);
					}
				}
			}
			else if (this.ThirdBoxType == BoxType_Map)
			{
				String[] nameList = {
					"LOOK_UP_TABLE"
				};

				for (int i = 0; i < nameList.Count(); i++)
				{
					Node node = new Node()
					{
						Name = nameList[i],
						Text = nameList[i],
                    };

					this.treePartVariables.Nodes.Add(node);
				}
			}
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(this.textRule.Text))
			{
				ErrorCatch.ShowErrorMessage(string.Empty, string.Empty, " 설정할 규칙의 내용을 입력해 주십시오. \r\n( Please input adding rule )");
				return;
			}

			// Unchanged text skips the duplicate check, so confirming an existing rule does not
			// clash with its own entry in ValidationList. The comparison is ordinal, so "Rms" and
			// "rms" count as different.
			if (string.CompareOrdinal(this.textRule.Text, this.Rules) != 0)
			{
				foreach (var item in ValidationList)
				{
					if (string.CompareOrdinal(this.textRule.Text, item) == 0)
					{
						ErrorCatch.ShowErrorMessage(string.Empty, string.Empty, " 이미 성립된 Function 입니다. 다시 입력해 주시길 바랍니다. \r\n( It's a established function. Please input again. )");
						return;
					}
				}

				this.Rules = this.textRule.Text;
			}

			// Setting DialogResult closes the modal form; the error paths above return first and
			// leave it open.
			DialogResult = DialogResult.OK;
		}

		private void textRule_DragDrop(object sender, DragEventArgs e)
		{
			// Dropped text goes at the end of the box with no separating space, unlike the
			// double-click handlers.
			string msg = e.Data.GetData(DataFormats.Text).ToString();
			this.textRule.Text += msg;
		}

		private void textRule_DragEnter(object sender, DragEventArgs e)
		{
			// Only text payloads get the Copy effect that allows a drop.
			if (e.Data.GetDataPresent(DataFormats.Text))
			{
				e.Effect = DragDropEffects.Copy;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		private void treeFeature_MouseMove(object sender, MouseEventArgs e)
		{
			if (this.treeFeature.Nodes.Count == 0)
			{
				return;
			}

			if (this.treeFeature.SelectedIndex == -1)
			{
				return;
			}

			// The drag carries the selected node, not the node under the cursor, and starts on any
			// mouse move while the left button is held.
			if (e.Button == MouseButtons.Left)
			{
				Node node = this.treeFeature.SelectedNode;

				if (node == null)
				{
					return;
				}

				string text = node.Text;
				// Parentheses are stripped before bracketing, so "Peak (g)" is dragged as "[Peak
				// g]".
				text = text.Replace(")", "").Replace("(", "");
				string fullText = @"[" + text + "]";

				DragDropEffects effects = this.treeFeature.DoDragDrop(fullText, DragDropEffects.All);
			}
		}

		private void treeFeature_NodeDoubleClick(object sender, TreeNodeMouseEventArgs e)
		{
			Node node = this.treeFeature.SelectedNode;

			string text = this.textRule.Text;

			// A space is added only when the text does not already end in one: "A" becomes "A B",
			// "A " becomes "A B", and empty text becomes just "B".
			if (text.Length > 0)
			{
				if (text[text.Length - 1] != ' ')
				{
					this.textRule.Text += " ";
				}
			}

			string info = node.Text;
			// Double-click inserts the name without brackets, with parentheses removed as in the
			// drag.
			info = info.Replace(")", "").Replace("(", "");
			this.textRule.Text += info;
		}

		private void treeOperator_MouseMove(object sender, MouseEventArgs e)
		{
			if (this.treeOperator.Nodes.Count == 0)
			{
				return;
			}

			if (this.treeOperator.SelectedIndex == -1)
			{
				return;
			}

			if (e.Button == MouseButtons.Left)
			{
				Node node = this.treeOperator.SelectedNode;

				if (node == null)
				{
					return;
				}

				// Operator names keep any parentheses and are bracketed as they are, for example
				// "[Crest Factor]".
				string fullText = "[" + node.Text + "]";

				DragDropEffects effects = this.treeOperator.DoDragDrop(fullText, DragDropEffects.All);
			}
		}

		private void treeOperator_NodeDoubleClick(object sender, TreeNodeMouseEventArgs e)
		{
			Node node = this.treeOperator.SelectedNode;
			string text = this.textRule.Text;

			if (text.Length > 0)
			{
				if (text[text.Length - 1] != ' ')
				{
					this.textRule.Text += " ";
				}
			}

			this.textRule.Text += node.Text;
		}

		private void treePartVariables_MouseMove(object sender, MouseEventArgs e)
		{
			if (this.treePartVariables.Nodes.Count == 0)
			{
				return;
			}

			if (this.treePartVariables.SelectedIndex == -1)
			{
				return;
			}

			if (e.Button == MouseButtons.Left)
			{
				Node node = this.treePartVariables.SelectedNode;

				if (node == null)
				{
					return;
				}

				string fullText = @"[" + node.Text + "]";

				this.treePartVariables.DoDragDrop(fullText, DragDropEffects.All);
			}
		}

		private void treePartVariables_NodeDoubleClick(object sender, TreeNodeMouseEventArgs e)
		{
			Node node = this.treePartVariables.SelectedNode;

			string text = this.textRule.Text;

			if (text.Length > 0)
			{
				if (text[text.Length - 1] != ' ')
				{
					this.textRule.Text += " ";
				}
			}

			this.textRule.Text += node.Text;
		}

		private void TemplateEditorRule_Resize(object sender, EventArgs e)
		{
			if (this.Width > this.MaximumSize.Width)
			{
				this.Width = this.MaximumSize.Width;
			}
		}
	}
}
