/*
 * Handles the save button on a parameter-picking query page. It takes the window-series header IDs
 * chosen in a batch control and the parameter rows ticked in the result grid, joins each set into
 * a comma-separated string, and sends both in a one-row table to a server call. IsBatchAdd picks
 * which operation code that call uses, and the delete path first asks for confirmation. In both
 * paths a log text is built, the return values are parsed, a success message is shown and the page
 * closes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.Helper;
using ZalveZa.Data;
using CYSAREX.Data.Contants;

namespace ZalveZa.BD.Presentation
{
    public partial class BDBOMDoorParm4BatchControl_Query:PresentationQuery
    {
        public BDBOMDoorParm4BatchControl_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void CustomAction(string strAction)
        {

            // The base class handles the action first. Only "btnSave" gets extra handling here.
            base.CustomAction(strAction);
            if (strAction == "btnSave")
            {
                // With no batch control present, the save action does nothing further.
                if (mFactorySeriesBatchControl != null)
                {
                    String BOMDoorHeaderIDStr = ((WPFactorySeries.FactorySeriesBatchControl)mFactorySeriesBatchControl).SelectBOMDoorHeaderIDs;
                    if (String.IsNullOrWhiteSpace(BOMDoorHeaderIDStr))
                    {
                        WinFunction.ShowNormalMessage("请选择需要添加参数的窗型系列.");
                        return;
                    }

                    // A null or empty selection stops here with a message, before any server call.
                    DataTable dtMain = (DataTable)this.AdapterResult.ReadMultiSelect();
                    if (dtMain == null || dtMain.Rows.Count == 0)
                    {
                        WinFunction.ShowNormalMessage("请选择需要添加的参数.");
                        return;
                    }

                    String BOMDoorParmIDStr = "";

                    // A comma goes in only before the second and later IDs. For example, rows with
                    // IDs 5, 8 and 12 give "5,8,12".
                    foreach (DataRow urow in dtMain.Rows)
                    {
                        if (BOMDoorParmIDStr != "")
                        {
                            BOMDoorParmIDStr += ",";
                        }
                        BOMDoorParmIDStr = BOMDoorParmIDStr + urow["BOMDoorParmID"].ToString();
                    }

                    // Both ID lists travel as strings in a single row. AcceptChanges leaves that
                    // row in the Unchanged state.
                    DataTable dtPush = new DataTable();
                    dtPush.Columns.Add("BOMDoorParmIDStr", typeof(string));
                    dtPush.Columns.Add("BOMDoorHeaderIDStr", typeof(string));
                    DataRow rowPush = dtPush.NewRow();
                    rowPush["BOMDoorParmIDStr"] = BOMDoorParmIDStr;
                    rowPush["BOMDoorHeaderIDStr"] = BOMDoorHeaderIDStr;
                    dtPush.Rows.Add(rowPush);
                    dtPush.AcceptChanges();

                    DataView dvResult = null;
                    DataSet dsResult = null;
                    int iReturn = 0;
                    enDataProxyError proxyError = default(enDataProxyError);
                    String strMessage = "";
                    int iTotal = 0;

                    // The template holds module, operation and detail text, each on its own line.
                    String strOperLog = "_ModuleLog={0}" + Environment.NewLine + "_OperationLog={1}" + Environment.NewLine + "{2}";
                    String ModuleLog = "";
                    String OperLog = "";
                    String OperLogDest = "";

                    if (IsBatchAdd)
                    {
                        ModuleLog = "新型材系列设置";
                        OperLog = "系统管理_基础资料_新型材系列设置_批量添加参数";
                        OperLogDest = String.Format("{0}", BOMDoorHeaderIDStr, BOMDoorParmIDStr);
                        strOperLog = String.Format(strOperLog, ModuleLog, OperLog, OperLogDest);

                        // Operation code 1001208 is used when IsBatchAdd is true. Results come
                        // back only through the ref parameters, which are then handed to
                        // ParseDBReturn.
                        WSSynCaller.Execute_ByUIBase(0, 0, "", strOperLog, false, 1001208, dtPush, 0L, "", ref dvResult, ref dsResult, ref iReturn, ref proxyError, ref strMessage, ref iTotal);
                        WinFunction.ParseDBReturn(iReturn, proxyError, strMessage);
                        WinFunction.ShowNormalMessage("添加成功！");
                        CloseUIPage();
                    }
                    else
                    {
                        // Any answer other than Yes cancels the delete and leaves the page open.
                        if (WinFunction.ShowConfirmMessage("确认删除选中参数？") != DialogResult.Yes)
                        {
                            return;
                        }

                        ModuleLog = "新型材系列设置";
                        OperLog = "系统管理_基础资料_新型材系列设置_批量删除参数";
                        OperLogDest = String.Format("{0}", BOMDoorHeaderIDStr, BOMDoorParmIDStr);
                        strOperLog = String.Format(strOperLog, ModuleLog, OperLog, OperLogDest);

                        // This branch sends operation code 1001209 with the same table and log
                        // layout as the add branch.
                        WSSynCaller.Execute_ByUIBase(0, 0, "", strOperLog, false, 1001209, dtPush, 0L, "", ref dvResult, ref dsResult, ref iReturn, ref proxyError, ref strMessage, ref iTotal);
                        WinFunction.ParseDBReturn(iReturn, proxyError, strMessage);
                        WinFunction.ShowNormalMessage("删除成功！");
                        CloseUIPage();
                    }
                }
            }
        }
    }
}
