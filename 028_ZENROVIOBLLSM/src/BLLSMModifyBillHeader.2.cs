/*
 * Lets a shipping-list detail's change request be cancelled, and lists what a change did to that
 * detail. CancelApplyModify reads the detail row and refuses unless its modify status shows a
 * submitted request. It then, inside a transaction, resets the modify status and two IDs through
 * the invoice-detail DAL. GetModifyDiff builds a "before" copy of the detail row from stored
 * history field values and compares it with the current row through BuildDiffTable. It also gets
 * parameter differences by BOM header and, for some item types, window and panel differences.
 * Every difference table has the columns FieldName, Caption, HistoryValue and ModifyValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLSM;
using ZENROVIO.IDALSM;
using System.Data;
using ZENROVIO.DALFactorySM;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.BLLCommon;
using ZENROVIO.BLLSM.BillModifyConfig;
using ZENROVIO.IBLLMM;
using ZENROVIO.DALFactoryMM;
namespace ZENROVIO.BLLSM
{
    /// <summary>
    /// 发货清单改单标题主表
    /// </summary>
    public partial class BLLSMModifyBillHeader : BLLObjectBase, IBLLSMModifyBillHeader
    {
        #region 申请改单

        /// <summary>
        /// 取消发货单改单
        /// </summary>
        /// <param name="InvoiceDetailID">发货单发货清单ID</param>
        public void CancelApplyModify(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            // The same DAL instance is used for the read and again inside the transaction
            // delegate.
            IDALSMInvoiceDetail DALInvoiceDetail = (IDALSMInvoiceDetail)CreateInvoiceDetailDal();
            // When no row comes back, the method ends without an error and nothing is updated.
            DataTable Dt = (DataTable)GetInvoiceDetailByDetailIdFew(DALInvoiceDetail, args, new t_BigID(), InvoiceDetailID);
            if (Dt.Rows.Count > 0)
            {
                DataRow Dr = Dt.Rows[0];
                t_Status status = new t_Status();
                t_BigID CurrentModifyBillDetailID = new t_BigID();
                // The ID is read here, outside the delegate, and the delegate captures it as the
                // last argument of the update call.
                CurrentModifyBillDetailID.SetValueWithObject(Dr["CurrentModifyBillDetailID"]);

                status.SetValueWithObject(Dr["DetailModifyStatus"]);
                // Statuses 0 and 1 both mean no request has been submitted. A null status is
                // neither 0 nor 1, so it passes this check and goes on to the cancel.
                if (((int?)status.Value == 0) || ((int?)status.Value == 1))
                {
                    throw new Exception("该订单明细未提交改单申请，无法执行此操作！");
                }


                // The update uses transArgs, not the outer args, so that it runs inside the
                // transaction that ExecuteInTransaction opens.
                DBHelper.ExecInTransDelegate MethodCancelApplyModify = delegate(DALExecuteArgs transArgs)
                {
                    //发货清单
                    DALInvoiceDetail.UpdateInvoiceDetailNoStatus(transArgs, 
                        t_Status.InitModifyStatus(),
                        t_BigID.Initialization(),
                        t_BigID.Initialization(),
                        CurrentModifyBillDetailID);
                };
                ExecuteInTransaction(args, MethodCancelApplyModify);

            }
        }
        
        /// <summary>
        /// 获取改单差异化信息
        /// </summary>
        /// <param name="InvoiceDetailID">发货单发货清单ID</param>
        /// <param name="DTDiffParmValue">改单差异-参数值</param>
        /// <param name="DTDetailInfo">改单差异-订单明细信息</param>
        /// <param name="DTWPDoorInfo">改单差异-门窗信息</param>
        public void GetModifyDiff(DALExecuteArgs args, t_BigID InvoiceDetailID, out t_Table DTDiffParmValue, out t_Table DTDetailInfo, out t_Table DTWPDoorInfo)
        {
            object DALInvoiceDetail = CreateInvoiceDetailDal();
            IBLLSMInvoiceDetailHistory BLLSMInvoiceDetailHistory = (IBLLSMInvoiceDetailHistory)RaiseGetBllObject(1009910);
            IDALSMInvoiceDetailHistory DALSMModifyBillHeader = (IDALSMInvoiceDetailHistory)CreateInvoiceDetailHistoryDal();

            // All three outputs are created before any early return, so callers always receive
            // non-null wrappers. Their Value is left unset when the row is missing or the status
            // is 0 or null.
            DTDetailInfo = new t_Table();
            DTDiffParmValue = new t_Table();
            DTWPDoorInfo = new t_Table();
            t_BigID CurrentModifyBillDetailID = new t_BigID();

            DataTable DTInvoiceDetail = (DataTable)GetInvoiceDetailByDetailId(DALInvoiceDetail, args, new t_BigID(), InvoiceDetailID);
            // Clone copies only the schema, and one blank row is added so every column starts as
            // DBNull. Only fields named in the history rows are then filled in.
            DataTable DTBeforeModify = DTInvoiceDetail.Clone();
            DTBeforeModify.Rows.Add(DTBeforeModify.NewRow());
            if (DTInvoiceDetail.Rows.Count > 0)
            {
                DataRow DRBeforeModify = DTBeforeModify.Rows[0];
                DataRow DRModifyBillHeader = DTInvoiceDetail.Rows[0];
                //获取当前改单状态
                t_Status ModifyStatus = new t_Status();

                CurrentModifyBillDetailID.SetValueWithObject(DRModifyBillHeader["CurrentModifyBillDetailID"]); //改单明细ID
                // History is fetched by the current modify-bill detail ID, not by InvoiceDetailID,
                // and this happens before the status checks.
                DataTable DTHistory = (DataTable)FetchHistoryDetail(DALSMModifyBillHeader, args, CurrentModifyBillDetailID);
                ModifyStatus.SetValueWithObject(DRModifyBillHeader["DetailModifyStatus"]);

                // This is read before the early returns, so a DBNull ItemType makes
                // Convert.ToInt16 throw even when the status is 0.
                int ProductType = Convert.ToInt16(DRModifyBillHeader["ItemType"]);

                // Unlike the cancel path, status 1 is not rejected here; only 0 and null end the
                // method early.
                if ((int?)ModifyStatus.Value == 0)
                {
                    return;
                }
                if (!ModifyStatus.Value.HasValue)
                {
                    return;
                }

                // Each history row holds a field name and its earlier value as text, and that
                // value is written into the before row.
                foreach (DataRow DRHistory in DTHistory.Rows)
                {
                    string FieldName = DRHistory["FieldName"].ToString().TrimEnd();
                    string HistoryFieldValue = DRHistory["HistoryFieldValue"].ToString().TrimEnd();
                    // History fields with no matching column in the detail table are skipped,
                    // because the before row shares that table's schema.
                    if (!DTInvoiceDetail.Columns.Contains(FieldName))
                    {
                        continue;
                    }

                    Type FieldType = DTInvoiceDetail.Columns[FieldName].DataType;
                    // For numeric and bool columns, the text is assigned and DataRow converts it.
                    // Empty text would not convert, so it is skipped and the column stays DBNull.
                    if (FieldType == typeof(int) ||
                        FieldType == typeof(long) ||
                        FieldType == typeof(byte) ||
                        FieldType == typeof(bool) ||
                        FieldType == typeof(decimal) ||
                        FieldType == typeof(double) ||
                        FieldType == typeof(float))
                    {
                        if (HistoryFieldValue != "")
                        {
                            DRBeforeModify[FieldName] = HistoryFieldValue;
                        }
                        continue;
                    }

                    // DateTime text is parsed with Convert.ToDateTime, which uses the current
                    // culture.
                    if (FieldType == typeof(DateTime))
                    {
                        if (HistoryFieldValue != "")
                        {
                            DRBeforeModify[FieldName] = Convert.ToDateTime(HistoryFieldValue);
                        }
                        continue;
                    }

                    // All other column types, such as strings, take the history text as is,
                    // including empty text.
                    DRBeforeModify[FieldName] = HistoryFieldValue;
                }

                DataTable DTDiffDetail;
                BuildDiffTable(InvoiceDetailID, DRBeforeModify, DRModifyBillHeader, out DTDiffDetail);
                DTDetailInfo.Value = DTDiffDetail;

                // A null or empty history BOMHeaderID becomes 0, so parameters are then compared
                // against BOM header 0.
                object HistoryBOMHeaderValue = GetHistoryValue(DTHistory, "BOMHeaderID");
                long HistoryBOMHeaderID;
                if (HistoryBOMHeaderValue == null || HistoryBOMHeaderValue.ToString() == "")
                {
                    HistoryBOMHeaderID = 0L;
                }
                else
                {
                    HistoryBOMHeaderID = Convert.ToInt64(HistoryBOMHeaderValue);
                }

                DataTable DTParmDiffInfo;
                // The current BOMHeaderID comes from the detail row and the earlier one from
                // history.
                BuildDoorParmDifferences(args,
                    new t_BigID(DRModifyBillHeader["BOMHeaderID"]),
                    new t_BigID((long?)HistoryBOMHeaderID),
                    out DTParmDiffInfo);
                DTDiffParmValue.Value = DTParmDiffInfo;

                DataTable DTWPDoor;
                //主体类别检查
                if (ProductType == 40 || ProductType == 30)
                {
                    BuildWindowPanelDifferences(args, InvoiceDetailID, CurrentModifyBillDetailID, out DTWPDoor);
                    DTWPDoorInfo.Value = DTWPDoor;
                    return;
                }

                DTWPDoor = new DataTable();
                DTWPDoor.Columns.Add("FieldName", typeof(string));
                DTWPDoor.Columns.Add("Caption", typeof(string));
                DTWPDoor.Columns.Add("HistoryValue", typeof(string));
                DTWPDoor.Columns.Add("ModifyValue", typeof(string));
                DTWPDoorInfo.Value = DTWPDoor;
            }
        }

        /// <summary>
        /// 检查申请改单
        /// </summary>
        private void BuildDiffTable(t_BigID InvoiceDetailID, DataRow DTHistory, DataRow DRCurrentDiffDetailInfo, out DataTable DTDetailInfo)
        {
            // Keys are column names and values are display captions, both taken from the modify
            // config.
            Dictionary<string, string> DictDetailColumn;

            DTDetailInfo = new DataTable();

            DTDetailInfo.Columns.Add("FieldName", typeof(string));
            DTDetailInfo.Columns.Add("Caption", typeof(string));
            DTDetailInfo.Columns.Add("HistoryValue", typeof(string));
            DTDetailInfo.Columns.Add("ModifyValue", typeof(string));

            DictDetailColumn = BillModifyConfig.BillMofidyConfig.SMInvoiceDetailVerifyColumn();

            // Only configured columns are compared, and a difference row is added only when the
            // values differ.
            foreach (string TableColumn in DictDetailColumn.Keys)
            {
                string Caption = DictDetailColumn[TableColumn];

                //检查
                if (!DTHistory.Table.Columns.Contains(TableColumn))
                {
                    continue;
                }
                if (!DRCurrentDiffDetailInfo.Table.Columns.Contains(TableColumn))
                {
                    continue;
                }

                Type ColumnType = DTHistory.Table.Columns[TableColumn].DataType;

                // Strings are compared after TrimEnd, so "A  " and "A" count as equal.
                if (ColumnType == typeof(string))
                {
                    DataRow DRNewStatusDiffModify;
                    string S = DTHistory[TableColumn].ToString().TrimEnd();
                    string D = DRCurrentDiffDetailInfo[TableColumn].ToString().TrimEnd();
                    if (S != D)
                    {
                        DRNewStatusDiffModify = DTDetailInfo.NewRow();
                        DRNewStatusDiffModify["FieldName"] = TableColumn;
                        DRNewStatusDiffModify["Caption"] = Caption;
                        DRNewStatusDiffModify["HistoryValue"] = S;
                        DRNewStatusDiffModify["ModifyValue"] = D;
                        DTDetailInfo.Rows.Add(DRNewStatusDiffModify);
                        DTDetailInfo.AcceptChanges();
                    }
                    continue;
                }

                // These values are compared as decimals. Text that fails to parse becomes 0, so
                // DBNull ("") against "0" counts as equal, while the raw texts are what get shown.
                if (ColumnType == typeof(int) ||
                    ColumnType == typeof(long) ||
                    ColumnType == typeof(float))
                {
                    DataRow DRNewDiffModify;
                    string S = DTHistory[TableColumn].ToString().TrimEnd();
                    string D = DRCurrentDiffDetailInfo[TableColumn].ToString().TrimEnd();
                    decimal dHistoryNumber;
                    decimal dModifyNumber;
                    decimal.TryParse(S, out dHistoryNumber);
                    decimal.TryParse(D, out dModifyNumber);

                    if (dHistoryNumber == dModifyNumber)
                    {
                        continue;
                    }

                    DRNewDiffModify = DTDetailInfo.NewRow();
                    DRNewDiffModify["FieldName"] = TableColumn;
                    DRNewDiffModify["Caption"] = Caption;
                    DRNewDiffModify["HistoryValue"] = S;
                    DRNewDiffModify["ModifyValue"] = D;
                    DTDetailInfo.Rows.Add(DRNewDiffModify);
                    DTDetailInfo.AcceptChanges();
                    continue;
                }

                //区分价格！
                if (ColumnType == typeof(decimal))
                {
                    DataRow DRNew;
                    string sHistory = DTHistory[TableColumn].ToString().TrimEnd();
                    string sModify = DRCurrentDiffDetailInfo[TableColumn].ToString().TrimEnd();
                    decimal dHistory;
                    decimal dModify;
                    decimal.TryParse(sHistory, out dHistory);
                    decimal.TryParse(sModify, out dModify);

                    if (dHistory == dModify)
                    {
                        continue;
                    }

                    DRNew = DTDetailInfo.NewRow();
                    DRNew["FieldName"] = TableColumn;
                    DRNew["Caption"] = Caption;
                    DRNew["HistoryValue"] = dHistory.ToString("0.00");
                    DRNew["ModifyValue"] = dModify.ToString("0.00");
                    DTDetailInfo.Rows.Add(DRNew);
                    DTDetailInfo.AcceptChanges();
                    continue;
                }

                // Bytes are shown as 是 only when equal to 1, and as 否 for anything else. So 0
                // against 2 is reported as a difference with 否 on both sides.
                if (ColumnType == typeof(byte))
                {
                    string ObjHistory = DTHistory[TableColumn].ToString().TrimEnd();
                    string ObjModify = DRCurrentDiffDetailInfo[TableColumn].ToString().TrimEnd();
                    byte HistoryStauts;
                    byte ModifyStatus;
                    byte.TryParse(ObjHistory, out HistoryStauts);
                    byte.TryParse(ObjModify, out ModifyStatus);

                    if (HistoryStauts == ModifyStatus)
                    {
                        continue;
                    }

                    DataRow DRWPStatusDiffDetailInfo;

                    DRWPStatusDiffDetailInfo = DTDetailInfo.NewRow();
                    DRWPStatusDiffDetailInfo["FieldName"] = TableColumn;
                    DRWPStatusDiffDetailInfo["Caption"] = Caption;
                    DRWPStatusDiffDetailInfo["HistoryValue"] = HistoryStauts == 1 ? "是" : "否";
                    DRWPStatusDiffDetailInfo["ModifyValue"] = ModifyStatus == 1 ? "是" : "否";
                    DTDetailInfo.Rows.Add(DRWPStatusDiffDetailInfo);
                    // Columns of any other type, such as bool, DateTime or double, match none of
                    // the branches and are never reported.
                    DTDetailInfo.AcceptChanges();
                }
            }
        }
        #endregion
    }
}
