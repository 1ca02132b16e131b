using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZalveZa.Report
{
	/// <summary>
	/// Report Item that represents tabular data. The table describe should come from a single data set.
	/// </summary>
	[Serializable()]
	public partial class TableType : ReportItem, IDataRegionReportItem, ISerializable
	{
		private ActionType _Action;
		private TableTypeDataElementOutput _DataElementOutput = TableTypeDataElementOutput.Auto;
		private string _DetailDataCollectionName;
		private string _DetailDataElementName;
		private TableTypeDetailDataElementOutput _DetailDataElementOutput;
		private string _DataSetName;
		private DetailsType _Details;
		private bool _FillPage;
		private FiltersType _Fitlers;
		private FooterType _Footer;
		private HeaderType _Header;
		private bool _KeepTogether;
		private string _NoRows;
		private bool _PageBreakAtStart;
		private bool _PageBreakAtEnd;
		private string _RepeatWith;
		private TableColumnsType _TableColumns;
		private TableGroupsType _TableGroups;
		private string _ToolTip;

		#region IReportNode 成员

		public override List<IReportNode> ChildNodes
		{
			get
			{
				// A new list is built on each call, so callers may modify it freely. The order is
				// header, footer, details, groups, then columns, and missing parts are left out
				// rather than added as null.
				List<IReportNode> childNodes = new List<IReportNode>();
				if (Header != null)
				{
					childNodes.Add(Header);
				}
				if (Footer != null)
				{
					childNodes.Add(Footer);
				}
				if (Details != null)
				{
					childNodes.Add(Details);
				}
				if (TableGroups != null)
				{
					childNodes.Add(TableGroups);
				}
				if (TableColumns != null)
				{
					childNodes.Add(TableColumns);
				}

				return childNodes;
			}
		}

		public override void Undo(ChangeAction action)
		{
			// The base class restores its own members first. The fields here are then assigned
			// directly instead of through the setters, so an undo does not record a new undo unit
			// and does not reset ParentNode, Table or UndoEngine on the restored child.
			// TableColumns has no case here because its setter never records an undo unit.
			base.Undo(action);
			switch (action.MemberName)
			{
				// These member names must match the strings passed to AddEvaluateUndoUnit in the
				// matching setters. A name that is not listed is ignored by this switch.
				case "TableGroups":
					_TableGroups = (TableGroupsType)action.LastMember;
					break;
				case "Header":
					_Header = (HeaderType)action.LastMember;
					break;
				case "Footer":
					_Footer = (FooterType)action.LastMember;
					break;
				case "DataSetName":
					_DataSetName = (string)action.LastMember;
					break;
				case "Details":
					_Details = (DetailsType)action.LastMember;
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
				// The engine is pushed down to every child part that exists now. Parts assigned
				// later pick it up in their own setters, so both paths are needed to keep one
				// engine across the table.
				base.UndoEngine = value;
				if (_TableColumns != null)
				{
					_TableColumns.UndoEngine = base.UndoEngine;
				}
				if (_Header != null)
				{
					_Header.UndoEngine = base.UndoEngine;
				}
				if (_Details != null)
				{
					_Details.UndoEngine = base.UndoEngine;
				}
				if (_Footer != null)
				{
					_Footer.UndoEngine = base.UndoEngine;
				}
				if (_TableGroups != null)
				{
					_TableGroups.UndoEngine = base.UndoEngine;
				}
			}
		}
		#endregion

		#region public  members
		/// <summary>
		/// Specifies an action to take when the block is selected. 
		/// </summary>
		public ActionType Action
		{
			get
			{
				return _Action;
			}
			set
			{
				_Action = value;
			}
		}
		/// <summary>
		/// Determines if data in this table should be emitted in a data
		/// element.
		/// </summary>
		public TableTypeDataElementOutput DataElementOutput
		{
			get
			{
				return _DataElementOutput;
			}
			set
			{
				_DataElementOutput = value;
			}
		}
		/// <summary>
		/// Specifies the name to use for the detail data collection. If the 
		/// name is not specified, it defaults to the DataSetName. 
		/// </summary>
		public string DetailDataCollectionName
		{
			get
			{
				return _DetailDataCollectionName;
			}
			set
			{
				_DetailDataCollectionName = value;
			}
		}
		/// <summary>
		/// Specifies the XML element name to use for each data row. Only used if 
		/// DetailDataElementOutput is Output. 
		/// </summary>
		public string DetailDataElementName
		{
			get
			{
				return _DetailDataElementName;
			}
			set
			{
				_DetailDataElementName = value;
			}
		}
		/// <summary>
		/// Determines if the detail data should be included in the report
		/// instance.If DetailDataElementOutput = Output then each row in the table will be 
		/// interpreted as a separate XML element with the name given by DetailDataElementName. 
		/// If DetailDataElementOutput = ContentsOnly then the detail fields in each row in the
		/// table will be directly nested under the DataElementName or DataSetName. 
		/// </summary>
		public TableTypeDetailDataElementOutput DetailDataElementOutput
		{
			get
			{
				return _DetailDataElementOutput;
			}
			set
			{
				_DetailDataElementOutput = value;
			}
		}
		/// <summary>
		/// Specifies the data set giving the data for this table. Fields from this data 
		/// set can be referred to by TableCells in the table. 
		/// </summary>
		public string DataSetName
		{
			get
			{
				return _DataSetName;
			}
			set
			{
				_DataSetName = value;
			}
		}

		/// <summary>
		/// Describes the content of the body of the table. It should include a Table 
		/// element for each column of the table; each Table element should have the 
		/// width of the column in its Width property. It should also include a TableRow 
		/// element for each row of the table body. Each TableRow element should include 
		/// a TableCell element for each column; each TableCell element must have a 
		/// ReportItems element containing exactly one ReportItem. In all cases, the 
		/// ReportItem must not have Top or Left properties; the state of the current 
		/// row being rendered determines the placement of these elements. The height of
		/// each row defaults to the heights of its ReportItems. 
		/// </summary>
		public DetailsType Details
		{
			get
			{
				return _Details;
			}
			set
			{
				// The undo unit is recorded before the field changes so that it captures the old
				// value. The setter then makes this table the child's ParentNode and Table and
				// gives it this table's engine. Assigning null records the unit and clears the
				// part without touching the old child.
				AddEvaluateUndoUnit("Details", value, _Details);
				_Details = value;
				if (_Details != null)
				{
					_Details.ParentNode = this;
					_Details.Table = this;
					_Details.UndoEngine = this.UndoEngine;
				}
			}
		}
		/// <summary>
		///  Determines if the html renderer should expand the page height to fit
		///  as many details per page as possible. 
		/// </summary>
		public bool FillPage
		{
			get
			{
				return _FillPage;
			}
			set
			{
				_FillPage = value;
			}
		}
		/// <summary>
		/// Defines the filters to apply to the data before it is processed by 
		/// this report item. 
		/// </summary>
		public FiltersType Filters
		{
			get
			{
				return _Fitlers;
			}
			set
			{
				_Fitlers = value;
			}
		}
		/// <summary>
		/// If specified, indicates the content to be rendered in footer rows 
		/// in the table. If omitted, there are no footer rows. The Footer 
		/// property is used only if the table has TableGroup in the TableGrous. 
		/// </summary>
		public FooterType Footer
		{
			get
			{
				return _Footer;
			}
			set
			{
				AddEvaluateUndoUnit("Footer", value, _Footer);
				_Footer = value;
				if (_Footer != null)
				{
					_Footer.ParentNode = this;
					_Footer.Table = this;
					_Footer.UndoEngine = this.UndoEngine;
				}
			}
		}
		/// <summary>
		/// If specified, indicates the content to be rendered in header 
		/// rows at the top of the table. If omitted, there are no header rows. 
		/// The Header property is used only if the table has groups. 
		/// </summary>
		public HeaderType Header
		{
			get
			{
				return _Header;
			}
			set
			{
				AddEvaluateUndoUnit("Header", value, _Header);
				_Header = value;
				if (_Header != null)
				{
					_Header.ParentNode = this;
					_Header.Table = this;
					_Header.UndoEngine = this.UndoEngine;
				}
			}
		}
		/// <summary>
		/// Specifies whether or not to keep the table on one page (if possible).
		/// </summary>
		public bool KeepTogether
		{
			get
			{
				return _KeepTogether;
			}
			set
			{
				_KeepTogether = value;
			}
		}
		/// <summary>
		/// Specifies the content to be rendered in place of the table if there are no 
		/// rows in the table. If this element is omitted, renderers should use a table 
		/// with headers and no rows in this case. 
		/// </summary>
		public string NoRows
		{
			get
			{
				return _NoRows;
			}
			set
			{
				_NoRows = value;
			}
		}
		/// <summary>
		/// Determines if there is a page break before the rendering of each
		/// instance of the table. 
		/// </summary>
		public bool PageBreakAtStart
		{
			get
			{
				return _PageBreakAtStart;
			}
			set
			{
				_PageBreakAtStart = value;
			}
		}
		/// <summary>
		/// Determines if there is a page break after the end of rendering of each
		/// instance of the table. 
		/// </summary>
		public bool PageBreakAtEnd
		{
			get
			{
				return _PageBreakAtEnd;
			}
			set
			{
				_PageBreakAtEnd = value;
			}
		}
		/// <summary>
		/// Determines if we should repeat the given table header with
		/// any new flow of part of a table. Typically applied in HTML renderings.
		/// </summary>
		public string RepeatWith
		{
			get
			{
				return _RepeatWith;
			}
			set
			{
				_RepeatWith = value;
			}
		}
		/// <summary>
		/// TableColumns element describing the columns of the table. 
		/// </summary>
		public TableColumnsType TableColumns
		{
			get
			{
				return _TableColumns;
			}
			set
			{
				// Unlike the other child parts, setting the columns records no undo unit.
				_TableColumns = value;
				if (_TableColumns != null)
				{
					_TableColumns.ParentNode = this;
					_TableColumns.Table = this;
					_TableColumns.UndoEngine = this.UndoEngine;
				}
			}
		}
		/// <summary>
		/// Involves a set of groups. Each group can optionally have a
		/// definition of a header and of a footer. These headers and 
		/// footers are built into the table and do not have to be included
		/// in the data set that is returned by the XML data. If not
		/// specified, the table will have no groups. 
		/// </summary>
		public TableGroupsType TableGroups
		{
			get
			{
				return _TableGroups;
			}
			set
			{
				AddEvaluateUndoUnit("TableGroups", value, _TableGroups);
				_TableGroups = value;
				if (_TableGroups != null)
				{
					_TableGroups.ParentNode = this;
					_TableGroups.Table = this;
					_TableGroups.UndoEngine = this.UndoEngine;
				}
			}
		}
		/// <summary>
		/// Specifies the tool tip to display for this element. Providing this value
		/// will cause a tool tip will get rendered for the form. For HTML this will
		/// result in a title tag. The value of this property will be passed through
		/// the expression evaluation and should conform to the localized language 
		/// of the report. For HTML this will result in a title tag. The value of this 
		/// property will be passed through the expression evaluation and should conform 
		/// to the localized language of the report. 
		/// </summary>
		public string ToolTip
		{
			get
			{
				return _ToolTip;
			}
			set
			{
				_ToolTip = value;
			}
		}
		#endregion
		#region Constructors
		public TableType() : this(null, null)
		{ }
		public TableType(IReportNode parentNode) : this(parentNode, null)
		{ }
		public TableType(IReportNode parentNode, ZalveZa.RdlReport.TableType rdlTableType)
		{
			// Docked stays false while the definition is being loaded and is set to true only at
			// the end. Code that reacts to property changes can use it to tell loading apart from
			// editing.
			_Created = false;
			ParentNode = parentNode;
			if (rdlTableType != null)
			{
				this.Name = rdlTableType.Name;
				if (rdlTableType.Items != null)
				{
					// Items and ItemsElementName are parallel arrays: ItemsElementName[i] names
					// the element held in Items[i]. The loop is bounded by ItemsElementName, so
					// Items must be at least that long. Each cast assumes the stored object
					// matches its element kind; a mismatch throws InvalidCastException.
					for (int i = 0; i < rdlTableType.ItemsElementName.Length; i++)
					{
						object value = rdlTableType.Items[i];
						switch (rdlTableType.ItemsElementName[i])
						{
							case RdlReport.ItemsChoiceType21.None:
								break;
							case RdlReport.ItemsChoiceType21.Action:
								this.Action = new ActionType((RdlReport.ActionType)value);
								break;
							case RdlReport.ItemsChoiceType21.Bookmark:
								this.Bookmark = (string)value;
								break;
							case RdlReport.ItemsChoiceType21.CustomProperties:
								this.CustomProperties = new CustomPropertiesType((ZalveZa.RdlReport.CustomPropertiesType)value);
								break;
							case RdlReport.ItemsChoiceType21.DataElementName:
								this.DataElementName = (string)value;
								break;
							case RdlReport.ItemsChoiceType21.DataElementOutput:
								this.DataElementOutput = (TableTypeDataElementOutput)value;
								break;
							case RdlReport.ItemsChoiceType21.DataSetName:
								this.DataSetName = (string)value;
								break;
							case RdlReport.ItemsChoiceType21.DetailDataCollectionName:
								this.DetailDataCollectionName = (string)value;
								break;
							case RdlReport.ItemsChoiceType21.DetailDataElementName:
								this.DetailDataElementName = (string)value;
								break;
							case RdlReport.ItemsChoiceType21.DetailDataElementOutput:
								this.DetailDataElementOutput = (TableTypeDetailDataElementOutput)value;
								break;
							case RdlReport.ItemsChoiceType21.Details:
								// Child parts are built with this table as their parent. The
								// setter then links them and records an undo unit, as it does for
								// an edit.
								this.Details = new DetailsType(this, (ZalveZa.RdlReport.DetailsType)value);
								break;
							case RdlReport.ItemsChoiceType21.FillPage:
								this.FillPage = (bool)value;
								break;
							case RdlReport.ItemsChoiceType21.Filters:
								this.Filters = new FiltersType((ZalveZa.RdlReport.FiltersType)value);
								break;
							case RdlReport.ItemsChoiceType21.Footer:
								this.Footer = new FooterType(this, (ZalveZa.RdlReport.FooterType)value);
								break;
							case RdlReport.ItemsChoiceType21.Header:
								this.Header = new HeaderType(this, (ZalveZa.RdlReport.HeaderType)value);
								break;
							case RdlReport.ItemsChoiceType21.Height:
								// Unit parses strings such as "2.5in" or "10pt". Text it cannot
								// parse throws, which aborts loading the whole table.
								this.Height = new System.Web.UI.WebControls.Unit((string)value);
								break;
							case RdlReport.ItemsChoiceType21.KeepTogether:
								this.KeepTogether = (bool)value;
								break;
							case RdlReport.ItemsChoiceType21.Label:
								this.Label = (string)value;
								break;
							case RdlReport.ItemsChoiceType21.Left:
								this.Left = new System.Web.UI.WebControls.Unit((string)value);
								break;
							case RdlReport.ItemsChoiceType21.LinkToChild:
								this.LinkToChild = (string)value;
								break;
							case RdlReport.ItemsChoiceType21.NoRows:
								this.NoRows = (string)value;
								break;
							case RdlReport.ItemsChoiceType21.PageBreakAtEnd:
								this.PageBreakAtEnd = (bool)value;
								break;
							case RdlReport.ItemsChoiceType21.PageBreakAtStart:
								this.PageBreakAtStart = (bool)value;
								break;
							case RdlReport.ItemsChoiceType21.RepeatWith:
								this.RepeatWith = (string)value;
								break;
							case RdlReport.ItemsChoiceType21.Style:
								this.Style = new StyleType((ZalveZa.RdlReport.StyleType)value);
								break;
							case RdlReport.ItemsChoiceType21.TableColumns:
								this.TableColumns = new TableColumnsType(this, (ZalveZa.RdlReport.TableColumnsType)value);
								break;
							case RdlReport.ItemsChoiceType21.TableGroups:
								this.TableGroups = new TableGroupsType(this, (ZalveZa.RdlReport.TableGroupsType)value);
								break;
							case RdlReport.ItemsChoiceType21.ToolTip:
								this.ToolTip = (string)value;
								break;
							case RdlReport.ItemsChoiceType21.Top:
								this.Top = new System.Web.UI.WebControls.Unit((string)value);
								break;
							case RdlReport.ItemsChoiceType21.Visibility:
								this.Visibility = new VisibilityType((ZalveZa.RdlReport.VisibilityType)value);
								break;
							case RdlReport.ItemsChoiceType21.Width:
								this.Width = new System.Web.UI.WebControls.Unit((string)value);
								break;
							case RdlReport.ItemsChoiceType21.ZIndex:
								// The unboxing cast requires the stored value to be exactly a
								// uint. A boxed int here would throw.
								this.ZIndex = (uint)value;
								break;
							default:
								break;
						}
					}
				}
			}
			_Created = true;
		}
		protected TableType(SerializationInfo info, StreamingContext context)
		{
			// Serializing stays true while the values are restored through the public setters. The
			// setters still re-link each restored child part to this table. Every key read below
			// must have been written by GetObjectData, because a missing key makes GetValue throw
			// SerializationException.
			Serializing = true;
			this.Name = (string)info.GetValue("Name", typeof(string));
			this.Action = (ActionType)info.GetValue("Action", typeof(ActionType));
			this.Bookmark = (string)info.GetValue("Bookmark", typeof(string));
			this.CustomProperties = (CustomPropertiesType)info.GetValue("CustomProperties", typeof(CustomPropertiesType));
			this.DataElementName = (string)info.GetValue("DataElementName", typeof(string));
			this.DataElementOutput = (TableTypeDataElementOutput)info.GetValue("DataElementOutput", typeof(TableTypeDataElementOutput));
			this.DetailDataCollectionName = (string)info.GetValue("DetailDataCollectionName", typeof(string));
			this.DetailDataElementName = (string)info.GetValue("DetailDataElementName", typeof(string));
			this.DetailDataElementOutput = (TableTypeDetailDataElementOutput)info.GetValue("DetailDataElementOutput", typeof(TableTypeDetailDataElementOutput));
			this.DataSetName = (string)info.GetValue("DataSetName", typeof(string));
			this.Details = (DetailsType)info.GetValue("Details", typeof(DetailsType));
			this.FillPage = (bool)info.GetValue("FillPage", typeof(bool));
			// The key "Fitlers" is spelled this way in GetObjectData as well. Change both
			// together, or streams saved earlier will fail to load.
			this.Filters = (FiltersType)info.GetValue("Fitlers", typeof(FiltersType));
			this.Footer = (FooterType)info.GetValue("Footer", typeof(FooterType));
			this.Header = (HeaderType)info.GetValue("Header", typeof(HeaderType));
			this.Height = (System.Web.UI.WebControls.Unit)info.GetValue("Height", typeof(System.Web.UI.WebControls.Unit));
			this.KeepTogether = (bool)info.GetValue("KeepTogether", typeof(bool));
			this.Label = (string)info.GetValue("Label", typeof(string));
			this.Left = (System.Web.UI.WebControls.Unit)info.GetValue("Left", typeof(System.Web.UI.WebControls.Unit));
			this.LinkToChild = (string)info.GetValue("LinkToChild", typeof(string));
			this.NoRows = (string)info.GetValue("NoRows", typeof(string));
			this.PageBreakAtStart = (bool)info.GetValue("PageBreakAtStart", typeof(bool));
			this.PageBreakAtEnd = (bool)info.GetValue("PageBreakAtEnd", typeof(bool));
			this.RepeatWith = (string)info.GetValue("RepeatWith", typeof(string));
			this.Style = (StyleType)info.GetValue("Style", typeof(StyleType));
			this.TableColumns = (TableColumnsType)info.GetValue("TableColumns", typeof(TableColumnsType));
			this.TableGroups = (TableGroupsType)info.GetValue("TableGroups", typeof(TableGroupsType));
			this.ToolTip = (string)info.GetValue("ToolTip", typeof(string));
			this.Top = (System.Web.UI.WebControls.Unit)info.GetValue("Top", typeof(System.Web.UI.WebControls.Unit));
			this.Visibility = (VisibilityType)info.GetValue("Visibility", typeof(VisibilityType));
			this.Width = (System.Web.UI.WebControls.Unit)info.GetValue("Width", typeof(System.Web.UI.WebControls.Unit));
			this.ZIndex = (uint)info.GetValue("ZIndex", typeof(uint));
			Serializing = false;
		}

		#endregion

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The key names and types written here are the contract with the deserialization
			// constructor above. Child parts are written from their fields, so the serializer
			// stores the whole subtree along with the table.
			info.AddValue("Name", Name, typeof(string));
			info.AddValue("Action", _Action, typeof(ActionType));
			info.AddValue("Bookmark", Bookmark, typeof(string));
			info.AddValue("CustomProperties", CustomProperties, typeof(CustomPropertiesType));
			info.AddValue("DataElementName", DataElementName, typeof(string));
			info.AddValue("DataElementOutput", _DataElementOutput, typeof(TableTypeDataElementOutput));
			info.AddValue("DetailDataCollectionName", _DetailDataCollectionName, typeof(string));
			info.AddValue("DetailDataElementName", _DetailDataElementName, typeof(string));
			info.AddValue("DetailDataElementOutput", _DetailDataElementOutput, typeof(TableTypeDetailDataElementOutput));
			info.AddValue("DataSetName", _DataSetName, typeof(string));
			info.AddValue("Details", _Details, typeof(DetailsType));
			info.AddValue("FillPage", _FillPage, typeof(bool));
			info.AddValue("Fitlers", _Fitlers, typeof(FiltersType));
			info.AddValue("Footer", _Footer, typeof(FooterType));
			info.AddValue("Header", _Header, typeof(HeaderType));
			info.AddValue("Height", Height, typeof(System.Web.UI.WebControls.Unit));
			info.AddValue("KeepTogether", _KeepTogether, typeof(bool));
			info.AddValue("Label", Label, typeof(string));
			info.AddValue("Left", Left, typeof(System.Web.UI.WebControls.Unit));
			info.AddValue("LinkToChild", LinkToChild, typeof(string));
			info.AddValue("NoRows", _NoRows, typeof(string));
			info.AddValue("PageBreakAtStart", _PageBreakAtStart, typeof(bool));
			info.AddValue("PageBreakAtEnd", _PageBreakAtEnd, typeof(bool));
			info.AddValue("RepeatWith", _RepeatWith, typeof(string));
			info.AddValue("Style", Style, typeof(StyleType));
			info.AddValue("TableColumns", _TableColumns, typeof(TableColumnsType));
			info.AddValue("TableGroups", _TableGroups, typeof(TableGroupsType));
			info.AddValue("ToolTip", _ToolTip, typeof(string));
			info.AddValue("Top", Top, typeof(System.Web.UI.WebControls.Unit));
			info.AddValue("Visibility", Visibility, typeof(VisibilityType));
			info.AddValue("Width", Width, typeof(System.Web.UI.WebControls.Unit));
			info.AddValue("ZIndex", ZIndex, typeof(uint));
		}

		#region chinese and dechinese
		public override void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
		{
			// The dataSetName argument is ignored. Filters, groups and the base item are all
			// translated against the data set resolved from the item hierarchy, so a nested table
			// uses the outer region's fields.
			string realDataSetName = GetRealDataSetName();

			// Filters and groups are translated before the base call, and the same order is used
			// in DeChinesize. Keep the two methods symmetric so a translate followed by a reverse
			// translate returns the original expressions.
			if (_Fitlers != null)
			{
				_Fitlers.Chinesize(expressionTranslate, realDataSetName);
			}
			if (_TableGroups != null)
			{
				_TableGroups.Chinesize(expressionTranslate, realDataSetName);
			}

			base.Chinesize(expressionTranslate, realDataSetName);
		}
		public override void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
		{
			// This mirrors Chinesize, including ignoring the passed-in dataSetName, so both
			// directions resolve to the same data set.
			string realDataSetName = GetRealDataSetName();

			if (_Fitlers != null)
			{
				_Fitlers.DeChinesize(expressionTranslate, realDataSetName);
			}
			if (_TableGroups != null)
			{
				_TableGroups.DeChinesize(expressionTranslate, realDataSetName);
			}
			
			base.DeChinesize(expressionTranslate, realDataSetName);
		}
		#endregion

		/// <summary>
		/// 得到TableType 所属的DataSetName，如果它在 DataRegionReportItem对象种则获取它的DatasetName.
		/// </summary>
		/// <returns></returns>
		private string GetRealDataSetName()
		{
			string dataSetName;
			IDataRegionReportItem rItem;
			// The call passes this cast to ReportItem, so it binds to the ReportItem overload and
			// walks the Parent chain starting at the table itself. That loop does not stop at the
			// first match: it keeps overwriting rItem, so the data region returned is the
			// outermost one in the chain. For a table with no enclosing data region, the table
			// itself matches, and its own DataSetName comes back through rItem.
			bool isInDataRegionReportItem = IsInDataRegionReportItem((ReportItem)this, out rItem);

			if (isInDataRegionReportItem)
			{
				dataSetName = rItem.DataSetName;
			}
			else
			{
				dataSetName = _DataSetName;
			}
			return dataSetName;
		}

		/// <summary>
		/// This overload walks ParentNode links until the first node that is a ReportItem, then
		/// hands off to the Parent-based walk. It returns false with a null rItem only when no
		/// ReportItem is found on the chain.
		/// </summary>
		private bool IsInDataRegionReportItem(IReportNode reportNode, out IDataRegionReportItem rItem)
		{
			for (IReportNode node = reportNode; node != null; node = node.ParentNode)
			{
				if (node is ReportItem)
				{
					return IsInDataRegionReportItem((ReportItem)node, out rItem);
				}
			}
			rItem = null;
			return false;
		}
		private bool IsInDataRegionReportItem(ReportItem reportItem, out IDataRegionReportItem rItem)
		{
			rItem = null;
			bool isInDataRegionReportitem = false;
			// Every enclosing item that implements IDataRegionReportItem overwrites rItem, so the
			// last match, the one nearest the root, wins. Add a break here only if the nearest
			// region is meant to decide the data set.
			for (ReportItemBase rptItemBase = reportItem; rptItemBase != null; rptItemBase = rptItemBase.Parent)
			{
				if (rptItemBase is IDataRegionReportItem)
				{
					rItem = (IDataRegionReportItem)rptItemBase;
					isInDataRegionReportitem = true;
				}
			}
			return isInDataRegionReportitem;
		}

		public override string ToString()
		{
			// A null Name or DataSetName is concatenated as an empty string, so the result is
			// never null.
			string textValue = "{ZalveZa.Report.TableType" +
				" name=" + this.Name +
				", dataSetName=" + this.DataSetName +
				"}";
			
			return textValue;
		}
	}
}
