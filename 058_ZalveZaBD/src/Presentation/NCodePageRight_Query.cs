/*
 * Query model for the material list page. Before each query it builds the grid filter (enabled
 * materials only, optional colour and custom clauses, and a data-permission clause), then hands it
 * to the base query. Toolbar actions open dialog pages, passing values from PageParms and from the
 * result grid's current or selected rows. Report requests copy the selected rows into a named
 * table, adding barcode images for one business object. PageParms (NCodeClassID, _BizObjID,
 * fTVParentItemID) is read throughout, and AdapterResult is cast to NCodePageRight_Result or
 * AdapterResultGrid wherever row data is needed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using ZalveZa.BaseType;
using ZalveZa.Presentation;
using ZalveZa.BD.Adapter;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.UIBase_Perm;

using ZalveZa.AppShop;
using ZalveZa.Adapter;
using ZalveZa.PageCommon;
using ZalveZa.BaseType.StyleResource;
using ZalveZa.BarcodeLib;

namespace ZalveZa.BD.Presentation
{
    /// <summary>
    /// 物料页面的表现层查询模型
    /// “物料图片”的编辑,只能是物料本身的图片,不允许是“客户物料”图片;所以这里传值时不用到“客户编号”
    /// </summary>
    public class NCodePageRight_Query : PresentationQuery
    {
        public NCodePageRight_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// Rebuilds the grid criteria and forwards paging values unchanged. Example: grid criteria
        /// "NCode like 'A%'" becomes "NCode like 'A%' and   NCodeForbidden = 0", then "... and X"
        /// when CustomeCriteria is "X", then "(...) and NCodeItemID in (1,2)" when the permission
        /// criteria is "1,2".
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string sFieldsCriteria = e.FieldsCriteria;
            string sFieldsGridResult = e.GridCriteria;
            int iPageIndex = e.ToPageIndex;
            bool isFirstPage = e.ToFirstPage;
            bool isLastPage = e.ToLastPage;

            //只显示未禁用的物料
            if (sFieldsGridResult != "")
            {
                // With empty grid criteria the result is just " NCodeForbidden = 0", so later
                // clauses can always start with "and".
                sFieldsGridResult = sFieldsGridResult + " and  ";
            }
            sFieldsGridResult = sFieldsGridResult + " NCodeForbidden = 0";

            //客户提料单选择物料子项  
            if (this.PageParms.ContainsKey("FromShoeSalesOrderColor"))
            {
                // The colour clause is only added when both FromShoeSalesOrderColor and ColorName
                // are present; ColorName is appended directly after "in".
                if (this.PageParms.ContainsKey("ColorName"))
                {
                    sFieldsGridResult = sFieldsGridResult + " and NCodeName in" + this.PageParms["ColorName"];
                }
            }
            if (this.PageParms.ContainsKey("CustomeCriteria"))
            {
                sFieldsGridResult = sFieldsGridResult + " and " + this.PageParms["CustomeCriteria"];
            }

            //总体约束 附加数据权限
            if (ApplicationPermission.APP_PermissionDataSetting)
            {
                string cusPermissionCriteria = "";
                bool m_UserPermAll = false;
                //客户权限给以默认值
                UIBase_Perm.CustomerDataPermission.CDP4CustomerData_Get(DataPermissionType.PagePara, out cusPermissionCriteria, out m_UserPermAll);
                // The permission clause applies only for _BizObjID "10003", only when the user
                // lacks access to everything and the returned criteria is non-empty.
                if (this.PageParms["_BizObjID"].Equals("10003") && !m_UserPermAll && cusPermissionCriteria != "")
                {
                    if (sFieldsGridResult != "")
                    {
                        // Wrapping the earlier clauses in parentheses stops any "or" inside them
                        // from binding across the permission clause.
                        sFieldsGridResult = "(" + sFieldsGridResult + ") and ";
                    }
                    sFieldsGridResult += "NCodeItemID in (" + cusPermissionCriteria + ")";
                }
            }
            base.OnPerformQuery(new PerformQueryEventArgs(sFieldsCriteria, sFieldsGridResult, iPageIndex, isFirstPage, isLastPage));
        }

        /// <summary>
        /// Stores the parent item ID and rebuilds the fast criteria from it; the btnUnForbid action
        /// later passes this same PageParms value to its dialog.
        /// </summary>
        public void SetfTVParentItemID(string strfTVParentItemID)
        {
            this.PageParms["fTVParentItemID"] = strfTVParentItemID;

            ((NCodePageRight_Criteria)this.AdapterCriteria).CreateFastCriteriaProject();
        }

        /// <summary>
        /// Copies all page parameters into the edit arguments, then adds NCode from the result only
        /// when the caller has not already supplied one.
        /// </summary>
        protected override void OnUICreateEdit(UICreateEditEventArgs args)
        {
            args.PageParms.AddRange(this.PageParms);
            NCodePageRight_Result result = this.AdapterResult as NCodePageRight_Result;
            if (!args.PageParms.ContainsKey("NCode"))
            {
                args.PageParms.Add("NCode", result.NCode);
            }
            base.OnUICreateEdit(args);
        }

        protected override void CustomAction(string strAction)
        {
            // The base action runs for every action name first; names not listed below return
            // right after it.
            base.CustomAction(strAction);
            NCodePageRight_Result result = this.AdapterResult as NCodePageRight_Result;
            switch (strAction)
            {
                case "btnBatchInput":
                    {
                        // NCodeClassID "3" selects one batch input page and any other value
                        // selects the other. The URL parameter array is a page ID followed by
                        // key/value pairs.
                        string sNCodeType = this.PageParms["NCodeClassID"];
                        string sPageID = "";
                        if (sNCodeType == "3")
                        {
                            sPageID = "1096";
                        }
                        else
                        {
                            sPageID = "1097";
                        }
                        RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[]
                        {
                            sPageID,
                            "_BizObjID",
                            Convert.ToString(this.BizObjID),
                            "NCodePageBizObjID",
                            this.PageParms["_BizObjID"],
                            "NCodeClassID",
                            this.PageParms["NCodeClassID"]
                        }));
                    }
                    break;
                //录入配置信息
                case "btnInputConfig":
                    {
                        // Same class-based page choice as batch input, but the _BizObjID sent is
                        // the fixed 2549 rather than this page's BizObjID.
                        string sNCodeType = this.PageParms["NCodeClassID"];
                        string sPageID = "";
                        if (sNCodeType == "3")
                        {
                            sPageID = "1098";
                        }
                        else
                        {
                            sPageID = "1095";
                        }
                        string[] InputConfigParam = new string[] {
                      sPageID
			         ,"_BizObjID"   
			         ,Convert.ToString(2549)
			         ,"NCodePageBizObjID"
			         ,this.PageParms["_BizObjID"]
			         ,"NCodeClassID"
			         ,this.PageParms["NCodeClassID"]
		          };
                        var strUrl = RequestPage.GetPageByURLParams(InputConfigParam);
                        RequestPage.ShowDialogPage(strUrl);
                    }
                    break;
                case "btnUnForbid":
                    // Opens page 31007 with the stored parent item ID; that value comes from
                    // SetfTVParentItemID.
                    string[] strParas = new string[]
                    {
                        "31007",
                        "_BizObjID",
                        "375",
                        "fTVParentItemID",
                        this.PageParms["fTVParentItemID"]                    
                    };
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(strParas));
                    break;
                case "btnBatchEdit": //批量编辑
                    {
                        // With no selected rows, only a message is shown. Otherwise the batch edit
                        // dialog receives the class ID and the rows, and the grid is queried again
                        // once ShowDialogPage returns.
                        List<System.Data.DataRow> m_rows = ((AdapterResultGrid)this.AdapterResult).ReadSelectedLine();
                        if (m_rows.Count == 0)
                        {
                            WinFunction.ShowNormalMessage("至少选择一行数据！");
                        }
                        else
                        {
                            RequestPage.ShowDialogPage(new BDBatchEditNCode_d(PageParms["NCodeClassID"], m_rows));
                            this.PerformQuery();
                        }
                    }
                    break;
                case "btnAccessory":
                    {
                        // Does nothing when there is no current row. long.Parse requires
                        // NCodeItemID to hold a whole number, which is then passed as the
                        // accessory bill ID.
                        DataRow currentRow = (DataRow)this.AdapterResult.CurrentRow;
                        if (currentRow != null)
                        {
                            long m_NCodeItemID = long.Parse(currentRow["NCodeItemID"].ToString());
                            StringDict accessoryParms = new StringDict();
                            accessoryParms.Add("_BizObjID", "396");
                            accessoryParms.Add("AccessorySourceType", "0");
                            accessoryParms.Add("AccessoryBillID", m_NCodeItemID.ToString());
                            RequestPage.ShowDialogPage(new BDAccessory_q(accessoryParms));
                        }
                    }
                    break;
                case "btnImage":
                case "OpenImage":
                    if (result.CurrentRow != null)
                    {
                        DataRow currentRow = (DataRow)result.CurrentRow;
                        // TrimEnd with an empty char array removes trailing whitespace, so a blank
                        // NCode counts as empty.
                        string PhotoPath = currentRow["NCode"].ToString().TrimEnd(new char[] { });
                        string sNCodeItemID = currentRow["NCodeItemID"].ToString().TrimEnd(new char[] { });
                        // An empty NCodeItemID becomes 0 instead of failing conversion.
                        long m_NCodeItemID = sNCodeItemID == "" ? 0L : Convert.ToInt64(sNCodeItemID);
                        if (PhotoPath == "")
                        {
                            WinFunction.ShowNormalMessage("请其中选择一条物料！");
                        }
                        else
                        {
                            // Example: NCodeApproved "2" opens the image page with isFlagNew
                            // false; any other value, including blank, passes true.
                            bool isFlagNew = true;
                            if (currentRow["NCodeApproved"].ToString().TrimEnd(new char[] { }) == "2")
                            {
                                isFlagNew = false;
                            }
                            CommonHelper.OpenImagePageByNCode(m_NCodeItemID, PhotoPath, isFlagNew);
                        }
                    }
                    break;
                case "btnInCome":
                    string[] InComeParam = new string[] {
                        "31005"
			        };
                    var strURL = ZalveZa.BaseType.RequestPage.GetPageByURLParams(InComeParam);
                    RequestPage.ShowDialogPage(strURL);
                    break;

                case "btnOutCome":
                    string[] OutComeParam = new string[] { "31004" };
                    // The cast requires page 31004 to be built as an ImageOutPage_d; it receives
                    // the current result object before it is shown.
                    var urlOut = ZalveZa.BaseType.RequestPage.GetPageByURLParams(OutComeParam);
                    ((ImageOutPage_d)urlOut).SetNCodeResult(result);

                    RequestPage.ShowDialogPage(urlOut);
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Only forwards to the base; actions are never cancelled here.
        /// </summary>
        protected override void BeforePerformAction(string strAction, out bool IsCancel)
        {
            base.BeforePerformAction(strAction, out IsCancel);
        }

        /// <summary>
        /// Supplies report data from the selected grid rows. With no selection it shows an error
        /// and then throws, which aborts the report request.
        /// </summary>
        protected override void OnRequestReportArgsReady(RequestReportArgs args)
        {
            base.OnRequestReportArgsReady(args);
            NCodePageRight_Result rResult = this.AdapterResult as NCodePageRight_Result;
            List<DataRow> row = ((AdapterResultGrid)rResult).ReadSelectedLine();
            if (row == null || row.Count == 0)
            {
                WinFunction.ShowErrorMessage("至少选择一条记录进行操作！");
                throw new Exception("至少选择一条记录进行操作！");
            }
            if (this.BizObjID != 351)
            {
                // Clone copies only the schema of the grid's data source. Each selected row is
                // then imported and accepted, so the report table holds unchanged copies.
                DataTable UserTable = ((DataView)((AdapterResultGrid)rResult).ReadDataSource()).Table.Clone();
                UserTable.TableName = "UserTable";
                int count = row.Count;
                for (int i = 0; i < count; i++)
                {
                    DataRow drow = row[i];
                    UserTable.ImportRow(drow);
                    UserTable.AcceptChanges();
                }
                if (args.DataSource == null)
                {
                    args.DataSource = new DataSet();
                }
                // If the data set already has a UserTable, the new copy is discarded and the
                // existing table is used.
                if (!args.DataSource.Tables.Contains("UserTable"))
                {
                    args.DataSource.Tables.Add(UserTable);
                }
            }
            else
            {
                // For business object 351 the barcode column is added to the grid's own table when
                // missing, so that table keeps the column afterwards.
                if (!row[0].Table.Columns.Contains("TSSNCodeImageByte"))
                {
                    row[0].Table.Columns.Add("TSSNCodeImageByte", typeof(byte[]));
                }
                DataTable dtSelected = row[0].Table.Clone();
                dtSelected.TableName = "dtSelected";
                int count = row.Count;
                for (int i = 0; i < count; i++)
                {
                    DataRow drow = row[i];
                    string strWorkProcedureSN = drow["WorkProcedureSN"].ToString().TrimEnd(new char[] { });
                    // Rows with a blank WorkProcedureSN are skipped and never reach the report
                    // table.
                    if (strWorkProcedureSN == "")
                    {
                        continue;
                    }
                    // The barcode bytes are written into the grid row itself before it is
                    // imported, so the source row also keeps the image.
                    drow["TSSNCodeImageByte"] = ZalveZa.BarcodeLib.Helper.GetBarImageBaseByte(strWorkProcedureSN);
                    dtSelected.ImportRow(drow);
                    dtSelected.AcceptChanges();
                }
                if (args.DataSource == null)
                {
                    args.DataSource = new DataSet();
                }
                // As with UserTable, an existing dtSelected table takes precedence over the new
                // one.
                if (!args.DataSource.Tables.Contains("dtSelected"))
                {
                    args.DataSource.Tables.Add(dtSelected);
                }
            }
        }

        /// <summary>
        /// Result handling is left entirely to the base class.
        /// </summary>
        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            base.OnHandleQueryResult(args);
        }
    }

}
