/*
 * Edits the list of datasource records held by the MDI parent form, whose Datasources list and
 * DefaultDs reference are the shared state every handler reads and changes. Selecting a record in
 * the list box copies its name, type and connection string into the edit fields. Toolbar buttons
 * then validate those fields and add, edit, remove or set the default on the parent's list, each
 * ending with RefreshDatasourcesList to rebuild the list box and status text. The form must have
 * an MDI parent of type MainForm before Load runs, since every handler reaches the data through
 * that parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NORBEVAN.DotNet.CL.Blocks.Common;

namespace NORBEVAN.DotNet.WF.Forms
{
    public partial class DatasourcesForm : Form
    {
        #region Constructors

        public DatasourcesForm()
        { InitializeComponent();  }

        #endregion

        #region Event Listeners

        /// <summary>
        /// The list is filled before the combo box gets its items, one boxed value for each DsType
        /// member, so that assigning a record's Type to SelectedItem later matches by value.
        /// </summary>
        private void DatasourcesForm_Load(object sender, EventArgs e)
        {
            RefreshDatasourcesList();
            foreach (DsType dsType in Enum.GetValues(typeof(DsType)))
                dsTypeComboBox.Items.Add(dsType);
        }

        /// <summary>
        /// A null selection clears all three fields, while an item that is not a DsAddresser leaves
        /// them as they were. Whitespace-only names or strings are shown as empty.
        /// </summary>
        private void listBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBox.SelectedItem == null)
            {
                dsNameTextBox.Text = string.Empty;
                dsTypeComboBox.SelectedItem = null;
                dsSsTextBox.Text = string.Empty;
                return;
            }

            var obj = listBox.SelectedItem as DsAddresser;
            if (obj == null) return;
            dsNameTextBox.Text = string.IsNullOrWhiteSpace(obj.Name) ? string.Empty : obj.Name.Trim();
            dsTypeComboBox.SelectedItem = obj.Type;
            dsSsTextBox.Text = string.IsNullOrWhiteSpace(obj.Ss) ? string.Empty : obj.Ss.Trim();
        }

        /// <summary>
        /// Checks run in order: non-blank name, unique name, chosen type. Uniqueness compares
        /// trimmed names with case-sensitive equality, so an existing " db1 " blocks a new "db1"
        /// but not "DB1".
        /// </summary>
        private void addDsToolStripButton_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(dsNameTextBox.Text))
            {
                MessageBox.Show(
                    "Please specify the new datasource record name",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Question);
                return;
            }

            if (MainForm.Datasources.Any(db => db.Name.Trim() == dsNameTextBox.Text.Trim()))
            {
                MessageBox.Show(
                    "the datasource record name must be unique",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (dsTypeComboBox.SelectedItem == null)
            {
                MessageBox.Show(
                    "Please specify the new datasource type",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Question);
                return;
            }

            var newDs = new DsAddresser
            {
                Name = dsNameTextBox.Text.Trim(),
                Type = (DsType) dsTypeComboBox.SelectedItem,
                Ss = string.IsNullOrWhiteSpace(dsSsTextBox.Text)
                    ? null : dsSsTextBox.Text.Trim()
            };

            MainForm.Datasources.Add(newDs);

            // When the list was empty before this add, the new record becomes the default.
            if (MainForm.Datasources.Count == 1)
            {
                MainForm.DefaultDs = MainForm.Datasources[0];
            }

            RefreshDatasourcesList();
        }

        /// <summary>
        /// The record is removed by reference, and if it was the default the list is left with no
        /// default, even when other records remain.
        /// </summary>
        private void removeDsToolStripButton_Click(object sender, EventArgs e)
        {
            if (listBox.SelectedItem == null) return;
            var ds = listBox.SelectedItem as DsAddresser;
            if (ds == null) return;


            var msg = string.Format("Delete the {0} Datasource?", ds.Name);
            if (MessageBox.Show(msg, "Are you sure?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            MainForm.Datasources.Remove(ds);
            if (MainForm.DefaultDs == ds) MainForm.DefaultDs = null;

            RefreshDatasourcesList();
        }

        private void setDefaultDsToolStripButton_Click(object sender, EventArgs e)
        {
            if (listBox.SelectedItem == null)
            {
                MessageBox.Show(
                    "No Datasource selected, please select a Datasource to make it the default",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Question);
                return;
            }

            var ds = listBox.SelectedItem as DsAddresser;
            if (ds == null) return;

            // The status label only picks up the new default through the refresh below.
            MainForm.DefaultDs = ds;

            RefreshDatasourcesList();
        }

        private void editDsToolStripButton_Click(object sender, EventArgs e)
        {
            if (listBox.SelectedItem == null)
            {
                MessageBox.Show(
                    "No Datasource selected, please select a Datasource to edit",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Question);
                return;
            }

            if (string.IsNullOrWhiteSpace(dsNameTextBox.Text))
            {
                MessageBox.Show(
                    "Please specify the new name for the datasource to change",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Question);
                return;
            }


            // A duplicate name is allowed only when it is the selected record's own name, so
            // changing just the type or connection string passes. With "a" selected and "b"
            // existing, typing "b" is rejected and "a" is accepted.
            if (MainForm.Datasources.Any(db => db.Name.Trim() == dsNameTextBox.Text.Trim()))
                if (!(listBox.SelectedItem is DsAddresser) ||
                    (listBox.SelectedItem as DsAddresser).Name != dsNameTextBox.Text.Trim())
                {
                    MessageBox.Show(
                        "the datasource record name must be unique",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

            if (dsTypeComboBox.SelectedItem == null)
            {
                MessageBox.Show(
                    "Please specify the new datasource type",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Question);
                return;
            }

            // With a blank connection string the user must confirm, and answering No abandons the
            // whole edit, including name and type changes.
            if (string.IsNullOrWhiteSpace(dsSsTextBox.Text) &&
                     MessageBox.Show(
                         "Delete the datasource connection string?",
                         "Are you sure?",
                         MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

            var ds = listBox.SelectedItem as DsAddresser;
            if (ds == null) return;

            // The record object in the parent's list is changed in place, so nothing has to be
            // re-added for the change to take effect.
            ds.Name = string.IsNullOrWhiteSpace(dsNameTextBox.Text)
                ? null : dsNameTextBox.Text.Trim();

            ds.Type = (DsType) dsTypeComboBox.SelectedItem;

            ds.Ss = string.IsNullOrWhiteSpace(dsSsTextBox.Text)
                ? null : dsSsTextBox.Text.Trim();

            RefreshDatasourcesList();
        }

        /// <summary>
        /// Shows a message only; no data is read.
        /// </summary>
        private void viewDsDataToolStripButton_Click(object sender, EventArgs e)
        {
            MessageBox.Show(
                "The data browser feature is not available in this version",
                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void importDssListToolStripButton_Click(object sender, EventArgs e)
        {
            MessageBox.Show(
                "Datasources list import feature is not available in this version",
                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void exportDssListToolStripButton_Click(object sender, EventArgs e)
        {
            MessageBox.Show(
                "Datasources list export feature is not available in this version",
                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The cast yields null when the form has no MDI parent, and then any use of Datasources or
        /// DefaultDs throws NullReferenceException.
        /// </summary>
        public MainForm MainForm
        { get { return (MainForm) MdiParent; } }

        #endregion

        #region Methods

        /// <summary>
        /// Items are rebuilt from the parent's list in its order. Clearing them drops the
        /// selection, so the check below always clears the name and connection string fields, while
        /// the type combo keeps its value.
        /// </summary>
        public void RefreshDatasourcesList()
        {
            var items = MainForm.Datasources;
            var defaultDs = MainForm.DefaultDs;

            while (listBox.Items.Count > 0) listBox.Items.RemoveAt(0);

            foreach (var r in items) listBox.Items.Add(r);

            if (listBox.SelectedItem == null)
            {
                dsNameTextBox.Text = string.Empty;
                dsSsTextBox.Text = string.Empty;
            }

            // The status label shows "none" when no default is set, for example after the default
            // record is removed.
            toolStripStatusLabel1.Text = string.Format("Default: {0}", defaultDs == null ? "none" : defaultDs.Name);
        }

        #endregion

    }

}
