/*
 * Lets the user browse report categories as a two-level tree, shows a thumbnail cell for each
 * report in the chosen category, and renders a clicked report in an embedded FastReport preview.
 * The constructor builds the layout, fills the tree, creates one shared preview and report object,
 * and then wires the tree, menu and button events. Selecting a level-1 node runs LoadReport and
 * records that node's ID in _PReportInfoID, which later refreshes reuse. The add, edit and delete
 * menu items open BDReportTypeEdit dialogs whose after-edit event rebuilds the tree. Clicking a
 * thumbnail runs callReport, which writes the stored template to an .frx file, registers data and
 * parameters, and shows the result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.IO;

using ZalveZa.BaseType;
using ZalveZa.Styles;
using ZalveZa.BD.Args;
using ZalveZa.Helper;
using ZalveZa.ReportExt;
using ZalveZa.AppConfig;
using ZalveZa.PageCommon.PageCommonHelper;

using ZalveZa.BizObj;

using FastReport;
using ZalveZa.UIBase;

namespace ZalveZa.BD
{
    ///	<summary>
    ///	报表分类维护 
    ///	</summary>
    public class BDReportType_d : UIPageBase
    {
        // 属性类变量
        private long _PReportInfoID=-1;         //报表编码

        // 声明控件
        private FastReport.Preview.PreviewControl _ReportPv;
        /// <summary>
        /// One Report instance serves every callReport; because it is reused, callReport clears its
        /// registered data, parameters and dictionary before each load.
        /// </summary>
        private FastReport.Report _Report;

        ///	<summary>
        ///	类初始化
        ///	</summary>
        public BDReportType_d()
        {
            #region 初始化
            // Must run first: AutoControlSize, LoadReportTypeTree and the event wiring below all
            // touch controls that InitializeComponent creates.
            InitializeComponent();
            AutoControlSize();
            // Passing -1 selects the first category found. The AfterSelect handler is only
            // attached further down, so this initial selection neither loads a report list nor
            // applies the highlight colours.
            LoadReportTypeTree(-1);
            _ReportPv = new FastReport.Preview.PreviewControl();
            // These flags choose which toolbar buttons the preview shows; any flag left out is
            // hidden.
            this._ReportPv.Buttons = FastReport.PreviewButtons.Print | FastReport.PreviewButtons.Save | FastReport.PreviewButtons.Find
                | FastReport.PreviewButtons.Zoom | FastReport.PreviewButtons.Outline | FastReport.PreviewButtons.PageSetup
                | FastReport.PreviewButtons.Edit | FastReport.PreviewButtons.Watermark | FastReport.PreviewButtons.Navigator;
            // The preview fills the lower pane of spcRight, below the thumbnail list.
            this.pnlReportPV.Controls.Add(this._ReportPv);
            this._ReportPv.Dock = DockStyle.Fill;
            _Report = new FastReport.Report();
            // Linking the preview makes _Report.Show() in callReport render inside this page
            // rather than in a separate window.
            this._Report.Preview = _ReportPv;
            #endregion

            //添加事件

            this.trvReportType.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.trvReportType_BeforeSelect);

            // AfterSelect loads the reports of the chosen category. BeforeSelect, attached just
            // above, clears the previous node's highlight first.
            this.trvReportType.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvReportType_AfterSelect);

            // A right-click selects the node and opens the category context menu.
            this.trvReportType.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trvReportType_NodeMouseClick);

            // The three context-menu items share one rule: only level-1 category nodes can be
            // edited or deleted, while a root node may be used as the parent for an add.
            this.addItem.Click += new System.EventHandler(this.addItem_Click);

            this.editItem.Click += new System.EventHandler(this.editItem_Click);

            this.deleteItem.Click += new System.EventHandler(this.deleteItem_Click);

            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
        }

        #region 界面布局控制

        ///	<summary>
        ///	适应自动控制大小
        ///	</summary>
        private void AutoControlSize()
        {
            // 按屏幕大小设置本页面大小
            this.Height = Screen.PrimaryScreen.Bounds.Height - 200;
            // Example on a 1920×1080 screen: the page becomes 1860 wide and 880 high, and the tree
            // panel is set to 870 high.
            this.Width = Screen.PrimaryScreen.Bounds.Width - 60;
            this.pnlTreeList.Height = this.Height - 10;

            // 列表区域大小随着页面变动
            this.spcRight.Height = this.Height - this.btnAdd.Height - 20;
            // On the same screen, spcRight gets height 880 − 23 − 20 = 837 (btnAdd is 23 high) and
            // width 1860 − 198 − 40 = 1622 (the tree panel is 198 wide).
            this.spcRight.Width = this.Width - this.pnlTreeList.Width - 40;
        }

        #endregion

        #region 虚拟控件交互事件(Event)

        ///	<summary>
        ///	在选中的分类下添加报表
        ///	</summary>
        private void btnAdd_Click(object e, System.EventArgs o)   
        {    
            try
            {
                // Level-0 nodes are the three fixed group roots, not categories, so a report can
                // only be added under a level-1 node.
                if (this.trvReportType.SelectedNode == null || this.trvReportType.SelectedNode.Level == 0)
                {
                    Helper.WinFunction.ShowErrorMessage ("请选择要添加的报表的分类");
                    return;
                }

                // A category node's Name holds its ReportTypeID as text; LoadReportTypeTree sets
                // it that way.
                long newReportTypeID = Convert.ToInt64(this.trvReportType.SelectedNode.Name);
                BDReportInfo newBDReportInfo = new BDReportInfo(-1, newReportTypeID);
                // 成功添加报表后重新载入界面
                newBDReportInfo.TSBDReportInfoAfterControl += new TSBDReportInfoEventHandle(newBDReportInfo_AfterControl);
                RequestPage.ShowDialogPage(newBDReportInfo);
            }
            catch (Exception err)
            {
                Helper.WinFunction.DealWithError(err);
            }
        }

        /// <summary>
        /// 成功添加报表后重新载入界面
        /// </summary>
        private void newBDReportInfo_AfterControl(object sender, TSBDReportInfoArgs e)
        {
            try
            {
                // Although its name says report, _PReportInfoID holds the last category ID chosen
                // through AfterSelect. It stays -1 until a category has been selected that way, so
                // no list is reloaded before then.
                if (this._PReportInfoID != -1)
                {
                    this.LoadReport(this._PReportInfoID);
                }
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        ///	<summary>
        ///	添加报表分类
        ///	</summary>
        private void addItem_Click(object e, System.EventArgs o)
        {
            try
            {
                int reportType;

                // With nothing selected, the new category goes under group 0, the first root node.
                if (this.trvReportType.SelectedNode == null)
                {
                    reportType = 0;
                }
                else if (this.trvReportType.SelectedNode.Level == 0)
                {
                    // 选中根结点：分类所属即根结点
                    reportType = Convert.ToInt32(this.trvReportType.SelectedNode.Name);
                }
                else if (this.trvReportType.SelectedNode.Level == 1)
                {
                    // 选中分类：分类所属为其上级根结点
                    reportType = Convert.ToInt32(this.trvReportType.SelectedNode.Parent.Name);
                }
                else
                {
                    WinFunction.ShowErrorMessage("未知分类所属级别,请重新选择");
                    return;
                }

                // The first argument chooses the dialog's mode: 0 here for add, 1 for edit and 2
                // for delete further down. The new category has no ID yet, so -1 and a null name
                // are passed.
                BDReportTypeEdit newReportType = new BDReportTypeEdit(0, -1, null, reportType);
                // 成功添加分类后刷新后退到当前节点
                newReportType.TSBDReportTypeAfterEdit += new TSBDReportTypeEventHandle(newReportType_AfterEdit);
                RequestPage.ShowDialogPage(newReportType);
            }
            catch (Exception err)
            {
                Helper.WinFunction.DealWithError(err);
            }
        }

        /// <summary>
        /// 成功添加分类后刷新后退到当前节点
        /// </summary>
        private void newReportType_AfterEdit(object sender, TSBDReportTypeArgs e)
        {
            // Rebuilds the whole tree and reselects the node whose Name equals e.ReportTypeID. If
            // no node matches, as after a delete, the loop in LoadReportTypeTree selects nothing.
            LoadReportTypeTree(e.ReportTypeID);
        }

        ///	<summary>
        ///	修改报表分类
        ///	</summary>
        private void editItem_Click(object e, System.EventArgs o)
        {
            try
            {
                if (this.trvReportType.SelectedNode != null)
                {
                    int reportType;
                    string reportTypeName;
                    long reportTypeID;
                    int level = this.trvReportType.SelectedNode.Level;

                    // Only category nodes can be renamed. The roots are created in code, not read
                    // from data, so there is nothing to edit for them.
                    if (level == 1)
                    {
                        reportType = Convert.ToInt32(this.trvReportType.SelectedNode.Parent.Name);
                        reportTypeID = Convert.ToInt64(this.trvReportType.SelectedNode.Name);
                        reportTypeName = this.trvReportType.SelectedNode.Text;
                        // Mode 1 passes the node's current ID, name and parent group so the dialog
                        // opens pre-filled.
                        BDReportTypeEdit newReportType = new BDReportTypeEdit(1, reportTypeID, reportTypeName, reportType);
                        // 成功修改分类后刷新后退到当前节点
                        newReportType.TSBDReportTypeAfterEdit += new TSBDReportTypeEventHandle(newReportType_AfterEdit);
                        RequestPage.ShowDialogPage(newReportType);
                    }
                    else if (level == 0)
                    {
                        WinFunction.ShowErrorMessage("不能修改分类所属");
                    }
                    else
                    {
                        WinFunction.ShowErrorMessage("未知分类所属级别,请重新选择");
                    }
                }
                else
                {
                    WinFunction.ShowErrorMessage("请选择要修改的分类");
                }
            }
            catch (Exception err)
            {
                Helper.WinFunction.DealWithError(err);
            }
        }                   

        ///	<summary>
        ///	删除报表分类
        ///	</summary>
        private void deleteItem_Click(object e, System.EventArgs o)
        {
            try
            {
                if (this.trvReportType.SelectedNode == null)
                {
                    Helper.WinFunction.ShowErrorMessage("请选择要删除的分类");
                }
                else
                {
                    int PReportType;
                    long PReportTypeID;
                    string PReportTypeName;
                    int level = this.trvReportType.SelectedNode.Level;

                    if (level == 1)
                    {
                        PReportType = Convert.ToInt32(this.trvReportType.SelectedNode.Parent.Name);
                        PReportTypeID = Convert.ToInt64(this.trvReportType.SelectedNode.Name);
                        PReportTypeName = this.trvReportType.SelectedNode.Text;
                        // Mode 2 asks the dialog to delete the category. Its after-edit event
                        // rebuilds the tree the same way as add and edit.
                        BDReportTypeEdit newReportType = new BDReportTypeEdit(2, PReportTypeID, PReportTypeName, PReportType);
                        // 成功删除分类后刷新树目录
                        newReportType.TSBDReportTypeAfterEdit += new TSBDReportTypeEventHandle(newReportType_AfterEdit);
                        RequestPage.ShowDialogPage(newReportType);
                    }
                    else if (level == 0)
                    {
                        Helper.WinFunction.ShowErrorMessage("不能删除分类所属");
                    }
                    else
                    {
                        Helper.WinFunction.ShowErrorMessage("未知分类所属级别");
                    }
                }
            }
            catch (Exception err)
            {
                Helper.WinFunction.DealWithError(err);
            }
        }

        ///	<summary>
        ///	右击 TreeView 时自动选择节点项
        ///	</summary>
        private void trvReportType_NodeMouseClick(object e, TreeNodeMouseClickEventArgs o)
        {
            try
            {
                if (o.Button == MouseButtons.Right)
                {
                    // The node is selected before the menu opens because the menu handlers read
                    // SelectedNode rather than the clicked node. Setting it also fires
                    // BeforeSelect and AfterSelect, which loads that category's reports.
                    this.trvReportType.SelectedNode = o.Node;
                    Point mousePos = new Point(o.X, o.Y);
                    // o.X and o.Y are relative to the tree control, which is the coordinate space
                    // Show(control, point) expects.
                    this.cmsReportType.Show(this.trvReportType, mousePos);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        ///	<summary>
        ///	选择新节点前，恢复当前节点为正常颜色
        ///	</summary>
        private void trvReportType_BeforeSelect(object e, TreeViewCancelEventArgs o)
        {
            try
            {
                if (this.trvReportType.SelectedNode != null)
                {
                    // Undoes the blue highlight that AfterSelect applied to the node being left.
                    this.trvReportType.SelectedNode.ForeColor = Color.Black;
                    this.trvReportType.SelectedNode.BackColor = Color.Transparent;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        ///	<summary>
        ///	选择分类节点后载入该分类的报表，并高亮该节点
        ///	</summary>
        private void trvReportType_AfterSelect(object e, System.EventArgs o)
        {
            long reportTypeID;
            try
            {
                // Selecting a root node does nothing, so the last category's list and highlight
                // stay in place.
                if (this.trvReportType.SelectedNode.Level == 1)
                {
                    reportTypeID = Convert.ToInt64(this.trvReportType.SelectedNode.Name);
                    // The list is loaded before the ID is stored. If LoadReport throws,
                    // _PReportInfoID keeps its old value and the node is not highlighted.
                    this.LoadReport(reportTypeID);
                    this._PReportInfoID = reportTypeID;
                    this.trvReportType.SelectedNode.ForeColor = Color.Blue;
                    this.trvReportType.SelectedNode.BackColor = Color.LightBlue;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        ///	<summary>
        ///	载入报表列表
        ///	</summary>
        public void LoadReport(long ReportTypeID)
        {
            DataTable PTable;
            int a, b, leftMargin, rightMargin, line;
            string PReportTypeName;

            // These two 20-character strings make up the text progress bar: bars for the done part
            // and spaces for the rest.
            string lineStr = "||||||||||||||||||||";
            string blankStr = "                    ";

            // 清空面板
            this.pnlReportList.Controls.Clear();

            // 获得报表列表
            PTable = ClientExcuteSQL.ExecuteViewQuery(1022802, " ReportTypeID=" + ReportTypeID).ToTable();

            // 报表图片的横向、纵向间距及左右边距
            a = 10;
            // a and b are the horizontal and vertical gaps between cells. The margins apply only
            // to the left and right edges, and the first row starts at y = 0.
            b = 10;
            leftMargin = 10;
            // Adding one gap a to the usable width lets n cells of width 165 fit with only n − 1
            // gaps between them. At the designer width of 1170 this gives (1170 − 20 + 10) / 175 =
            // 6 columns by integer division.
            rightMargin = 10;
            // 每行可排列的报表个数，报表基本宽度为165
            line = (this.pnlReportList.Width - leftMargin - rightMargin + a) / (165 + a);

            // 载入图片(报表样本)
            for (int i = 0; i < PTable.Rows.Count; i++)
            {
                long PReportInfoID = Convert.ToInt64(PTable.Rows[i]["ReportInfoID"]);
                long PReportTypeID = Convert.ToInt64(PTable.Rows[i]["ReportTypeID"]);
                string PReportInfoName = PTable.Rows[i]["ReportInfoName"].ToString();
                int PReportTemplateTypeID = Convert.ToInt32(PTable.Rows[i]["ReportTemplateTypeID"]);
                // The thumbnail column must hold bytes. A DBNull value makes this cast throw, and
                // that ends the loop.
                Byte[] PTemplateDataImage = (Byte[])PTable.Rows[i]["TemplateDataImage"];
                BDReportListCell PTC = new BDReportListCell(PReportInfoID, PReportTypeID, PReportInfoName, PReportTemplateTypeID, PTemplateDataImage);
                
                //报表操作完成后重新载入报表列表
                PTC.TSBDReportListAfterControl += new EventHandler(PTC_AfterControl);
                //点击报表图片调用报表
                PTC.TSBDImgReportClick += new TSBDReportInfoEventHandle(BDReportList_i_TSBDReportInfoClick);

                // Cell i goes to column i % line and row i / line. With 6 columns, i = 7 lands at
                // column 1, row 1: x = (Width + 10) + 10 and y = Height + 10.
                PTC.Location =
                    new System.Drawing.Point((PTC.Width + a) * (i % line) + leftMargin, (PTC.Height + b) * (i / line));

                this.pnlReportList.Controls.Add(PTC);
                // 显示读取进度
                this.lblReportTypeName.Text = " 读取中" + (i * 100 / PTable.Rows.Count) + "% [" + lineStr.Substring(0, i * 20 / PTable.Rows.Count) + blankStr.Substring(i * 19 / PTable.Rows.Count, 20 - i * 20 / PTable.Rows.Count) + "]";
                // Update forces the label to repaint at once, because the UI thread is busy in
                // this loop and would otherwise paint only after it ends.
                lblReportTypeName.Update();
            }

            // 说明信息
            if (this.trvReportType.SelectedNode.Text.Length > 52)
            {
                // A 60-character name shows as its first 51 characters plus "…", 52 characters in
                // all; a name of exactly 52 is shown whole. The caption always comes from the node
                // selected now, whichever caller ran this.
                PReportTypeName = this.trvReportType.SelectedNode.Text.Substring(0, 51) + "…";
            }
            else
            {
                PReportTypeName = this.trvReportType.SelectedNode.Text;
            }
            this.lblReportTypeName.Text = PReportTypeName;
        }

        /// <summary>
        /// 点击报表图片后调用报表
        /// </summary>
        private void BDReportList_i_TSBDReportInfoClick(object sender, TSBDReportInfoArgs e)
        {
            try
            {
                // Any exception thrown outside callReport's own inner try is reported here.
                this.callReport(e.ReportInfoID);
            }
            catch (Exception a)
            {
                WinFunction.DealWithError(a);
            }
        }

        ///	<summary>
        ///	载入并显示报表
        ///	</summary>
        private void callReport(long ReportInfoID)
        {
            DataRow drv;
            string PLoginName, PReportInfoName, PLoginEmployeeName;
            string PCompanyName = null;
            int PReportTemplateTypeID;
            Byte[] blobTd;
            string ReportData;
            DataTable PBizCriteriaTable, PEmptyTable;
            DataSet PDataSet;
            RequestReportArgs PReportArgs;

            // Clearing all three collections stops tables, parameters and dictionary entries from
            // the previously shown report carrying over into this one.
            this._Report.ClearRegisterData();
            this._Report.Parameters.Clear();
            this._Report.Dictionary.Clear();

            // 获取报表数据
            drv = ClientExcuteSQL.ExecuteViewQuery(1022802, " ReportInfoID=" + ReportInfoID)[0].Row;
            // Assumes the view returns at least one row for this ID; indexing [0] throws when it
            // returns none.
            PReportInfoName = drv["ReportInfoName"].ToString();
            // A NULL template type is treated as type 0.
            if (drv["ReportTemplateTypeID"] != DBNull.Value)
            {
                PReportTemplateTypeID = Convert.ToInt32(drv["ReportTemplateTypeID"]);
            }
            else
            {
                PReportTemplateTypeID = 0;
            }

            // 公司名称
            AppConfig.Settings.GetConfigValue("CompanyName", ref PCompanyName);
            // 传入报表注册变量
            PLoginName = AppConfig.Settings.LoginName;
            // 员工姓名
            PLoginEmployeeName = AppConfig.Settings.LoginEmployeeName;

            // Each value is passed to the template as a string-typed FastReport parameter, named
            // after the setting it carries.
            FastReport.Data.Parameter PCompanyNameParm = new FastReport.Data.Parameter("CompanyName");
            PCompanyNameParm.Value = PCompanyName;
            PCompanyNameParm.DataType = typeof(String);
            PCompanyNameParm.Description = "";

            FastReport.Data.Parameter PLoginNameParm = new FastReport.Data.Parameter("LoginName");
            PLoginNameParm.Value = PLoginName;
            PLoginNameParm.DataType = typeof(String);
            PLoginNameParm.Description = "";

            FastReport.Data.Parameter PLoginEmployeeNameParm = new FastReport.Data.Parameter("LoginEmployeeName");
            PLoginEmployeeNameParm.Value = PLoginEmployeeName;
            PLoginEmployeeNameParm.DataType = typeof(String);
            PLoginEmployeeNameParm.Description = "";

            // 将注册变量添加到报表中
            this._Report.Parameters.Add(PCompanyNameParm);
            // 将注册变量添加到报表中
            this._Report.Parameters.Add(PLoginNameParm);

            // 检索规则配置表
            PBizCriteriaTable = (DataTable)new ERPBizObjBase(99999).GetConfigTable("_BizCriteria");
            PDataSet = new DataSet();
            // The filter 1!=1 matches no rows, so this table carries only the view's columns. It
            // is named T99999 to match the business-object number 99999 passed below.
            PEmptyTable = ClientExcuteSQL.ExecuteViewQuery(1000000, "1!=1").ToTable();
            PEmptyTable.TableName = "T99999";
            PDataSet.Tables.Add(PEmptyTable);

            PReportArgs = new RequestReportArgs(enRequestReportActionType.GetReportData,
                                        PCompanyName, 99999,
                                        false,
                                        PReportInfoName,
                                        (DataRow)null,
                                        PDataSet,
                                        PBizCriteriaTable,
                                        new DataTable(),
                                        new DataSet(),
                                        (EventHandler)null,
                                        (EventHandler)null,
                                        PReportTemplateTypeID,
                                        (DataRow)null,
                                        new Dictionary<string, string>());
            // This must run before the prepare event so that handlers see the template type set to
            // FastReport.
            PReportArgs.AssignTemplateTypeAndCreateParms(enReportTemplateType.FastReport);
            // Handlers of this event supply the report data through PReportArgs.DataSource.
            RequestReport.RaisePrepareReportEvent(PReportArgs);
            // Whatever table the handlers left first in DataSource is renamed T99999, whatever its
            // name was before.
            PReportArgs.DataSource.Tables[0].TableName = "T99999";

            // 传入报表数据
            foreach (DataTable table in PReportArgs.DataSource.Tables)
            {
                // Registered names always begin with T: "123" becomes "T123", while "T99999", or
                // any name already starting with T, is kept as is.
                string tableName = table.TableName;
                if (!tableName.StartsWith("T"))
                {
                    tableName = "T" + tableName;
                }
                this._Report.RegisterData(table, tableName);
            }

            // 报表模板数据Blob
            blobTd = (Byte[])drv["TemplateData"];
            // WriteReport unpacks the template into an .frx file named after the report and
            // returns its path, which is then loaded below.
            ReportData = BDReportType_d.WriteReport(PReportInfoName, blobTd);
            ZalveZa.ReportExt.Helper.UnZip(blobTd, ReportData);

            // 加载模板
            this._Report.Load(ReportData);
            // 以报表格式显示
            try
            {
                // 加载报表数据，第三个参数：强行使用“代码组装”这种数据组装方式
                HelperFast.BuildParmsAndData(PReportArgs, this._Report, HelperFast.enBuildParmsAndDataActionType.ForceBuildParmsAndDataByCode);
                // Shows the result in the embedded preview linked in the constructor. Errors while
                // building data or showing are reported here and not passed on to the caller.
                this._Report.Show();
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        ///	<summary>
        ///	读取报表模板配置
        ///	</summary>
        public static void GetReport(RequestReportArgs e)
        {
            object reportTemplateConfig = e.ReportTemplateConfig;
        }

        ///	<summary>
        ///	编写报表文件供其内容调用
        ///	</summary>
        public static string WriteReport(string strReportTemplateName, Byte[] reportTempleData)
        {
            // Templates are written under the application's startup folder, in RDLC/FRFactory.
            string reportPath = Path.Combine(Application.StartupPath, "RDLC" + Path.DirectorySeparatorChar + "FRFactory");
            // 文件夹如果不存在
            if (Directory.Exists(reportPath) == false)
            {
                // The folder is created on first use, so later writes only need the file itself.
                Directory.CreateDirectory(reportPath);
            }
            // Each report name maps to one fixed file, so calling again with the same name writes
            // to the same path.
            string result = Path.Combine(reportPath, strReportTemplateName + ".frx");
            // 解压模板数据到文件
            ZalveZa.ReportExt.Helper.UnZip(reportTempleData, result);
            return result;
        }

        ///	<summary>
        ///	报表操作完成后重新载入报表列表
        ///	</summary>
        private void PTC_AfterControl(object e, EventArgs o)
        {
            try
            {
                // Reloads by the currently selected node's Name, parsed as Int32 and widened to
                // long, rather than by _PReportInfoID.
                long PReportInfoID = Convert.ToInt32(this.trvReportType.SelectedNode.Name);
                LoadReport(PReportInfoID);
            }
            catch (Exception err)
            {
                Helper.WinFunction.DealWithError(err);
            }
        }
            
        ///	<summary>
        ///	载入树目录
        ///	</summary>
        public void LoadReportTypeTree(long ReportTypeID)
        {
            #region 获得数据表句柄等信息
            DataTable PTable;
            // The tree is cleared and rebuilt from scratch on every call, so no earlier selection
            // survives.
            this.trvReportType.Nodes.Clear();
            // 初始化树图标
            this.trvReportType.ImageList = new System.Windows.Forms.ImageList();
            #endregion

            #region 加入预添加图片
            // 为树目录节点添加图片
            this.trvReportType.ImageList.ImageSize = Styles.Sheet.Images.TVCodeTop.Size;
            // Image indices follow the order they are added. Index 0 is used for roots, while 1
            // and 2 are a category's normal and selected images.
            this.trvReportType.ImageList.Images.Add(Styles.Sheet.Images.TVCodeWarehouse);
            this.trvReportType.ImageList.Images.Add(Styles.Sheet.Images.TVFiscalPeriodOpen);
            this.trvReportType.ImageList.Images.Add(Styles.Sheet.Images.TVCodeItem);
            this.trvReportType.ImageList.Images.Add(Styles.Sheet.Images.TVCodeChild);
            #endregion

            // 树节点
            PTable = ClientExcuteSQL.ExecuteViewQuery(1022800, "").ToTable();

            #region 添加目录节点到系统控件
            string ReportTypeIDStr, ReportTypeNameStr, ReportTypeStr;

            // The roots' keys "0", "1" and "2" match the values of the ReportType column, which is
            // how each category finds its parent below.
            this.trvReportType.Nodes.Add("0", "订单链", 0, 0);
            this.trvReportType.Nodes.Add("1", "供应链", 0, 0);
            this.trvReportType.Nodes.Add("2", "生产链", 0, 0);
            
            // 添加报表数据表中存储的目录文本
            for (int i = 0; i < PTable.Rows.Count; i++)
            {
                ReportTypeIDStr = PTable.Rows[i]["ReportTypeID"].ToString();
                ReportTypeNameStr = PTable.Rows[i]["ReportTypeName"].ToString();
                ReportTypeStr = PTable.Rows[i]["ReportType"].ToString();

                // 构造目录结点
                if (ReportTypeStr == "0" || ReportTypeStr == "1" || ReportTypeStr == "2")
                {
                    // Nodes[ReportTypeStr] looks a root up by its Name key, so "1" attaches the
                    // category under the second root.
                    this.trvReportType.Nodes[ReportTypeStr].Nodes.Add(ReportTypeIDStr, ReportTypeNameStr, 1, 2);
                }
                else if (ReportTypeStr != "3")
                {
                    // Rows of type "3" are skipped silently. Any other unknown type shows one
                    // error per row but does not stop the rebuild.
                    Helper.WinFunction.ShowErrorMessage("未知报表分类所属");
                }
            }
            #endregion

            // Everything is expanded so every category is visible before one is selected.
            this.trvReportType.ExpandAll();

            // -1 means no target category: the first available category is selected instead.
            if (ReportTypeID != -1)
            {
                // 选中TreeView中指定的分类
                for (int i = 0; i < 3; i++)
                {
                    // Only the three roots' direct children are searched. For example, an ID of 15
                    // stored under root 1 is found on the second pass.
                    foreach (TreeNode node in this.trvReportType.Nodes[i].Nodes)
                    {
                        if (node.Name == ReportTypeID.ToString())
                        {
                            this.trvReportType.SelectedNode = node;
                            // Setting i to 3 ends the outer loop as well once break leaves the
                            // inner foreach, so only the first match is selected.
                            i = 3;
                            break;
                        }
                    }
                }
            }
            else
            {
                // 未指定分类时，选中第一个含有分类的目录下的第一项
                if (this.trvReportType.Nodes[0].FirstNode != null)
                {
                    // The roots are checked in order, so group 1 is used only when group 0 has no
                    // categories, and group 2 only when both are empty. If all three are empty,
                    // nothing is selected.
                    this.trvReportType.SelectedNode = this.trvReportType.Nodes[0].FirstNode;
                }
                else if (this.trvReportType.Nodes[1].FirstNode != null)
                {
                    this.trvReportType.SelectedNode = this.trvReportType.Nodes[1].FirstNode;
                }
                else if (this.trvReportType.Nodes[2].FirstNode != null)
                {
                    this.trvReportType.SelectedNode = this.trvReportType.Nodes[2].FirstNode;
                }
            }
        }
        #endregion

        #region 窗体基类需要重载的方法

        /// <summary>
        /// 窗体显示之前处理事件（因为和权限有关，所以在显示之前调用）
        /// PreShowPage，在调用该窗体之前执行
        /// 建议：每个操作窗体的准备都可以使用过PreShowPage处理
        /// </summary>
        public override void PreShowPage()
        {
            // The base preparation runs first, and only then is the page-ready event raised.
            base.PreShowPage();
            UIReadyEventArgs e = new UIReadyEventArgs();
            this.OnPageReady(e);
        }

        #endregion

        #region 窗体基类覆盖方法（一般不需要重载）

        ///	<summary>
        ///	释放对象占用资源
        ///	Dispose，只要一关闭该窗体，就执行
        ///	</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components owns the context menu, because it was created with this container, so
                // disposing the container also disposes cmsReportType.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlTreeList;
        private System.Windows.Forms.Panel pnlReportList;
        private System.Windows.Forms.Panel pnlReportPV;
        private System.Windows.Forms.TreeView trvReportType;
        private System.Windows.Forms.Button btnAdd;
        /// <summary>
        /// Opened only by a right-click on a tree node; its three items are wired to their handlers
        /// in the constructor.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cmsReportType;
        private System.Windows.Forms.ToolStripMenuItem addItem;
        private System.Windows.Forms.ToolStripMenuItem editItem;
        private System.Windows.Forms.ToolStripMenuItem deleteItem;
        private System.Windows.Forms.Label lblReportTypeName;
        private System.Windows.Forms.SplitContainer spcRight;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel1;

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlTreeList = new System.Windows.Forms.Panel();
            this.trvReportType = new System.Windows.Forms.TreeView();
            this.pnlReportList = new System.Windows.Forms.Panel();
            this.pnlReportPV = new System.Windows.Forms.Panel();
            this.cmsReportType = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lblReportTypeName = new System.Windows.Forms.Label();
            this.spcRight = new System.Windows.Forms.SplitContainer();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlTreeList.SuspendLayout();
            this.cmsReportType.SuspendLayout();
            this.spcRight.Panel1.SuspendLayout();
            this.spcRight.Panel2.SuspendLayout();
            this.spcRight.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTreeList
            // 
            this.pnlTreeList.Controls.Add(this.trvReportType);
            this.pnlTreeList.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTreeList.Location = new System.Drawing.Point(0, 0);
            this.pnlTreeList.Name = "pnlTreeList";
            this.pnlTreeList.Size = new System.Drawing.Size(198, 580);
            this.pnlTreeList.TabIndex = 0;
            // 
            // trvReportType
            // 
            this.trvReportType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvReportType.Font = new System.Drawing.Font("宋体", 12F);
            this.trvReportType.Location = new System.Drawing.Point(0, 0);
            this.trvReportType.Name = "trvReportType";
            this.trvReportType.Size = new System.Drawing.Size(198, 580);
            this.trvReportType.TabIndex = 0;
            // 
            // pnlReportList
            // 
            this.pnlReportList.AutoScroll = true;
            this.pnlReportList.BackColor = System.Drawing.Color.White;
            this.pnlReportList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlReportList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlReportList.Location = new System.Drawing.Point(0, 0);
            this.pnlReportList.Name = "pnlReportList";
            this.pnlReportList.Size = new System.Drawing.Size(1170, 292);
            this.pnlReportList.TabIndex = 1;
            // 
            // pnlReportPV
            // 
            this.pnlReportPV.BackColor = System.Drawing.Color.White;
            this.pnlReportPV.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlReportPV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlReportPV.Location = new System.Drawing.Point(0, 0);
            this.pnlReportPV.Name = "pnlReportPV";
            this.pnlReportPV.Size = new System.Drawing.Size(1170, 258);
            this.pnlReportPV.TabIndex = 2;
            // 
            // cmsReportType
            // 
            this.cmsReportType.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addItem,
            this.editItem,
            this.deleteItem});
            this.cmsReportType.Name = "cmsReportType";
            this.cmsReportType.Size = new System.Drawing.Size(143, 70);
            // 
            // addItem
            // 
            this.addItem.Name = "addItem";
            this.addItem.Size = new System.Drawing.Size(142, 22);
            this.addItem.Text = "";
            // 
            // editItem
            // 
            this.editItem.Name = "editItem";
            this.editItem.Size = new System.Drawing.Size(142, 22);
            this.editItem.Text = "";
            // 
            // deleteItem
            // 
            this.deleteItem.Name = "deleteItem";
            this.deleteItem.Size = new System.Drawing.Size(142, 22);
            this.deleteItem.Text = "";
            // 
            // btnAdd
            // 
            this.btnAdd.Image = ZalveZa.Properties.Resources.btnEnterEdit;
            this.btnAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAdd.Location = new System.Drawing.Point(18, 0);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnAdd.Size = new System.Drawing.Size(58, 23);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "";
            this.btnAdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAdd.UseVisualStyleBackColor = true;
            // 
            // lblReportTypeName
            // 
            this.lblReportTypeName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblReportTypeName.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblReportTypeName.Location = new System.Drawing.Point(0, 0);
            this.lblReportTypeName.Name = "lblReportTypeName";
            this.lblReportTypeName.Size = new System.Drawing.Size(1170, 26);
            this.lblReportTypeName.TabIndex = 4;
            this.lblReportTypeName.Text = "";
            this.lblReportTypeName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // spcRight
            // 
            this.spcRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcRight.Location = new System.Drawing.Point(0, 26);
            this.spcRight.Name = "spcRight";
            this.spcRight.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spcRight.Panel1
            // 
            this.spcRight.Panel1.Controls.Add(this.pnlReportList);
            // 
            // spcRight.Panel2
            // 
            this.spcRight.Panel2.Controls.Add(this.pnlReportPV);
            this.spcRight.Size = new System.Drawing.Size(1170, 554);
            this.spcRight.SplitterDistance = 292;
            this.spcRight.TabIndex = 5;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(198, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 580);
            this.splitter1.TabIndex = 6;
            this.splitter1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.spcRight);
            this.panel1.Controls.Add(this.btnAdd);
            this.panel1.Controls.Add(this.lblReportTypeName);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(201, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1170, 580);
            this.panel1.TabIndex = 7;
            // 
            // BDReportType_d
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(238, 243, 249);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlTreeList);
            this.Name = "BDReportType_d";
            this.PageTitle = "报表分类维护";
            this.Size = new System.Drawing.Size(1371, 580);
            this.pnlTreeList.ResumeLayout(false);
            this.cmsReportType.ResumeLayout(false);
            this.spcRight.Panel1.ResumeLayout(false);
            this.spcRight.Panel2.ResumeLayout(false);
            this.spcRight.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
        
    }
}
