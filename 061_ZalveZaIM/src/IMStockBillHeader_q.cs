/*
 * Sets up a query screen for stock bill headers. It overrides the UIQuery base with the
 * presentation, criteria, button and result types the base uses to build the screen. The criteria
 * object is taken from the base once and cached, and the result-binding handler reads that cached
 * copy. After results are bound, the page parameter _BizObjID is read. When it is 434 and the
 * criteria's STDivideDepartment flag is off, the grid's department column is hidden. The criteria
 * must therefore be fetched before results are bound.
 */
using System;
using ZalveZa.UIBase;
using ZalveZa.IM.Presentation;
using System.Windows.Forms;
using ZalveZa.IM.Adapter;

namespace ZalveZa.IM
{
    public class IMStockBillHeader_q : UIQuery
    {
        public IMStockBillHeader_q(ZalveZa.BaseType.StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        #region UIQuery Members

        #region 聚焦框体信息

        protected override Type PresentationQueryType
        {
            get { return typeof(ZalveZa.IM.Presentation.StockBillHeader_Query); }
        }

        protected override Type AdapterCriteriaType
        {
            get
            {
                return typeof(ZalveZa.IM.Adapter.StockBillHeader_Criteria);
            }
        }

        protected override Type AdapterButtonType
        {
            get { return typeof(ZalveZa.IM.Adapter.StockBillHeader_Button); }
        }

        protected override Type AdapterResultType
        {
            get
            {
                return typeof(ZalveZa.IM.Adapter.StockBillHeader_Result);
            }
        }
        #endregion

        /// <summary>
        /// Holds the criteria from the first successful OnGetAdapterCriteria call, so later calls
        /// and presenter_UIResultBinded share one instance.
        /// </summary>
        private ZalveZa.IM.Adapter.StockBillHeader_Criteria _criteria;

        /// <summary>
        /// Asks the base only while nothing is cached. If the base result is not a
        /// StockBillHeader_Criteria, the as-cast yields null, so null is returned and the next call
        /// asks the base again.
        /// </summary>
        protected override ZalveZa.IAdapter.IAdapterCriteria OnGetAdapterCriteria(ZalveZa.Presentation.UIOpenFilterEventArgs e)
        {
            if (this._criteria == null)
                this._criteria = base.OnGetAdapterCriteria(e) as ZalveZa.IM.Adapter.StockBillHeader_Criteria;
            return this._criteria ;
        }

        protected override void presenter_UIResultBinded(object sender, EventArgs e)
        {
            // The base handler runs before the department column's visibility is changed.
            base.presenter_UIResultBinded(sender, e);
            // dept stays 0 when the key is missing or its value is null, so the column check below
            // is skipped; a value that is not numeric makes Convert.ToInt32 throw.
            int dept = 0;
            if (this.PageParms.ContainsKey("_BizObjID") == true)
            {
                if (this.PageParms["_BizObjID"] != null)
                {
                    dept = Convert.ToInt32(this.PageParms["_BizObjID"]);
                }
            }

            if (dept == 434)
            {
                // Reads the criteria cached by OnGetAdapterCriteria, so that method must have run
                // first.
                if (this._criteria.STDivideDepartment == false)
                {
                    // Looks the column up by name in grdMain; the column is hidden only in this
                    // one case and is never shown again here.
                    this.grdMain.Columns["DepartmentNCodeName"].Visible = false;
                }
            }
        }
        #endregion

       

        #region Windows Form Designer generated code

        #region Component Designer generated code
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        private System.ComponentModel.IContainer components;

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
