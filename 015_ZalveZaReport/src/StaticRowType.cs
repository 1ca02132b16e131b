/*
 * Wraps one static row of a matrix and converts it both ways between the RdlReport.StaticRowType
 * form and this node form. It links the row into a report tree: it keeps a parent node, exposes
 * its report items as its only child node, and keeps those items' Owner pointed at the current
 * Matrix. Create rebuilds the RDL object from the items. The Chinesize and DeChinesize calls pass
 * down to the children.
 */
namespace ZalveZa.Report {
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    
    [Serializable()]
    public class StaticRowType : IReportNode, IChinesize, IReportItemContainer, ISerializable {
        
        private MatrixType _Matrix;
        
        private ReportItemsType _ReportItems;

        private IReportNode _ParentNode;

        public MatrixType Matrix {
            get {
                return this._Matrix;
            }
            // Re-pointing Owner here keeps the items in step with the matrix, whether Matrix is
            // set before or after ReportItems.
            set {
                this._Matrix = value;
                if ((this._ReportItems != null)) {
                    this._ReportItems.Owner = this._Matrix;
                }
            }
        }

        public ReportItemsType ReportItems {
            get {
                return this._ReportItems;
            }
            set {
                // Assigning the items also claims them: their ParentNode becomes this row and
                // their Owner becomes the current Matrix, which may still be null.
                this._ReportItems = value;
                if ((this._ReportItems != null)) {
                    this._ReportItems.ParentNode = this;
                    this._ReportItems.Owner = this._Matrix;
                }
            }
        }

        public IReportNode ParentNode {
            get {
                return this._ParentNode;
            }
            set {
                this._ParentNode = value;
            }
        }

        public List<IReportNode> ChildNodes {
            get {
                // A new list is built on each get, so changes to it never reach the row; it is
                // empty when there are no report items.
                List<IReportNode> reportNodes = new List<IReportNode>();

                if (this.ReportItems != null) { reportNodes.Add(this.ReportItems); }

                return reportNodes;
            }
        }

        public StaticRowType() {
        }

        public StaticRowType(IReportNode parentNode)
            : this() {

            this.ParentNode = parentNode;
        }

        public StaticRowType(IReportNode parentNode, RdlReport.StaticRowType rdlStaticRowType)
            : this(parentNode) {

            // Only ReportItemsType entries are used, and a later one replaces an earlier one; with
            // null Items, ReportItems stays null.
            if (rdlStaticRowType.Items != null) {
                for (int i = 0; i < rdlStaticRowType.Items.Length; i++) {
                    object ob = rdlStaticRowType.Items[i];

                    if (ob is RdlReport.ReportItemsType) { this.ReportItems = new ReportItemsType(this, (RdlReport.ReportItemsType)ob); }
                }
            }
        }
        /// <summary>
        /// 创建标准报表实例
        /// </summary>
        internal RdlReport.StaticRowType Create() {
            RdlReport.StaticRowType rdlStaticRowType = new RdlReport.StaticRowType();
            // The array always has exactly one element, and that element is null when the row has
            // no report items.
            rdlStaticRowType.Items = new object[] { this._ReportItems == null ? null : this._ReportItems.Create() };
            return rdlStaticRowType;
        }

        #region Serialization

        protected StaticRowType(SerializationInfo info, StreamingContext context) {
            // Going through the property sets the items' ParentNode, but Owner gets _Matrix, which
            // is still null at this point.
            this.ReportItems = (ReportItemsType)info.GetValue("ReportItems", typeof(ReportItemsType));
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
            // Only ReportItems is written; Matrix and ParentNode are not stored.
            info.AddValue("ReportItems", this._ReportItems, typeof(ReportItemsType));
        }
        #endregion

        public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName) {
            // The row does no translation itself and simply passes the call to each child.
            foreach (IReportNode reportNode in this.ChildNodes) {
                reportNode.Chinesize(expressionTranslate, dataSetName);
            }
        }

        public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName) {
            foreach (IReportNode reportNode in this.ChildNodes) {
                reportNode.DeChinesize(expressionTranslate, dataSetName);
            }
        }

    }
}
