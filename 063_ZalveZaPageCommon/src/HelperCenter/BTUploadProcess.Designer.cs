using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Data;
using ZalveZa.UIControl;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using ZalveZa.Helper;
namespace ZalveZa.PageCommon.HelperCenter
{
    partial class BTUploadProcess
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ListView lvErrorMsg;
        private System.Windows.Forms.Timer timer1;
        private List<System.IO.FileInfo> m_lstFileInfo;
        private System.Threading.Thread uploadThread;//上传线程
        private System.Random ran;
        private System.Windows.Forms.Label lblCurrentULName;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblRate;
        private System.Windows.Forms.Label lblCurrent;
        private System.Windows.Forms.ProgressBar pbExecute;
        //上传任务队列.
        private Stack<ThreadUploadResult> stackUploadTask;
        //上传任务的列表数据.用于消息反馈.
        private Dictionary<long, ThreadUploadResult> dictUploadResult;
        private bool m_isFinish;
        private bool isUploading;
        private ThreadUploadResult currThread;
        private List<System.IO.FileInfo> m_lstFileConverInfo;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BTUploadProcess));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lblCurrentULName = new System.Windows.Forms.Label();
            this.lvErrorMsg = new System.Windows.Forms.ListView();
            this.lblRate = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblCurrent = new System.Windows.Forms.Label();
            this.pbExecute = new System.Windows.Forms.ProgressBar();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCurrentULName
            // 
            this.lblCurrentULName.AutoSize = true;
            this.lblCurrentULName.Location = new System.Drawing.Point(105, 9);
            this.lblCurrentULName.Name = "lblCurrentULName";
            this.lblCurrentULName.Size = new System.Drawing.Size(47, 12);
            this.lblCurrentULName.TabIndex = 11;
            this.lblCurrentULName.Text = "";
            // 
            // lvErrorMsg
            // 
            this.lvErrorMsg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvErrorMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvErrorMsg.Location = new System.Drawing.Point(3, 17);
            this.lvErrorMsg.Name = "lvErrorMsg";
            this.lvErrorMsg.Size = new System.Drawing.Size(526, 133);
            this.lvErrorMsg.TabIndex = 0;
            this.lvErrorMsg.UseCompatibleStateImageBehavior = false;
            // 
            // lblRate
            // 
            this.lblRate.AutoSize = true;
            this.lblRate.Location = new System.Drawing.Point(387, 14);
            this.lblRate.Name = "lblRate";
            this.lblRate.Size = new System.Drawing.Size(41, 12);
            this.lblRate.TabIndex = 10;
            this.lblRate.Text = "";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lvErrorMsg);
            this.groupBox1.Location = new System.Drawing.Point(14, 58);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(532, 153);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // lblCurrent
            // 
            this.lblCurrent.AutoSize = true;
            this.lblCurrent.Location = new System.Drawing.Point(12, 9);
            this.lblCurrent.Name = "label1";
            this.lblCurrent.Size = new System.Drawing.Size(83, 12);
            this.lblCurrent.TabIndex = 8;
            this.lblCurrent.Text = "";
            // 
            // pbExecute
            // 
            this.pbExecute.Location = new System.Drawing.Point(14, 29);
            this.pbExecute.Name = "pbExecute";
            this.pbExecute.Size = new System.Drawing.Size(532, 23);
            this.pbExecute.TabIndex = 7;
            // 
            // BTUploadProcess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(558, 220);
            this.Controls.Add(this.lblCurrentULName);
            this.Controls.Add(this.lblRate);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblCurrent);
            this.Controls.Add(this.pbExecute);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BTUploadProcess";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// 构造函数.
        /// </summary>
        /// <param name="lstFileInfo">待上传的文件</param>
        /// <param name="lstFileConverInfo">需要覆盖的文件</param>
        public BTUploadProcess(List<System.IO.FileInfo> lstFileInfo, List<System.IO.FileInfo> lstFileConverInfo)
        {
            InitializeComponent();
            this.Load += new EventHandler(BTUploadProcess_Load);
            timer1.Tick += new EventHandler(timer1_Tick);
            this.m_lstFileInfo = lstFileInfo;
            this.m_lstFileConverInfo = lstFileConverInfo;
            this.dictUploadResult = new Dictionary<long, ThreadUploadResult>();
            this.stackUploadTask = new Stack<ThreadUploadResult>();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                if (this.m_isFinish)
                {
                    //结束上传
                    this.isUploading = false;
                    this.timer1.Enabled = false;
                    this.lblCurrent.Text = "";
                    this.lblCurrentULName.Text = "";
                    return;
                }
                if (this.currThread != null)
                {
                    this.pbExecute.Value = Convert.ToInt32(this.currThread.decUploadRate.ToString("0"));
                    this.RefreshUploadList();
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 刷新当前上传文件名和列表中各任务的上传进度.
        /// </summary>
        private void RefreshUploadList()
        {
            if (this.currThread != null)
            {
                this.lblCurrentULName.Text = this.currThread.uploadFileInfo.Name;//设置当前状态信息:上传文件名.
            }
            foreach (ListViewItem item in this.lvErrorMsg.Items)
            {
                long lUploadTaskNo = Convert.ToInt64(item.SubItems[0].Text);
                if (!this.dictUploadResult.ContainsKey(lUploadTaskNo))
                {
                    continue;
                }
                ThreadUploadResult currTask = this.dictUploadResult[lUploadTaskNo];
                decimal decRate = currTask.decUploadRate;
                item.SubItems[3].Text = (currTask.UpLoadedSize / 1024).ToString("0") + " KB";
                item.SubItems[4].Text = decRate.ToString("0.00") + "%";
                item.SubItems[5].Text = currTask.UploadMsg;
            }
        }

        /// <summary>
        /// 窗体加载时, 将所有的文件加入上传队列, 并启动上传线程.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BTUploadProcess_Load(object sender, EventArgs e)
        {
            try
           {
               //先初始化列表

               initListView();
               this.ran = new Random(1);
               foreach (FileInfo item in this.m_lstFileInfo)
               {
                   this.CreateUploadTask(item);
                   System.Threading.Thread.Sleep(10);
               }
              
                //设置进度条
               this.pbExecute.Minimum = 0;
               this.pbExecute.Maximum  = 100;
               this.m_isFinish = false;

               this.isUploading = true;
               //计时器开始运行.
               this.timer1.Enabled = true;
               //启动上传线程
               this.uploadThread = new System.Threading.Thread(new ThreadStart(ThreadAction));
               this.uploadThread.Start();
           }
           catch (Exception ex)
            {
              WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            this.isUploading = false;
            this.timer1.Enabled = true;

            if (this.uploadThread != null)
            {
                this.uploadThread.Abort();
            }

            base.OnClosing(e);//重写关闭方法
        }
        /// <summary>
        /// 上传线程。
        /// </summary>
        public void ThreadAction()
        {  
            ThreadUploadResult currThread = null;
            while (true)
            {
                if (this.stackUploadTask.Count > 0 && this.isUploading)
                {
                    //依次pop最后一个上传任务.
                    currThread = this.stackUploadTask.Pop();
                    this.currThread = currThread;
                    if (this.BeginUpload(currThread) && currThread.lUploadTaskNo > 0 && this.isUploading)
                    {
                        this.UploadProcess(currThread); //开始上传当前文件.
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(500);
                    this.m_isFinish = true;
                    return;
                }
            }
        }
        /// <summary>
        /// 向服务器登记上传任务的文件信息.
        /// </summary>
        /// <param name="uploadResult"> 一个上传线程的结果集</param>
        /// <returns>登记成功返回true</returns>
        public bool BeginUpload(ThreadUploadResult uploadResult)
        {
            DataTable tab = new System.Data.DataTable("IN");
            System.IO.FileInfo file;

            long lUploadTaskNo = 0;
            DataRow dr;
            int icount = 0;
            enDataProxyError enMsg = enDataProxyError.None;
            string strMsg = "";
            int i_column_no = 0;
            DataView dvOut = null;
            DataSet dsOut = null;

            //初始化数据表
            tab.Columns.Add("UpLoadTaskNo", typeof(System.Int64));
            tab.Columns.Add("TutorialsSize", typeof(System.Int64));
            tab.Columns.Add("TutorialsExtension", typeof(System.String));
            tab.Columns.Add("TutorialsRealName", typeof(System.String));
            tab.Columns.Add("IsCover", typeof(bool));
            file = uploadResult.uploadFileInfo;
            lUploadTaskNo = uploadResult.lUploadTaskNo;
            dr = tab.NewRow();
            dr["TutorialsRealName"] = file.Name.Substring(0, file.Name.LastIndexOf("."));//获取文件的真实名称
            dr["TutorialsExtension"] = file.Extension;//获取文件的扩展名
            dr["TutorialsSize"] = file.Length;
            dr["UpLoadTaskNo"] = lUploadTaskNo;

            if (this.m_lstFileConverInfo.Contains(uploadResult.uploadFileInfo))//是否是覆盖进来的.
            {
                dr["IsCover"] = 1;
            }
           
            tab.Rows.Add(dr);
            tab.AcceptChanges();//接受本次之前的更改
            WSSynCaller.Execute(1012000, tab, "", ref dvOut, ref dsOut, ref i_column_no, ref enMsg, ref strMsg, ref icount);

            if (i_column_no != 0 || enMsg != enDataProxyError.None || strMsg != "")
            {
                uploadResult.FailMsg = strMsg;
                return false;
            }

            return true;
        }

        /// <summary>
        /// 上传文件流。
        /// </summary>
        /// <param name="uploadResult">当前上传结果集对象</param>
        public void UploadProcess(ThreadUploadResult uploadResult)
        {
            int icount = 0;
            int i = 0;
            enDataProxyError enMsg = enDataProxyError.None;
            string strMsg = "";
            DataSet dsOut = null;
            decimal decPercent = 0;
            FileSplitStreamReader splitRead = new FileSplitStreamReader(uploadResult.uploadFileInfo.FullName, 1048576);
            try
            {
                while (!splitRead.Judte && this.isUploading)
                {
                    byte[] currBuf = splitRead.SplitRead();
                    currBuf.Initialize();

                    System.Data.DataTable tblIN = new System.Data.DataTable("IN");
                    #region 表字段
                    System.Data.DataRow row;
                    //构建传入的数据
                    tblIN.Columns.Add("UpLoadTaskNo", typeof(long));
                    tblIN.Columns.Add("DocumentByte", typeof(byte[]));
                    tblIN.Columns.Add("UpLoadPercent", typeof(System.Decimal));//数据表将进度保存.
                    tblIN.Columns.Add("UpLoadedSize", typeof(long));
                    #endregion
                    row = tblIN.NewRow();
                    row["UpLoadTaskNo"] = uploadResult.lUploadTaskNo;
                    row["DocumentByte"] = currBuf;
                    tblIN.Rows.Add(row);
                    tblIN.AcceptChanges();
                    //上传业务代码.
                    int iType = 1012001;
                    //调用Web服务.
                    i = 0;
                    enMsg = enDataProxyError.None;
                    strMsg = "";
                    icount = 0;
                    DataView dvOut = null;
                    dsOut = null;
                    WSSynCaller.Execute(iType, tblIN, "", ref dvOut, ref dsOut, ref i, ref enMsg, ref strMsg, ref icount);
                    if (i != 0 || enMsg != enDataProxyError.None || strMsg != "")
                    {
                        uploadResult.FailMsg = strMsg;
                        break;
                    }
                    //塞数据到Client
                    if (dsOut != null && dsOut.Tables.Count > 0 && dsOut.Tables[0].Rows.Count > 0)
                    {
                        decPercent = Convert.ToDecimal(dsOut.Tables[0].Rows[0]["@UpLoadPercent"]);
                        uploadResult.UpLoadedSize = Convert.ToInt64(dsOut.Tables[0].Rows[0]["@UpLoadedSize"]);
                        uploadResult.decUploadRate = decPercent;
                    }
                }
            }
            finally
            {
                if (splitRead != null)
                {
                    splitRead.Dispose();
                }
            }
        }


        void initListView()
        {
            this.lvErrorMsg.View = View.Details;
            
            this.lvErrorMsg.Columns.Add("任务号",0,HorizontalAlignment.Left);
            this.lvErrorMsg.Columns.Add("文件名", 150, HorizontalAlignment.Left);
            this.lvErrorMsg.Columns.Add("文件大小", 100, HorizontalAlignment.Left);
            this.lvErrorMsg.Columns.Add("已上传", 100, HorizontalAlignment.Left);
            this.lvErrorMsg.Columns.Add("执行进度", 70, HorizontalAlignment.Left);
            this.lvErrorMsg.Columns.Add("反馈信息",100,HorizontalAlignment.Left);
           
        }
        /// <summary>
        /// 最小任务单元.
        /// 关联上传任务和上传队列
        /// </summary>
        /// <param name="e"></param>
        private void CreateUploadTask(FileInfo e)
        {
            ThreadUploadResult currThread;
            long lUploadTaskNo;
            int num = ran.Next(10000, 99999);
            DateTime now;
            now = DateTime.Now;
            string formatStr = now.ToString("yyMMddHHss");
            now = DateTime.Now;
            int mSecond = now.Millisecond;
            string strMS = "";
            if (mSecond < 10)
            {
                strMS = "00" + mSecond;
            }
            else if (mSecond < 100)
            {
                strMS = "0" + mSecond;

            }
            else
            {
                strMS = mSecond.ToString();
            }
            string uploadTaskNo = formatStr + strMS + num;
            lUploadTaskNo = Convert.ToInt64(uploadTaskNo);
            //每文件创建一个上传任务.
            currThread = new ThreadUploadResult();
            currThread.lUploadTaskNo = lUploadTaskNo;
            currThread.uploadFileInfo = e;
            currThread.decUploadRate = 0;//--比例
            stackUploadTask.Push(currThread);
            this.dictUploadResult.Add(lUploadTaskNo, currThread);
            //加到listview中.
            this.CreateListViewItem(currThread);
        }
        /// <summary>
        /// 创建ListView.
        /// </summary>
        /// <param name="currResult"></param>
        private void CreateListViewItem(ThreadUploadResult currResult)
        {
            ListViewItem currItem = new ListViewItem();
            currItem.Text = Convert.ToString(currResult.lUploadTaskNo);
            currItem.SubItems.Add(currResult.uploadFileInfo.Name);
            currItem.SubItems.Add(((currResult.uploadFileInfo.Length) / 1024).ToString("0.00") + " KB");
            currItem.SubItems.Add("0");
            currItem.SubItems.Add("0.00%");
            currItem.SubItems.Add("等待上传");

            this.lvErrorMsg.BeginUpdate();//开始更新.
            this.lvErrorMsg.Items.Add(currItem);
            this.lvErrorMsg.EndUpdate();
            this.lvErrorMsg.Refresh();
        }
    }
}
