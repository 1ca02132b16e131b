/*
 * Wraps generated RDL report schema objects from ZalveZa.RdlReport in editable, serializable model
 * classes for fields, filters, filter values, table footers and group expressions. Each class has
 * a constructor that reads an RDL object, whose Items arrays mix values of several kinds, and an
 * internal Create that builds a fresh RDL object for output. Serialization writes explicit
 * name/value pairs, and the list-based types hand their contents to UtilList helpers under a fixed
 * key. Chinesize and DeChinesize pass expression strings through an ExpressionTranslate for a data
 * set name, going from filters down to filter values and from a footer to its rows. FooterType
 * also records undo units and passes its table, parent and undo engine down to its rows.
 */
namespace ZalveZa.Report
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.Serialization;
	using CYSAREX.CoolCode;
	using ZalveZa.RdlReport;
    using ZalveZa.Report.Util;

	/// <summary>
	/// A report field definition; the Name and ChineseName setters normalize their input, so
	/// reading a property back can differ from what was assigned.
	/// </summary>
	[Serializable]
	public class FieldType : ISerializable
	{
		#region 成员
		private string _Name;
		private string _ChineseName;
		private string _DataField;
		private string _Value;
		private string _TypeName;
		#endregion

		#region 属性

		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				// StandName runs first and MakeFieldName second on its result.
				_Name = ExpressionUtil.MakeFieldName(ExpressionUtil.StandName(value));
			}
		}
		public string ChineseName
		{
			get
			{
				// An empty or whitespace-only Chinese name falls back to the normalized Name, so
				// callers always get a display label when Name is set.
				if (_ChineseName == null || _ChineseName.Trim() == "")
				{
					return _Name;
				}
				return _ChineseName;
			}
			set
			{
				// Only StandName is applied here, not MakeFieldName.
				_ChineseName = ExpressionUtil.StandName(value);
			}
		}
		public string DataField
		{
			get
			{
				return _DataField;
			}
			set
			{
				_DataField = value;
			}
		}
		public string Value
		{
			get
			{
				return _Value;
			}
			set
			{
				_Value = value;
			}
		}
		public string TypeName
		{
			get
			{
				return _TypeName;
			}
			set
			{
				_TypeName = value;
			}
		}

		#endregion

		#region 构造函数

		public FieldType()
		{
		}

		/// <summary>
		/// Items and ItemsElementName are parallel arrays: entry i of ItemsElementName names the
		/// kind of entry i of Items. Only the DataField and Value kinds are taken; if one kind
		/// appears twice, the later entry wins.
		/// </summary>
		public FieldType(ZalveZa.RdlReport.FieldType rdlFieldType)
		    :
		    this()
		{
			// Goes through the Name setter, so the RDL name is normalized on the way in.
			this.Name = rdlFieldType.Name;
			this.TypeName = rdlFieldType.TypeName;
			if (rdlFieldType.Items != null)
			{
				for (int i = 0; i < rdlFieldType.ItemsElementName.Length; i++)
				{
					object objItem = ((object[])rdlFieldType.Items)[i];
					ItemsChoiceType1 itemType = rdlFieldType.ItemsElementName[i];
					switch (itemType)
					{
						case ItemsChoiceType1.DataField:
							this.DataField = (string)objItem;
							break;
						case ItemsChoiceType1.Value:
							this.Value = (string)objItem;
							break;
					}
				}
			}
		}

		/// <summary>
		/// Builds a field from a DataTable column; Name is normalized, while DataField keeps the
		/// raw column name so it still matches the source column.
		/// </summary>
		public FieldType(
			  System.Data.DataColumn dataColumn
			, string chineseName
			)
			: this()
		{
			this.Name = ExpressionUtil.MakeFieldName(ExpressionUtil.StandName(dataColumn.ColumnName));
			this.DataField = dataColumn.ColumnName;
			// The full CLR type name, e.g. "System.Int32" for an integer column.
			this.TypeName = dataColumn.DataType.FullName;
			this.ChineseName = chineseName;
		}

		/// <summary>
		/// Always writes both DataField and Value, even when null; the Items and ItemsElementName
		/// arrays must stay in the same order.
		/// </summary>
		internal ZalveZa.RdlReport.FieldType Create()
		{
			ZalveZa.RdlReport.FieldType ret = new ZalveZa.RdlReport.FieldType();
			ret.Name = this.Name;
			ret.TypeName = this.TypeName;
			ret.Items = new object[] {
				this.DataField,
				this.Value,
			};
			ret.ItemsElementName = new ItemsChoiceType1[] {
				ItemsChoiceType1.DataField,
				ItemsChoiceType1.Value
			};
			return ret;
		}

		#endregion

		#region ISerializable 成员

		/// <summary>
		/// Reads the backing fields directly, so the stored names are not normalized again. The
		/// entry names must match those written by GetObjectData.
		/// </summary>
		protected FieldType(SerializationInfo info,  StreamingContext context)
			: this()
		{
			_Name = (string)info.GetValue("Name", typeof(string));
			_DataField = (string)info.GetValue("DataField", typeof(string));
			_Value = (string)info.GetValue("Value", typeof(string));
			try
			{
				// GetValue throws when the stream has no "TypeName" entry; the catch falls back to
				// the full name of System.String.
				_TypeName = (string)info.GetValue("TypeName", typeof(string));
			}
			catch
			{
				_TypeName = typeof(string).FullName;
			}
			_ChineseName = (string)info.GetValue("ChineseName", typeof(string));
		}

		/// <summary>
		/// Writes five entries; _ChineseName is written raw, not through the fallback property.
		/// </summary>
		public virtual void GetObjectData(SerializationInfo info,  StreamingContext context)
		{
			info.AddValue("Name", _Name, typeof(string));
			info.AddValue("DataField", _DataField, typeof(string));
			info.AddValue("Value", _Value, typeof(string));
			info.AddValue("TypeName", _TypeName, typeof(string));
			info.AddValue("ChineseName", _ChineseName, typeof(string));
		}

		#endregion

		#region object 成员

		/// <summary>
		/// Uses the raw _ChineseName, so an unset Chinese name shows as empty here rather than the
		/// fallback.
		/// </summary>
		public override string ToString()
		{
			string ret =
				"{ZalveZa.Report.FieldType name=" + this.Name
				+ ", chineseName=" + _ChineseName + "}"
				;
			return ret;
		}

		#endregion
	}

	/// <summary>
	/// An ordered list of filters that converts to and from the RDL filters element.
	/// </summary>
	[Serializable]
	public class FiltersType : List<FilterType>, ISerializable
	{
		#region 构造函数

		public FiltersType()
			: base()
		{
		}

		public FiltersType(ZalveZa.RdlReport.FiltersType rdlFiltersType)
			: this()
		{
			// A null RDL filter array leaves the list empty.
			if (rdlFiltersType.Filter != null)
			{
				for (int i = 0; i < rdlFiltersType.Filter.Length; i++)
				{
					this.Add(new FilterType(rdlFiltersType.Filter[i]));
				}
			}
		}

		/// <summary>
		/// Returns null for an empty list, so no Filters element is produced; callers must accept
		/// null.
		/// </summary>
		internal ZalveZa.RdlReport.FiltersType Create()
		{
			if (this.Count > 0)
			{
				ZalveZa.RdlReport.FiltersType ret = new ZalveZa.RdlReport.FiltersType();
				ret.Filter = this.CreateFilter();
				return ret;
			}
			return null;
		}

		/// <summary>
		/// Converts each filter with its own Create, keeping list order.
		/// </summary>
		private ZalveZa.RdlReport.FilterType[] CreateFilter()
		{
			List<ZalveZa.RdlReport.FilterType> list = new List<ZalveZa.RdlReport.FilterType>();
			foreach (FilterType item in this)
			{
				list.Add(item.Create());
			}
			return list.ToArray();
		}

		#endregion

		#region ISerializable 成员

		protected FiltersType(SerializationInfo info, StreamingContext context)
			: this()
		{
			// Entries are stored under the key "Filter", which must match GetObjectData.
			this.AddRange((IEnumerable<FilterType>)UtilList<FilterType>.SIGetValues(
				  info
				, context
				, "Filter"
				));
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			UtilList<FilterType>.SIAddValues(
				info
				, context
				, "Filter"
				, this);
		}

		#endregion

		/// <summary>
		/// Translates each filter in list order; DeChinesize below is the reverse pass over the
		/// same items.
		/// </summary>
		public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
		{
			foreach (FilterType item in this)
			{
				item.Chinesize(expressionTranslate, dataSetName);
			}
		}

		public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
		{
			foreach (FilterType item in this)
			{
				item.DeChinesize(expressionTranslate, dataSetName);
			}
		}
	}

	[Serializable]
	public partial class FilterType : ISerializable
	{
		#region 成员

		private string _FilterExpression;
		private FilterValuesType _FilterValues;
		private FilterTypeOperator _Operator;

		#endregion

		#region 属性

		public string FilterExpression
		{
			get
			{
				return _FilterExpression;
			}
			set
			{
				_FilterExpression = value;
			}
		}

		public FilterValuesType FilterValues
		{
			get
			{
				return _FilterValues;
			}
			set
			{
				_FilterValues = value;
			}
		}

		public FilterTypeOperator Operator
		{
			get
			{
				return _Operator;
			}
			set
			{
				_Operator = value;
			}
		}

		#endregion

		#region 构造函数

		public FilterType()
		{
		}

		/// <summary>
		/// The kind of each Items entry is chosen by its runtime type: a string becomes the
		/// expression, an RDL values object is wrapped, and an RDL operator enum is cast to the
		/// local operator enum. Entries of other types are skipped, and a later entry of a kind
		/// overwrites an earlier one.
		/// </summary>
		public FilterType(ZalveZa.RdlReport.FilterType rdlFilterType)
			: this()
		{
			if (rdlFilterType.Items != null)
			{
				for (int i = 0; i < rdlFilterType.Items.Length; i++)
				{
					object item = rdlFilterType.Items[i];
					if (item is string)
					{
						this.FilterExpression = (string)item;
					}
					else if (item is ZalveZa.RdlReport.FilterValuesType)
					{
						this.FilterValues = new FilterValuesType((ZalveZa.RdlReport.FilterValuesType)item);
					}
					else if (item is ZalveZa.RdlReport.FilterTypeOperator)
					{
						// Unboxing the RDL enum as the local enum keeps its underlying number, so
						// members of the two enums must line up.
						this.Operator = (FilterTypeOperator)item;
					}
				}
			}
		}

		#endregion

		#region ISerializable 成员

		/// <summary>
		/// Reads the three entries written by GetObjectData, using the same names.
		/// </summary>
		protected FilterType(SerializationInfo info, StreamingContext context)
			: this()
		{
			_FilterExpression = (string)info.GetValue("FilterExpression", typeof(string));
			_FilterValues = (FilterValuesType)info.GetValue("FilterValues", typeof(FilterValuesType));
			_Operator = (FilterTypeOperator)info.GetValue("Operator", typeof(FilterTypeOperator));
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("FilterExpression", _FilterExpression, typeof(string));
			info.AddValue("FilterValues", _FilterValues, typeof(FilterValuesType));
			info.AddValue("Operator", _Operator, typeof(FilterTypeOperator));
		}

		#endregion

		public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
		{
			// The expression is translated first; the values are translated only when a values
			// list exists.
			_FilterExpression = expressionTranslate.Chinesize(_FilterExpression, dataSetName);
			if (_FilterValues != null)
			{
				_FilterValues.Chinesize(expressionTranslate, dataSetName);
			}
		}

		public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
		{
			_FilterExpression = expressionTranslate.DeChinesize(_FilterExpression, dataSetName);
			if (_FilterValues != null)
			{
				_FilterValues.DeChinesize(expressionTranslate, dataSetName);
			}
		}
	}

	/// <summary>
	/// The literal values a filter compares against, one string per value.
	/// </summary>
	[Serializable]
	public class FilterValuesType : List<string>, ISerializable
	{
		#region 构造函数

		public FilterValuesType()
			: base()
		{
		}

		public FilterValuesType(ZalveZa.RdlReport.FilterValuesType rdlFilterValuesType)
			: this()
		{
			// A null RDL value array leaves the list empty.
			if (rdlFilterValuesType.FilterValue != null)
			{
				this.AddRange(rdlFilterValuesType.FilterValue);
			}
		}

		/// <summary>
		/// Unlike FiltersType.Create, this always returns an object, even for an empty list.
		/// </summary>
		internal ZalveZa.RdlReport.FilterValuesType Create()
		{
			ZalveZa.RdlReport.FilterValuesType ret = new ZalveZa.RdlReport.FilterValuesType();
			ret.FilterValue = this.ToArray();
			return ret;
		}

		#endregion

		#region ISerializable 成员

		protected FilterValuesType(SerializationInfo info, StreamingContext context)
			: this()
		{
			// Entries are stored under the key "FilterValue", which must match GetObjectData.
			this.AddRange((IEnumerable<string>)UtilList<string>.SIGetValues(
				  info
				, context
				, "FilterValue"
				));
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			UtilList<string>.SIAddValues(
				info
				, context
				, "FilterValue"
				, this);
		}

		#endregion

		public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
		{
			for (int i = 0; i < this.Count; i++)
			{
				// Each entry is replaced in place, so count and order are kept.
				this[i] = expressionTranslate.Chinesize(this[i], dataSetName);
			}
		}

		public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
		{
			for (int i = 0; i < this.Count; i++)
			{
				this[i] = expressionTranslate.DeChinesize(this[i], dataSetName);
			}
		}
	}

    /// <summary>
    /// A table footer holding a repeat-on-new-page flag and a set of rows, tracked by the undo
    /// engine.
    /// </summary>
    [Serializable]
    public class FooterType
        :
        UndoUnitItem,
        IReportNode,
        IChinesize,
        ISerializable
    {
        #region 成员
        /// <summary>
        /// Not serialized; after deserialization it stays null until Table is assigned.
        /// </summary>
        private TableType _Table;
        private IReportNode _ParentNode;
        private bool _RepeatOnNewPage;
        private TableRowsType _TableRows;
        #endregion

        #region 属性

        public TableType Table
        {
            get
            {
                return _Table;
            }
            set
            {
                _Table = value;
                // Passes the table on to the rows so they see the current table; this change
                // records no undo unit.
                if (_TableRows != null)
                {
                    _TableRows.Table = _Table;
                }
            }
        }

        #endregion

        #region 重写父类方法、属性

        /// <summary>
        /// After the base handling, restores the backing field directly rather than through the
        /// setter, so undoing adds no new undo unit and does not rewire the rows.
        /// </summary>
        public override void Undo(ChangeAction action)
        {
            base.Undo(action);
            switch (action.MemberName)
            {
                case "TableRows":
                    _TableRows = (TableRowsType)action.LastMember;
                    break;
                case "RepeatOnNewPage":
                    _RepeatOnNewPage = (bool)action.LastMember;
                    break;
            }
        }

        public override UndoEngine UndoEngine
        {
            get
            {
                return base.UndoEngine;
            }
            set
            {
                // The engine is passed on to the rows so their changes go to the same undo
                // history.
                base.UndoEngine = value;
                if (_TableRows != null)
                {
                    _TableRows.UndoEngine = base.UndoEngine;
                }
            }
        }
        #endregion

        #region IReportNode 成员

        public IReportNode ParentNode
        {
            get
            {
                return _ParentNode;
            }
            set
            {
                _ParentNode = value;
            }
        }

        public List<IReportNode> ChildNodes
        {
            get
            {
                // Built fresh on each read; holds the rows when present, so it has at most one
                // entry.
                List<IReportNode> ret = new List<IReportNode>();
                if (this.TableRows != null)
                {
                    ret.Add(this.TableRows);
                }
                return ret;
            }
        }
        #endregion

        #region 重点属性

        public bool RepeatOnNewPage
        {
            get
            {
                return _RepeatOnNewPage;
            }
            set
            {
                // The undo unit is recorded with the new and the previous value before the field
                // changes.
                this.AddEvaluateUndoUnit("RepeatOnNewPage", value, _RepeatOnNewPage);
                _RepeatOnNewPage = value;
            }
        }

        public TableRowsType TableRows
        {
            get
            {
                return _TableRows;
            }
            set
            {
                // Rows assigned here get this footer as parent plus its table and undo engine;
                // assigning null drops the link without changing the old rows.
                this.AddEvaluateUndoUnit("TableRows", value, _TableRows);
                _TableRows = value;
                if (_TableRows != null)
                {
                    _TableRows.ParentNode = this;
                    _TableRows.Table = _Table;
                    _TableRows.UndoEngine = this.UndoEngine;
                }
            }
        }
        #endregion

        #region 构造函数

        public FooterType()
            : this(null)
        {
        }

        public FooterType(IReportNode parentNode)
            : this(parentNode, null)
        {
        }

        public FooterType(IReportNode parentNode, ZalveZa.RdlReport.FooterType rdlFooterType)
        {
            // _Created stays false while the property setters below run and is set to true only at
            // the end.
            this._Created = false;
            this.ParentNode = parentNode;
            // Starts with empty rows, so TableRows is not null even when the RDL footer has no
            // rows entry.
            this.TableRows = new TableRowsType();

            if (rdlFooterType != null)
            {
                if (rdlFooterType.Items != null)
                {
                    for (int i = 0; i < rdlFooterType.Items.Length; i++)
                    {
                        object obj = rdlFooterType.Items[i];
                        // Entries are told apart by runtime type: a bool is the repeat flag, and
                        // an RDL rows object is wrapped with this footer as parent.
                        if (obj is bool)
                        {
                            this.RepeatOnNewPage = (bool)obj;
                        }
                        else if (obj is ZalveZa.RdlReport.TableRowsType)
                        {
                            this.TableRows = new TableRowsType(this, (ZalveZa.RdlReport.TableRowsType)obj);
                        }
                    }
                }
            }

            this._Created = true;
        }

        internal ZalveZa.RdlReport.FooterType Create()
        {
            ZalveZa.RdlReport.FooterType ret = new ZalveZa.RdlReport.FooterType();
            // Writes the flag first and the rows second; the rows entry is null when there are no
            // rows.
            ret.Items = new object[] { 
                this.RepeatOnNewPage,
                (this.TableRows == null ? null : this.TableRows.Create())
            };
            return ret;
        }
        #endregion

        #region ISerializable 成员

        protected FooterType(SerializationInfo info, StreamingContext context)
        {
            // Serializing is true only while the stored values are read back.
            this.Serializing = true;
            {
                _RepeatOnNewPage = (bool)info.GetValue("RepeatOnNewPage", typeof(bool));
                // Assigned through the setter so the rows get this footer as parent and its undo
                // engine; table and parent are not restored from the stream.
                this.TableRows = (TableRowsType)info.GetValue(
                    "TableRows"
                    , typeof(TableRowsType)
                    );
            }
            this.Serializing = false;
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only the flag and the rows are written; parent and table are not.
            info.AddValue("RepeatOnNewPage", _RepeatOnNewPage, typeof(bool));
            info.AddValue("TableRows", _TableRows, typeof(TableRowsType));
        }
        #endregion

        #region IChinesize 成员

        public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            // A footer holds no expressions itself, so translation goes to its child nodes.
            foreach (IReportNode node in this.ChildNodes)
            {
                node.Chinesize(expressionTranslate, dataSetName);
            }
        }

        public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode node in this.ChildNodes)
            {
                node.DeChinesize(expressionTranslate, dataSetName);
            }
        }
        #endregion
    }

    /// <summary>
    /// The ordered group-by expressions of a report grouping.
    /// </summary>
    [Serializable]
    public class GroupExpressionsType : List<string>, ISerializable
    {
        #region 构造函数

        public GroupExpressionsType()
            : base()
        {
        }

        public GroupExpressionsType(ZalveZa.RdlReport.GroupExpressionsType rdlGroupExpressionsType)
            : this()
        {
            if (rdlGroupExpressionsType.GroupExpression != null)
            {
                // A null RDL expression array leaves the list empty.
                this.AddRange(rdlGroupExpressionsType.GroupExpression);
            }
        }

        internal ZalveZa.RdlReport.GroupExpressionsType Create()
        {
            ZalveZa.RdlReport.GroupExpressionsType ret = new ZalveZa.RdlReport.GroupExpressionsType();
            // Always returns an object, even for an empty list.
            ret.GroupExpression = this.ToArray();
            return ret;
        }

        #endregion

        #region ISerializable 成员

        protected GroupExpressionsType(SerializationInfo info, StreamingContext context)
            : this()
        {
            // Entries are stored under the key "DataValue", not the RDL property name;
            // GetObjectData must use the same key.
            this.AddRange((IEnumerable<string>)UtilList<string>.SIGetValues(
                info
                , context
                , "DataValue"
                ));
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            UtilList<string>.SIAddValues(
                info
                , context
                , "DataValue"
                , this);
        }

        #endregion

        public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            for (int i = 0; i < this.Count; i++)
            {
                // Each expression is replaced in place, keeping count and order; DeChinesize below
                // reverses it.
                this[i] = expressionTranslate.Chinesize(this[i], dataSetName);
            }
        }

        public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            for (int i = 0; i < this.Count; i++)
            {
                this[i] = expressionTranslate.DeChinesize(this[i], dataSetName);
            }
        }
    }
}
