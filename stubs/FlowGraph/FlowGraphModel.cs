// Stand-in for the FlowGraph library's graph model, node, connector and link classes, with only the
// members that the program calls.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace FlowGraph
{
    public class FlowGraphModel
    {
        internal readonly List<FlowGraphNode> Nodes = new List<FlowGraphNode>();
        public readonly List<FlowGraphLink> Links = new List<FlowGraphLink>();
        public readonly List<FlowGraphNode> SelectedNodes = new List<FlowGraphNode>();

        /// <summary>
        /// Raised when a node's shown text changes, so the view can repaint.
        /// </summary>
        internal event EventHandler Changed;

        internal void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// What a new node looks like and where it goes, in model coordinates.
    /// </summary>
    public class FlowGraphNodeDescriptor
    {
        public int X { get; set; }
        public int Y { get; set; }
        public string Title { get; set; }
        public string Comment { get; set; }
        public Image Icon { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int InputsQty { get; set; }
        public string[] InputLabels { get; set; }
        public int OutputsQty { get; set; }
        public string[] OutputLabels { get; set; }
        public object Object { get; set; }

        public void SetControlCoordinates(int x, int y, FlowGraphView control)
        {
            var point = control.ControlToModel(new Point(x, y));
            X = point.X;
            Y = point.Y;
        }
    }

    public class FlowGraphNode
    {
        private readonly FlowGraphModel _model;
        private string _comment;

        public FlowGraphNode(FlowGraphNodeDescriptor descriptor, FlowGraphModel model)
        {
            _model = model;
            X = descriptor.X;
            Y = descriptor.Y;
            Title = descriptor.Title;
            _comment = descriptor.Comment;
            Icon = descriptor.Icon;
            Width = descriptor.Width;
            Height = descriptor.Height;
            InputLabels = descriptor.InputLabels;
            OutputLabels = descriptor.OutputLabels;
            Object = descriptor.Object;
            InputConnectors = new FlowGraphConnector[descriptor.InputsQty];
            for (var i = 0; i < InputConnectors.Length; i++)
                InputConnectors[i] = new FlowGraphConnector(this, i, true);
            OutputConnectors = new FlowGraphConnector[descriptor.OutputsQty];
            for (var i = 0; i < OutputConnectors.Length; i++)
                OutputConnectors[i] = new FlowGraphConnector(this, i, false);
        }

        public int X { get; set; }
        public int Y { get; set; }
        public object Object { get; set; }
        public FlowGraphConnector[] InputConnectors { get; private set; }
        public FlowGraphConnector[] OutputConnectors { get; private set; }

        public string Comment
        {
            get { return _comment; }
            set
            {
                _comment = value;
                _model.OnChanged();
            }
        }

        internal string Title { get; private set; }
        internal Image Icon { get; private set; }
        internal int Width { get; private set; }
        internal int Height { get; private set; }
        internal string[] InputLabels { get; private set; }
        internal string[] OutputLabels { get; private set; }

        internal Rectangle Bounds
        {
            get { return new Rectangle(X, Y, Width, Height); }
        }
    }

    /// <summary>
    /// An input (left edge) or output (right edge) port of a node. Row i is 9 high with gaps of 7,
    /// starting 30 below the node's top, as the block types size their nodes.
    /// </summary>
    public class FlowGraphConnector
    {
        internal const int Size = 9;

        internal FlowGraphConnector(FlowGraphNode node, int index, bool isInput)
        {
            Node = node;
            Index = index;
            IsInput = isInput;
        }

        public FlowGraphNode Node { get; private set; }
        public int Index { get; private set; }
        internal bool IsInput { get; private set; }

        internal Point Center
        {
            get { return new Point(IsInput ? Node.X : Node.X + Node.Width, Node.Y + 30 + 16 * Index + Size / 2); }
        }

        internal Rectangle Bounds(int bleed)
        {
            var center = Center;
            var half = Size / 2 + bleed;
            return new Rectangle(center.X - half, center.Y - half, 2 * half + 1, 2 * half + 1);
        }
    }

    /// <summary>
    /// LeftConnector is the source's output, RightConnector the target's input.
    /// </summary>
    public class FlowGraphLink
    {
        public FlowGraphLink(FlowGraphConnector outputConnector, FlowGraphConnector inputConnector)
        {
            LeftConnector = outputConnector;
            RightConnector = inputConnector;
        }

        public FlowGraphConnector LeftConnector { get; private set; }
        public FlowGraphConnector RightConnector { get; private set; }
    }
}
