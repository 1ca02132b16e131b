/*
 * Hosts a three-tab page for configuring report templates, the links between report info and
 * templates, and report info records. Each tab's query object is built once on first use by one of
 * the Init methods, which hook a UIOpenResult handler so the grid for that tab becomes the result
 * target. Buttons and double-clicks on a template row read its ReportTemplateID and open a
 * ReportTemplate_d edit page in the current workspace, then refresh the open query pages. The
 * delete helpers send a one-row parameter table to a numbered service call and hand its return
 * values to ParseDBReturn.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa;
using CYSAREX.Config;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.BD.Adapter;
using ZalveZa.BD.Presentation;
using ZalveZa.Adapter;
using ZalveZa.Presentation;
using ZalveZa.PageCommon;
using ZalveZa.Controls;
using CYSAREX.CM;
using ZalveZa.TF.PageCommon.Presentation;

namespace ZalveZa.BD
{
  /// <summary>
  /// 报表模板配置
  /// </summary>
  public partial class ReportTemplateConfig : UIPageBase,IReportTemplateConfig
  {
    /// <summary>
    /// Parameters from the page's creator; later code reads BizObjID and IsQueryPage from it for
    /// every child page and query.
    /// </summary>
    private StringDict pageParams = null;

    /// <summary>
    /// Set once InitReportTemplateCom has built ucReportInfo, so the template query is created and
    /// subscribed only once.
    /// </summary>
    private bool _firstLoad = false;

    /// <summary>
    /// Guard for InitReportTemplateRef; the event subscriptions are added only inside the guarded
    /// block, so each fires once per result rather than once per call.
    /// </summary>
    private bool needLoad2 = false;

    /// <summary>
    /// Guard for InitReportTemplateInfo, keeping uiRptTemplateQuery from being rebuilt.
    /// </summary>
    private bool needLoad3 = false;

    private object _presentation;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage tabPage1;
    private System.Windows.Forms.TabPage tabPage2;
    private ZalveZa.Controls.TSDataGridViewExt gridView1;
    private System.Windows.Forms.Button btnAddReport;
    private System.Windows.Forms.Button btnEditReport;
    private System.Windows.Forms.Button btnDeleteReport;
    private System.Windows.Forms.Button btnBrowseReport;
    private System.Windows.Forms.Button btnQuery;
    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.Button button2;
    private System.Windows.Forms.Button button3;
    private ZalveZa.Controls.TSDataGridViewExt gridView2;
    private System.Windows.Forms.Button btnAdd2;
    private System.Windows.Forms.Button btnEdit2;
    private System.Windows.Forms.Button btnDelete2;
    private System.Windows.Forms.Button button4;
    private System.Windows.Forms.TabPage tabPage3;
    private ZalveZa.Controls.TSDataGridViewExt gridView3;
    private System.Windows.Forms.Button btnAdd3;
    private System.Windows.Forms.Button btnEdit3;
    private System.Windows.Forms.Button btnDelete3;
    private System.Windows.Forms.Button usrAdd;
    private System.Windows.Forms.Button usrEdit;
    private System.Windows.Forms.Button button5;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label lblRepeatPrintInfo;
    private System.Windows.Forms.Button btnRepeatPrintInfo;

    #region 构造函数

    /// <summary>
    /// InitializeComponent must run first because the tab selection below writes to tabControl1,
    /// which it creates.
    /// </summary>
    public ReportTemplateConfig(StringDict pageParams)
      : base()
    {

      InitializeComponent();

      this.pageParams = pageParams;

      // Only the strings "0", "1" and "2" change the tab after trimming; for example " 1 " selects
      // the second tab, while a missing key or any other value leaves the designer's default
      // selection.
      if (pageParams.ContainsKey("TabPageIndex"))
      {
        string tabPageIndex = pageParams["TabPageIndex"].ToString().Trim();

        if (tabPageIndex == "0")
        {
          this.tabControl1.SelectedIndex = 0;
        }

        else if (tabPageIndex == "1")
        {
          this.tabControl1.SelectedIndex = 1;
        }

        else if (tabPageIndex == "2")
        {
          this.tabControl1.SelectedIndex = 2;

        }
      }


    }
    #endregion
    /// <summary>
    /// 初始化报表信息和报表模板的响应控件
    /// </summary>
    private void InitReportTemplateCom()
    {
        // The query gets a fresh dictionary holding only the three keys it needs, not the whole
        // pageParams.
        if (!_firstLoad)
        {
            StringDict dictParam = new StringDict();

            dictParam.Add("_BizObjID", "379");
            dictParam.Add("BizObjID", pageParams["BizObjID"]);
            dictParam.Add("IsQueryPage", pageParams["IsQueryPage"]);

            ucReportInfo = new ConfigReportTemplate_Query(dictParam, this.Controls);

            ucReportInfo.UIOpenResult += (new UIOpenResultEventHandler(ucReportInfo_UIOpenResult));

            // The handler is attached before OpenByConfig so the result grid is set when the open
            // raises UIOpenResult.
            ucReportInfo.OpenByConfig();

            if (IsQueryPage)
            {
                // The development config menu is only attached to gridView1 when IsQueryPage is
                // true.
                ucReportInfo.CreateDevConfigMenu(new System.Windows.Forms.Control[] { gridView1 });
            }

            _firstLoad = true;
        }
    }
    /// <summary>
    /// 初始化报表信息和报表模板的响应控件
    /// </summary>
    private void InitReportTemplateRef()
    {
        if (!needLoad2)
        {
            StringDict dictParam = new StringDict();

            dictParam.Add("_BizObjID", "378");

            dictParam.Add("BizObjID", pageParams["BizObjID"]);
            dictParam.Add("IsQueryPage", pageParams["IsQueryPage"]);

            refQuery = new ReportTemplateRef_Query(dictParam, this.Controls);

            refQuery.UIOpenResult += (new UIOpenResultEventHandler(refQuery_UIOpenResult));

            refQuery.OpenByConfig();

            if (IsQueryPage)
            {
                refQuery.CreateDevConfigMenu(new System.Windows.Forms.Control[] { gridView2 });
            }

            needLoad2 = true;

            // This handler updates lblRepeatPrintInfo each time refQuery binds new results into
            // gridView2.
            refQuery.UIResultBinded += new EventHandler(refQuery_DataBindingCompleted);
        }
    }

    /// <summary>
    /// 报表引用数据加载后，根据是否存在需更新或需选择的字段显示提示
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void refQuery_DataBindingCompleted(object sender, EventArgs e)
    {
        // DataSource is cast to DataView; a null source means nothing is bound yet and the label
        // is left as it is.
        DataView dv = (DataView)this.gridView2.DataSource;
        if (dv == null)
            return;
        // Results without the NeedUpdateSelectField column skip the check entirely, so the label
        // keeps its previous visibility.
        if (!dv.ToTable().Columns.Contains("NeedUpdateSelectField"))
            return;
        // A row matches if either flag equals 1; for example three rows where only one has
        // NeedChooseSelectField = 1 give drs.Length 1, so the label is shown, and zero matches
        // hide it.
        DataRow[] drs = dv.ToTable().Select("NeedUpdateSelectField = 1 or NeedChooseSelectField = 1");
        lblRepeatPrintInfo.Visible = drs.Length > 0;
    }

    /// <summary>
    /// 初始化报表信息和报表模板的响应控件
    /// </summary>
    private void InitReportTemplateInfo()
    {
        if (!needLoad3)
        {
            StringDict dictParam = new StringDict();

            dictParam.Add("_BizObjID", "378");

            dictParam.Add("BizObjID", pageParams["BizObjID"]);
            dictParam.Add("IsQueryPage", pageParams["IsQueryPage"]);

            // Same parameter pattern as the other two Init methods, but this query's results go to
            // gridView3 through uiRptTemplateQuery_UIOpenResult.
            uiRptTemplateQuery = new ReportInfo_Query(dictParam, this.Controls);

            uiRptTemplateQuery.UIOpenResult += (new UIOpenResultEventHandler(uiRptTemplateQuery_UIOpenResult));

            uiRptTemplateQuery.OpenByConfig();

            if (IsQueryPage)
            {
                uiRptTemplateQuery.CreateDevConfigMenu(new System.Windows.Forms.Control[] { gridView3 });
            }

            needLoad3 = true;
        }
    }

    /// <summary>
    /// 加载完查询结果
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void uiRptTemplateQuery_UIOpenResult(object sender, ZalveZa.Presentation.UIOpenResultEventArgs e)
    {
        try
        {
            // Setting ResultAdapter tells the query where to bind its rows; any exception is shown
            // through DealWithError instead of propagating to the query.
            e.ResultAdapter = new AdapterResultGrid(gridView3);
        }
        catch (Exception ex)
        {
            ZalveZa.Helper.WinFunction.DealWithError(ex);
        }
    }

    /// <summary>
    /// 加载完查询结果
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void ucReportInfo_UIOpenResult(object sender, UIOpenResultEventArgs e)
    {
        try
        {
            e.ResultAdapter = new AdapterResultGrid(gridView1);
        }
        catch (Exception ex)
        {
            ZalveZa.Helper.WinFunction.DealWithError(ex);
        }
    }

    /// <summary>
    /// 加载完查询结果
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void refQuery_UIOpenResult(object sender, ZalveZa.Presentation.UIOpenResultEventArgs e)
    {
        try
        {
            // The link tab uses ReportTemplateRef_Result rather than the plain AdapterResultGrid
            // used by the other two tabs.
            e.ResultAdapter = new ReportTemplateRef_Result(gridView2);
        }
        catch (Exception ex)
        {
            ZalveZa.Helper.WinFunction.DealWithError(ex);
        }
    }

    /// <summary>
    /// 当前页面预显示
    /// </summary>
    public override void PreShowPage()
    {
        // InitPageControls runs before base.PreShowPage, and OnIsReady is raised last, after both
        // have finished.
        InitPageControls();

        base.PreShowPage();

        BaseType.UIReadyEventArgs args = new BaseType.UIReadyEventArgs();
        OnIsReady(this, args);
    }
    #region 报表模板信息 相关方法

    /// <summary>
    /// 新增报表模板
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void btnAddReport_Click(object sender, System.EventArgs e)
    {
        try
        {
            // Unlike editing, adding passes no _PKeyValue, and _PageStatus is "_Add" so
            // ReportTemplate_d opens empty.
            StringDict Params = new StringDict();

            Params.Add("_BizObjID", "379");
            Params.Add("_PageStatus", "_Add");
            Params.Add("BizObjID", pageParams["BizObjID"]);
            Params.Add("IsQueryPage", pageParams["IsQueryPage"]);

            this.AddPageToCurrentWorkspace(new ReportTemplate_d(Params));
            // ucReportInfo is refreshed right after the add page is opened so its grid is reloaded
            // in the workspace.
            this.RefreshQueryPageToCurrentWorkspace(ucReportInfo);
        }
        catch (Exception ex)
        {
            ZalveZa.Helper.WinFunction.DealWithError(ex);
        }
    }

    /// <summary>
    /// 编辑报表模板
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void btnEditReport_Click(object sender, System.EventArgs e)
    {
        try
        {
            // With no selected row the button does nothing; no message is shown.
            if (gridView1.CurrentRow == null)
                return;
            int rowIndex = gridView1.CurrentRow.Index;
            // The grid row index is used directly as the DataView index, so this relies on the
            // grid showing rows in DataView order.
            object reportTemplateID = ((DataView)this.gridView1.DataSource)[rowIndex]["ReportTemplateID"];
            if (reportTemplateID == null || reportTemplateID == DBNull.Value)
                return;
            // The ID goes through its string form, for example a value of 12 becomes "12" and then
            // 12; a non-integer text throws and is reported by the catch block.
            int id = int.Parse(reportTemplateID.ToString());

            RefreshUCReportInfo(id);

            if (refQuery != null)
                this.RefreshQueryPageToCurrentWorkspace(refQuery);
        }
        catch (Exception ex)
        {
            ZalveZa.Helper.WinFunction.DealWithError(ex);
        }
    }

    /// <summary>
    /// 刷新报表模板集合
    /// </summary>
    /// <param name="id">选当前行</param>
    private void RefreshUCReportInfo(int id)
    {
        // The _Edit status plus _PKeyValue opens ReportTemplate_d on the chosen row, e.g. id 12
        // yields _PKeyValue "12".
        StringDict @params = new StringDict();
        @params.Add("_BizObjID", "379");
        @params.Add("_PageStatus", "_Edit");
        @params.Add("_PKeyValue", id.ToString());
        @params.Add("BizObjID", pageParams["BizObjID"]);
        @params.Add("IsQueryPage", pageParams["IsQueryPage"]);
        this.AddPageToCurrentWorkspace(new ReportTemplate_d(@params));
        this.RefreshQueryPageToCurrentWorkspace(ucReportInfo);
        // refQuery is null until InitReportTemplateRef has run, so the link query is refreshed
        // only once its tab has been set up.
        if (refQuery != null)
            this.RefreshQueryPageToCurrentWorkspace(refQuery);
    }

    /// <summary>
    /// 选择相应报表模板后响应
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void gridView1_RowHeaderMouseDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
        try
        {
            // A RowIndex of -1 is the column header row, which has no data to open.
            if(e.RowIndex==-1)
            {
                return;
            }
            // Unlike btnEditReport_Click, the row comes from the event's RowIndex, not from
            // CurrentRow.
            object reportTemplateID = ((DataView)this.gridView1.DataSource)[e.RowIndex]["ReportTemplateID"];

            if (reportTemplateID == null || reportTemplateID == DBNull.Value)
                return;
            int id = int.Parse(reportTemplateID.ToString());

            RefreshUCReportInfo(id);

            if (refQuery != null)
                this.RefreshQueryPageToCurrentWorkspace(refQuery);
        }
        catch (Exception ex)
        {
            ZalveZa.Helper.WinFunction.DealWithError(ex);
        }
    }
    #endregion
    #region 报表信息与报表模板引用关系 相关方法

    /// <summary>
    /// 编辑 报表信息与报表模板引用关系
    /// </summary>
    private void RefreshReportTemplateRefNew(int reportinfoId, long incostId)
    {
        // Opens ReportTemplateRefNew_d in edit mode keyed by reportinfoId, and also passes
        // incostId as ReportInfoID, which the method below leaves out.
        StringDict @params = new StringDict();
        @params.Add("_BizObjID", "378");
        @params.Add("_PageStatus", "_Edit");
        @params.Add("_PKeyValue", reportinfoId.ToString());
        // GetReportTemplateIDs supplies the template IDs passed to the edit page alongside the
        // key.
        @params.Add("ReportTemplateIDs", GetReportTemplateIDs());
        @params.Add("BizObjID", pageParams["BizObjID"]);
        @params.Add("IsQueryPage", pageParams["IsQueryPage"]);
        @params.Add("ReportInfoID", incostId.ToString());
        this.AddPageToCurrentWorkspace(new ReportTemplateRefNew_d(@params));
        if (refQuery != null)
            this.RefreshQueryPageToCurrentWorkspace(refQuery);
    }

    /// <summary>
    /// Same as RefreshReportTemplateRefNew except that no ReportInfoID entry is added to the
    /// parameters.
    /// </summary>
    private void RefreshReportInfo_ReportTempalteRef(int ReportInfoid)
    {
      StringDict @params = new StringDict();
      @params.Add("_BizObjID", "378");
      @params.Add("_PageStatus", "_Edit");
      @params.Add("_PKeyValue", ReportInfoid.ToString());
      @params.Add("ReportTemplateIDs", GetReportTemplateIDs());
      @params.Add("BizObjID", pageParams["BizObjID"]);
      @params.Add("IsQueryPage", pageParams["IsQueryPage"]);

        this.AddPageToCurrentWorkspace(new ReportTemplateRefNew_d(@params));
        if (refQuery != null)
            this.RefreshQueryPageToCurrentWorkspace(refQuery);
    }

    #endregion

    #region 删除

    /// <summary>
    /// 删除报表模板，并显示执行结果
    /// </summary>
    private void DeleteReportTemplate(int id)
    {
       // The ref arguments to Execute must be definitely assigned, so each is given a starting
       // value before the call.
       CYSAREX.Data.Contants.enDataProxyError result;
        string msgargs;
        int nettimeout;
        DataView qEasyDv = null;
      DataSet easyds = null;
      int affectCount;
      // The IN table carries SessionID, LoginID and ReportTemplateID columns; only
      // ReportTemplateID is set on the row here, and the table is then handed to SetLoginInfo.
      DataTable inParamdaTable = new DataTable("IN");
      inParamdaTable.Columns.Add("SessionID", typeof(long));
      inParamdaTable.Columns.Add("LoginID", typeof(string));
      //IN参数赋值
      inParamdaTable.Columns.Add("ReportTemplateID", typeof(int));
      DataRow newInParam = inParamdaTable.NewRow();
      newInParam["ReportTemplateID"] = id;
      inParamdaTable.Rows.Add(newInParam);
      ZalveZa.Helper.WinFunction.SetLoginInfo(inParamdaTable);
      affectCount = 0;
      result = 0;
       msgargs = "";
       nettimeout = 0;
      // The call is synchronous; affectCount, result and msgargs come back through the ref
      // parameters.
      ZalveZa.Data.WSSynCaller.Execute(37900, inParamdaTable, "", ref qEasyDv, ref easyds, ref affectCount, ref result, ref msgargs, ref nettimeout);
      // ParseDBReturn receives the affected count, error code and message to report the outcome,
      // so this method has no return value of its own.
      ZalveZa.Helper.WinFunction.ParseDBReturn(affectCount, result, msgargs);
    }

    /// <summary>
    /// 删除报表信息与报表模板引用关系，并显示执行结果
    /// </summary>
    private void DeleteReportTemplateRef(int id)
    {
       CYSAREX.Data.Contants.enDataProxyError result;
        string msgargs;
        int nettimeout;
        DataView qEasyDv = null;
      DataSet easyds = null;
      int affectCount;
      // Builds the same one-row IN table as DeleteReportTemplate, with the given id stored in the
      // ReportTemplateID column.
      DataTable inParamdaTable = new DataTable("IN");
      inParamdaTable.Columns.Add("SessionID", typeof(long));
      inParamdaTable.Columns.Add("LoginID", typeof(string));
      //IN参数赋值
      inParamdaTable.Columns.Add("ReportTemplateID", typeof(int));
      DataRow newInParam = inParamdaTable.NewRow();
      newInParam["ReportTemplateID"] = id;
      inParamdaTable.Rows.Add(newInParam);
      ZalveZa.Helper.WinFunction.SetLoginInfo(inParamdaTable);
      affectCount = 0;
      result = 0;
       msgargs = "";
       nettimeout = 0;
      // Only the service number passed to Execute differs from DeleteReportTemplate; the parameter
      // table and result handling are the same.
      ZalveZa.Data.WSSynCaller.Execute(37800, inParamdaTable, "", ref qEasyDv, ref easyds, ref affectCount, ref result, ref msgargs, ref nettimeout);
      ZalveZa.Helper.WinFunction.ParseDBReturn(affectCount, result, msgargs);
    }
    #endregion
  }
}
