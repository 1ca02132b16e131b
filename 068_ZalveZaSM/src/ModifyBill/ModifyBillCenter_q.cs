/*
 * Query form for modifying bills. When the grid's current row changes, it reads that row's status
 * flags, quantities and amounts, and derives the outstanding quantities and amount. The status
 * lookups limit their prompts to one status field each. gridSelectedIndex records the last row
 * handled, so moving between cells of the same row is skipped. Handler exceptions go to
 * DealWithError rather than escaping the event.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.SM.ModifyBill
{
    public partial class ModifyBillCenter_q : UIQueryPerm
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        void grdMain_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // CurrentCell is null when no cell is current, for example while the grid is
                // empty.
                if (this.grdMain.CurrentCell != null)
                {
                    if (this.gridSelectedIndex != this.grdMain.CurrentCell.RowIndex)
                    {
                        DataRowView drvCurrent = this.grdMain.Rows[this.grdMain.CurrentCell.RowIndex].DataBoundItem as DataRowView;
                        ModifyButtonStatus(drvCurrent);
                        // The index is saved only after ModifyButtonStatus returns, so if it
                        // throws, the next cell change in that row tries again.
                        this.gridSelectedIndex = this.grdMain.CurrentCell.RowIndex;
                    }
                }
            }
            catch (Exception ex) { ex.DealWithError(); }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ModifyBillCenter_q
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ModifyBillCenter_q";
            this.ResumeLayout(false);
        }

        private void luOutStockStatus_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                // Limits the lookup prompt to entries whose FieldName is OutStockStatus.
                e.CriteriaCustomer = "FieldName='OutStockStatus'";
            }
            catch (Exception ex) { ex.DealWithError(); }
        }

        private void luInStockStatus_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                e.CriteriaCustomer = "FieldName='InStockStatus'";
            }
            catch (Exception ex) { ex.DealWithError(); }
        }

        /// <summary>
        /// Each column that holds DBNull is read as false or 0, so a partly filled row still yields
        /// values.
        /// </summary>
        private void ModifyButtonStatus(DataRowView drv)
        {
            bool isAllowProduce = System.DBNull.Value == drv["IsAllowProduce"] ? false : Convert.ToBoolean(drv["IsAllowProduce"]);
            bool isCalculateMeterial = System.DBNull.Value == drv["IsCalculateMeterial"] ? false : Convert.ToBoolean(drv["IsCalculateMeterial"]);
            bool isPlanned = System.DBNull.Value == drv["IsPlanned"] ? false : Convert.ToBoolean(drv["IsPlanned"]);
            short inStockStatus = System.DBNull.Value == drv["InStockStatus"] ? (short)0 : Convert.ToInt16(drv["InStockStatus"]);
            short gatheringStatus = System.DBNull.Value == drv["GatheringStatus"] ? (short)0 : Convert.ToInt16(drv["GatheringStatus"]);
            short outStockStatus = System.DBNull.Value == drv["OutStockStatus"] ? (short)0 : Convert.ToInt16(drv["OutStockStatus"]);

            decimal decBillAmount = System.DBNull.Value == drv["SNQty"] ? 0 : Convert.ToDecimal(drv["SNQty"]);

            decimal decOriInvoiceAmount = System.DBNull.Value == drv["OriginalInvoiceAmount"] ? 0 : Convert.ToDecimal(drv["OriginalInvoiceAmount"]);
            decimal decOutStockedQty = System.DBNull.Value == drv["OutStockedQty"] ? 0 : Convert.ToDecimal(drv["OutStockedQty"]);
            decimal decInStockedQty = System.DBNull.Value == drv["InStockedQty"] ? 0 : Convert.ToDecimal(drv["InStockedQty"]);

            // Example: SNQty 10 and InStockedQty 4 give 6 not yet in stock. The result goes
            // negative if more was stocked than SNQty.
            decimal decNotInStockedQty = decBillAmount - decInStockedQty;
            decimal decNotOutStockedQty = decBillAmount - decOutStockedQty;

            decimal decOriReceivedAmount = System.DBNull.Value == drv["OriginalGenReceivedAmount"] ? 0 : Convert.ToDecimal(drv["OriginalGenReceivedAmount"]);
            // Example: invoice 500 and received 320 give 180 still to receive.
            decimal decNotReceivedAmount = decOriInvoiceAmount - decOriReceivedAmount;
        }

        private void luGatheringStatus_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                e.CriteriaCustomer = "FieldName='GatheringStatus'";
            }
            catch (Exception ex) { ex.DealWithError(); }
        }
    }
}
