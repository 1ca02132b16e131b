/*
 * Shows the serial-numbered items of one invoice detail in a checkbox list so the user can pick
 * which serials to ship. The constructor keeps the caller's list of planned codes and the owning
 * grid cell and row, then fills the list from a view query. Each check change updates that shared
 * list in place and writes its count onto the owner cell's button text. It then raises
 * TSItemChecked with the row and whether every selectable item is checked.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using ZalveZa.PageCommon;
using ZalveZa.Helper;
using ZalveZa.UIControl;
using System.Data;
using System.ComponentModel;

namespace ZalveZa.SM.SNForm
{
    public class SNOutStockFact : UserControl
    {
        public TSPopupContainer mPopup;
        private ZalveZa.UIControl.TSDataGridViewTextBoxCell mPopupOwner
        ;
        private DataGridViewRow mPopupOwnerRow;
        /// <summary>
        /// This is the same list object the caller passed in, so each add or remove here is visible
        /// to the caller.
        /// </summary>
        private List<string> mlstSNCode;
        private System.ComponentModel.IContainer components = null;
        private ListView lvSN;
        public event TSObjectEventHandle TSItemChecked;
        public SNOutStockFact(long lInvoiceDetailID, List<string> lstSNPlan, ZalveZa.UIControl.TSDataGridViewTextBoxCell dgvc, DataGridViewRow dgvr)
        {
            InitializeComponent();
            this.mPopupOwner = dgvc;
            this.mPopupOwnerRow = dgvr;
            this.mlstSNCode = lstSNPlan;

            lvSN.Columns.Add("选择", 35);
            lvSN.Columns.Add("条码", 90);
            lvSN.Columns.Add("名称", 55);
            lvSN.Columns.Add("状态", 130);
            lvSN.Columns.Add("库位", 40);

            // The handler is attached before FillSN, but FillSN detaches it while pre-checking
            // planned codes, so filling raises no events.
            this.lvSN.ItemChecked += new ItemCheckedEventHandler(lvSN_ItemChecked);
            FillSN(lInvoiceDetailID, lstSNPlan);
        }

        protected virtual void OnItemChecked(TSObjectEventArgs e)
        {
            if (this.TSItemChecked != null)
            {
                this.TSItemChecked(this, e);
            }
        }

        private void lvSN_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            try
            {
                // Tag holds the serial code for selectable rows and an empty string for greyed
                // rows, as FillSN sets it.
                string strSNCode = e.Item.Tag.ToString();
                bool bAllChecked;
                if (strSNCode != "")
                {
                    if (e.Item.Checked == true)
                    {
                        if (!mlstSNCode.Contains(strSNCode))
                        {
                            mlstSNCode.Add(strSNCode);
                        }
                    }
                    else
                    {
                        if (mlstSNCode.Contains(strSNCode))
                        {
                            mlstSNCode.Remove(strSNCode);
                        }
                    }
                }
                else
                {
                    // A greyed row's code is read from the second column instead; the uncheck runs
                    // with the handler detached so it does not re-enter this method.
                    mlstSNCode.Remove(e.Item.SubItems[1].Text);
                    lvSN.ItemChecked -= new ItemCheckedEventHandler(lvSN_ItemChecked);
                    e.Item.Checked = false;
                    lvSN.ItemChecked += new ItemCheckedEventHandler(lvSN_ItemChecked);
                }
                // The button text is the number of chosen codes; for example, three codes in the
                // list show "3".
                this.mPopupOwner.CellButtonText = this.mlstSNCode.Count.ToString();
                bAllChecked = IsAllChecked();
                TSObjectEventArgs ea = new TSObjectEventArgs();
                ea.ReturnObject1 = mPopupOwnerRow;
                ea.ReturnObject2 = bAllChecked;
                this.OnItemChecked(ea);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void FillSN(long lInvoiceDetailID, List<string> lstSNPlan)
        {
            // The query is filtered by the invoice detail ID, so only that detail's serials are
            // listed.
            DataView dvCommodityFIFOSummary = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1013300, "InvoiceDetailID=" + lInvoiceDetailID);
            lvSN.ItemChecked -= new ItemCheckedEventHandler(this.lvSN_ItemChecked);
            foreach (DataRowView dr in dvCommodityFIFOSummary)
            {
                short ssnStatus = Convert.ToInt16(dr["SNStatus"]);
                // A null outbound status counts as 0, which is the "not arranged" case below.
                int ssnOutStockStatus = Convert.ToInt32(dr["SNOuStockStatus"] == DBNull.Value ? 0 : dr["SNOuStockStatus"]);
                ListViewItem lvi = new ListViewItem("");
                lvi.Tag = dr["SNCode"].ToString();
                lvi.SubItems.Add(dr["SNCode"].ToString());
                lvi.SubItems.Add(dr["SNName"].ToString());
                // The check is set before the status branch, so a planned code stays checked even
                // when the row is then greyed out.
                if (lstSNPlan.Contains(dr["SNCode"].ToString()))
                {
                    lvi.Checked = true;
                }
                // Rows not yet arranged for shipping get an empty Tag and grey text, which makes
                // them unselectable and excluded from IsAllChecked.
                if (ssnOutStockStatus == 0)
                {
                    lvi.SubItems.Add("未安排发货");
                    lvi.Tag = "";
                    lvi.ForeColor = System.Drawing.Color.Gray;
                }
                else if (ssnOutStockStatus == 1)
                {
                    // Under status 1, ssnStatus values above 3 add a blank status text, so the
                    // location stays in its own column.
                    if (ssnStatus < 3)
                    {
                        lvi.SubItems.Add("已安排发货,但未入库");

                    }
                    else if (ssnStatus == 3)
                    {
                        lvi.SubItems.Add("已安排发货并已入库");
                    }
                    else
                    {
                        lvi.SubItems.Add("");
                    }
                }
                else
                {
                    // Status 2 or 3 adds its own text; any other value adds none, so the location
                    // text lands in the status column. All of these rows are greyed with an empty
                    // Tag.
                    if (ssnOutStockStatus == 2)
                    {
                        lvi.SubItems.Add("已发货");
                    }
                    else if (ssnOutStockStatus == 3)
                    {
                        lvi.SubItems.Add("已确认发货");
                    }
                    lvi.Tag = "";
                    lvi.ForeColor = System.Drawing.Color.Gray;
                }
                // Trailing spaces are trimmed from the location name before it is shown.
                lvi.SubItems.Add(dr["ItemLocationNCodeName"].ToString().TrimEnd());
                this.lvSN.Items.Add(lvi);
            }
            this.lvSN.ItemChecked += new ItemCheckedEventHandler(this.lvSN_ItemChecked);
        }

        /// <summary>
        /// Returns true only when every row with a non-empty Tag is checked; with no selectable
        /// rows it returns true.
        /// </summary>
        private bool IsAllChecked()
        {
            bool bresult = true;

            foreach (ListViewItem li in lvSN.Items)
            {
                if (li.Tag.ToString() != "")
                {
                    if (li.Checked == false)
                        bresult = false;
                }
            }
            return bresult;
        }

        /// <summary>
        /// 清除资源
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
        /// The list fills the control and shows checkboxes in details view, which the column setup
        /// and check handling in the constructor rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvSN = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            this.lvSN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvSN.CheckBoxes = true;
            this.lvSN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvSN.FullRowSelect = true;
            this.lvSN.Location = new System.Drawing.Point(0, 0);
            this.lvSN.Name = "lvSN";
            this.lvSN.Size = new System.Drawing.Size(309, 284);
            this.lvSN.TabIndex = 0;
            this.lvSN.UseCompatibleStateImageBehavior = false;
            this.lvSN.View = System.Windows.Forms.View.Details;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvSN);
            this.Name = "SNOutStockFact";
            this.Size = new System.Drawing.Size(350, 284);
            this.ResumeLayout(false);
        }
    }
}
