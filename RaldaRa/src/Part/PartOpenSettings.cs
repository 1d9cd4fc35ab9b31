/*
 * Edits two stored preferences on a small fixed dialog. Load copies the MyRegistry values onto the
 * check boxes, and FormClosing writes the box states back. InitializeComponent attaches both
 * handlers, and the constructor runs it first. Saving happens on closing and the form has no
 * cancel path, so any way of closing it commits the current checks.
 */
using JalviNor;
using System;
using System.Windows.Forms;

namespace RaldaRa.Part
{
    #region PartOpenSettings

    public class PartOpenSettings : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox checkRememberSearchCriteria;
        private System.Windows.Forms.CheckBox checkPartSearchFirst;

        public PartOpenSettings()
        {
            InitializeComponent();
        }

        #region Event Handlers

        private void PartOpenSettings_Load(object sender, EventArgs e)
        {
            checkRememberSearchCriteria.Checked = MyRegistry.FileOpenRememberSearch;
            checkPartSearchFirst.Checked = MyRegistry.PartSearchFirst;
        }

        /// <summary>
        /// Runs on every close, including the title-bar button, so there is no way to discard an
        /// edit.
        /// </summary>
        private void PartOpenSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            MyRegistry.FileOpenRememberSearch = checkRememberSearchCriteria.Checked;
            MyRegistry.PartSearchFirst = checkPartSearchFirst.Checked;
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and this check skips
            // the container disposal.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            checkRememberSearchCriteria = new System.Windows.Forms.CheckBox();
            checkPartSearchFirst = new System.Windows.Forms.CheckBox();
            SuspendLayout();
            // 
            // checkRememberSearchCriteria
            // 
            checkRememberSearchCriteria.AutoSize = true;
            checkRememberSearchCriteria.Location = new System.Drawing.Point(12, 41);
            checkRememberSearchCriteria.Name = "checkRememberSearchCriteria";
            checkRememberSearchCriteria.Size = new System.Drawing.Size(151, 17);
            checkRememberSearchCriteria.TabIndex = 1;
            checkRememberSearchCriteria.Text = "Remember search criteria";
            checkRememberSearchCriteria.UseVisualStyleBackColor = true;
            // 
            // checkPartSearchFirst
            // 
            checkPartSearchFirst.AutoSize = true;
            checkPartSearchFirst.Location = new System.Drawing.Point(12, 21);
            checkPartSearchFirst.Name = "checkPartSearchFirst";
            checkPartSearchFirst.Size = new System.Drawing.Size(144, 17);
            checkPartSearchFirst.TabIndex = 0;
            checkPartSearchFirst.Text = "Part search first (by default)";
            checkPartSearchFirst.UseVisualStyleBackColor = true;
            // 
            // PartOpenSettings
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(298, 109);
            Controls.Add(checkPartSearchFirst);
            Controls.Add(checkRememberSearchCriteria);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            IconOptions.ShowIcon = false;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PartOpenSettings";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Open Settings";
            FormClosing += PartOpenSettings_FormClosing;
            Load += PartOpenSettings_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }

    #endregion
}
