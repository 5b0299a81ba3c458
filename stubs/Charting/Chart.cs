// Stand-in for Microsoft's Chart control (System.Windows.Forms.DataVisualization.Charting), whose
// Mono build throws on use. It draws each visible chart area in the band that its Position gives,
// candlestick series from (high, low, open, close) and line series as lines, with a few labels per
// axis, each passed through FormatNumber. No legends, tooltips or zoom.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ISupportInitialize
    {
        private const int LabelsPerAxis = 5;
        private static readonly Color[] Palette = { Color.RoyalBlue, Color.DarkOrange, Color.SeaGreen, Color.Crimson, Color.MediumPurple, Color.SaddleBrown };

        public Chart()
        {
            ChartAreas = new ChartElementCollection<ChartArea>(this, area => area.Name);
            Series = new SeriesCollection(this);
            Legends = new ChartElementCollection<Legend>(this, legend => legend.Name);
            BackColor = Color.White;
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public ChartElementCollection<ChartArea> ChartAreas { get; private set; }
        public SeriesCollection Series { get; private set; }
        public ChartElementCollection<Legend> Legends { get; private set; }

        public event EventHandler<FormatNumberEventArgs> FormatNumber;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var visible = ChartAreas.Where(area => area != null && area.Visible).ToList();
            for (var i = 0; i < visible.Count; i++)
            {
                var area = visible[i];
                // Without a position of its own, an area takes an equal share of the height.
                var top = area.Position.Height > 0 ? area.Position.Y : 100f * i / visible.Count;
                var height = area.Position.Height > 0 ? area.Position.Height : 100f / visible.Count;
                var band = new RectangleF(0, Height * top / 100, Width, Height * height / 100);
                DrawArea(e.Graphics, area, band);
            }
        }

        private void DrawArea(Graphics g, ChartArea area, RectangleF band)
        {
            var series = Series.Where(s => s != null && s.ChartArea == area.Name).ToList();
            var points = series.SelectMany(s => s.Points).ToList();
            var xs = points.Select(p => p.XValue).ToList();
            var ys = points.SelectMany(p => p.YValues).Where(y => !double.IsNaN(y)).ToList();
            // No margin is added around the data's X range, so the first and last points sit on
            // the plot's edges; the library's axes add a margin by default.
            var minX = !double.IsNaN(area.AxisX.Minimum) ? area.AxisX.Minimum : xs.Count > 0 ? xs.Min() : 0;
            var maxX = !double.IsNaN(area.AxisX.Maximum) ? area.AxisX.Maximum : xs.Count > 0 ? xs.Max() : 1;
            var minY = !double.IsNaN(area.AxisY.Minimum) ? area.AxisY.Minimum : ys.Count > 0 ? ys.Min() : 0;
            var maxY = !double.IsNaN(area.AxisY.Maximum) ? area.AxisY.Maximum : ys.Count > 0 ? ys.Max() : 1;
            if (maxX <= minX) maxX = minX + 1;
            if (maxY <= minY) maxY = minY + 1;

            var plot = new RectangleF(band.X + 70, band.Y + 8, Math.Max(band.Width - 90, 10), Math.Max(band.Height - 30, 10));
            Func<double, float> toX = x => (float)(plot.Left + (x - minX) / (maxX - minX) * plot.Width);
            Func<double, float> toY = y => (float)(plot.Bottom - (y - minY) / (maxY - minY) * plot.Height);

            g.DrawRectangle(Pens.Gray, plot.X, plot.Y, plot.Width, plot.Height);
            // Labels fall at five evenly spaced values between the range's ends, where the
            // library's automatic axis picks rounded intervals.
            for (var i = 0; i < LabelsPerAxis; i++)
            {
                var x = minX + (maxX - minX) * i / (LabelsPerAxis - 1);
                var y = minY + (maxY - minY) * i / (LabelsPerAxis - 1);
                var xText = AxisLabel(area.AxisX, x);
                var xSize = g.MeasureString(xText, Font);
                g.DrawString(xText, Font, Brushes.Black, Math.Min(Math.Max(toX(x) - xSize.Width / 2, band.Left), band.Right - xSize.Width), plot.Bottom + 2);
                var yText = AxisLabel(area.AxisY, y);
                var ySize = g.MeasureString(yText, Font);
                g.DrawString(yText, Font, Brushes.Black, plot.Left - ySize.Width - 2, toY(y) - ySize.Height / 2);
            }

            var clip = g.Clip;
            g.SetClip(plot);
            for (var s = 0; s < series.Count; s++)
            {
                var visiblePoints = series[s].Points.Where(p => p.XValue >= minX && p.XValue <= maxX).ToList();
                if (series[s].ChartType == SeriesChartType.Candlestick)
                {
                    var halfWidth = Math.Max(plot.Width / Math.Max(visiblePoints.Count, 1) / 3, 1);
                    foreach (var p in visiblePoints.Where(p => p.YValues.Length >= 4))
                    {
                        var x = toX(p.XValue);
                        g.DrawLine(Pens.Black, x, toY(p.YValues[0]), x, toY(p.YValues[1]));
                        var top = toY(Math.Max(p.YValues[2], p.YValues[3]));
                        var bottom = toY(Math.Min(p.YValues[2], p.YValues[3]));
                        var body = new RectangleF(x - halfWidth, top, 2 * halfWidth, Math.Max(bottom - top, 1));
                        g.FillRectangle(p.YValues[3] >= p.YValues[2] ? Brushes.White : Brushes.Black, body);
                        g.DrawRectangle(Pens.Black, body.X, body.Y, body.Width, body.Height);
                    }
                }
                else if (visiblePoints.Count > 1)
                {
                    using (var pen = new Pen(Palette[s % Palette.Length], 1.5f))
                        g.DrawLines(pen, visiblePoints.OrderBy(p => p.XValue).Select(p => new PointF(toX(p.XValue), toY(p.YValues[0]))).ToArray());
                }
            }
            g.Clip = clip;
        }

        private string AxisLabel(Axis axis, double value)
        {
            // ValueType is always Double here, whatever the series' value types, unlike the
            // library, which reports the axis's value type. The default text keeps at most two
            // decimals.
            var e = new FormatNumberEventArgs(value, ChartValueType.Double, ChartElementType.AxisLabels, value.ToString("0.##"));
            if (FormatNumber != null)
                FormatNumber(axis, e);
            return e.LocalizedValue;
        }
    }
}
