/*
 * Shows one report as a card in a report list: a picture, a name, a toggle for a management
 * toolbar (delete, copy, edit, update parameters) and a toggle for an apply-to toolbar of target
 * screens. The constructor stores the report's ID, type ID, name, template-type ID and image bytes
 * in fields, calls LoadFunction, then wires the buttons and mouse events to their handlers.
 * Handlers that reach the back end either read the report row through ExecuteViewQuery filtered by
 * ReportInfoID, or build a one-row DataTable and pass it to ClientExcuteSQL.ExecuteSP with a
 * numeric procedure ID. Copy and delete raise TSBDReportListAfterControl so the owner can react,
 * and clicking the picture raises TSBDImgReportClick with the report ID. ControlVisible and
 * ApplyToVisible keep the two toolbars from being open together and switch the card between 140
 * and 280 pixels tall.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using CYSAREX.DWPUB.Contants;
using ZalveZa.UIBase;
using System.IO;
using ZalveZa.BD.Args;
using ZalveZa.Helper;

namespace ZalveZa.BD
{
    /// <summary>
    /// 报表列表的单个格子
    /// </summary>
    public partial class BDReportListCell : UserControl
    {
        #region 字段
        /// <summary>
        /// 所属的报表ID
        /// </summary>
        private long m_ReportInfoID;
        /// <summary>
        /// 所属的单据类型ID
        /// </summary>
        private long m_ReportTypeID;
        /// <summary>
        /// 报表名字
        /// </summary>
        private string m_ReportInfoName;
        /// <summary>
        /// 技术难度
        /// </summary>
        private int m_ReportTemplateTypeID;
        /// <summary>
        /// 模板数据
        /// </summary>
        private byte[] m_TemplateDataImage;
        #endregion

        #region 事件
        /// <summary>
        /// 复制或删除报表后
        /// </summary>
        public event EventHandler TSBDReportListAfterControl;
        /// <summary>
        /// 点击报表图片
        /// </summary>
        public event TSBDReportInfoEventHandle TSBDImgReportClick;
        #endregion

        #region 构造函数
        /// <summary>
        /// 报表列表的单个格子
        /// </summary>
        /// <param name="lReportInfoID">报表信息ID</param>
        /// <param name="lReportTypeID">单据类型ID</param>
        /// <param name="strReportInfoName">报表名字</param>
        /// <param name="iReportTemplateTypeID">技术难度ID</param>
        /// <param name="bytTemplateDataImage">图片</param>
        public BDReportListCell(long lReportInfoID,long lReportTypeID, string strReportInfoName,int iReportTemplateTypeID,byte[] bytTemplateDataImage)
        {
            // InitializeComponent has to run first. It creates the child controls, and the handler
            // registrations below would dereference null fields without them.
            InitializeComponent();
            //初始化参数
            m_ReportInfoID = lReportInfoID;
            m_ReportTypeID = lReportTypeID;
            m_ReportInfoName = strReportInfoName;
            m_ReportTemplateTypeID = iReportTemplateTypeID;
            m_TemplateDataImage = bytTemplateDataImage;
            // LoadFunction runs after all five fields are set and before any handler is attached,
            // so it works from the constructor arguments. ApplyToBill and the edit callback call
            // it again later.
            LoadFunction();

            //注册事件
            this.btnControl.Click += new System.EventHandler(btnControl_Click);
            this.btnCopy.Click += new System.EventHandler(btnCopy_Click);
            this.btnDel.Click += new System.EventHandler(btnDel_Click);
            this.btnEdit.Click += new System.EventHandler(btnEdit_Click);
            this.btnUpdateParms.Click += new EventHandler(btnUpdateParms_Click);
            this.btnApplyTo.Click += new System.EventHandler(btnApplyTo_Click);
            this.btnSaleOrder.Click += new EventHandler(btnSaleOrder_Click);
            this.btnInvoice.Click += new System.EventHandler(btnInvoice_Click);
            this.btnReturn.Click += new System.EventHandler(btnReturn_Click);
            this.btnSubscription.Click += new EventHandler(btnSubscription_Click);
            this.btnPrint.Click += new EventHandler(btnPrint_Click);
            this.btnInStock.Click += new EventHandler(btnInStock_Click);
            this.btnGathering.Click += new EventHandler(btnGathering_Click);
            this.btnDispatch.Click += new EventHandler(btnDispatch_Click);
            this.btnAllBill.Click += new System.EventHandler(btnAllBill_Click);
            // Leaving the card collapses both toolbars and restores the 140-pixel height.
            this.MouseLeave += new EventHandler(BDReportListCell_MouseLeave);
            this.imgReport.Click += new EventHandler(imgReport_Click);
            // Entering the picture shows the open-design overlay. Leaving the picture hides the
            // overlay unless the pointer has moved onto the overlay itself.
            this.imgReport.MouseEnter += new EventHandler(imgReport_MouseEnter);
            this.imgReport.MouseLeave += new EventHandler(imgReport_MouseLeave);
            this.llbOpenDesign.Click += new EventHandler(llbOpenDesign_Click);
            // The panel behind the link uses the same handler, so a click anywhere on the small
            // overlay opens the designer, not only a click on the link text.
            this.pnlOpenDesign.Click += new EventHandler(llbOpenDesign_Click);
        }
        #endregion

        #region 窗体方法
        /// <summary>
        /// 窗体销毁方法
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip created in InitializeComponent. It is released only on
            // an explicit Dispose, not on the finalizer path where disposing is false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call disposes the child controls that were added to Controls.
            base.Dispose(disposing);
        }

        #endregion

        #region 窗体的事件
        /// <summary>
        /// 显示或隐藏报表控制工具栏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnControl_Click(object sender, EventArgs e)
        {
            try
            {
                // The toggle reads the current visibility and asks for the opposite. Opening the
                // management panel through ControlVisible also closes the apply-to panel.
                bool blnVisible = this.pnlControl.Visible;
                ControlVisible(!blnVisible);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 显示或隐藏应用到工具栏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApplyTo_Click(object sender, EventArgs e)
        {
            try
            {
                // Opening the apply-to panel grows the card to 280 pixels so the panel, placed at
                // y=141 with height 117, fits below the buttons. Closing it returns the card to
                // 140.
                bool blnVisible = this.pnlApplyTo.Visible;
                ApplyToVisible(!blnVisible);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 鼠标进入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgReport_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                // The overlay sits at (89,5), 53 by 14 pixels, over the top-right of the picture.
                this.pnlOpenDesign.Visible = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 过滤鼠标离开事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgReport_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                // The pointer is converted to picture coordinates and tested against the overlay's
                // rectangle, with the bounds included. Example: a point of (100,10) lies within X
                // 89..142 and Y 5..19, so the overlay stays visible and remains clickable. A point
                // of (20,50) hides it.
                Point pt = this.imgReport.PointToClient(Control.MousePosition);
                if (pt.X < this.pnlOpenDesign.Location.X
                    || pt.X > this.pnlOpenDesign.Location.X + this.pnlOpenDesign.Size.Width
                    || pt.Y < this.pnlOpenDesign.Location.Y
                    || pt.Y > this.pnlOpenDesign.Location.Y + this.pnlOpenDesign.Size.Height)
                {
                    this.pnlOpenDesign.Visible = false;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 点击报表图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgReport_Click(object sender, EventArgs e)
        {
            try
            {
                // The event arguments carry only m_ReportInfoID. The picture box, not the card, is
                // passed on as sender.
                TSBDReportInfoArgs args = new TSBDReportInfoArgs(m_ReportInfoID);

                //调用事件
                if (TSBDImgReportClick != null)
                {
                    // Nothing is raised when no handler is subscribed.
                    TSBDImgReportClick(sender, args);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 鼠标离开格子时收起工具栏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BDReportListCell_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                // Both panels are hidden directly rather than through ControlVisible or
                // ApplyToVisible, and the height goes back to the collapsed 140.
                this.pnlApplyTo.Visible = false;
                this.pnlControl.Visible = false;
                this.Height = 140;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 窗体的可选实现方法
        /// <summary>
        /// 所有订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAllBill_Click(object sender, EventArgs e)
        {
            
            #region 逻辑处理
            try
            {
                // Each apply-to handler closes the panel before asking, so the card collapses even
                // when the user declines the confirmation.
                ApplyToVisible(false);
                
                #region 调用处理方法

                //询问
                if (WinFunction.ShowConfirmMessage("是否确认应用到【所有订单】界面？") != DialogResult.Yes)
                {
                    return;
                }
                // Any exception from ApplyToBill reaches the catch below and goes to
                // DealWithError. In that case no success message appears.
                this.ApplyToBill(10035L,true);

                #endregion

                #endregion
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        /// <summary>
        /// 订单发货
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDispatch_Click(object sender, EventArgs e)
        {

            #region 逻辑处理
            try
            {
                ApplyToVisible(false);
                // blnSuccess records whether at least one of the three targets was applied without
                // an exception.
                bool blnSuccess = false;

                #region 调用处理方法

                //询问
                if (WinFunction.ShowConfirmMessage("是否确认应用到【订单发货】界面？") != DialogResult.Yes)
                {
                    return;
                }
                // Each target is tried on its own and its exception is discarded. A failure on the
                // first target therefore still lets the second and third run.
                try
                {
                    this.ApplyToBill(10009L,true);
                    // The flag is set only after ApplyToBill returns normally.
                    blnSuccess = true;
                }
                catch (Exception)
                { 
                }

                try
                {
                    this.ApplyToBill(10141L, true);
                    blnSuccess = true;
                }
                catch (Exception)
                {
                }

                try
                {
                    this.ApplyToBill(10135L, true);
                    blnSuccess = true;
                }
                catch (Exception)
                { 
                }

                // ApplyToBill shows its own message for each target that succeeds. This extra
                // message appears once if any of the three succeeded, and no message appears when
                // all three fail.
                if (blnSuccess)
                {
                    WinFunction.ShowNormalMessage("应用成功");
                }
                #endregion

                #endregion
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        /// <summary>
        /// 订单完款
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGathering_Click(object sender, EventArgs e)
        {

            #region 逻辑处理
            try
            {
                ApplyToVisible(false);

                #region 调用处理方法

                //询问
                if (WinFunction.ShowConfirmMessage("是否确认应用到【订单完款】界面？") != DialogResult.Yes)
                {
                    return;
                }
                // The same confirm-then-apply pattern is used with a single target passed as a
                // query page.
                this.ApplyToBill(10008L,true);

                #endregion

                #endregion
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        /// <summary>
        /// 订单入库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInStock_Click(object sender, EventArgs e)
        {

            #region 逻辑处理
            try
            {
                ApplyToVisible(false);

                #region 调用处理方法

                //询问
                if (WinFunction.ShowConfirmMessage("是否确认应用到【订单入库】界面？") != DialogResult.Yes)
                {
                    return;
                }
                // This is a single target with IsQueryPage true, and failures go to the outer
                // catch.
                this.ApplyToBill(10007L,true);

                #endregion

                #endregion
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        /// <summary>
        /// 算料派单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, EventArgs e)
        {

            #region 逻辑处理
            try
            {
                ApplyToVisible(false);

                #region 调用处理方法

                //询问
                if (WinFunction.ShowConfirmMessage("是否确认应用到【算料派单】界面？") != DialogResult.Yes)
                {
                    return;
                }
                // This is a single target with IsQueryPage true, and failures go to the outer
                // catch.
                this.ApplyToBill(10006L,true);

                #endregion

                #endregion
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        /// <summary>
        /// 订单收订
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSubscription_Click(object sender, EventArgs e)
        {

            #region 逻辑处理
            try
            {
                ApplyToVisible(false);
                #region 调用处理方法

                //询问
                if (WinFunction.ShowConfirmMessage("是否确认应用到【订单收订】界面？") != DialogResult.Yes)
                {
                    return;
                }
                // This is a single target with IsQueryPage true, and failures go to the outer
                // catch.
                this.ApplyToBill(10005L,true);

                #endregion

                #endregion
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        /// <summary>
        /// 订单回传
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReturn_Click(object sender, EventArgs e)
        {

            #region 逻辑处理
            try
            {
                ApplyToVisible(false);
                #region 调用处理方法

                //询问
                if (WinFunction.ShowConfirmMessage("是否确认应用到【订单回传】界面？") != DialogResult.Yes)
                {
                    return;
                }
                // This is a single target with IsQueryPage true, and failures go to the outer
                // catch.
                this.ApplyToBill(10004L,true);
               
                #endregion
                #endregion
            }
            catch (Exception ex)
            {                
                WinFunction.DealWithError(ex);
            }

        }

        /// <summary>
        /// 订单接单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInvoice_Click(object sender, EventArgs e)
        {
            #region 逻辑处理
            try
            {
                ApplyToVisible(false);
                #region 调用处理方法
              
                //询问
                if (WinFunction.ShowConfirmMessage("是否确认应用到【订单接单】界面？") != DialogResult.Yes)
                {
                    return;
                }
                // btnSaleOrder passes the same business object ID, but this handler passes
                // IsQueryPage true. The two buttons therefore register the report against
                // different page kinds of one object.
                this.ApplyToBill(10000L, true);
               
                #endregion
              
                #endregion
            }
            catch (Exception ex)
            {                
                WinFunction.DealWithError(ex);
            }

        }

        /// <summary>
        /// 门窗销售订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaleOrder_Click(object sender, EventArgs e)
        {
            #region 逻辑处理
            try
            {
                ApplyToVisible(false);
                #region 调用处理方法

                //询问
                if (WinFunction.ShowConfirmMessage("是否确认应用到【门窗销售订单】界面？") != DialogResult.Yes)
                {
                    return;
                }
                // IsQueryPage false is the only difference from btnInvoice, which sends 10000 with
                // true.
                this.ApplyToBill(10000L, false);

                #endregion

                #endregion
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        /// <summary>
        /// 把本报表应用到指定的界面
        /// </summary>
        /// <param name="lBizObjID">业务对象ID</param>
        /// <param name="blnIsQueryPage">是否查询界面</param>
        private void ApplyToBill(long lBizObjID, bool blnIsQueryPage)
        {
            // ExecuteSP fills these through ref. They start null and are not read afterwards.
            DataView dvwResult = null;
            DataSet dstResult = null;

            // This is a one-row parameter table whose column names and types form the procedure
            // input. NewRow gives the row this schema.
            DataTable dtbValue = new DataTable();

            //获取数据列集合
            DataColumnCollection colCol = dtbValue.Columns;

            colCol.Add("ReportTemplateID", typeof(long));
            colCol.Add("ReportInfoID", typeof(long));
            colCol.Add("BizObjID", typeof(long));
            colCol.Add("MachineName", typeof(string));
            colCol.Add("IsQueryPage", typeof(bool));

            DataRow drwSelect = dtbValue.NewRow();

            // ReportTemplateID is sent as DBNull. The report is identified through ReportInfoID.
            drwSelect["ReportTemplateID"] = System.DBNull.Value;
            drwSelect["ReportInfoID"] = m_ReportInfoID;
            drwSelect["BizObjID"] = lBizObjID;
            // The local computer name is sent along with the IDs and the page flag.
            drwSelect["MachineName"] = Environment.MachineName;
            drwSelect["IsQueryPage"] = blnIsQueryPage;

            //添加数据
            dtbValue.Rows.Add(drwSelect);

            //调用存储过程
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(37807, dtbValue, ref dvwResult, ref dstResult);

            // This line is reached only when ExecuteSP returns without throwing. An exception
            // propagates to the calling handler, which then skips both this message and
            // LoadFunction.
            WinFunction.ShowNormalMessage("应用成功");

            // LoadFunction is run again after a successful apply.
            LoadFunction();
        }

        /// <summary>
        /// 打开报表设计器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void llbOpenDesign_Click(object sender, EventArgs e)
        {
            try
            {
                // Both toolbars are closed before the confirmation, whatever the user answers.
                ApplyToVisible(false);
                ControlVisible(false);

                //询问
                if (WinFunction.ShowConfirmMessage("打开报表设计后将覆盖本地报表文件，修改完成后请点击上传按钮以保存修改结果\n\n是否继续？") != DialogResult.Yes)
                {
                    return;
                }

                // The stored row is read by ReportInfoID instead of using the cached fields, so
                // the designer gets the saved template bytes and the name from the database.
                DataView dview = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1022802, "ReportInfoID = " + this.m_ReportInfoID);

                // With no matching row the user is told so, and nothing is written or opened.
                if (dview.Count == 0)
                {
                    WinFunction.ShowNormalMessage("找不到对应报表信息");
                    return;
                }

                //找到对应数据
                DataRow drwResult = dview[0].Row;
                string str = drwResult["ReportInfoName"].ToString();
                // A DBNull TemplateData makes this cast throw InvalidCastException, which is
                // handled by DealWithError. Otherwise WriteReport unpacks the bytes to disk and
                // its returned path is handed to OpenDesigner together with the report ID.
                byte[] reportTempleData = (byte[])drwResult["TemplateData"];

                //打开设计器
                ZalveZa.ReportExt.Helper.OpenDesigner(WriteReport(str, reportTempleData), -2, false, (int)this.m_ReportInfoID);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 写报表
        /// </summary>
        /// <param name="strReportTemplateName"></param>
        /// <param name="reportTempleData"></param>
        public static string WriteReport(string strReportTemplateName, byte[] reportTempleData)
        {
            #region 写到本地

            //找到我们当前程序目录
            string currentCalc = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "RDLC"
                + System.IO.Path.DirectorySeparatorChar.ToString() + "FRFactory");
            
            // CreateDirectory also creates any missing parent, so a missing RDLC folder is created
            // along with FRFactory.
            if (!System.IO.Directory.Exists(currentCalc))
            {
                System.IO.Directory.CreateDirectory(currentCalc);
            }

            //构建报表文件的路径
            string reportPath = System.IO.Path.Combine(currentCalc, strReportTemplateName + ".frx");

            // For a report named Sales the target is StartupPath\RDLC\FRFactory\Sales.frx. UnZip
            // writes the unpacked template bytes to that path.
            ZalveZa.ReportExt.Helper.UnZip(reportTempleData, reportPath);

            // The path is returned so the caller opens or edits exactly the file that was written.
            return reportPath;

            #endregion

        }


        #endregion
        #region 过滤是否需要写到本地
        /// <summary>
        /// 根据图片判断，本地图片与文件不同则写到本地
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        private bool GetImgIsWrite(byte[] img)
        {
            #region 判断相等则不写到本地
            // The input is compared against a one-element array holding a zero byte. The result is
            // false only for that exact one-byte input: {0} gives false, while {5} or {0,0} give
            // true.
            return !CompareByteArray(img, new byte[1]);
            #endregion
        }

        

        /// <summary>
        /// 判断两个byte[]是否相等
        /// </summary>
        /// <param name="a1">byte数组1</param>
        /// <param name="a2">byte数组2</param>
        /// <returns>返回是否相等</returns>
        private bool CompareByteArray(byte[] a1, byte[] a2)
        {
            // Arrays of different length are unequal without any loop, and two empty arrays
            // compare equal. A null argument throws NullReferenceException here.
            if (a1.Length != a2.Length)
                return false;

            // The loop stops at the first differing byte and returns false.
            for (int i = 0; i < a1.Length; i++)
                if (a1[i] != a2[i])
                    return false;

            return true;
        }

        #endregion



        #region 编辑动作
        /// <summary>
        /// 编辑报表名字或者报表图像
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                //关闭工具栏
                ControlVisible(false);

                //弹出一个报表编辑的界面
                BDReportInfo frmBDReportInfo = new BDReportInfo(m_ReportInfoID, m_ReportTypeID);

                // The handler is attached before the dialog is shown, so the dialog can pass a new
                // name or image back to this card while it is open.
                frmBDReportInfo.TSBDReportInfoAfterControl += new TSBDReportInfoEventHandle(frmBDReportInfo_TSBDReportInfoAfterControl);

                // The dialog result is not used. Changes reach the card only through the event.
                DialogResult result = ZalveZa.BaseType.RequestPage.ShowDialogPage(frmBDReportInfo);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 完成更换报表名字或者报表图像后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void frmBDReportInfo_TSBDReportInfoAfterControl(object sender, TSBDReportInfoArgs e)
        {
            try
            {
                // The name and image are taken from the event arguments, and then LoadFunction
                // runs. This keeps the card's fields in step with what the dialog reported.
                m_ReportInfoName = e.ReportInfoName;

                this.m_TemplateDataImage = e.TemplateDataImage;

                //加载图片
                LoadFunction();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }


        #endregion

        #region 删除动作
        /// <summary>
        /// 删除本报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDel_Click(object sender, EventArgs e)
        {
            try
            {
                //关闭工具栏
                ControlVisible(false);

                // No back-end call is made when the user declines.
                if (WinFunction.ShowConfirmMessage("是否确认删除此报表?") != DialogResult.Yes)
                {
                    return;
                }

                //调用方法，调用后台删除该报表数据
                DataTable dtbValue  = new DataTable();

                
                //获取数据列集合
                DataColumnCollection colCol = dtbValue.Columns;

                // The delete procedure receives a single column holding the report ID.
                colCol.Add("ReportInfoID", typeof(long));


                DataRow drwSelect = dtbValue.NewRow();

                drwSelect["ReportInfoID"] = m_ReportInfoID;

                //添加数据
                dtbValue.Rows.Add(drwSelect);

                //调用存储过程
                DataView dvwResult = null;
                DataSet dstResult = null;

                // ExecuteSP is called with procedure 1017705 and that one-row table.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1017705, dtbValue, ref dvwResult, ref dstResult);

                //调用事件
                if (TSBDReportListAfterControl != null)
                {
                    // The click's EventArgs are forwarded with the card as sender. The event fires
                    // only after ExecuteSP returns, so a failed delete goes to DealWithError and
                    // raises nothing.
                    TSBDReportListAfterControl(this, e);
                }

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #region 复制动作
        /// <summary>
        /// 复制本报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            #region 预言

            // These are declared outside the try but assigned only inside it.
            DataTable dtbValue;

            DataRow drwSelect;
            DataView dvwResult = null;

            DataSet dstResult = null;

            #endregion

            try
            {
                //关闭工具栏
                ControlVisible(false);

                #region 准备数据

                // The source row is read fresh from the database, not from the cached fields, so
                // the copy carries the stored template and image.
                DataView _Result = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1022802, "ReportInfoID = " + this.m_ReportInfoID);

                // With no matching row nothing is copied and no event is raised.
                if (_Result.Count == 0)
                {
                    WinFunction.ShowNormalMessage("找不到对应报表信息");
                    return;
                }

                //找到对应数据
                DataRow drwResult = _Result[0].Row;

                dtbValue = new DataTable();

                //获取数据列集合
                DataColumnCollection colCol = dtbValue.Columns;

                colCol.Add("ReportInfoID", typeof(long));
                colCol.Add("ReportTypeID", typeof(long));
                colCol.Add("ReportInfoName", typeof(string));
                colCol.Add("TemplateData", typeof(byte[]));
                colCol.Add("ReportTemplateTypeID", typeof(int));
                colCol.Add("TemplateDataImage", typeof(byte[]));
                // The printer and paper columns are declared but never set below, so they stay
                // DBNull in the row sent for the copy.
                colCol.Add("PrinterConfigID", typeof(long));
                colCol.Add("PrinterName", typeof(string));
                colCol.Add("MachineName", typeof(string));
                colCol.Add("IsManualPaperType", typeof(bool));
                colCol.Add("PaperType", typeof(string));
                colCol.Add("IsManualPaperSize", typeof(bool));
                colCol.Add("PaperSizeHeight", typeof(int));
                colCol.Add("PaperSizeWidth", typeof(int));
                colCol.Add("IsPaperTransverse", typeof(bool));
                colCol.Add("IsPrintDuplex", typeof(bool));
                colCol.Add("IsPrintDuplexVertical", typeof(bool));
                colCol.Add("PaperSourceKind", typeof(int));
                colCol.Add("PaperKind", typeof(int));

                #region 设置数据
                drwSelect = dtbValue.NewRow();

                // ReportInfoID is sent as DBNull, while the type, template, template type and
                // image come from the source row.
                drwSelect["ReportInfoID"] = System.DBNull.Value;
                drwSelect["ReportTypeID"] = drwResult["ReportTypeID"];
                // The name gets the literal 复制 prefix, so copying Sales yields 复制Sales. A DBNull
                // name becomes just 复制, because DBNull converts to an empty string.
                drwSelect["ReportInfoName"] = "复制" + drwResult["ReportInfoName"];
                drwSelect["TemplateData"] = drwResult["TemplateData"];
                drwSelect["ReportTemplateTypeID"] = drwResult["ReportTemplateTypeID"];
                drwSelect["TemplateDataImage"] = drwResult["TemplateDataImage"];
                // The local computer name is sent with the copy.
                drwSelect["MachineName"] = Environment.MachineName;

                //添加数据
                dtbValue.Rows.Add(drwSelect);

                //调用存储过程
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1017703, dtbValue, ref dvwResult, ref dstResult);

                #endregion

                #endregion

                //调用事件
                if (TSBDReportListAfterControl != null)
                {
                    // The same event as delete is raised, and only after ExecuteSP succeeds.
                    TSBDReportListAfterControl(this, e);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        /// <summary>
        /// 上传本地报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUploadLocalReport_Click(object sender, EventArgs e)
        {
            try
            {
                #region 初始化

                #region 预言

                // These are declared before the toolbar is closed and filled inside the same try.
                DataTable dtbValue;

                DataRow drwSelect;
                DataView dvwResult = null;

                DataSet dstResult = null;

                #endregion

                //关闭工具栏
                ControlVisible(false);

                #endregion

                #region 准备数据

                //设置数据
                dtbValue = new DataTable();

                //获取数据列集合
                DataColumnCollection colCol = dtbValue.Columns;

                colCol.Add("ReportInfoID", typeof(long));
                colCol.Add("TemplateData", typeof(byte[]));

                #region 设置数据

                //ReportInfoID
                drwSelect = dtbValue.NewRow();

                // The upload row pairs this card's report ID with the zipped local file.
                drwSelect["ReportInfoID"] = this.m_ReportInfoID;

                //本地报表文件的路径
                string reportPath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "RDLC"
                    + System.IO.Path.DirectorySeparatorChar.ToString() + "FRFactory");
                // The path follows the same rule WriteReport uses, but it is built from
                // m_ReportInfoName. It matches the file WriteReport wrote only when that name
                // equals the name in the database row.
                reportPath = System.IO.Path.Combine(reportPath, m_ReportInfoName + ".frx");

                // Zip reads the local .frx file, and the resulting bytes become the new
                // TemplateData.
                drwSelect["TemplateData"] = ZalveZa.ReportExt.Helper.Zip(reportPath);

                //添加数据
                dtbValue.Rows.Add(drwSelect);

                //调用存储过程
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1017706, dtbValue, ref dvwResult, ref dstResult);

                #endregion

                // This message is shown only when zipping and ExecuteSP both completed without an
                // exception.
                WinFunction.ShowNormalMessage("上传成功");
                #endregion
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 更新报表参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpdateParms_Click(object sender, EventArgs e)
        {
            #region 初始化

            #region 预言

            DataTable dtbValue;

            DataRow drwSelect;
            DataView dvwResult = null;

            DataSet dstResult = null;

            #endregion

            #endregion
            try
            {
                //关闭工具栏
                ControlVisible(false);

                #region 准备数据

                // The current row is read from the database so the parameter update works on the
                // stored template.
                DataView _Result = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1022802, "ReportInfoID = " + this.m_ReportInfoID);

                // With no matching row nothing is written, updated or saved.
                if (_Result.Count == 0)
                {
                    WinFunction.ShowNormalMessage("找不到对应报表信息");
                    return;
                }

                //找到对应数据
                DataRow drwResult = _Result[0].Row;

                string str = drwResult["ReportInfoName"].ToString();
                byte[] reportTempleData = (byte[])drwResult["TemplateData"];

                // A DBNull template type becomes 0 before conversion. For example, DBNull gives 0
                // and a stored 3 gives 3.
                object oTemplateType = (drwResult["ReportTemplateTypeID"] == System.DBNull.Value) ? (object)0 : drwResult["ReportTemplateTypeID"];
                int iReportTemplateTypeID = Convert.ToInt32(oTemplateType);

                // The template is unpacked to disk first, because the parameter update below works
                // on a file path.
                string reportPath = WriteReport(str, reportTempleData);

                #region 添加报表参数接收数据源
                // GetConfigValue fills strCompanyName through ref, and the value is passed into
                // RequestReportArgs.
                string strCompanyName = null;
                ZalveZa.AppConfig.Settings.GetConfigValue("CompanyName", ref strCompanyName);
                //加载数据源结构
                DataTable tablVoucher = (DataTable)new ZalveZa.BizObj.ERPBizObjBase(99999).GetConfigTable("_BizCriteria");
                DataSet _Source = new DataSet();
                // The filter 1!=1 matches no rows, so ToTable yields the view's columns with no
                // data. The table is named 99999, the same ID passed to ERPBizObjBase and
                // RequestReportArgs.
                DataTable tablContact = ((DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1000000, "1!=1")).ToTable();
                tablContact.TableName = "99999";
                _Source.Tables.Add(tablContact);

                //传递参数
                ZalveZa.BaseType.RequestReportArgs args = new ZalveZa.BaseType.RequestReportArgs(ZalveZa.BaseType.enRequestReportActionType.SetParameter, strCompanyName, 99999, false, str
                    , null, _Source, tablVoucher, new DataTable(), new DataSet(), null, null, iReportTemplateTypeID, null, new Dictionary<string, string>());
                // Parameters are created for the frx template type before the file is updated.
                args.AssignTemplateTypeAndCreateParms(ZalveZa.BaseType.enReportTemplateType.frx);

                // The file at reportPath is edited in place with the parameter data sets built
                // above.
                ZalveZa.ReportExt.Helper.UpdateReportParameterDataSet(reportPath, args);

                // Zipping again after the update replaces the bytes that were read from the
                // database, so the procedure below stores the edited template.
                reportTempleData = ZalveZa.ReportExt.Helper.Zip(reportPath);
                #endregion

                //设置数据
                dtbValue = new DataTable();

                //获取数据列集合
                DataColumnCollection colCol = dtbValue.Columns;

                colCol.Add("ReportInfoID", typeof(long));
                colCol.Add("TemplateData", typeof(byte[]));
                

                #region 设置数据

                //ReportInfoID
                drwSelect = dtbValue.NewRow();

                // The row pairs this report's ID with the re-zipped template. It uses the same
                // procedure as the upload handler.
                drwSelect["ReportInfoID"] = this.m_ReportInfoID;
                drwSelect["TemplateData"] = reportTempleData;
               
                //添加数据
                dtbValue.Rows.Add(drwSelect);

                //调用存储过程
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1017706, dtbValue, ref dvwResult, ref dstResult);

                #endregion
 
                #endregion


                // This message is reached only when every step above completed without an
                // exception.
                WinFunction.ShowNormalMessage("参数更新完毕");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }



        }

        #region 窗体和报表显示
        /// <summary>
        /// 控制工具栏显示状态
        /// </summary>
        /// <param name="visible"></param>
        private void ControlVisible(bool visible)
        {
            // Showing the management panel closes the apply-to panel. Hiding it leaves the
            // apply-to panel's visibility alone but still sets the height to 140, which is above
            // that panel's top edge at y=141.
            if (visible == true)
            {
                this.pnlControl.Visible = true;
                this.Height = 140;
                this.pnlApplyTo.Visible = false;
            }
            else
            {
                this.pnlControl.Visible = false;
                this.Height = 140;
            }
        }
        /// <summary>
        /// 应用到工具栏显示状态
        /// </summary>
        /// <param name="visible"></param>
        private void ApplyToVisible(bool visible)
        {
            // Showing the apply-to panel closes the management panel. The 280 height covers the
            // apply-to panel, which spans y=141 to y=258.
            if (visible == true)
            {
                this.pnlApplyTo.Visible = true;
                this.Height = 280;
                this.pnlControl.Visible = false;
            }
            else
            {
                // Hiding the panel always returns the card to its collapsed 140-pixel height.
                this.pnlApplyTo.Visible = false;
                this.Height = 140;
            }
        }
        #endregion

       
    }
}
