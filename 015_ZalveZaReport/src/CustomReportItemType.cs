/*
 * Represents a custom report item in the report tree and builds it from the RDL CustomReportItem
 * element. The main constructor reads a tagged Items array, turning size strings into Unit values
 * and nested RDL objects into the matching report types with this item as parent, then marks the
 * item as created. AltReportItem, also reachable as ReportItems, is the only child reported
 * through ChildNodes; CustomData is linked back by its setter but not listed there. Serialization
 * writes each value except ParentNode and Created, and the deserialization constructor restores
 * them through the setters so parent links are rebuilt.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Runtime.CompilerServices;

namespace ZalveZa.Report
{
	[Serializable]
	public partial class CustomReportItemType : ReportItem, IReportItemContainer, System.Runtime.Serialization.ISerializable
	{
		/// <summary>
		/// False while the main constructor runs and true once it finishes. There is no setter, and
		/// the deserialization constructor never assigns it, so a deserialized item reads false.
		/// </summary>
		private bool _Created;
		private ReportItemsType _AltReportItem;
		private IReportNode _ParentNode;				//append parentnode;不serializable
		private String _Bookmark;
		private CustomDataType _CustomData;
		private CustomPropertiesType _CustomProperties;
		private String _DataElementName;
		/// <summary>
		/// Taken from the RDL item by a direct cast, with no mapping between RDL and report values.
		/// </summary>
		private CustomReportItemTypeDataElementOutput _DataElementOutput;
		/// <summary>
		/// Height, Left, Top and Width are Unit values parsed from RDL size strings; an unset one
		/// keeps the default Unit.
		/// </summary>
		private Unit _Height;
		private String _Label;
		private Unit _Left;
		private String _LinkToChild;
		private String _RepeatWith;
		private StyleType _Style;
		private Unit _Top;
		private String _Type;
		private Unit _Width;
		/// <summary>
		/// Non-negative stacking order; the RDL value must already be a boxed uint.
		/// </summary>
		private uint _ZIndex;
		private String _Name;

		public bool Created
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { return _Created; }
		}

		/// <summary>
		/// ReportItemsType OBJECT 
		/// </summary>
		public ReportItemsType AltReportItem
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { return _AltReportItem; }
			
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set {				
					// Storing first and then linking means the new child's ParentNode points here.
					// A null value clears the field without touching the previous child.
					_AltReportItem = value;
					if(_AltReportItem != null) _AltReportItem.ParentNode = this;
			}
		}

		/// <summary>
		/// ReportItemsType OBJECT 
		/// </summary>
		public ReportItemsType ReportItems
		{
			// Alias for AltReportItem. Both accessors go through AltReportItem, so the parent link
			// is set the same way whichever name is used.
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { return this.AltReportItem; }
			
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set { this.AltReportItem = value; }
		}

		/// <summary>
		/// CustomReportItemType 的父節點
		/// </summary>
		public IReportNode ParentNode
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { return _ParentNode; }

			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set { _ParentNode = value; }
		}

		/// <summary>
		/// 所有的子項目
		/// </summary>
		public override List<IReportNode> ChildNodes
		{
			// Built new on each get and holds at most AltReportItem. CustomData, Style and the
			// other parts are not included, so walks over ChildNodes do not reach them.
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get
			{
				List<IReportNode> childNodeList = new List<IReportNode>();

				if (null != this.AltReportItem)
				{
					childNodeList.Add((IReportNode)this.AltReportItem);
				}
				return childNodeList;
			}
		}
		
		/// <summary>
		/// string
		/// </summary>
		public String Bookmark
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { return _Bookmark; }
			
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set { _Bookmark = value; }
		}

		/// <summary>
		/// CustomData OBJECT
		/// </summary>
		public CustomDataType CustomData
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { return _CustomData; }
			
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set {
					_CustomData = value;
					// Gives the custom data block this item as its parent, so its groupings can
					// climb to the item.
					if(_CustomData != null) _CustomData.ParentNode = this;
			}
		}
		
		/// <summary>
		/// CustomPropertyType List Collection
		/// </summary>
		public CustomPropertiesType CustomProperties
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { return _CustomProperties; }
			
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set {
					// CustomPropertiesType has no parent link, so the value is stored as is.
					_CustomProperties = value;
			}
		}
		
		/// <summary>
		/// string
		/// </summary>
		public String DataElementName
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { return _DataElementName; }
			
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set { _DataElementName = value; }
		}

		/// <summary>
		/// CustomReportItemTypeDataElementOutput OBJECT
		/// </summary>
		public CustomReportItemTypeDataElementOutput DataElementOutput
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { return _DataElementOutput; }
			
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set { _DataElementOutput = value; }
		}

		/// <summary>
		/// System.Web.UI.WebControls.Unit OBJECT
		/// </summary>
		public Unit Height
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { return _Height; }
			
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set { _Height = value; }
		}

		/// <summary>
		/// string
		/// </summary>
		public String Label
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { return _Label; }
			
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set { _Label = value; }
		}

		/// <summary>
		/// System.Web.UI.WebControls.Unit OBJECT
		/// </summary>
		public Unit Left
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { return _Left; }
			
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set { _Left = value; }
		}

		/// <summary>
		/// string
		/// </summary>
		public String LinkToChild
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { return _LinkToChild; }
			
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set { _LinkToChild = value; }
		}

		/// <summary>
		/// string
		/// </summary>
		public String RepeatWith
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { return _RepeatWith; }
			
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set { _RepeatWith = value; }
		}

		/// <summary>
		/// StyleType OBJECT
		/// </summary>
		public StyleType Style
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { return _Style; }
			
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set { _Style = value; }
		}

		/// <summary>
		/// System.Web.UI.WebControls.Unit OBJECT
		/// </summary>
		public Unit Top
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { return _Top; }
			
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set { _Top = value; }
		}

		/// <summary>
		/// string
		/// </summary>
		public String Type
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { return _Type; }
			
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set { _Type = value; }
		}

		/// <summary>
		/// System.Web.UI.WebControls.Unit OBJECT
		/// </summary>
		public Unit Width
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { return _Width; }
			
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set { _Width = value; }
		}

		/// <summary>
		/// uint
		/// </summary>
		public uint ZIndex
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { return _ZIndex; }
			
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set { _ZIndex = value; }
		}

		/// <summary>
		/// string
		/// </summary>
		public String Name
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { return _Name; }
			
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set { _Name = value; }
		}

		/// <summary>
		/// Chains to the main constructor with no RDL source. A default item still ends with
		/// Created true, a null parent and every other value at its default.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public CustomReportItemType()
			: this(null, null)
		{
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public CustomReportItemType(IReportNode parentNode)
			: this(parentNode, null)
		{
		}

		/// <summary>
		/// Name comes from its own RDL property; everything else arrives as parallel
		/// Items/ItemsElementName arrays, where the tag at each index picks how the object beside
		/// it is converted. A null source skips all reading but still ends with Created true.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public CustomReportItemType(IReportNode parentNode,
			ZalveZa.RdlReport.CustomReportItemType rdlCustomReportItemType)
		{
			this._Created = false;
			this.ParentNode = parentNode;

			if (null != rdlCustomReportItemType)
			{
				this.Name = rdlCustomReportItemType.Name;

				// A null Items array leaves every value apart from Name at its default.
				if (null != rdlCustomReportItemType.Items)
				{
					// The loop is bounded by the tag array, so Items must be at least as long. A
					// tag that appears twice overwrites the earlier value.
					for (int index = 0; index < rdlCustomReportItemType.ItemsElementName.Length; index++)
					{
						Object item = rdlCustomReportItemType.Items[index];

						// LinkToChild is never set by this loop, and tags with no case here are
						// ignored.
						switch (rdlCustomReportItemType.ItemsElementName[index])
						{
							case ZalveZa.RdlReport.ItemsChoiceType29.None:
								break;

							case ZalveZa.RdlReport.ItemsChoiceType29.AltReportItem:
								// Nested RDL objects are wrapped in report types with this item as
								// parent; the setter then links the ParentNode again.
								this.AltReportItem = new ReportItemsType(this, (ZalveZa.RdlReport.ReportItemsType)item);
								break;
							
							case ZalveZa.RdlReport.ItemsChoiceType29.Bookmark:
								this.Bookmark = (String)item;
								break;
							
							case ZalveZa.RdlReport.ItemsChoiceType29.CustomData:
								this.CustomData = new CustomDataType(this, (ZalveZa.RdlReport.CustomDataType)item);
								break;
							
							case ZalveZa.RdlReport.ItemsChoiceType29.CustomProperties:
								// Built without a parent, since the property list is not a tree
								// node.
								this.CustomProperties = new CustomPropertiesType((ZalveZa.RdlReport.CustomPropertiesType)item);
								break;
							
							case ZalveZa.RdlReport.ItemsChoiceType29.DataElementName:
								this.DataElementName = (String)item;
								break;
							
							case ZalveZa.RdlReport.ItemsChoiceType29.DataElementOutput:
								// The item is cast directly, with no mapping between RDL and
								// report enum values.
								this.DataElementOutput = (CustomReportItemTypeDataElementOutput)item;
								break;
							
							case ZalveZa.RdlReport.ItemsChoiceType29.Height:
								// Size strings are parsed by Unit; for example "2.5cm" gives a
								// Unit of 2.5 centimetres. A string Unit cannot parse throws here
								// and stops the whole constructor.
								this.Height = new Unit((String)item);
								break;
							
							case ZalveZa.RdlReport.ItemsChoiceType29.Label:
								this.Label = (String)item;
								break;
							
							case ZalveZa.RdlReport.ItemsChoiceType29.Left:
								this.Left = new Unit((String)item);
								break;
							
							case ZalveZa.RdlReport.ItemsChoiceType29.RepeatWith:
								this.RepeatWith = (String)item;
								break;
							
							case ZalveZa.RdlReport.ItemsChoiceType29.Style:
								// The style is copied into a new StyleType with no parent link.
								this.Style = new StyleType((ZalveZa.RdlReport.StyleType)item);
								break;
							
							case ZalveZa.RdlReport.ItemsChoiceType29.Top:
								this.Top = new Unit((String)item);
								break;
							
							case ZalveZa.RdlReport.ItemsChoiceType29.Type:
								this.Type = (String)item;
								break;
							
							case ZalveZa.RdlReport.ItemsChoiceType29.Visibility:
								// The RDL visibility is wrapped in a new VisibilityType and
								// assigned through the Visibility property.
								this.Visibility = new VisibilityType((ZalveZa.RdlReport.VisibilityType)item);
								break;
							
							case ZalveZa.RdlReport.ItemsChoiceType29.Width:
								this.Width = new Unit((String)item);
								break;
							
							case ZalveZa.RdlReport.ItemsChoiceType29.ZIndex:
								// Unboxing needs the item to be a boxed uint; any other numeric
								// type throws InvalidCastException.
								this.ZIndex = (uint)item;
								break;
						}
					}
				}
			}

			// Reached only after every tagged item has been read; the deserialization path never
			// runs this line.
			this._Created = true;
		}

		#region Serialize

		// The special constructor is used to deserialize values.
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		protected CustomReportItemType(SerializationInfo info, StreamingContext context)
		{
			//note: ParentNode 不處理 deserialize
			this.AltReportItem = (ZalveZa.Report.ReportItemsType)info.GetValue("AltReportItem", typeof(ZalveZa.Report.ReportItemsType));
			// Restoring through setters rather than fields re-links AltReportItem and CustomData
			// to this item as parent. _Created is never set on this path, so it keeps its default
			// false.
			this.Bookmark = (String)info.GetValue("Bookmark", typeof(String));
			this.CustomData = (ZalveZa.Report.CustomDataType)info.GetValue("CustomData", typeof(ZalveZa.Report.CustomDataType));
			this.CustomProperties = (ZalveZa.Report.CustomPropertiesType)info.GetValue("CustomProperties", typeof(ZalveZa.Report.CustomPropertiesType));
			this.DataElementName = (String)info.GetValue("DataElementName", typeof(String));
			this.DataElementOutput = (ZalveZa.Report.CustomReportItemTypeDataElementOutput)info.GetValue("DataElementOutput", typeof(ZalveZa.Report.CustomReportItemTypeDataElementOutput));
			// Unit is a value type, so it comes back as the whole struct stored by GetObjectData.
			this.Height = (System.Web.UI.WebControls.Unit)info.GetValue("Height", typeof(System.Web.UI.WebControls.Unit));
			this.Label = (String)info.GetValue("Label", typeof(String));
			this.Left = (System.Web.UI.WebControls.Unit)info.GetValue("Left", typeof(System.Web.UI.WebControls.Unit));
			this.LinkToChild = (String)info.GetValue("LinkToChild", typeof(String));
			this.RepeatWith = (String)info.GetValue("RepeatWith", typeof(String));
			this.Style = (ZalveZa.Report.StyleType)info.GetValue("Style", typeof(ZalveZa.Report.StyleType));
			this.Visibility = (ZalveZa.Report.VisibilityType)info.GetValue("Visibility", typeof(ZalveZa.Report.VisibilityType));
			this.Top = (System.Web.UI.WebControls.Unit)info.GetValue("Top", typeof(System.Web.UI.WebControls.Unit));
			this.Type = (String)info.GetValue("Type", typeof(String));
			this.Width = (System.Web.UI.WebControls.Unit)info.GetValue("Width", typeof(System.Web.UI.WebControls.Unit));
			// ZIndex was stored as a uint, so the cast unboxes directly.
			this.ZIndex = (uint)info.GetValue("ZIndex", typeof(uint));
			// Name is read last, but no setter here depends on another value, so the restore order
			// does not matter.
			this.Name = (String)info.GetValue("Name", typeof(String));
		}

		// The IObjectData interface is used to serialize values.
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			//note: ParentNode 不處理 serialize
			info.AddValue("AltReportItem", this.AltReportItem, typeof(ZalveZa.Report.ReportItemsType));
			// Keys must match those read in the deserialization constructor; ParentNode and
			// Created are not written.
			info.AddValue("Bookmark", this.Bookmark, typeof(String));
			info.AddValue("CustomData", this.CustomData, typeof(ZalveZa.Report.CustomDataType));
			info.AddValue("CustomProperties", this.CustomProperties, typeof(ZalveZa.Report.CustomPropertiesType));
			info.AddValue("DataElementName", this.DataElementName, typeof(String));
			info.AddValue("DataElementOutput", this.DataElementOutput, typeof(ZalveZa.Report.CustomReportItemTypeDataElementOutput));
			// An unset size is written as the default Unit value and read back the same way.
			info.AddValue("Height", this.Height, typeof(System.Web.UI.WebControls.Unit));
			info.AddValue("Label", this.Label, typeof(String));
			info.AddValue("Left", this.Left, typeof(System.Web.UI.WebControls.Unit));
			info.AddValue("LinkToChild", this.LinkToChild, typeof(String));
			info.AddValue("RepeatWith", this.RepeatWith, typeof(String));
			info.AddValue("Style", this.Style, typeof(ZalveZa.Report.StyleType));
			// Visibility is written alongside the other parts even though it has no field in this
			// class.
			info.AddValue("Visibility", this.Visibility, typeof(ZalveZa.Report.VisibilityType));
			info.AddValue("Top", this.Top, typeof(System.Web.UI.WebControls.Unit));
			info.AddValue("Type", this.Type, typeof(String));
			info.AddValue("Width", this.Width, typeof(System.Web.UI.WebControls.Unit));
			info.AddValue("ZIndex", this.ZIndex, typeof(uint));
			// The ReportItems alias is not written separately, since it shares AltReportItem's
			// value.
			info.AddValue("Name", this.Name, typeof(String));
		}
		#endregion

	}
}
