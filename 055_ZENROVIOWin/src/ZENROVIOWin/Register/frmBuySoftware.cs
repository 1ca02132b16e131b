/*
 * Shows the expiry notice for a trial and handles buying online, then waits for the server to
 * issue new registration data. On load it reads a service phone number from an ini file, reloads
 * the settings and fills the message with the expiry date. A buy click reads account identifiers
 * from another ini file into fields, asks the user to confirm the contact value, opens a purchase
 * URL and starts a one-second timer. Each tick asks a SOAP service for encryption strings and
 * compares them with the local DBModules.tsr. When they differ it reports the change, writes the
 * new strings and exits the application. The tick reads the fields filled by the buy click, so it
 * depends on a click having run first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using ZENROVIO.Setting;
using ZENROVIOWin;

namespace ZENROVIOWin.Register
{
    public partial class frmBuySoftware : Form
    {

        /// <summary>
        /// Filled from the SoftWareSerialCode key in btnBuy_Click and sent to the web service on
        /// every tick.
        /// </summary>
        private string strSoftWareType;
        /// <summary>
        /// Converted with Convert.ToInt64 on each tick; text that is not a number throws, the tick
        /// logs the error, and the timer keeps polling.
        /// </summary>
        private string ProductUserFactoryID;
        private string TSFactoryAccountID;
        /// <summary>
        /// Created stopped in the constructor; only btnBuy_Click and a tick whose rows match the
        /// local file start it.
        /// </summary>
        private Timer MTimer = null;//发送请求注册码
        //软件类型
        private eSoftWareType eSoftWareType;

        public frmBuySoftware(eSoftWareType eSoftWareType)
        {
            this.InitializeComponent();
            TSLog4Net.Info("frmBuySoftware()", "进入");

            MTimer = new Timer();
            this.MTimer.Enabled = false;
            this.MTimer.Tick += new System.EventHandler(this.MTimer_Tick);
            this.MTimer.Stop();

            this.eSoftWareType = eSoftWareType;
        }

        private void frmBuySoftware_Load(object sender, EventArgs e)
        {
            TSLog4Net.Info("frmBuySoftware_Load", "进入");

            // Ini file holding the service phone number; the default below is kept when this file
            // does not exist.
            IniClass myIni = new IniClass(System.Windows.Forms.Application.StartupPath + @"\Client\TSClientSetting.ini");
            string strSOLRELIAServePhone = "13000000000";
            if (myIni.ExistIniFile())
                strSOLRELIAServePhone = (string)myIni.IniReadValue("TSClientSet", "SOLRELIAServePhone");

            // These three calls run before SettingDBType.ExpireDate is read for the message below.
            ZENROVIO.Setting.SettingHelper.ReadAllSetting();
            ZENROVIO.Setting.SettingHelper.PreReadConfig();
            ZENROVIO.Setting.SettingHelper.ReadRegInfo();

            string msg="";
            // A software type not listed here leaves msg empty, so the label ends up blank.
            switch (eSoftWareType)
            {
                case ZENROVIO.Setting.eSoftWareType.RENVATOR:
                    msg = "   您申请门窗管家的软件试用时间已经到期({0}到期)，若要继续使用软件，请联系软件供应商：{1}为您服务！";
                    break;
                case ZENROVIO.Setting.eSoftWareType.SOLRELIA:
                    msg = "   您申请门窗大师傅的软件试用时间已经到期({0}到期)，若要继续使用软件，请联系软件供应商：{1}为您服务！";
                    break;
            }
            // Placeholder {0} gets the expiry date as yyyy-MM-dd and {1} gets the phone number.
            this.lblMsg.Text = string.Format(msg, ZENROVIO.Setting.SettingDBType.ExpireDate.ToString("yyyy-MM-dd"), strSOLRELIAServePhone);
        }

        private void btnBuy_Click(object sender, System.EventArgs e)
        {
            try
            {
                IniClass myIni = new IniClass(System.Windows.Forms.Application.StartupPath + @"\strSoftWareType.ini");

                strSoftWareType = (string)myIni.IniReadValue("SoftWareType", "SoftWareSerialCode");
                ProductUserFactoryID = (string)myIni.IniReadValue("SoftWareType", "ProductUserFactoryID");
                TSFactoryAccountID = (string)myIni.IniReadValue("SoftWareType", "TSFactoryAccountID");
                string TSUserID = (string)myIni.IniReadValue("SoftWareType", "TSUserID");
                string DZHTSFactoryAccountID = (string)myIni.IniReadValue("SoftWareType", "DZHTSFactoryAccountID");
                string TSFAE_Address = (string)myIni.IniReadValue("SoftWareType", "TSFAE_Address");
                string TSFactoryRegisterMan = (string)myIni.IniReadValue("SoftWareType", "TSFactoryRegisterMan");

                TSLog4Net.Info("SoftWareSerialCode", strSoftWareType);
                TSLog4Net.Info("ProductUserFactoryID", ProductUserFactoryID);
                TSLog4Net.Info("TSFactoryAccountID", TSFactoryAccountID);
                TSLog4Net.Info("TSUserID", TSUserID);
                TSLog4Net.Info("CustomerPhone", DZHTSFactoryAccountID);
                TSLog4Net.Info("CustomerAddress", TSFAE_Address);
                TSLog4Net.Info("CustomerName", TSFactoryRegisterMan);

                // Short-circuit: a blank contact value skips the confirmation and goes on;
                // otherwise only OK goes on, and Cancel leaves the timer stopped.
                if (string.IsNullOrWhiteSpace(DZHTSFactoryAccountID) || MessageBox.Show("请您再次确认联系方式：\r\n" + DZHTSFactoryAccountID, "联系方式确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                {
                    StringBuilder sb = new StringBuilder();
                    var url = RegisterConfig.GetBuyUrl();
                    sb.Append(url);
                    // Each value is appended as read from the ini; SoftWareType and CusPostCode
                    // are fixed values.
                    sb.Append("?ProductUserFactoryID=" + ProductUserFactoryID);
                    sb.Append("&TSFactoryAccountID=" + TSFactoryAccountID);
                    sb.Append("&SoftWareSerialCode=" + strSoftWareType);
                    sb.Append("&TSInnerUserID=" + TSUserID);
                    sb.Append("&SoftWareType=0");
                    // The same contact value is sent as both WXOpenID and CustomerPhone.
                    sb.Append("&WXOpenID=" + DZHTSFactoryAccountID);
                    sb.Append("&CustomerAddress=" + TSFAE_Address);
                    sb.Append("&CustomerName=" + TSFactoryRegisterMan);
                    sb.Append("&CustomerPhone=" + DZHTSFactoryAccountID);
                    sb.Append("&CusPostCode=000000");
                    // IsNeedUDisk is 1 for SOLRELIA and 0 for RENVATOR; any other type omits it.
                    if (eSoftWareType == ZENROVIO.Setting.eSoftWareType.SOLRELIA)
                        sb.Append("&IsNeedUDisk=1");
                    else if (eSoftWareType == ZENROVIO.Setting.eSoftWareType.RENVATOR)
                        sb.Append("&IsNeedUDisk=0");
                    sb.Append("&CustomerType=" + Helper4RegistInfo.CustomerID);

                    // Passing a URL string to Process.Start opens it with the shell's default
                    // handler.
                    System.Diagnostics.Process.Start(sb.ToString());

                    // A second click resets this same timer rather than adding another one.
                    this.MTimer.Interval = 1000;
                    this.MTimer.Enabled = true;
                    this.MTimer.Start();
                }
            }
            catch (System.Exception ex)
            {
                // Errors are only logged; when the error comes before this point, the timer is not
                // started.
                TSLog4Net.Info("frmBuySoftware_btnBuy_Click", ex.Message);
            }
        }

        /// <summary>
        /// 定时发送请求注册码
        /// </summary>
        private void MTimer_Tick(object sender, EventArgs o)
        {
            try
            {
                List<string> listNewEncryptionTxt = new List<string>();
                //注册时连接服务器
                WebReference.WebRegister eweb = new WebReference.WebRegister();
                //构建soapheader部分
                WebReference.MySoapHeader myheader = new WebReference.MySoapHeader();
                myheader.UserName = "YOUR_SOAP_USER";
                myheader.PassWord = "YOUR_SOAP_PASSWORD";
                // The header's signature is the Md5 result of the user name and password.
                myheader.Signature = PubStaticFun.Md5(myheader.UserName, myheader.PassWord);
                //使用soapHeader认证
                eweb.MySoapHeaderValue = myheader;
                eweb.Url = RegisterConfig.GetWSServerAddress();

                DataTable dt = new DataTable();
                string ExceptionMessage;
                // A conversion or call failure here happens before the timer is stopped, so
                // polling goes on at the next tick.
                dt = eweb.GetEncryptionTxt(Convert.ToInt16(0), strSoftWareType, Convert.ToInt64(ProductUserFactoryID), Convert.ToInt64(TSFactoryAccountID), Convert.ToInt16(1), out ExceptionMessage);
                // A null or empty table means no registration yet, and the next tick asks again.
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Stopped before the rows are handled so that no further poll fires meanwhile.
                    // A later exception in this block leaves it stopped.
                    MTimer.Stop();
                    this.MTimer.Enabled = false;
                    foreach (DataRow item in dt.Rows)
                    {
                        // Server strings are kept in row order, with duplicates.
                        listNewEncryptionTxt.Add(item["EncryptionTxt"].ToString());
                    }
                    // Yields true when the local file is missing or holds a different set of
                    // strings.
                    if (ContrastEncryptionTxt(System.Windows.Forms.Application.StartupPath + @"\DBModules.tsr", listNewEncryptionTxt))
                    {
                        // Reports to the server that the new data has been taken.
                        eweb.UpdateIsChange(Convert.ToInt16(0), strSoftWareType, Convert.ToInt64(ProductUserFactoryID), out ExceptionMessage);

                        // The old file is removed before WriteRegModuleInfos stores the new list.
                        if (File.Exists(System.Windows.Forms.Application.StartupPath + @"\DBModules.tsr"))
                            File.Delete(System.Windows.Forms.Application.StartupPath + @"\DBModules.tsr");

                        ZENROVIO.Setting.SettingHelper.WriteRegModuleInfos(listNewEncryptionTxt);

                        string strReStart="购买成功,请重软件！";
                        switch (eSoftWareType)
                        {
                            case ZENROVIO.Setting.eSoftWareType.RENVATOR:
                                strReStart="购买成功,请重启门窗管家软件！";
                                break;
                            case ZENROVIO.Setting.eSoftWareType.SOLRELIA:
                                strReStart="购买成功,请重启门窗大师傅软件！";
                                break;
                        }


                        TSLog4Net.ShowMessage(strReStart);
                        // The application exits so the new module data is read on the next start.
                        System.Windows.Forms.Application.Exit();
                    }
                    else
                    {
                        // The server data matches the local file, so polling resumes.
                        this.MTimer.Enabled = true;
                        this.MTimer.Start();
                    }

                }
            }
            catch (System.Exception ex)
            {
                TSLog4Net.Info("frmBuySoftware_MTimer_Tick", ex.Message);
            } //end try catch
        }

        private void btnClose_Click(object sender, EventArgs o)
        {
            try
            {
                this.Close();
            }
            catch (System.Exception ex)
            {
                TSLog4Net.ShowError(ex.Message);
            }
        }

        private void pnlMin_Click(object sender, EventArgs o)
        {
            try
            {
                this.WindowState = FormWindowState.Minimized;
            }
            catch (System.Exception ex)
            {
                TSLog4Net.Error(ex);
            }
        }

        /// <summary>
        /// 服务端的加密字符串和本地加密字符串的比较
        /// </summary>
        /// <param name="StartupPath">DBModules.tsr文件路径</param>
        /// <param name="listNewEncryptionTxt">服务端的加密字符串string列表</param>
        private bool ContrastEncryptionTxt(string StartupPath, List<string> listNewEncryptionTxt)
        {

            try
            {
                // A missing file counts as changed, so the server list gets installed.
                if (!System.IO.File.Exists(StartupPath))
                    return true;


                List<string> oldlistNewEncryptionTxt = new List<string>();
                //读取 DBModules.tsr文件中数据
                //使用StreamReader 如果字符不够，不补空格
                using (StreamReader objReader = new StreamReader(StartupPath, System.Text.Encoding.Default))
                {
                    string strErrorMsg = string.Empty;
                    // Reading stops at the first empty or whitespace-only line, or at the end of
                    // the file; lines after a blank line are ignored.
                    while (!string.IsNullOrWhiteSpace(strErrorMsg = objReader.ReadLine()))
                    {
                        // Local duplicates are dropped but server duplicates are not. For example,
                        // local A with server A,A gives counts 1 and 2, which counts as a change.
                        if (!oldlistNewEncryptionTxt.Contains(strErrorMsg))
                            oldlistNewEncryptionTxt.Add(strErrorMsg);
                    } // end while
                    objReader.Close();
                } // end using

                bool isChange = false;

                //先判断数量是否相同 不相同则改变
                if (oldlistNewEncryptionTxt.Count != listNewEncryptionTxt.Count)
                    isChange = true;
                else
                {
                    // With equal counts, any server string missing locally marks a change. Local
                    // A,B with server B,A gives false; with server A,C it gives true.
                    foreach (string item in listNewEncryptionTxt)
                    {
                        if (!oldlistNewEncryptionTxt.Contains(item))
                            isChange = true;
                    } // end foreach


                }

                TSLog4Net.Info("ContrastEncryptionTxt", isChange.ToString());
                return isChange;
            }
            catch (Exception ex)
            {
                TSLog4Net.Info("ContrastEncryptionTxt", ex.Message);
                // A read error reports no change, so the tick restarts the timer and tries again.
                return false;
            } //end try catch
        }

        private void pnlClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void pnlMin_Paint(object sender, PaintEventArgs e)
        {
            // Draws the minimize mark as a white bar 3 pixels high, inset 6 pixels from each side
            // and starting 10 pixels above the bottom. On the 25x26 panel that is the rectangle at
            // (6,16) sized 13x3.
            e.Graphics.FillRectangle(System.Drawing.Brushes.White, new Rectangle(6, this.pnlMin.Height - 10, this.pnlMin.Width - 12, 3));
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, and only when the
            // designer created one.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region WindowsForm 设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBuySoftware));
            this.lblMsg = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnBuy = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlMin = new System.Windows.Forms.Panel();
            this.pnlClose = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // lblMsg
            // 
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.Font = new System.Drawing.Font("宋体", 13F);
            this.lblMsg.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMsg.Location = new System.Drawing.Point(12, 98);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(504, 55);
            this.lblMsg.TabIndex = 0;
            this.lblMsg.Text = "";
            // 
            // btnClose
            // 
            this.btnClose.BackgroundImage = global::ZENROVIOWin.Properties.Resources.CancelButtonBackground;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("宋体", 10F);
            this.btnClose.Location = new System.Drawing.Point(404, 164);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(98, 27);
            this.btnClose.TabIndex = 55;
            this.btnClose.Text = "";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnBuy
            // 
            this.btnBuy.BackgroundImage = global::ZENROVIOWin.Properties.Resources.ButtonBackground;
            this.btnBuy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBuy.Font = new System.Drawing.Font("宋体", 11F);
            this.btnBuy.Location = new System.Drawing.Point(289, 164);
            this.btnBuy.Name = "btnBuy";
            this.btnBuy.Size = new System.Drawing.Size(98, 27);
            this.btnBuy.TabIndex = 54;
            this.btnBuy.Text = "";
            this.btnBuy.UseVisualStyleBackColor = true;
            this.btnBuy.Click += new System.EventHandler(this.btnBuy_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lblTitle.Location = new System.Drawing.Point(180, 20);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(159, 35);
            this.lblTitle.TabIndex = 56;
            this.lblTitle.Text = "软件到期";
            // 
            // pnlMin
            // 
            this.pnlMin.BackgroundImage = global::ZENROVIOWin.Properties.Resources.ButtonBackground;
            this.pnlMin.Location = new System.Drawing.Point(460, 0);
            this.pnlMin.Name = "pnlMin";
            this.pnlMin.Size = new System.Drawing.Size(25, 26);
            this.pnlMin.TabIndex = 58;
            this.pnlMin.Click += new System.EventHandler(this.pnlMin_Click);
            this.pnlMin.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlMin_Paint);
            // 
            // pnlClose
            // 
            this.pnlClose.BackgroundImage = global::ZENROVIOWin.Properties.Resources.CloseIcon;
            this.pnlClose.Location = new System.Drawing.Point(491, 0);
            this.pnlClose.Name = "pnlClose";
            this.pnlClose.Size = new System.Drawing.Size(25, 26);
            this.pnlClose.TabIndex = 57;
            this.pnlClose.Click += new System.EventHandler(this.pnlClose_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(528, 207);
            this.panel1.TabIndex = 59;
            // 
            // frmBuySoftware
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackgroundImage = global::ZENROVIOWin.Properties.Resources.ExpireBackground;
            this.ClientSize = new System.Drawing.Size(528, 207);
            this.Controls.Add(this.pnlMin);
            this.Controls.Add(this.pnlClose);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnBuy);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = global::ZENROVIOWin.Properties.Resources.AppIcon;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBuySoftware";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.Load += new System.EventHandler(this.frmBuySoftware_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region WindowsForm 设计器生成的变量

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 打开到期控件-lblMsg
        /// </summary>
        private System.Windows.Forms.Label lblMsg;

        /// <summary>
        /// 打开到期控件-btnClose
        /// </summary>
        private System.Windows.Forms.Button btnClose;

        /// <summary>
        /// 打开到期控件-btnBuy
        /// </summary>
        private System.Windows.Forms.Button btnBuy;

        /// <summary>
        /// 打开到期控件-lblTitle
        /// </summary>
        private System.Windows.Forms.Label lblTitle;

        /// <summary>
        /// 打开到期控件-pnlMin
        /// </summary>
        private System.Windows.Forms.Panel pnlMin;

        /// <summary>
        /// 打开到期控件-pnlClose
        /// </summary>
        private System.Windows.Forms.Panel pnlClose;

        /// <summary>
        /// 打开到期控件-panel1
        /// </summary>
        private System.Windows.Forms.Panel panel1;

        #endregion

    }
}
