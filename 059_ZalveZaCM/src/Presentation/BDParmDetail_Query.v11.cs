/*
 * Query page code for BOM door parameters: CustomAction dispatches toolbar actions and
 * OnPerformQuery filters every query. On save, a stored procedure returns parameters that already
 * have values in the sales price table, and the save is aborted by an exception if any listed row
 * refers to one of them and is not marked IsConcernHistoryPrice. Forbidding selected parameters
 * first looks up the door headers that use them. Used parameters go to a validation dialog, and
 * unused ones are forbidden by a second stored procedure after confirmation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.PageCommon;
using ZalveZa.UIBase_Perm;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace  ZalveZa.CM.Presentation
{
    public  partial class BDParmDetail_Query : PresentationQuery
    {

        protected override void CustomAction(string strAction)
        {
            DataTable datasource = null;
            DataRow dr = null;
            DataView dvPrice = null;        //查询门窗类型价格表
            DataSet sqlExcutor = null;      //执行存储过程

            // The base handler runs before the switch for every action, so the save checks below
            // happen after it has already processed btnSave.
            base.CustomAction(strAction);

            switch (strAction)
            {
                case "btnSave":  //保存修改
                    {
                        // The procedure takes a one-row table with PriceID 0 as its argument, and
                        // its result rows come back in dvPrice.
                        datasource = new DataTable();
                        datasource.Columns.Add("PriceID", typeof(long));
                        dr = datasource.NewRow();
                        dr["PriceID"] = 0;
                        datasource.Rows.Add(dr);
                        PageCommonHelper.ClientExcuteSQL.ExecuteSP(34905, datasource, ref dvPrice, ref sqlExcutor);

                        //价格表中已设置值的参数
                        List<long> lstBomParmID = new List<long>();
                        foreach (DataRowView r in dvPrice)
                        {
                            lstBomParmID.Add(Convert.ToInt64(r["BOMDoorParmID"]));
                        }

                        foreach (DataRowView r in AdapterResult.ReadDataSource())
                        {
                            // Rows with no parameter ID cannot match the price table and are
                            // skipped.
                            if (r["BOMDoorParmID"] == DBNull.Value)
                            {
                                continue;
                            }
                            long lBomParmID = Convert.ToInt64(r["BOMDoorParmID"]);
                            // A null IsConcernHistoryPrice counts as false, so such a row is
                            // blocked when its ID is in the price list.
                            bool bConcernHistoryPrice = r["IsConcernHistoryPrice"] == DBNull.Value
                                ? false
                                : Convert.ToBoolean(r["IsConcernHistoryPrice"]);
                            // For example, if the price result holds IDs 5 and 7, a row with ID 7
                            // and a null flag throws. The exception ends the whole action.
                            if (lstBomParmID.Contains(lBomParmID) && !bConcernHistoryPrice)
                            {
                                // TrimEnd with an empty array removes trailing whitespace from the
                                // name shown in the message.
                                string strParmName = r["BOMParmName"].ToString().TrimEnd(new char[0]);
                                throw new Exception("参数[" + strParmName + "]已在销售价格表中设置值，无法取消关联！\n请先清空价格表中对应该参数的值，再执行取消参数关联操作！");
                            }
                        }
                    }
                    break;

                case "btnParmTemplate":  //参数模板生成按钮
                    RequestPage.ShowDialogPage(new ZalveZa.SM.BDParmTemplateConfig_d());
                    break;

                case "btnNCodeMag":
                    PerformVerifyPermission.VerifyPermissionByOptCode("M10.M");
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURL("31013?_BizObjID=11055&TreeType=1"));
                    break;

                case "Forbidden":  //禁用按钮
                    {
                        string strBomParmID = "";
                        List<DataRow> lstSelectedLines = (AdapterResult as ZalveZa.CM.Adapter.BDParmDetail_Result).ReadSelectedLines();
                        if (lstSelectedLines.Count == 0)
                        {
                            WinFunction.ShowNormalMessage("请选择需要禁用的参数行！");
                            return;
                        }
                        datasource = new DataTable();
                        datasource.Columns.Add("BOMDoorParmID", typeof(long));
                        // Each selected ID goes both into the table later passed to the procedure
                        // and into a comma list. For IDs 12 and 15 the list becomes "12,15".
                        foreach (DataRow row in lstSelectedLines)
                        {
                            dr = datasource.NewRow();
                            dr["BOMDoorParmID"] = row["BOMDoorParmID"];
                            datasource.Rows.Add(dr);
                            if (strBomParmID != "")
                            {
                                strBomParmID += ",";
                            }
                            strBomParmID += row["BOMDoorParmID"].ToString();
                        }

                        // The ID list is built as text for an IN clause; the check above keeps it
                        // from being empty.
                        DataView dv = PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(49804,
                          "BOMDoorParmID,BOMDoorHeaderID,BOMParmCode,BOMParmName",
                          "BOMDoorParmID in ("+strBomParmID+")");

                        string strBomHeaderID = "";
                        // Every returned row adds its header ID, so the list can repeat a header,
                        // which the IN clause tolerates.
                        foreach (DataRowView r in dv)
                        {
                            if (strBomHeaderID != "")
                            {
                                strBomHeaderID += ",";
                            }
                            strBomHeaderID += r["BOMDoorHeaderID"].ToString();
                        }

                        //参数已被门窗类型使用时，显示验证界面
                        if (strBomHeaderID != "")
                        {
                            DataView dvSameName = PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1001600,
                              "BOMDoorHeaderID,ItemNCodeName",
                              "BOMDoorHeaderID in (" + strBomHeaderID + ")");
                            RequestPage.ShowDialogPage(new BDParmDetailForbidValidate(lstSelectedLines, dv, dvSameName));
                            return;
                        }

                        // Anything but Yes leaves the parameters unchanged.
                        if (WinFunction.ShowConfirmMessage("是否确定禁用所选参数？") != DialogResult.Yes)
                        {
                            return;
                        }
                        PageCommonHelper.ClientExcuteSQL.ExecuteSP(34909, datasource, ref dvPrice, ref sqlExcutor);
                    }
                    break;

                case "UnForbidden":  //取消禁用按钮
                    RequestPage.ShowDialogPage(new ZalveZa.CM.BDParmDetailForbidden_q());
                    break;

                case "btnDelete":    //删除选择的参数行

                    // This case only guards against an empty selection and does nothing further
                    // here.
                    if (AdapterResult.ReadSelectedLine().Count == 0)
                    {
                        WinFunction.ShowNormalMessage("请选择需要删除的参数行！");
                        return;
                    }
                    break;
            }
        }


        //执行查询操作
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string lastCriteriaString = "";
            string strDelete = "";
            int lastPageIndex = 0;
            bool lastFastQuery = false;
            bool lastFastToLastPage = false;
            {
                // The incoming paging and criteria values are copied so a new argument object can
                // carry the extra filter.
                lastCriteriaString = e.FieldsCriteria;
                strDelete = e.GridCriteria;
                lastPageIndex = e.ToPageIndex;
                lastFastQuery = e.ToFirstPage;
                lastFastToLastPage = e.ToLastPage;
                // The joining " and " is added only when criteria exist. "A=1" becomes "A=1 and
                // Forbidden = 0 ", and empty criteria give just " Forbidden = 0 ".
                if (lastCriteriaString != "")
                {

                    lastCriteriaString += " and ";
                }
            }
            
            // Forbidden rows are always excluded from this page's results.
            lastCriteriaString += " Forbidden = 0 ";
            base.OnPerformQuery(new ZalveZa.Presentation.PerformQueryEventArgs(
                lastCriteriaString,
                strDelete,
                lastPageIndex,
                lastFastQuery,
                lastFastToLastPage));
        }
    }
}
