/*
 * Holds the ordered column groupings of a matrix as a list-like report node. It converts the whole
 * set to and from the RDL ColumnGrouping array by delegating each element to ColumnGroupingType.
 * Add, Insert and AddRange attach each non-null grouping by setting its ParentNode to this
 * collection and its Matrix to the current one. The Matrix setter pushes a new matrix to every
 * grouping already present. Serialization stores the elements under a single key through UtilList,
 * and the Chinesize calls fan out over the elements in list order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZalveZa.Report
{
     [Serializable]
    public class ColumnGroupingsType : IList<ColumnGroupingType>, IReportNode, ISerializable, ICollection
    {
        private MatrixType _Matrix;
        /// <summary>
        /// The setter iterates the current elements. Groupings added afterwards receive _Matrix
        /// from Add or Insert.
        /// </summary>
        public MatrixType Matrix
        {
            get { return _Matrix; }
            set 
            { 
                _Matrix = value;
                foreach (ColumnGroupingType columnGroupingType in this)
                {
                    columnGroupingType.Matrix = _Matrix;
                }
            }
        }

        private IReportNode _ParentNode;
        public IReportNode ParentNode
        {
            get { return _ParentNode; }
            set { _ParentNode = value; }
        }

        /// <summary>
        /// Backing store for every list operation. Each constructor creates it before any element
        /// is added.
        /// </summary>
        private List<ColumnGroupingType> items;

        /// <summary>
        /// Copies the elements into a new list, so changing the returned list does not change this
        /// collection.
        /// </summary>
        public List<IReportNode> ChildNodes
        {
            get 
            { 
                List<IReportNode> childs = new List<IReportNode>();
                childs.AddRange(this.ToArray());
                return childs;
            }  
        }

        public ColumnGroupingsType()
        {
            EgScreen.TracingTrackingStatistics.Increase();
            items = new List<ColumnGroupingType>();
        }

        public ColumnGroupingsType(IReportNode parentNode)
            : this()
        {
            EgScreen.TracingTrackingStatistics.Increase();
            ParentNode = parentNode;
        }


        /// <summary>
        /// Each RDL grouping is wrapped with this as parent and then added, keeping the source
        /// order. A null ColumnGrouping array leaves the collection empty.
        /// </summary>
        public ColumnGroupingsType(IReportNode parentNode, ZalveZa.RdlReport.ColumnGroupingsType rdlColumnGroupingsType)
            : this(parentNode)
        {
            EgScreen.TracingTrackingStatistics.Increase();
            if (rdlColumnGroupingsType.ColumnGrouping != null)
            {
                for (int index = 0; index < rdlColumnGroupingsType.ColumnGrouping.Length; index++)
                {
                    this.Add(new ColumnGroupingType(this, rdlColumnGroupingsType.ColumnGrouping[index]));
                }
            }
        }

        internal ZalveZa.RdlReport.ColumnGroupingsType Create()
        {
            ZalveZa.RdlReport.ColumnGroupingsType rdlColumnGroupingsType = new ZalveZa.RdlReport.ColumnGroupingsType();
            rdlColumnGroupingsType.ColumnGrouping = CreateColumnGrouping();
            return rdlColumnGroupingsType;
        }

        /// <summary>
        /// Produces one RDL grouping per element, in list order. An empty collection gives a
        /// zero-length array, not null.
        /// </summary>
        private ZalveZa.RdlReport.ColumnGroupingType[] CreateColumnGrouping()
        {
            List<ZalveZa.RdlReport.ColumnGroupingType> rdlColumnGroupings = new List<ZalveZa.RdlReport.ColumnGroupingType>();
            foreach (ColumnGroupingType columnGrouping in this)
            {
                rdlColumnGroupings.Add(columnGrouping.Create());
            }
            return rdlColumnGroupings.ToArray();
        }
        				/// <summary>
        				/// Returns a copy of the backing list's contents.
        				/// </summary>
        				public ColumnGroupingType[] ToArray()
				{
					return items.ToArray();
				}


        #region IList<ColumnGroupingType> Members
        /// <summary>
        /// A null item is stored as is and skips the ownership step. A non-null item gets this as
        /// parent and the current matrix before it is appended.
        /// </summary>
        public void Add(ColumnGroupingType item) 
        { 
            if (item != null)
            {
                item.ParentNode = this;
                item.Matrix = _Matrix;
            }
            // Every constructor creates the list; this only guards against a list that is
            // still missing.
            if (this.items == null)
                this.items = new List<ColumnGroupingType>();
            this.items.Add(item);
        }
        public void Clear() 
        { 
            this.items.Clear();
        }
        public bool Contains(ColumnGroupingType item) 
        { 
            return this.items.Contains(item);
        }
        public bool Remove(ColumnGroupingType item) 
        { 
            return this.items.Remove(item);
        }
        public void CopyTo(ColumnGroupingType[] array, int index) 
        { 
            this.items.CopyTo(array, index);
        }
        public int IndexOf(ColumnGroupingType item)
        {
            return this.items.IndexOf(item);
        }
        /// <summary>
        /// Same ownership step as Add, then List.Insert, which throws ArgumentOutOfRangeException
        /// when index is below 0 or above Count.
        /// </summary>
        public void Insert(int index, ColumnGroupingType item) 
        { 
            if (item != null)
            {
                item.ParentNode = this;
                item.Matrix = _Matrix;
            }
            this.items.Insert(index,item);
        }
        public void RemoveAt(int index) 
        { 
            this.items.RemoveAt(index);
        }


        public bool IsReadOnly { get { return false; } }
        /// <summary>
        /// Reports 0 rather than failing when the backing list is absent.
        /// </summary>
        public int Count { get { return items != null ? this.items.Count : 0; } }

        /// <summary>
        /// The setter stores the value directly, so an item placed here keeps whatever ParentNode
        /// and Matrix it already had.
        /// </summary>
        public ColumnGroupingType this[int index] { get { return items[index]; } set { items[index] = value; } }

        public IEnumerator GetEnumerator() { return (IEnumerator)this.items.GetEnumerator(); }
        IEnumerator<ColumnGroupingType> IEnumerable<ColumnGroupingType>.GetEnumerator() { return (IEnumerator<ColumnGroupingType>)this.items.GetEnumerator(); }
        #endregion
        #region IEnumerable Members

        /// <summary>
        /// Goes through Add for each element so every item is attached. A null collection adds
        /// nothing.
        /// </summary>
        public void AddRange(IEnumerable<ColumnGroupingType> collection)
        {            
            if (collection != null)
            {
                foreach (ColumnGroupingType item in collection)
                {
                    this.Add(item);
                }
            }
        }

        #endregion
        #region ISerializable Members

        /// <summary>
        /// Does not run the default constructor. The list is created here before the groupings are
        /// added, and ParentNode and Matrix stay unset until the owner assigns them.
        /// </summary>
        protected ColumnGroupingsType(SerializationInfo info, StreamingContext context)
        {          
			EgScreen.TracingTrackingStatistics.Increase();            
			items = new List<ColumnGroupingType>();
			// Reads the elements saved under "ColumnGrouping", the same key GetObjectData writes.
			// Each one passes through Add, so its ParentNode becomes this collection.
			AddRange(UtilList<ColumnGroupingType>.SIGetValues(info, context, "ColumnGrouping"));
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
			UtilList<ColumnGroupingType>.SIAddValues(info, context, "ColumnGrouping", this);
        }
        #endregion
		#region IChinesize Members

		/// <summary>
		/// Forwards to each grouping in list order with the same arguments.
		/// </summary>
		public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
		{
			foreach (IReportNode reportNode in this.ChildNodes)
			{
				reportNode.Chinesize(expressionTranslate, dataSetName);
			}
		}

		public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
		{
			foreach (IReportNode reportNode in this.ChildNodes)
			{
				reportNode.DeChinesize(expressionTranslate, dataSetName);
			}
		}
     
		#endregion
        #region ICollection Members

        /// <summary>
        /// Copies through an ArrayList so the untyped ICollection overload can fill an array of any
        /// compatible element type, starting at index.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            ArrayList arrayList = new ArrayList(this.items);
            arrayList.CopyTo(array, index);
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public object SyncRoot
        {
            // The collection itself serves as the lock object. IsSynchronized is false, so callers
            // must lock on it themselves.
            get { return this; }
        }

        #endregion
    }
}
