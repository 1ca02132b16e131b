/*
 * Mirrors a ZalveZa.RdlReport.DynamicSeriesType as a report-tree node holding an optional
 * Grouping, a plain string Label and an optional Sorting. The conversion constructor sorts the
 * untyped Items array into these by runtime type, and Create writes them back as a three-slot
 * array. Only Grouping is exposed through ChildNodes and given a parent link. Chinesize and
 * DeChinesize handle Grouping through ChildNodes, then Sorting, and leave Label unchanged.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace ZalveZa.Report
{
		[Serializable]
		public class DynamicSeriesType: IReportNode, IChinesize, ISerializable {


		private IReportNode _ParentNode;
		public IReportNode ParentNode {
			get {return _ParentNode;}
			set {_ParentNode=value;}
		}

		/// <summary>
		/// Builds a new list on each call: it holds Grouping when set and is otherwise empty.
		/// </summary>
		public List<IReportNode> ChildNodes {
			get {
				List<IReportNode> list = new List<IReportNode>();
				if (_Grouping != null)
					list.Add(this._Grouping);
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

		private string _Label;
		public string Label {
			get {return _Label;}
			set {_Label=value; }
		}

		private SortingType _Sorting;
		public SortingType Sorting {
			get {return _Sorting;}
			set {_Sorting=value; }
		}


			public DynamicSeriesType() {
			}


		public DynamicSeriesType(IReportNode parentNode) {
			this._ParentNode = parentNode;
		}


		/// <summary>
		/// Any string item becomes Label. For a repeated type the last item wins, and items of
		/// other types are ignored.
		/// </summary>
		public DynamicSeriesType(IReportNode parentNode, ZalveZa.RdlReport.DynamicSeriesType rdlDynamicSeriesType) : this(parentNode) {
			if (rdlDynamicSeriesType.Items != null) {
				for (int a = 0; a < rdlDynamicSeriesType.Items.Length; a++) {
					object obj = rdlDynamicSeriesType.Items[a];
					if (obj is ZalveZa.RdlReport.GroupingType) {
						this.Grouping = new GroupingType(this, (ZalveZa.RdlReport.GroupingType) obj);
                    } else if (obj is string) {
						this.Label = (string) obj;
                    } else if (obj is ZalveZa.RdlReport.SortingType) {
						this.Sorting = new SortingType((ZalveZa.RdlReport.SortingType) obj);
                    }
				}
			}
		}

		
		internal ZalveZa.RdlReport.DynamicSeriesType Create() {
			ZalveZa.RdlReport.DynamicSeriesType rdlDynamicSeriesType = new ZalveZa.RdlReport.DynamicSeriesType();
			// Slots are Grouping, Label, Sorting. Label is written as is, null included, and an
			// empty Sorting (Count 0) becomes null.
			rdlDynamicSeriesType.Items = new object[]{(_Grouping==null)?null:_Grouping.Create(), this._Label, (_Sorting==null || _Sorting.Count==0)?null: _Sorting.Create()};
			return rdlDynamicSeriesType;
		}



		/// <summary>
		/// Grouping goes through its setter so its parent link is set again; Label and Sorting need
		/// no link. ParentNode is not among the stored values.
		/// </summary>
		protected DynamicSeriesType(SerializationInfo info, StreamingContext context) {
			this.Grouping = (GroupingType) info.GetValue("Grouping", typeof(GroupingType));
			this._Label = (string) info.GetValue("Label", typeof(string));
			this.Sorting = (SortingType) info.GetValue("Sorting", typeof(SortingType));
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue("Grouping" , this._Grouping , typeof(GroupingType));
			info.AddValue("Label" , this._Label , typeof(string));
			info.AddValue("Sorting" , this._Sorting , typeof(SortingType));
		}

		#region IChinesize 成员

        /// <summary>
        /// Grouping is reached through ChildNodes and Sorting directly; Label is never translated.
        /// DeChinesize below follows the same order.
        /// </summary>
        public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode node in this.ChildNodes)
                node.Chinesize(expressionTranslate, dataSetName);

            
            if (_Sorting != null)
                _Sorting.Chinesize(expressionTranslate, dataSetName);
        }

        public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode node in this.ChildNodes)
                node.DeChinesize(expressionTranslate, dataSetName);

            if (_Sorting != null)
                _Sorting.DeChinesize(expressionTranslate, dataSetName);
        }

        #endregion
    }
}
