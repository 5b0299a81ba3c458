// Stand-in for the FlowGraph library's event delegates and arguments.
using System;

namespace FlowGraph.EventArguments
{
    public class FlowGraphViewNodeEventArgs : EventArgs
    {
        public FlowGraphViewNodeEventArgs(FlowGraphNode node)
        {
            Node = node;
        }

        public FlowGraphNode Node { get; private set; }
    }

    public class FlowGraphViewLinkEventArgs : EventArgs
    {
        public FlowGraphViewLinkEventArgs(FlowGraphLink link)
        {
            Link = link;
        }

        public FlowGraphLink Link { get; private set; }
    }
}

namespace FlowGraph.EventDelegates
{
    public delegate void FlowGraphViewNodeEventHandler(object sender, EventArguments.FlowGraphViewNodeEventArgs e);
    public delegate void FlowGraphViewLinkEventHandler(object sender, EventArguments.FlowGraphViewLinkEventArgs e);
}

namespace FlowGraph.Enums
{
    public enum LinkVisualStyle
    {
        Bezier,
    }
}
