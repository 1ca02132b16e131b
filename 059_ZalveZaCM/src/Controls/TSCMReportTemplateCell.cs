/*
 * A card control that shows one report template: its name, a preview image and check boxes for
 * marking the template as used or for download. At construction it fills its controls from the
 * arguments and from server queries, and only then attaches the used-box and picture handlers.
 * Ticking the used box calls one stored procedure and stores the template id it returns. Unticking
 * calls another with that id and resets it to zero. In download mode it also shows a rename box
 * and an overwrite/rename mode list, and checks whether a report with the same name and type
 * already exists.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.CM.Args;
using ZalveZa.Helper;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;

namespace ZalveZa.CM.Controls
{
    public class TSCMReportTemplateCell : UserControl
    {
        #region 外部事件定义
        /// <summary>
        /// Raised only on a right mouse click on the preview picture, carrying the report id and
        /// the original name given to the constructor.
        /// </summary>
        public event TSCMReportInfoEventHandle OnRightClickReportInfo;
        #endregion

        private long _lReportInfoID;
        private byte[] _bytTemplateDataImage;
        /// <summary>
        /// Template id from the server; zero means no used template is recorded for this cell.
        /// </summary>
        private int _iReportTemplateID;
        private string _strReportInfoName;
        /// <summary>
        /// When true the cell is in download mode, which swaps the used box for the download box
        /// and shows the name and mode row.
        /// </summary>
        private bool _bIsDownloadCell;
        private string _strReportTypeName;
        /// <summary>
        /// Set only by InitControls or by callers; this control never resets it to false.
        /// </summary>
        private bool _bHasLocationTemplate;

        /// <summary>
        /// 是否被选中下载
        /// </summary>
        public bool SelecedDownload
        {
            get { return cbSelectDownload.Checked; }
            set { cbSelectDownload.Checked = value; }
        }
        /// <summary>
        /// 是否存在套打模板
        /// </summary>
        public bool HasLocationTemplate
        {
            get { return _bHasLocationTemplate; }
            set { _bHasLocationTemplate = value; }
        }

        /// <summary>
        /// 报表ID
        /// </summary>
        public long ReportInfoID
        {
            get { return _lReportInfoID; }
        }
        /// <summary>
        /// 该单元格中报表新名称
        /// </summary>
        public string NewReportInfoName
        {
            // In download mode the editor starts with the original report name, so this returns
            // that name until the user edits it.
            get { return txtLocationName.Value4DB.ToString(); }
        }
        public TSCMReportTemplateCell(long lReportInfoID, byte[] bytTemplateDataImage, string strReportInfoName, bool bIsDownloadCell,string strReportTypeName)
        {
            InitializeComponent();

            _lReportInfoID = lReportInfoID;
            _bytTemplateDataImage = bytTemplateDataImage;
            _strReportInfoName = strReportInfoName;
            _bIsDownloadCell = bIsDownloadCell;
            _strReportTypeName = strReportTypeName;
            // Runs before the handlers below are attached, so the used box being ticked from the
            // query result does not call the server.
            InitControls();
            cbSelectUsed.CheckedChanged += new System.EventHandler(this.cbSelectUsed_CheckedChanged);
            pbReportImage.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbReportImage_MouseClick);
        }

        private void pbReportImage_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Other buttons are ignored, and nothing happens when no handler is subscribed.
                if (e.Button == MouseButtons.Right)
                {
                    if (null != OnRightClickReportInfo)
                    {
                        TSCMReportInfoArgs args = new TSCMReportInfoArgs(_lReportInfoID, _strReportInfoName);
                        OnRightClickReportInfo(this, e, args);
                    }
                }
            }
            catch (Exception ex)
            {
                ex.DealWithError();
            }
        }
        private void cbSelectUsed_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbSelectUsed.Checked == true)
                {
                    // The fixed id 11054 must match the BizObjID filter in InitControls, or a cell
                    // ticked here would not show as ticked when the card is built again.
                    SetTemplateIsUsed(11054L, true);
                }
                else
                {
                    // Sends the id stored by the last SetTemplateIsUsed or by InitControls, which
                    // is zero if neither set it.
                    CancelTemplateUsed(_iReportTemplateID);
                }
            }
            catch (Exception ex)
            {
                ex.DealWithError();
            }
        }

        /// <summary>
        /// 该函数将使得服务器改变打印模板定义中IsDownloaded的值
        /// </summary>
        /// <param name="lBizObjID"></param>
        /// <param name="bIsDownloaded"></param>
        private void SetTemplateIsUsed(long lBizObjID, bool bIsDownloaded)
        {
            DataTable dtIn = new DataTable();
            DataRow drTmp = null;
            DataView dvRet = null;
            DataSet dtsPut = null;

            dtIn.Columns.Add("ReportTemplateID", typeof(long));
            dtIn.Columns.Add("ReportInfoID", typeof(long));
            dtIn.Columns.Add("BizObjID", typeof(long));
            dtIn.Columns.Add("MachineName", typeof(string));
            dtIn.Columns.Add("IsQueryPage", typeof(bool));
            drTmp = dtIn.NewRow();
            // Left null so the procedure assigns the template id, which it returns in the
            // @ReportTemplateID output.
            drTmp["ReportTemplateID"] = DBNull.Value;
            drTmp["ReportInfoID"] = _lReportInfoID;
            drTmp["BizObjID"] = lBizObjID;
            drTmp["MachineName"] = Environment.MachineName;
            // The bIsDownloaded argument is written to the IsQueryPage column.
            drTmp["IsQueryPage"] = bIsDownloaded;
            dtIn.Rows.Add(drTmp);

            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(37807, dtIn, ref dvRet, ref dtsPut);
            // The output is read from the first row of the first returned table; a null output
            // keeps the previously stored id.
            if (dtsPut.Tables[0].Rows[0]["@ReportTemplateID"] != DBNull.Value)
            {
                _iReportTemplateID = Convert.ToInt32(dtsPut.Tables[0].Rows[0]["@ReportTemplateID"]);
            }
        }

        /// <summary>
        /// 取消使用指定的打印模板
        /// </summary>
        /// <param name="iReportTemplateID"></param>
        private void CancelTemplateUsed(int iReportTemplateID)
        {
            DataView dv = null;
            DataSet dsPut = null;
            DataTable dtConst = new DataTable("IN");
            dtConst.Columns.Add("SessionID", typeof(long));
            dtConst.Columns.Add("LoginID", typeof(string));
            dtConst.Columns.Add("ReportTemplateID", typeof(int));
            DataRow drIn = dtConst.NewRow();
            drIn["ReportTemplateID"] = iReportTemplateID;
            dtConst.Rows.Add(drIn);
            dtConst.AcceptChanges();
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(37900, dtConst, ref dv, ref dsPut);
            // Cleared after the call, so a later untick without a new tick sends zero.
            _iReportTemplateID = 0;
        }

        /// <summary>
        /// 各控件数据源设置等
        /// </summary>
        private void InitControls()
        {
            // Download cells get a prefix on the label; the stored name itself is unchanged.
            lblReportInfoName.Text = _bIsDownloadCell ? "(已下载)" + _strReportInfoName : _strReportInfoName;
            // Without an image the designer's default picture stays in place.
            if (IsImage(_bytTemplateDataImage))
            {
                pbReportImage.Image = System.Drawing.Image.FromStream(new MemoryStream(_bytTemplateDataImage));
            }

            //控制是否选择已下载模板
            DataTable dtQuery = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL
                .ExecuteViewQuery(37901, "ReportInfoID=" + _lReportInfoID + " and BizObjID=11054").ToTable();
            // Only the first matching row is used for the template id.
            if (dtQuery.Rows.Count > 0)
            {
                cbSelectUsed.Checked = true;
                _iReportTemplateID = Convert.ToInt32(dtQuery.Rows[0]["ReportTemplateID"]);
            }
            if (_bIsDownloadCell)
            {
                cbSelectUsed.Visible = false;
                cbSelectDownload.Visible = true;
                pnlLocationName.Visible = true;
                txtLocationName.Value4DB = _strReportInfoName;
                // Any row returned means a report with the same name and type already exists.
                if (GetSpecifyReportData().Rows.Count > 0)
                {
                    HasLocationTemplate = true;
                }

                //设置下载模式下拉列表:覆盖  /  重命名
                DataView dv = new DataView();
                DataTable dtConst = new DataTable("Control");
                dtConst.Columns.Add("ConstValue", typeof(int));
                dtConst.Columns.Add("ConstText", typeof(string));
                DataRow drIn = dtConst.NewRow();
                drIn["ConstValue"] = 1;
                drIn["ConstText"] = "覆盖";
                dtConst.Rows.Add(drIn);
                drIn = dtConst.NewRow();
                drIn["ConstValue"] = 2;
                drIn["ConstText"] = "重命名";
                dtConst.Rows.Add(drIn);
                dtConst.AcceptChanges();
                dv.Table = dtConst;
                cbDownloadMode.DataSource = dv;
                cbDownloadMode.PopupManageButtonVisible = false;
                cbDownloadMode.ListColumns.Clear();
                cbDownloadMode.ListColumns.Add("ConstText");
                // Clears the shown text so no mode appears chosen at first.
                cbDownloadMode.SelectedText = "";
            }
        }
        /// <summary>
        /// 判断是否有图片
        /// </summary>
        /// <param name="byteArray"></param>
        /// <returns></returns>
        private bool IsImage(byte[] byteArray)
        {
            // Returns false only for an array of exactly one zero byte; any other array, including
            // an empty one, counts as an image.
            return !CompareBytes(byteArray,new byte[1]);
        }
        /// <summary>
        /// 判断两个byte数组是否相等
        /// </summary>
        /// <param name="a1"></param>
        /// <param name="a2"></param>
        /// <returns></returns>
        private bool CompareBytes(byte[] a1, byte[] a2)
        {
            // Different lengths are unequal without looking at content; for example {0} and {0,0}
            // return false here.
            if (a1.Length != a2.Length)
                return false;

            for (int i = 0; i < a1.Length; i++)
            {
                if (a1[i] != a2[i])
                    return false;
            }
            return true;
        }
        /// <summary>
        /// 按报表名称和报表类型名称查询报表信息
        /// </summary>
        /// <returns></returns>
        private DataTable GetSpecifyReportData()
        {
            DataTable dt;
            DataView dvWP;
            int iPut = 0;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyError = default(CYSAREX.Data.Contants.enDataProxyError);
            string strRet = "";
            int iRet = 0;
            // Single quotes in both names are doubled so each value stays within its SQL string
            // literal, e.g. O'Neil becomes O''Neil.
            dvWP = ZalveZa.Data.WSSynCaller.DirectQuery(string.Format(
@"
select 1 from BDReportInfo ri
inner join BDReportType rt on
    rt.ReportTypeID=ri.ReportTypeID
where ri.ReportInfoName = '{0}' and rt.ReportTypeName = '{1}'
", (_strReportInfoName ?? string.Empty).Replace("'", "''"), (_strReportTypeName ?? string.Empty).Replace("'", "''")), "", ref iRet, ref enDataProxyError, ref strRet, ref iPut) as DataView;
            // The result code, error kind and message are handed to ParseDBReturn before the
            // view's table is used.
            ZalveZa.Helper.WinFunction.ParseDBReturn(iRet, enDataProxyError, strRet);
            dt = dvWP.Table;
            return dt;
        }

        #region IDisposable 成员

        /// <summary>
        /// Disposes designer components when called from Dispose, then lets the base class release
        /// the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// Builds the layout: a title label and a hidden name/mode row docked at the top, the
        /// preview filling the rest, and a right-hand strip with the check boxes and a hidden price
        /// panel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TSCMReportTemplateCell));
            this.pnlAll = new System.Windows.Forms.Panel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlReportPic = new System.Windows.Forms.Panel();
            this.pbReportImage = new System.Windows.Forms.PictureBox();
            this.pnlControl = new System.Windows.Forms.Panel();
            this.cbSelectDownload = new System.Windows.Forms.CheckBox();
            this.pnlBuy = new System.Windows.Forms.Panel();
            this.lblPrice = new System.Windows.Forms.Label();
            this.bpBuy = new System.Windows.Forms.PictureBox();
            this.cbSelectUsed = new System.Windows.Forms.CheckBox();
            this.pnlLocationName = new System.Windows.Forms.Panel();
            this.cbDownloadMode = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtLocationName = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.lblReportInfoName = new System.Windows.Forms.Label();
            this.pnlAll.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlReportPic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbReportImage)).BeginInit();
            this.pnlControl.SuspendLayout();
            this.pnlBuy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bpBuy)).BeginInit();
            this.pnlLocationName.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlAll
            // 
            this.pnlAll.Controls.Add(this.pnlMain);
            this.pnlAll.Controls.Add(this.pnlLocationName);
            this.pnlAll.Controls.Add(this.lblReportInfoName);
            this.pnlAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAll.Location = new System.Drawing.Point(0, 0);
            this.pnlAll.Name = "pnlAll";
            this.pnlAll.Size = new System.Drawing.Size(380, 360);
            this.pnlAll.TabIndex = 0;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlReportPic);
            this.pnlMain.Controls.Add(this.pnlControl);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 53);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(380, 307);
            this.pnlMain.TabIndex = 4;
            // 
            // pnlReportPic
            // 
            this.pnlReportPic.Controls.Add(this.pbReportImage);
            this.pnlReportPic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlReportPic.Location = new System.Drawing.Point(0, 0);
            this.pnlReportPic.Name = "pnlReportPic";
            this.pnlReportPic.Size = new System.Drawing.Size(281, 307);
            this.pnlReportPic.TabIndex = 2;
            // 
            // pbReportImage
            // 
            this.pbReportImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbReportImage.Image = global::ZalveZa.Properties.Resources.ca();
            this.pbReportImage.Location = new System.Drawing.Point(0, 0);
            this.pbReportImage.Name = "pbReportImage";
            this.pbReportImage.Size = new System.Drawing.Size(281, 307);
            this.pbReportImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbReportImage.TabIndex = 0;
            this.pbReportImage.TabStop = false;
            // 
            // pnlControl
            // 
            this.pnlControl.Controls.Add(this.cbSelectDownload);
            this.pnlControl.Controls.Add(this.pnlBuy);
            this.pnlControl.Controls.Add(this.cbSelectUsed);
            this.pnlControl.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlControl.Location = new System.Drawing.Point(281, 0);
            this.pnlControl.Name = "pnlControl";
            this.pnlControl.Size = new System.Drawing.Size(99, 307);
            this.pnlControl.TabIndex = 3;
            // 
            // cbSelectDownload
            // 
            this.cbSelectDownload.AutoSize = true;
            this.cbSelectDownload.Location = new System.Drawing.Point(6, 37);
            this.cbSelectDownload.Name = "cbSelectDownload";
            this.cbSelectDownload.Size = new System.Drawing.Size(72, 16);
            this.cbSelectDownload.TabIndex = 2;
            this.cbSelectDownload.Text = "";
            this.cbSelectDownload.UseVisualStyleBackColor = true;
            this.cbSelectDownload.Visible = false;
            // 
            // pnlBuy
            // 
            this.pnlBuy.BackColor = System.Drawing.Color.FromArgb(244, 247, 252);
            this.pnlBuy.Controls.Add(this.lblPrice);
            this.pnlBuy.Controls.Add(this.bpBuy);
            this.pnlBuy.Location = new System.Drawing.Point(2, 81);
            this.pnlBuy.Name = "pnlBuy";
            this.pnlBuy.Size = new System.Drawing.Size(93, 66);
            this.pnlBuy.TabIndex = 1;
            this.pnlBuy.Visible = false;
            // 
            // lblPrice
            // 
            this.lblPrice.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPrice.Location = new System.Drawing.Point(0, 0);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(93, 23);
            this.lblPrice.TabIndex = 1;
            this.lblPrice.Text = "";
            this.lblPrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bpBuy
            // 
            this.bpBuy.Image = ((System.Drawing.Image)(resources.GetObject("bpBuy.Image")));
            this.bpBuy.Location = new System.Drawing.Point(1, 26);
            this.bpBuy.Name = "bpBuy";
            this.bpBuy.Size = new System.Drawing.Size(89, 37);
            this.bpBuy.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.bpBuy.TabIndex = 0;
            this.bpBuy.TabStop = false;
            // 
            // cbSelectUsed
            // 
            this.cbSelectUsed.AutoSize = true;
            this.cbSelectUsed.Location = new System.Drawing.Point(6, 59);
            this.cbSelectUsed.Name = "cbSelectUsed";
            this.cbSelectUsed.Size = new System.Drawing.Size(84, 16);
            this.cbSelectUsed.TabIndex = 0;
            this.cbSelectUsed.Text = "";
            this.cbSelectUsed.UseVisualStyleBackColor = true;
            // 
            // pnlLocationName
            // 
            this.pnlLocationName.Controls.Add(this.cbDownloadMode);
            this.pnlLocationName.Controls.Add(this.txtLocationName);
            this.pnlLocationName.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLocationName.Location = new System.Drawing.Point(0, 23);
            this.pnlLocationName.Name = "pnlLocationName";
            this.pnlLocationName.Size = new System.Drawing.Size(380, 30);
            this.pnlLocationName.TabIndex = 3;
            this.pnlLocationName.Visible = false;
            // 
            // cbDownloadMode
            // 
            this.cbDownloadMode.AlwaysPromptItemModel = false;
            this.cbDownloadMode.BackColor = System.Drawing.Color.White;
            this.cbDownloadMode.CaculateCanEdit = false;
            this.cbDownloadMode.CanBeEmpty = true;
            this.cbDownloadMode.Caption = "";
            this.cbDownloadMode.CaptionForeColor = System.Drawing.Color.Black;
            this.cbDownloadMode.fTVNCodeClassID = 0;
            this.cbDownloadMode.GetFocusMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.cbDownloadMode.IDColumnName = "ConstValue";
            this.cbDownloadMode.IncludeNCodeForbidden = false;
            this.cbDownloadMode.Location = new System.Drawing.Point(271, 6);
            this.cbDownloadMode.Name = "cbDownloadMode";
            this.cbDownloadMode.NCodeClassID = 0;
            this.cbDownloadMode.PromptBizObjID = 0;
            this.cbDownloadMode.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.DropDown;
            this.cbDownloadMode.ResetInputPromptDataNextTime = false;
            this.cbDownloadMode.SelectionStart = 0;
            this.cbDownloadMode.ShowImageBox = false;
            this.cbDownloadMode.Size = new System.Drawing.Size(105, 18);
            this.cbDownloadMode.TabIndex = 16;
            this.cbDownloadMode.Text = "";
            this.cbDownloadMode.TextColumnName = "ConstText";
            this.cbDownloadMode.TSEditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.cbDownloadMode.Visible = false;
            this.cbDownloadMode.WordWrap = true;
            // 
            // txtLocationName
            // 
            this.txtLocationName.AlwaysPromptItemModel = false;
            this.txtLocationName.BackColor = System.Drawing.Color.White;
            this.txtLocationName.CaculateCanEdit = false;
            this.txtLocationName.CanBeEmpty = true;
            this.txtLocationName.Caption = "";
            this.txtLocationName.CaptionForeColor = System.Drawing.Color.Black;
            this.txtLocationName.fTVNCodeClassID = 0;
            this.txtLocationName.IncludeNCodeForbidden = false;
            this.txtLocationName.Location = new System.Drawing.Point(6, 6);
            this.txtLocationName.Name = "txtLocationName";
            this.txtLocationName.NCodeClassID = 0;
            this.txtLocationName.PromptBizObjID = 0;
            this.txtLocationName.ResetInputPromptDataNextTime = false;
            this.txtLocationName.SelectionStart = 0;
            this.txtLocationName.ShowImageBox = false;
            this.txtLocationName.Size = new System.Drawing.Size(244, 18);
            this.txtLocationName.TabIndex = 15;
            this.txtLocationName.Text = "";
            this.txtLocationName.TSEditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtLocationName.WordWrap = true;
            // 
            // lblReportInfoName
            // 
            this.lblReportInfoName.BackColor = System.Drawing.Color.FromArgb(0, 143, 213);
            this.lblReportInfoName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblReportInfoName.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblReportInfoName.ForeColor = System.Drawing.Color.White;
            this.lblReportInfoName.Location = new System.Drawing.Point(0, 0);
            this.lblReportInfoName.Name = "lblReportInfoName";
            this.lblReportInfoName.Size = new System.Drawing.Size(380, 23);
            this.lblReportInfoName.TabIndex = 2;
            this.lblReportInfoName.Text = "";
            this.lblReportInfoName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TSCMReportTemplateCell
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnlAll);
            this.Name = "TSCMReportTemplateCell";
            this.Size = new System.Drawing.Size(380, 360);
            this.pnlAll.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlReportPic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbReportImage)).EndInit();
            this.pnlControl.ResumeLayout(false);
            this.pnlControl.PerformLayout();
            this.pnlBuy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bpBuy)).EndInit();
            this.pnlLocationName.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Holds designer components, disposed in Dispose when not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlAll;
        private System.Windows.Forms.Label lblReportInfoName;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlLocationName;
        private System.Windows.Forms.Panel pnlReportPic;
        private System.Windows.Forms.PictureBox pbReportImage;
        private System.Windows.Forms.Panel pnlControl;
        private System.Windows.Forms.Panel pnlBuy;
        private System.Windows.Forms.Label lblPrice;
        private System.Windows.Forms.PictureBox bpBuy;
        private System.Windows.Forms.CheckBox cbSelectUsed;
        private System.Windows.Forms.CheckBox cbSelectDownload;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtLocationName;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew cbDownloadMode;
    }
}
