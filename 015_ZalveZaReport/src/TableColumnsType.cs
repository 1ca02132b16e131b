using System;
using System.Collections.Generic;

namespace ZalveZa.Report
{
    #region class TableColumnsType

    /// <summary>
    /// TableColumns type.
    /// </summary>
    [
        Serializable
    ]
    public class TableColumnsType : UndoUnitItem, IList<TableColumnType>, IReportNode,
        IChinesize, System.Runtime.Serialization.ISerializable, System.Collections.ICollection
    {

        #region Undo

        /// <summary>
        /// 执行撤销操作
        /// </summary>
        public override void Undo(ChangeAction action)
        {
            // The base undo runs first, then the list reverses its own item changes by doing the
            // opposite operation.
            base.Undo(action);

            switch (action.MemberName)
            {
                case "Item":
                    switch (action.ActionType)
                    {
                        // Undoing an add removes the added column. This Remove call records its
                        // own remove unit through AddRemoveUndoUnit.
                        case ChangeActionType.Add: Remove((TableColumnType)action.NewMember); break;
                        // Undoing a remove puts the column back at the index it was recorded at,
                        // so the original column order is restored.
                        case ChangeActionType.Remove: Insert(action.Index, (TableColumnType)action.LastMember); break;
                    }
                    break;
            }
        }

        public override UndoEngine UndoEngine
        {
            get { return base.UndoEngine; }
            set
            {
                // The engine is set on the base first so that each column receives the same engine
                // instance that this list now holds.
                base.UndoEngine = value;

                // Columns added before an engine was assigned would otherwise record no undo units
                // for their width changes.
                foreach (TableColumnType column in this)
                {
                    if (column != null) column.UndoEngine = base.UndoEngine;
                }
            }
        }

        #endregion


        #region Private Fields

        private TableType _Table;
        private IReportNode _ParentNode;

        private System.Collections.Generic.List<TableColumnType> items;

        #endregion


        #region Table

        public TableType Table
        {
            get { return _Table; }
            set
            {
                _Table = value;

                // Each column keeps its own reference to the table, so changing the table here is
                // pushed down to every existing column.
                foreach (TableColumnType column in this)
                {
                    if (column != null) column.Table = _Table;
                }
            }
        }


        #endregion


        #region ParentNode

        public IReportNode ParentNode
        {
            get { return _ParentNode; }
            set { _ParentNode = value; }
        }

        #endregion


        #region ChildNodes

        public System.Collections.Generic.List<IReportNode> ChildNodes
        {
            get
            {
                // A new list is built on every call, so callers can change it without affecting
                // the column collection.
                System.Collections.Generic.List<IReportNode> childs = new System.Collections.Generic.List<IReportNode>();

                childs.AddRange(ToArray());

                return childs;
            }
        }

        #endregion


        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public TableColumnsType()
            : this(null, null)
        {

        }

        public TableColumnsType(IReportNode parentNode)
            : this(parentNode, null)
        {

        }

        /// <summary>
        /// Custom constructor.
        /// </summary>
        public TableColumnsType(IReportNode parentNode, RdlReport.TableColumnsType rdlTableColumnsType)
        {
            // No undo is recorded while columns load from the report definition; later adds and
            // removes are.
            _Created = false;

            items = new System.Collections.Generic.List<TableColumnType>();

            ParentNode = parentNode;

            // A definition with no TableColumn array produces an empty collection, not an error.
            if (rdlTableColumnsType != null && rdlTableColumnsType.TableColumn != null)
            {
                for (int i = 0; i < rdlTableColumnsType.TableColumn.Length; i++)
                {
                    // Columns loaded here go through Add, so each one is linked to this list; no undo
                    // is recorded for them, as _Created is still false.
                    Add(new TableColumnType(this, rdlTableColumnsType.TableColumn[i]));
                }
            }

            _Created = true;
        }

        #endregion


        #region Create

        /// <summary>
        /// Create nullable instance.
        /// </summary>
        internal RdlReport.TableColumnsType Create()
        {
            RdlReport.TableColumnsType item = new RdlReport.TableColumnsType();

            // The output array keeps the list order and has one entry per column. An empty list
            // gives an empty array, not null.
            item.TableColumn = CreateTableColumn();

            return item;
        }


        /// <summary>
        /// Create nullable instance.
        /// </summary>
        private RdlReport.TableColumnType[] CreateTableColumn()
        {
            System.Collections.Generic.List<RdlReport.TableColumnType> items = new System.Collections.Generic.List<RdlReport.TableColumnType>();

            foreach (TableColumnType item in this)
            {
                items.Add(item.Create());
            }

            return items.ToArray();
        }

        #endregion


        #region Methods...

        public TableColumnType[] ToArray()
        {
            return items.ToArray();
        }

        #region IList<TableColumnType> 成员

        public void Add(TableColumnType item)
        {
            // Guard in case the list is still missing.
            if (items == null) { items = new List<TableColumnType>(); }

            // A null column is still stored, but it gets no parent, table or engine links and no
            // undo unit.
            if (item != null)
            {
                item.ParentNode = this;
                item.Table = Table;
                item.UndoEngine = UndoEngine;

                // The undo index is the current Count, which is the position the column takes when
                // it is appended.
                AddAddUndoUnit("Item", item, this.Count);
            }
            items.Add(item);
        }

        public void Clear()
        {
            items.Clear();
        }

        public bool Contains(TableColumnType item)
        {
            return items.Contains(item);
        }

        public bool Remove(TableColumnType item)
        {
            // The index is read before removal. If the column is not in the list nothing is
            // removed and no remove unit is recorded.
            int index = this.IndexOf(item);
            if (index < 0) return false;

            AddRemoveUndoUnit("Item", item, index);

            return items.Remove(item);
        }

        public void CopyTo(TableColumnType[] array, int index)
        {
            items.CopyTo(array, index);
        }

        public int IndexOf(TableColumnType item)
        {
            return items.IndexOf(item);
        }

        public void Insert(int index, TableColumnType item)
        {
            if (item != null)
            {
                item.ParentNode = this;
                item.Table = Table;
                item.UndoEngine = UndoEngine;

                // The insert position is recorded so undo can remove exactly this column.
                AddAddUndoUnit("Item", item, index);
            }
            items.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            // The indexer is read before removal so the removed column itself is kept in the undo
            // unit.
            AddRemoveUndoUnit("Item", this[index], index);

            items.RemoveAt(index);
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public int Count
        {
            get { if (items != null) return items.Count; else return 0; }
        }

        public TableColumnType this[int index]
        {
            get { return items[index]; }
            set
            {
                // The setter replaces the column without recording undo and without setting the
                // parent, table or engine links.
                items[index] = value;
            }
        }

        #endregion

        #region IEnumerable 成员

        public System.Collections.IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }

        System.Collections.Generic.IEnumerator<TableColumnType> System.Collections.Generic.IEnumerable<TableColumnType>.GetEnumerator()
        {
            return items.GetEnumerator();
        }

        /// <summary>
        /// Add the elements of the specified collection to the end of the list.
        /// </summary>
        /// <param name="collection">The collection whose elements should be added to the end of the list. If it is null, nothing is added; it can contain elements that are null.</param>
        public void AddRange(IEnumerable<TableColumnType> collection)
        {
            if (collection != null)
            {
                foreach (TableColumnType column in collection)
                {
                    Add(column);
                }
            }
        }
        #endregion

        #endregion


        #region Serialization

        protected TableColumnsType(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            // The Serializing flag is set while columns are rebuilt, then cleared once they are
            // added.
            Serializing = true;

            items = new List<TableColumnType>();
            this.AddRange(UtilList<TableColumnType>.SIGetValues(info, context, "TableColumn"));

            Serializing = false;
        }

        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            UtilList<TableColumnType>.SIAddValues(info, context, "TableColumn", this);
        }

