/*
 * Keeps an ordered list of table rows that also acts as a report node between a table section and
 * its rows. The constructor wraps each RDL row as a TableRowType whose parent is this list, and
 * Create turns the rows back into RDL rows in list order. Add and Insert attach each non-null row
 * to this list's table and undo engine and record an add unit; Remove and RemoveAt record a remove
 * unit with the row's index, and Undo reverses both kinds for the member "Item". Setting Table or
 * UndoEngine passes the value to every current row, which passes it on to its cells.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Runtime;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using RdlTableRowsType=ZalveZa.RdlReport.TableRowsType;

namespace ZalveZa.Report
{
	#region TableRowsType

	/// <summary>
	/// Summary description for TableRowsType.
	/// </summary>
	[Serializable()]
	public class TableRowsType: UndoUnitItem, IList<TableRowType>, IReportNode, IChinesize, ISerializable, System.Collections.ICollection
	{

		#region Undo和Serialzble操作

		/// <summary>
		/// An add is undone by removing NewMember, and a remove by reinserting LastMember at the
		/// saved index; both go through Remove and Insert, which record undo units of their own.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Undo(ChangeAction action)
		{
			base.Undo(action);
			switch(action.MemberName)
			{
				case "Item":
					switch(action.ActionType)
					{
						case ChangeActionType.Add:
							Remove((TableRowType)action.NewMember);
							break;
						case ChangeActionType.Remove:
							Insert(action.Index, (TableRowType)action.LastMember);
							break;
					}
					break;
			}
		}

		public override UndoEngine UndoEngine
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get{return base.UndoEngine;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.UndoEngine = value;
				// Only rows already in the list get the engine here; rows added later get it in
				// Add or Insert.
				foreach(TableRowType tableRowType in this)
					tableRowType.UndoEngine = UndoEngine;
			}
		}
		#endregion

		private TableType _Table;
		private IReportNode _ParentNode;
		private List<TableRowType> items;

		#region Properties
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TableRowsType():this(null, null)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TableRowsType(IReportNode parentNode):this(parentNode, null)
		{
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public TableRowsType(IReportNode parentNode, RdlTableRowsType rdlTableRowsType)
		{
			Serializing = false;
			#region 属性赋值
			ParentNode = parentNode;
			items = new List<TableRowType>();
            if (rdlTableRowsType != null && rdlTableRowsType.TableRow != null)
            {
                for (int i = 0; i < rdlTableRowsType.TableRow.Length; i++)
                {
                    // Each RDL row is wrapped with this list as its parent; Add then links it and
                    // records an add unit. _Table is still null during construction, so the rows
                    // get no table until Table is set.
                    this.Add(new TableRowType(this, rdlTableRowsType.TableRow[i]));
                }
            }
			#endregion
			Serializing = true;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		internal RdlTableRowsType  Create()
		{
			RdlTableRowsType  rdlTableRowsType = new RdlTableRowsType ();
			// An empty list gives a zero-length TableRow array, not null.
			rdlTableRowsType.TableRow = CreateTableRow();
			return rdlTableRowsType;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ZalveZa.RdlReport.TableRowType[] CreateTableRow()
        {
            List<ZalveZa.RdlReport.TableRowType> list = new List<ZalveZa.RdlReport.TableRowType>();
            foreach (TableRowType profileOption in this)
            {
                // Each row's Create temporarily adds any total filter to that row's visibility,
                // and list order is kept.
                list.Add(profileOption.Create());                
            }
            return list.ToArray();
        }

		#endregion

		#region IList<TableRowType> 成员

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableRowType[] ToArray()
		{
			return items.ToArray();
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public void Add(TableRowType item)
		{
			// A null item skips linking and undo recording but is still appended to the list.
			if(item != null)
			{
                item.ParentNode = this;
				item.Table = _Table;
				item.UndoEngine = UndoEngine;
				// Count is read before the append, so the recorded index is the row's new
				// position, e.g. 3 for a list that held three rows.
				AddAddUndoUnit("Item", item, Count);

			}
			// The constructors always create the list; this check only guards against a list that
			// is still missing.
			if(items == null)
			{
				items = new List<TableRowType>();
			}
			items.Add(item);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
		{
			// Clear records no undo units and leaves the removed rows' ParentNode and Table
			// unchanged.
			items.Clear();
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public bool Contains(TableRowType item)
		{
			return items.Contains(item);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public bool Remove(TableRowType item)
		{
			// The index is taken before the removal so an undo can reinsert the row where it was.
			// A row not in the list is not removed and records no undo unit.
			int index = this.IndexOf(item);
			if (index < 0) return false;
			AddRemoveUndoUnit("Item", item, index);
			return items.Remove(item);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public void CopyTo(TableRowType[] array, int index)
		{
			items.CopyTo(array, index);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public int IndexOf(TableRowType item)
		{
			return items.IndexOf(item);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public void Insert(int index, TableRowType item)
		{
			if(item != null)
			{
                item.ParentNode = this;
				item.Table = _Table;
				item.UndoEngine = UndoEngine;
				// Same linking as Add, but the undo unit records the requested index so Undo can
				// remove that row again.
				AddAddUndoUnit("Item", item, index);
			}
			items.Insert(index, item);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveAt(int index)
		{
			// The row is read by index before removal so the undo unit holds it; an out-of-range
			// index throws there, before anything is recorded.
			AddRemoveUndoUnit("Item", items[index], index);
			items.RemoveAt(index);
		}

		public bool IsReadOnly
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get{return false;}
		}

		public int Count
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (items == null ? 0 : items.Count); }
		}

		public TableRowType this[int index]
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get{return items[index];}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set{items[index] = value;}
		}

		#endregion

		#region IEnumerable 成员

        [MethodImpl(MethodImplOptions.NoInlining)]
		public System.Collections.IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}

		#endregion

		#region IEnumerable<TableRowType> 成员

        [MethodImpl(MethodImplOptions.NoInlining)]
		IEnumerator<TableRowType> IEnumerable<TableRowType>.GetEnumerator()
		{
			return items.GetEnumerator();
		}

		#endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
		public void AddRange(IEnumerable<TableRowType> collection)
		{
			if (collection != null) 
			{
				foreach(TableRowType item in collection)
				{
					Add(item);
				}
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		protected TableRowsType(SerializationInfo info, StreamingContext context)
		{
			// Deserialization builds a fresh list and re-adds the saved rows through AddRange, so
			// each row gets this list as parent and an undo unit is recorded; Table stays null
			// until it is set.
			Serializing = true;
			items = new List<TableRowType>();
			AddRange(UtilList<TableRowType>.SIGetValues(info, context, "TableRow"));
			Serializing = false;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The rows are stored under the single name "TableRow", the same name the
			// deserializing constructor reads.
			UtilList<TableRowType>.SIAddValues(info, context, "TableRow", this);
		}
		
		#region IReportNode 成员

		public IReportNode ParentNode
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get{return _ParentNode;}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set{_ParentNode = value;}
		}

		public TableType Table
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get{return _Table;}
            [MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_Table = value;
				// Each row passes the table on to its cells, so one assignment here updates the
				// whole subtree.
				foreach(TableRowType tableRow in this)
					tableRow.Table = _Table;
			}
		}

		public List<IReportNode> ChildNodes
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				List<IReportNode> childNodes = new List<IReportNode>();
				// ChildNodes is a snapshot copy of the rows, so Chinesize and DeChinesize walk the
				// rows as they were when the call began.
				childNodes.AddRange(this.ToArray());
				return childNodes;
			}
		}


		#endregion

		#region IChinesize 成员

        [MethodImpl(MethodImplOptions.NoInlining)]
		public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
		{
			// Rows are translated one by one in list order.
			foreach(IReportNode childNode in ChildNodes)
				childNode.Chinesize(expressionTranslate, dataSetName);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode childNode in ChildNodes)
                childNode.DeChinesize(expressionTranslate, dataSetName);
        }

		#endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(Array array, int index)
        {
            // Copying through an ArrayList serves the non-generic ICollection.CopyTo, whose target
            // is an untyped Array.
            System.Collections.ArrayList arrayList = new System.Collections.ArrayList(items);
            arrayList.CopyTo(array, index);
        }


        public bool IsSynchronized
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return false; }
        }

        public object SyncRoot
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this; }
        }
    }
	#endregion TableRowsType
}
