/*
 * Imports downloaded material code items and unit-of-measure data into local tables. A record that
 * already exists locally, matched by name, is reused instead of inserted. AddNCodeItemRecursive
 * walks a code item's parent chain, so that each parent is inserted before its child and the
 * child's parent reference is rewritten to the parent's new local ID. ImportUOMGroup records
 * original-to-local ID pairs in apu for groups and in apt for units, so those dictionaries must be
 * in place before it runs.
 */
using System;
using System.Linq;
using System.Data;
//自定义命名空间
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALBD;
using ZENROVIO.IBLLBD;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLBD
{
    /// <summary>从总控-本地数据服务器下载常规品基础信息</summary>
    public partial class BLLBDUpdateFormulaFromServer:BLLObjectBase
    {
        #region 内部调用的方法

        /// <summary>递归插入物料编码行，先插入上级</summary>
        /// <param name="e">执行参数</param>
        /// <param name="lv_dtBDNCode">下载的物料编码表</param>
        /// <param name="OrgNCodeItemID">下载的物料编码ID</param>
        private long AddNCodeItemRecursive(DALExecuteArgs e, DataTable lv_dtBDNCode, long OrgNCodeItemID)
        {
            long NewNCodeItemID = 0;
            // The row's own ID is looked up in the downloaded table, so an ID absent from it
            // returns 0 and inserts nothing.
            DataRow[] lv_drowUOMNCode = lv_dtBDNCode.Select("NCodeItemID=" + OrgNCodeItemID);
            if (lv_drowUOMNCode.Length == 0)
            {
                return NewNCodeItemID;
            }
            DataRow DrawRow = lv_drowUOMNCode[0];
            string lv_strNCode = DrawRow["NCode"].ToString().TrimEnd();
            string lv_strNCodeName = DrawRow["NCodeName"].ToString().TrimEnd();
            int lv_intNCodeClassID = Convert.ToInt32(DrawRow["NCodeClassID"]);
            long lv_ParentNCodeItemID;
            // A null parent becomes 0, which the check further down treats as a root item with no
            // parent to insert.
            if (DrawRow["ParentNCodeItemID"] == DBNull.Value)
            {
                lv_ParentNCodeItemID = 0;
            }
            else
            {
                lv_ParentNCodeItemID = Convert.ToInt64(DrawRow["ParentNCodeItemID"]);
            }
            // Code, trimmed name and class are passed as the match key, and a match means the
            // local row is kept instead of inserted.
            DataRow SourceRow = (DataRow)_GetNCodeByName(e, lv_strNCode, lv_strNCodeName, lv_intNCodeClassID);
            //存在返回ID，名称不同则更新
            if (SourceRow != null)
            {
                NewNCodeItemID = Convert.ToInt64(SourceRow["NCodeItemID"]);
                // Only a name that differs after trimming both sides triggers the local row update
                // and the follow-up call on the same ID.
                if (DrawRow["NCodeName"].ToString().Trim() != SourceRow["NCodeName"].ToString().Trim())
                {
                    UpdateTrimRowByID(e, DrawRow, "BDNCode", "NCodeItemID", NewNCodeItemID);
                    apr.UpdateMMItemBase(e, new t_BigID(NewNCodeItemID));
                }
                return NewNCodeItemID;
            }
            //先插入上级编码
            if (lv_ParentNCodeItemID > 0)
            {
                NewNCodeItemID = AddNCodeItemRecursive(e, lv_dtBDNCode, lv_ParentNCodeItemID);
            }
            // If the parent is not in the downloaded table, the recursion returns 0 and the row
            // keeps its original parent ID.
            if (NewNCodeItemID > 0)
            {
                DrawRow["ParentNCodeItemID"] = NewNCodeItemID;
            }
            long DALBDNCodeItemID;
            AddTrimRowNewID(e, DrawRow, "BDNCode", false, "NCodeItemID", out DALBDNCodeItemID);
            // A zero ID after the insert is treated as failure and aborts the import with an
            // exception.
            if (DALBDNCodeItemID == 0)
            {
                throw new Exception("更新失败");
            }
            return DALBDNCodeItemID;
        }

        private object _GetNCodeByName(DALExecuteArgs e, string lv_strNCode, string lv_strNCodeName, int lv_intNCodeClassID)
        {
            return apr.GetNCodeByName(e, new t_nDesc(lv_strNCode), new t_nDesc(lv_strNCodeName), new t_ID(lv_intNCodeClassID));
        }

        /// <summary>导入单位组及单位</summary>
        /// <param name="e">执行参数</param>
        /// <param name="lv_tableUOM">下载的单位</param>
        /// <param name="lv_tableUOMGroup">下载的单位组</param>
        private void ImportUOMGroup(DALExecuteArgs e, t_Table lv_tableUOM, t_Table lv_tableUOMGroup)
        {
            try
            {
                var lv_dtUOMGroup = lv_tableUOMGroup.Value;
                var lv_dtMMUOM = lv_tableUOM.Value;

                // The local group table is loaded once, and each downloaded group is then matched
                // against it by name through RowFilter.
                var lv_dataViewUOMGroup = ((DataTable)aps.GetTable(e, new t_nDesc("MMUOMGroup"), default(t_nLongDesc), default(t_nLongDesc))).DefaultView;

                DataRow lv_drowMMUOM;
                t_BigID lv_NewID = default(t_BigID);
                foreach (DataRow dr in lv_dtUOMGroup.Rows)
                {
                    var UOMGroup = dr["UOMGroup"].ToString().Trim();
                    var OrgUOMGroupID = Convert.ToInt64(dr["UOMGroupID"]);
                    // Single quotes are doubled so that a group name containing a quote stays a
                    // valid filter literal.
                    lv_dataViewUOMGroup.RowFilter = string.Format("UOMGroup = '{0}'", UOMGroup.Replace("'", "''"));
                    long NewUOMGroupID;
                    //本地已存在同名单位组则沿用本地ID
                    if (lv_dataViewUOMGroup.Count > 0)
                    {
                        // When several local groups share the name, the first one is used.
                        NewUOMGroupID = Convert.ToInt64(lv_dataViewUOMGroup.ToTable().Rows[0]["UOMGroupID"]);
                        if (apu.ContainsKey(OrgUOMGroupID))
                        {
                            apu[OrgUOMGroupID] = NewUOMGroupID;
                        }
                        else
                        {
                            apu.Add(OrgUOMGroupID, NewUOMGroupID);
                        }
                        // A matched group's units are not inserted here; the final loop maps them
                        // to their own IDs.
                        continue;
                    }
                    // The base unit reference is cleared before insert because the group's units
                    // do not exist locally yet; it is set again once the base unit is inserted.
                    dr["UOMGroupBaseUOMID"] = DBNull.Value;
                    AddTrimRowNewID(e, dr, "MMUOMGroup", false, "UOMGroupID", out NewUOMGroupID);
                    if (apu.ContainsKey(OrgUOMGroupID))
                    {
                        apu[OrgUOMGroupID] = NewUOMGroupID;
                    }
                    else
                    {
                        apu.Add(OrgUOMGroupID, NewUOMGroupID);
                    }
                    //
                    var lv_dtUOMMMUOMOrg = lv_dtMMUOM.Select("UOMGroupID = " + OrgUOMGroupID);

                    for (int i = 0; i < lv_dtUOMMMUOMOrg.Length; ++i)
                    {
                        lv_drowMMUOM = lv_dtUOMMMUOMOrg[i];
                        // Each unit is pointed at the new local group ID before its own insert.
                        lv_drowMMUOM["UOMGroupID"] = NewUOMGroupID;
                        //
                        var OrgUOMID = Convert.ToInt64(lv_drowMMUOM["UOMID"]);
                        //
                        long NewUOMIDTemp = 0;
                        AddTrimRowNewID(e, lv_drowMMUOM, "MMUOM", false, "UOMID", out NewUOMIDTemp);
                        //基础单位则更新单位组的基础单位ID
                        if (lv_drowMMUOM["IsBaseUOM"].ToString().Trim() == "1")
                        {
                            var lv_strSql = string.Format(@"update MMUOMGroup set UOMGroupBaseUOMID = {0} where UOMGroupID={1}", NewUOMIDTemp, NewUOMGroupID);
                            apr.TableCommonInsert(e, new t_BigDesc(lv_strSql), out lv_NewID);
                        }
                        if (apt.ContainsKey(OrgUOMID))
                        {
                            apt[OrgUOMID] = NewUOMIDTemp;
                        }
                        else
                        {
                            apt.Add(OrgUOMID, NewUOMIDTemp);
                        }
                    }
                }
                // Any downloaded unit without a mapping, such as the units of groups matched
                // locally, is mapped to its own original ID.
                foreach (DataRow dr in lv_dtMMUOM.Rows)
                {
                    long UOMID = Convert.ToInt64(dr["UOMID"]);
                    if (apt.ContainsKey(UOMID))
                    {
                        continue;
                    }
                    apt.Add(UOMID, UOMID);
                }

            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a new exception that carries only the original
                // message.
                throw new Exception(ex.Message);
            }
        }
        #endregion

}
}
