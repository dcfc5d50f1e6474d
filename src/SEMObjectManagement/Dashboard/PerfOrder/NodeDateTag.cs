/*
 * Provides the boundary events for DateRangeSet's sweep-line set operations. A NodeDateTag is one
 * day with a net value (+1 for a range start, -1 for a range end) and a count of the boundaries
 * merged into it. NodeDateTagList merges events on the same day by adding their values and
 * increasing the count, and GetNodes sorts the events by day for the running-sum scan.
 * ConvertSubNodes rewrites merged events into shifted boundaries for a complement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace GarveRel.SEMObjectManagement.Dashboard.PerfOrder
{
    class NodeDateTag
    {
        public NodeDateTag(DateTime dt, int value)
        {
            // Cuts the time of day so that boundaries on the same day merge into one node.
            DateTime = new DateTime(dt.Year, dt.Month, dt.Day);
            Value = value;
            // Each merge adds 1 to this count. DateRangeSet's intersection reads a count of 3 or
            // more as several boundaries on one day.
            CountOverlaped = 1;
        }

        public DateTime DateTime { get; set; }
        public int Value { get; set; }
        public int CountOverlaped { get; set; }
    }

    class NodeDateTagList
    {
        private List<NodeDateTag> _nodes;

        public NodeDateTagList()
        {
            _nodes = new List<NodeDateTag>();
        }

        public List<NodeDateTag> GetNodes()
        {
            // Also stores the sorted order and returns the internal list itself, not a copy.
            _nodes = _nodes.OrderBy(x => x.DateTime).ToList();
            return _nodes;
        }

        /// <summary>
        /// Searches the list in order for the same day, and adds one to the count for each merge.
        /// For example, a range [4..4] gives day 4 a value of 0 with a count of 2.
        /// </summary>
        private static void AddNodeToNodeList(NodeDateTag newNode, List<NodeDateTag> nodes)
        {
            foreach (var node in nodes)
            {
                if (node.DateTime == newNode.DateTime)
                {
                    node.Value += newNode.Value;
                    node.CountOverlaped++;
                    return;
                }
            }
            nodes.Add(newNode);
        }

        public void AddNode(NodeDateTag newNode)
        {
            AddNodeToNodeList(newNode, _nodes);
        }

        public void AddNodes(List<NodeDateTag> nodes)
        {
            foreach (var node in nodes)
            {
                AddNode(node);
            }
        }

        public void AddNodes(NodeDateTagList nodes)
        {
            AddNodes(nodes.GetNodes());
        }

        /// <summary>
        /// The Begin day gets +1 and the End day gets -1, and they merge into one node when the two
        /// are the same day.
        /// </summary>
        public void AddNodes(ReportDateRange dr)
        {
            AddNode(new NodeDateTag(dr.Begin, 1));
            AddNode(new NodeDateTag(dr.End, -1));
        }

        public void AddNodes(List<ReportDateRange> drl)
        {
            foreach (var dr in drl)
            {
                AddNodes(dr);
            }
        }

        /// <summary>
        /// Maps a start (1) to -1 on the day before and an end (-1) to +1 on the day after. A
        /// one-day node (0) gets both. For example, [5..9] becomes 4:-1 and 10:+1. Any other net
        /// value, such as 2 from two ranges starting on the same day, throws.
        /// </summary>
        public void ConvertSubNodes()
        {
            var nodes = new List<NodeDateTag>();

            foreach (var node in _nodes)
            {
                if (node.Value == 1)
                {
                    var dt = node.DateTime;

                    AddNodeToNodeList(new NodeDateTag(dt.AddDays(-1), -1), nodes);

                    continue;
                }

                if (node.Value == -1)
                {
                    var dt = node.DateTime;

                    AddNodeToNodeList(new NodeDateTag(dt.AddDays(1), 1), nodes);

                    continue;
                }

                if (node.Value == 0)
                {
                    var dt = node.DateTime;

                    AddNodeToNodeList(new NodeDateTag(dt.AddDays(-1), -1), nodes);

                    AddNodeToNodeList(new NodeDateTag(node.DateTime.AddDays(1), 1), nodes);

                    continue;
                }

                throw new ArgumentException("用于sub的列表nodes中value值因只存在1和-1");
            }
            // The new list is not sorted until GetNodes is called.
            _nodes = nodes;
        }

    }
}
