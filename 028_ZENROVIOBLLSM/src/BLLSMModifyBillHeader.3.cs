/*
 * Compares two stored versions of an order detail and checks whether the detail may still be
 * changed. Both Build methods return, through their out parameter, a new four-column table
 * (FieldName, Caption, HistoryValue, ModifyValue) with one row per field whose trimmed text
 * differs between the versions. Each method creates its own DAL instance through
 * CreateDALInstanceByID and uses only local variables, so the methods can be called in any order.
 * VerifyBillIsModify reads the detail's modification status and throws when the detail is already
 * being modified.
 */
using System;
using System.Data;
using System.Collections.Generic;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLSM;
using ZENROVIO.IDALSM;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMModifyBillHeader : BLLObjectBase, IBLLSMModifyBillHeader
    {
        /// <summary>
        /// 比较门参数的差异
        /// </summary>
        /// <param name="o">o</param>
        /// <param name="s">s</param>
        /// <param name="as">as</param>
        /// <param name="by">by</param>
        private void BuildDoorParmDifferences(DALExecuteArgs o, t_BigID s, t_BigID @as, out DataTable by)
        {
            // The result table is created before any data is read, so a caller always gets the
            // four columns even when the two versions are the same and no rows are added.
            IDALSMInvoiceDetail dal = (IDALSMInvoiceDetail)this.CreateDALInstanceByID();
            by =  new DataTable();
            by.Columns.Add("FieldName", typeof(string));
            by.Columns.Add("Caption", typeof(string));
            by.Columns.Add("HistoryValue", typeof(string));
            by.Columns.Add("ModifyValue", typeof(string));

            //读取修改后数据
            DataTable @do = dal.GetOldDoorParmsByOldDoorWPInfoGroup2(o, @s);
            //读取修改前数据
            DataTable dataTable2 = dal.GetOldDoorParmsByOldDoorWPInfoGroup2(o, @as);

            // Holds the union of parameter IDs from both versions, so a parameter found in only
            // one of them is still compared. The ContainsKey checks skip IDs already added, and
            // only the first name seen for an ID is kept.
            Dictionary<long, string> isExistsDictionary = new Dictionary<long, string>();

            foreach (DataRow ov in @do.Rows)
            {
                // Convert.ToInt64 throws if BOMDoorParmID is DBNull, so each row of both tables
                // must carry an ID.
                if (!isExistsDictionary.ContainsKey(Convert.ToInt64(ov["BOMDoorParmID"])))
                {
                    isExistsDictionary.Add(Convert.ToInt64(ov["BOMDoorParmID"]), ov["BOMParmName"].ToString());
                }
            }

            // The second table fills in IDs that appear only in the version passed as @as.
            foreach (DataRow av in dataTable2.Rows)
            {
                if (!isExistsDictionary.ContainsKey(Convert.ToInt64(av["BOMDoorParmID"])))
                {
                    isExistsDictionary.Add(Convert.ToInt64(av["BOMDoorParmID"]), av["BOMParmName"].ToString());
                }
            }

            foreach (KeyValuePair<long, string> keyValuePair in isExistsDictionary)
            {
                // The filter string is built from the numeric key, so it always forms a valid
                // expression. If an ID matches several rows, only the first row on each side is
                // used.
                DataRow[] dataRowArray = dataTable2.Select("BOMDoorParmID=" + keyValuePair.Key);
                DataRow[] dataRowArray2 = @do.Select("BOMDoorParmID=" + keyValuePair.Key);

                // str holds the value from @do and becomes ModifyValue. str2 holds the value from
                // dataTable2 and becomes HistoryValue. str3 is the caption. All three start as
                // empty strings, so a side with no row counts as "". For example, a parameter
                // found only in @do with value "800" gives HistoryValue "" and ModifyValue "800".
                string str = "";
                string str2 = "";
                string str3 = "";
                if (dataRowArray.Length != 0)
                {
                    str3 = (string)((dataRowArray[0]["BOMParmName"].ToString()).Trim());
                    str2 = (string)((dataRowArray[0]["BOMDoorParmValue"].ToString()).Trim());
                }
                // When both sides have the parameter, the name from @do replaces the one taken
                // from dataTable2.
                if (dataRowArray2.Length != 0)
                {
                    str3 = (string)((dataRowArray2[0]["BOMParmName"].ToString()).Trim());
                    str = (string)(dataRowArray2[0]["BOMDoorParmValue"].ToString().Trim());
                }
                // The comparison is ordinal and case-sensitive, after trimming. "800 " and "800"
                // count as equal, but "a" and "A" do not. If a parameter is missing on one side
                // and empty on the other, it produces no row.
                if (!(str == str2))
                {
                    // AcceptChanges runs after each added row, so the rows come back in the
                    // Unchanged state instead of Added.
                    DataRow o2 = by.NewRow();
                    o2["Caption"] = str3;
                    // FieldName holds the parameter ID, not a column name, and it is written into
                    // the string column.
                    o2["FieldName"] = keyValuePair.Key;
                    o2["HistoryValue"] = str2;
                    o2["ModifyValue"] = str;
                    by.Rows.Add(o2);
                    by.AcceptChanges();
                }
            }
        }


        /// <summary>
        /// For each row returned for as1, fetches the current panel data by that row's
        /// OldInvoiceDetailWPDoorInfoID. It then compares a fixed list of glass and colour fields,
        /// with the stored row as HistoryValue and the first fetched row as ModifyValue.
        /// </summary>
        private void BuildWindowPanelDifferences(DALExecuteArgs o, t_BigID s, t_BigID as1, out DataTable by)
        {

            by =  new DataTable();
            by.Columns.Add("FieldName", typeof(string));
            by.Columns.Add("Caption", typeof(string));
            by.Columns.Add("HistoryValue", typeof(string));
            by.Columns.Add("ModifyValue", typeof(string));

             IDALSMInvoiceDetail iDal = (IDALSMInvoiceDetail)this.CreateDALInstanceByID();
            DataTable o1 = iDal.GetWPGlassInfoByOldDoorWPInfoID(o, as1);
            // If the lookup returns null or no rows, the method returns the empty table with its
            // four columns.
            if (o1 !=null && o1.Rows.Count>0)
            {
                // Differences from every panel row go into the same table, and no column records
                // which panel a row came from. Two panels with the same change therefore give two
                // identical-looking rows.
                foreach (DataRow dataRow in o1.Rows)
                {
                    long OldInvoiceDetailWPDoorInfoID = Convert.ToInt64(dataRow["OldInvoiceDetailWPDoorInfoID"]);
                    // The using block disposes the fetched table once its first row has been
                    // compared. Any further rows in it are ignored.
                    using (DataTable dt = iDal.GetWPGlass_New(o, new t_BigID(OldInvoiceDetailWPDoorInfoID)))
                    {
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            // dr, strCus and strMod are reused for each field. strCus always comes
                            // from the stored row, and strMod always comes from the fetched row.
                            DataRow dr;
                            string strCus;
                            string strMod;

                            //内层玻璃
                            strCus = (string)((dataRow["WPInnerGlassNCodeName"].ToString()).Trim());
                            // The compared values are the glass names, while the FieldName written
                            // below is the ID-style label WPInnerGlassNCodeID.
                            strMod = (string)((dt.Rows[0]["WPInnerGlassNCodeName"].ToString()).Trim());
                            if (strCus != strMod)
                            {
                                dr = by.NewRow();
                                dr["FieldName"] = "WPInnerGlassNCodeID";
                                dr["Caption"] = "底玻";
                                dr["HistoryValue"] = strCus;
                                dr["ModifyValue"] = strMod;
                                by.Rows.Add(dr);
                            }
                            //外层玻璃
                            strCus = (string)((dataRow["OuterGlassNCodeName"].ToString()).Trim());
                            // As with the inner glass, the name is compared, but the row is
                            // labelled WPOuterGlassNCodeID.
                            strMod = (string)((dt.Rows[0]["OuterGlassNCodeName"].ToString()).Trim());
                            if (strCus != strMod)
                            {
                                dr = by.NewRow();
                                dr["FieldName"] = "WPOuterGlassNCodeID";
                                dr["Caption"] = "面玻";
                                dr["HistoryValue"] = strCus;
                                dr["ModifyValue"] = strMod;
                                by.Rows.Add(dr);
                            }
                            //玻璃装配方式
                            strCus = (string)(dataRow["GlassInstallTypeName"].ToString().Trim());
                            strMod = (string)(dt.Rows[0]["GlassInstallTypeName"].ToString().Trim());
                            if (strCus != strMod)
                            {
                                dr = by.NewRow();
                                dr["FieldName"] = "GlassInstallType";
                                dr["Caption"] = "玻璃装配方式";
                                dr["HistoryValue"] = strCus;
                                dr["ModifyValue"] = strMod;
                                by.Rows.Add(dr);
                            }
                            //玻璃备注
                            strCus = (string)(dataRow["GlassDescription"].ToString().Trim());
                            strMod = (string)(dt.Rows[0]["GlassDescription"].ToString().Trim());
                            if (strCus != strMod)
                            {
                                dr = by.NewRow();
                                dr["FieldName"] = "GlassDescription";
                                dr["Caption"] = "玻璃备注";
                                dr["HistoryValue"] = strCus;
                                dr["ModifyValue"] = strMod;
                                by.Rows.Add(dr);
                            }
                            //中空距离
                            strCus = (string)(dataRow["GlassSpaceWidth"].ToString().Trim());
                            // Every field here, including widths and the Is… flags, is compared as
                            // trimmed text from ToString. Values that are equal as numbers but
                            // formatted differently therefore count as a difference.
                            strMod = (string)(dt.Rows[0]["GlassSpaceWidth"].ToString().Trim());
                            if (strCus != strMod)
                            {
                                dr = by.NewRow();
                                dr["FieldName"] = "GlassSpaceWidth";
                                dr["Caption"] = "中空距离";
                                dr["HistoryValue"] = strCus;
                                dr["ModifyValue"] = strMod;
                                by.Rows.Add(dr);
                            }
                            //是否双层玻璃
                            strCus = (string)((dataRow["IsWPDoubleGlass"].ToString()).Trim());
                            strMod = (string)((dt.Rows[0]["IsWPDoubleGlass"].ToString()).Trim());
                            if (strCus != strMod)
                            {
                                dr = by.NewRow();
                                dr["FieldName"] = "IsWPDoubleGlass";
                                dr["Caption"] = "是否双层玻璃";
                                dr["HistoryValue"] = strCus;
                                dr["ModifyValue"] = strMod;
                                by.Rows.Add(dr);
                            }
                            //玻璃名称
                            strCus = (string)(dataRow["WPGlassNCodeName"].ToString().Trim());
                            strMod = (string)(dt.Rows[0]["WPGlassNCodeName"].ToString().Trim());
                            if (strCus != strMod)
                            {
                                dr = by.NewRow();
                                dr["FieldName"] = "WPGlassNCodeName";
                                dr["Caption"] = "玻璃名称";
                                dr["HistoryValue"] = strCus;
                                dr["ModifyValue"] = strMod;
                                by.Rows.Add(dr);
                            }
                            //是否使用双色
                            strCus = (string)(dataRow["IsWPDoubleColor"].ToString().Trim());
                            strMod = (string)(dt.Rows[0]["IsWPDoubleColor"].ToString().Trim());
                            if (strCus != strMod)
                            {
                                dr = by.NewRow();
                                dr["FieldName"] = "IsWPDoubleColor";
                                dr["Caption"] = "是否使用双色";
                                dr["HistoryValue"] = strCus;
                                dr["ModifyValue"] = strMod;
                                by.Rows.Add(dr);
                            }
                            //内表面花色
                            strCus = (string)(dataRow["WPInnerColorNCodeName"].ToString().Trim());
                            strMod = (string)(dt.Rows[0]["WPInnerColorNCodeName"].ToString().Trim());
                            if (strCus != strMod)
                            {
                                dr = by.NewRow();
                                dr["FieldName"] = "WPInnerColorNCodeName";
                                dr["Caption"] = "内色";
                                dr["HistoryValue"] = strCus;
                                dr["ModifyValue"] = strMod;
                                by.Rows.Add(dr);
                            }
                            //外表面花色
                            strCus = (string)(dataRow["WPOuterColorNCodeName"].ToString().Trim());
                            strMod = (string)(dt.Rows[0]["WPOuterColorNCodeName"].ToString().Trim());
                            if (strCus != strMod)
                            {
                                dr = by.NewRow();
                                dr["FieldName"] = "WPOuterColorNCodeName";
                                dr["Caption"] = "外色";
                                dr["HistoryValue"] = strCus;
                                dr["ModifyValue"] = strMod;
                                by.Rows.Add(dr);
                            }
                            by.AcceptChanges();
                            //颜色
                            strCus = (string)((dataRow["WPColorNCodeName"].ToString()).Trim());
                            // The colour row is added after the first AcceptChanges and is
                            // accepted by the second one. This way every row in the table ends in
                            // the Unchanged state.
                            strMod = (string)((dt.Rows[0]["WPColorNCodeName"].ToString()).Trim());
                            if (strCus != strMod)
                            {
                                dr = by.NewRow();
                                dr["FieldName"] = "WPColorNCodeName";
                                dr["Caption"] = "颜色";
                                dr["HistoryValue"] = strCus;
                                dr["ModifyValue"] = strMod;
                                by.Rows.Add(dr);
                            }
                            by.AcceptChanges();
                        }
                    }
                }
            }

        }

        /// <summary>
        /// 订单是否改单验证
        /// </summary>
        /// <param name="args">DALExecuteArgs</param>
        /// <param name="InvoiceDetailID">明细ID</param>
        public void VerifyBillIsModify(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            // A default t_BigID is passed as the first ID, and only the detail ID selects the row.
            // Only the first returned row is checked, and no rows means the check passes silently.
            DataTable dt = ((IDALSMInvoiceDetail)CreateDALInstanceByID()).GetSMInvoiceDetailByInvoiceDetailIDFew(args, new t_BigID(), InvoiceDetailID);
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                int iStatus;
                string InvoiceDetailNumber;
                // A DBNull status skips the check, so a detail with no status is treated as not
                // being modified.
                if (dr["DetailModifyStatus"] != DBNull.Value)
                {
                    // The status goes through Convert.ToInt16, so a value outside the Int16 range
                    // throws an OverflowException before the switch is reached.
                    iStatus = Convert.ToInt16(dr["DetailModifyStatus"]);
                    // CustomBrand identifies the detail in the error message.
                    InvoiceDetailNumber = dr["CustomBrand"].ToString().Trim();
                    switch (iStatus)
                    {
                        // Statuses 1, 2 and 3 block the operation. For example, status 2 with
                        // CustomBrand "A01" throws "订单明细[A01]正处于改单状态，本次操作无效！". Status 0 or any
                        // other value returns normally.
                        case 1:
                        case 2:
                        case 3:
                            throw new Exception("订单明细[" + InvoiceDetailNumber + "]正处于改单状态，本次操作无效！");
                    }
                }
            }
        }
    }
}
