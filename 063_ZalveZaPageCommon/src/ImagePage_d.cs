/*
 * Shows one stored image attachment, picked out by the bill ID, bill type and file name in the
 * page parameters, and lets an editor replace, save back or delete it. The constructor builds the
 * controls through GenericForm, adds the toolbar buttons with their handlers, and disables
 * selecting, saving and deleting unless the "Editor" parameter converts to true. PreShowPage calls
 * showImage, which queries through WSSynCaller.GetOnePage with a filter built from the three
 * identifiers, puts the first row's AccessoryContent into the picture control and raises page
 * ready. Save and delete each build a one-row "IN" DataTable from the same identifiers and send it
 * through WSSynCaller.Execute, and delete then closes the page. Every handler reads the tdm
 * dictionary stored by the constructor.
 */
using System;
using System.Windows.Forms;

namespace ZalveZa.PageCommon
{
    #region 类变量区

    /// <summary>
    /// 图片查看页面。
    /// </summary>
    public class ImagePage_d : ZalveZa.UIBase.UIPageBase
    {
        #region Fields

        /// <summary>
        /// Set once in the constructor and read by every handler; keys used are ImageDefaultName,
        /// Editor, AccessoryBillID, AccessoryBillType and AccessoryFileName.
        /// </summary>
        BaseType.StringDict tdm;  //页面级参数
        /// <summary>
        /// Created in GenericForm and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ZalveZa.UIControl.TSPicture picMain;
        private System.Windows.Forms.Panel pnlButton;
        protected ZalveZa.Controls.ERPToolStrip tsButton;

        #endregion

        #region 构造函数

        /// <summary>
        /// 默认构造函数。
        /// </summary>
        public ImagePage_d(ZalveZa.BaseType.StringDict pageParms)
        {
            // Must run first, because it creates picMain and tsButton, which every later line of
            // the constructor dereferences.
            GenericForm();

            ToolStripItem tbtnTurn, tbtnSave, tbtnDelete;

            string imgDefaultName;

            this.tdm = pageParms;

            this.DialogSizeAuto = true;

            this.BackColor = System.Drawing.Color.White;
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsButton.RenderMode = ZalveZa.Styles.Sheet.TSToolStripRenderMode;

            #region 自定义按钮
            // Items.Add(text, image, handler) returns the new item; each button gets the same
            // layout, image at top and text at bottom, overlaid. The resulting order is Close,
            // separator, Select, Save As, separator, Save, Delete.
            System.Windows.Forms.ToolStripItem tbtnClose = (ToolStripItem)tsButton.Items.Add("关闭",
                ZalveZa.Styles.Sheet.GetButtonImage("btnClose"),
                new System.EventHandler(tsBtnClose_Click));
            tbtnClose.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            tbtnClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            tbtnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            tbtnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;

            tsButton.Items.Add(new System.Windows.Forms.ToolStripSeparator());

            tbtnTurn = (ToolStripItem)tsButton.Items.Add("选择图片",
                ZalveZa.Styles.Sheet.GetButtonImage("btnBalanceCompute"),
                new System.EventHandler(tsBtnTurn_Click));
            tbtnTurn.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            tbtnTurn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            tbtnTurn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            tbtnTurn.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;

            // Not in the disabled set below, so Save As stays usable when the page is not in
            // editor mode.
            ToolStripItem tbtnUnSubmit = tsButton.Items.Add("另存图片",
                    ZalveZa.Styles.Sheet.GetButtonImage("btnUnSubmit"),
                    new System.EventHandler(tsBtnUnSubmit_Click));
            tbtnUnSubmit.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            tbtnUnSubmit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            tbtnUnSubmit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            tbtnUnSubmit.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;

            tsButton.Items.Add(new System.Windows.Forms.ToolStripSeparator());

            tbtnSave = tsButton.Items.Add("保存图片",
                ZalveZa.Styles.Sheet.GetButtonImage("btnSave"),
                new System.EventHandler(tsBtnSave_Click));
            tbtnSave.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            tbtnSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            tbtnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            tbtnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;

            tbtnDelete = tsButton.Items.Add("删除图片",
                ZalveZa.Styles.Sheet.GetButtonImage("btnDelete"),
                new System.EventHandler(tsBtnDelete_Click));
            tbtnDelete.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            tbtnDelete.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            tbtnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            tbtnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            #endregion

            // These override the true values set in GenericForm, so double-click viewing and
            // left-button selection are off on this page.
            this.picMain.DoubleClickViewPicture = false;
            this.picMain.LeftButton4Select = false;

            imgDefaultName = tdm["ImageDefaultName"];

            // The same key is read again at click time in tsBtnUnSubmit_Click.
            this.picMain.SaveFileDefaultName = imgDefaultName;

            this.PageTitle = "";

            // Convert.ToBoolean on a string accepts "True" or "False" in any case, returns false
            // for null and throws FormatException for other text; such an exception leaves the
            // constructor. Only Select, Save and Delete are disabled here; Close and Save As stay
            // enabled.
            if (!Convert.ToBoolean(tdm["Editor"]))
            {
                tbtnTurn.Enabled = false;
                tbtnDelete.Enabled = false;
                tbtnSave.Enabled = false;
            }
        }

