/*
 * Narrows a criteria grid to "to-do" or "alarm" criteria projects, depending on flags in
 * PageParms, by overriding hooks of AdapterCriteriaGridBase. When the base builds projects,
 * CreateCriteriaProject swaps the criteria rows for rows fetched from a service, then lets the
 * base continue. The field cstCriteriaProjectTextDefault is the shared state: it is set when
 * projects are built, when one is shown or before a save. MakeConfigCriteria and MakeGridCriteria
 * later read it to decide whether to drop, extend or keep the base filter text.
 */
namespace ZalveZa.Adapter
{
    using System;
    using System.Data;
    using System.Text;
    using CYSAREX.Data.Contants;
    using ZalveZa.Data;
    using ZalveZa.Helper;
    using ZalveZa.Presentation;

    public partial class AdapterCriteriaGrid : AdapterCriteriaGridBase
    {
        /// <summary>
        /// Starts null, so it matches neither "待办方案_0" nor "" in MakeGridCriteria until a hook sets
        /// it; the "_0" suffix is the marker that switches the special grid and config handling on.
        /// </summary>
        private string cstCriteriaProjectTextDefault;
        /// <summary>
        /// Stays null until an alarm project is built; it then holds a copy of the filtered
        /// criteria rows, not a live view.
        /// </summary>
        private DataTable dtAlarmCriteria;
        private bool isNewProject;

        /// <summary>
        /// A present key is read as an integer, and any non-zero value counts as true; a missing
        /// key gives false, and a non-numeric value makes Convert.ToInt32 throw.
        /// </summary>
        private bool IsFromAlarm
        {
            get
            {
                bool isFromAlarm = false;
                if (PageParms.ContainsKey("_FromAlarm"))
                {
                    isFromAlarm = Convert.ToBoolean(Convert.ToInt32(PageParms["_FromAlarm"]));
                }
                return isFromAlarm;
            }
        }

        private bool IsFromOperate
        {
            get
            {
                bool isFromOperate = false;
                if (PageParms.ContainsKey("_FromOperate"))
                {
                    isFromOperate = Convert.ToBoolean(Convert.ToInt32(PageParms["_FromOperate"]));
                }
                return isFromOperate;
            }
        }

        /// <summary>
        /// Reads the "_MenuID" key, while the alarm fetch reads "MenuID"; a missing key gives 0,
        /// which turns the menu filter off in MakeGridCriteria.
        /// </summary>
        private int MenuID
        {
            get
            {
                int menuId = 0;
                if (PageParms.ContainsKey("_MenuID"))
                {
                    menuId = Convert.ToInt32(PageParms["_MenuID"]);
                }
                return menuId;
            }
        }

        /// <summary>
        /// While the "_0" marker is set, whatever the base wrote is thrown away and an empty
        /// builder is passed back, so the saved config criteria are blank.
        /// </summary>
        protected override void MakeConfigCriteria(ref StringBuilder criteria)
        {
            base.MakeConfigCriteria(ref criteria);
            if (this.cstCriteriaProjectTextDefault == "待办方案_0")
            {
                criteria = new StringBuilder();
            }
        }

        public override void PrepareCriteria(out string strFieldsCriteria, out string strGridCriteria)
        {
            base.PrepareCriteria(out strFieldsCriteria, out strGridCriteria);
        }

        /// <summary>
        /// Sets the marker only after the base save step, so the base method still sees the earlier
        /// text.
        /// </summary>
        protected override void OnBeforeSaveCriteriaProject(DataTable dtSPIN, DataTable dtSubmit)
        {
            base.OnBeforeSaveCriteriaProject(dtSPIN, dtSubmit);
            if (this.IsFromOperate)
            {
                this.cstCriteriaProjectTextDefault = "待办方案_0";
            }
        }

