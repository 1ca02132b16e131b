/*
 * Collects a company's registration details, checks them against an SMS verification code and a
 * web registration service, and then either turns an existing registration key into new module
 * keys or passes on to a second registration step. Load fills DiskID and prefills the fields from
 * the last saved account for this machine. The code button stores the code and number that Next
 * later compares against. Next validates the input, calls CheckRegInfo_Agent, records the results
 * in Register.ini and strSoftWareType.ini, and then branches on whether an old key exists. The
 * form has no border, so panels handle dragging, minimising and closing.
 */
using b;
using f;
using ERP.Win.Encryptor;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ZENROVIO;
using ZENROVIO.Setting;
using ZENROVIOWin;
using ZENROVIOWin.AutoRegister;
using ZENROVIOWin.WebReference;
using ZENROVIOWin.Properties;

namespace ZENROVIOWin.Register
{
    /// <summary>
    /// 自动注册窗体
    /// </summary>
    public class AutoRegister : Form
    {
        private IContainer components;

        private Button btnLink;
        #region 面板
        private Panel pnlMain;
        private Panel pnlClose;
        private Panel pnlMin;
        private Panel pnlTitleWord;
        private Panel pnlField;
        #endregion
        private Button btnFistNext;
        private Button btnFistCancel;

        #region 文本标签
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label15;
        private Label label16;
        private Label label17;
        private Label lblLoginName;
        private Label lblFollowManager;
        #endregion

        #region 文本框
        private TextBox txtTSManagerName;
        private TextBox txtTSManagerMoblie;
        private TextBox txtTSFax;
        private TextBox txtTSCompany;
        private TextBox txtAddress;
        private TextBox txtIdentifyCode;
        private Button btnIdentifyCode;
        private TextBox txtUserConverPassword;
        private TextBox txtUserPassword;
        private TextBox txtFollowManager;
        #endregion

        #region 实现鼠标拖动 和 缩小 放大
        /// <summary>
        /// SC_MOVE + HTCAPTION gives 0xF012, the system-command value that makes Windows run its
        /// own window-move loop as if the title bar were being dragged.
        /// </summary>
        public const int WM_SYSCOMMAND = 0x112;
        public const int SC_MOVE = 0xF010;
        public const int HTCAPTION = 0x0002;

        /// <summary>
        /// ReleaseCapture must run before SendMessage so that the mouse capture held by the clicked
        /// panel doesn't keep the move loop from tracking the cursor.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg,int wParam,int lParam);

