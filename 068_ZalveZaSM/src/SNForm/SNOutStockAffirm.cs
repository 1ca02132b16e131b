/*
 * Shows a checkable list of serial codes for one invoice detail, loaded from a view query and
 * labeled by outstock status; only rows with outstock status 2 stay selectable. Checking or
 * unchecking a row adds or removes its code in the plan list the caller passed in, writes the code
 * count to the grid cell's button text, and raises TSItemChecked. The event carries the grid row
 * and whether every selectable row is checked. The handler is detached while rows are loaded, so
 * preset checks do not fire it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.UIControl;
using ZalveZa.PageCommon;

namespace ZalveZa.SM.SNForm
{
    /// <summary>
    /// 2017/7/24 车间确认发货界面
    /// </summary>
    public partial class SNOutStockAffirm : UserControl
    {
        public TSPopupContainer mPopup = null;

        /// <summary>
        /// Raised after each check change; ReturnObject1 is the grid row and ReturnObject2 is the
        /// result of CheckAll.
        /// </summary>
        public event TSObjectEventHandle TSItemChecked;

        private List<string> mSNCodes = null;
        private TSDataGridViewTextBoxCell mdgvc = null;
        private DataGridViewRow mdgvr = null;

        public SNOutStockAffirm(long lInvoiceDetailID, List<string> lstSNPlan, TSDataGridViewTextBoxCell dgvc, DataGridViewRow dgvr)
        {
            InitializeComponent();
            mdgvc = dgvc;
            mdgvr = dgvr;

            // This is the caller's own list object, so additions and removals made here are
            // visible to the caller.
            mSNCodes = lstSNPlan;
            lvSN.Columns.Add("选择", 50);
            lvSN.Columns.Add("条码", 90);
            lvSN.Columns.Add("名称", 60);
            lvSN.Columns.Add("状态", 50);

            // Attached before BindSN, which detaches it itself while it adds items.
            lvSN.ItemChecked += LvSN_ItemChecked;
            BindSN(lInvoiceDetailID, lstSNPlan);
        }

        private void LvSN_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            try
            {
                string text = e.Item.Tag.ToString();
                // An empty Tag marks a non-selectable row, and its check is undone. The handler is
                // detached during the undo so that setting Checked does not re-enter this method.
                if (text == "")
                {
                    lvSN.ItemChecked -= LvSN_ItemChecked;
                    e.Item.Checked = false;
                    lvSN.ItemChecked += LvSN_ItemChecked;
                }
                else if (e.Item.Checked == true)
                {
                    // The Contains test keeps a code from being added twice.
                    if (!mSNCodes.Contains(text))
                    {
                        mSNCodes.Add(text);
                    }
                }
                else if (mSNCodes.Contains(text))
                {
                    mSNCodes.Remove(text);
                }

                // For example, three chosen codes show 3 on the cell button.
                mdgvc.CellButtonText = mSNCodes.Count.ToString();

                bool bCheckAll = CheckAll();
                TSObjectEventArgs te = new TSObjectEventArgs();
                te.ReturnObject1 = mdgvr;
                te.ReturnObject2 = bCheckAll;
                OnItemChecked(te);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        protected virtual void OnItemChecked(TSObjectEventArgs e)
        {
            if (this.TSItemChecked != null)
            {
                this.TSItemChecked(this, e);
            }
        }

        //绑定列表
        private void BindSN(long lInvoiceDetailID,List<string> lstSNPlan)
        {
            // Each row supplies SNCode, SNName, SNStatus and the outstock status for this invoice
            // detail.
            System.Data.DataView dv = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1013300, "InvoiceDetailID=" + lInvoiceDetailID);
            lvSN.ItemChecked -= LvSN_ItemChecked;
            foreach (System.Data.DataRowView drv in dv)
            {
                int iSNStatus = Convert.ToInt16(drv["SNStatus"]);
                ListViewItem item = new ListViewItem("");
                // A null outstock status counts as 0.
                int iSNOutStock = Convert.ToInt32(drv["SNOuStockStatus"] == DBNull.Value ? 0 : drv["SNOuStockStatus"]);

                //条码、名称、状态
                item.Tag = drv["SNCode"].ToString();
                item.SubItems.Add(drv["SNCode"].ToString());
                item.SubItems.Add(drv["SNName"].ToString());
                // Codes already in the plan start checked, even on gray rows, because the handler
                // is detached at this point.
                if (lstSNPlan.Contains(drv["SNCode"].ToString()))
                {
                    item.Checked = true;
                }
                // Only status 2 keeps the code in Tag. Statuses 0, 1 and 3 or higher clear it and
                // gray the row. With status 1, an SNStatus above 3 adds no status text.
                if (iSNOutStock == 0)
                {
                    item.SubItems.Add("未安排发货");
                    item.Tag = "";
                    item.ForeColor = System.Drawing.Color.Gray;
                }
                else if (iSNOutStock == 1)//安排了发货
                {
                    if (iSNStatus < 3)
                    {                        
                        item.SubItems.Add("未入库未发货");
                    }
                    else if (iSNStatus == 3)//已入库
                    {
                        item.SubItems.Add("已入库未发货");
                    }
                    item.Tag = "";
                    item.ForeColor = System.Drawing.Color.Gray;
                }
                else if (iSNOutStock == 2)
                {
                    item.SubItems.Add("已发货未确认");
                }
                else
                {
                    item.SubItems.Add("已确认发货");
                    item.Tag = "";
                    item.ForeColor = System.Drawing.Color.Gray;
                }
                lvSN.Items.Add(item);
            }
            lvSN.ItemChecked += LvSN_ItemChecked;
        }

        //全选
        private bool CheckAll()
        {
            // Rows with an empty Tag are skipped, so a list with no selectable rows returns true.
            bool pdCheckAll = true;
            foreach (ListViewItem item in lvSN.Items)
            {
                if (item.Tag.ToString() != "")
                {
                    if (item.Checked == false)
                    {
                        pdCheckAll = false;
                    }
                }
            }
            return pdCheckAll;
        }

    }
}
