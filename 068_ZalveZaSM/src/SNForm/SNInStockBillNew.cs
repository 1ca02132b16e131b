/*
 * Shows the serial numbers of one invoice line in a checkbox list and keeps a caller-supplied list
 * of chosen serials in step with the ticks. The constructor loads the rows through FillsnInfo and
 * only then attaches lvSN_ItemChecked. Each user tick or untick edits the shared list, writes its
 * count onto the grid cell's button and raises TSItemChecked with the grid row and a flag saying
 * whether every selectable serial is ticked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using TSConstants = CYSAREX.DWPUB.Contants;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.UIControl;

namespace ZalveZa.SM.SNForm
{
    public class SNInStockBillNew : UserControl
    {
        /// <summary>
        /// The same list object the caller passed in, not a copy, so adds and removes here are
        /// visible to the caller.
        /// </summary>
        private List<string> m_lstSNPlan;
        private TSDataGridViewTextBoxCell dgvc;
        private DataGridViewRow m_dgvr;
        public event TSObjectEventHandle TSItemChecked;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView lvSN;

        public TSPopupContainer mPopup;
        public SNInStockBillNew(long lInvoiceDetailID, List<string> lstSNPlan, TSDataGridViewTextBoxCell dgvc, DataGridViewRow dgvr)
        {
            InitializeComponent();
            this.dgvc = dgvc;
            this.m_dgvr = dgvr;
            m_lstSNPlan = lstSNPlan;

            lvSN.Columns.Add("条码", 90);
            lvSN.Columns.Add("名称", 60);
            lvSN.Columns.Add("状态", 50);
            lvSN.Columns.Add("成品库位", 70);
            lvSN.ItemChecked += new ItemCheckedEventHandler(lvSN_ItemChecked);


            FillsnInfo(lInvoiceDetailID, lstSNPlan);
        }

        void lvSN_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            try
            {
                // An empty tag marks a row FillsnInfo made unselectable.
                string strSNCode = e.Item.Tag.ToString();
                if (strSNCode == "")
                {
                    // The handler is detached while the row is unticked, so the programmatic
                    // change does not run this handler again.
                    lvSN.ItemChecked -= new ItemCheckedEventHandler(lvSN_ItemChecked);
                    e.Item.Checked = false;
                    lvSN.ItemChecked += new ItemCheckedEventHandler(lvSN_ItemChecked);
                }
                else if (e.Item.Checked)
                {
                    if (!m_lstSNPlan.Contains(strSNCode))
                    {
                        m_lstSNPlan.Add(strSNCode);
                    }
                }
                else if (m_lstSNPlan.Contains(strSNCode))
                {
                    m_lstSNPlan.Remove(strSNCode);
                }
                // For example, if two serials were already planned and one more is ticked, the
                // cell button shows "3".
                dgvc.CellButtonText = m_lstSNPlan.Count.ToString();

                bool blnOverAllot = IfOverAllot();
                TSObjectEventArgs objTemp = new TSObjectEventArgs();
                objTemp.ReturnObject1 = m_dgvr;
                // ReturnObject2 carries the result of IfOverAllot.
                objTemp.ReturnObject2 = blnOverAllot;
                OnItemChecked(objTemp);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        protected virtual void OnItemChecked(TSObjectEventArgs e)
        {
            if (TSItemChecked != null)
            {
                TSItemChecked(this, e);
            }
        }

        /// <summary>
        /// Loads the serials for one invoice line. Rows whose serial is already in snplan are
        /// pre-checked here.
        /// </summary>
        private void FillsnInfo(Int64 InvoiceDetailID, List<string> snplan)
        {
            // The query is identified by a number and filtered by the invoice line id.
            DataView dvSNInfo = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1013300, "InvoiceDetailID=" + InvoiceDetailID);
            // Detached so the handler does not run while rows are added; it is reattached at the
            // end.
            lvSN.ItemChecked -= new ItemCheckedEventHandler(lvSN_ItemChecked);
            foreach (DataRowView dataRowView in dvSNInfo)
            {
                int ints = Convert.ToInt16(dataRowView["SNStatus"]);
                int intss = Convert.ToInt32(dataRowView["SNOuStockStatus"] == DBNull.Value ? 0 : dataRowView["SNOuStockStatus"]);
                ListViewItem lvi = new ListViewItem(dataRowView["SNCode"].ToString());
                lvi.Tag = dataRowView["SNCode"].ToString();
                lvi.SubItems.Add(dataRowView["SNName"].ToString());
                // Rows whose status is below 3 get an empty tag, so they cannot be ticked and are
                // never pre-checked.
                if (ints < 3)
                {
                    lvi.SubItems.Add("未入库");
                    lvi.Tag = "";
                }
                else if (ints == 3)
                {
                    lvi.SubItems.Add("已入库");
                    // Statuses 3, 4 and 6 or above are greyed out; status 5 keeps the default
                    // colour.
                    lvi.ForeColor = Color.Gray;
                }
                else if (ints == 4)
                {
                    lvi.SubItems.Add("已安排发货");
                    lvi.ForeColor = Color.Gray;
                }
                else if (ints == 5)
                {
                    lvi.SubItems.Add("发货未确认");
                }
                else
                {
                    lvi.SubItems.Add("已确认");
                    lvi.ForeColor = Color.Gray;
                }
                lvi.SubItems.Add(dataRowView["ItemLocationNCodeName"].ToString());
                // Only rows with a non-empty tag whose serial is in snplan are pre-checked.
                if (lvi.Tag.ToString() != "" && snplan.Contains(lvi.Tag.ToString()))
                {
                    lvi.Checked = true;
                }
                lvSN.Items.Add(lvi);
            }
            lvSN.ItemChecked += new ItemCheckedEventHandler(lvSN_ItemChecked);
        }

        /// <summary>
        /// Returns true only when every row with a non-empty tag is ticked. For example, three
        /// selectable rows with two ticked give false. With no selectable rows it returns true.
        /// </summary>
        private bool IfOverAllot()
        {
            bool result = true;
            foreach (ListViewItem item in this.lvSN.Items)
            {
                if (item.Tag.ToString() != "")
                {
                    if (!item.Checked)
                        result = false;
                }
            }
            return result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lvSN = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // lvSN
            // 
            this.lvSN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvSN.CheckBoxes = true;
            this.lvSN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvSN.FullRowSelect = true;
            this.lvSN.Location = new System.Drawing.Point(0, 0);
            this.lvSN.Name = "lvSN";
            this.lvSN.Size = new System.Drawing.Size(285, 284);
            this.lvSN.TabIndex = 1;
            this.lvSN.UseCompatibleStateImageBehavior = false;
            this.lvSN.View = System.Windows.Forms.View.Details;
            // 
            // SNInStockBillNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.lvSN);
            this.Name = "SNInStockBillNew";
            this.Size = new System.Drawing.Size(285, 284);
            this.ResumeLayout(false);
        }
    }
}
