/*
 * Shows finish-product rows in a read-only grid so the user can pick one and send its IDs to a
 * subscriber. The constructor builds the designer layout, stores the WP flag, then calls
 * InitQuery. InitQuery creates a FinishProduct_Query whose custom filter depends on that flag, and
 * wires handlers that supply the result adapter and a default criteria page. Double-clicking a row
 * or pressing the get button checks the selection and opens a quantity dialog. When the dialog
 * reports back, the selected row's invoice detail and BOM IDs go out through
 * OnSelectFinishProduct, and the page then closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using ZalveZa.UIBase;
using ZalveZa.SLDBAction;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.Styles;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.Adapter;
using ZalveZa.SM.Presentation;
using ZalveZa.SM.Args;
using ZalveZa.SM.Adapter;

namespace ZalveZa.SM
{
    /// <summary>
    /// 功能描述：成品库
    /// </summary>
    public partial class FinishProduct : UIPageBase
    {
        /// <summary>
        /// Raised with the dialog's FinishProductArgs after the three row IDs are filled in; if
        /// nothing subscribed, the page still closes.
        /// </summary>
        public event FinishProductEventHandle OnSelectFinishProduct;

        /// <summary>
        /// Created once in InitQuery and kept for the page's lifetime; the filter button forwards
        /// its action to it.
        /// </summary>
        private PresentationQuery m_oPresentationQuery;
        /// <summary>
        /// Assigned only in PresentationQuery_UIOpenResult; every selection handler reads grid rows
        /// through it, so they depend on that event having fired.
        /// </summary>
        private FinishProduct_Result m_oResult;
        /// <summary>
        /// 是否由 WP 打开，防治 WP 未加分组并使用的情况，该场景正常情况下可以打不开
        /// </summary>
        bool m_IfIsOpenFromWP = false;

        /// <param name="bIsFromWP">是否由 WP 打开，防治 WP 未加分组并使用的情况，该场景正常情况下可以打不开</param>
        public FinishProduct(bool bIsFromWP)
        {
            // Must run first, because the lines below use btnFilterForm and grdFinishProduct,
            // which the designer code creates.
            InitializeComponent();
            // 赋值
            m_IfIsOpenFromWP = bIsFromWP;
            // The designer gives this button no image, so it is taken from the style sheet here.
            this.btnFilterForm.Image = ZalveZa.Styles.Sheet.GetButtonImage("btnFilter");
            InitQuery();
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnGetFinishProduct.Click += new System.EventHandler(this.btnGetFinishProduct_Click);
            this.btnFilterForm.Click += new System.EventHandler(this.btnFilter_Click);
            // Double-click and the get button run the same checks, so either one opens the
            // quantity dialog.
            this.grdFinishProduct.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdFinishProduct_CellDoubleClick);
        }

        /// <summary>
        /// 点击快速筛选事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                m_oPresentationQuery.PerformAction("btnFilter");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void grdFinishProduct_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                List<DataRow> lstRow = m_oResult.ReadSelectedLine();
                // Only the first selected row is used; it is rejected when nothing is selected or
                // its InvoiceDetailID is DBNull.
                if (lstRow.Count <= 0)
                {
                    WinFunction.ShowNormalMessage("请选择有效行");
                    return;
                }
                if (lstRow[0]["InvoiceDetailID"] == DBNull.Value)
                {
                    WinFunction.ShowNormalMessage("请选择有效行");
                    return;
                }
                // The dialog is seeded with the row's unused invoice quantity, converted to int.
                frmFinishProductQty frmProductQty = new frmFinishProductQty(Convert.ToInt32(lstRow[0]["FinishProductUnUsedInvoiceQty"]));
                // This subscription is how the dialog hands control back so the page can finish
                // the selection.
                frmProductQty.OnGetInvoiceQty += FrmProductQty_OnGetInvoiceQty;
                RequestPage.ShowDialogPage(frmProductQty);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnGetFinishProduct_Click(object sender, EventArgs e)
        {
            try
            {
                List<DataRow> lstRow = m_oResult.ReadSelectedLine();
                if (lstRow.Count <= 0)
                {
                    WinFunction.ShowNormalMessage("请选择有效行");
                    return;
                }
                if (lstRow[0]["InvoiceDetailID"] == DBNull.Value)
                {
                    WinFunction.ShowNormalMessage("请选择有效行");
                    return;
                }
                frmFinishProductQty frmProductQty = new frmFinishProductQty(Convert.ToInt32(lstRow[0]["FinishProductUnUsedInvoiceQty"]));
                frmProductQty.OnGetInvoiceQty += FrmProductQty_OnGetInvoiceQty;
                RequestPage.ShowDialogPage(frmProductQty);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void FrmProductQty_OnGetInvoiceQty(object sender, FinishProductArgs e)
        {
            try
            {
                // Re-reads the grid's current selection when the dialog reports back, rather than
                // a row captured when the dialog opened.
                List<DataRow> lstRow = m_oResult.ReadSelectedLine();
                long lnID = Convert.ToInt64(lstRow[0]["InvoiceDetailID"]);
                long lnDoorHeaderID = Convert.ToInt64(lstRow[0]["BOMDoorHeaderID"]);
                long lnHeaderID = Convert.ToInt64(lstRow[0]["BOMHeaderID"]);
                // Writes the IDs into the dialog's own args object, so subscribers get the
                // dialog's values plus the row IDs.
                e.InvoiceDetailID = lnID;
                e.BOMDoorHeaderID = lnDoorHeaderID;
                e.BOMHeaderID = lnHeaderID;
                //调用成品选择
                if (OnSelectFinishProduct != null)
                {
                    OnSelectFinishProduct(sender, e);
                }

                // Closing right after forwarding makes each selection one-shot.
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 窗体初始化查询加载
        /// </summary>
        private void InitQuery()
        {
            StringDict dictParam = new StringDict();
            // Passed with the filter below to the FinishProduct_Query constructor.
            dictParam.Add("_BizObjID", "11085");

            #region 通过传递参数，确定筛选条件
            // With the flag true, only rows whose WPFactorySeriesID is above 0 are listed; with it
            // false, only rows where it is 0 or null, since isnull maps null to 0.
            string sWhere = m_IfIsOpenFromWP ? "isnull(WPFactorySeriesID,0) > 0" : "isnull(WPFactorySeriesID,0) = 0";
            dictParam.Add("CustomFilter", sWhere);
            #endregion

            m_oPresentationQuery = new FinishProduct_Query(dictParam, this.Controls);
            m_oPresentationQuery.UIOpenResult += new UIOpenResultEventHandler(PresentationQuery_UIOpenResult);
            m_oPresentationQuery.UIOpenFilter += new UIOpenFilterEventHandler(PresentationQuery_UIOpenFilter);
            // The developer config menu for the grid is added only when the app settings allow it.
            if (ZalveZa.AppConfig.Settings.AllowDevConfig)
            {
                m_oPresentationQuery.CreateDevConfigMenu(new Control[] { this.grdFinishProduct });
            }
            // Called last, after both handlers are attached, so the open events have subscribers.
            m_oPresentationQuery.OpenByConfig();
        }

        /// <summary>
        /// 在Datagrid之前传入参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PresentationQuery_UIOpenFilter(object sender, UIOpenFilterEventArgs e)
        {
            // Supplies a default criteria page with a grid adapter only when the query has no
            // criteria adapter yet.
            if (this.m_oPresentationQuery.AdapterCriteria == null)
            {
                e.CriteriaPage = new UICriteria();
                e.CriteriaAdapter = e.CriteriaPage.CreateAdapter(typeof(AdapterCriteriaGrid));
            }
        }

        /// <summary>
        /// 获取数据详情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PresentationQuery_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                // Each time this runs, m_oResult is replaced by a new adapter over the same grid.
                m_oResult = new FinishProduct_Result(this.grdFinishProduct);
                e.ResultAdapter = m_oResult;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }



        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 页面加载前置处理
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            // Signals the page as ready right after base preparation, with empty ready args.
            base.OnPageReady(new UIReadyEventArgs());
        }

        /// <summary>
        /// 清理临时资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
