/*
 * Query page for stock bill headers that names its presentation query, adapter criteria, button
 * and result types so the UIQuery base can create them. The criteria object is created once
 * through the base and cached, while the result object is fetched anew on each request and kept so
 * Close can stop its thread. After results bind, the page reads the bill type from the _BizObjID
 * page parameter, and for type 434 it hides the department column when the cached criteria says
 * departments are not divided.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

using ZalveZa.BaseType;
using ZalveZa.Presentation;
using ZalveZa.IAdapter;
using ZalveZa.IM.Adapter;
using ZalveZa.IM.Presentation;
using ZalveZa.UIBase;
using ZalveZa.IUI;

#endregion

namespace ZalveZa.IM
{
    #region IMStockBillHeaderNoPrice_q

    public class IMStockBillHeaderNoPrice_q : UIQuery
    {
        /// <summary>
        /// Set on the first OnGetAdapterCriteria call and reused after that;
        /// presenter_UIResultBinded reads its STDivideDepartment flag.
        /// </summary>
        private StockBillHeader_Criteria _AdapterCriteria;
        /// <summary>
        /// Replaced on every OnGetAdapterResult call, so Close acts on the most recent result.
        /// </summary>
        private IMStockBillHeaderNoPrice_Result _AdapterResult;
        private System.ComponentModel.IContainer components = null;

        #region Constructors

        public IMStockBillHeaderNoPrice_q(ZalveZa.BaseType.StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (null != components))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Basic
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion

        #endregion

        #region Properties

        //O/R PRESENTATION MAP属性 
        protected override Type PresentationQueryType
        {
            get { return typeof(IMStockBillHeaderNoPrice_Query); }
        }

        //O/R ADAPTER MAP属性
        protected override Type AdapterCriteriaType
        {
            get { return typeof(StockBillHeader_Criteria); }
        }

        protected override Type AdapterButtonType
        {
            get { return typeof(StockBillHeader_Button); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(IMStockBillHeaderNoPrice_Result); }
        }

        #endregion

        #region Methods

        protected override IAdapterCriteria OnGetAdapterCriteria(UIOpenFilterEventArgs e)
        {
            if (this._AdapterCriteria == null)
            {
                // The as cast yields null if the base returns another type, in which case the next
                // call asks the base again.
                this._AdapterCriteria = base.OnGetAdapterCriteria(e) as StockBillHeader_Criteria;
            }
            return this._AdapterCriteria;
        }

        protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            this._AdapterResult = base.OnGetAdapterResult(e) as IMStockBillHeaderNoPrice_Result;
            return this._AdapterResult;
        }

        /// <summary>
        /// Stops the result's thread first, then lets the base close the page.
        /// </summary>
        public override void Close()
        {
            ((IMStockBillHeaderNoPrice_Result)this._AdapterResult).KillThread();
            base.Close();
        }

        #region ByEvent

        protected override void presenter_UIResultBinded(object sender, EventArgs e)
        {
            #region 生成初始界面
            base.presenter_UIResultBinded(sender, e);

            //param strBillType
            int strBillType = 0;
            // The bill type stays 0 when the key is missing or its value is null, so such pages
            // return early; for example "434" gives 434 and continues.
            if (PageParms.ContainsKey("_BizObjID"))
            {
                if (PageParms["_BizObjID"] != null)
                {
                    strBillType = Convert.ToInt32(PageParms["_BizObjID"]);
                }
            }
            if (strBillType != 434)
            {
                return;
            }
            // Runs only for bill type 434, after the base has bound the grid, so the column exists
            // to hide.
            if (this._AdapterCriteria.STDivideDepartment == false)
            {
                grdMain.Columns["DepartmentNCodeName"].Visible = false;
            }
            #endregion
        }

        #endregion

        #endregion
    }

    #endregion
}
