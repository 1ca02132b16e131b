/*
 * Keeps an ordered list of table groups for a table and implements IList, so callers can add,
 * insert and remove groups while each change is recorded for undo. Add and Insert give each
 * non-null group this list as parent, along with the list's table and undo engine. Undo reverses a
 * recorded add or remove by calling Remove or Insert. Assigning Table or UndoEngine passes the
 * value to each group, and each group passes it on to its header and footer. Create turns the
 * groups, in list order, into a report-definition groups element, and serialization stores them
 * under a single key.
 */
namespace ZalveZa.Report
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;

    [Serializable]
    public class TableGroupsType : UndoUnitItem, IList<TableGroupType>, ICollection<TableGroupType>, IEnumerable<TableGroupType>, IEnumerable, IReportNode, IChinesize, ISerializable
    {
        /// <summary>
        /// Backing list. Every constructor shown creates it, and Add creates it if it is still
        /// null.
        /// </summary>
        private List<TableGroupType> items;
        private TableType _Table;
        private IReportNode _ParentNode;

        /// <summary>
        /// Only members named Item are handled. Undoing an add removes the added group, and undoing
        /// a remove puts the old group back at its recorded index. Other action types change
        /// nothing. Both steps go through the public Remove and Insert, so a group put back is
        /// wired again to this list, its table and its engine.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Undo(ChangeAction action)
        {
            base.Undo(action);
            string memberName = action.MemberName;
            if (memberName == null)
            {
                return;
            }
            if (memberName != "Item")
            {
                return;
            }
            switch (action.ActionType)
            {
                case ChangeActionType.Add:
                    this.Remove((TableGroupType) action.NewMember);
                    return;

                case ChangeActionType.Remove:
                    this.Insert(action.Index, (TableGroupType) action.LastMember);
                    return;
            }
        }

        /// <summary>
        /// A null collection is ignored. Each element goes through Add, so each non-null one is
        /// wired and recorded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddRange(IEnumerable<TableGroupType> collection)
        {
            if (collection != null)
            {
                foreach (TableGroupType type in collection)
                {
                    this.Add(type);
                }
            }
        }

        /// <summary>
        /// The add unit records the index Count, read before the append, which is where the item
        /// lands. For example, with 3 groups the new one is recorded and stored at index 3. A null
        /// item is appended with no wiring and no undo unit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(TableGroupType item)
        {
            if (item != null)
            {
                item.ParentNode = this;
                item.Table = this._Table;
                item.UndoEngine = base.UndoEngine;
                base.AddAddUndoUnit("Item", item, this.Count);
            }
            if (this.items == null)
            {
                this.items = new List<TableGroupType>();
            }
            this.items.Add(item);
        }

        /// <summary>
        /// Empties the list directly. No remove units are recorded, and the groups keep their
        /// parent, table and engine.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            this.items.Clear();
        }

        /// <summary>
        /// Each group runs in list order over a copy taken through ChildNodes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode node in this.ChildNodes)
            {
                node.Chinesize(expressionTranslate, dataSetName);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Contains(TableGroupType item)
        {
            return this.items.Contains(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(TableGroupType[] array, int index)
        {
            this.items.CopyTo(array, index);
        }

        /// <summary>
        /// Non-generic copy through the backing list's ICollection implementation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(Array array, int index)
        {
            ((ICollection) this.items).CopyTo(array, index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode node in this.ChildNodes)
            {
                node.DeChinesize(expressionTranslate, dataSetName);
            }
        }

        /// <summary>
        /// This public non-generic enumerator is the one a foreach over this class uses, as in
        /// CreateTableGroup and the Table and UndoEngine setters. Each element is cast to
        /// TableGroupType.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerator GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int IndexOf(TableGroupType item)
        {
            return this.items.IndexOf(item);
        }

        /// <summary>
        /// Wires the group the same way as Add, but records the add unit at the requested index.
        /// The index must lie between 0 and Count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(int index, TableGroupType item)
        {
            if (item != null)
            {
                item.ParentNode = this;
                item.Table = this._Table;
                item.UndoEngine = base.UndoEngine;
                base.AddAddUndoUnit("Item", item, index);
            }
            this.items.Insert(index, item);
        }

        /// <summary>
        /// Reads the groups stored under the TableGroup key and adds them in order through
        /// AddRange, with the Serializing flag raised meanwhile. Parent and table are left unset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected TableGroupsType(SerializationInfo info, StreamingContext context)
        {
            base.Serializing = true;
            this.items = new List<TableGroupType>();
            this.AddRange(UtilList<TableGroupType>.SIGetValues(info, context, "TableGroup"));
            base.Serializing = false;
        }

        /// <summary>
        /// The remove is recorded at the item's current index before it is taken out. If the item
        /// is not present, nothing is removed and no remove unit is recorded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Remove(TableGroupType item)
        {
            int index = this.IndexOf(item);
            if (index < 0) return false;
            base.AddRemoveUndoUnit("Item", item, index);
            return this.items.Remove(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveAt(int index)
        {
            // Reads the item at the index for the remove unit before removing it. An index out of
            // range throws from the list indexer.
            base.AddRemoveUndoUnit("Item", this.items[index], index);
            this.items.RemoveAt(index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableGroupsType()
            : this((IReportNode) null, null)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableGroupsType(IReportNode parentNode)
            : this(parentNode, null)
        {
        }

        /// <summary>
        /// Builds the list from report-definition groups in their original order, and each group
        /// takes this list as its parent. No undo is recorded while loading; later adds and removes
        /// are.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableGroupsType(IReportNode parentNode, RdlReport.TableGroupsType rdlTableGroupsType)
        {
            base._Created = false;
            this.items = new List<TableGroupType>();
            this.ParentNode = parentNode;
            if ((rdlTableGroupsType != null) && (rdlTableGroupsType.TableGroup != null))
            {
                for (int i = 0; i < rdlTableGroupsType.TableGroup.Length; i++)
                {
                    this.Add(new TableGroupType(this, rdlTableGroupsType.TableGroup[i]));
                }
            }
            base._Created = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RdlReport.TableGroupsType Create()
        {
            RdlReport.TableGroupsType type = new RdlReport.TableGroupsType();
            type.TableGroup = this.CreateTableGroup();
            return type;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private RdlReport.TableGroupType[] CreateTableGroup()
        {
            // Converts each group in list order. An empty list gives an empty array, not null.
            List<RdlReport.TableGroupType> list = new List<RdlReport.TableGroupType>();
            foreach (TableGroupType type in this)
            {
                list.Add(type.Create());
            }
            return list.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableGroupType[] ToArray()
        {
            return this.items.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes the groups under the same key the serialization constructor reads back.
            UtilList<TableGroupType>.SIAddValues(info, context, "TableGroup", this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        IEnumerator<TableGroupType> IEnumerable<TableGroupType>.GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        public List<IReportNode> ChildNodes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns a new copy of the groups on each call, so the list can change while a
                // caller iterates the copy.
                List<IReportNode> list = new List<IReportNode>();
                list.AddRange(this.ToArray());
                return list;
            }
        }

        public override UndoEngine UndoEngine
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.UndoEngine;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Passes the engine to each group and, through each group, to its header and
                // footer.
                base.UndoEngine = value;
                foreach (TableGroupType type in this)
                {
                    type.UndoEngine = base.UndoEngine;
                }
            }
        }

        public int Count
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Zero when the backing list was never created.
                if (this.items != null)
                {
                    return this.items.Count;
                }
                return 0;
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

        public TableGroupType this[int index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.items[index];
            }
            // Replaces the entry directly. No undo unit is recorded, and the new group does not
            // get this list as parent, nor the table or the engine.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.items[index] = value;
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

        public object SyncRoot
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The collection itself serves as the lock object.
                return this;
            }
        }

        public TableType Table
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Table;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Passes the table to each current group. Groups added later receive it in Add or
                // Insert.
                this._Table = value;
                foreach (TableGroupType type in this)
                {
                    type.Table = this._Table;
                }
            }
        }
    }
}
