/*
 * Lets the user show or hide, and rename, the first thirty columns of a document form's grid. The
 * constructor copies each column's Visible flag and HeaderText into a checkbox and text box pair,
 * shifting the index so grid column i lands on the pair labelled i minus 2. Nothing reaches the
 * grid until the OK button's Click handler reads the pairs back through the same mapping and
 * writes them onto the columns. Cancelling never runs that handler, so the grid keeps its state.
 * Both steps reach the grid through the DocumentForm property, which is the only state they share.
 */
using System;
using System.Windows.Forms;

namespace NORBEVAN.DotNet.WF.Forms
{
    public partial class CustomizeGridForm : Form
    {
        /// <summary>
        /// The body reads the grid through this form before anything else, so a form must be passed
        /// for construction to succeed even though the parameter has a default.
        /// </summary>
        public CustomizeGridForm(DocumentForm documentForm = null)
        {
            // Stored first because the next line, and later okButton_Click, reach the grid through
            // the property rather than the parameter.
            this.DocumentForm = documentForm;
            // The columns are read before InitializeComponent, but this touches only the grid, so
            // the order is harmless; the count taken from it stays fixed for the rest of the
            // constructor.
            DataGridView dataGridView = DocumentForm.dataGridView;
            DataGridViewColumnCollection dataGridViewColumnCollection = dataGridView.Columns;
            // The count drives every guard below. With 0 columns no pair is filled. With more than
            // 30, the extra columns get no pair and cannot be edited in this dialog.
            int dataGridViewColumnCollectionCount = dataGridViewColumnCollection.Count;
            // Creates the pairs. Each assignment below dereferences those fields, so moving the
            // assignments above this call would throw NullReferenceException.
            InitializeComponent();
            // Each guard checks count greater than i before indexing column i. A grid with 3
            // columns fills only the pairs labelled -02, -01 and 00, and never indexes past the
            // end.
            if (dataGridViewColumnCollectionCount > 0)
            {
                // Column 0 maps to the pair labelled "-02 (index)"; the checkbox starts ticked
                // exactly when the column is currently shown.
                this.checkBoxMinus02.Checked = dataGridViewColumnCollection[0].Visible;
                // The current header is placed in the box for editing. okButton_Click treats blank
                // text as "keep the old header", so clearing this box does not blank the header.
                this.textBoxMinus02.Text = dataGridViewColumnCollection[0].HeaderText;
                this.checkBoxMinus02.Visible = true;
                this.textBoxMinus02.Visible = true;
            }
            // Column 1 fills the "-01 (Dt)" pair at the top of the right-hand panel.
            if (dataGridViewColumnCollectionCount > 1)
            {
                this.checkBoxMinus01.Checked = dataGridViewColumnCollection[1].Visible;
                this.textBoxMinus01.Text = dataGridViewColumnCollection[1].HeaderText;
                this.checkBoxMinus01.Visible = true;
                this.textBoxMinus01.Visible = true;
            }
            // From here on the label is the column index minus 2: column 2 fills checkBox00 and
            // textBox00, the second row of the left panel.
            if (dataGridViewColumnCollectionCount > 2)
            {
                this.checkBox00.Checked = dataGridViewColumnCollection[2].Visible;
                this.textBox00.Text = dataGridViewColumnCollection[2].HeaderText;
                this.checkBox00.Visible = true;
                this.textBox00.Visible = true;
            }
            // Column 3 fills the 01 pair. Odd labels sit in the right panel and even labels in the
            // left, so consecutive columns alternate sides, row by row.
            if (dataGridViewColumnCollectionCount > 3)
            {
                this.checkBox01.Checked = dataGridViewColumnCollection[3].Visible;
                this.textBox01.Text = dataGridViewColumnCollection[3].HeaderText;
                this.checkBox01.Visible = true;
                this.textBox01.Visible = true;
            }
            // Column 4 gives 4 − 2 = 2, so the 02 pair in the left panel's third row receives it.
            if (dataGridViewColumnCollectionCount > 4)
            {
                this.checkBox02.Checked = dataGridViewColumnCollection[4].Visible;
                this.textBox02.Text = dataGridViewColumnCollection[4].HeaderText;
                this.checkBox02.Visible = true;
                this.textBox02.Visible = true;
            }
            if (dataGridViewColumnCollectionCount > 5)
            {
                this.checkBox03.Checked = dataGridViewColumnCollection[5].Visible;
                this.textBox03.Text = dataGridViewColumnCollection[5].HeaderText;
                this.checkBox03.Visible = true;
                this.textBox03.Visible = true;
            }
            if (dataGridViewColumnCollectionCount > 6)
            {
                this.checkBox04.Checked = dataGridViewColumnCollection[6].Visible;
                this.textBox04.Text = dataGridViewColumnCollection[6].HeaderText;
                this.checkBox04.Visible = true;
                this.textBox04.Visible = true;
            }
            if (dataGridViewColumnCollectionCount > 7)
            {
                this.checkBox05.Checked = dataGridViewColumnCollection[7].Visible;
                this.textBox05.Text = dataGridViewColumnCollection[7].HeaderText;
                this.checkBox05.Visible = true;
                this.textBox05.Visible = true;
            }
            // Column 8 fills the 06 pair; pairs further down each panel sit 26 pixels lower per
            // row.
            if (dataGridViewColumnCollectionCount > 8)
            {
                this.checkBox06.Checked = dataGridViewColumnCollection[8].Visible;
                this.textBox06.Text = dataGridViewColumnCollection[8].HeaderText;
                this.checkBox06.Visible = true;
                this.textBox06.Visible = true;
            }
            if (dataGridViewColumnCollectionCount > 9)
            {
                this.checkBox07.Checked = dataGridViewColumnCollection[9].Visible;
                this.textBox07.Text = dataGridViewColumnCollection[9].HeaderText;
                this.checkBox07.Visible = true;
                this.textBox07.Visible = true;
            }
            if (dataGridViewColumnCollectionCount > 10)
            {
                this.checkBox08.Checked = dataGridViewColumnCollection[10].Visible;
                this.textBox08.Text = dataGridViewColumnCollection[10].HeaderText;
                this.checkBox08.Visible = true;
                this.textBox08.Visible = true;
            }
            if (dataGridViewColumnCollectionCount > 11)
            {
                this.checkBox09.Checked = dataGridViewColumnCollection[11].Visible;
                this.textBox09.Text = dataGridViewColumnCollection[11].HeaderText;
                this.checkBox09.Visible = true;
                this.textBox09.Visible = true;
            }
            // Worked mapping: column 12 gives 12 − 2 = 10, so textBox10 receives its header and
            // checkBox10 its visibility.
            if (dataGridViewColumnCollectionCount > 12)
            {
                this.checkBox10.Checked = dataGridViewColumnCollection[12].Visible;
                this.textBox10.Text = dataGridViewColumnCollection[12].HeaderText;
                this.checkBox10.Visible = true;
                this.textBox10.Visible = true;
            }
            if (dataGridViewColumnCollectionCount > 13)
            {
                this.checkBox11.Checked = dataGridViewColumnCollection[13].Visible;
                this.textBox11.Text = dataGridViewColumnCollection[13].HeaderText;
                this.checkBox11.Visible = true;
                this.textBox11.Visible = true;
            }
            if (dataGridViewColumnCollectionCount > 14)
            {
                this.checkBox12.Checked = dataGridViewColumnCollection[14].Visible;
                this.textBox12.Text = dataGridViewColumnCollection[14].HeaderText;
                this.checkBox12.Visible = true;
                this.textBox12.Visible = true;
            }
            if (dataGridViewColumnCollectionCount > 15)
            {
                this.checkBox13.Checked = dataGridViewColumnCollection[15].Visible;
                this.textBox13.Text = dataGridViewColumnCollection[15].HeaderText;
                this.checkBox13.Visible = true;
                this.textBox13.Visible = true;
            }
            if (dataGridViewColumnCollectionCount > 16)
            {
                this.checkBox14.Checked = dataGridViewColumnCollection[16].Visible;
                this.textBox14.Text = dataGridViewColumnCollection[16].HeaderText;
                this.checkBox14.Visible = true;
                this.textBox14.Visible = true;
            }
            if (dataGridViewColumnCollectionCount > 17)
            {
                this.checkBox15.Checked = dataGridViewColumnCollection[17].Visible;
                this.textBox15.Text = dataGridViewColumnCollection[17].HeaderText;
                this.checkBox15.Visible = true;
                this.textBox15.Visible = true;
            }
            // Column 18 fills the 16 pair, the left panel's tenth row.
            if (dataGridViewColumnCollectionCount > 18)
            {
                this.checkBox16.Checked = dataGridViewColumnCollection[18].Visible;
                this.textBox16.Text = dataGridViewColumnCollection[18].HeaderText;
                this.checkBox16.Visible = true;
                this.textBox16.Visible = true;
            }
            if (dataGridViewColumnCollectionCount > 19)
            {
                this.checkBox17.Checked = dataGridViewColumnCollection[19].Visible;
                this.textBox17.Text = dataGridViewColumnCollection[19].HeaderText;
                this.checkBox17.Visible = true;
                this.textBox17.Visible = true;
            }
            if (dataGridViewColumnCollectionCount > 20)
            {
                this.checkBox18.Checked = dataGridViewColumnCollection[20].Visible;
                this.textBox18.Text = dataGridViewColumnCollection[20].HeaderText;
                this.checkBox18.Visible = true;
                this.textBox18.Visible = true;
            }
            if (dataGridViewColumnCollectionCount > 21)
            {
                this.checkBox19.Checked = dataGridViewColumnCollection[21].Visible;
                this.textBox19.Text = dataGridViewColumnCollection[21].HeaderText;
                this.checkBox19.Visible = true;
                this.textBox19.Visible = true;
            }
            if (dataGridViewColumnCollectionCount > 22)
            {
                this.checkBox20.Checked = dataGridViewColumnCollection[22].Visible;
                this.textBox20.Text = dataGridViewColumnCollection[22].HeaderText;
                this.checkBox20.Visible = true;
                this.textBox20.Visible = true;
            }
            if (dataGridViewColumnCollectionCount > 23)
            {
                this.checkBox21.Checked = dataGridViewColumnCollection[23].Visible;
                this.textBox21.Text = dataGridViewColumnCollection[23].HeaderText;
                this.checkBox21.Visible = true;
                this.textBox21.Visible = true;
            }
            // Column 24 fills the 22 pair, near the bottom of the left panel.
            if (dataGridViewColumnCollectionCount > 24)
            {
                this.checkBox22.Checked = dataGridViewColumnCollection[24].Visible;
                this.textBox22.Text = dataGridViewColumnCollection[24].HeaderText;
                this.checkBox22.Visible = true;
                this.textBox22.Visible = true;
            }
            if (dataGridViewColumnCollectionCount > 25)
            {
                this.checkBox23.Checked = dataGridViewColumnCollection[25].Visible;
                this.textBox23.Text = dataGridViewColumnCollection[25].HeaderText;
                this.checkBox23.Visible = true;
                this.textBox23.Visible = true;
            }
            if (dataGridViewColumnCollectionCount > 26)
            {
                this.checkBox24.Checked = dataGridViewColumnCollection[26].Visible;
                this.textBox24.Text = dataGridViewColumnCollection[26].HeaderText;
                this.checkBox24.Visible = true;
                this.textBox24.Visible = true;
            }
            if (dataGridViewColumnCollectionCount > 27)
            {
                this.checkBox25.Checked = dataGridViewColumnCollection[27].Visible;
                this.textBox25.Text = dataGridViewColumnCollection[27].HeaderText;
                this.checkBox25.Visible = true;
                this.textBox25.Visible = true;
            }
            // Column 28 fills the 26 pair, the bottom row of the left panel.
            if (dataGridViewColumnCollectionCount > 28)
            {
                this.checkBox26.Checked = dataGridViewColumnCollection[28].Visible;
                this.textBox26.Text = dataGridViewColumnCollection[28].HeaderText;
                this.checkBox26.Visible = true;
                this.textBox26.Visible = true;
            }
            // Column 29 is the last one copied, into the 27 pair at the bottom of the right panel.
            // Columns 30 and beyond are skipped both here and in okButton_Click.
            if (dataGridViewColumnCollectionCount > 29)
            {
                // When the grid has fewer columns, the remaining pairs keep their designer state,
                // unchecked with empty text. okButton_Click never reads them because its guards
                // use the same limits.
                this.checkBox27.Checked = dataGridViewColumnCollection[29].Visible;
                this.textBox27.Text = dataGridViewColumnCollection[29].HeaderText;
                this.checkBox27.Visible = true;
                this.textBox27.Visible = true;
            }
        }
        /// <summary>
        /// Public and settable. okButton_Click reads it again at click time, so assigning another
        /// form after construction makes OK write into that form's grid while the pairs still show
        /// the first grid's values.
        /// </summary>
        public DocumentForm DocumentForm
        {
            get; set;
        }
        /// <summary>
        /// Wired to the OK button's Click in InitializeComponent; that button is also the
        /// AcceptButton, so pressing Enter runs it too. The button carries DialogResult.OK, which
        /// closes a modally shown dialog after the click is handled, so this is the only place
        /// edits reach the grid.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Looked up anew rather than kept from the constructor, so it follows the current
            // value of DocumentForm.
            DataGridView dataGridView = this.DocumentForm.dataGridView;
            DataGridViewColumnCollection dataGridViewColumnCollection = dataGridView.Columns;
            // The count is re-read at click time. If columns were added or removed while the
            // dialog was open, pairs are still applied by position, so pair -02 targets whatever
            // column 0 now is.
            int dataGridViewColumnCollectionCount = dataGridViewColumnCollection.Count;
            // The same guard ladder as the constructor keeps every write within the columns that
            // exist; with 0 columns the handler changes nothing.
            if (dataGridViewColumnCollectionCount > 0)
            {
                // Visibility is copied straight from the checkbox, so an unchecked box hides
                // column 0 even if it was shown before. Visibility and header are set
                // independently, and the header is still updated for a hidden column.
                dataGridViewColumnCollection[0].Visible = this.checkBoxMinus02.Checked;
                // Empty or whitespace-only text keeps the current header by assigning it to
                // itself; otherwise the text is trimmed at both ends. So "  Price " becomes
                // "Price", "   " leaves the header as it was, and inner spaces in "Unit  price"
                // are kept.
                dataGridViewColumnCollection[0].HeaderText = (string.IsNullOrWhiteSpace(this.textBoxMinus02.Text) ? dataGridViewColumnCollection[0].HeaderText : this.textBoxMinus02.Text.Trim());
            }
            if (dataGridViewColumnCollectionCount > 1)
            {
                dataGridViewColumnCollection[1].Visible = this.checkBoxMinus01.Checked;
                // Column 1 reads back from the -01 pair, mirroring the constructor's mapping.
                dataGridViewColumnCollection[1].HeaderText = (string.IsNullOrWhiteSpace(this.textBoxMinus01.Text) ? dataGridViewColumnCollection[1].HeaderText : this.textBoxMinus01.Text.Trim());
            }
            if (dataGridViewColumnCollectionCount > 2)
            {
                // Column 2 reads from the 00 pair; every later block repeats this index-minus-2
                // rule.
                dataGridViewColumnCollection[2].Visible = this.checkBox00.Checked;
                dataGridViewColumnCollection[2].HeaderText = (string.IsNullOrWhiteSpace(this.textBox00.Text) ? dataGridViewColumnCollection[2].HeaderText : this.textBox00.Text.Trim());
            }
            if (dataGridViewColumnCollectionCount > 3)
            {
                dataGridViewColumnCollection[3].Visible = this.checkBox01.Checked;
                dataGridViewColumnCollection[3].HeaderText = (string.IsNullOrWhiteSpace(this.textBox01.Text) ? dataGridViewColumnCollection[3].HeaderText : this.textBox01.Text.Trim());
            }
            if (dataGridViewColumnCollectionCount > 4)
            {
                // Column 4 reads from the 02 pair, matching the constructor's block for the same
                // column.
                dataGridViewColumnCollection[4].Visible = this.checkBox02.Checked;
                dataGridViewColumnCollection[4].HeaderText = (string.IsNullOrWhiteSpace(this.textBox02.Text) ? dataGridViewColumnCollection[4].HeaderText : this.textBox02.Text.Trim());
            }
            if (dataGridViewColumnCollectionCount > 5)
            {
                dataGridViewColumnCollection[5].Visible = this.checkBox03.Checked;
                dataGridViewColumnCollection[5].HeaderText = (string.IsNullOrWhiteSpace(this.textBox03.Text) ? dataGridViewColumnCollection[5].HeaderText : this.textBox03.Text.Trim());
            }
            if (dataGridViewColumnCollectionCount > 6)
            {
                dataGridViewColumnCollection[6].Visible = this.checkBox04.Checked;
                dataGridViewColumnCollection[6].HeaderText = (string.IsNullOrWhiteSpace(this.textBox04.Text) ? dataGridViewColumnCollection[6].HeaderText : this.textBox04.Text.Trim());
            }
            if (dataGridViewColumnCollectionCount > 7)
            {
                dataGridViewColumnCollection[7].Visible = this.checkBox05.Checked;
                dataGridViewColumnCollection[7].HeaderText = (string.IsNullOrWhiteSpace(this.textBox05.Text) ? dataGridViewColumnCollection[7].HeaderText : this.textBox05.Text.Trim());
            }
            if (dataGridViewColumnCollectionCount > 8)
            {
                dataGridViewColumnCollection[8].Visible = this.checkBox06.Checked;
                dataGridViewColumnCollection[8].HeaderText = (string.IsNullOrWhiteSpace(this.textBox06.Text) ? dataGridViewColumnCollection[8].HeaderText : this.textBox06.Text.Trim());
            }
            if (dataGridViewColumnCollectionCount > 9)
            {
                dataGridViewColumnCollection[9].Visible = this.checkBox07.Checked;
                dataGridViewColumnCollection[9].HeaderText = (string.IsNullOrWhiteSpace(this.textBox07.Text) ? dataGridViewColumnCollection[9].HeaderText : this.textBox07.Text.Trim());
            }
            if (dataGridViewColumnCollectionCount > 10)
            {
                dataGridViewColumnCollection[10].Visible = this.checkBox08.Checked;
                dataGridViewColumnCollection[10].HeaderText = (string.IsNullOrWhiteSpace(this.textBox08.Text) ? dataGridViewColumnCollection[10].HeaderText : this.textBox08.Text.Trim());
            }
            if (dataGridViewColumnCollectionCount > 11)
            {
                dataGridViewColumnCollection[11].Visible = this.checkBox09.Checked;
                dataGridViewColumnCollection[11].HeaderText = (string.IsNullOrWhiteSpace(this.textBox09.Text) ? dataGridViewColumnCollection[11].HeaderText : this.textBox09.Text.Trim());
            }
            if (dataGridViewColumnCollectionCount > 12)
            {
                dataGridViewColumnCollection[12].Visible = this.checkBox10.Checked;
                // Column 12 reads from pair 10: if textBox10 holds " Total", the header becomes
                // "Total".
                dataGridViewColumnCollection[12].HeaderText = (string.IsNullOrWhiteSpace(this.textBox10.Text) ? dataGridViewColumnCollection[12].HeaderText : this.textBox10.Text.Trim());
            }
            if (dataGridViewColumnCollectionCount > 13)
            {
                dataGridViewColumnCollection[13].Visible = this.checkBox11.Checked;
                dataGridViewColumnCollection[13].HeaderText = (string.IsNullOrWhiteSpace(this.textBox11.Text) ? dataGridViewColumnCollection[13].HeaderText : this.textBox11.Text.Trim());
            }
            if (dataGridViewColumnCollectionCount > 14)
            {
                dataGridViewColumnCollection[14].Visible = this.checkBox12.Checked;
                dataGridViewColumnCollection[14].HeaderText = (string.IsNullOrWhiteSpace(this.textBox12.Text) ? dataGridViewColumnCollection[14].HeaderText : this.textBox12.Text.Trim());
            }
            if (dataGridViewColumnCollectionCount > 15)
            {
                dataGridViewColumnCollection[15].Visible = this.checkBox13.Checked;
                dataGridViewColumnCollection[15].HeaderText = (string.IsNullOrWhiteSpace(this.textBox13.Text) ? dataGridViewColumnCollection[15].HeaderText : this.textBox13.Text.Trim());
            }
            if (dataGridViewColumnCollectionCount > 16)
            {
                dataGridViewColumnCollection[16].Visible = this.checkBox14.Checked;
                dataGridViewColumnCollection[16].HeaderText = (string.IsNullOrWhiteSpace(this.textBox14.Text) ? dataGridViewColumnCollection[16].HeaderText : this.textBox14.Text.Trim());
            }
            if (dataGridViewColumnCollectionCount > 17)
            {
                dataGridViewColumnCollection[17].Visible = this.checkBox15.Checked;
                dataGridViewColumnCollection[17].HeaderText = (string.IsNullOrWhiteSpace(this.textBox15.Text) ? dataGridViewColumnCollection[17].HeaderText : this.textBox15.Text.Trim());
            }
            if (dataGridViewColumnCollectionCount > 18)
            {
                dataGridViewColumnCollection[18].Visible = this.checkBox16.Checked;
                // Column 18 reads from pair 16; an unticked checkBox16 hides it.
                dataGridViewColumnCollection[18].HeaderText = (string.IsNullOrWhiteSpace(this.textBox16.Text) ? dataGridViewColumnCollection[18].HeaderText : this.textBox16.Text.Trim());
            }
            if (dataGridViewColumnCollectionCount > 19)
            {
                dataGridViewColumnCollection[19].Visible = this.checkBox17.Checked;
                dataGridViewColumnCollection[19].HeaderText = (string.IsNullOrWhiteSpace(this.textBox17.Text) ? dataGridViewColumnCollection[19].HeaderText : this.textBox17.Text.Trim());
            }
            if (dataGridViewColumnCollectionCount > 20)
            {
                dataGridViewColumnCollection[20].Visible = this.checkBox18.Checked;
                dataGridViewColumnCollection[20].HeaderText = (string.IsNullOrWhiteSpace(this.textBox18.Text) ? dataGridViewColumnCollection[20].HeaderText : this.textBox18.Text.Trim());
            }
            if (dataGridViewColumnCollectionCount > 21)
            {
                dataGridViewColumnCollection[21].Visible = this.checkBox19.Checked;
                dataGridViewColumnCollection[21].HeaderText = (string.IsNullOrWhiteSpace(this.textBox19.Text) ? dataGridViewColumnCollection[21].HeaderText : this.textBox19.Text.Trim());
            }
            if (dataGridViewColumnCollectionCount > 22)
            {
                dataGridViewColumnCollection[22].Visible = this.checkBox20.Checked;
                // Column 22 reads from pair 20.
                dataGridViewColumnCollection[22].HeaderText = (string.IsNullOrWhiteSpace(this.textBox20.Text) ? dataGridViewColumnCollection[22].HeaderText : this.textBox20.Text.Trim());
            }
            if (dataGridViewColumnCollectionCount > 23)
            {
                dataGridViewColumnCollection[23].Visible = this.checkBox21.Checked;
                dataGridViewColumnCollection[23].HeaderText = (string.IsNullOrWhiteSpace(this.textBox21.Text) ? dataGridViewColumnCollection[23].HeaderText : this.textBox21.Text.Trim());
            }
            if (dataGridViewColumnCollectionCount > 24)
            {
                dataGridViewColumnCollection[24].Visible = this.checkBox22.Checked;
                dataGridViewColumnCollection[24].HeaderText = (string.IsNullOrWhiteSpace(this.textBox22.Text) ? dataGridViewColumnCollection[24].HeaderText : this.textBox22.Text.Trim());
            }
            if (dataGridViewColumnCollectionCount > 25)
            {
                dataGridViewColumnCollection[25].Visible = this.checkBox23.Checked;
                dataGridViewColumnCollection[25].HeaderText = (string.IsNullOrWhiteSpace(this.textBox23.Text) ? dataGridViewColumnCollection[25].HeaderText : this.textBox23.Text.Trim());
            }
            if (dataGridViewColumnCollectionCount > 26)
            {
                dataGridViewColumnCollection[26].Visible = this.checkBox24.Checked;
                dataGridViewColumnCollection[26].HeaderText = (string.IsNullOrWhiteSpace(this.textBox24.Text) ? dataGridViewColumnCollection[26].HeaderText : this.textBox24.Text.Trim());
            }
            if (dataGridViewColumnCollectionCount > 27)
            {
                dataGridViewColumnCollection[27].Visible = this.checkBox25.Checked;
                // Column 27 reads from pair 25 in the right panel's second-to-last row.
                dataGridViewColumnCollection[27].HeaderText = (string.IsNullOrWhiteSpace(this.textBox25.Text) ? dataGridViewColumnCollection[27].HeaderText : this.textBox25.Text.Trim());
            }
            if (dataGridViewColumnCollectionCount > 28)
            {
                dataGridViewColumnCollection[28].Visible = this.checkBox26.Checked;
                // Column 28 reads from pair 26, the last pair in the left panel.
                dataGridViewColumnCollection[28].HeaderText = (string.IsNullOrWhiteSpace(this.textBox26.Text) ? dataGridViewColumnCollection[28].HeaderText : this.textBox26.Text.Trim());
            }
            if (dataGridViewColumnCollectionCount > 29)
            {
                dataGridViewColumnCollection[29].Visible = this.checkBox27.Checked;
                // The last write: column 29 from pair 27. Columns at index 30 and above keep their
                // visibility and headers unchanged.
                dataGridViewColumnCollection[29].HeaderText = (string.IsNullOrWhiteSpace(this.textBox27.Text) ? dataGridViewColumnCollection[29].HeaderText : this.textBox27.Text.Trim());
            }
        }
    }
}
