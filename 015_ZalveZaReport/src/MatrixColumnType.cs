/*
 * Describes one matrix column by its width, held as a System.Web.UI.WebControls.Unit. The RDL
 * constructor reads the width from a string entry of Items, and Create writes it back as a single
 * string, using "0pt" when no width is set. The column has no child nodes, so Chinesize and
 * DeChinesize do nothing, and serialization stores only the width.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Runtime.Serialization;

namespace ZalveZa.Report {
	[Serializable]
	public class MatrixColumnType : IReportNode, IChinesize, IHaveWidthNode, ISerializable
	{
		#region Attributes
		#region Properties
		private MatrixType _Matrix;
		public MatrixType Matrix {
			get { return _Matrix; }
			// The matrix reference is only stored here; unlike in the cell type, nothing below the
			// column receives it.
			set { _Matrix = value; }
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
		/// Always returns a new empty list, which is why the Chinesize and DeChinesize loops never
		/// run for a column.
		/// </summary>
		public System.Collections.Generic.List<IReportNode> ChildNodes {
			get {
				System.Collections.Generic.List<IReportNode> result = new
				System.Collections.Generic.List<IReportNode>();
				return result;
			}
		}
		private Unit _Width;
		public Unit Width {
			get { return _Width; }
			set { _Width = value; }
		}
		#endregion
		#endregion
		#region Constructors
		/// <summary>
		/// 构造函数</summary>
		public MatrixColumnType() {
		}
		/// <summary>
		/// 构造函数</summary>
		/// <param name="parentNode">父节点</param>
		public MatrixColumnType(IReportNode parentNode)
			: this() {
			ParentNode = parentNode;
		}
		/// <summary>
		/// 构造函数</summary>
		/// <param name="rdlMatrixColumnType">MatrixColumnType节点</param>
		public MatrixColumnType(IReportNode parentNode, ZalveZa.RdlReport.MatrixColumnType rdlMatrixColumnType)
			: this(parentNode) {
			// Each string entry is parsed by the Unit string constructor, so "2.5cm" becomes a
			// width in centimetres; non-string entries are skipped, and with several strings the
			// last one wins.
			if (rdlMatrixColumnType.Items != null) {
				for (int i = 0; i < rdlMatrixColumnType.Items.Length; ++i) {
					object rItem = rdlMatrixColumnType.Items[i];
					if (rItem is string)
						Width = new Unit((string)rItem);
				}
			}
		}
		#endregion
		#region IReport Methods

		internal ZalveZa.RdlReport.MatrixColumnType Create() {
			ZalveZa.RdlReport.MatrixColumnType result = new ZalveZa.RdlReport.MatrixColumnType();
			// An empty Unit, as left by the parameterless constructor, is written as "0pt"; any
			// other width is written with Unit.ToString, for example "2.5cm".
			result.Items = new object[] {
					Width.IsEmpty ? "0pt" : Width.ToString() };
			return result;
		}
		#endregion
		#region ISerializable Methods

		#region Serialization Constructor
		/// <summary>
		/// 反序列化构造函数</summary>
		/// <param name="info">序列化信息</param>
		/// <param name="context">序列化全文环境</param>
		protected MatrixColumnType(SerializationInfo info, StreamingContext context)
			: base() {
			// Only Width is restored; ParentNode and Matrix stay null until a MatrixColumnsType
			// adds the column and sets them.
			_Width = (Unit)info.GetValue("Width", typeof(Unit));
		}
		#endregion
		#region GetObjectData Method
		/// <summary>
		/// 序列化方法
		/// </summary>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue("Width", Width, typeof(Unit));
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
