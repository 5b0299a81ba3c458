using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NORBEVAN.DotNet.CL.Blocks.Common;
using NORBEVAN.DotNet.CL.IO;
using Util = NORBEVAN.DotNet.CL.Utilities.Misc.Util;

namespace NORBEVAN.DotNet.WF.Forms
{
    /// <summary>
    /// The MDI container: opens documents and the data sources list, and hands documents the bar
    /// readers of the data sources.
    /// </summary>
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
        }

        public List<DsAddresser> Datasources { get; } = new List<DsAddresser>();
        public DsAddresser DefaultDs { get; set; }

        /// <summary>
        /// ss names the data source; an unknown name falls back to the default one.
        /// </summary>
        public IOhlcviReader GetOhlcviReader(string ss, string bs, string nSym, string dSym, string tfr, bool includeWeekends = false, DateTime? fDt = null, DateTime? lDt = null)
        {
            var ds = Datasources.FirstOrDefault(d => d.Name == ss) ?? DefaultDs;
            return OhlcviReader.Factory(ds, bs, nSym, dSym, tfr, includeWeekends, fDt, lDt);
        }

        public void MergeToolStripWith(IFormWithToolStrip form)
        {
            ToolStripManager.Merge(form.MainToolStrip, toolStrip);
        }

        public void UnMergeToolStrip()
        {
            ToolStripManager.RevertMerge(toolStrip);
        }

        private void newToolStripButton_Click(object sender, EventArgs e)
        {
            new DocumentForm(null, this).Show();
        }

        private void openToolStripButton_Click(object sender, EventArgs e)
        {
            var file = Util.SelectFile();
            if (!string.IsNullOrWhiteSpace(file))
                new DocumentForm(file, this).Show();
        }

        private void datasourcesToolStripButton_Click(object sender, EventArgs e)
        {
            new DatasourcesForm { MdiParent = this }.Show();
        }
    }
}
