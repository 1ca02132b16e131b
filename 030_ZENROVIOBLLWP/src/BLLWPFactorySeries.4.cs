/*
 * Copies code, item, BOM parameter and code-class rows from DataTables into the database, either
 * matching rows that already exist or inserting new ones. The work goes through DAL helpers on
 * drb, and drq is the shared step that builds and runs an UPDATE from any DataRow. dru resolves a
 * BDNCode row and its parents recursively and returns the database NCodeItemID. drt uses those ids
 * to rewrite an item row before it updates or inserts MMItemBase. drw walks rows with ShowType 90
 * and gives each matched or newly inserted class id, with the matching classTable rows, to drx
 * along with the shared idMap.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using ZENROVIO.IBLLWP;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALWP;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLWP
{
    public partial class BLLWPFactorySeries : ZENROVIO.BLLCommon.BLLObjectBase, IBLLWPFactorySeries
    {
        /// <summary>
        /// Doubles each single quote so the text can sit inside a quoted SQL literal, for example
        /// it's becomes it''s; null passes through as null.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Only integer, floating-point and decimal type codes count as numeric, so Boolean and
        /// Char values end up quoted; value must not be null because GetType is called on it.
        /// </summary>
        private static bool IsNumericValue(object value)
        {
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Builds an UPDATE of tableName that sets every column of row that the table description
        /// lists, leaving out columns whose colstat is 1 and the key column, then runs it through
        /// TableCommonInsert with the key in the WHERE clause.
        /// </summary>
        private void drq(DALExecuteArgs e, DataRow row, string tableName, string keyColumn, long keyValue)
        {
            DataView columnView = new DataView((DataTable)dvj(drb, e, new t_nDesc(tableName)));
            StringBuilder sql = new StringBuilder();
            StringBuilder setList = new StringBuilder();
            // The column view is refiltered on each pass, so only columns that exist in the
            // database table survive the first check.
            int columnCount = dsx(dtf(dvk(row)));
            for (int index = 0; index < columnCount; index++)
            {
                string columnName = (string)dti(dvl(dtf(dvk(row)), index));
                dvm(columnView, dtl("ColumnName='", EscapeSqlText(columnName), "'"));
                if (dvn(columnView) == 0)
                    continue;
                if (dtr(dvp(dvo(columnView, 0), "colstat")) == 1)
                    continue;
                if (dvr(dvq(columnName), dvq(keyColumn)))
                    continue;
                // A comma goes in before every entry except the first, so the set list stays a
                // plain comma-separated list.
                if (dvs(setList.ToString(), ""))
                    dvt(setList, ",");

                // Values of DateTime and string columns are always written as quoted text, even
                // when the value is DBNull, because this branch is taken before the null check.
                if (dvv(dvu(dvl(dtf(dvk(row)), index)), due(typeof(DateTime).TypeHandle))
                    || dvv(dvu(dvl(dtf(dvk(row)), index)), due(typeof(string).TypeHandle)))
                {
                    string value = (string)dta(dsz(row, columnName).ToString(), new char[0]);
                    value = (string)dvw(value, "'", "''");
                    dvt(setList, dvz(columnName, "='", value, "'"));
                }
                else if (dvv(dvu(dvl(dtf(dvk(row)), index)), due(typeof(byte[]).TypeHandle)))
                {
                    // Byte arrays become a hex literal, for example bytes 0x0A and 0xFF give
                    // col=0x0AFF; a value that is not a byte array, such as DBNull, is written as
                    // null.
                    byte[] bytes = dsz(row, columnName) as byte[];
                    if (bytes == null)
                    {
                        dvt(setList, dtv(columnName, "=null"));
                    }
                    else
                    {
                        StringBuilder hex = new StringBuilder();
                        for (int position = 0; position < bytes.Length; position++)
                        {
                            byte current = bytes[position];
                            dvt(hex, current.ToString("X2"));
                        }
                        dvt(setList, dtl(columnName, "=0x", hex.ToString()));
                    }
                }
                else if (dsz(row, columnName) != (object)DBNull.Value)
                {
                    object cell = dsz(row, columnName);
                    string text = (string)dta(cell.ToString(), new char[0]);
                    // For other column types the runtime type of the value decides between a bare
                    // number and a quoted, escaped string.
                    if (IsNumericValue(cell))
                        dvt(setList, dtl(columnName, "=", text));
                    else
                        dvt(setList, dvz(columnName, "='", EscapeSqlText(text), "'"));
                }
                else
                {
                    dvt(setList, dtv(columnName, "=null"));
                }
            }

            // The same dvs test used for the comma step guards execution, so nothing runs unless
            // both the key column and the set list pass it.
            if (!dvs(keyColumn, ""))
                return;
            if (!dvs(setList.ToString(), ""))
                return;
            dvx(sql, dvz("update ", tableName, " set ", setList.ToString()));
            dvx(sql, dvz("where ", keyColumn, "=", keyValue.ToString()));
            t_BigID result = default(t_BigID);
            drb.TableCommonInsert(e, new t_BigDesc(sql.ToString()), ref result);
        }

        /// <summary>
        /// Copies NCode, NCodeName and NCodeNameFull from the BDNCode row into every MMItemBase row
        /// that points at that code item, so items keep up after a code is renamed.
        /// </summary>
        private void drr(DALExecuteArgs e, long codeItemId)
        {
            string s = @"
Update m
set m.NCode=nc.NCode,
    m.NCodeName=nc.NCodeName,
    m.NCodeNameFull=nc.NCodeNameFull
from MMItemBase m ,BDNCode nc
where m.NCodeItemID=nc.NCodeItemID and nc.NCodeItemID={0}
";
            s = (string)dwa(s, (object)codeItemId);
            t_BigID result = default(t_BigID);
            drb.TableCommonInsert(e, new t_BigDesc(s.ToString()), ref result);
        }

        /// <summary>
        /// Resolves a leaf code of class 1025. An existing class-1025 code with the same name is
        /// reused. Otherwise the row is inserted without a parent, and the new id is returned. It
        /// returns 0 when itemId is not in codeTable.
        /// </summary>
        private long drs(DALExecuteArgs e, DataTable codeTable, long itemId)
        {
            long result = 0L;
            DataRow[] rows = (DataRow[])dwc(codeTable, dwb("NCodeIsLeaf = 1 and NCodeClassID=1025 and NCodeItemID=", (object)itemId));
            if (rows.Length == 0)
                return result;

            DataRow row = rows[0];
            string codeName = (string)dta(dsz(row, "NCodeName").ToString(), new char[0]);
            string code = (string)dta(dsz(row, "NCode").ToString(), new char[0]);
            DataRow sameName = (DataRow)dwd(drb, e, new t_nDesc("BDNCode"), new t_nDesc((string)dtl("NCodeClassID=1025 and NCodeName='", EscapeSqlText(codeName), "'")));
            if (sameName != null)
            {
                result = dtt(dsz(sameName, "NCodeItemID"));
                return result;
            }

            // The parent is cleared before insertion, so the new row is stored without any link to
            // a parent.
            duj(row, "ParentNCodeItemID", DBNull.Value);
            // Any existing row with the same NCode, whatever its class, blocks the insert, and the
            // exception message includes that row's name and the code.
            DataRow sameCode = (DataRow)dwd(drb, e, new t_nDesc("BDNCode"), new t_nDesc((string)dtl("NCode='", EscapeSqlText(code), "'")));
            if (sameCode != null)
            {
                string existingName = (string)dwe(dsz(sameCode, "NCodeName").ToString());
                throw new Exception((string)dtb("更新失败", existingName, code));
            }

            long newId;
            drp(e, row, "BDNCode", false, "NCodeItemID", out newId);
            if (newId == 0L)
                throw new Exception("更新失败");
            result = newId;
            return result;
        }

        /// <summary>
        /// Maps an item row onto database ids. Both the item's own code and its series code go
        /// through dru, and the row's NCodeItemID and MeterialSeriesNCodeID are overwritten before
        /// MMItemBase is updated or inserted.
        /// </summary>
        private long drt(DALExecuteArgs e, DataTable itemTable, DataTable codeTable, long itemId)
        {
            object items = dvh(itemTable);
            DataTable codes = (DataTable)dvh(codeTable);
            long codeItemId = 0L;
            // Returns 0 when the item is not in itemTable; nothing is written in that case.
            DataRow[] rows = (DataRow[])dwc(items, dwb("NCodeItemID=", (object)itemId));
            if (rows.Length == 0)
                return codeItemId;

            DataRow row = rows[0];
            long seriesId = dtt(dsz(row, "MeterialSeriesNCodeID"));
            long seriesCodeItemId = dru(e, codes, seriesId);
            codeItemId = dru(e, codes, itemId);
            if (dwd(drb, e, new t_nDesc("MMItemBase"), new t_nDesc((string)dwb("NCodeItemID=", (object)codeItemId))) != null)
            {
                duj(row, "NCodeItemID", (object)codeItemId);
                duj(row, "MeterialSeriesNCodeID", (object)seriesCodeItemId);
                drq(e, row, "MMItemBase", "NCodeItemID", codeItemId);
            }
            else
            {
                duj(row, "NCodeItemID", (object)codeItemId);
                duj(row, "MeterialSeriesNCodeID", (object)seriesCodeItemId);
                long insertedId;
                drp(e, row, "MMItemBase", false, "NCodeItemID", out insertedId);
            }
            return codeItemId;
        }

        /// <summary>
        /// Returns the database NCodeItemID for a code row, matching first on code, name and class
        /// through dwf, and otherwise inserting the row after resolving its parent chain
        /// recursively.
        /// </summary>
        private long dru(DALExecuteArgs e, DataTable codeTable, long itemId)
        {
            long codeItemId = 0L;
            DataRow[] rows = (DataRow[])dwc(codeTable, dwb("NCodeItemID=", (object)itemId));
            if (rows.Length == 0)
                return codeItemId;

            DataRow row = rows[0];
            string code = (string)dta(dsz(row, "NCode").ToString(), new char[0]);
            string codeName = (string)dta(dsz(row, "NCodeName").ToString(), new char[0]);
            int classId = duu(dsz(row, "NCodeClassID"));
            long parentId = dsz(row, "ParentNCodeItemID") == (object)DBNull.Value ? 0L : dtt(dsz(row, "ParentNCodeItemID"));
            DataRow existing = (DataRow)dwf(drb, e, new t_nDesc(code), new t_nDesc(codeName), new t_ID(new int?(classId)));
            if (existing != null)
            {
                codeItemId = dtt(dsz(existing, "NCodeItemID"));
                // A match whose code and name both pass the equality check is reused as is;
                // otherwise the code is renamed so it is unique, and the stored row and dependent
                // items are updated.
                if (!dvs(dwe(dsz(row, "NCode").ToString()), dwe(dsz(existing, "NCode").ToString()))
                    && !dvs(dwe(dsz(row, "NCodeName").ToString()), dwe(dsz(existing, "NCodeName").ToString())))
                    return codeItemId;

                string baseCode = (string)dta(dsz(row, "NCode").ToString(), new char[0]);
                int suffix = 1;
                string newCode = baseCode;
                // The first candidate is the base code itself, then suffixes 1, 2 and so on are
                // appended, for example A01, then A011, then A012, until dwg reports the code free
                // for class 3.
                while (dwg(drb, e, new t_nDesc(newCode), new t_ID(new int?(3))))
                {
                    newCode = (string)dwb(baseCode, (object)suffix);
                    suffix++;
                }
                duj(row, "NCode", newCode);
                drq(e, row, "BDNCode", "NCodeItemID", codeItemId);
                drr(e, codeItemId);
                return codeItemId;
            }

            // The parent is resolved before the insert, so a new row always refers to the parent's
            // database id; if resolution gives 0, the original ParentNCodeItemID is kept.
            if (parentId > 0L)
                codeItemId = dru(e, codeTable, parentId);
            if (codeItemId > 0L)
                duj(row, "ParentNCodeItemID", (object)codeItemId);

            long newId;
            drp(e, row, "BDNCode", false, "NCodeItemID", out newId);
            if (newId == 0L)
                throw new Exception("更新失败");
            codeItemId = newId;
            return codeItemId;
        }

        /// <summary>
        /// Matches a BOM door parameter by BOMParmCode. An existing row is updated from the source
        /// row and its id returned. A new row is inserted, then updated again with a ColumnName
        /// rebuilt from the first 11 characters that dwh takes plus the new id.
        /// </summary>
        private long drv(DALExecuteArgs e, DataTable sourceTable, DataTable codeTable, DataTable parmTable, long parmId)
        {
            object parms = dvh(parmTable);
            long result = 0L;
            DataRow[] rows = (DataRow[])dwc(parms, dwb("BOMDoorParmID=", (object)parmId));
            if (rows.Length == 0)
                return result;

            DataRow row = rows[0];
            string parmCode = (string)dta(dsz(row, "BOMParmCode").ToString(), new char[0]);
            DataRow existing = (DataRow)dwd(drb, e, new t_nDesc("MMBOMDoorParm"), new t_nDesc((string)dtl("BOMParmCode='", EscapeSqlText(parmCode), "'")));
            if (existing != null)
            {
                result = dtt(dsz(existing, "BOMDoorParmID"));
                drq(e, row, "MMBOMDoorParm", "BOMDoorParmID", result);
                return result;
            }

            long newId;
            drp(e, row, "MMBOMDoorParm", false, "BOMDoorParmID", out newId);
            if (newId == 0L)
                throw new Exception("更新失败");
            string columnPrefix = (string)dwh(dsz(row, "ColumnName").ToString(), 0, 11);
            duj(row, "ColumnName", dtv(columnPrefix, newId.ToString()));
            drq(e, row, "MMBOMDoorParm", "BOMDoorParmID", newId);
            result = newId;
            return result;
        }

        /// <summary>
        /// Processes only rows with ShowType 90. A class matched by name reuses the existing id. A
        /// user-defined class with no match is inserted under the first free NCodeClassID at or
        /// above its old id, so an old id of 1030 that is taken becomes 1031 if 1031 is free. A
        /// class that is neither matched nor user-defined is skipped.
        /// </summary>
        private void drw(DALExecuteArgs e, DataTable sourceTable, DataTable codeTable, DataTable classTable, ref Dictionary<long, long> idMap)
        {
            dvh(sourceTable);
            long classId = 0L;
            DataRow[] rows = (DataRow[])dwc(sourceTable, "ShowType=90");
            for (int index = 0; index < rows.Length; index++)
            {
                DataRow row = rows[index];
                string className = dsz(row, "NCodeCLassName").ToString();
                long oldClassId = dtt(dsz(row, "NCodeClassID"));
                bool isUserDefined = duv(dsz(row, "ClassIsUserDefine"));
                DataRow existing = (DataRow)dwd(drb, e, new t_nDesc("BDNCodeClass"), new t_nDesc((string)dtl("NCodeClassName='", EscapeSqlText(className), "'")));
                if (existing == null & isUserDefined)
                {
                    long newClassId = oldClassId;
                    while (dwd(drb, e, new t_nDesc("BDNCodeClass"), new t_nDesc((string)dwb(" NCodeClassID=", (object)newClassId))) != null)
                        newClassId++;
                    duj(row, "NCodeClassID", (object)newClassId);
                    long insertedId;
                    drp(e, row, "BDNCodeClass", false, "NCodeClassID", out insertedId);
                    // The classTable view is filtered to the old class id so drx receives only
                    // that class's rows, keyed to the id the class now has in the database.
                    dvm(dwi(classTable), dwb("NCodeClassID=", (object)oldClassId));
                    drx(e, (DataTable)dwj(dwi(classTable)), newClassId, 0L, ref idMap);
                }
                else if (existing != null)
                {
                    classId = dtt(dsz(existing, "NCodeClassID"));
                    dvm(dwi(classTable), dwb("NCodeClassID=", (object)oldClassId));
                    drx(e, (DataTable)dwj(dwi(classTable)), classId, 0L, ref idMap);
                }
            }
        }
    }
}
