// Stand-in for the FlowGraph library's graph-editor control. It paints the grid, the nodes and the
// links; a left press selects a node and dragging moves it, dragging from an output connector onto
// another node's input connector links them, and Delete removes the selected node with its links.
// There is no zoom or pan, so model and control coordinates are the same.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using FlowGraph.Enums;
using FlowGraph.EventArguments;
using FlowGraph.EventDelegates;

namespace FlowGraph
{
    public class FlowGraphView : UserControl
    {
        private FlowGraphNode _movedNode;
        private Point _pressPoint;
        private Point _pressNodeLocation;
        private FlowGraphConnector _linkSource;
        private Point _linkEnd;

        public FlowGraphView()
        {
            Model = new FlowGraphModel();
            Model.Changed += (sender, e) => Invalidate();
            DoubleBuffered = true;
            SetStyle(ControlStyles.Selectable, true);
        }

        public FlowGraphModel Model { get; private set; }

        /// <summary>
        /// Mono stacks sibling windows in the order their handles are made, not by z-order, so
        /// once the siblings exist the view restacks itself where its index puts it.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            BeginInvoke((MethodInvoker)delegate
            {
                if (Parent == null || Parent.Controls.Count < 2)
                    return;
                var index = Parent.Controls.GetChildIndex(this);
                Parent.Controls.SetChildIndex(this, index == 0 ? 1 : index - 1);
                Parent.Controls.SetChildIndex(this, index);
            });
        }

        public event FlowGraphViewNodeEventHandler NodeMoved;
        public event FlowGraphViewNodeEventHandler NodeRemoved;
        public event FlowGraphViewLinkEventHandler LinkAdded;
        public event FlowGraphViewLinkEventHandler LinkRemoved;

        #region Appearance

        public Color ConnectorFillColor { get; set; }
        public Color ConnectorFillSelectedColor { get; set; }
        public int ConnectorHitZoneBleed { get; set; }
        public Color ConnectorOutlineColor { get; set; }
        public Color ConnectorOutlineSelectedColor { get; set; }
        public Color ConnectorTextColor { get; set; }
        public bool DrawShadow { get; set; }
        public byte GridAlpha { get; set; }
        public int GridPadding { get; set; }
        public bool IsEditable { get; set; }
        public Color LinkColor { get; set; }
        public Color LinkEditableColor { get; set; }
        public float LinkHardness { get; set; }
        public LinkVisualStyle LinkVisualStyle { get; set; }
        public float NodeCommentZoomTreshold { get; set; }
        public Font NodeConnectorFont { get; set; }
        public Color NodeFillColor { get; set; }
        public Color NodeFillSelectedColor { get; set; }
        public Color NodeHeaderColor { get; set; }
        public int NodeHeaderSize { get; set; }
        public float NodeLabelsZoomTreshold { get; set; }
        public Color NodeOutlineColor { get; set; }
        public Color NodeOutlineSelectedColor { get; set; }
        public Font NodeScaledConnectorFont { get; set; }
        public Font NodeScaledTitleFont { get; set; }
        public Color NodeTextColor { get; set; }
        public Color NodeTextShadowColor { get; set; }
        public Font NodeTitleFont { get; set; }
        public float NodeTitleZoomThreshold { get; set; }
        public Color SelectionFillColor { get; set; }
        public Color SelectionOutlineColor { get; set; }
        public bool ShowDebugData { get; set; }
        public bool ShowGrid { get; set; }
        public bool SmoothBehavior { get; set; }

        #endregion

        #region Nodes

        public void AddNewNode(FlowGraphNodeDescriptor descriptor)
        {
            AddNode(new FlowGraphNode(descriptor, Model));
        }

        public void AddNode(FlowGraphNode node)
        {
            Model.Nodes.Add(node);
            Invalidate();
        }

        public bool HasCorrespondingNode(object o)
        {
            return GetCorrespondingNode(o) != null;
        }

        public FlowGraphNode GetCorrespondingNode(object o)
        {
            return Model.Nodes.FirstOrDefault(node => ReferenceEquals(node.Object, o));
        }

        public Point ControlToModel(Point point)
        {
            return point;
        }

        /// <summary>
        /// Empties the model without raising any event.
        /// </summary>
        public void Reset()
        {
            Model.Nodes.Clear();
            Model.Links.Clear();
            Model.SelectedNodes.Clear();
            _movedNode = null;
            _linkSource = null;
            Invalidate();
        }

        private void RemoveLink(FlowGraphLink link)
        {
            Model.Links.Remove(link);
            if (LinkRemoved != null)
                LinkRemoved(this, new FlowGraphViewLinkEventArgs(link));
        }

        private void RemoveNode(FlowGraphNode node)
        {
            foreach (var link in Model.Links.Where(l => l.LeftConnector.Node == node || l.RightConnector.Node == node).ToList())
                RemoveLink(link);
            Model.Nodes.Remove(node);
            Model.SelectedNodes.Remove(node);
            if (NodeRemoved != null)
                NodeRemoved(this, new FlowGraphViewNodeEventArgs(node));
        }

        #endregion

        #region Mouse and keyboard

        private FlowGraphConnector ConnectorAt(Point point, bool isInput)
        {
            // The topmost node is the last one painted.
            return Model.Nodes.AsEnumerable().Reverse()
                .SelectMany(node => isInput ? node.InputConnectors : node.OutputConnectors)
                .FirstOrDefault(connector => connector.Bounds(ConnectorHitZoneBleed).Contains(point));
        }

        private FlowGraphNode NodeAt(Point point)
        {
            return Model.Nodes.LastOrDefault(node => node.Bounds.Contains(point));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            if (e.Button == MouseButtons.Left)
            {
                var point = ControlToModel(e.Location);
                var output = IsEditable ? ConnectorAt(point, false) : null;
                if (output != null)
                {
                    _linkSource = output;
                    _linkEnd = point;
                }
                else
                {
                    var node = NodeAt(point);
                    Model.SelectedNodes.Clear();
                    if (node != null)
                    {
                        Model.SelectedNodes.Add(node);
                        // The pressed node comes to the top.
                        Model.Nodes.Remove(node);
                        Model.Nodes.Add(node);
                        _movedNode = IsEditable ? node : null;
                        _pressPoint = point;
                        _pressNodeLocation = new Point(node.X, node.Y);
                    }
                }
                Invalidate();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            var point = ControlToModel(e.Location);
            if (_linkSource != null)
            {
                _linkEnd = point;
                Invalidate();
            }
            else if (_movedNode != null)
            {
                _movedNode.X = _pressNodeLocation.X + point.X - _pressPoint.X;
                _movedNode.Y = _pressNodeLocation.Y + point.Y - _pressPoint.Y;
                Invalidate();
            }
            base.OnMouseMove(e);
        }

        /// <summary>
        /// An input holds one link, so a link into a taken input first removes the old one.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (_linkSource != null)
            {
                var input = ConnectorAt(ControlToModel(e.Location), true);
                if (input != null && input.Node != _linkSource.Node)
                {
                    foreach (var old in Model.Links.Where(l => l.RightConnector == input).ToList())
                        RemoveLink(old);
                    var link = new FlowGraphLink(_linkSource, input);
                    Model.Links.Add(link);
                    if (LinkAdded != null)
                        LinkAdded(this, new FlowGraphViewLinkEventArgs(link));
                }
                _linkSource = null;
                Invalidate();
            }
            else if (_movedNode != null)
            {
                var node = _movedNode;
                _movedNode = null;
                if ((node.X != _pressNodeLocation.X || node.Y != _pressNodeLocation.Y) && NodeMoved != null)
                    NodeMoved(this, new FlowGraphViewNodeEventArgs(node));
            }
            base.OnMouseUp(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && IsEditable)
            {
                foreach (var node in Model.SelectedNodes.ToList())
                    RemoveNode(node);
                Invalidate();
            }
            base.OnKeyDown(e);
        }

        #endregion

        #region Painting

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            if (ShowGrid && GridPadding > 0)
                using (var pen = new Pen(Color.FromArgb(GridAlpha, Color.White)))
                {
                    var step = Math.Max(GridPadding / 8, 8);
                    for (var x = 0; x < Width; x += step)
                        g.DrawLine(pen, x, 0, x, Height);
                    for (var y = 0; y < Height; y += step)
                        g.DrawLine(pen, 0, y, Width, y);
                }

            using (var pen = new Pen(LinkColor, Math.Max(LinkHardness, 1)))
                foreach (var link in Model.Links)
                    DrawLink(g, pen, link.LeftConnector.Center, link.RightConnector.Center);

            foreach (var node in Model.Nodes)
                DrawNode(g, node);

            if (_linkSource != null)
                using (var pen = new Pen(LinkEditableColor, Math.Max(LinkHardness, 1)))
                    DrawLink(g, pen, _linkSource.Center, _linkEnd);
        }

        private static void DrawLink(Graphics g, Pen pen, Point from, Point to)
        {
            var bend = Math.Max(Math.Abs(to.X - from.X) / 2, 30);
            g.DrawBezier(pen, from, new Point(from.X + bend, from.Y), new Point(to.X - bend, to.Y), to);
        }

        private void DrawNode(Graphics g, FlowGraphNode node)
        {
            var selected = Model.SelectedNodes.Contains(node);
            var bounds = node.Bounds;
            var titleFont = NodeTitleFont ?? Font;
            var connectorFont = NodeConnectorFont ?? Font;

            using (var fill = new SolidBrush(selected ? NodeFillSelectedColor : NodeFillColor))
                g.FillRectangle(fill, bounds);
            using (var header = new SolidBrush(NodeHeaderColor))
                g.FillRectangle(header, bounds.X, bounds.Y, bounds.Width, Math.Min(NodeHeaderSize, bounds.Height));
            using (var outline = new Pen(selected ? NodeOutlineSelectedColor : NodeOutlineColor))
                g.DrawRectangle(outline, bounds);

            var titleX = bounds.X + 4;
            if (node.Icon != null)
            {
                var side = Math.Max(Math.Min(NodeHeaderSize - 6, 16), 8);
                g.DrawImage(node.Icon, bounds.X + 4, bounds.Y + (NodeHeaderSize - side) / 2, side, side);
                titleX += side + 4;
            }
            using (var text = new SolidBrush(NodeTextColor))
            {
                g.DrawString(node.Title, titleFont, text, titleX, bounds.Y + (NodeHeaderSize - titleFont.Height) / 2);
                if (!string.IsNullOrEmpty(node.Comment))
                    g.DrawString(node.Comment, connectorFont, text, bounds.X, bounds.Bottom + 3);
            }

            using (var fill = new SolidBrush(ConnectorFillColor))
            using (var outline = new Pen(ConnectorOutlineColor))
            using (var label = new SolidBrush(ConnectorTextColor))
            {
                foreach (var connector in node.InputConnectors.Concat(node.OutputConnectors))
                {
                    var box = connector.Bounds(0);
                    g.FillEllipse(fill, box);
                    g.DrawEllipse(outline, box);
                    var labels = connector.IsInput ? node.InputLabels : node.OutputLabels;
                    if (labels == null || labels.Length <= connector.Index)
                        continue;
                    var size = g.MeasureString(labels[connector.Index], connectorFont);
                    var x = connector.IsInput ? box.Right + 2 : box.Left - 2 - size.Width;
                    g.DrawString(labels[connector.Index], connectorFont, label, x, connector.Center.Y - size.Height / 2);
                }
            }
        }

        #endregion
    }
}
