/*
 * Shows the serial codes of one invoice detail in a checkbox list so the user can pick which codes
 * to schedule for shipping. The constructor reads two config values, fills the list from a view
 * query in DataBind, and sets the prompt text for the status mode. Each check change goes through
 * listSNInPlan_ItemChecked. It updates the list passed in by the caller, writes the count into the
 * clicked grid cell's button text, and raises TSItemChecked with the row, an all-checked flag and
 * the list.
 */
#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.AppConfig;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.UIControl;

#endregion

namespace ZalveZa.SM.SNForm
{
    /// <summary>
    /// 发货条码显示Control
    /// </summary>
    public partial class SNOutStockPlan : UserControl
    {
        //存放popup container
        public TSPopupContainer mPopup;
        
        //安排发货状态标志
        List<string> lstSNPlan;
        
        //条码选择Item
        TSDataGridViewTextBoxCell _dgvc;

        //安排发货.
        DataGridViewRow _dgvr;

        /// <summary>
        /// 按钮Click触发事件类
        /// </summary>
        public event TSObjectEventHandle TSItemChecked;

        /// <summary>
        /// 出货状态是否提示，是否能选择
        /// </summary>
        long tIsSNStatus=1;

        /// <summary>
        /// 正式业务单号是否含SN码
        /// </summary>
        long tSMInvoiceHeader4OutStockType;

        /// <summary>
        /// SKU条码列表
        /// </summary>
        /// <param name="lInvoiceDetailID">InvoiceDetailID</param>
        /// <param name="lstSNPlan">已安排发货条码list</param>
        /// <param name="dgvc">鼠标单击的单元格</param>
        /// <param name="dgvr">鼠标单击的行</param>
        public SNOutStockPlan(long lInvoiceDetailID, List<string> lstSNPlan, TSDataGridViewTextBoxCell dgvc, DataGridViewRow dgvr)
        {
            InitializeComponent();

            // Mode 1 is set before the config read. Modes 2 and 3 make unstored codes
            // unselectable, both in DataBind and in the check handler.
            tIsSNStatus = 1;//默认未入库/已发货提示
            AppConfig.Settings.GetConfigValue("SMNotInStockOrderIsToSend", ref tIsSNStatus);
            //是否SM下单出货不入库条码都安排发货
            AppConfig.Settings.GetConfigValue("SMInvoiceHeader4OutStockType", ref tSMInvoiceHeader4OutStockType);
            // The cell and row are kept so the check handler can update the cell's button text and
            // return the row in the event arguments.
            _dgvc = dgvc;
            _dgvr = dgvr;

            // The list is stored by reference, not copied, so every add or remove made by the
            // handler is seen by the caller.
            this.lstSNPlan = lstSNPlan;

            // Column order matters: the status text lands in SubItems[3], which the check handler
            // reads to find unstored codes.
            listSNInPlan.Columns.Add("选择", 35);
            listSNInPlan.Columns.Add("条码", 90);
            listSNInPlan.Columns.Add("名称", 60);
            listSNInPlan.Columns.Add("状态", 80);
            listSNInPlan.Columns.Add("库位", 40);

            this.DataBind(lInvoiceDetailID, lstSNPlan);
            listSNInPlan.ItemChecked += new ItemCheckedEventHandler(listSNInPlan_ItemChecked);

            // Any mode other than 1, 2 or 3 leaves the prompt at the empty text set in
            // InitializeComponent.
            switch (tIsSNStatus)
            {
                case 1:
                   this.lb_prompt.Text = "请选择需要入库的条码。";
                    break;
                case 2:
                    this.lb_prompt.Text = "未入库条码不能选择（系统管理设定）。";
                    break;
                case 3:
                    this.lb_prompt.Text = "并未入库条码不提示数量且不能选择（系统管理设定）。";
                    break;
            }

        }

        /// <summary>
        /// 按钮Click
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnItemChecked(TSObjectEventArgs e)
        {
            if (TSItemChecked != null)
            {
                TSItemChecked(this, e);
            }
        }