        /// <summary>
        /// The alarm flag wins when both flags are set; the project name goes to the base by ref,
        /// so it must be assigned before the base call.
        /// </summary>
        protected override void CreateCriteriaProject(DataView dvCSTProject, DataView dvCSTCriteria, DataView dvCSTResult, ref string strDefaultProjectName)
        {
            if (this.IsFromAlarm)
            {
                this.CreateAlarmCriteriaProject(dvCSTCriteria);
                strDefaultProjectName = "预警方案";
            }
            else if (this.IsFromOperate)
            {
                this.CreateOperateCriteriaProject(dvCSTCriteria);
                strDefaultProjectName = "待办方案";
                this.cstCriteriaProjectTextDefault = "待办方案";
            }
            base.CreateCriteriaProject(dvCSTProject, dvCSTCriteria, dvCSTResult, ref strDefaultProjectName);
        }

        /// <summary>
        /// Clearing the filter makes every row visible so the loop deletes all of them; each
        /// deleted row leaves the view, so Count shrinks to zero. A null result from the service
        /// leaves the table empty.
        /// </summary>
        private void CreateAlarmCriteriaProject(DataView dvCSTCriteria)
        {
            string rowFilter = dvCSTCriteria.RowFilter;
            dvCSTCriteria.RowFilter = "";
            while (dvCSTCriteria.Count > 0)
            {
                dvCSTCriteria[0].Delete();
            }
            DataTable table = dvCSTCriteria.Table;
            DataView newDV = GetCSTCriteriaProjectAndCriteria_Alarm();
            int criteriaCount = (newDV == null) ? 0 : newDV.Count;
            for (int i = 0; i < criteriaCount; i++)
            {
                // The project name is written into the source row first, so the imported copy
                // carries it.
                newDV[i].Row["CriteriaProject"] = "预警方案";
                table.ImportRow(newDV[i].Row);
            }
            // Commits the deletions and the imported rows together, so the base sees only the new
            // rows, all unchanged.
            table.AcceptChanges();
            dvCSTCriteria.RowFilter = rowFilter;
            // Taken after the old filter is restored, so it holds only the rows that filter lets
            // through.
            this.dtAlarmCriteria = dvCSTCriteria.ToTable();
        }

        private void CreateOperateCriteriaProject(DataView dvCSTCriteria)
        {
            string rowFilter = dvCSTCriteria.RowFilter;
            dvCSTCriteria.RowFilter = "";
            while (dvCSTCriteria.Count > 0)
            {
                dvCSTCriteria[0].Delete();
            }
            DataTable table = dvCSTCriteria.Table;
            // The copy is taken after the deletion loop, so its rows carry the same row states as
            // the table.
            DataTable dtTemp = table.Copy();
            DataView newDV = GetCSTCriteriaProjectAndCriteria_OBJ();
            if ((newDV != null) && (newDV.Count != 0))
            {
                int criteriaCount = newDV.Count;
                for (int i = 0; i < criteriaCount; i++)
                {
                    newDV[i].Row["CriteriaProject"] = "待办方案";
                    table.ImportRow(newDV[i].Row);
                }
            }
            else
            {
                // When the service gives no rows, the fallback keeps only rows whose FieldLocation
                // is "0" and resets their value, compare, logic and bracket columns to DBNull.
                this.isNewProject = false;
                foreach (DataRow dr in dtTemp.Rows)
                {
                    // Reading the current values of a Deleted row throws, so such rows are
                    // skipped.
                    if (dr.RowState == DataRowState.Deleted)
                    {
                        continue;
                    }
                    if (dr["FieldLocation"].ToString() == "0")
                    {
                        dr["CriteriaProject"] = "待办方案";
                        dr["FieldValue"] = DBNull.Value;
                        dr["CSTCriteriaProjectID"] = DBNull.Value;
                        dr["FieldCompare"] = DBNull.Value;
                        dr["FieldLogicText"] = DBNull.Value;
                        dr["FieldBracketLeftText"] = DBNull.Value;
                        dr["FieldBracketRightText"] = DBNull.Value;
                        dr["FieldCompareText"] = DBNull.Value;
                        dr["BizObjID"] = 0;
                        table.ImportRow(dr);
                    }
                }
            }
            table.AcceptChanges();
            dvCSTCriteria.RowFilter = rowFilter;
        }

