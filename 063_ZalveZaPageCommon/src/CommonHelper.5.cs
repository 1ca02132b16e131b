/*
 * Fetches records through WSSynCaller, either by numeric query or procedure IDs, by bill ID or as
 * direct SQL text, and checks most results with WinFunction.ParseDBReturn. It turns the first row
 * or the whole result into strings, an Image, a field-configuration dictionary, a DataTable or a
 * price. Several methods keep results in static fields of this partial class, so later calls in
 * the same process reuse them; ResetItemAttribConfig clears the field-configuration cache so it
 * reloads. GetAlumMeterialColorPrice builds on the parameterless GetMeterialPrice and adds a
 * colour surcharge looked up by name.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Web.Services.Protocols;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.ClientBase;
using ZalveZa.BillBase;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.Constants;
using CYSAREX.DWPUB.Contants;

namespace ZalveZa.PageCommon
{
    public partial class CommonHelper
    {
        #region 图片放大显示below

        //显示销售出库单/销售回退单/销售订单/销售报价单附件内容
        public static string OpenImage4BillDetail(int BDBillClassID, long lInvoiceDetailID, int bytAccessoryBillType)
        {

            // These locals receive the record count, error kind and message from the proxy call,
            // and ParseDBReturn inspects them straight after the call.
            int iRecordCount = 0;
            enDataProxyError enPrxoyError = enDataProxyError.None;
            string strErrorMsg = "";
            DataView dv;



            // The filter is built by joining the numeric arguments into the text. Of the matching
            // rows, only the first one's AccessoryContent is read.
            dv = WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID= " + lInvoiceDetailID + " and AccessoryBillType =" + bytAccessoryBillType + " and AccessoryFileName = '3'", ref iRecordCount, ref enPrxoyError, ref strErrorMsg);
            WinFunction.ParseDBReturn(iRecordCount, enPrxoyError, strErrorMsg);  //检查错误


            // When no attachment row matches, the caller gets null rather than an empty string.
            if (dv.Count == 0)
                return null;
            else
            {
                return dv[0]["AccessoryContent"].ToString();
            }

        }


        #endregion

        /// <summary>
        /// Wraps the static field bak, so every caller in the process shares one dictionary.
        /// Assigning it replaces the whole dictionary.
        /// </summary>
        public static Dictionary<int, string> DictPermissionMenu
        {
            get { return bak; }
            set { bak = value; }
        }

        /// <summary>
        /// Wraps the static field baj, a DataView shared across the process in the same way as
        /// DictPermissionMenu.
        /// </summary>
        public static DataView DVPermissionMenu
        {
            get { return baj; }
            set { baj = value; }
        }

        #region 获取栏位类型配置资料

        /// <summary>
        /// 优先从的内存中取ERP_ItemDBType栏位配置，如果内存中没有获取就加载
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, ItemAttribConfig> ReadItemAttribConfig()
        {
            // The configuration loads only while bal is null. If the query returns no rows, bal
            // stays null and the method returns null, so the next call queries again.
            if (bal == null)
            {
                int iRecordCount = 0;
                enDataProxyError enPrxoyError = enDataProxyError.None;
                string strErrorMsg = "";
                DataView dvSchemaDefine = WSSynCaller.GetOnePage(false, 5900, "", ref iRecordCount, ref enPrxoyError, ref strErrorMsg);
                WinFunction.ParseDBReturn(iRecordCount, enPrxoyError, strErrorMsg);
                    // Nothing is built from a null or empty view, so a dictionary that exists
                    // always came from at least one row.
                    if (dvSchemaDefine != null && dvSchemaDefine.Count > 0)
                    {
                        bal = new Dictionary<string, ItemAttribConfig>();
                        // The row count is read once into iCount before the loop starts.
                        for (int iLoop = 0, iCount = dvSchemaDefine.Count; iLoop < iCount; iLoop++)
                        {
                            DataRowView dr = dvSchemaDefine[iLoop];
                            // Trailing spaces are trimmed so the dictionary key is the bare field
                            // name, and lookups must use the trimmed form.
                            string strItemAttribFieldName = dr["ItemAttribFieldName"].ToString().TrimEnd();
                            string strItemAttribDspName = dr["ItemAttribDspName"].ToString().TrimEnd();
                            string strItemAttribCaption = "";
                            // Each nullable column falls back to a default when it is DBNull: an
                            // empty string, false or 0. The ItemAttribConfig that is built
                            // therefore never gets DBNull values.
                            if (dr["ItemAttribCaption"] != DBNull.Value)
                            {
                                strItemAttribCaption = dr["ItemAttribCaption"].ToString().TrimEnd();
                            }

                            bool bItemAttribInUse = false;
                            if (dr["ItemAttribInUse"] != DBNull.Value)
                            {
                                bItemAttribInUse = Convert.ToBoolean(dr["ItemAttribInUse"]);
                            }
                            int iItemAttribDBType = 0;
                            if (dr["ItemAttribDBType"] != DBNull.Value)
                            {
                                iItemAttribDBType = Convert.ToInt32(dr["ItemAttribDBType"]);
                            }
                            short shItemAttribNumScale = 0;
                            if (dr["ItemAttribNumScale"] != DBNull.Value)
                            {
                                shItemAttribNumScale = Convert.ToInt16(dr["ItemAttribNumScale"]);
                            }
                            int iNCodeClassID = 0;
                            if (dr["NCodeClassID"] != DBNull.Value)
                            {
                                iNCodeClassID = Convert.ToInt32(dr["NCodeClassID"]);
                            }
                            string strNCodeClassName = "";
                            if (dr["NCodeClassName"] != DBNull.Value)
                            {
                                strNCodeClassName = dr["NCodeClassName"].ToString().TrimEnd();
                            }
                            int iBizObjID = 0;
                            if (dr["BizObjID"] != DBNull.Value)
                            {
                                iBizObjID = Convert.ToInt32(dr["BizObjID"]);
                            }
                            byte byNCodeRefMember = 0;
                            if (dr["NCodeRefMember"] != DBNull.Value)
                            {
                                byNCodeRefMember = Convert.ToByte(dr["NCodeRefMember"]);
                            }
                            bool bNCodeRefEditable = false;
                            if (dr["NCodeRefEditable"] != DBNull.Value)
                            {
                                // The value passes through Int32 before the Boolean conversion, so
                                // a stored 0 gives false and any other number gives true.
                                bNCodeRefEditable = Convert.ToBoolean(Convert.ToInt32(dr["NCodeRefEditable"]));
                            }
                            int iItemAttribControlType = 0;
                            if (dr["ItemAttribControlType"] != DBNull.Value)
                            {
                                iItemAttribControlType = Convert.ToInt32(dr["ItemAttribControlType"]);
                            }
                            bool bItemAttribIsNCode = false;
                            if (dr["ItemAttribIsNCode"] != DBNull.Value)
                            {
                                // The same Int32-then-Boolean conversion is used here: 0 gives
                                // false and any non-zero number gives true.
                                bItemAttribIsNCode = Convert.ToBoolean(Convert.ToInt32(dr["ItemAttribIsNCode"]));
                            }

                            ItemAttribConfig iac = new ItemAttribConfig(strItemAttribFieldName, strItemAttribDspName, strItemAttribCaption, bItemAttribInUse, iItemAttribDBType, shItemAttribNumScale, iNCodeClassID, strNCodeClassName, iBizObjID, byNCodeRefMember, bNCodeRefEditable, iItemAttribControlType, bItemAttribIsNCode);

                            // Dictionary.Add throws ArgumentException if two rows trim to the same
                            // field name. Because bal was already assigned before the loop, it
                            // would keep only the rows added before that point.
                            bal.Add(strItemAttribFieldName, iac);
                        }
                }
            }

            return bal;
        }

        /// <summary>
        /// 重置ERP_ItemDBType数据栏位定义
        /// </summary>
        public static void ResetItemAttribConfig()
        {
            // Clearing the field makes the next ReadItemAttribConfig call query the server again
            // and rebuild the dictionary.
            bal = null;
        }

        #endregion

        #region 获取允许权限的单据主表ID

        /// <summary>
        /// 获取允许权限的单据主表ID
        /// </summary>
        /// <param name="strBizObjID"></param>
        /// <returns></returns>
        public static DataTable PermissionBDBillClassID(string strBizObjID)
        {
            // Once bam has been filled, it is returned as is and strBizObjID is not looked at
            // again.
            if (bam != null)
                return bam;

            int iRecordCount = 0;
            enDataProxyError enPrxoyError = enDataProxyError.None;
            string strErrorMsg = "";
            int intTimeout = 0;

            // The ID list is rebuilt by ParseBizObjIDList before it goes into IN(...). The query
            // keeps distinct bill class IDs that have a coding-rule header with a non-blank
            // BillCodingName, together with each one's UseBillCodingRule.
            DataView dv = WSSynCaller.DirectQuery("select distinct e.BDBillClassID,h.UseBillCodingRule from dbo.ERP_BizObj e inner join dbo.BDBillClass b on b.BDBillClassID = e.BDBillClassID inner join dbo.BDBillCodingRuleHeader h on h.BDBillClassID = b.BDBillClassID where BizObjID in (" + ParseBizObjIDList(strBizObjID) + ") and e.BDBillClassID is not null and rtrim(BillCodingName)<>''", "", ref iRecordCount, ref enPrxoyError, ref strErrorMsg, ref intTimeout);
            WinFunction.ParseDBReturn(iRecordCount, enPrxoyError, strErrorMsg, intTimeout);

            // The view's whole underlying table is stored and returned, not a filtered view.
            bam = dv.Table;
            return bam;

        }

        /// <summary>
        /// Splits on commas and parses each trimmed piece as a long with the invariant culture,
        /// then writes it back in canonical form; for example " 12, 007" becomes "12,7". A null or
        /// empty input, or an empty piece as in "1,,2", makes long.Parse throw FormatException. A
        /// value outside the long range throws OverflowException.
        /// </summary>
        private static string ParseBizObjIDList(string strIDs)
        {
            string[] parts = (strIDs ?? "").Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = long.Parse(parts[i].Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            return string.Join(",", parts);
        }
        #endregion

        /// <summary>
        /// 根据NCodeID取得图片
        /// </summary>
        /// <param name="iNCodeClassID"></param>
        /// <param name="strNCodeName"></param>
        /// <returns></returns>
        public static Image GetNormalImgByNCodeName(int iNCodeClassID, string strNCodeName)
        {
            Image img;
            int iRecordCount = 0;
            enDataProxyError enPrxoyError = enDataProxyError.None;
            string strErrorMsg = "";
            int intTimeout = 0;

            string strData;
            DataView dv;
            string strSQL;
            // Single quotes in the name are doubled, so O'Neil is sent as O''Neil. A null name
            // joins into the text as an empty string. The name is compared with the right-trimmed
            // NCodeName, and only rows marked as pictures are kept.
            strSQL = @"
select	b.AccessoryID, b.AccessoryContent, 
	n.NCodeItemID, n.NCode, n.NCodeName 
from	dbo.BDNCode n 
	inner join dbo.BDAccessory b on
		n.NCodeItemID = b.AccessoryBillID
where 	b.AccessoryIsPicture = 1 and n.NCodeClassID = " + iNCodeClassID.ToString() + " and rtrim(n.NCodeName)='" + (strNCodeName == null ? null : strNCodeName.Replace("'", "''")) + "'";

            dv = WSSynCaller.DirectQuery(strSQL, "", ref iRecordCount, ref enPrxoyError, ref strErrorMsg, ref intTimeout);
            WinFunction.ParseDBReturn(iRecordCount, enPrxoyError, strErrorMsg);
            // With no matching row, strData stays empty and the method returns null.
            if (dv == null || dv.Count == 0)
            {
                strData = "";
            }
            else
            {
                // strData is only used to tell whether a row was found. The image itself is
                // rebuilt from the same first-row byte array further down.
                strData = ((byte[])dv[0]["AccessoryContent"]).ToString();
            }
            if (string.IsNullOrEmpty(strData))
            {
                img = null;
            }
            else
            {
                // Casting AccessoryContent to byte[] throws InvalidCastException if the column
                // holds DBNull.
                img = CYSAREX.Data.Contants.Utility.BytesToImage((byte[])(dv[0]["AccessoryContent"]));
            }
            return img;
        }

        #region 获取当前用户可以管辖的客户代码

        /// <summary>
        /// 根据UserID获取可以查看的客户代码，如果是系统管理员则isCanSeeAll为true
        /// </summary>
        /// <param name="bISCanSeeAll">是否有超级权限</param>
        /// <returns></returns>
        public static string GetClientUserIDs(out bool bISCanSeeAll)
        {
            bISCanSeeAll = false;
            // bao guards a single fetch. The first call runs procedure 300538, and later calls
            // return the stored ban and bap.
            if (!bao)
            {
                DataView dvResult = null;
                int iRecordCount = 0;
                enDataProxyError enPrxoyError = enDataProxyError.None;
                string strErrorMsg = "";
                int intTimeout = 0;

                DataTable dtInput;
                DataRow drInput;
                DataSet dsOutput = null;


                // The input table is named "IN" and has five columns. Only LoginName and UserID
                // are filled from AppConfig, so SessionID, StrUserCriteria and ISCanSeeAll are
                // sent as DBNull.
                dtInput = new DataTable("IN");
                dtInput.Columns.Add("SessionID", typeof(long));
                dtInput.Columns.Add("LoginName", typeof(string));
                dtInput.Columns.Add("UserID", typeof(int));
                dtInput.Columns.Add("StrUserCriteria", typeof(string));
                dtInput.Columns.Add("ISCanSeeAll", typeof(int));
                drInput = dtInput.NewRow();
                drInput["LoginName"] = AppConfig.Settings.LoginName;
                drInput["UserID"] = AppConfig.Settings.LoginUserID;
                dtInput.Rows.Add(drInput);
                // AcceptChanges marks the new row as Unchanged before the table is passed to
                // Execute.
                dtInput.AcceptChanges();

                WSSynCaller.Execute(300538, dtInput, "", ref dvResult, ref dsOutput, ref iRecordCount, ref enPrxoyError, ref strErrorMsg, ref intTimeout);
                WinFunction.ParseDBReturn(iRecordCount, enPrxoyError, strErrorMsg);

                if (dvResult != null && dvResult.Count > 0)
                {
                    // The output values come back as columns whose names carry an "@" prefix, and
                    // only the first row is read.
                    ban = dvResult[0]["@StrUserCriteria"].ToString().Trim();
                    // The flag is turned into text and then into an Int32, so 0 means restricted
                    // and any other number sets bap to true. A DBNull flag becomes "", and
                    // Convert.ToInt32 throws FormatException on it.
                    if (Convert.ToInt32(dvResult[0]["@ISCanSeeAll"].ToString()) == 0)
                    {
                        bap = false;
                    }
                    else
                    {
                        bap = true;
                    }
                }
    
                // The flag is set even when no row came back, so the procedure is not called again
                // and ban and bap keep the values they already had.
                bao = true;
            }

            // The out value is overwritten here with the stored bap, whether the data was just
            // fetched or reused.
            bISCanSeeAll = bap;
            return ban;
        }

        #endregion

        #region 获取客户等级（信用等级）
        /// <summary>
        /// 根据UserID获取可以查看的客户等级，如果是系统管理员则isCanSeeAll为true
        /// </summary>
        /// <param name="bISCanSeeAll">是否有超级权限</param>
        /// <returns></returns>
        public static string GetClientStatus(out bool bISCanSeeAll)
        {
            bISCanSeeAll = false;
            // This follows the same pattern as GetClientUserIDs, but runs procedure 300536 and
            // uses the bar, baq and bas fields.
            if (!bar)
            {
                DataView dvResult = null;
                int iRecordCount = 0;
                enDataProxyError enPrxoyError = enDataProxyError.None;
                string strErrorMsg = "";
                int intTimeout = 0;

                DataTable dtInput;
                DataRow drInput;
                DataSet dsOutput = null;


                dtInput = new DataTable("IN");
                dtInput.Columns.Add("SessionID", typeof(long));
                dtInput.Columns.Add("LoginName", typeof(string));
                dtInput.Columns.Add("UserID", typeof(int));
                dtInput.Columns.Add("StrClientStatus", typeof(string));
                dtInput.Columns.Add("ISCanSeeAll", typeof(int));
                drInput = dtInput.NewRow();
                drInput["LoginName"] = AppConfig.Settings.LoginName;
                drInput["UserID"] = AppConfig.Settings.LoginUserID;
                dtInput.Rows.Add(drInput);
                dtInput.AcceptChanges();

                WSSynCaller.Execute(300536, dtInput, "", ref dvResult, ref dsOutput, ref iRecordCount, ref enPrxoyError, ref strErrorMsg, ref intTimeout);
                WinFunction.ParseDBReturn(iRecordCount, enPrxoyError, strErrorMsg);

                if (dvResult != null && dvResult.Count > 0)
                {
                    // The value is read from the "@StrClientStatus" output column, which matches
                    // the StrClientStatus input column added above.
                    baq = dvResult[0]["@StrClientStatus"].ToString().Trim();
                    if (Convert.ToInt32(dvResult[0]["@ISCanSeeAll"].ToString()) == 0)
                    {
                        bas = false;
                    }
                    else
                    {
                        bas = true;
                    }
                }

                // bar is set even when the result is empty, so later calls return baq and bas as
                // they are.
                bar = true;
            }

            bISCanSeeAll = bas;
            return baq;
        }
        #endregion

        #region 获取CRM的工作记录和工作计划的，可以查看的销售跟踪人

        public static string GetCRMWorkLogUserIDs(out bool bISCanSeeAll)
        {
            // Procedure 301703 runs while bau is false, and its results are kept in bat and bav.
            // The out parameter is only assigned at the end, from bav.
            if (!bau)
            {
                DataView dvResult = null;
                int iRecordCount = 0;
                enDataProxyError enPrxoyError = enDataProxyError.None;
                string strErrorMsg = "";
                int intTimeout = 0;

                DataTable dtInput;
                DataRow drInput;
                DataSet dsOutput = null;


                dtInput = new DataTable("IN");
                dtInput.Columns.Add("SessionID", typeof(long));
                dtInput.Columns.Add("LoginName", typeof(string));
                dtInput.Columns.Add("UserID", typeof(int));
                dtInput.Columns.Add("StrUserCriteria", typeof(string));
                dtInput.Columns.Add("ISCanSeeAll", typeof(int));
                drInput = dtInput.NewRow();
                drInput["LoginName"] = AppConfig.Settings.LoginName;
                drInput["UserID"] = AppConfig.Settings.LoginUserID;
                dtInput.Rows.Add(drInput);
                dtInput.AcceptChanges();

                WSSynCaller.Execute(301703, dtInput, "", ref dvResult, ref dsOutput, ref iRecordCount, ref enPrxoyError, ref strErrorMsg, ref intTimeout);
                WinFunction.ParseDBReturn(iRecordCount, enPrxoyError, strErrorMsg);

                if (dvResult != null && dvResult.Count > 0)
                {
                    bat = dvResult[0]["@StrUserCriteria"].ToString().Trim();
                    if (Convert.ToInt32(dvResult[0]["@ISCanSeeAll"].ToString()) == 0)
                    {
                        bav = false;
                    }
                    else
                    {
                        bav = true;
                    }
                }

                // Once bau is set, later calls skip the server and return bat and bav.
                bau = true;
            }

            bISCanSeeAll = bav;
            return bat;
        }

        #endregion

        #region 获取CRM的工作计划，可以查看的销售跟踪人

        public static string GetCRMWorkPlanUserIDs(out bool bISCanSeeAll)
        {
            // This method is guarded by bax, runs procedure 301603, and keeps its results in baw
            // and bay.
            if (!bax)
            {
                DataView dvResult = null;
                int iRecordCount = 0;
                enDataProxyError enPrxoyError = enDataProxyError.None;
                string strErrorMsg = "";
                int intTimeout = 0;

                DataTable dtInput;
                DataRow drInput;
                DataSet dsOutput = null;


                dtInput = new DataTable("IN");
                dtInput.Columns.Add("SessionID", typeof(long));
                dtInput.Columns.Add("LoginName", typeof(string));
                dtInput.Columns.Add("UserID", typeof(int));
                dtInput.Columns.Add("StrUserCriteria", typeof(string));
                dtInput.Columns.Add("ISCanSeeAll", typeof(int));
                drInput = dtInput.NewRow();
                drInput["LoginName"] = AppConfig.Settings.LoginName;
                drInput["UserID"] = AppConfig.Settings.LoginUserID;
                dtInput.Rows.Add(drInput);
                dtInput.AcceptChanges();

                WSSynCaller.Execute(301603, dtInput, "", ref dvResult, ref dsOutput, ref iRecordCount, ref enPrxoyError, ref strErrorMsg, ref intTimeout);
                WinFunction.ParseDBReturn(iRecordCount, enPrxoyError, strErrorMsg);

                if (dvResult != null && dvResult.Count > 0)
                {
                    // If no row comes back, baw and bay keep whatever values they held before this
                    // call.
                    baw = dvResult[0]["@StrUserCriteria"].ToString().Trim();
                    if (Convert.ToInt32(dvResult[0]["@ISCanSeeAll"].ToString()) == 0)
                    {
                        bay = false;
                    }
                    else
                    {
                        bay = true;
                    }
                }
            }

            // The out flag and the return value come from the stored bay and baw, not from any
            // local value.
            bISCanSeeAll = bay;
            return baw;
        }

        #endregion

        #region 批量更改INGrid中的Cell
        public static void CommonBatchModifyCellsIN(int iBizObjID, DataTable dtResultConfig, List<string> lstColumnNameIN, TSDataGridView grdMain)
        {
        }
        #endregion

        #region 批量更改OutGrid中的Cell

        public static void CommonBatchModifyCellsOUT(int iBizObjID, DataTable dtResultConfig, List<string> lstColumnNameOUT, TSDataGridView grdMain)
        {
        }
        #endregion
        /// <summary>
        /// 获取单价的原材料的单价，在电视上显示原料的单价
        /// </summary>
        /// <param name="decPrice">材料单价</param>
        /// <param name="strChangeBy">原材料除价人</param>
        /// <param name="strChangeTime">原材料除价时间</param>
        public static void GetMeterialPrice(out decimal decPrice,out string strChangeBy,out string strChangeTime, out System.Data.DataTable dtPrice)
        {
            // The out values start at 0 and "", which is what callers get when no base-price row
            // exists.
            DataView DvResult = null;
            decPrice = 0;
            strChangeBy = "";
            strChangeTime ="";
            //加载价格基本数据
            DvResult = WSSynCaller.GetBillByID(1013000, "");
            // dtPrice gets the whole underlying table. The RowFilter set next narrows only this
            // view, so dtPrice still holds every price row.
            dtPrice = DvResult.Table;
            // The first row with IsBasePrice=1 supplies the price, the person who changed it and
            // the change time. Convert.ToDecimal throws if MeterialPrice is DBNull.
            DvResult.RowFilter = "IsBasePrice=1";
            if (DvResult.Count>0)
            {
                decPrice = Convert.ToDecimal(DvResult[0]["MeterialPrice"]);
                strChangeBy = DvResult[0]["ChangeBy"].ToString();
                strChangeTime = DvResult[0]["ChangeTime"].ToString();
            }
        }

        /// <summary>
        /// 直接获取底价
        /// </summary>
        /// <returns></returns>
        public static decimal GetMeterialPrice()
        {
            // This does the same base-price lookup as the overload above, but returns only the
            // price, or 0 when no row has IsBasePrice=1.
            DataView DvResult = WSSynCaller.GetBillByID(1013000, "");
            DvResult.RowFilter = "IsBasePrice=1";
            if (DvResult.Count > 0)
            {
                return Convert.ToDecimal(DvResult[0]["MeterialPrice"]);
            }

            return 0;
        }


        /// <summary>
        /// 获取使用绿色铝料的颜色价差
        /// </summary>
        /// <param name="strItemAttrib4">前加的颜色名称</param>
        /// <returns></returns>
        public static decimal GetAlumMeterialColorPrice(string strItemAttrib4)
        {
            //数据库行单位如果是每吨才除1000
            decimal decTonPrice = CommonHelper.GetMeterialPrice() / 1000;
            // Each database price unit is divided by 1000 to give the per-unit price; for example
            // 18500 becomes 18.5.
            decimal decColorPrice=0;
            // With a null or empty colour name, no lookup is made and only the base price divided
            // by 1000 is returned.
            if (!string.IsNullOrEmpty(strItemAttrib4))
            {
                int iRecordCount = 0;
                enDataProxyError enPrxoyError = enDataProxyError.None;
                string strErrorMsg = "";
                int intTimeout = 0;
                // The lookup is limited to code class 1008 and entries that are not forbidden.
                // Quotes in the colour name are doubled before they go into the SQL text.
                string strSQL = @"
select isnull(p.ColorPrice,0) as ColorPrice
from BDNCode n
	inner join MMItemBaseColorPrice p on n.NCodeItemID = p.NCodeItemID
where n.NCodeClassID = 1008 and isnull(n.NCodeForbidden,0) = 0 and n.NCodeName='" + strItemAttrib4.Replace("'", "''") + "'";
                DataView dv = WSSynCaller.DirectQuery(strSQL, "", ref iRecordCount, ref enPrxoyError, ref strErrorMsg, ref intTimeout);
                if (dv.Count > 0)
                {
                   // A DBNull ColorPrice is read as 0, and only the first matching row counts.
                   decColorPrice= Convert.ToDecimal(dv[0]["ColorPrice"]==DBNull.Value?0 : dv[0]["ColorPrice"]);
                }
            }
            // The two amounts are added; for example a base of 18500 gives 18.5, and with a colour
            // price of 2.3 the result is 20.8.
            return decTonPrice+decColorPrice;
        }


    }
}