        /// <summary>
        /// The form has FormBorderStyle.None and so has no title bar, which is why a left-button
        /// press on pnlMain or pnlTitleWord starts the move through WM_SYSCOMMAND. A minimised or
        /// maximised window is left where it is.
        /// </summary>
        void mouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (WindowState == FormWindowState.Normal)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        ReleaseCapture();                        
                        SendMessage(Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0); 
                    }
                }
            }
            catch (Exception ex)
            {
                ERPMessageBox.ShowExceptionMessage(ex);
            }

        }

        private Point mouseOff;//鼠标按下位置变量

        private Point mouseCurrent;//鼠标移动位置变量

        private bool leftFlag;//标签作用是当鼠标左键按下的时候窗体才可以被拖动

        /// <summary>
        /// When leftFlag is set, the form moves by one tenth of the cursor's offset from mouseOff
        /// on each event. For example, a cursor 50 px right and 20 px below mouseOff moves the form
        /// 5 px right and 2 px down. Integer division drops offsets under 10 px to 0.
        /// </summary>
        void PanelClose_MouseMove(object sender, MouseEventArgs e)
        {
            int xOff;//X轴移动值

            int yOff;//Y轴移动值

            try
            {
                if (!leftFlag)
                {
                    return;
                }
                mouseCurrent = e.Location;
                xOff = (mouseCurrent.X - mouseOff.X) / 10;
                yOff = (mouseCurrent.Y - mouseOff.Y) / 10;
                Location = new Point(Location.X + xOff, Location.Y + yOff);
            }
            catch (Exception ex)
            {
                ERPMessageBox.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// Releasing the button clears leftFlag, so later MouseMove events return at once and don't
        /// move the form.
        /// </summary>
        void PanelClose_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                Cursor = Cursors.Default; //指定鼠标指针样式
                leftFlag = false;
            }
            catch (Exception ex)
            {
                ERPMessageBox.ShowExceptionMessage(ex);
            }
        }

        void pnlMin_Click(object sender, EventArgs e)
        {
            try
            {
                WindowState = FormWindowState.Minimized;
            }
            catch (Exception ex)
            {
                ERPMessageBox.ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// Draws the minimise glyph as a white bar 3 px high, inset 6 px on each side and starting
        /// 10 px above the bottom. On the 25×26 panel that is the rectangle x=6, y=16, width 13.
        /// </summary>
        void PanelMin_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.FillRectangle(Brushes.White, new Rectangle(6, pnlMin.Height - 10, pnlMin.Width - 12, 3));
        }
        #endregion

        /// <summary>
        /// 硬盘序列号
        /// </summary>
        string DiskID = string.Empty;
        /// <summary>
        /// 手机号码
        /// </summary>
        private string _strMobilePhoneNum = "";
        /// <summary>
        /// 验证码字符串
        /// </summary>
        private string _strMobilePhoneIndetifyCode = "";
        /// <summary>
        /// 获取软件授权码
        /// </summary>
        private long lngTSFactoryAccountID = 0;
        /// <summary>
        /// 获取电子化授权码
        /// </summary>
        private long lngDZHTSFactoryAccountID = 0;
        /// <summary>
        /// Filled by CheckRegInfo_Agent's last out parameter. It is then passed to ChangeOld and
        /// CheckRegisterInfo, written as ProductUserFactoryID, and handed to the second step.
        /// </summary>
        private long lngSoftWareStartFactoryID = 0;
        /// <summary>
        /// 是否需要发送手机验证码窗体
        /// </summary>
        private bool _isNeedMobileMsg = false;
        /// <summary>
        /// Set once in the constructor. Next casts it to short for every service call, and it is
        /// passed to frmBuySoftware.
        /// </summary>
        private eSoftWareType eSoftWareType;

        /// <summary>
        /// 自动注册窗体构造函数
        /// </summary>
        /// <param name="IsApplyTry"></param>
        public AutoRegister(bool IsApplyTry = false , eSoftWareType eSoftWareType = ZENROVIO.Setting.eSoftWareType.SOLRELIA)
        {
            // Event wiring for the drag, minimise and close panels is done here rather than in
            // InitializeComponent, so it must follow that call, which creates the panels.
            InitializeComponent();

            #region 拖动部分
            this.pnlClose.Click += new EventHandler(this.pnlClose_Click);
            this.pnlMin.Paint += new PaintEventHandler(PanelMin_Paint);
            this.pnlMin.Click += new EventHandler(pnlMin_Click);

            pnlMain.MouseDown += new MouseEventHandler(mouseDown);//触发鼠标按下事件
            this.pnlMain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PanelClose_MouseUp);
            this.pnlMain.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PanelClose_MouseMove);
            pnlTitleWord.MouseDown += new MouseEventHandler(mouseDown);
            #endregion

            try
            {
                // Load is where DiskID is read and the fields are prefilled, so nothing that
                // depends on DiskID may run in the constructor.
                this.Load += new EventHandler(this.FrmAutoRegisterForERP_Load);

                // The follow-manager label and box appear only for a trial application. When
                // hidden, the box stays empty and Next sends an empty follow-manager value.
                lblFollowManager.Visible = IsApplyTry;
                txtFollowManager.Visible = IsApplyTry;

                #region 设置标题软件类型

                this.eSoftWareType = eSoftWareType;
                if (eSoftWareType == ZENROVIO.Setting.eSoftWareType.SOLRELIA)
                {
                    label8.Text = "";
                }
                else if (eSoftWareType == ZENROVIO.Setting.eSoftWareType.RENVATOR)
                {
                    label8.Text = "";
                }

                #endregion
            }
            catch (Exception ex)
            {
                ERPInfo.WriteToLog("AutoRegister --> AutoRegister", ex.ToString());
                ERPMessageBox.ShowExceptionMessage(ex);
            }
        }

        #region 自动注册窗口 所有按钮点击事件
        /// <summary>
        /// 退出按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFistCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Only an explicit No keeps the form open. Otherwise the RegesterTask flags are
                // set to IsReged=0 and IsVerify=1, the same values pnlClose_Click writes, before
                // the form closes.
                if (DialogResult.No == ERPMessageBox.Show("确认要退出系统吗？"))
                {
                    return;
                }
                else
                {                    
                    ZENROVIO.Setting.IniClass ClsIni = new ZENROVIO.Setting.IniClass(Application.StartupPath + "\\Register.ini");
                    ClsIni.IniWriteValue("RegesterTask", "IsReged", "0");
                    ClsIni.IniWriteValue("RegesterTask", "IsVerify", "1");                   
                }
                this.Close();
            }
            catch (Exception ex)
            {
                ERPMessageBox.ShowExceptionMessage(ex);
            }
        }

        #region 保存登录账户
        /// <summary>
        /// 保存登录账户和密码
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        private static void SaveLoginInfo(string userName, string password)
        {
            ZENROVIO.Setting.IniClass ClsIni = new ZENROVIO.Setting.IniClass(Application.StartupPath + "\\Register.ini");
            ClsIni.IniWriteValue("RegesterTask", "UserName", userName);
            ClsIni.IniWriteValue("RegesterTask", "Password", password);
        }
        #endregion

        #region Linklabel btnApplyFormalKey_Click
        /// <summary>
        /// Linklabel btnApplyFormalKey_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApplyFormalKey_Click(object sender, EventArgs e)
        {
            try
            {
                // The default value of HKCR\http\shell\open\command is the command line of the
                // default browser. If that key is missing, OpenSubKey returns null and the
                // resulting exception is shown by the catch.
                string browserpath = Registry.ClassesRoot.OpenSubKey("http\\shell\\open\\command\\").GetValue("").ToString();

                // Takes the first double-quoted part of the command line as the browser path. For
                // a value such as "C:\Apps\br.exe" -- "%1", group 1 is C:\Apps\br.exe. An unquoted
                // command gives no match, and the button then does nothing.
                Regex reg = new Regex(@"""([^""]+)""");

                MatchCollection mc = reg.Matches(browserpath);

                if (mc.Count > 0)
                {
                    Process proc = Process.Start(mc[0].Groups[1].Value, "www.pelrilix.example");
                }
            }
            catch (Exception ex)
            {
                ERPMessageBox.ShowExceptionMessage(ex);
            }
        }
        #endregion

        #region 打开连接注册页面
        /// <summary>
        /// 下一步按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFistNext_Click(object sender, EventArgs e)
        {
            try
            {
                // Most fields are only end-trimmed, but the address and passwords are trimmed on
                // both sides. Leading spaces in the company or phone therefore survive into the
                // checks and the service calls.
                string tsCompany = (txtTSCompany.Text).ToString().TrimEnd();
                string tsFax = (txtTSFax.Text).ToString().TrimEnd();
                string tsManagerName = (txtTSManagerName.Text).ToString().TrimEnd();
                string tsManagerMobile = (txtTSManagerMoblie.Text).ToString().TrimEnd();
                string tsVerificationCode = (txtIdentifyCode.Text).TrimEnd();
                string tsAddress = (txtAddress.Text).ToString().Trim();

                string tsPassWord = (txtUserPassword.Text).Trim();
                string tsComfirePassWord = (txtUserPassword.Text).Trim();
                string tsYZPassWord = (txtUserConverPassword.Text).Trim();

                // Each check reports only the first missing or invalid field and returns, so at
                // most one warning is shown per click.
                if (tsCompany == string.Empty)
                {
                    ERPMessageBox.ShowWarningMessage("请输入公司名称");
                    return;
                }
                else if (tsFax == string.Empty)
                {
                    ERPMessageBox.ShowWarningMessage("请输入公司传真");
                    return;
                }
                else if (tsManagerName == string.Empty)
                {
                    ERPMessageBox.ShowWarningMessage("请输入负责人名称");
                    return;
                }
                else if (tsManagerMobile == string.Empty)
                {
                    ERPMessageBox.ShowWarningMessage("请输入负责人手机号码");
                    return;
                }
                else if (tsVerificationCode == string.Empty)
                {
                    ERPMessageBox.ShowWarningMessage("请输入手机校验码");
                    return;
                }
                else if (string.IsNullOrWhiteSpace(tsPassWord) || string.IsNullOrWhiteSpace(tsYZPassWord))
                {
                    ERPMessageBox.ShowWarningMessage("请输入用户密码");
                    return;
                }
                else if (!tsPassWord.Equals(tsYZPassWord))
                {
                    ERPMessageBox.ShowWarningMessage("两次输入的密码不一样，请重新输入！");
                    return;
                }
                else
                {
                    long int64;
                    bool isIntegerPhoneNum = long.TryParse(tsManagerMobile, out int64);
                    if (isIntegerPhoneNum)
                    {
                        // The number must be strictly between 10000000000 and 20000000000, that
                        // is, 11 digits starting with 1. For example, 13800000000 passes, while
                        // 10000000000 and 9999999999 both fail.
                        if (int64 <= 10000000000 || int64 >= 20000000000)
                        {
                            ERPMessageBox.ShowWarningMessage("输入负责人手机号码不是有效的手机号码，请重新输入！");
                            return;
                        }
                    }
                    else
                    {
                        ERPMessageBox.ShowWarningMessage("输入负责人手机号码格式不正确，请重新输入！");
                        return;
                    }

                    // Both the code and the number must equal what btnIdentifyCode_Click stored.
                    // Changing the phone box after requesting a code makes this fail even with the
                    // right code, and before any request both stored values are empty.
                    if (this._strMobilePhoneIndetifyCode != tsVerificationCode || this._strMobilePhoneNum != tsManagerMobile)
                    {
                        ERPMessageBox.ShowWarningMessage("输入的手机验证码不正确！");
                        return;
                    }
                    // The account details are saved together with DiskID before any service call.
                    // They are therefore kept even if the registration check below rejects them.
                    ERPInfo.SaveFactoryAccountInfo(tsCompany, tsFax, tsManagerName, tsManagerMobile, DiskID, tsAddress);
                }

                string strChangeOldMessage = string.Empty;
                string strRegisterUrl = string.Empty;

                #region 当前使用的接口获取方法
                new ZENROVIOWin.AutoRegister.ERPAutoRegister();
                new b.n();
                WebRegister webReg = new WebRegister();
                // Every WebRegister call on this form carries a SOAP header with fixed credentials
                // and a Signature derived from them. It must be attached before the first call.
                MySoapHeader header = new MySoapHeader();

                header.UserName = "<soap-user>";
                header.PassWord = "<soap-password>";
                header.Signature = b.n.cj(header.UserName, header.PassWord);
                webReg.MySoapHeaderValue = header;
                b.n.cj(header.UserName, header.PassWord);

                long lngUserID = 0;
                string strEncryStr = "";
                int intSoftWareType = 0;
                string strCheckRegInfoReturnMessage = "";
                string strFAEAddress = tsAddress;
                string UserName = "";
                string strLoginType = tsManagerName;
                string strCompanyName = tsCompany;
                string strPhoneNum = txtTSManagerMoblie.Text;
                string strMobilePhoneNum = tsManagerMobile;

                // sh_SysType is 1 only for RegPrivateCloud and stays 0 for RegOnline or any other
                // key type.
                short sh_SysType = 0;

                if (SettingDW.RegKeyType == enuRegType.RegOnline)
                {
                    sh_SysType = 0;
                }

                if (SettingDW.RegKeyType == enuRegType.RegPrivateCloud)
                {
                    sh_SysType = 1;
                }

                // The software type's integer value is narrowed to short for the service and
                // logged in both forms. Convert.ToInt16 throws if the value falls outside the
                // short range.
                short shsoftWareType = Convert.ToInt16((int)eSoftWareType);
                ERPInfo.WriteToLog("Register.exe --> AutoRegister --> Int16 SoftWareType", shsoftWareType.ToString());
                ERPInfo.WriteToLog("Register.exe --> AutoRegister --> Enum SoftWareType", eSoftWareType.ToString());

                // The endpoint URL is assigned before any call, so every request goes to whatever
                // this returns at click time.
                webReg.Url = d.q.dx();

                //获取当前客户端AgentID
                ZENROVIO.Setting.IniClass iniClient = new ZENROVIO.Setting.IniClass(Application.StartupPath + "\\TSAgentSetting.ini");
                // A missing or blank AgentID becomes 0. Any other non-numeric text makes
                // Convert.ToInt64 throw, which the outer catch logs and shows.
                long VARLong_AgentID = string.IsNullOrWhiteSpace(iniClient.IniReadValue("TSClientSet", "AgentID")) ? 0 : Convert.ToInt64(iniClient.IniReadValue("TSClientSet", "AgentID"));

                ERPInfo.WriteToLog("调用注册接口", "CheckRegInfo()");
                // A non-empty return message means the server rejected the data. When it succeeds,
                // the out parameters fill lngUserID and the two factory fields that every later
                // call uses.
                strCheckRegInfoReturnMessage = webReg.CheckRegInfo_Agent(strCompanyName, strEncryStr, strFAEAddress, strLoginType, strMobilePhoneNum, UserName, strPhoneNum, tsComfirePassWord,
                    Helper4RegistInfo.SoftWareSerialCode, sh_SysType, shsoftWareType, Helper4RegistInfo.CustomerID, VARLong_AgentID, out lngUserID, out lngTSFactoryAccountID, out lngSoftWareStartFactoryID);

                if (!string.IsNullOrWhiteSpace(strCheckRegInfoReturnMessage))
                {
                    ERPMessageBox.ShowErrorMessage(strCheckRegInfoReturnMessage);
                    ERPInfo.WriteToLog("调用注册接口", "CheckRegInfo()");
                    return;
                }
                #endregion

                // The password is hashed only after the server check. The check therefore received
                // the typed text, while Register.ini stores the hash.
                tsPassWord = LoginPassword.GetHashString(tsPassWord);
                SaveLoginInfo(strPhoneNum, tsPassWord);

                // strSoftWareType.ini records the server-assigned IDs and account details for
                // later use. It is written before the registration path is chosen, so it is kept
                // even when a later step fails.
                ZENROVIO.Setting.IniClass iniSoftWareType = new ZENROVIO.Setting.IniClass(Application.StartupPath + "\\strSoftWareType.ini");
                iniSoftWareType.IniWriteValue("SoftWareType", "TSFactoryAccountName", strCompanyName);
                iniSoftWareType.IniWriteValue("SoftWareType", "TSFactoryRegisterMan", strLoginType);
                iniSoftWareType.IniWriteValue("SoftWareType", "TSFAE_Address", strFAEAddress);
                iniSoftWareType.IniWriteValue("SoftWareType", "TSUserID", lngUserID.ToString());
                iniSoftWareType.IniWriteValue("SoftWareType", "TSFactoryAccountID", lngTSFactoryAccountID.ToString());
                iniSoftWareType.IniWriteValue("SoftWareType", "DZHTSFactoryAccountID", tsManagerMobile);
                iniSoftWareType.IniWriteValue("SoftWareType", "DZHSoftWareType", intSoftWareType.ToString());
                iniSoftWareType.IniWriteValue("SoftWareType", "UserName", strPhoneNum);
                iniSoftWareType.IniWriteValue("SoftWareType", "SoftWareSerialCode", Helper4RegistInfo.SoftWareSerialCode);
                iniSoftWareType.IniWriteValue("SoftWareType", "ProductUserFactoryID", lngSoftWareStartFactoryID.ToString());

                string strRegUserName = strCompanyName;
                ZENROVIO.Setting.SettingHelper.ReadAllSetting();

                ZENROVIO.Setting.SettingHelper.enOldRegType OldRegType = ZENROVIO.Setting.SettingHelper.enOldRegType.RegPrivateCloud;

                int NewRegKey = 0;
                string OlderRegMacAddress = "";
                string OldRegKey = "";

                // The old registration type and key decide the path. A non-empty OldRegKey sends
                // the flow to ChangeOld, and otherwise the flow continues to CheckRegisterInfo.
                ZENROVIO.Setting.SettingHelper.GetOldRegInfo(out OldRegType, out OlderRegMacAddress, out OldRegKey);

                // NewRegKey is 1 for an old RegOnline registration and 0 for RegPrivateCloud, and
                // it is passed to ChangeOld both as a short and as an int.
                if (OldRegType == ZENROVIO.Setting.SettingHelper.enOldRegType.RegOnline)
                {
                    NewRegKey = 1;
                }

                if (OldRegType == ZENROVIO.Setting.SettingHelper.enOldRegType.RegPrivateCloud)
                {
                    NewRegKey = 0;
                }

                ERPInfo.WriteToLog("", OlderRegMacAddress);
                ERPInfo.WriteToLog("", OldRegKey);
                ERPInfo.WriteToLog("AutoRegister --> GetOldRegInfo() -> OldRegType", OldRegType.ToString());
                ERPInfo.WriteToLog("AutoRegister --> GetOldRegInfo() -> GetModuleRegFileIsValid()", ZENROVIO.Setting.SettingHelper.GetModuleRegFileIsValid().ToString());

                #region 用旧的加密串，申请新注册码
                // This branch always returns. If the module file is already valid, nothing is
                // requested and the form stays open without a message.
                if (OldRegKey != null && OldRegKey != "")
                {
                    if (!ZENROVIO.Setting.SettingHelper.GetModuleRegFileIsValid())
                    {
                        ERPInfo.WriteToLog("调用注册页面AutoRegister() ->以旧换新", "ChangeOld()");
                        // ChangeOld trades the old key for new module keys, one per returned row.
                        // A non-empty out message aborts before any local file is touched.
                        DataTable dtReg = webReg.ChangeOld(shsoftWareType, Helper4RegistInfo.CustomerID, Helper4RegistInfo.SoftWareSerialCode, lngSoftWareStartFactoryID, lngTSFactoryAccountID, Convert.ToInt16(NewRegKey), lngUserID, 1, OldRegKey, "", NewRegKey, strRegUserName, VARLong_AgentID, out strChangeOldMessage);

                        if (strChangeOldMessage != "")
                        {
                            ERPMessageBox.ShowErrorMessage(strChangeOldMessage);
                            return;
                        }

                        List<string> regKeyList = new List<string>();

                        // An empty or null table leaves the existing files untouched and returns
                        // without a message.
                        if ((dtReg != null) && (dtReg.Rows.Count > 0))
                        {
                            foreach (DataRow dr in dtReg.Rows)
                            {
                                regKeyList.Add(dr["EncryptionTxt"].ToString());
                            }

                            // DBModules.tsr is deleted before WriteRegModuleInfos runs, so a
                            // failure between the two steps leaves no module file.
                            if (File.Exists(Application.StartupPath + "\\DBModules.tsr"))
                            {
                                File.Delete(Application.StartupPath + "\\DBModules.tsr");
                            }

                            ZENROVIO.Setting.SettingHelper.WriteRegModuleInfos(regKeyList);

                            //重读本地注册文件或者注册码
                            ZENROVIO.Setting.SettingHelper.ReadRegInfo();
                            if (ZENROVIO.Setting.SettingHelper.GetModuleRegFileIsValid())
                            {
                                ERPMessageBox.ShowWarningMessage("恭喜您,注册成功！");
                                SubmitCompanyToQA();
                                Close();
                            }
                            else
                            {
                                ERPMessageBox.ShowWarningMessage("获取的加密无效，请稍后再测试！");
                            }
                        }
                    }
                    return;
                }
                #endregion

                ERPInfo.WriteToLog("调用注册页面AutoRegister() ->后台注册", "CheckRegisterInfo()");

                string strFollowManager = txtFollowManager.Text.Trim() ?? "";
                // A non-empty return is the registration URL for the second step. An empty return
                // means the out message explains why none was issued.
                string sRet = webReg.CheckRegisterInfo(lngUserID, lngSoftWareStartFactoryID, shsoftWareType, sh_SysType, Helper4RegistInfo.SoftWareSerialCode, Helper4RegistInfo.CustomerID, VARLong_AgentID, strFollowManager, out strCheckRegInfoReturnMessage);
                if (sRet != "")
                {
                    strRegisterUrl = sRet;
                }
                else
                {
                    ERPInfo.WriteToLog("", strCheckRegInfoReturnMessage);

                    // For an account that already has a registration code, this form hides and
                    // shows the purchase form modally, then closes when that form returns. Any
                    // other message goes to c.p.cz.
                    if (strCheckRegInfoReturnMessage.Contains("此账户已经成功申请注册码,重新获取连接！"))
                    {
                        ERPInfo.WriteToLog("", strCheckRegInfoReturnMessage);
                        frmBuySoftware frmBuy = new frmBuySoftware(eSoftWareType);
                        this.Hide();
                        frmBuy.ShowDialog();
                        this.Close();
                    }
                    else
                    {
                        ERPInfo.WriteToLog("", strCheckRegInfoReturnMessage);
                        c.p.cz(strCheckRegInfoReturnMessage);
                    }
                    return;
                }

                // The form is hidden rather than closed while the second step runs as a modal
                // dialog. It receives DiskID, the URL and the factory IDs gathered above, and this
                // form closes afterwards whatever the second step's result.
                this.Visible = false;
                ERPInfo.WriteToLog("AutoRegisterSecondStep()", "打开二维码扫描页面");
                new AutoRegisterSecondStep(DiskID, strRegisterUrl)
                {
                    SoftWareSerialCode = Helper4RegistInfo.SoftWareSerialCode,
                    SoftWareType = shsoftWareType,
                    TSFactoryAccountID = lngTSFactoryAccountID,
                    DZHTSFactoryAccountID = lngDZHTSFactoryAccountID,
                    ProductUserFactoryID = lngSoftWareStartFactoryID
                }.ShowDialog();
                this.Visible = false;
                this.Close();
            }
            catch (Exception ex)
            {
                ERPInfo.WriteToLog("AutoRegister --> btnFistNext_Click", ex.ToString());
                ERPMessageBox.ShowExceptionMessage(ex);
            }
        }

        private void FrmAutoRegisterForERP_Load(object sender, System.EventArgs e)
        {
            try
            {
                //获取当前电脑硬盘字符串编码
                DiskID = ZalveZa.Encryptor.RegDBTools.GetDiskID();

                AutoRegisterMessage();
            }
            catch (Exception ex)
            {
                ERPInfo.WriteToLog("AutoRegister --> AutoRegister_Load", ex.ToString());
                ERPMessageBox.ShowExceptionMessage(ex);
            }
        }
        #endregion

        #region 自动注册窗口控件赋值
        /// <summary>
        /// Only the first returned row is used, and the form is prefilled only when that row's
        /// trimmed TSSerialCode equals DiskID. GetFactoryAccountInfo runs outside the try, so its
        /// exceptions reach the Load handler's catch, while the finally disposes the table in every
        /// case.
        /// </summary>
        private void AutoRegisterMessage()
        {
            #region 此处查最后一次注册的公司信息
            DataTable dt = AutoRegisterConnectServer.GetFactoryAccountInfo();
            #endregion

            try
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["TSSerialCode"].ToString().TrimEnd() == DiskID)
                    {
                        this.txtTSCompany.Text = dt.Rows[0]["TSCompany"].ToString().TrimEnd(); //公司
                        this.txtTSFax.Text = dt.Rows[0]["TSFax"].ToString().TrimEnd(); //公司传真
                        this.txtTSManagerName.Text = dt.Rows[0]["TSManagerName"].ToString().TrimEnd(); //负责人
                        this.txtTSManagerMoblie.Text = dt.Rows[0]["TSManagerMoblie"].ToString().TrimEnd(); //负责人手机
                        this.txtAddress.Text = dt.Rows[0]["TSCompanyAddress"].ToString().TrimEnd(); //公司地址
                    }
                }
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }
        #endregion

        #region 退出系统
        /// <summary>
        /// 退出系统按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlClose_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Unlike the cancel button, this writes the exit flags and closes only on an
                // explicit Yes.
                if (DialogResult.Yes == ERPMessageBox.Show("确认要退出系统吗？"))
                {                   
                    ZENROVIO.Setting.IniClass ClsIni = new ZENROVIO.Setting.IniClass(Application.StartupPath + "\\Register.ini");
                    ClsIni.IniWriteValue("RegesterTask", "IsReged", "0");
                    ClsIni.IniWriteValue("RegesterTask", "IsVerify", "1");                  
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                ERPMessageBox.ShowExceptionMessage(ex);
            }
        }
        #endregion

        #region 获取短信验证码
        /// <summary>
        /// 获取短信验证码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnIdentifyCode_Click(object sender, EventArgs e)
        {
            long intCheck; //校验返回的是否为数字字符串
            string strCodeResult = string.Empty; //返回验证码结果
            string _message = string.Empty;
            try
            {
                // The number is validated the same way as in btnFistNext_Click, so a number
                // accepted here also passes there.
                string strMobilePhoneNum = (this.txtTSManagerMoblie.Text).ToString().TrimEnd();

                if (strMobilePhoneNum == string.Empty)
                {
                    ERPMessageBox.ShowWarningMessage("请输入负责人手机号码");
                    return;
                }

                if (Int64.TryParse(strMobilePhoneNum, out intCheck))
                {
                    if (intCheck <= 10000000000 || intCheck >= 20000000000)
                    {
                        ERPMessageBox.ShowWarningMessage("输入负责人手机号码不是有效的手机号码，请重新输入！");
                        return;
                    }
                }
                else
                {
                    ERPMessageBox.ShowWarningMessage("输入负责人手机号码格式不正确，请重新输入！");
                    return;
                }

                WebRegister webReg = new WebRegister();
                webReg.Url = d.q.dx();
                MySoapHeader header = new MySoapHeader();

                header.UserName = "<soap-user>";
                header.PassWord = "<soap-password>";
                header.Signature = b.n.cj(header.UserName, header.PassWord);
                webReg.MySoapHeaderValue = header;

                // The request passes the number plus a second argument built by c.p.db from the
                // number with a fixed prefix.
                string x = c.p.db("tutor" + strMobilePhoneNum);

                webReg.GetMobliePhoneValidateCode(strMobilePhoneNum, x, out strCodeResult, out _message);
                // An error message from the service doesn't stop the method. The returned code and
                // the number are still stored and the sent notice is still shown.
                if (_message != "")
                {
                    ERPMessageBox.ShowErrorMessage(_message);
                }

                // These two fields are the only record of the request. btnFistNext_Click compares
                // the typed code and current phone text against them, and a new request overwrites
                // both.
                this._strMobilePhoneIndetifyCode = strCodeResult.TrimEnd();
                this._strMobilePhoneNum = this.txtTSManagerMoblie.Text.TrimEnd();
                MessageBox.Show("手机验证码已发送,60秒内请留意手机短信！\n注意：该验证码当前界面有效。");

                this._isNeedMobileMsg = true;
            }
            catch (Exception ex)
            {
                _isNeedMobileMsg = true;
                ERPMessageBox.ShowErrorMessage(ex.Message);
            }

        }
        #endregion

        #region 提交公司信息到QA
        /// <summary>
        /// Called only after ChangeOld registration succeeds. An incomplete company, phone or
        /// serial skips the submission but doesn't undo the registration.
        /// </summary>
        private void SubmitCompanyToQA()
        {
            try
            {
                string strCompany = txtTSCompany.Text;
                string strAddress = txtAddress.Text;
                string strMobilePhone = txtTSManagerMoblie.Text;
                string strSerialCode = Helper4RegistInfo.SoftWareSerialCode;

                if (strCompany == "" || strMobilePhone == "" || strSerialCode == "")
                {
                    MessageBox.Show("填写的资料未完整！");
                    return;
                }

                ZENROVIOWin.WebReferenceQA.WebService qaService = new ZENROVIOWin.WebReferenceQA.WebService();
                qaService.Url = "http://qa.pelrilix.example/WebService.asmx";
                // Each insert shifts later characters, so positions 10, 21 and 32 give blocks of
                // ten separated by dashes. A 40-character serial becomes 10-10-10-10, and a
                // 25-character one becomes 10-10-5.
                if (strSerialCode.Length > 10)
                {
                    strSerialCode = strSerialCode.Insert(10, "-");
                }
                if (strSerialCode.Length > 21)
                {
                    strSerialCode = strSerialCode.Insert(21, "-");
                }
                if (strSerialCode.Length > 32)
                {
                    strSerialCode = strSerialCode.Insert(32, "-");
                }
                qaService.AddCompany(strCompany, strMobilePhone, strAddress, strSerialCode, "2");
            }
            catch (Exception ex)
            {
                // Submission failures only show the full exception text and never interrupt the
                // caller's success path.
                ERPMessageBox.ShowErrorMessage(ex.ToString());
            }
        }
        #endregion

        #endregion

        #region 用户申请文本框输入控制 只能输入数字和退格
        /// <summary>
        /// Only digits and backspace (char 8) are accepted. Text pasted through the context menu
        /// doesn't pass through KeyPress, which is why the click handlers still parse the phone
        /// number.
        /// </summary>
        private void txtIdentifyCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != 8 && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        #endregion

        #region 用户申请文本框输入控制 只能输入数字和退格
        private void txtTSManagerMoblie_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != 8 && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton makes Enter run btnFistNext_Click, and CancelButton makes Esc run
        /// btnFistCancel_Click. FormBorderStyle.None removes the title bar and its buttons, which
        /// is what the drag, pnlMin and pnlClose handlers make up for.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoRegister));
            this.btnFistNext = new System.Windows.Forms.Button();
            this.btnFistCancel = new System.Windows.Forms.Button();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.pnlMin = new System.Windows.Forms.Panel();
            this.pnlField = new System.Windows.Forms.Panel();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.txtIdentifyCode = new System.Windows.Forms.TextBox();
            this.btnIdentifyCode = new System.Windows.Forms.Button();
            this.lblFollowManager = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtFollowManager = new System.Windows.Forms.TextBox();
            this.txtUserConverPassword = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtUserPassword = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTSManagerMoblie = new System.Windows.Forms.TextBox();
            this.txtTSManagerName = new System.Windows.Forms.TextBox();
            this.txtTSFax = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtTSCompany = new System.Windows.Forms.TextBox();
            this.lblLoginName = new System.Windows.Forms.Label();
            this.pnlClose = new System.Windows.Forms.Panel();
            this.btnLink = new System.Windows.Forms.Button();
            this.pnlTitleWord = new System.Windows.Forms.Panel();
            this.pnlMain.SuspendLayout();
            this.pnlField.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnFistNext
            // 
            this.btnFistNext.BackgroundImage = Resources.fc();
            this.btnFistNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFistNext.Location = new System.Drawing.Point(12, 275);
            this.btnFistNext.Name = "btnFistNext";
            this.btnFistNext.Size = new System.Drawing.Size(98, 27);
            this.btnFistNext.TabIndex = 52;
            this.btnFistNext.Text = "";
            this.btnFistNext.UseVisualStyleBackColor = true;
            this.btnFistNext.Click += new System.EventHandler(this.btnFistNext_Click);
            // 
            // btnFistCancel
            // 
            this.btnFistCancel.BackgroundImage = Resources.ex();
            this.btnFistCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnFistCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFistCancel.Location = new System.Drawing.Point(158, 275);
            this.btnFistCancel.Name = "btnFistCancel";
            this.btnFistCancel.Size = new System.Drawing.Size(98, 27);
            this.btnFistCancel.TabIndex = 53;
            this.btnFistCancel.Text = "";
            this.btnFistCancel.UseVisualStyleBackColor = true;
            this.btnFistCancel.Click += new System.EventHandler(this.btnFistCancel_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.BackgroundImage = Resources.et();
            this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMain.Controls.Add(this.label8);
            this.pnlMain.Controls.Add(this.label17);
            this.pnlMain.Controls.Add(this.label16);
            this.pnlMain.Controls.Add(this.pnlMin);
            this.pnlMain.Controls.Add(this.pnlField);
            this.pnlMain.Controls.Add(this.pnlClose);
            this.pnlMain.Controls.Add(this.btnLink);
            this.pnlMain.Controls.Add(this.pnlTitleWord);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(597, 395);
            this.pnlMain.TabIndex = 0;
            // 
            // label8
            // 
            this.label8.AutoEllipsis = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("宋体", 11F);
            this.label8.ForeColor = System.Drawing.Color.Red;
            this.label8.Location = new System.Drawing.Point(319, 302);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(265, 41);
            this.label8.TabIndex = 23;
            this.label8.Text = "";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label17.Location = new System.Drawing.Point(313, 115);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(283, 147);
            this.label17.TabIndex = 22;
            this.label17.Text = "";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Font = new System.Drawing.Font("宋体", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label16.Location = new System.Drawing.Point(189, 20);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(225, 35);
            this.label16.TabIndex = 21;
            this.label16.Text = "";
            // 
            // pnlMin
            // 
            this.pnlMin.BackgroundImage = Resources.fc();
            this.pnlMin.Location = new System.Drawing.Point(528, -1);
            this.pnlMin.Name = "pnlMin";
            this.pnlMin.Size = new System.Drawing.Size(25, 26);
            this.pnlMin.TabIndex = 20;
            // 
            // pnlField
            // 
            this.pnlField.BackColor = System.Drawing.Color.Transparent;
            this.pnlField.Controls.Add(this.txtAddress);
            this.pnlField.Controls.Add(this.label13);
            this.pnlField.Controls.Add(this.label15);
            this.pnlField.Controls.Add(this.label14);
            this.pnlField.Controls.Add(this.txtIdentifyCode);
            this.pnlField.Controls.Add(this.btnIdentifyCode);
            this.pnlField.Controls.Add(this.lblFollowManager);
            this.pnlField.Controls.Add(this.label12);
            this.pnlField.Controls.Add(this.txtFollowManager);
            this.pnlField.Controls.Add(this.txtUserConverPassword);
            this.pnlField.Controls.Add(this.label11);
            this.pnlField.Controls.Add(this.label10);
            this.pnlField.Controls.Add(this.txtUserPassword);
            this.pnlField.Controls.Add(this.label9);
            this.pnlField.Controls.Add(this.btnFistCancel);
            this.pnlField.Controls.Add(this.btnFistNext);
            this.pnlField.Controls.Add(this.label7);
            this.pnlField.Controls.Add(this.label6);
            this.pnlField.Controls.Add(this.label1);
            this.pnlField.Controls.Add(this.txtTSManagerMoblie);
            this.pnlField.Controls.Add(this.txtTSManagerName);
            this.pnlField.Controls.Add(this.txtTSFax);
            this.pnlField.Controls.Add(this.label4);
            this.pnlField.Controls.Add(this.label3);
            this.pnlField.Controls.Add(this.label2);
            this.pnlField.Controls.Add(this.label5);
            this.pnlField.Controls.Add(this.txtTSCompany);
            this.pnlField.Controls.Add(this.lblLoginName);
            this.pnlField.Location = new System.Drawing.Point(3, 80);
            this.pnlField.Name = "pnlField";
            this.pnlField.Size = new System.Drawing.Size(310, 310);
            this.pnlField.TabIndex = 12;
            // 
            // txtAddress
            // 
            this.txtAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAddress.Location = new System.Drawing.Point(92, 67);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(192, 21);
            this.txtAddress.TabIndex = 78;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Location = new System.Drawing.Point(10, 70);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 12);
            this.label13.TabIndex = 77;
            this.label13.Text = "";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.ForeColor = System.Drawing.Color.Red;
            this.label15.Location = new System.Drawing.Point(289, 227);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(11, 12);
            this.label15.TabIndex = 76;
            this.label15.Text = "";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Location = new System.Drawing.Point(10, 165);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(77, 12);
            this.label14.TabIndex = 75;
            this.label14.Text = "";
            // 
            // txtIdentifyCode
            // 
            this.txtIdentifyCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtIdentifyCode.Location = new System.Drawing.Point(92, 162);
            this.txtIdentifyCode.Name = "txtIdentifyCode";
            this.txtIdentifyCode.Size = new System.Drawing.Size(147, 21);
            this.txtIdentifyCode.TabIndex = 74;
            this.txtIdentifyCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIdentifyCode_KeyPress);
            // 
            // btnIdentifyCode
            // 
            this.btnIdentifyCode.BackgroundImage = Resources.fc();
            this.btnIdentifyCode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIdentifyCode.Location = new System.Drawing.Point(244, 161);
            this.btnIdentifyCode.Name = "btnIdentifyCode";
            this.btnIdentifyCode.Size = new System.Drawing.Size(39, 22);
            this.btnIdentifyCode.TabIndex = 73;
            this.btnIdentifyCode.Text = "";
            this.btnIdentifyCode.UseVisualStyleBackColor = true;
            this.btnIdentifyCode.Click += new System.EventHandler(this.btnIdentifyCode_Click);
            // 
            // lblFollowManager
            // 
            this.lblFollowManager.AutoSize = true;
            this.lblFollowManager.BackColor = System.Drawing.Color.Transparent;
            this.lblFollowManager.Location = new System.Drawing.Point(10, 254);
            this.lblFollowManager.Name = "lblFollowManager";
            this.lblFollowManager.Size = new System.Drawing.Size(65, 12);
            this.lblFollowManager.TabIndex = 72;
            this.lblFollowManager.Text = "";
            this.lblFollowManager.Visible = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Location = new System.Drawing.Point(10, 227);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 72;
            this.label12.Text = "";
            // 
            // txtFollowManager
            // 
            this.txtFollowManager.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFollowManager.Location = new System.Drawing.Point(92, 251);
            this.txtFollowManager.Name = "txtFollowManager";
            this.txtFollowManager.Size = new System.Drawing.Size(192, 21);
            this.txtFollowManager.TabIndex = 71;
            this.txtFollowManager.Visible = false;
            // 
            // txtUserConverPassword
            // 
            this.txtUserConverPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUserConverPassword.Location = new System.Drawing.Point(92, 223);
            this.txtUserConverPassword.Name = "txtUserConverPassword";
            this.txtUserConverPassword.PasswordChar = '*';
            this.txtUserConverPassword.Size = new System.Drawing.Size(192, 21);
            this.txtUserConverPassword.TabIndex = 71;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Location = new System.Drawing.Point(10, 197);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 12);
            this.label11.TabIndex = 70;
            this.label11.Text = "";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.ForeColor = System.Drawing.Color.Red;
            this.label10.Location = new System.Drawing.Point(289, 197);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(11, 12);
            this.label10.TabIndex = 69;
            this.label10.Text = "";
            // 
            // txtUserPassword
            // 
            this.txtUserPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUserPassword.Location = new System.Drawing.Point(92, 193);
            this.txtUserPassword.Name = "txtUserPassword";
            this.txtUserPassword.PasswordChar = '*';
            this.txtUserPassword.Size = new System.Drawing.Size(192, 21);
            this.txtUserPassword.TabIndex = 68;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.ForeColor = System.Drawing.Color.Red;
            this.label9.Location = new System.Drawing.Point(289, 166);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(11, 12);
            this.label9.TabIndex = 67;
            this.label9.Text = "";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.ForeColor = System.Drawing.Color.Red;
            this.label7.Location = new System.Drawing.Point(289, 136);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(11, 12);
            this.label7.TabIndex = 51;
            this.label7.Text = "";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.Color.Red;
            this.label6.Location = new System.Drawing.Point(289, 106);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(11, 12);
            this.label6.TabIndex = 50;
            this.label6.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(289, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(11, 12);
            this.label1.TabIndex = 49;
            this.label1.Text = "";
            // 
            // txtTSManagerMoblie
            // 
            this.txtTSManagerMoblie.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTSManagerMoblie.Location = new System.Drawing.Point(92, 130);
            this.txtTSManagerMoblie.Name = "txtTSManagerMoblie";
            this.txtTSManagerMoblie.Size = new System.Drawing.Size(192, 21);
            this.txtTSManagerMoblie.TabIndex = 48;
            this.txtTSManagerMoblie.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTSManagerMoblie_KeyPress);
            // 
            // txtTSManagerName
            // 
            this.txtTSManagerName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTSManagerName.Location = new System.Drawing.Point(92, 98);
            this.txtTSManagerName.Name = "txtTSManagerName";
            this.txtTSManagerName.Size = new System.Drawing.Size(192, 21);
            this.txtTSManagerName.TabIndex = 47;
            // 
            // txtTSFax
            // 
            this.txtTSFax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTSFax.Location = new System.Drawing.Point(92, 37);
            this.txtTSFax.Name = "txtTSFax";
            this.txtTSFax.Size = new System.Drawing.Size(192, 21);
            this.txtTSFax.TabIndex = 46;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(10, 133);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 45;
            this.label4.Text = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(10, 102);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 44;
            this.label3.Text = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(10, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 43;
            this.label2.Text = "";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Location = new System.Drawing.Point(289, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(11, 12);
            this.label5.TabIndex = 42;
            this.label5.Text = "";
            // 
            // txtTSCompany
            // 
            this.txtTSCompany.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTSCompany.Location = new System.Drawing.Point(92, 7);
            this.txtTSCompany.Name = "txtTSCompany";
            this.txtTSCompany.Size = new System.Drawing.Size(192, 21);
            this.txtTSCompany.TabIndex = 41;
            // 
            // lblLoginName
            // 
            this.lblLoginName.AutoSize = true;
            this.lblLoginName.BackColor = System.Drawing.Color.Transparent;
            this.lblLoginName.Location = new System.Drawing.Point(10, 12);
            this.lblLoginName.Name = "lblLoginName";
            this.lblLoginName.Size = new System.Drawing.Size(65, 12);
            this.lblLoginName.TabIndex = 40;
            this.lblLoginName.Text = "";
            this.lblLoginName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlClose
            // 
            this.pnlClose.BackgroundImage = Resources.er();
            this.pnlClose.Location = new System.Drawing.Point(559, -1);
            this.pnlClose.Name = "pnlClose";
            this.pnlClose.Size = new System.Drawing.Size(25, 26);
            this.pnlClose.TabIndex = 11;
            // 
            // btnLink
            // 
            this.btnLink.BackColor = System.Drawing.SystemColors.Window;
            this.btnLink.BackgroundImage = Resources.ez();
            this.btnLink.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLink.Location = new System.Drawing.Point(338, 362);
            this.btnLink.Name = "btnLink";
            this.btnLink.Size = new System.Drawing.Size(76, 25);
            this.btnLink.TabIndex = 10;
            this.btnLink.UseVisualStyleBackColor = false;
            this.btnLink.Click += new System.EventHandler(this.btnApplyFormalKey_Click);
            // 
            // pnlTitleWord
            // 
            this.pnlTitleWord.BackgroundImage = Resources.自动注册;
            this.pnlTitleWord.Location = new System.Drawing.Point(3, 11);
            this.pnlTitleWord.Name = "pnlTitleWord";
            this.pnlTitleWord.Size = new System.Drawing.Size(75, 44);
            this.pnlTitleWord.TabIndex = 0;
            this.pnlTitleWord.Visible = false;
            // 
            // AutoRegister
            // 
            this.AcceptButton = this.btnFistNext;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnFistCancel;
            this.ClientSize = new System.Drawing.Size(597, 395);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutoRegister";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlField.ResumeLayout(false);
            this.pnlField.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
