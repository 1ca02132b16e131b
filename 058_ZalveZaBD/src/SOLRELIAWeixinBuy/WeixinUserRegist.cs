/*
 * A Windows Forms control collects a customer's company, address, postcode, contact and phone,
 * plus one choice from each of three paired checkboxes, then opens a purchase URL in the default
 * handler with those values in the query string. On construction it fills the text boxes from the
 * local company record and starts a background thread that fetches a serial code through
 * WSSynCaller. After the URL opens, a timer polls a SOAP service for encrypted data. Once rows
 * arrive, it writes a task ID into Register.ini, runs a register executable, waits for it to exit
 * and reads the verify and registered flags back. When verification is set, it raises appExitEvent
 * and exits the application. The IDs that btnConfirm_Click reads from the ini file are reused by
 * timer1_Tick, so polling depends on a confirm having run first.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using System.Web;

using System.Web.Services.Protocols;//WebService的方法调用

using ZalveZa.PageCommon;
using ZalveZa.Constants;
using ZalveZa.AppShop;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.CM.Controls;
using CYSAREX.Data.Contants;
using ZENROVIO.Setting;
using ZalveZa.AppConfig;
using ZalveZa.BD.WebReference;



namespace ZalveZa.BD.SOLRELIAWeixinBuy
{
    public class WeixinUserRegist : UserControl
    {
        /// <summary>
        /// Signature of the notification raised from timer1_Tick just before Application.Exit.
        /// </summary>
        public delegate void AppExitEvent(object sender);

        public new event EventHandler Click;

        /// <summary>
        /// Invoked directly from timer1_Tick once verification is recorded, so a handler must be
        /// attached before the timer can reach that point.
        /// </summary>
        public event AppExitEvent appExitEvent;

        /// <summary>
        /// These request fields are filled in btnConfirm_Click from strSoftWareType.ini and the
        /// text boxes, then read again by timer1_Tick when it calls GetEncryptionTxt. They hold
        /// null until a confirm has run.
        /// </summary>
        string TSFactoryAccountID;//用户编码--公司编码
        string SoftWareSerialCode;//软件序列号
        string TSInnerUserID;//销售人员ID
        string SoftWareType;
        /// <summary>
        /// Set from the contacts text box, so it carries the same value as CustomerName.
        /// </summary>
        string WXOpenID;
        string CustomerAddress;
        string CustomerName;//名称
        string CustomerPhone;
        string CusPostCode;
        string IsNeedUDisk;
        string ProductUserFactoryID;//原厂商ID
        /// <summary>
        /// Written by the background thread started in LoadCompanyInfo; it stays empty until that
        /// call returns, and also when the result table has no rows.
        /// </summary>
        string sSerialNumber = string.Empty;//用户编码

        /// <summary>
        /// Holds the semicolon-separated Key=Value string from BuildParamtersATrial; refreshed each
        /// time BackKeyResult passes all checks.
        /// </summary>
        public string strQAapp = "";

        /// <summary>
        /// Static, so it is shared by every instance; set only from Register.ini after the register
        /// process exits.
        /// </summary>
        private static bool isReged;
        /// <summary>
        /// Only ever set to true, never reset, so once verified it stays true for the life of the
        /// process.
        /// </summary>
        private static bool isVerified;

        private IContainer components;
        private Panel panel1;
        private CheckBox chkPermanent;
        private CheckBox chkAnnualFee;
        private CheckBox chkSoftDog;
        private CheckBox chkSoftEncryption;
        private CheckBox chkValuation;
        private CheckBox chkStandarEdition;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        private TSCMButton btnConfirm;
        private TSCMButton btnCancal;
        private TextBox textCompany;
        private TextBox textPhone;
        private TextBox textZipCode;
        private TextBox textAddress;
        private TextBox textContacts;
        private Label label10;
        private TextBox textConditionCode;
        private Label label11;
        private Label label13;
        private TSCMHtmlMaker tscmHtmlMaker1;
        private System.Windows.Forms.Timer timer1;
        private Label lblMessage;
        private Label label14;
        private Label label9;
        private Label label12;
        private Label lblCouldBeNull4;
        private Label label8;
        private Label lblCouldBeNull5;
        private Label lblCouldBeNull3;
        private Label lblCouldBeNull12;
        private Label lblCouldBeNull1;
        private Label label7;
        private Label label6;
        private Label label16;
        private Label label15;
        private TSCMButton tscmButton1;
        private TSCMButton tscmButton2;


        /// <summary>
        /// 重载-无参数构造函数
        /// </summary>
        public WeixinUserRegist()
        {
            // Must run before LoadCompanyInfo, which writes into the text boxes created here.
            InitializeComponent();

            LoadCompanyInfo();

            // The button Click handlers are attached here; InitializeComponent wires only their
            // Load events.
            this.btnConfirm.Click += new EventHandler(btnConfirm_Click);
            this.btnCancal.Click += new EventHandler(btnCancal_Click);
            // Each pair of checkboxes is wired so that clicking one sets its partner to the
            // opposite state. CheckBox updates Checked before raising Click, so the handler sees
            // the new value.
            this.chkStandarEdition.Click += new EventHandler(chkStandarEdition_Click);
            this.chkValuation.Click += new EventHandler(chkValuation_Click);
            this.chkSoftEncryption.Click += new EventHandler(chkSoftEncryption_Click);
            this.chkSoftDog.Click += new EventHandler(chkSoftDog_Click);
            this.chkAnnualFee.Click += new EventHandler(chkAnnualFee_Click);
            this.chkPermanent.Click += new EventHandler(chkPermanent_Click);
        }

        /// <summary>
        /// 加载公司信息
        /// </summary>
        private void LoadCompanyInfo()
        {
            // The serial lookup runs on its own thread and is not joined; the UI thread goes
            // straight on to read the company table.
            new Thread(new ThreadStart(GetSerialNumberByCP)).Start();

            DataTable dtCompany = CompanyInfoHelper.QueryCompanyInfo();
            // With no company row, the fields stay empty, and BackKeyResult will stop on the
            // company name check.
            if (dtCompany != null && dtCompany.Rows.Count > 0)
            {
                textCompany.Text = dtCompany.Rows[0]["TSCompany"].ToString();
                textAddress.Text = dtCompany.Rows[0]["TSCompanyAddress"].ToString();
                // The postcode is always cleared, so the user has to type one; BackKeyResult
                // rejects an empty postcode.
                textZipCode.Text = "";
                textContacts.Text = dtCompany.Rows[0]["TSManagerName"].ToString();
                textPhone.Text = dtCompany.Rows[0]["TSManagerMoblie"].ToString();
            }
        }

        /// <summary>
        /// 获取序列号
        /// </summary>
        private void GetSerialNumberByCP()
        {
            int iCount = 0;
            enDataProxyError proxyError = enDataProxyError.None;
            string sErrorMsg = "";
            int iResult = 0;
            DataView dvResult = null;
            DataSet dsResult = null;

            // Service code 210733 is called with an empty parameter table; all results come back
            // through the ref arguments.
            WSSynCaller.Execute(210733, new DataTable(), "", ref dvResult, ref dsResult, ref iCount, ref proxyError, ref sErrorMsg, ref iResult);

            string sSerialCode = string.Empty;
            // Only the first row's @SerialCode column is used.
            if (dsResult.Tables[0].Rows.Count != 0)
            {
                sSerialCode = dsResult.Tables[0].Rows[0]["@SerialCode"].ToString();
            }
            sSerialNumber = sSerialCode;
        }

        private void chkStandarEdition_Click(object sender, EventArgs e)
        {
            // Example: unchecking the standard edition checks valuation, and checking it again
            // clears valuation.
            chkValuation.Checked = !chkStandarEdition.Checked;
        }

        private void chkValuation_Click(object sender, EventArgs e)
        {
            chkStandarEdition.Checked = !chkValuation.Checked;
        }

        private void chkSoftEncryption_Click(object sender, EventArgs e)
        {
            chkSoftDog.Checked = !chkSoftEncryption.Checked;
        }

        private void chkSoftDog_Click(object sender, EventArgs e)
        {
            chkSoftEncryption.Checked = !chkSoftDog.Checked;
        }
        private void chkAnnualFee_Click(object sender, EventArgs e)
        {
            chkPermanent.Checked = !chkAnnualFee.Checked;
        }

        private void chkPermanent_Click(object sender, EventArgs e)
        {
            chkAnnualFee.Checked = !chkPermanent.Checked;
        }

        private void btnCancal_Click(object sender, EventArgs e)
        {

        }


        private void btnConfirm_Click(object sender, EventArgs e)
        {
            try
            {
                // Settings and registration info are re-read on every confirm, before the buy URL
                // and customer type are taken.
                SettingHelper.ReadAllSetting();
                SettingHelper.PreReadConfig();
                SettingHelper.ReadRegInfo();

                StringBuilder sbParameter = new StringBuilder();
                // The ini files and the register executable sit one directory above the startup
                // folder; timer1_Tick computes the same path.
                string sParentPath = new DirectoryInfo(Application.StartupPath).Parent.FullName;
                string sCustomerType = "";
                string sBuyUrl = RegisterUrlHelper.GetBuyUrl();
                sCustomerType = SettingDBType.CustomerID.ToString();
                // These IDs are converted with Convert.ToInt64 in timer1_Tick, so
                // ProductUserFactoryID and TSFactoryAccountID must hold numeric text there.
                IniClass iniSoftWareType = new IniClass(sParentPath + "\\strSoftWareType.ini");

                TSInnerUserID = iniSoftWareType.IniReadValue("SoftWareType", "TSUserID");
                TSFactoryAccountID = iniSoftWareType.IniReadValue("SoftWareType", "TSFactoryAccountID");
                SoftWareSerialCode = iniSoftWareType.IniReadValue("SoftWareType", "SoftWareSerialCode");
                ProductUserFactoryID = iniSoftWareType.IniReadValue("SoftWareType", "ProductUserFactoryID");
                SoftWareType = "0";
                WXOpenID = textContacts.Text;
                CustomerAddress = textAddress.Text;
                CustomerName = textContacts.Text;
                CustomerPhone = textPhone.Text;
                CusPostCode = textZipCode.Text;
                IsNeedUDisk = "1";

                // Only the user-typed values are passed through Uri.EscapeDataString; ini values
                // and constants are appended raw. For example, an address "A & B" becomes
                // "A%20%26%20B".
                sbParameter.Append(sBuyUrl);
                sbParameter.Append("?ProductUserFactoryID=" + ProductUserFactoryID);
                sbParameter.Append("&TSFactoryAccountID=" + TSFactoryAccountID);
                sbParameter.Append("&SoftWareSerialCode=" + SoftWareSerialCode);
                sbParameter.Append("&TSInnerUserID=" + TSInnerUserID);
                sbParameter.Append("&SoftWareType=" + SoftWareType);
                sbParameter.Append("&WXOpenID=" + Uri.EscapeDataString(WXOpenID));
                sbParameter.Append("&CustomerAddress=" + Uri.EscapeDataString(CustomerAddress));
                sbParameter.Append("&CustomerName=" + Uri.EscapeDataString(CustomerName));
                sbParameter.Append("&CustomerPhone=" + Uri.EscapeDataString(CustomerPhone));
                sbParameter.Append("&CusPostCode=" + Uri.EscapeDataString(CusPostCode));
                sbParameter.Append("&IsNeedUDisk=" + IsNeedUDisk);
                sbParameter.Append("&CustomerType=" + sCustomerType);

                // Validation runs after the URL is built. The browser is opened and polling starts
                // only when it returns an empty message.
                string sResult = BackKeyResult();
                if (sResult == "")
                {
                    Process.Start(sbParameter.ToString());
                    // Interval is never set, so the WinForms default of 100 ms applies between
                    // polls.
                    timer1.Enabled = true;
                    timer1.Start();
                    lblMessage.Visible = true;
                }
                else
                {
                    MessageBox.Show(sResult, "", MessageBoxButtons.OK, MessageBoxIcon.None);
                }
            }
            catch (Exception ex)
            {
                // Only the exception's Source is shown, not its message.
                MessageBox.Show(ex.Source.ToString());
            }
        }

        /// <summary>
        /// 获取注册条件码
        /// </summary>
        private void QueryConditionCode()
        {
            try
            {
                int iCount = 0;
                enDataProxyError proxyError = enDataProxyError.None;
                string sErrorMsg = "";
                int iResult = 0;
                DataView dvResult = null;
                DataSet dsResult = null;

                // A one-row input table named IN carries the login name and CompanyType 2 to
                // service code 210730.
                DataTable dtParam = new DataTable("IN");
                dtParam.Columns.Add("LoginName", typeof(string));
                dtParam.Columns.Add("CompanyType", typeof(int));
                DataRow drParam = dtParam.NewRow();
                drParam["LoginName"] = Settings.LoginName;
                drParam["CompanyType"] = 2;
                dtParam.Rows.Add(drParam);
                dtParam.AcceptChanges();

                WSSynCaller.Execute(210730, dtParam, "", ref dvResult, ref dsResult, ref iCount, ref proxyError, ref sErrorMsg, ref iResult);

                // No result rows means a silent return with the text box left unchanged.
                if (dvResult == null || dvResult.Table.Rows.Count <= 0)
                    return;

                DataRow drResult = dvResult.Table.Rows[0];
                // A non-empty @ErrorMsg takes precedence. After that, @Random must be present,
                // although only its emptiness is checked, and @SerialNumber then fills the hidden
                // condition-code box.
                string sMessage = drResult["@ErrorMsg"].ToString();
                if (sMessage != "")
                {
                    WinFunction.ShowErrorMessage(sMessage);
                    return;
                }

                string sRandom = drResult["@Random"].ToString();
                if (string.IsNullOrEmpty(sRandom))
                {
                    WinFunction.ShowErrorMessage("数据访问错误");
                    return;
                }

                textConditionCode.Text = drResult["@SerialNumber"].ToString().Trim();
            }
            catch (Exception ex)
            {
                WinFunction.ShowErrorMessage(ex.ToString());
            }
        }

        /// <summary>
        /// 获取参数
        /// </summary>
        /// <returns></returns>
        private string GetParamters()
        {
            // Builds the parameter string without running BackKeyResult's checks.
            return BuildParamtersATrial();
        }

        /// <summary>
        /// 文本框为空时返回提示
        /// </summary>
        private string CheckEmpty(string message, TextBox textBox)
        {
            // Only an exactly empty string fails, so whitespace-only text passes.
            if (textBox.Text == "")
                return message;
            return "";
        }

        /// <summary>
        /// 读取各种验证。
        /// </summary>
        /// <returns></returns>
        private string BackKeyResult()
        {
            // The checks run in a fixed order and return the first failure. For example, a filled
            // form with an empty postcode returns the postcode message. A checkbox pair fails when
            // both boxes share a state, whether both checked or both clear.
            if (CheckEmpty("单位名称不能空", textCompany) != "")
                return "单位名称不能空";
            else if (CheckEmpty("单位地址不能空", textAddress) != "")
                return "单位地址不能空";
            else if (CheckEmpty("邮编不能空", textZipCode) != "")
                return "邮编不能空";
            else if (CheckEmpty("联系人不能空", textContacts) != "")
                return "联系人不能空";
            else if (CheckEmpty("电话不能空", textPhone) != "")
                return "电话不能空";
            else if (chkStandarEdition.Checked == chkValuation.Checked)
                return "版本不能空";
            else if (chkSoftEncryption.Checked == chkSoftDog.Checked)
                return "加密方式不能空";
            else if (chkAnnualFee.Checked == chkPermanent.Checked)
                return "付费方式不能空";
            else
            {
                // Reached only when every check passes; the built string is stored for later use.
                strQAapp = BuildParamtersATrial();
                return "";
            }

        }

        /// <summary>
        /// 构造带有公司信息的参数
        /// </summary>
        /// <returns></returns>
        private string BuildParamtersATrial()
        {
            // Values are inserted as typed, each ended by ';'. With the designer defaults
            // (standard edition, soft dog, permanent), the tail reads
            // "Edition=1;Encryption=2;AnnualFee=2;".
            string rtnStr = "";

            rtnStr = rtnStr + "Company=" + this.textCompany.Text + ";";

            rtnStr = rtnStr + "Address=" + this.textAddress.Text + ";";

            rtnStr = rtnStr + "ZipCode=" + this.textZipCode.Text + ";";

            rtnStr = rtnStr + "Contacts=" + this.textContacts.Text + ";";

            rtnStr = rtnStr + "Phone=" + this.textPhone.Text + ";";

            rtnStr = rtnStr + "ConditionCode=" + this.textConditionCode.Text + ";";


            if (chkStandarEdition.Checked)
            {
                rtnStr = rtnStr + "Edition=1;";
            }
            if (chkValuation.Checked)
            {
                rtnStr = rtnStr + "Edition=2;";
            }
            if (chkSoftEncryption.Checked)
            {
                rtnStr = rtnStr + "Encryption=1;";
            }
            if (chkSoftDog.Checked)
            {
                rtnStr = rtnStr + "Encryption=2;";
            }
            if (chkAnnualFee.Checked)
            {
                rtnStr = rtnStr + "AnnualFee=1;";
            }
            if (chkPermanent.Checked)
            {
                rtnStr = rtnStr + "AnnualFee=2;";
            }
            return rtnStr;
        }

        private void textCompany_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 定时检查注册结果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Each tick builds a fresh proxy and a signed SOAP header and points it at the
            // register service URL.
            string sMessage = string.Empty;
            DataTable dtEncryption = new DataTable();
            WebRegister webRegister = new WebRegister();
            MySoapHeader soapHeader = new MySoapHeader();
            soapHeader.UserName = "demo_user";
            soapHeader.PassWord = "YOUR_SOAP_PASSWORD";
            soapHeader.Signature = SoapSignatureHelper.CreateSignature(soapHeader.UserName, soapHeader.PassWord);
            webRegister.MySoapHeaderValue = soapHeader;
            webRegister.Url = RegisterUrlHelper.GetRegisterServiceUrl();

            try
            {
                // On an exception the timer stops and the error is logged. dtEncryption is still
                // the empty table created above, so the zero-row message box then appears once.
                dtEncryption = webRegister.GetEncryptionTxt(Convert.ToInt16(SoftWareType), SoftWareSerialCode, Convert.ToInt64(ProductUserFactoryID), Convert.ToInt64(TSFactoryAccountID), Convert.ToInt16(1), out sMessage);
            }
            catch (Exception ex)
            {
                timer1.Enabled = false;
                timer1.Stop();
                ErrorTxtFileLog.WriteErrorLog("Webservice.GetEncryptionTxt() Throw Exception", ex.ToString(), ErrorFile.ErrorLog);
            }

            // A null result returns quietly and leaves the timer running, so the next tick tries
            // again.
            if (dtEncryption == null)
                return;

            // An empty table shows a message but does not stop the timer, so later ticks keep
            // calling the service.
            if (dtEncryption.Rows.Count <= 0)
            {
                MessageBox.Show("密文没有数据");
                return;
            }

            // Polling stops before the blocking register run, so no further service calls follow
            // it.
            timer1.Enabled = false;
            timer1.Stop();

            string sParentPath = new DirectoryInfo(Application.StartupPath).Parent.FullName;
            string sRegisterExe = sParentPath + "\\ZENROVIOWin.Register.exe";
            IniClass iniRegister = new IniClass(sParentPath + "\\Register.ini");
            IniClass iniSoftWareType = new IniClass(sParentPath + "\\strSoftWareType.ini");

            // The millisecond count is appended without padding, so 5 ms adds "5" while 123 ms
            // adds "123".
            string sRegisterID = DateTime.Now.ToString("yyMMddHHmmss") + DateTime.Now.Millisecond;
            // Both flags are reset to "0" before launch, so they read as unset afterward unless
            // rewritten during the run.
            iniRegister.IniWriteValue("RegesterTask", "RegisterID", sRegisterID);
            iniRegister.IniWriteValue("RegesterTask", "IsReged", "0");
            iniRegister.IniWriteValue("RegesterTask", "IsVerify", "0");

            string sSoftWareType = iniSoftWareType.IniReadValue("SoftWareType", "strSoftWareType");

            // WaitForExit blocks the UI thread until the register executable finishes.
            Process process = new Process();
            process.StartInfo.FileName = sRegisterExe;
            process.StartInfo.WorkingDirectory = sParentPath;
            process.StartInfo.Arguments = "RegisterID=" + sRegisterID + " SoftWareType=" + sSoftWareType;
            process.StartInfo.CreateNoWindow = true;
            process.Start();
            if (!process.HasExited)
            {
                process.WaitForExit();
            }

            string sIsVerify = iniRegister.IniReadValue("RegesterTask", "IsVerify");
            string sIsReged = iniRegister.IniReadValue("RegesterTask", "IsReged");
            // IsReged is taken into account only when IsVerify is "1"; otherwise both static flags
            // keep their earlier values.
            if (sIsVerify == "1")
            {
                isVerified = true;
                isReged = sIsReged == "1";
            }

            // Register.ini is deleted after its flags are read, so the next run starts from a new
            // file.
            if (File.Exists(sParentPath + "\\Register.ini"))
            {
                File.Delete(sParentPath + "\\Register.ini");
            }

            if (isVerified)
            {
                appExitEvent(this);
                Application.Exit();
            }
        }

        private void btnConfirm_Load(object sender, EventArgs e)
        {
        }

        private void btnCancal_Load(object sender, EventArgs e)
        {
        }

        private void tscmButton1_Click(object sender, EventArgs e)
        {
            // Opens TSUserNameChange as a modal dialog, blocking this control until it closes.
            new TSUserNameChange().ShowDialog();
        }

        private void tscmButton2_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// components owns timer1, so disposing it also disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and sets the starting states: standard edition, soft dog and permanent
        /// checked, with their partners clear, so the defaults pass BackKeyResult's pair checks.
        /// Several checkboxes are disabled, and the condition-code box and label are hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.panel1 = new Panel();
            this.tscmButton2 = new TSCMButton();
            this.tscmButton1 = new TSCMButton();
            this.label16 = new Label();
            this.label15 = new Label();
            this.label13 = new Label();
            this.label9 = new Label();
            this.label12 = new Label();
            this.lblCouldBeNull4 = new Label();
            this.chkPermanent = new CheckBox();
            this.label8 = new Label();
            this.chkAnnualFee = new CheckBox();
            this.lblCouldBeNull5 = new Label();
            this.chkSoftDog = new CheckBox();
            this.lblCouldBeNull3 = new Label();
            this.chkSoftEncryption = new CheckBox();
            this.lblCouldBeNull12 = new Label();
            this.lblCouldBeNull1 = new Label();
            this.label14 = new Label();
            this.label7 = new Label();
            this.lblMessage = new Label();
            this.label6 = new Label();
            this.textConditionCode = new TextBox();
            this.chkValuation = new CheckBox();
            this.label11 = new Label();
            this.chkStandarEdition = new CheckBox();
            this.textContacts = new TextBox();
            this.label10 = new Label();
            this.textPhone = new TextBox();
            this.textZipCode = new TextBox();
            this.textAddress = new TextBox();
            this.textCompany = new TextBox();
            this.btnCancal = new TSCMButton();
            this.btnConfirm = new TSCMButton();
            this.label5 = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.Transparent;
            this.panel1.Controls.Add(this.tscmButton2);
            this.panel1.Controls.Add(this.tscmButton1);
            this.panel1.Controls.Add(this.label16);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this.label13);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.lblCouldBeNull4);
            this.panel1.Controls.Add(this.chkPermanent);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.chkAnnualFee);
            this.panel1.Controls.Add(this.lblCouldBeNull5);
            this.panel1.Controls.Add(this.chkSoftDog);
            this.panel1.Controls.Add(this.lblCouldBeNull3);
            this.panel1.Controls.Add(this.chkSoftEncryption);
            this.panel1.Controls.Add(this.lblCouldBeNull12);
            this.panel1.Controls.Add(this.lblCouldBeNull1);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.lblMessage);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.textConditionCode);
            this.panel1.Controls.Add(this.chkValuation);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.chkStandarEdition);
            this.panel1.Controls.Add(this.textContacts);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.textPhone);
            this.panel1.Controls.Add(this.textZipCode);
            this.panel1.Controls.Add(this.textAddress);
            this.panel1.Controls.Add(this.textCompany);
            this.panel1.Controls.Add(this.btnCancal);
            this.panel1.Controls.Add(this.btnConfirm);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(520, 537);
            this.panel1.TabIndex = 0;
            // 
            // tscmButton2
            // 
            this.tscmButton2.ButtonText = "";
            this.tscmButton2.Location = new Point(434, 3);
            this.tscmButton2.Name = "tscmButton2";
            this.tscmButton2.Size = new Size(83, 21);
            this.tscmButton2.TabIndex = 31;
            this.tscmButton2.Click += new EventHandler(this.tscmButton2_Click);
            // 
            // tscmButton1
            // 
            this.tscmButton1.ButtonText = "";
            this.tscmButton1.Location = new Point(409, 191);
            this.tscmButton1.Name = "tscmButton1";
            this.tscmButton1.Size = new Size(61, 21);
            this.tscmButton1.TabIndex = 30;
            this.tscmButton1.Click += new EventHandler(this.tscmButton1_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new Font("黑体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label16.ForeColor = Color.FromArgb(0, 143, 213);
            this.label16.Location = new Point(94, 357);
            this.label16.Name = "label16";
            this.label16.Size = new Size(53, 12);
            this.label16.TabIndex = 28;
            this.label16.Text = "";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new Font("黑体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label15.ForeColor = Color.FromArgb(0, 143, 213);
            this.label15.Location = new Point(94, 290);
            this.label15.Name = "label15";
            this.label15.Size = new Size(53, 12);
            this.label15.TabIndex = 27;
            this.label15.Text = "";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = SystemColors.ControlText;
            this.label13.Location = new Point(231, 401);
            this.label13.Name = "label13";
            this.label13.Size = new Size(77, 12);
            this.label13.TabIndex = 9;
            this.label13.Text = "";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = SystemColors.ControlText;
            this.label9.Location = new Point(231, 334);
            this.label9.Name = "label9";
            this.label9.Size = new Size(209, 12);
            this.label9.TabIndex = 9;
            this.label9.Text = "";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = SystemColors.ControlText;
            this.label12.Location = new Point(231, 379);
            this.label12.Name = "label12";
            this.label12.Size = new Size(125, 12);
            this.label12.TabIndex = 8;
            this.label12.Text = "";
            // 
            // lblCouldBeNull4
            // 
            this.lblCouldBeNull4.AutoSize = true;
            this.lblCouldBeNull4.ForeColor = Color.FromArgb(192, 0, 0);
            this.lblCouldBeNull4.Location = new Point(392, 167);
            this.lblCouldBeNull4.Name = "lblCouldBeNull4";
            this.lblCouldBeNull4.Size = new Size(11, 12);
            this.lblCouldBeNull4.TabIndex = 26;
            this.lblCouldBeNull4.Text = "";
            // 
            // chkPermanent
            // 
            this.chkPermanent.AutoSize = true;
            this.chkPermanent.Checked = true;
            this.chkPermanent.CheckState = CheckState.Checked;
            this.chkPermanent.FlatStyle = FlatStyle.Popup;
            this.chkPermanent.Location = new Point(143, 397);
            this.chkPermanent.Name = "chkPermanent";
            this.chkPermanent.Size = new Size(70, 16);
            this.chkPermanent.TabIndex = 6;
            this.chkPermanent.Text = "";
            this.chkPermanent.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = SystemColors.ControlText;
            this.label8.Location = new Point(231, 312);
            this.label8.Name = "label8";
            this.label8.Size = new Size(263, 12);
            this.label8.TabIndex = 8;
            this.label8.Text = "";
            // 
            // chkAnnualFee
            // 
            this.chkAnnualFee.AutoSize = true;
            this.chkAnnualFee.Enabled = false;
            this.chkAnnualFee.FlatStyle = FlatStyle.Popup;
            this.chkAnnualFee.Location = new Point(143, 375);
            this.chkAnnualFee.Name = "chkAnnualFee";
            this.chkAnnualFee.Size = new Size(70, 16);
            this.chkAnnualFee.TabIndex = 5;
            this.chkAnnualFee.Text = "";
            this.chkAnnualFee.UseVisualStyleBackColor = true;
            // 
            // lblCouldBeNull5
            // 
            this.lblCouldBeNull5.AutoSize = true;
            this.lblCouldBeNull5.ForeColor = Color.FromArgb(192, 0, 0);
            this.lblCouldBeNull5.Location = new Point(392, 193);
            this.lblCouldBeNull5.Name = "lblCouldBeNull5";
            this.lblCouldBeNull5.Size = new Size(11, 12);
            this.lblCouldBeNull5.TabIndex = 25;
            this.lblCouldBeNull5.Text = "";
            // 
            // chkSoftDog
            // 
            this.chkSoftDog.AutoSize = true;
            this.chkSoftDog.Checked = true;
            this.chkSoftDog.CheckState = CheckState.Checked;
            this.chkSoftDog.Enabled = false;
            this.chkSoftDog.FlatStyle = FlatStyle.Popup;
            this.chkSoftDog.Location = new Point(143, 330);
            this.chkSoftDog.Name = "chkSoftDog";
            this.chkSoftDog.Size = new Size(82, 16);
            this.chkSoftDog.TabIndex = 6;
            this.chkSoftDog.Text = "";
            this.chkSoftDog.UseVisualStyleBackColor = true;
            // 
            // lblCouldBeNull3
            // 
            this.lblCouldBeNull3.AutoSize = true;
            this.lblCouldBeNull3.ForeColor = Color.FromArgb(192, 0, 0);
            this.lblCouldBeNull3.Location = new Point(392, 140);
            this.lblCouldBeNull3.Name = "lblCouldBeNull3";
            this.lblCouldBeNull3.Size = new Size(11, 12);
            this.lblCouldBeNull3.TabIndex = 24;
            this.lblCouldBeNull3.Text = "";
            // 
            // chkSoftEncryption
            // 
            this.chkSoftEncryption.AutoSize = true;
            this.chkSoftEncryption.Enabled = false;
            this.chkSoftEncryption.FlatStyle = FlatStyle.Popup;
            this.chkSoftEncryption.ForeColor = SystemColors.GrayText;
            this.chkSoftEncryption.Location = new Point(143, 308);
            this.chkSoftEncryption.Name = "chkSoftEncryption";
            this.chkSoftEncryption.Size = new Size(70, 16);
            this.chkSoftEncryption.TabIndex = 5;
            this.chkSoftEncryption.Text = "";
            this.chkSoftEncryption.UseVisualStyleBackColor = true;
            // 
            // lblCouldBeNull12
            // 
            this.lblCouldBeNull12.AutoSize = true;
            this.lblCouldBeNull12.ForeColor = Color.FromArgb(192, 0, 0);
            this.lblCouldBeNull12.Location = new Point(392, 114);
            this.lblCouldBeNull12.Name = "lblCouldBeNull12";
            this.lblCouldBeNull12.Size = new Size(11, 12);
            this.lblCouldBeNull12.TabIndex = 23;
            this.lblCouldBeNull12.Text = "";
            // 
            // lblCouldBeNull1
            // 
            this.lblCouldBeNull1.AutoSize = true;
            this.lblCouldBeNull1.ForeColor = Color.FromArgb(192, 0, 0);
            this.lblCouldBeNull1.Location = new Point(392, 87);
            this.lblCouldBeNull1.Name = "lblCouldBeNull1";
            this.lblCouldBeNull1.Size = new Size(11, 12);
            this.lblCouldBeNull1.TabIndex = 22;
            this.lblCouldBeNull1.Text = "";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new Font("黑体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label14.ForeColor = Color.FromArgb(0, 143, 213);
            this.label14.Location = new Point(94, 223);
            this.label14.Name = "label14";
            this.label14.Size = new Size(53, 12);
            this.label14.TabIndex = 21;
            this.label14.Text = "";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = SystemColors.ControlText;
            this.label7.Location = new Point(231, 267);
            this.label7.Name = "label7";
            this.label7.Size = new Size(137, 12);
            this.label7.TabIndex = 8;
            this.label7.Text = "";
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = AnchorStyles.None;
            this.lblMessage.AutoSize = true;
            this.lblMessage.Font = new Font("黑体", 12F);
            this.lblMessage.ForeColor = Color.Red;
            this.lblMessage.Location = new Point(134, 475);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(256, 32);
            this.lblMessage.TabIndex = 20;
            this.lblMessage.Text = "";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = SystemColors.ControlText;
            this.label6.Location = new Point(231, 245);
            this.label6.Name = "label6";
            this.label6.Size = new Size(125, 12);
            this.label6.TabIndex = 7;
            this.label6.Text = "";
            // 
            // textConditionCode
            // 
            this.textConditionCode.BorderStyle = BorderStyle.FixedSingle;
            this.textConditionCode.Location = new Point(94, 507);
            this.textConditionCode.Name = "textConditionCode";
            this.textConditionCode.ReadOnly = true;
            this.textConditionCode.Size = new Size(63, 21);
            this.textConditionCode.TabIndex = 19;
            this.textConditionCode.Visible = false;
            // 
            // chkValuation
            // 
            this.chkValuation.AutoSize = true;
            this.chkValuation.Enabled = false;
            this.chkValuation.FlatStyle = FlatStyle.Popup;
            this.chkValuation.Location = new Point(143, 263);
            this.chkValuation.Name = "chkValuation";
            this.chkValuation.Size = new Size(82, 16);
            this.chkValuation.TabIndex = 6;
            this.chkValuation.Text = "";
            this.chkValuation.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(16, 509);
            this.label11.Name = "label11";
            this.label11.Size = new Size(65, 12);
            this.label11.TabIndex = 18;
            this.label11.Text = "";
            this.label11.Visible = false;
            // 
            // chkStandarEdition
            // 
            this.chkStandarEdition.AutoSize = true;
            this.chkStandarEdition.Checked = true;
            this.chkStandarEdition.CheckState = CheckState.Checked;
            this.chkStandarEdition.FlatStyle = FlatStyle.Popup;
            this.chkStandarEdition.Location = new Point(143, 241);
            this.chkStandarEdition.Name = "chkStandarEdition";
            this.chkStandarEdition.Size = new Size(82, 16);
            this.chkStandarEdition.TabIndex = 5;
            this.chkStandarEdition.Text = "";
            this.chkStandarEdition.UseVisualStyleBackColor = true;
            // 
            // textContacts
            // 
            this.textContacts.BorderStyle = BorderStyle.FixedSingle;
            this.textContacts.Location = new Point(158, 165);
            this.textContacts.Name = "textContacts";
            this.textContacts.Size = new Size(232, 21);
            this.textContacts.TabIndex = 17;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(94, 140);
            this.label10.Name = "label10";
            this.label10.Size = new Size(59, 12);
            this.label10.TabIndex = 16;
            this.label10.Text = "";
            // 
            // textPhone
            // 
            this.textPhone.BorderStyle = BorderStyle.FixedSingle;
            this.textPhone.Location = new Point(158, 191);
            this.textPhone.Name = "textPhone";
            this.textPhone.Size = new Size(232, 21);
            this.textPhone.TabIndex = 15;
            // 
            // textZipCode
            // 
            this.textZipCode.BorderStyle = BorderStyle.FixedSingle;
            this.textZipCode.Location = new Point(158, 138);
            this.textZipCode.Name = "textZipCode";
            this.textZipCode.Size = new Size(232, 21);
            this.textZipCode.TabIndex = 14;
            // 
            // textAddress
            // 
            this.textAddress.BorderStyle = BorderStyle.FixedSingle;
            this.textAddress.Location = new Point(158, 111);
            this.textAddress.Name = "textAddress";
            this.textAddress.Size = new Size(232, 21);
            this.textAddress.TabIndex = 13;
            // 
            // textCompany
            // 
            this.textCompany.BorderStyle = BorderStyle.FixedSingle;
            this.textCompany.Location = new Point(158, 84);
            this.textCompany.Name = "textCompany";
            this.textCompany.Size = new Size(232, 21);
            this.textCompany.TabIndex = 12;
            this.textCompany.TextChanged += new EventHandler(this.textCompany_TextChanged);
            // 
            // btnCancal
            // 
            this.btnCancal.ButtonText = "";
            this.btnCancal.Location = new Point(31, 431);
            this.btnCancal.Name = "btnCancal";
            this.btnCancal.Size = new Size(70, 26);
            this.btnCancal.TabIndex = 11;
            this.btnCancal.Visible = false;
            this.btnCancal.Load += new EventHandler(this.btnCancal_Load);
            // 
            // btnConfirm
            // 
            this.btnConfirm.ButtonText = "";
            this.btnConfirm.Location = new Point(157, 431);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new Size(211, 26);
            this.btnConfirm.TabIndex = 10;
            this.btnConfirm.Load += new EventHandler(this.btnConfirm_Load);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(94, 193);
            this.label5.Name = "label5";
            this.label5.Size = new Size(59, 12);
            this.label5.TabIndex = 4;
            this.label5.Text = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(94, 167);
            this.label4.Name = "label4";
            this.label4.Size = new Size(59, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(94, 113);
            this.label3.Name = "label3";
            this.label3.Size = new Size(59, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(94, 86);
            this.label2.Name = "label2";
            this.label2.Size = new Size(59, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("黑体", 12F);
            this.label1.ForeColor = Color.FromArgb(77, 177, 226);
            this.label1.Location = new Point(194, 11);
            this.label1.Name = "label1";
            this.label1.Size = new Size(136, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "";
            // 
            // timer1
            // 
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // WeixinUserRegist
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Name = "WeixinUserRegist";
            this.Size = new Size(526, 543);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
