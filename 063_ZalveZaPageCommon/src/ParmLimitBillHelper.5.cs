/*
 * Works out the read-only, required and default-value settings of one limited parameter by folding
 * them across its parameter rows. Where a row carries a default-value formula, the formula is sent
 * to a remote service along with the bill date and creation date. The service's answer is stored
 * in cyw under a composite key, so later calls reuse it instead of calling again. A second method
 * decides whether split rows are shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.UIControl;

namespace ZalveZa.PageCommon
{
    public partial class ParmLimitBillHelper
    {
        /// <summary>
        /// The ref flags only switch on: a flag that is already true stays true, and each false
        /// flag picks up the first row that sets it. The first non-empty LimitDefaultValue and the
        /// first non-empty formula win. If mdvParm has no row for the ID, the method returns with
        /// astrLimitDefaultValue left empty.
        /// </summary>
        private void SetParmCarLimit(int aiBOMDoorParmID, List<DataRow> drParms, string CurrentParmCode, ref bool abtIsReadOnly, ref string astrLimitDefaultValue, ref bool abtIsNotEmpty)
        {
            string BOMParmCode = "";
            astrLimitDefaultValue = "";
            string DefaultValueFormula = "";
            string DefaultValue = "";
            // These three \r-terminated lists run in parallel: two parameter codes, their values,
            // and a type code of 4 for each, all in the same order.
            string BOMParmCodeStr = "单据日期\r创建日期\r";
            string BOMDoorParmValueStr = "";
            GetBillFieldArgs args = new GetBillFieldArgs();
            GetBillColumnName(args);
            if (args.dtHeader.Rows.Count > 0)
            {
                BOMDoorParmValueStr = args.dtHeader.Rows[0]["BillDate"].ToString() + "\r" + (args.dtHeader.Rows[0]["CreateTime"] == System.DBNull.Value ? "" : args.dtHeader.Rows[0]["CreateTime"]) + "\r";
            }
            else
            {
                // With no header row, the bill date is sent empty and today's date stands in for
                // the creation date.
                BOMDoorParmValueStr = "\r" + DateTime.Now.Date + "\r";
            }
            string DoorParmDBTypeStr = "4\r4\r";

            DataRow[] drTemp = mdvParm.Table.Select("BOMDoorParmID=" + aiBOMDoorParmID);
            if (drTemp.Length == 0)
                return;
            BOMParmCode = drTemp[0]["BOMParmCode"].ToString().Trim();
            foreach (DataRow dr in drParms)
            {
                // A DBNull IsReadOnly counts as 0, which converts to false.
                abtIsReadOnly = abtIsReadOnly ? abtIsReadOnly : Convert.ToBoolean(dr["IsReadOnly"] == System.DBNull.Value ? 0 : dr["IsReadOnly"]);
                abtIsNotEmpty = abtIsNotEmpty ? abtIsNotEmpty : Convert.ToBoolean(dr["IsNotEmpty"] == System.DBNull.Value ? 0 : dr["IsNotEmpty"]);
                astrLimitDefaultValue = astrLimitDefaultValue != "" ? astrLimitDefaultValue : dr["LimitDefaultValue"].ToString().Trim();
                DefaultValueFormula = DefaultValueFormula != "" ? DefaultValueFormula : dr["DefaultValueFormula"].ToString().Trim();
                if (DefaultValueFormula != "")
                {
                    // The key joins the current ItemNCodeID control value, the parameter ID and
                    // the row's item, class and group header IDs. Rows with the same values
                    // therefore share one cached result.
                    string strDitctIndex = ((TSTextBox)cym["ItemNCodeID"]).Value4DB + "_" + aiBOMDoorParmID + "_" + dr["ItemNCodeID"] + "_" + dr["ItemClassNCodeID"] + "_" + dr["DoorParmGroupHeaderID"];
                    if (cyw.ContainsKey(strDitctIndex))
                    {
                        DefaultValue = cyw[strDitctIndex];
                        break;
                    }
                    else if (DefaultValue != "")
                        break;
                    int liMessageID = 601110;
                    DataTable dtIn = new DataTable("IN");
                    dtIn.Columns.Add("BOMParmCodeStr", typeof(string));
                    dtIn.Columns.Add("BOMDoorParmValueStr", typeof(string));
                    dtIn.Columns.Add("DoorParmDBTypeStr", typeof(string));
                    dtIn.Columns.Add("CurrentParmCode", typeof(string));
                    dtIn.Columns.Add("CurrentParmDBType", typeof(Int32));
                    dtIn.Columns.Add("DefaultValueFormula", typeof(string));
                    dtIn.Columns.Add("DefaultValue", typeof(string));

                    DataRow dr1 = dtIn.NewRow();
                    dr1["BOMParmCodeStr"] = BOMParmCodeStr;
                    dr1["BOMDoorParmValueStr"] = BOMDoorParmValueStr;
                    dr1["DoorParmDBTypeStr"] = DoorParmDBTypeStr;
                    dr1["CurrentParmCode"] = BOMParmCode;
                    dr1["CurrentParmDBType"] = 4;
                    dr1["DefaultValueFormula"] = DefaultValueFormula;
                    dtIn.Rows.Add(dr1);
                    dtIn.AcceptChanges();
                    int liRowsAffected = 0;
                    enDataProxyError lenumDataProxyError = new enDataProxyError();
                    string lstrBulletin = "";
                    int liConnID = 0;
                    DataView tDV = null;
                    DataSet tDS = null;

                    //调用数据中心
                    WSSynCaller.Execute(liMessageID, dtIn, "", ref tDV, ref tDS, ref liRowsAffected, ref lenumDataProxyError, ref lstrBulletin, ref liConnID);

                    string DBMessage = "";
                    int DBMessageID = 0;
                    WinFunction.ParseDBReturn(liRowsAffected, lenumDataProxyError, lstrBulletin, liConnID, ref DBMessage, ref DBMessageID);
                    if (DBMessage != "")
                    {
                        WinFunction.ShowErrorMessage(DBMessage);
                        // The loop breaks before the value is cached, so a later call tries the
                        // service again.
                        break;
                    }
                    if (tDV != null && tDV.Count > 0)
                        DefaultValue = tDV[0]["@DefaultValue"].ToString().Trim();
                    // If the service returns no rows, the empty DefaultValue is cached.
                    cyw.Add(strDitctIndex, DefaultValue);
                }
            }
            // When a formula was found, its result replaces the limit default value, even if that
            // result is empty.
            if (DefaultValueFormula != "")
                astrLimitDefaultValue = DefaultValue;
        }

        /// <summary>
        /// Bill type 1 always shows split rows; any other type shows them only when GetIsMustSplit
        /// returns true for the editor.
        /// </summary>
        private bool IsShowSplitRows(ITSEditor aItemNCode, string strIdxValue, string BOMDoorParmID)
        {
            if (miBillType == 1)
            {
                return true;
            }
            else if (!GetIsMustSplit(aItemNCode))
            {
                return false;
            }
            return true;
        }
    }
}