        void listSNInPlan_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            try
            {
                // The handler is detached while it runs, so setting e.Item.Checked below does not
                // re-enter it. The finally block attaches it again on every path, including the
                // early return.
                listSNInPlan.ItemChecked -= new ItemCheckedEventHandler(listSNInPlan_ItemChecked);
                if (tIsSNStatus == 2 || tIsSNStatus == 3)
                {
                    // In modes 2 and 3 a check on a 未入库 row is undone, and the method returns
                    // before the list, the cell text or the event are touched.
                    if (e.Item.SubItems[3].Text == "未入库")
                    {
                        e.Item.Checked = false;
                        return;
                    }
                }


                //记录已选SN码
                string tSNCode = e.Item.Tag.ToString();
                // An empty Tag marks a row that DataBind made unselectable, so any check on it is
                // reverted.
                if (tSNCode == "")
                {
                    e.Item.Checked = false;
                }
                else if (e.Item.Checked)
                {
                    // The Contains guard keeps the list free of duplicate codes.
                    if (!lstSNPlan.Contains(tSNCode))
                    {
                        lstSNPlan.Add(tSNCode);
                    }
                }
                else
                {
                    if (lstSNPlan.Contains(tSNCode))
                    {
                        lstSNPlan.Remove(tSNCode);
                    }
                }
                // The cell shows how many codes are scheduled; for example, three checked codes
                // give "3".
                _dgvc.CellButtonText = lstSNPlan.Count.ToString();

                // The all-checked flag is computed after the list update, so it reflects the
                // current check.
                bool tIsAllCheck = CheckedListSN();
                if (this.TSItemChecked != null)
                {
                    TSObjectEventArgs evt = new TSObjectEventArgs();
                    evt.ReturnObject1 = _dgvr;
                    evt.ReturnObject2 = tIsAllCheck;
                    evt.ReturnObject3 = lstSNPlan;
                    this.OnItemChecked(evt);
                }
            }
            catch (Exception ex)
            {
                // Errors are passed to WinFunction.DealWithError and not rethrown. The finally
                // block still reattaches the handler.
                WinFunction.DealWithError(ex);
            }
            finally
            {
                listSNInPlan.ItemChecked += new ItemCheckedEventHandler(listSNInPlan_ItemChecked);
            }
        }

