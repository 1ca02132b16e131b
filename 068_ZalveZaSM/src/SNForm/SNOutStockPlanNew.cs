/*
 * Runs a popup panel that lets the user split one invoice detail row's label shipping plan by
 * seven component categories. The constructor stores the grid row, popup cell and shared plan
 * dictionary, wires every category text box and check box to one shared handler each, and then
 * calls InitData, which fills the total, planned and unplanned labels and prefills the quantity
 * boxes. Each quantity edit passes through txtFrame_TextChanged: it syncs the check box, writes
 * the grid cell, checks the limit, updates the dictionary entry, puts the new total on the popup
 * cell button and raises both events. CleanValue turns every label, cell and text value into an
 * int along the way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Helper;

namespace ZalveZa.SM.SNForm
{
    /// <summary>
    /// 计划标签弹出层,计划标签修改为按组件类别修改
    /// </summary>
    public partial class SNOutStockPlanNew : UserControl
    {
        #region 变量定义
        public ZalveZa.UIControl.TSPopupContainer mPopup;

        private List<string> lstSNPlanNo = null;

        private DataGridView dataGridView;

        private ZalveZa.UIControl.TSDataGridViewTextBoxCell currentCell;
        private DataGridViewRow currentRow;

        #region 2017-10-18
        /// <summary>
        /// Invoice detail ID given to the constructor, used as the outer key into m_dicSouce.
        /// </summary>
        private long m_DetailId = 0;


        /// <summary>
        /// Maps detail ID to category key (such as "CurrentFramOutStockPlanQty") to planned
        /// quantity. The constructor keeps the caller's reference, so every write here lands in the
        /// caller's dictionary object.
        /// </summary>
        private Dictionary<long, Dictionary<string, decimal>> m_dicSouce = null;

        /// <summary>
        /// Exposes the same dictionary object that the handlers update, not a copy.
        /// </summary>
        public Dictionary<long, Dictionary<string, decimal>> DicSouce
        {
            get { return m_dicSouce; }
        }


        #endregion

        #endregion

        #region 扫描模式

        //修改前的发货数，校验不通过时用于恢复
        private decimal oldPlann = 0;


        #endregion

        #region 新加的面板显示控件
        /// <summary>
        /// Each category has a check box, three labels (total, already planned, unplanned) and a
        /// quantity text box; the code pairs them by name, such as cbFrame, lblUnPlanFrameSN and
        /// txtFrame.
        /// </summary>
        private CheckBox cbFrame;
        private CheckBox cbFan;
        private CheckBox cbFitting;
        private CheckBox cbWaist;
        private CheckBox cbBoard;
        private CheckBox cbGlass;
        private CheckBox cbOther;

        private Label label1;
        private Label label2;
        private Label lblFrameSN;
        private Label lblFanSN;
        private Label lblGlassSN;
        private Label lblFittingSN;
        private Label lblWaistSN;
        private Label lblBoardSN;
        private Label lblOtherSN;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label lblPlanFrameSN;
        private Label lblPlanFanSN;
        private Label lblPlanGlassSN;
        private Label lblPlanFittingSN;
        private Label lblPlanWaistSN;
        private Label lblPlanBoardSN;
        private Label lblPlanOtherSN;
        private Label lblUnPlanFrameSN;
        private Label lblUnPlanFanSN;
        private Label lblUnPlanGlassSN;
        private Label lblUnPlanFittingSN;
        private Label lblUnPlanWaistSN;
        private Label lblUnPlanBoardSN;
        private Label lblUnPlanOtherSN;

        /// <summary>
        /// Quantity inputs; each one drives its category's check box and the matching
        /// Current*OutStockPlanQty grid cell and dictionary key.
        /// </summary>
        private TextBox txtFrame;
        private TextBox txtFan;
        private TextBox txtGlass;
        private TextBox txtFitting;
        private TextBox txtWaist;
        private TextBox txtBoard;
        private TextBox txtOther;

        /// <summary>
        ///选择复选框有变化事件
        /// </summary>
        public event TSObjectEventHandle TSCellItemChecked;

        /// <summary>
        /// Raised after an accepted quantity change whose key exists in the dictionary, carrying
        /// the integer total, the select-all flag, the popup cell and the row.
        /// </summary>
        public event TSOutStockSNQtyEventHandle TSOutStockSNQtyChanged;
        #endregion

        #region 构造函数

        /// <summary>
        /// dgvr must be bound to a DataRowView holding InvoiceDetailID plus Fact*SNQty and
        /// *OutStockPlanQty columns for each category, and its grid must have the
        /// Current*OutStockPlanQty columns the text handler writes.
        /// </summary>
        public SNOutStockPlanNew(long lInvoiceDetailID, List<string> lstSNPlan,
            ZalveZa.UIControl.TSDataGridViewTextBoxCell dgvc, System.Windows.Forms.DataGridViewRow dgvr,
            Dictionary<long, Dictionary<string,decimal>> dic)
        {
            InitializeComponent();
            currentCell = dgvc;
            currentRow = dgvr;
            lstSNPlanNo = lstSNPlan;
            m_DetailId = lInvoiceDetailID;
            m_dicSouce = dic;
            #region 2017-5-23 绑定事件  
            //新弹出的面板的发货数重绘事件绑定
            this.txtFrame.TextChanged += new EventHandler(txtFrame_TextChanged);
            // All seven text boxes share one handler, which tells the boxes apart by comparing the
            // sender reference.
            this.txtFan.TextChanged += new EventHandler(txtFrame_TextChanged);
            this.txtGlass.TextChanged += new EventHandler(txtFrame_TextChanged);
            this.txtOther.TextChanged += new EventHandler(txtFrame_TextChanged);
            this.txtFitting.TextChanged += new EventHandler(txtFrame_TextChanged);
            this.txtBoard.TextChanged += new EventHandler(txtFrame_TextChanged);
            this.txtWaist.TextChanged += new EventHandler(txtFrame_TextChanged);


            //新弹出的面板的 复选框事件绑定
            this.cbFrame.CheckedChanged += new EventHandler(cbFrame_CheckedChanged);
            // All seven check boxes share one handler, which only acts on unticking.
            this.cbFan.CheckedChanged += new EventHandler(cbFrame_CheckedChanged);
            this.cbBoard.CheckedChanged += new EventHandler(cbFrame_CheckedChanged);
            this.cbGlass.CheckedChanged += new EventHandler(cbFrame_CheckedChanged);
            this.cbWaist.CheckedChanged += new EventHandler(cbFrame_CheckedChanged);
            this.cbOther.CheckedChanged += new EventHandler(cbFrame_CheckedChanged);
            this.cbFitting.CheckedChanged += new EventHandler(cbFrame_CheckedChanged);

            #endregion

            // InitData runs after the handlers are bound, so each prefilled text box fires
            // txtFrame_TextChanged, which writes the grid cells and the dictionary. No caller has
            // subscribed yet, so the On* methods raise nothing at this point.
            this.InitData(dgvr, dic);
        }

        #endregion

        #region 方法定义
        /// <summary>
        /// 取消勾选复选框的时候，把相应的标签发货数清零
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbFrame_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Ticking does nothing here; unticking sets the box to "0", and that new text goes
                // back through txtFrame_TextChanged, which writes 0 to the cell and the
                // dictionary.
                CheckBox lblTemp = sender as CheckBox;
                if (lblTemp == this.cbFrame)
                {
                    if (!cbFrame.Checked)
                    {
                        // If the text is already "0" (for example when the text handler unticked
                        // the box because the user typed 0), the value stays as it is.
                        this.txtFrame.Text = "0";
                    }

                }
                else if (lblTemp == this.cbFan)
                {
                    if (!cbFan.Checked)
                    {
                        this.txtFan.Text = "0";
                    }

                }
                else if (lblTemp == this.cbBoard)
                {
                    if (!cbBoard.Checked)
                    {
                        this.txtBoard.Text = "0";
                    }
                }
                else if (lblTemp == this.cbGlass)
                {
                    if (!cbGlass.Checked)
                    {
                        this.txtGlass.Text = "0";
                    }
                }
                else if (lblTemp == this.cbWaist)
                {
                    if (!cbWaist.Checked)
                    {
                        this.txtWaist.Text = "0";
                    }
                }
                else if (lblTemp == this.cbFitting)
                {
                    if (!cbFitting.Checked)
                    {
                        this.txtFitting.Text = "0";
                    }

                }
                else if (lblTemp == this.cbOther)
                {
                    if (!cbOther.Checked)
                    {
                        this.txtOther.Text = "0";
                    }
                }

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 发货数改变时候的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtFrame_TextChanged(object sender, EventArgs e)
        {
            try
            {
                string sSNTypeWords = "";
                // Each branch does the same four things for its category: sets the check box from
                // the parsed value, picks the dictionary or column key, reads the unplanned limit
                // from its label, and writes the raw parsed value into the grid cell.
                TextBox txtTemp = sender as TextBox;
                int canChoiceNum = 0; //还可以选择的未安排发货数量
                #region 设置是否选择(只要发货数大于0就选择上，否则取消选择因为暂时无法验证发货数是否大于已生产标签数)

                if (txtTemp == this.txtFrame)
                {
                    decimal iVal;
                    // When parsing fails, TryParse leaves iVal at 0, so the grid cell below
                    // receives 0 and the box is unticked unless the text was emptied.
                    if (decimal.TryParse(txtFrame.Text, out iVal))
                    {
                        if (iVal > 0)
                        {
                            // Setting Checked can raise cbFrame_CheckedChanged; unticking there
                            // writes "0" into this box and calls this handler again before the
                            // current call goes on. For example, "-3" unticks the box, the box
                            // becomes "0", and the nested call stores 0.
                            this.cbFrame.Checked = true;
                        }
                        else
                        {
                            this.cbFrame.Checked = false;
                        }
                    }
                    else if (txtFrame.Text != "")
                    {
                        this.cbFrame.Checked = false;
                    }

                    // The key is built as "Current" + category + "OutStockPlanQty" and has to
                    // match the keys InitData reads from the saved entry, including the "Fram"
                    // spelling.
                    sSNTypeWords = "CurrentFramOutStockPlanQty";

                    #region 计算是否大于未安排发货数
                    // The limit comes from the label that InitData filled with total minus
                    // planned, so it can be negative; it is floored at 0 further down.
                    canChoiceNum = this.CleanValue(this.lblUnPlanFrameSN.Text);
                    // The cell gets the raw parsed decimal before the limit check, so a rejected
                    // value briefly sits in the cell until the box is reset to the limit and the
                    // nested call writes the limit instead.
                    currentRow.Cells[sSNTypeWords].Value = iVal;
                    #endregion
                }
                else if (txtTemp == this.txtFan)
                {
                    decimal iVal;
                    if (decimal.TryParse(txtFan.Text, out iVal))
                    {
                        if (iVal > 0)
                        {
                            this.cbFan.Checked = true;
                        }
                        else
                        {
                            this.cbFan.Checked = false;
                        }

                    }
                    else if (txtFan.Text != "")
                    {
                        this.cbFan.Checked = false;
                    }
                    sSNTypeWords = "CurrentFanOutStockPlanQty";

                    #region 计算是否大于未安排发货数
                    canChoiceNum = this.CleanValue(this.lblUnPlanFanSN.Text);
                    currentRow.Cells[sSNTypeWords].Value = iVal;
                    #endregion
                }
                else if (txtTemp == this.txtGlass)
                {
                    decimal iVal;
                    if (decimal.TryParse(txtGlass.Text, out iVal))
                    {
                        if (iVal > 0)
                        {
                            this.cbGlass.Checked = true;
                        }
                        else
                        {
                            this.cbGlass.Checked = false;
                        }

                    }
                    else if (txtGlass.Text != "")
                    {
                        this.cbGlass.Checked = false;
                    }
                    sSNTypeWords = "CurrentGlassOutStockPlanQty";

                    #region 计算是否大于未安排发货数
                    canChoiceNum = this.CleanValue(this.lblUnPlanGlassSN.Text);
                    currentRow.Cells[sSNTypeWords].Value = iVal;
                    #endregion
                }
                else if (txtTemp == this.txtFitting)
                {
                    decimal iVal;
                    if (decimal.TryParse(txtFitting.Text, out iVal))
                    {
                        if (iVal > 0)
                        {
                            this.cbFitting.Checked = true;
                        }
                        else
                        {
                            this.cbFitting.Checked = false;
                        }

                    }
                    else if (txtFitting.Text != "")
                    {
                        this.cbFitting.Checked = false;
                    }
                    sSNTypeWords = "CurrentFittingOutStockPlanQty";

                    #region 计算是否大于未安排发货数
                    canChoiceNum = this.CleanValue(this.lblUnPlanFittingSN.Text);
                    currentRow.Cells[sSNTypeWords].Value = iVal;
                    #endregion
                }
                else if (txtTemp == this.txtWaist)
                {
                    decimal iVal;
                    if (decimal.TryParse(txtWaist.Text, out iVal))
                    {
                        if (iVal > 0)
                        {
                            this.cbWaist.Checked = true;
                        }
                        else
                        {
                            this.cbWaist.Checked = false;
                        }
                    }
                    else if (txtWaist.Text != "")
                    {
                        this.cbWaist.Checked = false;
                    }
                    sSNTypeWords = "CurrentWaistOutStockPlanQty";

                    #region 计算是否大于未安排发货数
                    canChoiceNum = this.CleanValue(this.lblUnPlanWaistSN.Text);
                    currentRow.Cells[sSNTypeWords].Value = iVal;
                    #endregion
                }
                else if (txtTemp == this.txtBoard)
                {
                    decimal iVal;
                    if (decimal.TryParse(txtBoard.Text, out iVal))
                    {
                        if (iVal > 0)
                        {
                            this.cbBoard.Checked = true;
                        }
                        else
                        {
                            this.cbBoard.Checked = false;
                        }
                    }
                    else if (txtBoard.Text != "")
                    {
                        this.cbBoard.Checked = false;
                    }
                    sSNTypeWords = "CurrentBoardOutStockPlanQty";

                    #region 计算是否大于未安排发货数

                    canChoiceNum = this.CleanValue(this.lblUnPlanBoardSN.Text);
                    currentRow.Cells[sSNTypeWords].Value = iVal;

                    #endregion

                }
                else if (txtTemp == this.txtOther)
                {
                    decimal iVal;
                    if (decimal.TryParse(txtOther.Text, out iVal))
                    {
                        if (iVal > 0)
                        {
                            this.cbOther.Checked = true;
                        }
                        else
                        {
                            this.cbOther.Checked = false;
                        }
                    }
                    else if (txtOther.Text != "")
                    {
                        this.cbOther.Checked = false;
                    }
                    sSNTypeWords = "CurrentOtherOutStockPlanQty";

                    #region 计算是否大于未安排发货数

                    canChoiceNum = this.CleanValue(this.lblUnPlanOtherSN.Text);
                    currentRow.Cells[sSNTypeWords].Value = iVal;

                    #endregion

                }

                #endregion

                #region 保存数据到实体中

                // The dictionary, the button text and the limit check all use this rounded integer
                // form of the entry, floored at 0. For example, "2.5" becomes 3, "-3" becomes 0
                // and "abc" throws, and the catch below handles the throw.
                int iNowNum = Math.Max(0, CleanValue(txtTemp.Text));//当前输入的发货数
                // Example: total 10 and planned 12 make the label "-2"; the floor makes the limit
                // 0, so any positive entry is rejected.
                canChoiceNum = Math.Max(canChoiceNum, 0);
                // Example: unplanned 6 and the user types 9. A message is shown, the box is reset
                // to "6", and that reset calls this handler again, which stores 6. Then this call
                // returns without touching the dictionary.
                if (iNowNum > canChoiceNum)
                {
                    WinFunction.ShowNormalMessage("当前发货数不能大于未安排发货数！");
                    txtTemp.Text = canChoiceNum.ToString();
                    return;
                }

                // The dictionary is only updated when the caller already has an entry for this
                // detail with this key; otherwise no total is computed and no event is raised.
                if (m_dicSouce != null && m_dicSouce.ContainsKey(m_DetailId) && m_dicSouce[m_DetailId].ContainsKey(sSNTypeWords))
                {
                    m_dicSouce[m_DetailId][sSNTypeWords] = iNowNum;

                    //计算总计划发货标签数
                    decimal iTotalSNQty = 0;
                    // The total covers every key under this detail, not just the one just edited.
                    // Example: Fram 3 and Fan 2 give a button text of "5".
                    foreach (string sKey in m_dicSouce[m_DetailId].Keys)
                    {
                        iTotalSNQty += Convert.ToDecimal(m_dicSouce[m_DetailId][sKey]);
                    }

                    currentCell.CellButtonText = iTotalSNQty.ToString("0");//把总的值赋给弹出按钮上

                    // The flag is true only when each enabled check box is ticked, so a partial
                    // plan reports false.
                    bool bSelectAll = SelectAllChecked();
                    TSObjectEventArgs ctl = new TSObjectEventArgs();
                    ctl.ReturnObject1 = currentRow;
                    ctl.ReturnObject2 = bSelectAll;
                    ctl.ReturnObject3 = m_dicSouce;
                    // TSCellItemChecked fires first, then TSOutStockSNQtyChanged; the second one
                    // carries the total cut down to an int.
                    OnCellItemChecked(ctl);
                    TSOutStockSNQtyEventArgs sne = new TSOutStockSNQtyEventArgs();
                    sne.SelectAll = bSelectAll;
                    // The total is a sum of whole numbers stored from CleanValue, so the cast
                    // drops nothing here.
                    sne.TotalSNQty = (int)iTotalSNQty;
                    sne.CurrentCell = currentCell;
                    sne.CurrentRow = currentRow;
                    OnTSOutStockSNQtyChanged(sne);
                }

                #endregion
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 初始化面板上的信息
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void InitData(DataGridViewRow e, Dictionary<long, Dictionary<string, decimal>> o)
        {
            // The row must be bound to a DataRowView; any other bound item leaves dataRow null and
            // the next line throws, and the constructor has no catch for that.
            DataRowView dataRow = e.DataBoundItem as DataRowView;
            Dictionary<string, decimal> dicSub = null;
            // With a null detail ID the whole panel keeps its designer defaults: labels show "0",
            // boxes are empty and all enabled.
            if (dataRow["InvoiceDetailID"] != DBNull.Value)
            {
                long lDetailID = Convert.ToInt64(dataRow["InvoiceDetailID"]);


                // Only the keys are used; they form the column names "Fact" + key + "SNQty" and
                // key + "OutStockPlanQty", so they must match the data row's column spelling.
                Dictionary<string, string> dicSNType = new Dictionary<string, string>();
                dicSNType.Add("Fram", "门框");
                dicSNType.Add("Fan", "门扇");
                dicSNType.Add("Glass", "玻璃");
                dicSNType.Add("Board", "板材");
                dicSNType.Add("Waist", "腰头");
                dicSNType.Add("Fitting", "配件");
                dicSNType.Add("Other", "其它");


                #region 加载生产标签总数
                this.lblFrameSN.Text = dataRow["FactFramSNQty"].ToString();
                this.lblFanSN.Text = dataRow["FactFanSNQty"].ToString();
                this.lblGlassSN.Text = dataRow["FactGlassSNQty"].ToString();
                this.lblFittingSN.Text = dataRow["FactFittingSNQty"].ToString();
                this.lblWaistSN.Text = dataRow["FactWaistSNQty"].ToString();
                this.lblBoardSN.Text = dataRow["FactBoardSNQty"].ToString();
                this.lblOtherSN.Text = dataRow["FactOtherSNQty"].ToString();

                //同时把复选框的选择可用性加载下
                if (CleanValue(dataRow["FactFramSNQty"]) == 0)
                {
                    // A category with no produced labels (0 or DBNull, which CleanValue maps to 0)
                    // gets its check box and text box disabled. SelectAllChecked then treats it as
                    // satisfied, and the prefill loop below leaves its box empty.
                    this.cbFrame.Enabled = false;
                    this.txtFrame.Enabled = false;
                }
                if (CleanValue(dataRow["FactFanSNQty"]) == 0)
                {
                    this.cbFan.Enabled = false;
                    this.txtFan.Enabled = false;
                }
                if (CleanValue(dataRow["FactGlassSNQty"]) == 0)
                {
                    this.cbGlass.Enabled = false;
                    this.txtGlass.Enabled = false;
                }
                if (CleanValue(dataRow["FactFittingSNQty"]) == 0)
                {
                    this.cbFitting.Enabled = false;
                    this.txtFitting.Enabled = false;
                }
                if (CleanValue(dataRow["FactWaistSNQty"]) == 0)
                {
                    this.cbWaist.Enabled = false;
                    this.txtWaist.Enabled = false;
                }
                if (CleanValue(dataRow["FactBoardSNQty"]) == 0)
                {
                    this.cbBoard.Enabled = false;
                    this.txtBoard.Enabled = false;
                }
                if (CleanValue(dataRow["FactOtherSNQty"]) == 0)
                {
                    this.cbOther.Enabled = false;
                    this.txtOther.Enabled = false;
                }

                #endregion

                #region 加载已计划发货数
                // CleanValue turns DBNull into 0, so a category with no plan shows "0" rather than
                // an empty label.
                this.lblPlanFrameSN.Text = CleanValue(dataRow["FramOutStockPlanQty"]).ToString();
                this.lblPlanFanSN.Text = CleanValue(dataRow["FanOutStockPlanQty"]).ToString();
                this.lblPlanGlassSN.Text = CleanValue(dataRow["GlassOutStockPlanQty"]).ToString();
                this.lblPlanFittingSN.Text = CleanValue(dataRow["FittingOutStockPlanQty"]).ToString();
                this.lblPlanWaistSN.Text = CleanValue(dataRow["WaistOutStockPlanQty"]).ToString();
                this.lblPlanBoardSN.Text = CleanValue(dataRow["BoardOutStockPlanQty"]).ToString();
                this.lblPlanOtherSN.Text = CleanValue(dataRow["OtherOutStockPlanQty"]).ToString();
                #endregion

                #region 加载未计划发货数
                // The unplanned count is total minus planned without a floor. Example: total 10
                // and planned 4 show "6"; total 3 and planned 5 show "-2".
                this.lblUnPlanFrameSN.Text = (CleanValue(dataRow["FactFramSNQty"]) - CleanValue(dataRow["FramOutStockPlanQty"].ToString())).ToString();
                this.lblUnPlanFanSN.Text = (CleanValue(dataRow["FactFanSNQty"].ToString()) - CleanValue(dataRow["FanOutStockPlanQty"].ToString())).ToString();
                this.lblUnPlanGlassSN.Text = (CleanValue(dataRow["FactGlassSNQty"].ToString()) - CleanValue(dataRow["GlassOutStockPlanQty"].ToString())).ToString();
                this.lblUnPlanFittingSN.Text = (CleanValue(dataRow["FactFittingSNQty"].ToString()) - CleanValue(dataRow["FittingOutStockPlanQty"].ToString())).ToString();
                this.lblUnPlanWaistSN.Text = (CleanValue(dataRow["FactWaistSNQty"].ToString()) - CleanValue(dataRow["WaistOutStockPlanQty"].ToString())).ToString();
                this.lblUnPlanBoardSN.Text = (CleanValue(dataRow["FactBoardSNQty"].ToString()) - CleanValue(dataRow["BoardOutStockPlanQty"].ToString())).ToString();
                this.lblUnPlanOtherSN.Text = (CleanValue(dataRow["FactOtherSNQty"].ToString()) - CleanValue(dataRow["OtherOutStockPlanQty"].ToString())).ToString();
                #endregion

                #region 加载发货数，如果是以前有该记录则重新加载
                // A saved entry for this detail means the popup was opened before; its values
                // replace the computed defaults in the loop below.
                if (o != null && o.ContainsKey(lDetailID))
                {
                    dicSub = o[lDetailID];
                }

                // Boxes are filled in dictionary key order, and each fill fires the text handler
                // at once.
                foreach (string sKey in dicSNType.Keys)
                {
                    string sFactOutField = "Fact" + sKey + "SNQty";
                    string sPlanOutField = sKey + "OutStockPlanQty";
                    // DBNull becomes 0; any other value is converted directly, so a non-numeric
                    // value throws out of the constructor.
                    int iFactSNQty = dataRow[sFactOutField] == DBNull.Value ? 0 : Convert.ToInt32(dataRow[sFactOutField]);
                    int iPlanSNQty = dataRow[sPlanOutField] == DBNull.Value ? 0 : Convert.ToInt32(dataRow[sPlanOutField]);
                    if (iFactSNQty > 0)
                    {
                        // The default prefill is the remaining count, floored at 0. Example: total
                        // 10 and planned 4 prefill 6; total 3 and planned 5 prefill 0.
                        int iRemainSNQty = iFactSNQty - iPlanSNQty < 0 ? 0 : (iFactSNQty - iPlanSNQty);
                        if (dicSub != null)
                        {
                            // When a saved entry exists it must hold a key for each category that
                            // has produced labels; a missing key throws KeyNotFoundException out
                            // of the constructor.
                            iRemainSNQty = Convert.ToInt32(dicSub["Current" + sPlanOutField]);
                        }
                        // The Fact field name is mapped back to its text box; a key with no
                        // matching branch fills nothing.
                        if (sFactOutField.Equals("FactFramSNQty"))
                        {
                            this.txtFrame.Text = iRemainSNQty.ToString();
                        }
                        else if (sFactOutField.Equals("FactFanSNQty"))
                        {
                            this.txtFan.Text = iRemainSNQty.ToString();
                        }
                        else if (sFactOutField.Equals("FactGlassSNQty"))
                        {
                            this.txtGlass.Text = iRemainSNQty.ToString();
                        }
                        else if (sFactOutField.Equals("FactFittingSNQty"))
                        {
                            this.txtFitting.Text = iRemainSNQty.ToString();
                        }
                        else if (sFactOutField.Equals("FactWaistSNQty"))
                        {
                            this.txtWaist.Text = iRemainSNQty.ToString();
                        }
                        else if (sFactOutField.Equals("FactBoardSNQty"))
                        {
                            this.txtBoard.Text = iRemainSNQty.ToString();
                        }
                        else if (sFactOutField.Equals("FactOtherSNQty"))
                        {
                            this.txtOther.Text = iRemainSNQty.ToString();
                        }
                    }
                }


                #endregion
            }
        }
        
        /// <summary>
        /// 是否全部选中(可用的复选框都已勾选)，用于更新CheckBox
        /// </summary>
        /// <returns></returns>
        private bool SelectAllChecked()
        {
            bool ret = false;
            if (m_dicSouce != null)
            {
                // Each clause passes when its box is disabled or ticked. If all seven are disabled
                // the result is true, as long as the dictionary is not null.
                if ((!this.cbOther.Enabled || this.cbOther.Checked) && (!this.cbFan.Enabled || this.cbFan.Checked)
                    && (!this.cbFrame.Enabled || this.cbFrame.Checked) && (!this.cbBoard.Enabled || this.cbBoard.Checked)
                    && (!this.cbFitting.Enabled || this.cbFitting.Checked) && (!this.cbWaist.Enabled || this.cbWaist.Checked)
                    && (!this.cbGlass.Enabled || this.cbGlass.Checked))
                {
                    ret = true;
                }
            }


            return ret;
        }

        /// <summary>
        /// 清洗Labdat的值
        /// </summary>
        /// <param name="lblData"></param>
        /// <returns></returns>
        private int CleanValue(object lblData)
        {
            // Used for labels, text boxes and DataRow values alike; null and anything whose
            // ToString is empty (DBNull included) give 0 before any conversion.
            if (lblData == null)
            {
                return 0;
            }
            else
            {
                if (lblData.ToString() == "")
                {
                    return 0;
                }

                // Non-numeric text such as "abc" throws FormatException here; callers depend on
                // their own catch blocks or on passing only numeric data.
                decimal d = Convert.ToDecimal(lblData);
                int iValue;
                // Format "0" rounds to a whole number, so "2.5" gives 3. A rounded value outside
                // the int range, such as 3000000000, fails TryParse.
                if (int.TryParse(d.ToString("0"), out iValue))
                {
                    return iValue;
                }
                else
                {
                    // Out-of-range values end up here and are treated as 0 rather than throwing.
                    return 0;
                }
            }
        }




        #region 暂时不用的

        /// <summary>
        /// 点击选择列时，更新标签发货数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgSN_OutStockSN_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header cells (index -1) are ignored. The row's ParamName is the inner dictionary
                // key, and NowPlanQty is the quantity stored under it.
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    string sColumnName = dataGridView.Columns[e.ColumnIndex].Name;
                    Dictionary<string, decimal> dicSub;
                    string sParamName = dataGridView["ParamName", e.RowIndex].Value.ToString();
                    bool bSelect = Convert.ToBoolean(dataGridView["Z_Select", e.RowIndex].Value);
                    decimal iNowPlanQty = Convert.ToDecimal(dataGridView["NowPlanQty", e.RowIndex].Value);

                    // Only clicks in the Z_Select column change the dictionary; clicks in other
                    // columns do nothing.
                    if (sColumnName.Equals("Z_Select"))
                    {
                        // A false Z_Select value is taken to mean the row is being ticked: the
                        // dictionary and the detail entry are created when missing, and the
                        // quantity is added or overwritten.
                        if (!bSelect)
                        {
                            if (m_dicSouce == null)
                            {
                                m_dicSouce = new Dictionary<long, Dictionary<string, decimal>>();
                            }

                            if (!m_dicSouce.ContainsKey(m_DetailId))
                            {
                                dicSub = new Dictionary<string, decimal>();
                                dicSub.Add(sParamName, iNowPlanQty);
                                m_dicSouce.Add(m_DetailId, dicSub);
                            }
                            else
                            {
                                dicSub = m_dicSouce[m_DetailId];
                                if (dicSub.ContainsKey(sParamName))
                                {
                                    m_dicSouce[m_DetailId][sParamName] = iNowPlanQty;
                                }
                                else
                                {
                                    m_dicSouce[m_DetailId].Add(sParamName, iNowPlanQty);
                                }
                            }
                        }
                        else if (m_dicSouce.ContainsKey(m_DetailId) && m_dicSouce[m_DetailId].ContainsKey(sParamName))
                        {
                            // Unticking removes only this key; the detail entry stays, even when
                            // it becomes empty.
                            m_dicSouce[m_DetailId].Remove(sParamName);
                        }

                        //计算总计划发货标签数
                        decimal iTotalSNQty = 0;
                        // The total is summed again over all remaining keys, so an emptied entry
                        // gives a button text of "0".
                        foreach (string sKey in m_dicSouce[m_DetailId].Keys)
                        {
                            iTotalSNQty += Convert.ToDecimal(m_dicSouce[m_DetailId][sKey]);
                        }

                        currentCell.CellButtonText = iTotalSNQty.ToString("0");//把总的值赋给弹出按钮上

                        bool bSelectAll = SelectAllChecked();
                        TSObjectEventArgs ctl = new TSObjectEventArgs();
                        ctl.ReturnObject1 = currentRow;
                        ctl.ReturnObject2 = bSelectAll;
                        ctl.ReturnObject3 = m_dicSouce;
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
        /// 修改标签发货数量时记录原来的值并进入编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgSN_OutStockSN_BeginEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    if (dataGridView.Columns[e.ColumnIndex].DataPropertyName.Equals("NowPlanQty"))
                    {
                        // Saves the quantity before editing, so that the end-edit handler can put
                        // it back when the new value goes over the limit.
                        oldPlann = Convert.ToDecimal(dataGridView["NowPlanQty", e.RowIndex].Value);
                        dataGridView.BeginEdit(true);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 单元格改变值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param> 
        private void dgSN_OutStockSN_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    string sColumnName = dataGridView.Columns[e.ColumnIndex].Name;

                    string sParamName = dataGridView["ParamName", e.RowIndex].Value.ToString();

                    decimal iFactSNQty = Convert.ToDecimal(dataGridView["FactSNQty", e.RowIndex].Value);
                    decimal iPlanQty = Convert.ToDecimal(dataGridView["PlanQty", e.RowIndex].Value);
                    decimal iNowPlanQty = Convert.ToDecimal(dataGridView["NowPlanQty", e.RowIndex].Value);
                    // The limit is produced minus already planned. Example: 10 and 4 allow at most
                    // 6.
                    decimal iCanPlanQty = iFactSNQty - iPlanQty;

                    if (sColumnName.Equals("NowPlanQty"))
                    {
                        // Example: with a limit of 6, entering 8 shows the message and puts the
                        // value saved at edit start back in the cell.
                        if (iNowPlanQty > iCanPlanQty)
                        {
                            WinFunction.ShowNormalMessage("当前发货数不能大于(需发货-已发货)");
                            // The handler is detached while the old value is written back, so that
                            // the write does not raise CellValueChanged into this same method; it
                            // is attached again right after.
                            dataGridView.CellValueChanged -= new DataGridViewCellEventHandler(this.dgSN_OutStockSN_CellEndEdit);//临时取消绑定事件

                            //恢复为原来的值，重新绑定
                            dataGridView["NowPlanQty", e.RowIndex].Value = oldPlann;
                            dataGridView.CellValueChanged += new DataGridViewCellEventHandler(this.dgSN_OutStockSN_CellEndEdit);

                            return;
                        }

                        // As in the text handler, only keys that already exist are updated, and
                        // then the total and the select-all flag are published.
                        if (m_dicSouce != null && m_dicSouce.ContainsKey(m_DetailId) && m_dicSouce[m_DetailId].ContainsKey(sParamName))
                        {
                            m_dicSouce[m_DetailId][sParamName] = iNowPlanQty;

                            //计算总计划发货标签数
                            decimal iTotalSNQty = 0;
                            foreach (string sKey in m_dicSouce[m_DetailId].Keys)
                            {
                                iTotalSNQty += Convert.ToDecimal(m_dicSouce[m_DetailId][sKey]);
                            }

                            currentCell.CellButtonText = iTotalSNQty.ToString("0");//把总的值赋给弹出按钮上

                            bool bSelectAll = SelectAllChecked();
                            TSObjectEventArgs ctl = new TSObjectEventArgs();
                            ctl.ReturnObject1 = currentRow;
                            ctl.ReturnObject2 = bSelectAll;
                            ctl.ReturnObject3 = m_dicSouce;
                            OnCellItemChecked(ctl);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion 
        #endregion

        #region 事件定义
        /// <summary>
        /// 点击复选框的事件
        /// </summary>
        /// <param name="e">选择框传过来的行号bool值是否选择、TSObjectEventArgs对象</param>

        protected virtual void OnCellItemChecked(TSObjectEventArgs e)
        {
            // The null check keeps raising the event from failing when nothing has subscribed, as
            // during the constructor's InitData call.
            if (TSCellItemChecked != null)
            {
                TSCellItemChecked(this, e);
            }
        }

        protected virtual void OnTSOutStockSNQtyChanged(TSOutStockSNQtyEventArgs e)
        {
            // Same guard for the quantity event, so code that raises it never depends on a
            // listener being attached.
            if (TSOutStockSNQtyChanged != null)
            {
                TSOutStockSNQtyChanged(this, e);
            }
        }

        #endregion

        /// <summary>
        /// 释放资源方法
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless something assigns it; only the base class then disposes
            // the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
