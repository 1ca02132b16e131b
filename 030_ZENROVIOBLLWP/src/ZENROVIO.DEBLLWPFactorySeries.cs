/*
 * Pushes client-side DataTables for door BOMs, formulas, code classes and factory-series settings
 * to the server database. Each public method unwraps its t_Table arguments and builds an anonymous
 * delegate that writes the tables in a fixed order. It then hands that delegate to
 * DBHelper.ExecInTrans, so all writes share the DALExecuteArgs it supplies. Door and formula
 * tables go through DataLazyUpdate_TransClientToServer with the LastUpdateTimeStamp column, and
 * only when they hold rows. Picture rows are remapped from old to new accessory bill IDs by
 * DealNCodePic, which inserts through DataRowInsert_ClientToServer, a builder of literal-value
 * INSERT text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.Base;
using ZENROVIO.BLLCommon;

namespace ZENROVIO.BLLWP
{
    public partial class BLLWPFactorySeries : BLLObjectBase, ZENROVIO.IBLLWP.IBLLWPFactorySeries
    {
        #region 工厂系列数据从服务器更新

        #region 从服务器更新门基础数据（传入整单）
        /// <summary>
        /// 从服务器更新门基础数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void MMBOMDoorHeader_UpdateFromServer(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID CurrentItemNCodeID, t_BigID CurrentFactorySeriesID, t_nDesc CurrentItemNCodeName,
            t_Table MMItemBase, t_Table ItemBDNCode, t_Table MMBOMDoorHeader, t_Table MMBOMDoorDetail, t_Table MMBOMDoorHeaderParm, t_Table MMBOMDoorSNFormula, t_Table MMBOMDoorParmValueLimit,
            t_Table WPFormula, t_Table WPFormulaSingleCondition, t_Table WPFormulaMoreCondition, t_Table WPFormulaMoreVariableHeader, t_Table WPFormulaMoreVariableDetail, t_Table BDNCodeClass,
            t_Table MMBOMDoorParm, t_Table AllMMItemBase, t_Table AllBDNCode, t_Table BDAccessory4NCode, t_DTSmall UpdateTime, t_Bool bFromFactory, ref t_Object NCodePicHasDeal)
        {
            // Each t_Table argument carries its DataTable in Value; these casts only unwrap it,
            // and a wrapper holding null yields a null table, which the null checks inside the
            // delegate then skip.
            DataTable dtMMItemBase = (DataTable)MMItemBase.Value;
            DataTable dtBDNCode = (DataTable)ItemBDNCode.Value;

            DataTable CurrentMMBOMDoorHeader = (DataTable)MMBOMDoorHeader.Value;
            DataTable CurrentMMBOMDoorDetail = (DataTable)MMBOMDoorDetail.Value;
            DataTable CurrentMMBOMDoorHeaderParm = (DataTable)MMBOMDoorHeaderParm.Value;
            DataTable CurrentMMBOMDoorSNFormula = (DataTable)MMBOMDoorSNFormula.Value;
            DataTable CurrentMMBOMDoorParmValueLimit = (DataTable)MMBOMDoorParmValueLimit.Value;

            DataTable CurrentWPFormula = (DataTable)WPFormula.Value;
            DataTable CurrentWPFormulaSingleCondition = (DataTable)WPFormulaSingleCondition.Value;
            DataTable CurrentWPFormulaMoreCondition = (DataTable)WPFormulaMoreCondition.Value;

            DataTable CurrentWPFormulaMoreVariableHeader = (DataTable)WPFormulaMoreVariableHeader.Value;
            DataTable CurrentWPFormulaMoreVariableDetail = (DataTable)WPFormulaMoreVariableDetail.Value;

            DataTable CurrentBDNCodeClass = (DataTable)BDNCodeClass.Value;
            DataTable CurrentMMBOMDoorParm = (DataTable)MMBOMDoorParm.Value;

            DataTable CurrentAllMMItemBase = (DataTable)AllMMItemBase.Value;
            DataTable CurrentAllBDNCode = (DataTable)AllBDNCode.Value;

            DataTable CurrentBDAccessory4NCode = (DataTable)BDAccessory4NCode.Value;

            bFromFactory.IsNullToZero();

            //获得服务器端图片编号
            if (NCodePicHasDeal.Value == null)
            {
                // The ref t_Object gets an empty map only when it holds nothing, so a map passed
                // in from an earlier call keeps its entries and is added to at the end of this
                // method.
                NCodePicHasDeal.Value = new Dictionary<long, long>();
            }

            long lCurrentItemNCodeID = 0;

            DataRow ItemBDNCodeRow = null;
            if (dtBDNCode.Rows.Count > 0)
            {
                ItemBDNCodeRow = dtBDNCode.Rows[0];
            }

            DataRow MMItemBaseRow = null;
            if (dtMMItemBase.Rows.Count > 0)
            {
                MMItemBaseRow = dtMMItemBase.Rows[0];
                lCurrentItemNCodeID = Convert.ToInt64(MMItemBaseRow["NCodeItemID"]);
            }

            if (CurrentMMBOMDoorHeader.Rows.Count > 0)
            {
                DataRow MMBOMDoorHeaderRow = CurrentMMBOMDoorHeader.Rows[0];
            }

            // Local map of picture ID pairs; after the transaction call returns, its pairs are
            // copied into the caller's NCodePicHasDeal map.
            Dictionary<long, long> dicNCodeAccessory = new Dictionary<long, long>();

            #region 开启事务，依次更新料号门框单头、料号门框单身、料号门框参数表头等表格
            //开启事务，更新需要更新的表数据
            DBHelper.ExecInTransDelegate iDBExecInTrans = new DBHelper.ExecInTransDelegate(delegate(DALExecuteArgs e)
            {
                // Creating this anonymous delegate runs nothing; the writes happen only when
                // DBHelper.ExecInTrans invokes it, and every call inside uses the DALExecuteArgs e
                // it receives rather than the outer args.
                if (CurrentMMBOMDoorHeader.Rows.Count > 0)
                {
                    // The t_Table wrapper, not the cast DataTable, is what the helper receives,
                    // together with the name of the timestamp column it is told to use.
                    this.DataLazyUpdate_TransClientToServer(e, MMBOMDoorHeader, "LastUpdateTimeStamp");
                }

                // A table is sent only when it is non-null and has at least one row, so the helper
                // is never called with nothing to write; the same guard repeats for every table
                // below.
                if (CurrentMMBOMDoorDetail != null)
                {
                    if (CurrentMMBOMDoorDetail.Rows.Count > 0)
                    {
                        this.DataLazyUpdate_TransClientToServer(e, MMBOMDoorDetail, "LastUpdateTimeStamp");
                    }
                }

                if (CurrentMMBOMDoorHeaderParm != null)
                {
                    if (CurrentMMBOMDoorHeaderParm.Rows.Count > 0)
                    {
                        this.DataLazyUpdate_TransClientToServer(e, MMBOMDoorHeaderParm, "LastUpdateTimeStamp");
                    }
                }

                if (CurrentMMBOMDoorSNFormula != null)
                {
                    if (CurrentMMBOMDoorSNFormula.Rows.Count > 0)
                    {
                        this.DataLazyUpdate_TransClientToServer(e, MMBOMDoorSNFormula, "LastUpdateTimeStamp");
                    }
                }

                if (CurrentMMBOMDoorParmValueLimit != null)
                {
                    if (CurrentMMBOMDoorParmValueLimit.Rows.Count > 0)
                    {
                        this.DataLazyUpdate_TransClientToServer(e, MMBOMDoorParmValueLimit, "LastUpdateTimeStamp");
                    }
                }

                // Formula tables follow the door BOM tables; the order of these blocks is the
                // order in which the writes run inside the transaction.
                if (CurrentWPFormula != null)
                {
                    if (CurrentWPFormula.Rows.Count > 0)
                    {
                        this.DataLazyUpdate_TransClientToServer(e, WPFormula, "LastUpdateTimeStamp");
                    }
                }

                if (CurrentWPFormulaSingleCondition != null)
                {
                    if (CurrentWPFormulaSingleCondition.Rows.Count > 0)
                    {
                        this.DataLazyUpdate_TransClientToServer(e, WPFormulaSingleCondition, "LastUpdateTimeStamp");
                    }
                }

                if (CurrentWPFormulaMoreCondition != null)
                {
                    if (CurrentWPFormulaMoreCondition.Rows.Count > 0)
                    {
                        this.DataLazyUpdate_TransClientToServer(e, WPFormulaMoreCondition, "LastUpdateTimeStamp");
                    }
                }

                if (CurrentWPFormulaMoreVariableHeader != null)
                {
                    if (CurrentWPFormulaMoreVariableHeader.Rows.Count > 0)
                    {
                        this.DataLazyUpdate_TransClientToServer(e, WPFormulaMoreVariableHeader, "LastUpdateTimeStamp");
                    }
                }

                if (CurrentWPFormulaMoreVariableDetail != null)
                {
                    if (CurrentWPFormulaMoreVariableDetail.Rows.Count > 0)
                    {
                        this.DataLazyUpdate_TransClientToServer(e, WPFormulaMoreVariableDetail, "LastUpdateTimeStamp");
                    }
                }

                if (CurrentBDNCodeClass != null)
                {
                    if (CurrentBDNCodeClass.Rows.Count > 0)
                    {
                        this.DataLazyUpdate_TransClientToServer(e, BDNCodeClass, "LastUpdateTimeStamp");
                    }
                }

                if (CurrentMMBOMDoorParm != null)
                {
                    if (CurrentMMBOMDoorParm.Rows.Count > 0)
                    {
                        this.DataLazyUpdate_TransClientToServer(e, MMBOMDoorParm, "LastUpdateTimeStamp");
                    }
                }
            });
            #endregion

            //更新
            DBHelper.ExecInTrans(args, iDBExecInTrans);

            // The merge runs after ExecInTrans returns, so pairs reach the caller's map only if
            // that call did not throw. A key already present keeps its earlier value: merging
            // {7→21, 8→22} into {7→20} gives {7→20, 8→22}.
            foreach (KeyValuePair<long, long> picPair in dicNCodeAccessory)
            {
                if (((Dictionary<long, long>)NCodePicHasDeal.Value).ContainsKey(picPair.Key)) continue;
                ((Dictionary<long, long>)NCodePicHasDeal.Value).Add(picPair.Key, picPair.Value);
            }
        }
        #endregion

        #region 更新（图片）
        /// <summary>
        /// 按新图片编号更新图片记录，服务器上没有则插入，有则修改
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DealNCodePic(DALExecuteArgs e, DataTable CurrentBDAccessory4NCode, Dictionary<long, long> NCodePicHasDeal)
        {
            // With no accessory table there are no picture rows to match, so the method returns
            // before any server call.
            if (CurrentBDAccessory4NCode == null)
            {
                return;
            }

            // Each key is an old accessory bill ID and its value the new ID the picture record
            // must carry on the server.
            foreach (long picBigID in NCodePicHasDeal.Keys)
            {
                long newBillID = NCodePicHasDeal[picBigID];
                // The filter matches local rows whose AccessoryBillID equals the old key; a key
                // with no local row is skipped, and when several rows match only the first is
                // synced.
                DataRow[] ar = CurrentBDAccessory4NCode.Select("AccessoryBillID=" + picBigID);
                if (ar.Length == 0) continue;

                DataRow dr = ar[0];

                // The new ID is written into the local DataRow itself, so the row is inserted or
                // updated under it and a later lookup by the old ID no longer finds it. For
                // example, entry 5→12 turns the row with AccessoryBillID 5 into 12.
                dr["AccessoryBillID"] = newBillID;

                //检查目标服务器上是否有该照片记录，如果没有则插入，有则修改
                if (drb.ExistsData(e, new t_nDesc("BDAccessory"), new t_nDesc("AccessoryBillID=" + newBillID)) == null)
                {
                    // A null result from ExistsData is taken as no server row carrying the new ID,
                    // which leads to an insert with identity insert off and AccessoryBillID as the
                    // key column.
                    long defId = 0L;
                    this.DataRowInsert_ClientToServer(e, dr, "BDAccessory", false, "AccessoryBillID", out defId);
                    // defId stays 0 when the insert returns no new key; the exception stops the
                    // loop and propagates to whatever runs this method with e.
                    if (defId == 0L)
                        throw (new System.Exception("图片更新失败"));
                }
                else
                {
                    // An existing server row is updated in place, matched on AccessoryBillID equal
                    // to the new ID, using the values of the remapped local row.
                    this.DataRowUpdate_ClientToServer(e, dr, "BDAccessory", "AccessoryBillID", newBillID);
                }
            }
        }
        #endregion

        #region 从服务器更新门型（传入整单）

        /// <summary>
        /// 从服务器更新门型
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WPFactorySeries_UpdateFromServer(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID CurrentItemNCodeID, t_BigID CurrentFactorySeriesID, t_nDesc CurrentFactorySeriesName,
            t_Table WPFactorySeries, t_Table WPFactorySeriesLevel, t_Table WPFactorySeriesBindDetail, t_Table WPFactorySeriesParmValue, t_Table WPFactorySeriesMaterial,
            t_Table WPFactorySeriesStruct, t_Table WPFactorySeriesStructDetail, t_Table WPFactorySeriesDefaultStruct, t_Table WPFactoryMaterialParmValue, t_Table WPFactorySeriesUnitConfig,
            t_Table WPFactorySeriesForbidUnit, t_Table WPFactorySeriesForbidCustomUnit, t_Table WPFactorySeriesSpecialUnit, t_Table WPFactoryGlassFormula,
            t_Table MMItemBase, t_Table ItemBDNCode, t_Table MMBOMDoorHeader, t_Table MMBOMDoorDetail, t_Table MMBOMDoorHeaderParm, t_Table MMBOMDoorSNFormula, t_Table MMBOMDoorParmValueLimit,
            t_Table WPFormula, t_Table WPFormulaSingleCondition, t_Table WPFormulaMoreCondition, t_Table WPFormulaMoreVariableHeader, t_Table WPFormulaMoreVariableDetail, t_Table BDNCodeClass,
            t_Table MMBOMDoorParm, t_Table AllMMItemBase, t_Table AllBDNCode, t_Table BDAccessory4NCode, t_DTSmall UpdateTime)
        {
            #region 工厂系列数据表
            DataRow WPFactorySeriesRow = null;
            if (((DataTable)WPFactorySeries.Value).Rows.Count > 0)
            {
                WPFactorySeriesRow = ((DataTable)WPFactorySeries.Value).Rows[0];
            }

            Dictionary<long, long> directHasDealWPFactorySeriesNCode = new Dictionary<long, long>();
            DataTable CurrentBDAccessory4NCode = (DataTable)BDAccessory4NCode.Value;
            List<long> directHasDealPic = new List<long>();
            t_Object NCodePicHasDeal = new t_Object(directHasDealWPFactorySeriesNCode);
            #endregion

            #region 开启事务，依次更新料号门框单头、料号门框单身、料号门框参数表头及工厂系列等表格
            //开启事务，更新需要更新的表数据
            DBHelper.ExecInTransDelegate iDBExecInTrans = new DBHelper.ExecInTransDelegate(delegate(DALExecuteArgs e)
            {
                // Value is tested before the cast and the Rows access, so a wrapper holding no
                // table is skipped; each door and formula table below gets the same null and
                // row-count guard.
                if (MMBOMDoorHeader.Value != null)
                {
                    if (((DataTable)MMBOMDoorHeader.Value).Rows.Count > 0)
                    {
                        // These door BOM and formula tables are written first and with the
                        // LastUpdateTimeStamp column, matching what
                        // MMBOMDoorHeader_UpdateFromServer does for the same tables.
                        this.DataLazyUpdate_TransClientToServer(e, MMBOMDoorHeader, "LastUpdateTimeStamp");
                    }
                }

                if (MMBOMDoorDetail.Value != null)
                {
                    if (((DataTable)MMBOMDoorDetail.Value).Rows.Count > 0)
                    {
                        this.DataLazyUpdate_TransClientToServer(e, MMBOMDoorDetail, "LastUpdateTimeStamp");
                    }
                }

                if (MMBOMDoorHeaderParm.Value != null)
                {
                    if (((DataTable)MMBOMDoorHeaderParm.Value).Rows.Count > 0)
                    {
                        this.DataLazyUpdate_TransClientToServer(e, MMBOMDoorHeaderParm, "LastUpdateTimeStamp");
                    }
                }

                if (MMBOMDoorSNFormula.Value != null)
                {
                    if (((DataTable)MMBOMDoorSNFormula.Value).Rows.Count > 0)
                    {
                        this.DataLazyUpdate_TransClientToServer(e, MMBOMDoorSNFormula, "LastUpdateTimeStamp");
                    }
                }

                if (MMBOMDoorParmValueLimit.Value != null)
                {
                    if (((DataTable)MMBOMDoorParmValueLimit.Value).Rows.Count > 0)
                    {
                        this.DataLazyUpdate_TransClientToServer(e, MMBOMDoorParmValueLimit, "LastUpdateTimeStamp");
                    }
                }

                if (WPFormula.Value != null)
                {
                    if (((DataTable)WPFormula.Value).Rows.Count > 0)
                    {
                        this.DataLazyUpdate_TransClientToServer(e, WPFormula, "LastUpdateTimeStamp");
                    }
                }

                if (WPFormulaSingleCondition.Value != null)
                {
                    if (((DataTable)WPFormulaSingleCondition.Value).Rows.Count > 0)
                    {
                        this.DataLazyUpdate_TransClientToServer(e, WPFormulaSingleCondition, "LastUpdateTimeStamp");
                    }
                }

                if (WPFormulaMoreCondition.Value != null)
                {
                    if (((DataTable)WPFormulaMoreCondition.Value).Rows.Count > 0)
                    {
                        this.DataLazyUpdate_TransClientToServer(e, WPFormulaMoreCondition, "LastUpdateTimeStamp");
                    }
                }

                if (WPFormulaMoreVariableHeader.Value != null)
                {
                    if (((DataTable)WPFormulaMoreVariableHeader.Value).Rows.Count > 0)
                    {
                        this.DataLazyUpdate_TransClientToServer(e, WPFormulaMoreVariableHeader, "LastUpdateTimeStamp");
                    }
                }

                if (WPFormulaMoreVariableDetail.Value != null)
                {
                    if (((DataTable)WPFormulaMoreVariableDetail.Value).Rows.Count > 0)
                    {
                        this.DataLazyUpdate_TransClientToServer(e, WPFormulaMoreVariableDetail, "LastUpdateTimeStamp");
                    }
                }

                if (BDNCodeClass.Value != null)
                {
                    if (((DataTable)BDNCodeClass.Value).Rows.Count > 0)
                    {
                        this.DataLazyUpdate_TransClientToServer(e, BDNCodeClass, "LastUpdateTimeStamp");
                    }
                }

                if (MMBOMDoorParm.Value != null)
                {
                    if (((DataTable)MMBOMDoorParm.Value).Rows.Count > 0)
                    {
                        this.DataLazyUpdate_TransClientToServer(e, MMBOMDoorParm, "LastUpdateTimeStamp");
                    }
                }

                //更新工厂系列料号
                #region 工厂系列料号
                this.DataLazyUpdate_ClientToServer(e, WPFactorySeriesBindDetail);

                // The factory-series tables, starting with the bind-detail call just above, go
                // through DataLazyUpdate_ClientToServer with no timestamp column and no null or
                // row-count guard here. They run after all door and formula tables in the same
                // delegate.
                this.DataLazyUpdate_ClientToServer(e, WPFactorySeriesParmValue);

                this.DataLazyUpdate_ClientToServer(e, WPFactorySeriesMaterial);

                this.DataLazyUpdate_ClientToServer(e, WPFactorySeriesStruct);

                this.DataLazyUpdate_ClientToServer(e, WPFactorySeriesStructDetail);

                this.DataLazyUpdate_ClientToServer(e, WPFactorySeriesDefaultStruct);

                this.DataLazyUpdate_ClientToServer(e, WPFactoryMaterialParmValue);

                // WPFactorySeriesLevel is written after the parameter, material and structure
                // tables, not before them; these calls run strictly in the listed order.
                this.DataLazyUpdate_ClientToServer(e, WPFactorySeriesLevel);

                this.DataLazyUpdate_ClientToServer(e, WPFactoryGlassFormula);

                this.DataLazyUpdate_ClientToServer(e, WPFactorySeriesUnitConfig);

                this.DataLazyUpdate_ClientToServer(e, WPFactorySeriesForbidUnit);

                this.DataLazyUpdate_ClientToServer(e, WPFactorySeriesForbidCustomUnit);

                this.DataLazyUpdate_ClientToServer(e, WPFactorySeriesSpecialUnit);
                #endregion
            });

            //更新
            DBHelper.ExecInTrans(args, iDBExecInTrans);
            #endregion
        }
        #endregion

        /// <summary>
        /// 从客户端变化插入到服务器端
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DataRowInsert_ClientToServer(DALExecuteArgs e, DataRow iDataRow, string sTable, bool useIdentityInsert, string pkey, out long defID)
        {
            // defID starts at 0, so any path that does not run the insert or gets no key back
            // reports 0, which DealNCodePic treats as a failed insert.
            defID = 0L;

            //服务器端表的列信息
            DataView dvColumns = new DataView((DataTable)drb.GetTableColumns(e, new t_nDesc(sTable)));

            #region 循环拼写Insert语句
            //循环遍历要插入的DataRow，拼接成动态SQL语句，直接插入数据
            StringBuilder batchSql = new StringBuilder();
            StringBuilder insertfeilds = new StringBuilder();
            StringBuilder insertvalues = new StringBuilder();
            for (int incri = 0; incri < iDataRow.Table.Columns.Count; incri++)
            {
                string fieldStrLog = iDataRow.Table.Columns[incri].ColumnName;
                // Server columns are looked up by name through a DataView row filter, with any
                // single quote in the name doubled so the filter expression stays valid. Client
                // columns the server table lacks are left out of the statement entirely.
                dvColumns.RowFilter = "ColumnName='" + fieldStrLog.Replace("'", "''") + "'";
                if (dvColumns.Count == 0)
                {
                    continue;
                }
                // When colstat is 1, the key column (compared case-insensitively) is always
                // omitted, even with useIdentityInsert true. For BDAccessory every such flagged
                // column is omitted, so the server fills those values.
                if (Convert.ToInt32(dvColumns[0]["colstat"]) == 1)
                {
                    //标识列
                    if (fieldStrLog.ToUpper() == pkey.ToUpper())
                    {
                        continue;
                    }
                    if (sTable == "BDAccessory")
                    {
                        continue;
                    }
                }

                // A comma is added only when the builder already holds text. Every column that
                // reaches this point appends exactly one name and one value, which keeps the field
                // and value lists aligned one to one.
                if (insertfeilds.ToString() != "")
                {
                    insertfeilds.Append(",");
                }
                insertfeilds.Append(fieldStrLog);
                if (insertvalues.ToString() != "")
                {
                    insertvalues.Append(",");
                }

                Type columnType = iDataRow.Table.Columns[incri].DataType;
                // Non-null strings and dates are trimmed, have single quotes doubled and are
                // wrapped in quotes: a value " O'Neil " is written as 'O''Neil'.
                if ((columnType == typeof(DateTime) || columnType == typeof(string)) && iDataRow[fieldStrLog] != System.DBNull.Value)
                {
                    string strtmp = iDataRow[fieldStrLog].ToString().Trim();
                    strtmp = strtmp.Replace("'", "''");
                    insertvalues.Append("'" + strtmp + "'");
                }
                else if (columnType == typeof(byte[]))
                {
                    // Binary data becomes a hex literal with two digits per byte, so bytes 10 and
                    // 255 give 0x0AFF. A DBNull value fails the as-cast and writes null, while an
                    // empty array gives a bare 0x.
                    byte[] vbyte = iDataRow[fieldStrLog] as byte[];
                    StringBuilder sb = new StringBuilder();
                    if (vbyte != null)
                    {
                        for (int i = 0; i < vbyte.Length; i++)
                        {
                            byte bv = vbyte[i];
                            sb.Append(bv.ToString("X2"));
                        }
                        insertvalues.Append("0x" + sb.ToString());
                    }
                    else
                    {
                        insertvalues.Append("null");
                    }
                }
                else if (iDataRow[fieldStrLog] != System.DBNull.Value)
                {
                    // Only the CLR numeric types listed in IsNumericColumnType are written without
                    // quotes. Any other non-null type, such as bool or Guid, is quoted as text, so
                    // true becomes 'True'.
                    if (IsNumericColumnType(columnType))
                    {
                        insertvalues.Append(iDataRow[fieldStrLog].ToString().Trim());
                    }
                    else
                    {
                        string strtmp = iDataRow[fieldStrLog].ToString().Trim();
                        strtmp = strtmp.Replace("'", "''");
                        insertvalues.Append("'" + strtmp + "'");
                    }
                }
                else
                {
                    // DBNull in any string, date or other non-binary column writes the SQL keyword
                    // null.
                    insertvalues.Append("null");
                }
            }

            // With useIdentityInsert, the insert is wrapped in SET IDENTITY_INSERT on and off for
            // the same table, all within one batch string sent in a single call.
            if (useIdentityInsert)
            {
                batchSql.Append("set IDENTITY_INSERT " + sTable + " on ");
            }
            batchSql.Append("insert " + sTable + "(" + insertfeilds.ToString() + ")");
            batchSql.Append("values (" + insertvalues.ToString() + ")");
            if (useIdentityInsert)
            {
                batchSql.Append("set IDENTITY_INSERT " + sTable + " off ");
            }
            #endregion

            #region 执行动态SQL插入语句
            // The batch is sent only when pkey is non-empty; with an empty pkey the statement is
            // built but not run, and defID stays 0. TableCommonInsert returns the new key through
            // the ref t_BigID, and defID takes it only when that value is not null.
            if (pkey != "")
            {
                t_BigID newID = default(t_BigID);
                drb.TableCommonInsert(e, new t_BigDesc(batchSql.ToString()), ref newID);
                long? newIDValue = newID.Value;
                if (newIDValue.HasValue)
                {
                    defID = newIDValue.Value;
                }
            }
            #endregion
        }

        /// <summary>
        /// Decides which CLR column types are emitted as bare numbers. char, bool, Guid and any
        /// type not listed here fall through to the quoted-text branch of the insert builder.
        /// </summary>
        private static bool IsNumericColumnType(Type t)
        {
            return t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(byte)
                || t == typeof(sbyte) || t == typeof(uint) || t == typeof(ulong) || t == typeof(ushort)
                || t == typeof(decimal) || t == typeof(double) || t == typeof(float);
        }

        #endregion
    }
}
