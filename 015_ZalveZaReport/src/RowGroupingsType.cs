/*
 * Keeps the ordered list of row-grouping nodes for a matrix and exposes it as both a generic and a
 * non-generic list. Add, Insert and AddRange link each incoming node to this collection and hand
 * it the current matrix. The Matrix setter pushes a new matrix down to every stored node, which
 * passes it on to their row children. Conversion to RDL maps each node through its own Create in
 * list order, and the RDL constructor builds nodes from the RowGrouping array. Serialization
 * stores the nodes under one key and rebuilds them through AddRange, so restored nodes are linked
 * to this collection.
 */
namespace ZalveZa.Report
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;

    [Serializable]
    public class RowGroupingsType : IList<RowGroupingType>, ICollection<RowGroupingType>, IEnumerable<RowGroupingType>, IReportNode, IChinesize, ISerializable, ICollection, IEnumerable
    {
        // Fields
        private MatrixType _Matrix;
        private IReportNode _ParentNode;
        /// <summary>
        /// Initialized here, but Add and Count still check it for null.
        /// </summary>
        private List<RowGroupingType> items = new List<RowGroupingType>();

        // Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RowGroupingsType()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RowGroupingsType(IReportNode parentNode) : this()
        {
            this.ParentNode = parentNode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RowGroupingsType(IReportNode parentNode, ZalveZa.RdlReport.RowGroupingsType rdlRowGroupingsType) : this(parentNode)
        {
            // A null RowGrouping array gives an empty collection.
            if (rdlRowGroupingsType.RowGrouping != null)
            {
                for (int i = 0; i < rdlRowGroupingsType.RowGrouping.Length; i++)
                {
                    // The node is built with this as its parent, then Add sets ParentNode again
                    // and gives it the current matrix, which is still null during construction.
                    this.Add(new RowGroupingType(this, rdlRowGroupingsType.RowGrouping[i]));
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ZalveZa.RdlReport.RowGroupingsType Create()
        {
            // An empty collection yields a RowGrouping array of length zero, not null.
            return new ZalveZa.RdlReport.RowGroupingsType { RowGrouping = this.CreateRowGrouping() };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ZalveZa.RdlReport.RowGroupingType[] CreateRowGrouping()
        {
            List<ZalveZa.RdlReport.RowGroupingType> list = new List<ZalveZa.RdlReport.RowGroupingType>();
            // foreach over this binds to the public non-generic GetEnumerator and casts each
            // element. Output follows list order, and every entry must be non-null here because
            // Create is called on it.
            foreach (RowGroupingType type in this)
            {
                list.Add(type.Create());
            }
            return list.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RowGroupingType[] ToArray()
        {
            return this.items.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        IEnumerator<RowGroupingType> IEnumerable<RowGroupingType>.GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(RowGroupingType item)
        {
            // Null items are accepted and stored; only non-null items get linked.
            if (item != null)
            {
                item.ParentNode = this;
                item.Matrix = this._Matrix;
            }
            if (this.items == null)
            {
                this.items = new List<RowGroupingType>();
            }
            this.items.Add(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            this.items.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Contains(RowGroupingType item)
        {
            return this.items.Contains(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Remove(RowGroupingType item)
        {
            // Removing a node does not clear its ParentNode or Matrix.
            return this.items.Remove(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(RowGroupingType[] array, int index)
        {
            this.items.CopyTo(array, index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int IndexOf(RowGroupingType item)
        {
            return this.items.IndexOf(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(int index, RowGroupingType item)
        {
            // Links the node the same way Add does. The index must be within 0..Count, or
            // List.Insert throws ArgumentOutOfRangeException.
            if (item != null)
            {
                item.ParentNode = this;
                item.Matrix = this._Matrix;
            }
            this.items.Insert(index, item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveAt(int index)
        {
            this.items.RemoveAt(index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerator GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddRange(IEnumerable<RowGroupingType> collection)
        {
            // A null collection is ignored. Each element goes through Add, so null elements are
            // stored unlinked.
            if (collection != null)
            {
                foreach (RowGroupingType type in collection)
                {
                    this.Add(type);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected RowGroupingsType(SerializationInfo info, StreamingContext context)
        {
            // Elements are restored through AddRange, so each is linked to this collection; Matrix
            // is still null here, so the nodes carry a null matrix until it is set.
            this.AddRange(UtilList<RowGroupingType>.SIGetValues(info, context, "RowGrouping"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes the nodes under the same RowGrouping key that the serialization constructor
            // reads.
            UtilList<RowGroupingType>.SIAddValues(info, context, "RowGrouping", this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode node in this.ChildNodes)
            {
                node.Chinesize(expressionTranslate, dataSetName);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode node in this.ChildNodes)
            {
                node.DeChinesize(expressionTranslate, dataSetName);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(Array array, int index)
        {
            // Copies through an ArrayList so the nodes can go into an untyped array for
            // non-generic ICollection callers.
            ArrayList list = new ArrayList(this.items);
            list.CopyTo(array, index);
        }

        // Properties
        public MatrixType Matrix
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Matrix;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._Matrix = value;
                // Reaches every stored node, and through RowGroupingType.Matrix also their dynamic
                // and static rows.
                foreach (RowGroupingType type in this)
                {
                    type.Matrix = this._Matrix;
                }
            }
        }

        public IReportNode ParentNode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._ParentNode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ParentNode = value;
            }
        }

        public List<IReportNode> ChildNodes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                List<IReportNode> list = new List<IReportNode>();
                // A snapshot in list order, so editing it leaves the collection unchanged.
                list.AddRange(this.ToArray());
                return list;
            }
        }

        public int Count
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns 0 rather than throwing when the list is null.
                if (this.items != null)
                {
                    return this.items.Count;
                }
                return 0;
            }
        }

        public RowGroupingType this[int index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.items[index];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Unlike Add and Insert, this stores the node without setting its ParentNode or
                // Matrix.
                this.items[index] = value;
            }
        }

        public bool IsReadOnly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return false;
            }
        }

        public bool IsSynchronized
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return false;
            }
        }

        public object SyncRoot
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The collection itself serves as the lock object for ICollection callers.
                return this;
            }
        }
    }
}
