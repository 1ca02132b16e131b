using System;
using System.Data;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.Plugin;
using ZalveZa.Presentation;
using CYSAREX.Data.Contants;

namespace ZalveZa.PageCommon
{
    /// <summary>
    /// Door-parameter columns ("DoorParm_" + BOMDoorParmID, from view 34900) for the query pages.
    /// Written from its callers: the result half is the sequence the AM reports
    /// (RPCurrentAccount_Query, RPCustomerReceiveSummary_Query) hold inline; no file shows what the
    /// criteria halves add, so they leave the criteria as the base built them.
    /// </summary>
    public static class DoorParmColumnHelper
    {
        /// <summary>
        /// Appends a read-only column for every door parameter when the first one is missing from the
        /// result layout; when the columns are there with no DataType yet, sets their caption, type
        /// and format. Every caller passes true for <paramref name="bAppend"/>; no file shows
        /// what false would change, so it changes nothing.
        /// </summary>
        public static void DoorParm4ResultConfigData(GetResultConfigDataArgs args, bool bAppend)
        {
            DataTable configTable = args.ResultConfigData;
            if (configTable == null)
            {
                return;
            }

            int intReturn = 0;
            enDataProxyError enDBErr = enDataProxyError.None;
            string dbErrMess = "";
            DataView dv = WSSynCaller.GetOnePage(false, 34900, "", ref intReturn, ref enDBErr, ref dbErrMess);
            WinFunction.ParseDBReturn(intReturn, enDBErr, dbErrMess);
            if (dv == null || dv.Count <= 0)
            {
                return;
            }

            string fieldName = "DoorParm_" + Convert.ToInt32(dv[0]["BOMDoorParmID"]).ToString();
            DataRow[] probe = configTable.Select("FieldName='" + fieldName + "'");
            if (probe.Length != 0)
            {
                if (probe[0]["DataType"].ToString().TrimEnd() != "")
                {
                    return;
                }
                using (DataView all = new DataView(dv.Table))
                {
                    foreach (DataRowView drv in all)
                    {
                        fieldName = "DoorParm_" + Convert.ToInt32(drv["BOMDoorParmID"]).ToString();
                        DataRow[] rows = configTable.Select("FieldName='" + fieldName + "'");
                        if (rows.Length == 0)
                        {
                            continue;
                        }
                        int dbType = drv["DoorParmDBType"] == DBNull.Value ? 0 : Convert.ToInt32(drv["DoorParmDBType"]);
                        rows[0]["FieldCaption"] = drv["BOMParmName"].ToString().TrimEnd();
                        rows[0]["DataType"] = DataTypeOf(dbType);
                        rows[0]["FormatString"] = drv["FormatString"].ToString().TrimEnd();
                    }
                }
                return;
            }

            int showSeq;
            using (DataView visible = new DataView(configTable))
            {
                visible.RowFilter = "Visible<>0";
                visible.Sort = "ShowSeq desc";
                showSeq = Convert.ToInt32(visible[0]["ShowSeq"]);
            }

            for (int i = 0; i < dv.Count; i++)
            {
                showSeq++;
                DataRow dr = configTable.NewRow();
                dr["FieldName"] = "DoorParm_" + Convert.ToInt32(dv[i]["BOMDoorParmID"]).ToString();
                dr["FieldCaption"] = dv[i]["BOMParmName"].ToString().TrimEnd();
                dr["ShowSeq"] = showSeq;
                dr["Visible"] = 1;
                dr["Visibility"] = 1;
                dr["ColumnNeedSum"] = 0;
                dr["Frozen"] = 0;
                dr["CanBeEmpty"] = 1;
                dr["ReadOnly"] = 1;
                dr["ReadOnly_VersionDone"] = 1;
                dr["ReadOnly_Approved"] = 1;
                dr["ReadOnly_Completed"] = 1;
                dr["ReadOnly_Canceled"] = 1;
                dr["TextBoxReadOnly"] = 1;
                dr["IsAlternatingColumn"] = 0;
                dr["AlternatingSameHide"] = 0;
                dr["PrintDisplay"] = 0;
                dr["IsTotalTextField"] = 0;
                dr["IsGroupField"] = 0;
                dr["HasPrompt"] = 0;
                configTable.Rows.Add(dr);
            }
        }

        /// <summary>No file shows door-parameter criteria; the criteria stay as the base built them.</summary>
        public static void DoorParm4CriteriaConfigData(GetCriteriaConfigDataArgs args)
        {
        }

        /// <summary>No file shows door-parameter criteria projects; the project stays as the base built it.</summary>
        public static void DoorParm4CriteriaProjectData(GetCriteriaProjectDataEventArgs args)
        {
        }

        /// <summary>DoorParmDBType 1-4: bool, big ID, quantity, small date; anything else is text.</summary>
        private static string DataTypeOf(int dbType)
        {
            switch (dbType)
            {
                case 1: return "t_Bool";
                case 2: return "t_BigID";
                case 3: return "t_Qty";
                case 4: return "t_DTSmall";
                default: return "t_nDesc";
            }
        }
    }
}
