/*
 * Result grid for invoice price-adjustment items. It does two things. When a prompt (help) page is
 * requested for the adjust item or adjust project column, it sets that page's NCodeClassID and
 * TreeType parameters to fixed values. When multi-row input is read from an upstream table, it
 * stamps every row of the insert table with the invoice detail id taken from PageParms, adding
 * that column if it is absent.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.PageCommon;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.Adapter;
using ZalveZa.Presentation;

namespace ZalveZa.SM.Adapter
{
    /// <summary>
    /// 发票调价 表Presentation.InvoiceAdjustPriceItem对应的结果集类
    /// </summary>
    public class InvoiceAdjustPriceItem_Resul : AdapterResultGrid
    {
        public InvoiceAdjustPriceItem_Resul(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        #region 属性
        
        /// <summary>
        /// Backing field for MMLX; within this class it is only read and written through that
        /// property.
        /// </summary>
        private enItemType PADXMMLX;

        /// <summary>
        /// 订单类型
        /// </summary>
        internal enItemType MMLX
        {
            get { return PADXMMLX; }
            set { PADXMMLX = value; }
        }

        #endregion

        #region 单击帮助页面

        /// <summary>
        /// Cell prompt handler; both indexes must be non-negative, so header row and header column
        /// cells get no parameters.
        /// </summary>
        private void grdMain_CellPromptParmsNeed(object sender, CellPromptParmsNeedArgs e)
        {
            try
            {
                if (e.ColumnIndex > -1)
                {
                    if (e.RowIndex > -1)
                    {
                        string sColName = Convert.ToString(grdMain.Columns[e.ColumnIndex].DataPropertyName);

                        //调整货品项目名称、调整项目名称
                        if (sColName.Equals("AdjustNCodeItemID") || sColName.Equals("AdjustProjectName"))
                        {
                            // Setting the key when it is present and adding it otherwise lets the
                            // handler run many times without Add throwing on a duplicate key; any
                            // value already there is overwritten.
                            if (e.PageParms.ContainsKey("NCodeClassID"))
                                e.PageParms["NCodeClassID"] = "2009";
                            else
                                e.PageParms.Add("NCodeClassID", "2009");

                            if (e.PageParms.ContainsKey("TreeType"))
                                e.PageParms["TreeType"] = "5";
                            else
                                e.PageParms.Add("TreeType", "5");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions go to WinFunction.DealWithError and do not leave the grid event.
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 覆盖上游表加载上游表结果集

        protected override void OnReadMultiInput(ZalveZa.Presentation.ReadMultiInputArgs args)
        {
            long iInvoiceDetailID = 0;
            DataTable dtMMOrderDemand;
            int i;

            // The base load runs first, so the insert table is changed only after the base class
            // has handled the input.
            base.OnReadMultiInput(args);

            #region 操作表 - 明细
            if (args.DSMultiInput.Tables.Contains(args.InsertTableName))
            {
                #region 得到明细表编号
                // A missing key or an empty string both yield 0: an absent key gives "0" and then
                // 0, while "123" gives 123. Text that is not numeric makes Convert.ToInt64 throw.
                iInvoiceDetailID = Convert.ToInt64((PageParms.ContainsKey("InvoiceDetailID") ? (PageParms["InvoiceDetailID"] != "" ? PageParms["InvoiceDetailID"] : "0") : "0"));
                #endregion

                // With an id of 0 the table is left untouched, so no zero id is ever written.
                if (iInvoiceDetailID != 0)
                {
                    dtMMOrderDemand = args.DSMultiInput.Tables[args.InsertTableName];

                    if (dtMMOrderDemand.Columns.Contains("InvoiceDetailID") == false)
                        dtMMOrderDemand.Columns.Add("InvoiceDetailID", typeof(Int64));

                    // Every row in the insert table gets the same id, not only the rows added by
                    // this read.
                    for (i = 0; i < dtMMOrderDemand.Rows.Count; i++)
                        dtMMOrderDemand.Rows[i]["InvoiceDetailID"] = iInvoiceDetailID;
                }
            }
            #endregion
        }

        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();
        }

        #endregion
    }
}
