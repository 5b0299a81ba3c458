using System.IO;
using System.Linq;
using NORBEVAN.DotNet.CL.Blocks.Common;
using Xunit;
using static NORBEVAN.Tests.Harness;

namespace NORBEVAN.Tests
{
    public class DocumentRunTests
    {
        [Fact]
        public void RunningTheExampleFillsThePlotAndTheGrid() => OnUiThread(() =>
        {
            var examples = Path.GetFullPath(Path.Combine(typeof(Harness).Assembly.Location, "../../../../../../examples"));
            var ds = AddDatasource(DsType.NorbevanCsv, Path.Combine(examples, "eurusd_d01.csv"));
            var xml = File.ReadAllText(Path.Combine(examples, "example.xml")).Replace("value=\"example\"", "value=\"" + ds + "\"");
            var file = TempFile(".xml");
            File.WriteAllText(file, xml);

            var form = new DotNet.WF.Forms.DocumentForm(file, Main);
            form.Show();
            Click(form, "runToolStripButton");
            Pump(() => form.OutputDone);

            Assert.Equal(2, form.chart.Series.Count);
            Assert.Equal(35, form.dataGridView.Rows.Count);
        });
    }
}
