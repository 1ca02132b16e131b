/*
 * Holds one table row of an editable report model and converts it to and from the RDL row object.
 * The constructor reads the RDL row's Items by runtime type, and Create writes height, cells and
 * visibility back in a fixed order. The row passes its table, undo engine and itself as parent
 * down to its cells object whenever the cells or those values change, so both share one table and
 * one undo engine. The Height and TableCells setters record undo units that Undo replays by member
 * name. Whether the row counts as a detail row, and so whether its RowType applies, depends on its
 * grandparent node.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using RdlTableRowType=ZalveZa.RdlReport.TableRowType;

namespace ZalveZa.Report
{
	#region TableRowType

	/// <summary>
	/// Summary description for TableRowType.
	/// </summary>
	[Serializable()]
	public class TableRowType: UndoUnitItem, IReportNode, ISerializable, IChinesize, IHaveHeightNode
	{

		#region Undo和Serialzble操作

		/// <summary>
		/// After the base undo, the saved LastMember is assigned back through the matching setter,
		/// so restored cells are linked again to this row, its table and its engine; member names
		/// other than these two are ignored here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Undo(ChangeAction action)
		{
			base.Undo(action);
			switch(action.MemberName)
			{
				case "Height":
					Height = (Unit)action.LastMember;
					break;

				case "TableCells":
					TableCells = (TableCellsType)action.LastMember;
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
				// The cells object, when present, gets the engine returned by the getter, so its
				// own changes are recorded by the same engine as the row's.
				base.UndoEngine = value;
				if(_TableCells != null)
					_TableCells.UndoEngine = UndoEngine;
			}
		}

		#endregion

		#region Properties
		private TableType _Table;
		private IReportNode _ParentNode;
		private Unit _Height;
		private VisibilityType _Visibility;
		private TableCellsType _TableCells;
        private TableRowTypeType _RowType;

		public TableType Table
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get{return _Table;}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The cells follow the row's table; if no cells are set yet, the TableCells setter
				// copies _Table to them later.
				_Table = value;
				if(_TableCells != null)
					_TableCells.Table = _Table;
			}
		}

		public IReportNode ParentNode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get{return _ParentNode;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set{_ParentNode = value;}
		}

		public List<IReportNode> ChildNodes
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// A new list is built on each call, holding the cells object only when one is set,
				// so changes to the returned list never affect the row.
				List<IReportNode> childNodes = new List<IReportNode>();
				if(TableCells != null)
					childNodes.Add(TableCells);
				return childNodes;
			}
		}


		public Unit Height
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// A negative stored height reads as Unit.Empty, so Create writes a null height for
				// it and GetObjectData saves it as empty.
				if(_Height.Value < 0)
					return Unit.Empty;
				return _Height;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The new and old values are recorded before the field changes, so Undo can assign
				// the old height back.
				AddEvaluateUndoUnit("Height", value, _Height);
				_Height = value;
			}
		}

		public VisibilityType Visibility
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get{return _Visibility;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set{_Visibility = value;}
		}

		public TableCellsType TableCells
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get{return _TableCells;}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The undo unit keeps the old cells object; a non-null new one is then given this
				// row as parent plus the current table and engine, while null skips the linking.
				AddEvaluateUndoUnit("TableCells", value, _TableCells);
				_TableCells = value;
				if(_TableCells != null)
				{			
					TableCells.ParentNode = this;
					_TableCells.Table = _Table;
					_TableCells.UndoEngine = UndoEngine;
				}
			}
		}

        public TableRowTypeType RowType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            {
                // A row outside a details section always reports Normal, whatever _RowType holds,
                // so IsTotal and IsPageTotal are false for it; GetObjectData still saves the raw
                // field.
                if (!this.IsDetailRow)
                    return TableRowTypeType.Normal;
                return _RowType; 
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _RowType = value; }
        }

        public bool IsTotal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return RowType == TableRowTypeType.Total;  }
        }

        public bool IsPageTotal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return RowType == TableRowTypeType.PageTotal;  }
        }

        public bool IsDetailRow
        {
            // True only for a row whose parent's parent is a DetailsType, for example a row inside
            // a rows collection whose parent is a details node.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (ParentNode != null && ParentNode.ParentNode != null && ParentNode.ParentNode is DetailsType); }
        }
		#endregion


		#region 构造函数

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TableRowType():this(null, null)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TableRowType(IReportNode parentNode):this(parentNode, null)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TableRowType(IReportNode parentNode, RdlTableRowType rdlTableRowType)
		{
			// Serializing is false while the RDL items are applied and set to true at the end; the
			// serialization constructor sets it the other way round.
			Serializing = false;
			#region 属性赋值
            ParentNode = parentNode;
			if (rdlTableRowType != null && rdlTableRowType.Items != null)
			{
				for(int i = 0; i < rdlTableRowType.Items.Length; i++)
				{
					object obj = rdlTableRowType.Items[i];
					// Items are matched by runtime type: a string is the height, e.g. "0.25in"
					// becomes a Unit through its string constructor. Other types are ignored, and
					// a later item of the same kind replaces an earlier one.
					if(obj is string)
					{
						Height = new Unit((string)obj);
					}
					else if (obj is ZalveZa.RdlReport.TableCellsType)
					{
						this.TableCells = new TableCellsType(this, (ZalveZa.RdlReport.TableCellsType)obj);
					}
                    else if (obj is ZalveZa.RdlReport.VisibilityType)
                    {
                        this.Visibility =new VisibilityType((ZalveZa.RdlReport.VisibilityType)obj);
                    }
				}
			}
			#endregion
			Serializing = true;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		internal RdlTableRowType Create()
		{
            // The current Hidden value is saved so the temporary total filter added below can be
            // taken off once the RDL row is built.
            string hidden = _Visibility == null ? null:_Visibility.Hidden;
            #region 添加数据范围
            if (IsPageTotal || IsTotal)
            {
                // A visibility object created here stays on the row afterwards; only its Hidden
                // value is set back, in that case to null.
                if(_Visibility == null)
                    _Visibility = new VisibilityType();
                // The filter makes Hidden true for data rows whose IsPageTotal or IsTotal column
                // is 0.
                string filter = "";
                if(IsPageTotal)
                    filter = "Fields!Column_IsPageTotal.Value=0";
                else
                    filter = "Fields!Column_IsTotal.Value=0";
                // Total and page-total rows get a visibility condition on the total column. An
                // existing expression is kept and joined to the filter with "or", for example
                // "=A" becomes "=(A) or Fields!Column_IsTotal.Value=0". A plain non-expression
                // value is replaced by the filter alone.
                if(_Visibility.Hidden!=null && _Visibility.Hidden.Trim()!="")
                {
                    string s = _Visibility.Hidden.Trim();
                    if(s.StartsWith("="))
                        _Visibility.Hidden = "=(" + s.Substring(1) + ") or " + filter;
                    else
                        _Visibility.Hidden = "=" + filter;
                }
                else
                    _Visibility.Hidden = "=" + filter;
            }
            #endregion

            RdlTableRowType rdlTableRowType = new RdlTableRowType();
            // Items always holds three slots in the order height, cells, visibility, with null for
            // any part that is missing.
            rdlTableRowType.Items = new object[]{Height.IsEmpty? (string)null:Height.ToString(), TableCells == null? null:_TableCells.Create(), Visibility == null? null: Visibility.Create()};
            #region 恢复原有数据
            if(_Visibility != null)
            {
                // Putting the saved Hidden back means repeated Create calls never stack filters
                // onto the row's own expression.
                _Visibility.Hidden = hidden;
            }
            #endregion
            return rdlTableRowType;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected TableRowType(SerializationInfo info, StreamingContext context)
		{
			// The cells setter links the cells to this row, but ParentNode and Table stay unset
			// until an owner such as TableRowsType.Add assigns them.
			Serializing = true;
			Height = (Unit)info.GetValue("Height", typeof(Unit));
			Visibility = (VisibilityType)info.GetValue("Visibility", typeof(VisibilityType));
			TableCells = (TableCellsType)info.GetValue("TableCells", typeof(TableCellsType));
            RowType = (TableRowTypeType)info.GetValue("RowType", typeof(TableRowTypeType));
			Serializing = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Height goes through its getter, so a negative height is saved as empty; RowType is
			// saved from the field, not from the filtered property.
			info.AddValue("Height", Height, typeof(Unit));
			info.AddValue("Visibility", _Visibility, typeof(VisibilityType));
			info.AddValue("TableCells", _TableCells, typeof(TableCellsType));
            info.AddValue("RowType", _RowType, typeof(TableRowTypeType));
			
		}

		#endregion


		#region IChinesize 成员

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
		{
			// Expressions in the cells are translated first, then the row's visibility, if it has
			// one.
			foreach(IReportNode childNode in ChildNodes)
				childNode.Chinesize(expressionTranslate, dataSetName);
			if(_Visibility != null)
				_Visibility.Chinesize(expressionTranslate, dataSetName);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            // Follows the same traversal as Chinesize, through the cells and then the visibility.
            foreach (IReportNode childNode in ChildNodes)
                childNode.DeChinesize(expressionTranslate, dataSetName);
            if (_Visibility != null)
                _Visibility.DeChinesize(expressionTranslate, dataSetName);
        }

		#endregion
	}

	#endregion TableRowType
}