        /// <summary>
        /// Example with the marker set: base "A=1" and custom "(X) and (Y)" give "(A=1 and (X) and
        /// (Y))". With an empty base the result is just "((X) and (Y))".
        /// </summary>
        protected override string MakeGridCriteria()
        {
            string str = base.MakeGridCriteria();
            if (this.cstCriteriaProjectTextDefault == "待办方案_0")
            {
                string strCustomCriteria = GetCustomCriteriaCondiction();
                if (strCustomCriteria != "")
                {
                    if (str != "")
                    {
                        str = str + " and ";
                    }
                    str = str + strCustomCriteria;
                    str = "(" + str + ")";
                }
            }
            else if (this.cstCriteriaProjectTextDefault == "")
            {
                this.cstCriteriaProjectTextDefault = "待办方案";
            }
            else if (this.MenuID > 0)
            {
                string strMenuCriteria = GetCustomMenuCriteria(this.MenuID);
                if (strMenuCriteria != "")
                {
                    // Example: base "A=1" and menu text "B=2" give "A=1 and ( B=2 )"; an empty
                    // base gives "( B=2 )".
                    str = str + ((str == "") ? "" : " and ") + "( " + strMenuCriteria + " )";
                }
            }
            return str;
        }

        /// <summary>
        /// Returns the trimmed CustomMenuCriteria of the first matching SBMenu row, or "" when no
        /// row matches; the error values go to WinFunction.ParseDBReturn before the view is read.
        /// </summary>
        private string GetCustomMenuCriteria(int menuId)
        {
            string criteria = "";
            string sql = " select CustomMenuCriteria from SBMenu where MenuID = " + menuId;
            int errorDataBase = 0;
            enDataProxyError errorDataProxy = 0;
            string errorInfo = "";
            int errorRowIndex = 0;
            DataView dv = WSSynCaller.DirectQuery(sql, null, ref errorDataBase, ref errorDataProxy, ref errorInfo, ref errorRowIndex);
            WinFunction.ParseDBReturn(errorDataBase, errorDataProxy, errorInfo, errorRowIndex);
            if (dv.Count > 0)
            {
                criteria = dv[0]["CustomMenuCriteria"].ToString().Trim();
            }
            return criteria;
        }

        /// <summary>
        /// A missing or non-positive MenuID returns null without a service call; the caller then
        /// treats that the same as zero rows.
        /// </summary>
        private DataView GetCSTCriteriaProjectAndCriteria_Alarm()
        {
            int menuId = 0;
            if (PageParms.ContainsKey("MenuID"))
            {
                menuId = Convert.ToInt32(PageParms["MenuID"]);
            }
            if (menuId <= 0)
            {
                return null;
            }
            // SessionID and LoginName are declared but left as DBNull in the single input row;
            // IsUserSelfConfig is sent as 1.
            DataTable dtIn = new DataTable("IN");
            dtIn.Columns.Add("SessionID", typeof(Int64));
            dtIn.Columns.Add("LoginName", typeof(string));
            dtIn.Columns.Add("MenuID", typeof(int));
            dtIn.Columns.Add("IsUserSelfConfig", typeof(byte));
            DataRow row = dtIn.NewRow();
            row["MenuID"] = menuId;
            row["IsUserSelfConfig"] = 1;
            dtIn.Rows.Add(row);
            dtIn.AcceptChanges();
            DataView result = null;
            DataSet resultSet = null;
            int rowNumber = 0;
            enDataProxyError error = 0;
            string errMsg = "";
            int errorCode = 0;
            // Only the returned view is used; the ref outputs are discarded.
            return WSSynCaller.Execute(32601, dtIn, "", ref result, ref resultSet, ref rowNumber, ref error, ref errMsg, ref errorCode);
        }

