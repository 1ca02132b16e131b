/*
 * Provides the query page's closing, refresh and report-building logic. Closing runs a state
 * check, lets the plugin cancel by throwing, then raises UIClose. RequestReport checks that a
 * query ran, validates the grid and unsaved input, reads the template type ID and passes
 * BuildReportArgs' result to RequestReport.ShowReport. Both report-data paths can narrow the
 * fields that dwpRD retrieves by setting its TSRetrieveArgsExt, and they reset that shared state
 * in a finally block. If retrieval was not narrowed, the fields are filtered in memory afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Security;

using CYSAREX.DWPUB.Contants;
using ZalveZa.BaseType;
using ZalveZa.BizObj;
using ZalveZa.Constants;
using ZalveZa.Controls;
using ZalveZa.IAdapter;
using ZalveZa.Plugin;
using ZalveZa.UIControl;
using ZalveZa.Adapter;
using ZalveZa.AppConfig;

namespace ZalveZa.Presentation
{
	public partial class PresentationQuery
	{
    #region Public Property...
    /// <summary>
    /// Cancellation is signalled by throwing rather than by a return value, so callers must catch
    /// the exception to stop the close, and UIClose subscribers are only notified when no plugin
    /// cancelled.
    /// </summary>
    protected virtual void OnUIClose()
    {
      DetectGUIStateToExit();

      if (this._PluginQuery != null)
      {
        // A fresh args object is made on each close attempt, so a Cancel set during an earlier
        // attempt never carries over.
        UIClosingEventArgs e = new UIClosingEventArgs();
        this._PluginQuery.OnUIClosing(e);
        if (e.Cancel)
        {
          throw new Exception("");
        }
      }

      if (this.UIClose != null)
      {
        this.UIClose(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// 获取或设置是否在用户界面打开时，自动进行查询动作
    /// </summary>
    public bool AutoQuery
    {
      get { return this.dmb; }
      set { this.dmb = value; }
    }

    /// <summary>
    /// 获取或设置是否隐藏查询页面
    /// </summary>
    public bool HideCriteriaPage
    {
      get { return this.dmc; }
      set { this.dmc = value; }
    }

    /// <summary>
    /// 显示查询区页面Tab上的关闭按钮
    /// </summary>
    public int HideQueryTabCloseButton
    {
      get { return this.dmd; }
      set { this.dmd = value; }
    }

    /// <summary>
    /// Lazily fills dna on first read and caches it. If the retrieval leaves it null or empty, the
    /// next read tries again. The error flag from RetrieveColumnData is ignored here.
    /// </summary>
    public string QuickFilterOriCriteria
    {
      get
      {
        if (string.IsNullOrEmpty(this.dna))
        {
          //此处是为了获取页面上的拟条件。快速过滤是用查询区拟条件实现。
          bool bError = false;
          this.dwpRD.RetrieveColumnData(string.Empty, false, ref this.dna, ref bError);
        }

        return this.dna;
      }
    }
    #endregion

    #region Public Method...
    /// <summary>
    /// 针对依赖父子关系的页面的功能条件状态的改变
    /// </summary>
    public void ChangeStatusByParent(string strPageStatusType)
    {
      // Does nothing when no result page is attached.
      if (_Result != null)
      {
        _Result.ChangeStatusByParent(strPageStatusType);
      }
    }

    /// <summary>
    /// 如果检查结果正确，刷新主结果页面
    /// </summary>
    public void RefreshGridIfNoErr()
    {
      // Does nothing when there is no result adapter or its grid reports an error. Otherwise the
      // query runs between the result page's before and after refresh hooks.
      if(this.AdapterResult != null )
      {
        if (!this.AdapterResult.GridHasError())
        {
          this._Result.BeforeRefreshResult();

          //执行查询。
          this.PerformQuery();

          this._Result.AfterRefreshResult();
        }
      }
    }

    /// <summary>
    /// 结果区是否有错误
    /// </summary>
    public bool ResultGridHasError()
    {
      // Short-circuits to false when no adapter exists, so a missing grid never counts as having
      // errors.
      return this.AdapterResult != null &&  this.AdapterResult.GridHasError();
    }
    #endregion Public Method...

    #region Private Method...
    /// <summary>
    /// Passed by ref so the result page can fill or replace the caller's DataSet.
    /// </summary>
    internal void ReadMultiInput(ref DataSet dsMultiInput)
    {
      this._Result.ReadMultiInput(ref dsMultiInput);
    }

    /// <summary>
    /// Never returns null: with no adapter the caller gets an empty DataSet.
    /// </summary>
    private DataSet GetMultiInput()
    {
      DataSet dsMuliInput = new DataSet();

      if (this.AdapterResult != null)
      {
        this.AdapterResult.ReadMultiInput(ref dsMuliInput);
      }

      return dsMuliInput;
    }

    /// <summary>
    /// 行情转换为制表所需要的数据集格式
    /// </summary>
    private void PriceToDataSet()
    {

    }

    /// <summary>
    /// Gets report rows by first trying a narrowed retrieval through dwpRD and copying the grid's
    /// view with ToTable. It falls back to the object's result table and then applies in-memory
    /// field filtering and page columns as the action requires.
    /// </summary>
    internal DataTable ReadReportDataByAction(enRequestReportActionType enReportActionType, int intReportTemplateTypeID)
    {
      DataTable dtSource = null;

      bool isOnlyShowSpecilField=false;
      bool isLimitReportFields = false;
      List<string> reportNeedFields;

      //从页面设置中获取制表选项。
      DataView dataViewByGridSortOrMultiSelectCriteria; 
      try
      {
        //判断是否是自定义制表
        if (this.dwpRD != null && this.dly && this.dwpRD.RetrieveArgs is TSRetrieveArgsExt
          && RequestPage.SelectFieldsMode != RequestPage.enSelectFieldsMode.All)
        {
          // Fields come from the template type ID passed in, and the same list drives both the
          // retrieval limit and the later in-memory filter.
          reportNeedFields = BizObjHelper.GetReportTemplateField(intReportTemplateTypeID, this.BizObjID, out isOnlyShowSpecilField);
          TSRetrieveArgsExt retrieveArgs = (TSRetrieveArgsExt)this.dwpRD.RetrieveArgs;
          retrieveArgs.ReportNeedFields = reportNeedFields;
          retrieveArgs.IsReportTemplate = isOnlyShowSpecilField;
          retrieveArgs.IsLimitReportFields = true;
          isLimitReportFields = true;
        }

        if (this.AdapterResult != null)
        {
          dataViewByGridSortOrMultiSelectCriteria = (DataView)this.AdapterResult.ReadDataSource();
          if (dataViewByGridSortOrMultiSelectCriteria != null)
          {
            dtSource = (DataTable)dataViewByGridSortOrMultiSelectCriteria.ToTable();
          }
        }
      }
      finally
      {
        // Runs even if reading the grid throws, so the shared retrieve args never stay limited to
        // this report's fields after the call.
        if (isLimitReportFields)
        {
          TSRetrieveArgsExt tRetrieveArgs = (TSRetrieveArgsExt)this.dwpRD.RetrieveArgs;
          tRetrieveArgs.ReportNeedFields = null;
          tRetrieveArgs.IsLimitReportFields = false;
        }
      }

      if (dtSource == null)
      {
        // This is the live result table itself, not a copy, so the filtering and column additions
        // below change it in place.
        dtSource = (DataTable)this._obj.ResultDataView.Table;
      }

      // Filtering in memory happens only when retrieval was not already narrowed, fields are not
      // all selected and the query is in View mode. This avoids filtering twice.
      if (!isLimitReportFields && RequestPage.SelectFieldsMode != RequestPage.enSelectFieldsMode.All
        && this.mvarQueryMethodParms.QueryMode == enQueryMode.View)//3.制表核心BizObjectView的数据
      {
        reportNeedFields = BizObjHelper.GetReportTemplateField(intReportTemplateTypeID, this.BizObjID, out isOnlyShowSpecilField);
        if (isOnlyShowSpecilField || (reportNeedFields != null && reportNeedFields.Count > 0))
        {
          FilterReportFields(dtSource, isOnlyShowSpecilField, reportNeedFields);
        }
      }

      // Page columns are added only for batch price detail reports and only when not all fields
      // are selected.
      if (enReportActionType == enRequestReportActionType.BatchPriceDetail
        && RequestPage.SelectFieldsMode != RequestPage.enSelectFieldsMode.All) //2.如果制表行情信息
      {
        AddPageColumns(ref dtSource);
      }

      return dtSource;
    }

    /// <summary>
    /// Maps the action to the verb used in messages. PrintPreview and any unlisted action both use
    /// the preview verb. Aborts the caller by throwing when the grid has errors or the user chooses
    /// to discard unsaved input.
    /// </summary>
    private void ValidResultAndPrompt(enRequestReportActionType actionType)
    {
       string sAction="";
      switch (actionType)
      {
        case enRequestReportActionType.PrintReport:
        case enRequestReportActionType.BatchPrintReport:
          sAction = "打印";
          break;
        case enRequestReportActionType.FaxOut:
        case enRequestReportActionType.BatchFaxOut:
          sAction = "传真";
          break;
        case enRequestReportActionType.SendGatewayMessage:
        case enRequestReportActionType.SendGatewayMessage2G:
          sAction = "发送门窗大使";
          break;
        case enRequestReportActionType.PrintPreview:
        default:
          sAction = "预览";
          break;
      }

      if (this.ResultGridHasError())
      {
        ZalveZa.Helper.WinFunction.ShowNormalMessage(string.Format("", sAction));
        throw new Exception("");
      }

      // The unsaved-input prompt appears only when input changed and the static
      // _IsPromptSaveBeforePrint flag is on.
      if (this.IsInputChanged() && PresentationQuery._IsPromptSaveBeforePrint)//只查询了时，不进行这样的检查。
      {
        // Only a Yes answer aborts; any other answer lets the method return, and the report
        // continues.
        if (ZalveZa.Helper.WinFunction.ShowConfirmMessage(string.Format("您输入的内容没有保存，如需要保存请点击【否】，再点【{0}】，如果直接点击【是】,您输入的内容将不会被保存并且也不会进入【{0}】！", sAction), MessageBoxDefaultButton.Button1) == DialogResult.Yes)
        {
          throw new Exception("");
        }
      }
    }

    private void RequestReport(enRequestReportActionType actionType, DataRow drReportTemplateConfig)
    {
      int iReportTemplateTypeID;

      // Refuses to build a report until dma is set, with a message asking the user to query first.
      if (!this.dma)
      {
        throw new Exception("预览前请先查询。");
      }

      ValidResultAndPrompt(actionType);

      iReportTemplateTypeID = 0;
      // The template type ID stays 0 when no template row is given or its value is DBNull. A
      // non-numeric value makes int.Parse throw.
      if (drReportTemplateConfig != null && drReportTemplateConfig["ReportTemplateTypeID"] != DBNull.Value)
      {
        iReportTemplateTypeID = int.Parse(drReportTemplateConfig["ReportTemplateTypeID"].ToString());
      }

      ZalveZa.BaseType.RequestReport.ShowReport(this.BuildReportArgs(actionType, iReportTemplateTypeID, drReportTemplateConfig));
    }

    /// <summary>
    /// Maps the flag to an action: true prints directly, false previews.
    /// </summary>
    public RequestReportArgs BuildReportArgs(bool bDirectPrint, int iReportTemplateTypeID, DataRow drReportTemplateConfig)
    {
      enRequestReportActionType enActionType;
      if (bDirectPrint)
      {
        enActionType = enRequestReportActionType.PrintReport;
      }
      else
        enActionType = enRequestReportActionType.PrintPreview;

      return this.BuildReportArgs(enActionType, iReportTemplateTypeID, drReportTemplateConfig);
    }

    /// <summary> 根据报表操作类型和报表模版类型ID，打印设置
    /// //  构造制表传递的数据及参数。包括制表控件中的“制表打印参数”需要传递的参数（如报表标题，发送人签名，报表模版标识（不单是ID），）以及制表所需要的数据源，对数据源的过滤，统计及分类等。 
    /// </summary>
    /// <param name="actionType">报表操作类型</param>
    /// <param name="iReportTemplateTypeID">报表模版ID</param>
    /// <param name="drReportTemplateConfig">报表模版数据行</param>
    /// <returns>报表制表参数</returns>
    public RequestReportArgs BuildReportArgs(enRequestReportActionType actionType, int iReportTemplateTypeID, DataRow drReportTemplateConfig)
    {
      //构造制表传递的数据及参数。包括制表控件中的“制表打印参数”需要传递的参数（如报表标题，发送人签名，报表模版标识（不单是ID），）以及制表所需要的数据源，对数据源的过滤，统计及分类等。    
      ZalveZa.BaseType.RequestReportArgs args;

      // Builds the rows (checked rows or the whole grid view), narrows or filters the fields, and
      // puts one renamed table into dsReportData. It then attaches matching result config,
      // criteria, company, signature, fax, ambassador and print-permission data before the plugin
      // sees the args.
      string companyName = null;
      string reportSignature;

      DataSet dsReportData;
      DataSet dsResultConfigData;
      DataTable dtResultConfig;
      DataTable dtQueryCriteria;
      DataTable dtResult;
      DataTable dtReport;
      DataView dvResult;
      // Stays 0 without a template row. It then serves as the template key for field lookup and
      // for the IsQueryPrint button setting.
      int currentReportTemplateID = 0;
      string reportTitle;

      Dictionary<string, string> retrieveDataTableTag;

      Dictionary<DataTable, int> relationBizObjIDByDataTable;

      string strTemplateName;

      bool bIsLimitReportFields;
      Boolean bIsOnlyShowSpecilField;
      List<string> listReport;
      bool bAllowQueryPrint;

      //获取报告的标题
      reportTitle = this.PageTitle;
      strTemplateName = "";

      //若选择了模板，则取模板ID和模板名称
      if (drReportTemplateConfig != null)
      {
        // Convert.ToInt32 throws on DBNull, so a template row must carry a ReportTemplateID.
        // TrimEnd strips trailing padding from the name.
        currentReportTemplateID = Convert.ToInt32(drReportTemplateConfig["ReportTemplateID"]);
        strTemplateName = drReportTemplateConfig["ReportTemplateName"].ToString().TrimEnd();
      }

      retrieveDataTableTag = new Dictionary<string, string>();
      relationBizObjIDByDataTable = new Dictionary<DataTable, int>();
      dsReportData = new DataSet();

      bIsLimitReportFields = false;
      // Unlike ReadReportDataByAction, narrowing is skipped when the object reports by template
      // config, and the fields are looked up by template ID rather than template type ID.
      try
      {
         //修改（解决制表字段与实际查询字段设置不一致问题）查询数据时，不一次性返回显示项为F的字段
        if (this.dwpRD != null && this.dly && !this._obj.IsReportByTemplateConfig && this.dwpRD.RetrieveArgs is TSRetrieveArgsExt
          && RequestPage.SelectFieldsMode != RequestPage.enSelectFieldsMode.All)
        {
          bool bIsReportTemplate;
          List<string> reportNeedFields = BizObjHelper.GetReportTemplateField(currentReportTemplateID, this.BizObjID, out bIsReportTemplate);
          TSRetrieveArgsExt retrieveArgs = (TSRetrieveArgsExt)this.dwpRD.RetrieveArgs;
          retrieveArgs.ReportNeedFields = reportNeedFields;
          retrieveArgs.IsReportTemplate = bIsReportTemplate;
          retrieveArgs.IsLimitReportFields = true;
          bIsLimitReportFields = true;
        }

        // When dmv is set and some checkboxes are ticked, only those rows are reported. With none
        // ticked, the whole grid view is used.
        if (this.dmv)
        {
          List<DataRow> lstSelectedRows = ((ZalveZa.Adapter.AdapterResultGrid)this.AdapterResult).ReadSelectedCheckBox();

          //如果存在选择多行的情况时，将选择的行保存到一个数据集中
          if (lstSelectedRows.Count > 0)
          {
            // Clone copies only the schema, so the checked rows can be imported into an empty
            // table of the same shape.
            dtResult = (DataTable)lstSelectedRows[0].Table.Clone();

            foreach (DataRow row in lstSelectedRows)
            {
              if (dtResult.Columns.Contains("Z_Select"))
              {
                // Marks the source row itself before importing, so the grid's row and the imported
                // copy both carry Z_Select = 1.
                row["Z_Select"] = 1;
              }
              dtResult.ImportRow(row);
            }
          }
          else
          {
            dtResult = (DataTable)((DataView)this.AdapterResult.ReadDataSource()).ToTable();
          }
        }
        else
        {
          dtResult = (DataTable)((DataView)this.AdapterResult.ReadDataSource()).ToTable();
        }
      }
      finally
      {
        // Restores the shared retrieve args whether or not reading the rows threw.
        if (bIsLimitReportFields)
        {
          TSRetrieveArgsExt tRetrieveArgs= (TSRetrieveArgsExt)this.dwpRD.RetrieveArgs;
          tRetrieveArgs.ReportNeedFields =null;
          tRetrieveArgs.IsLimitReportFields = false;
        }
      }

      if (!bIsLimitReportFields && !this._obj.IsReportByTemplateConfig
        && RequestPage.SelectFieldsMode != RequestPage.enSelectFieldsMode.All
        && this.mvarQueryMethodParms.QueryMode == enQueryMode.View)
      {
        listReport = BizObjHelper.GetReportTemplateField(currentReportTemplateID, this.BizObjID, out bIsOnlyShowSpecilField);
        if (bIsOnlyShowSpecilField || (listReport != null && listReport.Count > 0))
        {
          FilterReportFields(dtResult, bIsOnlyShowSpecilField, listReport);
        }
      }

      // The template-config check also applies here, so template-configured objects never get the
      // page columns added.
      if (actionType == enRequestReportActionType.BatchPriceDetail && !this._obj.IsReportByTemplateConfig
        && RequestPage.SelectFieldsMode != RequestPage.enSelectFieldsMode.All)
      {
        AddPageColumns(ref dtResult);
      }

      // ToTable gives a new table, so the rename and DataSet insertion below do not affect the
      // grid's data.
      dvResult = dtResult.DefaultView;
      if (dvResult != null)
      {
        dtReport = (DataTable)dvResult.ToTable();
      }
      else
      {
        dtReport = (DataTable)this._obj.ResultDataView.ToTable();
      }

      // A DataTable can belong to only one DataSet, so it is detached first. Otherwise adding it
      // to dsReportData would throw.
      if (dtReport.DataSet != null)
      {
        dtReport.DataSet.Tables.Remove(dtReport);
      }

      #region DataTableRelations from Json
      // For BizObjID 12 and page title "订单" the name becomes "12_订单". The same name keys the tag
      // dictionary and the config table, so they must stay equal.
      dtReport.TableName = this.BizObjID + "_" + this.PageTitle;
      dsReportData.Tables.Add(dtReport);
      #endregion

      #region relationBizObjIDByColumn from Json
      retrieveDataTableTag.Add(dtReport.TableName, this.BizObjID.ToString());
      relationBizObjIDByDataTable.Add(dtReport, this.BizObjID);
      #endregion

      #region ResultConfigData
      dsResultConfigData = new DataSet();
      // Copied so that renaming it to the report table's name does not change the table returned
      // by GetResultConfigData.
      dtResultConfig = (DataTable)GetResultConfigData().Copy();
      dtResultConfig.TableName = dtReport.TableName;
      dsResultConfigData.Tables.Add(dtResultConfig);
      #endregion ResultConfigData

      //公司名称...
      AppConfig.Settings.GetConfigValue("CompanyName", ref companyName);

      //发送人签名
      reportSignature = AppConfig.Settings.UserSignature;
      if (!string.IsNullOrEmpty(reportSignature))
      {
        // First turns CRLF into LF, then every LF into Environment.NewLine. For example
        // "a\r\nb\nc" becomes "a", "b", "c" on separate lines, with no doubled carriage returns.
        reportSignature = reportSignature.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
      }

      #region QueryCriteriaConfigData
      dtQueryCriteria = this.GetCriteriaConfigData();
      #endregion QueryCriteriaConfigData

      // The begin and end print handlers passed here forward to the plugin when printing starts
      // and ends.
      args = new RequestReportArgs(
          actionType, companyName, reportSignature, this._obj.BizObjTypeInformation, false, reportTitle, (DataRow)null,
          dsReportData, dtQueryCriteria, (DataTable)null, dsResultConfigData,
          new EventHandler(OnBeginPrint), new EventHandler(OnEndPrint), iReportTemplateTypeID, drReportTemplateConfig,
          this, retrieveDataTableTag, relationBizObjIDByDataTable);

      args.FaxInfo = new FaxInfo("", 0L, this.PageTitle, strTemplateName);
      args.AmbassadorInfo = new AmbassadorInfo("", 0L, this.PageTitle, strTemplateName, AppConfig.Settings.DataBaseName);

      // Printing is allowed by default. IsQueryPrint is read for the current template only when
      // dml is set and button config exists, and ForbidPrint stores the inverse.
      bAllowQueryPrint = true;
      if (this.dml != null)
      {
        DataTable dtButtonConfig = (DataTable)this.GetBizMTButton();
        if (dtButtonConfig != null)
        {
          bAllowQueryPrint = BizObjHelper.GetButtonConfigValue(dtButtonConfig, currentReportTemplateID, "IsQueryPrint");
        }
      }
      args.ForbidPrint = !bAllowQueryPrint;

      // The plugin sees the finished args last and can change them before they are returned.
      this.OnRequestReportArgsReady(args);

      return args;
    }

    protected virtual void OnRequestReportArgsReady(ZalveZa.BaseType.RequestReportArgs args)
    {
      if (this._PluginQuery != null)
      {
        this._PluginQuery.OnRequestReportArgsReady(args);
      }
    }

    /// <summary>
    /// Exceptions from the plugin are not caught here, so they reach whoever raises the begin-print
    /// event.
    /// </summary>
    protected virtual void OnBeginPrint(object sender, EventArgs e)
    {
      if (this._PluginQuery != null)
      {
        this._PluginQuery.OnBeginPrint(EventArgs.Empty);
      }
    }

    /// <summary>
    /// Unlike OnBeginPrint, plugin errors are handled through DealWithError, so a failing plugin
    /// never propagates out of the end-print event.
    /// </summary>
    protected virtual void OnEndPrint(object sender, EventArgs e)
    {
      try
      {
        if (this._PluginQuery != null)
        {
          this._PluginQuery.OnEndPrint(EventArgs.Empty);
        }
      }
      catch (Exception ex)
      {
        ZalveZa.Helper.WinFunction.DealWithError(ex);
      }
    }

    #endregion
  }

 
}
