/*
 * Builds small thumbnails for leaf codes that have a sample image but no thumbnail yet, and shows
 * progress while it runs. The constructor loads the rows to process. The Load handler prepares the
 * list view and a result stack, starts the timer, then starts a worker thread. For each row the
 * worker fetches the image content by ID, scales it to fit 120 by 120, saves the compressed bytes
 * and pushes one ThreadResult onto the stack under a lock. The timer tick pops one result at a
 * time on the UI thread and updates the list, the counters and the progress bar. A right-click
 * menu copies the list to the clipboard.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Collections;
using System.Data;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.IArgs;
using CYSAREX.Data.Contants;
using ZalveZa.Helper;
using ZalveZa.UIControl;
using ZalveZa.PageCommon.CustomControl;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.BD.Controls
{
    public partial class frmBuildThumbImageProcess : Form
    {

        #region 全局变量

        /// <summary>
        /// 待执行的数据集
        /// </summary>
        DataTable dtToExecute;
        /// <summary>
        /// 执行线程
        /// </summary>
        Thread thExecute;

        /// <summary>
        /// 线程执行后返回的结果
        /// 委托用
        /// </summary>
        Stack<ThreadResult> AsyncReadDataReturn;

        /// <summary>
        /// 执行的记录总数
        /// </summary>
        int iTotalCount;

        /// <summary>
        /// 已执行的记录数
        /// </summary>
        int iExecuteCount = 0;

        /// <summary>
        /// 线程执行完毕标志位
        /// </summary>
        bool isEndExcute=false;

        //执行成功记录数
        int iSuccessCount;
        //执行失败记录数
        int iFalseCount;

        System.Data.DataView _dvExcuteResult;

        System.Data.DataSet _dsReturn;
        #endregion
        
        /// <summary>
        /// 构造函数 
        /// </summary>
        public frmBuildThumbImageProcess()
        {
            InitializeComponent();
            // The rows are fetched synchronously here, before the form is shown, so iTotalCount is
            // fixed for the whole run and sets both the loop bound in StartExecute and the
            // progress bar maximum.
            dtToExecute = ExecuteData();
            iTotalCount = dtToExecute.Rows.Count;
            // The handler is attached after InitializeComponent, so the controls it touches
            // already exist when Load fires.
            this.Load += new EventHandler(frmExecuteProgress_Load);
        }


        /// <summary>
        /// 加载此窗体
        /// </summary>
        void frmExecuteProgress_Load(object e, EventArgs o)
        {
            try
            {
                /*
                 * 加载列，设置属性值
                 * */
                CreateListViewColumnHeader();
                // State is reset here rather than in the constructor, so each Load starts from
                // zero executed rows and an empty result list.
                iExecuteCount = 0;
                lvErrorMsg.Items.Clear();
                // The stack must exist before the timer is enabled and the thread starts, because
                // both the tick handler and the worker use it, and the worker also locks on it.
                AsyncReadDataReturn = new Stack<ThreadResult>();

                pbExecute.Minimum = 0;
                pbExecute.Maximum = iTotalCount;
                // The timer starts before the thread, so results are drained as soon as the worker
                // pushes them.
                timer1.Enabled = true;
                thExecute = new Thread(new ThreadStart(StartExecute));
                thExecute.Start();
            }
            catch (Exception x)
            {
                // Any failure while setting up or starting the thread is passed to the shared
                // error handler, and the form stays open.
                WinFunction.DealWithError(x);
            }
        }

        public System.Data.DataView _DTResult //生成结果视图
        {
            get { return _dvExcuteResult; }
        }

        public System.Data.DataSet _ReturnDS
        {
            get { return _dsReturn; }
        }

        #region 根据被选中单据，加载单据记录，生成生成物理记录

        /// <summary>
        /// 创建CustomControls中自定义列表中的ColumnHeader
        /// 由于需要动态生成显示结果，固设置成ColumnHeader方式
        /// </summary>
        private void CreateListViewColumnHeader()
        {
            // Details view is required for the two added columns (row number, message) to be shown
            // as a grid.
            lvErrorMsg.View = View.Details;
            lvErrorMsg.Columns.Add("行号", 80, HorizontalAlignment.Left);
            lvErrorMsg.Columns.Add("反馈信息", 400, HorizontalAlignment.Left);           
        }
        #endregion

        #region 线程执行部分

        /// <summary>
        /// 运行
        /// </summary>
        void StartExecute()
        {
            // The worker thread runs this method and never touches controls; it reports only
            // through AsyncReadDataReturn.
            int iIndex;//从0开始
            DataRow drOne=null;
            long lNcodeItemId;
            string strClassName, strNCodeName;
            Image img=null;

            // Every path through the loop body, including the catch, pushes exactly one result, so
            // after N rows the tick handler counts exactly N and iExecuteCount can reach
            // iTotalCount.
            for (iIndex = 0; iIndex < iTotalCount; iIndex++)
            {
                drOne = dtToExecute.Rows[iIndex];
                // A null NCodeItemID becomes 0, and that ID is then used for the lookup and the
                // save.
                lNcodeItemId = (drOne["NCodeItemID"] == DBNull.Value ? 0 : Convert.ToInt64(drOne["NCodeItemID"]));
                strClassName = drOne["NCodeClassName"].ToString().TrimEnd();
                strNCodeName = drOne["NCodeName"].ToString().TrimEnd();
                try
                {
                    // 根据条码获取附件档案表中附件内容
                    string AccessoryContent = GetAccessoryDataFromID(lNcodeItemId);

                    if (AccessoryContent != "")
                    {
                        Image image = (Image)CommonFuntion.GetImageFromValue4DB(AccessoryContent);
                        if (image != null)
                        {
                            // Arguments are (image, height 120, width 120), so the result fits in
                            // a 120 by 120 box with its aspect ratio kept.
                            img = ThumbnailCallback(image, 120, 120);
                            if (img != null)
                            {
                                ThreadResult threadResult = new ThreadResult();

                                threadResult.FailReason = "成功！【" + strClassName + "】->【" + strNCodeName + "】";

                                threadResult.strKeyName = "NCodeItemID";
                                // The thumbnail is saved before bolIsSuccess is set. If
                                // compression or the save throws, the catch below pushes a failure
                                // that carries the exception message.
                                byte[] thumbnail = CommonFuntion.GetZippedBytesFromImage(img);
                                CommonHelper.SaveMiniImageByNCodeID(lNcodeItemId, thumbnail); //存储数据库
                                threadResult.bolIsSuccess = true;

                                threadResult.drINSPData = drOne;
                                // The stack is shared with the UI thread's tick handler, so each
                                // push is done under a lock on the same object.
                                lock (AsyncReadDataReturn) AsyncReadDataReturn.Push(threadResult);
                            }
                            else
                            {
                                // This branch runs when scaling returned null and reports the
                                // image format as incorrect.
                                ThreadResult threadResult = new ThreadResult();
                                threadResult.bolIsSuccess = false;
                                threadResult.FailReason = "失败！【" + strClassName + "】->【" + strNCodeName + "】！图片格式不正确";

                                threadResult.drINSPData = drOne;
                                threadResult.strKeyName = "NCodeItemID";
                                
                                lock (AsyncReadDataReturn) AsyncReadDataReturn.Push(threadResult);                                
                            }
                        }                           
                        else
                        {
                            // This branch runs when the stored content could not be turned into an
                            // image.
                            ThreadResult threadResult = new ThreadResult();
                            threadResult.strKeyName = "NCodeItemID";
                            threadResult.FailReason = "失败！【" + strClassName + "】->【" + strNCodeName + "】";
                            threadResult.bolIsSuccess = false;

                            threadResult.drINSPData = drOne;
                            lock (AsyncReadDataReturn) AsyncReadDataReturn.Push(threadResult);
                        }
                    }
                    else
                    {
                        ThreadResult threadResult = new ThreadResult();
                        threadResult.strKeyName = "NCodeItemID";
                        threadResult.FailReason = "失败！【" + strClassName + "】->【" + strNCodeName + "】";     
                        threadResult.bolIsSuccess = false;
                       
                        threadResult.drINSPData = drOne;
                        lock (AsyncReadDataReturn) AsyncReadDataReturn.Push(threadResult);                     
                    }
                }
                catch (Exception ex)
                {
                    // An exception for one row is turned into a failure result, so the loop goes
                    // on with the next row.
                    ThreadResult threadResult = new ThreadResult();
                    threadResult.strKeyName = "NCodeItemID";
                    threadResult.FailReason = "失败！【" + strClassName + "】->【" + strNCodeName + "】" + ex.Message;
                    threadResult.bolIsSuccess = false;

                    threadResult.drINSPData = drOne;
                    lock (AsyncReadDataReturn) AsyncReadDataReturn.Push(threadResult); 
                }                
            }
        }

        /// <summary>
        /// 缩放图片
        /// </summary>
        private Image ThumbnailCallback(Image img, int height, int width)
        {
            // The longer side is scaled to its target and the other side follows the same ratio.
            // For example, 800 by 600 gives ratio 120/800 = 0.15 and height 90, so 120 by 90. A
            // portrait 300 by 600 gives ratio 0.2 and width 60, so 60 by 120. Images smaller than
            // the box are enlarged: 60 by 40 becomes 120 by 80.
            int orgWidth, orgHeight;
            decimal prop, length;

            orgWidth = img.Width;  // 图片原始宽度
            orgHeight = img.Height; // 图片原始高度
            if (orgWidth < orgHeight)
            {
                prop = (decimal)height / (decimal)orgHeight;
                length = prop * orgWidth;
                // The cast to int truncates, so 0.15 × 601 = 90.15 gives 90.
                width = (int)length;
            }
            else
            {
                prop = (decimal)width / (decimal)orgWidth;
                length = prop * orgHeight;
                height = (int)length;
            }

            Bitmap b = new Bitmap(width, height);
            Graphics g = Graphics.FromImage(b);

            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            // Clearing to transparent fills any part of the bitmap the image does not cover with
            // transparent pixels.
            g.Clear(Color.Transparent);

            // The whole source rectangle is drawn into the target size, which does the actual
            // resampling with bicubic interpolation.
            g.DrawImage(img, new Rectangle(0, 0, width, height), new Rectangle(0, 0, img.Width, img.Height), GraphicsUnit.Pixel);
            return b;
        }

        /// <summary>
        /// 根据ID选择附件内容
        /// </summary>
        /// <param name="lItemNCodeID"></param>
        /// <returns></returns>
        public string GetAccessoryDataFromID(long lItemNCodeID)
        {
            long lNcodeItemID = lItemNCodeID;
            string strSample = "1";
            byte iBillType = 0;
            // The filter picks the accessory with bill type 0 and file name '1' for this ID, the
            // same conditions ExecuteData uses in its join.
            string strBillID = "AccessoryBillID= " + lNcodeItemID + " and AccessoryBillType =" + iBillType + " and AccessoryFileName = '" + strSample + "'";
            int iTotalRecord = 0;
            enDataProxyError enDE = default(enDataProxyError);
            string strErrorMsg = "";

            DataView dvToPrintDetail = ZalveZa.Data.WSSynCaller.GetOnePage(false, 49802, strBillID, ref iTotalRecord, ref enDE, ref strErrorMsg);
            // The returned count, error code and message go to the shared parser before the view
            // is read.
            WinFunction.ParseDBReturn(iTotalRecord, enDE, strErrorMsg);
            // With no matching row the method returns null; otherwise it returns the first row's
            // content.
            if (dvToPrintDetail.Count == 0)
            {
                return null;
            }
            else
            {
                return dvToPrintDetail[0]["AccessoryContent"].ToString();
            }
        }
        #endregion

        #region OnEnvetFunction
        /// <summary>
        /// OnEnvet
        /// </summary>
        void frmExecuteProgress_OnEnvet(object e, EventArgs o)
        {
            ThreadResult thRes;
            GetExecuteReturnDataEventArgs dnv;
            ListViewItem lvItem;
            int iRowNo;

            try
            {
                // Only one result is taken per tick. Because the container is a stack, results
                // that pile up between ticks are shown newest first.
                if (this.AsyncReadDataReturn.Count > 0)
                {
                    lock (AsyncReadDataReturn) thRes = AsyncReadDataReturn.Pop();

                    //更新界面
                    if (thRes.bolIsSuccess)
                    {
                        // The success and failure branches differ only in the third constructor
                        // argument (false for success, true for failure) and in which counter and
                        // label they update.
                        dnv = new GetExecuteReturnDataEventArgs(thRes.FailReason.ToString(), thRes.dvOutResult, false, thRes.bolIsSuccess, thRes.dsReturn, thRes.drINSPData);
                        iRowNo = lvErrorMsg.Items.Count;
                        lvErrorMsg.BeginUpdate();
                        // The row number is the list's current item count plus one, so numbers
                        // follow display order, not the order of rows in the table.
                        lvItem = new ListViewItem((iRowNo + 1).ToString());
                        lvItem.SubItems.Add(dnv.ReturnMessage);
                        lvErrorMsg.Items.Add(lvItem);
                        lvErrorMsg.EndUpdate();
                        lvErrorMsg.Refresh();
                        iSuccessCount++;
                        lblSuccess.Text = iSuccessCount.ToString();
                    }
                    else
                    {
                        dnv = new GetExecuteReturnDataEventArgs(thRes.FailReason.ToString(), thRes.dvOutResult, true, thRes.bolIsSuccess, thRes.dsReturn, thRes.drINSPData);
                        iRowNo = lvErrorMsg.Items.Count;
                        lvErrorMsg.BeginUpdate();
                        lvItem = new ListViewItem((iRowNo + 1).ToString());
                        lvItem.SubItems.Add(dnv.ReturnMessage);
                        lvErrorMsg.Items.Add(lvItem);
                        lvErrorMsg.EndUpdate();
                        lvErrorMsg.Refresh();
                        iFalseCount++;
                        lblFalse.Text = iFalseCount.ToString();
                    }

                    // The count goes up once per popped result, and label2 is reused to show
                    // progress such as "3/10".
                    iExecuteCount = iExecuteCount + 1;
                    label2.Text = iExecuteCount + "/" + iTotalCount;
                    // This never goes past pbExecute.Maximum, because one result is pushed per row
                    // and Maximum equals iTotalCount.
                    pbExecute.Value = iExecuteCount;
                }

                // Once all results are counted, the first such tick clears label2 and sets
                // isEndExcute. Later ticks close the form only if the list is empty. Every result
                // adds a list item, so the form closes by itself only when there were no rows to
                // process; otherwise it stays open so the messages can be read.
                if (iTotalCount == iExecuteCount && timer1.Enabled)
                {
                    if (lvErrorMsg.Items.Count == 0 && isEndExcute)
                    {
                        timer1.Enabled = false;
                        // Blocks the UI thread for half a second before closing.
                        Thread.Sleep(500);
                        this.Close();
                    }
                    label2.Text = "";
                    isEndExcute = true;
                }
            }
            catch (Exception x)
            {
                WinFunction.DealWithError(x);
            }
        }
        #endregion

        /// <summary>
        /// 复制listview内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menu_Copy_Click(object sender, EventArgs e)
        {
            string resultText;
            int i;
            int iDetailColCount;

            try
            {
                if (lvErrorMsg.Items.Count > 0)
                {
                    resultText = "";
                    string strData = "";
                    // The header line joins the column titles with eight spaces, the same
                    // separator used for each item's sub-items below.
                    for (i = 0, iDetailColCount = this.lvErrorMsg.Columns.Count; i < iDetailColCount; i++)
                    {
                        if (strData != "")
                        {
                            strData += "        ";
                        }
                        strData += this.lvErrorMsg.Columns[i].Text;
                    }
                    if (resultText != "")
                    {
                        resultText += "\n";
                    }
                    resultText += strData;
                    foreach (ListViewItem lvi in this.lvErrorMsg.Items)
                    {
                        string strLine = "";
                        int iMax = lvi.SubItems.Count;

                        for (i = 0; i < iMax; i++)
                        {
                            if (strLine != "")
                            {
                                strLine += "        ";
                            }
                            strLine += lvi.SubItems[i].Text;
                        }
                        if (resultText != "")
                        {
                            // Each list item becomes one line, placed after the header and
                            // separated by CRLF.
                            resultText += "\r\n";
                        }
                        resultText += strLine;
                    }
                    // The text is placed on the clipboard in plain text format.
                    Clipboard.SetData(DataFormats.Text, resultText);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void lvErrorMsg_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // The copy menu appears only for a right click and only when there are items to
                // copy.
                if (e.Button == MouseButtons.Right)
                {
                    if (lvErrorMsg.Items.Count > 0)
                    {
                        contextMenuStrip1.Show(this.lvErrorMsg, e.X, e.Y);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 获取有样图但尚未生成最小图的末级条码
        /// </summary>
        private DataTable ExecuteData()
        {
            // The query returns leaf codes (NCodeIsLeaf = 1) that have an accessory of bill type 0
            // named '1' and no accessory of bill type 20, together with class name, code name and
            // content.
            DataView dvData = PageCommonHelper.ClientExcuteSQL.ExecuteDirectQuery(
                "\r\nselect NCodeItemID,n.NCodeName,c.NCodeClassName,b.AccessoryContent\r\n" +
                "from dbo.BDNCode n\r\n" +
                "    inner join dbo.BDNCodeClass c on\r\n" +
                "        c.NCodeClassID = n.NCodeClassID\r\n" +
                "    inner join dbo.BDAccessory b on\r\n" +
                "        b.AccessoryBillID = n.NCodeItemID and \r\n" +
                "        b.AccessoryBillType = 0 and \r\n" +
                "        b.AccessoryFileName='1'\r\n" +
                "where NCodeItemID not in \r\n" +
                "(select AccessoryBillID from dbo.BDAccessory r where AccessoryBillType = 20) and\r\n" +
                "    NCodeIsLeaf = 1\r\n");
            // The row filter drops rows whose content is an empty string before the view is copied
            // into a new table with ToTable.
            dvData.RowFilter = "AccessoryContent<>''";
            return dvData.ToTable();
        }
    }
}
