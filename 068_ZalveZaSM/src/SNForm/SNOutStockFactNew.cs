/*
 * Lets a user split one outbound-stock detail line into quantities per category in a small grid,
 * then reports the chosen amounts back to the screen that hosts it. The constructor builds the
 * grid. It loads one query row for the detail ID and adds a grid row for each category whose
 * required quantity is positive. Rows already held in the shared dictionary passed in start out
 * selected. Ticking a box or editing the current quantity writes into that dictionary under the
 * detail ID, puts the total on the host cell's button text, and raises TSCellItemChecked with the
 * host row and the dictionary.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using ZalveZa.PageCommon;
using ZalveZa.Helper;
using ZalveZa.UIControl;
namespace ZalveZa.SM.SNForm
{
    public class SNOutStockFactNew : UserControl
    {
        public TSPopupContainer mPopup;
        private List<string> mSNPlanList;
        /// <summary>
        /// Host grid cell whose CellButtonText receives the rounded total of the selected
        /// quantities.
        /// </summary>
        private TSDataGridViewTextBoxCell mdgvscrp;
        /// <summary>
        /// Host grid row, handed back as ReturnObject1 of every TSCellItemChecked event.
        /// </summary>
        private DataGridViewRow mdgvrscrp;

        /// <summary>
        /// Raised after a checkbox toggle or an accepted quantity edit; ReturnObject2 carries the
        /// all-rows-selected flag only on toggles.
        /// </summary>
        public event TSObjectEventHandle TSCellItemChecked;
        private DataGridView dgvscrp;
        /// <summary>
        /// Current-quantity value captured when the cell is clicked, used to restore the cell when
        /// an edit exceeds the required quantity.
        /// </summary>
        private decimal dOldValue;
        private long iOutStockDetailID;
        /// <summary>
        /// Outer key is the detail ID, inner key is a row's hidden ParamName, and the value is that
        /// row's current quantity; only selected rows get inner entries.
        /// </summary>
        private Dictionary<long, Dictionary<string, decimal>> dicscrp;

        /// <summary>
        /// Exposes the same dictionary instance the control edits, including one created on the
        /// first tick if none was passed in.
        /// </summary>
        public Dictionary<long, Dictionary<string, decimal>> DicSouce
        {
            get { return dicscrp; }
        }
        /// <summary>
        /// 发货界面带出计划到发货里
        /// </summary>
        /// <param name="lOutStockDetailID">发货明细ID</param>
        /// <param name="lstSNPlan">当前订单计划ID</param>
        /// <param name="dgvc">发货数单元格</param>
        /// <param name="dgvr">发货行datagridviewrow</param>
        /// <param name="dic">界面保存的发货用数</param>
        public SNOutStockFactNew(long lOutStockDetailID, List<string> lstSNPlan, TSDataGridViewTextBoxCell dgvc, DataGridViewRow dgvr, Dictionary<long, Dictionary<string, decimal>> dic)
        {
            InitializeComponent();
            mdgvscrp = dgvc;
            mdgvrscrp = dgvr;
            mSNPlanList = lstSNPlan;
            iOutStockDetailID = lOutStockDetailID;
            // Shared two-decimal format that shows 0 for empty cells, used by all quantity
            // columns.
            var columnStylescrp = new DataGridViewCellStyle();
            columnStylescrp.Format = "N2";
            columnStylescrp.NullValue = "0";
            dgvscrp = new DataGridView();
            dgvscrp.Size = new Size(324, 284);
            dgvscrp.Dock = DockStyle.Fill;
            dgvscrp.RowHeadersVisible = false;
            dgvscrp.AllowUserToAddRows = false;
            dgvscrp.AllowUserToDeleteRows = false;
            dgvscrp.BackgroundColor = Color.White;
            this.Controls.Add(dgvscrp);
            var cbscrp = new DataGridViewCheckBoxColumn();
            cbscrp.HeaderText = "选择";
            cbscrp.Name = "Z_Select";
            cbscrp.Width = 45;
            // Hidden column holding the source column name for each row; it serves as the inner
            // dictionary key.
            var psn = new DataGridViewTextBoxColumn();
            psn.HeaderText = "参数";
            psn.Name = "ParamName";
            psn.Width = 60;
            psn.ReadOnly = true;
            psn.Visible = false;
            var item = new DataGridViewTextBoxColumn();
            item.HeaderText = "类型";
            item.Name = "ItemType";
            item.Width = 60;
            item.ReadOnly = true;
            item.DataPropertyName = "ItemType";
            // Read-only required quantity, the upper bound enforced when the current quantity is
            // edited.
            var iarq = new DataGridViewTextBoxColumn();
            iarq.HeaderText = "需发货";
            iarq.Name = "FactSNQty";
            iarq.Width = 65;
            iarq.ReadOnly = true;
            iarq.DataPropertyName = "FactSNQty";
            iarq.DefaultCellStyle = columnStylescrp;
            var iilq = new DataGridViewTextBoxColumn();
            iilq.HeaderText = "已发货";
            iilq.Name = "PlanQty";
            iilq.Width = 65;
            iilq.ReadOnly = true;
            iilq.DataPropertyName = "PlanQty";
            iilq.Visible = false;
            iilq.DefaultCellStyle = columnStylescrp;
            // The only text column users can edit; it starts at the required quantity.
            var iilqs = new DataGridViewTextBoxColumn();
            iilqs.HeaderText = "当前发货";
            iilqs.Name = "NowPlanQty";
            iilqs.Width = 65;
            iilqs.DataPropertyName = "NowPlanQty";
            iilqs.DefaultCellStyle = columnStylescrp;

            dgvscrp.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            cbscrp,
            psn,
            item,
            iarq,
            iilq,
            iilqs
            });
            // Keeps the caller's reference rather than a copy, so edits made here reach the caller
            // directly.
            dicscrp = dic;
            // Rows are filled before the handlers below are attached, so loading values does not
            // fire CellValueChanged or rewrite the dictionary.
            this.GetSNPlan(lOutStockDetailID, dic);
            dgvscrp.CellClick += new DataGridViewCellEventHandler(dgvscrp_CellClick);
            dgvscrp.CellValueChanged += new DataGridViewCellEventHandler(dgvscrp_CellValueChanged);
            dgvscrp.CellContentClick += new DataGridViewCellEventHandler(dgvscrp_CellContentClick);

        }

        /// <summary>
        /// 复选框鼠标单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvscrp_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    object ecolnamescrp = dgvscrp.Columns[e.ColumnIndex].Name;

                    Dictionary<string, decimal> dic;
                    string sparamnamesncurr = dgvscrp["ParamName", e.RowIndex].Value.ToString();
                    // The negation means the add branch below runs when the checkbox's edited
                    // state is true, and the remove branch runs when it is false.
                    bool bchecksncurr = !Convert.ToBoolean(dgvscrp["Z_Select", e.RowIndex].EditedFormattedValue);
                    decimal decsnplanvalue = Convert.ToDecimal(dgvscrp["NowPlanQty", e.RowIndex].Value);

                    if (ecolnamescrp.Equals("Z_Select"))
                    {
                        if (!bchecksncurr)
                        {
                            // Created on demand so a first tick works when the caller passed no
                            // dictionary.
                            if (dicscrp == null)
                                dicscrp = new Dictionary<long, Dictionary<string, decimal>>();
                            if (!dicscrp.ContainsKey(iOutStockDetailID))
                            {
                                dic = new Dictionary<string, decimal>();
                                dic.Add(sparamnamesncurr, decsnplanvalue);
                                dicscrp.Add(iOutStockDetailID, dic);
                            }
                            else
                            {
                                dic = dicscrp[iOutStockDetailID];
                                // Ticking a row again overwrites its earlier quantity instead of
                                // adding a duplicate key.
                                if (dic.ContainsKey(sparamnamesncurr))
                                {
                                    dicscrp[iOutStockDetailID][sparamnamesncurr] = decsnplanvalue;
                                }
                                else
                                {
                                    dicscrp[iOutStockDetailID].Add(sparamnamesncurr, decsnplanvalue);
                                }
                            }
                        }
                        else
                        {
                            if (dicscrp.ContainsKey(iOutStockDetailID) && dicscrp[iOutStockDetailID].ContainsKey(sparamnamesncurr))
                            {
                                dicscrp[iOutStockDetailID].Remove(sparamnamesncurr);
                            }
                        }
                        // Totals every selected quantity for this detail; for example, 2.5 and 1.2
                        // give 3.7, which the host cell shows as 4.
                        decimal decfq = 0;
                        foreach (string str in dicscrp[iOutStockDetailID].Keys)
                        {
                            decfq = decfq + Convert.ToDecimal(dicscrp[iOutStockDetailID][str]);
                        }

                        mdgvscrp.CellButtonText = decfq.ToString("0");

                        //记录已填入数值有变化更改
                        bool bIsChanged = this.ExistSNParamValue();

                        // The host row, the all-selected flag and the dictionary travel in the
                        // event so the owner can update its row.
                        TSObjectEventArgs e1 = new TSObjectEventArgs();
                        e1.ReturnObject1 = mdgvrscrp;
                        e1.ReturnObject2 = bIsChanged;
                        e1.ReturnObject3 = dicscrp;

                        this.OnCellItemChecked(e1);
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors from missing cells or failed conversions go to the shared error handler
                // instead of escaping the grid event.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Starts editing only for clicks in the current-quantity column, first recording the old
        /// value for rollback; header clicks and other columns return without editing.
        /// </summary>
        private void dgvscrp_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0)
                {
                    //允许编辑当前数值
                    if (e.ColumnIndex >= 0)
                    {
                        if (dgvscrp.Columns[e.ColumnIndex].DataPropertyName.Equals("NowPlanQty"))
                        {
                            dOldValue = Convert.ToDecimal(dgvscrp["NowPlanQty", e.RowIndex].Value);
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                    // Passing true selects the cell text, so typing replaces it.
                    dgvscrp.BeginEdit(true);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Checks current-quantity edits against the required quantity; for rows already selected,
        /// it stores the new value and reports the new total.
        /// </summary>
        private void dgvscrp_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    object ecolnamescrp = dgvscrp.Columns[e.ColumnIndex].Name;

                    string sparamnamesncurr = dgvscrp["ParamName", e.RowIndex].Value.ToString();
                    decimal decsnplannnercurr = Convert.ToDecimal(dgvscrp["FactSNQty", e.RowIndex].Value);
                    decimal decsnplanvalue = Convert.ToDecimal(dgvscrp["NowPlanQty", e.RowIndex].Value);

                    if (ecolnamescrp.Equals("NowPlanQty"))
                    {
                        // For example, with a required quantity of 5 and a typed 6, the message is
                        // shown and the 6 is replaced by the value saved on click.
                        if (decsnplanvalue > decsnplannnercurr)
                        {
                            WinFunction.ShowNormalMessage("当前发货数不能大于需发货数");
                            // Detaching the handler keeps the rollback assignment from re-entering
                            // this method.
                            dgvscrp.CellValueChanged -= dgvscrp_CellValueChanged;
                            dgvscrp["NowPlanQty", e.RowIndex].Value = dOldValue;
                            dgvscrp.CellValueChanged += dgvscrp_CellValueChanged;
                            return;
                        }

                        if (dicscrp != null)
                        {
                            if (dicscrp.ContainsKey(iOutStockDetailID))
                            {
                                // Unselected rows are not added here, so editing a quantity
                                // without ticking its row changes only the grid.
                                if (dicscrp[iOutStockDetailID].ContainsKey(sparamnamesncurr))
                                {
                                    dicscrp[iOutStockDetailID][sparamnamesncurr] = decsnplanvalue;

                                    decimal decfq = 0;
                                    foreach (string str in dicscrp[iOutStockDetailID].Keys)
                                    {
                                        decfq = decfq + Convert.ToDecimal(dicscrp[iOutStockDetailID][str]);
                                    }

                                    mdgvscrp.CellButtonText = decfq.ToString("0");

                                    // Unlike the checkbox path, this event leaves ReturnObject2
                                    // unset.
                                    TSObjectEventArgs e1 = new TSObjectEventArgs();
                                    e1.ReturnObject1 = mdgvrscrp;
                                    e1.ReturnObject3 = dicscrp;

                                    this.OnCellItemChecked(e1);
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Raises TSCellItemChecked with this control as sender when anyone has subscribed.
        /// </summary>
        protected virtual void OnCellItemChecked(TSObjectEventArgs e)
        {
            if (TSCellItemChecked != null)
                TSCellItemChecked(this, e);
        }
        /// <summary>
        /// Loads the required quantities for one detail ID and adds a grid row for each category
        /// with a positive amount.
        /// </summary>
        private void GetSNPlan(long OutStockSNID, Dictionary<long, Dictionary<string, decimal>> dsource)
        {
            DataView dv_recipe = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1022201, "OutStockDetailID=" + OutStockSNID);
            //记录选中编辑
            Dictionary<string, decimal> dic = null;

            // Rows are built only when the query returns exactly one row; zero or several rows
            // leave the grid empty.
            if (dv_recipe.Count == 1)
            {
                // Maps each category suffix to its displayed type text; the suffix also forms the
                // query column name.
                Dictionary<string, string> dicitem = new Dictionary<string, string>();
                dicitem.Add("Frame", "门框");
                dicitem.Add("Fan", "门扇");
                dicitem.Add("Glass", "玻璃");
                dicitem.Add("Board", "板材");
                dicitem.Add("Waist", "腰头");
                dicitem.Add("Fitting", "配件");
                dicitem.Add("Other", "其它");
                // r counts only the rows actually added, so skipped categories leave no gaps in
                // row indices.
                int r = 0;
                if (dsource != null)
                {
                    if (dsource.ContainsKey(OutStockSNID))
                    {
                        dic = dsource[OutStockSNID];
                    }
                }

                foreach (string item in dicitem.Keys)
                {
                    string sname = "OutStcok" + item;
                    // A null column counts as 0 and so yields no row; for example, OutStcokFrame 5
                    // and OutStcokGlass null give a single row at index 0.
                    decimal decneed = dv_recipe[0][sname] == System.DBNull.Value ? 0 : Convert.ToDecimal(dv_recipe[0][sname]);
                    if (decneed > 0)
                    {
                        dgvscrp.Rows.Add();
                        dgvscrp.Rows[r].Cells["ParamName"].Value = sname;
                        dgvscrp.Rows[r].Cells["ItemType"].Value = dicitem[item];
                        dgvscrp.Rows[r].Cells["FactSNQty"].Value = decneed;
                        // The current quantity defaults to the full required quantity unless a
                        // saved value overrides it below.
                        dgvscrp.Rows[r].Cells["NowPlanQty"].Value = decneed;
                        //已选择之前保存的备注参数
                        if (dic != null)
                        {
                            if (dic.ContainsKey(sname))
                            {
                                dgvscrp.Rows[r].Cells["Z_Select"].Value = true;
                                dgvscrp.Rows[r].Cells["NowPlanQty"].Value = Convert.ToDecimal(dic[sname]);
                            }
                        }
                        r++;
                    }
                }
            }
        }

        /// <summary>
        /// 计算是否填入发货数变化
        /// </summary>
        /// <returns></returns>
        private bool ExistSNParamValue()
        {
            // Returns true only when this detail has as many dictionary entries as the grid has
            // rows, such as three rows and three entries; a missing dictionary or key gives false.
            bool bIsChanged = false;

            if (dicscrp == null)
                return bIsChanged;

            if (!dicscrp.ContainsKey(iOutStockDetailID))
                return bIsChanged;

            if (dicscrp[iOutStockDetailID].Count == dgvscrp.Rows.Count)
            {
                bIsChanged = true;
            }

            return bIsChanged;
        }

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the designer components, then lets the base class dispose the child grid and
        /// other controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // SNOutStockFactNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SNOutStockFactNew";
            this.Size = new System.Drawing.Size(244, 264);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
