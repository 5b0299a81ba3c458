/*
 * Works the program's screens the way a user does, by clicking tool strip items, calling the flow
 * chart's mouse and key handlers and answering modal dialogs through Harness. The data source list
 * is edited on MainForm; documents are built on the flow chart, opened from files, run, stopped
 * and reset in DocumentForm. Several tests start from the example document, whose file is copied
 * and pointed at a newly added data source. A run is then driven through the Run button until
 * OutputDone, and the test inspects the plot, its customization and the grid export.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NORBEVAN.DotNet.CL.Blocks.Common;
using NORBEVAN.DotNet.WF.Forms;
using Xunit;
using static NORBEVAN.Tests.Harness;

namespace NORBEVAN.Tests
{
    /// <summary>
    /// The screens' jobs, through the buttons and dialogs a user works.
    /// </summary>
    public class FormTests
    {
        /// <summary>
        /// Answers a file dialog: the path goes into the first editable drop-down combo box, the
        /// file name box, and the button pressed is Save when the title starts with Save, Open
        /// otherwise.
        /// </summary>
        private static Func<Form, string> FileDialogAnswer(string file)
        {
            return dialog =>
            {
                AllControls(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                return dialog.Text.StartsWith("Save") ? "Save" : "Open";
            };
        }

        /// <summary>
        /// The example document with its data source, opened in a new document form.
        /// </summary>
        private static DocumentForm OpenExample()
        {
            // The examples folder sits five directory levels above the test assembly.
            var examples = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Harness).Assembly.Location), "../../../../../examples"));
            var ds = AddDatasource(DsType.NorbevanCsv, Path.Combine(examples, "eurusd_d01.csv"));
            var file = TempFile(".xml");
            // The copy names the newly added data source in place of value="example", so the
            // document reads the example CSV through MainForm's data source list.
            File.WriteAllText(file, File.ReadAllText(Path.Combine(examples, "example.xml")).Replace("value=\"example\"", "value=\"" + ds + "\""));
            var form = new DocumentForm(file, Main);
            form.Show();
            return form;
        }

        private static void RunToOutput(DocumentForm form)
        {
            // Unlike Harness.Run this goes through the Run button and its review, and waits for
            // OutputDone rather than for the document to stop being busy.
            Click(form, "runToolStripButton");
            Pump(() => form.OutputDone);
        }

        [Fact]
        public void DatasourcesAreAddedEditedMadeDefaultAndRemoved() => OnUiThread(() =>
        {
            using (var main = new MainForm())
            {
                main.Show();
                Click(main, "datasourcesToolStripButton");
                var form = main.MdiChildren.OfType<DatasourcesForm>().Single();
                var name = Field<TextBox>(form, "dsNameTextBox");
                var type = Field<ComboBox>(form, "dsTypeComboBox");
                var ss = Field<TextBox>(form, "dsSsTextBox");
                var list = Field<ListBox>(form, "listBox");
                // The type combo box lists every DsType value, in enum order.
                Assert.Equal(Enum.GetValues(typeof(DsType)).Cast<object>(), type.Items.Cast<object>());

                // Adding with an empty name is refused with a message box and adds nothing.
                var refused = AnsweringDialogs(() => Click(form, "addDsToolStripButton"), dialog => "OK");
                Assert.Contains("Please specify the new datasource record name", refused.Single());
                Assert.Empty(main.Datasources);

                name.Text = "first"; type.SelectedItem = DsType.NorbevanCsv; ss.Text = "a.csv";
                Click(form, "addDsToolStripButton");
                name.Text = "second"; type.SelectedItem = DsType.NorbevanSqLite; ss.Text = "Data Source=b.db";
                Click(form, "addDsToolStripButton");
                Assert.Equal(new[] { "first", "second" }, main.Datasources.Select(d => d.Name));
                // The first record added is the default, and adding the second does not move it.
                Assert.Same(main.Datasources[0], main.DefaultDs);

                list.SelectedIndex = 0;
                name.Text = "renamed"; type.SelectedItem = DsType.MetaStockCsv;
                // Edit overwrites the selected record with the fields' current name and type.
                Click(form, "editDsToolStripButton");
                Assert.Equal("renamed", main.Datasources[0].Name);
                Assert.Equal(DsType.MetaStockCsv, main.Datasources[0].Type);

                list.SelectedIndex = 1;
                Click(form, "setDefaultDsToolStripButton");
                Assert.Same(main.Datasources[1], main.DefaultDs);

                list.SelectedIndex = 1;
                // Removing the default record, confirmed with Yes, leaves no default, and the
                // status label shows it.
                AnsweringDialogs(() => Click(form, "removeDsToolStripButton"), dialog => "Yes");
                Assert.Equal(new[] { "renamed" }, main.Datasources.Select(d => d.Name));
                Assert.Null(main.DefaultDs);
                Assert.Equal("Default: none", Field<ToolStripStatusLabel>(form, "toolStripStatusLabel1").Text);
            }
        });

        [Fact]
        public void NewAndOpenOpenDocuments() => OnUiThread(() =>
        {
            var document = new Document();
            Attach(document, "sma", "3");
            var file = TempFile(".xml");
            document.SerializeToFile(file);
            using (var main = new MainForm())
            {
                main.Show();
                Click(main, "newToolStripButton");
                AnsweringDialogs(() => Click(main, "openToolStripButton"), FileDialogAnswer(file));

                var documents = main.MdiChildren.OfType<DocumentForm>().ToList();
                // MdiChildren lists the new document before the opened one.
                Assert.Equal(2, documents.Count);
                Assert.Empty(documents[0].Document.Blocks);
                Assert.Equal(file, documents[1].Document.SourceFile);
                Assert.Equal("3", documents[1].Document.Blocks.Single().Parameters[0]);
            }

            // A file that fails to load asks to retry; Cancel gives an untitled document, hooked
            // to its form once.
            var broken = TempFile(".xml");
            // The block element carries nothing but its type, and loading the file fails.
            File.WriteAllText(broken, "<norbevanDocument><block type=\"sma\"/></norbevanDocument>");
            DocumentForm form = null;
            // The constructor itself shows the retry dialog, so the form is assigned inside the
            // action whose dialogs are answered.
            var seen = AnsweringDialogs(() => form = new DocumentForm(broken, Main), dialog => "Cancel");
            using (form)
            {
                Assert.Contains("Error loading document", seen.Single());
                Assert.Null(form.Document.SourceFile);
                // The event's backing field is read by reflection to count its handlers.
                Assert.Single(Field<Delegate>(form.Document, "RunWorkerCompleted").GetInvocationList());
            }
        });

        [Fact]
        public void AMaximizedDocumentsToolStripMergesIntoTheMainOne() => OnUiThread(() =>
        {
            using (var main = new MainForm())
            {
                main.Show();
                Click(main, "newToolStripButton");
                var form = main.MdiChildren.OfType<DocumentForm>().Single();
                var mainStrip = Field<ToolStrip>(main, "toolStrip");
                // Maximizing merges the child's tool strip items into the main strip; restoring
                // removes them, back to the same count.
                var ownItems = mainStrip.Items.Count;

                form.WindowState = FormWindowState.Maximized;
                Assert.True(mainStrip.Items.Count > ownItems);
                form.WindowState = FormWindowState.Normal;
                Assert.Equal(ownItems, mainStrip.Items.Count);
            }
        });

        [Fact]
        public void BlocksArePlacedLinkedMovedAndDeletedOnTheFlowChart() => OnUiThread(() =>
        {
            using (var form = new DocumentForm(null, Main))
            {
                form.Show();
                var view = Field<FlowGraph.FlowGraphView>(form, "flowGraphView");
                var types = Field<ToolStripComboBox>(form, "blockTypeToolStripComboBox");
                // OnMouseClick and the other handlers are protected Control methods, so they are
                // invoked by reflection with a made-up MouseEventArgs.
                Action<MouseButtons, string, int, int> mouse = (button, what, x, y) =>
                    Call(view, what, new MouseEventArgs(button, 1, x, y, 0));

                types.SelectedItem = "input";
                // A left click on empty space places a block of the type chosen in the combo box
                // at the clicked point.
                mouse(MouseButtons.Left, "OnMouseClick", 50, 50);
                types.SelectedItem = "sma";
                mouse(MouseButtons.Left, "OnMouseClick", 300, 50);
                var input = form.Document.Blocks[0];
                var sma = form.Document.Blocks[1];
                Assert.Equal("input", input.BlockTypeDesctiptor.UniformName);
                Assert.Equal(new[] { 300, 50 }, new[] { sma.X, sma.Y });
                Assert.True(view.HasCorrespondingNode(input) && view.HasCorrespondingNode(sma));

                // From input's Clv (right edge, fourth row) to sma's Raw (left edge, first row).
                mouse(MouseButtons.Left, "OnMouseDown", 160, 50 + 30 + 3 * 16 + 4);
                // Down at (160, 132), that is 50 + 110 and 50 + 30 + 3 * 16 + 4, hits the fourth
                // output row; up at (300, 84) hits the first input row.
                mouse(MouseButtons.None, "OnMouseMove", 250, 80);
                mouse(MouseButtons.Left, "OnMouseUp", 300, 50 + 30 + 4);
                Assert.Same(input, sma.Inputs[0].Item1);
                Assert.Equal(3, sma.Inputs[0].Item2);

                // A new link into the taken input replaces the old one: Opv instead of Clv.
                mouse(MouseButtons.Left, "OnMouseDown", 160, 50 + 30 + 4);
                mouse(MouseButtons.Left, "OnMouseUp", 300, 50 + 30 + 4);
                Assert.Equal(0, sma.Inputs[0].Item2);

                // Dragging from inside sma by (20, 40) moves it from (300, 50) to (320, 90) and
                // leaves it selected for the Delete key below.
                mouse(MouseButtons.Left, "OnMouseDown", 320, 60);
                mouse(MouseButtons.None, "OnMouseMove", 340, 100);
                mouse(MouseButtons.Left, "OnMouseUp", 340, 100);
                Assert.Equal(new[] { 320, 90 }, new[] { sma.X, sma.Y });

                var file = TempFile(".xml");
                form.Document.SerializeToFile(file);
                // Reopening the saved file rebuilds a node per block and the single link, from
                // input's output 0 to sma's input 0, at sma's moved position.
                using (var reopened = new DocumentForm(file, Main))
                {
                    var reopenedView = Field<FlowGraph.FlowGraphView>(reopened, "flowGraphView");
                    Assert.True(reopened.Document.Blocks.All(reopenedView.HasCorrespondingNode));
                    var link = reopenedView.Model.Links.Single();
                    Assert.Equal(new[] { 0, 0 }, new[] { link.LeftConnector.Index, link.RightConnector.Index });
                    Assert.Equal(320, link.RightConnector.Node.X);
                }

                // Delete removes the selected block and clears that block's own input link.
                Call(view, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                Assert.Equal(new[] { input }, form.Document.Blocks);
                Assert.Null(sma.Inputs[0]);

                // With autoAdd false the node is built without being placed in the view; the input
                // type gets no input connectors and six outputs.
                var node = BlockTypesDirectory.GetInstance().FlowGraphNodeFactory("InputBlock", 10, 10, view, autoAdd: false);
                Assert.Empty(node.InputConnectors);
                Assert.Equal(6, node.OutputConnectors.Length);
            }
        });

        [Fact]
        public void DoubleClickingABlockEditsItsParameters() => OnUiThread(() =>
        {
            using (var form = new DocumentForm(null, Main))
            {
                form.Show();
                var view = Field<FlowGraph.FlowGraphView>(form, "flowGraphView");
                Field<ToolStripComboBox>(form, "blockTypeToolStripComboBox").SelectedItem = "mppm";
                Call(view, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 50, 50, 0));
                var mppm = form.Document.Blocks.Single();
                // The press and release at (60, 60), inside the node placed at (50, 50), select it
                // for the double click.
                Call(view, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 60, 60, 0));
                Call(view, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 60, 60, 0));

                string[] labels = null;
                // Double-clicking the selected block opens a dialog with one label and text box
                // per parameter.
                AnsweringDialogs(() => Call(view, "OnDoubleClick", EventArgs.Empty), dialog =>
                {
                    labels = AllControls(dialog).OfType<Label>().Select(l => l.Text).ToArray();
                    Find<TextBox>(dialog, "parameterTextBox0").Text = "20";
                    Find<TextBox>(dialog, "parameterTextBox2").Text = "1";
                    return "OK";
                });

                Assert.Equal(new[] { "n", "ρ", "Δt" }, labels);
                // The untouched middle box gives an empty string, and the node's comment shows the
                // type name with the parameters joined by commas.
                Assert.Equal(new[] { "20", "", "1" }, mppm.Parameters);
                Assert.Equal("mppm(20,,1)", view.GetCorrespondingNode(mppm).Comment);

                // Cancel discards the edit, so the first parameter stays 20.
                AnsweringDialogs(() => Call(view, "OnDoubleClick", EventArgs.Empty), dialog =>
                {
                    Find<TextBox>(dialog, "parameterTextBox0").Text = "30";
                    return "Cancel";
                });
                Assert.Equal("20", mppm.Parameters[0]);
            }
        });

        [Fact]
        public void AMisconfiguredDocumentIsNotRun() => OnUiThread(() =>
        {
            using (var form = new DocumentForm(null, Main))
            {
                form.Show();
                var sma = Attach(form.Document, "sma", "5");
                // The Run button reviews the blocks first; with sma unwired it shows a message and
                // starts nothing.
                var seen = AnsweringDialogs(() => Click(form, "runToolStripButton"), dialog => "OK");
                Assert.Contains("not configured correctly", seen.Single());
                Assert.False(sma.IsBusy || sma.IsReady);
            }
        });

        [Fact]
        public void StopCancelsTheRunningBlocks() => OnUiThread(() =>
        {
            using (var form = new DocumentForm(null, Main))
            {
                form.Show();
                var values = Enumerable.Range(0, 20000).Select(i => (double)(i % 7)).ToArray();
                var input = Series(form.Document, values);
                var stdev = Attach(form.Document, "stdev", "10000");
                Wire(stdev, 0, input, 3);

                Click(form, "runToolStripButton");
                // Stop is clicked only once stdev is busy, so the run is cut off mid-work and the
                // cancelled block leaves its output empty.
                Pump(() => stdev.IsBusy);
                Click(form, "stopToolStripButton");
                // The document gets at most five seconds to settle after Stop.
                Pump(() => !form.Document.IsBusy, 5000);

                Assert.Empty(stdev.Outputs[0]);
            }
        });

        [Fact]
        public void TheRunFillsThePlotWithDatedLabelsAndResetClearsIt() => OnUiThread(() =>
        {
            using (var form = OpenExample())
            {
                var document = form.Document;
                var stdev = Attach(document, "stdev", "5");
                // Close (output 3) of the example's first block feeds a new stdev, whose result
                // goes to input 12 of the third block.
                Wire(stdev, 0, document.Blocks[0], 3);
                Wire(document.Blocks[2], 12, stdev, 0);
                RunToOutput(form);

                var chart = form.chart;
                // The bars plot as candlesticks and the other series as lines, the stdev line
                // alone in the secondary area, which becomes visible.
                Assert.Equal(new[] { "Candlestick", "Line", "Line" }, chart.Series.Select(s => s.ChartType.ToString()));
                Assert.Equal(new[] { "mainChartArea", "mainChartArea", "secondaryChartArea" }, chart.Series.Select(s => s.ChartArea));
                Assert.True(chart.ChartAreas["secondaryChartArea"].Visible);
                // 2020-01-06, the oldest bar, as high, low, open and close.
                Assert.Equal(new[] { 1.1160, 1.1101, 1.1150, 1.1129 }, chart.Series[0].Points.Single(p => p.XValue == -39).YValues.Select(y => Math.Round(y, 4)));

                var labels = new System.Collections.Generic.List<string>();
                // Painting the chart into a bitmap raises FormatNumber for each axis label,
                // recorded as axis name and text; X labels pair the bar index with its date, -39
                // the oldest and 0 the newest.
                chart.FormatNumber += (sender, e) => labels.Add(((System.Windows.Forms.DataVisualization.Charting.Axis)sender).AxisName + " " + e.LocalizedValue);
                using (var bitmap = new System.Drawing.Bitmap(chart.Width, chart.Height))
                using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
                    Call(chart, "OnPaint", new PaintEventArgs(graphics, chart.ClientRectangle));
                Assert.Contains("X [-39] 2020-01-06t00:00", labels);
                Assert.Contains("X [0] 2020-02-28t00:00", labels);

                // Reset empties the plot and grid, clears OutputDone and takes every block out of
                // its ready state.
                Click(form, "resetToolStripButton");
                Assert.Empty(chart.Series);
                Assert.Equal(0, form.dataGridView.Rows.Count);
                Assert.False(form.OutputDone);
                Assert.DoesNotContain(document.Blocks, b => b.IsReady);
            }
        });

        [Fact]
        public void CustomizePlotSetsTheAxesAndAutoLayoutFitsThemAgain() => OnUiThread(() =>
        {
            using (var form = OpenExample())
            {
                // Before a run there is no data to show.
                AnsweringDialogs(() => Click(form, "customizePlotToolStripButton"), dialog =>
                {
                    Assert.Equal("NaN", Find<TextBox>(dialog, "minXDataTextBox").Text);
                    Assert.Equal("", Find<TextBox>(dialog, "minY0DataTextBox").Text);
                    return "Cancel";
                });
                RunToOutput(form);
                var area = form.chart.ChartAreas[0];
                // Kept to compare with the fit Auto layout computes at the end.
                var fittedMinimum = area.AxisY.Minimum;

                AnsweringDialogs(() => Click(form, "customizePlotToolStripButton"), dialog =>
                {
                    // After the run the X data range starts at -39; plot boxes left empty keep
                    // their automatic limit.
                    Assert.Equal("-39", Find<TextBox>(dialog, "minXDataTextBox").Text);
                    Assert.Equal("", Find<TextBox>(dialog, "minY1PlotTextBox").Text);
                    Find<TextBox>(dialog, "minXPlotTextBox").Text = "-20";
                    Find<TextBox>(dialog, "maxXPlotTextBox").Text = "-5";
                    Find<TextBox>(dialog, "minY0PlotTextBox").Text = "1.05";
                    Find<TextBox>(dialog, "maxY0PlotTextBox").Text = "1.15";
                    return "OK";
                });
                // The X limits set for the main area also reach the area at index 2.
                Assert.Equal(new[] { -20.0, -5, 1.05, 1.15 }, new[] { area.AxisX.Minimum, area.AxisX.Maximum, area.AxisY.Minimum, area.AxisY.Maximum });
                Assert.Equal(-20.0, form.chart.ChartAreas[2].AxisX.Minimum);

                // A series with no points, first in its area, leaves the fit to the others.
                form.chart.Series.Insert(0, new System.Windows.Forms.DataVisualization.Charting.Series { ChartArea = "mainChartArea" });
                // Auto layout fits the axes to the data again: X back to -39 to 0 and Y to the
                // minimum fitted after the run.
                Click(form, "autoAdjustPlotToolStripButton");
                Assert.Equal(new[] { -39.0, 0, fittedMinimum }, new[] { area.AxisX.Minimum, area.AxisX.Maximum, area.AxisY.Minimum });
            }
        });

        // The exported numbers keep their decimal point where the culture writes a comma.
        [Fact]
        public void TheGridIsCustomizedAndExported() => OnUiThread(() => WithDecimalComma(() =>
        {
            using (var form = OpenExample())
            {
                RunToOutput(form);
                var columns = form.dataGridView.Columns;
                // Columns 0 and 1 hold the index and date, so output k sits in column k + 2, here
                // output 6 in column 8.
                Assert.Equal("(06) Output-06", columns[8].HeaderText);

                AnsweringDialogs(() => Click(form, "adjustGridToolStripButton"), dialog =>
                {
                    foreach (var hidden in new[] { "checkBox01", "checkBox02", "checkBox03", "checkBox04", "checkBox05" })
                        Find<CheckBox>(dialog, hidden).Checked = false;
                    Find<TextBox>(dialog, "textBox00").Text = " Open ";
                    Find<TextBox>(dialog, "textBox06").Text = "Sma";
                    return "OK";
                });
                // The header text is trimmed, and unchecked columns are hidden.
                Assert.Equal("Open", columns[2].HeaderText);
                Assert.False(columns[3].Visible);

                var file = TempFile(".csv");
                // Export writes only the visible columns, under their shown headers.
                AnsweringDialogs(() => Click(form, "exportGridToolStripButton"), FileDialogAnswer(file));

                var lines = File.ReadAllLines(file);
                Assert.Equal("(-02) Index,(-01) Dt,Open,Sma", lines[0]);
                // The first row is the newest bar at index 0; the file holds the header and 36
                // rows.
                Assert.Equal("0,2020-02-28t00:00,1.0903,1.09076", lines[1]);
                Assert.Equal(37, lines.Length);
            }
        }));
    }
}
