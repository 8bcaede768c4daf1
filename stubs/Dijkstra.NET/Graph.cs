// Stand-in for Dijkstra.NET (Dijkstra.NET.Graph, .ShortestPath, .Extensions): a directed graph of items
// with weighted, tagged edges, and the shortest path between two nodes by Dijkstra's algorithm.
using System.Collections.Generic;
using Dijkstra.NET.Graph;
using Dijkstra.NET.ShortestPath;

namespace Dijkstra.NET.Graph
{
    public interface INode<T, TEdgeCustom>
    {
        uint Key { get; }
        T Item { get; }
    }

    public struct Edge<T, TEdgeCustom>
    {
        public Node<T, TEdgeCustom> Node;
        public int Cost;
        public TEdgeCustom Item;
    }

    public class Node<T, TEdgeCustom> : INode<T, TEdgeCustom>
    {
        internal readonly List<Edge<T, TEdgeCustom>> edges = new List<Edge<T, TEdgeCustom>>();

        internal Node(uint key, T item) { Key = key; Item = item; }

        public uint Key { get; }
        public T Item { get; }

        /// <summary>The first edge from this node to <paramref name="node"/>.</summary>
        public bool TryGetEdge(Node<T, TEdgeCustom> node, out Edge<T, TEdgeCustom> edge)
        {
            foreach (var e in edges)
                if (e.Node == node) { edge = e; return true; }
            edge = default;
            return false;
        }
    }

    public class Graph<T, TEdgeCustom>
    {
        internal readonly Dictionary<uint, Node<T, TEdgeCustom>> nodes = new Dictionary<uint, Node<T, TEdgeCustom>>();
        uint nextKey = 1;

        /// <summary>Adds a node and returns its key (keys start at 1).</summary>
        public uint AddNode(T item)
        {
            uint key = nextKey++;
            nodes[key] = new Node<T, TEdgeCustom>(key, item);
            return key;
        }

        /// <summary>Adds a directed edge; false when a node is missing.</summary>
        public bool Connect(uint from, uint to, int cost, TEdgeCustom custom)
        {
            if (!nodes.TryGetValue(from, out var a) || !nodes.TryGetValue(to, out var b)) return false;
            a.edges.Add(new Edge<T, TEdgeCustom> { Node = b, Cost = cost, Item = custom });
            return true;
        }

        public INode<T, TEdgeCustom> this[uint key] => nodes[key];
    }
}

namespace Dijkstra.NET.ShortestPath
{
    public struct ShortestPathResult
    {
        readonly List<uint> path;

        internal ShortestPathResult(List<uint> path, int distance)
        {
            this.path = path;
            Distance = distance;
        }

        public bool IsFounded => path != null;
        public int Distance { get; }

        /// <summary>The node keys from the start to the end.</summary>
        public IEnumerable<uint> GetPath() => path ?? new List<uint>();
    }
}

namespace Dijkstra.NET.Extensions
{
    public static class ShortestPathExtensions
    {
        public static ShortestPathResult Dijkstra<T, TEdgeCustom>(this Graph<T, TEdgeCustom> graph, uint from, uint to)
        {
            if (!graph.nodes.ContainsKey(from) || !graph.nodes.ContainsKey(to)) return default;
            var dist = new Dictionary<uint, int> { [from] = 0 };
            var prev = new Dictionary<uint, uint>();
            var done = new HashSet<uint>();
            var queue = new PriorityQueue<uint, int>();
            queue.Enqueue(from, 0);
            while (queue.TryDequeue(out uint key, out int d))
            {
                if (!done.Add(key)) continue;
                if (key == to) break;
                foreach (var e in graph.nodes[key].edges)
                {
                    uint next = e.Node.Key;
                    int nd = d + e.Cost;
                    if (done.Contains(next) || (dist.TryGetValue(next, out int old) && old <= nd)) continue;
                    dist[next] = nd;
                    prev[next] = key;
                    queue.Enqueue(next, nd);
                }
            }
            if (!done.Contains(to)) return default;
            var path = new List<uint> { to };
            for (uint k = to; k != from; k = prev[k]) path.Add(prev[k]);
            path.Reverse();
            return new ShortestPathResult(path, dist[to]);
        }
    }
}
