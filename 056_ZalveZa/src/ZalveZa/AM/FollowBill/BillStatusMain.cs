/*
 * Shows one bill's progress through eight stages as a row of BillStatusFollowItem controls, with a
 * colour legend painted in the left 110 pixels. OnSizeChanged splits the remaining width into
 * equal columns, and shows the PMC column only when the PMC manager permission, read once in the
 * constructor, is set. BeginInitData reads a header row and a detail table, builds each item's
 * description text, then walks the header flags in a fixed order and marks stages as passed or
 * current. OnPaint draws the legend and a divider line.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System;
using System.ComponentModel;
using ZalveZa.AM.Enums;
using ZalveZa.AppShop;
using System.Drawing.Drawing2D;
using Rendering;

namespace ZalveZa.AM.FollowBill
{
    public class BillStatusMain : UserControl
    {
        /// <summary>
        /// Cached permission that decides both how many columns the layout uses and whether
        /// followItemPMC is visible; a permission change after construction is not picked up.
        /// </summary>
        private bool isPmcManager;
        public BillStatusMain()
        {
            InitializeComponent();
            // Assigned after InitializeComponent, so the layout pass raised by the designer's Size
            // assignment sees the default false; layouts from later resizes use this value.
            isPmcManager = ApplicationPermission.App_PMCManager;
        }
        /// <summary>
        /// Recomputes every item's width, height and position on each resize; nothing is anchored
        /// or docked, so this is the only layout the items get.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            int x;
            // Integer column width, for example Width 1021: (1021-110)/8 = 113 with the PMC
            // column, or 911/7 = 130 without it. The pixels left over by the division stay empty
            // at the right edge.
            x = (Width - 110) / (isPmcManager ? 8 : 7);

            // The hidden PMC item is still sized and placed at slot 3, where Calculate also lands
            // when the permission is off.
            followItemPMC.Visible = isPmcManager;

            followItemReceive.Width = x;
            followItemVersionDone.Width = x;
            followItemSubGathering.Width = x;
            followItemPMC.Width = x;
            followItemCalculate.Width = x;
            followItemInStock.Width = x;
            followItemGathering.Width = x;
            followItemOutStock.Width = x;

            followItemReceive.Height = Height;
            followItemVersionDone.Height = Height;
            followItemSubGathering.Height = Height;
            followItemPMC.Height = Height;
            followItemCalculate.Height = Height;
            followItemInStock.Height = Height;
            followItemGathering.Height = Height;
            followItemOutStock.Height = Height;

            // Columns start at x=110 so they leave room for the legend drawn by
            // DrawStatusDescription, whose divider sits at x=108.
            followItemReceive.Location = new Point(110, 0);
            followItemVersionDone.Location = new Point(110 + x, 0);
            followItemSubGathering.Location = new Point(110 + x * 2, 0);
            followItemPMC.Location = new Point(110 + x * 3, 0);
            // From Calculate on, each item moves one slot right when PMC is shown. With x=113,
            // Calculate goes to 110+113*4 = 562; without PMC and x=130 it goes to 110+130*3 = 500.
            followItemCalculate.Location = new Point(110 + x * (3 + (isPmcManager ? 1 : 0)), 0);
            followItemInStock.Location = new Point(110 + x * (4 + (isPmcManager ? 1 : 0)), 0);
            followItemGathering.Location = new Point(110 + x * (5 + (isPmcManager ? 1 : 0)), 0);
            followItemOutStock.Location = new Point(110 + x * (6 + (isPmcManager ? 1 : 0)), 0);
        }
        /// <summary>
        /// A null header sets every item to UnFollow and returns, leaving descriptions from an
        /// earlier call in place. With a non-null header, dtDetail must be non-null because its
        /// Rows are read unconditionally.
        /// </summary>
        public void BeginInitData(DataRow drHeader, DataTable dtDetail)
        {
            if (drHeader == null)
            {
                this.followItemReceive.TSBillFollowStatus = EBillFollowStatus.UnFollow;
                this.followItemVersionDone.TSBillFollowStatus = EBillFollowStatus.UnFollow;
                this.followItemSubGathering.TSBillFollowStatus = EBillFollowStatus.UnFollow;
                this.followItemPMC.TSBillFollowStatus = EBillFollowStatus.UnFollow;
                this.followItemCalculate.TSBillFollowStatus = EBillFollowStatus.UnFollow;
                this.followItemInStock.TSBillFollowStatus = EBillFollowStatus.UnFollow;
                this.followItemGathering.TSBillFollowStatus = EBillFollowStatus.UnFollow;
                this.followItemOutStock.TSBillFollowStatus = EBillFollowStatus.UnFollow;
                return;
            }
            #region 表头
            // Header values; any DBNull column falls back to 0 or false, which later reads as the
            // earliest unfinished stage.
            int versionDone, approveStatus, gatheringStatus, dispatchStatus;
            bool allowProduce, allowOutStock;
            if (drHeader["BillVersionDone"] != DBNull.Value)
                versionDone = Convert.ToInt16(drHeader["BillVersionDone"]);
            else
                versionDone = 0;
            if (drHeader["ApproveStatus"] != DBNull.Value)
                approveStatus = Convert.ToInt16(drHeader["ApproveStatus"]);
            else
                approveStatus = 0;
            if (drHeader["IsAllowProduce"] != DBNull.Value)
                allowProduce = Convert.ToBoolean(drHeader["IsAllowProduce"]);
            else
                allowProduce = false;
            if (drHeader["IsAllowOutStock"] != DBNull.Value)
                allowOutStock = Convert.ToBoolean(drHeader["IsAllowOutStock"]);
            else
                allowOutStock = false;
            if (drHeader["GatheringStatus"] != DBNull.Value)
                gatheringStatus = Convert.ToInt16(drHeader["GatheringStatus"]);
            else
                gatheringStatus = 0;

            string createdBy, createTime, versionDoneBy, versionDoneTime, approveBy, approveTime;
            string allowProduceBy, allowProduceTime, allowOutStockBy, allowOutStockTime;
            // DBNull turns into an empty string here; TrimEnd with an empty char array trims
            // trailing white space.
            createdBy = drHeader["CreatedBy"].ToString().TrimEnd(new char[] { });
            // Each date is shown as yyyy-MM-dd, or as an empty string when the column is DBNull.
            if (drHeader["CreateTime"] != DBNull.Value)
                createTime = Convert.ToDateTime(drHeader["CreateTime"]).ToString("yyyy-MM-dd");
            else
                createTime = "";
            versionDoneBy = drHeader["VersionDoneBy"].ToString().TrimEnd(new char[] { });
            if (drHeader["VersionDoneTime"] != DBNull.Value)
                versionDoneTime = Convert.ToDateTime(drHeader["VersionDoneTime"]).ToString("yyyy-MM-dd");
            else
                versionDoneTime = "";
            approveBy = drHeader["ApproveBy"].ToString().TrimEnd(new char[] { });
            if (drHeader["ApproveTime"] != DBNull.Value)
                approveTime = Convert.ToDateTime(drHeader["ApproveTime"]).ToString("yyyy-MM-dd");
            else
                approveTime = "";
            allowProduceBy = drHeader["AllowProduceBy"].ToString().TrimEnd(new char[] { });
            if (drHeader["AllowProduceTime"] != DBNull.Value)
                allowProduceTime = Convert.ToDateTime(drHeader["AllowProduceTime"]).ToString("yyyy-MM-dd");
            else
                allowProduceTime = "";
            allowOutStockBy = drHeader["AllowOutStockBy"].ToString().TrimEnd(new char[] { });
            if (drHeader["AllowOutStockTime"] != DBNull.Value)
                allowOutStockTime = Convert.ToDateTime(drHeader["AllowOutStockTime"]).ToString("yyyy-MM-dd");
            else
                allowOutStockTime = "";

            // Compared with 2 in the status section, the same completion value used for approval,
            // gathering and per-row stock-in status.
            if (drHeader["InvoiceDispatchStatus"] != DBNull.Value)
                dispatchStatus = Convert.ToInt32(drHeader["InvoiceDispatchStatus"]);
            else
                dispatchStatus = 0;

            // Both amounts only feed the description text for the two gathering items and never
            // affect any status.
            decimal totalAmon = 0m, totalReceAmon = 0m;
            if (drHeader["OriginalInvoiceAmount"] != DBNull.Value)
                totalAmon = Convert.ToDecimal(drHeader["OriginalInvoiceAmount"]);
            else
                totalAmon = decimal.Zero;
            if (drHeader["OriginalReceivedAmount"] != DBNull.Value)
                totalReceAmon = Convert.ToDecimal(drHeader["OriginalReceivedAmount"]);
            else
                totalReceAmon = decimal.Zero;
            #endregion

            #region 明细
            // allPlanned and allInStock start true and only turn false, so an empty detail table
            // counts as fully planned and stocked. allAllowProduce is also true for zero rows,
            // since 0 == 0.
            bool allPlanned = true, allInStock = true;
            int plannedCount = 0, calculateCount = 0, inStockedQty = 0, outStockQty = 0, totalQty = 0;
            int rowCount = dtDetail.Rows.Count;
            int allowProduceCount = 0;
            foreach (DataRow dr in dtDetail.Rows)
            {
                bool isAllowProduce;
                if (dr["IsAllowProduce2"] != DBNull.Value)
                    isAllowProduce = Convert.ToBoolean(dr["IsAllowProduce2"]);
                else
                    isAllowProduce = false;
                if (isAllowProduce)
                    allowProduceCount++;

                bool isCalculated;
                if (dr["IsCalculateMeterial"] != DBNull.Value)
                    isCalculated = Convert.ToBoolean(dr["IsCalculateMeterial"]);
                else
                    isCalculated = false;
                if (isCalculated)
                    calculateCount++;

                bool isPlanned;
                if (dr["IsPlanned"] != DBNull.Value)
                    isPlanned = Convert.ToBoolean(dr["IsPlanned"]);
                else
                    isPlanned = false;
                if (isPlanned)
                    plannedCount++;
                // Once a single row is unplanned the flag stays false for the rest of the loop.
                if (!isPlanned && allPlanned)
                    allPlanned = false;

                // totalQty sums SNQty across all rows and is the denominator for both the stock-in
                // and the shipped descriptions.
                totalQty += dr["SNQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["SNQty"]);
                inStockedQty += dr["InStockedQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["InStockedQty"]);

                int inStockStatus;
                if (dr["InStockStatus"] != DBNull.Value)
                    inStockStatus = Convert.ToInt16(dr["InStockStatus"]);
                else
                    inStockStatus = 0;
                // Any row whose InStockStatus is not 2, including DBNull read as 0, marks the
                // stock-in stage as still current.
                if (inStockStatus != 2 && allInStock)
                    allInStock = false;

                // Shipped quantity per row is the sum of seven category columns. For example,
                // SNQty totals of 10 and 4 shipped give "已发货件数:4" and an unshipped count of 6;
                // shipping more than the total gives a negative unshipped count.
                int framQty = dr["FramOutStockFactQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["FramOutStockFactQty"]);
                int fanQty = dr["FanOutStockFactQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["FanOutStockFactQty"]);
                int glassQty = dr["GlassOutStockFactQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["GlassOutStockFactQty"]);
                int boardQty = dr["BoardOutStockFactQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["BoardOutStockFactQty"]);
                int waistQty = dr["WaistOutStockFactQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["WaistOutStockFactQty"]);
                int fittingQty = dr["FittingOutStockFactQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["FittingOutStockFactQty"]);
                int otherQty = dr["OtherOutStockFactQty"] == DBNull.Value ? 0 : Convert.ToInt32(dr["OtherOutStockFactQty"]);
                outStockQty += framQty + fanQty + glassQty + boardQty + waistQty + fittingQty + otherQty;
            }
            bool allAllowProduce = allowProduceCount == rowCount;
            #endregion

            #region 说明
            // Descriptions are written before the status ladder so they are refreshed even when it
            // returns early; lines inside a description are separated by "\r".
            this.followItemReceive.TSFollowDescription = "创建人:" + createdBy + "\r创建时间:" + createTime + "\r审核人:" + versionDoneBy + "\r审核时间:" + versionDoneTime;
            this.followItemVersionDone.TSFollowDescription = "确认人:" + approveBy + "\r确认时间:" + approveTime;
            // Shown as allowed/total rows, for example 3 allowed out of 5 rows gives "3/5".
            this.followItemPMC.TSFollowDescription = "PMC允许生产情况:" + allowProduceCount + "/" + rowCount;
            this.followItemCalculate.TSFollowDescription = "算料情况:" + calculateCount + "/" + rowCount + "\r派单情况:" + plannedCount + "/" + rowCount;
            this.followItemInStock.TSFollowDescription = "入库情况:" + inStockedQty + "/" + totalQty;
            this.followItemSubGathering.TSFollowDescription = "应收款:" + totalAmon.ToString("0.00") + "\r已收款:" + totalReceAmon.ToString("0.00") + "\r允许生产人:" + allowProduceBy + "\r允许时间:" + allowProduceTime;
            this.followItemGathering.TSFollowDescription = "应收款:" + totalAmon.ToString("0.00") + "\r已收款:" + totalReceAmon.ToString("0.00") + "\r允许发货人:" + allowOutStockBy + "\r允许时间:" + allowOutStockTime;
            this.followItemOutStock.TSFollowDescription = "已发货件数:" + outStockQty + "\r未发货件数:" + (totalQty - outStockQty);
            #endregion

            #region 状态
            // Status ladder: each check stops at the first stage not yet finished. Items not
            // assigned on an early-return path keep whatever status they had before this call.
            if (versionDone == 0)
            {
                this.followItemReceive.TSBillFollowStatus = EBillFollowStatus.CurrentFollow;
                return;
            }
            // Version confirmed but approval still 0, so creation counts as passed and version
            // confirmation is the current stage.
            if (approveStatus == 0)
            {
                this.followItemReceive.TSBillFollowStatus = EBillFollowStatus.Followed;
                this.followItemVersionDone.TSBillFollowStatus = EBillFollowStatus.CurrentFollow;
                return;
            }
            // Any approval value other than 0 or 2 leaves all eight statuses untouched.
            if (approveStatus != 2)
                return;
            // Production not yet allowed at header level. Sub-gathering is current, and PMC still
            // reflects the detail rows on its own, so it can show as passed while sub-gathering is
            // current.
            if (!allowProduce)
            {
                this.followItemReceive.TSBillFollowStatus = EBillFollowStatus.Followed;
                this.followItemVersionDone.TSBillFollowStatus = EBillFollowStatus.Followed;
                this.followItemSubGathering.TSBillFollowStatus = EBillFollowStatus.CurrentFollow;
                this.followItemPMC.TSBillFollowStatus = allAllowProduce ? EBillFollowStatus.Followed : EBillFollowStatus.CurrentFollow;
                return;
            }
            // Past the production gate, each later stage is decided independently. For example,
            // all rows planned but one row not stocked gives a passed Calculate and a current
            // InStock.
            this.followItemReceive.TSBillFollowStatus = EBillFollowStatus.Followed;
            this.followItemVersionDone.TSBillFollowStatus = EBillFollowStatus.Followed;
            this.followItemSubGathering.TSBillFollowStatus = EBillFollowStatus.Followed;
            this.followItemPMC.TSBillFollowStatus = allAllowProduce ? EBillFollowStatus.Followed : EBillFollowStatus.CurrentFollow;
            this.followItemCalculate.TSBillFollowStatus = allPlanned ? EBillFollowStatus.Followed : EBillFollowStatus.CurrentFollow;
            this.followItemInStock.TSBillFollowStatus = allInStock ? EBillFollowStatus.Followed : EBillFollowStatus.CurrentFollow;
            // Gathering is passed only when the gathering status is 2 and shipping is allowed;
            // otherwise it stays current.
            if (gatheringStatus == 2 && allowOutStock)
                this.followItemGathering.TSBillFollowStatus = EBillFollowStatus.Followed;
            else
                this.followItemGathering.TSBillFollowStatus = EBillFollowStatus.CurrentFollow;
            // Without allowOutStock the OutStock status is not assigned here, so it keeps its
            // previous value, which is UnFollow on first use.
            if (allowOutStock)
            {
                if (dispatchStatus == 2)
                    this.followItemOutStock.TSBillFollowStatus = EBillFollowStatus.Followed;
                else
                    this.followItemOutStock.TSBillFollowStatus = EBillFollowStatus.CurrentFollow;
            }
            #endregion
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics bufferGraphics = BufferedGraphicsManager.Current.Allocate(e.Graphics, e.ClipRectangle).Graphics;
            bufferGraphics.SmoothingMode = SmoothingMode.HighQuality;
            bufferGraphics.PixelOffsetMode = PixelOffsetMode.HighSpeed;

            // The legend is redrawn on every paint, after the base control's own painting.
            DrawStatusDescription(e.Graphics);
        }
        /// <summary>
        /// Draws a title at (20,0), then three rows 25 pixels apart. Each row has a 10x10 ellipse
        /// at x=0 and a label at x=10: dark green for a stage already passed, yellow for the
        /// current stage, gray for a stage not yet reached. A vertical gray line at x=108 runs the
        /// full height.
        /// </summary>
        private void DrawStatusDescription(Graphics g)
        {
            Font f = new Font("宋体", 10F, FontStyle.Regular);
            g.DrawString("状态说明", f, Brushes.Black, new PointF(20, 0));
            int xAxis = 0, yAxis = 25;
            Rectangle rt = new Rectangle(xAxis, yAxis, 10, 10);
            EllipseRenderer.PaintEllipse(g, Color.DarkGreen, rt);
            g.DrawString("已流转过该环节", f, Brushes.Black, new PointF(10, yAxis));
            xAxis = 0;
            yAxis = 2 * 25;
            rt = new Rectangle(xAxis, yAxis, 10, 10);
            EllipseRenderer.PaintEllipse(g, Color.Yellow, rt);
            g.DrawString("处于当前环节", f, Brushes.Black, new PointF(10, yAxis));
            xAxis = 0;
            yAxis = 3 * 25;
            rt = new Rectangle(xAxis, yAxis, 10, 10);
            EllipseRenderer.PaintEllipse(g, Color.Gray, rt);
            g.DrawString("未流转到该环节", f, Brushes.Black, new PointF(10, yAxis));
            g.DrawLine(new Pen(Brushes.Gray), new Point(108, 0), new Point(108, this.Height));
        }
        /// <summary>
        /// Releases the designer container along with the control's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Generated Code
        private IContainer components;
        /// <summary>
        /// Stage items, in the display order set by OnSizeChanged: Receive, VersionDone,
        /// SubGathering, PMC, Calculate, InStock, Gathering, OutStock.
        /// </summary>
        private BillStatusFollowItem followItemReceive;
        private BillStatusFollowItem followItemVersionDone;
        private BillStatusFollowItem followItemSubGathering;
        private BillStatusFollowItem followItemCalculate;
        private BillStatusFollowItem followItemInStock;
        private BillStatusFollowItem followItemGathering;
        private BillStatusFollowItem followItemOutStock;
        private BillStatusFollowItem followItemPMC;
        /// <summary>
        /// Designer setup: captions, images from the resource file and the initial UnFollow status.
        /// The locations and sizes set here are replaced by OnSizeChanged on the next resize.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BillStatusMain));
            this.followItemOutStock = new BillStatusFollowItem();
            this.followItemGathering = new BillStatusFollowItem();
            this.followItemInStock = new BillStatusFollowItem();
            this.followItemCalculate = new BillStatusFollowItem();
            this.followItemSubGathering = new BillStatusFollowItem();
            this.followItemVersionDone = new BillStatusFollowItem();
            this.followItemReceive = new BillStatusFollowItem();
            this.followItemPMC = new BillStatusFollowItem();
            this.SuspendLayout();
            // 
            // followItemOutStock
            // 
            this.followItemOutStock.TSBillFollowStatus = EBillFollowStatus.UnFollow;
            this.followItemOutStock.TSFollowDescription = "";
            this.followItemOutStock.TSFollowItemCaption = "们工序";
            this.followItemOutStock.TSFollowItemImage = ((System.Drawing.Image)(resources.GetObject("followItemOutStock.TSFollowItemImage")));
            this.followItemOutStock.Location = new System.Drawing.Point(874, 3);
            this.followItemOutStock.Name = "followItemOutStock";
            this.followItemOutStock.Size = new System.Drawing.Size(120, 98);
            this.followItemOutStock.TabIndex = 12;
            // 
            // followItemGathering
            // 
            this.followItemGathering.TSBillFollowStatus = EBillFollowStatus.UnFollow;
            this.followItemGathering.TSFollowDescription = "";
            this.followItemGathering.TSFollowItemCaption = "";
            this.followItemGathering.TSFollowItemImage = ((System.Drawing.Image)(resources.GetObject("followItemGathering.TSFollowItemImage")));
            this.followItemGathering.Location = new System.Drawing.Point(748, 3);
            this.followItemGathering.Name = "followItemGathering";
            this.followItemGathering.Size = new System.Drawing.Size(120, 98);
            this.followItemGathering.TabIndex = 10;
            // 
            // followItemInStock
            // 
            this.followItemInStock.TSBillFollowStatus = EBillFollowStatus.UnFollow;
            this.followItemInStock.TSFollowDescription = "";
            this.followItemInStock.TSFollowItemCaption = "入库";
            this.followItemInStock.TSFollowItemImage = ((System.Drawing.Image)(resources.GetObject("followItemInStock.TSFollowItemImage")));
            this.followItemInStock.Location = new System.Drawing.Point(622, 3);
            this.followItemInStock.Name = "followItemInStock";
            this.followItemInStock.Size = new System.Drawing.Size(120, 98);
            this.followItemInStock.TabIndex = 8;
            // 
            // followItemCalculate
            // 
            this.followItemCalculate.TSBillFollowStatus = EBillFollowStatus.UnFollow;
            this.followItemCalculate.TSFollowDescription = "";
            this.followItemCalculate.TSFollowItemCaption = "算料派单";
            this.followItemCalculate.TSFollowItemImage = ((System.Drawing.Image)(resources.GetObject("followItemCalculate.TSFollowItemImage")));
            this.followItemCalculate.Location = new System.Drawing.Point(496, 3);
            this.followItemCalculate.Name = "followItemCalculate";
            this.followItemCalculate.Size = new System.Drawing.Size(120, 98);
            this.followItemCalculate.TabIndex = 6;
            // 
            // followItemSubGathering
            // 
            this.followItemSubGathering.TSBillFollowStatus = EBillFollowStatus.UnFollow;
            this.followItemSubGathering.TSFollowDescription = "";
            this.followItemSubGathering.TSFollowItemCaption = "";
            this.followItemSubGathering.TSFollowItemImage = ((System.Drawing.Image)(resources.GetObject("followItemSubGathering.TSFollowItemImage")));
            this.followItemSubGathering.Location = new System.Drawing.Point(255, 3);
            this.followItemSubGathering.Name = "followItemSubGathering";
            this.followItemSubGathering.Size = new System.Drawing.Size(120, 98);
            this.followItemSubGathering.TabIndex = 4;
            // 
            // followItemVersionDone
            // 
            this.followItemVersionDone.TSBillFollowStatus = EBillFollowStatus.UnFollow;
            this.followItemVersionDone.TSFollowDescription = "";
            this.followItemVersionDone.TSFollowItemCaption = "版本确认";
            this.followItemVersionDone.TSFollowItemImage = ((System.Drawing.Image)(resources.GetObject("followItemVersionDone.TSFollowItemImage")));
            this.followItemVersionDone.Location = new System.Drawing.Point(150, 3);
            this.followItemVersionDone.Name = "followItemVersionDone";
            this.followItemVersionDone.Size = new System.Drawing.Size(120, 98);
            this.followItemVersionDone.TabIndex = 2;
            // 
            // followItemReceive
            // 
            this.followItemReceive.TSBillFollowStatus = EBillFollowStatus.UnFollow;
            this.followItemReceive.TSFollowDescription = "";
            this.followItemReceive.TSFollowItemCaption = "创建";
            this.followItemReceive.TSFollowItemImage = ((System.Drawing.Image)(resources.GetObject("followItemReceive.TSFollowItemImage")));
            this.followItemReceive.Location = new System.Drawing.Point(54, 3);
            this.followItemReceive.Name = "followItemReceive";
            this.followItemReceive.Size = new System.Drawing.Size(120, 98);
            this.followItemReceive.TabIndex = 0;
            // 
            // followItemPMC
            // 
            this.followItemPMC.TSBillFollowStatus = EBillFollowStatus.UnFollow;
            this.followItemPMC.TSFollowDescription = "";
            this.followItemPMC.TSFollowItemCaption = "PMC下单";
            this.followItemPMC.TSFollowItemImage = ((System.Drawing.Image)(resources.GetObject("followItemPMC.TSFollowItemImage")));
            this.followItemPMC.Location = new System.Drawing.Point(378, 3);
            this.followItemPMC.Name = "followItemPMC";
            this.followItemPMC.Size = new System.Drawing.Size(120, 98);
            this.followItemPMC.TabIndex = 13;
            // 
            // BillStatusMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.followItemPMC);
            this.Controls.Add(this.followItemOutStock);
            this.Controls.Add(this.followItemGathering);
            this.Controls.Add(this.followItemInStock);
            this.Controls.Add(this.followItemCalculate);
            this.Controls.Add(this.followItemSubGathering);
            this.Controls.Add(this.followItemVersionDone);
            this.Controls.Add(this.followItemReceive);
            this.Name = "BillStatusMain";
            this.Size = new System.Drawing.Size(1021, 115);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
