/*
 * Lists the detail rows a caller passes in and, on Perform, runs a stored-procedure calculation
 * for each row. Each row runs on its own worker thread while the UI thread polls and pumps
 * messages, so rows are handled strictly one after another. The worker writes each row's outcome
 * into a dictionary keyed by list index: an empty string means success, and any other text is the
 * failure message. The run loop reads that entry after the thread stops and sets the row's icon
 * and status text. Before the procedure call the worker may draw and save a door picture, and
 * afterwards it may request barcodes. A single click shows a popup with the row's values, and a
 * double-click opens the row's detail page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CYSAREX.Data;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.WP;
using ZalveZa.Data;
using ZalveZa.IUI;
using ZalveZa.PageCommon;
using ZalveZa.Helper;
using ZalveZa.PERef;
using ZalveZa.UIControl;

namespace ZalveZa.SM
{
    /// <summary>
    /// 5.4.1算料派单
    /// </summary>
    public partial class SMBatchCalculate : ZalveZa.UIBase.UIPageBase
    {
        /// <summary>
        /// The run loop stops starting new rows as soon as this list holds any entry; it is cleared
        /// at the start of each run.
        /// </summary>
        private List<bool> lstErrIndex = new List<bool>();
        /// <summary>
        /// Worker for the row being calculated. A new thread is created per row, and the run loop
        /// waits for it to stop before starting the next, so at most one is alive.
        /// </summary>
        private System.Threading.Thread thdCalculate;
        /// <summary>
        /// Reset to the current time at the start of every run.
        /// </summary>
        private DateTime dtpStart = DateTime.Now;
        /// <summary>
        /// Result per row, keyed by list index. It is null while the worker runs or when the
        /// procedure returns no rows, "" after success, and otherwise holds the message. The worker
        /// thread writes it and the UI thread reads it only after that worker has stopped.
        /// </summary>
        private Dictionary<int, string> dicResult = new Dictionary<int, string>();
        /// <summary>
        /// True from the start of a run until its finally block resets it.
        /// </summary>
        private bool bolIsRunning;
        /// <summary>
        /// Rows supplied by the caller; Init turns each one into a list item that keeps the row in
        /// its Tag.
        /// </summary>
        private List<DataRow> lstDetailRows;
        /// <summary>
        /// When true, the constructor starts the run itself, so calculation happens before the page
        /// is shown.
        /// </summary>
        private bool bolAutoCalculate;
        /// <summary>
        /// Procedure type passed to ExecuteSP or ExecuteSP_ByUIBase for every row.
        /// </summary>
        private int intSpType;
        /// <summary>
        /// Internal so the caller can fill it after construction; when IsValid passes, the
        /// calculation goes through the module-logged call.
        /// </summary>
        internal CalculateParameter calculateParameter = new CalculateParameter();
        /// <summary>
        /// Position of the status column among the sub-items, taken from the last sub-item Init
        /// adds; with five columns this is 4.
        /// </summary>
        private int intStatusIndex;

        /// <param name="lstDetail"></param>
        /// <param name="bolIsAutoCalculate"></param>
        /// <param name="spType"></param>
        public SMBatchCalculate(List<DataRow> lstDetail, bool bolIsAutoCalculate, int spType)
        {
            // The controls must exist before Init fills lstFiles. Because an auto run is triggered
            // at the end of the constructor, every setup step before it has to be complete first.
            InitializeComponent();
            DialogSizeAuto = true;

            lstDetailRows = lstDetail;
            bolAutoCalculate = bolIsAutoCalculate;
            intSpType = spType;

            Init();

            // Icon order is relied on elsewhere: 0 is shown on load, 1 while a row runs, 2 on
            // failure and 3 on success.
            ImageList imageList = new ImageList();
            imageList.ImageSize = new Size(16, 16);
            imageList.Images.Add(ZalveZa.Properties.Resources.bltm);
            imageList.Images.Add(ZalveZa.Properties.Resources.blth);
            imageList.Images.Add(ZalveZa.Properties.Resources.btnEdit);
            imageList.Images.Add(ZalveZa.Properties.Resources.bltf);
            lstFiles.SmallImageList = imageList;
            lstFiles.LargeImageList = imageList;
            lstFiles.GridLines = true;
            lstFiles.FullRowSelect = true;
            lstFiles.AllowColumnReorder = true;
            // Overrides the designer's None so the headers become visible.
            lstFiles.HeaderStyle = ColumnHeaderStyle.Clickable;
            // Widths are fractions of the list's current width. At the designer width of 689 they
            // come to 137, 68, 68, 206 and 206 pixels. Column order must match the sub-item order
            // Init uses: customer, CustomBrand, item, parameter text, status.
            lstFiles.Columns.Add("客户").Width = (int)(lstFiles.Width * 0.2);
            lstFiles.Columns.Add("生产单号").Width = (int)(lstFiles.Width * 0.1);
            lstFiles.Columns.Add("产品").Width = (int)(lstFiles.Width * 0.1);
            lstFiles.Columns.Add("参数说明").Width = (int)(lstFiles.Width * 0.3);
            lstFiles.Columns.Add("状态").Width = (int)(lstFiles.Width * 0.3);
                        
            lstFiles.MouseDoubleClick +=new MouseEventHandler(lstFiles_MouseDoubleClick);
            lstFiles.MouseClick +=new MouseEventHandler(lstFiles_MouseClick);

            if (bolIsAutoCalculate)
            {
                // PerformClick runs the whole batch synchronously inside the constructor; the
                // DoEvents polling keeps the window painting meanwhile.
                btnPerform.PerformClick();
            }

            InitHelperButton();

        }

        /// <summary>
        /// 将明细加载到列表中
        /// </summary>
        private void Init()
        {
            // Trailing spaces are trimmed from each field, and the same trimming is applied again
            // when the popup reads the row.
            foreach (DataRow row in lstDetailRows)
            {
                ListViewItem item = new ListViewItem(row["CustomerNCodeName"].ToString().TrimEnd(), 0);
                item.SubItems.Add(row["CustomBrand"].ToString().TrimEnd());
                item.SubItems.Add(row["ItemNCodeName"].ToString().TrimEnd());
                item.SubItems.Add(row["ParmDescription"].ToString().TrimEnd());
                // Empty status cell that the run loop fills with the result text.
                item.SubItems.Add("");
                // The source row is kept in the Tag; the click handler, double-click handler and
                // run loop all read it back from here.
                item.Tag = row;
                lstFiles.Items.Add(item);
            }

            // Assumes at least one detail row: with an empty list, indexing Items[0] throws an
            // ArgumentOutOfRangeException.
            intStatusIndex = lstFiles.Items[0].SubItems.Count - 1;
        }

        /// <summary>
        /// Shows a popup with the selected row's values and its latest status. The panel is built
        /// once on the first click and reused later, with only its editor values replaced.
        /// </summary>
        void lstFiles_MouseClick(object sender, MouseEventArgs e)
        {

            try
            {
                if (lstFiles.SelectedItems == null || lstFiles.SelectedItems.Count == 0)
                {
                    return;
                }

                DataRow row;
                ListViewItem item = lstFiles.SelectedItems[0];
                row = item.Tag as DataRow;

                string strCustomer = row["CustomerNCodeName"].ToString().TrimEnd();
                string strInvoice = row["CustomBrand"].ToString().TrimEnd();
                string strItem = row["ItemNCodeName"].ToString().TrimEnd();
                string strParm = row["ParmDescription"].ToString().TrimEnd();
                // Read from the list rather than the row, so the popup shows the most recent
                // calculation message.
                string strMsg = item.SubItems[intStatusIndex].Text.TrimEnd();

                // Editors get Names so that later clicks can find them through panelPara.Controls
                // by key and just swap values.
                if (panelPara == null)
                {
                    panelPara = new TSAutoPanel();

                    // Grid layout: three read-only editors, each two columns wide, sit side by
                    // side in row 0 at columns 0, 2 and 4. Then two multiline editors, each six
                    // columns wide and three rows tall, start at rows 3 and 6.
                    int nColSpan = 2;
                    int nRowSpan = 1;

                    ZalveZa.Controls.TSEditor editor;

                    editor = new ZalveZa.Controls.TSEditor();
                    editor.Name = "CustomerNCodeName";
                    editor.Caption = "";
                    editor.ReadOnly = true;
                    editor.Height = 20;
                    editor.Value4DB = strCustomer;
                    panelPara.Controls.Add(editor);
                    panelPara.SetControlPosition(editor, 0, 0, nColSpan, nRowSpan);

                    editor = new ZalveZa.Controls.TSEditor();
                    editor.Name = "InvoiceName";
                    editor.Caption = "";
                    editor.ReadOnly = true;
                    editor.Height = 20;
                    editor.Value4DB = strInvoice;
                    panelPara.Controls.Add(editor);
                    panelPara.SetControlPosition(editor, 2, 0, nColSpan, nRowSpan);

                    editor = new ZalveZa.Controls.TSEditor();
                    editor.Name = "ItemNCodeName";
                    editor.Caption = "";
                    editor.ReadOnly = true;
                    editor.Height = 20;
                    editor.Value4DB = strItem;
                    panelPara.Controls.Add(editor);
                    panelPara.SetControlPosition(editor, 4, 0, nColSpan, nRowSpan);

                    nRowSpan = 3;
                    nColSpan = 6;

                    editor = new ZalveZa.Controls.TSEditor();
                    editor.Multiline = true;
                    editor.WordWrap = true;
                    editor.Name = "ParmDescription";
                    editor.Caption = "";
                    editor.ReadOnly = true;
                    editor.Value4DB = strParm;
                    // 20 pixels per spanned row, so 60 pixels for the three-row span.
                    editor.Height = 20 * nRowSpan;
                    panelPara.Controls.Add(editor);
                    panelPara.SetControlPosition(editor, 0, 3, nColSpan, nRowSpan);

                    editor = new ZalveZa.Controls.TSEditor();
                    editor.Multiline = true;
                    editor.WordWrap = true;
                    editor.Name = "Status";
                    editor.Caption = "";
                    editor.ReadOnly = true;
                    editor.Value4DB = strMsg;
                    editor.Height = 20 * nRowSpan;
                    panelPara.Controls.Add(editor);
                    panelPara.SetControlPosition(editor, 0, 6, nColSpan, nRowSpan);

                    // Panel width is 80% of the list, for example 551 pixels at the designer width
                    // of 689; ReAlign applies the positions set above.
                    panelPara.Width = (int)(this.lstFiles.Width * 0.8);
                    panelPara.ReAlign();
                }
                else
                {
                    ((ZalveZa.Controls.TSEditor)panelPara.Controls["CustomerNCodeName"]).Value4DB = strCustomer;
                    ((ZalveZa.Controls.TSEditor)panelPara.Controls["InvoiceName"]).Value4DB = strInvoice;
                    ((ZalveZa.Controls.TSEditor)panelPara.Controls["ItemNCodeName"]).Value4DB = strItem;
                    ((ZalveZa.Controls.TSEditor)panelPara.Controls["ParmDescription"]).Value4DB = strParm;
                    ((ZalveZa.Controls.TSEditor)panelPara.Controls["Status"]).Value4DB = strMsg;
                }

                // The popup is anchored to the list. Horizontally it sits 22 pixels right of the
                // form; vertically it is placed at the form top plus the list's top plus the
                // click's Y plus 38.
                TSPopupContainer container = new TSPopupContainer(this.lstFiles, panelPara);
                container.Show(this.FindForm().Location.X + 22, this.FindForm().Location.Y + this.lstFiles.Location.Y + e.Y + 38 );
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        /// <summary>
        /// Opens the detail page in edit mode for the row under the pointer, passing every listed
        /// row so that page can reach the others.
        /// </summary>
        void lstFiles_MouseDoubleClick(object sender, MouseEventArgs e)
        {

            try
            {
                // All rows, in list order, regardless of selection.
                List<DataRow> lstOtherDetail = new List<DataRow>();
                foreach (ListViewItem lstItem in this.lstFiles.Items)
                {
                    DataRow drItem = lstItem.Tag as DataRow;
                    lstOtherDetail.Add(drItem);
                }

                // Uses the item under the pointer found by HitTest, not the current selection.
                DataRow dr = (this.lstFiles.HitTest(e.X,e.Y).Item).Tag as DataRow;
                ZalveZa.BaseType.StringDict spParams = new ZalveZa.BaseType.StringDict();
                // Keys the detail page reads: page status, parent and own keys, operate mode, and
                // the item, BOM, door BOM and door-info IDs taken from the row.
                spParams.Add("_PageStatus", "_Edit");
                spParams.Add("_ParentPKeyValue",dr["InvoiceNo"].ToString());
                spParams.Add("_PKeyValue", dr["InvoiceDetailID"].ToString());
                spParams.Add(PageCommonPublic.CurrentOperateMode, PageCommonPublic.BusinessCulculateMode);
                spParams.Add("ItemNCodeID", dr["ItemNCodeID"].ToString());
                spParams.Add("BOMHeaderID", dr["BOMHeaderID"].ToString());
                spParams.Add("BOMDoorHeaderID", dr["BOMDoorHeaderID"].ToString());
                spParams.Add("InvoiceDetailWPDoorInfoID", dr["InvoiceDetailWPDoorInfoID"].ToString());
                SMBOMDoorDetailCustomer SMBOMDoorDetailCustomer = new SMBOMDoorDetailCustomer(spParams, lstOtherDetail);

                // Opens the page with its parameters read-only.
                SMBOMDoorDetailCustomer.ParmIsReadOnly = true;

                RequestPage.ShowDialogPage(SMBOMDoorDetailCustomer);
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        public override void PreShowPage()
        {
            // Raises the page-ready event after the base class has prepared the page.
            base.PreShowPage();
            UIReadyEventArgs ex = new UIReadyEventArgs();
            base.OnPageReady(ex);

        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
        }

        /// <summary>
        /// Enabled only while a run is in progress; it closes the page.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
                return;
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
            

        }

        /// <summary>
        /// Runs the batch on the UI thread. The Close button stays disabled until the finally block
        /// re-enables it.
        /// </summary>
        void btnPerform_Click(object sender, EventArgs e)
        {
            try
            {
                bool IsGenerateBarCode = false;
                try
                {
                    bolIsRunning = true;
                    btnStop.Enabled = true;
                    btnClose.Enabled = false;
                    // Read once per run and used here only to choose the success text; the worker
                    // reads the setting again for itself.
                    ZalveZa.AppConfig.Settings.GetConfigValue("GenerateBarCode", ref IsGenerateBarCode);
                    if (this.lstFiles.Items.Count > 0)
                    {
                        lblStatus.Text = "";

                        // Lets the cleared status label repaint before the loop starts.
                        Application.DoEvents();

                        // Clearing is required for a second run: the worker registers its index
                        // with Dictionary.Add, which throws on a key left from an earlier run.
                        lstErrIndex.Clear();
                        dicResult.Clear();

                        this.dtpStart = DateTime.Now;
                        for (int index = 0; index < this.lstFiles.Items.Count; index++)
                        {
                            if (lstErrIndex.Count > 0)
                            {
                                break;
                            }
                            DataRow dr = this.lstFiles.Items[index].Tag as DataRow;

                            #region 将索引和关联参数传入线程中
                            // The package hands the worker the list index and the row's IDs as
                            // strings; the index is how the result finds its way back into
                            // dicResult.
                            CalculatePackage package = new CalculatePackage();
                            //传入索引和明细生产单流水号,拆单等流水号
                            package.Index = index;
                            package.InvoiceDetailID = dr["InvoiceDetailID"].ToString();
                            package.InvoiceDetailWPDoorInfoID = dr["InvoiceDetailWPDoorInfoID"].ToString();
                            package.InvoiceNo = dr["InvoiceNo"].ToString();
                            //设置成执行中图标
                            this.lstFiles.Items[index].ImageIndex = 1;
                            // One thread per row, started with the package as its argument.
                            thdCalculate = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(ExecuteCalculate));
                            thdCalculate.Start(package);
                            // Polls every 100 ms and pumps messages so the list repaints while the
                            // worker runs; the loop exits once the thread reports Stopped,
                            // StopRequested, AbortRequested or Aborted.
                            while (thdCalculate.ThreadState != System.Threading.ThreadState.AbortRequested && thdCalculate.ThreadState != System.Threading.ThreadState.Aborted && thdCalculate.ThreadState != System.Threading.ThreadState.StopRequested && thdCalculate.ThreadState != System.Threading.ThreadState.Stopped)
                            {
                                System.Threading.Thread.Sleep(100);
                                Application.DoEvents();
                            }
                            #endregion

                            #region 给listview列表增加返回信息，状态图标
                            DataRow dr1 = (this.lstFiles.Items[index].Tag as DataRow);

                            // Success means an entry exists and is exactly "". A null entry, left
                            // when the procedure returns no rows, goes to the failure branch.
                            if (this.dicResult.ContainsKey(index) && this.dicResult[index] == "")
                            {
                                //获取是否特殊标识
                                int intIsSpecial = dr1["IsSpecial"] == DBNull.Value ? 0 : Convert.ToInt32(dr1["IsSpecial"]);   
                                // The success icon is set before the text is chosen; a DBNull
                                // IsSpecial counts as 0, so the row gets the normal success text.
                                this.lstFiles.Items[index].ImageIndex = 3; //算料成功		
                                if (intIsSpecial == 0)
                                {
                                    this.lstFiles.Items[index].SubItems[4].Text = "自动算料成功！";

                                    // With barcode generation on, the barcode note is appended
                                    // after the success text.
                                    if (IsGenerateBarCode)
                                    {
                                        this.lstFiles.Items[index].SubItems[4].Text = this.lstFiles.Items[index].SubItems[4].Text + "已生成条码！";
                                    }
                                }
                                else
                                {
                                    // Rows with a non-zero IsSpecial get a different success
                                    // message in place of the normal one.
                                    this.lstFiles.Items[index].SubItems[4].Text="自动算料成功！注：此单为特殊生产单，需手工算料！";
                                }
                            }
                            else
                            {
                                // The failure icon is shown, and the worker's message or exception
                                // text becomes the status.
                                this.lstFiles.Items[index].ImageIndex = 2; //算料失败
                                this.lstFiles.Items[index].SubItems[4].Text = this.dicResult[index];
                            }
                            #endregion
                        }
                    }

                    if (this.lstErrIndex.Count > 0)
                    {
                        lblStatus.Text = "";
                    }
                    else
                    {
                        lblStatus.Text = "";
                    }

                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
                finally
                {
                    // Runs even after an exception, so the buttons always return to their idle
                    // state.
                    bolIsRunning = false;
                    btnStop.Enabled = false;
                    btnClose.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        /// <summary>
        /// 线程中执行算料
        /// </summary>
        /// <param name="e">算料参数</param>
        private void ExecuteCalculate(object e)
        {
            #region 参数声明
            // Runs on the worker thread for one row. It registers the row's index, tries to save a
            // door picture, and calls the calculation procedure with a one-row parameter table. It
            // then stores the returned message, and when that message is "" and barcodes are
            // enabled, it calls the barcode procedure.
            bool IsGenerateBarCode = false;
            #endregion

            ZalveZa.AppConfig.Settings.GetConfigValue("GenerateBarCode", ref IsGenerateBarCode);
            // The package built by btnPerform_Click; any other argument type makes this cast throw
            // before the index is registered.
            CalculatePackage package = (CalculatePackage)e;

            // Null is registered for the index before any work, so every later step can assign by
            // indexer.
            try
            {
                //同步处理结果集合
                this.dicResult.Add(package.Index, null);

                // Runs before the calculation; an exception here is caught below, its message
                // becomes the result, and the procedure is not called.
                CalculateBarImage(Convert.ToInt64(package.InvoiceDetailID));

                // One-row parameter table with the column names and types the procedure call
                // receives. Only InvoiceDetailID, InvoiceNo, IsReCal and, for door-info rows,
                // MoreInfo are filled; the rest stay DBNull.
                DataTable dtr = new DataTable();
                dtr.Columns.Add("InvoiceDetailID", typeof(Int64));
                dtr.Columns.Add("InvoiceNo", typeof(Int64));
                dtr.Columns.Add("BOMHeaderID", typeof(Int64));
                dtr.Columns.Add("IsReCal", typeof(bool));   //是否重算标识
                dtr.Columns.Add("SessionID", typeof(Int64));  //Session编号
                dtr.Columns.Add("LoginName", typeof(string));
                dtr.Columns.Add("IsCalculate", typeof(bool));
                dtr.Columns.Add("CalculateMsg", typeof(string));  //算料返回信息
                dtr.Columns.Add("MoreInfo", typeof(object));

                DataRow drv = dtr.NewRow();
                drv["InvoiceDetailID"] = package.InvoiceDetailID;
                drv["InvoiceNo"] = package.InvoiceNo;
                drv["IsReCal"] = 1;

                // An empty door-info ID means the row has none and is mapped to 0; checking first
                // avoids Convert.ToInt64 throwing on "".
                long lWPDoorInfoID = package.InvoiceDetailWPDoorInfoID != "" ? Convert.ToInt64(package.InvoiceDetailWPDoorInfoID) : 0;
                if (lWPDoorInfoID != 0)
                {
                    WPCulculate culWP = new WPCulculate();
                    // Extra door data is attached only when a door-info ID is present.
                    drv["MoreInfo"] = culWP.GetWPCulculateData(Convert.ToInt64(package.InvoiceDetailID), lWPDoorInfoID);
                }

                dtr.Rows.Add(drv);
                // Marks the parameter row as unchanged before it is sent.
                dtr.AcceptChanges();

                DataView dvResult = null;
                DataSet ds = null;
                // The module-logged call is used only when every field of calculateParameter is
                // set. Its log text joins the module name, operation name and the two IDs with
                // carriage returns.
                if (this.calculateParameter.IsValid())
                {
                    string strOperation = "订单流程_算料派单_算料";
                    string strLogData = string.Format("[单头流水号：{0}][明细流水号：{1}]", package.InvoiceNo, package.InvoiceDetailID);
                    string strLog = "_ModuleLog=" + this.calculateParameter.ModuleName + "\r_OperationLog=" + strOperation + "\r" + strLogData;
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP_ByUIBase(this.calculateParameter.ModuleID, 0, "", strLog, false, this.intSpType, dtr, ref dvResult, ref ds);
                }
                else
                {
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(this.intSpType, dtr, ref dvResult, ref ds);
                }

                // The procedure's message comes from @CalculateMsg in the first row of the first
                // table, where "" means success. If no row comes back, the entry stays null.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    this.dicResult[package.Index] = ds.Tables[0].Rows[0]["@CalculateMsg"].ToString();
                }
            }
            catch (Exception err)
            {
                // Any exception's message becomes the row's result, so the run loop shows the row
                // as failed.
                this.dicResult[package.Index] = err.Message;
            }

            // Continues to the barcode step only when the result is exactly ""; null or a message
            // ends the worker here.
            if (this.dicResult[package.Index] != "")
            {
                return;
            }

            if (IsGenerateBarCode)
            {
                try
                {
                    // Starts at 0 and is passed by reference to the config reader, then sent to
                    // the barcode procedure together with the detail ID.
                    long TSSNBuildRule = 0;
                    ZalveZa.AppConfig.Settings.GetConfigValue("TSSNBuildRule", ref TSSNBuildRule);

                    Dictionary<string, string> dicPromptMsg = new Dictionary<string, string>();
                    DataTable dtPara = new DataTable();
                    dtPara.Columns.Add("InvoiceDetailID", typeof(Int64));
                    dtPara.Columns.Add("TSSNBuildRule", typeof(int));
                    DataRow row = dtPara.NewRow();
                    row["InvoiceDetailID"] = package.InvoiceDetailID;
                    row["TSSNBuildRule"] = TSSNBuildRule;
                    dtPara.Rows.Add(row);
                    dtPara.AcceptChanges();
                    DataView dvBarCode = null;
                    DataSet dsResult = null;

                    try
                    {
                        ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1013301, dtPara, ref dvBarCode, ref dsResult);
                    }
                    catch (Exception exErr)
                    {
                        dicPromptMsg.ContainsKey(exErr.Message);                           
                    }


                    // Each entry becomes its key followed by a line listing the affected orders;
                    // entries are separated by newlines, and a message is shown only when the text
                    // is not empty.
                    string strMsg = ""; 
                    foreach (KeyValuePair<string, string> de in dicPromptMsg)
                    {
                        if (strMsg != "")
                        {
                            strMsg += "\n";
                        }

                        strMsg += de.Key + "\n受影响生产单：" + de.Value;
                    }                      

                    if(strMsg != "")
                    {
                       WinFunction.ShowNormalMessage(strMsg);
                    }
                }
                catch (Exception ex)
                {
                    // A barcode failure replaces the empty success result with the message, so the
                    // run loop marks the row as failed.
                    dicResult[package.Index] = ex.Message;
                }
            }
        }

        /// <summary>
        /// 生成异形门图片并保存
        /// </summary>
        /// <param name="lInvoiceDetailID"></param>
        private void CalculateBarImage(long lInvoiceDetailID)
        {
            // Draws a door picture for one detail and saves it. It does so only when the detail's
            // door-structure header differs from the one on the door BOM header for its item, and
            // that header has no factory series; otherwise it returns without saving.
            SLDraw.SLDrawItemDisplay display;
            int intIsSpecial;
            enDataProxyError error;
            string objErrorMessage;
            int intErrorValue;
            DataView dvResult;
            display = new SLDraw.SLDrawItemDisplay();

            #region 不满足条件  1.明细流水号为空 2.返回的详细结果为空

            // Non-positive IDs return at once.
            if (lInvoiceDetailID <= 0)
            {
                return;
            }

            // Initialised because DirectQuery takes these by reference.
            intIsSpecial = 0;
            error = default(enDataProxyError);
            objErrorMessage = "";
            intErrorValue = 0;

            // The ID is a long, so only digits and a sign can reach the SQL text. The join adds
            // every parameter-value column for the detail (v.*) to the header ID.
            dvResult = ZalveZa.Data.WSSynCaller.DirectQuery(@"
select h.BOMDoorStructHeaderID,v.*
from SMInvoiceDetail d
    inner join dbo.MMBOMDoorHeader h on
        h.ItemNCodeID = d.ItemNCodeID
    inner join dbo.MMBOMHeaderParmColumnValue v on
        v.InvoiceDetailID = d.InvoiceDetailID
where d.InvoiceDetailID = " + lInvoiceDetailID + @" and isnull(h.BOMDoorStructHeaderID,0)<>isnull(d.BOMDoorStructHeaderID,0) and isnull(h.FactorySeriesID,0)=0",
                "",
                ref intIsSpecial,
                ref error,
                ref objErrorMessage,
                ref intErrorValue);

            // No matching row means the structure headers match or no parameter values exist, so
            // there is nothing to draw.
            if (dvResult.Count <= 0)
            {
                return;
            }

            DataRowView drvResult = dvResult[0];
            // A null or non-positive structure header ID also skips drawing.
            if (drvResult["BOMDoorStructHeaderID"] == DBNull.Value || Convert.ToInt64(drvResult["BOMDoorStructHeaderID"]) <= 0)
            {
                return;
            }

            #endregion

            #region  满足条件生成图片并保存

            display.IsDoorProduce = false;
            display.BOMDoorStructHeaderID = Convert.ToInt64(drvResult["BOMDoorStructHeaderID"]);
            Dictionary<string, string> dicValue = new Dictionary<string, string>();

            // H and W are taken from DoorParm_C_1 and DoorParm_C_2 when those columns exist; a
            // missing column just leaves its key out of the dictionary.
            if (dvResult.Table.Columns.Contains("DoorParm_C_1"))
            {
                dicValue.Add("H", dvResult[0]["DoorParm_C_1"].ToString());
            }

            if (dvResult.Table.Columns.Contains("DoorParm_C_2"))
            {
                dicValue.Add("W", dvResult[0]["DoorParm_C_2"].ToString());
            }

            display.ReDrawImage("W", "", "", dicValue);

            Image image = display.GetDrawImage();
            // If no image was produced, nothing is saved.
            if (image == null)
            {
                return;
            }

            // The image is compressed to bytes and saved under the detail ID, together with the
            // "4" and true arguments.
            byte[] buffer = ZalveZa.UIControl.CommonFuntion.GetZippedBytesFromImage(image);
            ZalveZa.PageCommon.CommonHelper.SaveImageByNCodeID(lInvoiceDetailID, buffer, "4", true);
            #endregion
        }

        #region 初始化资源以及数据

        /// <summary>
        /// Adds the help drop-down returned by the helper centre for a fixed ID to the toolbar.
        /// </summary>
        private void InitHelperButton()
        {
            ZalveZa.Controls.ERPToolStripDropDownButton dropButton = (ZalveZa.Controls.ERPToolStripDropDownButton)ZalveZa.PageCommon.HelperCenter.VideoHelper.GetHelperButton(120001);
            toolStrip1.Items.Add(dropButton);
        }
        #endregion
        #region 释放资源

        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not from a finalizer.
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

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Null until the first click builds it; InitializeComponent does not create it.
        /// </summary>
        private TSAutoPanel panelPara;
        private System.ComponentModel.IContainer components;
        private ToolStrip toolStrip1;
        private ZalveZa.Controls.ERPToolButtonPerm btnClose;
        private ZalveZa.Controls.ERPToolButtonPerm btnStop;
        private ZalveZa.Controls.ERPToolButtonPerm btnPerform;
        private StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private Label label1;
        internal ListView lstFiles;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMBatchCalculate));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnClose = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnStop = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnPerform = new ZalveZa.Controls.ERPToolButtonPerm();
            this.lstFiles = new System.Windows.Forms.ListView();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnStop,
            this.btnPerform});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip";
            this.toolStrip1.Size = new System.Drawing.Size(689, 35);
            this.toolStrip1.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.ButtonOperationCode = null;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnStop
            // 
            this.btnStop.ButtonOperationCode = null;
            this.btnStop.Image = ((System.Drawing.Image)(resources.GetObject("btnStop.Image")));
            this.btnStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(33, 32);
            this.btnStop.Text = "";
            this.btnStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnPerform
            // 
            this.btnPerform.ButtonOperationCode = null;
            this.btnPerform.Image = ((System.Drawing.Image)(resources.GetObject("btnPerform.Image")));
            this.btnPerform.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPerform.Name = "btnPerform";
            this.btnPerform.Size = new System.Drawing.Size(33, 32);
            this.btnPerform.Text = "";
            this.btnPerform.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnPerform.Click += new System.EventHandler(this.btnPerform_Click);
            // 
            // lstFiles
            // 
            this.lstFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstFiles.FullRowSelect = true;
            this.lstFiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstFiles.Location = new System.Drawing.Point(0, 35);
            this.lstFiles.Name = "lstFiles";
            this.lstFiles.Size = new System.Drawing.Size(689, 409);
            this.lstFiles.TabIndex = 1;
            this.lstFiles.UseCompatibleStateImageBehavior = false;
            this.lstFiles.View = System.Windows.Forms.View.Details;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 456);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(689, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(53, 17);
            this.lblStatus.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label1.ForeColor = System.Drawing.Color.DarkRed;
            this.label1.Location = new System.Drawing.Point(0, 444);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(209, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "特殊生产单以红色加粗显示";
            // 
            // SMBatchCalculate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lstFiles);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "SMBatchCalculate";
            this.PageTitle="";
            this.Size = new System.Drawing.Size(689, 478);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// 传入算料线程的参数
        /// </summary>
        private class CalculatePackage
        {
            /// <summary>
            /// Index stays -1 until the run loop sets it to the row's list position.
            /// </summary>
            public int Index = -1;
            /// <summary>
            /// IDs are copied from the row with ToString; an empty door-info ID means the row has
            /// no door info.
            /// </summary>
            public string InvoiceDetailID = "";
            public string InvoiceDetailWPDoorInfoID = "";
            public string InvoiceNo = "";
        }

        /// <summary>
        /// 按模块执行算料时的参数
        /// </summary>
        internal class CalculateParameter
        {
            /// <summary>
            /// Within this class, ExecuteCalculate reads only ModuleID and ModuleName from it; the
            /// other fields take part only in IsValid.
            /// </summary>
            public int ModuleID;
            public string ModuleName = string.Empty;
            public string OrderLevelCode = string.Empty;
            public string ChangeMode = string.Empty;
            public DataTable ParmData = new DataTable();
            public string ParmColumns = string.Empty;

            internal bool IsValid()
            {
                // Valid only when ModuleID is non-zero and ModuleName, OrderLevelCode, ChangeMode
                // and ParmColumns are all non-empty.
                if (ModuleID == 0
                    || string.IsNullOrEmpty(ModuleName)
                    || string.IsNullOrEmpty(OrderLevelCode)
                    || string.IsNullOrEmpty(ChangeMode)
                    || string.IsNullOrEmpty(ParmColumns))
                {
                    return false;
                }

                // ParmData must also hold at least one row; because a new DataTable has none, a
                // fresh instance is invalid.
                return ParmData.Rows.Count != 0;
            }
        }
    }
}
