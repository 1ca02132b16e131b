/*
 * Keeps the ordered matrix cells of a report tree in a private List and exposes them as
 * IList<MatrixCellType> and ICollection. Add, Insert and AddRange attach each non-null cell to
 * this collection as parent and to the current matrix, and the Matrix setter pushes a new matrix
 * to every cell already held. The RDL constructor and the deserialization constructor both fill
 * the list through Add, so loaded cells get the same links. Create converts the cells in order
 * into a ZalveZa.RdlReport.MatrixCellsType, and Chinesize and DeChinesize forward to a snapshot of
 * the cells.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZalveZa.Report {
	[Serializable]
	public class MatrixCellsType : IList<MatrixCellType>, IReportNode, IChinesize, ISerializable, ICollection
	{
		#region Attributes

		#region Properties

		private MatrixType _Matrix;
		public MatrixType Matrix {
			get { return _Matrix; }
			// Covers cells added before the matrix was known; cells added afterwards pick up the
			// matrix in Add or Insert.
			set {
				_Matrix = value;
				foreach (MatrixCellType rMatrixCell in this)
					rMatrixCell.Matrix = _Matrix;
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
		/// Copies the cells into a new list through ToArray, so the Chinesize walk runs over a
		/// snapshot rather than over the live list.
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
		/// Created by the parameterless constructor, which every other constructor chains to.
		/// </summary>
		private List<MatrixCellType> items;
		#endregion

		#endregion

		#region Constructors

		/// <summary>
		/// 构造函数</summary>
		public MatrixCellsType() {
			items = new List<MatrixCellType>();
		}

		/// <summary>
		/// 构造函数</summary>
		/// <param name="parentNode">父节点</param>
		public MatrixCellsType(IReportNode parentNode)
			: this() {
			ParentNode = parentNode;
		}

		/// <summary>
		/// 构造函数</summary>
		/// <param name="rdlMatrixCellsType">MatrixCellsType节点</param>
		public MatrixCellsType(IReportNode parentNode, ZalveZa.RdlReport.MatrixCellsType rdlMatrixCellsType)
			: this() {
			// This overload chains to this() and sets ParentNode itself, which gives the same
			// result as chaining through the parentNode overload.
			ParentNode = parentNode;
			// Each RDL cell is wrapped with this collection as its parent and then passed to Add,
			// which also sets the matrix; a null MatrixCell array leaves the list empty.
			if (rdlMatrixCellsType.MatrixCell != null) {
				for (int i = 0; i < rdlMatrixCellsType.MatrixCell.Length; ++i)
					Add(new MatrixCellType(this, rdlMatrixCellsType.MatrixCell[i]));
			}
		}

		#endregion

		#region IReport Methods

		internal ZalveZa.RdlReport.MatrixCellsType Create() {
			ZalveZa.RdlReport.MatrixCellsType result = new ZalveZa.RdlReport.MatrixCellsType();

			result.MatrixCell = CreateMatrixCell();

			return result;
		}

		/// <summary>
		/// Output keeps list order, so the cell at index i of the result comes from the cell at
		/// index i here.
		/// </summary>
		private ZalveZa.RdlReport.MatrixCellType[] CreateMatrixCell() {
			System.Collections.Generic.List<ZalveZa.RdlReport.MatrixCellType> result = new
			System.Collections.Generic.List<ZalveZa.RdlReport.MatrixCellType>();
			foreach (MatrixCellType rMatrixCellType in this)
				result.Add(rMatrixCellType.Create());
			return result.ToArray();
		}

		public MatrixCellType[] ToArray() {
			return items.ToArray();
		}

		/// <summary>
		/// A null item is still stored; only non-null items get ParentNode and Matrix set.
		/// </summary>
		public void Add(MatrixCellType item) {
			if (item != null) {
				item.ParentNode = this;
				item.Matrix = _Matrix;
			}

			// Guard in case items is still null here.
			if (items == null)
				items = new List<MatrixCellType>();
			items.Add(item);
		}

		/// <summary>
		/// Clear, Remove and RemoveAt do not reset ParentNode or Matrix on the cells they drop.
		/// </summary>
		public void Clear() {
			items.Clear();
		}

		public bool Contains(MatrixCellType item) {
			return items.Contains(item);
		}

		public bool Remove(MatrixCellType item) {
			return items.Remove(item);
		}

		public void CopyTo(MatrixCellType[] array, int index) {
			items.CopyTo(array, index);
		}

		public int IndexOf(MatrixCellType item) {
			return items.IndexOf(item);
		}

		public void Insert(int index, MatrixCellType item) {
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

		public int Count {
			get {
				if (items != null)
					return items.Count;
				else
					return 0;
			}
		}

		public MatrixCellType this[int index] {
			get { return items[index]; }
			// Unlike Add and Insert, the setter stores the value without setting its ParentNode or
			// Matrix.
			set { items[index] = value; }
		}

		/// <summary>
		/// foreach over this collection uses this public non-generic enumerator and casts each
		/// element to MatrixCellType.
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator() {
			return ((System.Collections.IEnumerable)items).GetEnumerator();
		}
		IEnumerator<MatrixCellType> IEnumerable<MatrixCellType>.GetEnumerator() {
			return items.GetEnumerator();
		}

		/// <summary>
		/// A null collection is ignored; each element goes through Add, so it is linked exactly as
		/// Add links it.
		/// </summary>
		public void AddRange(IEnumerable<MatrixCellType> collection) {
			if (collection != null)
				foreach (MatrixCellType rMatrixCell in collection)
					this.Add(rMatrixCell);
		}

		#endregion

		#region ISerializable Methods

		protected MatrixCellsType(SerializationInfo info, StreamingContext context)
			: this() {
			// Reads the cells under the key "MatrixCell" and adds them through AddRange, which
			// re-parents each one; Matrix stays null until it is assigned later.
			AddRange(UtilList<MatrixCellType>.SIGetValues(info, context, "MatrixCell"));
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
			UtilList<MatrixCellType>.SIAddValues(info, context, "MatrixCell", this);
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
		/// Copies through a temporary ArrayList so the cells can go into an untyped Array starting
		/// at index.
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
		/// Returns the collection itself as the lock object; IsSynchronized reports false because
		/// no locking is done inside.
		/// </summary>
		public object SyncRoot {
			get { return this; }
		}

		#endregion
	}
}
