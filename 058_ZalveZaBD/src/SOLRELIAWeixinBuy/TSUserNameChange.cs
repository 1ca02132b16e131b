/*
 * A Windows Forms dialog for changing a manager's mobile number. It loads the company name and the
 * current manager mobile into text boxes on load, and requests an SMS code for the number in the
 * current-phone box. It then sends the change to a web service only if the entered code and phone
 * match what was recorded. The two click handlers share mNewPhone and mChkCode, so the code button
 * must run before the confirm button can succeed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BD.WebReference;
using ZalveZa.UIBase;

namespace ZalveZa.BD.SOLRELIAWeixinBuy
{
    public partial class TSUserNameChange : Form
    {
        #region 成员变量
        /// <summary>
        /// 记录验证用手机号
        /// </summary>
        private string mNewPhone;

        /// <summary>
        /// 记录验证用手机校验码
        /// </summary>
        private string mChkCode;

        /// <summary>
        /// 验证手机是否验证通过
        /// </summary>
        private bool mErrPass = false;

        private System.ComponentModel.IContainer components = null;
        #endregion

        #region 事件处理
        /// <summary>
        /// 构造函数
        /// </summary>
        public TSUserNameChange()
        {
            TSUserNameChange.MySysBase();

            // Starting both as empty strings means confirm cannot match before a code is
            // requested, because the code box must be non-empty to get past its own check.
            mNewPhone = "";
            mChkCode  = "";

            //显示当前帐套背景
            ZalveZa.UIBase.TSBackgroundPaint.ShowBackGround(this);

            // The controls are created after the background call, so that call runs on the form
            // before any child control exists.
            InitializeComponent();
        }

        private void TSUserNameChange_Load(object sender, EventArgs e)
        {
            getData();
        }

        private void getData()
        {
            // Only the first row is read, and a null or empty table leaves both boxes blank for
            // the user to fill in.
            DataTable dt = ZENROVIO.SystemSZ.SysPara.GetTSComInfo();
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    textCompany.Text = dt.Rows[0]["TSCompany"].ToString();
                    txtThisPhone.Text = dt.Rows[0]["TSManagerMoblie"].ToString();
                }
            }
        }

        /// <summary>
        /// 用户身份认证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnIdentifyCode_Click(object sender, EventArgs e)
        {
            long txtMoblie = 0;
            try
            {
                // TrimEnd removes only trailing spaces, and the same trimmed text is later sent to
                // the service and compared in the confirm step.
                string nPhone = txtThisPhone.Text.ToString().TrimEnd();

                //判断负责人手机号是否输入正确
                if (nPhone == "")
                {
                    ZalveZaMessage.ShowMessageNoNO("请输入负责人手机号码");
                    return;
                }
                else
                {
                    if (long.TryParse(nPhone, out txtMoblie))
                    {
                        // The number must be above 10000000000 and at most 19999999999, so
                        // "13800000000" passes, while "10000000000" and a 12-digit value are
                        // rejected.
                        if (txtMoblie <= 10000000000 || txtMoblie > 19999999999)
                        {

                            ZalveZaMessage.ShowMessageNoNO("输入负责人手机号码不是有效的手机号码，请重新输入！");
                            return;
                        }
                    }
                    else
                    {
                        ZalveZaMessage.ShowMessageNoNO("输入负责人手机号码格式不正确，请重新输入！");
                        return;
                    }

                    ZENROVIOWin.ERPSystemAutoRegister.ERPAutoRegister erpAutoRegister = new ZENROVIOWin.ERPSystemAutoRegister.ERPAutoRegister();
                    erpAutoRegister.Url = "";
                    string StrResult;
                    string StrMessage;
                    // The code request is signed with the phone number alone, passing an empty
                    // string as the first signature argument, and it returns the code and a
                    // message through out parameters.
                    erpAutoRegister.GetMobliePhoneValidateCode(nPhone, ZENROVIOWin.ERPSystemAutoRegister.ERPAutoRegister.GetMySignature(string.Empty, nPhone), out StrResult, out StrMessage); ;
                    // A non-empty message is shown but does not end the handler, so the returned
                    // code is still stored and the "sent" notice still follows.
                    if (StrMessage != "")
                    {
                        ZalveZaMessage.ShowMessageNoNO(StrMessage);
                    }
                    // The server's returned code is kept in memory. The confirm step compares the
                    // user's entry with it locally instead of sending the entry back to the
                    // server.
                    mChkCode = StrResult.ToString().TrimEnd();
                    // The number is recorded as it stood when the code was requested. If the
                    // current-phone box is edited afterwards, confirm rejects the change until a
                    // new code is requested.
                    mNewPhone = txtThisPhone.Text.TrimEnd();
                    ZalveZaMessage.ShowMessageNoNO("手机验证码已发送,请留意手机短信！\n注意：该验证码当前界面有效。");
                    mErrPass = true;
                }
            }
            catch (Exception ex)
            {
                mErrPass = true;
                ZalveZaMessage.ShowMessageNoNO(ex.Message);
            }
        }

        /// <summary>
        /// 修改手机号码(点击'确定'按钮)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            string txtPhone, txtUserChkCode, txtPhone1;
            long txtMoblie;
            // The original number comes from the same box that the load step filled from the
            // stored manager mobile.
            txtPhone = txtThisPhone.Text.ToString().TrimEnd();
            txtPhone1 = txtUpdatePhone.Text.ToString().TrimEnd();
            txtUserChkCode = txtIdentifyCode.Text.ToString().TrimEnd();

            //判断是否输入原手机号
            if (txtPhone == "")
            {
                ZalveZaMessage.ShowMessageNoNO("请输入原手机号码");
                return;
            }

            //判断是否输入新手机号
            if (txtPhone1 == "")
            {
                ZalveZaMessage.ShowMessageNoNO("请输入新手机号码");
                return;
            }

            //判断是否输入手机校验码
            if (txtUserChkCode == "")
            {
                ZalveZaMessage.ShowMessageNoNO("请输入手机校验码");
                return;
            }

            //判断原手机号是否输入正确
            if (long.TryParse(txtPhone, out txtMoblie))
            {
                if (txtMoblie <= 10000000000 || txtMoblie > 19999999999)
                {

                    ZalveZaMessage.ShowMessageNoNO("输入原手机号码不是有效的手机号码，请重新输入！");
                    return;
                }
            }
            else
            {
                ZalveZaMessage.ShowMessageNoNO("输入原手机号码格式不正确，请重新输入！");
                return;
            }

            //判断新手机号是否输入正确
            if (long.TryParse(txtPhone1, out txtMoblie))
            {
                if (txtMoblie <= 10000000000 || txtMoblie > 19999999999)
                {

                    ZalveZaMessage.ShowMessageNoNO("输入新手机号码不是有效的手机号码，请重新输入！");
                    return;
                }
            }
            else
            {
                ZalveZaMessage.ShowMessageNoNO("输入新手机号码格式不正确，请重新输入！");
                return;
            }

            //判断注册短信验证码是否正确
            if (mChkCode != txtUserChkCode || mNewPhone != txtPhone)
            {
                ZalveZaMessage.ShowMessageNoNO("输入的手机验证码不正确！");
                return;
            }

            //发短信到服务器验证操作者的真实性
            WebReference.WebRegister w = new WebReference.WebRegister();
            // The service address is the base returned by getTestWeb with "WebRegister.asmx"
            // appended, so that base must end with a path separator.
            w.Url = ZalveZa.PERef1.PERef1Facetory.getTestWeb() + "WebRegister.asmx";
            WebReference.MySoapHeader myHeader = new WebReference.MySoapHeader();
            myHeader.UserName = "service_user";
            myHeader.PassWord = "<PASSWORD>";
            // The SOAP header carries the user name, the password and a signature computed from
            // the two, and it is attached to every call made through w.
            myHeader.Signature = WebRegister.GetMySignature(myHeader.UserName, myHeader.PassWord);
            w.MySoapHeaderValue = myHeader;
            WebRegister.GetMySignature(myHeader.UserName, myHeader.PassWord);
            string strServerResult = "";
            // ChangePhone returns false on refusal, and its out text is shown as the reason. On
            // success the dialog closes without the form reloading its data.
            if (!w.ChangePhone(txtPhone, txtPhone1, out strServerResult))
            {
                ZalveZaMessage.ShowMessageNoNO(strServerResult);
                return;
            }
            ZalveZaMessage.ShowMessageNoNO("变更成功");
            this.Close();
        }
        #endregion

        #region Dispose
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here, and base.Dispose must still run to
            // release the form's own handle and controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion


        #region 由设计器生成

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.textCompany = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtThisPhone = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.txtIdentifyCode = new System.Windows.Forms.TextBox();
            this.btnIdentifyCode = new System.Windows.Forms.Button();
            this.txtUpdatePhone = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnConfirm = new ZalveZa.CM.Controls.TSCMButton();
            this.SuspendLayout();
            // 
            // textCompany
            // 
            this.textCompany.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textCompany.Location = new System.Drawing.Point(117, 80);
            this.textCompany.Name = "textCompany";
            this.textCompany.Size = new System.Drawing.Size(232, 21);
            this.textCompany.TabIndex = 31;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(53, 82);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 27;
            this.label2.Text = "公司名称:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Location = new System.Drawing.Point(41, 156);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(71, 12);
            this.label14.TabIndex = 78;
            this.label14.Text = "手机检验码:";
            // 
            // txtThisPhone
            // 
            this.txtThisPhone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtThisPhone.Location = new System.Drawing.Point(117, 117);
            this.txtThisPhone.Name = "txtThisPhone";
            this.txtThisPhone.Size = new System.Drawing.Size(232, 21);
            this.txtThisPhone.TabIndex = 44;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(53, 119);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 12);
            this.label6.TabIndex = 43;
            this.label6.Text = "负责人 : ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(53, 194);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 79;
            this.label3.Text = "新手机号 :";
            // 
            // txtIdentifyCode
            // 
            this.txtIdentifyCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtIdentifyCode.Location = new System.Drawing.Point(117, 154);
            this.txtIdentifyCode.Name = "txtIdentifyCode";
            this.txtIdentifyCode.Size = new System.Drawing.Size(187, 21);
            this.txtIdentifyCode.TabIndex = 77;
            // 
            // btnIdentifyCode
            // 
            this.btnIdentifyCode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIdentifyCode.Location = new System.Drawing.Point(310, 154);
            this.btnIdentifyCode.Name = "btnIdentifyCode";
            this.btnIdentifyCode.Size = new System.Drawing.Size(39, 22);
            this.btnIdentifyCode.TabIndex = 76;
            this.btnIdentifyCode.Text = "....";
            this.btnIdentifyCode.UseVisualStyleBackColor = true;
            this.btnIdentifyCode.Click += new System.EventHandler(this.btnIdentifyCode_Click);
            // 
            // txtUpdatePhone
            // 
            this.txtUpdatePhone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUpdatePhone.Location = new System.Drawing.Point(117, 192);
            this.txtUpdatePhone.Name = "txtUpdatePhone";
            this.txtUpdatePhone.Size = new System.Drawing.Size(232, 21);
            this.txtUpdatePhone.TabIndex = 80;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("黑体", 12F);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(177)))), ((int)(((byte)(226)))));
            this.label1.Location = new System.Drawing.Point(156, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 16);
            this.label1.TabIndex = 42;
            this.label1.Text = "股东更换手机号";
            // 
            // btnConfirm
            // 
            this.btnConfirm.ButtonText = "";
            this.btnConfirm.Location = new System.Drawing.Point(117, 250);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(211, 26);
            this.btnConfirm.TabIndex = 81;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // TSUserNameChange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(446, 309);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.txtUpdatePhone);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.txtIdentifyCode);
            this.Controls.Add(this.btnIdentifyCode);
            this.Controls.Add(this.txtThisPhone);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textCompany);
            this.Controls.Add(this.label2);
            this.Name = "TSUserNameChange";
            this.Text = "";
            this.Load += new System.EventHandler(this.TSUserNameChange_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Designer-created controls; InitializeComponent assigns these, so they are null until the
        /// constructor has called it.
        /// </summary>
        private System.Windows.Forms.TextBox textCompany;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtThisPhone;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtUpdatePhone;
        private System.Windows.Forms.Button btnIdentifyCode;
        private System.Windows.Forms.TextBox txtIdentifyCode;
        private System.Windows.Forms.Label label1;
        private ZalveZa.CM.Controls.TSCMButton btnConfirm;
    }
}
