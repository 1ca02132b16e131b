/*
 * Runs a trial-registration dialog: on load it reads account and serial settings from
 * strSoftWareType.ini, asks a web service for a QR code image for the requested function, shows it
 * and starts a two-second polling timer. Each tick asks the same service for encrypted text; once
 * rows arrive and match the local DBModules.tsr file, it writes a Register.ini task, runs the
 * register executable, waits for it, deletes the task file and exits the application. The
 * constructor must create the INI reader before Load fires, because the Load handler reads every
 * setting through it.
 */
using System;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using System.Data;
using ZalveZa.UIControl;
using System.Collections.Generic;
using ZalveZa.PageCommon;
using System.IO;
using System.Net.NetworkInformation;
using System.Drawing;
using System.Diagnostics;
using ZalveZa.BD.SOLRELIAWeixinBuy;
using ZalveZa.AppShop.ApplicationPermission;
using ZalveZa.Helper;
using ZalveZa.ConfigData.ConfigAction;

namespace ZalveZa.BD.SOLRELIAWeixinBuy
{
    public class WeixinTryFunction : UIPageBase
    {
        /// <summary>
        /// Reader for strSoftWareType.ini in the parent of the startup folder; it is assigned later
        /// in the constructor but only used once Load fires.
        /// </summary>
        IniClass server;

        /// <summary>
        /// Settings filled from the SoftWareType section during Load; empty or non-numeric IDs make
        /// the Int64 conversions in the web calls throw FormatException.
        /// </summary>
        private string strUserID = string.Empty;
        private string strTSFactoryAccountID = string.Empty;
        private string strSoftWareSerialCode = string.Empty;
        private string strProductUserFactoryID = string.Empty;
        private string strTSFactoryAccountName = string.Empty;
        private string strTSFactoryRegisterMan = string.Empty;
        private string strTSFAE_Address = string.Empty;
        private string strDZHTSFactoryAccountID = string.Empty;

        /// <summary>
        /// Polls the web service every 2000 ms; started by TryRegisterFunction only after a QR code
        /// is shown.
        /// </summary>
        private System.Windows.Forms.Timer tmTimer;
        /// <summary>
        /// Function code taken from the page parameters and sent with the trial request.
        /// </summary>
        private string _FunctionCode = "";

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlField;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox picBoxImage;
        private System.Windows.Forms.Label lblHead;
        private ZalveZa.PageCommon.Controls.TSSplitterExt tsSplitterExt1;
        private ZalveZa.PageCommon.TSPanelSwitch tsPanelSwitch1;


        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pageParms"></param>
        public WeixinTryFunction(StringDict pageParms)
        {
            InitializeComponent();

            this.DialogSizeAuto = true;
            this.AutoSize = true;
            // Overrides the designer's Desktop back colour for the header label.
            lblHead.BackColor = Color.FromArgb(0, 143, 213);

            // Settings are read here rather than in the constructor, so the server field assigned
            // below already exists when this runs; errors are reported and then rethrown.
            this.Load += (sender, e) =>
            {
                try
                {
                    strUserID = server.IniReadValue("SoftWareType", "TSUserID", "")?.Trim();
                    //客户机编码
                    strTSFactoryAccountID = server.IniReadValue("SoftWareType", "TSFactoryAccountID", "")?.Trim();
                    //申请码
                    strSoftWareSerialCode = server.IniReadValue("SoftWareType", "SoftWareSerialCode", "")?.Trim();
                    strProductUserFactoryID = server.IniReadValue("SoftWareType", "ProductUserFactoryID", "")?.Trim();
                    //公司名称
                    strTSFactoryAccountName = server.IniReadValue("SoftWareType", "TSFactoryAccountName", "")?.Trim();
                    strTSFactoryRegisterMan = server.IniReadValue("SoftWareType", "TSFactoryRegisterMan", "")?.Trim();
                    //服务地址
                    strTSFAE_Address = server.IniReadValue("SoftWareType", "TSFAE_Address", "")?.Trim();
                    strDZHTSFactoryAccountID = server.IniReadValue("SoftWareType", "DZHTSFactoryAccountID", "")?.Trim();

                    // Must come after every setting above is loaded, since the trial request sends
                    // the user, account and serial values.
                    TryRegisterFunction();
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                    throw;
                }
            };

            //应用程序上级目录
            String CurrentPath = Directory.GetParent(Application.StartupPath).FullName;

            //系统软件类型
            server = new IniClass(CurrentPath + "\\strSoftWareType.ini");

            // Created before the FunctionCode check, so the timer exists even when that check
            // fails and returns.
            tmTimer = new System.Windows.Forms.Timer();
            tmTimer.Interval = 2000;
            tmTimer.Tick += new EventHandler(tmTimer_Tick);

            // Without a FunctionCode entry an error is shown and construction ends early, leaving
            // _FunctionCode empty.
            if (pageParms.ContainsKey("FunctionCode"))
            {
                _FunctionCode = pageParms["FunctionCode"];
            }
            else
            {
                WinFunction.ShowErrorMessage("功能模块编码无效！");
                return;
            }
        }
        #endregion

