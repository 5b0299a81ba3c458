/*
 * Builds a dialog for viewing and editing the axis limits of the chart on a DocumentForm. The
 * constructor reads data ranges and current axis limits through ChartControlUtil, shows the data
 * values in read-only boxes and the limits in editable boxes, and enables the Y boxes only for
 * chart areas that exist and are visible. On OK, okButton_Click parses the edited boxes, turning
 * blank ones into NaN, and writes X and then Y limits back to the same chart. Both methods read
 * the chart held in DocumentForm, so it must be set for the whole life of the dialog.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using NORBEVAN.DotNet.CL.Utilities.Charting;

namespace NORBEVAN.DotNet.WF.Forms
{
    public partial class CustomizePlotForm : Form
    {
        /// <summary>
        /// The constructor reads DocumentForm.chart straight away, so the caller must pass a form
        /// that has a chart even though the parameter defaults to null.
        /// </summary>
        public CustomizePlotForm(DocumentForm documentForm = null)
        {
            this.DocumentForm = documentForm;

            // InitializeComponent creates every text box, so it must run before any Text or
            // Enabled assignment below.
            InitializeComponent();

            // Without series, as before a run, there are no data limits: NaN for each area.
            double[] minDataYs = ChartControlUtil.GetMinDataYs(this.DocumentForm.chart) ?? new[] { double.NaN, double.NaN, double.NaN };
            double[] maxDataYs = ChartControlUtil.GetMaxDataYs(this.DocumentForm.chart) ?? new[] { double.NaN, double.NaN, double.NaN };
            // Indices 0 to 2 of these arrays are read below with no fallback, so each call must
            // return at least three entries, one per chart area.
            double[] minChartYs = ChartControlUtil.GetMinChartYs(this.DocumentForm.chart);
            double[] maxChartYs = ChartControlUtil.GetMaxChartYs(this.DocumentForm.chart);

            // LINQ Min over doubles returns NaN if any element is NaN, so NaN entries are dropped
            // first to keep one empty entry from blanking the X data minimum. With no X data at
            // all the box shows NaN.
            minXDataTextBox.Text = (ChartControlUtil.GetMinDataXs(this.DocumentForm.chart) ?? new double[0]).Where(d => !double.IsNaN(d)).DefaultIfEmpty(double.NaN).Min().ToString();
            maxXDataTextBox.Text = (ChartControlUtil.GetMaxDataXs(this.DocumentForm.chart) ?? new double[0]).Where(d => !double.IsNaN(d)).DefaultIfEmpty(double.NaN).Max().ToString();

            // Each area can carry its own X limits, so the dialog shows one combined range: with
            // area minimums of 0 and 5 the box shows 0, and the maximum box shows the largest
            // maximum.
            minXPlotTextBox.Text = ChartControlUtil.GetMinChartXs(this.DocumentForm.chart).Min().ToString();
            maxXPlotTextBox.Text = ChartControlUtil.GetMaxChartXs(this.DocumentForm.chart).Max().ToString();

            // Boxes for missing or hidden areas are disabled, but they are still filled and still
            // parsed on OK. For example, with two visible areas Y0 and Y1 are enabled and Y2 is
            // not.
            minY0PlotTextBox.Enabled = this.DocumentForm.chart.ChartAreas.Count >= 1 && this.DocumentForm.chart.ChartAreas[0].Visible;
            minY1PlotTextBox.Enabled = this.DocumentForm.chart.ChartAreas.Count >= 2 && this.DocumentForm.chart.ChartAreas[1].Visible;
            minY2PlotTextBox.Enabled = this.DocumentForm.chart.ChartAreas.Count >= 3 && this.DocumentForm.chart.ChartAreas[2].Visible;

            // Each maximum box follows its minimum box, so an area's pair of limits is always
            // enabled or disabled together.
            maxY0PlotTextBox.Enabled = minY0PlotTextBox.Enabled;
            maxY1PlotTextBox.Enabled = minY1PlotTextBox.Enabled;
            maxY2PlotTextBox.Enabled = minY2PlotTextBox.Enabled;

            // NaN is shown as an empty box, which okButton_Click reads back as NaN, so untouched
            // empty limits pass through unchanged.
            minY0DataTextBox.Text = double.IsNaN(minDataYs[0]) ? string.Empty : minDataYs[0].ToString();
            maxY0DataTextBox.Text = double.IsNaN(maxDataYs[0]) ? string.Empty : maxDataYs[0].ToString();
            minY0PlotTextBox.Text = double.IsNaN(minChartYs[0]) ? string.Empty : minChartYs[0].ToString();
            maxY0PlotTextBox.Text = double.IsNaN(maxChartYs[0]) ? string.Empty : maxChartYs[0].ToString();

            minY1DataTextBox.Text = double.IsNaN(minDataYs[1]) ? string.Empty : minDataYs[1].ToString();
            maxY1DataTextBox.Text = double.IsNaN(maxDataYs[1]) ? string.Empty : maxDataYs[1].ToString();
            minY1PlotTextBox.Text = double.IsNaN(minChartYs[1]) ? string.Empty : minChartYs[1].ToString();
            maxY1PlotTextBox.Text = double.IsNaN(maxChartYs[1]) ? string.Empty : maxChartYs[1].ToString();

            minY2DataTextBox.Text = double.IsNaN(minDataYs[2]) ? string.Empty : minDataYs[2].ToString();
            maxY2DataTextBox.Text = double.IsNaN(maxDataYs[2]) ? string.Empty : maxDataYs[2].ToString();
            minY2PlotTextBox.Text = double.IsNaN(minChartYs[2]) ? string.Empty : minChartYs[2].ToString();
            maxY2PlotTextBox.Text = double.IsNaN(maxChartYs[2]) ? string.Empty : maxChartYs[2].ToString();
        }

        /// <summary>
        /// Holds the document form whose chart is read when the dialog opens and written on OK.
        /// </summary>
        public DocumentForm DocumentForm { get; set; }

        /// <summary>
        /// okButton carries DialogResult.OK, so the dialog closes after this handler unless the
        /// handler resets DialogResult.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            double minXPlot = double.NaN;
            double maxXPlot = double.NaN;

            double[] minPlotYs = new double[] { double.NaN, double.NaN, double.NaN };
            double[] maxPlotYs = new double[] { double.NaN, double.NaN, double.NaN };

            try
            {
                // Input is trimmed and parsed with the current culture. For example, "  12.5 "
                // becomes 12.5, and an empty or whitespace-only box becomes NaN.
                minXPlot = string.IsNullOrWhiteSpace(this.minXPlotTextBox.Text) ? double.NaN : double.Parse(this.minXPlotTextBox.Text.Trim());
                maxXPlot = string.IsNullOrWhiteSpace(this.maxXPlotTextBox.Text) ? double.NaN : double.Parse(this.maxXPlotTextBox.Text.Trim());

                minPlotYs[0] = string.IsNullOrWhiteSpace(this.minY0PlotTextBox.Text) ? double.NaN : double.Parse(this.minY0PlotTextBox.Text.Trim());
                minPlotYs[1] = string.IsNullOrWhiteSpace(this.minY1PlotTextBox.Text) ? double.NaN : double.Parse(this.minY1PlotTextBox.Text.Trim());
                minPlotYs[2] = string.IsNullOrWhiteSpace(this.minY2PlotTextBox.Text) ? double.NaN : double.Parse(this.minY2PlotTextBox.Text.Trim());

                maxPlotYs[0] = string.IsNullOrWhiteSpace(this.maxY0PlotTextBox.Text) ? double.NaN : double.Parse(this.maxY0PlotTextBox.Text.Trim());
                maxPlotYs[1] = string.IsNullOrWhiteSpace(this.maxY1PlotTextBox.Text) ? double.NaN : double.Parse(this.maxY1PlotTextBox.Text.Trim());
                maxPlotYs[2] = string.IsNullOrWhiteSpace(this.maxY2PlotTextBox.Text) ? double.NaN : double.Parse(this.maxY2PlotTextBox.Text.Trim());
            }
            catch
            {
                // Any box that fails to parse stops the whole apply. Both Set calls come after the
                // try, so no axis changes; the dialog stays open for the user to correct it.
                MessageBox.Show("Please type a number or nothing in each limit box",
                                "Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                // This overrides the OK result set by the button, which keeps the form from
                // closing.
                DialogResult = DialogResult.None;
                return;
            }

            // The Y arrays are indexed by chart area, so entry 1 sets the limits of ChartAreas[1].
            ChartControlUtil.SetXAxes(this.DocumentForm.chart, minXPlot, maxXPlot);
            ChartControlUtil.SetYAxes(this.DocumentForm.chart, minPlotYs, maxPlotYs);
        }
    }
}
