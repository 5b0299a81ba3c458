using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NORBEVAN.DotNet.WF.Forms
{
    /// <summary>
    /// Edits a block's parameters: one label and one text box per parameter. After OK, Parameters
    /// holds the boxes' texts.
    /// </summary>
    public partial class ParametersForm : Form
    {
        private readonly List<TextBox> _textBoxes = new List<TextBox>();

        public ParametersForm()
        {
            InitializeComponent();
        }

        public int ParametersQty { get; set; }

        /// <summary>
        /// May be null or shorter than ParametersQty; a parameter without a name is labelled with
        /// its index.
        /// </summary>
        public string[] ParameterNames { get; set; }

        public string[] Parameters { get; set; }

        private void ParametersForm_Load(object sender, EventArgs e)
        {
            // One row per parameter, then one that takes the room left.
            tableLayoutPanel.RowCount = ParametersQty + 1;
            for (var i = 0; i < ParametersQty; i++)
            {
                tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
                var name = ParameterNames != null && ParameterNames.Length > i && !string.IsNullOrWhiteSpace(ParameterNames[i]) ? ParameterNames[i] : i.ToString();
                var textBox = new TextBox
                {
                    Name = "parameterTextBox" + i,
                    Dock = DockStyle.Fill,
                    Text = Parameters != null && Parameters.Length > i ? Parameters[i] : string.Empty,
                };
                tableLayoutPanel.Controls.Add(new Label { Text = name, AutoSize = true, Anchor = AnchorStyles.Left }, 0, i);
                tableLayoutPanel.Controls.Add(textBox, 1, i);
                _textBoxes.Add(textBox);
            }
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            Parameters = _textBoxes.Select(textBox => textBox.Text).ToArray();
        }
    }
}