        #endregion

        #region 类成员

        /// <summary>
        /// 图片查看页面-删除按钮Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsBtnDelete_Click(object sender, System.EventArgs e)
        {
            string accessoryBillType, accessoryName;

            try
            {
                string billId;

                // The three identifiers that also build the query filter in showImage.
                billId = tdm["AccessoryBillID"];
                accessoryBillType = tdm["AccessoryBillType"];
                accessoryName = tdm["AccessoryFileName"];

                //tdm存储页面级参数，parmRow存储查询所需的相关参数

                System.Data.DataTable tbInDataTable;
                // Column types matter: the string values from tdm are converted on assignment, so
                // a non-numeric bill ID or bill type throws ArgumentException, which the catch
                // below shows as a message.
                tbInDataTable = new System.Data.DataTable("IN");
                tbInDataTable.Columns.Add("SessionID", typeof(long));
                tbInDataTable.Columns.Add("LoginName", typeof(string));
                tbInDataTable.Columns.Add("AccessoryBillID", typeof(long));
                tbInDataTable.Columns.Add("AccessoryBillType", typeof(int)).AllowDBNull = true;
                tbInDataTable.Columns.Add("AccessoryFileName", typeof(string)).AllowDBNull = true;

                //创建保存查询参数的行

                System.Data.DataRow parmRow;
                parmRow = tbInDataTable.NewRow();
                parmRow["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;
                parmRow["AccessoryBillID"] = billId;
                parmRow["AccessoryBillType"] = accessoryBillType;
                parmRow["AccessoryFileName"] = accessoryName;

                tbInDataTable.Rows.Add(parmRow);
                // Marks the new row Unchanged before it is passed on.
                tbInDataTable.AcceptChanges();

                // These are filled by reference by Execute and then handed to ParseDBReturn.
                int mlngError = 0;
                CYSAREX.Data.Contants.enDataProxyError geWsError = default(CYSAREX.Data.Contants.enDataProxyError);
                string sError = "";

                int iSkip = 0;

                System.Data.DataView dvReturn = null;
                System.Data.DataSet dsIn = null;

                // Sends the parameter table as request 49903.
                ZalveZa.Data.WSSynCaller.Execute(49903, tbInDataTable, "", ref dvReturn, ref dsIn, ref mlngError, ref geWsError, ref sError, ref iSkip);
                ZalveZa.Helper.WinFunction.ParseDBReturn(mlngError, geWsError, sError);

                // Reached only if neither call above throws; any exception goes to the catch and
                // the page stays open.
                Close();

            }
            catch (Exception x)
            {
                ZalveZa.Helper.WinFunction.ShowNormalMessage(x.ToString());
            }
        }

        /// <summary>
        /// 图片查看页面-保存按钮Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsBtnSave_Click(object sender, System.EventArgs e)
        {
            string billId, accessoryBillType, accessoryName;

            try
            {
                // An empty picture value stops the save with a prompt and sends nothing; the value
                // is read again below for the request.
                if (picMain.Value4DBGet() == "")
                {
                    ZalveZa.Helper.WinFunction.ShowNormalMessage("请选择图片！");
                    return;
                }

                billId = tdm["AccessoryBillID"];
                accessoryBillType = tdm["AccessoryBillType"];
                accessoryName = tdm["AccessoryFileName"];

                // Checked again here even though the button is disabled for non-editors; when
                // false nothing is sent and no message appears.
                if (Convert.ToBoolean(tdm["Editor"]))
                {
                    //tdm存储页面级参数，parmRow存储查询所需的相关参数

                    System.Data.DataTable tbInDataTable;
                    tbInDataTable = new System.Data.DataTable("IN");
                    tbInDataTable.Columns.Add("SessionID", typeof(long));
                    tbInDataTable.Columns.Add("LoginName", typeof(string));
                    tbInDataTable.Columns.Add("AccessoryBillID", typeof(long));
                    tbInDataTable.Columns.Add("AccessoryBillType", typeof(int)).AllowDBNull = true;
                    tbInDataTable.Columns.Add("AccessoryFileName", typeof(string)).AllowDBNull = true;
                    // Two columns beyond those of the delete request: the description is always
                    // sent as an empty string and the content is the picture control's value.
                    tbInDataTable.Columns.Add("AccessoryDesc", typeof(string)).AllowDBNull = true;
                    tbInDataTable.Columns.Add("AccessoryContent", typeof(String)).AllowDBNull = true;

                    //创建保存查询参数的行

                    System.Data.DataRow parmRow;
                    parmRow = tbInDataTable.NewRow();
                    parmRow["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;
                    parmRow["AccessoryBillID"] = billId;
                    parmRow["AccessoryBillType"] = accessoryBillType;
                    parmRow["AccessoryFileName"] = accessoryName;

                    parmRow["AccessoryDesc"] = "";
                    parmRow["AccessoryContent"] = picMain.Value4DBGet();

                    tbInDataTable.Rows.Add(parmRow);
                    tbInDataTable.AcceptChanges();

                    int mlngError = 0;
                    CYSAREX.Data.Contants.enDataProxyError geWsError = default(CYSAREX.Data.Contants.enDataProxyError);
                    string sError = "";

                    int iSkip = 0;

                    System.Data.DataView dvReturn = null;
                    System.Data.DataSet dsIn = null;

                    // Sent as request 49904; unlike delete, the page stays open afterwards.
                    ZalveZa.Data.WSSynCaller.Execute(49904, tbInDataTable, "", ref dvReturn, ref dsIn, ref mlngError, ref geWsError, ref sError, ref iSkip);
                    ZalveZa.Helper.WinFunction.ParseDBReturn(mlngError, geWsError, sError);
                }

            }
            catch (Exception x)
            {
                ZalveZa.Helper.WinFunction.ShowNormalMessage(x.ToString());
            }
        }

        /// <summary>
        /// 图片查看页面-图片另存为Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsBtnUnSubmit_Click(object sender, System.EventArgs e)
        {
            try
            {
                string imgDefaultName;
                // Read from tdm at click time rather than taken from picMain.SaveFileDefaultName.
                imgDefaultName = tdm["ImageDefaultName"];
                picMain.SaveFileWithName(imgDefaultName);

            }
            catch (Exception x)
            {
                ZalveZa.Helper.WinFunction.ShowNormalMessage(x.ToString());
            }
        }

        /// <summary>
        /// 图片查看页面-选择图片Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsBtnTurn_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The loaded picture is only held in the control until Save sends it.
                picMain.LoadFile();

            }
            catch (Exception)
            {
                // Any exception from LoadFile is replaced by this fixed prompt, and its detail is
                // discarded.
                ZalveZa.Helper.WinFunction.ShowNormalMessage("请选择图片");

            }
        }

