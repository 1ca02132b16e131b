/*
 * Lets a user send a text message to a customer. On load, the message body and a customer ID are
 * filled from the invoice number passed in the page parameters. Picking a customer in the tree
 * selector looks that customer up and copies its mobile number into the phone box. The send button
 * packs the phone number, text, receiver type and name into a one-row table and hands it to a
 * back-end call. The constructor wires every handler after InitializeComponent, so the controls
 * must already exist, and each handler routes exceptions to WinFunction.DealWithError.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.ConfigData;
using ZalveZa.StyleResource;
using ZalveZa.PageCommon.HelperCenter;

namespace ZalveZa.BD
{
    /// <summary>
    /// 短信发送
    /// </summary>
    public class SMSSend : ZalveZa.UIBase.UIPageBase
    {
        #region 私有成员
        /// <summary>
        /// Stays 0 when the "InvoiceNo" key is missing or its value is blank; it is read only in
        /// OnLoad, where it is passed to GetSMS.
        /// </summary>
        private Int64 FInvoiceNo;
        private StringDict theParms;

        private IContainer components;
        private ERPToolStrip erpToolStrip1;
        private ToolStripButton btnClose;
        private ToolStripButton btnSend;
        private NCodeTreeSelEditor txtCustomerNCodeName;
        private TSEditor txtMobileNo;
        private TSEditor txtSMSDetail;
        #endregion

        #region 构造函数
        public SMSSend(StringDict pageParms)
        {
            InitializeComponent();
            DialogSizeAuto = true;

            theParms = pageParms;
            if (theParms.ContainsKey("InvoiceNo"))
            {
                // TrimEnd with an empty array strips trailing whitespace, so "  " becomes "" and
                // maps to "0", while "1234 " becomes 1234. A non-numeric value throws
                // FormatException out of the constructor, because this line is outside any try
                // block.
                FInvoiceNo = Convert.ToInt64((((theParms["InvoiceNo"].ToString()).TrimEnd(new char[] { })) == "" ? "0" : (theParms["InvoiceNo"].ToString()).TrimEnd(new char[] { })));
            }

            // Before the selector opens its prompt, NCodeClassID is set to "6" and TreeType to
            // "0". Existing keys are overwritten rather than added again, since Add would reject a
            // duplicate key.
            txtCustomerNCodeName.PromptParmsNeed += delegate(object sender, PromptParmsNeedArgs e)
            {
                try
                {
                    if (e.PageParms.ContainsKey("NCodeClassID"))
                    {
                        e.PageParms["NCodeClassID"] = "6";
                    }
                    else
                    {
                        e.PageParms.Add("NCodeClassID", "6");
                    }

                    if (e.PageParms.ContainsKey("TreeType"))
                    {
                        e.PageParms["TreeType"] = "0";
                    }
                    else
                    {
                        e.PageParms.Add("TreeType", "0");
                    }
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            };
            txtCustomerNCodeName.TextChanged += delegate(Object sender, EventArgs e)
            {
                try
                {
                    //拼出客户基础资料查询条件
                    string where;
                    where = "NCodeItemID = " + Convert.ToInt64(txtCustomerNCodeName.Value4DB.ToString() == "" ? "0" : txtCustomerNCodeName.Value4DB.ToString()).ToString();

                    DataView dvRev;
                    CYSAREX.Data.Contants.enDataProxyError errNo1 = default(CYSAREX.Data.Contants.enDataProxyError);

                    int Affected = 0;
                    string Msg = "";
                    // Calls GetOnePage with the fixed ID 31100 and the clause above; ParseDBReturn
                    // inspects the affected count, error code and message before the rows are
                    // read.
                    dvRev = WSSynCaller.GetOnePage(false, 31100,
                    where, ref Affected, ref errNo1, ref Msg);
                    WinFunction.ParseDBReturn(Affected, errNo1, Msg);

                    DataTable dtRev = dvRev.ToTable();

                    DataRow row;
                    // When no row matches, the phone box keeps its current text; when several
                    // match, only the first row is used.
                    if (dtRev.Rows.Count > 0)
                    {
                        row = dtRev.Rows[0];
                        txtMobileNo.Text = (row["MobilePhoneNo"].ToString()).TrimEnd(new char[] { });
                    }
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            };

            btnSend.Click += delegate
            {
                try
                {
                    CYSAREX.Data.Contants.enDataProxyError errNo = default(CYSAREX.Data.Contants.enDataProxyError);

                    string Msg = "";
                    int affectedNum = 0;
                    int resultNum = 0;

                    //拼出数据表格式，传给后台
                    DataTable SMSTable = new DataTable("IN");
                    SMSTable.Columns.Add("SessionID", typeof(Int64));
                    SMSTable.Columns.Add("LoginID", typeof(string));
                    SMSTable.Columns.Add("MobileMsgID", typeof(Int64));
                    SMSTable.Columns.Add("MsgReceiverType", typeof(Int32));
                    SMSTable.Columns.Add("MsgReceiverName", typeof(string));
                    SMSTable.Columns.Add("MobilePhoneNo", typeof(string));
                    SMSTable.Columns.Add("MobileMsgContent", typeof(string));
                    SMSTable.Columns.Add("MsgBookTime", typeof(DateTime));

                    DataRow row = SMSTable.NewRow();

                    row["MobilePhoneNo"] = txtMobileNo.Text;
                    row["MobileMsgContent"] = txtSMSDetail.Text;

                    row["MsgReceiverType"] = 2;
                    row["MsgReceiverName"] = txtCustomerNCodeName.Text;
                    SMSTable.Rows.Add(row);
                    // AcceptChanges moves the added row to the Unchanged state before the table is
                    // passed to Execute.
                    SMSTable.AcceptChanges();

                    DataView SMSView = null;
                    DataSet SMSSet = null;

                    ZalveZa.Data.WSSynCaller.Execute(1009807,
                                       SMSTable,
                                       "",
                                       ref SMSView,
                                       ref SMSSet,
                                       ref affectedNum,
                                       ref errNo, ref Msg, ref resultNum);
                    WinFunction.ParseDBReturn(affectedNum, errNo, Msg);

                    // The confirmation appears only after Execute and ParseDBReturn return
                    // normally; an exception from either skips it and goes to DealWithError.
                    WinFunction.ShowNormalMessage("等待系统后台发送！");
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            };

            btnClose.Click += delegate
            {
                try
                {
                    Close();
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            };

        }
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            Int64 iEmployelID = 0;
            String loginID;
            ERPToolStripDropDownButton theVideoButton;

            // The base load runs first, so the page is set up before the fields are filled and the
            // toolbar is extended.
            base.OnLoad(e);

            SetSMSContent theSMS = new SetSMSContent();
            iEmployelID = 0;

            //信息提示
            loginID = theSMS.GetSMS(FInvoiceNo, out iEmployelID);

            txtCustomerNCodeName.Value4DB = iEmployelID;
            txtSMSDetail.Text = loginID;

            //需要把电子录像的button条加上去
            theVideoButton = (ERPToolStripDropDownButton)VideoHelper.GetHelperButton(160300);    //电子录像
            // The button from VideoHelper is appended after the close and send buttons, so it sits
            // last on the toolbar.
            erpToolStrip1.Items.Add(theVideoButton);
        }

        #region 覆盖基类方法

        /// <summary>
        /// 界面准备完毕后触发
        /// </summary>
        public override void PreShowPage()
        {
            UIReadyEventArgs e;

            base.PreShowPage();

            //让页面完成准备,做一些前置处理
            e = new UIReadyEventArgs();

            // Raises the page-ready notification only after the base preparation has finished.
            this.OnPageReady(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The container is disposed only on an explicit Dispose call, not during
                // finalization, and the base class then releases its own resources.
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region 界面布局

        /// <summary>
        /// Builds the toolbar with its close and send buttons, the customer tree selector, the
        /// mobile number box and the multiline message box. Layout is suspended while properties
        /// are set and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SMSSend));
            this.erpToolStrip1 = new ERPToolStrip();
            this.btnClose = new ToolStripButton();
            this.btnSend = new ToolStripButton();
            this.txtCustomerNCodeName = new NCodeTreeSelEditor();
            this.txtMobileNo = new TSEditor();
            this.txtSMSDetail = new TSEditor();
            this.erpToolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // erpToolStrip1
            // 
            this.erpToolStrip1.Items.AddRange(new ToolStripItem[] {
            this.btnClose,
            this.btnSend});
            this.erpToolStrip1.Location = new Point(0, 0);
            this.erpToolStrip1.Name = "erpToolStrip1";
            this.erpToolStrip1.Size = new Size(502, 35);
            this.erpToolStrip1.TabIndex = 0;
            this.erpToolStrip1.Text = "erpToolStrip1";
            // 
            // btnClose
            // 
            this.btnClose.Image = (Image)resources.GetObject("btnClose.Image");
            this.btnClose.ImageTransparentColor = Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // btnSend
            // 
            this.btnSend.Image = (Image)resources.GetObject("btnSend.Image");
            this.btnSend.ImageAlign = ContentAlignment.TopCenter;
            this.btnSend.ImageTransparentColor = Color.Magenta;
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new Size(33, 32);
            this.btnSend.Text = "";
            this.btnSend.TextAlign = ContentAlignment.BottomCenter;
            this.btnSend.TextImageRelation = TextImageRelation.Overlay;
            // 
            // txtCustomerNCodeName
            // 
            this.txtCustomerNCodeName.CanBeEmpty = true;
            this.txtCustomerNCodeName.Caption = "";
            this.txtCustomerNCodeName.CodeColumnName = "NCode";
            this.txtCustomerNCodeName.fTVNCodeClassID = 1;
            this.txtCustomerNCodeName.IDColumnName = "NCodeItemID";
            this.txtCustomerNCodeName.IncludeNCodeForbidden = false;
            this.txtCustomerNCodeName.Location = new Point(29, 61);
            this.txtCustomerNCodeName.Name = "txtCustomerNCodeName";
            this.txtCustomerNCodeName.NCodeClassID = 0;
            this.txtCustomerNCodeName.PopupManageButtonVisible = true;
            this.txtCustomerNCodeName.PromptBizObjID = 10003;
            this.txtCustomerNCodeName.PromptButtonType = enPromptButtonType.Tree;
            this.txtCustomerNCodeName.ResetInputPromptDataNextTime = false;
            this.txtCustomerNCodeName.SelectionStart = 0;
            this.txtCustomerNCodeName.Size = new Size(199, 23);
            this.txtCustomerNCodeName.TabIndex = 1;
            this.txtCustomerNCodeName.Text = "";
            this.txtCustomerNCodeName.TextColumnName = "NCodeName";
            // 
            // txtMobileNo
            // 
            this.txtMobileNo.Caption = "";
            this.txtMobileNo.IncludeNCodeForbidden = false;
            this.txtMobileNo.Location = new Point(261, 60);
            this.txtMobileNo.Name = "txtMobileNo";
            this.txtMobileNo.NCodeClassID = 0;
            this.txtMobileNo.PromptBizObjID = 0;
            this.txtMobileNo.ResetInputPromptDataNextTime = false;
            this.txtMobileNo.SelectionStart = 0;
            this.txtMobileNo.Size = new Size(199, 23);
            this.txtMobileNo.TabIndex = 2;
            this.txtMobileNo.Text = "";
            this.txtMobileNo.TSValueType = enTSTextBoxValueType.String;
            this.txtMobileNo.ValueMember = enTSTextBoxMemberType.Text;
            // 
            // txtSMSDetail
            // 
            this.txtSMSDetail.Caption = "";
            this.txtSMSDetail.IncludeNCodeForbidden = false;
            this.txtSMSDetail.Location = new Point(29, 90);
            this.txtSMSDetail.Multiline = true;
            this.txtSMSDetail.Name = "txtSMSDetail";
            this.txtSMSDetail.NCodeClassID = 0;
            this.txtSMSDetail.PromptBizObjID = 0;
            this.txtSMSDetail.ResetInputPromptDataNextTime = false;
            this.txtSMSDetail.SelectionStart = 0;
            this.txtSMSDetail.Size = new Size(431, 158);
            this.txtSMSDetail.TabIndex = 3;
            this.txtSMSDetail.Text = "";
            // 
            // SMSSend
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.txtSMSDetail);
            this.Controls.Add(this.txtMobileNo);
            this.Controls.Add(this.txtCustomerNCodeName);
            this.Controls.Add(this.erpToolStrip1);
            this.Name = "SMSSend";
            this.Size = new Size(502, 272);
            this.erpToolStrip1.ResumeLayout(false);
            this.erpToolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
