/*
 * Loads, saves and unloads the form's Document, and turns an output block's columns into chart
 * series and grid rows. LoadDocument deserializes a file and draws its blocks and links with
 * DisplayUndisplayedBlocks; only then does it hook the reader provider and the completion events,
 * which UnloadDocument removes. DoOutput acts at most once until OutputDone is cleared by Reset or
 * Reload, and passes the same block to DoPlotOutput and then DoGridOutput. Output columns are
 * placed by position: 0 to 3 are open, high, low and close; 4 is volume; 5 is a reference series;
 * 6 to 11 are main-area lines; 12 to 17 are secondary-area lines; and 18 to 23 are tertiary-area
 * lines.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using NORBEVAN.DotNet.CL.Blocks.Common;
using NORBEVAN.DotNet.CL.IO;
using NORBEVAN.DotNet.CL.Utilities.Charting;
using NORBEVAN.DotNet.CL.Utilities.Misc;
using NORBEVAN.DotNet.CL.Utilities.Time;
using NORBEVAN.DotNet.CL.Exceptions;
using System.Drawing;
using FlowGraph;

namespace NORBEVAN.DotNet.WF.Forms
{
    public partial class DocumentForm : IFormWithToolStrip, IOhlcviReaderProvider
    {
        /// <summary>
        /// A non-null path is deserialized into a new Document and a null path gives an untitled
        /// one. If loading fails, the user can retry the same path or fall back to an untitled
        /// document, and the recursive call hooks whichever document it ends with.
        /// </summary>
        protected void LoadDocument(string s = null)
        {
            if (s != null)
            {
                Document = new Document(null);
                try
                {
                    Document.DeserializeFromFile(s);

                    // Add blocks to flow graph control
                    DisplayUndisplayedBlocks();
                }
                catch
                {
                    // Clearing Document and the view before the dialog leaves no half-loaded
                    // blocks on screen.
                    Document = null;
                    flowGraphView.Reset();

                    var dialogResult = MessageBox.Show("Error loading document",
                                                       "Error",
                                                       MessageBoxButtons.RetryCancel,
                                                       MessageBoxIcon.Error);

                    if (dialogResult == System.Windows.Forms.DialogResult.Retry)
                        LoadDocument(s);
                    else
                        LoadDocument();
                    // The call above has already hooked the document it loaded to this form.
                    return;
                }
            }
            else
                Document = new Document("Untitled");

            // The document asks this form for OHLCV readers, which GetOhlcviReader forwards to
            // MainForm.
            Document.OhlcviReaderProvider = this;
            Document.ProgressChanged += Document_ProgressChanged;
            Document.RunWorkerCompleted += Document_RunWorkerCompleted;
        }

        /// <summary>
        /// Undoes what LoadDocument hooked up. Reload calls it before loading again, so the old
        /// document keeps no handlers on this form.
        /// </summary>
        protected void UnloadDocument()
        {
            chart.Reset();
            flowGraphView.Reset();
            Document.OhlcviReaderProvider = null;
            Document.ProgressChanged -= Document_ProgressChanged;
            Document.RunWorkerCompleted -= Document_RunWorkerCompleted;
        }

        /// <summary>
        /// Overwrite one single existing document
        /// </summary>
        public void SaveCurrentDocument()
        {
            // Overwrites SourceFile when one is set. A missing path or a write that throws falls
            // back to Save As.
            if (Document == null)
                return;
            if (!string.IsNullOrWhiteSpace(Document.SourceFile))
            {
                try
                {
                    Document.SerializeToFile(Document.SourceFile);
                }
                catch
                {
                    SaveCurrentDocumentAs();
                }
            }
            else
                SaveCurrentDocumentAs();
        }

        /// <summary>
        /// Create a new file
        /// </summary>
        public void SaveCurrentDocumentAs()
        {
            if (Document == null)
                return;

            var s = Util.SelectFile(true,
                                    null,
                                    null,
                                    null);

            // A blank path from SelectFile saves nothing.
            if (!string.IsNullOrWhiteSpace(s))
                Document.SerializeToFile(s);
        }


        public IOhlcviReader GetOhlcviReader(
            string ss,
            string bs,
            string nSym,
            string dSym,
            string tfr,
            bool includeWeekends = false,
            DateTime? fDt = null,
            DateTime? lDt = null)
        {
            // Passes every argument through to MainForm unchanged, which relies on MdiParent being
            // a MainForm when the document asks for data.
            return MainForm.GetOhlcviReader(ss,
                                               bs,
                                               nSym,
                                               dSym,
                                               tfr,
                                               includeWeekends,
                                               fDt,
                                               lDt);
        }

        /// <summary>
        /// Set by DoOutput and cleared only by the Reset and Reload buttons, so later completions
        /// of output blocks do not redraw.
        /// </summary>
        public bool OutputDone { get; private set; }
        private void DoOutput(IBlock outputBlock)
        {
            if (OutputDone)
                return;
            else
                OutputDone = true;

            Cursor = Cursors.WaitCursor;

            DoPlotOutput(outputBlock);
            DoGridOutput(outputBlock);

            Cursor = Cursors.Default;
        }

        private void DoPlotOutput(IBlock block)
        {
            // Throws NotReadyException if the block is still busy or not ready.
            if (block.IsBusy || !block.IsReady)
                throw new NotReadyException();

            double[][] source = block.Outputs;

            // No output
            if (source == null || source.Length < 1)
                return;

            // Clear any previous output
            var previousSeries = chart.Series.ToList();
            foreach (var e in previousSeries)
                chart.Series.Remove(e);

            // Prepare a DataPoints collection and configure it
            List<DataPoint> opvDataPoints = null;
            List<List<DataPoint>> mainLinesDataPoints = null;
            List<List<DataPoint>> secondaryLinesDataPoints = null;
            List<List<DataPoint>> tertiaryLinesDataPoints = null;
            // When the block passes HasNConsistentOutputs(4), columns 0 to 3 become candles.
            // length is the shortest of the four, e.g. lengths 100, 98, 99 and 100 give 98.
            if (block.HasNConsistentOutputs(4)) // Main plot: candle-stick
            {
                double[] opvSrc = source[0];
                double[] hivSrc = source[1];
                double[] lovSrc = source[2];
                double[] clvSrc = source[3];
                var length = Math.Min(Math.Min(opvSrc.Length, clvSrc.Length), Math.Min(hivSrc.Length, lovSrc.Length));
                // Volume and the reference series default to zero-filled arrays of that length. A
                // longer source column is cut to length, and a shorter one is used as it is.
                var vlvSrc = Util.AsDefaultValueToArray(0d, length);
                var issSrc = Util.AsDefaultValueToArray(0d, length);
                if (block.HasNConsistentOutputs(5)) // Main plot: volume
                {
                    var count = source[4].Length;
                    vlvSrc = count >= length ? source[4].Take(length).ToArray() : source[4];
                }
                if (block.HasNConsistentOutputs(6)) // Main plot: indicator reference series
                {
                    var count = source[5].Length;
                    issSrc = count >= length ? source[5].Take(length).ToArray() : source[5];
                }
                // Each point is placed at X = -i, with its Y values in high, low, open, close
                // order, which is the order the Candlestick chart type reads. The indices come
                // from block.Ixr.
                opvDataPoints = block.Ixr.Indices.Select(i => new DataPoint(-i, new[] { hivSrc[i], lovSrc[i], opvSrc[i], clvSrc[i] })).ToList();
                block.Ixr.Indices.Select(i => new DataPoint(-i, vlvSrc[i])).ToList();
                block.Ixr.Indices.Select(i => new DataPoint(-i, issSrc[i])).ToList();
            }

            // Each non-empty column from 6 to 11 becomes one line in the main area. NaN, which is
            // also TryI's default here, marks points that are removed. Null or empty columns are
            // skipped, so the positions of lines and columns need not match.
            for (int i = 6; i < source.Length && i < 12; i++)   // Main plot outputs
            {
                double[] currentColumnOutput = source[i];
                if (currentColumnOutput != null &&
                    currentColumnOutput.Length >= 1)
                {
                    List<DataPoint> o = new List<DataPoint>(block.Ixr.Indices.Select(j => new DataPoint(-j, currentColumnOutput.TryI(j, Double.NaN))));
                    o.RemoveAll(x => Double.IsNaN(x.YValues[0]));
                    if (mainLinesDataPoints == null)
                        mainLinesDataPoints = new List<List<DataPoint>>();
                    mainLinesDataPoints.Add(o);
                }
            }
            // Columns 12 to 17 work the same way, but go to the secondary area.
            for (int i = 12; i < source.Length && i < 18; i++)  // Second plot outputs 
            {
                double[] currentColumnOutput = source[i];
                if (currentColumnOutput != null &&
                    currentColumnOutput.Length >= 1)
                {
                    List<DataPoint> o = new List<DataPoint>(block.Ixr.Indices.Select(j => new DataPoint(-j, currentColumnOutput.TryI(j, Double.NaN))));
                    o.RemoveAll(x => Double.IsNaN(x.YValues[0]));
                    if (secondaryLinesDataPoints == null)
                        secondaryLinesDataPoints = new List<List<DataPoint>>();
                    secondaryLinesDataPoints.Add(o);
                }
            }
            // Columns 18 to 23 work the same way, but go to the tertiary area.
            for (int i = 18; i < source.Length && i < 24; i++)  // Third plot outputs 
            {
                double[] currentColumnOutput = source[i];
                if (currentColumnOutput != null &&
                    currentColumnOutput.Length >= 1)
                {
                    List<DataPoint> o = new List<DataPoint>(block.Ixr.Indices.Select(j => new DataPoint(-j, currentColumnOutput.TryI(j, Double.NaN))));
                    o.RemoveAll(x => Double.IsNaN(x.YValues[0]));
                    if (tertiaryLinesDataPoints == null)
                        tertiaryLinesDataPoints = new List<List<DataPoint>>();
                    tertiaryLinesDataPoints.Add(o);
                }
            }
            // Display open, high, low, close 
            if (opvDataPoints != null)
            {
                chart.Series.Add(new Series { ChartType = SeriesChartType.Candlestick });
                foreach (var dp in opvDataPoints)
                    chart.Series[0].Points.Add(dp);
            }
            // Line series start at index 1 when a candlestick series occupies index 0, and at 0
            // otherwise.
            int chartIndex = opvDataPoints == null ? 0 : 1;
            if (mainLinesDataPoints != null)
            {
                foreach (var list in mainLinesDataPoints)
                {
                    // The slot is grown with a placeholder, which is then replaced by a configured
                    // line series.
                    if (chart.Series.Count <= chartIndex)
                        chart.Series.Add(new Series());
                    chart.Series[chartIndex] = new Series { ChartType = SeriesChartType.Line };
                    foreach (var dp in list)
                        chart.Series[chartIndex].Points.Add(dp);
                    ++chartIndex;
                }
            }
            if (secondaryLinesDataPoints != null)
            {
                // The secondary area is aligned to mainChartArea and shown only when at least one
                // of its columns had data.
                var caSecondary = chart.ChartAreas["secondaryChartArea"];
                caSecondary.AlignWithChartArea = "mainChartArea";
                caSecondary.Visible = true;
                foreach (var list in secondaryLinesDataPoints)
                {
                    if (chart.Series.Count <= chartIndex)
                        chart.Series.Add(new Series());
                    chart.Series[chartIndex] = new Series { ChartType = SeriesChartType.Line, ChartArea = "secondaryChartArea" };
                    foreach (var dp in list)
                        chart.Series[chartIndex].Points.Add(dp);
                    ++chartIndex;
                }
            }
            if (tertiaryLinesDataPoints != null)
            {
                // The tertiary area is aligned and shown under the same condition.
                var caTertiary = chart.ChartAreas["tertiaryChartArea"];
                caTertiary.AlignWithChartArea = "mainChartArea";
                caTertiary.Visible = true;
                foreach (var list in tertiaryLinesDataPoints)
                {
                    if (chart.Series.Count <= chartIndex)
                        chart.Series.Add(new Series());
                    chart.Series[chartIndex] = new Series { ChartType = SeriesChartType.Line, ChartArea = "tertiaryChartArea" };
                    foreach (var dp in list)
                        chart.Series[chartIndex].Points.Add(dp);
                    ++chartIndex;
                }
            }
            // Fits the axes to everything plotted, with a 0.05 margin.
            chart.AutoAxes(0.05);               // Automatic axes
        }

        /// <summary>
        /// Adds two fixed columns, then one column per output, then one row per CurrentRowsCount.
        /// </summary>
        private void DoGridOutput(IBlock block)
        {
            if (block == null)
                return;

            // An empty Outputs array adds no columns or rows.
            int columnsCount = block.Outputs.Length;

            // Nothing to display
            if (columnsCount < 1)
                return;

            var labels = block.BlockTypeDesctiptor.OutputLabels;

            // Setting Columns
            for (int i = -2; i < columnsCount; i++)
            {
                // Column names are the loop index, so -2 and -1 name the fixed columns. Headers
                // format the index with "00", giving "(-02) Index", "(-01) Dt", or "(07)
                // Output-07" when label 7 is missing or blank.
                var columnName = i.ToString();
                var label = columnName;
                if (i < 0) // incl first 2 fixed columns (-2:Index, -1: Dt)
                    switch (i)
                    {
                        case -2: label = "Index"; break;
                        case -1: label = "Dt"; break;
                    }
                else
                    label = labels != null && labels.Length > i && !string.IsNullOrWhiteSpace(labels[i]) ? labels[i] : string.Format("Output-{0:00}", i);
                dataGridView.Columns.Add(columnName, string.Format("({1:00}) {0}", label, i));
            }

            // Setting Rows
            var rowsQty = block.CurrentRowsCount;
            var blockOutputs = block.Outputs;
            // One row per CurrentRowsCount, dated from Ixr by row index. A cell is empty when its
            // column is null, shorter than the row, or NaN; otherwise it shows up to six decimals
            // after a decimal point, which keeps the exported CSV's columns apart.
            for (int r = 0; r < rowsQty; r++)
            {
                // The first two cells are the row index r and the date Ixr gives for index r.
                var cells = new List<object>() { r, block.Ixr.DtFromIndex(r).ToShortIsoDtStr(false) };
                for (int c = 0; c < columnsCount; c++)
                {
                    var column = blockOutputs[c];
                    object cell;
                    if (column == null || column.Length <= r || double.IsNaN(column[r]))
                        cell = null;
                    else
                        cell = string.Format(CultureInfo.InvariantCulture, "{0:0.######}", column[r]);
                    cells.Add(cell);
                }
                dataGridView.Rows.Add(cells.ToArray());
            }
        }

        /// <summary>
        /// Writes the visible grid columns in column order, separated by commas, to a file the user
        /// picks. A null cell appends nothing.
        /// </summary>
        private void SaveGridDataToFile(bool writeHeader = false)
        {
            var s = Util.SelectFile(true,
                                    null,
                                    "csv",
                                    "CSV files (*.csv)|*.csv|All files (*.*)|*.*");

            if (string.IsNullOrWhiteSpace(s))
                return;

            // CreateText overwrites an existing file at that path.
            var sw = System.IO.File.CreateText(s);
            var columns = dataGridView.Columns;
            var rows = dataGridView.Rows;
            var columnsCount = columns.Count;
            var rowCount = rows.Count;

            var sb = new StringBuilder();
            for (int c = 0; c < columnsCount; c++)
            {
                if (!columns[c].Visible)
                    continue;
                sb.Append(columns[c].HeaderText);
                sb.Append(',');
            }
            string line = sb.ToString();
            // The header text is always built, but it is written only when writeHeader is true,
            // with the trailing comma removed.
            if (writeHeader)
            {
                if (line.EndsWith(","))
                    line = line.Substring(0, line.Length - 1);
                sw.WriteLine(line);
            }
            sb.Clear();
            for (int i = 0; i < rowCount; i++)
            {
                for (int j = 0; j < columnsCount; j++)
                {
                    if (!columns[j].Visible)
                        continue;
                    sb.Append(rows[i].Cells[j].Value);
                    sb.Append(',');
                }
                line = sb.ToString();
                if (line.EndsWith(","))
                    line = line.Substring(0, line.Length - 1);
                // A row whose visible cells are all empty is skipped, e.g. three null cells give
                // ",,," which is trimmed to ",," and then dropped.
                if (line.Any(c => c != ','))
                    sw.WriteLine(line);
                sb.Clear();
            }
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// Display blocks which are not currently shown in WF control
        /// Blocks with no input assigned are attached to WF control.
        /// Links are then added for the inputs of the newly displayed blocks.
        /// </summary>
        public void DisplayUndisplayedBlocks()
        {
            // Works in two passes. All missing nodes are added first, so that a new block's links
            // can reach any source node, old or new. Only the new blocks then get links, so
            // existing blocks are not linked twice.
            if (Document != null && Document.Blocks != null)
            {
                var newBlocks = new List<IBlock>();
                foreach (var rightBlock in Document.Blocks.Where(rightBlock => !flowGraphView.HasCorrespondingNode(rightBlock)))
                {
                    flowGraphView.AddNewNode(rightBlock.FlowGraphNodeDescriptor);
                    newBlocks.Add(rightBlock);
                }
                foreach (var rightBlock in newBlocks.Where(newBlock => newBlock.Inputs != null))
                {
                    var rightFgNode = flowGraphView.GetCorrespondingNode(rightBlock);
                    for (int j = 0; j < rightBlock.Inputs.Length; j++)
                    {
                        if (rightBlock.Inputs[j] == null)
                            continue;
                        // rightConnector is this block's input j, and leftConnector is output Item2
                        // of the source block, as in LinkAdded, where the left side is the source.
                        var rightConnector = rightFgNode.InputConnectors[j];
                        var leftBlock = rightBlock.Inputs[j].Item1;
                        var leftFgNode = flowGraphView.GetCorrespondingNode(leftBlock);
                        // Item2 is the source block's output index, which picks its output
                        // connector.
                        var leftConnector = leftFgNode.OutputConnectors[rightBlock.Inputs[j].Item2];
                        flowGraphView.Model.Links.Add(new FlowGraphLink(leftConnector, rightConnector));
                    }
                }
            }
        }

        /// <summary>
        /// With designMode true, the point is a control position, such as a mouse click, converted
        /// by ControlToModel. Otherwise x and y are taken as model coordinates.
        /// </summary>
        private void CreateBlock(string blockTypeUniformName, int x, int y, bool designMode)
        {
            if (string.IsNullOrWhiteSpace(blockTypeUniformName))
                return;
            var block = BlockTypesDirectory.GetInstance().BlockFactory(blockTypeUniformName);
            if (designMode)
            {
                var pt = flowGraphView.ControlToModel(new Point(x, y));
                block.X = pt.X;
                block.Y = pt.Y;
            }
            else
            {
                block.X = x;
                block.Y = y;
            }
            Document.AttachBlock(block, -1);
            FlowGraphNodeDescriptor fgnd = block.FlowGraphNodeDescriptor;
            // Setting Object to the block lets the view's event handlers cast the node back to
            // IBlock.
            fgnd.Object = block;
            flowGraphView.AddNewNode(fgnd);
        }

        /// <summary>
        /// Edits only the first selected node. OK stores the parameters and refreshes the node's
        /// comment from ParametersString; any other result changes nothing.
        /// </summary>
        private void EditSelectedItemParameters()
        {
            if (flowGraphView.Model.SelectedNodes.Count < 1)
                return;
            var fgn = flowGraphView.Model.SelectedNodes[0];
            IBlock block = fgn.Object as IBlock;
            if (block == null)
                return;
            ParametersForm pf = new ParametersForm()
            {
                ParametersQty = block.BlockTypeDesctiptor.ParametersQty,
                ParameterNames = block.BlockTypeDesctiptor.ParameterLabels,
                Parameters = block.Parameters
            };
            if (pf.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                block.Parameters = pf.Parameters;
                flowGraphView.GetCorrespondingNode(block).Comment = block.ParametersString;
            }
        }
    }
}
