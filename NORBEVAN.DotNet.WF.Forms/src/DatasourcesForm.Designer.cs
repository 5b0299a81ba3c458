namespace NORBEVAN.DotNet.WF.Forms
{
    partial class DatasourcesForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatasourcesForm));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.addDsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.removeDsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.setDefaultDsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.editDsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.viewDsDataToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.importDssListToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.exportDssListToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.listBox = new System.Windows.Forms.ListBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.dsNameLabel = new System.Windows.Forms.Label();
            this.dsNameTextBox = new System.Windows.Forms.TextBox();
            this.dsSsTextBox = new System.Windows.Forms.TextBox();
            this.dsSsLabel = new System.Windows.Forms.Label();
            this.dsTypeComboBox = new System.Windows.Forms.ComboBox();
            this.dsTypeLabel = new System.Windows.Forms.Label();
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addDsToolStripButton,
            this.removeDsToolStripButton,
            this.setDefaultDsToolStripButton,
            this.editDsToolStripButton,
            this.viewDsDataToolStripButton,
            this.importDssListToolStripButton,
            this.exportDssListToolStripButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(594, 25);
            this.toolStrip.TabIndex = 0;
            this.toolStrip.Text = "toolStrip1";
            // 
            // addDsToolStripButton
            // 
            this.addDsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addDsToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("addDsToolStripButton.Image")));
            this.addDsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addDsToolStripButton.Name = "addDsToolStripButton";
            this.addDsToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.addDsToolStripButton.Text = "Add";
            this.addDsToolStripButton.Click += new System.EventHandler(this.addDsToolStripButton_Click);
            // 
            // removeDsToolStripButton
            // 
            this.removeDsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.removeDsToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("removeDsToolStripButton.Image")));
            this.removeDsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.removeDsToolStripButton.Name = "removeDsToolStripButton";
            this.removeDsToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.removeDsToolStripButton.Text = "Remove";
            this.removeDsToolStripButton.Click += new System.EventHandler(this.removeDsToolStripButton_Click);
            // 
            // setDefaultDsToolStripButton
            // 
            this.setDefaultDsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.setDefaultDsToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("setDefaultDsToolStripButton.Image")));
            this.setDefaultDsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.setDefaultDsToolStripButton.Name = "setDefaultDsToolStripButton";
            this.setDefaultDsToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.setDefaultDsToolStripButton.Text = "Set default";
            this.setDefaultDsToolStripButton.Click += new System.EventHandler(this.setDefaultDsToolStripButton_Click);
            // 
            // editDsToolStripButton
            // 
            this.editDsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.editDsToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("editDsToolStripButton.Image")));
            this.editDsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.editDsToolStripButton.Name = "editDsToolStripButton";
            this.editDsToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.editDsToolStripButton.Text = "Change name/cs";
            this.editDsToolStripButton.Click += new System.EventHandler(this.editDsToolStripButton_Click);
            // 
            // viewDsDataToolStripButton
            // 
            this.viewDsDataToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.viewDsDataToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("viewDsDataToolStripButton.Image")));
            this.viewDsDataToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.viewDsDataToolStripButton.Name = "viewDsDataToolStripButton";
            this.viewDsDataToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.viewDsDataToolStripButton.Text = "View data";
            this.viewDsDataToolStripButton.Click += new System.EventHandler(this.viewDsDataToolStripButton_Click);
            // 
            // importDssListToolStripButton
            // 
            this.importDssListToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.importDssListToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("importDssListToolStripButton.Image")));
            this.importDssListToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.importDssListToolStripButton.Name = "importDssListToolStripButton";
            this.importDssListToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.importDssListToolStripButton.Text = "Import list";
            this.importDssListToolStripButton.Click += new System.EventHandler(this.importDssListToolStripButton_Click);
            // 
            // exportDssListToolStripButton
            // 
            this.exportDssListToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.exportDssListToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("exportDssListToolStripButton.Image")));
            this.exportDssListToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportDssListToolStripButton.Name = "exportDssListToolStripButton";
            this.exportDssListToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.exportDssListToolStripButton.Text = "Export list";
            this.exportDssListToolStripButton.Click += new System.EventHandler(this.exportDssListToolStripButton_Click);
            // 
            // listBox
            // 
            this.listBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBox.FormattingEnabled = true;
            this.listBox.HorizontalScrollbar = true;
            this.listBox.Location = new System.Drawing.Point(0, 25);
            this.listBox.Name = "listBox";
            this.listBox.Size = new System.Drawing.Size(594, 199);
            this.listBox.TabIndex = 1;
            this.listBox.SelectedIndexChanged += new System.EventHandler(this.listBox_SelectedIndexChanged);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip.Location = new System.Drawing.Point(0, 306);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(594, 22);
            this.statusStrip.TabIndex = 2;
            this.statusStrip.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // dsNameLabel
            // 
            this.dsNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dsNameLabel.AutoSize = true;
            this.dsNameLabel.Location = new System.Drawing.Point(8, 233);
            this.dsNameLabel.Name = "dsNameLabel";
            this.dsNameLabel.Size = new System.Drawing.Size(35, 13);
            this.dsNameLabel.TabIndex = 3;
            this.dsNameLabel.Text = "Name";
            // 
            // dsNameTextBox
            // 
            this.dsNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dsNameTextBox.Location = new System.Drawing.Point(107, 230);
            this.dsNameTextBox.Name = "dsNameTextBox";
            this.dsNameTextBox.Size = new System.Drawing.Size(475, 20);
            this.dsNameTextBox.TabIndex = 4;
            // 
            // dsSsTextBox
            // 
            this.dsSsTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dsSsTextBox.Location = new System.Drawing.Point(107, 283);
            this.dsSsTextBox.Name = "dsSsTextBox";
            this.dsSsTextBox.Size = new System.Drawing.Size(475, 20);
            this.dsSsTextBox.TabIndex = 7;
            // 
            // dsSsLabel
            // 
            this.dsSsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dsSsLabel.AutoSize = true;
            this.dsSsLabel.Location = new System.Drawing.Point(8, 286);
            this.dsSsLabel.Name = "dsSsLabel";
            this.dsSsLabel.Size = new System.Drawing.Size(89, 13);
            this.dsSsLabel.TabIndex = 6;
            this.dsSsLabel.Text = "Connection string";
            // 
            // dsTypeComboBox
            // 
            this.dsTypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dsTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dsTypeComboBox.FormattingEnabled = true;
            this.dsTypeComboBox.Location = new System.Drawing.Point(107, 256);
            this.dsTypeComboBox.Name = "dsTypeComboBox";
            this.dsTypeComboBox.Size = new System.Drawing.Size(475, 21);
            this.dsTypeComboBox.TabIndex = 8;
            // 
            // dsTypeLabel
            // 
            this.dsTypeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.dsTypeLabel.AutoSize = true;
            this.dsTypeLabel.Location = new System.Drawing.Point(8, 259);
            this.dsTypeLabel.Name = "dsTypeLabel";
            this.dsTypeLabel.Size = new System.Drawing.Size(31, 13);
            this.dsTypeLabel.TabIndex = 9;
            this.dsTypeLabel.Text = "Type";
            // 
            // DatasourcesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 328);
            this.Controls.Add(this.dsTypeLabel);
            this.Controls.Add(this.dsTypeComboBox);
            this.Controls.Add(this.dsSsTextBox);
            this.Controls.Add(this.dsSsLabel);
            this.Controls.Add(this.dsNameTextBox);
            this.Controls.Add(this.dsNameLabel);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.listBox);
            this.Controls.Add(this.toolStrip);
            this.Name = "DatasourcesForm";
            this.Text = "Datasources";
            this.Load += new System.EventHandler(this.DatasourcesForm_Load);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ListBox listBox;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.Label dsNameLabel;
        private System.Windows.Forms.TextBox dsNameTextBox;
        private System.Windows.Forms.TextBox dsSsTextBox;
        private System.Windows.Forms.Label dsSsLabel;
        private System.Windows.Forms.ToolStripButton addDsToolStripButton;
        private System.Windows.Forms.ToolStripButton removeDsToolStripButton;
        private System.Windows.Forms.ToolStripButton setDefaultDsToolStripButton;
        private System.Windows.Forms.ToolStripButton editDsToolStripButton;
        private System.Windows.Forms.ToolStripButton viewDsDataToolStripButton;
        private System.Windows.Forms.ToolStripButton importDssListToolStripButton;
        private System.Windows.Forms.ToolStripButton exportDssListToolStripButton;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ComboBox dsTypeComboBox;
        private System.Windows.Forms.Label dsTypeLabel;
    }
}
