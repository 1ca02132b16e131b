/*
 * Wraps a matrix's static columns, static rows and static member labels as editable report-tree
 * nodes, and converts them to and from the matching ZalveZa.RdlReport objects. The constructors
 * that take an RdlReport object build the tree downward, and each node passes itself as the
 * parent. Create walks the same shape back and returns fresh RdlReport objects. The two collection
 * classes stamp their own reference and their current Matrix onto each item added through Add,
 * Insert or AddRange, so the items share that context. Chinesize and DeChinesize pass down the
 * tree through ChildNodes, and custom ISerializable members store the children under fixed keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;
using System.Web.UI;
using System.Xml.Serialization;

namespace ZalveZa.Report
{
    [Serializable()]
    public class StaticColumnsType : IList<StaticColumnType>, IReportNode, IChinesize, ISerializable, ICollection
    {
        private MatrixType _Matrix;
        private IReportNode _ParentNode;
        private List<StaticColumnType> items;

        /// <summary>
        /// Setting this pushes the new matrix down to every item already held, and Add and Insert
        /// copy it onto later items, so setting it before or after filling the list both leave each
        /// item's Matrix the same.
        /// </summary>
        public MatrixType Matrix
        {
            get { return _Matrix; }
            set
            {
                _Matrix = value;
                foreach (StaticColumnType item in this)
                {
                    item.Matrix = _Matrix;
                }
            }
        }

        public IReportNode ParentNode
        {
            get { return _ParentNode; }
            set { _ParentNode = value; }
        }

        /// <summary>
        /// Builds a new list on each read from a ToArray snapshot, so callers can change the
        /// returned list without touching this collection.
        /// </summary>
        public List<IReportNode> ChildNodes
        {
            get
            {
                List<IReportNode> list = new List<IReportNode>();
                list.AddRange(this.ToArray()); return list;
            }
        }

        public StaticColumnsType()
        {
            this.items = new List<StaticColumnType>();
        }
        public StaticColumnsType(IReportNode parentNode)
            : this()
        {
            this.ParentNode = parentNode;
        }
        /// <summary>
        /// Wraps each RDL StaticColumn in a StaticColumnType in array order; a null StaticColumn
        /// array gives an empty collection.
        /// </summary>
        public StaticColumnsType(IReportNode parentNode, ZalveZa.RdlReport.StaticColumnsType rdlStaticColumnsType)
            : this(parentNode)
        {
            if (rdlStaticColumnsType.StaticColumn != null)
                for (int i = 0; i < rdlStaticColumnsType.StaticColumn.Length; i++)
                    this.Add(new StaticColumnType(this, rdlStaticColumnsType.StaticColumn[i]));
        }

        /// <summary>
        /// Turns the node tree back into the RDL form; an empty collection yields an empty
        /// StaticColumn array, not null.
        /// </summary>
        internal ZalveZa.RdlReport.StaticColumnsType Create()
        {
            ZalveZa.RdlReport.StaticColumnsType staticColumnsType = new ZalveZa.RdlReport.StaticColumnsType();
            staticColumnsType.StaticColumn = CreateStaticColumn();
            return staticColumnsType;
        }
        private ZalveZa.RdlReport.StaticColumnType[] CreateStaticColumn()
        {

            List<ZalveZa.RdlReport.StaticColumnType> list = new List<ZalveZa.RdlReport.StaticColumnType>();
            foreach (StaticColumnType staticColumn in this)
                list.Add(staticColumn.Create());
            return list.ToArray();
        }
        public StaticColumnType[] ToArray()
        {
            return items.ToArray();
        }
        /// <summary>
        /// Sets ParentNode and Matrix on a non-null item before storing it; a null item is stored
        /// as-is with nothing set.
        /// </summary>
        public void Add(StaticColumnType item)
        {
            if (item != null)
            {
                item.ParentNode = this;
                item.Matrix = _Matrix;
            }
            // Covers a collection whose list was never set up, for example one made without the
            // parameterless constructor.
            if (items == null) items = new List<StaticColumnType>();
            items.Add(item);
        }
        public void Clear()
        {
            items.Clear();
        }
        public bool Contains(StaticColumnType item)
        {
            return items.Contains(item);
        }
        /// <summary>
        /// Leaves the removed item's ParentNode and Matrix as they were; only the list entry is
        /// dropped.
        /// </summary>
        public bool Remove(StaticColumnType item)
        {
            return items.Remove(item);
        }
        public void CopyTo(StaticColumnType[] array, int index)
        {
            items.CopyTo(array, index);
        }
        public int IndexOf(StaticColumnType item)
        {
            return items.IndexOf(item);
        }
        /// <summary>
        /// Does the same parent and matrix stamping as Add, then inserts at the given position.
        /// </summary>
        public void Insert(int index, StaticColumnType item)
        {
            if (item != null)
            {
                item.ParentNode = this;
                item.Matrix = _Matrix;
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
        public int Count
        {
            get
            {
                return items == null ? 0 : items.Count;
            }
        }
        /// <summary>
        /// Unlike Add and Insert, assigning through the indexer stores the value without setting
        /// its ParentNode or Matrix.
        /// </summary>
        public StaticColumnType this[int index]
        {
            get
            {
                return this.items[index];
            }
            set
            {
                this.items[index] = value;
            }
        }
        /// <summary>
        /// The public non-generic enumerator is what the foreach loops in this class use; the
        /// explicit generic one below hands out the same underlying enumerator.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
        IEnumerator<StaticColumnType> IEnumerable<StaticColumnType>.GetEnumerator()
        {
            return items.GetEnumerator();
        }
        /// <summary>
        /// Goes through Add for each element so every item gets this collection as parent and the
        /// current Matrix; a null sequence does nothing.
        /// </summary>
        public void AddRange(IEnumerable<StaticColumnType> collection)
        {
            if (collection != null)
                foreach (StaticColumnType item in collection) this.Add(item);
        }
        /// <summary>
        /// Chains to the parameterless constructor so the list exists before AddRange refills it
        /// from the values stored under the StaticColumn key.
        /// </summary>
        protected StaticColumnsType(SerializationInfo info, StreamingContext context)
            : this()
        {
            this.AddRange(UtilList<StaticColumnType>.SIGetValues(info, context, "StaticColumn"));
        }
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            UtilList<StaticColumnType>.SIAddValues(info, context, "StaticColumn", this);
        }

        #region IChinesize
        /// <summary>
        /// Forwards the translation to each column in list order, using the snapshot from
        /// ChildNodes.
        /// </summary>
        public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode node in ChildNodes)
                node.Chinesize(expressionTranslate, dataSetName);
        }
        public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode node in ChildNodes)
                node.DeChinesize(expressionTranslate, dataSetName);
        }
        #endregion
        #region ICollection 成员

        /// <summary>
        /// Copies through an ArrayList so the target can be any one-dimensional array type, such as
        /// object[], which the typed CopyTo overload cannot accept.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            ArrayList arr = new ArrayList(this.items);
            arr.CopyTo(array, index);
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        /// <summary>
        /// Returns the collection itself as the lock object; IsSynchronized reports false, so
        /// callers must lock themselves.
        /// </summary>
        public object SyncRoot
        {
            get { return this; }
        }

        #endregion
    }
    [Serializable()]
    public class StaticColumnType : IReportNode, IChinesize, IReportItemContainer, ISerializable
    {
        private MatrixType _Matrix;
        private ReportItemsType _ReportItems;
        private IReportNode _ParentNode;
        /// <summary>
        /// Setting the matrix also makes it the Owner of the current ReportItems, so items added
        /// through a collection end up owned by the collection's matrix.
        /// </summary>
        public MatrixType Matrix
        {
            get { return _Matrix; }
            set
            {
                _Matrix = value;
                if (_ReportItems != null) _ReportItems.Owner = _Matrix;
            }
        }
        /// <summary>
        /// Attaching a group makes this column its parent and the current matrix its owner; a null
        /// value just clears the field.
        /// </summary>
        public ReportItemsType ReportItems
        {
            get { return _ReportItems; }
            set
            {
                _ReportItems = value;
                if (_ReportItems != null)
                {
                    _ReportItems.ParentNode = this;
                    _ReportItems.Owner = _Matrix;
                }
            }
        }

        public IReportNode ParentNode
        {
            get { return _ParentNode; }
            set { _ParentNode = value; }
        }

        /// <summary>
        /// Holds zero or one entry, depending on whether ReportItems is set.
        /// </summary>
        public List<IReportNode> ChildNodes
        {
            get
            {
                List<IReportNode> list = new List<IReportNode>();
                if (ReportItems != null) list.Add(ReportItems);
                return list;
            }
        }

        public StaticColumnType()
        {
        }
        public StaticColumnType(IReportNode parentNode)
            : this()
        {
            this.ParentNode = parentNode;
        }

        /// <summary>
        /// Scans the RDL Items array and keeps only ReportItemsType entries; if there are several,
        /// each replaces the one before, so the last one wins.
        /// </summary>
        public StaticColumnType(IReportNode parentNode, ZalveZa.RdlReport.StaticColumnType rdlStaticColumnType)
            : this(parentNode)
        {
            if (rdlStaticColumnType.Items != null)
                for (int i = 0; i < rdlStaticColumnType.Items.Length; i++)
                {
                    object item = rdlStaticColumnType.Items[i];
                    if (item is ZalveZa.RdlReport.ReportItemsType)
                        this.ReportItems = new ReportItemsType(this, (ZalveZa.RdlReport.ReportItemsType)item);
                }
        }

        /// <summary>
        /// Always writes a one-element Items array, whose element is null when there is no
        /// ReportItems group.
        /// </summary>
        internal ZalveZa.RdlReport.StaticColumnType Create()
        {
            ZalveZa.RdlReport.StaticColumnType staticColumnType = new ZalveZa.RdlReport.StaticColumnType();
            staticColumnType.Items = new object[] { _ReportItems == null ? null : _ReportItems.Create() };
            return staticColumnType;
        }
        /// <summary>
        /// This constructor does not chain to another, so _Matrix is still null while ReportItems
        /// is restored and the group's Owner starts as null until Matrix is set, for example by the
        /// owning collection's Add.
        /// </summary>
        protected StaticColumnType(SerializationInfo info, StreamingContext context)
        {
            this.ReportItems = (ReportItemsType)info.GetValue("ReportItems", typeof(ReportItemsType));
        }
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ReportItems", _ReportItems, typeof(ReportItemsType));
        }

        #region IChinesize
        public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode node in ChildNodes)
                node.Chinesize(expressionTranslate, dataSetName);
        }
        public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode node in ChildNodes)
                node.DeChinesize(expressionTranslate, dataSetName);
        }
        #endregion
    }

    [Serializable()]
    public class StaticMemberType : ISerializable
    {
        private string _Label;

        public string Label
        {
            get { return _Label; }
            set { _Label = value; }
        }

        public StaticMemberType()
        {
        }

        /// <summary>
        /// Only string entries in the RDL Items array are used; with several, the last one becomes
        /// the Label, and with none, Label stays null.
        /// </summary>
        public StaticMemberType(ZalveZa.RdlReport.StaticMemberType rdlStaticMemberType)
        {
            if (rdlStaticMemberType.Items != null)
                for (int i = 0; i < rdlStaticMemberType.Items.Length; i++)
                {
                    object item = rdlStaticMemberType.Items[i];
                    if (item is string)
                        this.Label = (string)item;
                }
        }

        /// <summary>
        /// Wraps the label in a one-element Items array even when the label is null.
        /// </summary>
        internal ZalveZa.RdlReport.StaticMemberType Create()
        {
            ZalveZa.RdlReport.StaticMemberType staticMemberType = new ZalveZa.RdlReport.StaticMemberType();
            staticMemberType.Items = new object[] { _Label };
            return staticMemberType;
        }
        /// <summary>
        /// Reads the field directly, skipping the Label setter; both come to the same thing here.
        /// </summary>
        protected StaticMemberType(SerializationInfo info, StreamingContext context)
        {
            this._Label = (string)info.GetValue("Label", typeof(string));
        }
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Label", _Label, typeof(string));
        }
    }

    [Serializable()]
    public class StaticRowsType : IList<StaticRowType>, IReportNode, IChinesize, ISerializable, ICollection
    {
        private MatrixType _Matrix;
        private IReportNode _ParentNode;
        private List<StaticRowType> items;

        /// <summary>
        /// Like the column version, this pushes the matrix to all rows already held, and Add and
        /// Insert give it to later ones.
        /// </summary>
        public MatrixType Matrix
        {
            get { return _Matrix; }
            set
            {
                _Matrix = value;
                foreach (StaticRowType item in this)
                {
                    item.Matrix = _Matrix;
                }
            }
        }
        public IReportNode ParentNode
        {
            get { return _ParentNode; }
            set { _ParentNode = value; }
        }

        public List<IReportNode> ChildNodes
        {
            get
            {
                List<IReportNode> list = new List<IReportNode>();
                list.AddRange(this.ToArray()); return list;
            }
        }

        public StaticRowsType()
        {
            this.items = new List<StaticRowType>();
        }
        public StaticRowsType(IReportNode parentNode)
            : this()
        {
            this.ParentNode = parentNode;
        }
        /// <summary>
        /// Wraps each RDL StaticRow in a StaticRowType in array order; a null StaticRow array gives
        /// an empty collection.
        /// </summary>
        public StaticRowsType(IReportNode parentNode, ZalveZa.RdlReport.StaticRowsType rdlStaticRowsType)
            : this(parentNode)
        {
            if (rdlStaticRowsType.StaticRow != null)
                for (int i = 0; i < rdlStaticRowsType.StaticRow.Length; i++)
                    this.Add(new StaticRowType(this, rdlStaticRowsType.StaticRow[i]));
        }

        /// <summary>
        /// An empty collection yields an empty StaticRow array, not null.
        /// </summary>
        internal ZalveZa.RdlReport.StaticRowsType Create()
        {
            ZalveZa.RdlReport.StaticRowsType staticRowsType = new ZalveZa.RdlReport.StaticRowsType();
            staticRowsType.StaticRow = CreateStaticRow();
            return staticRowsType;
        }
        private ZalveZa.RdlReport.StaticRowType[] CreateStaticRow()
        {

            List<ZalveZa.RdlReport.StaticRowType> list = new List<ZalveZa.RdlReport.StaticRowType>();
            foreach (StaticRowType staticRow in this)
                list.Add(staticRow.Create());
            return list.ToArray();
        }
        public StaticRowType[] ToArray()
        {
            return items.ToArray();
        }
        /// <summary>
        /// Sets ParentNode and Matrix on a non-null row before storing it; a null row is stored
        /// without either.
        /// </summary>
        public void Add(StaticRowType item)
        {
            if (item != null)
            {
                item.ParentNode = this;
                item.Matrix = _Matrix;
            }
            if (items == null) items = new List<StaticRowType>();
            items.Add(item);
        }
        public void Clear()
        {
            items.Clear();
        }
        public bool Contains(StaticRowType item)
        {
            return items.Contains(item);
        }
        public bool Remove(StaticRowType item)
        {
            return items.Remove(item);
        }
        public void CopyTo(StaticRowType[] array, int index)
        {
            items.CopyTo(array, index);
        }
        public int IndexOf(StaticRowType item)
        {
            return items.IndexOf(item);
        }
        /// <summary>
        /// Does the same stamping as Add before inserting at the given position.
        /// </summary>
        public void Insert(int index, StaticRowType item)
        {
            if (item != null)
            {
                item.ParentNode = this;
                item.Matrix = _Matrix;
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
        public int Count
        {
            get
            {
                return items == null ? 0 : items.Count;
            }
        }
        /// <summary>
        /// Assigning through the indexer stores the row without setting its ParentNode or Matrix.
        /// </summary>
        public StaticRowType this[int index]
        {
            get
            {
                return this.items[index];
            }
            set
            {
                this.items[index] = value;
            }
        }
        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
        IEnumerator<StaticRowType> IEnumerable<StaticRowType>.GetEnumerator()
        {
            return items.GetEnumerator();
        }
        /// <summary>
        /// Routes each row through Add so it gets this parent and the current matrix; a null
        /// sequence is ignored.
        /// </summary>
        public void AddRange(IEnumerable<StaticRowType> collection)
        {
            if (collection != null)
                foreach (StaticRowType item in collection) this.Add(item);
        }
        /// <summary>
        /// Builds the empty list first, then restores the rows stored under the StaticRow key
        /// through AddRange.
        /// </summary>
        protected StaticRowsType(SerializationInfo info, StreamingContext context)
            : this()
        {
            this.AddRange(UtilList<StaticRowType>.SIGetValues(info, context, "StaticRow"));
        }
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            UtilList<StaticRowType>.SIAddValues(info, context, "StaticRow", this);
        }
        #region IChinesize
        /// <summary>
        /// Forwards the translation to each row in list order over a snapshot of the children.
        /// </summary>
        public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode node in ChildNodes)
                node.Chinesize(expressionTranslate, dataSetName);
        }
        public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode node in ChildNodes)
                node.DeChinesize(expressionTranslate, dataSetName);
        }
        #endregion
        #region ICollection 成员

        /// <summary>
        /// Copies through an ArrayList so non-generic target arrays such as object[] can be filled.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            ArrayList arr = new ArrayList(this.items);
            arr.CopyTo(array, index);
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public object SyncRoot
        {
            get { return this; }
        }

        #endregion
    }
}
