/*
 * Implements an ordered, editable list of DataGroupingType that is also a node in the report tree,
 * keeping its elements in the private items list. Add, Insert and AddRange set each non-null
 * item's ParentNode to this list. The RDL constructor and the deserialization constructor both
 * fill the list through Add, so every loaded child points back here. Create turns each element
 * into its RDL form in list order, and Chinesize and DeChinesize pass the translator and data set
 * name to every element.
 */
using System; 
using System.Collections.Generic; 
using System.Collections;
using System.Runtime.Serialization;
using ZalveZa.RdlReport;

namespace ZalveZa.Report
{
    [Serializable]
    public class DataGroupingsType : IList<DataGroupingType>, IReportNode, IChinesize, ISerializable
    {
        private IReportNode _ParentNode;

        public IReportNode ParentNode
        {
            get { return _ParentNode; }
            set { _ParentNode = value; }
        }

        /// <summary>
        /// Returns a new list copied from the current items, so callers can change it without
        /// affecting this collection.
        /// </summary>
        public List<IReportNode> ChildNodes
        {
            get
            {
                List<IReportNode> list = new List<IReportNode>();
                list.AddRange(this.ToArray());
                return list;
            }
        }

        /// <summary>
        /// The other public constructors chain to this one, so items exists before any of them adds
        /// elements.
        /// </summary>
        public DataGroupingsType()
        {
            items = new List<DataGroupingType>();
        }

        public DataGroupingsType(IReportNode parentNode)
            : this()
        {
            this.ParentNode = parentNode;
        }

        public DataGroupingsType(IReportNode parentNode, RdlReport.DataGroupingsType rdlDataGroupingsType)
            : this(parentNode)
        {
            // A null DataGrouping array leaves the collection empty. Otherwise elements are
            // wrapped in source order with this collection as their parent.
            if (rdlDataGroupingsType.DataGrouping != null)
            {
                for (int i = 0; i < rdlDataGroupingsType.DataGrouping.Length; i++)
                {
                    this.Add(new DataGroupingType(this, rdlDataGroupingsType.DataGrouping[i]));
                }
            }
        }

        internal RdlReport.DataGroupingsType Create()
        {
            RdlReport.DataGroupingsType rdlDataGroupingsType = new ZalveZa.RdlReport.DataGroupingsType();
            rdlDataGroupingsType.DataGrouping = CreateDataGrouping();
            return rdlDataGroupingsType;
        }

        /// <summary>
        /// Always returns an array, empty for an empty collection, with elements in list order.
        /// </summary>
        private RdlReport.DataGroupingType[] CreateDataGrouping()
        {
            List<RdlReport.DataGroupingType> rdlDataGroupingType = new List<RdlReport.DataGroupingType>();
            foreach (DataGroupingType dataGroupingType in this)
                rdlDataGroupingType.Add(dataGroupingType.Create());

            return rdlDataGroupingType.ToArray();
        }

        private List<DataGroupingType> items;

        public DataGroupingType[] ToArray()
        {
            return items.ToArray();
        }

        /// <summary>
        /// Null items are accepted and stored, and only non-null ones get their parent set.
        /// </summary>
        public void Add(DataGroupingType item)
        {
            if (item != null)
            {
                item.ParentNode = this;
            }
            // Guard in case items is still null here.
            if (items == null)
                items = new List<DataGroupingType>();
            items.Add(item);
        }

        public void Clear()
        {
            items.Clear();
        }

        public bool Contains(DataGroupingType item)
        {
            return items.Contains(item);
        }

        public bool Remove(DataGroupingType item)
        {
            return items.Remove(item);
        }

        public void CopyTo(DataGroupingType[] array, int index)
        {
            items.CopyTo(array, index);
        }

        public int IndexOf(DataGroupingType item)
        {
            return items.IndexOf(item);
        }

        /// <summary>
        /// Like Add, this points the item's ParentNode here before storing it at the given index.
        /// </summary>
        public void Insert(int index, DataGroupingType item)
        {
            if (item != null)
            {
                item.ParentNode = this;
            }
            items.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            items.RemoveAt(index);
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Reports 0 instead of throwing if items has not been created.
        /// </summary>
        public int Count
        {
            get
            {
                if (items != null)
                    return items.Count;

                return 0;
            }
        }

        public DataGroupingType this[int index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        /// <summary>
        /// The non-generic enumerator is public and the generic one is explicit. A foreach over a
        /// variable of this class type therefore gets object values and casts each one to the
        /// loop's declared type.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator<DataGroupingType> IEnumerable<DataGroupingType>.GetEnumerator()
        {
            return items.GetEnumerator();
        }

        /// <summary>
        /// A null collection is ignored, and each element goes through Add so it gets its parent
        /// set.
        /// </summary>
        public void AddRange(IEnumerable<DataGroupingType> collection)
        {
            if (collection != null)
            {
                foreach (DataGroupingType item in collection)
                {
                    Add(item);
                }
            }
        }

        /// <summary>
        /// Chains to no other constructor, so items is created here before AddRange runs.
        /// </summary>
        protected DataGroupingsType(SerializationInfo info, StreamingContext context)
        {
            items = new List<DataGroupingType>();
            this.AddRange(UtilList<DataGroupingType>.SIGetValues(info, context, "DataGrouping"));
        }

        /// <summary>
        /// Stores the elements under the key "DataGrouping" through UtilList, which is the key the
        /// deserialization constructor reads back.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            UtilList<DataGroupingType>.SIAddValues(info, context, "DataGrouping", this);
        }

        /// <summary>
        /// Iterates a copy taken from ChildNodes, so a child that changes this collection during
        /// the call does not break the loop.
        /// </summary>
        public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode iReportNode in this.ChildNodes)
            {
                iReportNode.Chinesize(expressionTranslate, dataSetName);
            }
        }

        public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode iReportNode in this.ChildNodes)
            {
                iReportNode.DeChinesize(expressionTranslate, dataSetName);
            }
        }

        /// <summary>
        /// Copies through an ArrayList so the elements can go into an untyped Array at the given
        /// offset.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            System.Collections.ArrayList arrayList = new ArrayList(items);
            arrayList.CopyTo(array, index);
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public object SyncRoot
        {
            get { return this; }
        }
    }
}
