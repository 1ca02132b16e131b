/*
 * Shows the progress of one bill detail in three status panels side by side: planning and material
 * calculation, goods taken into stock, and goods shipped. BeginInitData reads counts from a detail
 * DataRow and runs two view queries. It turns each fact into a caption/value item and gives each
 * panel its own list. OnSizeChanged splits the control's width evenly among the three panels, so
 * those panels must exist before any resize reaches it. The in-stock and shipping lists are built
 * together one category at a time, so a category appears in both lists or in neither.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.AM.FollowBill
{
    public partial class DetailStatusMain : UserControl
    {
        /// <summary>
        /// Designer container. Dispose releases it only when it is non-null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Left panel. It always gets six fixed rows about planning and the calculated material
        /// rows.
        /// </summary>
        private DetailStatusFollowItem tsDetailStatus4Plan;
        /// <summary>
        /// Middle panel. It shows in-stock progress as done/total rows.
        /// </summary>
        private DetailStatusFollowItem tsDetailStatus4InStock;
        /// <summary>
        /// Right panel. It shows shipped progress, and its rows follow the same category order as
        /// the middle panel.
        /// </summary>
        private DetailStatusFollowItem tsDetailStatus4OutStock;

        public DetailStatusMain()
        {
            // Runs before InitializeComponent, so the three panel fields are still null when it
            // runs.
            InitializeInstance(this);

            InitializeComponent();
        }

        /// <summary>
        /// Lays the three panels out across the full height. Each panel gets a third of the width
        /// minus a fixed margin, so the panels stay evenly spaced whatever size the host gives the
        /// control.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            int w;

            base.OnSizeChanged(e);

            // The 20 taken off covers the two 10-pixel gaps between panels. Example: a width of
            // 617 gives w = 199, so the panels start at x = 0, 209 and 418, each 189 wide. That
            // ends at 607 and leaves 10 pixels of slack on the right.
            w = (this.Width - 20) / 3;
            this.tsDetailStatus4Plan.Location = new Point(0, 0);
            this.tsDetailStatus4Plan.Height = this.Height;
            // Each panel is 10 narrower than its slot. Together with the +10 and +20 offsets, this
            // leaves equal 20-pixel gaps between panels.
            this.tsDetailStatus4Plan.Width = w - 10;
            this.tsDetailStatus4InStock.Location = new Point(w + 10, 0);
            this.tsDetailStatus4InStock.Height = this.Height;
            this.tsDetailStatus4InStock.Width = w - 10;
            this.tsDetailStatus4OutStock.Location = new Point(2 * w + 20, 0);
            this.tsDetailStatus4OutStock.Height = this.Height;
            this.tsDetailStatus4OutStock.Width = w - 10;
        }

        /// <summary>
        /// Fills all three panels from one detail row. The in-stock and shipping lists start with
        /// an overall done/total row, then add one row per category that has labels. Each call
        /// replaces the panels' lists and does not append to them.
        /// </summary>
        public void BeginInitData(DataRow drDetail)
        {
            bool bCalculate;
            long lBOMHeaderID;
            int iBOMSNQty;
            bool bPlanned;
            int iOutStockQty, iFramQty, iFanQty, iGlassQty, iWaistQty, iBoardQty, iFittingQty, iOtherQty;
            int iInStockFramQty, iInStockFanQty, iInStockGlassQty, iInStockWaistQty, iInStockBoardQty, iInStockFittingQty,
                        iInStockOtherQty;
            int iSNFramQty, iSNFanQty, iSNGlassQty, iSNWaistQty, iSNBoardQty, iSNFittingQty, iSNOtherQty;
            int iInStockCount;
            int iBoardRows, iGlassRows, iFittingRows;
            long iInvoiceDetailID;
            List<DetailFollowItem> lstDFIPlan, lstDFIOS, lstDFIIS;
            DetailFollowItem dfiI;

            // A DBNull header or invoice-detail id becomes 0. This keeps the header check below
            // simple and means the later invoice query still runs when only the invoice-detail id
            // is missing.
            lBOMHeaderID = drDetail["BOMHeaderID"] != DBNull.Value ? Convert.ToInt64(drDetail["BOMHeaderID"]) : 0;
            iInvoiceDetailID = drDetail["InvoiceDetailID"] != DBNull.Value ? Convert.ToInt64(drDetail["InvoiceDetailID"]) : 0;

            // With no BOM header nothing is queried and the panels are not touched, so they keep
            // whatever lists an earlier call gave them.
            if (lBOMHeaderID <= 0)
            {
                return;
            }

            // The total label count is the denominator of both overall rows, in stock and shipped.
            iBOMSNQty = drDetail["SNQty"] != DBNull.Value ? Convert.ToInt32(drDetail["SNQty"]) : 0; // 标签数
            iInStockCount = drDetail["InStockedQty"] != DBNull.Value ? Convert.ToInt32(drDetail["InStockedQty"]) : 0; // 已入库数量
            bPlanned = drDetail["IsPlanned"] != DBNull.Value ? Convert.ToBoolean(drDetail["IsPlanned"]) : false; // 是否已派单
            bCalculate = drDetail["IsCalculateMeterial"] != DBNull.Value ? Convert.ToBoolean(drDetail["IsCalculateMeterial"]) : false; // 是否已算料
            iOutStockQty = drDetail["OutStockFactQty"] != DBNull.Value ? Convert.ToInt32(drDetail["OutStockFactQty"]) : 0; // 出库数量

            #region 算料情况

            iBoardRows = 0;
            iGlassRows = 0;
            iFittingRows = 0;

            // Fetches the calculated material rows for this BOM header once. The three counts
            // below come from filtering this one view, not from three queries.
            using (DataView dv = (DataView) global::ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(55300,
                                                                                              "BOMHeaderID = " +
                                                                                              lBOMHeaderID))
            {
                // Each RowFilter assignment replaces the previous filter, so each Count reflects
                // only the current formula type: 0, 1 and 2 in turn.
                dv.RowFilter = "BOMDoorFormulaType = 0";
                iBoardRows = dv.Count;
                dv.RowFilter = "BOMDoorFormulaType = 1";
                iGlassRows = dv.Count;
                dv.RowFilter = "BOMDoorFormulaType = 2";
                iFittingRows = dv.Count;
            }

            // The plan list is informational only: every item has IsProcess false. The in-stock
            // and shipping items set it to true.
            lstDFIPlan = new List<DetailFollowItem>();

            dfiI = new DetailFollowItem();
            dfiI.TSCaption = "派单情况";
            dfiI.TSValue = bPlanned ? "已派单" : "未派单";
            dfiI.IsProcess = false;
            lstDFIPlan.Add(dfiI);

            dfiI = new DetailFollowItem();
            dfiI.TSCaption = "算料情况";
            dfiI.TSValue = bCalculate ? "已算料" : "未算料";
            dfiI.IsProcess = false;
            lstDFIPlan.Add(dfiI);

            dfiI = new DetailFollowItem();
            dfiI.TSCaption = "标签数";
            // The unit suffix is joined to the number as text. For example, 12 labels become "12"
            // followed by the piece unit.
            dfiI.TSValue = iBOMSNQty + "件";
            dfiI.IsProcess = false;
            lstDFIPlan.Add(dfiI);

            dfiI = new DetailFollowItem();
            dfiI.TSCaption = "已算料型材行数";
            dfiI.TSValue = iBoardRows + "条";
            dfiI.IsProcess = false;
            lstDFIPlan.Add(dfiI);

            dfiI = new DetailFollowItem();
            dfiI.TSCaption = "已算料玻璃行数";
            dfiI.TSValue = iGlassRows + "块";
            dfiI.IsProcess = false;
            lstDFIPlan.Add(dfiI);

            dfiI = new DetailFollowItem();
            dfiI.TSCaption = "已算料配行数";
            dfiI.TSValue = iFittingRows + "个";
            dfiI.IsProcess = false;
            lstDFIPlan.Add(dfiI);

            // Setting the property hands the whole list to the panel. Items are created fresh on
            // each call and never shared between panels.
            this.tsDetailStatus4Plan.TSLstDetailFollowItem = lstDFIPlan;

            #endregion

            #region 入库及出库情况

            lstDFIIS = new List<DetailFollowItem>();

            dfiI = new DetailFollowItem();
            dfiI.TSCaption = "入库总体情况";
            // Overall in-stock row as stocked/total. For example, 7 stocked out of 10 labels gives
            // "7/10".
            dfiI.TSValue = iInStockCount + "/" + iBOMSNQty;
            dfiI.IsProcess = true;
            lstDFIIS.Add(dfiI);

            // Created in the same step as the in-stock list so that both lists begin with their
            // overall row.
            lstDFIOS = new List<DetailFollowItem>();

            dfiI = new DetailFollowItem();
            dfiI.TSCaption = "发货总体情况";
            dfiI.TSValue = iOutStockQty + "/" + iBOMSNQty;
            dfiI.IsProcess = true;
            lstDFIOS.Add(dfiI);

            // Zero defaults keep every category hidden when the invoice query returns no row,
            // because each category row needs a label count above zero.
            iSNFramQty = 0;
            iSNFanQty = 0;
            iSNGlassQty = 0;
            iSNWaistQty = 0;
            iSNBoardQty = 0;
            iSNFittingQty = 0;
            iSNOtherQty = 0;

            // Shipped quantities per category come from the detail row, not from the invoice view.
            // They are the numerators of the shipping rows below, and a DBNull value counts as 0.
            iFramQty = drDetail["FramOutStockFactQty"] != DBNull.Value
                                      ? Convert.ToInt32(drDetail["FramOutStockFactQty"])
                                      : 0; // 门框出库数量
            iFanQty = drDetail["FanOutStockFactQty"] != DBNull.Value ? Convert.ToInt32(drDetail["FanOutStockFactQty"]) : 0;
            // 门扇出库数量
            iGlassQty = drDetail["GlassOutStockFactQty"] != DBNull.Value
                                        ? Convert.ToInt32(drDetail["GlassOutStockFactQty"])
                                        : 0; // 玻璃出库数量
            iBoardQty = drDetail["BoardOutStockFactQty"] != DBNull.Value
                                       ? Convert.ToInt32(drDetail["BoardOutStockFactQty"])
                                       : 0; // 板材出库数量
            iWaistQty = drDetail["WaistOutStockFactQty"] != DBNull.Value
                                       ? Convert.ToInt32(drDetail["WaistOutStockFactQty"])
                                       : 0; // 腰头出库数量
            iFittingQty = drDetail["FittingOutStockFactQty"] != DBNull.Value
                                         ? Convert.ToInt32(drDetail["FittingOutStockFactQty"])
                                         : 0; // 配件出库数量
            iOtherQty = drDetail["OtherOutStockFactQty"] != DBNull.Value
                                        ? Convert.ToInt32(drDetail["OtherOutStockFactQty"])
                                        : 0; // 其他出库数量

            // Looks up the invoice detail by id. When the id was DBNull it is 0 here, and the view
            // is then expected to return nothing, which leaves only the overall rows.
            using (DataView dv = (DataView) global::ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1011800,
                                                                                              "InvoiceDetailID=" +
                                                                                              iInvoiceDetailID))
            {
                // Without a matching row, the per-category rows are skipped entirely.
                if (dv.Count > 0)
                {
                    // Only the first matching row is read, even if the filter returns several.
                    DataRow drInvoice = (DataRow) dv[0].Row; // 发货单
                    // Label counts per category. Each is both the gate for showing that category
                    // and the denominator of its in-stock and shipping rows.
                    iSNFramQty = drInvoice["FactFramSNQty"] != DBNull.Value
                                     ? Convert.ToInt32(drInvoice["FactFramSNQty"])
                                     : 0; // 标签数量-门框
                    iSNFanQty = drInvoice["FactFanSNQty"] != DBNull.Value
                                    ? Convert.ToInt32(drInvoice["FactFanSNQty"])
                                    : 0; // 标签数量-门扇
                    iSNGlassQty = drInvoice["FactGlassSNQty"] != DBNull.Value
                                      ? Convert.ToInt32(drInvoice["FactGlassSNQty"])
                                      : 0; // 标签数量-玻璃
                    iSNBoardQty = drInvoice["FactBoardSNQty"] != DBNull.Value
                                      ? Convert.ToInt32(drInvoice["FactBoardSNQty"])
                                      : 0; // 标签数量-板材
                    iSNWaistQty = drInvoice["FactWaistSNQty"] != DBNull.Value
                                      ? Convert.ToInt32(drInvoice["FactWaistSNQty"])
                                      : 0; // 标签数量-腰头
                    iSNFittingQty = drInvoice["FactFittingSNQty"] != DBNull.Value
                                        ? Convert.ToInt32(drInvoice["FactFittingSNQty"])
                                        : 0; // 标签数量-配件
                    iSNOtherQty = drInvoice["FactOtherSNQty"] != DBNull.Value
                                      ? Convert.ToInt32(drInvoice["FactOtherSNQty"])
                                      : 0; // 标签数量-其他

                    // In-stock counts per category, read only inside this branch, are the
                    // numerators of the in-stock rows.
                    iInStockFramQty = drInvoice["InStockedFramSNQty"] != DBNull.Value
                                          ? Convert.ToInt32(drInvoice["InStockedFramSNQty"])
                                          : 0; // 已入库数量-门框
                    iInStockFanQty = drInvoice["InStockedFanSNQty"] != DBNull.Value
                                         ? Convert.ToInt32(drInvoice["InStockedFanSNQty"])
                                         : 0; // 已入库数量-门扇
                    iInStockGlassQty = drInvoice["InStockedGlassSNQty"] != DBNull.Value
                                           ? Convert.ToInt32(drInvoice["InStockedGlassSNQty"])
                                           : 0; // 已入库数量-玻璃
                    iInStockWaistQty = drInvoice["InStockedWaistSNQty"] != DBNull.Value
                                           ? Convert.ToInt32(drInvoice["InStockedWaistSNQty"])
                                           : 0; // 已入库数量-腰头
                    iInStockBoardQty = drInvoice["InStockedBoardSNQty"] != DBNull.Value
                                           ? Convert.ToInt32(drInvoice["InStockedBoardSNQty"])
                                           : 0; // 已入库数量-板材
                    iInStockFittingQty = drInvoice["InStockedFittingSNQty"] != DBNull.Value
                                             ? Convert.ToInt32(drInvoice["InStockedFittingSNQty"])
                                             : 0; // 已入库数量-配件
                    iInStockOtherQty = drInvoice["InStockedOhterSNQty"] != DBNull.Value
                                           ? Convert.ToInt32(drInvoice["InStockedOhterSNQty"])
                                           : 0; // 已入库数量-其他

                    // A category with no labels adds no rows. Otherwise it adds one in-stock row
                    // and one shipping row with the same denominator. For example, 4 frame labels,
                    // 3 stocked and 2 shipped give "3/4" in the middle panel and "2/4" in the
                    // right panel.
                    if (iSNFramQty > 0)
                    {
                        dfiI = new DetailFollowItem();
                        dfiI.TSCaption = "门框入库";
                        dfiI.TSValue = iInStockFramQty + "/" + iSNFramQty;
                        dfiI.IsProcess = true;
                        lstDFIIS.Add(dfiI);

                        dfiI = new DetailFollowItem();
                        dfiI.TSCaption = "门框发货";
                        dfiI.TSValue = iFramQty + "/" + iSNFramQty;
                        dfiI.IsProcess = true;
                        lstDFIOS.Add(dfiI);
                    }

                    if (iSNFanQty > 0)
                    {
                        dfiI = new DetailFollowItem();
                        dfiI.TSCaption = "门扇入库";
                        dfiI.TSValue = iInStockFanQty + "/" + iSNFanQty;
                        dfiI.IsProcess = true;
                        lstDFIIS.Add(dfiI);

                        dfiI = new DetailFollowItem();
                        dfiI.TSCaption = "门扇发货";
                        dfiI.TSValue = iFanQty + "/" + iSNFanQty;
                        dfiI.IsProcess = true;
                        lstDFIOS.Add(dfiI);
                    }

                    if (iSNGlassQty > 0)
                    {
                        dfiI = new DetailFollowItem();
                        dfiI.TSCaption = "玻璃入库";
                        dfiI.TSValue = iInStockGlassQty + "/" + iSNGlassQty;
                        dfiI.IsProcess = true;
                        lstDFIIS.Add(dfiI);

                        dfiI = new DetailFollowItem();
                        dfiI.TSCaption = "玻璃发货";
                        dfiI.TSValue = iGlassQty + "/" + iSNGlassQty;
                        dfiI.IsProcess = true;
                        lstDFIOS.Add(dfiI);
                    }

                    if (iSNBoardQty > 0)
                    {
                        dfiI = new DetailFollowItem();
                        dfiI.TSCaption = "板材入库";
                        dfiI.TSValue = iInStockBoardQty + "/" + iSNBoardQty;
                        dfiI.IsProcess = true;
                        lstDFIIS.Add(dfiI);

                        dfiI = new DetailFollowItem();
                        dfiI.TSCaption = "板材发货";
                        dfiI.TSValue = iBoardQty + "/" + iSNBoardQty;
                        dfiI.IsProcess = true;
                        lstDFIOS.Add(dfiI);
                    }

                    if (iSNWaistQty > 0)
                    {
                        dfiI = new DetailFollowItem();
                        dfiI.TSCaption = "腰头入库";
                        dfiI.TSValue = iInStockWaistQty + "/" + iSNWaistQty;
                        dfiI.IsProcess = true;
                        lstDFIIS.Add(dfiI);

                        dfiI = new DetailFollowItem();
                        dfiI.TSCaption = "腰头发货";
                        dfiI.TSValue = iWaistQty + "/" + iSNWaistQty;
                        dfiI.IsProcess = true;
                        lstDFIOS.Add(dfiI);
                    }

                    if (iSNFittingQty > 0)
                    {
                        dfiI = new DetailFollowItem();
                        dfiI.TSCaption = "配件入库";
                        dfiI.TSValue = iInStockFittingQty + "/" + iSNFittingQty;
                        dfiI.IsProcess = true;
                        lstDFIIS.Add(dfiI);

                        dfiI = new DetailFollowItem();
                        dfiI.TSCaption = "配件发货";
                        dfiI.TSValue = iFittingQty + "/" + iSNFittingQty;
                        dfiI.IsProcess = true;
                        lstDFIOS.Add(dfiI);
                    }

                    if (iSNOtherQty > 0)
                    {
                        dfiI = new DetailFollowItem();
                        dfiI.TSCaption = "其他入库";
                        dfiI.TSValue = iInStockOtherQty + "/" + iSNOtherQty;
                        dfiI.IsProcess = true;
                        lstDFIIS.Add(dfiI);

                        dfiI = new DetailFollowItem();
                        dfiI.TSCaption = "其他发货";
                        dfiI.TSValue = iOtherQty + "/" + iSNOtherQty;
                        dfiI.IsProcess = true;
                        lstDFIOS.Add(dfiI);
                    }
                }
            }

            // Both lists are assigned even when only the overall rows were added.
            this.tsDetailStatus4InStock.TSLstDetailFollowItem = lstDFIIS;
            this.tsDetailStatus4OutStock.TSLstDetailFollowItem = lstDFIOS;

            #endregion
        }

        /// <summary>
        /// Standard control disposal: the designer container is released only on an explicit
        /// dispose, then the base class cleans up the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the three panels before setting this control's Size. OnSizeChanged dereferences
        /// all three, and the layout it computes replaces the designer locations and sizes set
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            this.tsDetailStatus4OutStock = new DetailStatusFollowItem();
            this.tsDetailStatus4InStock = new DetailStatusFollowItem();
            this.tsDetailStatus4Plan = new DetailStatusFollowItem();
            this.SuspendLayout();
            this.tsDetailStatus4OutStock.Location = new Point(397, 3);
            this.tsDetailStatus4OutStock.Name = "tsDetailStatus4OutStock";
            this.tsDetailStatus4OutStock.Size = new Size(191, 94);
            this.tsDetailStatus4OutStock.TabIndex = 2;
            this.tsDetailStatus4OutStock.TSFollowTitle = "";
            this.tsDetailStatus4OutStock.TSLstDetailFollowItem = null;
            this.tsDetailStatus4InStock.Location = new Point(200, 3);
            this.tsDetailStatus4InStock.Name = "tsDetailStatus4InStock";
            this.tsDetailStatus4InStock.Size = new Size(191, 97);
            this.tsDetailStatus4InStock.TabIndex = 1;
            this.tsDetailStatus4InStock.TSFollowTitle = "";
            this.tsDetailStatus4InStock.TSLstDetailFollowItem = null;
            this.tsDetailStatus4Plan.Location = new Point(3, 3);
            this.tsDetailStatus4Plan.Name = "tsDetailStatus4Plan";
            this.tsDetailStatus4Plan.Size = new Size(191, 97);
            this.tsDetailStatus4Plan.TabIndex = 0;
            this.tsDetailStatus4Plan.TSFollowTitle = "";
            this.tsDetailStatus4Plan.TSLstDetailFollowItem = null;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tsDetailStatus4OutStock);
            this.Controls.Add(this.tsDetailStatus4InStock);
            this.Controls.Add(this.tsDetailStatus4Plan);
            this.Name = "DetailStatusMain";
            this.Size = new Size(617, 104);
            this.ResumeLayout(false);
        }
    }
}
