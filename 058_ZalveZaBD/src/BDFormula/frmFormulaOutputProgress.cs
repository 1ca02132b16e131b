/*
 * Shows a small window that exports formula data into a SQLite file on a background thread and
 * reports progress as it goes. The Load handler sizes the progress bar from the requested scope,
 * then starts ExportData on a new thread. ExportData prepares the database file and calls InsertWP
 * and InsertDoor on a shared BDFormulaOutputClass instance. That instance's mQueueTable carries
 * results back to the UI: the timer takes one queued result per tick, lists it and advances the
 * bar. The window closes itself once the count of progress-bearing results matches the total
 * computed at load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ZalveZa.AppConfig;
using ZalveZa.Helper;
using System.Data.SQLite;

namespace ZalveZa.BD.BDFormula
{
    public class frmFormulaOutputProgress : Form
    {
        /// <summary>
        /// Worker thread running ExportData, started from the Load handler.
        /// </summary>
        Thread Handle;
        bool IsThreadComplete = false;
        //单元程序代号
        string _FactorySeriesID = "";
        //门DoorID
        string _BOMDoorHeaderID = "";
        //生成方式
        int miCreateType = 0;
        //输出方式：单门 单个工厂
        int miOutputType = 0;
        //Sqlite数据库存放路径
        string mSqlitePath = "";
        //空闲刷新计数
        int m_TickCount = 1;
        //执行总数(进度条最大值)
        int m_ExecAmount = 0;
        //处理过程中的文档输出类
        BDFormulaOutputClass mFormulaOutputClass;
        //已执行数(响应一项，执行数加一)
        int m_CurExecAmount = 0;
        /// <summary>
        /// Set once the first queued result has been shown; after that, an empty queue leaves the
        /// table-name label as it is.
        /// </summary>
        bool IsEnd;
        /// <summary>
        /// 公式导出进度窗体
        /// </summary>
        /// <param name="FactorySeriesID"></param>
        /// <param name="BOMDoorHeaderID"></param>
        /// <param name="iCreateType">生成方式</param>
        /// <param name="iOutputType">输出方式</param>
        /// <param name="strDBPath">Sqlite数据库存放路径</param>
        public frmFormulaOutputProgress(string FactorySeriesID, string BOMDoorHeaderID,int iCreateType,int iOutputType, string strDBPath)
        {
            InitializeComponent();
            // The tick handler drives every UI update that comes from queued results; the timer
            // itself is only enabled in the Load handler.
            timer1.Tick += new EventHandler(timer1_Tick);
            MaximizeBox = false;
            ShowInTaskbar = false;
            _FactorySeriesID = FactorySeriesID;
            _BOMDoorHeaderID = BOMDoorHeaderID;
            Icon = ZalveZa.AppConfig.Settings.IconMain;
            miCreateType = iCreateType;
            miOutputType = iOutputType;
            mSqlitePath = strDBPath;
            // The form creates this exporter, and both the worker thread and the timer use this
            // same instance.
            mFormulaOutputClass = new BDFormulaOutputClass();
        }

        /// <summary>
        /// 当窗体加载时执行导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmFormulaOutputProgress_Load(object sender, EventArgs e)
        {
            try
            {
                // Builds the expected number of progress steps. An ID of "-1" means that scope is
                // not exported, each included scope counts 11 steps, and one more step may count
                // for creating the database file. Example: door and factory IDs both set, output
                // type 1, create type 0 gives 11 + 11 + 1 = 23.
                if (_BOMDoorHeaderID != "-1")
                {
                    m_ExecAmount += 11;
                }
                if (_FactorySeriesID != "-1")
                {
                    m_ExecAmount += 11;
                }
                // The extra step matches ExportData, which sets the counter to 1 after rebuilding
                // the file. With output type 0 the file is always rebuilt; otherwise it is rebuilt
                // only when create type is 0.
                if (miOutputType == 0)
                {
                    m_ExecAmount ++;
                }
                else if (miCreateType == 0)
                {
                    m_ExecAmount ++;
                }

                //初始化标题
                InitHead();
                //初始化数据
                lvErrorMsg.Items.Clear();
                pbExecute.Minimum = 0;
                // The timer closes the form when the counter equals this same total, so the
                // maximum and the step count must stay in step.
                pbExecute.Maximum = m_ExecAmount;
                // The timer starts before the thread, so queued results are picked up as soon as
                // they appear.
                timer1.Enabled = true;

                //执行导出
                Handle = new Thread(new ThreadStart(ExportData));
                // The export runs off the UI thread, and the labels and bar it changes are updated
                // through Invoke.
                Handle.Start();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 定时读取处理结果并刷新界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // Only one queued result is handled per tick, so a burst of results is drained
                // over several ticks.
                if (mFormulaOutputClass.mQueueTable.Count > 0)
                {
                    ThreadResult result = mFormulaOutputClass.mQueueTable.Dequeue();
                    lvErrorMsg.BeginUpdate();
                    ListViewItem item = new ListViewItem(result.strContent);
                    item.SubItems.Add(result.strTableName);
                    item.SubItems.Add("完成");
                    lvErrorMsg.Items.Add(item);
                    lvErrorMsg.EndUpdate();
                    lvErrorMsg.Refresh();
                    // Shows the exporter's current table name, which may already be ahead of the
                    // result just dequeued.
                    lblTableName.Text = mFormulaOutputClass.mstrTableName;
                    // Results with iProgressIndex 0 are listed but do not advance the bar.
                    if (result.iProgressIndex != 0)
                    {
                        m_CurExecAmount ++;
                        pbExecute.Value = m_CurExecAmount;
                    }
                    IsEnd = true;
                    // Reaching the total stops the timer, waits two seconds on the UI thread,
                    // shows a completion message and closes the form.
                    if (m_CurExecAmount == m_ExecAmount)
                    {
                        timer1.Enabled = false;
                        Thread.Sleep(2000);
                        WinFunction.ShowNormalMessage("导出完成");
                        this.Close();
                    }
                }
                else if (!IsEnd)
                {
                    // Before the first result arrives, the tick counter advances and the
                    // table-name label is kept blank on every tick.
                    m_TickCount ++;
                    if (m_TickCount % 10 == 0)//多少次刷新一次表名
                    {
                        lblTableName.Text = "";
                    }
                    else
                    {
                        lblTableName.Text = "";
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 在线程中导出公式数据
        /// </summary>
        private void ExportData()
        {
            try
            {
                //窗公式初始化数据库文件
                if (miOutputType == 0)
                {
                    lblHandleMsg.Invoke(new Action<string>(x => lblHandleMsg.Text = x), new Object[] { "正在创建相关表资料" });

                    // Substitutes the SQLite path into the exporter's connection string with
                    // string.Format, before the file is recreated and tables are built.
                    mFormulaOutputClass.mstrCon = string.Format(mFormulaOutputClass.mstrCon, mSqlitePath);
                    mFormulaOutputClass.mstrDBPath = mSqlitePath;
                    //如果文件已经存在，说明没有导出完全，就先删掉文件
                    File.Delete(mSqlitePath);
                    //创建新的文件
                    SQLiteConnection.CreateFile(mSqlitePath);
                    //再重新创建SQLite库
                    mFormulaOutputClass.CreateTable();
                    // The create type is handed to the exporter after the tables exist and before
                    // any insert runs.
                    mFormulaOutputClass.miCreateType = miCreateType;
                    // Counts the file creation as the first progress step, matching the +1 in the
                    // Load handler; the bar is updated through Invoke because this runs on the
                    // worker thread.
                    m_CurExecAmount = 1;
                    pbExecute.Invoke(new Action<int>(x => pbExecute.Value = x), new Object[] { m_CurExecAmount });

                    lblHandleMsg.Invoke(new Action<string>(x => lblHandleMsg.Text = x), new Object[] { "正在处理窗公式" });
                    // With output type 0, both inserts run with an empty ID, whatever IDs were
                    // given to the form.
                    mFormulaOutputClass.InsertWP("");
                    lblHandleMsg.Invoke(new Action<string>(x => lblHandleMsg.Text = x), new Object[] { "正在处理门公式" });
                    mFormulaOutputClass.InsertDoor("", true);
                }
                else
                {
                    // Create type 0 rebuilds the file as in the branch above. Any other create
                    // type keeps the existing file and only points the exporter at it, with no
                    // extra progress step.
                    if (miCreateType == 0)
                    {
                        lblHandleMsg.Invoke(new Action<string>(x => lblHandleMsg.Text = x), new Object[] { "正在创建相关表资料" });

                        mFormulaOutputClass.mstrCon = string.Format(mFormulaOutputClass.mstrCon, mSqlitePath);
                        mFormulaOutputClass.mstrDBPath = mSqlitePath;
                        //如果文件已经存在，说明没有导出完全，就先删掉文件
                        File.Delete(mSqlitePath);
                        //创建新的文件
                        SQLiteConnection.CreateFile(mSqlitePath);
                        //再重新创建SQLite库
                        mFormulaOutputClass.CreateTable();
                        m_CurExecAmount = 1;
                        pbExecute.Invoke(new Action<int>(x => pbExecute.Value = x), new Object[] { m_CurExecAmount });
                    }
                    else
                    {
                        mFormulaOutputClass.mstrCon = string.Format(mFormulaOutputClass.mstrCon, mSqlitePath);
                        mFormulaOutputClass.mstrDBPath = mSqlitePath;
                    }

                    mFormulaOutputClass.miCreateType = miCreateType;
                    lblHandleMsg.Invoke(new Action<string>(x => lblHandleMsg.Text = x), new Object[] { "正在处理窗公式" });
                    // Each insert runs only for a scope whose ID is not "-1", mirroring the step
                    // count in the Load handler.
                    if (_FactorySeriesID != "-1")
                    {
                        mFormulaOutputClass.InsertWP(_FactorySeriesID);
                    }
                    lblHandleMsg.Invoke(new Action<string>(x => lblHandleMsg.Text = x), new Object[] { "正在处理门公式" });
                    if (_BOMDoorHeaderID != "-1")
                    {
                        mFormulaOutputClass.InsertDoor(_BOMDoorHeaderID, true);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are handled on the worker thread. The timer keeps polling, and the form
                // stays open unless the step total has already been reached.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Releases the designer components, including the timer, which was created inside this
        /// container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView lvErrorMsg;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ProgressBar pbExecute;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label lblHandleMsg;
        private System.Windows.Forms.Label lblTableName;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem CopyToolStripMenuItem;

        /// <summary>
        /// 初始化表头
        /// </summary>
        private void InitHead()
        {
            // Called from the Load handler before the first tick, so every listed row fills these
            // three columns: content module, table and feedback text.
            lvErrorMsg.View = View.Details;
            lvErrorMsg.Columns.Add("处理内容模块", 150, HorizontalAlignment.Left);
            lvErrorMsg.Columns.Add("处理表", 220, HorizontalAlignment.Left);
            lvErrorMsg.Columns.Add("反馈信息", 140, HorizontalAlignment.Left);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFormulaOutputProgress));
            this.lvErrorMsg = new System.Windows.Forms.ListView();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pbExecute = new System.Windows.Forms.ProgressBar();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lblHandleMsg = new System.Windows.Forms.Label();
            this.lblTableName = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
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
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(129, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 12);
            this.label1.TabIndex = 9;
            this.label1.Text = "";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lvErrorMsg);
            this.groupBox1.Location = new System.Drawing.Point(12, 55);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(538, 153);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // pbExecute
            // 
            this.pbExecute.Location = new System.Drawing.Point(12, 26);
            this.pbExecute.Name = "pbExecute";
            this.pbExecute.Size = new System.Drawing.Size(538, 23);
            this.pbExecute.TabIndex = 8;
            // 
            // lblHandleMsg
            // 
            this.lblHandleMsg.AutoSize = true;
            this.lblHandleMsg.Location = new System.Drawing.Point(10, 6);
            this.lblHandleMsg.Name = "lblHandleMsg";
            this.lblHandleMsg.Size = new System.Drawing.Size(95, 12);
            this.lblHandleMsg.TabIndex = 12;
            this.lblHandleMsg.Text = "";
            // 
            // lblTableName
            // 
            this.lblTableName.AutoSize = true;
            this.lblTableName.Location = new System.Drawing.Point(206, 6);
            this.lblTableName.Name = "lblTableName";
            this.lblTableName.Size = new System.Drawing.Size(53, 12);
            this.lblTableName.TabIndex = 11;
            this.lblTableName.Text = "";
            //
            // contextMenuStrip1
            //
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[]{this.CopyToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(95, 26);
            //
            // CopyToolStripMenuItem
            //
            this.CopyToolStripMenuItem.Name = "复制序号";
            this.CopyToolStripMenuItem.Size = new Size(94,22);
            this.CopyToolStripMenuItem.Text = "";
            // 
            // frmFormulaOutputProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 215);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pbExecute);
            this.Controls.Add(this.lblHandleMsg);
            this.Controls.Add(this.lblTableName);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmFormulaOutputProgress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.Load += new System.EventHandler(this.frmFormulaOutputProgress_Load);
            this.groupBox1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion



    }
}
