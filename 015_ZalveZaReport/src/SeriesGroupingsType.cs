namespace ZalveZa.Report
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.Collections.Generic;

    using System.Web.UI;


    /// <summary>
    ///Represents the SeriesGroupings element.
    ///<para> </para>
    ///
    ///<para>Analyze Rdl report file:</para>
    ///<para>1) Find element type of SeriesGroupings defined in ReportItems of ReportDefinition.xsd.</para>
    ///<para>*Remark: regExp = '&lt;xs:element name="SeriesGroupings"[^@]*([^\}]*"SeriesGroupingsType"){3}';</para>
    ///<para>2) Find Parent element of SeriesGroup defined in SeriesGroupingsType of ReportDefinition.xsd.</para>
    ///<para>*Remark: regExp = '&lt;xs:element name="SeriesGroup" type="SeriesGroupingType"(?!/)([^@](?!/))*&gt;(?!&lt;/xs:element&gt;)[^@]*&lt;/xs:element&gt;';</para>
    ///<para>Analyze created rdl file by VS 2008 as sample:</para>
    ///<para>***Element = '&lt;SeriesGroupings xsi:type="TablixMembersType"&gt;';</para>
    ///<para>***Element = '&lt;SeriesGroup&gt; OR &lt;SeriesGroup Name="SeriesGrouping"&gt; OR &lt;SeriesGroup Name="name"&gt;';</para>
    ///</summary>
    [Serializable]
    public class SeriesGroupingsType : IList<SeriesGroupingType>, IReportNode, IChinesize, ISerializable, System.Collections.ICollection
    {
        private IReportNode _ParentNode;

        /// <summary>
        /// Get or set parent node of view of report.
        /// </summary>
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
        /// Get child node list of view of report.
        /// </summary>
        public List<IReportNode> ChildNodes
        {
            get
            {
                List<IReportNode> result = new List<IReportNode>();
                // The list is a fresh copy built from ToArray, so callers may change it without
                // touching this collection, and changes to it are never seen here.
                result.AddRange(this.ToArray());
                return result;
            }
        }

        /// <summary>
        /// Backing list for the collection; the constructors create it, but Add and Count still
        /// check it for null and treat a missing list as empty.
        /// </summary>
        List<SeriesGroupingType> items;

        #region "Constructor"
        /// <summary>
        /// Initial new instance of SeriesGroupingsType class.
        /// </summary>
        public SeriesGroupingsType()
        {
            items = new List<SeriesGroupingType>();
        }

        /// <summary>
        /// Initial new instance of SeriesGroupingsType class with specified parameters.(UI edit)
        /// </summary>
        /// <param name="parentNode">Parent node of SeriesGroupingsType.</param>
        public SeriesGroupingsType(IReportNode parentNode)
            : this()
        {
            _ParentNode = parentNode;
        }

        /// <summary>
        /// Initial new instance of SeriesGroupingsType class with specified parameters.(Load rdl)
        /// </summary>
        /// <param name="parentNode">Parent node of SeriesGroupingsType.</param>
        /// <param name="rdlSeriesGroupingsType">Parse RdlSeriesGroupingsType to SeriesGroupingsType.</param>
        public SeriesGroupingsType(IReportNode parentNode, ZalveZa.RdlReport.SeriesGroupingsType rdlSeriesGroupingsType)
            : this(parentNode)
        {
            // A null SeriesGrouping array gives an empty collection, and the items keep the order
            // they had in the array.
            if (rdlSeriesGroupingsType.SeriesGrouping != null)
            {
                for (int i = 0; i < rdlSeriesGroupingsType.SeriesGrouping.Length; i++)
                {
                    // Each child is built with this collection as its parent, and Add then sets
                    // that parent again.
                    this.Add(new SeriesGroupingType(this, rdlSeriesGroupingsType.SeriesGrouping[i]));
                }
            }
        }
        #endregion

        #region "public methods"
        internal ZalveZa.RdlReport.SeriesGroupingsType Create()
        {
            ZalveZa.RdlReport.SeriesGroupingsType rdlSeriesGroupingsType = new ZalveZa.RdlReport.SeriesGroupingsType();
            // An empty collection produces an empty array rather than null.
            rdlSeriesGroupingsType.SeriesGrouping = CreateSeriesGrouping();
            return rdlSeriesGroupingsType;
        }

        private ZalveZa.RdlReport.SeriesGroupingType[] CreateSeriesGrouping()
        {
            List<ZalveZa.RdlReport.SeriesGroupingType> list = new List<ZalveZa.RdlReport.SeriesGroupingType>();
            foreach (SeriesGroupingType seriesGroupingType in this)
            {
                list.Add(seriesGroupingType.Create());
            }
            return list.ToArray();
        }

        /// <summary>
        /// Returns an array of SeriesGroupingType from the SeriesGroupingType List.
        /// </summary>
        /// <returns></returns>
        public SeriesGroupingType[] ToArray()
        {
            return this.items.ToArray();
        }
        #endregion

        #region IList<SeriesGroupingType> Members

        /// <summary>
        /// Adds an item to the List of SeriesGroupingsType.
        /// </summary>
        /// <param name="item">SeriesGroupingType</param>
        public void Add(SeriesGroupingType item)
        {
            // Null items may be stored; they are added without a parent, and Create will fail on
            // them when it calls Create on each item.
            if (item != null)
            {
                // Setting the parent keeps ParentNode and ChildNodes in step for walking the
                // report tree.
                item.ParentNode = this;
            }
            if (this.items == null)
            {
                this.items = new List<SeriesGroupingType>();
            }
            this.items.Add(item);
        }

        /// <summary>
        /// Removes all items from the List of SeriesGroupingsType.
        /// </summary>
        public void Clear()
        {
            // Cleared items keep their ParentNode.
            this.items.Clear();
        }

        /// <summary>
        /// Determines whether a element is in the List of SeriesGroupingsType. 
        /// </summary>
        /// <param name="item">SeriesGroupingType</param>
        /// <returns></returns>
        public bool Contains(SeriesGroupingType item)
        {
            return this.items.Contains(item);
        }

        /// <summary>
        /// Removes a element from the List of SeriesGroupingsType.
        /// </summary>
        /// <param name="item">SeriesGroupingType</param>
        /// <returns></returns>
        public bool Remove(SeriesGroupingType item)
        {
            // A removed item keeps its ParentNode pointing at this collection.
            return this.items.Remove(item);
        }

        /// <summary>
        /// Copies the entire List to a compatible one-dimensional SeriesGroupingType, starting at the specified index of the target array.
        /// </summary>
        /// <param name="array">SeriesGroupingType[]</param>
        /// <param name="index"></param>
        public void CopyTo(SeriesGroupingType[] array, int index)
        {
            this.items.CopyTo(array, index);
        }

        /// <summary>
        /// Determines the index of a specific element in the List of SeriesGroupingType.
        /// </summary>
        /// <param name="item">SeriesGroupingType</param>
        /// <returns>int</returns>
        public int IndexOf(SeriesGroupingType item)
        {
            return this.items.IndexOf(item);
        }

        /// <summary>
        /// Insert a element at the specific index of the List of SeriesGroupingsType.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="item">SeriesGroupingType</param>
        public void Insert(int index, SeriesGroupingType item)
        {
            if (item != null)
            {
                // Insert sets the parent the same way Add does.
                item.ParentNode = this;
            }
            this.items.Insert(index, item);
        }

        /// <summary>
        /// Removes the element at the specified index of the List of SeriesGroupingsType.
        /// </summary>
        /// <param name="index"></param>
        public void RemoveAt(int index)
        {
            this.items.RemoveAt(index);
        }
        #endregion

        #region ICollection<SeriesGroupingType> Members

        /// <summary>
        /// Gets a value indicating whether the collection of SeriesGroupingsType is read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the number of elements contained in the SeriesGroupingsType.
        /// </summary>
        public int Count
        {
            get
            {
                if (this.items != null)
                {
                    return this.items.Count;
                }
                return 0;
            }
        }

        /// <summary>
        /// Gets or sets the element at the specified index.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public SeriesGroupingType this[int index]
        {
            get
            {
                return this.items[index];
            }
            set
            {
                // The indexer setter does not set ParentNode, unlike Add and Insert.
                this.items[index] = value;
            }
        }
        #endregion

        #region IEnumerable<SeriesGroupingType> Members

        /// <summary>
        /// Returns an enumerator that iterates through the collection of SeriesGroupingsType.
        /// </summary>
        /// <returns>IEnumerator</returns>
        public System.Collections.IEnumerator GetEnumerator()
        {
            // The non-generic enumerator is the public one, so a foreach over this class without a
            // typed variable yields object.
            return this.items.GetEnumerator();
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection of SeriesGroupingsType.
        /// </summary>
        /// <returns>IEnumerator</returns>
        IEnumerator<SeriesGroupingType> IEnumerable<SeriesGroupingType>.GetEnumerator()
        {
            return this.items.GetEnumerator();
        }
        #endregion

        /// <summary>
        /// Adds the elements of collection to the end of the SeriesGroupingType. 
        /// </summary>
        /// <param name="collection">SeriesGroupingType or IEnumerable<;SeriesGroupingType>; instance.</param>
        public void AddRange(System.Collections.Generic.IEnumerable<SeriesGroupingType> collection)
        {
            if (collection != null)
            {
                foreach (SeriesGroupingType type in collection)
                {
                    this.Add(type);
                }
            }
        }

        #region ISerializable Members

        /// <summary>
        /// Initial new instances of SeriesGroupingsType class with specific data.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected SeriesGroupingsType(SerializationInfo info, StreamingContext context)
        {
            items = new List<SeriesGroupingType>();
            // The serialization constructor skips the other constructors, so the list has to be
            // created here before AddRange; the parent node is left unset until a caller assigns
            // it.
            this.AddRange(UtilList<SeriesGroupingType>.SIGetValues(info, context, "SeriesGrouping"));
        }

        /// <summary>
        /// Populates a SerializationInfo instance with the data needed to serialize the SeriesGroupingsType.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only the items are written, under the key "SeriesGrouping", which the serialization
            // constructor reads back; the parent node is never stored.
            UtilList<SeriesGroupingType>.SIAddValues(info, context, "SeriesGrouping", this);
        }

        #endregion

        #region IChinesize Members

        /// <summary>
        /// Translation all the expression from english to chinese in the specified dataSetName.
        /// </summary>
        /// <param name="expressionTranslate"></param>
        /// <param name="dataSetName"></param>
        public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            // The loop walks a copy of the items, so the collection may change during translation
            // without breaking the loop; a null item here will throw.
            foreach (IReportNode node in ChildNodes)
            {
                node.Chinesize(expressionTranslate, dataSetName);
            }
        }

        /// <summary>
        /// Translation all the expression from chinese to english in the specified dataSetName.
        /// </summary>
        /// <param name="expressionTranslate"></param>
        /// <param name="dataSetName"></param>
        public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode node in ChildNodes)
            {
                node.DeChinesize(expressionTranslate, dataSetName);
            }
        }

        #endregion

        #region ICollection Members

        /// <summary>
        /// Copies the entire List to a compatible one-dimensional Array, starting at the specified index of the target array.
        /// </summary>
        /// <param name="array"></param>
        /// <param name="index"></param>
        public void CopyTo(Array array, int index)
        {
            // Copying through ArrayList lets the items go into an array of any compatible element
            // type, such as object[].
            System.Collections.ArrayList list = new System.Collections.ArrayList(this.items);
            list.CopyTo(array, index);
        }

        /// <summary>
        /// Gets a value indicating whether access to the SeriesGroupingsType is synchronized (thread safe).
        /// </summary>
        public bool IsSynchronized
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets an object that can be used to synchronize access to the SeriesGroupingsType.
        /// </summary>
        public object SyncRoot
        {
            get
            {
                // SyncRoot is the instance itself, and IsSynchronized is false, so callers must do
                // their own locking.
                return this;
            }
        }

        #endregion
    }
}
