/*
 * Holds the ordered rows of a matrix in a list and converts them to and from the RDL rows object.
 * Add, Insert, AddRange and the indexer setter point each non-null row at this collection as
 * parent and at its current matrix. Setting Matrix pushes the new value to every row already held,
 * so rows get the same matrix whichever is assigned first. Remove, RemoveAt and Clear only drop
 * rows from the list, leaving their ParentNode and Matrix unchanged. ChildNodes, Create and the
 * Chinesize pair all walk the rows in list order.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Serialization;

namespace ZalveZa.Report
{
    [Serializable]
    public class MatrixRowsType : IList<MatrixRowType>, IReportNode, IChinesize, ISerializable, ICollection
    {
        /// <summary>
        /// Both the default and the deserialization constructors create this list; Add and Count
        /// also cope with it being null.
        /// </summary>
        private List<MatrixRowType> items;

        private MatrixType _Matrix;
        public MatrixType Matrix
        {
            get
            { return this._Matrix; }
            set
            {
                this._Matrix = value;
                // Rows added before the matrix was known are updated here, so rows and matrix may
                // be assigned in either order.
                foreach (MatrixRowType item in this)
                {
                    item.Matrix = this._Matrix;
                }
            }
        }

        private IReportNode _ParentNode;
        public IReportNode ParentNode
        {
            get { return this._ParentNode; }
            set { this._ParentNode = value; }
        }

        public List<IReportNode> ChildNodes
        {
            get
            {
                List<IReportNode> reportNodes = new List<IReportNode>();
                // Copies the rows through ToArray, so callers walking this list, such as the
                // Chinesize pair, see a snapshot that later changes to the collection do not
                // affect.
                reportNodes.AddRange(this.ToArray());
                return reportNodes;
            }
        }

        public MatrixRowsType()
        {
            this.items = new List<MatrixRowType>();
        }

        public MatrixRowsType(IReportNode parentNode)
            : this()
        {
            this.ParentNode = parentNode;
        }

        public MatrixRowsType(IReportNode parentNode, ZalveZa.RdlReport.MatrixRowsType rdlMatrixRowsType)
            : this(parentNode)
        {
            // A null MatrixRow array leaves the collection empty. Otherwise each RDL row becomes a
            // wrapper at the same position, and Add then sets its parent and matrix.
            if (rdlMatrixRowsType.MatrixRow != null)
            {
                for (int iMatrixRow = 0; iMatrixRow < rdlMatrixRowsType.MatrixRow.Length; iMatrixRow++)
                {
                    this.Add(new MatrixRowType(this, rdlMatrixRowsType.MatrixRow[iMatrixRow]));
                }
            }
        }

        internal ZalveZa.RdlReport.MatrixRowsType Create()
        {
            ZalveZa.RdlReport.MatrixRowsType rdlMatrixRowsType = new ZalveZa.RdlReport.MatrixRowsType();

            rdlMatrixRowsType.MatrixRow = this.CreateMatrixRow();

            return rdlMatrixRowsType;
        }

        private ZalveZa.RdlReport.MatrixRowType[] CreateMatrixRow()
        {
            List<ZalveZa.RdlReport.MatrixRowType> matrixRow = new List<ZalveZa.RdlReport.MatrixRowType>();

            // Keeps list order, so for three rows the RDL array holds the three converted rows in
            // the same positions. An empty collection gives an empty array, not null.
            foreach (MatrixRowType item in this)
            {
                matrixRow.Add(item.Create());
            }
            return matrixRow.ToArray();
        }

        public MatrixRowType[] ToArray()
        {
            return this.items.ToArray();
        }

        #region IList<MatrixRowType> Members

        public void Add(MatrixRowType item)
        {
            // A null item is still stored; only non-null rows get the parent and matrix wiring.
            if (item != null)
            {
                item.ParentNode = this;
                item.Matrix = this._Matrix;
            }
            if (this.items == null)
                this.items = new List<MatrixRowType>();
            this.items.Add(item);
        }

        public void Clear()
        {
            this.items.Clear();
        }

        public bool Contains(MatrixRowType item)
        {
            return this.items.Contains(item);
        }

        public bool Remove(MatrixRowType item)
        {
            return this.items.Remove(item);
        }

        public void CopyTo(MatrixRowType[] array, int index)
        {
            this.items.CopyTo(array, index);
        }

        public int IndexOf(MatrixRowType item)
        {
            return this.items.IndexOf(item);
        }

        public void Insert(int index, MatrixRowType item)
        {
            if (item != null)
            {
                item.ParentNode = this;
                item.Matrix = this._Matrix;
            }

            this.items.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            this.items.RemoveAt(index);
        }

        #endregion

        #region ICollection<MatrixRowType> Members

        public bool IsReadOnly
        {
            get { return false; }
        }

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

        #endregion

        #region IEnumerable<MatrixRowType> Members

        /// <summary>
        /// The public enumerator is the non-generic one, so a foreach over the collection casts
        /// each object element to MatrixRowType. The generic enumerator below is reached only
        /// through IEnumerable&lt;MatrixRowType&gt;.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        System.Collections.Generic.IEnumerator<MatrixRowType> System.Collections.Generic.IEnumerable<MatrixRowType>.GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        #endregion

        public void AddRange(IEnumerable<MatrixRowType> collection)
        {
            // A null collection is ignored rather than rejected. Each element goes through Add, so
            // it is wired like a single added row.
            if (collection != null)
            {
                foreach (MatrixRowType item in collection)
                {
                    this.Add(item);
                }
            }
        }

        #region Myself
        /// <summary>
        /// The setter gives the row the same parent and matrix wiring as Add and Insert do.
        /// </summary>
        public MatrixRowType this[int index]
        {
            get { return this.items[index]; }
            set
            {
                if (value != null)
                {
                    value.ParentNode = this;
                    value.Matrix = this._Matrix;
                }
                this.items[index] = value;
            }
        }

        #endregion

        #region ISerializable Members

        protected MatrixRowsType(SerializationInfo info, StreamingContext context)
        {
            // The list is created before AddRange, so rows read back under the "MatrixRow" name
            // pass through Add and are rewired to this collection. Matrix is not stored and stays
            // null until set again.
            this.items = new List<MatrixRowType>();
            this.AddRange(UtilList<MatrixRowType>.SIGetValues(info, context, "MatrixRow"));
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Uses the same "MatrixRow" name that the deserialization constructor reads.
            UtilList<MatrixRowType>.SIAddValues(info, context, "MatrixRow", this);
        }

        #endregion

        #region IChinesize Members

        public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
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

        #region ICollection Members

        public void CopyTo(Array array, int index)
        {
            // Going through an ArrayList lets the rows be copied into an array of any element type
            // that accepts them, such as object[].
            ArrayList list = new ArrayList(this.items);
            list.CopyTo(array, index);
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public object SyncRoot
        {
            // The collection itself is the lock object, and IsSynchronized reports false, so
            // callers sharing it across threads lock on this instance themselves.
            get { return this; }
        }

        #endregion
    }
}
