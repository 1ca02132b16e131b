/*
 * Keeps an ordered list of category groupings that is itself a report node, so it sits in the same
 * tree as the groupings it owns. Items added through Add, AddRange, Insert or the RDL constructor
 * have their ParentNode pointed at this collection. Create walks the list in order and asks each
 * grouping for its RDL form, giving an RDL collection whose array matches this list position for
 * position. ChildNodes copies the list, and Chinesize and DeChinesize pass the translator and data
 * set name to each child. The collection interfaces delegate to the private list, and
 * serialization stores that list under one key.
 */
#pragma warning disable 1587

#region Using Statements
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
#endregion

namespace ZalveZa.Report
{
	[Serializable]
	public class CategoryGroupingsType : IList<CategoryGroupingType>, ICollection<CategoryGroupingType>, IEnumerable<CategoryGroupingType>, IReportNode, IChinesize, ISerializable, ICollection, IEnumerable
	{
		private IReportNode _ParentNode;
		/// <summary>
		/// Backing store, created by the parameterless and serialization constructors, and
		/// recreated by Add if it is null.
		/// </summary>
		private List<CategoryGroupingType> items;

		public IReportNode ParentNode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get 	{	return _ParentNode; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _ParentNode = value; }
		}

		/// <summary>
		/// Returns a new list with the same items in the same order, so callers iterating it are
		/// not affected by later changes to this collection.
		/// </summary>
		public List<IReportNode> ChildNodes
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				List<IReportNode> ret = new List<IReportNode>();

				ret.AddRange(this.ToArray());

				return ret;
			}
		}

		/// <summary>
		/// Builds a new RDL object on each call; an empty collection yields an empty array, not
		/// null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ZalveZa.RdlReport.CategoryGroupingsType Create()
		{
			ZalveZa.RdlReport.CategoryGroupingsType ret = new ZalveZa.RdlReport.CategoryGroupingsType();

			ret.CategoryGrouping = this.CreateCategoryGrouping();

			return ret;
		}

		#region Class Constructors		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CategoryGroupingsType()
		{
			this.items = new List<CategoryGroupingType>();		
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CategoryGroupingsType(IReportNode parentNode):this()
		{
			this._ParentNode = parentNode;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CategoryGroupingsType(IReportNode parentNode, ZalveZa.RdlReport.CategoryGroupingsType rdlCategoryGroupingsType):this(parentNode)
		{
			
			// A null grouping array leaves the collection empty; otherwise each RDL grouping
			// becomes one wrapped grouping, in the same order, with this collection as its parent.
			if( rdlCategoryGroupingsType.CategoryGrouping != null )
			{
				for(int i=0;i < rdlCategoryGroupingsType.CategoryGrouping.Length; i++)
				{
					CategoryGroupingType rI = new CategoryGroupingType(this, rdlCategoryGroupingsType.CategoryGrouping[i]);
					this.Add( rI );
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private ZalveZa.RdlReport.CategoryGroupingType[] CreateCategoryGrouping()
		{
			List<ZalveZa.RdlReport.CategoryGroupingType> ret = new List<ZalveZa.RdlReport.CategoryGroupingType>();

			foreach(CategoryGroupingType o in this)
			{
				ret.Add( o.Create() );
			}

			return ret.ToArray();
		}
		#endregion

		#region Class Methods
		/// <summary> 
		/// Converts this collection to an array of <see cref="CategoryGroupingType">CategoryGroupingType</see>
		/// </summary>
		/// <returns>Returns an array of the collection</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CategoryGroupingType[] ToArray()
		{
			// Returns a copy of the backing list, so changing the array does not change the
			// collection.
			return (CategoryGroupingType[])this.items.ToArray();
		}

		/// <summary>
		/// Adds the entity to the collection
		/// </summary>
		/// <param name="item"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Add(CategoryGroupingType item)
		{
			// Null is accepted and stored; only the parent link is skipped for it.
			if(item != null)
			{
				item.ParentNode = this;
			}
			
			if(this.items == null)
			{
				this.items = new List<CategoryGroupingType>();
			}
			
			this.items.Add(item);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Clear()
		{
			this.items.Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Contains(CategoryGroupingType item)
		{
			return this.items.Contains(item);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Remove(CategoryGroupingType item)
		{
			return this.items.Remove(item);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CopyTo(CategoryGroupingType[] array, int index)
		{
			this.items.CopyTo(array, index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int IndexOf(CategoryGroupingType item)
		{
			return this.items.IndexOf(item);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Insert(int index, CategoryGroupingType item)
		{
			// Same parent rule as Add; the index is checked by the backing list.
			if(item != null)
			{
				item.ParentNode = this;
			}
			
			this.items.Insert(index, item);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveAt(int index)
		{
			this.items.RemoveAt(index);
		}
		#endregion

		#region Public Properties
		public bool IsReadOnly
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return (false); }
		}

		public int Count
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get 
			{
				// Reports zero instead of failing when the backing list is absent.
				if(this.items != null)
				{
					return this.items.Count;
				}
				
				return 0;
			}
		}
		#endregion
		
		#region Indexers
		public CategoryGroupingType this[int index]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.items[index]; }
			// The setter stores the item as given and leaves its ParentNode unchanged.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.items[index] = value; }
		}
		#endregion
		
		#region IEnumerable Members

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IEnumerator GetEnumerator()
		{
			// Both enumerators come from the backing list, so adding or removing items during a
			// foreach makes the enumerator throw on its next step.
			return (IEnumerator)this.items.GetEnumerator();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		IEnumerator<CategoryGroupingType> IEnumerable<CategoryGroupingType>.GetEnumerator()
		{
			return (IEnumerator<CategoryGroupingType>)this.items.GetEnumerator();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddRange(IEnumerable<CategoryGroupingType> collection)
		{
			// A null collection is ignored; each item goes through Add so it is re-parented to
			// this collection.
			if(collection != null)
			{
				foreach(CategoryGroupingType o in collection)
				{
					this.Add(o);
				}
			}
		}		
		#endregion
		
		#region ISerializable Members
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected CategoryGroupingsType(SerializationInfo info, StreamingContext context)
		{
			// The list must exist before AddRange runs; values read under "CategoryGrouping" go
			// through Add and get this collection as parent. ParentNode itself is not restored
			// here.
			this.items = new List<CategoryGroupingType>();
			this.AddRange(UtilList<CategoryGroupingType>.SIGetValues(info, context, "CategoryGrouping"));
		}

		/// <summary>
		/// Method GetObjectData.
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Writes only the items, under the key the protected constructor reads; the parent
			// link is not stored.
			UtilList<CategoryGroupingType>.SIAddValues(info, context, "CategoryGrouping", this);
		}
		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
		{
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
		
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(Array array, int index)
        {
            // Copying through an ArrayList lets the items go into an array of any compatible
            // element type, such as object[], which the generic CopyTo cannot accept.
            ArrayList toCopyTo = new ArrayList(this.items);
            toCopyTo.CopyTo(array, index);	
        }
		
		public bool IsSynchronized
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get{ return false;}
			
		}
		
		/// <summary>
		/// The collection itself is the lock object; IsSynchronized is false, so callers have to
		/// take this lock themselves.
		/// </summary>
		public object SyncRoot
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get{ return (object)this;}
		}
	}
}
