/*
 * A WinForms page for one sales-order detail item. The constructor reads the page parameters to
 * set the modify state and the layout, wires two timers, link and load handlers, and fixes the
 * page height that OnLoad later passes on with the parent form. Once the page is loaded, F2, F3
 * and F4 pressed anywhere on the parent form trigger its toolbar buttons. Accessory images are
 * stored and read per bill ID and accessory file name, and a door BOM structure is looked up from
 * an invoice detail ID with a direct SQL query.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.SM.ModifyBill;
using System.Drawing;
using ZalveZa.SM.ParmModule;
using ZalveZa.Data;
using ZalveZa.UIBase_Perm;
using ZalveZa.AppShop;
using CYSAREX.Data.Contants;

namespace ZalveZa.SM
{
    public partial class SMSalesOrderDetailChildItem_b : UIPageBase
    {
        TSBillParmPanelEx ptbpBillParmPanal;
        private Controls.TSChooseItem ptctcDoorTool;
        /// <summary>
        /// The parameter dictionary handed to the constructor; its keys are read only while the
        /// constructor runs.
        /// </summary>
        private StringDict pdctParms;
        private Int64 plngItemNCodeID;
        private DataView pdvwBillDetail;
        /// <summary> 修改状态 </summary>
        ModifyStatus penumModifyStatus;
        /// <summary>
        /// False unless the "ModifyMode" parameter is present; then it is parsed as an integer
        /// first, so "0" gives false and any other number, such as "2", gives true.
        /// </summary>
        private bool pblnModifyMode;
        private DataTable mdtTGCacheConfigData;
        private DataTable mdtStrokeCacheTable;
        private int pintState1;
        private int pintState2;
        private int pintState3;
        private bool pblnFlag1;
        private bool pblnFlag2;
        private long plngValue1;
        private long plngValue2;
        private int pintState4;
        private bool pblnFlag3;
        private long plngValue3;
        /// <summary>
        /// Stays 0 unless a non-empty "PreferenceBill" parameter is given; 5 shows the extra
        /// panels.
        /// </summary>
        private int pintPreferenceBill;
        private DataTable pdtTable1;
        private long plngValue4;
        private long plngValue5;
        private long plngValue6;
        private long plngValue7;
        /// <summary>
        /// The page height taken at the end of the constructor, after any 140-pixel reduction, and
        /// passed on in OnLoad.
        /// </summary>
        private int pintPageHeight;
        private DataTable pdtTable2;
        private string pstrText1;
        private float pfltValue1;
        private float pfltValue2;
        private float pfltValue3;
        private float pfltValue4;
        private System.Windows.Forms.Timer ptmrTimer1;
        private System.Windows.Forms.Timer ptmrTimer2;
        private string pstrText2;
        private string pstrText3;
        private string pstrText4;
        private string pstrText5;
        public DataRow DRUnSaveDetailInfo;
        private long plngValue8;

        private SLDraw.SLDrawItemDisplay sldDrawItemDisplay;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private ZalveZa.Controls.ERPToolButtonPerm btnBillBlue;
        private ZalveZa.Controls.ERPToolButtonPerm btnBillRed;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private ZalveZa.Controls.ERPToolButtonPerm toolButton1;
        private ZalveZa.Controls.ERPToolButtonPerm btnSave;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel2;
        private ZalveZa.UIControl.TSPicture tspPicture1;
        private System.Windows.Forms.GroupBox groupBox1;
        private ZalveZa.Controls.ERPToolButtonPerm btnClose;
        private Controls.TSItemInfo tsItemInfo;
        private ZalveZa.Controls.ERPToolButtonPerm toolButton2;
        private ZalveZa.Controls.ERPToolButtonPerm toolButton3;
        private ZalveZa.Controls.ERPToolButtonPerm toolButton4;
        private ZalveZa.Controls.ERPToolButtonPerm toolButton5;
        private ZalveZa.Controls.ERPToolButtonPerm toolButton6;
        private ZalveZa.Controls.ERPToolButtonPerm toolButton7;
        private ZalveZa.Controls.ERPToolButtonPerm toolButton8;
        private ZalveZa.Controls.ERPToolButtonPerm toolButton9;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private ZalveZa.Controls.ERPToolButtonPerm btnF4Action;
        private System.Windows.Forms.GroupBox groupBox2;
        private ZalveZa.UIControl.TSPicture tspPicture2;
        private System.Windows.Forms.Splitter splitter2;
        private ZalveZa.Controls.ERPToolButtonPerm toolButton11;
        private ModifyBillProcessInfo modifyBillProcessInfo;
        private ZalveZa.Controls.ERPToolButtonPerm toolButton12;
        private ZalveZa.Controls.ERPToolButtonPerm toolButton13;
        private ZalveZa.Controls.ERPToolButtonPerm toolButton14;
        private ZalveZa.Controls.ERPToolButtonPerm toolButton15;
        private ZalveZa.Controls.ERPToolButtonPerm toolButton16;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private ZalveZa.Controls.ERPToolButtonPerm toolButton17;
        private ZalveZa.Controls.TSEditor tsEditor;
        private ZalveZa.Controls.ERPToolButtonPerm btnF3Action;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private ZalveZa.Controls.ERPToolButtonPerm toolButton18;
        private ZalveZa.Controls.ERPToolButtonPerm toolButton19;
        private ZalveZa.Controls.ERPToolButtonPerm toolButton20;
        private ZalveZa.Controls.ERPToolButtonPerm toolButton21;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.GroupBox groupBox5;
        private ZalveZa.Controls.TSDataGridViewExt tsDataGridView1;
        protected ZalveZa.Controls.ERPToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;

        #region 构造函数
        public SMSalesOrderDetailChildItem_b(StringDict pageParms)
            : base()
        {
            nls();
            pstrText1 = "";
            pstrText2 = "";
            pstrText3 = "";
            pstrText4 = "";
            pstrText5 = "";
            nlt(this);
            nlr();

            // A Forms timer starts disabled; PreShowPage enables this 100 ms one, whose ticks go
            // to niq.
            ptmrTimer1 = new System.Windows.Forms.Timer();
            ptmrTimer1.Interval = 100;
            ptmrTimer1.Tick += new EventHandler(niq);
            // A 10 ms timer whose ticks go to njg; the constructor leaves it disabled.
            ptmrTimer2 = new System.Windows.Forms.Timer();
            ptmrTimer2.Interval = 10;
            ptmrTimer2.Tick += new EventHandler(njg);

            // Made with the toolbar and code 10001 but never stored, so any effect comes from its
            // constructor alone.
            new PerformVerifyPermission(toolStrip1, 10001);

            pdctParms = pageParms;
            penumModifyStatus = ModifyStatus.None;
            pblnModifyMode = false;
            pblnFlag2 = false;
            // Each parameter is optional; when a key is absent, the default set just above stays
            // in place.
            if (pdctParms.ContainsKey("BillModifyStatus"))
            {
                penumModifyStatus = nlw(pdctParms["BillModifyStatus"]);
            }
            if (pdctParms.ContainsKey("ModifyMode"))
            {
                // Convert.ToInt32 throws FormatException on text such as "true", so this parameter
                // must be numeric.
                pblnModifyMode = Convert.ToBoolean(Convert.ToInt32(pdctParms["ModifyMode"]));
            }
            // The empty-string check skips the conversion; any other non-numeric value still
            // throws here.
            if (pdctParms.ContainsKey("PreferenceBill") && pdctParms["PreferenceBill"] != "")
            {
                pintPreferenceBill = Convert.ToInt32(pdctParms["PreferenceBill"]);
            }

            // Value 5 gives the third table row 230 pixels and shows both panels; any other value
            // collapses the row to 0 and shortens the page, e.g. from 600 to 460 pixels.
            if (pintPreferenceBill == 5)
            {
                panel4.Visible = true;
                panel5.Visible = true;
                nlh();
                tableLayoutPanel1.RowStyles[2].Height = 230f;
            }
            else
            {
                panel4.Visible = false;
                panel5.Visible = false;
                tableLayoutPanel1.RowStyles[2].Height = 0f;
                this.Height = this.Height - 140;
            }

            btnSave.Image = nmh("btnSave");
            btnClose.Image = nmh("btnClose");
            btnBillBlue.Image = nmh("btnBillBlue");
            btnBillRed.Image = nmh("btnBillRed");
            tsItemInfo.Dock = DockStyle.Fill;
            nmk(this);
            // Width follows the primary screen's working area, e.g. 1920 gives 1890 pixels.
            this.Width = Screen.PrimaryScreen.WorkingArea.Width - 30;
            nmo(this, false);
            linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(nja);
            this.Load += new EventHandler(SMSalesOrderDetailChildItem_b_Load);
            nmr(modifyBillProcessInfo, new EventHandler(nkp));
            // The blue and red bill buttons get their images above but stay hidden.
            btnBillBlue.Visible = false;
            btnBillRed.Visible = false;
            nks();

            // This compares the raw string, so "06" sets pintPreferenceBill to 6 but does not show
            // the extra button; only exactly "6" does.
            if (pdctParms.ContainsKey("PreferenceBill") && pdctParms["PreferenceBill"] == "6")
            {
                toolStripButton1.Image = nmu("MenuIcon386");
                toolStripButton1.Click += new EventHandler(nlc);
                toolStripButton1.Visible = true;
            }

            modifyBillProcessInfo.Visible = false;
            // Read only after the height changes above, so OnLoad receives the final height.
            pintPageHeight = this.Height;

            // The two buttons are passed through nmy only when web registration is required and
            // automatic calculation permission is off.
            if (ZalveZa.AppConfig.Settings.NeedWebRegister
                && !ApplicationPermission.RENVATORGreen_AutoCalculate)
            {
                nmy(toolButton3, nmx());
                nmy(toolButton4, nmx());
            }
        }
        #endregion

        #region 配置控件资源
        private void SMSalesOrderDetailChildItem_b_Load(object sender, EventArgs e)
        {
            try
            {
                // A direct cast: if the parent is a control other than a Form,
                // InvalidCastException is thrown and goes to the handler below; a null parent
                // skips the key hookup.
                Form parentForm = (Form)this.Parent;
                if (parentForm != null)
                {
                    // KeyPreview lets the form see key presses before the focused control, so the
                    // shortcuts work wherever the focus is.
                    parentForm.KeyPreview = true;
                    parentForm.KeyDown
                        += new KeyEventHandler(ParentForm_KeyDown);
                }
                // The button is hidden when the simple-bill mode is on.
                toolButton21.Visible = !ApplicationPermission.App_SimpleBill;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }
        #endregion

        #region 属性

        public ZalveZa.Controls.ERPToolStrip TSToolStrip
        {
            get
            {
                return toolStrip1;
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// F2 clicks Save without checking Enabled, while F3 and F4 click their buttons only when
        /// enabled; other keys are ignored, and e.Handled is never set, so the key still reaches
        /// the focused control.
        /// </summary>
        private void ParentForm_KeyDown(object sender,
                                        KeyEventArgs e)
        {
            try
            {
                Keys lnumKeys = e.KeyCode;
                switch (lnumKeys)
                {
                    case Keys.F2:
                        btnSave.PerformClick();
                        break;
                    case Keys.F3:
                        if (btnF3Action.Enabled)
                        {
                            btnF3Action.PerformClick();
                        }
                        break;
                    case Keys.F4:
                        if (btnF4Action.Enabled)
                        {
                            btnF4Action.PerformClick();
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }

        /// <summary>
        /// 改变Style
        /// </summary>
        public override void TSStyleChanged()
        {
            // Once nni has run, the toolbar and the page get the same colour from nnj.
            nni(this);
            Color lclrBackColor = nnj();
            this.toolStrip1.BackColor = lclrBackColor;
            this.BackColor = lclrBackColor;
        }

        /// <summary>
        /// 加载前准备
        /// </summary>
        public override void PreShowPage()
        {
            // The 100 ms timer is started before the other preparation calls, and the ready event
            // goes out last with new empty arguments.
            ptmrTimer1.Enabled = true;
            nkc();
            nnn(this);
            UIReadyEventArgs e = new UIReadyEventArgs();
            nno(this, e);
        }

        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first; the height is passed on only when a parent form exists and
            // the page is not in the designer.
            base.OnLoad(e);
            if (this.ParentForm != null && !this.DesignMode)
            {
                nns(this.ParentForm, pintPageHeight);
            }
        }

        private void SaveAccessoryFile3(long lngBillID, string strImage)
        {
            // Only strings longer than 307200 characters go through nnu, nnv with 500 and nnw, and
            // the picture then shows the reduced string; shorter or empty strings are saved
            // unchanged. A null string throws NullReferenceException at Length.
            if (strImage != "" && strImage.Length > 307200)
            {
                strImage = (string)nnw(nnv(nnu(strImage), 500));
                nnx(tspPicture1, strImage);
            }
            nny(lngBillID, strImage, "3", true);
        }

        /// <summary>
        /// Reads the BOM door header linked to the detail's item through ItemNCodeID and uses only
        /// the first row; a null or non-positive ID skips the display and nkv. The image is saved
        /// as accessory "4" whether or not a BOM row was found.
        /// </summary>
        private void SaveBomDoorStruct(long lngInvoiceDetailID, Image imgDoor)
        {
            int lintRecordCount = 0;
            enDataProxyError lenmError = enDataProxyError.None;
            string lstrErrorMsg = "";
            int lintTotalCount = 0;
            // The detail ID is a long joined into the SQL text, e.g. 42 gives "where
            // d.InvoiceDetailID = 42".
            DataView dv = WSSynCaller.DirectQuery(@"
select h.BOMDoorStructHeaderID
from SMInvoiceDetail d
    inner join dbo.MMBOMDoorHeader h on
        h.ItemNCodeID = d.ItemNCodeID
where d.InvoiceDetailID = " + lngInvoiceDetailID, "",
                ref lintRecordCount, ref lenmError, ref lstrErrorMsg, ref lintTotalCount);
            if (dv.Count > 0)
            {
                DataRowView xdr = dv[0];
                if (xdr["BOMDoorStructHeaderID"] != System.DBNull.Value
                    && Convert.ToInt64(xdr["BOMDoorStructHeaderID"]) > 0)
                {
                    Int64 intBOMID = Convert.ToInt64(xdr["BOMDoorStructHeaderID"]);
                    if (intBOMID > 0)
                    {
                        noe(sldDrawItemDisplay, intBOMID);
                        nkv(intBOMID);
                    }
                }
            }

            if (imgDoor != null)
            {
                Byte[] lbytImages = (Byte[])nof(imgDoor);
                nog(lngInvoiceDetailID, lbytImages, "4", true);
            }
        }

        /// <summary>
        /// ID 0 clears the picture without a query; otherwise file "3" is loaded, and any display
        /// error resets the control with ReadImage(null).
        /// </summary>
        private void ShowAccessoryFile3(long lngBillID)
        {
            String lstrDefault;
            if (lngBillID == 0)
            {
                nnx(tspPicture1, "");
                return;
            }
            // Null when no accessory row matches; it still goes to nnx.
            lstrDefault = this.GetAccessoryDataFromID(lngBillID, "3");

            try
            {
                nnx(tspPicture1, lstrDefault);
                this.tspPicture1.RefreshPic();
            }
            catch (Exception)
            {
                this.tspPicture1.ReadImage(null);
            }
        }

        /// <summary>
        /// Builds a filter on bill ID, a bill type fixed at 0, and file name, then reads one page
        /// of data source 49802. Quotes in the name are doubled, so a'b becomes 'a''b', and a null
        /// name matches ''. nok gets the count and error details before the result is used.
        /// </summary>
        public string GetAccessoryDataFromID(long lngAccessoryID, string strAccessoryFileName)
        {
            byte lbytBillType = 0;
            int lintRecordCount = 0;
            enDataProxyError lenmError = enDataProxyError.None;
            string lstrErrorMsg = "";
            DataView ldvwAccessory = WSSynCaller.GetOnePage(false, 49802,
                "AccessoryBillID= " + lngAccessoryID
                + " and AccessoryBillType =" + lbytBillType
                + " and AccessoryFileName = '" + (strAccessoryFileName ?? "").Replace("'", "''") + "'",
                ref lintRecordCount, ref lenmError, ref lstrErrorMsg);
            nok(lintRecordCount, lenmError, lstrErrorMsg);
            if (ldvwAccessory.Count == 0)
            {
                // Null here tells callers that nothing is stored for this ID and name.
                return null;
            }
            // Only the first matching row is read; a DBNull content gives an empty string.
            return ldvwAccessory[0]["AccessoryContent"].ToString();
        }

        private void SaveAccessoryFile2(long lngBillID, string strImage)
        {
            // Uses the same 307200-character limit and reduction as SaveAccessoryFile3; only the
            // accessory file name passed on ("2" here, "3" there) and the picture control differ.
            if (strImage != "" && strImage.Length > 307200)
            {
                strImage = (string)nnw(nnv(nnu(strImage), 500));
                nnx(tspPicture2, strImage);
            }
            nny(lngBillID, strImage, "2", true);
        }
        #endregion

        #region 控件事件
        /// <summary>
        /// Loads file "2" the same way ShowAccessoryFile3 loads "3", into the second picture
        /// control.
        /// </summary>
        private void ShowAccessoryFile2(long lngBillID)
        {
            String lstrDefault;
            if (lngBillID == 0)
            {
                nnx(tspPicture2, "");
                return;
            }
            lstrDefault = this.GetAccessoryDataFromID(lngBillID, "2");

            try
            {
                nnx(tspPicture2, lstrDefault);
                this.tspPicture2.RefreshPic();
            }
            catch (Exception)
            {
                this.tspPicture2.ReadImage(null);
            }
        }

        /// <summary>
        /// Reads accessory file "1" but shows it in tspPicture2, the control ShowAccessoryFile2
        /// also fills, so whichever runs last decides what it shows.
        /// </summary>
        private void ShowAccessoryFile1(long lngBillID)
        {
            String lstrDefault;
            if (lngBillID == 0)
            {
                nnx(tspPicture2, "");
                return;
            }
            lstrDefault = this.GetAccessoryDataFromID(lngBillID, "1");

            try
            {
                nnx(tspPicture2, lstrDefault);
                this.tspPicture2.RefreshPic();
            }
            catch (Exception)
            {
                this.tspPicture2.ReadImage(null);
            }
        }
        #endregion
    }
}
