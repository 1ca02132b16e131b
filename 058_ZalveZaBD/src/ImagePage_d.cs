/*
 * Shows one bill attachment as a picture and lets the user replace it on the server, delete it, or
 * save a copy locally. The constructor keeps the caller's StringDict in pageInit, and every server
 * call reads the attachment's bill ID, bill type and file name from it. PreShowPage runs
 * InitPageData, which fetches the attachment's content, loads it into picMain and then raises the
 * page-ready event. Each toolbar button fills a one-row "IN" DataTable from pageInit and sends it
 * through WSSynCaller.Execute with its own service code, and WinFunction.ParseDBReturn then
 * interprets the result.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

using CYSAREX.Data.Contants;

using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.Controls;
using ZalveZa.BaseType;
using ZalveZa.Styles;
using ZalveZa.Data;
using ZalveZa.AppConfig;
using ZalveZa.Helper;

namespace ZalveZa.BD
{
    /// <summary>
    /// 单据附件对应的图片编辑页面
    /// </summary>
    public class ImagePage_d : UIPageBase
    {
        private System.Windows.Forms.ToolStripButton btnUpdate;
        private System.Windows.Forms.ToolStripButton btnSavePic;
        private System.Windows.Forms.ToolStripButton btnClear;
        private System.Windows.Forms.ToolStripButton btnClose;
        /// <summary>
        /// Caller-supplied parameters read by the constructor, InitPageData and every button
        /// handler; keys used are ImageDefaultName, AccessoryBillID, AccessoryBillType and
        /// AccessoryFileName, and each must be present whenever its reader runs.
        /// </summary>
        private StringDict pageInit;
        /// <summary>
        /// Designer container; Dispose releases it when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Picture control holding the attachment; its Value4DBGet/Value4DBSet string is what
        /// travels to and from the server.
        /// </summary>
        private ZalveZa.UIControl.TSPicture picMain;
        private System.Windows.Forms.Panel pnlButton;
        /// <summary>
        /// Toolbar that the constructor fills with buttons through AddToolButton.
        /// </summary>
        protected ZalveZa.Controls.ERPToolStrip tsButton;

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pageParms">页面传递进来的参数，是包含若干数据项的StringDict类型值</param>
        public ImagePage_d(StringDict pageParms)
        {
            ReadyForInitControls();

            // InitializeComponent creates tsButton and picMain, so it has to run before
            // TSStyleChanged and the toolbar setup below, which dereference them.
            InitializeComponent();

            TSStyleChanged();

            pageInit = pageParms;

            DialogSizeAuto = true;
            this.BackColor = Color.White;
            this.Dock = DockStyle.Fill;

            if (tsButton != null)
            {
                // The render mode comes from the shared style sheet, so this toolbar draws like
                // the others in the application.
                tsButton.RenderMode = ZalveZa.Styles.Sheet.TSToolStripRenderMode;

                //添加内容
                AddToolButton("关闭", "btnClose", new EventHandler(BtnClose_Click));
                // Separators split the buttons into three groups: close; select and save-as; save
                // and delete.
                tsButton.Items.Add(new System.Windows.Forms.ToolStripSeparator());
                AddToolButton("选择图片", "btnBalanceCompute", new EventHandler(BtnSelect_Click));
                AddToolButton("另存图片", "btnUnSubmit", new EventHandler(btnSave_Click));
                tsButton.Items.Add(new System.Windows.Forms.ToolStripSeparator());
                AddToolButton("保存图片", "btnSave", new EventHandler(BtnUpdate_Click));
                AddToolButton("删除图片", "btnDelete", new EventHandler(BtnDelete_Click));
            }

            // These two lines run after InitializeComponent, so they override the designer's
            // values (which set both to true).
            picMain.DoubleClickViewPicture = false;
            picMain.LeftButton4Select = false;

            // The same name is used later by btnSave_Click, so the save-as dialog default and the
            // saved file match.
            string imageDefaultName = pageInit["ImageDefaultName"];
            picMain.SaveFileDefaultName = imageDefaultName;

            PageTitle = "";
        }

        /// <summary>
        /// 向工具栏添加按钮
        /// </summary>
        /// <param name="text">按钮文字</param>
        /// <param name="imageName">按钮图片名称</param>
        /// <param name="handler">点击事件</param>
        private void AddToolButton(string text, string imageName, EventHandler handler)
        {
            // The image is looked up in the style sheet by the key passed as imageName,
            // independent of the button's text.
            ToolStripItem item = tsButton.Items.Add(text, ZalveZa.Styles.Sheet.GetButtonImage(imageName), handler);
            item.ImageAlign = ContentAlignment.TopCenter;
            item.TextAlign = ContentAlignment.BottomCenter;
            item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            // With Overlay, image and text share one area; the TopCenter/BottomCenter alignments
            // above keep the image above the text.
            item.TextImageRelation = TextImageRelation.Overlay;
        }
        #endregion 构造函数
        #region 页面标题风格

        /// <summary>
        /// App风格改变
        /// </summary>
        /// <remarks>无</remarks>
        public override void TSStyleChanged()
        {
            // The base update runs first, then the toolbar background is repainted with the
            // application back colour from CustomStyle.
            base.TSStyleChanged();

            Color SheetBackColor = CustomStyle.ColorAppBack;

            tsButton.BackColor = SheetBackColor;
        }
        #endregion 页面标题风格        
        #region 按钮事件

        /// <summary>
        /// 删除单据附件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                #region 组装WS参数
                // The three pageInit values identify which attachment the server deletes.
                string BillID = pageInit["AccessoryBillID"];
                string BillType = pageInit["AccessoryBillType"];
                string FileName = pageInit["AccessoryFileName"];
                DataTable dtIn = new DataTable("IN");
                dtIn.Columns.Add("SessionID", typeof(long));
                dtIn.Columns.Add("LoginName", typeof(string));
                dtIn.Columns.Add("AccessoryBillID", typeof(long));
                // AllowDBNull lets a row exist with no bill type or file name in these columns.
                dtIn.Columns.Add("AccessoryBillType", typeof(int)).AllowDBNull = true;
                dtIn.Columns.Add("AccessoryFileName", typeof(string)).AllowDBNull = true;

                DataRow dtRow = dtIn.NewRow();
                dtRow["LoginName"] = Settings.LoginName;
                // The long and int columns convert the pageInit strings when assigned; a
                // non-numeric value throws here and lands in the catch below.
                dtRow["AccessoryBillID"] = BillID;
                dtRow["AccessoryBillType"] = BillType;
                dtRow["AccessoryFileName"] = FileName;

                dtIn.Rows.Add(dtRow);
                // AcceptChanges marks the row Unchanged instead of Added before it is sent.
                dtIn.AcceptChanges();

                // These locals are only outputs, but C# requires ref arguments to be assigned
                // first; engine starts at Local_Error and is overwritten by the call.
                int rtn = 0;
                CYSAREX.Data.Contants.enDataProxyError engine = CYSAREX.Data.Contants.enDataProxyError.Local_Error;
                string msg = "";
                int pageSize = 0;
                DataView dvOut = null;

                DataSet dsMsg = null;
                #endregion 组装WS参数

                //服务端处理
                WSSynCaller.Execute(49903, dtIn, "", ref dvOut, ref dsMsg, ref rtn, ref engine, ref msg, ref pageSize);
                //客户端异常处理

                WinFunction.ParseDBReturn(rtn, engine, msg);

                // The page closes only if Execute and ParseDBReturn return without throwing; any
                // exception skips Close and shows the full exception text instead.
                Close();
            }
            catch (Exception ex)
            {
                WinFunction.ShowNormalMessage(ex.ToString());
            }
        }
        /// <summary>
        /// 保存录入的单据附件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnUpdate_Click(object sender, EventArgs e)
        {
            // An empty string from the picture control stops the save before any server call is
            // made.
            if (picMain.Value4DBGet() == "")
            {
                WinFunction.ShowNormalMessage("请选择图片！");
                return;
            }
            
            try
            {
                #region 组装WS参数
                string BillID = pageInit["AccessoryBillID"];
                string BillType = pageInit["AccessoryBillType"];
                string FileName = pageInit["AccessoryFileName"];
                DataTable dtIn = new DataTable("IN");
                dtIn.Columns.Add("SessionID", typeof(long));
                dtIn.Columns.Add("LoginName", typeof(string));
                dtIn.Columns.Add("AccessoryBillID", typeof(long));
                dtIn.Columns.Add("AccessoryBillType", typeof(int)).AllowDBNull = true;
                dtIn.Columns.Add("AccessoryFileName", typeof(string)).AllowDBNull = true;
                // AccessoryDesc is always sent as an empty string; the picture's string form goes
                // into AccessoryContent.
                dtIn.Columns.Add("AccessoryDesc", typeof(string)).AllowDBNull = true;
                dtIn.Columns.Add("AccessoryContent", typeof(string)).AllowDBNull = true;

                DataRow dtRow = dtIn.NewRow();
                dtRow["LoginName"] = Settings.LoginName;
                dtRow["AccessoryBillID"] = BillID;
                dtRow["AccessoryBillType"] = BillType;
                dtRow["AccessoryFileName"] = FileName;
                dtRow["AccessoryDesc"] = "";
                dtRow["AccessoryContent"] = picMain.Value4DBGet();
                dtIn.Rows.Add(dtRow);
                dtIn.AcceptChanges();

                int rtn = 0;
                CYSAREX.Data.Contants.enDataProxyError engine = CYSAREX.Data.Contants.enDataProxyError.Local_Error;
                string msg = "";
                int pageSize = 0;
                DataView dvOut = null;

                DataSet dsMsg = null;
                #endregion 组装WS参数

                //服务端处理
                WSSynCaller.Execute(49904, dtIn, "", ref dvOut, ref dsMsg, ref rtn, ref engine, ref msg, ref pageSize);
                //客户端异常处理
                WinFunction.ParseDBReturn(rtn, engine, msg);
            }
            catch (Exception ex)
            {
                WinFunction.ShowNormalMessage(ex.ToString());
            }
        }
        
        /// <summary>
        /// 另存图片
        /// </summary>
        /// <param name="sender">参数说明略</param>
        /// <param name="e">参数说明略</param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                string picName = pageInit["ImageDefaultName"];
                // The file name comes from pageInit, not from whatever file was last loaded into
                // picMain.
                picMain.SaveFileWithName(picName);
            }
            catch (Exception ex)
            {
                WinFunction.ShowNormalMessage(ex.ToString());
            }
        }
        
        /// <summary>
        /// 选择图片
        /// </summary>
        /// <param name="sender">参数说明略</param>
        /// <param name="e">参数说明略</param>
        private void BtnSelect_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from LoadFile, including a failed or cancelled selection, is
                // replaced by a fixed prompt and its details are dropped.
                picMain.LoadFile();
            }
            catch (Exception)
            {
                WinFunction.ShowNormalMessage("请选择图片");
            }
        }
        

        /// <summary>
        /// 页面OnLoad
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                // FindForm returns the hosting form; if the page is not hosted yet it is null, the
                // property access throws and DealWithError handles it.
                Form frm = this.FindForm();
                // Making the host form resizable and maximizable works together with
                // ImagePage_d_SizeChanged, which refits the picture on each size change.
                frm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
                frm.MaximizeBox = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            
        }

        #endregion 按钮事件

        #region 页面初始化
        
        /// <summary>
        /// 页面预显示
        /// </summary>
        /// <remarks>无</remarks>
        public override void PreShowPage()
        {
            base.PreShowPage();
            // Data is loaded on every PreShowPage call, so showing the page again re-reads the
            // attachment from the server.
            InitPageData();
        }
        
        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitPageData()
        {
            //根据初始化参数连接服务器端获取数据更新页面
            string BillID = pageInit["AccessoryBillID"];
            string BillType = pageInit["AccessoryBillType"];
            string FileName = pageInit["AccessoryFileName"];
            int rtn = 0;
            CYSAREX.Data.Contants.enDataProxyError engine = CYSAREX.Data.Contants.enDataProxyError.Local_Error;
            string msg = "";
            // The filter is built by plain concatenation; for example BillID "12", BillType "3",
            // FileName "a" gives "AccessoryBillID= 12 and AccessoryBillType =3 and
            // AccessoryFileName = a".
            DataView dv = WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID= " + BillID + " and AccessoryBillType =" + BillType + " and AccessoryFileName = " + FileName, ref rtn, ref engine, ref msg);
            WinFunction.ParseDBReturn(rtn, engine, msg);

            string content = "";
            // Only the first returned row is used; with a null view or no rows, content stays
            // empty and an empty value is set on picMain.
            if (dv != null && dv.Table.Rows.Count > 0)
            {
                // TrimEnd with an empty char array removes trailing white space from the stored
                // content string.
                content = dv.Table.Rows[0]["AccessoryContent"].ToString().TrimEnd(new char[] { });
            }
            picMain.Value4DBSet(content);

            // ZoomFit runs after the content is set so the new image is scaled to the current
            // control size.
            picMain.ZoomFit();

            UIReadyEventArgs ValueToPage = new UIReadyEventArgs();
            // The page-ready event is raised only after the picture is loaded, and only if
            // ParseDBReturn above did not throw.
            OnPageReady(ValueToPage);
        }

        #endregion 页面初始化
                
        #region 关闭按钮事件
        /// <summary>
        /// 关闭按钮点击处理
        /// </summary>
        /// <param name="sender">无</param>
        /// <param name="e">无</param>
        /// <remarks>无</remarks>
        private void BtnClose_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion 关闭按钮事件

        /// <summary>
        /// 页面大小改变时图片自适应
        /// </summary>
        /// <param name="sender">无</param>
        /// <param name="e">无</param>
        private void ImagePage_d_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Wired to SizeChanged in InitializeComponent; each resize refits the picture, and
                // errors go to DealWithError.
                picMain.ZoomFit();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not from a finalizer
            // path.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.picMain = new ZalveZa.UIControl.TSPicture();
            this.pnlButton = new System.Windows.Forms.Panel();
            this.tsButton = new ZalveZa.Controls.ERPToolStrip();
            ((System.ComponentModel.ISupportInitialize)(this.picMain)).BeginInit();
            this.pnlButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // picMain
            // 
            this.picMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picMain.Image = null;
            this.picMain.LeftButton4Select = true;
            this.picMain.Location = new System.Drawing.Point(0, 46);
            this.picMain.Name = "picMain";
            this.picMain.Size = new System.Drawing.Size(600, 404);
            this.picMain.TabIndex = 0;
            this.picMain.TabStop = false;
            this.picMain.DoubleClickViewPicture = true;
            this.picMain.ZoomPercent = 100;
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.tsButton);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButton.Location = new System.Drawing.Point(0, 0);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(600, 40);
            this.pnlButton.TabIndex = 7;
            // 
            // tsButton
            // 
            this.tsButton.AutoSize = false;
            this.tsButton.Location = new System.Drawing.Point(0, 0);
            this.tsButton.Name = "tsButton";
            this.tsButton.Size = new System.Drawing.Size(600, 40);
            this.tsButton.TabIndex = 2;
            this.tsButton.Text = "toolStrip1";
            // 
            // ImagePage_d
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.picMain);
            this.Controls.Add(this.pnlButton);
            this.Name = "ImagePage_d";
            this.Size = new System.Drawing.Size(600, 450);
            this.SizeChanged += new System.EventHandler(this.ImagePage_d_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.picMain)).EndInit();
            this.pnlButton.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion 组件设计器生成的代码
    }
}
