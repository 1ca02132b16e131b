/*
 * Represents the corner cell of a matrix, holding at most one ReportItems block. It converts the
 * block to and from the RDL item array and carries it through binary serialization. The matrix
 * reaches the block as its Owner, not as a Matrix property, and both the Matrix and ReportItems
 * setters keep that link current. Chinesize and DeChinesize pass through to the block when it is
 * present.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;



namespace ZalveZa.Report
{
     [Serializable]
	public class CornerType : IReportNode, ISerializable
    {
        private MatrixType _Matrix;
        /// <summary>
        /// The matrix is handed to the report items as their Owner.
        /// </summary>
        public MatrixType Matrix
        {
            get { return _Matrix; }
            set 
            { 
                _Matrix = value;
                if (_ReportItems != null)
                {
                    _ReportItems.Owner = _Matrix;
                }
            }
        }

        private ReportItemsType _ReportItems;
        /// <summary>
        /// The setter sets ParentNode and Owner. Whichever of Matrix and ReportItems is set first,
        /// the block ends up owned by the current matrix.
        /// </summary>
        public ReportItemsType ReportItems
        {
            get { return _ReportItems; }
            set 
            { 
                _ReportItems = value;
                if (_ReportItems != null)
                {
                    _ReportItems.ParentNode = this;
                    _ReportItems.Owner = _Matrix;
                }
            }
        }

        private IReportNode _ParentNode;
        public IReportNode ParentNode
        {
            get { return _ParentNode; }
            set { _ParentNode = value; }
        }

        public List<IReportNode> ChildNodes
        {
            get 
            { 
                List<IReportNode> childs = new List<IReportNode>();
                if (ReportItems != null)
                {
                    childs.Add(ReportItems);
                }
                return childs;
            }  
        }

        public CornerType()
        {
			EgScreen.TracingTrackingStatistics.Increase();            
        }
        public CornerType(IReportNode parentNode)
            : this()
        {
			EgScreen.TracingTrackingStatistics.Increase();            
            ParentNode = parentNode;
        }
        /// <summary>
        /// Only ReportItemsType items are used, and a later one replaces an earlier one. Items of
        /// any other type are ignored.
        /// </summary>
        public CornerType(IReportNode parentNode, ZalveZa.RdlReport.CornerType rdlCornerType)
            : this(parentNode)
        {
			EgScreen.TracingTrackingStatistics.Increase();            
            if (rdlCornerType.Items != null)
            {
                for (int index = 0; index < rdlCornerType.Items.Length; index++)
                {
                    object item = rdlCornerType.Items[index];
                    if (item is ZalveZa.RdlReport.ReportItemsType)
                    {
                        this.ReportItems = new ReportItemsType(this, (ZalveZa.RdlReport.ReportItemsType)item);
                    }
                }
            }
        }

        /// <summary>
        /// Always writes a single slot, which is null when there are no report items.
        /// </summary>
        internal ZalveZa.RdlReport.CornerType Create()
        {
            ZalveZa.RdlReport.CornerType rdlCornerType = new ZalveZa.RdlReport.CornerType();
            rdlCornerType.Items = new object[] { _ReportItems == null ? null : _ReportItems.Create() };
            return rdlCornerType;
        }

        #region "ISerializable Members"
        /// <summary>
        /// The restored block gets ParentNode = this, but Owner is null because Matrix is not
        /// serialized and must be assigned afterwards.
        /// </summary>
        protected CornerType(SerializationInfo info, StreamingContext context)
        {
			EgScreen.TracingTrackingStatistics.Increase();            
            this.ReportItems = (ReportItemsType)info.GetValue("ReportItems", typeof(ReportItemsType));
        }
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ReportItems", this._ReportItems, typeof(ReportItemsType)); 
        }
    #endregion
		#region IChinesize Members

		/// <summary>
		/// Forwards to the report items when present. Otherwise it does nothing.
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
    }
}
