/*
 * Merges code classes, codes, BOM door parameters, formula headers and accessory rows downloaded
 * from a server into the local database. Each method finds the local counterpart by a business key
 * (a name, a code or a stored server ID), updates it if found and inserts it if not.
 * Server-to-local ID maps passed by ref are filled as rows are written, so later steps can turn
 * server references into local ones. PWBom drives PWNCode, which walks each class's code tree
 * depth-first, and PWAccessoryPic uses PWAccessoryPicParent to resolve a parameter's code class.
 * Every insert whose returned key is 0 throws, which stops the rest of the import.
 */
using System;
using CYSAREX.DWPUB.BLL;
using System.Data;
using System.Collections.Generic;
using ZENROVIO.Base;
using ZENROVIO.IBLLBD;
using ZENROVIO.IDALBD;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLBD
{
	public partial class BLLBDUpdateFormulaFromServer : BLLObjectBase
	{
		/// <summary>
		/// 处理从服务器下载的编码类及其编码.
		/// </summary>
		/// <param name="e">数据库连接参数.</param>
		/// <param name="dataSource">包含编码类的数据集.</param>
		/// <param name="nCodeSource">从服务器下载的编码数据集.</param>
		/// <param name="ncodeIds">服务器编码ID与本地编码ID的对应.</param>
		/// <param name="ncodeClassIds">新添加的编码类,服务器编码类ID与本地编码类ID的对应.</param>
		void PWBom(DALExecuteArgs e, DataTable dataSource, DataTable nCodeSource, ref Dictionary<long, long> ncodeIds, ref Dictionary<long, long> ncodeClassIds)
        {
            long ncodeClassID = 0;
            DataRow[] ncodeRows;
            int index = 0;
            DataRow dr;
            string NCodeClassName;
            long orinCodeClassID;
            bool isUserDefine;
            DataRow drTemp;
            long ncodeIdNC, newClassID;

            // Only rows with ShowType 90 are treated as code classes; every other row in
            // dataSource is ignored here.
            ncodeRows = dataSource.Select("ShowType=90");
            for (index = 0; index < ncodeRows.Length; index++)
            {
                dr = ncodeRows[index];
                NCodeClassName = dr["NCodeClassName"].ToString();
                orinCodeClassID = stringHelper.getLong(dr["NCodeClassID"]);
                isUserDefine = stringHelper.getBool(dr["ClassIsUserDefine"]);
                // Classes are matched by name rather than ID, since server and local IDs need not
                // agree; doubling single quotes keeps a name that contains a quote a valid
                // literal.
                drTemp = (DataRow)apr.SearchData(e, new t_nDesc("BDNCodeClass"), new t_nDesc("NCodeClassName='" + NCodeClassName.Replace("'", "''") + "'"));
                // There are three outcomes. A missing user-defined class is created, and an
                // existing class is reused. A missing class that is not user-defined matches
                // neither branch, so it and all its codes are skipped.
                if (drTemp == null && isUserDefine)
                {
                    //本地没有这个自定义编码类,找一个未使用的编码类ID后添加.
                    newClassID = orinCodeClassID;
                    // Probing starts at the server ID and counts up to the first free one; for
                    // example, server ID 12 with local 12 and 13 taken gives 14.
                    while (apr.SearchData(e, new t_nDesc("BDNCodeClass"), new t_nDesc(" NCodeClassID=" + newClassID)) != null)
                    {
                        newClassID++;
                    }
                    // The chosen ID is written onto the source row itself so that AddData inserts
                    // it, which also changes dataSource.
                    dr["NCodeClassID"] = newClassID;
                    AddData(e, dr, "BDNCodeClass", false, "NCodeClassID", out ncodeIdNC);
                    // The filter uses the server class ID because nCodeSource rows still carry
                    // server IDs. ToTable copies the matching rows, so PWNCode edits the copy and
                    // not nCodeSource.
                    nCodeSource.DefaultView.RowFilter = "NCodeClassID=" + orinCodeClassID;
                    // The value stored is the key AddData reported, and only the first mapping per
                    // server class is kept.
                    if (!ncodeClassIds.ContainsKey(orinCodeClassID))
                    {
                        ncodeClassIds.Add(orinCodeClassID, ncodeIdNC);
                    }
                    // Parent 0 starts the walk at the class's top-level codes.
                    PWNCode(e, nCodeSource.DefaultView.ToTable(), newClassID, 0, ref ncodeIds);
                }
                else if (drTemp != null)
                {
                    // For an existing class, the server codes are merged into the local class and
                    // ncodeClassIds gets no entry.
                    ncodeClassID = stringHelper.getLong(drTemp["NCodeClassID"]);
                    nCodeSource.DefaultView.RowFilter = "NCodeClassID=" + orinCodeClassID;
                    PWNCode(e, nCodeSource.DefaultView.ToTable(), ncodeClassID, 0, ref ncodeIds);
                }
            }
        }
		/// <summary>
		/// 将服务器的编码添加到本地数据库中,编码已被使用时在编码后加序号.
		/// </summary>
		/// <param name="e">数据库连接参数.</param>
		/// <param name="nCodeSource">当前编码类的编码数据集.</param>
		/// <param name="ncodeClassID">本地编码类ID.</param>
		/// <param name="parentID">服务器编码的父节点ID.</param>
		/// <param name="ncodeIds">服务器编码ID与本地编码ID的对应.</param>
        void PWNCode(DALExecuteArgs e, DataTable nCodeSource, long ncodeClassID, long parentID, ref Dictionary<long, long> ncodeIds)
        {
            DataRow[] ncodeRows;
            DataRow drX, drS;
            long ncodeID, ncodeIdNC, localID;
            string ncodeName, nCode, nCodeStr;
            int ncodeIndex;

            // isnull maps a missing parent to 0, so the first call gets root codes; recursive
            // calls pass a server code ID and pick its children by their server parent ID.
            ncodeRows = nCodeSource.Select("isnull(ParentNCodeItemID,0)=" + parentID);
            for (int index = 0; index < ncodeRows.Length; index++)
            {
                drX = ncodeRows[index];
                ncodeIdNC = 0;
                ncodeID = stringHelper.getLong(drX["NCodeItemID"]);
                ncodeName = drX["NCodeName"].ToString().Trim();
                // A code counts as already present when a local code with the same trimmed name
                // exists in the same local class.
                drS = (DataRow)apr.SearchData(e, new t_nDesc("BDNCode"), new t_nDesc("NCodeName='" + ncodeName.Replace("'", "''") + "' and NCodeClassID=" + ncodeClassID));
                if (drS != null)
                {
                    //本地已有同名编码,更新编码.
                    localID = stringHelper.getLong(drS["NCodeItemID"]);
                    ncodeIdNC = localID;
                    // An existing code keeps its local code string as the base for any suffix.
                    nCode = drS["NCode"].ToString().Trim();
                    nCodeStr = nCode;
                    ncodeIndex = 1;
                    // The counter is appended to the unchanged base rather than piling up. If "K7"
                    // is taken, the code tries "K71" and then "K72".
                    while (apr.ExistsNCode(e, new t_nDesc(nCodeStr), new t_nDesc(ncodeName)))
                    {
                        nCodeStr = nCode + ncodeIndex;
                        ncodeIndex++;
                    }
                    drS["NCode"] = nCodeStr;
                    UpdateData(e, drS, "BDNCode", "NCodeItemID", localID);
                }
                else
                {
                    //本地没有这个编码,添加.
                    if (parentID > 0)
                    {
                        // The parent is processed first, so its local ID is written onto the row
                        // before insert.
                        drX["ParentNCodeItemID"] = ncodeIds.ContainsKey(parentID) ? ncodeIds[parentID] : parentID;
                    }
                    // A new code gets the same suffix rule, starting from the server's code
                    // string.
                    nCode = drX["NCode"].ToString().Trim();
                    nCodeStr = nCode;
                    ncodeIndex = 1;
                    while (apr.ExistsNCode(e, new t_nDesc(nCodeStr), new t_nDesc(ncodeName)))
                    {
                        nCodeStr = nCode + ncodeIndex;
                        ncodeIndex++;
                    }
                    drX["NCode"] = nCodeStr;
                    drX["NCodeClassID"] = ncodeClassID;
                    // The out value is the new local key; 0 is treated as a failed insert.
                    AddData(e, drX, "BDNCode", false, "NCodeItemID", out localID);
                    if (localID == 0)
                    {
                        throw new Exception("更新失败");
                    }
                    ncodeIdNC = localID;
                }
                // The mapping has to be stored before the recursive call below, because the
                // children read it to swap their server parent ID for the local one. The first
                // mapping for a server ID wins.
                if (ncodeIdNC > 0 && !ncodeIds.ContainsKey(ncodeID))
                {
                    ncodeIds.Add(ncodeID, ncodeIdNC);
                }
                //将当前这个编码下的编码处理出来.
                PWNCode(e, nCodeSource, ncodeClassID, ncodeID, ref ncodeIds);
            }
        }
		/// <summary>
		/// 将服务器的BOM门参数更新到本地数据库中.
		/// </summary>
		/// <param name="e">数据库连接参数.</param>
		/// <param name="dataSource">数据集合.</param>
		/// <param name="pResource">包含有编码类的数据集合.</param>
		/// <param name="accessory">包含有BOM门参数的数据集合.</param>
		/// <param name="bomDoorParmID">服务器的BOM门参数ID.</param>
		/// <returns>本地的BOM门参数ID.</returns>
        long PWAccessoryPic(DALExecuteArgs e, DataTable dataSource, DataTable pResource,
            DataTable accessory, long bomDoorParmID)
        {
            DataRow dr;
            long keyID = 0;
            DataRow[] drs;
            string path;
            long ncodeClassID;
            int parentClassID;
            DataRow drNC;
            long newID;
            string columnName;

            // Selecting from a copy means edits to dr never touch the accessory table; only the
            // first match is used.
            drs = accessory.Copy().Select("BOMDoorParmID=" + bomDoorParmID);
            // An unknown server parameter yields 0.
            if (drs.Length == 0)
                return keyID;
            dr = drs[0];
            path = dr["BOMParmCode"].ToString().Trim();
            // A null class leaves parentClassID at 0, which skips class resolution below;
            // getInteger narrows the value to int.
            if (dr["NCodeClassID"] != DBNull.Value)
                parentClassID = stringHelper.getInteger(dr["NCodeClassID"]);
            else
                parentClassID = 0;
            // Parameters are matched by their trimmed BOMParmCode.
            drNC = (DataRow)apr.SearchData(e, new t_nDesc("MMBOMDoorParm"), new t_nDesc("BOMParmCode='" + path.Replace("'", "''") + "'"));
            if (drNC != null)
            {
                if (parentClassID > 0)
                {
                    dr["NCodeClassID"] = PWAccessoryPicParent(e, pResource, parentClassID);
                }
                keyID = stringHelper.getLong(drNC["BOMDoorParmID"]);
                // The local ColumnName overwrites the server's, so an existing parameter keeps the
                // column it already had.
                dr["ColumnName"] = drNC["ColumnName"];
                UpdateData(e, dr, "MMBOMDoorParm", "BOMDoorParmID", keyID);
                return keyID;
            }
            ncodeClassID = 0;
            if (parentClassID > 0)
            {
                ncodeClassID = PWAccessoryPicParent(e, pResource, parentClassID);
            }
            if (ncodeClassID > 0)
            {
                dr["NCodeClassID"] = ncodeClassID;
            }
            AddData(e, dr, "MMBOMDoorParm", false, "BOMDoorParmID", out newID);
            if (newID == 0)
            {
                throw new Exception("更新失败");
            }
            // ColumnName must have at least 11 characters, or Substring throws. Its tail is
            // replaced with the new local ID: "ABCDEFGHIJK3" with newID 57 becomes
            // "ABCDEFGHIJK57". That ID exists only after the insert, so a second UpdateData is
            // needed.
            columnName = dr["ColumnName"].ToString().Substring(0, 11);
            dr["ColumnName"] = columnName + newID.ToString();
            UpdateData(e, dr, "MMBOMDoorParm", "BOMDoorParmID", newID);
            keyID = newID;
            return keyID;
        }
		/// <summary>
		/// 得到编码类在本地数据库中的ID,本地没有的自定义编码类会被添加.
		/// </summary>
		/// <param name="e">数据库连接对象.</param>
		/// <param name="nCodeSource">包含有编码类的数据集合.</param>
		/// <param name="parrentClassID">服务器的编码类ID.</param>
		/// <returns>返回本地的编码类ID.</returns>
		long PWAccessoryPicParent(DALExecuteArgs e, DataTable nCodeSource, int parrentClassID)
        {
            long num1;
            DataRow[] drs;
            DataRow dr;
            string className;
            bool isUserDefine;
            DataRow drTemp;
            long newClassID;
            long numTemp;

            // The server ID is the default result.
            num1 = parrentClassID;
            drs = nCodeSource.Select("NCodeClassID=" + parrentClassID);
            // A class missing from nCodeSource returns the server ID without any local lookup.
            if (drs.Length == 0)
            {
                return num1;
            }
            dr = drs[0];
            className = dr["NCodeClassName"].ToString();
            isUserDefine = stringHelper.getBool(dr["ClassIsUserDefine"]);
            drTemp = (DataRow)apr.SearchData(e, new t_nDesc("BDNCodeClass"), new t_nDesc("NCodeClassName='" + className.Replace("'", "''") + "'"));

            // These are the same cases as in PWBom, except that a missing non-user-defined class
            // returns the server ID. No codes are copied and no map is filled. A created class
            // returns the probed ID, not the key AddData reports.
            if (drTemp == null && isUserDefine)
            {
                newClassID = parrentClassID;
                // Free IDs are probed upward from the server ID, as in PWBom.
                while (apr.SearchData(e, new t_nDesc("BDNCodeClass"), new t_nDesc(" NCodeClassID=" + newClassID)) != null)
                {
                    newClassID++;
                }
                num1 = newClassID;
                dr["NCodeClassID"] = newClassID;
                AddData(e, dr, "BDNCodeClass", false, "NCodeClassID", out numTemp);
            }
            else if (drTemp != null)
            {
                num1 = stringHelper.getLong(drTemp["NCodeClassID"]);
            }
            return num1;
        }
        /// <summary>
        /// Inserts or updates a formula variable header, finding the local row by the server ID it
        /// stored earlier, and returns the local ID.
        /// </summary>
        long UpdateAccessoryHeader(DALExecuteArgs e,DataRow fm)
        {
            long result;
            string ServerID;
            long id;
            DataRow drReturn;
            string sqlWhere;

            // The row's own key column holds the server ID, which is compared against local
            // ServerHeaderID values.
            ServerID = fm["FormulaMoreVariableHeaderID"].ToString();
            result = 0;
            sqlWhere = string.Format("ServerHeaderID='{0}'", ServerID.Replace("'", "''"));
            drReturn = (DataRow)apr.SearchData(e, new t_nDesc("WPFormulaMoreVariableHeader"), new t_nDesc(sqlWhere));
            if (drReturn != null)
            {
                // getInteger narrows the local ID to int before it widens back to long.
                result = stringHelper.getInteger(drReturn["FormulaMoreVariableHeaderID"]);
                // Adding the column changes the whole table of fm, so its other rows get DBNull
                // there. The saved row needs it so a later import can find the row by server ID.
                if (fm.Table.Columns.Contains("ServerHeaderID") == false)
                {
                    fm.Table.Columns.Add("ServerHeaderID", typeof(long));
                }
                // Convert.ToInt64 throws if the server ID is not numeric.
                fm["ServerHeaderID"] = Convert.ToInt64(ServerID);
                UpdateData(e, fm, "WPFormulaMoreVariableHeader", "FormulaMoreVariableHeaderID", result);
                return result;
            }
            if (fm.Table.Columns.Contains("ServerHeaderID") == false)
            {
                fm.Table.Columns.Add("ServerHeaderID", typeof(long));
            }
            fm["ServerHeaderID"] = Convert.ToInt64(ServerID);
            // Reaching here means no local row records this server ID yet.
            AddData(e, fm, "WPFormulaMoreVariableHeader", false, "FormulaMoreVariableHeaderID", out id);
            if (id == 0)
            {
                throw new Exception("更新失败");
            }
            result = id;

            return result;
        }
        /// <summary>
        /// Inserts or updates a formula, matching both the trimmed FormulaCode and the given header
        /// ID. The same code under another header becomes a new row. Both paths write
        /// ptHeaderID.Value into BOMDoorHeaderID and return the local FormulaID.
        /// </summary>
        long UpdateBomDoorHeaderID(DALExecuteArgs e, DataRow header,t_BigID ptHeaderID)
        {
            DataRow drNew;
            string formulaCode;
            long id;
            string sqlWhere;

            formulaCode = header["FormulaCode"].ToString().Trim();
            id = 0;
            sqlWhere = string.Format("FormulaCode='{0}'  and BOMDoorHeaderID = {1}", formulaCode.Replace("'", "''"), ptHeaderID.Value.ToString());
            drNew = (DataRow)apr.SearchData(e, new t_nDesc("WPFormula"), new t_nDesc(sqlWhere));
            if (drNew != null)
            {
                id = stringHelper.getInteger(drNew["FormulaID"]);
                header["BOMDoorHeaderID"] = ptHeaderID.Value;
                UpdateData(e,header, "WPFormula", "FormulaID", id);
                return id;
            }
            header["BOMDoorHeaderID"] = ptHeaderID.Value;
            AddData(e,header, "WPFormula", false, "FormulaID", out id);
            if (id == 0)
            {
                throw new Exception("更新失败");
            }
            return id;
        }

        /// <summary>
        /// Writes accessory rows of dt to BDAccessory, with each server accessory ID replaced by
        /// its local ID from accessoryIDs.
        /// </summary>
        void UpdateNCodePicAtt(DALExecuteArgs e, DataTable dt,Dictionary<long, long> accessoryIDs)
        {
            long ID;
            DataRow[] drs;
            DataRow dr;

            if (dt == null)
                return;

            // doneRows stops a rewritten row from being picked again. With the mapping {5→7, 7→9},
            // handling 5 turns a row's ID into 7. When key 7 comes up, that row would match again;
            // it is skipped, so the row that really came with 7 is used.
            List<DataRow> doneRows = new List<DataRow>();
            foreach (long id in accessoryIDs.Keys)
            {
                ID = accessoryIDs[id];
                // Server accessory IDs are keys and local IDs are values. Only the first matching
                // row not yet rewritten is used, and its ID is rewritten to the local one before saving.
                drs = (DataRow[])dt.Select("AccessoryBillID=" + id);
                if (drs.Length == 0)
                    continue;
                dr = null;
                foreach (DataRow r in drs)
                {
                    if (!doneRows.Contains(r))
                    {
                        dr = r;
                        break;
                    }
                }
                if (dr == null)
                    continue;
                doneRows.Add(dr);
                dr["AccessoryBillID"] = ID;

                // The local ID decides between insert and update; ExistsData returning null means
                // no local row has it yet.
                if (apr.ExistsData(e, new t_nDesc("BDAccessory"), new t_nDesc("AccessoryBillID=" + ID)) == null)
                {
                    long bid = 0;
                    AddData(e, dr, "BDAccessory", false, "AccessoryBillID", out bid);
                    // A zero key from the insert aborts with an exception.
                    if (bid == 0)
                    {
                        throw new Exception("图片更新失败");
                    }
                }
                else
                {
                    UpdateData(e, dr, "BDAccessory", "AccessoryBillID", ID);
                }
            }
        }
    }
}
