using System;
using System.Windows.Forms;
using DevComponents.AdvTree;
using JalviNor.Tables;

namespace RaldaRa.Database.TemplateEditor
{
    /// <summary>
    /// Body of the template editor: lists the templates and the selected template's rules for
    /// PartType/FeatureType, and opens TemplateEditorAdd (new, rename) and TemplateEditorMap.
    /// </summary>
    public class TemplateEditorControl : UserControl
    {
        private readonly ListBox listTemplates = new ListBox { Dock = DockStyle.Left, Width = 240 };
        private readonly AdvTree treeRules = new AdvTree { Dock = DockStyle.Fill };
        private readonly Button buttonNew = new Button { Text = "New..." };
        private readonly Button buttonRename = new Button { Text = "Rename..." };
        private readonly Button buttonDelete = new Button { Text = "Delete" };
        private readonly Button buttonMap = new Button { Text = "Map..." };
        private readonly TableTemplate tableTemplate = new TableTemplate();

        public TemplateEditorControl()
        {
            treeRules.Columns.Add(new DevComponents.AdvTree.ColumnHeader { Text = "Rule" });
            treeRules.Columns.Add(new DevComponents.AdvTree.ColumnHeader { Text = "Index" });
            FlowLayoutPanel panelButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
            panelButtons.Controls.AddRange(new Control[] { buttonNew, buttonRename, buttonDelete, buttonMap });
            Controls.Add(treeRules);
            Controls.Add(listTemplates);
            Controls.Add(panelButtons);
            listTemplates.SelectedIndexChanged += listTemplates_SelectedIndexChanged;
            buttonNew.Click += (sender, e) => EditTemplate(true);
            buttonRename.Click += (sender, e) => EditTemplate(false);
            buttonDelete.Click += buttonDelete_Click;
            buttonMap.Click += buttonMap_Click;
            Load += (sender, e) => FillTemplates();
        }

        public Common.FeatureType FeatureType { get; set; }
        public Common.PartType PartType { get; set; }
        public int RuleIndex { get; set; }
        public string TemplateName { get; set; }
        public string WorkCenterNumber { get; set; }

        public void FillTemplates()
        {
            listTemplates.Items.Clear();
            foreach (string name in tableTemplate.FillTemplateList(true))
            {
                listTemplates.Items.Add(name);
            }
            int index = string.IsNullOrEmpty(TemplateName) ? -1 : listTemplates.FindStringExact(TemplateName);
            if (index < 0 && listTemplates.Items.Count > 0)
                index = 0;
            listTemplates.SelectedIndex = index;
        }

        private void listTemplates_SelectedIndexChanged(object sender, EventArgs e)
        {
            TemplateName = listTemplates.SelectedItem as string;
            treeRules.Nodes.Clear();
            if (string.IsNullOrEmpty(TemplateName))
                return;
            new TableTemplateRule().FillTree(TemplateName, (int)PartType, (int)FeatureType, treeRules);
        }

        private void EditTemplate(bool setIsNew)
        {
            if (!setIsNew && string.IsNullOrEmpty(TemplateName))
                return;
            using (TemplateEditorAdd templateEditorAdd = new TemplateEditorAdd())
            {
                templateEditorAdd.IsNew = setIsNew;
                if (!setIsNew && tableTemplate.GetData(TemplateName))
                {
                    templateEditorAdd.TemplateName = TemplateName;
                    templateEditorAdd.PartType_Mill = tableTemplate.PartType_Mill;
                    templateEditorAdd.PartType_Turn = tableTemplate.PartType_Turn;
                    templateEditorAdd.PartType_SheetMetal = tableTemplate.PartType_SheetMetal;
                    templateEditorAdd.Note = tableTemplate.Note;
                }
                if (templateEditorAdd.ShowDialog(this) != DialogResult.OK)
                    return;
                TemplateName = templateEditorAdd.TemplateName;
            }
            FillTemplates();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(TemplateName))
                return;
            if (MessageBox.Show(this, $"Delete template '{TemplateName}'?", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            tableTemplate.Delete(TemplateName);
            TemplateName = string.Empty;
            FillTemplates();
        }

        private void buttonMap_Click(object sender, EventArgs e)
        {
            using (TemplateEditorMap templateEditorMap = new TemplateEditorMap())
            {
                templateEditorMap.PartType = (int)PartType;
                templateEditorMap.FeatureType = (int)FeatureType;
                templateEditorMap.ShowDialog(this);
            }
        }
    }
}
