/*
 * An MDI child window that edits one flow chart of connected blocks and shows the output of a run
 * as a chart and as a grid. Events from the flow graph view are mirrored onto the Document's
 * blocks: a new link sets the right block's input to the left block's output, a removed link
 * clears that input, a move copies the coordinates, and a removed node detaches its block. Toolbar
 * buttons save, reload, reset, run and stop the document, and its completion event passes an
 * output block to DoOutput in the internals part. While the form is maximized its toolbar is
 * merged into the main form's, and it is unmerged again when the form leaves that state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using NORBEVAN.DotNet.CL.Blocks.Common;
using NORBEVAN.DotNet.CL.Exceptions;
using NORBEVAN.DotNet.CL.IO;
using NORBEVAN.DotNet.CL.Utilities.Charting;
using NORBEVAN.DotNet.CL.Utilities.Misc;
using NORBEVAN.DotNet.CL.Utilities.Time;
using FlowGraph;
using FlowGraph.EventArguments;
using Util = NORBEVAN.DotNet.CL.Utilities.Misc.Util;

namespace NORBEVAN.DotNet.WF.Forms
{
    public partial class DocumentForm : Form, IFormWithToolStrip, IOhlcviReaderProvider
    {
        /// <summary>
        /// Starts as Minimized, so the first Resize that shows the form counts as a state change.
        /// Resize compares against this value so that merging and unmerging happen only on
        /// transitions.
        /// </summary>
        private FormWindowState _lastWindowState = FormWindowState.Minimized;

        /// <summary>
        /// Constructor
        /// </summary>
        public DocumentForm(string s = null, MainForm mainForm = null)
        {
            // DocumentForm_Load sizes the form from MdiParent, and the MainForm property casts it,
            // so both expect the parent to be set here.
            if (mainForm != null)
                MdiParent = mainForm;

            InitializeComponent();

            // Block types (use comboBox at instanced toolstrip so as to overcome local instance)
            blockTypeToolStripComboBox.Items.Add(string.Empty);
            // Each registered block type adds its UniformName, which is the same key CreateBlock
            // later passes to BlockFactory.
            foreach (var e in BlockTypesDirectory.GetInstance().BlockTypes)
                blockTypeToolStripComboBox.Items.Add(e.UniformName);

            // A placeholder that LoadDocument replaces with a loaded or untitled document, which
            // it then hooks to this form.
            Document = new Document(null);
            LoadDocument(s);
        }

        /// <summary>
        /// Sizes the child to 85% of the parent's client area using integer arithmetic, e.g. a 1000
        /// by 600 area gives 850 by 510.
        /// </summary>
        private void DocumentForm_Load(object sender, EventArgs e)
        {
            this.Width = MdiParent.ClientRectangle.Width * 85 / 100;
            this.Height = MdiParent.ClientRectangle.Height * 85 / 100;
        }

        private void DocumentForm_Resize(object sender, EventArgs e)
        {
            // Acts only when WindowState differs from the last Resize, because Resize also fires
            // for plain size changes.
            if (WindowState != _lastWindowState)
            {
                if (WindowState == FormWindowState.Maximized)
                    MainForm.MergeToolStripWith(this);

                // Leaving Maximized for Normal or Minimized gives the toolbar back to this form.
                if (_lastWindowState == FormWindowState.Maximized &&
                    (WindowState == FormWindowState.Normal || WindowState == FormWindowState.Minimized))
                    MainForm.UnMergeToolStrip();

                _lastWindowState = WindowState;
            }
        }

        private void saveToolStripButton_Click(object sender, EventArgs e)
        {
            SaveCurrentDocument();
        }

        private void saveAsToolStripButton_Click(object sender, EventArgs e)
        {
            SaveCurrentDocumentAs();
        }

        private void resetToolStripButton_Click(object sender, EventArgs e)
        {
            // Validate Document object
            if (Document == null)
                return;

            // Check it's not busy
            if (Document.IsBusy)
            {
                // A reset is refused while Document.IsBusy reports a run in progress.
                MessageBox.Show("Can't reset a document when it is being ran",
                                "Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return;
            }

            // Reset visualization
            chart.Reset();
            dataGridView.Reset();

            // Set back to original state
            Document.Reset();

            // There's no output to plot
            OutputDone = false;
        }

        /// <summary>
        /// SourceFile is read before UnloadDocument and then reloaded. If it is null, LoadDocument
        /// produces a new untitled document instead.
        /// </summary>
        private void reloadToolStripButton_Click(object sender, EventArgs e)
        {
            // Reset visualization
            chart.Reset();
            dataGridView.Reset();

            // Unload document and then reload from original file
            var source = Document.SourceFile;
            UnloadDocument();
            LoadDocument(source);

            // There's no output to plot
            OutputDone = false;
        }

        /// <summary>
        /// Runs only when there is at least one non-null block and InvalidBlocksReview is null. The
        /// result of InitiateExecution comes back through Document_RunWorkerCompleted.
        /// </summary>
        private void runToolStripButton_Click(object sender, EventArgs e)
        {
            // Validate Document object
            if (Document == null || Document.Blocks.Count(b => b != null) < 1)
                return;

            // Review document validity
            if (Document.InvalidBlocksReview == null)
                Document.InitiateExecution();
            else
            {
                MessageBox.Show("Some blocks or data sources are not configured correctly. " +
                                "Please review your flow chart and data sources.",
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        private void stopToolStripButton_Click(object sender, EventArgs e)
        {
            // Asks the running execution to cancel.
            Document.CancelAsync();
        }

        private void customizePlotToolStripButton_Click(object sender, EventArgs e)
        {
            // The dialog receives this form so it can reach the public chart field. It is disposed
            // afterwards because a form shown with ShowDialog is not disposed when it closes.
            var form = new CustomizePlotForm(this);
            form.ShowDialog();
            form.Dispose();
        }

        private void autoAdjustPlotToolStripButton_Click(object sender, EventArgs e)
        {
            // Refits the axes with a 0.05 margin, the same call DoPlotOutput makes after plotting.
            chart.AutoAxes(0.05);
        }

        private void flowGraphView_MouseClick(object sender, MouseEventArgs e)
        {
            // A click places a block only while a type is selected, and clearing the box
            // afterwards makes each selection create one block. e.X and e.Y are control
            // coordinates, which CreateBlock converts to model space because designMode is true.
            if (!string.IsNullOrWhiteSpace(blockTypeToolStripComboBox.Text))
            {
                CreateBlock(blockTypeToolStripComboBox.Text, e.X, e.Y, true);
                blockTypeToolStripComboBox.Text = string.Empty;
            }
        }

        private void flowGraphView_DoubleClick(object sender, EventArgs e)
        {
            EditSelectedItemParameters();
        }

        /// <summary>
        /// The left connector is the source output and the right connector is the destination
        /// input. The destination block stores its input index paired with the source block and the
        /// source's output index. Nodes whose Object is not an IBlock are ignored.
        /// </summary>
        private void flowGraphView_LinkAdded(object sender, FlowGraphViewLinkEventArgs e)
        {
            var leftConnector = e.Link.LeftConnector;
            var leftFgNode = leftConnector.Node; var leftIndex = leftConnector.Index;
            var leftBlock = leftFgNode.Object as IBlock;
            var rightConnector = e.Link.RightConnector;
            var rightFgNode = rightConnector.Node; var rightIndex = rightConnector.Index;
            var rightBlock = rightFgNode.Object as IBlock;

            if (leftBlock != null && rightBlock != null)
                rightBlock.SetInput(rightIndex, new Tuple<IBlock, int>(leftBlock, leftIndex));
        }

        /// <summary>
        /// Only the destination side stores a connection, so removing a link just clears that input
        /// slot.
        /// </summary>
        private void flowGraphView_LinkRemoved(object sender, FlowGraphViewLinkEventArgs e)
        {
            var rightConnector = e.Link.RightConnector;
            var rightFgNode = rightConnector.Node; var rightIndex = rightConnector.Index;
            var rightBlock = rightFgNode.Object as IBlock;

            if (rightBlock != null)
                rightBlock.UnsetInput(rightIndex);
        }

        private void flowGraphView_NodeMoved(object sender, FlowGraphViewNodeEventArgs e)
        {
            var block = e.Node.Object as IBlock;
            
            if (block == null)
                return;

            // Copies the node's position into the block so that the model follows the dragged
            // node.
            block.X = e.Node.X;
            block.Y = e.Node.Y;
        }

        private void flowGraphView_NodeRemoved(object sender, FlowGraphViewNodeEventArgs e)
        {
            var block = e.Node.Object as IBlock;
            
            // Deleting a node in the view removes its block from the Document.
            if (block != null)
                Document.DetachBlock(block);
        }

        private void chart_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Y axis labels get at most six decimals, e.g. 0.1234567 shows as 0.123457. X axis labels
        /// get the point's index plus its date.
        /// </summary>
        private void chart_FormatNumber(object sender, FormatNumberEventArgs e)
        {
            var axis = sender as Axis;
            
            if (axis == null)
                return;

            string axisName = axis.AxisName.ToString();

            if (e.ElementType == ChartElementType.AxisLabels && e.ValueType == ChartValueType.Double && axisName.Contains('Y'))
            {
                e.LocalizedValue = string.Format("{0:0.######}", e.Value);
            }
            else if (e.ElementType == ChartElementType.AxisLabels && e.ValueType == ChartValueType.Double && axisName.Contains('X'))
            {
                var ixr = Document != null ? Document.Ixr : null;
                // Points are plotted at X = -index, so the absolute value recovers the index: a
                // label at -12 looks up index 12 and shows "[-12] " followed by that index's date.
                // Labels whose index the Ixr does not contain keep their default text.
                var index = Math.Abs(Convert.ToInt32(e.Value));
                var dateStr = ixr != null && ixr.Contains(index) ? ixr.DtFromIndex(index).ToShortIsoDtStr(false) : null;

                if (!string.IsNullOrWhiteSpace(dateStr))
                    e.LocalizedValue = string.Format("[{0:0.######}] {1}", e.Value, dateStr);
            }
        }

        protected void Document_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        protected void Document_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The Result must be a Tuple of a block and an object whose block is non-null, or a
            // NullReferenceException is thrown. Only blocks whose descriptor marks them as output
            // blocks lead to DoOutput.
            var tuple = e.Result as Tuple<IBlock, object>;
            if (tuple == null) throw new NullReferenceException();
            var block = tuple.Item1;
            if (block == null) throw new NullReferenceException();
            if (block.BlockTypeDesctiptor.IsOutputBlock)
                DoOutput(block);
        }


        private void plotOutputStatusStrip1_Paint(object sender, PaintEventArgs e)
        {
            // Every repaint of the plot status strip runs the chart layout again.
            chart.AutoLayout();
        }

        private void customizeGridToolStripButton_Click(object sender, EventArgs e)
        {
            // Disposed after closing for the same reason as the plot dialog.
            var form = new CustomizeGridForm(this);
            form.ShowDialog();
            form.Dispose();
        }

        private void exportGridToolStripButton_Click(object sender, EventArgs e)
        {
            // Exports with a header row of the visible column titles.
            SaveGridDataToFile(true);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ChartArea chartArea1 = new ChartArea();
            ChartArea chartArea2 = new ChartArea();
            ChartArea chartArea3 = new ChartArea();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentForm));
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.label = new System.Windows.Forms.Label();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.flowChartTabPage = new System.Windows.Forms.TabPage();
            this.flowGraphView = new FlowGraph.FlowGraphView();
            this.flowChartStatusStrip1 = new System.Windows.Forms.StatusStrip();
            this.plotOutputTabPage = new System.Windows.Forms.TabPage();
            this.chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.plotOutputStatusStrip1 = new System.Windows.Forms.StatusStrip();
            this.gridOutputTabPage = new System.Windows.Forms.TabPage();
            this.gridOutputStatusStrip = new System.Windows.Forms.StatusStrip();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.runToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.newBlockToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.customizePlotToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveAsToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.reloadToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.resetToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.stopToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.blockTypeToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.autoAdjustPlotToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.adjustGridToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.exportGridToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.tabControl.SuspendLayout();
            this.flowChartTabPage.SuspendLayout();
            this.plotOutputTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
            this.gridOutputTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip
            // 
            this.statusStrip.Location = new System.Drawing.Point(0, 371);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(912, 22);
            this.statusStrip.TabIndex = 1;
            // 
            // label
            // 
            this.label.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label.Location = new System.Drawing.Point(3, 3);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(898, 314);
            this.label.TabIndex = 2;
            this.label.Text = "Document visualization to be shown here\r\n(feature unavailable)";
            this.label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.flowChartTabPage);
            this.tabControl.Controls.Add(this.plotOutputTabPage);
            this.tabControl.Controls.Add(this.gridOutputTabPage);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 25);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(912, 346);
            this.tabControl.TabIndex = 3;
            // 
            // flowChartTabPage
            // 
            this.flowChartTabPage.Controls.Add(this.flowGraphView);
            this.flowChartTabPage.Controls.Add(this.flowChartStatusStrip1);
            this.flowChartTabPage.Controls.Add(this.label);
            this.flowChartTabPage.Location = new System.Drawing.Point(4, 22);
            this.flowChartTabPage.Name = "flowChartTabPage";
            this.flowChartTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.flowChartTabPage.Size = new System.Drawing.Size(904, 320);
            this.flowChartTabPage.TabIndex = 0;
            this.flowChartTabPage.Text = "Flow chart";
            this.flowChartTabPage.UseVisualStyleBackColor = true;
            // 
            // flowGraphView
            // 
            this.flowGraphView.BackColor = Color.FromArgb(67, 65, 64);
            this.flowGraphView.ConnectorFillColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.flowGraphView.ConnectorFillSelectedColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.flowGraphView.ConnectorHitZoneBleed = 2;
            this.flowGraphView.ConnectorOutlineColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.flowGraphView.ConnectorOutlineSelectedColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.flowGraphView.ConnectorTextColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.flowGraphView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowGraphView.DrawShadow = true;
            this.flowGraphView.GridAlpha = ((byte)(32));
            this.flowGraphView.GridPadding = 256;
            this.flowGraphView.IsEditable = true;
            this.flowGraphView.LinkColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.flowGraphView.LinkEditableColor = System.Drawing.Color.FromArgb(64, 255, 0);
            this.flowGraphView.LinkHardness = 2F;
            this.flowGraphView.LinkVisualStyle = FlowGraph.Enums.LinkVisualStyle.Bezier;
            this.flowGraphView.Location = new System.Drawing.Point(3, 3);
            this.flowGraphView.Name = "flowGraphView";
            this.flowGraphView.NodeCommentZoomTreshold = 0F;
            this.flowGraphView.NodeConnectorFont = new System.Drawing.Font("Tahoma", 7F);
            this.flowGraphView.NodeFillColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.flowGraphView.NodeFillSelectedColor = System.Drawing.Color.FromArgb(160, 128, 100);
            this.flowGraphView.NodeHeaderColor = System.Drawing.Color.FromArgb(128, 0, 0, 0);
            this.flowGraphView.NodeHeaderSize = 24;
            this.flowGraphView.NodeLabelsZoomTreshold = 0.8F;
            this.flowGraphView.NodeOutlineColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.flowGraphView.NodeOutlineSelectedColor = System.Drawing.Color.FromArgb(192, 160, 128);
            this.flowGraphView.NodeScaledConnectorFont = new System.Drawing.Font("Tahoma", 7F);
            this.flowGraphView.NodeScaledTitleFont = new System.Drawing.Font("Tahoma", 8F);
            this.flowGraphView.NodeTextColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.flowGraphView.NodeTextShadowColor = System.Drawing.Color.FromArgb(128, 0, 0, 0);
            this.flowGraphView.NodeTitleFont = new System.Drawing.Font("Tahoma", 8F);
            this.flowGraphView.NodeTitleZoomThreshold = 0.5F;
            this.flowGraphView.SelectionFillColor = System.Drawing.Color.FromArgb(64, 128, 90, 30);
            this.flowGraphView.SelectionOutlineColor = System.Drawing.Color.FromArgb(192, 255, 180, 60);
            this.flowGraphView.ShowDebugData = false;
            this.flowGraphView.ShowGrid = true;
            this.flowGraphView.Size = new System.Drawing.Size(898, 292);
            this.flowGraphView.SmoothBehavior = false;
            this.flowGraphView.TabIndex = 6;
            this.flowGraphView.NodeMoved += new FlowGraph.EventDelegates.FlowGraphViewNodeEventHandler(this.flowGraphView_NodeMoved);
            this.flowGraphView.NodeRemoved += new FlowGraph.EventDelegates.FlowGraphViewNodeEventHandler(this.flowGraphView_NodeRemoved);
            this.flowGraphView.LinkAdded += new FlowGraph.EventDelegates.FlowGraphViewLinkEventHandler(this.flowGraphView_LinkAdded);
            this.flowGraphView.LinkRemoved += new FlowGraph.EventDelegates.FlowGraphViewLinkEventHandler(this.flowGraphView_LinkRemoved);
            this.flowGraphView.DoubleClick += new System.EventHandler(this.flowGraphView_DoubleClick);
            this.flowGraphView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.flowGraphView_MouseClick);
            // 
            // flowChartStatusStrip1
            // 
            this.flowChartStatusStrip1.Location = new System.Drawing.Point(3, 295);
            this.flowChartStatusStrip1.Name = "flowChartStatusStrip1";
            this.flowChartStatusStrip1.Size = new System.Drawing.Size(898, 22);
            this.flowChartStatusStrip1.TabIndex = 5;
            // 
            // plotOutputTabPage
            // 
            this.plotOutputTabPage.Controls.Add(this.chart);
            this.plotOutputTabPage.Controls.Add(this.plotOutputStatusStrip1);
            this.plotOutputTabPage.Location = new System.Drawing.Point(4, 22);
            this.plotOutputTabPage.Name = "plotOutputTabPage";
            this.plotOutputTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.plotOutputTabPage.Size = new System.Drawing.Size(904, 320);
            this.plotOutputTabPage.TabIndex = 1;
            this.plotOutputTabPage.Text = "Output plot";
            this.plotOutputTabPage.UseVisualStyleBackColor = true;
            // 
            // chart
            // 
            chartArea1.Name = "mainChartArea";
            chartArea2.AlignWithChartArea = "mainChartArea";
            chartArea2.Name = "secondaryChartArea";
            chartArea2.Visible = false;
            chartArea3.Name = "tertiaryChartArea";
            chartArea3.Visible = false;
            this.chart.ChartAreas.Add(chartArea1);
            this.chart.ChartAreas.Add(chartArea2);
            this.chart.ChartAreas.Add(chartArea3);
            this.chart.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.Name = "Legend0";
            this.chart.Legends.Add(legend1);
            this.chart.Location = new System.Drawing.Point(3, 3);
            this.chart.Name = "chart";
            series1.ChartArea = "mainChartArea";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Candlestick;
            series1.Legend = "Legend0";
            series1.Name = "Series0";
            series1.XValueMember = "X";
            series1.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Int32;
            series1.YValueMembers = "Opv, Hiv, Lov, Clv";
            series1.YValuesPerPoint = 4;
            series1.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            this.chart.Series.Add(series1);
            this.chart.Size = new System.Drawing.Size(898, 292);
            this.chart.TabIndex = 5;
            this.chart.Text = "chart";
            this.chart.FormatNumber += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.FormatNumberEventArgs>(this.chart_FormatNumber);
            this.chart.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chart_MouseMove);
            // 
            // plotOutputStatusStrip1
            // 
            this.plotOutputStatusStrip1.Location = new System.Drawing.Point(3, 295);
            this.plotOutputStatusStrip1.Name = "plotOutputStatusStrip1";
            this.plotOutputStatusStrip1.Size = new System.Drawing.Size(898, 22);
            this.plotOutputStatusStrip1.TabIndex = 4;
            this.plotOutputStatusStrip1.Paint += new System.Windows.Forms.PaintEventHandler(this.plotOutputStatusStrip1_Paint);
            // 
            // gridOutputTabPage
            // 
            this.gridOutputTabPage.Controls.Add(this.gridOutputStatusStrip);
            this.gridOutputTabPage.Controls.Add(this.dataGridView);
            this.gridOutputTabPage.Location = new System.Drawing.Point(4, 22);
            this.gridOutputTabPage.Name = "gridOutputTabPage";
            this.gridOutputTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.gridOutputTabPage.Size = new System.Drawing.Size(904, 320);
            this.gridOutputTabPage.TabIndex = 2;
            this.gridOutputTabPage.Text = "Output grid";
            this.gridOutputTabPage.UseVisualStyleBackColor = true;
            // 
            // gridOutputStatusStrip
            // 
            this.gridOutputStatusStrip.Location = new System.Drawing.Point(3, 295);
            this.gridOutputStatusStrip.Name = "gridOutputStatusStrip";
            this.gridOutputStatusStrip.Size = new System.Drawing.Size(898, 22);
            this.gridOutputStatusStrip.TabIndex = 1;
            this.gridOutputStatusStrip.Text = "statusStrip1";
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Location = new System.Drawing.Point(3, 3);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.Size = new System.Drawing.Size(898, 314);
            this.dataGridView.TabIndex = 0;
            // 
            // runToolStripButton
            // 
            this.runToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.runToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("runToolStripButton.Image")));
            this.runToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.runToolStripButton.Name = "runToolStripButton";
            this.runToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.runToolStripButton.Text = "Run";
            this.runToolStripButton.Click += new System.EventHandler(this.runToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // newBlockToolStripLabel
            // 
            this.newBlockToolStripLabel.Name = "newBlockToolStripLabel";
            this.newBlockToolStripLabel.Size = new System.Drawing.Size(55, 22);
            this.newBlockToolStripLabel.Text = "New block";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator2.Visible = false;
            // 
            // customizePlotToolStripButton
            // 
            this.customizePlotToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.customizePlotToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("customizePlotToolStripButton.Image")));
            this.customizePlotToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.customizePlotToolStripButton.Name = "customizePlotToolStripButton";
            this.customizePlotToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.customizePlotToolStripButton.Text = "Customize plot...";
            this.customizePlotToolStripButton.Click += new System.EventHandler(this.customizePlotToolStripButton_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripButton,
            this.saveAsToolStripButton,
            this.reloadToolStripButton,
            this.resetToolStripButton,
            this.runToolStripButton,
            this.stopToolStripButton,
            this.toolStripSeparator1,
            this.newBlockToolStripLabel,
            this.blockTypeToolStripComboBox,
            this.toolStripSeparator2,
            this.customizePlotToolStripButton,
            this.autoAdjustPlotToolStripButton,
            this.toolStripSeparator3,
            this.adjustGridToolStripButton,
            this.exportGridToolStripButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(912, 25);
            this.toolStrip.TabIndex = 0;
            this.toolStrip.Text = "toolStrip";
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripButton.Image")));
            this.saveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.saveToolStripButton.Text = "&Save";
            this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripButton_Click);
            // 
            // saveAsToolStripButton
            // 
            this.saveAsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveAsToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveAsToolStripButton.Image")));
            this.saveAsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveAsToolStripButton.Name = "saveAsToolStripButton";
            this.saveAsToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.saveAsToolStripButton.Text = "Save As...";
            this.saveAsToolStripButton.Click += new System.EventHandler(this.saveAsToolStripButton_Click);
            // 
            // reloadToolStripButton
            // 
            this.reloadToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.reloadToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("reloadToolStripButton.Image")));
            this.reloadToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.reloadToolStripButton.Name = "reloadToolStripButton";
            this.reloadToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.reloadToolStripButton.Text = "Reload";
            this.reloadToolStripButton.Click += new System.EventHandler(this.reloadToolStripButton_Click);
            // 
            // resetToolStripButton
            // 
            this.resetToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.resetToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("resetToolStripButton.Image")));
            this.resetToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.resetToolStripButton.Name = "resetToolStripButton";
            this.resetToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.resetToolStripButton.Text = "Reset";
            this.resetToolStripButton.Click += new System.EventHandler(this.resetToolStripButton_Click);
            // 
            // stopToolStripButton
            // 
            this.stopToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.stopToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("stopToolStripButton.Image")));
            this.stopToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.stopToolStripButton.Name = "stopToolStripButton";
            this.stopToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.stopToolStripButton.Text = "Stop";
            this.stopToolStripButton.Click += new System.EventHandler(this.stopToolStripButton_Click);
            // 
            // blockTypeToolStripComboBox
            // 
            this.blockTypeToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.blockTypeToolStripComboBox.Name = "blockTypeToolStripComboBox";
            this.blockTypeToolStripComboBox.Size = new System.Drawing.Size(121, 25);
            // 
            // autoAdjustPlotToolStripButton
            // 
            this.autoAdjustPlotToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.autoAdjustPlotToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("autoAdjustPlotToolStripButton.Image")));
            this.autoAdjustPlotToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.autoAdjustPlotToolStripButton.Name = "autoAdjustPlotToolStripButton";
            this.autoAdjustPlotToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.autoAdjustPlotToolStripButton.Text = "Auto layout plot...";
            this.autoAdjustPlotToolStripButton.Click += new System.EventHandler(this.autoAdjustPlotToolStripButton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // adjustGridToolStripButton
            // 
            this.adjustGridToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.adjustGridToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("adjustGridToolStripButton.Image")));
            this.adjustGridToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.adjustGridToolStripButton.Name = "adjustGridToolStripButton";
            this.adjustGridToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.adjustGridToolStripButton.Text = "Customize grid...";
            this.adjustGridToolStripButton.Click += new System.EventHandler(this.customizeGridToolStripButton_Click);
            // 
            // exportGridToolStripButton
            // 
            this.exportGridToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.exportGridToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("exportGridToolStripButton.Image")));
            this.exportGridToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportGridToolStripButton.Name = "exportGridToolStripButton";
            this.exportGridToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.exportGridToolStripButton.Text = "Export grid data...";
            this.exportGridToolStripButton.Click += new System.EventHandler(this.exportGridToolStripButton_Click);
            // 
            // DocumentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(912, 393);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStrip);
            this.DoubleBuffered = true;
            this.Name = "DocumentForm";
            this.Text = "Document";
            this.Load += new System.EventHandler(this.DocumentForm_Load);
            this.Resize += new System.EventHandler(this.DocumentForm_Resize);
            this.tabControl.ResumeLayout(false);
            this.flowChartTabPage.ResumeLayout(false);
            this.flowChartTabPage.PerformLayout();
            this.plotOutputTabPage.ResumeLayout(false);
            this.plotOutputTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            this.gridOutputTabPage.ResumeLayout(false);
            this.gridOutputTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.Label label;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage flowChartTabPage;
        private System.Windows.Forms.TabPage plotOutputTabPage;
        private System.Windows.Forms.ToolStripButton runToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel newBlockToolStripLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton customizePlotToolStripButton;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton autoAdjustPlotToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.StatusStrip plotOutputStatusStrip1;
        /// <summary>
        /// Public, unlike most controls here, so code that holds the form can reach the chart.
        /// </summary>
        public System.Windows.Forms.DataVisualization.Charting.Chart chart;
        private System.Windows.Forms.StatusStrip flowChartStatusStrip1;
        /// <summary>
        /// Uses the DropDownList style and is filled in the constructor with an empty entry
        /// followed by every block type name.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox blockTypeToolStripComboBox;
        /// <summary>
        /// Each node's Object holds its IBlock, which the handlers above cast back.
        /// </summary>
        private FlowGraph.FlowGraphView flowGraphView;
        private System.Windows.Forms.ToolStripButton resetToolStripButton;
        private System.Windows.Forms.ToolStripButton stopToolStripButton;
        private System.Windows.Forms.ToolStripButton saveToolStripButton;
        private System.Windows.Forms.ToolStripButton saveAsToolStripButton;
        private System.Windows.Forms.ToolStripButton reloadToolStripButton;
        private System.Windows.Forms.TabPage gridOutputTabPage;
        private System.Windows.Forms.StatusStrip gridOutputStatusStrip;
        /// <summary>
        /// Public so code that holds the form can reach the output grid.
        /// </summary>
        public System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.ToolStripButton adjustGridToolStripButton;
        private System.Windows.Forms.ToolStripButton exportGridToolStripButton;
    }
}
