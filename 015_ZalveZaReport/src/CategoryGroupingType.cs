/*
 * Wraps one category grouping of a report as a node in a tree of IReportNode objects, holding at
 * most one dynamic and one static category set. The RDL constructor sorts the RDL grouping's
 * untyped Items array into these two typed members, and Create turns them back into a new RDL
 * object. ChildNodes exposes only the dynamic categories, so Chinesize and DeChinesize pass the
 * translator and data set name down to that one child. Serialization stores both members and the
 * parent link under fixed keys that the protected constructor reads back.
 */
#pragma warning disable 1587

#region Using Statements
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
#endregion

namespace ZalveZa.Report
{
	[Serializable]
	public class CategoryGroupingType : IReportNode, IChinesize, ISerializable
	{
		/// <summary>
		/// Link to the owning node, set by the constructors or by a collection that adds this
		/// grouping.
		/// </summary>
		private IReportNode _ParentNode;
		private DynamicCategoriesType _DynamicCategories;
		private StaticCategoriesType _StaticCategories;

		#region Class Properties
		public IReportNode ParentNode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get 	{	return _ParentNode; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _ParentNode = value; }
		}

		/// <summary>
		/// A new list is built on every call, so callers may change it without touching this
		/// object; it holds zero or one entry, because StaticCategories is not added.
		/// </summary>
		public List<IReportNode> ChildNodes
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				List<IReportNode> ret = new List<IReportNode>();

				if(this.DynamicCategories != null)
					ret.Add(this.DynamicCategories);

				return ret;
			}
		}

		/// <summary>
		/// Gets and sets the DynamicCategories property.
		/// </summary>
		public DynamicCategoriesType DynamicCategories
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this._DynamicCategories; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
                this._DynamicCategories = value;
                // Assigning through this setter makes this grouping the parent of the new value;
                // assigning null just clears the member.
                if (this._DynamicCategories != null)
                {
                    this._DynamicCategories.ParentNode = this;
                }
			}
		}

		/// <summary>
		/// Gets and sets the StaticCategories property.
		/// </summary>
		public StaticCategoriesType StaticCategories
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this._StaticCategories; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this._StaticCategories = value; }
		}
		#endregion		

		#region Class Constructors		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CategoryGroupingType()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CategoryGroupingType(IReportNode parentNode):this()
		{
			this._ParentNode = parentNode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CategoryGroupingType(IReportNode parentNode, ZalveZa.RdlReport.CategoryGroupingType rdlCategoryGroupingType):this(parentNode)
		{
			// A null Items array leaves both members null. Entries of any other type are skipped,
			// and when two entries of the same type appear, the later one replaces the earlier.
			if(rdlCategoryGroupingType.Items != null)
			{
				for (int i=0;i < rdlCategoryGroupingType.Items.Length; i++)
				{
					object iItem = rdlCategoryGroupingType.Items[i];
					if( iItem is ZalveZa.RdlReport.DynamicCategoriesType )
					{
						// Goes through the property setter, so the parent link is set a second
						// time after the constructor already passed this as parent.
						this.DynamicCategories = new DynamicCategoriesType(this, (ZalveZa.RdlReport.DynamicCategoriesType)iItem);
					}
					else if( iItem is ZalveZa.RdlReport.StaticCategoriesType )
					{
						this.StaticCategories = new StaticCategoriesType((ZalveZa.RdlReport.StaticCategoriesType)iItem);
					}
				}
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ZalveZa.RdlReport.CategoryGroupingType Create()
		{
			ZalveZa.RdlReport.CategoryGroupingType ret = new ZalveZa.RdlReport.CategoryGroupingType();

			// The array always has two slots, dynamic first and static second; a missing member
			// becomes a null slot instead of being dropped, so a grouping with only static
			// categories gives { null, static }.
			ret.Items = 
				new object[]
				{
					this._DynamicCategories == null ? null : this._DynamicCategories.Create(),
					this._StaticCategories == null ? null : this._StaticCategories.Create(),
				};
			
			return ret;
		}
		#endregion
		
		#region ISerializable Members
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected CategoryGroupingType(SerializationInfo info, StreamingContext context)
		{
			// Assigned through the property rather than the field, so the restored dynamic
			// categories get this object as their parent again.
			this.DynamicCategories = (DynamicCategoriesType)info.GetValue("DynamicCategories", typeof(DynamicCategoriesType));
			this._ParentNode = (IReportNode)info.GetValue("ParentNode", typeof(IReportNode));
			this._StaticCategories = (StaticCategoriesType)info.GetValue("StaticCategories", typeof(StaticCategoriesType));
		}

		/// <summary>
		/// Method GetObjectData.
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// These key names must match the ones read in the protected constructor.
			info.AddValue("DynamicCategories", this.DynamicCategories, typeof(DynamicCategoriesType));
			info.AddValue("ParentNode", this.ParentNode, typeof(IReportNode));
			info.AddValue("StaticCategories", this.StaticCategories, typeof(StaticCategoriesType));
		}
		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
		{
			// Walks the ChildNodes snapshot, so only the dynamic categories are translated.
			foreach(IReportNode node in this.ChildNodes)
			{
				node.Chinesize(expressionTranslate, dataSetName);
			}
		}
		
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
			foreach(IReportNode node in this.ChildNodes)
			{
				node.DeChinesize(expressionTranslate, dataSetName);
			}
        }
	}
}
