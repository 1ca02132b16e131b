/*
 * Builds and fills the dependent rows of outer-order combination items: it reads item ids from an
 * item table, looks up item-master, unit and BOM data through ClientExcuteSQL, and appends derived
 * rows to a second table. Every source row gets a group number in its InputIndex column, and each
 * row derived from it carries the same number, which is what RemoveRowsByInputIndex later matches
 * on to drop a group from a grid. ExpandCombinationRows and BuildDisconnectItemRows both split
 * ItemAttrib4 with SplitTwoParts and derive quantities with RecalculateRow. LoadBomRouteRows
 * imports BOM lines per header and can attach route data and procedure text. The remaining methods
 * price a route through a stored procedure or compute quantities from the other direction.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using ZalveZa.PageCommon;
using ClientExcuteSQL = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL;

namespace ZalveZa.PT.OuterOrder
{
    /// <summary>
    /// Holds only static helpers, so no state is shared between calls; all data passes through the
    /// DataTable, DataRow and grid arguments.
    /// </summary>
    public class PTOuterOrderDetail4CombinationHelper
    {
        /// <summary>
        /// Drops every grid row whose bound DataRowView has an InputIndex equal to inputIndex. Rows
        /// with no bound DataRowView, such as an unbound placeholder row, and rows whose InputIndex
        /// is DBNull are kept. The argument is cast to DataGridView, so any other type throws
        /// InvalidCastException.
        /// </summary>
        internal static void RemoveRowsByInputIndex(object dgv, int inputIndex)
        {
            DataGridView grid = (DataGridView)dgv;
            // Walks from the last row to the first, so removing a row only shifts rows that have
            // already been visited.
            for (int index = grid.Rows.Count - 1; index >= 0; index--)
            {
                DataGridViewRow gridRow = grid.Rows[index];
                DataRowView curRow = gridRow.DataBoundItem as DataRowView;
                // The DBNull check comes before Convert.ToInt32, so rows with no group number are
                // kept and are never converted.
                if (curRow != null && curRow["InputIndex"] != DBNull.Value
                    && Convert.ToInt32(curRow["InputIndex"]) == inputIndex)
                {
                    grid.Rows.Remove(gridRow);
                }
            }
        }

        /// <summary>
        /// For each live item row with an ItemNCodeID, assigns the next group number and appends up
        /// to two rows to dtDisconnectItem, one per component column (MSItem, MBItem) found on the
        /// item master. Example: startInputIndex 5 and three rows where the second has a null
        /// ItemNCodeID gives numbers 5 and 7? No: skipped rows do not consume a number, so the
        /// first and third rows get 5 and 6. A row whose id is not found by the query still
        /// consumes a number.
        /// </summary>
        internal static void ExpandCombinationRows(int startInputIndex, ref DataTable dtItem, ref DataTable dtDisconnectItem)
        {
            // When either table is missing, both ref arguments come back null, so the caller sees
            // no partial result.
            if (dtItem == null || dtDisconnectItem == null)
            {
                dtItem = null;
                dtDisconnectItem = null;
                return;
            }

            // Seeded with "0" so the IN list is never empty: with no ids the clause reads "in
            // (0)", with ids 12 and 40 it reads "in (0,12,40)".
            StringBuilder sbItemNCodeID = new StringBuilder("0");
            foreach (DataRow currentRow in dtItem.Rows)
            {
                // Reading a field of a Deleted DataRow throws, so deleted rows are skipped before
                // ItemNCodeID is touched.
                if (currentRow.RowState == DataRowState.Deleted)
                    continue;
                if (currentRow["ItemNCodeID"] == DBNull.Value)
                    continue;

                sbItemNCodeID.AppendFormat(",{0}", Convert.ToInt64(currentRow["ItemNCodeID"]));
            }

            #region 取出原料主物料档案数据

            // Each prefix is used three ways: as part of a column name on dbo.MMItemBase
            // (MSItemNCodeID, MBItemNCodeID), as the alias of the joined item row, and as the
            // start of every output column for that component.
            string[] itemTypeArray = new string[] { "MSItem", "MBItem" }; //取零星材料主物料、辅料主物料
            StringBuilder sbSelect = new StringBuilder("select d.NCodeItemID ");
            StringBuilder sbFrom = new StringBuilder("from dbo.MMItemBase d");

            // Every output column starts with the prefix in {0}, so the copy loop further down can
            // strip it and find the matching column in dtDisconnectItem. Example: MBItemSndUOM
            // becomes SndUOM. The first entry outputs the raw column MSItemNCodeID or
            // MBItemNCodeID, which the copy loop also strips, to NCodeID.
            string selectFormat = @"
		, d.{0}NCodeID, {0}.NCode as {0}ItemNCode, {0}.NCodeName as {0}ItemNCodeName,
		{0}g.UOMGroupBaseUOMID as {0}UOMID, {0}u.UOM as {0}UOM,
		{0}.UOMGroupID as {0}UOMGroupID,  {0}.ItemIsLockRate as {0}IsLockRate,
		{0}.SndUOMID as {0}SndUOMID, {0}u2.UOM as {0}SndUOM,
		{0}.StockBillUOMID as {0}StockBillUOMID, {0}u5.UOM as {0}StockBillUOM,

		{0}.UseItemAttrib1 as {0}UseItemAttrib1,
		{0}.UseItemAttrib2 as {0}UseItemAttrib2,
		{0}.UseItemAttrib3 as {0}UseItemAttrib3,
		{0}.UseItemAttrib4 as {0}UseItemAttrib4,
		{0}.UseItemAttrib5 as {0}UseItemAttrib5,
		{0}.UseItemAttrib6 as {0}UseItemAttrib6,
		
		isnull({0}.ItemSndUOMRate, {0}u2.ConvertRate) as {0}ItemSndUOMRate,
		{0}u2.ConvertRateFormula as {0}ConvertRateFormula, 
		{0}u2.ConvertRateDirect as {0}ConvertRateDirect, 
		{0}u2.ConvertRateType as {0}ConvertRateType,
		 
		{0}u5.ConvertRateDirect as {0}STConvertRateDirect, 
		{0}u5.ConvertRateType as {0}STConvertRateType, 
		{0}u5.ConvertRate as {0}StockBillUOMRate, 
		{0}u5.ConvertRateFormula as {0}STConvertRateFormula
";
            // Left joins keep the base item row even when a component or any of its units is
            // missing; a missing component then shows as a null prefix NCodeID column and is
            // skipped when rows are built.
            string joinFormat = @"
	left join dbo.MMItemBase {0} on d.{0}NCodeID = {0}.NCodeItemID
	left join dbo.MMUOMGroup {0}g on {0}.UOMGroupID = {0}g.UOMGroupID
	left join dbo.MMUOM {0}u on {0}g.UOMGroupBaseUOMID = {0}u.UOMID
	left join dbo.MMUOM {0}u2 on {0}.SndUOMID = {0}u2.UOMID
	left join dbo.MMUOM {0}u5 on {0}.StockBillUOMID = {0}u5.UOMID
";

            // After the loop the select list holds both column blocks and the from clause holds
            // both join sets, so a single query returns MSItem and MBItem data side by side on one
            // row per item.
            for (int i = 0; i < itemTypeArray.Length; i++)
            {
                sbSelect.AppendFormat(selectFormat, itemTypeArray[i]);
                sbFrom.AppendFormat(joinFormat, itemTypeArray[i]);
            }

            StringBuilder sbItemSQL = new StringBuilder();
            sbItemSQL.Append(sbSelect.ToString());
            sbItemSQL.Append(sbFrom.ToString());
            sbItemSQL.AppendFormat("where d.NCodeItemID in ({0})", sbItemNCodeID.ToString());

            // The result of ExecuteDirectSQL is cast to DataView; a result of any other non-null
            // type would throw here.
            DataView ItemDataView = (DataView)ClientExcuteSQL.ExecuteDirectSQL(sbItemSQL.ToString());
            #endregion

            // With no result the method returns before the second pass, so no InputIndex is
            // written and neither table has AcceptChanges called.
            if (ItemDataView == null || ItemDataView.Table == null)
                return;

            // Uses the same filter as the id-gathering loop, so only rows whose ids went into the
            // query are processed.
            foreach (DataRow itemRow in dtItem.Rows)
            {
                if (itemRow.RowState == DataRowState.Deleted || itemRow["ItemNCodeID"] == DBNull.Value)
                    continue;

                // The source row gets the same group number as the rows generated from it, which
                // lets the whole group be found or removed together.
                itemRow["InputIndex"] = startInputIndex;

                // A null SndOrderQty counts as 0; this value is copied to every generated row and
                // is the input RecalculateRow works from.
                decimal curRowSndOrderQty = itemRow["SndOrderQty"] == DBNull.Value ? 0 : Convert.ToDecimal(itemRow["SndOrderQty"]);
                decimal curRowItemAttrib1 = itemRow["ItemAttrib1"] == DBNull.Value ? 0 : Convert.ToDecimal(itemRow["ItemAttrib1"]);

                // The id is formatted straight into the filter expression; only the first matching
                // row is used.
                DataRow[] filterRowArray = ItemDataView.Table.Select(string.Format("NCodeItemID = {0}", itemRow["ItemNCodeID"]));
                if (filterRowArray.Length > 0)
                {
                    DataRow newRow = filterRowArray[0];

                    string itemleft, itemRight;
                    // DBNull.ToString() yields an empty string, so a null ItemAttrib4 gives two
                    // empty parts; the left part goes to the MSItem row and the right part to the
                    // MBItem row.
                    SplitTwoParts(itemRow["ItemAttrib4"].ToString().TrimEnd(), out itemleft, out itemRight);

                    DataColumnCollection newDataColumns = ItemDataView.Table.Columns;
                    DataColumnCollection dtDisconnectColumns = dtDisconnectItem.Columns;

                    for (int i = 0; i < itemTypeArray.Length; i++)
                    {
                        string itemNCodeFieldName = string.Format("{0}NCodeID", itemTypeArray[i]);
                        // Skips this prefix when the query has no such column or the item has no
                        // component of that kind, so each source row yields zero, one or two rows.
                        if (!newDataColumns.Contains(itemNCodeFieldName) || newRow[itemNCodeFieldName] == DBNull.Value)
                            continue;

                        #region 增加辅助料数据
                        // The row joins dtDisconnectItem before its fields are set, so the copy
                        // loop and RecalculateRow write to a row that is already in the table.
                        DataRow newInputRow = dtDisconnectItem.NewRow();
                        dtDisconnectItem.Rows.Add(newInputRow);

                        newInputRow["InputIndex"] = startInputIndex;
                        // ItemNCodeID takes the component's id, not the source item's id.
                        newInputRow["ItemNCodeID"] = newRow[itemNCodeFieldName];
                        newInputRow["SndOrderQty"] = curRowSndOrderQty;

                        // Copies every prefixed column whose stripped name exists in
                        // dtDisconnectItem. Columns of the other prefix fail the StartsWith test,
                        // because neither "MSItem" nor "MBItem" begins the other, and NCodeItemID
                        // has no prefix so it is never copied.
                        foreach (DataColumn col in newDataColumns)
                        {
                            string colName = col.ColumnName;
                            if (!colName.StartsWith(itemTypeArray[i]))
                                continue;

                            string fieldName = colName.Substring(itemTypeArray[i].Length);
                            if (!dtDisconnectColumns.Contains(fieldName))
                                continue;

                            newInputRow[fieldName] = newRow[colName];
                        }
                        // Commits the copied values so the row returns to Unchanged before the
                        // attribute edits below.
                        newInputRow.AcceptChanges();

                        // Copies ItemAttrib1 to ItemAttrib6 from the source row only when the
                        // component flags that attribute as used; attribute 4 is excluded because
                        // it gets a split part below. dtDisconnectItem must have all twelve
                        // ItemAttribN and UseItemAttribN columns, since indexing a missing column
                        // throws.
                        for (int index = 1; index <= 6; index++)
                        {
                            string itemAttrib1FieldName = string.Format("ItemAttrib{0}", index);
                            string useItemAttrib1FieldName = string.Format("UseItemAttrib{0}", index);
                            if (newInputRow[useItemAttrib1FieldName] != DBNull.Value
                                && Convert.ToBoolean(newInputRow[useItemAttrib1FieldName])
                                && index != 4)
                                newInputRow[itemAttrib1FieldName] = itemRow[itemAttrib1FieldName];
                        }
                        // True when the component uses attribute 4; only then does the split part
                        // of ItemAttrib4 get written.
                        bool curRowIsLockRate = newInputRow["UseItemAttrib4"] != DBNull.Value
                            && Convert.ToBoolean(newInputRow["UseItemAttrib4"]);

                        // MSItem rows are typed "A" and take the left part; MBItem rows are typed
                        // "B" and take the right part. Example: ItemAttrib4 "AoakBpine" gives
                        // "oak" on the A row and "pine" on the B row.
                        if (itemTypeArray[i] == "MSItem")
                        {
                            newInputRow["DisconnectType"] = "A";
                            if (curRowIsLockRate)
                                newInputRow["ItemAttrib4"] = itemleft;
                        }
                        else if (itemTypeArray[i] == "MBItem")
                        {
                            newInputRow["DisconnectType"] = "B";
                            if (curRowIsLockRate)
                                newInputRow["ItemAttrib4"] = itemRight;
                        }
                        else
                        {
                            newInputRow["DisconnectType"] = "O";
                            if (curRowIsLockRate)
                                newInputRow["ItemAttrib4"] = "黑色";
                        }
                        newInputRow.AcceptChanges();
                        // Derives OrderQty and CommonQty from the SndOrderQty copied above, using
                        // the unit data that came from the item master.
                        RecalculateRow(newInputRow);
                        #endregion
                    }
                }

                // Advances once per processed source row, whether or not a component matched, so
                // group numbers stay one-to-one with source rows.
                startInputIndex++;
            }
            // Commits the InputIndex values on the source rows and the new rows on the target,
            // leaving both tables with no pending changes.
            dtItem.AcceptChanges();
            dtDisconnectItem.AcceptChanges();
        }

        /// <summary>
        /// Same contract as ExpandCombinationRows, but the components come from
        /// dbo.WPDisconnectItem through seven child columns. A source row can therefore yield any
        /// number of rows, and each of these rows is fully built and recalculated before it is
        /// added to dtDisconnectItem.
        /// </summary>
        internal static void BuildDisconnectItemRows(int startInputIndex, ref DataTable dtItem, ref DataTable dtDisconnectItem)
        {
            if (dtItem == null || dtDisconnectItem == null)
            {
                dtItem = null;
                dtDisconnectItem = null;
                return;
            }

            string strItemNCodeID = string.Empty;
            foreach (DataRow currentRow in dtItem.Rows)
            {
                if (currentRow.RowState == DataRowState.Deleted)
                    continue;
                if (currentRow["ItemNCodeID"] == DBNull.Value)
                    continue;

                // Builds a plain comma list such as "12,40"; unlike ExpandCombinationRows there is
                // no leading 0, so an empty list is replaced with "0" when the query is formatted.
                strItemNCodeID = strItemNCodeID + (strItemNCodeID == "" ? "" : ",")
                    + Convert.ToInt64(currentRow["ItemNCodeID"]).ToString();
            }

            // Maps each dbo.WPDisconnectItem child column to a type letter: A and B rows take the
            // left or right part of ItemAttrib4, while J rows receive no part of it.
            Dictionary<string, string> disconnectFieldTypes = new Dictionary<string, string>();
            disconnectFieldTypes.Add("ChildAItemNCodeID", "A");
            disconnectFieldTypes.Add("ChildA2ItemNCodeID", "A");
            disconnectFieldTypes.Add("ChildBItemNCodeID", "B");
            disconnectFieldTypes.Add("Childb2ItemNCodeID", "B");
            disconnectFieldTypes.Add("Connect1ItemNCodeID", "J");
            disconnectFieldTypes.Add("Connect2ItemNCodeID", "J");
            disconnectFieldTypes.Add("Connect3ItemNCodeID", "J");

            // {0} becomes the type letter as a literal column, {1} the child column to join on,
            // and {2} the id list. The columns are aliased without a prefix so they match
            // dtDisconnectItem by name, and OrgItemNCodeID carries the source id so results can be
            // matched back to it.
            string itemSQLFormat = @"
select	d.ItemNCodeID as OrgItemNCodeID,
		MSItem.NCodeItemID as ItemNCodeID,
		MSItem.NCode as ItemNCode, MSItem.NCodeName as ItemNCodeName,
		MSItemg.UOMGroupBaseUOMID as UOMID, MSItemu.UOM,
		MSItem.UOMGroupID,  MSItem.ItemIsLockRate as IsLockRate,
		MSItem.SndUOMID, MSItemu2.UOM as SndUOM,
		MSItem.StockBillUOMID as StockBillUOMID, MSItemu5.UOM as StockBillUOM,
		MSItem.UseItemAttrib1 ,
		MSItem.UseItemAttrib2 ,
		MSItem.UseItemAttrib3 ,
		MSItem.UseItemAttrib4 ,
		MSItem.UseItemAttrib5 ,
		MSItem.UseItemAttrib6 ,		
		isnull(MSItem.ItemSndUOMRate, MSItemu2.ConvertRate) as ItemSndUOMRate,
		MSItemu2.ConvertRateFormula , 
		MSItemu2.ConvertRateDirect, 
		MSItemu2.ConvertRateType,		 
		MSItemu5.ConvertRateDirect as STConvertRateDirect, 
		MSItemu5.ConvertRateType as STConvertRateType, 
		MSItemu5.ConvertRate as StockBillUOMRate, 
		MSItemu5.ConvertRateFormula as STConvertRateFormula,
		'{0}' as DisconnectType
from dbo.WPDisconnectItem d
	left join dbo.MMItemBase MSItem on d.{1} = MSItem.NCodeItemID
	left join dbo.MMUOMGroup MSItemg on MSItem.UOMGroupID = MSItemg.UOMGroupID
	left join dbo.MMUOM MSItemu on MSItemg.UOMGroupBaseUOMID = MSItemu.UOMID
	left join dbo.MMUOM MSItemu2 on MSItem.SndUOMID = MSItemu2.UOMID
	left join dbo.MMUOM MSItemu5 on MSItem.StockBillUOMID = MSItemu5.UOMID
where d.ItemNCodeID in( {2} )
";

            StringBuilder sbItemSQL = new StringBuilder();
            // Produces one select block per child column, joined with "union all". Duplicates are
            // kept, so a child that is listed in two columns yields two rows.
            foreach (string fieldName in disconnectFieldTypes.Keys)
            {
                if (sbItemSQL.Length > 0)
                    sbItemSQL.AppendLine(" union all ");

                // An empty id list becomes "0" so every block keeps a valid IN clause.
                sbItemSQL.AppendFormat(itemSQLFormat, disconnectFieldTypes[fieldName], fieldName, strItemNCodeID == "" ? "0" : strItemNCodeID);
            }

            DataView ItemDataView = (DataView)ClientExcuteSQL.ExecuteDirectQuery(sbItemSQL.ToString());
            if (ItemDataView == null || ItemDataView.Table == null)
                return;

            DataColumnCollection newDataColumns = ItemDataView.Table.Columns;
            DataColumnCollection dtDisconnectColumns = dtDisconnectItem.Columns;

            foreach (DataRow itemRow in dtItem.Rows)
            {
                if (itemRow.RowState == DataRowState.Deleted || itemRow["ItemNCodeID"] == DBNull.Value)
                    continue;

                itemRow["InputIndex"] = startInputIndex;

                decimal curRowSndOrderQty = itemRow["SndOrderQty"] == DBNull.Value ? 0 : Convert.ToDecimal(itemRow["SndOrderQty"]);
                decimal curRowItemAttrib1 = itemRow["ItemAttrib1"] == DBNull.Value ? 0 : Convert.ToDecimal(itemRow["ItemAttrib1"]);

                // Collects every child row of this source item across all seven columns.
                DataRow[] filterRowArray = ItemDataView.Table.Select(string.Format("OrgItemNCodeID = {0}", itemRow["ItemNCodeID"]));

                string itemleft, itemRight;
                SplitTwoParts(itemRow["ItemAttrib4"].ToString().TrimEnd(), out itemleft, out itemRight);

                foreach (DataRow disconnectRow in filterRowArray)
                {
                    // The left join returns a null ItemNCodeID when the child column is empty or
                    // points at no item; such rows are skipped.
                    if (disconnectRow["ItemNCodeID"] == DBNull.Value)
                        continue;

                    DataRow newInputRow = dtDisconnectItem.NewRow();
                    newInputRow["InputIndex"] = startInputIndex;
                    newInputRow["SndOrderQty"] = curRowSndOrderQty;

                    // Copies values by identical column name, which includes ItemNCodeID and
                    // DisconnectType; query columns that dtDisconnectItem lacks are ignored.
                    foreach (DataColumn col in newDataColumns)
                    {
                        string colName = col.ColumnName;
                        if (!dtDisconnectColumns.Contains(colName))
                            continue;

                        newInputRow[colName] = disconnectRow[colName];
                    }

                    // Copies each used attribute from the source row; for attribute 4 an A row
                    // gets the left part and a B row the right part, while a J row keeps whatever
                    // the copy left there.
                    for (int index = 1; index <= 6; index++)
                    {
                        string itemAttrib1FieldName = string.Format("ItemAttrib{0}", index);
                        string useItemAttrib1FieldName = string.Format("UseItemAttrib{0}", index);
                        if (newInputRow[useItemAttrib1FieldName] == DBNull.Value
                            || !Convert.ToBoolean(newInputRow[useItemAttrib1FieldName]))
                            continue;

                        if (index == 4)
                        {
                            string disconnectType = disconnectRow["DisconnectType"].ToString().Trim();
                            if (disconnectType == "A")
                                newInputRow["ItemAttrib4"] = itemleft;
                            else if (disconnectType == "B")
                                newInputRow["ItemAttrib4"] = itemRight;
                        }
                        else
                        {
                            newInputRow[itemAttrib1FieldName] = itemRow[itemAttrib1FieldName];
                        }
                    }

                    // The quantities are computed while the row is still detached, so it enters
                    // the table with its final values.
                    RecalculateRow(newInputRow);
                    dtDisconnectItem.Rows.Add(newInputRow);
                }

                // Advances per source row even when it has no children, keeping numbering aligned
                // with ExpandCombinationRows.
                startInputIndex++;
            }
            dtItem.AcceptChanges();
            dtDisconnectItem.AcceptChanges();
        }

        /// <summary>
        /// Splits text marked with "A" and "B" into the part after A and the part after B, using
        /// the first occurrence of each letter, which may sit inside ordinary text. The argument is
        /// cast to string, so it must be a string; callers pass ItemAttrib4.ToString().TrimEnd().
        /// </summary>
        internal static void SplitTwoParts(object stritem, out string itemleft, out string itemRight)
        {
            string item = (string)stritem;
            itemleft = item;
            itemRight = item;

            int indexOfA = item.IndexOf("A");
            int indexOfB = item.IndexOf("B");

            // When either marker is missing, both outputs are the whole input, untrimmed.
            if (indexOfA <= -1 || indexOfB <= -1)
                return;

            // Text with A before B: left is between the markers, right is after
            // B, empty when B is the last character.
            if (indexOfB > indexOfA)
            {
                itemleft = item.Substring(indexOfA + 1, indexOfB - indexOfA - 1);
                itemRight = indexOfB == item.Length - 1 ? string.Empty : item.Substring(indexOfB + 1);
            }
            else
            {
                // Mirror case: "BpineAoak" gives B at 0 and A at 5, so the right part is
                // Substring(1, 4) "pine" and the left part is Substring(6) "oak".
                itemRight = item.Substring(indexOfB + 1, indexOfA - indexOfB - 1);
                itemleft = indexOfA == item.Length - 1 ? string.Empty : item.Substring(indexOfA + 1);
            }

            // Trimming happens only when both markers were found, so "A oak B pine" yields "oak"
            // and "pine".
            itemleft = itemleft.Trim();
            itemRight = itemRight.Trim();
        }

        /// <summary>
        /// Computes OrderQty and CommonQty from SndOrderQty. With a secondary unit, the rate comes
        /// from UOMFormula.ComputeSndUOMRate and falls back to ItemSndUOMRate when that returns 0.
        /// A non-zero ConvertRateDirect multiplies and 0 divides. Example: SndOrderQty 20 and rate
        /// 2.5 give OrderQty 8 when direct is 0, or 50 when it is not.
        /// </summary>
        private static void RecalculateRow(object row)
        {
            DataRow dr = (DataRow)row;

            decimal sndOrderQty = dr["SndOrderQty"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(dr["SndOrderQty"]);
            decimal orderQty = decimal.Zero;
            decimal commonQty = decimal.Zero;

            decimal stockBillUOMRate = dr["StockBillUOMRate"] != DBNull.Value ?
                Convert.ToDecimal(dr["StockBillUOMRate"]) : decimal.Zero;
            int convertRateDirect = dr["ConvertRateDirect"] != DBNull.Value ?
                Convert.ToInt32(dr["ConvertRateDirect"]) : 0;
            int stConvertRateDirect = dr["STConvertRateDirect"] != DBNull.Value ?
                Convert.ToInt32(dr["STConvertRateDirect"]) : 0;

            if (dr["SndUOMID"] != DBNull.Value)
            {
                object processRateObj = dr["ItemSndUOMRate"];//辅量料与材料基本单位之间的转换率（如1kg=1000g）
                object convertRateFormulaObj = dr["ConvertRateFormula"];
                object attrib1Obj = dr["ItemAttrib1"];
                object attrib2Obj = dr["ItemAttrib2"];
                object attrib3Obj = dr["ItemAttrib3"];
                object attrib4Obj = dr["ItemAttrib4"];
                object attrib5Obj = dr["ItemAttrib5"];
                object attrib6Obj = dr["ItemAttrib6"];

                decimal itemSndUOMRate = processRateObj == DBNull.Value ? decimal.Zero : Convert.ToDecimal(processRateObj);
                // DBNull.ToString() is empty, so a missing formula passes an empty string to
                // ComputeSndUOMRate.
                string convertRateFormulaStr = convertRateFormulaObj.ToString().TrimEnd();
                decimal attrib1Decimal = attrib1Obj == DBNull.Value ? decimal.Zero : Convert.ToDecimal(attrib1Obj);
                decimal attrib2Decimal = attrib2Obj == DBNull.Value ? decimal.Zero : Convert.ToDecimal(attrib2Obj);
                decimal attrib3Decimal = attrib3Obj == DBNull.Value ? decimal.Zero : Convert.ToDecimal(attrib3Obj);
                string attrib4Str = attrib4Obj == DBNull.Value ? string.Empty : attrib4Obj.ToString();
                string attrib5Str = attrib5Obj == DBNull.Value ? string.Empty : attrib5Obj.ToString();
                string attrib6Str = attrib6Obj == DBNull.Value ? string.Empty : attrib6Obj.ToString();

                decimal convertRate = UOMFormula.ComputeSndUOMRate(convertRateFormulaStr, itemSndUOMRate,
                    attrib1Decimal, attrib2Decimal, attrib3Decimal, attrib4Str, attrib5Str, attrib6Str);
                // A zero result falls back to the item's stored rate, and that rate is what gets
                // written to SndUOMRate.
                if (convertRate == decimal.Zero)
                    convertRate = itemSndUOMRate;

                dr["SndUOMRate"] = convertRate;

                // A rate of 0 in divide mode gives OrderQty 0 instead of a division by zero.
                if (convertRateDirect != 0)
                    orderQty = sndOrderQty * convertRate;
                else
                    orderQty = convertRate == decimal.Zero ? decimal.Zero : sndOrderQty / convertRate;
            }
            else
            {
                // Without a secondary unit, SndOrderQty is cleared, but the value already read
                // above is still used directly as OrderQty.
                dr["SndOrderQty"] = DBNull.Value;
                orderQty = sndOrderQty;
            }

            // A non-zero STConvertRateDirect divides by StockBillUOMRate, and 0 multiplies.
            // Example: OrderQty 8 and rate 4 give 2 when dividing, or 32 when multiplying. A
            // missing rate counts as 0, which makes CommonQty 0 in either mode.
            if (stConvertRateDirect != 0)
                commonQty = stockBillUOMRate == decimal.Zero ? decimal.Zero : orderQty / stockBillUOMRate;
            else
                commonQty = orderQty * stockBillUOMRate;

            dr["OrderQty"] = orderQty;
            dr["CommonQty"] = commonQty;
        }

        /// <summary>
        /// Works the opposite way from RecalculateRow: it starts from BOMItemQty, or OrderQty when
        /// that column is absent, and writes SndUOMRate, SndOrderQty and CommonQty but never
        /// OrderQty. Here ConvertRateDirect 0 multiplies, so OrderQty 8 at rate 2.5 gives
        /// SndOrderQty 20, undoing the RecalculateRow example.
        /// </summary>
        internal static void ComputeOrderQuantities(object row)
        {
            DataRow dr = (DataRow)row;

            object processRateObj = dr["ItemSndUOMRate"];//辅量料与材料基本单位之间的转换率（如1kg=1000g）
            object convertRateFormulaObj = dr["ConvertRateFormula"];
            object attrib1Obj = dr["ItemAttrib1"];
            object attrib2Obj = dr["ItemAttrib2"];
            object attrib3Obj = dr["ItemAttrib3"];
            object attrib4Obj = dr["ItemAttrib4"];
            object attrib5Obj = dr["ItemAttrib5"];
            object attrib6Obj = dr["ItemAttrib6"];

            decimal itemSndUOMRate = processRateObj == DBNull.Value ? decimal.Zero : Convert.ToDecimal(processRateObj);
            string convertRateFormulaStr = convertRateFormulaObj.ToString().TrimEnd();
            decimal attrib1Decimal = attrib1Obj == DBNull.Value ? decimal.Zero : Convert.ToDecimal(attrib1Obj);
            decimal attrib2Decimal = attrib2Obj == DBNull.Value ? decimal.Zero : Convert.ToDecimal(attrib2Obj);
            decimal attrib3Decimal = attrib3Obj == DBNull.Value ? decimal.Zero : Convert.ToDecimal(attrib3Obj);
            string attrib4Str = attrib4Obj == DBNull.Value ? string.Empty : attrib4Obj.ToString();
            string attrib5Str = attrib5Obj == DBNull.Value ? string.Empty : attrib5Obj.ToString();
            string attrib6Str = attrib6Obj == DBNull.Value ? string.Empty : attrib6Obj.ToString();

            decimal orderQty = decimal.Zero;
            // BOMItemQty wins when the table has it; when the table has neither column the base
            // quantity is 0.
            if (dr.Table.Columns.Contains("BOMItemQty"))
                orderQty = dr["BOMItemQty"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(dr["BOMItemQty"]);
            else if (dr.Table.Columns.Contains("OrderQty"))
                orderQty = dr["OrderQty"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(dr["OrderQty"]);

            decimal sndOrderQty = decimal.Zero;
            decimal commonQty = decimal.Zero;

            decimal stockBillUOMRate = dr["StockBillUOMRate"] != DBNull.Value ?
                Convert.ToDecimal(dr["StockBillUOMRate"]) : decimal.Zero;
            int convertRateDirect = dr["ConvertRateDirect"] != DBNull.Value ?
                Convert.ToInt32(dr["ConvertRateDirect"]) : 0;
            int stConvertRateDirect = dr["STConvertRateDirect"] != DBNull.Value ?
                Convert.ToInt32(dr["STConvertRateDirect"]) : 0;

            if (dr["SndUOMID"] != DBNull.Value)
            {
                decimal convertRate = UOMFormula.ComputeSndUOMRate(convertRateFormulaStr, itemSndUOMRate,
                    attrib1Decimal, attrib2Decimal, attrib3Decimal, attrib4Str, attrib5Str, attrib6Str);
                if (convertRate == decimal.Zero)
                    convertRate = itemSndUOMRate;

                dr["SndUOMRate"] = convertRate;

                // The direction is the reverse of RecalculateRow, and a zero rate in divide mode
                // gives 0.
                if (convertRateDirect == 0)
                    sndOrderQty = orderQty * convertRate;
                else
                    sndOrderQty = convertRate == decimal.Zero ? decimal.Zero : orderQty / convertRate;

                dr["SndOrderQty"] = sndOrderQty;
            }
            else
            {
                dr["SndOrderQty"] = DBNull.Value;
            }

            // Uses the same stock-unit rule as RecalculateRow, applied to the base quantity that
            // was read rather than to a computed one.
            if (stConvertRateDirect != 0)
                commonQty = stockBillUOMRate == decimal.Zero ? decimal.Zero : orderQty / stockBillUOMRate;
            else
                commonQty = orderQty * stockBillUOMRate;

            dr["CommonQty"] = commonQty;
        }

        /// <summary>
        /// 获取工艺流程
        /// </summary>
        internal static void LoadBomRouteRows(int startInputIndex, bool isDisconnectItem, ref DataTable dtItem, ref DataTable dtRoute, out string strRouteInfoMesg)
        {
            // With isDisconnectItem true, rows of dtItem are the source: route data is looked up
            // for them and their BOM lines are imported into dtRoute. With false, dtRoute is the
            // source, its BOM lines go into dtItem, and no route lookup runs. Failures for a
            // header are collected as "id:message" text instead of being thrown. Unlike the other
            // builders, null tables return without clearing the refs.
            strRouteInfoMesg = string.Empty;
            if (dtItem == null || dtRoute == null)
                return;

            DataTable data = isDisconnectItem ? dtItem : dtRoute;
            DataTable dtTarget = isDisconnectItem ? dtRoute : dtItem;
            DataTable dtBOMRoute = null;

            if (isDisconnectItem)
            {
                // Seeded with "0" so the IN list of the route query is never empty.
                StringBuilder sb = new StringBuilder("0");
                foreach (DataRow currentRow in data.Rows)
                {
                    if (currentRow.RowState == DataRowState.Deleted)
                        continue;
                    if (currentRow["BOMHeaderID"] == DBNull.Value)
                        continue;

                    sb.AppendFormat(",{0}", Convert.ToInt64(currentRow["BOMHeaderID"]));
                }

                dtBOMRoute = GetBomRoutesForHeaders(sb.ToString());

                // Makes sure the route and fee columns exist before any of them is assigned; the
                // two fee columns are only created here, never filled.
                if (!data.Columns.Contains("RouteNCodeID"))
                    data.Columns.Add("RouteNCodeID", typeof(Int64));
                if (!data.Columns.Contains("RouteNCode"))
                    data.Columns.Add("RouteNCode", typeof(string));
                if (!data.Columns.Contains("RouteNCodeName"))
                    data.Columns.Add("RouteNCodeName", typeof(string));
                if (!data.Columns.Contains("RoutePieceDescription"))
                    data.Columns.Add("RoutePieceDescription", typeof(string));

                //关于费用
                if (!data.Columns.Contains("MachiningPrice"))
                    data.Columns.Add("MachiningPrice", typeof(decimal));
                if (!data.Columns.Contains("MachiningAmount"))
                    data.Columns.Add("MachiningAmount", typeof(decimal));
            }

            // Route data is attached only in source mode dtItem, and only when the header lookup
            // returned a table.
            bool hasRoute = isDisconnectItem && dtBOMRoute != null;

            StringBuilder sbOrderNCode = new StringBuilder();

            foreach (DataRow imoit in data.Rows)
            {
                if (imoit.RowState == DataRowState.Deleted || imoit["BOMHeaderID"] == DBNull.Value)
                    continue;

                // The group number is set before the try, so a header that fails still has its
                // number and still consumes one.
                imoit["InputIndex"] = startInputIndex;

                long bomHeaderID = Convert.ToInt64(imoit["BOMHeaderID"]);
                // A null RepackDepthType counts as 0; only the value 1 selects the leaf query in
                // GetBomItemRows.
                int RepackDepthType = imoit["RepackDepthType"] == DBNull.Value ? 0 : Convert.ToInt32(imoit["RepackDepthType"]);

                try
                {
                    if (hasRoute)
                    {
                        // Only the first route row for the header is used.
                        DataRow[] routeRowArray = dtBOMRoute.Select(string.Format("BOMHeaderID = {0}", imoit["BOMHeaderID"]));
                        if (routeRowArray.Length > 0)
                        {
                            DataRow routeRow = routeRowArray[0];
                            imoit["RouteNCodeID"] = routeRow["RouteNCodeID"];
                            imoit["RouteNCode"] = routeRow["RouteNCode"];
                            imoit["RouteNCodeName"] = routeRow["RouteNCodeName"];

                            string routeNCodeID = routeRow["RouteNCodeID"].ToString();
                            // A null RouteNCodeID stringifies to an empty string and is skipped;
                            // otherwise the steps are joined into RoutePieceDescription.
                            if (!string.IsNullOrWhiteSpace(routeNCodeID))
                                imoit["RoutePieceDescription"] = GetWorkProcedureText(routeNCodeID);
                        }
                    }

                    DataTable dtRouteDetail = GetBomItemRows(bomHeaderID, RepackDepthType);
                    // The group number still advances before this continue, so the next header
                    // gets its own group number.
                    if (dtRouteDetail == null || dtRouteDetail.Rows.Count == 0)
                    {
                        startInputIndex++;
                        continue;
                    }

                    foreach (DataRow crrt in dtRouteDetail.Rows)
                    {
                        // ImportRow appends at the end and copies only columns the target shares
                        // by name, so the last row is the one just imported and receives the group
                        // number of its header.
                        dtTarget.ImportRow(crrt);
                        dtTarget.Rows[dtTarget.Rows.Count - 1]["InputIndex"] = startInputIndex;
                    }
                    dtTarget.AcceptChanges();
                }
                catch (Exception ex)
                {
                    // Catches any failure for this header, whether from the query, ImportRow or a
                    // missing column, so the remaining headers are still processed.
                    sbOrderNCode.AppendFormat("{0}:{1}", bomHeaderID, ex.Message);
                }

                startInputIndex++;
            }

            // Commits the InputIndex and route values written to the source rows.
            data.AcceptChanges();

            if (sbOrderNCode.Length > 0)
                strRouteInfoMesg = sbOrderNCode.ToString();
        }

        /// <summary>
        /// Returns the component lines of one BOM header with their unit data. For repackDepthType
        /// 1 it first runs stored procedure 40609 with the header in a one-row "IN" table, then
        /// reads dbo.MMBOMLeaf rows with ItemIndex -1; otherwise it reads dbo.MMBOMDetail rows.
        /// Both queries compute CommonQty in SQL: ConvertRateDirect 0 multiplies, 1 divides when
        /// the rate is non-zero, and anything else gives 0.
        /// </summary>
        private static DataTable GetBomItemRows(long bomHeaderID, int repackDepthType)
        {
            string strSQL;
            if (repackDepthType == 1)
            {
                DataTable dtIN = new DataTable("IN");
                dtIN.Columns.Add("BOMHeaderID", typeof(Int64));
                dtIN.Rows.Add(new object[] { bomHeaderID });
                dtIN.AcceptChanges();

                DataView dataView = null; DataSet dataSet = null; string message = "";
                ClientExcuteSQL.ExecuteSP(40609, dtIN, ref dataView, ref dataSet, ref message);

                strSQL = string.Format(@"
select	d.BOMHeaderID, d.LeafItemNCodeID as ItemNCodeID, i.NCode as ItemNCode, i.NCodeName as ItemNCodeName, 
		d.ItemAttrib1, d.ItemAttrib2, d.ItemAttrib3, d.ItemAttrib4, d.ItemAttrib5, d.ItemAttrib6,
		i.UseItemAttrib1, i.UseItemAttrib2, i.UseItemAttrib3, i.UseItemAttrib4, i.UseItemAttrib5, i.UseItemAttrib6,
		d.LeafItemQty as OrderQty, d.SndLeafItemQty as SndOrderQty, 
        d.SndUOMRate, d.IsLockRate, i.BatchManage, 		
		mg.UOMGroupBaseUOMID as UOMID, u.UOM, 	
		i.SndUOMID, u2.UOM as SndUOM, u2.ConvertRateDirect, u2.ConvertRateFormula, u2.ConvertRateType,
		isnull(i.ItemSndUOMRate, u2.ConvertRate) as ItemSndUOMRate,
		i.StockBillUOMID, u5.UOM as StockBillUOM, 
		u5.ConvertRateDirect as STConvertRateDirect, 
		u5.ConvertRateType as STConvertRateType, 
		u5.ConvertRate as StockBillUOMRate, 
		u5.ConvertRateFormula as STConvertRateFormula,
        case when u5.ConvertRateDirect = 0 then  d.LeafItemQty * u5.ConvertRate
             when u5.ConvertRateDirect = 1 and u5.ConvertRate <> 0 then d.LeafItemQty / u5.ConvertRate
        else 0 end as CommonQty
		
from	dbo.MMBOMLeaf d
	inner join dbo.MMItemBase i on
		d.LeafItemNCodeID = i.NCodeItemID	
	inner join dbo.MMUOMGroup mg on
		i.UOMGroupID = mg.UOMGroupID			
	inner join dbo.MMUOM u on
		mg.UOMGroupBaseUOMID = u.UOMID
	left join dbo.MMUOM u2 on
		i.SndUOMID = u2.UOMID		
	left join dbo.MMUOM u5 on
		i.StockBillUOMID = u5.UOMID		
				
where	d.BOMHeaderID = {0} and d.ItemIndex = -1	
", bomHeaderID);
            }
            else
            {
                // This query takes the unit and secondary unit from the BOM detail row itself,
                // while the leaf query takes them from the item master, and the inner joins drop
                // lines whose item or base unit is missing.
                strSQL = string.Format(@"
select	d.BOMHeaderID, d.ChildItemNCodeID as ItemNCodeID, i.NCode as ItemNCode, i.NCodeName as ItemNCodeName, 
		d.ItemAttrib1, d.ItemAttrib2, d.ItemAttrib3, d.ItemAttrib4, d.ItemAttrib5, d.ItemAttrib6,
		i.UseItemAttrib1, i.UseItemAttrib2, i.UseItemAttrib3, i.UseItemAttrib4, i.UseItemAttrib5, i.UseItemAttrib6,
		d.ChildItemQty as OrderQty, d.SndChildItemQty as SndOrderQty, 
        d.SndUOMRate, d.IsLockRate, i.BatchManage, 		
		d.ChildItemUOMID as UOMID, u.UOM, 	
		d.SndUOMID, u2.UOM as SndUOM, u2.ConvertRateDirect, u2.ConvertRateFormula, u2.ConvertRateType,
		isnull(i.ItemSndUOMRate, u2.ConvertRate) as ItemSndUOMRate,
		i.StockBillUOMID, u5.UOM as StockBillUOM, 
		u5.ConvertRateDirect as STConvertRateDirect, 
		u5.ConvertRateType as STConvertRateType, 
		u5.ConvertRate as StockBillUOMRate, 
		u5.ConvertRateFormula as STConvertRateFormula,
        case when u5.ConvertRateDirect = 0 then  d.ChildItemQty * u5.ConvertRate
             when u5.ConvertRateDirect = 1 and u5.ConvertRate <> 0 then d.ChildItemQty / u5.ConvertRate
        else 0 end as CommonQty
		
from	dbo.MMBOMDetail d
	inner join dbo.MMItemBase i on
		d.ChildItemNCodeID = i.NCodeItemID				
	inner join dbo.MMUOM u on
		d.ChildItemUOMID = u.UOMID
	left join dbo.MMUOM u2 on
		d.SndUOMID = u2.UOMID		
	left join dbo.MMUOM u5 on
		i.StockBillUOMID = u5.UOMID		
				
where	d.BOMHeaderID = {0}
", bomHeaderID);
            }

            // A null result yields null, which LoadBomRouteRows treats like an empty table.
            DataView dv = (DataView)ClientExcuteSQL.ExecuteDirectSQL(strSQL);
            if (dv == null)
                return null;

            return dv.Table;
        }

        /// <summary>
        /// Takes a ready comma list of header ids and returns one row per header found; the route
        /// code and name are null when the route has no match in dbo.BDNCode.
        /// </summary>
        private static DataTable GetBomRoutesForHeaders(object bomHeaderIDs)
        {
            DataView dv = (DataView)ClientExcuteSQL.ExecuteDirectSQL(string.Format(@"
select  h.BOMHeaderID, h.RouteNCodeID, pr.NCode as RouteNCode, pr.NCodeName as RouteNCodeName
from    dbo.MMBOMHeader h
    left join dbo.BDNCode pr on
        h.RouteNCodeID = pr.NCodeItemID
where   h.BOMHeaderID in ({0})
", bomHeaderIDs));
            if (dv == null)
                return null;

            return dv.Table;
        }

        /// <summary>
        /// Returns the route of a single door BOM header, or null when the argument does not parse
        /// as a long integer or the query returns nothing.
        /// </summary>
        public static DataTable GetBOMDoorRoute(string strBOMDoorHeaderID)
        {
            long bomDoorHeaderID;
            if (!long.TryParse(strBOMDoorHeaderID, out bomDoorHeaderID))
                return null;

            DataView dv = (DataView)ClientExcuteSQL.ExecuteDirectSQL(string.Format(@"
select  h.BOMDoorHeaderID, h.RouteNCodeID, pr.NCode as RouteNCode, pr.NCodeName as RouteNCodeName
from    dbo.MMBOMDoorHeader h
    left join dbo.BDNCode pr on
        h.RouteNCodeID = pr.NCodeItemID
where   h.BOMDoorHeaderID = {0}
", bomDoorHeaderID));
            if (dv == null)
                return null;

            return dv.Table;
        }

        #region 工艺路线处理
        /// <summary>
        /// Joins the work procedure names of a route, in RouteDetailPieceID order and with blank
        /// names skipped, into text such as "Cut -&gt; Sand". The argument is cast to string, so it
        /// must be a string; an empty or non-numeric id returns an empty string without querying.
        /// </summary>
        internal static string GetWorkProcedureText(object routeNCodeID)
        {
            StringBuilder sb = new StringBuilder();
            if ((string)routeNCodeID == "")
                return sb.ToString();

            long routeID;
            if (!long.TryParse((string)routeNCodeID, out routeID))
                return sb.ToString();

            DataView dv = (DataView)ClientExcuteSQL.ExecuteDirectSQL(string.Format(@"
select  w.NCodeName as WorkProcedureNCodeName
from    dbo.PTRouteDetailPiece d
	inner join dbo.PTWorkProcedure w on 
        w.WorkProcedureNCodeID = d.WorkProcedureNCodeID
where   d.RouteNCodeID = {0} 
order   by RouteDetailPieceID
", routeID));

            if (dv != null && dv.Count > 0)
            {
                foreach (DataRow crrt in dv.Table.Rows)
                {
                    if (string.IsNullOrWhiteSpace(crrt["WorkProcedureNCodeName"].ToString())) continue;

                    sb.AppendFormat("{0} -> ", crrt["WorkProcedureNCodeName"].ToString().TrimEnd());
                }

                // Text exists only after at least one append, and each append ends with the
                // 4-character " -> ", so cutting 4 characters removes exactly the trailing
                // separator.
                if (sb.Length > 0) sb.Remove(sb.Length - 4, 4);
            }

            return sb.ToString();
        }
        #endregion

        /// <summary>
        /// 取得投放价格的方法
        /// </summary>
        /// <param name="dr2"></param>
        /// <returns></returns>
        internal static decimal? GetRouteUnitPrice(object dr2, DateTime currentFeeDate)
        {
            // Returns null when the row is null, has no ItemNCodeID, lacks a RouteNCodeID column
            // or has a null route. Otherwise the item, its six attributes, the route, the fee date
            // and a quantity go to stored procedure 100111, and the price is read back from its
            // output.
            if (dr2 == null
                || ((DataRow)dr2)["ItemNCodeID"] == DBNull.Value
                || !((DataRow)dr2).Table.Columns.Contains("RouteNCodeID")
                || ((DataRow)dr2)["RouteNCodeID"] == DBNull.Value)
                return null;

            long itemNCodeID = Convert.ToInt64(((DataRow)dr2)["ItemNCodeID"]);
            long routeNCodeID = Convert.ToInt64(((DataRow)dr2)["RouteNCodeID"]);

            decimal attrib1 = ((DataRow)dr2)["ItemAttrib1"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(((DataRow)dr2)["ItemAttrib1"]);
            decimal attrib2 = ((DataRow)dr2)["ItemAttrib2"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(((DataRow)dr2)["ItemAttrib2"]);
            decimal attrib3 = ((DataRow)dr2)["ItemAttrib3"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(((DataRow)dr2)["ItemAttrib3"]);
            string attrib4 = ((DataRow)dr2)["ItemAttrib4"].ToString().TrimEnd();
            string attrib5 = ((DataRow)dr2)["ItemAttrib5"].ToString().TrimEnd();
            string attrib6 = ((DataRow)dr2)["ItemAttrib6"].ToString().TrimEnd();

            // The quantity sent to the procedure comes from OrderQty, with null counted as 0.
            decimal commonQty = ((DataRow)dr2)["OrderQty"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(((DataRow)dr2)["OrderQty"]);

            decimal? returnResult = null;

            DataView dataView = null; DataSet dataSet = null;

            DataTable dtIN = new DataTable("IN");
            dtIN.Columns.Add("ItemNCodeID", typeof(Int64));

            dtIN.Columns.Add("ItemAttrib1", typeof(decimal));
            dtIN.Columns.Add("ItemAttrib2", typeof(decimal));
            dtIN.Columns.Add("ItemAttrib3", typeof(decimal));
            dtIN.Columns.Add("ItemAttrib4", typeof(string));
            dtIN.Columns.Add("ItemAttrib5", typeof(string));
            dtIN.Columns.Add("ItemAttrib6", typeof(string));

            dtIN.Columns.Add("RouteNCodeID", typeof(Int64));
            dtIN.Columns.Add("WorkDate", typeof(DateTime));
            dtIN.Columns.Add("Quantity", typeof(decimal));

            // The values follow the column order defined above: the item id, the six attributes,
            // the route, WorkDate and Quantity.
            dtIN.Rows.Add(new object[] {
                itemNCodeID, attrib1, attrib2, attrib3, attrib4, attrib5, attrib6, routeNCodeID,
                currentFeeDate, commonQty
            });

            dtIN.AcceptChanges();

            ClientExcuteSQL.ExecuteSP(100111, dtIN, ref dataView, ref dataSet);

            // A result with no tables leaves the return value null; a null or blank
            // "@RouteUnitPrice" in the first row gives 0, so 0 and null mean different things to
            // callers.
            if (dataSet != null && dataSet.Tables.Count > 0)
            {
                decimal totalFee = dataSet.Tables[0].Rows[0]["@RouteUnitPrice"] == DBNull.Value
                    || dataSet.Tables[0].Rows[0]["@RouteUnitPrice"].ToString().TrimEnd() == ""
                     ? decimal.Zero : Convert.ToDecimal(dataSet.Tables[0].Rows[0]["@RouteUnitPrice"]);
                returnResult = totalFee;
            }
            return returnResult;
        }

        /// <summary>
        /// Has an empty body, so calling it has no effect on either argument.
        /// </summary>
        internal static void DoNothing(int itemIndex, object dr)
        {
        }

    }//class
}//namespace 
