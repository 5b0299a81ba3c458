using System.Windows.Forms;

namespace NORBEVAN.DotNet.WF.Forms
{
    /// <summary>
    /// A child form whose tool strip MainForm can merge into its own.
    /// </summary>
    public interface IFormWithToolStrip
    {
        ToolStrip MainToolStrip { get; }
    }
}
