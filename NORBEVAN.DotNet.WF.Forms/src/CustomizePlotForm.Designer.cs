namespace NORBEVAN.DotNet.WF.Forms
{
    partial class CustomizePlotForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.minXPlotLabel = new System.Windows.Forms.Label();
            this.minXPlotTextBox = new System.Windows.Forms.TextBox();
            this.maxY0PlotTextBox = new System.Windows.Forms.TextBox();
            this.maxY0PlotLabel = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.minY2PlotTextBox = new System.Windows.Forms.TextBox();
            this.minY2PlotLabel = new System.Windows.Forms.Label();
            this.minY1PlotTextBox = new System.Windows.Forms.TextBox();
            this.maxY2PlotTextBox = new System.Windows.Forms.TextBox();
            this.minY1PlotLabel = new System.Windows.Forms.Label();
            this.maxY2PlotLabel = new System.Windows.Forms.Label();
            this.minY0PlotTextBox = new System.Windows.Forms.TextBox();
            this.maxY1PlotTextBox = new System.Windows.Forms.TextBox();
            this.minY0PlotLabel = new System.Windows.Forms.Label();
            this.maxY1PlotLabel = new System.Windows.Forms.Label();
            this.minY2DataTextBox = new System.Windows.Forms.TextBox();
            this.minY2DataLabel = new System.Windows.Forms.Label();
            this.minY1DataTextBox = new System.Windows.Forms.TextBox();
            this.maxY2DataTextBox = new System.Windows.Forms.TextBox();
            this.minY1DataLabel = new System.Windows.Forms.Label();
            this.maxY2DataLabel = new System.Windows.Forms.Label();
            this.minY0DataTextBox = new System.Windows.Forms.TextBox();
            this.maxY1DataTextBox = new System.Windows.Forms.TextBox();
            this.minY0DataLabel = new System.Windows.Forms.Label();
            this.maxY1DataLabel = new System.Windows.Forms.Label();
            this.minXDataTextBox = new System.Windows.Forms.TextBox();
            this.maxY0DataTextBox = new System.Windows.Forms.TextBox();
            this.minXDataLabel = new System.Windows.Forms.Label();
            this.maxY0DataLabel = new System.Windows.Forms.Label();
            this.maxXPlotTextBox = new System.Windows.Forms.TextBox();
            this.maxXPlotLabel = new System.Windows.Forms.Label();
            this.maxXDataTextBox = new System.Windows.Forms.TextBox();
            this.maxXDataLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(417, 237);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 8;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(336, 237);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 9;
            this.okButton.Text = "Ok";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // minXPlotLabel
            // 
            this.minXPlotLabel.AutoSize = true;
            this.minXPlotLabel.Location = new System.Drawing.Point(11, 41);
            this.minXPlotLabel.Name = "minXPlotLabel";
            this.minXPlotLabel.Size = new System.Drawing.Size(98, 13);
            this.minXPlotLabel.TabIndex = 10;
            this.minXPlotLabel.Text = "X axis plot minimum";
            // 
            // minXPlotTextBox
            // 
            this.minXPlotTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.minXPlotTextBox.Location = new System.Drawing.Point(124, 38);
            this.minXPlotTextBox.Name = "minXPlotTextBox";
            this.minXPlotTextBox.Size = new System.Drawing.Size(115, 20);
            this.minXPlotTextBox.TabIndex = 11;
            // 
            // maxY0PlotTextBox
            // 
            this.maxY0PlotTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.maxY0PlotTextBox.Location = new System.Drawing.Point(124, 64);
            this.maxY0PlotTextBox.Name = "maxY0PlotTextBox";
            this.maxY0PlotTextBox.Size = new System.Drawing.Size(115, 20);
            this.maxY0PlotTextBox.TabIndex = 13;
            // 
            // maxY0PlotLabel
            // 
            this.maxY0PlotLabel.AutoSize = true;
            this.maxY0PlotLabel.Location = new System.Drawing.Point(11, 67);
            this.maxY0PlotLabel.Name = "maxY0PlotLabel";
            this.maxY0PlotLabel.Size = new System.Drawing.Size(107, 13);
            this.maxY0PlotLabel.TabIndex = 12;
            this.maxY0PlotLabel.Text = "Y0 axis plot maximum";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.maxXPlotTextBox);
            this.splitContainer1.Panel1.Controls.Add(this.maxXPlotLabel);
            this.splitContainer1.Panel1.Controls.Add(this.minY2PlotTextBox);
            this.splitContainer1.Panel1.Controls.Add(this.minY2PlotLabel);
            this.splitContainer1.Panel1.Controls.Add(this.minY1PlotTextBox);
            this.splitContainer1.Panel1.Controls.Add(this.maxY2PlotTextBox);
            this.splitContainer1.Panel1.Controls.Add(this.minY1PlotLabel);
            this.splitContainer1.Panel1.Controls.Add(this.maxY2PlotLabel);
            this.splitContainer1.Panel1.Controls.Add(this.minY0PlotTextBox);
            this.splitContainer1.Panel1.Controls.Add(this.maxY1PlotTextBox);
            this.splitContainer1.Panel1.Controls.Add(this.minY0PlotLabel);
            this.splitContainer1.Panel1.Controls.Add(this.maxY1PlotLabel);
            this.splitContainer1.Panel1.Controls.Add(this.minXPlotTextBox);
            this.splitContainer1.Panel1.Controls.Add(this.maxY0PlotTextBox);
            this.splitContainer1.Panel1.Controls.Add(this.minXPlotLabel);
            this.splitContainer1.Panel1.Controls.Add(this.maxY0PlotLabel);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.maxXDataTextBox);
            this.splitContainer1.Panel2.Controls.Add(this.maxXDataLabel);
            this.splitContainer1.Panel2.Controls.Add(this.minY2DataTextBox);
            this.splitContainer1.Panel2.Controls.Add(this.minY2DataLabel);
            this.splitContainer1.Panel2.Controls.Add(this.minY1DataTextBox);
            this.splitContainer1.Panel2.Controls.Add(this.maxY2DataTextBox);
            this.splitContainer1.Panel2.Controls.Add(this.minY1DataLabel);
            this.splitContainer1.Panel2.Controls.Add(this.maxY2DataLabel);
            this.splitContainer1.Panel2.Controls.Add(this.minY0DataTextBox);
            this.splitContainer1.Panel2.Controls.Add(this.maxY1DataTextBox);
            this.splitContainer1.Panel2.Controls.Add(this.minY0DataLabel);
            this.splitContainer1.Panel2.Controls.Add(this.maxY1DataLabel);
            this.splitContainer1.Panel2.Controls.Add(this.minXDataTextBox);
            this.splitContainer1.Panel2.Controls.Add(this.maxY0DataTextBox);
            this.splitContainer1.Panel2.Controls.Add(this.minXDataLabel);
            this.splitContainer1.Panel2.Controls.Add(this.maxY0DataLabel);
            this.splitContainer1.Size = new System.Drawing.Size(504, 228);
            this.splitContainer1.SplitterDistance = 251;
            this.splitContainer1.TabIndex = 18;
            // 
            // minY2PlotTextBox
            // 
            this.minY2PlotTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.minY2PlotTextBox.Location = new System.Drawing.Point(124, 194);
            this.minY2PlotTextBox.Name = "minY2PlotTextBox";
            this.minY2PlotTextBox.Size = new System.Drawing.Size(115, 20);
            this.minY2PlotTextBox.TabIndex = 23;
            // 
            // minY2PlotLabel
            // 
            this.minY2PlotLabel.AutoSize = true;
            this.minY2PlotLabel.Location = new System.Drawing.Point(11, 197);
            this.minY2PlotLabel.Name = "minY2PlotLabel";
            this.minY2PlotLabel.Size = new System.Drawing.Size(104, 13);
            this.minY2PlotLabel.TabIndex = 22;
            this.minY2PlotLabel.Text = "Y2 axis plot minimum";
            // 
            // minY1PlotTextBox
            // 
            this.minY1PlotTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.minY1PlotTextBox.Location = new System.Drawing.Point(124, 142);
            this.minY1PlotTextBox.Name = "minY1PlotTextBox";
            this.minY1PlotTextBox.Size = new System.Drawing.Size(115, 20);
            this.minY1PlotTextBox.TabIndex = 19;
            // 
            // maxY2PlotTextBox
            // 
            this.maxY2PlotTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.maxY2PlotTextBox.Location = new System.Drawing.Point(124, 168);
            this.maxY2PlotTextBox.Name = "maxY2PlotTextBox";
            this.maxY2PlotTextBox.Size = new System.Drawing.Size(115, 20);
            this.maxY2PlotTextBox.TabIndex = 21;
            // 
            // minY1PlotLabel
            // 
            this.minY1PlotLabel.AutoSize = true;
            this.minY1PlotLabel.Location = new System.Drawing.Point(11, 145);
            this.minY1PlotLabel.Name = "minY1PlotLabel";
            this.minY1PlotLabel.Size = new System.Drawing.Size(104, 13);
            this.minY1PlotLabel.TabIndex = 18;
            this.minY1PlotLabel.Text = "Y1 axis plot minimum";
            // 
            // maxY2PlotLabel
            // 
            this.maxY2PlotLabel.AutoSize = true;
            this.maxY2PlotLabel.Location = new System.Drawing.Point(11, 171);
            this.maxY2PlotLabel.Name = "maxY2PlotLabel";
            this.maxY2PlotLabel.Size = new System.Drawing.Size(107, 13);
            this.maxY2PlotLabel.TabIndex = 20;
            this.maxY2PlotLabel.Text = "Y2 axis plot maximum";
            // 
            // minY0PlotTextBox
            // 
            this.minY0PlotTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.minY0PlotTextBox.Location = new System.Drawing.Point(124, 90);
            this.minY0PlotTextBox.Name = "minY0PlotTextBox";
            this.minY0PlotTextBox.Size = new System.Drawing.Size(115, 20);
            this.minY0PlotTextBox.TabIndex = 15;
            // 
            // maxY1PlotTextBox
            // 
            this.maxY1PlotTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.maxY1PlotTextBox.Location = new System.Drawing.Point(124, 116);
            this.maxY1PlotTextBox.Name = "maxY1PlotTextBox";
            this.maxY1PlotTextBox.Size = new System.Drawing.Size(115, 20);
            this.maxY1PlotTextBox.TabIndex = 17;
            // 
            // minY0PlotLabel
            // 
            this.minY0PlotLabel.AutoSize = true;
            this.minY0PlotLabel.Location = new System.Drawing.Point(11, 93);
            this.minY0PlotLabel.Name = "minY0PlotLabel";
            this.minY0PlotLabel.Size = new System.Drawing.Size(104, 13);
            this.minY0PlotLabel.TabIndex = 14;
            this.minY0PlotLabel.Text = "Y0 axis plot minimum";
            // 
            // maxY1PlotLabel
            // 
            this.maxY1PlotLabel.AutoSize = true;
            this.maxY1PlotLabel.Location = new System.Drawing.Point(11, 119);
            this.maxY1PlotLabel.Name = "maxY1PlotLabel";
            this.maxY1PlotLabel.Size = new System.Drawing.Size(107, 13);
            this.maxY1PlotLabel.TabIndex = 16;
            this.maxY1PlotLabel.Text = "Y1 axis plot maximum";
            // 
            // minY2DataTextBox
            // 
            this.minY2DataTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.minY2DataTextBox.Location = new System.Drawing.Point(130, 194);
            this.minY2DataTextBox.Name = "minY2DataTextBox";
            this.minY2DataTextBox.ReadOnly = true;
            this.minY2DataTextBox.Size = new System.Drawing.Size(107, 20);
            this.minY2DataTextBox.TabIndex = 27;
            // 
            // minY2DataLabel
            // 
            this.minY2DataLabel.AutoSize = true;
            this.minY2DataLabel.Location = new System.Drawing.Point(13, 197);
            this.minY2DataLabel.Name = "minY2DataLabel";
            this.minY2DataLabel.Size = new System.Drawing.Size(108, 13);
            this.minY2DataLabel.TabIndex = 26;
            this.minY2DataLabel.Text = "Y2 axis data minimum";
            // 
            // minY1DataTextBox
            // 
            this.minY1DataTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.minY1DataTextBox.Location = new System.Drawing.Point(130, 142);
            this.minY1DataTextBox.Name = "minY1DataTextBox";
            this.minY1DataTextBox.ReadOnly = true;
            this.minY1DataTextBox.Size = new System.Drawing.Size(107, 20);
            this.minY1DataTextBox.TabIndex = 23;
            // 
            // maxY2DataTextBox
            // 
            this.maxY2DataTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.maxY2DataTextBox.Location = new System.Drawing.Point(130, 168);
            this.maxY2DataTextBox.Name = "maxY2DataTextBox";
            this.maxY2DataTextBox.ReadOnly = true;
            this.maxY2DataTextBox.Size = new System.Drawing.Size(107, 20);
            this.maxY2DataTextBox.TabIndex = 25;
            // 
            // minY1DataLabel
            // 
            this.minY1DataLabel.AutoSize = true;
            this.minY1DataLabel.Location = new System.Drawing.Point(13, 145);
            this.minY1DataLabel.Name = "minY1DataLabel";
            this.minY1DataLabel.Size = new System.Drawing.Size(108, 13);
            this.minY1DataLabel.TabIndex = 22;
            this.minY1DataLabel.Text = "Y1 axis data minimum";
            // 
            // maxY2DataLabel
            // 
            this.maxY2DataLabel.AutoSize = true;
            this.maxY2DataLabel.Location = new System.Drawing.Point(13, 171);
            this.maxY2DataLabel.Name = "maxY2DataLabel";
            this.maxY2DataLabel.Size = new System.Drawing.Size(111, 13);
            this.maxY2DataLabel.TabIndex = 24;
            this.maxY2DataLabel.Text = "Y2 axis data maximum";
            // 
            // minY0DataTextBox
            // 
            this.minY0DataTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.minY0DataTextBox.Location = new System.Drawing.Point(130, 90);
            this.minY0DataTextBox.Name = "minY0DataTextBox";
            this.minY0DataTextBox.ReadOnly = true;
            this.minY0DataTextBox.Size = new System.Drawing.Size(107, 20);
            this.minY0DataTextBox.TabIndex = 19;
            // 
            // maxY1DataTextBox
            // 
            this.maxY1DataTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.maxY1DataTextBox.Location = new System.Drawing.Point(130, 116);
            this.maxY1DataTextBox.Name = "maxY1DataTextBox";
            this.maxY1DataTextBox.ReadOnly = true;
            this.maxY1DataTextBox.Size = new System.Drawing.Size(107, 20);
            this.maxY1DataTextBox.TabIndex = 21;
            // 
            // minY0DataLabel
            // 
            this.minY0DataLabel.AutoSize = true;
            this.minY0DataLabel.Location = new System.Drawing.Point(13, 93);
            this.minY0DataLabel.Name = "minY0DataLabel";
            this.minY0DataLabel.Size = new System.Drawing.Size(108, 13);
            this.minY0DataLabel.TabIndex = 18;
            this.minY0DataLabel.Text = "Y0 axis data minimum";
            // 
            // maxY1DataLabel
            // 
            this.maxY1DataLabel.AutoSize = true;
            this.maxY1DataLabel.Location = new System.Drawing.Point(13, 119);
            this.maxY1DataLabel.Name = "maxY1DataLabel";
            this.maxY1DataLabel.Size = new System.Drawing.Size(111, 13);
            this.maxY1DataLabel.TabIndex = 20;
            this.maxY1DataLabel.Text = "Y1 axis data maximum";
            // 
            // minXDataTextBox
            // 
            this.minXDataTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.minXDataTextBox.Location = new System.Drawing.Point(130, 38);
            this.minXDataTextBox.Name = "minXDataTextBox";
            this.minXDataTextBox.ReadOnly = true;
            this.minXDataTextBox.Size = new System.Drawing.Size(107, 20);
            this.minXDataTextBox.TabIndex = 15;
            // 
            // maxY0DataTextBox
            // 
            this.maxY0DataTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.maxY0DataTextBox.Location = new System.Drawing.Point(130, 64);
            this.maxY0DataTextBox.Name = "maxY0DataTextBox";
            this.maxY0DataTextBox.ReadOnly = true;
            this.maxY0DataTextBox.Size = new System.Drawing.Size(107, 20);
            this.maxY0DataTextBox.TabIndex = 17;
            // 
            // minXDataLabel
            // 
            this.minXDataLabel.AutoSize = true;
            this.minXDataLabel.Location = new System.Drawing.Point(13, 41);
            this.minXDataLabel.Name = "minXDataLabel";
            this.minXDataLabel.Size = new System.Drawing.Size(102, 13);
            this.minXDataLabel.TabIndex = 14;
            this.minXDataLabel.Text = "X axis data minimum";
            // 
            // maxY0DataLabel
            // 
            this.maxY0DataLabel.AutoSize = true;
            this.maxY0DataLabel.Location = new System.Drawing.Point(13, 67);
            this.maxY0DataLabel.Name = "maxY0DataLabel";
            this.maxY0DataLabel.Size = new System.Drawing.Size(111, 13);
            this.maxY0DataLabel.TabIndex = 16;
            this.maxY0DataLabel.Text = "Y0 axis data maximum";
            // 
            // maxXPlotTextBox
            // 
            this.maxXPlotTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.maxXPlotTextBox.Location = new System.Drawing.Point(124, 12);
            this.maxXPlotTextBox.Name = "maxXPlotTextBox";
            this.maxXPlotTextBox.Size = new System.Drawing.Size(115, 20);
            this.maxXPlotTextBox.TabIndex = 25;
            // 
            // maxXPlotLabel
            // 
            this.maxXPlotLabel.AutoSize = true;
            this.maxXPlotLabel.Location = new System.Drawing.Point(12, 15);
            this.maxXPlotLabel.Name = "maxXPlotLabel";
            this.maxXPlotLabel.Size = new System.Drawing.Size(98, 13);
            this.maxXPlotLabel.TabIndex = 24;
            this.maxXPlotLabel.Text = "X axis plot maximum";
            // 
            // maxXDataTextBox
            // 
            this.maxXDataTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.maxXDataTextBox.Location = new System.Drawing.Point(130, 12);
            this.maxXDataTextBox.Name = "maxXDataTextBox";
            this.maxXDataTextBox.ReadOnly = true;
            this.maxXDataTextBox.Size = new System.Drawing.Size(107, 20);
            this.maxXDataTextBox.TabIndex = 29;
            // 
            // maxXDataLabel
            // 
            this.maxXDataLabel.AutoSize = true;
            this.maxXDataLabel.Location = new System.Drawing.Point(13, 15);
            this.maxXDataLabel.Name = "maxXDataLabel";
            this.maxXDataLabel.Size = new System.Drawing.Size(102, 13);
            this.maxXDataLabel.TabIndex = 28;
            this.maxXDataLabel.Text = "X axis data maximum";
            // 
            // CustomizePlotForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(504, 272);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(512, 299);
            this.Name = "CustomizePlotForm";
            this.Text = "Customize plot";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Label minXPlotLabel;
        private System.Windows.Forms.TextBox minXPlotTextBox;
        private System.Windows.Forms.TextBox maxY0PlotTextBox;
        private System.Windows.Forms.Label maxY0PlotLabel;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TextBox minY2PlotTextBox;
        private System.Windows.Forms.Label minY2PlotLabel;
        private System.Windows.Forms.TextBox minY1PlotTextBox;
        private System.Windows.Forms.TextBox maxY2PlotTextBox;
        private System.Windows.Forms.Label minY1PlotLabel;
        private System.Windows.Forms.Label maxY2PlotLabel;
        private System.Windows.Forms.TextBox minY0PlotTextBox;
        private System.Windows.Forms.TextBox maxY1PlotTextBox;
        private System.Windows.Forms.Label minY0PlotLabel;
        private System.Windows.Forms.Label maxY1PlotLabel;
        private System.Windows.Forms.TextBox minY2DataTextBox;
        private System.Windows.Forms.Label minY2DataLabel;
        private System.Windows.Forms.TextBox minY1DataTextBox;
        private System.Windows.Forms.TextBox maxY2DataTextBox;
        private System.Windows.Forms.Label minY1DataLabel;
        private System.Windows.Forms.Label maxY2DataLabel;
        private System.Windows.Forms.TextBox minY0DataTextBox;
        private System.Windows.Forms.TextBox maxY1DataTextBox;
        private System.Windows.Forms.Label minY0DataLabel;
        private System.Windows.Forms.Label maxY1DataLabel;
        private System.Windows.Forms.TextBox minXDataTextBox;
        private System.Windows.Forms.TextBox maxY0DataTextBox;
        private System.Windows.Forms.Label minXDataLabel;
        private System.Windows.Forms.Label maxY0DataLabel;
        private System.Windows.Forms.TextBox maxXPlotTextBox;
        private System.Windows.Forms.Label maxXPlotLabel;
        private System.Windows.Forms.TextBox maxXDataTextBox;
        private System.Windows.Forms.Label maxXDataLabel;
    }
}
