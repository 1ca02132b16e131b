/*
 * Shows the progress of a material optimization that runs on a background thread. The constructor
 * takes the optimizer, Load starts StartOptimize on a new thread, and a 10 ms timer on the UI
 * thread empties the optimizer's mPushItem stack of ids. Each popped id found in mDictResult moves
 * the progress bar forward and adds a line to the rich text box; ids not yet in mDictResult are
 * popped and dropped without being shown. The form closes once the worker thread has stopped and
 * the shown count equals PerformCount, or as soon as IsError is set.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using ZalveZa.Helper;

namespace ZalveZa.PageCommon
{
    public partial class frmMeterialOptimizeProcess : Form
    {
        #region  属性
        private Thread mThread, mThreadTimer;
        /// <summary>
        /// 优化工作句柄
        /// </summary>
        private MeterialOptimize mMeterialOptimize;

        // 优化结果信息
        private List<string> mListResult = new List<string>();

        /// <summary>
        /// 已经优化的品种计数
        /// </summary>
        private int mPerformCount;
        #endregion


        #region 构造函数
        /// <summary>
        /// 机种优化构造函数
        /// </summary>
        /// <param name="obj">句柄</param>
        public frmMeterialOptimizeProcess(Object obj)
        {
            // The argument is cast directly, so anything other than a MeterialOptimize throws
            // InvalidCastException before the controls are built.
            mMeterialOptimize = (MeterialOptimize)obj;
            InitializeComponent();
            this.Load += new EventHandler(frmMeterialOptimizeProcess_Load);
            this.timer.Enabled = true;
        }
        #endregion

        #region 事件响应
        private void frmMeterialOptimizeProcess_Load(object sender, EventArgs e)
        {
            //线程启动
            mThread = new Thread(delegate()
            {
                mMeterialOptimize.StartOptimize();
            });
            mThread.Start();
            this.timer.Enabled = true;
        }
        /// <summary>
        /// 等待框显示等待的机种
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                Stack<string> tmpStack;  //优化id
                tmpStack = mMeterialOptimize.mPushItem;
                int tmpProperty;
                bool tmpIsError;
                bool tmpIssucceed;
                bool tmpIsFinished;
                string tmpShowId, tmpShowItem;
                tmpProperty = mMeterialOptimize.PerformCount;      //优化数量
                tmpIsError = mMeterialOptimize.IsError;
                // 显示已经优化的机种
                while (tmpStack.Count > 0)
                {
                    tmpShowId = tmpStack.Pop();
                    //判断是否已经优化
                    if (!mMeterialOptimize.mDictResult.ContainsKey(tmpShowId))
                    {
                        continue;
                    }
                    mPerformCount++;
                    // Progress is the share of the total shown so far, scaled to Maximum; for
                    // example, with Maximum 100 and 3 of 8 items shown, (int)(100 * 0.375) gives
                    // 37.
                    pbOptimize.Value = (int)(pbOptimize.Maximum * ((float)mPerformCount / (float)tmpProperty));
                    lblCurrentItem.Text = tmpShowId;
                    // A true entry is shown with the insufficient-stock text and a false entry
                    // with the success text.
                    tmpIssucceed = mMeterialOptimize.mDictResult[tmpShowId];
                    tmpShowItem = "成功！";
                    if (tmpIssucceed)
                    {
                        tmpShowItem = "库存不足！";
                    }
                    rbWaitingItem.Text = rbWaitingItem.Text + tmpShowId + " ------- " + tmpShowItem + "\n";
                }

                // Completion needs the worker stopped and every counted item shown, so ids pushed
                // after this tick's pop loop leave the stack non-empty and are shown on a later
                // tick.
                tmpIsFinished = mThread != null
                    && mThread.ThreadState == ThreadState.Stopped
                    && tmpStack.Count == 0
                    && tmpProperty == mPerformCount;
                // On error the form closes even if some items have not been shown.
                if (tmpIsFinished || tmpIsError)                  //计数操作与完成操作相同 则优化结束
                {
                    Thread.Sleep(1000);
                    Close();
                }
            }
            catch (Exception ex)
            {
                // Any exception in a tick is reported and the dialog result set to Cancel; the
                // timer is not stopped here.
                WinFunction.DealWithError(ex);
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                return;
            }
        }
        #endregion
    }
}
