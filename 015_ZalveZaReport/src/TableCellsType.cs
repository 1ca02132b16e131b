/*
 * Keeps an ordered list of table cells that can be edited with undo and converted to and from the
 * RDL TableCellsType. Cells added through Add, Insert or AddRange get this collection as parent
 * plus its table and undo engine, and setting Table or UndoEngine later pushes the value to every
 * cell. Adding or inserting a non-null cell, and Remove and RemoveAt, record undo units carrying
 * the cell's index, which Undo uses to take an added cell out or put a removed cell back in place.
 * GetCellByColumnIndex and GetMaxColumnIndex map between cell positions and table columns by
 * adding up ColSpan values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace ZalveZa.Report
{

    /// <summary>
    /// A collection of TableCellType objects.
    /// </summary>
    [Serializable]
    public class TableCellsType : UndoUnitItem, IList<TableCellType>, IReportNode, IChinesize, ISerializable, ICollection
    {

        private TableType _Table;
        private IReportNode _ParentNode;
        /// <summary>
        /// Backing list in cell order; it can hold null entries, which Add and Insert store without
        /// wiring.
        /// </summary>
        private List<TableCellType> items;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Undo(ChangeAction action)
        {
            base.Undo(action);
            switch (action.MemberName)
            {
                // An Add is undone by removing the recorded cell and a Remove by inserting the
                // recorded cell back at its recorded index; both go through the public methods, so
                // a reinserted cell is wired to this collection again.
                case "Item":
                    switch (action.ActionType)
                    {
                        case ChangeActionType.Add:
                            this.Remove((TableCellType)action.NewMember);
                            break;
                        case ChangeActionType.Remove:
                            this.Insert(action.Index, (TableCellType)action.LastMember);
                            break;
                    }
                    break;
            }
        }

        public override UndoEngine UndoEngine
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return base.UndoEngine; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.UndoEngine = value;
                // Each cell forwards the engine to its own report items.
                foreach (TableCellType item in this)
                {
                    item.UndoEngine = base.UndoEngine;
                }
            }
        }

        public TableType Table
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Table; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Table = value;
                // Each cell in turn sets the Owner of its report items.
                foreach (TableCellType item in this)
                {
                    item.Table = _Table;
                }
            }
        }

        public IReportNode ParentNode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _ParentNode; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _ParentNode = value; }
        }

        public List<IReportNode> ChildNodes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                List<IReportNode> childNodes = new List<IReportNode>();
                // A copy, so callers iterating the children are not affected by later changes to
                // the collection.
                childNodes.AddRange(this.ToArray());
                return childNodes;
            }
        }

        /// <summary>
        /// Initialize an instance of a TableCell class by calling the default method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableCellsType() : this(null) { }

        /// <summary>
        /// Initialize an instance of a TableCell class by calling the parent node method.
        /// </summary>
        /// <param name="parentNode">
        /// Passes in the parent node.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableCellsType(IReportNode parentNode) : this(parentNode, null) { }

        /// <summary>
        /// Initialize an instance of a TableCell class by calling the parent node, table and original object method.
        /// </summary>
        /// <param name="parentNode">
        /// Passes in the parent node.
        /// </param>
        /// <param name="rdlTableCellsType">
        /// Passes in the original object.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableCellsType(IReportNode parentNode, ZalveZa.RdlReport.TableCellsType rdlTableCellsType)
        {
            _Created = false;
            ParentNode = parentNode;

            items = new List<TableCellType>();
            if (rdlTableCellsType != null)
            {
                if (rdlTableCellsType.TableCell != null)
                {
                    for (int i = 0; i < rdlTableCellsType.TableCell.Length; i++)
                    {
                        // Each RDL cell is wrapped with this collection as parent; Add then also
                        // assigns the table and undo engine and records an undo unit.
                        Add(new TableCellType(this, rdlTableCellsType.TableCell[i]));
                    }
                }
            }

            _Created = true;
        }

        /// <summary>
        /// Assigns the value of the nodes to the Report of the original object.
        /// </summary>
        /// <returns>
        /// Returns the result of the assignment.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ZalveZa.RdlReport.TableCellsType Create()
        {
            ZalveZa.RdlReport.TableCellsType rdlTableCellsType = new ZalveZa.RdlReport.TableCellsType();

            rdlTableCellsType.TableCell = CreateTableCell();
            return rdlTableCellsType;
        }

        /// <summary>
        /// Returns an array of list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ZalveZa.RdlReport.TableCellType[] CreateTableCell()
        {
            List<ZalveZa.RdlReport.TableCellType> tableCells = new List<ZalveZa.RdlReport.TableCellType>();

            // Cells are converted in list order, so their column positions survive the round trip;
            // an empty collection yields an empty array, not null.
            foreach (TableCellType tableCell in this)
            {
                tableCells.Add(tableCell.Create());
            }
            return tableCells.ToArray();
        }

        /// <summary>
        /// Returns the value of the list to the array obtained.
        /// </summary>
        /// <returns>
        /// Returns value of the array.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableCellType[] ToArray()
        {
            return items.ToArray();
        }

        #region IList<TableCell> Member

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(TableCellType item)
        {
            if (items == null)
            {
                items = new List<TableCellType>();
            }
            // Null entries are stored as they are, with no parent, table, engine or undo record.
            if (item != null)
            {
                item.ParentNode = this;
                item.Table = _Table;
                item.UndoEngine = base.UndoEngine;
                // Count is read before the insert, so the recorded index is the position the cell
                // is about to take; adding to a two-cell list records index 2.
                base.AddAddUndoUnit("Item", item, this.Count);
            }
            items.Add(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            // Records no undo unit and leaves the removed cells' ParentNode and Table as they
            // were.
            items.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Contains(TableCellType item)
        {
            return items.Contains(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Remove(TableCellType item)
        {
            // The index is looked up first so the undo record carries the position Undo needs to
            // reinsert the cell; an absent cell returns false and records nothing.
            int index = this.IndexOf(item);
            if (index < 0)
            {
                return false;
            }
            this.AddRemoveUndoUnit("Item", item, index);
            return items.Remove(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(TableCellType[] array, int index)
        {
            items.CopyTo(array, index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int IndexOf(TableCellType item)
        {
            return items.IndexOf(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(int index, TableCellType item)
        {
            if (item != null)
            {
                item.ParentNode = this;
                item.Table = _Table;
                item.UndoEngine = base.UndoEngine;
                // Records the target index so that undoing the insert removes this cell.
                base.AddAddUndoUnit("Item", item, index);
            }
            items.Insert(index, item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveAt(int index)
        {
            // The indexer throws for an out-of-range index before anything is recorded.
            this.AddRemoveUndoUnit("Item", this[index], index);
            items.RemoveAt(index);
        }

        public bool IsReadOnly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return false; }
        }

        public int Count
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return items != null ? items.Count : 0; }
        }

        public TableCellType this[int index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return items[index]; }
            // Replaces the entry directly, with no wiring of the new cell and no undo record.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { items[index] = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableCellType GetCellByColumnIndex(int columnIndex)
        {
            TableCellType tableCell = null;

            int maxIndex = -1;
            // Walks cells left to right, giving each the column range right after the previous
            // cell's; for spans 1, 2, 3 the ranges are 0..0, 1..2 and 3..5, so column 4 returns
            // the third cell.
            for (int cellIndex = 0, count = this.Count; cellIndex < count; cellIndex++)
            {
                TableCellType cell = this[cellIndex];
                int minIndex = maxIndex + 1;
                // Convert.ToInt32 throws OverflowException for a span above int.MaxValue.
                maxIndex = minIndex + Convert.ToInt32(cell.ColSpan) - 1;
                if (columnIndex >= minIndex && columnIndex <= maxIndex)
                {
                    tableCell = cell;
                    break;
                }
            }

            // Null when the column is negative or past the last covered column, such as 6 in the
            // example above.
            return tableCell;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetMaxColumnIndex(TableCellType cell)
        {
            int maxIndex = -1;
            TableCellType tableCell;
            // Adds up the spans of every cell up to and including the given one and returns the
            // last column it covers; for spans 1, 2, 3 the second cell gives 2. For a cell not in
            // the list IndexOf returns -1, the loop does not run and -1 is returned.
            for (int cellIndex = 0, count = this.IndexOf(cell); cellIndex <= count; cellIndex++)
            {
                tableCell = this[cellIndex];
                int minIndex = maxIndex + 1;
                maxIndex = minIndex + Convert.ToInt32(tableCell.ColSpan) - 1;
            }

            return maxIndex;
        }

        #endregion

        #region IEnumerable<TableCell> Member

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerator GetEnumerator()
        {
            // Routes the non-generic enumerator to the generic one over the inner list; changing
            // the collection while a foreach runs over it makes List<T> throw
            // InvalidOperationException.
            return ((IEnumerable<TableCellType>)this).GetEnumerator();
        }

        #endregion

        #region IEnumerable<TableCell> Member

        [MethodImpl(MethodImplOptions.NoInlining)]
        IEnumerator<TableCellType> IEnumerable<TableCellType>.GetEnumerator()
        {
            return ((IEnumerable<TableCellType>)items).GetEnumerator();
        }

        #endregion          

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddRange(IEnumerable<TableCellType> collection)
        {
            // A null sequence adds nothing; each cell goes through Add, so it is wired and gets
            // its own undo record.
            if (collection != null)
            {
                foreach (TableCellType item in collection)
                {
                    this.Add(item);
                }
            }
        }

        #region ISerializable Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected TableCellsType(SerializationInfo info, StreamingContext context)
        {
            // Serializing is set around the reload; cells read under the key TableCell are added
            // through AddRange and attached to this collection, but Table is not part of the
            // stream and stays null.
            Serializing = true;
            items = new List<TableCellType>();
            this.AddRange(UtilList<TableCellType>.SIGetValues(info, context, "TableCell"));
            Serializing = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Uses the same TableCell key that the deserializing constructor reads.
            UtilList<TableCellType>.SIAddValues(info, context, "TableCell", this);
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            // Visits a snapshot of the cells in order, each of which forwards to its report items.
            foreach (IReportNode reportNode in ChildNodes)
            {
                reportNode.Chinesize(expressionTranslate, dataSetName);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode reportNode in ChildNodes)
            {
                reportNode.DeChinesize(expressionTranslate, dataSetName);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(Array array, int index)
        {
            // Copies through an ArrayList so the cells can go into an untyped Array; an array
            // whose element type cannot hold them makes the copy throw.
            ArrayList arrayList = new ArrayList(items);
            arrayList.CopyTo(array, index);
        }

        public bool IsSynchronized
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return false; }
        }

        /// <summary>
        /// The collection itself serves as the lock object, and IsSynchronized reports that no
        /// locking is done internally.
        /// </summary>
        public Object SyncRoot
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this; }
        }
    }

}
