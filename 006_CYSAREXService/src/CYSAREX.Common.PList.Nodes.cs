// The property-list nodes that BackupConstructService writes (Info.plist of a backup) and BackupInfoAnalysis
// reads; written from their callers, the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Common.PList.Nodes
{
    /// <summary>One value of a property list; XmlTag is its element name in the XML form.</summary>
    public abstract class PNode
    {
        internal abstract string XmlTag { get; }
    }
    /// <summary>A node that holds one plain value (string, bool, date, integer, real, data).</summary>
    public abstract class PNode<T> : PNode
    {
        public T Value { get; set; }
    }
    public class StringNode : PNode<string>
    {
        internal override string XmlTag => "string";
    }
    public class BooleanNode : PNode<bool>
    {
        internal override string XmlTag => Value ? "true" : "false";
    }
    public class DateNode : PNode<DateTime>
    {
        internal override string XmlTag => "date";
    }
    public class IntegerNode : PNode<long>
    {
        internal override string XmlTag => "integer";
    }
    public class RealNode : PNode<double>
    {
        internal override string XmlTag => "real";
    }
    public class DataNode : PNode<byte[]>
    {
        internal override string XmlTag => "data";
    }
    public class ArrayNode : PNode
    {
        public List<PNode> Items { get; } = new List<PNode>();
        internal override string XmlTag => "array";
    }
    /// <summary>Keys in the order they were added; Add on a key already there replaces its value.</summary>
    public class DictionaryNode : PNode
    {
        private readonly List<KeyValuePair<string, PNode>> _items = new List<KeyValuePair<string, PNode>>();
        internal override string XmlTag => "dict";
        internal IEnumerable<KeyValuePair<string, PNode>> Items => _items;

        public void Add(string key, PNode value)
        {
            int i = _items.FindIndex(p => p.Key == key);
            if (i >= 0) _items[i] = new KeyValuePair<string, PNode>(key, value);
            else _items.Add(new KeyValuePair<string, PNode>(key, value));
        }

        public bool TryGetValue(string key, ref PNode value)
        {
            int i = _items.FindIndex(p => p.Key == key);
            if (i < 0) return false;
            value = _items[i].Value;
            return true;
        }
    }
}