        #endregion


        #region IChinesize 成员

        public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode node in ChildNodes)
            {
                node.Chinesize(expressionTranslate, dataSetName);
            }
        }

        public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode node in ChildNodes)
            {
                node.DeChinesize(expressionTranslate, dataSetName);
            }
        }

        #endregion

        #region ICollection 成员


        /// <summary>
        /// Copies the entire list to a compatible one-dimensional Array, starting at the specified index of the target array.
        /// </summary>
        /// <param name="array">The one-dimensional Array that is the destination of the elements copied from the list. The Array must have zero-based indexing. </param>
        /// <param name="index"> The zero-based index in array at which copying begins.</param>
        /// <exception cref="T:System.ArgumentNullException">array is null. </exception>
        /// <exception cref="T:System.ArgumentOutOfRangeException">index is less than zero. </exception>
        /// <exception cref="T:System.ArgumentException">array is multidimensional.-or- index is equal to or greater than the length of array.-or-The number of elements in the list is greater than the available space from index to the end of the destination array.-or-The type of the list cannot be cast automatically to the type of the destination array. </exception>
        public void CopyTo(Array array, int index)
        {
            // The list is wrapped in an ArrayList so the non-generic CopyTo can copy into an
            // untyped Array.
            System.Collections.ArrayList arrayList = new System.Collections.ArrayList(this.items);

            arrayList.CopyTo(array, index);
        }

        /// <summary>
        /// Gets a value indicating whether access to the list is synchronized (thread-safe).
        /// </summary>
        public bool IsSynchronized
        {
            get { return false; }
        }

        /// <summary>
        /// Gets an object that can be used to synchronize access to the list.
        /// </summary>
        public object SyncRoot
        {
            // The collection itself is the lock object.
            get { return this; }
        }
        #endregion
    }
    #endregion
}
