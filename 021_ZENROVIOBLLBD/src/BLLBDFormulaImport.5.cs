/*
 * Imports formula, multi-variable formula header, code-item and material rows from a backup into
 * local tables, translating each backup primary key into a local one. Each importer looks for a
 * local row matching the current factory fv and the backup key: if one exists, it updates that row
 * through ha; otherwise it inserts a new row through gz or gh. Backup-to-local ID maps (fz for
 * formulas, fy for codes and materials) are consulted first and filled at the end, so repeated or
 * recursive requests for the same backup row return the stored local ID. Foreign keys in a row,
 * such as door parameters, material series and parent codes, must already be imported before the
 * row that refers to them, or a lookup throws.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALBD;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLBD
{
    public partial class BLLBDFormulaImport : BLLObjectBase
    {
        //BOM备份--WP--结构方案公式表
        /// <summary>
        /// 导入基础数据的结构方案公式表
        /// </summary>
        /// <param name="args">上下文参数</param>
        /// <param name="row">主表行对象</param>
        /// <param name="doorHeaderId">门参数表头ID</param>
        /// <returns>本地公式ID</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private long gi(DALExecuteArgs args, DataRow row, t_BigID doorHeaderId)
        {
            // 公式编码
            string formulaCode = null;

            // 公式名称
            string formulaName = null;

            // 备份中的公式主键
            long originalKeyId = 0L;

            // 门参数表头ID
            long headerId = 0L;

            // 本地公式主键
            long formulaId = 0;

            // 过滤条件
            string filter = "";

            /// <summary>
            /// 门参数表头ID
            /// </summary>
            long? headerIdValue = null;

            // 本地已有公式的公式编码
            string localFormulaCode = null;

            // 导入中需要更新的列
            List<string> updateColumns = null;

            // 备份中的门参数ID
            long doorParmId;

            // 门参数表头ID列表
            string headerIds;

            // 新增行的主键
            long newFormulaId;

            // 公式块中编码的起始序列
            int codeIndex;

            string codePrefix, newFormulaCode, newFormulaName = null;

            /* 从当前参数取公式编码和公式名称 */
            formulaCode = row["FormulaCode"].ToString().Trim();
            formulaName = row["FormulaName"].ToString().Trim();
            // Convert.ToInt64 throws InvalidCastException if FormulaID is DBNull, so every backup
            // formula row must carry its key.
            originalKeyId = Convert.ToInt64(row["FormulaID"]);

            headerIdValue = doorHeaderId.Value;
            // Reading Value on the nullable throws InvalidOperationException when the header
            // carries no value; the insert branch below applies IsNullToZero before its own read.
            headerId = headerIdValue.Value;
            formulaId = 0L;

            // 如果WPFormula为空，重新从后台抓取
            if (this.fs == null)
            {
                // The lookup view is loaded once and kept on the instance for later calls; its
                // RowFilter is reassigned before each use below, so no filter from an earlier call
                // carries over.
                fs = fn.ab(args, new t_nDesc("WPFormula"), default(t_nLongDesc), default(t_nLongDesc)).DefaultView;
            }

            // 如果门参数为空，重新从后台抓取
            if (this.ft == null)
            {
                ft = fn.ab(args, new t_nDesc("MMBOMDoorParm "), default(t_nLongDesc), default(t_nLongDesc)).DefaultView;
            }

            // 确保行中有工厂ID列和原始主键列
            if (!row.Table.Columns.Contains("FactoryID"))
            {
                // Adding the column changes the whole table the row belongs to, not just this row,
                // and it happens only on the first row that lacks it.
                row.Table.Columns.Add("FactoryID", typeof(long));
            }
            if (!row.Table.Columns.Contains("OriginalKeyID"))
            {
                row.Table.Columns.Add("OriginalKeyID", typeof(long));
            }

            // Both columns are written before the early return below, so even a formula that was
            // already imported leaves the backup row stamped with the factory and its backup key.
            row["FactoryID"] = fv;
            row["OriginalKeyID"] = originalKeyId;

            // 如果已经导入过该公式，直接返回本地主键
            if (fz.ContainsKey(originalKeyId))
            {
                // A formula seen earlier in this import run returns its stored local ID without
                // touching the database again.
                return fz[originalKeyId];
            }

            // 按工厂和原始主键查找本地公式
            filter = "FactoryID = " + fv + " and  OriginalKeyID =" + originalKeyId;
            // For factory 3 and backup key 120 the filter reads "FactoryID = 3 and  OriginalKeyID
            // =120", which matches the local row imported earlier from that backup row.
            fs.RowFilter = filter;

            // 如果本地已经存在该公式，则为更新
            if (fs.Count > 0)
            {
                // ToTable copies the filtered view, and only the first match is used if several
                // local rows share the factory and backup key.
                DataRow localRow = fs.ToTable().Rows[0];

                //参数主键
                formulaId = Convert.ToInt64(localRow["FormulaID"]);

                // The local code is kept as stored, even when it differs from the backup code,
                // because later code that looks up this formula by its backup code must find the
                // code that actually exists locally.
                localFormulaCode = localRow["FormulaCode"].ToString().Trim();

                // 设置公式头ID
                row["BOMDoorHeaderID"] = headerId;

                // 如果有门参数，换成本地的门参数ID
                if (row["BOMDoorParmID"] != DBNull.Value)
                {
                    doorParmId = Convert.ToInt64(row["BOMDoorParmID"]);
                    if (!ga.ContainsKey(doorParmId))
                    {
                        throw new Exception(string.Format("找不到参数公式公式块关联的下单参数[{0}]对应的本地参数ID。", doorParmId));
                    }
                    // The backup door parameter ID is replaced by its local ID from ga, so door
                    // parameters must be imported before their formulas; a missing entry stops the
                    // import with an exception.
                    row["BOMDoorParmID"] = ga[doorParmId];
                }

                updateColumns = new List<string>() { "FormulaCode", "FormulaName" };

                // 更新本地的公式行
                ha(args, row, "WPFormula", "FormulaID", formulaId, updateColumns);

                //当前公式编码插入到对照表
                if (gc.ContainsKey(gw(formulaCode, headerId)))
                {
                    // The assignment-or-Add pattern lets a formula code that appears again under
                    // the same header overwrite its entry instead of throwing a duplicate-key
                    // error from Add.
                    gc[gw(formulaCode, headerId)] = localFormulaCode;
                }
                else
                {
                    gc.Add(gw(formulaCode, headerId), localFormulaCode);
                }
            }
            // 为新增行
            else
            {
                doorHeaderId.IsNullToZero();
                headerIdValue = doorHeaderId.Value;
                // After IsNullToZero a missing header becomes 0, so headerIds is "0" for global
                // formulas and, for header 57, "57,0", making the duplicate check cover both that
                // header and the global set.
                headerIds = headerIdValue.ToString();
                if (headerIds != "0")
                {
                    headerIds = headerIds + ",0";
                }

                // 查找编码或名称重复的公式
                filter = "(FormulaCode='{0}' or FormulaName ='{1}') and BOMDoorHeaderID in ({2})";
                // Single quotes are doubled for the RowFilter literal: a code A'B becomes A''B.
                filter = string.Format(filter, formulaCode.Replace("'", "''"), formulaName.Replace("'", "''"), headerIds);
                // A clash on either the code or the name within the header set counts as a
                // duplicate, because both values have to be unique there.
                fs.RowFilter = filter;

                // 如果有重复，重置公式编码和公式名称
                if (fs.Count > 0)
                {
                    codePrefix = formulaCode + "_" + fw;

                    newFormulaCode = gt(ft, gb, "BOMParmCode", codePrefix, "", "", out codeIndex);
                    // codeIndex comes out of this second call and is reused below to give the name
                    // the same suffix number as the new code.
                    newFormulaCode = gt(fs, gc, "FormulaCode", codePrefix, "BOMDoorHeaderID", headerIds, out codeIndex);

                    // The new name is the backup name plus "_", fw and codeIndex; with codeIndex 2
                    // the name A becomes A_ followed by fw and 2.
                    newFormulaName = formulaName + "_" + fw + codeIndex;

                    row["FormulaCode"] = newFormulaCode;
                    row["FormulaName"] = newFormulaName;

                    //当前公式编码插入到对照表
                    if (gc.ContainsKey(gw(formulaCode, headerId)))
                    {
                        // Only renamed formulas are recorded here; a new formula whose code was
                        // free gets no entry, so its backup code is used unchanged.
                        gc[gw(formulaCode, headerId)] = newFormulaCode;
                    }
                    else
                    {
                        gc.Add(gw(formulaCode, headerId), newFormulaCode);
                    }
                }

                // 设置公式头ID
                row["BOMDoorHeaderID"] = doorHeaderId.Value;

                // 如果有门参数，换成本地的门参数ID
                if (row["BOMDoorParmID"] != DBNull.Value)
                {
                    doorParmId = Convert.ToInt64(row["BOMDoorParmID"]);
                    if (!ga.ContainsKey(doorParmId))
                    {
                        throw new Exception(string.Format("找不到参数公式公式块关联的下单参数[{0}]对应的本地参数ID。", doorParmId));
                    }
                    row["BOMDoorParmID"] = ga[doorParmId];
                }

                // 新增公式行
                gz(args, row, "WPFormula", false, "FormulaID", out newFormulaId);

                if (newFormulaId == 0L)
                {
                    throw new Exception("更新失败,表WPFormula插入行时不成功(" + originalKeyId + ")");
                }

                formulaId = newFormulaId;
            }

            // 添加到导入主表行的备份主键与导入后的本地主键的Map中
            if (fz.ContainsKey(originalKeyId))
            {
                // The map is filled by assignment-or-Add so both the update and the insert branch
                // can record the pair without a duplicate-key error.
                fz[originalKeyId] = formulaId;
            }
            else
            {
                fz.Add(originalKeyId, formulaId);
            }

            return formulaId;
        }

        //BOM备份--WP--结构方案架构--结构方案多变量方案表头
        /// <summary>
        /// 导入基础数据的结构方案架构公式多变量表头表
        /// </summary>
        /// <param name="args">上下文参数</param>
        /// <param name="row">主表行对象</param>
        /// <returns>表头本地ID</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private long gj(DALExecuteArgs args, DataRow row)
        {
            // 老库中的表头ID
            string serverHeaderId;

            //表头主键
            long headerId;

            // 过滤条件
            string filter;

            // 本地已有的表头行
            DataRow localRow;

            //新增行主键
            long newHeaderId;

            // 导入中需要更新的列
            List<string> updateColumns = null;

            // 获取老库中本列的值
            serverHeaderId = row["FormulaMoreVariableHeaderID"].ToString();

            // Unlike gi, no in-memory map is checked here, so each call queries fo.ab again for an
            // existing local header.
            headerId = 0L;

            // 设置工厂ID
            if (!row.Table.Columns.Contains("FactoryID"))
            {
                row.Table.Columns.Add("FactoryID", typeof(long));
            }
            // The factory is stamped on the row before the lookup so that an insert or update
            // stores this factory.
            row["FactoryID"] = fv;

            // 按老主键和工厂查找本地表头
            filter = string.Format("ServerHeaderID='{0}' and FactoryID = {1}", serverHeaderId.Replace("'", "''"), fv);

            localRow = (DataRow)fo.ab(args, new t_nDesc("WPFormulaMoreVariableHeader"), new t_nDesc(filter));

            // 如果本地已经存在，则为更新
            if (localRow != null)
            {
                // The local row keeps its own key; only the backup header ID is refreshed in
                // ServerHeaderID.
                headerId = Convert.ToInt64(localRow["FormulaMoreVariableHeaderID"]);

                if (!row.Table.Columns.Contains("ServerHeaderID"))
                {
                    row.Table.Columns.Add("ServerHeaderID", typeof(long));
                }

                // 更新老主键ID
                row["ServerHeaderID"] = Convert.ToInt64(serverHeaderId);

                updateColumns = new List<string>();

                // 更新多变量表头行
                ha(args, row, "WPFormulaMoreVariableHeader", "FormulaMoreVariableHeaderID", headerId, updateColumns);
            }
            else
            {
                if (!row.Table.Columns.Contains("ServerHeaderID"))
                {
                    row.Table.Columns.Add("ServerHeaderID", typeof(long));
                }

                // 复制老主键
                row["ServerHeaderID"] = Convert.ToInt64(serverHeaderId);

                // 新增多变量表头行
                gz(args, row, "WPFormulaMoreVariableHeader", false, "FormulaMoreVariableHeaderID", out newHeaderId);

                // As in gi, a zero key from gz means the insert failed and aborts the import.
                if (newHeaderId == 0L)
                {
                    throw new Exception("更新失败,表WPFormulaMoreVariableHeader插入行时不成功(" + serverHeaderId + ")");
                }

                headerId = newHeaderId;
            }

            return headerId;
        }

        //BOM备份--BD--BDNCode码
        /// <summary>
        /// 导入备份中的BDNCode码，先递归导入上级码
        /// </summary>
        /// <param name="args">上下文参数</param>
        /// <param name="table">备份的BDNCode表</param>
        /// <param name="nCodeItemId">备份中的码ID</param>
        /// <param name="parentId">上级码ID</param>
        /// <param name="nCodeClassId">码分类ID</param>
        /// <returns>本地码ID</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private long gk(DALExecuteArgs args, DataTable table, long nCodeItemId, long parentId, long nCodeClassId)
        {
            long localId = 0;

            //备份行数组
            DataRow[] backupRows;

            //备份行
            DataRow backupRow;

            //上级码的备份主键
            long parentItemId;

            // 上级码的本地ID
            long localParentId;

            // 本地已有的码行
            DataRow localRow;

            // 导入中需要更新的列
            List<string> updateColumns = null;

            // 如果导入过该行
            if (fy.ContainsKey(nCodeItemId) == true)
            {
                // Codes already imported in this run, including those imported as parents in a
                // recursive call, return their stored local ID.
                return fy[nCodeItemId];
            }

            // 获取备份中相同ID的码
            backupRows = table.Select("NCodeItemID=" + nCodeItemId);

            if (backupRows.Length == 0)
            {
                // The search uses the backup table itself, so a code referenced as a parent must
                // be present in the same backup.
                throw new Exception(string.Format("备份文件中的BDNCode没有找到NCodeItemID[{0}],NCodeClassID[{1}]的对应行", nCodeItemId, nCodeClassId));
            }

            backupRow = backupRows[0];

            // 如果有上级码
            if (backupRow["ParentNCodeItemID"] != DBNull.Value || backupRow["ParentNCodeItemID"].ToString().Trim() != "")
            {
                // 获取上级码
                parentItemId = Convert.ToInt64(backupRow["ParentNCodeItemID"]);

                // 递归调用
                localParentId = gk(args, table, parentItemId, parentId, nCodeClassId);

                // 设置本地的上级码
                backupRow["ParentNCodeItemID"] = localParentId;
            }
            else if (nCodeClassId == 1009)
            {
                // 当前为父类码
                backupRow["ParentNCodeItemID"] = parentId;
            }

            // 如果上级码导入时已经导入过该行
            if (fy.ContainsKey(nCodeItemId) == true)
            {
                // The map is checked again because importing the parent chain may already have
                // imported this code.
                return fy[nCodeItemId];
            }

            // 按工厂和原始主键查找本地码
            fq.RowFilter = string.Format("(FactoryID = {0} and  OriginalKeyID ={1})", fv, nCodeItemId);

            // 如果本地没有该码则新增
            if (fq.Count <= 0)
            {
                // gh receives the map fy and returns the new local ID directly; this branch does
                // not record the pair in fy itself.
                localId = gh(args, fy, gd, fq, backupRow, nCodeClassId, table, null);
                return localId;
            }

            // 本地已有的码行
            localRow = fq.ToTable().Rows[0];
            localId = Convert.ToInt64(localRow["NCodeItemID"]);

            updateColumns = new List<string>() { "NCodeItemID", "NCode", "ParentNCodeItemID", "FactoryID", "OriginalKeyID" };

            // 更新本地码
            ha(args, localRow, "BDNCode", "NCodeItemID", localId, updateColumns);

            // 添加到对照关系中
            fy.Add(nCodeItemId, localId);

            return localId;
        }

        /// <summary>
        /// 导入基础数据的结构描述码
        /// </summary>
        /// <param name="args">上下文参数</param>
        /// <param name="table">备份的BDNCode表</param>
        /// <param name="structureId">结构描述主键</param>
        /// <returns>本地码ID</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private long gl(DALExecuteArgs args, DataTable table, long structureId)
        {
            long localId = 0;

            // 备份行
            DataRow backupRow;

            //备份行数组
            DataRow[] backupRows;

            // 如果结构描述主键
            if (structureId > 0)
            {

                // 获取备份中结构描述的叶子码
                backupRows = table.Select("NCodeIsLeaf = 1 and NCodeClassID=1025 and NCodeItemID=" + structureId);

                if (backupRows.Length == 0)
                {
                    throw new Exception(string.Format("备份文件中的BDNCode没有找到结构描述ID[{0}]的对应行", structureId));
                }

                // 取当前备份行
                backupRow = backupRows[0];

                // 导入结构描述码
                localId = gh(args, fy, gd, fq, backupRow, 1025L, table, null);
            }
            else
            {
                localId = 0;
            }
            return localId;
        }

        /// <summary>
        /// 导入MMItemBase物料
        /// </summary>
        /// <param name="args">当前执行上下文</param>
        /// <param name="itemTable">需要导入的MMItemBase的表</param>
        /// <param name="headerTable">物料码表</param>
        /// <param name="itemId">物料原始ID</param>
        /// <param name="newItemId">新增物料ID</param>
        /// <param name="structureTable">已导入的结构描述表</param>
        /// <returns>本地物料ID</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private long gm(DALExecuteArgs args, DataTable itemTable, DataTable headerTable, long itemId, long newItemId, DataTable structureTable)
        {
            //物料表副本
            DataTable items;

            //物料码表副本
            DataTable headers;

            //本地物料ID
            long localId;

            //物料码行
            DataRow headerRow;

            //物料行
            DataRow itemRow;

            //物料行数组
            DataRow[] itemRows;

            //物料码行数组
            DataRow[] headerRows;

            // 物料系列码ID
            long seriesId;

            // 本地的物料系列码ID
            long localSeriesId;

            // 物料类型
            int itemType;


            // 物料备份副本
            items = itemTable.Copy();

            // 物料码备份副本
            headers = headerTable.Copy();

            // 如果这一行已经导入，直接返回
            if (fy.ContainsKey(itemId) == true)
            {
                // The map check comes after the copies are made, so even a repeat call pays for
                // copying both tables.
                return fy[itemId];
            }

            localId = 0L;

            // 取得当前物料行和物料码行
            itemRows = items.Select("NCodeItemID=" + itemId);
            headerRows = headers.Select("NCodeItemID=" + itemId);

            if (itemRows.Length == 0)
            {
                throw new Exception(string.Format("备份文件中的MMItemBase没有找到物料ID[{0}]的对应行", itemId));
            }

            itemRow = itemRows[0];
            // The material row and its code row are matched by the same NCodeItemID.
            headerRow = headerRows[0];

            // 取得物料系列码
            if (itemRow["MeterialSeriesNCodeID"] != DBNull.Value)
            {
                seriesId = Convert.ToInt64(itemRow["MeterialSeriesNCodeID"]);
            }
            else
            {
                seriesId = 0;
            }

            localSeriesId = 0L;

            // 如果有物料系列码则换成本地的物料系列码
            if (seriesId > 0)
            {
                // The series code must already be in fy; otherwise the indexer throws
                // KeyNotFoundException, so series codes must be imported before materials.
                localSeriesId = fy[seriesId];
                itemRow["MeterialSeriesNCodeID"] = localSeriesId;
            }

            //物料类型
            itemType = Convert.ToInt32(itemRow["ItemType"]);

            // 按物料类型导入物料
            if (itemType == 1)
            {
                localId = gn(args, fy, gd, headers, fq, headerRow, itemRow, structureTable);
            }
            else if (itemType == 3)
            {
                localId = go(args, fy, gd, headers, fq, headerRow, itemRow, structureTable);
            }
            else
            {
                localId = gp(args, fy, gd, headers, fq, headerRow, itemRow, structureTable);
            }

            return localId;
        }
    }
}
