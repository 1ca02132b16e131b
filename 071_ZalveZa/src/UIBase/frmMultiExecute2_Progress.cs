/*
 * Runs a batch of database actions, one per selected row, on a worker thread while this dialog
 * shows progress. Load sets up the list view, counters and progress bar, enables the timer, then
 * starts PerformOperation, which pushes one ThreadMultiResult per row onto a shared stack. Each
 * permitted row gets a workflow call through InitInInterfacePara, then PerformDBAction; a failed
 * action gets a second workflow call with the swapped code. On the UI thread, timer1_Tick pops one
 * result per tick, raises MultiExecuteReturnDataEvent so handlers can adjust or hide the message,
 * and updates counts and display.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using System.Drawing;
using System.Data.SqlClient;
using System.Drawing.Printing;

using ZalveZa.BizObj;
using ZalveZa.Controls;
using ZalveZa.BaseType;
using CYSAREX.Data.Contants;
using ZalveZa.Helper;
using ZalveZa.AppConfig;
using ZalveZa.C070;
using ZalveZa.CommonType;
using ZalveZa.PERef;
using ZalveZa.Constants;
using ZalveZa.Data;
using ZalveZa.UIControl;

namespace ZalveZa.UIBase
{
    /// <summary>
    /// 多选审批用例的执行进度
    /// </summary>
    internal class frmMultiExecute2_Progress : ZalveZa.UIControl.TSForm
    {
        /// <summary>
        /// One entry per row to process. Its count fixes _TotalCount in the constructor, and the
        /// worker walks it in list order.
        /// </summary>
        private List<MultiDBActionParms> _MultiDBActionParms;
        private ERPBizObjBase m_oBizObjInst;//业务对象实例
        /// <summary>
        /// Name of the row column whose value identifies each row. That value is shown as the key
        /// in the list and is sent as BillPKey and BillPKeyValue to the workflow call.
        /// </summary>
        private string strOperation;
        /// <summary>
        /// Header of the optional key column, which InitFormListView adds only when both this and
        /// strOperation are non-blank.
        /// </summary>
        private string strTitle;
        /// <summary>
        /// Zero when the parameter list is null. Load stops early on zero, and timer1_Tick compares
        /// it with _CurrentCount to detect completion.
        /// </summary>
        private int _TotalCount;
        /// <summary>
        /// Counts results the timer has consumed, not rows the worker has finished. It drives the
        /// progress bar and the "n/total" label.
        /// </summary>
        private int _CurrentCount;
        /// <summary>
        /// 是否必须终审
        /// </summary>
        private bool _bolIsMustFinalApprove;
        /// <summary>
        /// 全部执行完毕的标志
        /// </summary>
        private bool _bolIsFinish = false;
        /// <summary>
        /// 成功计数
        /// </summary>
        private int _IsSuccessCount;
        /// <summary>
        /// 失败计数
        /// </summary>
        private int _IsSuccessCount2;
        
        /// <summary>
        /// 执行成功的用例数据行
        /// </summary>
        private List<DataRow> _ListPrimaryOfKey = new List<DataRow>(0);
        /// <summary>
        /// 多个用例数据库执行后发生的事件
        /// </summary>
        public event MultiExecuteReturnDataEventHandler MultiExecuteReturnDataEvent;
        /// <summary>
        /// 执行成功的用例集合
        /// </summary>
        public List<DataRow> ListPrimaryOfKey
        {
            // Filled only by timer1_Tick on the UI thread, in the order results are popped, which
            // need not match the input order.
            get { return _ListPrimaryOfKey; }
        }
        /// <summary>
        /// 多选操作进度显示
        /// </summary>
        /// <param name="BizObject">业务对象</param>
        /// <param name="strOperation">主键字段名</param>
        /// <param name="strTitle">标题栏</param>
        /// <param name="MultiDBActionParms">操作参数列表</param>
        /// <param name="OperationCode">操作代码</param>
        /// <param name="bolIsMustFinalApprove">是否必须终审</param>
        public frmMultiExecute2_Progress(ERPBizObjBase BizObject, string strOperation, string strTitle, List<MultiDBActionParms> MultiDBActionParms, 
            int OperationCode,bool bolIsMustFinalApprove)
        {
            // Must run first, because the assignments below set properties on controls it creates.
            InitializeComponent();

            this.Icon = Settings.IconMain;
            m_oBizObjInst = BizObject;

            _bolIsMustFinalApprove = bolIsMustFinalApprove;

            _ListPrimaryOfKey = new List<DataRow>(0);
            _MultiDBActionParms = MultiDBActionParms;
            this.strOperation = strOperation;
            this.strTitle = strTitle;
            this._OperationCode = OperationCode;
            // A null list counts as zero rows, so Load shows a message instead of starting the
            // worker, and PerformOperation never iterates a null list.
            _TotalCount = MultiDBActionParms == null ? 0 : MultiDBActionParms.Count;
            // Work is deferred to the Load event, so the worker starts only once the form is being
            // shown.
            this.Load += new EventHandler(frmMultiExecute_Progress_Load);
        }
        /// <summary>
        /// 窗体加载，启动执行线程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void frmMultiExecute_Progress_Load(object sender, EventArgs e)
        {
            try
            {
                // Columns are added before the checks below, so the early-return cases still show
                // the headers.
                InitFormListView();//初始化窗体显示 listView

                // Both early returns leave the timer disabled, so the automatic close in
                // timer1_Tick never runs and the user must close the dialog.
                if (m_oBizObjInst == null)
                {
                    WinFunction.ShowNormalMessage("商业对象未初始化，操作取消");
                    return;
                }
                if (_TotalCount == 0)
                {
                    WinFunction.ShowNormalMessage("没有可执行操作的行");
                    return;
                }
                
                _CurrentCount = 0;
                this.lvErrorMsg.Items.Clear();
                // The stack must exist before the timer and worker start, since both use it. A
                // fresh stack per load discards any earlier results.
                _StackMultiResult = new Stack<ThreadMultiResult>();

                this.pbExecute.Minimum = 0;
                // Maximum equals the row count, so setting Value to _CurrentCount moves the bar
                // one step per consumed result.
                this.pbExecute.Maximum = _TotalCount;
                // The timer is enabled before the thread starts, so results pushed at once are
                // picked up on the next tick.
                this.timer1.Enabled = true;

                _thread = new Thread(new ThreadStart(PerformOperation));
                _thread.Start();
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }

        }
        /// <summary>
        /// 初始化窗体的显示 listview
        /// </summary>
        void InitFormListView()
        {
            this.lvErrorMsg.View = View.Details;
            this.lvErrorMsg.Columns.Add("行号", 80, HorizontalAlignment.Left);
           
            // timer1_Tick adds a key sub-item under a similar check, which keeps each item's cells
            // aligned with these columns.
            if (!string.IsNullOrWhiteSpace(strOperation) && !string.IsNullOrWhiteSpace(strTitle))
            {
                this.lvErrorMsg.Columns.Add(strTitle, 100, HorizontalAlignment.Left);
            }
  
            this.lvErrorMsg.Columns.Add("反馈信息", 300, HorizontalAlignment.Left);
        }
        /// <summary>
        /// 批量单据数据逻辑处理执行
        /// </summary>
        void PerformOperation()
        { 
            System.Data.DataView dvResult;
            System.Data.DataSet dsResult;
            try
            {
                // Rows run one after another on the worker thread. Each iteration pushes exactly
                // one result, on success, failure or exception, so the timer can count up to
                // _TotalCount.
                foreach (MultiDBActionParms oOneDBActionParms in _MultiDBActionParms)
                {
                    DataRow dr = oOneDBActionParms.DRIN;

                    // The key is read outside the inner try, so a missing column here goes to the
                    // outer catch and ends the whole loop rather than failing just this row.
                    // TrimEnd with an empty array trims trailing whitespace.
                    string headPKValue = (string)dr[strOperation].ToString().TrimEnd(new char[0]);

                    try
                    {
                        // A row is attempted only when the business object's current step count is
                        // among the user's permitted steps. Otherwise it is recorded as failed
                        // with the fixed no-final-approval message.
                        if (m_oBizObjInst.ListUserApproveStepSettiing.Contains(m_oBizObjInst.BillApproveStepCount))
                        {
                            //工作流的执行代码与失败后的回退代码
                            int intExecCode = _bolIsMustFinalApprove ? 3202 : 3201;
                            // The two workflow codes swap roles with _bolIsMustFinalApprove. When
                            // it is true, 3202 runs and 3201 undoes; when false, 3201 runs and
                            // 3202 undoes.
                            int intUndoCode = _bolIsMustFinalApprove ? 3201 : 3202;
                            string strErrorText = string.Empty;
                            // The workflow call runs before the database action. If it fails, the
                            // action is skipped for this row and the workflow's error text becomes
                            // the reason.
                            if (!InitInInterfacePara(dr, intExecCode, ref strErrorText))
                            {
                                _StackMultiResult.Push(new ThreadMultiResult()
                                {
                                    strKeyName = headPKValue,
                                    FailReason = strErrorText,
                                    bolIsSuccess = false,
                                    drINSPData = dr
                                }); 
                                continue;
                            }

                            //调用数据访问层
                            DBActionExecOutParms execOutParms;
                            // Passes this row's own parameters together with the form-wide
                            // _OperationCode given to the constructor.
                            m_oBizObjInst.PerformDBAction(oOneDBActionParms.OperationNCodeClassID, oOneDBActionParms.OperationRecordLogKey,
                                 oOneDBActionParms.LogMoreInfo, dr, oOneDBActionParms.MTButtonAction,
                                _OperationCode, 0, out execOutParms);
                            int intErrorDataBase = execOutParms.ErrorDataBase;
                            enDataProxyError enPEError = execOutParms.ErrorDataProxy;
                            string strError = execOutParms.ErrorDescription;
                            int intLine = execOutParms.ErrorRowIndex;
                            dvResult = execOutParms.OutDV;
                            dsResult = execOutParms.ResultDS;

                            string strErrorMessage = string.Empty;
                            int iNumber;
                            // ParseDBReturn turns the raw error fields into strErrorMessage, which
                            // becomes the reported message in both the success and the failure
                            // results.
                            WinFunction.ParseDBReturn(intErrorDataBase, enPEError, strError, intLine, ref strErrorMessage, out iNumber);

                            //执行成功
                            if (intErrorDataBase == 0 && enPEError == 0 && strError == "")
                            {
                                _StackMultiResult.Push(new ThreadMultiResult()
                                {
                                    strKeyName = headPKValue,
                                    FailReason = strErrorMessage,
                                    bolIsSuccess = true,
                                    dsReturn = dsResult,
                                    dvOutResult = dvResult,
                                    drINSPData = dr,
                                    execOutParms = execOutParms
                                });
                            }
                            else
                            {
                                //执行失败则回退工作流
                                InitInInterfacePara(dr, intUndoCode, ref strErrorText);
                                // InitInInterfacePara resets strErrorText before the undo call, so
                                // FailReason2 carries only the undo call's message, beside the
                                // action's own message in FailReason.
                                _StackMultiResult.Push(new ThreadMultiResult()
                                {
                                    strKeyName = headPKValue,
                                    FailReason = strErrorMessage,
                                    FailReason2 = strErrorText,
                                    bolIsSuccess = false,
                                    drINSPData = dr
                                });
                            }
                        }
                        else
                        {
                            _StackMultiResult.Push(new ThreadMultiResult()
                            {
                                strKeyName = headPKValue,
                                FailReason = "当前用户没有终审权限",
                                bolIsSuccess = false,
                                drINSPData = dr
                            });
                        }
                    }
                    catch (Exception err)
                    {
                        // An exception fails only this row, using the exception message, and the
                        // loop moves on to the next row.
                        ThreadMultiResult trT = new ThreadMultiResult();
                        trT.strKeyName = headPKValue;
                        trT.FailReason = err.Message;
                        trT.bolIsSuccess = false;
                        trT.drINSPData = dr;
                        _StackMultiResult.Push(trT);
                    }
                }

            }
            catch (Exception err)
            {
                // Ends the loop. Rows not yet reached push nothing, and this entry is keyed by the
                // literal label and has no data row.
                ThreadMultiResult trT = new ThreadMultiResult();
                trT.strKeyName = @"总体";
                trT.FailReason = err.Message;
                trT.bolIsSuccess = false;
                _StackMultiResult.Push(trT);
            }
        }
        /// <summary>
        /// 传入工作流的参数
        /// </summary>
        /// <param name="dr">数据行</param>
        /// <param name="lOperationCode">工作流操作代码</param>
        /// <param name="strErrorInfo">错误信息</param>
        /// <returns></returns>
        bool InitInInterfacePara(DataRow dr, int lOperationCode,ref string strErrorInfo)
        {
            // Builds a one-row table named "IN" as input for the workflow service. Its columns
            // depend on the operation code.
            DataTable dtbIn = new DataTable("IN");
            // Only code 3201 gets the extra description column. Its name ends in the current step
            // count, e.g. "ApproveDesc2" when BillApproveStepCount is 2, and it is sent an empty
            // string.
            if (lOperationCode == 3201)
            {
                dtbIn.Columns.Add("BDBillClassID", typeof(int));
                dtbIn.Columns.Add("BillApproveStepCount", typeof(int));
                dtbIn.Columns.Add("BillApproveStep", typeof(int));
                dtbIn.Columns.Add("ApproveDesc" + m_oBizObjInst.BillApproveStepCount, typeof(string));
                dtbIn.Columns.Add("BillPKey", typeof(string));
                dtbIn.Columns.Add("BillPKeyValue", typeof(string));
                dtbIn.Columns.Add("BillHeaderTableName", typeof(string));
                // Values are positional and must follow the column order above. The step count
                // fills both the count column and the step column.
                dtbIn.Rows.Add(m_oBizObjInst.BDBillClassID
                    , m_oBizObjInst.BillApproveStepCount
                    , m_oBizObjInst.BillApproveStepCount
                    , string.Empty
                    , strOperation
                    , dr[strOperation]
                    , m_oBizObjInst.HeaderTableName);
            }
            else
            {
                dtbIn.Columns.Add("BDBillClassID", typeof(int));
                dtbIn.Columns.Add("BillApproveStepCount", typeof(int));
                dtbIn.Columns.Add("BillApproveStep", typeof(int));
                dtbIn.Columns.Add("BillPKey", typeof(string));
                dtbIn.Columns.Add("BillPKeyValue", typeof(string));
                dtbIn.Columns.Add("BillHeaderTableName", typeof(string));
                dtbIn.Rows.Add(m_oBizObjInst.BDBillClassID
                    , m_oBizObjInst.BillApproveStepCount
                    , m_oBizObjInst.BillApproveStepCount
                    , strOperation
                    , dr[strOperation]
                    , m_oBizObjInst.HeaderTableName);
            }
            // Marks the added row as Unchanged before the table is sent.
            dtbIn.AcceptChanges();

            DataView dvOut = null;
            DataSet dsOut = null;
            int intActionRule = 0;
            enDataProxyError enPEError = 0;
            string strError = "";
            int intLine = 0;

            // Cleared before the call, so the caller's ref variable holds only this call's parsed
            // message.
            strErrorInfo = string.Empty;
            // A synchronous service call that fills the ref outputs, which are then checked below.
            ZalveZa.Data.WSSynCaller.Execute(lOperationCode, dtbIn, string.Empty, ref dvOut, ref dsOut, ref intActionRule, ref enPEError, ref strError, ref intLine);

            int iNumber;
            WinFunction.ParseDBReturn(intActionRule, enPEError, strError, intLine, ref strErrorInfo, out iNumber);
            // Uses the same three-way test as the database action. A nonzero rule, a proxy error
            // or any error text means failure, and the parsed text stays in strErrorInfo.
            if (intActionRule != 0 || enPEError != 0 || strError != "")
            {
                return false;
            }
            return true;
        }
       
        /// <summary>
        /// 定时器函数
        /// </summary>
        /// <param name="sender">事件来源：定时器</param>
        /// <param name="e">参数</param>
        void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                ThreadMultiResult trT;
                // At most one result is consumed per tick. No interval is set, so the Windows
                // Forms default of 100 ms paces the display.
                if (_StackMultiResult.Count > 0)
                {
                    // A stack returns the most recent result first, so when several are waiting
                    // the list does not follow input order.
                    trT = _StackMultiResult.Pop();
                    if (trT.bolIsSuccess)
                    {
                        //执行处理成功保存需要的参数
                        _ListPrimaryOfKey.Add(trT.drINSPData);
                        // Success passes false for the third argument. The handler's changes to
                        // ReturnMessage and IsDisplay are read after the event returns.
                        GetMultiExecuteReturnDataEventArgs e1 = new GetMultiExecuteReturnDataEventArgs(
                            trT.FailReason.ToString(), trT.dvOutResult, false, trT.bolIsSuccess, trT.dsReturn, trT.drINSPData);
                        OnMultiExecuteReturnData(e1);
                        if (e1.IsDisplay)
                        {
                            int lastLine = lvErrorMsg.Items.Count;
                            lvErrorMsg.BeginUpdate();
                            // The number is the next list position, so it counts displayed lines
                            // only, not all processed rows.
                            ListViewItem lvItem = new ListViewItem((lastLine + 1).ToString());//行号
                            //添加可执行操作的用例编号
                            if ((strOperation.Length > 0) && strTitle != "")
                            {
                                lvItem.SubItems.Add(trT.strKeyName.ToString());
                            }
                            lvItem.SubItems.Add(e1.ReturnMessage);
                            lvErrorMsg.Items.Add(lvItem);
                            lvErrorMsg.EndUpdate();
                            lvErrorMsg.Refresh();
                        }
                        // Counted even when a handler hides the line, so the success count can
                        // exceed the number of visible lines.
                        _IsSuccessCount++;
                        this.lblSuccess.Text = _IsSuccessCount.ToString();
                    }
                    else
                    {
                        GetMultiExecuteReturnDataEventArgs e1 = new GetMultiExecuteReturnDataEventArgs(
                            trT.FailReason.ToString(), trT.dvOutResult, true, trT.bolIsSuccess, trT.dsReturn, trT.drINSPData);
                        // Failures also pass execOutParms and the undo message. Both are unset for
                        // rows that never reached the database action.
                        e1.ExecOutParms = trT.execOutParms;
                        e1.ReturnMessage2 = trT.FailReason2;
                        OnMultiExecuteReturnData(e1);
                        if (e1.IsDisplay)
                        {
                            int lastLine = lvErrorMsg.Items.Count;
                            lvErrorMsg.BeginUpdate();
                            ListViewItem lvItem = new ListViewItem((lastLine + 1).ToString());//行号
                            //添加可执行操作的用例编号
                            if ((strOperation.Length > 0) && strTitle != "")
                            {
                                lvItem.SubItems.Add(trT.strKeyName.ToString());
                            }
                            lvItem.SubItems.Add(e1.ReturnMessage);
                            lvErrorMsg.Items.Add(lvItem);
                            lvErrorMsg.EndUpdate();
                            lvErrorMsg.Refresh();
                        }
                        _IsSuccessCount2++;
                        this.lblFalse.Text = _IsSuccessCount2.ToString();
                    }

                    //计数器加1
                    _CurrentCount++;
                    this.label2.Text = _CurrentCount + "/" + _TotalCount;
                    pbExecute.Value = _CurrentCount;
                }

                // Closing needs two ticks. The first tick that sees every result counted clears
                // label2 and sets _bolIsFinish. A later tick closes the form only if no line was
                // ever listed; otherwise the form stays open and the timer keeps ticking.
                if (_TotalCount == _CurrentCount && timer1.Enabled)
                {
                    //全部执行完毕且没有反馈信息时关闭窗体
                    if (lvErrorMsg.Items.Count == 0 && _bolIsFinish)
                    {
                        timer1.Enabled = false;
                        // Sleeps on the UI thread, so the dialog freezes for half a second before
                        // it closes.
                        Thread.Sleep(500);
                        this.Close();
                    }
                    this.label2.Text = "";
                    _bolIsFinish = true;
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }
        /// <summary>
        /// 触发多个用例数据库执行后的事件
        /// </summary>
        /// <param name="e">事件数据</param>
        private void OnMultiExecuteReturnData(GetMultiExecuteReturnDataEventArgs e)
        {
            // Called from timer1_Tick on the UI thread, so handlers run synchronously and can edit
            // e before the caller reads it.
            if (MultiExecuteReturnDataEvent != null)
            {
                MultiExecuteReturnDataEvent(this, e);
            }
        }
        /// <summary>
        /// 把错误信息拷贝到剪贴板上
        /// </summary>
        /// <param name="sender">事件来源:copyToolStripMenuItem控件</param>
        /// <param name="e">包含事件数据</param>
        void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (lvErrorMsg.Items.Count > 0)
                {
                    string str = "";
                    string str1 = "";
                    // Builds the header line from the column texts, joined with eight spaces.
                    for (int i = 0, length = lvErrorMsg.Columns.Count; i < length; i++)
                    {
                        if (str1 != "")
                        {
                            str1 += "        ";
                        }

                        str1 += lvErrorMsg.Columns[i].Text;
                    }
                    if (str != "")
                    {
                        str += "\n";
                    }
                    str += str1;

                    // Each item's cells, starting with the row number, are joined with the same
                    // separator. Every line, the first included, is preceded by CRLF, since the
                    // header already fills str.
                    foreach (ListViewItem eachItem in this.lvErrorMsg.Items)
                    {
                        bool bolFirst = true;
                        int Count = 0;
                        string strInner = "";
                        if (bolFirst)
                        {
                            Count = eachItem.SubItems.Count;

                            bolFirst = false;
                        }
                        strInner = "";
                        for (int j = 0; j < Count; j++)
                        {
                            if (strInner != "")
                            {
                                strInner += "        ";
                            }
                            strInner += eachItem.SubItems[j].Text;
                        }
                        if (str != "")
                        {
                            str += "\r\n";
                        }
                        str += strInner;

                    }
                    // Puts the text on the clipboard as plain text. This runs in a menu click
                    // handler on the UI thread.
                    Clipboard.SetData(DataFormats.Text, str);
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }
        /// <summary>
        /// 右键弹出复制菜单
        /// </summary>
        /// <param name="sender">事件来源：lvErrorMsg控件</param>
        /// <param name="e">包含事件数据</param>
        private void lvErrorMsg_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // The menu is offered only when there are lines, matching the copy handler's own
                // check.
                if (e.Button == MouseButtons.Right)
                {
                    if (lvErrorMsg.Items.Count > 0)
                    {
                        contextMenuStrip1.Show(lvErrorMsg, e.X, e.Y);
                    }
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        #region 线程执行数据库操作
        /// <summary>
        /// 线程
        /// </summary>
        private Thread _thread;
        /// <summary>
        /// 为线程提交返回数据队列
        /// </summary>
        private Stack<ThreadMultiResult> _StackMultiResult;
        /// <summary>
        /// 按钮的标识
        /// </summary>
        private int _OperationCode;
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="e"></param>
        protected override void Dispose(bool e)
        {
            // The timer and context menu are created with this container, so disposing it also
            // stops the timer before base disposal.
            if (e && components != null)
            {
                components.Dispose();
            }
            base.Dispose(e);
        }
        /// <summary>
        /// 窗体的图形显示 
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblFalse = new System.Windows.Forms.Label();
            this.lblSuccess = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pbExecute = new System.Windows.Forms.ProgressBar();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lvErrorMsg = new System.Windows.Forms.ListView();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(95, 26);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.copyToolStripMenuItem.Text = "复制(&C)";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lvErrorMsg);
            this.groupBox1.Location = new System.Drawing.Point(16, 76);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(560, 185);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            // 
            // pbExecute
            // 
            this.pbExecute.Location = new System.Drawing.Point(16, 36);
            this.pbExecute.Name = "pbExecute";
            this.pbExecute.Size = new System.Drawing.Size(560, 23);
            this.pbExecute.TabIndex = 14;
            // 
            // lvErrorMsg
            // 
            this.lvErrorMsg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvErrorMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvErrorMsg.Location = new System.Drawing.Point(3, 17);
            this.lvErrorMsg.Name = "lvErrorMsg";
            this.lvErrorMsg.Size = new System.Drawing.Size(554, 165);
            this.lvErrorMsg.TabIndex = 0;
            this.lvErrorMsg.UseCompatibleStateImageBehavior = false;
            this.lvErrorMsg.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvErrorMsg_MouseUp);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 8;
            this.label1.Text = "label1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(96, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 12);
            this.label2.TabIndex = 9;
            this.label2.Text = "label2";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(365, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 10;
            this.label3.Text = "label3";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(459, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 11;
            this.label4.Text = "label4";
            // 
            // lblSuccess
            // 
            this.lblSuccess.AutoSize = true;
            this.lblSuccess.Location = new System.Drawing.Point(403, 9);
            this.lblSuccess.Name = "lblSuccess";
            this.lblSuccess.Size = new System.Drawing.Size(11, 12);
            this.lblSuccess.TabIndex = 12;
            this.lblSuccess.Text = "0";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lblFalse
            // 
            this.lblFalse.AutoSize = true;
            this.lblFalse.Location = new System.Drawing.Point(499, 9);
            this.lblFalse.Name = "lblFalse";
            this.lblFalse.Size = new System.Drawing.Size(11, 12);
            this.lblFalse.TabIndex = 13;
            this.lblFalse.Text = "0";
            // 
            // frmMultiExecuteProgress
            // 
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 273);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pbExecute);
            this.Controls.Add(this.lblFalse);
            this.Controls.Add(this.lblSuccess);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.Name = "frmMultiExecuteProgress";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.contextMenuStrip1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private ProgressBar pbExecute;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label lblSuccess;
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread. This is why timer1_Tick can update
        /// controls while the worker touches only the stack.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// One line per displayed result. It is also the source text for the clipboard copy.
        /// </summary>
        private ListView lvErrorMsg;
        private Label lblFalse;
        #endregion
    }
}