        /// <summary>
        /// 图片查看页面-Load事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {

            base.OnLoad(e);
            try
            {
                // FindForm returns null when the page is not hosted in a form; the resulting
                // NullReferenceException goes to DealWithError.
                System.Windows.Forms.Form parentForm = this.FindForm();
                // Makes the hosting form resizable and maximizable, whatever style it had.
                parentForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
                parentForm.MaximizeBox = true;

            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 图片查看页面-PreShowPage
        /// </summary>
        public override void PreShowPage()
        {
            // The image is reloaded every time the page is about to be shown.
            base.PreShowPage();
            showImage();
        }

        private void showImage()
        {
            try
            {
                string accessoryBillType, accessoryName;
                string strImageContent;

                string billId;

                string strWhere;
                int iCount;

                CYSAREX.Data.Contants.enDataProxyError geError;
                string sError;

                billId = tdm["AccessoryBillID"];

                accessoryBillType = tdm["AccessoryBillType"];
                accessoryName = tdm["AccessoryFileName"];

                iCount = 0;
                geError = default(CYSAREX.Data.Contants.enDataProxyError);
                sError = "";

                System.Data.DataView dvImageData;
                // Bill ID and type go in unquoted and the file name goes in single quotes with
                // embedded quotes doubled; for ID "12", type "3" and name "a'b.jpg" the filter is
                // AccessoryBillID= 12 and AccessoryBillType =3 and AccessoryFileName = 'a''b.jpg'.
                // A null name becomes ''.
                strWhere = "AccessoryBillID= " + billId + " and AccessoryBillType =" + accessoryBillType + " and AccessoryFileName = '" + (accessoryName ?? "").Replace("'", "''") + "'";

                // iCount is filled by reference and then passed as the first argument of
                // ParseDBReturn.
                dvImageData = ZalveZa.Data.WSSynCaller.GetOnePage(false, 49802, strWhere, ref iCount, ref geError, ref sError);
                ZalveZa.Helper.WinFunction.ParseDBReturn(iCount, geError, sError);

                strImageContent = "";

                // Only the first row is used; a null view or no rows leaves the content as the
                // empty string.
                if (dvImageData != null && dvImageData.Table.Rows.Count != 0)
                {
                    // TrimEnd with an empty char array removes trailing white space.
                    strImageContent = dvImageData.Table.Rows[0]["AccessoryContent"].ToString().TrimEnd(new char[] { });
                }

                picMain.Value4DBSet(strImageContent);
                picMain.ZoomFit();

                // Page ready is raised only on this success path; an exception skips it and shows
                // the exception text.
                ZalveZa.BaseType.UIReadyEventArgs e = new ZalveZa.BaseType.UIReadyEventArgs();
                OnPageReady(e);

            }
            catch (Exception e)
            {
                ZalveZa.Helper.WinFunction.ShowNormalMessage(e.ToString());
            }
        }

        private void tsBtnClose_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                // Exceptions from closing go to DealWithError instead of a message box.
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Wired in GenericForm to the page's own SizeChanged event, so the picture is refitted on
        /// every resize.
        /// </summary>
        private void picMain_SelectedAreaChanged(object sender, System.EventArgs e)
        {
            try
            {

                this.picMain.ZoomFit();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }



        protected override void Dispose(bool disposing)
        {
            // The component container is released only on an explicit dispose; the base call
            // always runs.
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
        /// 设计器生成代码
        /// </summary>
        private void GenericForm()
        {
            // Sizes work out as 450 page height minus the 40 pixel button panel, leaving 410 for
            // the picture.
            this.components = new System.ComponentModel.Container();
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
            this.picMain.Image = (null);
            // Both of these are turned off again by the constructor after this method returns.
            this.picMain.LeftButton4Select = true;
            this.picMain.Location = new System.Drawing.Point(0, 40);
            this.picMain.Name = "picMain";
            this.picMain.Size = new System.Drawing.Size(600, 410);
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
            // Docking is applied from the last added control back, so pnlButton takes the top 40
            // pixels first and picMain fills what remains.
            this.Controls.Add(this.picMain);
            this.Controls.Add(this.pnlButton);
            this.Name = "ImagePage_d";
            this.Size = new System.Drawing.Size(600, 450);
            // The handler name suggests a picture event, but it is attached to the page's resize.
            this.SizeChanged += new System.EventHandler(this.picMain_SelectedAreaChanged);
            ((System.ComponentModel.ISupportInitialize)(this.picMain)).EndInit();
            this.pnlButton.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
    #endregion
}
