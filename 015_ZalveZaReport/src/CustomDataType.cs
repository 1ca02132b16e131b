/*
 * Mirrors the RDL custom-data and custom-property elements as editable report objects that convert
 * in both directions. Each class has a constructor that reads the matching ZalveZa.RdlReport
 * object and an internal Create that builds a fresh one from the current state. CustomDataType
 * builds its groupings and rows through their own constructors and Create methods. Its grouping
 * setters point each child's ParentNode back at it, ChildNodes exposes those groupings, and
 * Chinesize/DeChinesize pass the translator down to them. All three classes implement
 * ISerializable by hand, writing each value under a fixed key; ParentNode is left out and rebuilt
 * through the setters on load.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Runtime.CompilerServices;

namespace ZalveZa.Report
{
	/// <summary>
	/// Holds one custom data block: column groupings, row groupings, data rows and the name of the
	/// data set they read from.
	/// </summary>
	[Serializable]
	public class CustomDataType : IReportNode, IChinesize, System.Runtime.Serialization.ISerializable
	{
		/// <summary>
		/// Not serialized; it is set by the owning item's CustomData setter or by the parentNode
		/// constructors.
		/// </summary>
		private IReportNode _ParentNode;
		private DataColumnGroupingsType _DataColumnGroupings;
		private DataRowGroupingsType _DataRowGroupings;
		private DataRowsType _DataRows;
		/// <summary>
		/// Filled from the only string entry the RDL Items array can carry, and written back as the
		/// last Items slot.
		/// </summary>
		private String _DataSetName;

		/// <summary>
		/// CustomDataType 的父節點
		/// </summary>
		public IReportNode ParentNode
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { return _ParentNode; }

			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set { _ParentNode = value; }
		}

		/// <summary>
		/// Built fresh on each get, so editing the returned list does not change this node. Row
		/// groupings come before column groupings, and DataRows is never included, so walks over
		/// ChildNodes such as Chinesize do not reach it.
		/// </summary>
		public List<IReportNode> ChildNodes
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get
			{
				List<IReportNode> childNodeList = new List<IReportNode>();

				if (null != _DataRowGroupings)
				{
					childNodeList.Add((IReportNode)_DataRowGroupings);
				}

				if (null != _DataColumnGroupings)
				{
					childNodeList.Add((IReportNode)_DataColumnGroupings);
				}

				return childNodeList;
			}
		}


		/// <summary>
		/// DataColumnGroupingsType OBJECT
		/// </summary>
		public DataColumnGroupingsType DataColumnGroupings
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { return _DataColumnGroupings; }

			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set
			{
				// A non-null child is re-parented to this node, so code climbing ParentNode from a
				// column grouping reaches this data block.
				_DataColumnGroupings = value;
				if (_DataColumnGroupings != null) _DataColumnGroupings.ParentNode = this;
			}
		}

		/// <summary>
		/// DataRowGroupingsType OBJECT
		/// </summary>
		public DataRowGroupingsType DataRowGroupings
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { return _DataRowGroupings; }

			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set
			{
				// Same parent link as the column groupings; the order in which the two setters are
				// called does not matter.
				_DataRowGroupings = value;
				if (_DataRowGroupings != null) _DataRowGroupings.ParentNode = this;
			}
		}

		/// <summary>
		/// DataRowsType OBJECT
		/// </summary>
		public DataRowsType DataRows
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { return _DataRows; }

			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set
			{
				// Unlike the groupings, the data rows get no ParentNode link here.
				_DataRows = value;
			}
		}

		/// <summary>
		/// DataSetName
		/// </summary>
		public String DataSetName
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { return _DataSetName; }

			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set { _DataSetName = value; }
		}

		/// <summary>
		/// Leaves every part null, so ChildNodes is empty and Create emits four null-or-empty slots
		/// until parts are set.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public CustomDataType() : base()
		{
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public CustomDataType(IReportNode parentNode)
			: this()
		{
			// Goes through the setter; a null parent is accepted and simply stored.
			this.ParentNode = parentNode;
		}

		/// <summary>
		/// Expects a non-null rdlCustomDataType. Its Items array holds untagged objects, so each
		/// entry is routed by runtime type rather than by position. A null entry matches no branch
		/// and is skipped. If a type appears twice, the later entry overwrites the earlier one.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public CustomDataType(IReportNode parentNode,
			ZalveZa.RdlReport.CustomDataType rdlCustomDataType)
			: this(parentNode)
		{
			if (null != rdlCustomDataType.Items)
			{
				for (int index = 0; index < rdlCustomDataType.Items.Length; index++)
				{
					object item = rdlCustomDataType.Items[index];

					if (item is ZalveZa.RdlReport.DataColumnGroupingsType)
					{
						// Passing this as parent, and assigning through the setter, both link the
						// new grouping to this node.
						this.DataColumnGroupings = new DataColumnGroupingsType(this, (ZalveZa.RdlReport.DataColumnGroupingsType)item);
					}
					else if (item is ZalveZa.RdlReport.DataRowGroupingsType)
					{
						this.DataRowGroupings = new DataRowGroupingsType(this, (ZalveZa.RdlReport.DataRowGroupingsType)item);
					}
					else if (item is ZalveZa.RdlReport.DataRowsType)
					{
						// DataRowsType is built without a parent, matching the setter, which sets
						// none either.
						this.DataRows = new DataRowsType((ZalveZa.RdlReport.DataRowsType)item);
					}
					else if (item is string)
					{
						// The only string in Items is taken as the data set name; any other
						// unmatched type is ignored.
						this.DataSetName = (string)item;
					}
				}
			}
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		internal ZalveZa.RdlReport.CustomDataType Create()
		{
			ZalveZa.RdlReport.CustomDataType rdlCD = new ZalveZa.RdlReport.CustomDataType();
			// Items always has four slots in a fixed order: column groupings, row groupings, data
			// rows, data set name. An unset part leaves a null slot rather than being dropped.
			// Example: with only DataSetName set to "Sales", Items is {null, null, null, "Sales"}.
			rdlCD.Items = new Object[]{
				(null==this._DataColumnGroupings)?null:this._DataColumnGroupings.Create(),
				(null==this._DataRowGroupings)?null:this._DataRowGroupings.Create(),
				(null==this._DataRows)?null:this._DataRows.Create(),
				this._DataSetName
			};
			return rdlCD;
		}

		#region Serialize

		// The special constructor is used to deserialize values.
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		protected CustomDataType(SerializationInfo info, StreamingContext context)
			: base()
		{
			//note: ParentNode 不處理 deserialize
			this.DataColumnGroupings = (ZalveZa.Report.DataColumnGroupingsType)info.GetValue("DataColumnGroupings", typeof(ZalveZa.Report.DataColumnGroupingsType));
			// Restoring through the setters instead of the fields re-links each restored grouping
			// to this node, so the tree below is rebuilt even though ParentNode itself is not
			// stored.
			this.DataRowGroupings = (ZalveZa.Report.DataRowGroupingsType)info.GetValue("DataRowGroupings", typeof(ZalveZa.Report.DataRowGroupingsType));
			this.DataRows = (ZalveZa.Report.DataRowsType)info.GetValue("DataRows", typeof(ZalveZa.Report.DataRowsType));
			this.DataSetName = (String)info.GetValue("DataSetName", typeof(String));
		}

		// The IObjectData interface is used to serialize values.
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			//note: ParentNode 不處理 serialize
			info.AddValue("DataColumnGroupings", this._DataColumnGroupings, typeof(ZalveZa.Report.DataColumnGroupingsType));
			info.AddValue("DataRowGroupings", this._DataRowGroupings, typeof(ZalveZa.Report.DataRowGroupingsType));
			info.AddValue("DataRows", this._DataRows, typeof(ZalveZa.Report.DataRowsType));
			// ParentNode is not written; each key here must match the name read back in the
			// deserialization constructor.
			info.AddValue("DataSetName", this._DataSetName, typeof(String));
		}
		#endregion


		#region IChinesize 成員

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public void Chinesize(ExpressionTranslate expressionTranslate, String dataSetName)
		{
			// Forwards the translator and data set name to each child from ChildNodes, so only the
			// groupings are translated; with neither grouping set it does nothing.
			foreach (IReportNode childNode in ChildNodes)
			{
				childNode.Chinesize(expressionTranslate, dataSetName);
			}
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public void DeChinesize(ExpressionTranslate expressionTranslate, String dataSetName)
		{
			// Mirrors Chinesize over the same children in the same order.
			foreach (IReportNode childNode in ChildNodes)
			{
				childNode.DeChinesize(expressionTranslate, dataSetName);
			}
		}
		#endregion

	}



	/// <summary>
	/// An ordered list of custom properties that converts as a whole to and from the RDL
	/// CustomProperties element. It has no parent link and appears in no ChildNodes list.
	/// </summary>
	[Serializable]
	public class CustomPropertiesType : List<CustomPropertyType>, System.Runtime.Serialization.ISerializable
	{
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public CustomPropertiesType() : base()
		{
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public CustomPropertiesType(ZalveZa.RdlReport.CustomPropertiesType rdlCustomPropertiesType)
		{
			// A null CustomProperty array leaves the list empty; otherwise entries are copied in
			// array order.
			if (null != rdlCustomPropertiesType.CustomProperty)
			{
				for (int index = 0; index < rdlCustomPropertiesType.CustomProperty.Length; index++)
				{
					// Each RDL property is converted on its own, so a malformed entry stops the
					// whole copy with whatever that conversion throws.
					this.Add(new CustomPropertyType(rdlCustomPropertiesType.CustomProperty[index]));
				}
			}
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		internal ZalveZa.RdlReport.CustomPropertiesType Create()
		{
			ZalveZa.RdlReport.CustomPropertiesType rdlCP = new ZalveZa.RdlReport.CustomPropertiesType();
			// An empty list yields an empty array, not null.
			rdlCP.CustomProperty = this.CreateCustomProperty();
			return rdlCP;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private ZalveZa.RdlReport.CustomPropertyType[] CreateCustomProperty()
		{
			List<ZalveZa.RdlReport.CustomPropertyType> customPropertyList = new List<ZalveZa.RdlReport.CustomPropertyType>();
			// Walks the list in order, so the RDL array keeps the same order as the entries here.
			foreach (CustomPropertyType customProperty in this)
			{
				customPropertyList.Add(customProperty.Create());
			}

			return customPropertyList.ToArray();
		}

		#region Serialize

		// The special constructor is used to deserialize values.
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		protected CustomPropertiesType(SerializationInfo info, StreamingContext context)
		{
			// Appends the entries that GetObjectData stored under the "CustomProperty" key; the
			// list is empty before this call.
			this.AddRange(UtilList<CustomPropertyType>.SIGetValues(info, context, "CustomProperty"));
		}

		// The IObjectData interface is used to serialize values.
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			UtilList<CustomPropertyType>.SIAddValues(info, context, "CustomProperty", this);
		}
		#endregion
	}



	/// <summary>
	/// One custom property as a name/value pair of strings.
	/// </summary>
	[Serializable]
	public class CustomPropertyType : System.Runtime.Serialization.ISerializable
	{
		private String _Name;
		private String _Value;

		public String Name
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { return _Name; }

			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set { _Name = value; }
		}

		public String Value
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { return _Value; }

			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set { _Value = value; }
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public CustomPropertyType() : base()
		{
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public CustomPropertyType(ZalveZa.RdlReport.CustomPropertyType rdlCustomPropertiyType)
		{
			// Items and ItemsElementName are parallel arrays: the tag at each index says whether
			// the object beside it is the name or the value. The loop is bounded by the tag array,
			// so Items must be at least as long. Example: tags {Name, Value} with items {"Color",
			// "Red"} give Name "Color" and Value "Red".
			if (null != rdlCustomPropertiyType.Items)
			{
				for (int index = 0; index < rdlCustomPropertiyType.ItemsElementName.Length; index++)
				{
					Object item = rdlCustomPropertiyType.Items[index];

					switch (rdlCustomPropertiyType.ItemsElementName[index])
					{
						// None carries nothing and is skipped; tags with no case here are ignored
						// as well.
						case ZalveZa.RdlReport.ItemsChoiceType10.None:
							break;

						case ZalveZa.RdlReport.ItemsChoiceType10.Name:
							// A repeated Name tag overwrites the earlier name; the same holds for
							// Value.
							this.Name = (String)item;
							break;

						case ZalveZa.RdlReport.ItemsChoiceType10.Value:
							this.Value = (String)item;
							break;
					}
				}
			}
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		internal ZalveZa.RdlReport.CustomPropertyType Create()
		{
			ZalveZa.RdlReport.CustomPropertyType rdlCP = new ZalveZa.RdlReport.CustomPropertyType();
			// Both slots are always written, even when Name or Value is null.
			rdlCP.Items = new Object[]{
				this._Name,
				this._Value
			};
			// The tags line up by index with Items above: slot 0 is the name, slot 1 the value.
			rdlCP.ItemsElementName = new ZalveZa.RdlReport.ItemsChoiceType10[] {ZalveZa.RdlReport.ItemsChoiceType10.Name,ZalveZa.RdlReport.ItemsChoiceType10.Value};
			return rdlCP;
		}

		#region Serialize

		// The special constructor is used to deserialize values.
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		protected CustomPropertyType(SerializationInfo info, StreamingContext context)
		{
			// Reads straight into the fields; no parent link is involved for a plain pair.
			this._Name = (String)info.GetValue("Name", typeof(String));
			this._Value = (String)info.GetValue("Value", typeof(String));
		}

		// The IObjectData interface is used to serialize values.
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Keys must match those read back in the deserialization constructor.
			info.AddValue("Name", this._Name, typeof(String));
			info.AddValue("Value", this._Value, typeof(String));
		}
		#endregion

	}
}
