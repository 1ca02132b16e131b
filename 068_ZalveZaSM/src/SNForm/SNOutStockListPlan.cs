/*
 * Lets the user set, for one outbound stock detail row, how many labels of each of seven part
 * categories (Frame, Fan, Glass, Fitting, Waist, Board, Other) to ship. It keeps the caller's
 * quantity dictionary and grid cell in step with those entries. The constructor stores the row,
 * cell and dictionary reference, wires every text box and check box, then fills the labels from
 * the row's bound DataRowView and pre-fills the text boxes, which already runs the change
 * handlers. Each accepted edit writes the category quantity into the dictionary entry for the
 * detail ID, writes the sum of that entry into the cell's button text and raises
 * TSCellItemChecked. Text boxes and check boxes drive each other: a positive number ticks the box,
 * and unticking writes "0" back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using ZalveZa.UIControl;
using ZalveZa.Helper;
namespace ZalveZa.SM.SNForm
{
    /// <summary>
    /// 发货任务--选择出库单行的标签
    /// </summary>
    public class SNOutStockListPlan : UserControl
    {
        #region 四个 属性
        /// <summary>
        /// 弹起容器
        /// </summary>
        public TSPopupContainer mPopup;
        /// <summary>
        /// 当前行已选择的数据
        /// </summary>
        private List<string> lst;
        /// <summary>
        /// 已选标签选择框按钮
        /// </summary>
        private TSDataGridViewTextBoxCell dgvcell = null;
        /// <summary>
        /// 当前行
        /// </summary>
        private DataGridViewRow dgvrow = null;
        /// <summary>
        /// 记录当前状态下的物料已选择的数量
        /// </summary>
        public event TSObjectEventHandle TSCellItemChecked;
        /// <summary>
        /// 单元格选择安排状态
        /// </summary>
        public Dictionary<long, Dictionary<string, decimal>> DicSouce { get { return _dicSouce; } }
        #endregion

        /// <summary>
        /// 当前状态的列最大值
        /// </summary>
        private decimal _MaxQty = 0; private long _outStockDetailID = 0;
        /// <summary>
        /// Detail ID, then category key, then quantity; it is the same object the caller passed in,
        /// so every change made here is visible to the caller and is also exposed through DicSouce.
        /// </summary>
        private Dictionary<long, Dictionary<string, decimal>> _dicSouce;
        /// <summary>
        /// dic may be null, and the handlers check for that; dgvr must be bound to a DataRowView,
        /// because setValueByDGVRow reads its columns through DataBoundItem.
        /// </summary>
        public SNOutStockListPlan(long lOutStockDetailID, List<string> lstSNPlan, TSDataGridViewTextBoxCell dgvc, DataGridViewRow dgvr, Dictionary<long, Dictionary<string, decimal>> dic)
        {
            // Creates the text boxes, check boxes and labels, so it must run before any handler is
            // attached to them below.
            InitializeComponent();
            this.dgvcell = dgvc;
            this.dgvrow = dgvr;//当前行
            this.lst = lstSNPlan;
            this._outStockDetailID = lOutStockDetailID;
            this._dicSouce = dic;

            // The handlers are attached before setValueByDGVRow runs, so pre-filling a text box
            // there already ticks its check box, can update the dictionary and raises
            // TSCellItemChecked.
            this.txtFrame.TextChanged += new EventHandler(onPlanTextRowChanged);
            this.txtFan.TextChanged += new EventHandler(onPlanTextRowChanged);
            this.txtGlass.TextChanged += new EventHandler(onPlanTextRowChanged);
            this.txtBoard.TextChanged += new EventHandler(onPlanTextRowChanged);
            this.txtWaist.TextChanged += new EventHandler(onPlanTextRowChanged);
            this.txtFitting.TextChanged += new EventHandler(onPlanTextRowChanged);
            this.txtOther.TextChanged += new EventHandler(onPlanTextRowChanged);
            this.cbFrame.CheckedChanged += new EventHandler(onCbCheckedChanged);
            this.cbFan.CheckedChanged += new EventHandler(onCbCheckedChanged);
            this.cbGlass.CheckedChanged += new EventHandler(onCbCheckedChanged);
            this.cbFitting.CheckedChanged += new EventHandler(onCbCheckedChanged);
            this.cbWaist.CheckedChanged += new EventHandler(onCbCheckedChanged);
            this.cbBoard.CheckedChanged += new EventHandler(onCbCheckedChanged);
            this.cbOther.CheckedChanged += new EventHandler(onCbCheckedChanged);

            // Looks up the dictionary by the OutStockDetailID column of the row, not by
            // lOutStockDetailID.
            setValueByDGVRow(dgvr, dic);
        }

        #region 数据
        /// <summary>
        /// 选择框取消选择则清空数据
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void onCbCheckedChanged(object e, EventArgs o)
        {
            try
            {
                // The parameter named e is the sender; for any sender that is not a CheckBox, cbox
                // is null and no branch matches.
                CheckBox cbox = e as CheckBox;
                // Only unticking acts: writing "0" raises TextChanged, and onPlanTextRowChanged
                // then stores 0 for that category if the dictionary already has an entry for it.
                // Ticking a box changes no text.
                if (cbox == this.cbFrame && cbox.Checked == false)
                {
                    this.txtFrame.Text = "0";
                }
                else if (cbox == this.cbFan && cbox.Checked == false)
                {
                    this.txtFan.Text = "0";
                }
                else if (cbox == this.cbGlass && cbox.Checked == false)
                {
                    this.txtGlass.Text = "0";
                }
                else if (cbox == this.cbFitting && cbox.Checked == false)
                {
                    this.txtFitting.Text = "0";
                }
                else if (cbox == this.cbWaist && cbox.Checked == false)
                {
                    this.txtWaist.Text = "0";
                }
                else if (cbox == this.cbBoard && cbox.Checked == false)
                {
                    this.txtBoard.Text = "0";
                }
                else if (cbox == this.cbOther && cbox.Checked == false)
                {
                    this.txtOther.Text = "0";
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 修改实际发货数之后
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void onPlanTextRowChanged(object e, EventArgs o)
        {
            try
            {
                // Holds the dictionary key of the edited category, in the "OutStcok" + category
                // form, which is also the row's column name.
                string key = "";//记录当前文本修改的列
                TextBox tbox = e as TextBox;
                // Despite the comment, NowV is read from the un-shipped label and MaxV from the
                // planned label, as the branches below show.
                decimal NowV = 0, MaxV = 0;//NowV当前列未发货数，MaxV当前列安排发货数
                #region   数据验证
                if (tbox == this.txtFrame)
                {
                    decimal text = 0;
                    // A positive number ticks the box; zero, a negative number or unparsable text
                    // unticks it. If the box was ticked, unticking it makes onCbCheckedChanged
                    // write "0" into this box, so clearing the text turns it into "0" before this
                    // call continues.
                    if (decimal.TryParse(tbox.Text, out text))
                    {
                        if (text > 0)
                        { cbFrame.Checked = true; }
                        else
                        { cbFrame.Checked = false; }
                    }
                    else { cbFrame.Checked = false; }
                    // Must match the inner dictionary keys; otherwise the dictionary update below
                    // is skipped.
                    key = "OutStcokFrame";
                    // Un-shipped count is the upper limit for the entry, and the planned count is
                    // the value restored on rejection.
                    NowV = GetIntValue(lblUnPlanFrameSN.Text);
                    MaxV = GetIntValue(lblPlanFrameSN.Text);
                }
                else if (tbox == this.txtFan)
                {
                    decimal text = 0;
                    if (decimal.TryParse(tbox.Text, out text))
                    {
                        if (text > 0)
                        { cbFan.Checked = true; }
                        else
                        { cbFan.Checked = false; }
                    }
                    else { cbFan.Checked = false; }
                    key = "OutStcokFan";
                    NowV = GetIntValue(lblUnPlanFanSN.Text);
                    MaxV = GetIntValue(lblPlanFanSN.Text);
                }
                else if (tbox == this.txtGlass)
                {
                    decimal text = 0;
                    if (decimal.TryParse(tbox.Text, out text))
                    {
                        if (text > 0)
                        { cbGlass.Checked = true; }
                        else
                        { cbGlass.Checked = false; }
                    }
                    else { cbGlass.Checked = false; }
                    key = "OutStcokGlass";
                    NowV = GetIntValue(lblUnPlanGlassSN.Text);
                    MaxV = GetIntValue(lblPlanGlassSN.Text);
                }
                else if (tbox == this.txtFitting)
                {
                    decimal text = 0;
                    if (decimal.TryParse(tbox.Text, out text))
                    {
                        if (text > 0)
                        { cbFitting.Checked = true; }
                        else
                        { cbFitting.Checked = false; }
                    }
                    else { cbFitting.Checked = false; }
                    key = "OutStcokFitting";
                    NowV = GetIntValue(lblUnPlanFittingSN.Text);
                    MaxV = GetIntValue(lblPlanFittingSN.Text);
                }
                else if (tbox == this.txtWaist)
                {
                    decimal text = 0;
                    if (decimal.TryParse(tbox.Text, out text))
                    {
                        if (text > 0)
                        { cbWaist.Checked = true; }
                        else
                        { cbWaist.Checked = false; }
                    }
                    else { cbWaist.Checked = false; }
                    key = "OutStcokWaist";
                    NowV = GetIntValue(lblUnPlanWaistSN.Text);
                    MaxV = GetIntValue(lblPlanWaistSN.Text);
                }
                else if (tbox == this.txtBoard)
                {
                    decimal text = 0;
                    if (decimal.TryParse(tbox.Text, out text))
                    {
                        if (text > 0)
                        { cbBoard.Checked = true; }
                        else
                        { cbBoard.Checked = false; }
                    }
                    else { cbBoard.Checked = false; }
                    key = "OutStcokBoard";
                    NowV = GetIntValue(lblUnPlanBoardSN.Text);
                    MaxV = GetIntValue(lblPlanBoardSN.Text);
                }
                else if (tbox == this.txtOther)
                {
                    decimal text = 0;
                    if (decimal.TryParse(tbox.Text, out text))
                    {
                        if (text > 0)
                        { cbOther.Checked = true; }
                        else
                        { cbOther.Checked = false; }
                    }
                    else { cbOther.Checked = false; }

                    key = "OutStcokOther";
                    NowV = GetIntValue(lblUnPlanOtherSN.Text);
                    MaxV = GetIntValue(lblPlanOtherSN.Text);
                }
                // Negative input becomes 0, and text that is not a whole number also becomes 0
                // through GetIntValue.
                decimal promptValue = Math.Max(0, GetIntValue(tbox.Text));
                // Example: un-shipped 6 and planned 5; typing 7 shows the message and resets the
                // box to 5.
                if (promptValue > NowV)
                {
                    WinFunction.ShowNormalMessage("当前实际发货数不能大于未发货数！");
                    // Assigning Text raises TextChanged again, so this handler runs once more with
                    // the planned value before the return below.
                    tbox.Text = MaxV.ToString();
                    return;
                }
                //当前实际发货数不能大于未发货数！
                #endregion
                if (_dicSouce != null && _dicSouce.ContainsKey(_outStockDetailID) && _dicSouce[_outStockDetailID].ContainsKey(key))
                {
                    _dicSouce[_outStockDetailID][key] = promptValue;
                    decimal cellvalue = 0;
                    // Sums every category of this detail, for example Frame 3 and Fan 2 give "5"
                    // on the cell button.
                    foreach (string dickey in _dicSouce[_outStockDetailID].Keys)
                    {
                        cellvalue += Convert.ToDecimal(_dicSouce[_outStockDetailID][dickey]);
                    }
                    // Format "0" shows the sum without decimals, rounding any fraction.
                    this.dgvcell.CellButtonText = cellvalue.ToString("0");
                    // Unlike the grid handler, ReturnObject2 is left unset here, so listeners get
                    // only the row and the dictionary.
                    TSObjectEventArgs ctl = new TSObjectEventArgs();
                    ctl.ReturnObject1 = dgvrow;
                    ctl.ReturnObject3 = _dicSouce;
                    OnCellItemChecked(ctl);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }


        /// <summary>
        /// 选择标签数
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void onTSDataCellItemChecked(object e, DataGridViewCellEventArgs o)
        {
            try
            {
                // Skips the header row and header column, whose indices are -1.
                if (o.RowIndex >= 0 && o.ColumnIndex >= 0)
                {
                    string sColumnName = this.dgvSN.Columns[o.ColumnIndex].Name;
                    Dictionary<string, decimal> dictionary;
                    // The row's ParamName value is used directly as the inner dictionary key, and
                    // NowPlanQty as its quantity.
                    string paramName = this.dgvSN["ParamName", o.RowIndex].Value.ToString();
                    // Z_Select is read from the cell, and the branch below treats false as a
                    // request to add and true as a request to remove.
                    bool bSelect = Convert.ToBoolean(this.dgvSN["Z_Select", o.RowIndex].Value);
                    decimal nowQty = Convert.ToDecimal(this.dgvSN["NowPlanQty", o.RowIndex].Value);
                    // Only clicks in the Z_Select column change the dictionary; other columns fall
                    // through with no effect.
                    if (sColumnName.Equals("Z_Select"))
                    {
                        //1安排未发货数
                        if (!bSelect)
                        {
                            // Creates the shared dictionary lazily, so a control built with a null
                            // dic starts one of its own. DicSouce and the event arguments then
                            // return this new object.
                            if (_dicSouce == null) { _dicSouce = new Dictionary<long, Dictionary<string, decimal>>(); }
                            // First entry for this detail: creates its inner dictionary with this
                            // parameter's quantity.
                            if (!_dicSouce.ContainsKey(_outStockDetailID))
                            {
                                dictionary = new Dictionary<string, decimal>();
                                dictionary.Add(paramName, nowQty);
                                _dicSouce.Add(_outStockDetailID, dictionary);
                            }
                            else
                            {
                                dictionary = _dicSouce[_outStockDetailID];
                                // An existing key is overwritten and a new key is added, so a
                                // parameter never appears twice.
                                if (dictionary.ContainsKey(paramName)) { _dicSouce[_outStockDetailID][paramName] = nowQty; }
                                else { _dicSouce[_outStockDetailID].Add(paramName, nowQty); }
                            }
                        }
                        else//2取消安排的标签数
                        {
                            // Removal only happens when both the detail and the parameter are
                            // present; otherwise nothing changes.
                            if (_dicSouce.ContainsKey(_outStockDetailID) && _dicSouce[_outStockDetailID].ContainsKey(paramName))
                            {
                                _dicSouce[_outStockDetailID].Remove(paramName);
                            }
                        }
                        //重新显示发货标签数
                        decimal cellvalue = 0;
                        // Re-sums all quantities of this detail and writes the total to the
                        // caller's cell, as the text box handler does.
                        foreach (string key in _dicSouce[_outStockDetailID].Keys)
                        {
                            cellvalue += Convert.ToDecimal(_dicSouce[_outStockDetailID][key]);
                        }
                        this.dgvcell.CellButtonText = cellvalue.ToString("0");
                        // True only when every enabled check box is ticked and the dictionary
                        // exists; it is passed on to listeners as ReturnObject2.
                        bool isAllPlanned = ValidateQty();
                        TSObjectEventArgs ctl = new TSObjectEventArgs();
                        ctl.ReturnObject1 = dgvrow;
                        ctl.ReturnObject2 = isAllPlanned;
                        ctl.ReturnObject3 = _dicSouce;
                        //回传该物料已选择记录
                        OnCellItemChecked(ctl);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 获取最大值
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void onTSDataCellMaxQty(object e, DataGridViewCellEventArgs o)
        {
            try
            {
                if (o.RowIndex >= 0)
                {
                    // Matches the column by DataPropertyName, while the other grid handlers match
                    // columns by Name.
                    if (o.ColumnIndex >= 0 && this.dgvSN.Columns[o.ColumnIndex].DataPropertyName.Equals("NowPlanQty"))
                    {
                        // Remembers the quantity before the edit starts; onTSDataCellValueChanged
                        // writes it back when a new value is rejected.
                        _MaxQty = Convert.ToDecimal(this.dgvSN["NowPlanQty", o.RowIndex].Value);
                        // Puts the cell into edit mode with its whole content selected.
                        this.dgvSN.BeginEdit(true);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Handles a finished edit of NowPlanQty in dgvSN. It rejects a value above FactSNQty by
        /// restoring the value saved in _MaxQty; otherwise it stores the value for an existing
        /// parameter entry and refreshes the cell total.
        /// </summary>
        private void onTSDataCellValueChanged(object e, DataGridViewCellEventArgs o)
        {
            try
            {
                if (o.RowIndex >= 0 && o.ColumnIndex >= 0)
                {
                    // Held as object, but Equals still compares the column name as a string, since
                    // the value is a string.
                    object cell = this.dgvSN.Columns[o.ColumnIndex].Name;
                    string paramName = this.dgvSN["ParamName", o.RowIndex].Value.ToString();
                    decimal FactSNQty = Convert.ToDecimal(this.dgvSN["FactSNQty", o.RowIndex].Value);
                    decimal nowQty = Convert.ToDecimal(this.dgvSN["NowPlanQty", o.RowIndex].Value);
                    if (cell.Equals("NowPlanQty"))
                    {
                        // Example: FactSNQty 4 and new value 6 give the message, and the cell goes
                        // back to _MaxQty.
                        if (nowQty > FactSNQty)
                        {
                            WinFunction.ShowNormalMessage("当前发货数不能大于需发货数");
                            // Unhooking this handler stops the restoring assignment from
                            // re-entering it and showing the message again.
                            this.dgvSN.CellValueChanged -= onTSDataCellValueChanged;
                            this.dgvSN["NowPlanQty", o.RowIndex].Value = _MaxQty;
                            this.dgvSN.CellValueChanged += onTSDataCellValueChanged;
                            return;
                        }
                        else
                        {
                            // As in the text box handler, only a parameter already in the
                            // dictionary is updated; new keys are added only through Z_Select.
                            if (_dicSouce != null && _dicSouce.ContainsKey(_outStockDetailID) && _dicSouce[_outStockDetailID].ContainsKey(paramName))
                            {
                                _dicSouce[_outStockDetailID][paramName] = nowQty;
                                decimal cellvalue = 0;
                                foreach (string key in _dicSouce[_outStockDetailID].Keys)
                                {
                                    cellvalue += Convert.ToDecimal(_dicSouce[_outStockDetailID][key]);
                                }
                                this.dgvcell.CellButtonText = cellvalue.ToString("0");
                                TSObjectEventArgs ctl = new TSObjectEventArgs();
                                ctl.ReturnObject1 = dgvrow;
                                ctl.ReturnObject3 = _dicSouce;
                                OnCellItemChecked(ctl);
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
        /// 通知参数改变的事件响应
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnCellItemChecked(TSObjectEventArgs e)
        {
            // With no subscriber the notification is dropped; the sender passed to listeners is
            // this control.
            if (TSCellItemChecked != null)
            {
                TSCellItemChecked(this, e);//发送出去
            }
        }
        #endregion

        /// <summary>
        /// 数据展示
        /// </summary>
        /// <param name="e"></param>
        private void setValueByDGVRow(DataGridViewRow e, Dictionary<long, Dictionary<string, decimal>> o)
        {
            // Pulls data from the row's DataRowView; if the row is not bound to one, drv is null
            // and the indexer below throws.
            DataRowView drv = e.DataBoundItem as DataRowView;
            Dictionary<string, decimal> dicSource = null;
            // A row without a detail ID leaves every label at its designer default "0" and every
            // text box empty.
            if (drv["OutStockDetailID"] != DBNull.Value)
            {
                long lOutStockDetailID = Convert.ToInt64(drv["OutStockDetailID"]);
                // Only the keys are used, to build "OutStcok" + key column and dictionary names in
                // the loop below.
                Dictionary<string, string> dicTips = new Dictionary<string, string>();
                dicTips.Add("Frame", "门框");
                dicTips.Add("Fan", "门扇");
                dicTips.Add("Glass", "玻璃");
                dicTips.Add("Board", "板材");
                dicTips.Add("Waist", "腰头");
                dicTips.Add("Fitting", "配件");
                dicTips.Add("Other", "其它");
                #region  设置默认值
                // Total label counts per category, shown as the raw column text.
                this.lblFrameSN.Text = drv["FactFramSNQty"].ToString();
                this.lblFanSN.Text = drv["FactFanSNQty"].ToString();
                this.lblGlassSN.Text = drv["FactGlassSNQty"].ToString();
                this.lblFittingSN.Text = drv["FactFittingSNQty"].ToString();
                this.lblWaistSN.Text = drv["FactWaistSNQty"].ToString();
                this.lblBoardSN.Text = drv["FactBoardSNQty"].ToString();
                this.lblOtherSN.Text = drv["FactOtherSNQty"].ToString();


                // Un-shipped = total minus already shipped; for example FactFramSNQty 10 and
                // FramOutStockFactQty 4 show 6. Null or non-integer values count as 0.
                this.lblUnPlanFrameSN.Text = (GetIntValue(drv["FactFramSNQty"]) - GetIntValue(drv["FramOutStockFactQty"].ToString())).ToString();
                this.lblUnPlanFanSN.Text = (GetIntValue(drv["FactFanSNQty"].ToString()) - GetIntValue(drv["FanOutStockFactQty"].ToString())).ToString();
                this.lblUnPlanGlassSN.Text = (GetIntValue(drv["FactGlassSNQty"].ToString()) - GetIntValue(drv["GlassOutStockFactQty"].ToString())).ToString();
                this.lblUnPlanFittingSN.Text = (GetIntValue(drv["FactFittingSNQty"].ToString()) - GetIntValue(drv["FittingOutStockFactQty"].ToString())).ToString();
                this.lblUnPlanWaistSN.Text = (GetIntValue(drv["FactWaistSNQty"].ToString()) - GetIntValue(drv["WaistOutStockFactQty"].ToString())).ToString();
                this.lblUnPlanBoardSN.Text = (GetIntValue(drv["FactBoardSNQty"].ToString()) - GetIntValue(drv["BoardOutStockFactQty"].ToString())).ToString();
                this.lblUnPlanOtherSN.Text = (GetIntValue(drv["FactOtherSNQty"].ToString()) - GetIntValue(drv["OtherOutStockFactQty"].ToString())).ToString();

                // A category with nothing left to ship has its check box and text box disabled,
                // which also lets ValidateQty ignore it. A negative result stays enabled.
                if (Convert.ToInt32(this.lblUnPlanFrameSN.Text) == 0) { this.cbFrame.Enabled = false; this.txtFrame.Enabled = false; }
                if (Convert.ToInt32(this.lblUnPlanFanSN.Text) == 0) { this.cbFan.Enabled = false; this.txtFan.Enabled = false; }
                if (Convert.ToInt32(this.lblUnPlanGlassSN.Text) == 0) { this.cbGlass.Enabled = false; this.txtGlass.Enabled = false; }
                if (Convert.ToInt32(this.lblUnPlanFittingSN.Text) == 0) { this.cbFitting.Enabled = false; this.txtFitting.Enabled = false; }
                if (Convert.ToInt32(this.lblUnPlanWaistSN.Text) == 0) { this.cbWaist.Enabled = false; this.txtWaist.Enabled = false; }
                if (Convert.ToInt32(this.lblUnPlanBoardSN.Text) == 0) { this.cbBoard.Enabled = false; this.txtBoard.Enabled = false; }
                if (Convert.ToInt32(this.lblUnPlanOtherSN.Text) == 0) { this.cbOther.Enabled = false; this.txtOther.Enabled = false; }

                // Planned counts come from the same OutStcok columns the loop below uses as
                // defaults, and they become the restore value on rejection.
                this.lblPlanFrameSN.Text = GetIntValue(drv["OutStcokFrame"]).ToString();
                this.lblPlanFanSN.Text = GetIntValue(drv["OutStcokFan"]).ToString();
                this.lblPlanGlassSN.Text = GetIntValue(drv["OutStcokGlass"]).ToString();
                this.lblPlanFittingSN.Text = GetIntValue(drv["OutStcokFitting"]).ToString();
                this.lblPlanWaistSN.Text = GetIntValue(drv["OutStcokWaist"]).ToString();
                this.lblPlanBoardSN.Text = GetIntValue(drv["OutStcokBoard"]).ToString();
                this.lblPlanOtherSN.Text = GetIntValue(drv["OutStcokOther"]).ToString();
                #endregion
                // Saved choices for this detail take priority over the row's planned values.
                if (o != null && o.ContainsKey(lOutStockDetailID))
                {
                    dicSource = o[lOutStockDetailID];
                }
                foreach (string key1 in dicTips.Keys)
                {
                    string key = "OutStcok" + key1;
                    // Starts from the row's planned value, with DBNull giving 0.
                    int num = drv[key] == DBNull.Value ? 0 : Convert.ToInt32(drv[key]);
                    if (dicSource != null && dicSource.ContainsKey(key))
                    {
                        // A dictionary value overrides the row value, even when it is 0.
                        num = Convert.ToInt32(dicSource[key]);
                    }
                    // Zero leaves the text box empty. A positive value is written into it, which
                    // fires onPlanTextRowChanged: the box gets ticked, and a value above the
                    // un-shipped count already shows the warning here.
                    if (num > 0)
                    {
                        if (key.Equals("OutStcokFrame")) { this.txtFrame.Text = num.ToString(); }
                        else if (key.Equals("OutStcokFan")) { this.txtFan.Text = num.ToString(); }
                        else if (key.Equals("OutStcokGlass")) { this.txtGlass.Text = num.ToString(); }
                        else if (key.Equals("OutStcokFitting")) { this.txtFitting.Text = num.ToString(); }
                        else if (key.Equals("OutStcokWaist")) { this.txtWaist.Text = num.ToString(); }
                        else if (key.Equals("OutStcokBoard")) { this.txtBoard.Text = num.ToString(); }
                        else if (key.Equals("OutStcokOther")) { this.txtOther.Text = num.ToString(); }
                    }
                }
            }
        }

        /// <summary>
        /// 数据验证
        /// </summary>
        /// <returns></returns>
        private bool ValidateQty()
        {
            // Starts as true and is cleared by any failing check, so the order of the checks does
            // not matter.
            bool issubmit = true;
            #region 数据验证
            // Disabled categories (nothing left to ship) are skipped. For example, with Frame and
            // Fan enabled, Frame ticked and Fan not, the result is false.
            if (cbFrame.Enabled)
            { if (!cbFrame.Checked) { issubmit = false; } }
            if (cbFan.Enabled)
            { if (!cbFan.Checked) { issubmit = false; } }
            if (cbGlass.Enabled)
            { if (!cbGlass.Checked) { issubmit = false; } }
            if (cbFitting.Enabled)
            { if (!cbFitting.Checked) { issubmit = false; } }
            if (cbWaist.Enabled)
            { if (!cbWaist.Checked) { issubmit = false; } }
            if (cbBoard.Enabled)
            { if (!cbBoard.Checked) { issubmit = false; } }
            if (cbOther.Enabled)
            { if (!cbOther.Checked) { issubmit = false; } }
            // Even with all boxes ticked, no dictionary means nothing has been planned, so the
            // result is false.
            if (_dicSouce == null)
            { issubmit = false; }
            #endregion
            return issubmit;
        }

        /// <summary>
        /// 转换为整数，空值或无法转换时返回0
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private int GetIntValue(object value)
        {
            // Returns 0 for null, DBNull and empty input.
            int result = 0;
            if (value == DBNull.Value || value == null || value.ToString() == "") { return 0; }
            // Decimal text such as "1.5" or non-numeric text also gives 0, because only whole
            // numbers parse.
            if (!int.TryParse(value.ToString(), out result)) { return 0; }
            return result;
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// Container for designer components; it is disposed together with the control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the component container only on an explicit dispose, then lets the base class
        /// release the child controls.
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
        /// Builds the fixed layout: one row per category from y 31 to 214. The columns are the
        /// check box, total, un-shipped, planned and the entry text box.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtOther = new System.Windows.Forms.TextBox();
            this.txtBoard = new System.Windows.Forms.TextBox();
            this.txtWaist = new System.Windows.Forms.TextBox();
            this.txtFitting = new System.Windows.Forms.TextBox();
            this.txtGlass = new System.Windows.Forms.TextBox();
            this.txtFan = new System.Windows.Forms.TextBox();
            this.txtFrame = new System.Windows.Forms.TextBox();
            this.lblPlanOtherSN = new System.Windows.Forms.Label();
            this.lblPlanBoardSN = new System.Windows.Forms.Label();
            this.lblPlanWaistSN = new System.Windows.Forms.Label();
            this.lblPlanFittingSN = new System.Windows.Forms.Label();
            this.lblPlanGlassSN = new System.Windows.Forms.Label();
            this.lblPlanFanSN = new System.Windows.Forms.Label();
            this.lblPlanFrameSN = new System.Windows.Forms.Label();
            this.lblOtherSN = new System.Windows.Forms.Label();
            this.lblBoardSN = new System.Windows.Forms.Label();
            this.lblWaistSN = new System.Windows.Forms.Label();
            this.lblFittingSN = new System.Windows.Forms.Label();
            this.lblGlassSN = new System.Windows.Forms.Label();
            this.lblFanSN = new System.Windows.Forms.Label();
            this.lblFrameSN = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbOther = new System.Windows.Forms.CheckBox();
            this.cbBoard = new System.Windows.Forms.CheckBox();
            this.cbWaist = new System.Windows.Forms.CheckBox();
            this.cbFitting = new System.Windows.Forms.CheckBox();
            this.cbGlass = new System.Windows.Forms.CheckBox();
            this.cbFan = new System.Windows.Forms.CheckBox();
            this.cbFrame = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblUnPlanFrameSN = new System.Windows.Forms.Label();
            this.lblUnPlanFanSN = new System.Windows.Forms.Label();
            this.lblUnPlanGlassSN = new System.Windows.Forms.Label();
            this.lblUnPlanFittingSN = new System.Windows.Forms.Label();
            this.lblUnPlanWaistSN = new System.Windows.Forms.Label();
            this.lblUnPlanBoardSN = new System.Windows.Forms.Label();
            this.lblUnPlanOtherSN = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtOther
            // 
            this.txtOther.Location = new System.Drawing.Point(229, 214);
            this.txtOther.Name = "txtOther";
            this.txtOther.Size = new System.Drawing.Size(42, 21);
            this.txtOther.TabIndex = 79;
            // 
            // txtBoard
            // 
            this.txtBoard.Location = new System.Drawing.Point(229, 185);
            this.txtBoard.Name = "txtBoard";
            this.txtBoard.Size = new System.Drawing.Size(42, 21);
            this.txtBoard.TabIndex = 78;
            // 
            // txtWaist
            // 
            this.txtWaist.Location = new System.Drawing.Point(229, 158);
            this.txtWaist.Name = "txtWaist";
            this.txtWaist.Size = new System.Drawing.Size(42, 21);
            this.txtWaist.TabIndex = 77;
            // 
            // txtFitting
            // 
            this.txtFitting.Location = new System.Drawing.Point(229, 127);
            this.txtFitting.Name = "txtFitting";
            this.txtFitting.Size = new System.Drawing.Size(42, 21);
            this.txtFitting.TabIndex = 76;
            // 
            // txtGlass
            // 
            this.txtGlass.Location = new System.Drawing.Point(229, 98);
            this.txtGlass.Name = "txtGlass";
            this.txtGlass.Size = new System.Drawing.Size(42, 21);
            this.txtGlass.TabIndex = 75;
            // 
            // txtFan
            // 
            this.txtFan.Location = new System.Drawing.Point(229, 65);
            this.txtFan.Name = "txtFan";
            this.txtFan.Size = new System.Drawing.Size(42, 21);
            this.txtFan.TabIndex = 74;
            // 
            // txtFrame
            // 
            this.txtFrame.Location = new System.Drawing.Point(229, 31);
            this.txtFrame.Name = "txtFrame";
            this.txtFrame.Size = new System.Drawing.Size(42, 21);
            this.txtFrame.TabIndex = 73;
            // 
            // lblPlanOtherSN
            // 
            this.lblPlanOtherSN.AutoSize = true;
            this.lblPlanOtherSN.Location = new System.Drawing.Point(173, 217);
            this.lblPlanOtherSN.Name = "lblPlanOtherSN";
            this.lblPlanOtherSN.Size = new System.Drawing.Size(11, 12);
            this.lblPlanOtherSN.TabIndex = 65;
            this.lblPlanOtherSN.Text = "0";
            // 
            // lblPlanBoardSN
            // 
            this.lblPlanBoardSN.AutoSize = true;
            this.lblPlanBoardSN.Location = new System.Drawing.Point(173, 188);
            this.lblPlanBoardSN.Name = "lblPlanBoardSN";
            this.lblPlanBoardSN.Size = new System.Drawing.Size(11, 12);
            this.lblPlanBoardSN.TabIndex = 64;
            this.lblPlanBoardSN.Text = "0";
            // 
            // lblPlanWaistSN
            // 
            this.lblPlanWaistSN.AutoSize = true;
            this.lblPlanWaistSN.Location = new System.Drawing.Point(173, 161);
            this.lblPlanWaistSN.Name = "lblPlanWaistSN";
            this.lblPlanWaistSN.Size = new System.Drawing.Size(11, 12);
            this.lblPlanWaistSN.TabIndex = 63;
            this.lblPlanWaistSN.Text = "0";
            // 
            // lblPlanFittingSN
            // 
            this.lblPlanFittingSN.AutoSize = true;
            this.lblPlanFittingSN.Location = new System.Drawing.Point(173, 130);
            this.lblPlanFittingSN.Name = "lblPlanFittingSN";
            this.lblPlanFittingSN.Size = new System.Drawing.Size(11, 12);
            this.lblPlanFittingSN.TabIndex = 62;
            this.lblPlanFittingSN.Text = "0";
            // 
            // lblPlanGlassSN
            // 
            this.lblPlanGlassSN.AutoSize = true;
            this.lblPlanGlassSN.Location = new System.Drawing.Point(173, 99);
            this.lblPlanGlassSN.Name = "lblPlanGlassSN";
            this.lblPlanGlassSN.Size = new System.Drawing.Size(11, 12);
            this.lblPlanGlassSN.TabIndex = 61;
            this.lblPlanGlassSN.Text = "0";
            // 
            // lblPlanFanSN
            // 
            this.lblPlanFanSN.AutoSize = true;
            this.lblPlanFanSN.Location = new System.Drawing.Point(173, 68);
            this.lblPlanFanSN.Name = "lblPlanFanSN";
            this.lblPlanFanSN.Size = new System.Drawing.Size(11, 12);
            this.lblPlanFanSN.TabIndex = 60;
            this.lblPlanFanSN.Text = "0";
            // 
            // lblPlanFrameSN
            // 
            this.lblPlanFrameSN.AutoSize = true;
            this.lblPlanFrameSN.Location = new System.Drawing.Point(173, 35);
            this.lblPlanFrameSN.Name = "lblPlanFrameSN";
            this.lblPlanFrameSN.Size = new System.Drawing.Size(11, 12);
            this.lblPlanFrameSN.TabIndex = 59;
            this.lblPlanFrameSN.Text = "0";
            // 
            // lblOtherSN
            // 
            this.lblOtherSN.AutoSize = true;
            this.lblOtherSN.Location = new System.Drawing.Point(69, 217);
            this.lblOtherSN.Name = "lblOtherSN";
            this.lblOtherSN.Size = new System.Drawing.Size(11, 12);
            this.lblOtherSN.TabIndex = 58;
            this.lblOtherSN.Text = "0";
            // 
            // lblBoardSN
            // 
            this.lblBoardSN.AutoSize = true;
            this.lblBoardSN.Location = new System.Drawing.Point(69, 188);
            this.lblBoardSN.Name = "lblBoardSN";
            this.lblBoardSN.Size = new System.Drawing.Size(11, 12);
            this.lblBoardSN.TabIndex = 57;
            this.lblBoardSN.Text = "0";
            // 
            // lblWaistSN
            // 
            this.lblWaistSN.AutoSize = true;
            this.lblWaistSN.Location = new System.Drawing.Point(69, 161);
            this.lblWaistSN.Name = "lblWaistSN";
            this.lblWaistSN.Size = new System.Drawing.Size(11, 12);
            this.lblWaistSN.TabIndex = 56;
            this.lblWaistSN.Text = "0";
            // 
            // lblFittingSN
            // 
            this.lblFittingSN.AutoSize = true;
            this.lblFittingSN.Location = new System.Drawing.Point(69, 130);
            this.lblFittingSN.Name = "lblFittingSN";
            this.lblFittingSN.Size = new System.Drawing.Size(11, 12);
            this.lblFittingSN.TabIndex = 55;
            this.lblFittingSN.Text = "0";
            // 
            // lblGlassSN
            // 
            this.lblGlassSN.AutoSize = true;
            this.lblGlassSN.Location = new System.Drawing.Point(69, 99);
            this.lblGlassSN.Name = "lblGlassSN";
            this.lblGlassSN.Size = new System.Drawing.Size(11, 12);
            this.lblGlassSN.TabIndex = 54;
            this.lblGlassSN.Text = "0";
            // 
            // lblFanSN
            // 
            this.lblFanSN.AutoSize = true;
            this.lblFanSN.Location = new System.Drawing.Point(69, 68);
            this.lblFanSN.Name = "lblFanSN";
            this.lblFanSN.Size = new System.Drawing.Size(11, 12);
            this.lblFanSN.TabIndex = 53;
            this.lblFanSN.Text = "0";
            // 
            // lblFrameSN
            // 
            this.lblFrameSN.AutoSize = true;
            this.lblFrameSN.Location = new System.Drawing.Point(69, 35);
            this.lblFrameSN.Name = "lblFrameSN";
            this.lblFrameSN.Size = new System.Drawing.Size(11, 12);
            this.lblFrameSN.TabIndex = 52;
            this.lblFrameSN.Text = "0";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(218, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(68, 32);
            this.label5.TabIndex = 51;
            this.label5.Text = "实际发货数";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(108, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 32);
            this.label3.TabIndex = 49;
            this.label3.Text = "未发货数";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(61, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 26);
            this.label2.TabIndex = 48;
            this.label2.Text = "标签总数";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 47;
            this.label1.Text = "选择";
            // 
            // cbOther
            // 
            this.cbOther.AutoSize = true;
            this.cbOther.Location = new System.Drawing.Point(5, 218);
            this.cbOther.Name = "cbOther";
            this.cbOther.Size = new System.Drawing.Size(48, 16);
            this.cbOther.TabIndex = 46;
            this.cbOther.Text = "其他";
            this.cbOther.UseVisualStyleBackColor = true;
            // 
            // cbBoard
            // 
            this.cbBoard.AutoSize = true;
            this.cbBoard.Location = new System.Drawing.Point(5, 189);
            this.cbBoard.Name = "cbBoard";
            this.cbBoard.Size = new System.Drawing.Size(48, 16);
            this.cbBoard.TabIndex = 45;
            this.cbBoard.Text = "板材";
            this.cbBoard.UseVisualStyleBackColor = true;
            // 
            // cbWaist
            // 
            this.cbWaist.AutoSize = true;
            this.cbWaist.Location = new System.Drawing.Point(5, 160);
            this.cbWaist.Name = "cbWaist";
            this.cbWaist.Size = new System.Drawing.Size(48, 16);
            this.cbWaist.TabIndex = 44;
            this.cbWaist.Text = "腰头";
            this.cbWaist.UseVisualStyleBackColor = true;
            // 
            // cbFitting
            // 
            this.cbFitting.AutoSize = true;
            this.cbFitting.Location = new System.Drawing.Point(5, 131);
            this.cbFitting.Name = "cbFitting";
            this.cbFitting.Size = new System.Drawing.Size(48, 16);
            this.cbFitting.TabIndex = 43;
            this.cbFitting.Text = "配件";
            this.cbFitting.UseVisualStyleBackColor = true;
            // 
            // cbGlass
            // 
            this.cbGlass.AutoSize = true;
            this.cbGlass.Location = new System.Drawing.Point(5, 100);
            this.cbGlass.Name = "cbGlass";
            this.cbGlass.Size = new System.Drawing.Size(48, 16);
            this.cbGlass.TabIndex = 42;
            this.cbGlass.Text = "玻璃";
            this.cbGlass.UseVisualStyleBackColor = true;
            // 
            // cbFan
            // 
            this.cbFan.AutoSize = true;
            this.cbFan.Location = new System.Drawing.Point(5, 67);
            this.cbFan.Name = "cbFan";
            this.cbFan.Size = new System.Drawing.Size(48, 16);
            this.cbFan.TabIndex = 41;
            this.cbFan.Text = "门扇";
            this.cbFan.UseVisualStyleBackColor = true;
            // 
            // cbFrame
            // 
            this.cbFrame.AutoSize = true;
            this.cbFrame.Location = new System.Drawing.Point(5, 36);
            this.cbFrame.Name = "cbFrame";
            this.cbFrame.Size = new System.Drawing.Size(48, 16);
            this.cbFrame.TabIndex = 40;
            this.cbFrame.Text = "门框";
            this.cbFrame.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(155, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 32);
            this.label4.TabIndex = 50;
            this.label4.Text = "安排发货数";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblUnPlanFrameSN
            // 
            this.lblUnPlanFrameSN.AutoSize = true;
            this.lblUnPlanFrameSN.Location = new System.Drawing.Point(120, 35);
            this.lblUnPlanFrameSN.Name = "lblUnPlanFrameSN";
            this.lblUnPlanFrameSN.Size = new System.Drawing.Size(11, 12);
            this.lblUnPlanFrameSN.TabIndex = 66;
            this.lblUnPlanFrameSN.Text = "0";
            // 
            // lblUnPlanFanSN
            // 
            this.lblUnPlanFanSN.AutoSize = true;
            this.lblUnPlanFanSN.Location = new System.Drawing.Point(120, 68);
            this.lblUnPlanFanSN.Name = "lblUnPlanFanSN";
            this.lblUnPlanFanSN.Size = new System.Drawing.Size(11, 12);
            this.lblUnPlanFanSN.TabIndex = 67;
            this.lblUnPlanFanSN.Text = "0";
            // 
            // lblUnPlanGlassSN
            // 
            this.lblUnPlanGlassSN.AutoSize = true;
            this.lblUnPlanGlassSN.Location = new System.Drawing.Point(120, 99);
            this.lblUnPlanGlassSN.Name = "lblUnPlanGlassSN";
            this.lblUnPlanGlassSN.Size = new System.Drawing.Size(11, 12);
            this.lblUnPlanGlassSN.TabIndex = 68;
            this.lblUnPlanGlassSN.Text = "0";
            // 
            // lblUnPlanFittingSN
            // 
            this.lblUnPlanFittingSN.AutoSize = true;
            this.lblUnPlanFittingSN.Location = new System.Drawing.Point(120, 130);
            this.lblUnPlanFittingSN.Name = "lblUnPlanFittingSN";
            this.lblUnPlanFittingSN.Size = new System.Drawing.Size(11, 12);
            this.lblUnPlanFittingSN.TabIndex = 69;
            this.lblUnPlanFittingSN.Text = "0";
            // 
            // lblUnPlanWaistSN
            // 
            this.lblUnPlanWaistSN.AutoSize = true;
            this.lblUnPlanWaistSN.Location = new System.Drawing.Point(120, 161);
            this.lblUnPlanWaistSN.Name = "lblUnPlanWaistSN";
            this.lblUnPlanWaistSN.Size = new System.Drawing.Size(11, 12);
            this.lblUnPlanWaistSN.TabIndex = 70;
            this.lblUnPlanWaistSN.Text = "0";
            // 
            // lblUnPlanBoardSN
            // 
            this.lblUnPlanBoardSN.AutoSize = true;
            this.lblUnPlanBoardSN.Location = new System.Drawing.Point(120, 188);
            this.lblUnPlanBoardSN.Name = "lblUnPlanBoardSN";
            this.lblUnPlanBoardSN.Size = new System.Drawing.Size(11, 12);
            this.lblUnPlanBoardSN.TabIndex = 71;
            this.lblUnPlanBoardSN.Text = "0";
            // 
            // lblUnPlanOtherSN
            // 
            this.lblUnPlanOtherSN.AutoSize = true;
            this.lblUnPlanOtherSN.Location = new System.Drawing.Point(120, 217);
            this.lblUnPlanOtherSN.Name = "lblUnPlanOtherSN";
            this.lblUnPlanOtherSN.Size = new System.Drawing.Size(11, 12);
            this.lblUnPlanOtherSN.TabIndex = 72;
            this.lblUnPlanOtherSN.Text = "0";
            // 
            // SNOutStockListPlan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtOther);
            this.Controls.Add(this.txtBoard);
            this.Controls.Add(this.txtWaist);
            this.Controls.Add(this.txtFitting);
            this.Controls.Add(this.txtGlass);
            this.Controls.Add(this.txtFan);
            this.Controls.Add(this.txtFrame);
            this.Controls.Add(this.lblUnPlanOtherSN);
            this.Controls.Add(this.lblUnPlanBoardSN);
            this.Controls.Add(this.lblUnPlanWaistSN);
            this.Controls.Add(this.lblUnPlanFittingSN);
            this.Controls.Add(this.lblUnPlanGlassSN);
            this.Controls.Add(this.lblUnPlanFanSN);
            this.Controls.Add(this.lblUnPlanFrameSN);
            this.Controls.Add(this.lblPlanOtherSN);
            this.Controls.Add(this.lblPlanBoardSN);
            this.Controls.Add(this.lblPlanWaistSN);
            this.Controls.Add(this.lblPlanFittingSN);
            this.Controls.Add(this.lblPlanGlassSN);
            this.Controls.Add(this.lblPlanFanSN);
            this.Controls.Add(this.lblPlanFrameSN);
            this.Controls.Add(this.lblOtherSN);
            this.Controls.Add(this.lblBoardSN);
            this.Controls.Add(this.lblWaistSN);
            this.Controls.Add(this.lblFittingSN);
            this.Controls.Add(this.lblGlassSN);
            this.Controls.Add(this.lblFanSN);
            this.Controls.Add(this.lblFrameSN);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbOther);
            this.Controls.Add(this.cbBoard);
            this.Controls.Add(this.cbWaist);
            this.Controls.Add(this.cbFitting);
            this.Controls.Add(this.cbGlass);
            this.Controls.Add(this.cbFan);
            this.Controls.Add(this.cbFrame);
            this.Name = "SNOutStockListPlan";
            this.Size = new System.Drawing.Size(291, 246);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Grid read by the three grid handlers through its ParamName, Z_Select, NowPlanQty and
        /// FactSNQty columns.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvSN;
        /// <summary>
        /// Entry boxes, one per category, whose TextChanged handler validates the value and writes
        /// it to the dictionary.
        /// </summary>
        private System.Windows.Forms.TextBox txtOther;
        private System.Windows.Forms.TextBox txtBoard;
        private System.Windows.Forms.TextBox txtWaist;
        private System.Windows.Forms.TextBox txtFitting;
        private System.Windows.Forms.TextBox txtGlass;
        private System.Windows.Forms.TextBox txtFan;
        private System.Windows.Forms.TextBox txtFrame;
        /// <summary>
        /// Planned counts, loaded from the OutStcok columns and used as the restore value on
        /// rejection.
        /// </summary>
        private System.Windows.Forms.Label lblPlanOtherSN;
        private System.Windows.Forms.Label lblPlanBoardSN;
        private System.Windows.Forms.Label lblPlanWaistSN;
        private System.Windows.Forms.Label lblPlanFittingSN;
        private System.Windows.Forms.Label lblPlanGlassSN;
        private System.Windows.Forms.Label lblPlanFanSN;
        private System.Windows.Forms.Label lblPlanFrameSN;
        /// <summary>
        /// Total label counts, loaded from the Fact*SNQty columns.
        /// </summary>
        private System.Windows.Forms.Label lblOtherSN;
        private System.Windows.Forms.Label lblBoardSN;
        private System.Windows.Forms.Label lblWaistSN;
        private System.Windows.Forms.Label lblFittingSN;
        private System.Windows.Forms.Label lblGlassSN;
        private System.Windows.Forms.Label lblFanSN;
        private System.Windows.Forms.Label lblFrameSN;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Per-category check boxes, kept in step with their text boxes and checked by ValidateQty.
        /// </summary>
        private System.Windows.Forms.CheckBox cbOther;
        private System.Windows.Forms.CheckBox cbBoard;
        private System.Windows.Forms.CheckBox cbWaist;
        private System.Windows.Forms.CheckBox cbFitting;
        private System.Windows.Forms.CheckBox cbGlass;
        private System.Windows.Forms.CheckBox cbFan;
        private System.Windows.Forms.CheckBox cbFrame;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Un-shipped counts; each is the upper limit for its text box, and a value of 0 disables
        /// that category.
        /// </summary>
        private System.Windows.Forms.Label lblUnPlanFrameSN;
        private System.Windows.Forms.Label lblUnPlanFanSN;
        private System.Windows.Forms.Label lblUnPlanGlassSN;
        private System.Windows.Forms.Label lblUnPlanFittingSN;
        private System.Windows.Forms.Label lblUnPlanWaistSN;
        private System.Windows.Forms.Label lblUnPlanBoardSN;
        private System.Windows.Forms.Label lblUnPlanOtherSN;
        #endregion
    }
}