        /// <summary>
        /// Same request pattern as the alarm fetch, keyed by OperateConfigID, with null returned
        /// when that ID is missing or not positive.
        /// </summary>
        private DataView GetCSTCriteriaProjectAndCriteria_OBJ()
        {
            int operateConfigId = 0;
            if (PageParms.ContainsKey("OperateConfigID"))
            {
                operateConfigId = Convert.ToInt32(PageParms["OperateConfigID"]);
            }
            if (operateConfigId <= 0)
            {
                return null;
            }
            DataTable dtIn = new DataTable("IN");
            dtIn.Columns.Add("SessionID", typeof(Int64));
            dtIn.Columns.Add("LoginName", typeof(string));
            dtIn.Columns.Add("OperateConfigID", typeof(int));
            DataRow row = dtIn.NewRow();
            row["OperateConfigID"] = operateConfigId;
            dtIn.Rows.Add(row);
            dtIn.AcceptChanges();
            DataView result = null;
            DataSet resultSet = null;
            int rowNumber = 0;
            enDataProxyError err = 0;
            string errMsg = "";
            int errorCode = 0;
            return WSSynCaller.Execute(34001, dtIn, "", ref result, ref resultSet, ref rowNumber, ref err, ref errMsg, ref errorCode);
        }

        /// <summary>
        /// Joins two stored conditions: OperateCondiction for the config and CriteriaCondiction for
        /// the OperateAutoID. Each is trimmed at the end, and the second is skipped when blank.
        /// Example: "X" and "Y" give "(X) and (Y)", "X" alone stays "X", and "Y" alone gives "(Y)".
        /// </summary>
        private string GetCustomCriteriaCondiction()
        {
            DataView dv = null;
            string criteria = "";
            int operateConfigID = 0;
            int operateAutoID = 0;
            if (PageParms.ContainsKey("OperateConfigID"))
            {
                operateConfigID = System.Convert.ToInt32(PageParms["OperateConfigID"]);
                // OperateAutoID is read only when OperateConfigID is present, and is then expected
                // to be present too.
                operateAutoID = System.Convert.ToInt32(PageParms["OperateAutoID"]);
            }
            if (operateConfigID <= 0)
            {
                return "";
            }
            int errorDataBase = 0;
            enDataProxyError errorDataProxy = 0;
            string errorInfo = "";
            int errorRowIndex = 0;
            dv = WSSynCaller.DirectQuery(@"
				select OperateCondiction
				from dbo.SBMyOperateConfig m 
				where m.OperateConfigID = " + operateConfigID, null, ref errorDataBase, ref errorDataProxy, ref errorInfo, ref errorRowIndex);
            WinFunction.ParseDBReturn(errorDataBase, errorDataProxy, errorInfo, errorRowIndex);
            if (dv.Count > 0)
            {
                criteria = dv[0]["OperateCondiction"].ToString().TrimEnd();
            }
            dv = WSSynCaller.DirectQuery(@"
				select CriteriaCondiction
				from dbo.SBMyConfigOperate m 
				where m.OperateAutoID = " + operateAutoID, null, ref errorDataBase, ref errorDataProxy, ref errorInfo, ref errorRowIndex);
            WinFunction.ParseDBReturn(errorDataBase, errorDataProxy, errorInfo, errorRowIndex);
            if ((dv.Count > 0) && (dv[0]["CriteriaCondiction"].ToString().TrimEnd() != ""))
            {
                if (criteria != "")
                {
                    criteria = "(" + criteria + ") and ";
                }
                criteria = criteria + "(" + dv[0]["CriteriaCondiction"].ToString().TrimEnd() + ")";
            }
            return criteria;
        }

        /// <summary>
        /// Records the trimmed name of the shown project, so selecting a project replaces the "_0"
        /// marker and changes which branch MakeGridCriteria takes.
        /// </summary>
        protected override void OnDisplaySelectedProjectCriteria(DisplaySelectedProjectCriteriaEventArgs e)
        {
            base.OnDisplaySelectedProjectCriteria(e);
            if ((e.ProjectData != null) && (e.ProjectData.Count > 0))
            {
                this.cstCriteriaProjectTextDefault = e.ProjectData[0]["CriteriaProject"].ToString().TrimEnd();
            }
        }

        /// <summary>
        /// Null unless CreateAlarmCriteriaProject has run.
        /// </summary>
        public DataTable DTAlarmCriteria
        {
            get
            {
                return this.dtAlarmCriteria;
            }
        }
    }
}
