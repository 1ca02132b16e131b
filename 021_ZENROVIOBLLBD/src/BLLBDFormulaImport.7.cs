/*
 * Imports a backed-up BDNCode code tree and its code classes into the local database, giving each
 * backup row a local id and renaming codes that clash. mDBExeBDNCodeRows resolves one backup node
 * by resolving its parent first through recursion. It records old-to-new ids in fy and the codes
 * it hands out in gd, keyed through GetCodeClassKey, so a node already handled is not written
 * again. mDBExeBDNClassRows matches or creates each class, then passes that class's codes to
 * mDBExeBDNCodeItemRows. That method walks the tree parents-first, so _intmms holds a parent's new
 * id before its children need it. Free codes are found by appending 1, 2, 3 and so on to the
 * original code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLBD
{
    public partial class BLLBDFormulaImport : BLLObjectBase
    {
        /// <summary>把一条BDNCode下面的所有子行都更新到数据库中
        /// </summary>
        /// <param name="aArgs">数据库访问参数</param>
        /// <param name="aBackup">备份的BDNCode数据表</param>
        /// <param name="aExists">工厂现存的BDNCode数据表</param>
        /// <param name="aKeyID">要更新（插入）行的备份关键字值</param>
        /// <param name="aParID">插入的本地父ID</param>
        /// <param name="aFacSeLvlID">备份（原始）数据的工厂系列划分Id。(本次运行中唯一)</param>
        /// <param name="aKeyIDs">原始数据的OldKey，和本机的新的KeyId的字典容器</param>
        /// <returns></returns>
        private Int64 mDBExeBDNCodeRows(DALExecuteArgs aArgs, DataTable aBackup, DataTable aExists, Int64 aKeyID, Int64 aParID, t_BigID aFacSeLvlID, Int64 Luogfms, Dictionary<Int64, Int64> aKeyIDs)
        {
            t_NumCode aNCode_ = default(t_NumCode);
            Int64 retn_NCodeItemID = 0;
            aFacSeLvlID.IsNullToZero();
            // A backup key already in fy was imported earlier, so its stored local id is returned
            // at once; this also keeps the parent recursion below from writing an ancestor twice.
            if (fy.ContainsKey(aKeyID))
            {
                return fy[aKeyID];
            }
            // Backup row for this key; when there is no match, control falls through to the
            // exception at the end of the method.
            DataRow[] arrNCodeRows = aBackup.Select("NCodeItemID=" + aKeyID);
            if (arrNCodeRows.Length > 0)
            {
                DataRow aNCodeRow = arrNCodeRows[0];
                // The test is true only when the parent column is not DBNull, because DBNull turns
                // into an empty string; rows that have a parent take this branch.
                if (aNCodeRow["ParentNCodeItemID"] != DBNull.Value || aNCodeRow["ParentNCodeItemID"].ToString().Trim() != "")
                {
                    Int64 aParNCodeID = Convert.ToInt64(aNCodeRow["ParentNCodeItemID"]);
                    // The parent is imported first by recursion, so its local id exists before the
                    // child's parent column is rewritten; for a chain where A's parent is B and
                    // B's parent is C, C is imported first, then B, then A.
                    Int64 curID = mDBExeBDNCodeRows(aArgs, aBackup, aExists, aParNCodeID, aParID, aFacSeLvlID, Luogfms, aKeyIDs);
                    // When the resolved parent id equals Luogfms, the child is attached to the
                    // caller's aParID instead; any other id becomes the new parent directly.
                    if (curID == Luogfms)
                    {
                        aNCodeRow["ParentNCodeItemID"] = aParID;
                    }
                    else
                    {
                        aNCodeRow["ParentNCodeItemID"] = curID;
                    }
                }
                else
                {
                    // A root row is attached under aParID only when no factory series level id is
                    // given (Value 0) or when the matching existing row carries a
                    // FactorySeriesLevelID; otherwise its parent column stays empty.
                    DataRow[] arrFacRows = aExists.Select("NCodeItemID = " + aKeyID);
                    if (aFacSeLvlID.Value == 0 || ((arrFacRows.Length > 0) && (arrFacRows[0]["FactorySeriesLevelID"] != DBNull.Value)))
                    {
                        aNCodeRow["ParentNCodeItemID"] = aParID;
                    }
                }
                if (!fy.ContainsKey(aKeyID))
                {
                    // Looks for a row already tagged with this factory (fv) and this backup key,
                    // which means a node imported before; its id is reused instead of creating a
                    // new one.
                    fq.RowFilter = string.Format("(FactoryID = {0} and  OriginalKeyID ={1})", fv, aKeyID);
                    if (fq.Count > 0)
                    {
                        if (!fy.ContainsKey(aKeyID))
                        {
                            // ToTable copies the filtered rows and only the first one is used;
                            // InsertRowDB writes the listed columns onto the existing NCodeItemID,
                            // and the backup key is then mapped to that id.
                            DataRow aRow = fq.ToTable().Rows[0];
                            retn_NCodeItemID = Convert.ToInt64(aRow["NCodeItemID"]);
                            List<string> columns = new List<string>() { "NCodeItemID", "NCode", "ParentNCodeItemID", "FactoryID", "OriginalKeyID", "NCodeFull", "NCodeCurrent", "NCodeItemIDSeq" };
                            InsertRowDB(aArgs, aRow, "BDNCode", "NCodeItemID", retn_NCodeItemID, columns);
                            fy.Add(aKeyID, retn_NCodeItemID);
                        }
                    }
                    else
                    {
                        //如果已存在工厂系列划分的节点，则返回该节点
                        string aNCode_Str = aNCodeRow["NCode"].ToString().Trim();
                        // The matching row from aExists is needed both for the shortcut below and
                        // for the MMItemCategory row written after the insert.
                        DataRow[] arrBDNRows = aExists.Select("NCodeItemID = " + aKeyID);
                        DataRow curBDRow = null;
                        if (arrBDNRows.Length > 0)
                        {
                            curBDRow = arrBDNRows[0];
                        }
                        // An existing row that has a door structure series but no factory series
                        // level is mapped to the node returned by the window-level query, when
                        // that query returns a row, and no new BDNCode row is created.
                        if (curBDRow != null && curBDRow["FactorySeriesLevelID"] == DBNull.Value && curBDRow["DoorStructSeriesID"] != DBNull.Value)
                        {
                            using (DataTable aNoFacSerLvl = this.mBDNCodeTV.DALBDNCodeTreeView_GetNCodeItemID4WindowLevel(aArgs, new t_BigID(0), aFacSeLvlID))
                            {
                                if (aNoFacSerLvl.Rows.Count > 0)
                                {
                                    Int64 _id = Convert.ToInt64(aNoFacSerLvl.Rows[0]["NCodeItemID"]);

                                    if (fy.ContainsKey(aKeyID))
                                    {
                                        fy[aKeyID] = _id;
                                    }
                                    else
                                    {
                                        fy.Add(aKeyID, _id);
                                    }
                                    // The code is recorded unchanged under its class 1009 key,
                                    // because no renaming happened on this path.
                                    if (gd.ContainsKey(GetCodeClassKey(aNCode_Str, 1009)))
                                    {
                                        gd[GetCodeClassKey(aNCode_Str, 1009)] = aNCode_Str;
                                    }
                                    else
                                    {
                                        gd.Add(GetCodeClassKey(aNCode_Str, 1009), aNCode_Str);
                                    }
                                    return _id;
                                }
                            }
                        }

                        Int32 maxCount;
                        // Picks a code that is free in class 1009: for example, when "A" and "A1"
                        // are already in fq or among the values in gd, the result is "A2". The
                        // call leaves a row filter on fq, so the filter is cleared next.
                        string curNcode_Str = GetMaxColumnValueFilterBy(fq, gd, "NCode", aNCode_Str, "NCodeClassID", "1009", out maxCount); ;
                        fq.RowFilter = "";

                        // The backup row itself is changed, so later calls that read aBackup see
                        // the renamed code and the tag columns.
                        aNCodeRow["NCode"] = curNcode_Str;

                        // FactoryID and OriginalKeyID tag the row so the fq lookup above can find
                        // it on a later import; both columns must exist on the table, which
                        // AddFactoryKeyColumns provides.
                        aNCodeRow["FactoryID"] = fv;
                        aNCodeRow["OriginalKeyID"] = aKeyID;
                        t_NumCode aNCodeCurrent = default(t_NumCode);
                        t_BigID aNull = default(t_BigID);
                        t_nDesc _NCodeName = new t_nDesc(aNCodeRow["NCodeName"]),
                                _NCodeName_En = default(t_nDesc);

                        t_BigID _ParentID = new t_BigID();
                        _ParentID.SetValueWithObject(aNCodeRow["ParentNCodeItemID"]);

                        // The tree insert creates the node in class 1009 under the resolved parent
                        // and returns the new id through aNull; its code output aNCode_ is not
                        // read afterwards.
                        this.mBDNCodeTV.Insert(aArgs, out aNull, out aNCode_, new t_ID(1009), aNCodeCurrent, _NCodeName, _NCodeName_En, _ParentID, new t_Bool((byte)1));

                        Int64 aNewID = Convert.ToInt64(aNull.Value);
                        List<string> columns = new List<string>() { "NCodeItemID", "NCode", "ParentNCodeItemID", "NCodeFull", "NCodeCurrent", "NCodeItemIDSeq" };
                        // The listed columns of the backup row, including the renamed code and the
                        // rewritten parent, are then written onto the new id.
                        InsertRowDB(aArgs, aNCodeRow, "BDNCode", "NCodeItemID", aNewID, columns);

                        // The existing category row is re-pointed at the new node. Its
                        // FactorySeriesLevelID still holds a backup id, so it is translated
                        // through aKeyIDs, and a missing translation stops the import with an
                        // exception.
                        if (curBDRow != null)
                        {
                            curBDRow["NCodeItemID"] = aNewID;
                            if (curBDRow["FactorySeriesLevelID"] != DBNull.Value)
                            {
                                Int64 OldFacSeLvlID = Convert.ToInt64(curBDRow["FactorySeriesLevelID"]);
                                if (aKeyIDs.ContainsKey(OldFacSeLvlID))
                                {
                                    curBDRow["FactorySeriesLevelID"] = aKeyIDs[OldFacSeLvlID];
                                }
                                else
                                {
                                    throw new Exception("源FactorySeriesLevelID[" + OldFacSeLvlID + "]找不到本地ID。");
                                }
                            }
                            InsertRowDB(aArgs, curBDRow, "MMItemCategory", "NCodeItemID", aNewID, new List<string>());
                        }

                        // Records the mapping, so a later call for the same key returns at the top
                        // of the method.
                        if (fy.ContainsKey(aKeyID))
                        {
                            fy[aKeyID] = aNewID;
                        }
                        else
                        {
                            fy.Add(aKeyID, aNewID);
                        }
                        // The backup code's key now holds the code actually used, which may carry
                        // a numeric suffix.
                        if (gd.ContainsKey(GetCodeClassKey(aNCode_Str, 1009)))
                        {
                            gd[GetCodeClassKey(aNCode_Str, 1009)] = curNcode_Str;
                        }
                        else
                        {
                            gd.Add(GetCodeClassKey(aNCode_Str, 1009), curNcode_Str);
                        }
                        // The code used is also kept under its own key, so it stays taken when a
                        // later row with the same backup code replaces the entry above.
                        if (!gd.ContainsKey(GetCodeClassKey(curNcode_Str, 1009)))
                        {
                            gd.Add(GetCodeClassKey(curNcode_Str, 1009), curNcode_Str);
                        }
                        fq.RowFilter = "";
                        retn_NCodeItemID = aNewID;
                    }
                }
                else
                {
                    retn_NCodeItemID = fy[aKeyID];
                    
                }
            }
            else
            {
                // Every key passed in must exist in the backup table, and so must every parent
                // reached by recursion.
                throw new Exception(string.Format("备份文件中的BDNCode没有找到分级ID[{0}]的对应行", aKeyID));

            }
            return retn_NCodeItemID;
        }

        /// <summary>
        /// Returns aMaxValue itself or the first aMaxValue+N that is neither matched in the view
        /// nor held as a value in aClass; aMaxCount returns one past the last suffix tried.
        /// </summary>
        private string GetMaxColumnValueFilterBy(DataView aTable,  Dictionary<string ,string> aClass, string aColumn, string aMaxValue, string aFilterColumn, string aClassValue, out Int32 aMaxCount)
        {
            
            aMaxCount = 1;
            // With class value "1009" the filter reads NCode = 'A' and NCodeClassID in ( 1009 );
            // an empty class value drops the class clause.
            string SqlFilter = new StringBuilder().Append("{0} = '{1}'")
                .Append(aClassValue != "" ? " and {2} in ( {3} )" : "").ToString();
            string mmsColumnAt = aMaxValue;
            aTable.RowFilter = string.Format(SqlFilter, aColumn, mmsColumnAt, aFilterColumn, aClassValue);
            // aClass is searched by value across all of its keys, so a code taken in any class
            // counts as taken. For example, if "A" and "A1" are taken, the loop returns "A2" with
            // aMaxCount 3; if "A" is free, it returns "A" with aMaxCount 1.
            while (aTable.Count != 0 || aClass.ContainsValue(mmsColumnAt))
            {
                mmsColumnAt = aMaxValue + aMaxCount;
                aMaxCount++;
                aTable.RowFilter = string.Format(SqlFilter, aColumn, mmsColumnAt, aFilterColumn, aClassValue);
            }
            // The last filter stays set on aTable, so the caller has to reset it.
            return mmsColumnAt;
        }
        /// <summary>
        /// 执行NCodeClass数据库插入
        /// </summary>
        /// <param name="aArgs">数据库参数</param>
        /// <param name="aBackup">备份工厂的当前数据</param>
        /// <param name="aExists">工厂在相同类别区间的BDNCodeClass当前数据</param>
        /// <param name="aBackupCodes">备份工厂的BDNCode数据</param>
        /// <param name="_intmms">用于暂存当前导入的新旧节点关键字关健。</param>
        /// <param name="aKeyIDs">备份工厂的NCodeClassID和服务器BDNCodeClass的NCodeClassID对应关系</param>
        private void mDBExeBDNClassRows(DALExecuteArgs aArgs, DataTable aBackup, DataTable aExists, DataTable aBackupCodes, ref Dictionary<Int64, Int64> _intmms, ref Dictionary<Int64, Int64> aKeyIDs)
        {
            ip(aBackup);
            // Only classes with ShowType 90 are imported, and each one is matched to a local class
            // by name, with single quotes doubled for the filter text.
            DataRow[] arrBackclass = aBackup.Select("ShowType=90");
            for (Int32 curClassIndex = 0; curClassIndex < arrBackclass.Length;curClassIndex++)
            {
                DataRow curClassRow = arrBackclass[curClassIndex];
                string curClss_name = curClassRow["NCodeClassName"].ToString();
                Int64 curNCodeClassID = Convert.ToInt64(curClassRow["NCodeClassID"]);
                Boolean IsUserDefine = Convert.ToBoolean(curClassRow["ClassIsUserDefine"]);
                DataRow curClass = fo.DALBDUpdateFormulaFromServer_BDNCodeClass_SelectOne(aArgs, new t_nDesc("BDNCodeClass"), new t_nDesc("NCodeClassName='" + curClss_name.Replace("'", "''") + "'"));

                // For a user-defined class with no local namesake, the backup id is kept if it is
                // free; otherwise it is raised until no local class uses it, so if 12 is taken and
                // 13 is free the class gets 13.
                if (curClass == null && IsUserDefine)
                {
                    Int64 curClss_id = curNCodeClassID;
                    while (fo.DALBDUpdateFormulaFromServer_BDNCodeClass_SelectOne(aArgs, new t_nDesc("BDNCodeClass"), new t_nDesc(" NCodeClassID=" + curClss_id)) != null)
                    {
                        curClss_id++;
                    }
                    curClassRow["NCodeClassID"] = curClss_id;

                    long aNClassID;
                    // ExecUpdateRow writes the row and returns the key through aNClassID, which is
                    // what aKeyIDs records for the backup class id.
                    ExecUpdateRow(aArgs, curClassRow, "BDNCodeClass", false, "NCodeClassID", out aNClassID);
                    // The filter uses the backup class id because the codes still carry it;
                    // ToTable gives the recursion a copy, so edits made to those rows do not reach
                    // aBackupCodes.
                    aBackupCodes.DefaultView.RowFilter = "NCodeClassID=" + curNCodeClassID;
                    if (!aKeyIDs.ContainsKey(curNCodeClassID))
                    {
                        aKeyIDs.Add(curNCodeClassID, aNClassID);
                    }
                    // Passing 0 as the parent starts from the root codes, because the item query
                    // treats a null parent as 0.
                    mDBExeBDNCodeItemRows(aArgs, aBackupCodes.DefaultView.ToTable(), curClss_id, 0, ref _intmms);
                }
                else if (curClass != null)
                {
                    // A class matched by name reuses the local id for its codes and adds no
                    // aKeyIDs entry; a class that is neither matched nor user-defined is skipped
                    // together with its codes.
                    Int64 aExistsClssID = Convert.ToInt64(curClass["NCodeClassID"]);
                    aBackupCodes.DefaultView.RowFilter = "NCodeClassID=" + curNCodeClassID;
                    mDBExeBDNCodeItemRows(aArgs, aBackupCodes.DefaultView.ToTable(), aExistsClssID, 0, ref _intmms);
                }
            }
        }

        /// <summary> 执行BDNCode的表格存储过程。
        /// </summary>
        /// <param name="aArgs">存储过程参数</param>
        /// <param name="aBackup">工厂在备份文件的数据</param>
        /// <param name="aClassKeyID">当前节点所在的分级ID。</param>
        /// <param name="aParBDNcodeID">给定的父节点，用于递归</param>
        /// <param name="_intmms">用于暂存当前导入的新旧节点关键字关健。</param>
        private void mDBExeBDNCodeItemRows(DALExecuteArgs aArgs, DataTable aBackup, Int64 aClassKeyID, Int64 aParBDNcodeID, ref Dictionary<Int64, Int64> _intmms)
        {
            DataRow[] arrBak;
            // Selects the children of aParBDNcodeID, counting null parents as 0, so the first call
            // with 0 returns the roots.
            arrBak = aBackup.Select("isnull(ParentNCodeItemID,0)=" + aParBDNcodeID);
            for (int i = 0; i < arrBak.Length; i++)
            {
                DataRow curBakRow = arrBak[i];
                long aColID = 0;
                long curBkNCodeID = Convert.ToInt64(curBakRow["NCodeItemID"]);
                string curBackName;
                curBackName = curBakRow["NCodeName"].ToString().Trim();
                // A code with the same name in the same local class is reused instead of inserted.
                DataRow aExistsRow = fo.DALBDUpdateFormulaFromServer_BDNCodeClass_SelectOne(aArgs, new t_nDesc("BDNCode"), new t_nDesc("NCodeName='" + curBackName.Replace("'", "''") + "' and NCodeClassID=" + aClassKeyID));
                if (aExistsRow != null)
                {
                    long aExistsID = Convert.ToInt64(aExistsRow["NCodeItemID"]);
                    aColID = aExistsID;
                    string curExistsCode = aExistsRow["NCode"].ToString().Trim();
                    int curCodeIndex = 1;
                    string curExistsCodeNew = curExistsCode;
                    // Suffixes 1, 2 and so on are appended to the existing code while the lookup
                    // for that candidate code and name returns true; the result is written back
                    // onto the existing id.
                    while (fo.DALBDUpdateFormulaFromServer_BDNCode_SelectOne(aArgs, new t_nDesc(curExistsCodeNew), new t_nDesc(curBackName)))
                    {
                        curExistsCodeNew = curExistsCode + curCodeIndex;
                        curCodeIndex++;
                    }
                    aExistsRow["NCode"] = curExistsCodeNew;
                    InsertRowDB(aArgs, aExistsRow, "BDNCode", "NCodeItemID", aExistsID, new List<string>());
                }
                else
                {
                    // Parents are handled before their children, so _intmms already holds the
                    // parent's local id; a parent missing from it makes the indexer throw.
                    if (aParBDNcodeID > 0)
                    {
                        curBakRow["ParentNCodeItemID"] = _intmms[aParBDNcodeID];
                    }
                    string curBackCode = curBakRow["NCode"].ToString().Trim();
                    int curCodeIndex = 1;
                    string curBackCodeNew = curBackCode;
                    // The same suffix search is applied to the backup code before it is inserted.
                    while (fo.DALBDUpdateFormulaFromServer_BDNCode_SelectOne(aArgs, new t_nDesc(curBackCodeNew), new t_nDesc(curBackName)))
                    {
                        curBackCodeNew = curBackCode + curCodeIndex;
                        curCodeIndex++;
                    }

                    curBakRow["NCode"] = curBackCodeNew;
                    curBakRow["NCodeClassID"] = aClassKeyID;
                    //生成行到数据库
                    long aNewID;
                    ExecUpdateRow(aArgs, curBakRow, "BDNCode", false, "NCodeItemID", out aNewID);
                    // A zero id means no row was created, and the whole import stops.
                    if (aNewID == 0)
                    {
                        throw new Exception("更新失败,表BDNCode插入行时不成功(" + curBkNCodeID + ")");
                    }
                    aColID = aNewID;
                }

                // The first mapping recorded for a backup id is kept; the method then descends
                // into this row's children, depth-first.
                if (aColID > 0 && !_intmms.ContainsKey(curBkNCodeID))
                {
                    _intmms.Add(curBkNCodeID, aColID);
                }
                mDBExeBDNCodeItemRows(aArgs, aBackup, aClassKeyID, curBkNCodeID, ref _intmms);
            }
        }

        private string GetCodeClassKey(string aCode, long aClassID)
        {
            // Joins the class id and the code with a fixed separator character, so class 1009 with
            // code "A" and another class with code "A" get different keys.
            return aClassID + "﹉" + aCode;
        }

        /// <summary>
        /// Adds Int64 columns FactoryID and OriginalKeyID to the row's table when they are missing,
        /// leaving existing rows DBNull in them; calling it again changes nothing. These are the
        /// columns that mDBExeBDNCodeRows sets and filters on.
        /// </summary>
        private void AddFactoryKeyColumns(DataRow aRow)
        {
            // 0.表格行有工厂识别词
            if (!aRow.Table.Columns.Contains("FactoryID"))
            {
                aRow.Table.Columns.Add("FactoryID", typeof(Int64));

            }

            // 1.表格行有原始关键字
            if (!aRow.Table.Columns.Contains("OriginalKeyID"))
            {
                aRow.Table.Columns.Add("OriginalKeyID", typeof(Int64));
            }
        }
    }
}
