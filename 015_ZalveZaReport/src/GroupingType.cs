/*
 * Holds one grouping definition of an RDL report: its group expressions, filters, data element
 * settings, label, parent, name and page break flags. The main constructor copies these from an
 * RdlReport grouping, where item values and their tags sit in two parallel arrays. The
 * ISerializable pair stores and restores the same fields by key. Chinesize and DeChinesize forward
 * the expression translator to the filters and group expressions only.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;

using ZalveZa.RdlReport;
using GTR = ZalveZa.RdlReport.GroupingType;

namespace ZalveZa.Report
{
	/// <summary>
	/// Summary description for GroupingType.
	/// </summary>
	[Serializable]
	public partial class GroupingType : IReportNode, IChinesize, ISerializable
	{
		/// <summary>
		/// Not written by GetObjectData, so a deserialized grouping has a null parent until a
		/// caller sets one.
		/// </summary>
		private IReportNode _ParentNode;
		private CustomPropertiesType _CustomProperties;
		private string _DataCollectionName;
		private string _DataElementName;
		private GroupingTypeDataElementOutput _DataElementOutput;
		private FiltersType _Filters;
		private GroupExpressionsType _GroupExpressions;
		private string _Label;
		private bool _PageBreakAtEnd;
		private bool _PageBreakAtStart;
		private string _Parent;
		private string _Name;

		#region IReportElement Member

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

		/// <summary>
		/// Builds a new empty list on every read, so a walk through ChildNodes stops at a grouping.
		/// Chinesize therefore reaches Filters and GroupExpressions directly.
		/// </summary>
		public List<IReportNode> ChildNodes
		{
			get
			{
				List<IReportNode> childNodes = new List<IReportNode>();
				
				return childNodes;
			}
		}

		#endregion

		public GroupingType()
			: this(null, (GTR)null)
		{
		}

		public GroupingType(IReportNode parentNode)
			: this(parentNode, (GTR)null)
		{
		}

		/// <summary>
		/// A null rdlGroupingType, or one whose Items is null, leaves every field at its default:
		/// null strings and objects, false page breaks and the empty group expression collection
		/// created below.
		/// </summary>
		public GroupingType(IReportNode parentNode, GTR rdlGroupingType)
			: base()
		{
			// The field is still null at this point, so this always runs. GroupExpressions is
			// therefore non-null even when the RDL has no GroupExpressions entry.
			if (GroupExpressions == null)
			{
				_GroupExpressions = new GroupExpressionsType();
			}
			ParentNode = parentNode;
			if (rdlGroupingType != null && rdlGroupingType.Items != null)
			{
				// Name is read only inside this branch, so a source grouping with null Items also
				// leaves Name unset.
				Name = rdlGroupingType.Name;
				// ItemsElementName[idx] is the tag that tells how to cast Items[idx]. For example,
				// if tag 2 is Label, Items[2] is cast to string. A value of a different type
				// throws InvalidCastException.
				for (int idx = 0; idx < rdlGroupingType.ItemsElementName.Length; idx++)
				{
					switch (rdlGroupingType.ItemsElementName[idx])
					{
						case ItemsChoiceType17.CustomProperties:
							CustomProperties = new CustomPropertiesType((ZalveZa.RdlReport.CustomPropertiesType)(rdlGroupingType.Items[idx]));
							break;
						case ItemsChoiceType17.DataCollectionName:
							DataCollectionName = (string)(rdlGroupingType.Items[idx]);
							break;
						case ItemsChoiceType17.DataElementName:
							DataElementName = (string)(rdlGroupingType.Items[idx]);
							break;
						case ItemsChoiceType17.DataElementOutput:
							DataElementOutput = (GroupingTypeDataElementOutput)(rdlGroupingType.Items[idx]);
							break;
						case ItemsChoiceType17.Filters:
							Filters = new FiltersType((ZalveZa.RdlReport.FiltersType)(rdlGroupingType.Items[idx]));
							break;
						case ItemsChoiceType17.GroupExpressions:
							GroupExpressions = new GroupExpressionsType((ZalveZa.RdlReport.GroupExpressionsType)(rdlGroupingType.Items[idx]));
							break;
						case ItemsChoiceType17.Label:
							Label = (string)(rdlGroupingType.Items[idx]);
							break;
						case ItemsChoiceType17.PageBreakAtEnd:
							PageBreakAtEnd = (bool)(rdlGroupingType.Items[idx]);
							break;
						case ItemsChoiceType17.PageBreakAtStart:
							PageBreakAtStart = (bool)(rdlGroupingType.Items[idx]);
							break;
						case ItemsChoiceType17.Parent:
							Parent = (string)(rdlGroupingType.Items[idx]);
							break;
						// Tags not listed above are skipped without error.
						default:
							break;
					}

				}
			}
		}

		#region ISerializable Member

		/// <summary>
		/// Keys must match the ones written in GetObjectData. CustomProperties, DataElementOutput,
		/// Filters and GroupExpressions go through their setters, and the other values go straight
		/// into the fields.
		/// </summary>
		protected GroupingType(SerializationInfo info, StreamingContext context)
			: base()
		{
			CustomProperties = (CustomPropertiesType)info.GetValue("CustomProperties", typeof(CustomPropertiesType));
			_DataCollectionName = (string)info.GetValue("DataCollectionName", typeof(string));
			_DataElementName = (string)info.GetValue("DataElementName", typeof(string));
			DataElementOutput = (GroupingTypeDataElementOutput)info.GetValue("DataElementOutput", typeof(GroupingTypeDataElementOutput));
			Filters = (FiltersType)info.GetValue("Filters", typeof(FiltersType));
			GroupExpressions = (GroupExpressionsType)info.GetValue("GroupExpressions", typeof(GroupExpressionsType));
			_Label = (string)info.GetValue("Label", typeof(string));
			_PageBreakAtEnd = (bool)info.GetValue("PageBreakAtEnd", typeof(bool));
			_PageBreakAtStart = (bool)info.GetValue("PageBreakAtStart", typeof(bool));
			_Parent = (string)info.GetValue("Parent", typeof(string));
			_Name = (string)info.GetValue("Name", typeof(string));
		}

		/// <summary>
		/// Writes eleven keyed values. A subclass that overrides this must keep these keys, because
		/// the protected constructor reads them back by name.
		/// </summary>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("CustomProperties", _CustomProperties, typeof(CustomPropertiesType));
			info.AddValue("DataCollectionName", _DataCollectionName, typeof(string));
			info.AddValue("DataElementName", _DataElementName, typeof(string));
			info.AddValue("DataElementOutput", _DataElementOutput, typeof(GroupingTypeDataElementOutput));
			info.AddValue("Filters", _Filters, typeof(FiltersType));
			info.AddValue("GroupExpressions", _GroupExpressions, typeof(GroupExpressionsType));
			info.AddValue("Label", _Label, typeof(string));
			info.AddValue("PageBreakAtEnd", _PageBreakAtEnd, typeof(bool));
			info.AddValue("PageBreakAtStart", _PageBreakAtStart, typeof(bool));
			info.AddValue("Parent", _Parent, typeof(string));
			info.AddValue("Name", _Name, typeof(string));

		}

		#endregion

		#region Data Member

		public CustomPropertiesType CustomProperties
		{
			get
			{
				return _CustomProperties;
			}
			set
			{
				_CustomProperties = value;
			}
		}

		public string DataCollectionName
		{
			get
			{
				return _DataCollectionName;
			}
			set
			{
				_DataCollectionName = value;
			}
		}

		public string DataElementName
		{
			get
			{
				return _DataElementName;
			}
			set
			{
				_DataElementName = value;
			}
		}

		public GroupingTypeDataElementOutput DataElementOutput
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

		public FiltersType Filters
		{
			get
			{
				return _Filters;
			}
			set
			{
				_Filters = value;
			}
		}

		public GroupExpressionsType GroupExpressions
		{
			get
			{
				return _GroupExpressions;
			}
			set
			{
				_GroupExpressions = value;
			}
		}

		public string Label
		{
			get
			{
				return _Label;
			}
			set
			{
				_Label = value;
			}
		}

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
		public string Parent
		{
			get
			{
				return _Parent;
			}
			set
			{
				_Parent = value;
			}
		}

		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				_Name = value;
			}
		}

		#endregion

		#region IChinesize Member
		
		/// <summary>
		/// Passes the translator and data set name to Filters and then to GroupExpressions,
		/// skipping either one when it is null. Label, Parent and the other strings are left
		/// unchanged.
		/// </summary>
		public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
		{
			if (this.Filters != null)
			{
				this.Filters.Chinesize(expressionTranslate, dataSetName);
			}
			if (this.GroupExpressions != null)
			{
				this.GroupExpressions.Chinesize(expressionTranslate, dataSetName);
			}
		}

		/// <summary>
		/// Undoes Chinesize over the same two members in the same order, again skipping null ones.
		/// </summary>
		public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
		{
			if (this.Filters != null)
			{
				this.Filters.DeChinesize(expressionTranslate, dataSetName);
			}
			if (this.GroupExpressions != null)
			{
				this.GroupExpressions.DeChinesize(expressionTranslate, dataSetName);
			}
		}

		#endregion
	}
}