        /// <summary>
        /// 条码绑定
        /// </summary>
        /// <param name="lInvoiceDetailID">InvoiceDetailID</param>
        /// <param name="lstGetSNPlan">已设置过的条码</param>
        private void DataBind(long lInvoiceDetailID, List<string> lstGetSNPlan)
        {
            //绑定条码列表
            DataView dvSN = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1013300, "InvoiceDetailID=" + lInvoiceDetailID);
            listSNInPlan.ItemChecked -= new ItemCheckedEventHandler(listSNInPlan_ItemChecked);
            foreach (DataRowView drSN in dvSN)
            {
                // SNStatus is only used when the code has no outgoing status: values below 3 show
                // 未入库, and anything else shows 已入库.
                int mSNStatus = System.Convert.ToInt16(drSN["SNStatus"]);
                // A null SNOuStockStatus is treated as 0, meaning nothing has been scheduled for
                // this code yet.
                int mSNOuStockStatus = System.Convert.ToInt32(drSN["SNOuStockStatus"] == DBNull.Value ? 0 : drSN["SNOuStockStatus"]);
                ListViewItem listviewitem = new ListViewItem("");
                // The Tag holds the code that the handler records. It is replaced by an empty
                // string when the row must not be selectable.
                listviewitem.Tag = drSN["SNCode"].ToString();
                listviewitem.SubItems.Add(drSN["SNCode"].ToString());
                listviewitem.SubItems.Add(drSN["SNName"].ToString());
                //SN码状态处理
                if (mSNOuStockStatus == 0)//未安排数量出货.
                {
                    if (mSNStatus < 3)
                    {
                        listviewitem.SubItems.Add("未入库");
                        if (tIsSNStatus == 3 || tIsSNStatus == 2)
                        {
                            //未入库条码不能选择(系统管理设定).
                            listviewitem.Checked = false;
                        }
                    }
                    else
                    {
                        listviewitem.SubItems.Add("已入库");
                    }
                }
                else
                {
                    if (mSNOuStockStatus == 1)
                    {
                        listviewitem.SubItems.Add("已安排发货");
                    }
                    else if (mSNOuStockStatus == 2)
                    {
                        listviewitem.SubItems.Add("已发货");
                    }
                    else if (mSNOuStockStatus == 3)
                    {
                        listviewitem.SubItems.Add("已确认发货");
                    }

                    //已安排发货但自动发货_正式业务单SN条码直接扣减出库。
                    if (tSMInvoiceHeader4OutStockType != 2 || mSNOuStockStatus != 1)
                    {
                        listviewitem.Tag = "";
                        listviewitem.ForeColor = System.Drawing.Color.Gray;
                    }
                }
                listviewitem.SubItems.Add(drSN["ItemLocationNCodeName"].ToString().TrimEnd());
                // Rows whose code is already in the caller's list start checked, so reopening the
                // control restores earlier choices.
                if (lstGetSNPlan.Contains(drSN["SNCode"].ToString()))
                {
                    listviewitem.Checked = true;
                }
                listSNInPlan.Items.Add(listviewitem);
            }
            listSNInPlan.ItemChecked += new ItemCheckedEventHandler(listSNInPlan_ItemChecked);

        }

        /// <summary>
        /// 如果有一个未打钩的则不是全挨全选
        /// </summary>
        /// <returns></returns>
        private bool CheckedListSN()
        {
            // Returns true when every selectable row is checked. Rows with an empty Tag are
            // skipped, so a list with no selectable rows also returns true.
            bool rtruechecked = true;
            foreach (ListViewItem item in this.listSNInPlan.Items)
            {
                if (item.Tag.ToString() == "")
                {
                    continue;
                }
                // The first unchecked selectable row decides the result, so the loop stops there.
                if (!item.Checked)
                {
                    rtruechecked = false;
                    break;
                }
            }

            return rtruechecked;
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Designer-created components are released only on an explicit dispose, and the base
            // class then disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.listSNInPlan = new System.Windows.Forms.ListView();
            this.lb_prompt = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // listSNInPlan
            // 
            this.listSNInPlan.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listSNInPlan.CheckBoxes = true;
            this.listSNInPlan.Dock = System.Windows.Forms.DockStyle.Top;
            this.listSNInPlan.FullRowSelect = true;
            this.listSNInPlan.Location = new System.Drawing.Point(0, 0);
            this.listSNInPlan.Name = "SNInPlan";
            this.listSNInPlan.Size = new System.Drawing.Size(324, 284);
            this.listSNInPlan.TabIndex = 0;
            this.listSNInPlan.UseCompatibleStateImageBehavior = false;
            this.listSNInPlan.View = System.Windows.Forms.View.Details;
            // 
            // lb_prompt
            // 
            this.lb_prompt.AutoSize = true;
            this.lb_prompt.Dock = System.Windows.Forms.DockStyle.Top;
            this.lb_prompt.Location = new System.Drawing.Point(0, 284);
            this.lb_prompt.Name = "lb_prompt";
            this.lb_prompt.Size = new System.Drawing.Size(41, 12);
            this.lb_prompt.TabIndex = 1;
            this.lb_prompt.Text = "";
            // 
            // SNOutStockPlan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lb_prompt);
            this.Controls.Add(this.listSNInPlan);
            this.Name = "SNOutStockPlan";
            this.Size = new System.Drawing.Size(324, 301);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region 控件
        /// <summary>
        /// This container is used only by Dispose. InitializeComponent never assigns it, so it
        /// stays null unless set elsewhere.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ListView listSNInPlan;
        private Label lb_prompt;
        #endregion

    }
}
