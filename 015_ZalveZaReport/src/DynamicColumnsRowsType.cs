/*
 * Mirrors a ZalveZa.RdlReport.DynamicColumnsRowsType as a report-tree node. The conversion
 * constructor unpacks its untyped Items array into five typed parts, and Create packs them back in
 * a fixed order. The setters for Grouping, ReportItems and Subtotal point each child's ParentNode
 * back here. The Matrix reference is pushed down to ReportItems as its Owner, whichever of the two
 * is assigned first. Chinesize and DeChinesize reach ReportItems through ChildNodes and every
 * other part directly, in the same order both ways.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace ZalveZa.Report
{
		[Serializable]
		public class DynamicColumnsRowsType: IReportNode, IChinesize, ISerializable {

		/// <summary>
		/// Owner handed down to ReportItems. It is not among the serialized values, so a
		/// deserialized instance has it null until it is assigned.
		/// </summary>
		private MatrixType _Matrix;
		public MatrixType Matrix {
			get {return _Matrix;}
			// Re-pushes the owner when ReportItems already exists, so assigning Matrix after
			// ReportItems still reaches it.
			set {_Matrix=value; 
              if (_ReportItems != null)
                 _ReportItems.Owner = _Matrix;}
		}


		private IReportNode _ParentNode;
		public IReportNode ParentNode {
			get {return _ParentNode;}
			set {_ParentNode=value;}
		}

		/// <summary>
		/// Builds a fresh list on each call, holding at most ReportItems. Adding to or removing
		/// from the returned list does not change this node.
		/// </summary>
		public List<IReportNode> ChildNodes {
			get {
                List<IReportNode> list = new List<IReportNode>();
                if (ReportItems != null)
                    list.Add(ReportItems);
                return list;
			}
		}

		private GroupingType _Grouping;
		public GroupingType Grouping {
			get {return _Grouping;}
			set {_Grouping=value; 
				if (_Grouping!=null) {
					_Grouping.ParentNode=this;
				}
			}
		}

		private ReportItemsType _ReportItems;
		public ReportItemsType ReportItems {
			get {return _ReportItems;}
			set {_ReportItems=value; 
				if (_ReportItems!=null) {
					// Uses the current _Matrix, which may still be null here; the Matrix setter
					// fills Owner in later.
					_ReportItems.ParentNode=this; _ReportItems.Owner = _Matrix;
				}
			}
		}

		/// <summary>
		/// Unlike Grouping, ReportItems and Subtotal, the Sorting and Visibility setters give their
		/// value no parent link.
		/// </summary>
		private SortingType _Sorting;
		public SortingType Sorting {
			get {return _Sorting;}
			set {_Sorting=value; }
		}

		private SubtotalType _Subtotal;
		public SubtotalType Subtotal {
			get {return _Subtotal;}
			set {_Subtotal=value; 
				if (_Subtotal!=null) {
					_Subtotal.ParentNode=this;
				}
			}
		}

		private VisibilityType _Visibility;
		public VisibilityType Visibility {
			get {return _Visibility;}
			set {_Visibility=value; }
		}


			public DynamicColumnsRowsType() {
			}


		public DynamicColumnsRowsType(IReportNode parentNode) : this() {
			this.ParentNode = parentNode;
		}


		/// <summary>
		/// Each item is matched by its runtime type. If the same type appears twice, the later item
		/// wins, and items of any other type are skipped. Grouping, ReportItems and Subtotal get
		/// this node as parent; Sorting and Visibility do not.
		/// </summary>
		public DynamicColumnsRowsType(IReportNode parentNode, ZalveZa.RdlReport.DynamicColumnsRowsType rdlDynamicColumnsRowsType) : this(parentNode) {
			if (rdlDynamicColumnsRowsType.Items != null) {
				for (int a = 0; a < rdlDynamicColumnsRowsType.Items.Length; a++) {
					object obj = rdlDynamicColumnsRowsType.Items[a];
					if (obj is ZalveZa.RdlReport.GroupingType) {
						this.Grouping = new GroupingType(this, (ZalveZa.RdlReport.GroupingType) obj);
                    } else if (obj is ZalveZa.RdlReport.ReportItemsType) {
						this.ReportItems = new ReportItemsType(this, (ZalveZa.RdlReport.ReportItemsType) obj);
                    } else if (obj is ZalveZa.RdlReport.SortingType) {
						this.Sorting = new SortingType((ZalveZa.RdlReport.SortingType) obj);
                    } else if (obj is ZalveZa.RdlReport.SubtotalType) {
						this.Subtotal = new SubtotalType(this, (ZalveZa.RdlReport.SubtotalType) obj);
                    } else if (obj is ZalveZa.RdlReport.VisibilityType) {
						this.Visibility = new VisibilityType((ZalveZa.RdlReport.VisibilityType) obj);
                    }
				}
			}
		}

		
		internal ZalveZa.RdlReport.DynamicColumnsRowsType Create() {
			ZalveZa.RdlReport.DynamicColumnsRowsType rdlDynamicColumnsRowsType = new ZalveZa.RdlReport.DynamicColumnsRowsType();
			// Always emits five slots in the order Grouping, ReportItems, Sorting, Subtotal,
			// Visibility, with null for absent parts. An empty Sorting (Count 0) is also written
			// as null, so a node with only a Grouping yields { grouping, null, null, null, null }.
			rdlDynamicColumnsRowsType.Items = new object[]{(_Grouping==null)?null:_Grouping.Create(), (_ReportItems==null)?null:_ReportItems.Create(), (_Sorting==null || _Sorting.Count==0)?null: _Sorting.Create(), (_Subtotal==null)?null:_Subtotal.Create(), (_Visibility==null)?null:_Visibility.Create()};
			return rdlDynamicColumnsRowsType;
		}



		/// <summary>
		/// Restores each part through its property setter, so child parent links and the
		/// ReportItems owner are set again. ParentNode and Matrix are not among the stored values.
		/// </summary>
		protected DynamicColumnsRowsType(SerializationInfo info, StreamingContext context) {
			this.Grouping = (GroupingType) info.GetValue("Grouping", typeof(GroupingType));
			this.ReportItems = (ReportItemsType) info.GetValue("ReportItems", typeof(ReportItemsType));
			this.Sorting = (SortingType) info.GetValue("Sorting", typeof(SortingType));
			this.Subtotal = (SubtotalType) info.GetValue("Subtotal", typeof(SubtotalType));
			this.Visibility = (VisibilityType) info.GetValue("Visibility", typeof(VisibilityType));
		}

		/// <summary>
		/// Writes the five parts under the same keys the deserialization constructor reads;
		/// renaming a key here needs the same change there.
		/// </summary>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue("Grouping" , this._Grouping , typeof(GroupingType));
			info.AddValue("ReportItems" , this._ReportItems , typeof(ReportItemsType));
			info.AddValue("Sorting" , this._Sorting , typeof(SortingType));
			info.AddValue("Subtotal" , this._Subtotal , typeof(SubtotalType));
			info.AddValue("Visibility" , this._Visibility , typeof(VisibilityType));
		}

		#region IChinesize 成员

        /// <summary>
        /// Translation order is ReportItems, Visibility, Subtotal, Grouping, Sorting, and any null
        /// part is skipped.
        /// </summary>
        public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            // Sorting and Visibility are not in ChildNodes and Grouping and Subtotal are not either,
            // so each one is translated on its own below.
            foreach (IReportNode node in this.ChildNodes)
                node.Chinesize(expressionTranslate, dataSetName);
            
            if (_Visibility != null)
                _Visibility.Chinesize(expressionTranslate, dataSetName);

            if (_Subtotal != null)
                _Subtotal.Chinesize(expressionTranslate, dataSetName);

            if (_Grouping != null)
                _Grouping.Chinesize(expressionTranslate, dataSetName);

            if (_Sorting != null)
                _Sorting.Chinesize(expressionTranslate, dataSetName);
        }

        /// <summary>
        /// Reverses Chinesize part by part, in the same order, skipping null parts.
        /// </summary>
        public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode node in this.ChildNodes)
                node.DeChinesize(expressionTranslate, dataSetName);

            if (_Visibility != null)
                _Visibility.DeChinesize(expressionTranslate, dataSetName);

            if (_Subtotal != null)
                _Subtotal.DeChinesize(expressionTranslate, dataSetName);

            if (_Grouping != null)
                _Grouping.DeChinesize(expressionTranslate, dataSetName);

            if (_Sorting != null)
                _Sorting.DeChinesize(expressionTranslate, dataSetName);
        }

        #endregion
    }
}
