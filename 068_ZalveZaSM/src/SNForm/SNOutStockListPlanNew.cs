/*
 * A user control that lists the serial numbers of one delivery detail line in a checkbox ListView
 * and records the user's ticks as changes against a saved selection. The constructor takes three
 * lists from the shared data row, loads the serial rows for the line's invoice detail, and only
 * then attaches the check handler. Each tick or untick updates the add and delete lists, writes
 * them and a derived count back into the same row, and raises TSItemChecked. An item whose Tag is
 * an empty string cannot stay checked.
 */
namespace ZalveZa.SM.SNForm
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using ZalveZa.Helper;
    using ZalveZa.PageCommon;
    using ZalveZa.UIControl;

    /// <summary>
    /// 订单发货明细SN套的控件
    /// </summary>
    public partial class SNOutStockListPlanNew : UserControl
    {
        public TSPopupContainer mPopup;
        private List<string> lstInitSelect;
        private TSDataGridViewTextBoxCell cell;
        private DataGridViewRow mRow;
        public event TSObjectEventHandle TSItemChecked;
        /// <summary>
        /// Serials checked now that were not in lstSelect.
        /// </summary>
        private List<string> lstAdd;
        /// <summary>
        /// Serials in lstSelect that are now unchecked.
        /// </summary>
        private List<string> lstDelete;
        /// <summary>
        /// The selection already saved in the row; the handler reads it but never changes it.
        /// </summary>
        private List<string> lstSelect;
        private DataRow drSkin;
        private long ID;

        /// <summary>
        /// 构造SN选择控件
        /// </summary>
        /// <param name="dgvc">当前单元格</param>
        /// <param name="dgvr">当前发货明细行</param>
        /// <param name="drSN">保存SN选择情况的数据行</param>
        public SNOutStockListPlanNew(TSDataGridViewTextBoxCell dgvc, DataGridViewRow dgvr, DataRow drSN)
        {
            this.cell = dgvc;
            this.mRow = dgvr;
            this.drSkin = drSN;
            this.ID = Convert.ToInt64(dgvr.Cells["OutStockDetailID"].Value);
            // The `as` cast keeps the same list objects held by the row, so later edits to these
            // fields are edits to the row's lists.
            if (this.drSkin["lstSelect"] != null) this.lstSelect = this.drSkin["lstSelect"] as List<string>;
            if (this.drSkin["lstAdd"] != null) this.lstAdd = this.drSkin["lstAdd"] as List<string>;

            if (this.drSkin["lstDelete"] != null) this.lstDelete = this.drSkin["lstDelete"] as List<string>;

            // Must run before InitLvSNData, because lvSN is created here.
            this.InitializeComponent();
            long invid = Convert.ToInt64(dgvr.Cells["InvoiceDetailID"].Value);
            this.InitLvSNData(invid);
            lvSN.Columns.Add("选择", 35);
            lvSN.Columns.Add("条码", 90);
            lvSN.Columns.Add("名称", 60);
            lvSN.Columns.Add("状态", 80);
            lvSN.Columns.Add("库位", 40);        
            // Attached after loading, so items pre-checked during InitLvSNData do not touch the
            // lists or raise TSItemChecked.
            this.lvSN.ItemChecked += new ItemCheckedEventHandler(lvSN_ItemChecked);
        }

        /// <summary>
        /// 选择或者不选择当前checkbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvSN_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            try 
	        {	        
		        var sn = e.Item.Tag.ToString();
                // The handler is detached while Checked is reset, so the reset does not re-enter
                // this method.
                if (sn == "")
                {
                    //不可选择的SN
                    this.lvSN.ItemChecked -= new ItemCheckedEventHandler(lvSN_ItemChecked);
                    e.Item.Checked = false;
                    this.lvSN.ItemChecked += new ItemCheckedEventHandler(lvSN_ItemChecked);
                }
		        else if(e.Item.Checked)
                {
                    // A ticked serial that is already saved needs no change, so it is taken out of
                    // both pending lists; otherwise it becomes a pending add.
                    if (this.lstSelect.Contains(sn))
                    {
                        if (this.lstAdd.Contains(sn))
                            this.lstAdd.Remove(sn);
                        if (this.lstDelete.Contains(sn))
                            this.lstDelete.Remove(sn);
                    }
                    else
                    {
                        if (this.lstDelete.Contains(sn))
                            this.lstDelete.Remove(sn);
                        if (!this.lstAdd.Contains(sn))
                            this.lstAdd.Add(sn);
                    }
                }
                else
                {
                    // An unticked saved serial becomes a pending delete; an unsaved one is simply
                    // dropped from both lists.
                    if (this.lstSelect.Contains(sn))
                    {
                        if (this.lstAdd.Contains(sn))
                            this.lstAdd.Remove(sn);
                        if (!this.lstDelete.Contains(sn))
                            this.lstDelete.Add(sn);
                    }
                    else
                    {
                        if (this.lstAdd.Contains(sn))
                            this.lstAdd.Remove(sn);
                        if (this.lstDelete.Contains(sn))
                            this.lstDelete.Remove(sn);
                    }
                }

                // Example: lstSelect {A,B}, tick C, untick A gives lstAdd {C}, lstDelete {A}, so 2
                // + 1 - 1 = 2.
                this.drSkin["SelectSNQty"] = this.lstSelect.Count + this.lstAdd.Count - this.lstDelete.Count;
                this.drSkin["lstSelect"] = this.lstSelect;
                this.drSkin["lstAdd"] = this.lstAdd;
                this.drSkin["lstDelete"] = this.lstDelete;

                TSObjectEventArgs args = new TSObjectEventArgs();
                this.OnTSItemChecked(args);
	        }
	        catch(Exception exp)
	        {
                // Any exception goes to WinFunction.DealWithError instead of leaving the event
                // handler.
                WinFunction.DealWithError(exp);
	        }
        }

        /// <summary>
        /// True when every item with a non-empty Tag is checked; greyed items are skipped, and an
        /// empty list gives true.
        /// </summary>
        private bool GetAllChecked()
        {
            bool allChecked = true;
            foreach(ListViewItem lvi in lvSN.Items)
            {
                if (!lvi.Checked)
                {
                    if (lvi.Tag.ToString() != "")
                    {
                        allChecked = false;
                        break;
                    }
                }
            }
            return allChecked;
        }

        protected virtual void OnTSItemChecked(TSObjectEventArgs e)
        {
            // Raises the event only when something has subscribed.
            if (TSItemChecked != null) this.TSItemChecked(this, e);
        }
  
        /// <summary>
        /// 加载发货明细对应的SN列表
        /// </summary>
        private void InitLvSNData(long invid )
        {
            // Fetches the serial rows filtered by the given invoice detail id.
            DataView dv = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1013300, "InvoiceDetailID=" + invid) as DataView;
         
            // Any serial in this list, fetched for invid and this line's ID, is greyed out below.
            var lstOComSN = SNManagerHelper.GetOtherOutStockDetailSN(invid, ID);
            foreach (DataRowView drv in dv)
            {
                int snStatus = Convert.ToInt16(drv["SNStatus"]);
                // A null outbound status counts as 0, shown as not yet arranged.
                int outStockStatus = Convert.ToInt32(drv["SNOuStockStatus"] == System.DBNull.Value ? (object)0 : drv["SNOuStockStatus"]);
                ListViewItem lvi = new ListViewItem("");
                var sn = drv["SNCode"].ToString();
                lvi.Tag = sn;
                lvi.SubItems.Add(sn);
                lvi.SubItems.Add(drv["SNName"].ToString());
                // Pre-checked when it is saved or pending add, unless it is pending delete.
                if ((lstSelect.Contains(sn) || lstAdd.Contains(sn)) && !lstDelete.Contains(sn))
                {
                    lvi.Checked = true;
                }

                switch (outStockStatus)
                {
                    case 0:
                        lvi.SubItems.Add("未安排发货");
                        break;
                    case 1:
                        // For status 1 with a unit status above 3, a blank status text is added so
                        // the location stays in its own column.
                        if (snStatus == 3)
                            lvi.SubItems.Add("已安排发货并已入库");
                        else if (snStatus < 3)
                            lvi.SubItems.Add("已安排发货,但未入库");
                        else
                            lvi.SubItems.Add("");
                        break;
                    case 2:
                        lvi.SubItems.Add("已发货");
                        // Status 2, 3 and any unlisted status clear the Tag and grey the item, so
                        // the handler will uncheck it.
                        lvi.Tag = "";
                        lvi.ForeColor = Color.Gray;
                        break;
                    case 3:
                        lvi.SubItems.Add("已确认发货");
                        lvi.Tag = "";
                        lvi.ForeColor = Color.Gray;
                        break;
                    default:
                        lvi.Tag = "";
                        lvi.ForeColor = Color.Gray;
                        break;
                }

                // Applied after the status switch, so it overrides a selectable status 0 or 1.
                if (lstOComSN.Contains(sn))
                {
                    //库存SN已被其他发货明细占用
                    lvi.Tag = "";
                    lvi.ForeColor = Color.Gray;
                }

                // TrimEnd with an empty char array removes trailing whitespace.
                lvi.SubItems.Add(drv["ItemLocationNCodeName"].ToString().TrimEnd(new char[]{}));
                this.lvSN.Items.Add(lvi);
            }
        }
    }
}