        /// <summary>
        /// 页面前预加载方法，继承自UIPageBase
        /// 由特定的页头、页尾构成的基础类调用
        /// </summary>
        public override void PreShowPage()
        {
            // Runs WaitingControl, then raises the page-ready event with empty arguments so the
            // hosting base class can continue.
            WaitingControl();

            UIReadyEventArgs e = new UIReadyEventArgs();
            OnPageReady(e);
        }

        #region 轮询调用Webservice
        /// <summary>
        /// 轮询调用Webservice，获取密文并注册
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="o"></param>
        private void tmTimer_Tick(object sender, EventArgs o)
        {
                    string strReturn = string.Empty;
                    try
                    {
                        // Each tick builds a fresh service client with the same SOAP header and
                        // service URL used by TryRegisterFunction.
                        DataTable dt = new DataTable();
                        ZalveZa.BD.WebReference.WebRegister webRegisterHelper = new ZalveZa.BD.WebReference.WebRegister();
                        //验证用
                        ZalveZa.BD.WebReference.MySoapHeader myHead = new WebReference.MySoapHeader();
                        myHead.UserName = "demo_user";
                        myHead.PassWord = "YOUR_PASSWORD";
                        myHead.Signature = myHead.UserName + "&" + myHead.PassWord;
                        webRegisterHelper.MySoapHeaderValue = myHead;

                        webRegisterHelper.Url = TSFunction.strDZHService;

                        String strResult = "0";

                        // Asks for the encrypted text with a result type of 0 and a final argument
                        // of 1; a null table leaves the timer running for the next tick.
                        dt = webRegisterHelper.GetEncryptionTxt(Convert.ToInt16(strResult), strSoftWareSerialCode, Convert.ToInt64(strProductUserFactoryID), Convert.ToInt64(strTSFactoryAccountID), Convert.ToInt16(1), out strReturn);

                        if (dt != null)
                        {
                            if (dt.Rows.Count > 0)
                            {
                                // Stopped before the slow work below so that another tick cannot
                                // start while it runs.
                                TimerDispose();//停止计时器
                                List<string> straaa = new List<string>();
                                foreach (DataRow dr in dt.Rows)
                                {
                                    straaa.Add(dr["EncryptionTxt"].ToString());
                                }

                                string FileName = "";
                                FileName = Directory.GetParent(Application.StartupPath).FullName;
                                // The returned EncryptionTxt values are compared with
                                // DBModules.tsr; a mismatch restarts the timer so that polling
                                // continues.
                                if (WebServiceHelper.ContrastEncryptionTxt(FileName + "\\DBModules.tsr", straaa))
                                {
                                    string RegisterPath = "";
                                    RegisterPath = FileName + "\\ZENROVIOWin.Register.exe";
                                    IniClass m_IniInName = new IniClass(FileName + "\\Register.ini");

                                    IniClass m_InstallService = new IniClass(FileName + "\\strSoftWareType.ini");

                                    // Builds the task ID from a 12-digit timestamp plus unpadded
                                    // milliseconds, so 7 ms adds "7" and 70 ms adds "70", giving
                                    // 13 to 15 digits.
                                    String strTimeTemp = DateTime.Now.ToString("yyMMddHHmmss") + DateTime.Now.Millisecond;
                                    m_IniInName.IniWriteValue("RegesterTask", "RegisterID", strTimeTemp);

                                    //写入访问代码部分
                                    m_IniInName.IniWriteValue("RegesterTask", "IsReged", "0");
                                    m_IniInName.IniWriteValue("RegesterTask", "IsVerify", "0");

                                    //Register.ini 文件里面SoftWareType赋值  process.startinfo.argments里面增加该部分
                                    String strSoftWareType = "";
                                    strSoftWareType = m_InstallService.IniReadValue("SoftWareType", "strSoftWareType");

                                    System.Diagnostics.Process process = new System.Diagnostics.Process();
                                    process.StartInfo.FileName = RegisterPath;//客户端注册文件 strFileName
                                    process.StartInfo.WorkingDirectory = FileName;//工作目录为客户端目录 strPath
                                    // Passes the same task ID written to Register.ini, plus the
                                    // software type read from strSoftWareType.ini.
                                    process.StartInfo.Arguments = "RegisterID=" + strTimeTemp + " " + "SoftWareType=" + strSoftWareType;
                                    process.StartInfo.CreateNoWindow = true;
                                    process.Start();
                                    // Blocks the UI thread until the register process ends.
                                    while (!process.HasExited)
                                    {
                                        process.WaitForExit();
                                    }

                                    m_IniInName.IniReadValue("RegesterTask", "IsVerify");
                                    m_IniInName.IniReadValue("RegesterTask", "IsReged");

                                    // The task file is removed after the register run, so a later
                                    // attempt starts with a fresh one.
                                    if (File.Exists(FileName + "\\Register.ini"))
                                    {
                                        File.Delete(FileName + "\\Register.ini");
                                    }

                                    WinFunction.ShowNormalMessage("申请成功，点击确定后重启系统！");
                                    // The whole application exits after the message is closed.
                                    Application.Exit();
                                }
                                else//文件被修改提示
                                {
                                    TimerOpr();
                                }
                            }
                            else
                            {
                                // With an empty table the timer is left running, so the next tick
                                // polls again.
                                MessageBox.Show("密文没有数据");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure, including a non-numeric ID in the conversions, stops
                        // polling for good and is logged to the SQL error file.
                        TimerDispose();//停止计时器
                        WinFunction.DealWithError(ex);
                        ZalveZa.PageCommon.ErrorTxtFileLog.WriteErrorLog("Webservice.GetEncryptionTxt() Throw Exception", ex.ToString(), PageCommon.ErrorFile.SQLError);
                        return;
                    }
        }
        #endregion

        #region 试用申请
        /// <summary>
        /// 试用申请，显示二维码
        /// </summary>
        private void TryRegisterFunction()
        {
            try
            {
                // Sends trial type 0 and a function count of 1 with the stored IDs, serial code
                // and function code.
                string strMessage = string.Empty;
                Int16 iTryType = 0;
                Int32 m_FunctionNum = 1;

                ZalveZa.BD.WebReference.WebRegister webRegisterHelper = new ZalveZa.BD.WebReference.WebRegister();
                ZalveZa.BD.WebReference.MySoapHeader myHead = new ZalveZa.BD.WebReference.MySoapHeader();
                myHead.UserName = "demo_user";
                myHead.PassWord = "YOUR_PASSWORD";
                myHead.Signature = myHead.UserName + "&" + myHead.PassWord;
                webRegisterHelper.MySoapHeaderValue = myHead;

                webRegisterHelper.Url = TSFunction.strDZHService;

                string strReturn = webRegisterHelper.TryRegister4Draw(Convert.ToInt64(strUserID), Convert.ToInt64(strTSFactoryAccountID), iTryType, m_FunctionNum, strSoftWareSerialCode, _FunctionCode, 0, out strMessage);

                // A non-empty message from the service means the request was refused: it is shown
                // and the dialog closes without polling.
                if (strMessage != "")
                {
                    WinFunction.ShowErrorMessage(strMessage);
                    Close();
                    return;
                }

                // An empty or whitespace image string also closes the dialog, before any timer
                // starts.
                if (String.IsNullOrWhiteSpace(strReturn))
                {
                    WinFunction.ShowErrorMessage("获取二维码失败，请与软件供应商联系。");
                    Close();
                    return;
                }

                //显示二维码
                picBoxImage.BackgroundImage = ZalveZa.UIControl.CommonFuntion.GetImageFromValue4DB(strReturn);

                // Any running register process is killed before polling starts, so none is still
                // running when a successful tick launches a new one.
                Process[] processList = Process.GetProcessesByName("ZENROVIOWin.Register");
                for (int i = 0; i < processList.Length; i++)
                {
                    Process p = processList[i];
                    p.Kill();
                    p.Close();
                }

                // Polling starts only after all the checks above have passed; an exception leaves
                // the timer stopped.
                tmTimer.Start();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
                ZalveZa.PageCommon.ErrorTxtFileLog.WriteErrorLog("TrialFunction() ", ex.ToString(), PageCommon.ErrorFile.SQLError);
            }
        }
        #endregion

        #region 计时器的停止
        /// <summary>
        /// 计时器的停止
        /// </summary>
        private void TimerDispose()
        {
            // Only stops the timer without disposing it, so TimerOpr can restart it later.
            if (null != tmTimer)
            {
                tmTimer.Enabled = false;
                tmTimer.Stop();
            }
        }
        #endregion

        #region 计时器的启动
        /// <summary>
        /// 计时器的启动
        /// </summary>
        private void TimerOpr()
        {
            // Restarts the same timer after a failed comparison; a null timer is ignored.
            if (null != tmTimer)
            {
                tmTimer.Enabled = true;
                tmTimer.Start();
            }
        }
        #endregion

        /// <summary>
        /// 关闭对话框
        /// </summary>
        public override void Close()
        {
            // Disposes the page right after closing it, so it cannot be shown again.
            base.Close();
            Dispose();
        }

        #region Dispose 资源释放
        /// <summary>
        /// Dispose 资源释放
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                // InitializeComponent never creates a container, so components stays null and only
                // the base class disposes anything.
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region 组件设计器生成的代码
        /// <summary>
        /// Lays out a 600x400 page: the QR picture box and a red status label in pnlField on the
        /// left, a panel switch on the right and a thin splitter at the left edge.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WeixinTryFunction));
            this.pnlField = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.picBoxImage = new System.Windows.Forms.PictureBox();
            this.lblHead = new System.Windows.Forms.Label();
            this.tsSplitterExt1 = new ZalveZa.PageCommon.Controls.TSSplitterExt();
            this.tsPanelSwitch1 = new ZalveZa.PageCommon.TSPanelSwitch();
            this.pnlField.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxImage)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlField
            // 
            this.pnlField.BackColor = System.Drawing.Color.Transparent;
            this.pnlField.Controls.Add(this.label1);
            this.pnlField.Controls.Add(this.picBoxImage);
            this.pnlField.Location = new System.Drawing.Point(3, 93);
            this.pnlField.Name = "pnlField";
            this.pnlField.Size = new System.Drawing.Size(310, 293);
            this.pnlField.TabIndex = 14;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(45, 264);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(219, 22);
            this.label1.TabIndex = 3;
            this.label1.Text = "";
            // 
            // picBoxImage
            // 
            this.picBoxImage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picBoxImage.BackgroundImage")));
            this.picBoxImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picBoxImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picBoxImage.Location = new System.Drawing.Point(42, 18);
            this.picBoxImage.Name = "picBoxImage";
            this.picBoxImage.Size = new System.Drawing.Size(226, 226);
            this.picBoxImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picBoxImage.TabIndex = 2;
            this.picBoxImage.TabStop = false;
            // 
            // lblHead
            // 
            this.lblHead.AutoSize = true;
            this.lblHead.BackColor = System.Drawing.SystemColors.Desktop;
            this.lblHead.Font = new System.Drawing.Font("幼圆", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblHead.ForeColor = System.Drawing.SystemColors.Window;
            this.lblHead.Location = new System.Drawing.Point(176, 6);
            this.lblHead.Name = "lblHead";
            this.lblHead.Size = new System.Drawing.Size(265, 48);
            this.lblHead.TabIndex = 15;
            this.lblHead.Text = "";
            // 
            // tsSplitterExt1
            // 
            this.tsSplitterExt1.ButtonBackColor = System.Drawing.SystemColors.Info;
            this.tsSplitterExt1.ButtonFont = new System.Drawing.Font("宋体", 9F);
            this.tsSplitterExt1.ButtonForeColor = System.Drawing.Color.Black;
            this.tsSplitterExt1.HiddenedText = ">";
            this.tsSplitterExt1.Location = new System.Drawing.Point(0, 0);
            this.tsSplitterExt1.Name = "tsSplitterExt1";
            this.tsSplitterExt1.ShowControl = null;
            this.tsSplitterExt1.ShowedText = "<";
            this.tsSplitterExt1.Size = new System.Drawing.Size(3, 400);
            this.tsSplitterExt1.TabIndex = 16;
            this.tsSplitterExt1.TabStop = false;
            // 
            // tsPanelSwitch1
            // 
            this.tsPanelSwitch1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tsPanelSwitch1.BackgroundImage")));
            this.tsPanelSwitch1.Location = new System.Drawing.Point(319, 93);
            this.tsPanelSwitch1.Name = "tsPanelSwitch1";
            this.tsPanelSwitch1.Size = new System.Drawing.Size(278, 293);
            this.tsPanelSwitch1.TabIndex = 17;
            // 
            // WeixinTryFunction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ZalveZa.Properties.Resources.login_bg;
            this.Controls.Add(this.tsPanelSwitch1);
            this.Controls.Add(this.tsSplitterExt1);
            this.Controls.Add(this.lblHead);
            this.Controls.Add(this.pnlField);
            this.Name = "WeixinTryFunction";
            this.Size = new System.Drawing.Size(600, 400);
            this.pnlField.ResumeLayout(false);
            this.pnlField.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }

}
