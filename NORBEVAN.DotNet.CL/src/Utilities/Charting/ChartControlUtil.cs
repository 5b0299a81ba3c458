/*
 * Extension methods for WinForms charts that find the extents of plotted data and apply them as
 * axis ranges and stacked area layout. Per-series Min/Max X and Y values come from two scanning
 * helpers that return NaN when nothing is found. AutoAxes combines these into one X range shared
 * by every area and a padded Y range for each area. SeriesByAreas groups series into an array
 * parallel to ChartAreas, which the data getters reduce per area. The chart getters read current
 * axis bounds, and the setters write bounds back while skipping NaN, so a caller can read, adjust
 * and reapply ranges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace NORBEVAN.DotNet.CL.Utilities.Charting
{
    public static class ChartControlUtil
    {
        /// <summary>
        /// Extension method that retrieves a double from a List of DataPoint objects
        /// </summary>
        /// <param name="dataPoints">The list from which to retrieve a double</param>
        /// <returns>A double, NaN if absent</returns>
        public static double ExtDataPointYValue(this List<DataPoint> dataPoints, bool isLookingForMaximum = true)
        {
            // NaN seeds the search so the first Y value always replaces it; there is no other
            // sentinel to compare against. Every YValues entry of every point is flattened into
            // one sequence, so points {2,5} and {1} give 5 as the maximum and 1 as the minimum. A
            // NaN Y value fails both comparisons and is passed over once a real value is held. The
            // result is NaN only for an empty list or all-NaN data.
            var request = double.NaN;
            foreach (var value in from dataPoint in dataPoints
                                     from value in dataPoint.YValues
                                     select value)
            {
                if (isLookingForMaximum)
                {
                    if (double.IsNaN(request) || value > request)
                        request = value;
                }
                else if (double.IsNaN(request) || value < request)
                    request = value;
            }
            return request;
        }

        /// <summary>
        /// Same scan as the Y helper, but each point contributes only its single XValue.
        /// </summary>
        public static double ExtDataPointXValue(this List<DataPoint> dataPoints, bool isLookingForMaximum = true)
        {
            var request = double.NaN;
            foreach (var dataPoint in dataPoints)
            {
                var value = dataPoint.XValue;
                if (isLookingForMaximum)
                {
                    if (double.IsNaN(request) || value > request)
                        request = value;
                }
                else if (double.IsNaN(request) || value < request)
                    request = value;
            }
            return request;
        }

        /// <summary>
        /// Each Series wrapper copies Points to a List so the scanning helpers can run over it; a
        /// series with no points yields NaN.
        /// </summary>
        public static double MinXValue(this Series series)
        {
            return series.Points.ToList().ExtDataPointXValue(false);
        }

        public static double MaxXValue(this Series series)
        {
            return series.Points.ToList().ExtDataPointXValue();
        }

        public static double MinYValue(this Series series)
        {
            return series.Points.ToList().ExtDataPointYValue(false);
        }

        public static double MaxYValue(this Series series)
        {
            return series.Points.ToList().ExtDataPointYValue();
        }

        /// <summary>
        /// X bounds come from every series and are applied to every area, so stacked areas share
        /// one time or X scale. Y bounds are computed separately for each area from the series
        /// assigned to it, then widened by padding times the Y span. For example, Y data from 10 to
        /// 30 with padding 0.05 gives a pad of 1 and axes from 9 to 31. Does nothing when the chart
        /// has no series.
        /// </summary>
        public static void AutoAxes(this Chart chart, double padding = 0.05)
        {
            var countSeries = chart.Series.Count;
            var countAreas = chart.ChartAreas.Count;

            if (countSeries < 1)
                return;

            var minX = chart.Series[0].MinXValue();
            var maxX = chart.Series[0].MaxXValue();

            // Series 0 is seeded and then visited again in the sequence, which is harmless for
            // Min. A series with no points yields NaN, which LINQ Min over doubles treats as
            // smallest, so NaN is dropped unless every series is empty.
            minX = new[] { minX }.Concat(chart.Series.Where(series => series != null)
                .Select(series => series.MinXValue())).Where(x => !double.IsNaN(x)).DefaultIfEmpty(double.NaN).Min();

            // Enumerable.Max over doubles ignores NaN unless every value is NaN, so empty series
            // need no filtering here, unlike the Min above.
            maxX = new[] { maxX }.Concat(chart.Series.Where(series => series != null)
                .Select(series => series.MaxXValue())).Max();

            // Index i of this array holds the series whose ChartArea name matches area i; a null
            // area leaves its slot null.
            var seriesByArea = new List<Series>[countAreas];

            for (var i = 0; i < countAreas; i++)
            {
                if (chart.ChartAreas[i] == null)
                    continue;
                
                var i1 = i;
                seriesByArea[i] = chart.Series.Where(series => series != null)
                    .Where(series => series.ChartArea == chart.ChartAreas[i1].Name)
                    .ToList();
            }

            var minYs = new double[countAreas];
            var maxYs = new double[countAreas];

            for (var i = 0; i < countAreas; i++)
            {
                if (seriesByArea[i].Count < 1)
                {
                    minYs[i] = double.NaN;
                    maxYs[i] = double.NaN;
                    continue;
                }
                // The first series seeds the range and is visited again in the loop, which leaves
                // the result unchanged.
                minYs[i] = seriesByArea[i][0].MinYValue();
                maxYs[i] = seriesByArea[i][0].MaxYValue();
                foreach (var series in seriesByArea[i])
                {
                    var seriesMinY = series.MinYValue();
                    var seriesMaxY = series.MaxYValue();
                    // A NaN from an empty series never wins these comparisons, and a NaN seed from
                    // an empty first series is replaced by the next value.
                    if (double.IsNaN(minYs[i]) || minYs[i] > seriesMinY)
                        minYs[i] = seriesMinY;

                    if (double.IsNaN(maxYs[i]) || maxYs[i] < seriesMaxY)
                        maxYs[i] = seriesMaxY;
                }
            }

            for (var i = 0; i < countAreas; i++)
            {
                // Areas after the first are aligned to area 0 so their plot regions line up.
                if (i > 0)
                    chart.ChartAreas[i].AlignWithChartArea = chart.ChartAreas[0].Name;

                chart.ChartAreas[i].AxisX.Minimum = minX;
                chart.ChartAreas[i].AxisX.Maximum = maxX;

                // An area whose series are all empty keeps its existing Y bounds but still
                // receives the shared X range.
                if (seriesByArea[i].Count < 1 || double.IsNaN(minYs[i]) || double.IsNaN(maxYs[i]))
                    continue;

                // Math.Abs makes a negative padding widen the range just as a positive one does.
                // When every Y value is equal, the span and the pad are both 0.
                var padAmount = Math.Abs((maxYs[i] - minYs[i]) * padding);

                // Y2 is turned on and given the same bounds as Y, so the secondary axis mirrors
                // the primary scale.
                chart.ChartAreas[i].AxisY2.Enabled = AxisEnabled.True;

                chart.ChartAreas[i].AxisY.Minimum = minYs[i] - padAmount;
                chart.ChartAreas[i].AxisY2.Minimum = chart.ChartAreas[i].AxisY.Minimum;
                chart.ChartAreas[i].AxisY.Maximum = maxYs[i] + padAmount;
                chart.ChartAreas[i].AxisY2.Maximum = chart.ChartAreas[i].AxisY.Maximum;
            }
        }

        /// <summary>
        /// Visible areas are counted, but positions are written by index 0, 1 and 2, regardless of
        /// which areas are the visible ones. Y and Height are percentages of the chart, and X and
        /// Width are left alone. With two visible areas, area 0 spans 3 to 58.5 and area 1 spans
        /// 61.5 to 97. Any count other than 1, 2 or 3 changes nothing.
        /// </summary>
        public static void AutoLayout(this Chart chart)
        {
            var visibleCount = chart.ChartAreas.Count(chartArea => chartArea.Visible);
            switch (visibleCount)
            {
                case 1:
                    chart.ChartAreas[0].Position.Y = 3;
                    chart.ChartAreas[0].Position.Height = 97.5f;
                    break;
                case 2:
                    chart.ChartAreas[0].Position.Y = 3;
                    chart.ChartAreas[0].Position.Height = 55.5f;
                    chart.ChartAreas[1].Position.Y = 61.5f;
                    chart.ChartAreas[1].Position.Height = 35.5f;
                    break;
                case 3:
                    chart.ChartAreas[0].Position.Y = 3;
                    chart.ChartAreas[0].Position.Height = 46.5f;
                    chart.ChartAreas[1].Position.Y = 47f;
                    chart.ChartAreas[1].Position.Height = 25;
                    chart.ChartAreas[2].Position.Y = 72.5f;
                    chart.ChartAreas[2].Position.Height = 25;
                    break;
            }
        }

        /// <summary>
        /// Returns an array parallel to ChartAreas that lists, for each area, the non-null series
        /// whose ChartArea equals that area's name. A series naming no existing area appears in no
        /// list. Returns null when there is no chart, no non-null area or no series at all.
        /// </summary>
        public static List<Series>[] SeriesByAreas(this Chart chart)
        {
            if (chart == null)
                return null;

            if (chart.ChartAreas == null || chart.ChartAreas.Count(area => area != null) < 1)
                return null;

            if (chart.Series == null || chart.Series.Count < 1)
                return null;

            var countAreas = chart.ChartAreas.Count;

            var seriesByArea = new List<Series>[countAreas];

            for (var i = 0; i < countAreas; i++)
            {
                if (chart.ChartAreas[i] == null)
                    continue;

                var i1 = i;
                seriesByArea[i] = chart.Series.Where(series => series != null)
                    .Where(series => series.ChartArea == chart.ChartAreas[i1].Name)
                    .ToList();
            }
            return seriesByArea;
        }

        /// <summary>
        /// Series that are null or have no points are dropped before taking minima, so their NaN
        /// never reaches Enumerable.Min. The result is the smallest of the per-series minimum Y
        /// values, or NaN when the list is null or no series has points.
        /// </summary>
        public static double GetMinDataY(this List<Series> series)
        {
            if (series == null)
                return double.NaN;

            var seriesPoints = series.Where(s => s != null && s.Points != null && s.Points.Count > 0).ToArray();
            if (!seriesPoints.Any())
                return double.NaN;

            var minYs = seriesPoints.Select(s => s.MinYValue());
            return minYs.Min();
        }

        /// <summary>
        /// Mirror of GetMinDataY, taking the largest per-series maximum Y.
        /// </summary>
        public static double GetMaxDataY(this List<Series> series)
        {
            if (series == null)
                return double.NaN;
            var seriesPoints = series.Where(s => s != null && s.Points != null && s.Points.Count > 0).ToArray();
            if (!seriesPoints.Any())
                return double.NaN;

            var maxYs = seriesPoints.Select(s => s.MaxYValue());
            return maxYs.Max();
        }

        public static double[] GetMinDataXs(this Chart chart)
        {
            if (chart == null)
                return null;
            if (chart.ChartAreas == null || chart.ChartAreas.Count(area => area != null) < 1)
                return null;
            // Unlike SeriesByAreas, this check returns null unless at least one series actually
            // has points.
            if (chart.Series == null || chart.Series.Count(series => series != null && series.Points != null && series.Points.Count > 0) < 1)
                return null;
            var countAreas = chart.ChartAreas.Count;
            var seriesByArea = chart.SeriesByAreas();
            var minsByAreas = new double[countAreas];

            for (var i = 0; i < countAreas; i++)
            {
                var seriesByThisArea = seriesByArea[i].Where(series => series != null && series.Points != null && series.Points.Count > 0).ToList();

                if (seriesByThisArea.Count < 1)
                    minsByAreas[i] = double.NaN;
                else
                {
                    // Seeds the area's minimum with the first non-empty series, using
                    // Enumerable.Min on XValues directly rather than the scanning helper.
                    minsByAreas[i] = seriesByThisArea[0].Points.Select(point => point.XValue).Min();
                    var i1 = i;
                    // The filter reads the current value of minsByAreas[i1]. Because Where is
                    // evaluated lazily, each test sees the assignment made on the previous
                    // iteration, so the loop keeps a running minimum. Series minima 5, 3 and 4
                    // give a seed of 5, which is replaced by 3 and not by 4.
                    bool IsMinimumLess(double thisSeriesMin) => thisSeriesMin < minsByAreas[i1];
                    foreach (var min in seriesByThisArea.Select(series => series.Points.Select(point => point.XValue).Min())
                        .Where(IsMinimumLess))
                        minsByAreas[i] = min;
                }
            }
            return minsByAreas;
        }

        public static double[] GetMaxDataXs(this Chart chart)
        {
            if (chart == null)
                return null;
            if (chart.ChartAreas == null || chart.ChartAreas.Count(area => area != null) < 1)
                return null;
            if (chart.Series == null || chart.Series.Count(series => series != null && series.Points != null && series.Points.Count > 0) < 1)
                return null;
            var countAreas = chart.ChartAreas.Count;
            var seriesByArea = chart.SeriesByAreas();

            var maxsByAreas = new double[countAreas];
            for (var i = 0; i < countAreas; i++)
            {
                var seriesByThisArea = seriesByArea[i].Where(series => series != null && series.Points != null && series.Points.Count > 0).ToList();
                if (seriesByThisArea.Count < 1)
                    maxsByAreas[i] = double.NaN;
                else
                {
                    maxsByAreas[i] = seriesByThisArea[0].Points.Select(point => point.XValue).Max();
                    var i1 = i;
                    // Same lazy running comparison as the minimum version. Series maxima 2, 7 and
                    // 6 end at 7.
                    bool IsMaximumGreater(double thisSeriesMax) => thisSeriesMax > maxsByAreas[i1];
                    foreach (var max in seriesByThisArea.Select(series => series.Points.Select(point => point.XValue).Max())
                        .Where(IsMaximumGreater))
                        maxsByAreas[i] = max;
                }
            }
            return maxsByAreas;
        }

        /// <summary>
        /// Reads the X bounds currently set on each area rather than the data, with NaN standing in
        /// for a null area.
        /// </summary>
        public static double[] GetMinChartXs(this Chart chart)
        {
            if (chart == null)
                return null;
            if (chart.ChartAreas == null || chart.ChartAreas.Count(area => area != null) < 1)
                return null;
            // The array keeps one entry per area, including null ones, so its indexes line up with
            // ChartAreas.
            return chart.ChartAreas.Select(area => area == null ? double.NaN : area.AxisX.Minimum).ToArray();
        }

        public static double[] GetMaxChartXs(this Chart chart)
        {
            if (chart == null)
                return null;
            if (chart.ChartAreas == null || chart.ChartAreas.Count(area => area != null) < 1)
                return null;

            return chart.ChartAreas.Select(area => area == null ? double.NaN : area.AxisX.Maximum).ToArray();
        }

        /// <summary>
        /// A null slot from SeriesByAreas is passed on as a null list, which GetMinDataY turns into
        /// NaN, so the array still has one entry per area.
        /// </summary>
        public static double[] GetMinDataYs(this Chart chart)
        {
            if (chart == null)
                return null;
            if (chart.ChartAreas == null || chart.ChartAreas.Count(area => area != null) < 1)
                return null;
            var seriesByArea = chart.SeriesByAreas();
            if (seriesByArea == null)
                return null;
            var minYs = seriesByArea.Select(ss => ss.GetMinDataY()).ToArray();
            return minYs;
        }

        public static double[] GetMaxDataYs(this Chart chart)
        {
            if (chart == null)
                return null;
            if (chart.ChartAreas == null || chart.ChartAreas.Count(area => area != null) < 1)
                return null;
            var seriesByArea = chart.SeriesByAreas();
            if (seriesByArea == null)
                return null;
            var maxYs = seriesByArea.Select(ss => ss.GetMaxDataY()).ToArray();
            return maxYs;
        }

        public static double[] GetMinChartYs(this Chart chart)
        {
            if (chart == null)
                return null;
            if (chart.ChartAreas == null || chart.ChartAreas.Count(area => area != null) < 1)
                return null;
            // Current primary Y bounds per area, suitable for saving and later passing back to
            // SetYAxes.
            var minYs = chart.ChartAreas.Select(ca => ca.AxisY.Minimum).ToArray();
            return minYs;
        }

        public static double[] GetMaxChartYs(this Chart chart)
        {
            if (chart == null)
                return null;
            if (chart.ChartAreas == null || chart.ChartAreas.Count(area => area != null) < 1)
                return null;
            var maxYs = chart.ChartAreas.Select(ca => ca.AxisY.Maximum).ToArray();
            return maxYs;
        }
        /// <summary>
        /// Applies one X range to every non-null area. A NaN bound leaves that side unchanged, so a
        /// caller can set just the minimum or just the maximum.
        /// </summary>
        public static void SetXAxes(this Chart chart, double min, double max)
        {
            if (chart == null)
                return;
            if (chart.ChartAreas == null || chart.ChartAreas.Count(area => area != null) < 1)
                return;
            foreach (var area in chart.ChartAreas.Where(area => area != null))
            {
                if (!double.IsNaN(min))
                    area.AxisX.Minimum = min;
                if (!double.IsNaN(max))
                    area.AxisX.Maximum = max;
            }
        }

        /// <summary>
        /// mins and maxs are indexed like ChartAreas and need at least as many entries as there are
        /// areas. A NaN entry keeps that area's existing bound, so the output of GetMinDataYs can
        /// be passed in and areas with no data keep their ranges.
        /// </summary>
        public static void SetYAxes(this Chart chart, double[] mins, double[] maxs)
        {
            if (chart == null)
                return;
            if (chart.ChartAreas == null || chart.ChartAreas.Count(area => area != null) < 1)
                return;
            for (var i = 0; i < chart.ChartAreas.Count; i++)
            {
                if (chart.ChartAreas[i] == null)
                    continue;
                if (!double.IsNaN(mins[i]))
                    chart.ChartAreas[i].AxisY.Minimum = mins[i];
                // Y2 is copied from Y even when the NaN entry skipped the assignment, so the
                // secondary axis always mirrors the primary bound that is in effect.
                chart.ChartAreas[i].AxisY2.Minimum = chart.ChartAreas[i].AxisY.Minimum;
                if (!double.IsNaN(maxs[i]))
                    chart.ChartAreas[i].AxisY.Maximum = maxs[i];
                chart.ChartAreas[i].AxisY2.Maximum = chart.ChartAreas[i].AxisY.Maximum;
            }
        }

        public static void Reset(this Chart chart)
        {
            // Series are copied to a list first so that removal does not alter the collection
            // being enumerated.
            var allSeries = chart.Series.ToList();
            foreach (var series in allSeries)
                chart.Series.Remove(series);
            // Counting down to 1 hides every area except the first, without removing any. Area 0's
            // visibility is left as it was, which AutoLayout's visible count then reflects.
            for (var i = chart.ChartAreas.Count - 1; i > 0; i--)
                chart.ChartAreas[i].Visible = false;
        }
    }
}
