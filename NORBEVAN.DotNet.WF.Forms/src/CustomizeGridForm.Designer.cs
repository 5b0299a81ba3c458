namespace NORBEVAN.DotNet.WF.Forms
{
    partial class CustomizeGridForm
    {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.textBox26 = new System.Windows.Forms.TextBox();
            this.checkBox26 = new System.Windows.Forms.CheckBox();
            this.textBox24 = new System.Windows.Forms.TextBox();
            this.checkBox24 = new System.Windows.Forms.CheckBox();
            this.textBox22 = new System.Windows.Forms.TextBox();
            this.checkBox22 = new System.Windows.Forms.CheckBox();
            this.textBox20 = new System.Windows.Forms.TextBox();
            this.checkBox20 = new System.Windows.Forms.CheckBox();
            this.textBox18 = new System.Windows.Forms.TextBox();
            this.checkBox18 = new System.Windows.Forms.CheckBox();
            this.textBox16 = new System.Windows.Forms.TextBox();
            this.checkBox16 = new System.Windows.Forms.CheckBox();
            this.textBox14 = new System.Windows.Forms.TextBox();
            this.checkBox14 = new System.Windows.Forms.CheckBox();
            this.textBox12 = new System.Windows.Forms.TextBox();
            this.checkBox12 = new System.Windows.Forms.CheckBox();
            this.textBox10 = new System.Windows.Forms.TextBox();
            this.checkBox10 = new System.Windows.Forms.CheckBox();
            this.textBox08 = new System.Windows.Forms.TextBox();
            this.checkBox08 = new System.Windows.Forms.CheckBox();
            this.textBox06 = new System.Windows.Forms.TextBox();
            this.checkBox06 = new System.Windows.Forms.CheckBox();
            this.textBox04 = new System.Windows.Forms.TextBox();
            this.checkBox04 = new System.Windows.Forms.CheckBox();
            this.textBox02 = new System.Windows.Forms.TextBox();
            this.checkBox02 = new System.Windows.Forms.CheckBox();
            this.textBox00 = new System.Windows.Forms.TextBox();
            this.checkBox00 = new System.Windows.Forms.CheckBox();
            this.textBoxMinus02 = new System.Windows.Forms.TextBox();
            this.checkBoxMinus02 = new System.Windows.Forms.CheckBox();
            this.textBox27 = new System.Windows.Forms.TextBox();
            this.checkBox27 = new System.Windows.Forms.CheckBox();
            this.textBox25 = new System.Windows.Forms.TextBox();
            this.checkBox25 = new System.Windows.Forms.CheckBox();
            this.textBox23 = new System.Windows.Forms.TextBox();
            this.checkBox23 = new System.Windows.Forms.CheckBox();
            this.textBox21 = new System.Windows.Forms.TextBox();
            this.checkBox21 = new System.Windows.Forms.CheckBox();
            this.textBox19 = new System.Windows.Forms.TextBox();
            this.checkBox19 = new System.Windows.Forms.CheckBox();
            this.textBox17 = new System.Windows.Forms.TextBox();
            this.checkBox17 = new System.Windows.Forms.CheckBox();
            this.textBox15 = new System.Windows.Forms.TextBox();
            this.checkBox15 = new System.Windows.Forms.CheckBox();
            this.textBox13 = new System.Windows.Forms.TextBox();
            this.checkBox13 = new System.Windows.Forms.CheckBox();
            this.textBox11 = new System.Windows.Forms.TextBox();
            this.checkBox11 = new System.Windows.Forms.CheckBox();
            this.textBox09 = new System.Windows.Forms.TextBox();
            this.checkBox09 = new System.Windows.Forms.CheckBox();
            this.textBox07 = new System.Windows.Forms.TextBox();
            this.checkBox07 = new System.Windows.Forms.CheckBox();
            this.textBox05 = new System.Windows.Forms.TextBox();
            this.checkBox05 = new System.Windows.Forms.CheckBox();
            this.textBox03 = new System.Windows.Forms.TextBox();
            this.checkBox03 = new System.Windows.Forms.CheckBox();
            this.textBox01 = new System.Windows.Forms.TextBox();
            this.checkBox01 = new System.Windows.Forms.CheckBox();
            this.textBoxMinus01 = new System.Windows.Forms.TextBox();
            this.checkBoxMinus01 = new System.Windows.Forms.CheckBox();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // splitContainer1
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // splitContainer1.Panel1
            this.splitContainer1.Panel1.Controls.Add(this.textBox26);
            this.splitContainer1.Panel1.Controls.Add(this.checkBox26);
            this.splitContainer1.Panel1.Controls.Add(this.textBox24);
            this.splitContainer1.Panel1.Controls.Add(this.checkBox24);
            this.splitContainer1.Panel1.Controls.Add(this.textBox22);
            this.splitContainer1.Panel1.Controls.Add(this.checkBox22);
            this.splitContainer1.Panel1.Controls.Add(this.textBox20);
            this.splitContainer1.Panel1.Controls.Add(this.checkBox20);
            this.splitContainer1.Panel1.Controls.Add(this.textBox18);
            this.splitContainer1.Panel1.Controls.Add(this.checkBox18);
            this.splitContainer1.Panel1.Controls.Add(this.textBox16);
            this.splitContainer1.Panel1.Controls.Add(this.checkBox16);
            this.splitContainer1.Panel1.Controls.Add(this.textBox14);
            this.splitContainer1.Panel1.Controls.Add(this.checkBox14);
            this.splitContainer1.Panel1.Controls.Add(this.textBox12);
            this.splitContainer1.Panel1.Controls.Add(this.checkBox12);
            this.splitContainer1.Panel1.Controls.Add(this.textBox10);
            this.splitContainer1.Panel1.Controls.Add(this.checkBox10);
            this.splitContainer1.Panel1.Controls.Add(this.textBox08);
            this.splitContainer1.Panel1.Controls.Add(this.checkBox08);
            this.splitContainer1.Panel1.Controls.Add(this.textBox06);
            this.splitContainer1.Panel1.Controls.Add(this.checkBox06);
            this.splitContainer1.Panel1.Controls.Add(this.textBox04);
            this.splitContainer1.Panel1.Controls.Add(this.checkBox04);
            this.splitContainer1.Panel1.Controls.Add(this.textBox02);
            this.splitContainer1.Panel1.Controls.Add(this.checkBox02);
            this.splitContainer1.Panel1.Controls.Add(this.textBox00);
            this.splitContainer1.Panel1.Controls.Add(this.checkBox00);
            this.splitContainer1.Panel1.Controls.Add(this.textBoxMinus02);
            this.splitContainer1.Panel1.Controls.Add(this.checkBoxMinus02);
            // splitContainer1.Panel2
            this.splitContainer1.Panel2.Controls.Add(this.textBox27);
            this.splitContainer1.Panel2.Controls.Add(this.checkBox27);
            this.splitContainer1.Panel2.Controls.Add(this.textBox25);
            this.splitContainer1.Panel2.Controls.Add(this.checkBox25);
            this.splitContainer1.Panel2.Controls.Add(this.textBox23);
            this.splitContainer1.Panel2.Controls.Add(this.checkBox23);
            this.splitContainer1.Panel2.Controls.Add(this.textBox21);
            this.splitContainer1.Panel2.Controls.Add(this.checkBox21);
            this.splitContainer1.Panel2.Controls.Add(this.textBox19);
            this.splitContainer1.Panel2.Controls.Add(this.checkBox19);
            this.splitContainer1.Panel2.Controls.Add(this.textBox17);
            this.splitContainer1.Panel2.Controls.Add(this.checkBox17);
            this.splitContainer1.Panel2.Controls.Add(this.textBox15);
            this.splitContainer1.Panel2.Controls.Add(this.checkBox15);
            this.splitContainer1.Panel2.Controls.Add(this.textBox13);
            this.splitContainer1.Panel2.Controls.Add(this.checkBox13);
            this.splitContainer1.Panel2.Controls.Add(this.textBox11);
            this.splitContainer1.Panel2.Controls.Add(this.checkBox11);
            this.splitContainer1.Panel2.Controls.Add(this.textBox09);
            this.splitContainer1.Panel2.Controls.Add(this.checkBox09);
            this.splitContainer1.Panel2.Controls.Add(this.textBox07);
            this.splitContainer1.Panel2.Controls.Add(this.checkBox07);
            this.splitContainer1.Panel2.Controls.Add(this.textBox05);
            this.splitContainer1.Panel2.Controls.Add(this.checkBox05);
            this.splitContainer1.Panel2.Controls.Add(this.textBox03);
            this.splitContainer1.Panel2.Controls.Add(this.checkBox03);
            this.splitContainer1.Panel2.Controls.Add(this.textBox01);
            this.splitContainer1.Panel2.Controls.Add(this.checkBox01);
            this.splitContainer1.Panel2.Controls.Add(this.textBoxMinus01);
            this.splitContainer1.Panel2.Controls.Add(this.checkBoxMinus01);
            this.splitContainer1.Size = new System.Drawing.Size(481, 411);
            this.splitContainer1.SplitterDistance = 239;
            this.splitContainer1.TabIndex = 30;
            // textBox26
            this.textBox26.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox26.Location = new System.Drawing.Point(97, 376);
            this.textBox26.Name = "textBox26";
            this.textBox26.Size = new System.Drawing.Size(125, 20);
            this.textBox26.TabIndex = 119;
            // checkBox26
            this.checkBox26.AutoSize = true;
            this.checkBox26.Location = new System.Drawing.Point(11, 378);
            this.checkBox26.Name = "checkBox26";
            this.checkBox26.Size = new System.Drawing.Size(38, 17);
            this.checkBox26.TabIndex = 118;
            this.checkBox26.Text = "26";
            this.checkBox26.UseVisualStyleBackColor = true;
            // textBox24
            this.textBox24.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox24.Location = new System.Drawing.Point(97, 350);
            this.textBox24.Name = "textBox24";
            this.textBox24.Size = new System.Drawing.Size(125, 20);
            this.textBox24.TabIndex = 117;
            // checkBox24
            this.checkBox24.AutoSize = true;
            this.checkBox24.Location = new System.Drawing.Point(11, 352);
            this.checkBox24.Name = "checkBox24";
            this.checkBox24.Size = new System.Drawing.Size(38, 17);
            this.checkBox24.TabIndex = 116;
            this.checkBox24.Text = "24";
            this.checkBox24.UseVisualStyleBackColor = true;
            // textBox22
            this.textBox22.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox22.Location = new System.Drawing.Point(97, 324);
            this.textBox22.Name = "textBox22";
            this.textBox22.Size = new System.Drawing.Size(125, 20);
            this.textBox22.TabIndex = 115;
            // checkBox22
            this.checkBox22.AutoSize = true;
            this.checkBox22.Location = new System.Drawing.Point(11, 326);
            this.checkBox22.Name = "checkBox22";
            this.checkBox22.Size = new System.Drawing.Size(38, 17);
            this.checkBox22.TabIndex = 114;
            this.checkBox22.Text = "22";
            this.checkBox22.UseVisualStyleBackColor = true;
            // textBox20
            this.textBox20.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox20.Location = new System.Drawing.Point(97, 298);
            this.textBox20.Name = "textBox20";
            this.textBox20.Size = new System.Drawing.Size(125, 20);
            this.textBox20.TabIndex = 113;
            // checkBox20
            this.checkBox20.AutoSize = true;
            this.checkBox20.Location = new System.Drawing.Point(11, 300);
            this.checkBox20.Name = "checkBox20";
            this.checkBox20.Size = new System.Drawing.Size(38, 17);
            this.checkBox20.TabIndex = 112;
            this.checkBox20.Text = "20";
            this.checkBox20.UseVisualStyleBackColor = true;
            // textBox18
            this.textBox18.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox18.Location = new System.Drawing.Point(97, 272);
            this.textBox18.Name = "textBox18";
            this.textBox18.Size = new System.Drawing.Size(125, 20);
            this.textBox18.TabIndex = 111;
            // checkBox18
            this.checkBox18.AutoSize = true;
            this.checkBox18.Location = new System.Drawing.Point(11, 274);
            this.checkBox18.Name = "checkBox18";
            this.checkBox18.Size = new System.Drawing.Size(38, 17);
            this.checkBox18.TabIndex = 110;
            this.checkBox18.Text = "18";
            this.checkBox18.UseVisualStyleBackColor = true;
            // textBox16
            this.textBox16.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox16.Location = new System.Drawing.Point(97, 246);
            this.textBox16.Name = "textBox16";
            this.textBox16.Size = new System.Drawing.Size(125, 20);
            this.textBox16.TabIndex = 109;
            // checkBox16
            this.checkBox16.AutoSize = true;
            this.checkBox16.Location = new System.Drawing.Point(11, 248);
            this.checkBox16.Name = "checkBox16";
            this.checkBox16.Size = new System.Drawing.Size(38, 17);
            this.checkBox16.TabIndex = 108;
            this.checkBox16.Text = "16";
            this.checkBox16.UseVisualStyleBackColor = true;
            // textBox14
            this.textBox14.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox14.Location = new System.Drawing.Point(97, 220);
            this.textBox14.Name = "textBox14";
            this.textBox14.Size = new System.Drawing.Size(125, 20);
            this.textBox14.TabIndex = 107;
            // checkBox14
            this.checkBox14.AutoSize = true;
            this.checkBox14.Location = new System.Drawing.Point(11, 222);
            this.checkBox14.Name = "checkBox14";
            this.checkBox14.Size = new System.Drawing.Size(38, 17);
            this.checkBox14.TabIndex = 106;
            this.checkBox14.Text = "14";
            this.checkBox14.UseVisualStyleBackColor = true;
            // textBox12
            this.textBox12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox12.Location = new System.Drawing.Point(97, 194);
            this.textBox12.Name = "textBox12";
            this.textBox12.Size = new System.Drawing.Size(125, 20);
            this.textBox12.TabIndex = 105;
            // checkBox12
            this.checkBox12.AutoSize = true;
            this.checkBox12.Location = new System.Drawing.Point(11, 196);
            this.checkBox12.Name = "checkBox12";
            this.checkBox12.Size = new System.Drawing.Size(38, 17);
            this.checkBox12.TabIndex = 104;
            this.checkBox12.Text = "12";
            this.checkBox12.UseVisualStyleBackColor = true;
            // textBox10
            this.textBox10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox10.Location = new System.Drawing.Point(97, 168);
            this.textBox10.Name = "textBox10";
            this.textBox10.Size = new System.Drawing.Size(125, 20);
            this.textBox10.TabIndex = 103;
            // checkBox10
            this.checkBox10.AutoSize = true;
            this.checkBox10.Location = new System.Drawing.Point(11, 170);
            this.checkBox10.Name = "checkBox10";
            this.checkBox10.Size = new System.Drawing.Size(38, 17);
            this.checkBox10.TabIndex = 102;
            this.checkBox10.Text = "10";
            this.checkBox10.UseVisualStyleBackColor = true;
            // textBox08
            this.textBox08.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox08.Location = new System.Drawing.Point(97, 142);
            this.textBox08.Name = "textBox08";
            this.textBox08.Size = new System.Drawing.Size(125, 20);
            this.textBox08.TabIndex = 101;
            // checkBox08
            this.checkBox08.AutoSize = true;
            this.checkBox08.Location = new System.Drawing.Point(11, 144);
            this.checkBox08.Name = "checkBox08";
            this.checkBox08.Size = new System.Drawing.Size(38, 17);
            this.checkBox08.TabIndex = 100;
            this.checkBox08.Text = "08";
            this.checkBox08.UseVisualStyleBackColor = true;
            // textBox06
            this.textBox06.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox06.Location = new System.Drawing.Point(97, 116);
            this.textBox06.Name = "textBox06";
            this.textBox06.Size = new System.Drawing.Size(125, 20);
            this.textBox06.TabIndex = 99;
            // checkBox06
            this.checkBox06.AutoSize = true;
            this.checkBox06.Location = new System.Drawing.Point(11, 118);
            this.checkBox06.Name = "checkBox06";
            this.checkBox06.Size = new System.Drawing.Size(38, 17);
            this.checkBox06.TabIndex = 98;
            this.checkBox06.Text = "06";
            this.checkBox06.UseVisualStyleBackColor = true;
            // textBox04
            this.textBox04.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox04.Location = new System.Drawing.Point(97, 90);
            this.textBox04.Name = "textBox04";
            this.textBox04.Size = new System.Drawing.Size(125, 20);
            this.textBox04.TabIndex = 97;
            // checkBox04
            this.checkBox04.AutoSize = true;
            this.checkBox04.Location = new System.Drawing.Point(11, 92);
            this.checkBox04.Name = "checkBox04";
            this.checkBox04.Size = new System.Drawing.Size(38, 17);
            this.checkBox04.TabIndex = 96;
            this.checkBox04.Text = "04";
            this.checkBox04.UseVisualStyleBackColor = true;
            // textBox02
            this.textBox02.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox02.Location = new System.Drawing.Point(97, 64);
            this.textBox02.Name = "textBox02";
            this.textBox02.Size = new System.Drawing.Size(125, 20);
            this.textBox02.TabIndex = 95;
            // checkBox02
            this.checkBox02.AutoSize = true;
            this.checkBox02.Location = new System.Drawing.Point(11, 66);
            this.checkBox02.Name = "checkBox02";
            this.checkBox02.Size = new System.Drawing.Size(38, 17);
            this.checkBox02.TabIndex = 94;
            this.checkBox02.Text = "02";
            this.checkBox02.UseVisualStyleBackColor = true;
            // textBox00
            this.textBox00.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox00.Location = new System.Drawing.Point(97, 38);
            this.textBox00.Name = "textBox00";
            this.textBox00.Size = new System.Drawing.Size(125, 20);
            this.textBox00.TabIndex = 93;
            // checkBox00
            this.checkBox00.AutoSize = true;
            this.checkBox00.Location = new System.Drawing.Point(11, 40);
            this.checkBox00.Name = "checkBox00";
            this.checkBox00.Size = new System.Drawing.Size(38, 17);
            this.checkBox00.TabIndex = 92;
            this.checkBox00.Text = "00";
            this.checkBox00.UseVisualStyleBackColor = true;
            // textBoxMinus02
            this.textBoxMinus02.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxMinus02.Location = new System.Drawing.Point(97, 12);
            this.textBoxMinus02.Name = "textBoxMinus02";
            this.textBoxMinus02.Size = new System.Drawing.Size(125, 20);
            this.textBoxMinus02.TabIndex = 91;
            // checkBoxMinus02
            this.checkBoxMinus02.AutoSize = true;
            this.checkBoxMinus02.Location = new System.Drawing.Point(11, 14);
            this.checkBoxMinus02.Name = "checkBoxMinus02";
            this.checkBoxMinus02.Size = new System.Drawing.Size(75, 17);
            this.checkBoxMinus02.TabIndex = 90;
            this.checkBoxMinus02.Text = "-02 (index)";
            this.checkBoxMinus02.UseVisualStyleBackColor = true;
            // textBox27
            this.textBox27.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox27.Location = new System.Drawing.Point(98, 376);
            this.textBox27.Name = "textBox27";
            this.textBox27.Size = new System.Drawing.Size(128, 20);
            this.textBox27.TabIndex = 119;
            // checkBox27
            this.checkBox27.AutoSize = true;
            this.checkBox27.Location = new System.Drawing.Point(12, 378);
            this.checkBox27.Name = "checkBox27";
            this.checkBox27.Size = new System.Drawing.Size(38, 17);
            this.checkBox27.TabIndex = 118;
            this.checkBox27.Text = "27";
            this.checkBox27.UseVisualStyleBackColor = true;
            // textBox25
            this.textBox25.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox25.Location = new System.Drawing.Point(98, 350);
            this.textBox25.Name = "textBox25";
            this.textBox25.Size = new System.Drawing.Size(128, 20);
            this.textBox25.TabIndex = 117;
            // checkBox25
            this.checkBox25.AutoSize = true;
            this.checkBox25.Location = new System.Drawing.Point(12, 352);
            this.checkBox25.Name = "checkBox25";
            this.checkBox25.Size = new System.Drawing.Size(38, 17);
            this.checkBox25.TabIndex = 116;
            this.checkBox25.Text = "25";
            this.checkBox25.UseVisualStyleBackColor = true;
            // textBox23
            this.textBox23.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox23.Location = new System.Drawing.Point(98, 324);
            this.textBox23.Name = "textBox23";
            this.textBox23.Size = new System.Drawing.Size(128, 20);
            this.textBox23.TabIndex = 115;
            // checkBox23
            this.checkBox23.AutoSize = true;
            this.checkBox23.Location = new System.Drawing.Point(12, 326);
            this.checkBox23.Name = "checkBox23";
            this.checkBox23.Size = new System.Drawing.Size(38, 17);
            this.checkBox23.TabIndex = 114;
            this.checkBox23.Text = "23";
            this.checkBox23.UseVisualStyleBackColor = true;
            // textBox21
            this.textBox21.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox21.Location = new System.Drawing.Point(98, 298);
            this.textBox21.Name = "textBox21";
            this.textBox21.Size = new System.Drawing.Size(128, 20);
            this.textBox21.TabIndex = 113;
            // checkBox21
            this.checkBox21.AutoSize = true;
            this.checkBox21.Location = new System.Drawing.Point(12, 300);
            this.checkBox21.Name = "checkBox21";
            this.checkBox21.Size = new System.Drawing.Size(38, 17);
            this.checkBox21.TabIndex = 112;
            this.checkBox21.Text = "21";
            this.checkBox21.UseVisualStyleBackColor = true;
            // textBox19
            this.textBox19.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox19.Location = new System.Drawing.Point(98, 272);
            this.textBox19.Name = "textBox19";
            this.textBox19.Size = new System.Drawing.Size(128, 20);
            this.textBox19.TabIndex = 111;
            // checkBox19
            this.checkBox19.AutoSize = true;
            this.checkBox19.Location = new System.Drawing.Point(12, 274);
            this.checkBox19.Name = "checkBox19";
            this.checkBox19.Size = new System.Drawing.Size(38, 17);
            this.checkBox19.TabIndex = 110;
            this.checkBox19.Text = "19";
            this.checkBox19.UseVisualStyleBackColor = true;
            // textBox17
            this.textBox17.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox17.Location = new System.Drawing.Point(98, 246);
            this.textBox17.Name = "textBox17";
            this.textBox17.Size = new System.Drawing.Size(128, 20);
            this.textBox17.TabIndex = 109;
            // checkBox17
            this.checkBox17.AutoSize = true;
            this.checkBox17.Location = new System.Drawing.Point(12, 248);
            this.checkBox17.Name = "checkBox17";
            this.checkBox17.Size = new System.Drawing.Size(38, 17);
            this.checkBox17.TabIndex = 108;
            this.checkBox17.Text = "17";
            this.checkBox17.UseVisualStyleBackColor = true;
            // textBox15
            this.textBox15.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox15.Location = new System.Drawing.Point(98, 220);
            this.textBox15.Name = "textBox15";
            this.textBox15.Size = new System.Drawing.Size(128, 20);
            this.textBox15.TabIndex = 107;
            // checkBox15
            this.checkBox15.AutoSize = true;
            this.checkBox15.Location = new System.Drawing.Point(12, 222);
            this.checkBox15.Name = "checkBox15";
            this.checkBox15.Size = new System.Drawing.Size(38, 17);
            this.checkBox15.TabIndex = 106;
            this.checkBox15.Text = "15";
            this.checkBox15.UseVisualStyleBackColor = true;
            // textBox13
            this.textBox13.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox13.Location = new System.Drawing.Point(98, 194);
            this.textBox13.Name = "textBox13";
            this.textBox13.Size = new System.Drawing.Size(128, 20);
            this.textBox13.TabIndex = 105;
            // checkBox13
            this.checkBox13.AutoSize = true;
            this.checkBox13.Location = new System.Drawing.Point(12, 196);
            this.checkBox13.Name = "checkBox13";
            this.checkBox13.Size = new System.Drawing.Size(38, 17);
            this.checkBox13.TabIndex = 104;
            this.checkBox13.Text = "13";
            this.checkBox13.UseVisualStyleBackColor = true;
            // textBox11
            this.textBox11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox11.Location = new System.Drawing.Point(98, 168);
            this.textBox11.Name = "textBox11";
            this.textBox11.Size = new System.Drawing.Size(128, 20);
            this.textBox11.TabIndex = 103;
            // checkBox11
            this.checkBox11.AutoSize = true;
            this.checkBox11.Location = new System.Drawing.Point(12, 170);
            this.checkBox11.Name = "checkBox11";
            this.checkBox11.Size = new System.Drawing.Size(38, 17);
            this.checkBox11.TabIndex = 102;
            this.checkBox11.Text = "11";
            this.checkBox11.UseVisualStyleBackColor = true;
            // textBox09
            this.textBox09.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox09.Location = new System.Drawing.Point(98, 142);
            this.textBox09.Name = "textBox09";
            this.textBox09.Size = new System.Drawing.Size(128, 20);
            this.textBox09.TabIndex = 101;
            // checkBox09
            this.checkBox09.AutoSize = true;
            this.checkBox09.Location = new System.Drawing.Point(12, 144);
            this.checkBox09.Name = "checkBox09";
            this.checkBox09.Size = new System.Drawing.Size(38, 17);
            this.checkBox09.TabIndex = 100;
            this.checkBox09.Text = "09";
            this.checkBox09.UseVisualStyleBackColor = true;
            // textBox07
            this.textBox07.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox07.Location = new System.Drawing.Point(98, 116);
            this.textBox07.Name = "textBox07";
            this.textBox07.Size = new System.Drawing.Size(128, 20);
            this.textBox07.TabIndex = 99;
            // checkBox07
            this.checkBox07.AutoSize = true;
            this.checkBox07.Location = new System.Drawing.Point(12, 118);
            this.checkBox07.Name = "checkBox07";
            this.checkBox07.Size = new System.Drawing.Size(38, 17);
            this.checkBox07.TabIndex = 98;
            this.checkBox07.Text = "07";
            this.checkBox07.UseVisualStyleBackColor = true;
            // textBox05
            this.textBox05.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox05.Location = new System.Drawing.Point(98, 90);
            this.textBox05.Name = "textBox05";
            this.textBox05.Size = new System.Drawing.Size(128, 20);
            this.textBox05.TabIndex = 97;
            // checkBox05
            this.checkBox05.AutoSize = true;
            this.checkBox05.Location = new System.Drawing.Point(12, 92);
            this.checkBox05.Name = "checkBox05";
            this.checkBox05.Size = new System.Drawing.Size(38, 17);
            this.checkBox05.TabIndex = 96;
            this.checkBox05.Text = "05";
            this.checkBox05.UseVisualStyleBackColor = true;
            // textBox03
            this.textBox03.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox03.Location = new System.Drawing.Point(98, 64);
            this.textBox03.Name = "textBox03";
            this.textBox03.Size = new System.Drawing.Size(128, 20);
            this.textBox03.TabIndex = 95;
            // checkBox03
            this.checkBox03.AutoSize = true;
            this.checkBox03.Location = new System.Drawing.Point(12, 66);
            this.checkBox03.Name = "checkBox03";
            this.checkBox03.Size = new System.Drawing.Size(38, 17);
            this.checkBox03.TabIndex = 94;
            this.checkBox03.Text = "03";
            this.checkBox03.UseVisualStyleBackColor = true;
            // textBox01
            this.textBox01.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox01.Location = new System.Drawing.Point(98, 38);
            this.textBox01.Name = "textBox01";
            this.textBox01.Size = new System.Drawing.Size(128, 20);
            this.textBox01.TabIndex = 93;
            // checkBox01
            this.checkBox01.AutoSize = true;
            this.checkBox01.Location = new System.Drawing.Point(12, 40);
            this.checkBox01.Name = "checkBox01";
            this.checkBox01.Size = new System.Drawing.Size(38, 17);
            this.checkBox01.TabIndex = 92;
            this.checkBox01.Text = "01";
            this.checkBox01.UseVisualStyleBackColor = true;
            // textBoxMinus01
            this.textBoxMinus01.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxMinus01.Location = new System.Drawing.Point(98, 12);
            this.textBoxMinus01.Name = "textBoxMinus01";
            this.textBoxMinus01.Size = new System.Drawing.Size(128, 20);
            this.textBoxMinus01.TabIndex = 91;
            // checkBoxMinus01
            this.checkBoxMinus01.AutoSize = true;
            this.checkBoxMinus01.Location = new System.Drawing.Point(12, 14);
            this.checkBoxMinus01.Name = "checkBoxMinus01";
            this.checkBoxMinus01.Size = new System.Drawing.Size(61, 17);
            this.checkBoxMinus01.TabIndex = 90;
            this.checkBoxMinus01.Text = "-01 (Dt)";
            this.checkBoxMinus01.UseVisualStyleBackColor = true;
            // cancelButton
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(394, 417);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 31;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // okButton
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(313, 417);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 32;
            this.okButton.Text = "&Ok";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // CustomizeGridForm
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(481, 452);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.splitContainer1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(489, 479);
            this.Name = "CustomizeGridForm";
            this.Text = "Grid customization";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TextBox textBox26;
        private System.Windows.Forms.CheckBox checkBox26;
        private System.Windows.Forms.TextBox textBox24;
        private System.Windows.Forms.CheckBox checkBox24;
        private System.Windows.Forms.TextBox textBox22;
        private System.Windows.Forms.CheckBox checkBox22;
        private System.Windows.Forms.TextBox textBox20;
        private System.Windows.Forms.CheckBox checkBox20;
        private System.Windows.Forms.TextBox textBox18;
        private System.Windows.Forms.CheckBox checkBox18;
        private System.Windows.Forms.TextBox textBox16;
        private System.Windows.Forms.CheckBox checkBox16;
        private System.Windows.Forms.TextBox textBox14;
        private System.Windows.Forms.CheckBox checkBox14;
        private System.Windows.Forms.TextBox textBox12;
        private System.Windows.Forms.CheckBox checkBox12;
        private System.Windows.Forms.TextBox textBox10;
        private System.Windows.Forms.CheckBox checkBox10;
        private System.Windows.Forms.TextBox textBox08;
        private System.Windows.Forms.CheckBox checkBox08;
        private System.Windows.Forms.TextBox textBox06;
        private System.Windows.Forms.CheckBox checkBox06;
        private System.Windows.Forms.TextBox textBox04;
        private System.Windows.Forms.CheckBox checkBox04;
        private System.Windows.Forms.TextBox textBox02;
        private System.Windows.Forms.CheckBox checkBox02;
        private System.Windows.Forms.TextBox textBox00;
        private System.Windows.Forms.CheckBox checkBox00;
        private System.Windows.Forms.TextBox textBoxMinus02;
        private System.Windows.Forms.CheckBox checkBoxMinus02;
        private System.Windows.Forms.TextBox textBox27;
        private System.Windows.Forms.CheckBox checkBox27;
        private System.Windows.Forms.TextBox textBox25;
        private System.Windows.Forms.CheckBox checkBox25;
        private System.Windows.Forms.TextBox textBox23;
        private System.Windows.Forms.CheckBox checkBox23;
        private System.Windows.Forms.TextBox textBox21;
        private System.Windows.Forms.CheckBox checkBox21;
        private System.Windows.Forms.TextBox textBox19;
        private System.Windows.Forms.CheckBox checkBox19;
        private System.Windows.Forms.TextBox textBox17;
        private System.Windows.Forms.CheckBox checkBox17;
        private System.Windows.Forms.TextBox textBox15;
        private System.Windows.Forms.CheckBox checkBox15;
        private System.Windows.Forms.TextBox textBox13;
        private System.Windows.Forms.CheckBox checkBox13;
        private System.Windows.Forms.TextBox textBox11;
        private System.Windows.Forms.CheckBox checkBox11;
        private System.Windows.Forms.TextBox textBox09;
        private System.Windows.Forms.CheckBox checkBox09;
        private System.Windows.Forms.TextBox textBox07;
        private System.Windows.Forms.CheckBox checkBox07;
        private System.Windows.Forms.TextBox textBox05;
        private System.Windows.Forms.CheckBox checkBox05;
        private System.Windows.Forms.TextBox textBox03;
        private System.Windows.Forms.CheckBox checkBox03;
        private System.Windows.Forms.TextBox textBox01;
        private System.Windows.Forms.CheckBox checkBox01;
        private System.Windows.Forms.TextBox textBoxMinus01;
        private System.Windows.Forms.CheckBox checkBoxMinus01;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
    }
}
