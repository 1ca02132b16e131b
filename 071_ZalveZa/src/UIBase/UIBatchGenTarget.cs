/*
 * Shows a list of source bill rows and turns each one into a target bill, one row at a time, by
 * sending the row to a remote stored-procedure call on a worker thread. The constructor fills the
 * list from the given DataRows, and each list item keeps its row in Tag. The perform handler walks
 * the list and starts DoWork for each row not yet done. It polls that thread while pumping UI
 * events, then reads the result dictionaries DoWork filled, keyed by list index. Rows that succeed
 * are recorded and skipped on later runs, and their returned target number and coding are written
 * back into the row for the "open target" button.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;

using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.Controls;

using CYSAREX.Data.Contants;

namespace ZalveZa.UIBase
{
    /// <summary>
    /// 批量生成目标单据
    /// </summary>
    public class UIBatchGenTarget : UIPageBase
    {
        #region 成员变量

        /// <summary>
        /// Any entry here means the user asked to stop; the perform loop checks Count &gt; 0 before
        /// starting each row, and the list is cleared at the start of every run.
        /// </summary>
        private List<bool> lstCancelFlag = new List<bool>();
        /// <summary>
        /// Holds the worker thread for the row being processed; a new thread replaces it for each
        /// row, and the stop handler calls Abort on whatever it currently holds.
        /// </summary>
        private Thread threadCalc;
        private DateTime dtStart = DateTime.Now;

        /// <summary>
        /// Per list index, the outcome of DoWork: an empty string means the row succeeded, any
        /// other text is the exception message shown in the status column.
        /// </summary>
        private Dictionary<int, string> dicExceptionMessages = new Dictionary<int, string>();

        /// <summary>
        /// Set to true for the duration of a perform run and reset to false in its finally block.
        /// </summary>
        private bool _isRunning;

        /// <summary>
        /// The rows to process, in list order; list index i corresponds to _lstDetail[i] because
        /// LoadList adds items in this order.
        /// </summary>
        private List<DataRow> _lstDetail;
        private bool _IsAutoCalculate;

        /// <summary>
        /// Column names in the detail rows: the source names are read to fill the list and open the
        /// source bill, and the target names are written back after a successful run.
        /// </summary>
        private string _SourceBillCodingName = "";
        private string _SourceBillNoName = "";
        private string _TargetBillCodingName = "";
        private string _TargetBillNoName = "";

        /// <summary>
        /// Business object ids passed as "_BizObjID" when opening the source or target bill page.
        /// </summary>
        private int _ObjID;
        private int _TargetObjID;

        /// <summary>
        /// Page types passed to RequestPage.ConvertDictToArray to choose which page opens; the
        /// target type can be replaced by an OpenTargetPage subscriber.
        /// </summary>
        private int _SourcePageType;
        private int _TargetPageType;

        /// <summary>
        /// Passed as the first argument to WSSynCaller.Execute for every row.
        /// </summary>
        private int _SPType;

        /// <summary>
        /// Per list index, dicSourceErrorcode receives the value of result column "@" +
        /// _TargetBillNoName and dicTargetErrorcode the value of "@" + _TargetBillCodingName; both
        /// start as "" in DoWork and stay "" if the column is absent.
        /// </summary>
        private Dictionary<int, string> dicSourceErrorcode = new Dictionary<int, string>();
        private Dictionary<int, string> dicTargetErrorcode = new Dictionary<int, string>();

        /// <summary>
        /// List indexes whose generation succeeded; it is not cleared anywhere in this class, so
        /// such rows keep their state and are skipped on every later run of this page.
        /// </summary>
        private Dictionary<long, bool> dicExecuteStatus = new Dictionary<long, bool>();

        #endregion

        #region 事件
        /// <summary>
        /// 打开目标页面事件
        /// </summary>
        public event OpenTargetPageEventHandler OpenTargetPage;
        #endregion

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="lstDetail"></param>
        /// <param name="intSPType"></param>
        /// <param name="strSourceBillCodingName"></param>
        /// <param name="strSourceBillNoName"></param>
        /// <param name="strTargetBillCodingName"></param>
        /// <param name="strTargetBillNoName"></param>
        /// <param name="bolIsAutoCalculate"></param>
        /// <param name="iSourceObjID"></param>
        /// <param name="iSourcePageType"></param>
        /// <param name="iTargetObjID"></param>
        /// <param name="iTargetPageType"></param>
        public UIBatchGenTarget(List<DataRow> lstDetail, int intSPType, string strSourceBillCodingName, string strSourceBillNoName, string strTargetBillCodingName, string strTargetBillNoName,
            bool bolIsAutoCalculate, int iSourceObjID, int iSourcePageType, int iTargetObjID, int iTargetPageType)
            : base()
        {
            InitializeComponent();

            DialogSizeAuto = true;

            _SourceBillCodingName = strSourceBillCodingName;
            _SourceBillNoName = strSourceBillNoName;
            _TargetBillCodingName = strTargetBillCodingName;
            _TargetBillNoName = strTargetBillNoName;
            _SPType = intSPType;
            _ObjID = iSourceObjID;
            _TargetObjID = iTargetObjID;
            _SourcePageType = iSourcePageType;
            _TargetPageType = iTargetPageType;

            //初始化工具栏按钮图片
            ButtonClose.Image = ZalveZa.Styles.Sheet.GetButtonImage("btnClose");
            ButtonPause.Image = ZalveZa.Styles.Sheet.GetButtonImage("btnPause1");
            ButtonPerform.Image = ZalveZa.Styles.Sheet.GetButtonImage("btnNavNext");
            btnTarget.Image = ZalveZa.Styles.Sheet.GetButtonImage("btnGenTarget");
            ButtonSourceBill.Image = ZalveZa.Styles.Sheet.GetButtonImage("btnRefSource");

            _lstDetail = lstDetail;
            _IsAutoCalculate = bolIsAutoCalculate;

            #region 列表初始化

            // LoadList reads _lstDetail and the source column names, so it has to run after those
            // fields are assigned.
            this.LoadList();

            // The image order sets the indexes the perform handler uses: 0 not yet processed, 1 in
            // progress, 2 failed, 3 succeeded.
            System.Windows.Forms.ImageList imgList = new System.Windows.Forms.ImageList();
            imgList.ImageSize = new System.Drawing.Size(16, 16);

            imgList.Images.Add(ZalveZa.Styles.Sheet.GetButtonImage("Empty"));
            imgList.Images.Add(ZalveZa.Styles.Sheet.GetButtonImage("SeparatorArrow"));
            imgList.Images.Add(ZalveZa.Styles.Sheet.GetButtonImage("btnDelete"));
            imgList.Images.Add(ZalveZa.Styles.Sheet.GetButtonImage("Checked"));

            lstFiles.SmallImageList = imgList;
            lstFiles.LargeImageList = imgList;
            lstFiles.GridLines = true;
            lstFiles.FullRowSelect = true;

            //是否允许用户拖动列头改变列的位置
            lstFiles.AllowColumnReorder = true;

            //列头可点击
            lstFiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Clickable;

            //给ListView添加列
            lstFiles.Columns.Add("源单单号").Width = (int)(lstFiles.Width * 0.1);
            // The five widths are fractions of the current list width summing to 1.0; for a width
            // of 689 they come to 68, 172, 206, 68 and 172 pixels. Sub-item indexes 2, 3 and 4 are
            // the status, target number and target coding columns written after each row.
            lstFiles.Columns.Add("源单编码").Width = (int)(lstFiles.Width * 0.25);
            lstFiles.Columns.Add("状态").Width = (int)(lstFiles.Width * 0.3);
            lstFiles.Columns.Add("目标单号").Width = (int)(lstFiles.Width * 0.1);
            lstFiles.Columns.Add("目标单编码").Width = (int)(lstFiles.Width * 0.25);   

            //双击列表
            lstFiles.MouseDoubleClick += new MouseEventHandler(lstFiles_MouseDoubleClick);
                

            #endregion
        }

        #region 列表
        /// <summary>
        /// Gets the Tag of the item under the cursor; when no item is hit, Item is null, and the
        /// resulting exception goes to DealWithError.
        /// </summary>
        void lstFiles_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                object objTag = lstFiles.HitTest(e.X, e.Y).Item.Tag;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 加载列表
        /// </summary>
        private void LoadList()
        {
            // Each item shows the trimmed source bill number with image 0, and three empty
            // sub-items reserve the status, target number and target coding slots that the perform
            // handler fills by index.
            foreach (DataRow drDetail in _lstDetail)
            {
                ListViewItem item = new ListViewItem(drDetail[_SourceBillNoName].ToString().TrimEnd(), 0);

                item.SubItems.Add(drDetail[_SourceBillCodingName].ToString().TrimEnd());
                item.SubItems.Add("");
                item.SubItems.Add("");
                item.SubItems.Add("");

                // The row in Tag is how every other handler gets back to the data behind a list
                // item.
                item.Tag = drDetail;

                lstFiles.Items.Add(item);
            }
        }
        #endregion

        #region 重写方法

        /// <summary>
        /// 页面显示之前做的事情
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();

            //处理页面控件状态
            UIReadyEventArgs ps = new UIReadyEventArgs();

            // Raises the page-ready notification with default arguments after the base class has
            // prepared the page.
            OnPageReady(ps);
        }

        #endregion

        #region 工具栏事件

        /// <summary>
        /// 查看源单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonSourceBill_Click(object sender, EventArgs e)
        {
            try
            {
                DataRow drSelectedItem;
                long lPKeyValue;

                StringDict dicParameters;

                // Without the source number column name there is no key to open the bill with, so
                // the click stops here with a message.
                if (_SourceBillNoName == "")
                {
                    WinFunction.ShowErrorMessage("操作失败，传入的参数中没有传入源单号字段名");
                    return;
                }

                // Only the first selected item is used when several are selected.
                if (lstFiles.SelectedItems.Count != 0)
                {
                    var hitTestInfoItem = lstFiles.SelectedItems[0];
                    drSelectedItem = hitTestInfoItem.Tag as DataRow;
                }
                else
                {
                    WinFunction.ShowErrorMessage("请在列表中选择一行");
                    return;
                }

                if (drSelectedItem.Table.Columns.Contains(_SourceBillNoName))
                {
                    // An empty value becomes 0, and 0 means there is nothing to open, so the click
                    // does nothing; a non-numeric value makes Convert.ToInt64 throw, and the outer
                    // catch reports it.
                    lPKeyValue = drSelectedItem[_SourceBillNoName].ToString().TrimEnd() != "" ? Convert.ToInt64(drSelectedItem[_SourceBillNoName]) : 0;

                    if (lPKeyValue != 0)
                    {
                        // The key is passed twice, once as "_PKeyValue" and once under the source
                        // number column name, together with the object id and edit status, then
                        // shown as a modal page.
                        dicParameters = new StringDict();

                        dicParameters.Add("_BizObjID", _ObjID.ToString());

                        dicParameters.Add("_PageStatus", "_Edit");

                        dicParameters.Add("_PKeyValue", lPKeyValue.ToString().TrimEnd());

                        dicParameters.Add(_SourceBillNoName, lPKeyValue.ToString().TrimEnd());

                        RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(RequestPage.ConvertDictToArray(_SourcePageType, dicParameters)));
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 查看目标单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonTarget_Click(object sender, EventArgs e)
        {
            try
            {
                // This guard tests the source number column name; the target column is checked
                // further down through Columns.Contains.
                if (_SourceBillNoName == "")
                {
                    WinFunction.ShowErrorMessage("操作失败，传入的参数中没有传入目标单号字段名");
                    return;
                }

                DataRow drSelectedItem;
                long lPKeyValue;

                StringDict targetParms;

                int intTargetPageType;

                if (lstFiles.SelectedItems.Count != 0)
                {
                    var hitTestInfoItem = lstFiles.SelectedItems[0];
                    drSelectedItem = hitTestInfoItem.Tag as DataRow;
                }
                else
                {
                    WinFunction.ShowErrorMessage("请在列表中选择一行");
                    return;
                }

                if (drSelectedItem.Table.Columns.Contains(_TargetBillNoName))
                {
                    // A target number is present only if the incoming row already had one or a
                    // successful run wrote it back; an empty value gives 0 and nothing opens.
                    lPKeyValue = drSelectedItem[_TargetBillNoName].ToString().TrimEnd() != "" ? Convert.ToInt64(drSelectedItem[_TargetBillNoName]) : 0;

                    //如果lPKeyValue不为0，则说明已生成目标单
                    if (lPKeyValue != 0)
                    {
                        targetParms = new StringDict();

                        targetParms.Add("_BizObjID", _TargetObjID.ToString());

                        targetParms.Add("_PageStatus", "_Edit");

                        targetParms.Add("_PKeyValue", lPKeyValue.ToString().TrimEnd());

                        targetParms.Add(_SourceBillNoName, lPKeyValue.ToString().TrimEnd());

                        intTargetPageType = _TargetPageType;

                        // Subscribers get the parameters, page type and row, and may replace the
                        // parameters or page type through the args; both are read back after the
                        // handler returns, so the page opened is whatever the subscriber leaves
                        // there.
                        if (OpenTargetPage != null)
                        {
                            OpenTargetPageArgs eventArgs = new OpenTargetPageArgs(targetParms, intTargetPageType, drSelectedItem);

                            OpenTargetPage(this, eventArgs);

                            targetParms = (StringDict)eventArgs.TargetParms;

                            intTargetPageType = eventArgs.TargetPageType;
                        }

                        //调用后台页面
                        RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(RequestPage.ConvertDictToArray(intTargetPageType, targetParms)));
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void ButtonStop_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    // The flag is added before aborting so that the perform loop, once the current
                    // thread has ended, sees Count > 0 and starts no more rows. Any exception from
                    // Abort, including a null thread when nothing has run yet, is swallowed by the
                    // inner catch.
                    lstCancelFlag.Add(true);
                    threadCalc.Abort();
                }
                catch
                {
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 生成目标单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonPerform_Click(object sender, EventArgs e)
        {
            try
            {
                bool OutMessageFlag = false;

                try
                {
                    // Stop is enabled and Close disabled only while the run lasts; the finally
                    // block always restores both.
                    _isRunning = true;
                    ButtonPause.Enabled = true;
                    ButtonClose.Enabled = false;


                    if (lstFiles.Items.Count > 0)
                    {
                        //清空状态栏
                        lblStatus.Text = "";

                        // Lets the cleared status label repaint before the long loop begins.
                        Application.DoEvents();

                        // Per-run results are reset here, but dicExecuteStatus is kept so finished
                        // rows are not sent again.
                        lstCancelFlag.Clear();
                        dicExceptionMessages.Clear();
                        dicSourceErrorcode.Clear();
                        dicTargetErrorcode.Clear();

                        //计算开始时间
                        dtStart = DateTime.Now;

                        #region 进度条初始化

                        //初始化状态，为每个输出单据设置图片为未处理
                        for (int i = 0, j = lstFiles.Items.Count; i < j; i++)
                        {
                            // Rows that already succeeded keep their success image and text; only
                            // the others are reset to "not processed".
                            if (!dicExecuteStatus.ContainsKey(i))
                            {
                                lstFiles.Items[i].ImageIndex = 0;
                            }
                        }

                        #endregion

                        #region 批量输出操作
                        for (int i = 0, j = lstFiles.Items.Count; i < j; i++)
                        {
                            // A row recorded as done is skipped, so a second click only retries
                            // rows that failed or were never reached.
                            if (dicExecuteStatus.ContainsKey(i))
                            {
                                continue;
                            }

                            //已取消则停止
                            if (lstCancelFlag.Count > 0)
                            {
                                break;
                            }

                            DataRow dr = lstFiles.Items[i].Tag as DataRow;

                            ThreadParameter paraExplain = new ThreadParameter();
                            paraExplain.Index = i;
                            paraExplain.Coding = dr[_SourceBillNoName].ToString();
                            paraExplain.Data = dr;

                            // The in-progress image is set before the thread starts, so the row
                            // shows as running while the loop below waits.
                            lstFiles.Items[i].ImageIndex = 1;

                            // Each row gets its own thread, and the loop below waits for it, so
                            // rows are processed strictly one after another.
                            ParameterizedThreadStart parCalc = new ParameterizedThreadStart(DoWork);

                            threadCalc = new Thread(parCalc);
                            threadCalc.Start(paraExplain);

                            // Polls every 500 ms and calls DoEvents so the window keeps repainting
                            // and a click on Stop can run during the wait. The loop ends once the
                            // thread state is exactly one of the four stop or abort states.
                            while (threadCalc.ThreadState != ThreadState.AbortRequested && threadCalc.ThreadState != ThreadState.Aborted
                                && threadCalc.ThreadState != ThreadState.StopRequested && threadCalc.ThreadState != ThreadState.Stopped)
                            {
                                Thread.Sleep(500);
                                Application.DoEvents();
                            }

                            //自定义线程执行成功
                            if (dicExceptionMessages.ContainsKey(i) && dicExceptionMessages[i] == "")
                            {
                                lstFiles.Items[i].ImageIndex = 3;

                                lstFiles.Items[i].SubItems[2].Text = "生成单据成功！";

                                // Missing keys or missing target columns in the row would throw
                                // here; the empty catch keeps the success status shown even if the
                                // write-back fails.
                                try
                                {
                                    lstFiles.Items[i].SubItems[3].Text = dicSourceErrorcode[i];

                                    lstFiles.Items[i].SubItems[4].Text = dicTargetErrorcode[i];

                                    // Writing the returned number and coding into the row is what
                                    // lets the open-target button find the new bill for this item.
                                    dr[_TargetBillNoName] = dicSourceErrorcode[i];

                                    dr[_TargetBillCodingName] = dicTargetErrorcode[i];
                                }
                                catch
                                {

                                }

                            }
                            else //自定义线程执行失败
                            {
                                // Failed rows get the failure image and the exception text in the
                                // status column, and are not added to dicExecuteStatus, so the
                                // next run retries them.
                                lstFiles.Items[i].ImageIndex = 2;

                                lstFiles.Items[i].SubItems[2].Text = dicExceptionMessages[i];

                                OutMessageFlag = true;
                            }

                        }
                        #endregion
                    }

                    #region 统计执行结果
                    if (lstCancelFlag.Count > 0)
                    {
                        lblStatus.Text = "";
                    }
                    else
                    {
                        lblStatus.Text = "";
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
                finally
                {
                    _isRunning = false;
                    ButtonPause.Enabled = false;
                    ButtonClose.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 线程执行方法
        /// <summary>
        /// 线程执行方法
        /// </summary>
        /// <param name="para"></param>
        private void DoWork(Object para)
        {
            // Runs on the worker thread and communicates only through the shared dictionaries,
            // keyed by parameter.Index, which the UI thread reads after this thread has ended.
            ThreadParameter parameter = (ThreadParameter)para;

            try
            {
                //初始化传出文本的默认值
                dicExceptionMessages.Add(parameter.Index, "");

                dicSourceErrorcode.Add(parameter.Index, "");

                dicTargetErrorcode.Add(parameter.Index, "");

                DataRow dr = (DataRow)parameter.Data;

                int retCode = 0;

                enDataProxyError proxyError = default(enDataProxyError);

                String BARErrorMessage = "";

                int idtCount = 0;

                DataView dv = null;

                DataSet ds = null;

                String strMessage = "";

                int intMessageType = 0;

                // Clone copies the schema but no rows; the single imported row is then marked
                // unchanged, so the call receives a one-row table named "IN".
                DataTable dtSourceDetial = dr.Table.Clone();
                dtSourceDetial.TableName = "IN";
                dtSourceDetial.ImportRow(dr);
                dtSourceDetial.AcceptChanges();

                //生成目标单执行函数
                WSSynCaller.Execute(_SPType, dtSourceDetial, "", ref dv, ref ds, ref retCode, ref proxyError, ref BARErrorMessage, ref idtCount);

                // Turns the returned codes into display text in strMessage; that text becomes the
                // exception message on failure.
                WinFunction.ParseDBReturn(retCode, proxyError, BARErrorMessage, idtCount, ref strMessage, out intMessageType);

                //返回为错误信息
                if (retCode != 0 || proxyError != default(enDataProxyError) || BARErrorMessage != "")
                {
                    throw new Exception(strMessage);
                }

                //存入当前执行成功的行
                this.dicExecuteStatus.Add(parameter.Index, true);

                //取出生成的目标单号与目标单编码
                if (dv != null && dv.Count > 0)
                {
                    if (_TargetBillNoName != "" && dv.Table.Columns.Contains("@" + _TargetBillNoName))
                    {
                        dicSourceErrorcode[parameter.Index] = dv[0]["@" + _TargetBillNoName].ToString().TrimEnd();
                    }

                    if (_TargetBillCodingName != "" && dv.Table.Columns.Contains("@" + _TargetBillCodingName))
                    {
                        dicTargetErrorcode[parameter.Index] = dv[0]["@" + _TargetBillCodingName].ToString().TrimEnd();
                    }
                }
            }
            catch (Exception ex)
            {
                // Storing the message makes it non-empty, which the perform handler treats as
                // failure for this index.
                dicExceptionMessages[parameter.Index] = ex.Message;
            }
        }

        /// <summary>
        /// 线程参数
        /// </summary>
        private class ThreadParameter
        {
            /// <summary>
            /// Index keys every result dictionary and equals the item's position in lstFiles; Data
            /// carries the row DoWork sends.
            /// </summary>
            public int Index = -1;
            public object Coding = "";
            public object Data;
        }
        #endregion

        #region Code
        #region 释放资源

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">决定是否释放对象</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose, not when called from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private ZalveZa.Controls.ERPToolStrip toolStrip;
        private ZalveZa.Controls.ERPToolButton ButtonClose;
        private ZalveZa.Controls.ERPToolButton ButtonPause;
        private ZalveZa.Controls.ERPToolButton ButtonPerform;
        /// <summary>
        /// Set to Details view so the five columns added in the constructor show; each item's Tag
        /// holds the DataRow behind it.
        /// </summary>
        private System.Windows.Forms.ListView lstFiles;
        private System.Windows.Forms.StatusStrip statusStrip1;
        /// <summary>
        /// Cleared at the start of each run and again after the loop, whether or not the run was
        /// cancelled.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private ZalveZa.Controls.ERPToolButton ButtonSourceBill;
        private ZalveZa.Controls.ERPToolButton btnTarget;

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip = new ZalveZa.Controls.ERPToolStrip();
            this.ButtonClose = new ZalveZa.Controls.ERPToolButton();
            this.ButtonPause = new ZalveZa.Controls.ERPToolButton();
            this.ButtonSourceBill = new ZalveZa.Controls.ERPToolButton();
            this.ButtonPerform = new ZalveZa.Controls.ERPToolButton();
            this.btnTarget = new ZalveZa.Controls.ERPToolButton();
            this.lstFiles = new System.Windows.Forms.ListView();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.AutoSize = false;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ButtonClose,
            this.ButtonPause,
            this.ButtonPerform,
            this.ButtonSourceBill,
            this.btnTarget});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(689, 40);
            this.toolStrip.TabIndex = 0;
            // 
            // ButtonClose
            // 
            this.ButtonClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ButtonClose.Name = "btnClose";
            this.ButtonClose.Size = new System.Drawing.Size(33, 37);
            this.ButtonClose.Text = "";
            this.ButtonClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ButtonClose.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.ButtonClose.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ButtonClose.Click += new System.EventHandler(this.ButtonClose_Click);
            // 
            // ButtonPause
            // 
            this.ButtonPause.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ButtonPause.Name = "btnStop";
            this.ButtonPause.Size = new System.Drawing.Size(33, 37);
            this.ButtonPause.Text = "";
            this.ButtonPause.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ButtonPause.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.ButtonPause.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ButtonPause.Click += new System.EventHandler(this.ButtonStop_Click);
            // 
            // ButtonSourceBill
            // 
            this.ButtonSourceBill.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ButtonSourceBill.Name = "btnSource";
            this.ButtonSourceBill.Size = new System.Drawing.Size(57, 37);
            this.ButtonSourceBill.Text = "";
            this.ButtonSourceBill.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ButtonSourceBill.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.ButtonSourceBill.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ButtonSourceBill.Click += new System.EventHandler(this.ButtonSourceBill_Click);
            // 
            // ButtonPerform
            // 
            this.ButtonPerform.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ButtonPerform.Name = "btnPerform";
            this.ButtonPerform.Size = new System.Drawing.Size(33, 37);
            this.ButtonPerform.Text = "";
            this.ButtonPerform.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ButtonPerform.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.ButtonPerform.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ButtonPerform.Click += new System.EventHandler(this.ButtonPerform_Click);
            // 
            // btnTarget
            // 
            this.btnTarget.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTarget.Name = "btnTarget";
            this.btnTarget.Size = new System.Drawing.Size(69, 37);
            this.btnTarget.Text = "";
            this.btnTarget.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnTarget.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.btnTarget.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnTarget.ToolTipText = "";
            this.btnTarget.Click += new System.EventHandler(this.ButtonTarget_Click);
            // 
            // lstFiles
            // 
            this.lstFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstFiles.FullRowSelect = true;
            this.lstFiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstFiles.Location = new System.Drawing.Point(0, 40);
            this.lstFiles.Name = "lstFiles";
            this.lstFiles.Size = new System.Drawing.Size(689, 416);
            this.lstFiles.TabIndex = 1;
            this.lstFiles.UseCompatibleStateImageBehavior = false;
            this.lstFiles.View = System.Windows.Forms.View.Details;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 456);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(689, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(53, 17);
            this.lblStatus.Text = "lblStatus";
            // 
            // UIBatchGenTarget
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lstFiles);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip);
            this.Name = "UIBatchGenTarget";
            this.PageTitle = "生成单据";
            this.Size = new System.Drawing.Size(689, 478);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
