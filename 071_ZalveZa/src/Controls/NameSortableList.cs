namespace ZalveZa.Controls
{
	/// <summary>
	/// 提供单元格业务对象创建相关数据的类型
	/// </summary>
	public class CellPromptBizObjCreatedArgs : PromptBizObjCreatedArgs
	{
		/// <summary>
		/// Column and row of the grid cell this prompt belongs to. Both read 0 unless they are set
		/// elsewhere in this class.
		/// </summary>
		private int _celIndex;
		private int _rowIndex;
		public CellPromptBizObjCreatedArgs(int columnIndex, int rowIndex, object bizObj, enPromptBizObjCreatedAction actionType, string criteria) : base(bizObj, actionType, criteria) { _celIndex = columnIndex; _rowIndex = rowIndex; }
		/// <summary>
		/// 获取单元格列索引
		/// </summary>
		public int ColumnIndex {
			get {
				return this._celIndex;
			}
		}
		/// <summary>
		/// 获取单元格行索引
		/// </summary>
		public int RowIndex {
			get {
				return this._rowIndex;
			}
		}
		/// <summary>
		/// The search text a handler adds to the prompt: the handler's criteria (CriteriaCustomer).
		/// </summary>
		public string DefaultSearchText {
			get { return this.CriteriaCustomer; }
			set { this.CriteriaCustomer = value; }
		}
	}

	/// <summary>
	/// 提供单元格初始化参数数据的类型
	/// </summary>
	public class CellPromptConstDataArgs : PromptConstDataArgs
	{
		/// <summary>
		/// Same cell position as the object-created args, here for the prompt's initial constant
		/// data.
		/// </summary>
		private int _celIndex;
		private int _rowIndex;
		public CellPromptConstDataArgs(int columnIndex, int rowIndex, string fieldName, string customerCriteria) : base(fieldName, customerCriteria) { _celIndex = columnIndex; _rowIndex = rowIndex; }
		/// <summary>
		/// 获取单元格列索引
		/// </summary>
		public int ColumnIndex {
			get {
				return this._celIndex;
			}
		}
		/// <summary>
		/// 获取单元格行索引
		/// </summary>
		public int RowIndex {
			get {
				return this._rowIndex;
			}
		}
	}

	/// <summary>
	/// 提供单元格参数相关数据的类型
	/// </summary>
	public class CellPromptParmsNeedArgs : PromptParmsNeedArgs
	{
		/// <summary>
		/// Same cell position, here for the prompt's parameter request.
		/// </summary>
		private int _celIndex;
		private int _rowIndex;
		public CellPromptParmsNeedArgs(int columnIndex, int rowIndex, int promptPageType, int bizObjID, ZalveZa.BaseType.StringDict pageParms) : base(promptPageType, bizObjID, pageParms) { _celIndex = columnIndex; _rowIndex = rowIndex; }
		/// <summary>
		/// 获取单元格列索引
		/// </summary>
		public int ColumnIndex {
			get {
				return this._celIndex;
			}
		}
		/// <summary>
		/// 获取单元格行索引
		/// </summary>
		public int RowIndex {
			get {
				return this._rowIndex;
			}
		}
		/// <summary>
		/// The selected cell's row and column, and the prompt page's parameters, as handlers name them.
		/// </summary>
		public int SelectRowIndex {
			get { return this._rowIndex; }
		}
		public int SelectColumnIndex {
			get { return this._celIndex; }
		}
		public ZalveZa.BaseType.StringDict Parms {
			get { return this.PageParms; }
		}
	}
}
