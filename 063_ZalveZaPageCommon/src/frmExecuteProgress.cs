/*
 * Runs a batch of DWSP calls on a worker thread, one call per row of each passed DataTable, and
 * shows the progress and feedback in a small dialog. The constructor stores the arrays and adds up
 * all row counts into the total. Load builds the list columns, sets the progress bar range,
 * enables the timer and starts _SaveData on a new thread. The worker pushes ThreadResult entries
 * onto a shared stack and merges successful outputs into m_dsReturn and m_dvResult. On each tick
 * the UI timer pops a result, raises ExecuteReturnDataEvent, lists it if IsDisplay is set and
 * updates the counters; once every row is counted, the form closes itself unless messages were
 * listed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IArgs = ZalveZa.PageCommon.IArgs;

namespace ZalveZa.PageCommon
{
    /// <summary>
    /// 批量调用DWSP并显示执行进度
    /// </summary>
    public partial class frmExecuteProgress : System.Windows.Forms.Form
    {

        #region 初始化变量 set变量值
        /// <summary>
        /// 调用DWSP的SPID列表
        /// </summary>
        private int[] _iArySPType;


        /// <summary>
        /// 要批量调用dwsp的【sp名称，调用参数，dwsp的DataTable类型传出参数】
        /// </summary>
        private DataTable[] _dtArySPIN;

        /// <summary>
        /// DataTable用来获取的关键字段名称--如POHID,ExcKey；插入或刷新的时候用
        /// </summary>
        private string[] _strAryKeyName;

        /// <summary>
        /// 反馈信息的关键字段名；insp为'testNo'这么一个数组
        /// </summary>
        private string _strKeyHeaderName;

        /// <summary>
        /// 1)操作记录格式：[字段1：字段1的值][字段2：字段2的值]
        /// 2)操作关键字名称列表,typestring类型,逗号分隔开,记录列列表名----testNo,testSampleKey
        /// </summary>
        private string _strRecordKeyFieldNames;

        /// <summary>
        /// 字段配置表,里面有FieldName,FieldCaption
        /// </summary>
        private DataTable _dtFieldConfig;

        /// <summary>
        /// bizobj编号
        /// </summary>
        private int _iBizObj;

        /// <summary>
        /// 记录唯一标示
        /// </summary>
        private string _strRecordLogKey;

        /// <summary>
        /// 记录描述信息
        /// </summary>
        private string _strLogMoreInfo;

        /// <summary>
        /// 模块名称
        /// </summary>
        private string _strModuleLog;

        /// <summary>
        /// 操作名称
        /// </summary>
        private string _strOperationLog;
        #endregion
        #region 变量值get set
        /// <summary>
        /// 返回数据DataView
        /// </summary>
        private DataView m_dvResult;

        /// <summary>
        /// 返回的DataSet
        /// </summary>
        private DataSet m_dsReturn;

        /// <summary>
        /// 就是获取返回数据DataView
        /// </summary>
        public DataView _DTResult
        {
            // Null until a successful call returns a view; after that it is the first returned
            // view, and rows from later views are imported into its table.
            get { return this.m_dvResult; }
        }

        /// <summary>
        /// 获取返回的DataSet
        /// </summary>
        public DataSet _ReturnDS
        {
            // Null until a successful call returns a DataSet with at least one table; it starts as
            // a copy of that set, and later sets' tables are appended under renamed names.
            get { return this.m_dsReturn; }
        }

        /// <summary>
        /// 标记
        /// </summary>
        private string _strPKey;

        /// <summary>
        /// 进行DWSP调用的过程中使用多线程
        /// </summary>
        private Thread m_SaveThread;

        /// <summary>
        /// 存储传递信息的对象
        /// </summary>
        private Stack<ThreadResult> m_StackResultFinal;

        /// <summary>
        /// 调用DWSP总数量
        /// </summary>
        private int m_intTotalCount;

        /// <summary>
        /// 已处理的DWSP序号
        /// </summary>
        private int m_intCurrTotalCount;

        /// <summary>
        /// true表示全部执行完毕，下一次可关闭界面
        /// </summary>
        private bool m_booIsClose;

        /// <summary>
        /// 执行成功计数
        /// </summary>
        private int m_intSuccessCount;

        /// <summary>
        /// 执行失败计数
        /// </summary>
        private int m_intFalseCount;


        /// <summary>
        /// 执行完DWSP后返回信息的事件
        /// </summary>
        public event IArgs.ExecuteReturnDataEventHandler ExecuteReturnDataEvent;
        #endregion

        #region 控件
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ProgressBar pbExecute;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Filled only from Timer_Tick, with one row for each result whose event args still have
        /// IsDisplay set after the handler runs.
        /// </summary>
        private System.Windows.Forms.ListView lvErrorMsg;
        /// <summary>
        /// Its Tick drains the result stack on the UI thread; Interval is not set in
        /// InitializeComponent, so the Timer default of 100 ms applies.
        /// </summary>
        private System.Windows.Forms.Timer timeLeft;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblSuccess;
        private System.Windows.Forms.Label lblFalse;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemCopy;
        #endregion

        #region 构造函数
        /// <summary>
        /// Shortest overload: it passes bizobj 0 and empty log key and info, then chains on to the
        /// full constructor with empty module, operation and field-name strings, a null field
        /// config and an empty PKey.
        /// </summary>
        public frmExecuteProgress(int[] iArySPType, DataTable[] dtArySPIN, string[] strAryKeyName, string strKeyHeaderName) : this(iArySPType, dtArySPIN, strAryKeyName, strKeyHeaderName, 0, "", "") { }



        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="iArySPType">【SPID列表】</param>
        /// <param name="dtArySPIN">【调用dwsp的参数】传递的DataTable可以实现复制可避免原dataview中内容被执行dwsp后修改</param>
        /// <param name="strAryKeyName">【DataTable用来获取的关键字段名称】--如POHID,ExcKey；插入或刷新的时候用</param>
        /// <param name="strKeyHeaderName">【反馈信息的关键字段名】；insp为'testNo'这么一个数组</param>
        /// <param name="iBizObj"></param>
        public frmExecuteProgress(int[] iArySPType, DataTable[] dtArySPIN, string[] strAryKeyName, string strKeyHeaderName, int iBizObj, string strRecordLogKey, string strLogMoreInfo) : this(iArySPType, dtArySPIN, strAryKeyName, strKeyHeaderName, iBizObj, strRecordLogKey, strLogMoreInfo, "", "", "", null, "") { }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="iArySPType">【SPID列表】</param>
        /// <param name="dtArySPIN">【调用dwsp的参数】传递的DataTable可以实现复制可避免原dataview中内容被执行dwsp后修改</param>
        /// <param name="strAryKeyName">【DataTable用来获取的关键字段名称】--如POHID,ExcKey；插入或刷新的时候用</param>
        /// <param name="strKeyHeaderName">【反馈信息的关键字段名】；insp为'testNo'这么一个数组</param>
        /// <param name="iBizObj"></param>
        /// <param name="strRecordLogKey">1)操作记录格式：[字段1：字段1的值][字段2：字段2的值]
        /// 2)操作关键字名称列表,typestring类型,逗号分隔开,记录列列表名----testNo,testSampleKey</param>
        /// <param name="strLogMoreInfo"></param>
        public frmExecuteProgress(int[] iArySPType, DataTable[] dtArySPIN, string[] strAryKeyName, string strKeyHeaderName, int iBizObj, string strRecordLogKey, string strLogMoreInfo, string strModuleLog, string strOperationLog, string strRecordKeyFieldNames, DataTable dtFieldConfig, string strPKey)
        {
            // Runs before InitializeComponent, so it sees the form before any child controls are
            // added.
            ApplyFormStyle(this);

            InitializeComponent();

            this.Icon = ZalveZa.AppConfig.Settings.IconMain;

            this.ShowInTaskbar = false;
            this._iArySPType = iArySPType;

            // Stored by reference, not copied; the worker reads these tables, and their rows go
            // back to event handlers as drINSPData.
            this._dtArySPIN = dtArySPIN;

            // Must have at least as many entries as dtArySPIN, and so must _iArySPType, because
            // the worker indexes all three arrays by the same table position.
            this._strAryKeyName = strAryKeyName;
            this._strKeyHeaderName = strKeyHeaderName;

            this._iBizObj = iBizObj;

            this._strRecordLogKey = strRecordLogKey;
            this._strLogMoreInfo = strLogMoreInfo;

            this._strModuleLog = strModuleLog;
            this._strOperationLog = strOperationLog;
            this._strRecordKeyFieldNames = strRecordKeyFieldNames;

            this._dtFieldConfig = dtFieldConfig;
            this._strPKey = strPKey;

            DataTable[] dtINSPDatas = this._dtArySPIN;

            // The total is the sum of row counts over all tables; for example, tables of 3 and 2
            // rows give 5. It becomes the progress bar maximum and the target the timer waits for.
            // A null entry in the array throws here.
            for (int i = 0; i < dtINSPDatas.Length; i++)
            {
                DataTable dtinspData = dtINSPDatas[i];

                this.m_intTotalCount += dtinspData.Rows.Count;

            }

            // Wired here rather than in InitializeComponent, so the worker starts only when the
            // form is loaded.
            this.Load += new System.EventHandler(this.frmExecuteProgress_Load);
        }
        #endregion

        #region 界面加载
        /// <summary>
        /// 初始化列表和进度条，启动调用DWSP的线程
        /// </summary>
        private void frmExecuteProgress_Load(object sender, EventArgs e)
        {
            try
            {
                this.SetColumnList();
                this.m_intCurrTotalCount = 0;
                this.lvErrorMsg.Items.Clear();
                // Created before the timer is enabled and the thread is started, so neither the
                // first tick nor the worker sees a null stack.
                this.m_StackResultFinal = new Stack<ThreadResult>();
                this.pbExecute.Minimum = 0;
                // With zero rows in total, Maximum is 0 and the close logic in Timer_Tick runs on
                // the first ticks.
                this.pbExecute.Maximum = this.m_intTotalCount;
                this.timeLeft.Enabled = true;
                // The thread is created as a foreground thread, the Thread default.
                this.m_SaveThread = new Thread(new ThreadStart(this._SaveData));
                this.m_SaveThread.Start();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 加载内置列表
        /// <summary>
        /// 将传入的DataTable列-列名显示到表头
        /// </summary>
        private void SetColumnList()
        {
            this.lvErrorMsg.View = View.Details;
            this.lvErrorMsg.Columns.Add("行号", 80, HorizontalAlignment.Left);
            // The key column is added only when key names were given and the header is non-empty;
            // Timer_Tick checks the same two conditions, so its subitems line up with these
            // columns.
            if (this._strAryKeyName.Length != 0)
            {
                if (this._strKeyHeaderName != "")
                {
                    this.lvErrorMsg.Columns.Add(this._strKeyHeaderName, 100, HorizontalAlignment.Left);
                }
            }
            this.lvErrorMsg.Columns.Add("反馈信息", 300, HorizontalAlignment.Left);
        }
        #endregion

        #region 线程方法--调用DWSP的方法
        /// <summary>
        /// 调用DWSP的方法
        /// </summary>
        private void _SaveData()
        {
            int intReturnvalue = 0;

            //循环调用每个dwsp
            for (int i = 0, iCount = this._dtArySPIN.Length; i < iCount; i++)
            {
                // Table, key name and SP type are matched by the same index i.
                DataTable dt = this._dtArySPIN[i];
                string strKeyName = this._strAryKeyName[i];
                string strKeyVal = "";
                bool bolHasPKey = false;
                bool bolHasKeyName = false;

                // Column presence is checked once per table. If a column is missing, the value
                // stays empty for every row of that table instead of throwing.
                if (this._strPKey != "")
                {
                    bolHasPKey = dt.Columns.Contains(this._strPKey);
                }
                if (strKeyName != "")
                {
                    bolHasKeyName = dt.Columns.Contains(strKeyName);
                }

                foreach (DataRow dr in dt.Rows)
                {
                    try
                    {
                        string strMesssae = "";
                        if (bolHasKeyName)
                        {
                            strKeyVal = dr[strKeyName].ToString().TrimEnd();
                        }
                        if (bolHasPKey)
                        {
                            // The trimmed PKey value is passed to the caller as its third
                            // argument.
                            strMesssae = dr[this._strPKey].ToString().TrimEnd();
                        }

                        int _dwspResultCount = 0;
                        CYSAREX.Data.Contants.enDataProxyError _dwspEnumDataProxyError = default(CYSAREX.Data.Contants.enDataProxyError);
                        string _dwspErrorMessage = "";
                        int _dwspErrorLogID = 0;
                        System.Data.DataView dv1 = null;
                        System.Data.DataSet ds1 = null;

                        //只包含当前行的调用参数表
                        DataTable dtCallDWSP = dt.Clone();
                        dtCallDWSP.ImportRow(dr);
                        dtCallDWSP.AcceptChanges();

                        string strFailReason = "";            //错误信息
                        int iSPid = this._iArySPType[i];

                        //获取当前行操作记录信息
                        string strBackInfo = this._strLogMoreInfo;
                        // A non-empty strLogMoreInfo is used unchanged for every row; otherwise a
                        // per-row text is built from the listed fields.
                        if (strBackInfo == "")
                        {
                            // With the shorter constructors the name list is empty, so Split
                            // yields one empty name that is skipped, and the null _dtFieldConfig
                            // is never read.
                            foreach (string strField in this._strRecordKeyFieldNames.Split(new char[] { ',' }))
                            {
                                string strFieldName = strField.Trim();
                                if (strFieldName != "" && dtCallDWSP.Columns.Contains(strFieldName))
                                {
                                    string strCaption = strFieldName;
                                    string strValue = dr[strFieldName].ToString().Trim();
                                    decimal decValue = default(decimal);
                                    decimal.TryParse(strValue, out decValue);
                                    // Only positive numbers are reformatted to drop trailing
                                    // zeros. For example, "2.50" becomes "2.5", "007" becomes "7"
                                    // and "0.50" becomes ".5", while "A01", "0" and negatives keep
                                    // their text.
                                    if (decValue > decimal.Zero)
                                    {
                                        strValue = decValue.ToString("#.##########");
                                    }
                                    // Quotes are doubled so a field name containing ' still makes
                                    // a valid Select literal; the first matching row's
                                    // FieldCaption then replaces the raw name.
                                    DataRow[] drConfigs = this._dtFieldConfig.Select("FieldName = '" + strFieldName.Replace("'", "''") + "'");
                                    if (drConfigs.Length != 0)
                                    {
                                        strCaption = drConfigs[0]["FieldCaption"].ToString().Trim();
                                    }
                                    // For example, caption Sample with value A01 appends
                                    // "[Sample：A01]", using a full-width colon.
                                    strBackInfo = strBackInfo + "[" + strCaption + "：" + strValue + "]";
                                }
                            }
                            // The module and operation names go first, each on its own segment
                            // ended by a carriage return, ahead of the bracketed field list.
                            strBackInfo = "_ModuleLog=" + this._strModuleLog + "\r_OperationLog=" + this._strOperationLog + "\r" + strBackInfo;
                        }

                        System.Data.DataView dv = null;
                        // The outputs come back through the ref arguments: dv1 and ds1 start null,
                        // and dv takes the return value.
                        dv = ZalveZa.Data.WSSynCaller.Execute_ByUIBase(this._iBizObj, 0, strMesssae, strBackInfo, false, iSPid, dtCallDWSP, 0L, "", ref dv1, ref ds1, ref _dwspResultCount, ref _dwspEnumDataProxyError, ref _dwspErrorMessage, ref _dwspErrorLogID);

                        //处理调用后返回的结果值中的信息
                        ZalveZa.Helper.WinFunction.ParseDBReturn(_dwspResultCount, _dwspEnumDataProxyError, _dwspErrorMessage, _dwspErrorLogID, ref strFailReason, out intReturnvalue);

                        #region 生成线程结果对象
                        // A row counts as failed if any of three outputs is set: a non-zero result
                        // count, a non-default error enum or a non-empty error message. For
                        // example, count 0, the default enum and "" mean success. intReturnvalue
                        // plays no part in this choice.
                        if (_dwspResultCount != 0 || _dwspEnumDataProxyError != default(CYSAREX.Data.Contants.enDataProxyError) || _dwspErrorMessage != "")
                        {
                            ThreadResult result = new ThreadResult();
                            result.strKeyName = strKeyVal;
                            result.FailReason = strFailReason;
                            result.bolIsSuccess = false;
                            // Failed results carry no output view or set.
                            result.drINSPData = dr;
                            this.m_StackResultFinal.Push(result);
                        }
                        else
                        {
                            ThreadResult result = new ThreadResult();
                            result.strKeyName = strKeyVal;
                            result.FailReason = strFailReason;
                            result.bolIsSuccess = true;
                            result.dsReturn = ds1;
                            result.dvOutResult = dv;
                            result.drINSPData = dr;
                            this.m_StackResultFinal.Push(result);
                            // Only sets with at least one table are merged.
                            if (ds1 != null && ds1.Tables.Count > 0)
                            {

                                if (this.m_dsReturn == null) this.m_dsReturn = ds1.Copy();
                                else
                                {
                                    // Each table is renamed so the Add does not throw
                                    // DuplicateNameException. For example, with 2 tables already
                                    // held, "R" becomes "R2" and its next sibling gets suffix 3.
                                    // The rename changes ds1 itself, which the pushed result also
                                    // refers to.
                                    foreach (DataTable dtret1 in ds1.Tables)
                                    {
                                        dtret1.TableName = dtret1.TableName + this.m_dsReturn.Tables.Count;

                                        this.m_dsReturn.Tables.Add(dtret1.Copy());
                                    }

                                }
                            }
                            if (dv != null)
                            {
                                // The first view is kept as is, not copied; later rows are
                                // imported into its underlying table, so that table grows with
                                // every success.
                                if (this.m_dvResult == null)
                                    this.m_dvResult = dv;
                                else
                                {
                                    foreach (System.Data.DataRowView drv in dv)
                                    {
                                        this.m_dvResult.Table.ImportRow(drv.Row);
                                    }
                                }
                            }
                        }
                        #endregion

                    }
                    catch (Exception ex)
                    {
                        //执行过程中发生错误
                        ThreadResult result = new ThreadResult();
                        // Any exception in this row's processing becomes a failed result carrying
                        // the exception message.
                        result.strKeyName = strKeyVal;
                        result.FailReason = ex.Message;
                        result.bolIsSuccess = false;
                        result.drINSPData = dr;
                        this.m_StackResultFinal.Push(result);
                    }
                }//end for  in for
            }//end for 
        }
        #endregion

        #region 更新进度条
        /// <summary>
        /// 更新进度条
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {

            try
            {
                // At most one result is handled per tick. Because results come off a stack, the
                // latest pushed is handled first when several are waiting.
                if (this.m_StackResultFinal.Count > 0)
                {
                    ThreadResult result = this.m_StackResultFinal.Pop();

                    //将执行结果反馈给外层界面，失败信息默认显示
                    IArgs.GetExecuteReturnDataEventArgs arg;
                    if (result.bolIsSuccess)
                    {
                        // Success passes false and failure passes true as the third argument, in
                        // line with the note that failures are shown by default; IsDisplay is read
                        // back after the handler has run.
                        arg = new IArgs.GetExecuteReturnDataEventArgs(result.FailReason.ToString(), result.dvOutResult, false, result.bolIsSuccess, result.dsReturn, result.drINSPData);
                    }
                    else
                    {
                        arg = new IArgs.GetExecuteReturnDataEventArgs(result.FailReason.ToString(), result.dvOutResult, true, result.bolIsSuccess, result.dsReturn, result.drINSPData);
                    }
                    this.OnGetExecuteReturnDataEvent(arg);

                    if (arg.IsDisplay)
                    {
                        // Row numbers follow display order, so the first listed entry is 1
                        // whatever its source row.
                        int intRowNo = this.lvErrorMsg.Items.Count + 1;
                        this.lvErrorMsg.BeginUpdate();
                        System.Windows.Forms.ListViewItem lvItem = new System.Windows.Forms.ListViewItem(intRowNo.ToString());

                        //反馈信息的关键字段
                        if (this._strAryKeyName.Length != 0 && this._strKeyHeaderName != "")
                        {
                            lvItem.SubItems.Add(result.strKeyName.ToString());
                        }

                        lvItem.SubItems.Add(arg.ReturnMessage); //添加反馈信息 

                        this.lvErrorMsg.Items.Add(lvItem);
                        this.lvErrorMsg.EndUpdate();
                        this.lvErrorMsg.Refresh();
                    }

                    if (result.bolIsSuccess == false)
                    {
                        this.m_intFalseCount++;
                        this.lblFalse.Text = m_intFalseCount.ToString();
                    }
                    else
                    {
                        this.m_intSuccessCount++;
                        this.lblSuccess.Text = this.m_intSuccessCount.ToString();
                    }

                    // Counts handled results; the progress bar Value may not exceed the Maximum
                    // set in Load.
                    this.m_intCurrTotalCount++;
                    this.label2.Text = this.m_intCurrTotalCount + "/" + this.m_intTotalCount;
                    this.pbExecute.Value = this.m_intCurrTotalCount;
                }

                //全部执行完毕，没有需要显示的信息时自动关闭界面
                if (this.m_intTotalCount == this.m_intCurrTotalCount && this.timeLeft.Enabled)
                {
                    if (this.lvErrorMsg.Items.Count == 0 && this.m_booIsClose)
                    {
                        this.timeLeft.Enabled = false;
                        System.Threading.Thread.Sleep(500);
                        this.Close();
                    }
                    this.label2.Text = "";
                    this.m_booIsClose = true;
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }

        }
        #endregion


        #region 根据执行的情况，执行不同的方法
        /// <summary>
        /// 当dwsp执行后将成功的信息反馈给外层界面，以此可以根据不同成功标志位置进行事件执行和参数设置。
        /// </summary>
        protected virtual void OnGetExecuteReturnDataEvent(IArgs.GetExecuteReturnDataEventArgs
                                                           e)
        {
            // Raised synchronously from Timer_Tick, so handlers run on the UI thread before
            // IsDisplay is checked.
            if (this.ExecuteReturnDataEvent != null)
            {
                this.ExecuteReturnDataEvent(this, e);
            }
        }
        #endregion

        #region  提供一个右键复制的功能
        /// <summary>
        /// 提供一个右键复制的功能
        /// </summary>
        private void lvErrorMsg_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // The menu appears only on a right click when the list has rows, at the click
                // point relative to the list.
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    if (this.lvErrorMsg.Items.Count > 0)
                    {
                        //右键菜单弹出
                        this.contextMenuStrip1.Show(this.lvErrorMsg, e.X, e.Y);
                    }
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }

        }
        #endregion

        /// <summary>
        /// 复制功能的实现方法
        /// </summary>
        private void ToolStripMenuItemCopy_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.lvErrorMsg.Items.Count > 0)
                {
                    string strContent = "";
                    string strHeader = "";
                    // Column headers are joined by eight spaces to form the first line.
                    for (int i = 0, iCount = this.lvErrorMsg.Columns.Count; i < iCount; i++)
                    {
                        if (strHeader != "")
                        {
                            strHeader += "        ";
                        }
                        strHeader += this.lvErrorMsg.Columns[i].Text;
                    }

                    if (strContent != "")
                    {
                        strContent += "\n";
                    }
                    strContent += strHeader;
                    foreach (System.Windows.Forms.ListViewItem lv in this.lvErrorMsg.Items)
                    {
                        string strFor = "";
                        // Each item's subitems are joined the same way, for example "1        A01
                        // ok", and lines are separated by CRLF.
                        for (int j = 0, jCount = lv.SubItems.Count; j < jCount; j++)
                        {
                            if (strFor != "")
                            {
                                strFor += "        ";
                            }
                            strFor += lv.SubItems[j].Text;
                        }
                        if (strContent != "")
                        {
                            strContent += "\r\n";
                        }
                        strContent += strFor;


                    }
                    // Puts the text on the clipboard in Text format.
                    System.Windows.Forms.Clipboard.SetData(System.Windows.Forms.DataFormats.Text, strContent);
                }
            }
            catch (Exception	ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        #region Dispose
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the timer and context menu created with it in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 界面布局
        /// <summary>
        /// Designer layout. Every label and caption text is empty here, and the list's View and
        /// columns are set later in SetColumnList.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pbExecute = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lvErrorMsg = new System.Windows.Forms.ListView();
            this.timeLeft = new System.Windows.Forms.Timer(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblSuccess = new System.Windows.Forms.Label();
            this.lblFalse = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbExecute
            // 
            this.pbExecute.Location = new System.Drawing.Point(12, 29);
            this.pbExecute.Name = "pbExecute";
            this.pbExecute.Size = new System.Drawing.Size(538, 23);
            this.pbExecute.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lvErrorMsg);
            this.groupBox1.Location = new System.Drawing.Point(12, 58);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(538, 153);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // lvErrorMsg
            // 
            this.lvErrorMsg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvErrorMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvErrorMsg.Location = new System.Drawing.Point(3, 17);
            this.lvErrorMsg.Name = "lvErrorMsg";
            this.lvErrorMsg.Size = new System.Drawing.Size(532, 133);
            this.lvErrorMsg.TabIndex = 0;
            this.lvErrorMsg.UseCompatibleStateImageBehavior = false;
            this.lvErrorMsg.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvErrorMsg_MouseUp);
            // 
            // timeLeft
            // 
            this.timeLeft.Tick += new System.EventHandler(this.Timer_Tick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(88, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(357, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(451, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 5;
            this.label4.Text = "";
            // 
            // lblSuccess
            // 
            this.lblSuccess.AutoSize = true;
            this.lblSuccess.Location = new System.Drawing.Point(395, 9);
            this.lblSuccess.Name = "lblSuccess";
            this.lblSuccess.Size = new System.Drawing.Size(11, 12);
            this.lblSuccess.TabIndex = 6;
            this.lblSuccess.Text = "";
            // 
            // lblFalse
            // 
            this.lblFalse.AutoSize = true;
            this.lblFalse.Location = new System.Drawing.Point(491, 9);
            this.lblFalse.Name = "lblFalse";
            this.lblFalse.Size = new System.Drawing.Size(11, 12);
            this.lblFalse.TabIndex = 7;
            this.lblFalse.Text = "";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemCopy});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(95, 26);
            // 
            // ToolStripMenuItemCopy
            // 
            this.ToolStripMenuItemCopy.Name = "";
            this.ToolStripMenuItemCopy.Size = new System.Drawing.Size(94, 22);
            this.ToolStripMenuItemCopy.Text = "";
            this.ToolStripMenuItemCopy.Click += new System.EventHandler(this.ToolStripMenuItemCopy_Click);
            // 
            // frmExecuteProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(562, 217);
            this.Controls.Add(this.lblFalse);
            this.Controls.Add(this.lblSuccess);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pbExecute);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExecuteProgress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.groupBox1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
