/*
 * Exposes the toolbar that MainForm merges, the parent window cast to MainForm, and the current
 * Document, which only this form sets.
 */
using System.Windows.Forms;
using FlowGraph;
using NORBEVAN.DotNet.CL.Blocks.Common;

namespace NORBEVAN.DotNet.WF.Forms
{
    public partial class DocumentForm : IFormWithToolStrip
    {
        public ToolStrip MainToolStrip { get { return toolStrip; } }
        public MainForm MainForm { get { return (MainForm)MdiParent; } }
        public Document Document { get; private set; }

    }
}
