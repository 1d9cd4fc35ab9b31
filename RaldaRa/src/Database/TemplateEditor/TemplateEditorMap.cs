/*
 * Edits how part features map to model rules and variables. Choosing a part type in the combo
 * fills the feature tree, a feature fills the model tree, a model fills the rule tree, and a rule
 * fills the grid that pairs feature attributes with model variables. The private properties hold
 * the key of the current selection (part type, feature type, model name, process code, detail
 * code, rule index), and every table call is made with that key. The saveMap flag means the grid
 * holds rows for that key that are not yet written, so each selection handler calls SaveMap before
 * the key changes. Models marked "Library" are read-only, and SetButtons disables their editing
 * controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.AdvTree;
using DevComponents.Editors;
using JalviNor;
using JalviNor.Tables;

namespace RaldaRa.Database.TemplateEditor {
    public partial class TemplateEditorMap : Form {
        /// <summary>
        /// RuleIndex -1 means no rule is selected, and SaveMap writes nothing for a negative index.
        /// saveMap starts false because the grid holds nothing until FillGrid runs.
        /// </summary>
        public TemplateEditorMap() {
            InitializeComponent();

            NewRule = false;
            ShowPartAttributes = true;
            RuleIndex = -1;

            saveMap = false;
        }

        public int PartType { get; set; }
        public int FeatureType { get; set; }

        /// <summary>
        /// These three values come from the hidden cells of the selected model node and, with
        /// PartType and FeatureType, make up the key passed to the table methods.
        /// </summary>
        string ModelName { get; set; }
        int ProcessCode { get; set; }
        int DetailCode { get; set; }

        /// <summary>
        /// Read from hidden cell 1 of the selected rule node. Rule 0 is the row created together
        /// with a new model, and the selection handler disables edit and delete for it.
        /// </summary>
        int RuleIndex { get; set; }

        /// <summary>
        /// True only when the model node's cell 3 reads exactly "Library". Any other text, such as
        /// the "0" written by buttonAdd_Click, counts as editable.
        /// </summary>
        bool InLibrary { get; set; }
        /// <summary>
        /// Set when a model is added, so that the next FillGrid builds rows from the cost model
        /// detail instead of the saved map. FillGrid clears it after one fill.
        /// </summary>
        bool NewRule { get; set; }

        bool ShowPartAttributes { get; set; }

        /// <summary>
        /// Both tables are used as parameter objects: their properties are set just before
        /// SaveData, so those assignments must come before the call.
        /// </summary>
        readonly TableTemplateMap tableTemplateMap = new TableTemplateMap();
        readonly TableTemplateMapDetail tableTemplateMapDetail = new TableTemplateMapDetail();

        #region Form Events
        private void TemplateEditorMap_Load(object sender, EventArgs e) {
            styleManager1.ManagerStyle = (DevComponents.DotNetBar.eStyle)MyRegistry.SystemStyle;

            // Setting SelectedIndex inside FillPartTypeCombo raises SelectedIndexChanged, and that
            // handler loads the feature tree.
            FillPartTypeCombo();

            SetButtons();
        }
        private void FillPartTypeCombo() {
            //fill part type combo with filtered list of part types

            try {
                TableFixedFeaturePartType frMap = new TableFixedFeaturePartType();
                List<TableFixedFeaturePartType.TableList> items = frMap.FillArray();
                foreach (TableFixedFeaturePartType.TableList x in items) {
                    var comboItem = new DevComponents.Editors.ComboItem();
                    comboItem.Text = x.PartTypeName;
                    comboItem.Value = x.PartType;
                    // Only part types with ShowFaces are offered. Text shows the name and Value
                    // keeps the code that is later read back as PartType.
                    if (x.ShowFaces) comboPartType.Items.Add(comboItem);
                }
            } catch (Exception e) {
                // The exception is written to the console and then rethrown, so the Load handler
                // fails as well.
                Console.WriteLine(e);
                throw;
            }
            // If no part type qualifies, the combo stays unselected and PartType keeps its old
            // value.
            if (comboPartType.Items.Count > 0) {
                comboPartType.SelectedIndex = 0;    //default first combo item
                PartType = Convert.ToInt16(((DevComponents.Editors.ComboItem)comboPartType.SelectedItem).Value);
            }
        }
        private void treeFeatures_SelectionChanged(object sender, EventArgs e) {
            // The combo handler sets suspendSelChange while it rebuilds the tree, so that interim
            // selections are ignored.
            if (suspendSelChange) return;
            // This must run before FeatureType and ModelName change, because SaveMap writes under
            // the current key.
            SaveMap();
            ModelName = string.Empty;
            _ = FeatureType;
            Node n = treeFeatures.SelectedNode;
            // Cell 1 of a feature node holds the feature type, as written by
            // comboPartType_SelectedIndexChanged.
            FeatureType = Convert.ToInt16(n.Cells[1].Text);
            _ = tableTemplateMap.FillTree_Model(PartType, FeatureType, treeModels);

            
            SetButtons();
        }
        private void treeModels_SelectionChanged(object sender, EventArgs e) {
            // Saves while the key still names the old model, before the early return.
            SaveMap();
            Node n = treeModels.SelectedNode;
            if (n == null) return;

            ModelName = Convert.ToString(treeModels.SelectedNode.Text);
            if (!string.IsNullOrEmpty(ModelName)) {
                // Model node cells: 1 is the process code, 2 is the detail code, 3 is the library
                // marker.
                ProcessCode = Convert.ToInt16(n.Cells[1].Text);
                DetailCode = Convert.ToInt16(n.Cells[2].Text);
                string processPath = Convert.ToString(n.Cells[3].Text);
                InLibrary = false;
                if (processPath == "Library") InLibrary = true;

                _ = tableTemplateMap.FillTree_Rule(PartType, FeatureType, ProcessCode, DetailCode, ModelName, treeRules);
            }
            SetButtons();
        }
        private void treeRules_SelectionChanged(object sender, EventArgs e) {
            SaveMap();
            if (treeRules.SelectedNode == null) return;

            // Stops when the tree is empty and nothing is selected.
            if (treeRules.Nodes.Count == 0 && treeRules.SelectedIndex < 0) {
                return;
            }

            RuleIndex = Convert.ToInt16(treeRules.SelectedNode.Cells[1].Text);
            if (RuleIndex == 0) {
                buttonRuleDelete.Enabled = false;
                buttonRuleEdit.Enabled = false;
            } else {
                buttonRuleDelete.Enabled = true;
                buttonRuleEdit.Enabled = true;
            }

            // Old rows are removed first, so FillGrid never appends to another rule's rows.
            superGridControl1.PrimaryGrid.Rows.Clear();
            FillGrid();
        }
        private void buttonAdd_Click(object sender, EventArgs e) {
            DatabaseSelect frm = new DatabaseSelect();
            frm.FormTitle = "Model Name";
            // Database code 22 is the list that supplies the model name. Every item action is
            // hidden, so the dialog only picks an item.
            frm.DatabaseCode = 22;
            frm.InitializeControl();
            frm.ShowEdit = false;
            frm.ShowNew = false;
            frm.ShowCopy = false;
            frm.ShowRename = false;
            frm.ShowDelete = false;
            frm.ShowViewNotes = false;
            frm.ShowPrint = false;
            frm.ShowGroupBy = true;
            frm.ShowDisplayGroup = true;
            if (frm.ShowDialog() == DialogResult.OK) {
                string modelName = frm.SelectedItem;
                // Find searches node names in the whole model tree, so a name that is already
                // listed is rejected before any row is written.
                if (treeModels.Nodes.Find(modelName, true).Length > 0) {
                    ErrorCatch.ShowMessageBox("Model already exists in this part type and feature.", "", MessageBoxIcon.Information);
                    return;
                }

                NewRule = true;
                tableTemplateMap.PartType = PartType;
                tableTemplateMap.FeatureType = FeatureType;
                // A new model is stored with process code 209, detail code 0, rule index 0 and
                // empty rules. This gives it the rule 0 row that cannot be edited or deleted.
                tableTemplateMap.ProcessCode = 209;
                tableTemplateMap.DetailCode = 0;
                tableTemplateMap.DetailName = modelName;
                tableTemplateMap.RuleIndex = 0;
                tableTemplateMap.Rules = string.Empty;
                _ = tableTemplateMap.SaveData(true);

                Node node = new Node() {
                    Name = modelName,
                    Text = modelName
                };
                // The cells follow the layout read by treeModels_SelectionChanged: process code,
                // detail code, then a value other than "Library".
                int colunmIndex = node.Cells.Add(new Cell(Convert.ToString(209)));//process code
                colunmIndex = node.Cells.Add(new Cell(Convert.ToString(0)));//detail code
                colunmIndex = node.Cells.Add(new Cell(Convert.ToString(0)));//model not in library
                int mainIndex = treeModels.Nodes.Add(node);
                // Selecting the new node lets treeModels_SelectionChanged load its rules.
                treeModels.SelectedIndex = mainIndex;
            }
            SetButtons();
        }
        private void buttonDelete_Click(object sender, EventArgs e) {
            // Deletes the model under the current key, clears that key, and removes the node at
            // the tree's selected index.
            bool response = ErrorCatch.ShowMessageBoxYesNo(string.Format("Are you sure you want to delete '{0}'?", ModelName), "Delete Rule", MessageBoxDefaultButton.Button1);
            if (response) {
                _ = tableTemplateMap.DeleteDetail(PartType, FeatureType, ProcessCode, DetailCode, ModelName);
                ModelName = string.Empty;
                ProcessCode = 0;
                DetailCode = 0;
                RuleIndex = -1;
                int selIndx = treeModels.SelectedIndex;
                treeModels.Nodes.RemoveAt(selIndx);
            }
            SetButtons();
        }

        #endregion

        #region Rule Events
        private void buttonRuleEdit_Click(object sender, EventArgs e) {
            EditRule(false);
        }
        private void buttonRuleAdd_Click(object sender, EventArgs e) {
            EditRule(true);
        }
        private void treeRules_NodeDoubleClick(object sender, TreeNodeMouseEventArgs e) {
            // Double-click is ignored whenever the edit button is disabled, which covers rule 0
            // and library models.
            if (!buttonRuleEdit.Enabled) return;
            EditRule(false);
        }
        private void buttonRuleDelete_Click(object sender, EventArgs e) {
            if (treeRules.SelectedIndex < 0) return;
            bool response = ErrorCatch.ShowMessageBoxYesNo("Are you sure you want to delete selected rule?", "Delete Rule", MessageBoxDefaultButton.Button1);
            if (response) {
                // The remaining rules keep their indexes. GetNextRuleIndex takes the maximum plus
                // one, so gaps left by a delete are never reused.
                _ = tableTemplateMap.DeleteRule(PartType, FeatureType, ProcessCode, DetailCode, ModelName, RuleIndex);
                RuleIndex = -1;
                int selIndx = treeRules.SelectedIndex;
                treeRules.Nodes.RemoveAt(selIndx);
            }
        }
        /// <summary>
        /// Later steps override earlier ones for buttonDelete: in the end it is enabled only when a
        /// model is selected and the model is not from the library. The rule buttons depend on
        /// InLibrary alone here.
        /// </summary>
        private void SetButtons() {
            buttonDelete.Enabled = !InLibrary;
            buttonRuleDelete.Enabled = !InLibrary;
            buttonRuleAdd.Enabled = !InLibrary;
            buttonRuleEdit.Enabled = !InLibrary;
            treeRules.DragDropEnabled = !InLibrary;
            superGridControl1.Enabled = !InLibrary;

            if (treeFeatures.Nodes.Count == 0) {
                buttonAdd.Enabled = false;
                buttonDelete.Enabled = false;
            } else {
                buttonAdd.Enabled = true;
                buttonDelete.Enabled = true;
            }

            if (treeModels.Nodes.Count == 0 || treeModels.SelectedIndex < 0 || InLibrary) {
                buttonDelete.Enabled = false;
            } else {
                buttonDelete.Enabled = true;
            }
        }
        void EditRule(bool isNew) {
            // SaveMap clears saveMap, so the flag's value is captured first in order to restore
            // it.
            bool gridLoaded = saveMap;
            SaveMap();
            // The grid stays displayed, so later edits must still be saved.
            saveMap = gridLoaded;
            string varBefore = string.Empty;
            Node selectedNode = treeRules.SelectedNode;
            if (!isNew) {
                if (selectedNode == null) return;
                varBefore = selectedNode.Text;
            }

            // The text of every listed rule is passed to the rule dialog as its validation list.
            List<string> valid = new List<string>();
            foreach (Node node in treeRules.Nodes) {
                valid.Add(node.Text);
            }

            TemplateEditorRule frm = new TemplateEditorRule();
            frm.PartType = PartType;
            frm.FeatureType = FeatureType;
            frm.Rules = varBefore;
            frm.ValidationList = valid;

            frm.ThirdBoxType = 2;
            if (frm.ShowDialog() == DialogResult.OK) {
                int ruleIndex = RuleIndex;
                if (isNew) {
                    // A new rule gets the highest listed index plus one. For example, with rules
                    // 0, 1 and 3 the new rule is 4.
                    ruleIndex = GetNextRuleIndex();
                }
                tableTemplateMap.PartType = PartType;
                tableTemplateMap.FeatureType = FeatureType;
                tableTemplateMap.ProcessCode = ProcessCode;
                tableTemplateMap.DetailCode = DetailCode;
                tableTemplateMap.DetailName = ModelName;
                tableTemplateMap.RuleIndex = ruleIndex;
                tableTemplateMap.Rules = frm.Rules;
                // isNew is passed to SaveData, so an edit reuses the selected RuleIndex while an
                // add uses the new index.
                _ = tableTemplateMap.SaveData(isNew);
                if (isNew) {
                    Node node = new Node() {
                        Name = frm.Rules,
                        Text = frm.Rules
                    };
                    int colunmIndex = node.Cells.Add(new Cell(Convert.ToString(ruleIndex)));
                    int mainIndex = treeRules.Nodes.Add(node);
                    treeRules.SelectedIndex = mainIndex;
                } else {
                    // When the text is unchanged the node is left alone. An edited rule keeps its
                    // index either way.
                    if (string.CompareOrdinal(varBefore, frm.Rules) != 0) {
                        selectedNode.Text = selectedNode.Name = frm.Rules;
                    }
                }
            }
        }
        private void FillGrid() {
            GridPanel panel1 = superGridControl1.PrimaryGrid;

            List<string> varList = new TableFixedFeatureVariable().FillVariableList(PartType, FeatureType);
            // The leading blank entry lets a row be mapped to no variable.
            varList.Insert(0, string.Empty);//add blank to 1st position
            panel1.Columns["ModelVariable"].EditorType = typeof(MyComboBoxStyle);
            // EditorParams are handed to the MyComboBoxStyle constructor, so each cell editor
            // lists this feature's variables.
            panel1.Columns["ModelVariable"].EditorParams = new object[] { varList };

            // Rows are loaded only for process code 209. For any other code the grid stays empty,
            // and SaveMap writes nothing for it either.
            if (ProcessCode == 209) {
                if (!NewRule) {
                    _ = tableTemplateMapDetail.FillVariableMap_CostModel(PartType, FeatureType, ProcessCode, DetailCode, ModelName, RuleIndex, InLibrary);
                    superGridControl1.PrimaryGrid.Rows.Clear();
                    foreach (TableTemplateMapDetail.VariableMap x in tableTemplateMapDetail.MyVariableMap) {
                        // Grid columns: 0 is the display name, 1 is the editable combo holding the
                        // feature attribute, 2 is the hidden variable name.
                        GridRow row1 = new GridRow(new object[] { x.DisplayName, x.FeatureAttribute, x.VariableName });
                        superGridControl1.PrimaryGrid.Rows.Add(row1);
                    }
                } else {
                    TableCostModelDetail modelDetail = new TableCostModelDetail();
                    modelDetail.FillCostModelDetailArray(ModelName);
                    foreach (TableCostModelDetail.CostModelDetailArray x in modelDetail.MyCostModelDetailArray) {
                        // For a new model, only cost model details without a formula that have a
                        // display name become rows, and their attribute starts blank.
                        if (string.IsNullOrEmpty(x.Formula)) {
                            if (!string.IsNullOrEmpty(x.DisplayName)) {
                                GridRow row1 = new GridRow(new object[] { x.DisplayName, string.Empty, x.VariableName });
                                superGridControl1.PrimaryGrid.Rows.Add(row1);
                            }
                        }
                    }
                }

                NewRule = false;
            }

            // From here until the next SaveMap, the grid counts as unsaved rows of the current
            // rule.
            saveMap = true;
        }
        /// <summary>
        /// Returns the largest index in the rule tree plus one. For example, indexes 0, 2 and 5
        /// give 6, and an empty tree gives 1.
        /// </summary>
        int GetNextRuleIndex() {
            int result = 0;
            foreach (Node node in treeRules.Nodes) {
                int index = Convert.ToInt16(node.Cells[1].Text);
                if (index > result) result = index;
            }
            return result + 1;
        }
        /// <summary>
        /// Replaces every detail row of the current rule with the grid rows: delete first, then
        /// insert each row. The saveMap flag is set by FillGrid, restored by EditRule while the
        /// grid stays displayed, and cleared here.
        /// </summary>
        void SaveMap() {
            if (!saveMap) return;

            // Rows are written only for a non-library model with a name, process code 209 and a
            // selected rule. Otherwise the flag is just cleared.
            if (!InLibrary) {
                if (!string.IsNullOrEmpty(ModelName)) {
                    if (ProcessCode == 209) {
                        if (RuleIndex >= 0) {
                            _ = tableTemplateMapDetail.Delete(PartType, FeatureType, ProcessCode, DetailCode, ModelName, RuleIndex);

                            tableTemplateMapDetail.PartType = PartType;
                            tableTemplateMapDetail.FeatureType = FeatureType;
                            tableTemplateMapDetail.ProcessCode = ProcessCode;
                            tableTemplateMapDetail.DetailCode = DetailCode;
                            tableTemplateMapDetail.DetailName = ModelName;
                            tableTemplateMapDetail.RuleIndex = RuleIndex;

                            foreach (GridRow row in superGridControl1.PrimaryGrid.FlatRows) {
                                // The hidden column 2 carries the model variable name through
                                // unchanged, while the combo column 1 is stored as the feature
                                // attribute.
                                tableTemplateMapDetail.ModelVariable = (string)row.GetCell(2).Value;
                                tableTemplateMapDetail.FeatureAttribute = (string)row.GetCell(1).Value;
                                _ = tableTemplateMapDetail.SaveData(true);
                            }
                        }
                    }
                }
            }
            saveMap = false;
        }
        private void TemplateEditorMap_FormClosing(object sender, FormClosingEventArgs e) {
            // Writes any pending grid edits before the form closes.
            SaveMap();
        }
        private void treeRules_BeforeNodeDrop(object sender, TreeDragDropEventArgs e) {
            //cancel drop onto node - we're only allowing reordering of select nodes
            if (e.InsertPosition < 0) e.Cancel = true;
        }
        private void treeRules_AfterNodeDrop(object sender, TreeDragDropEventArgs e) {
            // Reorder fires after a drop, when the tree already shows the new order.
            ReorderRules();
        }
        private void ReorderRules() {
            // Indexes are renumbered in two passes, first to 1001 and up, then to 0 and up. This
            // way, for indexes below 1001, no rename lands on an index still in use. For example,
            // the order 2, 0, 1 becomes 1001, 1002, 1003 and then 0, 1, 2.
            int indx = 1001;
            foreach (Node node in treeRules.Nodes) {
                int index = Convert.ToInt16(node.Cells[1].Text);
                // RuleIndex follows the selected rule through both passes, so SaveMap still writes
                // under its new index.
                if (index == RuleIndex) RuleIndex = indx;
                tableTemplateMap.ChangeRuleIndex(PartType, FeatureType, ProcessCode, DetailCode, ModelName, index, indx);
                node.Cells[1].Text = Convert.ToString(indx);
                indx += 1;
            }
            // Whichever rule ends up first becomes rule 0, and it is then locked against edit and
            // delete.
            indx = 0;
            foreach (Node node in treeRules.Nodes) {
                int index = Convert.ToInt16(node.Cells[1].Text);
                if (index == RuleIndex) RuleIndex = indx;
                tableTemplateMap.ChangeRuleIndex(PartType, FeatureType, ProcessCode, DetailCode, ModelName, index, indx);
                node.Cells[1].Text = Convert.ToString(indx);
                indx += 1;
            }
        }
        #endregion

        /// <summary>
        /// A grid cell editor built from the EditorParams list. DropDownList limits each cell to
        /// the listed variables.
        /// </summary>
        internal class MyComboBoxStyle : GridComboBoxExEditControl {
            public MyComboBoxStyle(System.Collections.IEnumerable orderArray) {
                DataSource = orderArray;
                DropDownStyle = ComboBoxStyle.DropDownList;
            }
        }

        /// <summary>
        /// saveMap is true only between FillGrid and the next SaveMap. suspendSelChange is true
        /// only while the part type handler rebuilds the feature tree.
        /// </summary>
        bool saveMap;
        bool suspendSelChange;

        private void comboPartType_SelectedIndexChanged(object sender, EventArgs e) {
            // Saves under the old part type before it is replaced.
            SaveMap();
            suspendSelChange = true;
            saveMap = false;
            PartType = Convert.ToInt16(((ComboItem)comboPartType.SelectedItem).Value);
            // If the part type is 0 or lower, the feature tree keeps its previous nodes.
            if (PartType > 0) {
                try {
                    treeFeatures.ExpandWidth = 0;
                    treeFeatures.Nodes.Clear();
                    TableFixedFeature frMap = new TableFixedFeature();
                    List<TableFixedFeature.TreeList> items = frMap.FillTree(PartType);
                    foreach (TableFixedFeature.TreeList x in items) {
                        Node node = new Node() {
                            Name = x.DisplayName,
                            Text = x.DisplayName
                        };
                        // Cell 1 holds the feature type read by treeFeatures_SelectionChanged.
                        // Cells 2 and 3 hold the two method types.
                        _ = node.Cells.Add(new Cell(Convert.ToString(x.FeatureType)));
                        _ = node.Cells.Add(new Cell(Convert.ToString(x.MethodType1)));
                        _ = node.Cells.Add(new Cell(Convert.ToString(x.MethodType2)));
                        int mainIndex = treeFeatures.Nodes.Add(node);
                    }
                    if (treeFeatures.Nodes.Count > 0) {
                        treeFeatures.SelectedNode = treeFeatures.Nodes[0];  //select first node as default
                        treeFeatures.Focus();  //give focus to the tree to highlight default node
                    }
                } catch (Exception e1) {
                    Console.WriteLine(e1);
                    throw;
                }
            }
            // Clearing the selection while events are suspended and then selecting 0 makes
            // SelectionChanged fire for the first feature. Selecting an already selected node would
            // not raise the event, so the model tree would not refill.
            treeFeatures.SelectedNode = null;
            suspendSelChange = false;
            treeFeatures.SelectedIndex = 0;
        }
    }
}
