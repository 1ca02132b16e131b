/*
 * Wraps one matrix cell of a report tree. The cell holds at most one ReportItemsType child, is
 * built from a ZalveZa.RdlReport.MatrixCellType, and is turned back into one by Create. The Matrix
 * and ReportItems setters both push the current matrix into the child's Owner, so the link holds
 * whichever of the two is assigned first. Chinesize and DeChinesize only forward to ChildNodes,
 * and serialization stores just the ReportItems child.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZalveZa.Report {
	[Serializable]
	public class MatrixCellType : IReportNode, IChinesize, IReportItemContainer, ISerializable
	{
		#region Attributes
		#region Properties
		private MatrixType _Matrix;
		public MatrixType Matrix {
			get { return _Matrix; }
			// Updates the Owner of a child that is already present; a child assigned later gets
			// the same matrix in the ReportItems setter.
			set {
				_Matrix = value;
				if (_ReportItems != null)
					_ReportItems.Owner = _Matrix;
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
		/// Returns a new list on each call, holding ReportItems when present and nothing otherwise,
		/// so Chinesize on an empty cell does nothing.
		/// </summary>
		public System.Collections.Generic.List<IReportNode> ChildNodes {
			get {
				System.Collections.Generic.List<IReportNode> result = new
				System.Collections.Generic.List<IReportNode>();
				if (ReportItems != null) result.Add(ReportItems);

				return result;
			}
		}
		private ReportItemsType _ReportItems;
		public ReportItemsType ReportItems {
			get { return _ReportItems; }
			set {
				// A non-null child gets this cell as its parent and the current matrix as its
				// Owner; null is stored with no linking.
				_ReportItems = value;
				if (_ReportItems != null) {
					_ReportItems.ParentNode = this;
					_ReportItems.Owner = _Matrix;
				}
			}
		}
		#endregion
		#endregion
		#region Constructors
		/// <summary>
		/// 构造函数</summary>
		public MatrixCellType() {
		}
		/// <summary>
		/// 构造函数</summary>
		/// <param name="parentNode">父节点</param>
		public MatrixCellType(IReportNode parentNode)
			: this() {
			ParentNode = parentNode;
		}
		/// <summary>
		/// 构造函数</summary>
		/// <param name="rdlMatrixCellType">MatrixCellType节点</param>
		public MatrixCellType(IReportNode parentNode, ZalveZa.RdlReport.MatrixCellType rdlMatrixCellType)
			: this(parentNode) {
			// Only ReportItemsType entries are taken from Items and other kinds are skipped; if
			// several appear, each replaces the one before, so the last one is kept.
			if (rdlMatrixCellType.Items != null) {
				for (int i = 0; i < rdlMatrixCellType.Items.Length; ++i) {
					object rItem = rdlMatrixCellType.Items[i];
					if (rItem is ZalveZa.RdlReport.ReportItemsType)
						ReportItems = new ReportItemsType(this, (ZalveZa.RdlReport.ReportItemsType)rItem);
				}
			}
		}
		#endregion
		#region IReport Methods

		internal ZalveZa.RdlReport.MatrixCellType Create() {
			ZalveZa.RdlReport.MatrixCellType result = new ZalveZa.RdlReport.MatrixCellType();
			// Items always gets exactly one element, which is null when the cell has no
			// ReportItems.
			result.Items = new object[] {
					_ReportItems == null ? null : _ReportItems.Create() };
			return result;
		}
		#endregion
		#region ISerializable Methods

		#region Serialization Constructor
		/// <summary>
		/// 反序列化构造函数</summary>
		/// <param name="info">序列化信息</param>
		/// <param name="context">序列化全文环境</param>
		protected MatrixCellType(SerializationInfo info, StreamingContext context)
			: base() {
				// Assigns through the ReportItems property so the restored child is re-parented to
				// this cell; its Owner receives _Matrix, which is still null at this point.
				ReportItems = (ReportItemsType)info.GetValue("ReportItems", typeof(ReportItemsType));
		}
		#endregion
		#region GetObjectData Method
		/// <summary>
		/// 序列化方法
		/// </summary>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
				info.AddValue("ReportItems", _ReportItems, typeof(ReportItemsType));
		}
		#endregion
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
	}
}
