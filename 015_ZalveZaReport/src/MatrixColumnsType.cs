/*
 * Keeps the ordered columns of a matrix in a private List and exposes them as
 * IList<MatrixColumnType> and ICollection. Add, Insert and AddRange make this collection the
 * parent of each non-null column and hand it the current matrix, while the Matrix setter passes a
 * new matrix to every column already held. Columns loaded from RDL or by deserialization both go
 * through Add, so they get the same links. Create turns the non-null columns into a
 * ZalveZa.RdlReport.MatrixColumnsType in list order, and Chinesize and DeChinesize forward to a
 * snapshot of the columns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZalveZa.Report {
	[Serializable]
	public class MatrixColumnsType : IList<MatrixColumnType>, IReportNode, IChinesize, ISerializable, ICollection
	{
		#region Attributes

		#region Properties

		private MatrixType _Matrix;
		public MatrixType Matrix {
			get { return _Matrix; }
			set {
				_Matrix = value;
				// Null entries can be stored through Add, so they are skipped here; the other
				// columns get the new matrix.
				foreach (MatrixColumnType rMatrixColumn in this)
					if (rMatrixColumn != null)
						rMatrixColumn.Matrix = _Matrix;
			}
		}
		#endregion

		#endregion

		#region Nodes

		#region Properties

		private IReportNode _ParentNode;
		public IReportNode ParentNode {
			get { return _ParentNode; }
			set { _ParentNode = value; }
		}
		/// <summary>
		/// Built from ToArray, so the list is a copy and the Chinesize walk is not affected by
		/// changes to the collection.
		/// </summary>
		public System.Collections.Generic.List<IReportNode> ChildNodes {
			get {
				System.Collections.Generic.List<IReportNode> result = new
				System.Collections.Generic.List<IReportNode>();
				result.AddRange(ToArray());

				return result;
			}
		}
		/// <summary>
		/// Created by the parameterless constructor, which every constructor reaches through
		/// chaining.
		/// </summary>
		private List<MatrixColumnType> items;
		#endregion

		#endregion

		#region Constructors

		/// <summary>
		/// 构造函数</summary>
		public MatrixColumnsType() {
			items = new List<MatrixColumnType>();
		}

		/// <summary>
		/// 构造函数</summary>
		/// <param name="parentNode">父节点</param>
		public MatrixColumnsType(IReportNode parentNode)
			: this() {
			ParentNode = parentNode;
		}

		/// <summary>
		/// 构造函数</summary>
		/// <param name="parentNode">父节点</param>
		/// <param name="rdlMatrixColumnsType">MatrixColumnsType节点</param>
		public MatrixColumnsType(IReportNode parentNode, ZalveZa.RdlReport.MatrixColumnsType rdlMatrixColumnsType)
			: this(parentNode) {
			// A null MatrixColumn array leaves the collection empty; otherwise each RDL column is
			// wrapped with this collection as its parent and then passed to Add.
			if (rdlMatrixColumnsType.MatrixColumn != null) {
				for (int i = 0; i < rdlMatrixColumnsType.MatrixColumn.Length; ++i)
					Add(new MatrixColumnType(this, rdlMatrixColumnsType.MatrixColumn[i]));
			}
		}

		#endregion

		#region IReport Methods

		internal ZalveZa.RdlReport.MatrixColumnsType Create() {
			ZalveZa.RdlReport.MatrixColumnsType result = new ZalveZa.RdlReport.MatrixColumnsType();

			result.MatrixColumn = CreateMatrixColumn();

			return result;
		}

		/// <summary>
		/// Null entries are left out, so the result can be shorter than Count; with columns [A,
		/// null, B] it holds two entries, built from A and B.
		/// </summary>
		private ZalveZa.RdlReport.MatrixColumnType[] CreateMatrixColumn() {
			System.Collections.Generic.List<ZalveZa.RdlReport.MatrixColumnType> result = new
			System.Collections.Generic.List<ZalveZa.RdlReport.MatrixColumnType>();
			foreach (MatrixColumnType rMatrixColumnType in this)
				if (rMatrixColumnType != null)
					result.Add(rMatrixColumnType.Create());
			return result.ToArray();
		}

		public MatrixColumnType[] ToArray() {
			return items.ToArray();
		}

		/// <summary>
		/// A null item is still stored; only non-null items get ParentNode and Matrix set.
		/// </summary>
		public void Add(MatrixColumnType item) {
			if (item != null) {
				item.ParentNode = this;
				item.Matrix = _Matrix;
			}

			// Guard in case items is still null here.
			if (items == null)
				items = new List<MatrixColumnType>();
			items.Add(item);
		}

		/// <summary>
		/// Removing columns by Clear, Remove or RemoveAt leaves their ParentNode and Matrix as they
		/// were.
		/// </summary>
		public void Clear() {
			items.Clear();
		}

		public bool Contains(MatrixColumnType item) {
			return items.Contains(item);
		}

		public bool Remove(MatrixColumnType item) {
			return items.Remove(item);
		}

		public void CopyTo(MatrixColumnType[] array, int index) {
			items.CopyTo(array, index);
		}

		public int IndexOf(MatrixColumnType item) {
			return items.IndexOf(item);
		}

		/// <summary>
		/// Links the item just as Add does before it goes in at index.
		/// </summary>
		public void Insert(int index, MatrixColumnType item) {
			if (item != null) {
				item.ParentNode = this;
				item.Matrix = _Matrix;
			}
			items.Insert(index, item);
		}

		public void RemoveAt(int index) {
			items.RemoveAt(index);
		}

		public bool IsReadOnly {
			get { return false; }
		}

		/// <summary>
		/// Reports 0 when items is null instead of reading from it.
		/// </summary>
		public int Count {
			get {
				if (items != null)
					return items.Count;
				else
					return 0;
			}
		}

		public MatrixColumnType this[int index] {
			get { return items[index]; }
			// The setter stores the column directly and sets neither its ParentNode nor its
			// Matrix.
			set { items[index] = value; }
		}

		/// <summary>
		/// foreach over this collection uses this public non-generic enumerator, casting each
		/// element to MatrixColumnType.
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator() {
			return ((System.Collections.IEnumerable)items).GetEnumerator();
		}
		IEnumerator<MatrixColumnType> IEnumerable<MatrixColumnType>.GetEnumerator() {
			return items.GetEnumerator();
		}

		/// <summary>
		/// Ignores a null collection; each element goes through Add and is linked there.
		/// </summary>
		public void AddRange(IEnumerable<MatrixColumnType> collection) {
			if (collection != null)
				foreach (MatrixColumnType rMatrixColumn in collection)
					this.Add(rMatrixColumn);
		}

		#endregion

		#region ISerializable Methods

		protected MatrixColumnsType(SerializationInfo info, StreamingContext context) 
			: this() {
			// Columns stored under the key "MatrixColumn" are added back through AddRange, so each
			// is re-parented here; Matrix stays null until it is assigned.
			AddRange(UtilList<MatrixColumnType>.SIGetValues(info, context, "MatrixColumn"));
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
			UtilList<MatrixColumnType>.SIAddValues(info, context, "MatrixColumn", this);
		}

		#endregion
		#region IChinesize Members

		public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName) {
			foreach (IReportNode rChildNode in ChildNodes)
				rChildNode.Chinesize(expressionTranslate, dataSetName);
		}

		public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName) {
			foreach (IReportNode rChildNode in ChildNodes)
				rChildNode.DeChinesize(expressionTranslate, dataSetName);
		}

		#endregion
		#region ICollection Members

		/// <summary>
		/// Copies through a temporary ArrayList so the columns can be written into an untyped Array
		/// from index onward.
		/// </summary>
		public void CopyTo(Array array, int index) {
			System.Collections.ArrayList a = new
			System.Collections.ArrayList((System.Collections.ICollection)items);
			a.CopyTo(array, index);
		}

		public bool IsSynchronized {
			get { return false; }
		}

		/// <summary>
		/// Returns the collection itself as the lock object, and IsSynchronized reports false
		/// because the methods take no lock themselves.
		/// </summary>
		public object SyncRoot {
			get { return this; }
		}

		#endregion
	}
}
