/*
 * Collects buyer details in a registration page, sends them as URL query parameters by opening the
 * address with the shell, then polls a registration web service once per second. The constructor
 * picks the software type from the page parameters, Load fills the fields and text boxes from the
 * software-type INI file, and SubmitBuy validates the form, sends the data and starts the timer.
 * Each tick asks the service for encryption texts and compares them against DBModules.tsr. Once
 * they match, it runs the external register program, reads its result back from an INI file and
 * may exit the application.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;   

using ZENROVIO.Base.SQL;
using ZalveZa.WP.GH;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using ZalveZa.ConfigData;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.IniFileHelp;
using ZalveZa.BD.WebReference;
using ZalveZa.PageCommon.QueryUtilityClass;
using ZalveZa.PageCommon.StartServer;
using ZalveZa.UIControl;
using ZENROVIO.Setting;

namespace ZalveZa.BD.SOLRELIAWeixinBuy
{
    public partial class WeixinBuyRegist : UIPageBase
    {
        private string TSFactoryAccountID;//公司FAEID
        private string DZHTSFactoryAccountID;//大账户公司FAEID
        private string TSFAE_Address;//公司客户地域
        private string SoftWareSerialCode;//加密号码
        private string TSUserID;//用户ID
        private string TSFactoryAccountName;//厂商公司名称
        private string TSFactoryRegisterMan;//厂商客户联系人员

        private string ProductUserFactoryID;//tsPC_Product_User表的主键ID
        /// <summary>
        /// Ticks every 1000 ms once SubmitBuy starts it; the tick handler stops it on success or on
        /// a service exception, and restarts it when the compare fails.
        /// </summary>
        private System.Windows.Forms.Timer timerRegister;//验证配置
        private StringDict pageParms_;
        private eSoftWareType eswtType;

        /// <summary>
        /// Static, so these flags are shared by every instance of the page and keep their values
        /// after a page closes.
        /// </summary>
        private static bool RegisterFlag = false;
        private static bool IsToUDisk = false;

        public WeixinBuyRegist(StringDict pageParms)
        {
            this.DialogSizeAuto = true;
            ProductUserFactoryID = string.Empty;
            InitializeComponent();
            this.AutoSize = true;

            TSFactoryRegisterMan = string.Empty;
            TSFactoryAccountName = string.Empty;
            TSFactoryAccountID = string.Empty;
            TSFAE_Address = string.Empty;
            DZHTSFactoryAccountID = string.Empty;
            SoftWareSerialCode = string.Empty;
            TSUserID = string.Empty;

            timerRegister = new System.Windows.Forms.Timer();            
            timerRegister.Tick += new System.EventHandler(timerRegister_Tick);
            timerRegister.Interval = 1000;
            pageParms_ = pageParms;

            // If the key is missing, or holds a value other than 0 or 3, eswtType keeps the enum's
            // default value; a non-numeric value makes Convert.ToInt16 throw here.
            if (pageParms.ContainsKey("SoftWareType"))
            {
                //判断是ioa还是好孩子项目
                int softWareType = string.IsNullOrWhiteSpace(pageParms_["SoftWareType"]) ? 0 : Convert.ToInt16(pageParms_["SoftWareType"]);
                if (softWareType == 0)
                {
                    eswtType = eSoftWareType.DuZhen;
                }
                else if (softWareType == 3)
                {
                    eswtType = eSoftWareType.IOA;
                }
            }
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs e = new UIReadyEventArgs();
            // Raises the page-ready event right after the base preparation, with no extra data in
            // the event arguments.
            this.OnPageReady(e);
        }

        /// <summary>
        /// 页面初始化
        /// </summary>
        private void WeixinBuyRegist_Load(object sender, EventArgs e)
        {
            // These values become the defaults shown in the form and the IDs that later go into
            // the URL and the web service call; the zip code box is not prefilled.
            Ini4strSoftWareType iniStrSoftWare = new Ini4strSoftWareType();
            TSFAE_Address = iniStrSoftWare.IniReadValue("SoftWareType", "TSFAE_Address");
            TSFactoryRegisterMan = iniStrSoftWare.IniReadValue("SoftWareType", "TSFactoryRegisterMan");//厂商客户联系人员
            TSFactoryAccountName = iniStrSoftWare.IniReadValue("SoftWareType", "TSFactoryAccountName");
            TSFactoryAccountID = iniStrSoftWare.IniReadValue("SoftWareType", "TSFactoryAccountID");
            SoftWareSerialCode = iniStrSoftWare.IniReadValue("SoftWareType", "SoftWareSerialCode");//硬件信息加密 
            ProductUserFactoryID = iniStrSoftWare.IniReadValue("SoftWareType", "ProductUserFactoryID");
            DZHTSFactoryAccountID = iniStrSoftWare.IniReadValue("SoftWareType", "DZHTSFactoryAccountID");//大账户
            textContacts.Text = TSFactoryRegisterMan;
            textPhone.Text = DZHTSFactoryAccountID;
            textCompany.Text = TSFactoryAccountName;
            textAddress.Text = TSFAE_Address;
            TSUserID = iniStrSoftWare.IniReadValue("SoftWareType", "TSUserID");
        }

        /// <summary>
        /// 提交信息到微信公众号
        /// </summary>
        private void SubmitBuy(object sender, EventArgs e)
        {
            try {                              
                // An empty string means every check passed; otherwise it is the first failure
                // message, shown to the user instead of submitting.
                string isFilled = IsHaveEmptyCol();
                if (string.IsNullOrWhiteSpace(isFilled))
                {
                    // The settings are read before UploadSerialCode because the CustomerType
                    // parameter comes from SettingDBType.CustomerID.
                    SettingHelper.ReadAllSetting();
                    SettingHelper.PreReadConfig();
                    SettingHelper.ReadRegInfo();
                    UploadSerialCode();
                    timerRegister.Enabled = true;
                    timerRegister.Start();
                    lblMessage.Visible = true;
                }
                else {
                    //非空判断
                    MessageBox.Show(isFilled, "", MessageBoxButtons.OK, MessageBoxIcon.None);
                }
            }
            catch (Exception ex) {
                // Only the exception's Source is shown, not its message, so the cause has to be
                // found elsewhere.
                MessageBox.Show(ex.Source);
            }
        }

        private void UploadSerialCode() {
            StringBuilder url = new StringBuilder();
            // Reads strSoftWareType.ini from the parent of the startup folder, so the IDs used in
            // the URL are reloaded at submit time rather than taken from the values read on Load.
            string parentPath = new DirectoryInfo(Application.StartupPath).Parent.FullName;
            string customerType = SettingDBType.CustomerID.ToString();//授权类型
            IniClass iniSoftWare = new IniClass(parentPath + "\\strSoftWareType.ini");
            TSUserID = iniSoftWare.IniReadValue("SoftWareType", "TSUserID");
            TSFactoryAccountID = iniSoftWare.IniReadValue("SoftWareType", "TSFactoryAccountID");
            SoftWareSerialCode = iniSoftWare.IniReadValue("SoftWareType", "SoftWareSerialCode");
            ProductUserFactoryID = iniSoftWare.IniReadValue("SoftWareType", "ProductUserFactoryID");

            // Only the user-typed values are escaped with Uri.EscapeDataString; the IDs read from
            // the INI file are appended as they are.
            string wxOpenID = Uri.EscapeDataString(textContacts.Text);
            string customerAddress = Uri.EscapeDataString(textAddress.Text);
            string customerName = Uri.EscapeDataString(textContacts.Text);
            string customerPhone = Uri.EscapeDataString(textPhone.Text);
            string cusPostCode = Uri.EscapeDataString(textZipCode.Text);

            url.Append(WSHelper.StrEncodePara + "?ProductUserFactoryID=" + ProductUserFactoryID);//厂商授权ID
            url.Append("&TSFactoryAccountID=" + TSFactoryAccountID);
            url.Append("&SoftWareSerialCode=" + SoftWareSerialCode);
            url.Append("&TSInnerUserID=" + TSUserID);
            url.Append("&SoftWareType=" + Convert.ToInt32(eswtType));
            url.Append("&WXOpenID=" + wxOpenID);
            url.Append("&CustomerAddress=" + customerAddress);
            url.Append("&CustomerName=" + customerName);
            url.Append("&CustomerPhone=" + customerPhone);
            url.Append("&CusPostCode=" + cusPostCode);
            url.Append("&IsNeedUDisk=" + "0");
            url.Append("&CustomerType=" + customerType);

            // Starting a URL string hands it to the shell, which normally opens it in the default
            // browser; the method does not wait for or read any response.
            Process.Start(url.ToString());            
        }

        /// <summary>
        /// 判断Textbox是否有为空的控件
        /// </summary>
        private string IsHaveEmptyCol()
        {
            // Checks run in a fixed order, company, address, contact, then phone, and the first
            // failure wins; the zip code is never checked.
            if (string.IsNullOrWhiteSpace(textCompany.Text))
            {
                return "单位名称不能空！";
            }
            if (string.IsNullOrWhiteSpace(textAddress.Text))
            {
                return "单位地址不能空！";
            }           
            if (string.IsNullOrWhiteSpace(textContacts.Text))
            {
                return "联系人不能空！";
            }
            long CustomerPhoneNum;
            if (string.IsNullOrWhiteSpace(textPhone.Text))
            {
                return "电话不能空！";
            }                     
            if (!long.TryParse(textPhone.Text, out CustomerPhoneNum))
            {                
                return "输入负责人手机号码格式不正确，请重新输入！";
            }
            // The bounds are exclusive, so only 11-digit numbers from 10000000001 to 19999999999
            // pass: "13800138000" is accepted, while the 10-digit "1380013800" falls below the
            // lower bound.
            if (CustomerPhoneNum <= 10000000000 || CustomerPhoneNum >= 20000000000)
            {
                return "输入负责人手机号码不是有效的手机号码，请重新输入！";
            }

            return "";
        }

        private void timerRegister_Tick(object sender, EventArgs e)
        {
            string encryptionMessage = string.Empty;
            DataTable dtEncryption = new DataTable();
            // A new client and SOAP header, with a signature computed from the user name and
            // password, are built on every tick.
            WebRegister webRegister = new WebRegister();
            MySoapHeader soapHeader = new MySoapHeader();
            soapHeader.UserName = "YOUR_SOAP_USER";
            soapHeader.PassWord = "YOUR_SOAP_PASSWORD";
            soapHeader.Signature = SoapHeaderHelper.GetSignature(soapHeader.UserName, soapHeader.PassWord);
            webRegister.MySoapHeaderValue = soapHeader;
            webRegister.Url = WSHelper.StrWebRegisterUrl;
            try
            {
                // The last argument is a fixed 1; ProductUserFactoryID and TSFactoryAccountID must
                // be numeric, or Convert.ToInt64 throws and the catch below stops polling.
                dtEncryption = webRegister.GetEncryptionTxt((short)eswtType, SoftWareSerialCode, Convert.ToInt64(ProductUserFactoryID), Convert.ToInt64(TSFactoryAccountID), Convert.ToInt16(1), out encryptionMessage);
            }
            catch (Exception ex)
            {
                timerRegister.Enabled = false;
                timerRegister.Stop();
                ErrorTxtFileLog.WriteErrorLog("Webservice.GetEncryptionTxt() Throw Exception", ex.ToString(), default(ErrorFile));
            }
            // A null result returns silently and leaves the timer running, so polling continues on
            // the next tick.
            if (dtEncryption == null)
            {
                return;
            }
            // After a caught exception dtEncryption is still the empty table created above, so
            // this message also appears then; with no exception and no rows, the timer stays on
            // and asks again.
            if (dtEncryption.Rows.Count <= 0)
            {
                MessageBox.Show("密文没有数据");
                return;
            }

            // Polling stops before the compare and the blocking process run below; it is switched
            // back on only if the compare fails.
            timerRegister.Enabled = false;
            timerRegister.Stop();

            string serverStartupPath = new StartupPathHelp().ServerStartupPath;
            List<string> encryptionTxts = new List<string>();
            foreach (DataRow row in dtEncryption.Rows)
            {
                // Each row must have an EncryptionTxt column; all rows are passed together to the
                // compare against DBModules.tsr.
                encryptionTxts.Add(row["EncryptionTxt"].ToString());
            }
            if (!WebServiceHelper.ContrastEncryptionTxt(serverStartupPath + "\\DBModules.tsr", encryptionTxts))
            {
                timerRegister.Enabled = true;
                timerRegister.Start();
                return;
            }

            try
            {
                Ini4Register iniRegister = new Ini4Register();
                // The millisecond is appended without zero padding, so the ID length varies; for
                // example, 7 ms adds one digit and 123 ms adds three.
                string registerID = DateTime.Now.ToString("yyMMddHHmmss") + DateTime.Now.Millisecond;
                iniRegister.IniWriteValue("RegesterTask", "RegisterID", registerID);
                // Both flags are reset to "0" before launch, so any "1" read back afterwards can
                // only have been written after this point.
                iniRegister.IniWriteValue("RegesterTask", "IsReged", "0");
                iniRegister.IniWriteValue("RegesterTask", "IsVerify", "0");

                Process process = new Process();
                process.StartInfo.FileName = serverStartupPath + "\\ZENROVIOWin.Register.exe";
                process.StartInfo.WorkingDirectory = serverStartupPath;
                // The register program receives the same RegisterID and the numeric software type,
                // which ties its INI result to this attempt.
                process.StartInfo.Arguments = "RegisterID=" + registerID + " SoftWareType=" + (int)eswtType;
                process.StartInfo.CreateNoWindow = true;
                process.Start();
                // The UI thread blocks here until the register program exits, so the page does not
                // respond while it runs.
                if (!process.HasExited)
                {
                    process.WaitForExit();
                }

                string isVerify = iniRegister.IniReadValue("IsVerify", "RegesterTask");
                string isReged = iniRegister.IniReadValue("IsReged", "RegesterTask");
                // Only a verify flag of "1" changes the static flags; any other result leaves them
                // as they were, which can include values set by an earlier run.
                if (isVerify == "1")
                {
                    IsToUDisk = true;
                    RegisterFlag = isReged == "1";
                }
                ErrorTxtFileLog.WriteErrorLog("***是否关闭系统***", IsToUDisk.ToString(), default(ErrorFile));

                // The register result file is deleted after every attempt, so a later attempt
                // cannot read an old result.
                if (File.Exists(serverStartupPath + "\\Register.ini"))
                {
                    File.Delete(serverStartupPath + "\\Register.ini");
                }
                // IsToUDisk is static, so once it is set, any later successful run on any page
                // instance also ends the application here.
                if (IsToUDisk)
                {
                    Application.Exit();
                }
            }
            catch (Exception ex)
            {
                // Failures in writing the INI file, starting the process or deleting the file are
                // logged with the message only, and polling stays stopped.
                ErrorTxtFileLog.WriteErrorLog("打开Register.exe", ex.Message, default(ErrorFile));
            }
        }

    }


}
