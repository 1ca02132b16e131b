/*
 * Imports profile, glass and accessory records from the batch context's source tables, in that
 * fixed order and all within the caller's DALExecuteArgs. Each kind first resolves every category
 * name in its map to a code id, either reusing a matching code or inserting one. Only then does it
 * walk its item codes, updating an existing item of the matching type or inserting a new one under
 * the resolved category, and it writes the id back into the item map. Profiles and accessories
 * also collect opening-stock lines into a local DataTable and post them as one approved stock
 * bill. Row-level problems are gathered into ItemName through AppendMessage.
 */
using System;
using System.Data;
using CYSAREX.DWPUB.BLL;
using System.Collections.Generic;
using ZENROVIO.DALProfile;
namespace ZENROVIO.BLLMM
{
    public partial class BLLMMItemBase : ZENROVIO.BLLCommon.BLLObjectBase, ZENROVIO.IBLLMM.IBLLMMItemBase
    {
        #region 导入
        private sealed partial class BatchImportContext
        {
            /// <summary>
            /// Works only on keys already present in the six maps, and an empty map simply skips
            /// its pass. Within each kind, the category loop runs before the item loop because
            /// inserts and updates read the category id straight out of the category map by the
            /// source row's category name.
            /// </summary>
            internal void ImportMaterialBatch(DALExecuteArgs o)
            {
                // The keys are copied into an array first so the loop can overwrite the map's own
                // entries with resolved ids while it walks a fixed list of names. Writing into the
                // map while enumerating its key collection directly would risk invalidating the
                // enumerator.
                string[] keys = new string[ItemIdMap.Count];
                ItemIdMap.Keys.CopyTo(keys, 0);
                t_BigID seriesID = default(t_BigID);
                for (int i = 0; i < keys.Length; i++)
                {
                    string seriesName = keys[i];
                    // Looks up an existing code of kind 2061 by the series name. The first
                    // matching row's NCodeItemID is reused, so a name with several matches
                    // resolves to whichever row comes back first. After this loop every series key
                    // holds a database id, and the profile pass below relies on that when it
                    // indexes ItemIdMap by a source row's series name.
                    DataTable seriesTable = (DataTable)CallExistsSeries(Owner.mMMItemBase, o, new t_nDesc(seriesName), new t_ID(new int?(2061)));
                    if (seriesTable.Rows.Count > 0)
                    {
                        ItemIdMap[seriesName] = ToLong(seriesTable.Rows[0]["NCodeItemID"]);
                    }
                    else
                    {
                        t_NumCode seriesNumCode = default(t_NumCode);
                        // No code exists yet, so one is inserted with the series name and an empty
                        // second description. The new id comes back through the out parameter and
                        // replaces the map entry. seriesID is declared outside the loop and reused
                        // for each insert.
                        Owner.mIBLLBDNCode.Insert(o, out seriesID, new t_ID(new int?(2061)), ref seriesNumCode, new t_nDesc(seriesName), new t_nDesc(""), default(t_BigID), new t_Bool(new byte?(1)), new t_Bool(new byte?(0)));
                        ItemIdMap[seriesName] = seriesID.Value.Value;
                    }
                }

                // Second stage: ItemCodeMap keys are profile codes. profileStock is a scratch
                // table of opening-stock lines, one per length and colour variant. It is written
                // as bill details only after every code is handled, so a single header covers them
                // all.
                keys = new string[ItemCodeMap.Count];
                ItemCodeMap.Keys.CopyTo(keys, 0);
                DataTable profileStock = new DataTable();
                profileStock.Columns.Add("ItemNCodeID", typeof(long));
                profileStock.Columns.Add("ItemAttrib1", typeof(decimal));
                profileStock.Columns.Add("ItemAttrib4", typeof(string));
                profileStock.Columns.Add("PureQty", typeof(decimal));
                profileStock.Columns.Add("SndPureQty", typeof(decimal));
                profileStock.Columns.Add("SndUOMRate", typeof(float));
                profileStock.Columns.Add("CostPrice", typeof(decimal));
                profileStock.Columns.Add("TotalAmount", typeof(decimal));
                profileStock.Columns.Add("WallThickness", typeof(decimal));
                t_BigID colorCodeID = default(t_BigID);
                for (int i = 0; i < keys.Length; i++)
                {
                    string profileCode = keys[i];
                    // Looks up an existing item by code. sourceRows gets every import row carrying
                    // this code: the first row supplies the item's attributes, and all of them are
                    // walked later as stock variants.
                    DataTable existing = (DataTable)ExistsItemByCode(Owner.mMMItemBase, o, new t_nDesc(profileCode), new t_Status(new byte?(3)), new t_Status(new byte?(1)));
                    // Single quotes in the code are doubled because the filter is a DataTable
                    // expression with the code inside a quoted literal. A code A'B becomes the
                    // literal 'A''B', which keeps the expression from ending early.
                    DataRow[] sourceRows = (DataRow[])SelectRows(ItemTable.Value, "铝材编码='" + profileCode.Replace("'", "''") + "'");
                    if (existing.Rows.Count > 0)
                    {
                        DataRow item = existing.Rows[0];
                        // An existing item is only recorded and updated when its ItemType is "1",
                        // the same value the insert branch below passes as its type status. An
                        // item of another type with this code is neither updated nor recorded, and
                        // its map entry is left untouched.
                        if (item["ItemType"].ToString() == "1")
                        {
                            ItemCodeMap[profileCode] = ToLong(item["NCodeItemID"]);
                            // With no import row for the code, the existing item's id is still
                            // recorded, but its attributes stay as they are.
                            if (sourceRows.Length != 0)
                            {
                                DataRow source = sourceRows[0];
                                string seriesName = source["所属型材系列"].ToString();
                                t_BigID itemID = new t_BigID(new long?(ToLong(item["NCodeItemID"])));
                                t_nDesc itemCode = new t_nDesc(source["铝材编码"].ToString());
                                t_nDesc materialName = new t_nDesc(source["铝材名称"].ToString());
                                t_Float meterWeight = new t_Float(new decimal?(ToDecimalValue(source["米重(KG/米)"])));
                                t_Qty wallThickness = default(t_Qty);
                                // An empty wall-thickness cell leaves the value at its default
                                // instead of being converted.
                                if (source["壁厚"].ToString() != "")
                                {
                                    wallThickness = new t_Qty(new decimal?(ToDecimalValue(source["壁厚"])));
                                }
                                // UpdateMaterialFromItem keeps every attribute not supplied here
                                // from the existing item row. The sheet supplies code, name,
                                // series id and meter weight, while the safety, low and high
                                // storage, model and evaluate price are passed back from the item
                                // row unchanged.
                                UpdateMaterialFromItem(o, item, itemID, ref itemCode, materialName, new t_BigID(new long?(ItemIdMap[seriesName])), meterWeight, new t_Qty(item["SaftyStorage"]), new t_Qty(item["LowStorage"]), new t_Qty(item["HightStorage"]), wallThickness, new t_nDesc(item["ItemModel"]), new t_Price(item["ItemEvaluatePrice"]), default(t_Price));
                            }
                        }
                    }
                    else if (sourceRows.Length != 0)
                    {
                        DataRow source = sourceRows[0];
                        string seriesName = source["所属型材系列"].ToString();
                        t_nDesc itemCode = new t_nDesc(source["铝材编码"].ToString());
                        t_nDesc materialName = new t_nDesc(source["铝材名称"].ToString());
                        t_BigID newItemID = default(t_BigID);
                        t_Float meterWeight = new t_Float(new decimal?(ToDecimalValue(source["米重(KG/米)"])));
                        t_Qty wallThickness = default(t_Qty);
                        if (source["壁厚"].ToString() != "")
                        {
                            wallThickness = new t_Qty(new decimal?(ToDecimalValue(source["壁厚"])));
                        }
                        // A new item is only inserted when its series name was resolved in the
                        // first loop. Otherwise nothing is inserted and ItemCodeMap keeps whatever
                        // value the key already had.
                        if (ItemIdMap.ContainsKey(seriesName))
                        {
                            Owner.InsertMaterial(o, ref newItemID, ref itemCode, materialName, new t_BigID(new long?(ItemIdMap[seriesName])), new t_nDesc(""), new t_Status(new byte?(1)), new t_Bool(new byte?(1)), meterWeight,
                                new t_Bool(new byte?(1)), new t_Bool(new byte?(0)), new t_Bool(new byte?(0)), new t_Bool(new byte?(1)), new t_Bool(new byte?(0)), new t_Bool(new byte?(0)),
                                new t_ID(new int?(2)), new t_ID(new int?(3)), new t_ID(new int?(3)), new t_ID(new int?(3)), new t_ID(new int?(3)), new t_ID(new int?(4)),
                                default(t_Qty), default(t_Qty), default(t_Qty), wallThickness, default(t_nDesc), new t_Bool(new byte?(0)), default(t_BigID), default(t_BigID),
                                new t_Amount(new decimal?(0m)), new t_ID(new int?(0)), new t_Qty(new decimal?(1m)),
                                default(t_Price), default(t_Qty), default(t_Price), default(t_Formula), default(t_Qty), default(t_Desc), default(t_Status), default(t_BigID), default(t_Price), default(t_Qty), default(t_Qty), default(t_Qty),
                                new t_Bool(new byte?(0)), default(t_BigID), new t_Bool(new byte?(0)), default(t_Desc), default(t_BigID), default(t_Status), default(t_ID), default(t_ID), default(t_Bool));
                            // The id assigned by InsertMaterial is written back so the stock rows
                            // below read the stored item's id from ItemCodeMap.
                            ItemCodeMap[profileCode] = newItemID.Value.Value;
                        }
                    }

                    // When GetDisplaySolreliaFlag returns true, item-company records, colour codes
                    // and opening stock are all skipped for this code. The item insert or update
                    // above has already happened.
                    if (GetDisplaySolreliaFlag())
                    {
                        continue;
                    }
                    // Each import row for the code is treated as one length and colour variant of
                    // the same item, all keyed by the item id resolved above.
                    DataRow[] stockRows = sourceRows;
                    for (int r = 0; r < stockRows.Length; r++)
                    {
                        DataRow stockRow = stockRows[r];
                        t_Qty lowQty = default(t_Qty);
                        t_Qty safetyQty = default(t_Qty);
                        t_Qty highQty = default(t_Qty);
                        DataColumnCollection columns = stockRow.Table.Columns;
                        long itemNCodeID = ItemCodeMap[profileCode];
                        t_Qty length = default(t_Qty);
                        // A blank length or colour cell leaves that value at its default, and the
                        // default is what gets passed to the variant lookup, insert and stock
                        // line.
                        if (stockRow["长度"] != DBNull.Value)
                        {
                            length.SetValueWithObject(ToDecimalValue(stockRow["长度"]));
                        }
                        t_nDesc color = default(t_nDesc);
                        if (stockRow["颜色"] != DBNull.Value)
                        {
                            color.SetValueWithObject(stockRow["颜色"]);
                        }
                        if (columns.Contains("") && stockRow["最低库存(支)"] != DBNull.Value)
                        {
                            lowQty = new t_Qty(new decimal?(ToDecimalValue(stockRow["最低库存(支)"])));
                        }
                        if (columns.Contains("") && stockRow["安全库存(支)"] != DBNull.Value)
                        {
                            safetyQty = new t_Qty(new decimal?(ToDecimalValue(stockRow["安全库存(支)"])));
                        }
                        if (columns.Contains("") && stockRow["最高库存(支)"] != DBNull.Value)
                        {
                            highQty = new t_Qty(new decimal?(ToDecimalValue(stockRow["最高库存(支)"])));
                        }

                        // The length is divided by 1000 to get metres, then multiplied by the
                        // meter weight to give the weight of one piece. Each stock-limit weight is
                        // that piece weight times the piece count. For example, length 6000 and
                        // meter weight 1.2 give 6 × 1.2 = 7.2 per piece, and a low limit of 10
                        // pieces gives 72. These are nullable decimals, so a missing length or
                        // limit makes the product null, not zero.
                        decimal? lengthInMeters = length.Value / 1000m;
                        t_Float pieceWeight = new t_Float(lengthInMeters * ToDecimalValue(stockRow["米重(KG/米)"]));
                        t_Qty lowWeight = new t_Qty(pieceWeight.Value * lowQty.Value);
                        t_Qty safetyWeight = new t_Qty(pieceWeight.Value * safetyQty.Value);
                        t_Qty highWeight = new t_Qty(pieceWeight.Value * highQty.Value);
                        t_Desc remark = default(t_Desc);
                        // The price defaults to 0. It is read from the purchase-price column when
                        // the sheet has one, otherwise from the plain price column. It is read
                        // only when IsSimpleBill is false and the cell is non-empty after
                        // TrimEndChars.
                        t_Price unitPrice = new t_Price(new decimal?(0m));
                        string priceColumn = columns.Contains("采购单价") ? "采购单价" : "单价";
                        if (!IsSimpleBill() && (string)TrimEndChars(stockRow[priceColumn].ToString(), new char[0]) != "")
                        {
                            unitPrice = new t_Price(new decimal?(ToDecimalValue(stockRow[priceColumn])));
                        }

                        // The variant and colour writes are wrapped so that a failure on one row
                        // is recorded through AppendMessage. The loop then carries on and still
                        // collects that row's opening stock.
                        try
                        {
                            t_BigID itemCompanyID;
                            // Finds the item-company record for this item, length and colour. When
                            // none exists, a new one is inserted; otherwise the existing one is
                            // overwritten with the same values, so a repeated import updates the
                            // record instead of duplicating it.
                            Owner.mIBLLMMItemCompany.GetMMItemCompanyID(o, out itemCompanyID, new t_BigID(new long?(itemNCodeID)), length, default(t_Qty), default(t_Qty), color, default(t_nDesc), default(t_nDesc), new t_ID(new int?(4)));
                            if (!itemCompanyID.Value.HasValue)
                            {
                                Owner.mIBLLMMItemCompany.Insert(o, out itemCompanyID, new t_BigID(new long?(itemNCodeID)), length, default(t_Qty), default(t_Qty), color, default(t_nDesc), default(t_nDesc), lowWeight, highWeight, safetyWeight, pieceWeight, new t_Bool(new byte?(1)), lowQty, highQty, safetyQty, new t_Amount(new decimal?(0m)), new t_Qty(new decimal?(1m)), remark, unitPrice);
                            }
                            else
                            {
                                UpdateItemCompany(Owner.mIBLLMMItemCompany, o, itemCompanyID, new t_BigID(new long?(itemNCodeID)), length, default(t_Qty), default(t_Qty), color, default(t_nDesc), default(t_nDesc), lowWeight, highWeight, safetyWeight, pieceWeight, new t_Bool(new byte?(1)), lowQty, highQty, safetyQty, new t_Amount(new decimal?(0m)), new t_Qty(new decimal?(1m)), remark, unitPrice);
                            }
                            // Makes sure the colour name exists as a code of kind 1008, inserting
                            // one when ExistsCodeForName reports none.
                            if (!ExistsCodeForName(Owner.mMMItemBase, o, color))
                            {
                                t_NumCode colorNumCode = default(t_NumCode);
                                Owner.mIBLLBDNCode.Insert(o, out colorCodeID, new t_ID(new int?(1008)), ref colorNumCode, color, default(t_nDesc), default(t_BigID), new t_Bool(new byte?(1)), new t_Bool(new byte?(0)));
                            }
                        }
                        catch (Exception ex)
                        {
                            AppendMessage(ex.Message);
                        }

                        // A blank opening-stock cell counts as zero, and only a positive quantity
                        // produces a stock line.
                        decimal openingQty = stockRow["初始库存(支)"] == DBNull.Value ? 0m : ToDecimalValue(stockRow["初始库存(支)"]);
                        if (openingQty > 0m)
                        {
                            DataRow stockLine = profileStock.NewRow();
                            stockLine["ItemNCodeID"] = itemNCodeID;
                            stockLine["ItemAttrib1"] = length.Value;
                            stockLine["ItemAttrib4"] = color.Value;
                            // The line is only added when GetStockBillDetails finds no existing
                            // stock details for this item, length and colour. Otherwise the new
                            // row is dropped without being added, so opening stock already on
                            // record for that variant is not posted again.
                            if (((DataTable)GetStockBillDetails(Owner.mMMItemBase, o, new t_BigID(new long?(itemNCodeID)), length, default(t_Qty), default(t_Qty), color, default(t_nDesc), default(t_nDesc))).Rows.Count <= 0)
                            {
                                // The main quantity is the total weight and the piece count is the
                                // second unit. For example, 20 pieces at 7.2 per piece give
                                // PureQty 144, SndPureQty 20 and SndUOMRate 7.2.
                                stockLine["PureQty"] = openingQty * pieceWeight.Value;
                                stockLine["SndPureQty"] = openingQty;
                                stockLine["SndUOMRate"] = pieceWeight.Value;
                                // In simple-bill mode cost and amount are zero. Otherwise they
                                // come from the purchase columns when present, else the plain
                                // ones, with blank cells as 0.
                                if (IsSimpleBill())
                                {
                                    stockLine["CostPrice"] = 0;
                                    stockLine["TotalAmount"] = 0;
                                }
                                else
                                {
                                    string amountColumn = columns.Contains("采购金额") ? "采购金额" : "金额";
                                    string costColumn = columns.Contains("采购单价") ? "采购单价" : "单价";
                                    stockLine["TotalAmount"] = stockRow[amountColumn] == DBNull.Value ? 0m : ToDecimalValue(stockRow[amountColumn]);
                                    stockLine["CostPrice"] = stockRow[costColumn] == DBNull.Value ? 0m : ToDecimalValue(stockRow[costColumn]);
                                }
                                stockLine["WallThickness"] = stockRow["壁厚"] == DBNull.Value ? 0m : ToDecimalValue(stockRow["壁厚"]);
                                profileStock.Rows.Add(stockLine);
                            }
                        }
                    }
                }

                // All profile stock lines go under one header, which is created only when at least
                // one line exists and the flag is still false. Each detail gets its row index r as
                // its sequence value.
                if (profileStock.Rows.Count > 0 && !GetDisplaySolreliaFlag())
                {
                    t_BigID headerID;
                    t_Price profilePrice = default(t_Price);
                    // Passes 1 as the header's bill kind; the accessory bill further down passes
                    // 3.
                    InsertOpeningStockHeader(o, out headerID, 1);
                    for (int r = 0; r < profileStock.Rows.Count; r++)
                    {
                        DataRow line = profileStock.Rows[r];
                        t_BigID detailID;
                        t_BigID detailLinkID = default(t_BigID);
                        t_BigID itemID = new t_BigID(line["ItemNCodeID"]);
                        // Length and colour are read back from the scratch columns so each detail
                        // carries the same attributes used for the variant lookup above.
                        t_Qty length = new t_Qty(line["ItemAttrib1"]);
                        t_nDesc color = new t_nDesc(line["ItemAttrib4"]);
                        t_Qty pureQty = new t_Qty(line["PureQty"]);
                        t_Qty sndPureQty = new t_Qty(line["SndPureQty"]);
                        t_Float sndUOMRate = new t_Float(line["SndUOMRate"]);
                        t_Price costPrice = new t_Price(line["CostPrice"]);
                        t_Amount totalAmount = new t_Amount(line["TotalAmount"]);
                        t_Qty wallThickness = default(t_Qty);
                        if (line["WallThickness"] != DBNull.Value)
                        {
                            wallThickness = new t_Qty(line["WallThickness"]);
                        }
                        Owner.mIBLLIMStockBillDetail.IMStockBillDetail_Insert(o, out detailID, headerID, ref detailLinkID, itemID, length, default(t_Qty), default(t_Qty), color, default(t_nDesc), default(t_nDesc), new t_ID(new int?(3)), pureQty, new t_ID(new int?(4)), sndUOMRate, sndPureQty, new t_Status(new byte?(0)), default(t_Price), ref costPrice, ref profilePrice, default(t_Price), ref totalAmount, default(t_nDesc), default(t_BigID), default(t_BigID), default(t_nDesc), new t_Bool(new byte?(1)), new t_ID(new int?(3)), pureQty, default(t_Status), default(t_Price), new t_ID(new int?(r)), wallThickness, default(t_Amount), default(t_Qty), default(t_Qty), default(t_nDesc), default(t_Qty), default(t_Price), default(t_Amount), default(t_BigID), default(t_BigID), default(t_BigID), default(t_BigID), default(t_BigID), default(t_BigID));
                    }
                    // Approval runs once, after every detail of the header has been inserted, with
                    // 0 as the first id.
                    ApproveStockBillHeader(Owner.mIBLLIMStockBillHeader, o, new t_BigID(new long?(0L)), headerID);
                }

                // Glass categories resolve the same way as profile series but with code kind 2068.
                // After this loop the glass item pass reads each category id from CodeIdMap.
                keys = new string[CodeIdMap.Count];
                CodeIdMap.Keys.CopyTo(keys, 0);
                t_BigID glassCategoryID = default(t_BigID);
                for (int i = 0; i < keys.Length; i++)
                {
                    string categoryName = keys[i];
                    DataTable categoryTable = (DataTable)CallExistsSeries(Owner.mMMItemBase, o, new t_nDesc(categoryName), new t_ID(new int?(2068)));
                    if (categoryTable.Rows.Count > 0)
                    {
                        CodeIdMap[categoryName] = ToLong(categoryTable.Rows[0]["NCodeItemID"]);
                    }
                    else
                    {
                        t_NumCode categoryNumCode = default(t_NumCode);
                        Owner.mIBLLBDNCode.Insert(o, out glassCategoryID, new t_ID(new int?(2068)), ref categoryNumCode, new t_nDesc(categoryName), new t_nDesc(""), default(t_BigID), new t_Bool(new byte?(1)), new t_Bool(new byte?(0)));
                        CodeIdMap[categoryName] = glassCategoryID.Value.Value;
                    }
                }

                keys = new string[NameIdMap.Count];
                NameIdMap.Keys.CopyTo(keys, 0);
                for (int i = 0; i < keys.Length; i++)
                {
                    string glassCode = keys[i];
                    // Glass items are matched by code with statuses 3 and 2. Only an existing item
                    // of type "2" is recorded and updated; any other type is skipped entirely and
                    // its map entry is left as it is.
                    DataTable existing = (DataTable)ExistsItemByCode(Owner.mMMItemBase, o, new t_nDesc(glassCode), new t_Status(new byte?(3)), new t_Status(new byte?(2)));
                    DataRow[] sourceRows = (DataRow[])SelectRows(CodeTable.Value, "玻璃编码='" + glassCode.Replace("'", "''") + "'");
                    if (existing.Rows.Count > 0)
                    {
                        DataRow item = existing.Rows[0];
                        if (item["ItemType"].ToString() != "2")
                        {
                            continue;
                        }
                        NameIdMap[glassCode] = ToLong(item["NCodeItemID"]);
                        // Without an import row, the existing id is still recorded but nothing is
                        // updated.
                        if (sourceRows.Length == 0)
                        {
                            continue;
                        }
                        DataRow source = sourceRows[0];
                        DataColumnCollection columns = source.Table.Columns;
                        string categoryName = source["所属玻璃分类"].ToString();
                        t_BigID itemID = new t_BigID(new long?(ToLong(item["NCodeItemID"])));
                        t_nDesc itemCode = new t_nDesc(source["玻璃编码"].ToString());
                        t_nDesc materialName = new t_nDesc(source["玻璃名称"].ToString());
                        t_Qty lowStorage = default(t_Qty);
                        t_Qty highStorage = default(t_Qty);
                        t_Qty safetyStorage = default(t_Qty);
                        t_Qty originalStorage = default(t_Qty);
                        t_Price stockPrice = default(t_Price);
                        string priceColumn = columns.Contains("") ? "采购单价" : "";
                        if (IsBlank(priceColumn))
                        {
                            priceColumn = columns.Contains("") ? "单价" : "";
                        }
                        if (!IsSimpleBill() && priceColumn != "" && source[priceColumn] != DBNull.Value)
                        {
                            stockPrice.SetValueWithObject(ToDecimalValue(source[priceColumn]));
                        }
                        if (columns.Contains("") && source["最低库存(块)"] != DBNull.Value)
                        {
                            lowStorage.SetValueWithObject(ToDecimalValue(source["最低库存(块)"]));
                        }
                        if (columns.Contains("") && source["安全库存(块)"] != DBNull.Value)
                        {
                            safetyStorage.SetValueWithObject(ToDecimalValue(source["安全库存(块)"]));
                        }
                        if (columns.Contains("") && source["最高库存(块)"] != DBNull.Value)
                        {
                            highStorage.SetValueWithObject(ToDecimalValue(source["最高库存(块)"]));
                        }
                        // ValidateSafetyStock returns any problem through its out message. A blank
                        // message means the item is updated; otherwise the message is recorded and
                        // the item is left unchanged.
                        string message;
                        Owner.ValidateSafetyStock(lowStorage, safetyStorage, out message);
                        if (IsBlank(message))
                        {
                            // For glass, the rate slot is filled from the item's own
                            // ItemSndUOMRate and originalStorage stays at its default. The model
                            // and evaluate price also come from the item row, while stockPrice is
                            // the only price taken from the sheet.
                            UpdateMaterialFromItem(o, item, itemID, ref itemCode, materialName, new t_BigID(new long?(CodeIdMap[categoryName])), new t_Float(item["ItemSndUOMRate"]), safetyStorage, lowStorage, highStorage, originalStorage, new t_nDesc(item["ItemModel"]), new t_Price(item["ItemEvaluatePrice"]), stockPrice);
                        }
                        else
                        {
                            AppendMessage(message);
                        }
                    }
                    else if (sourceRows.Length != 0)
                    {
                        DataRow source = sourceRows[0];
                        DataColumnCollection columns = source.Table.Columns;
                        string categoryName = source["所属玻璃分类"].ToString();
                        t_nDesc itemCode = new t_nDesc(source["玻璃编码"].ToString());
                        t_nDesc materialName = new t_nDesc(source["玻璃名称"].ToString());
                        t_Qty lowStorage = default(t_Qty);
                        t_Qty highStorage = default(t_Qty);
                        t_Qty safetyStorage = default(t_Qty);
                        if (columns.Contains("") && source["最低库存(块)"] != DBNull.Value)
                        {
                            lowStorage = new t_Qty(new decimal?(source["最低库存(块)"] == DBNull.Value ? 0m : ToDecimalValue(source["最低库存(块)"])));
                        }
                        if (columns.Contains("") && source["安全库存(块)"] != DBNull.Value)
                        {
                            safetyStorage = new t_Qty(new decimal?(source["安全库存(块)"] == DBNull.Value ? 0m : ToDecimalValue(source["安全库存(块)"])));
                        }
                        if (columns.Contains("") && source["最高库存(块)"] != DBNull.Value)
                        {
                            highStorage = new t_Qty(new decimal?(source["最高库存(块)"] == DBNull.Value ? 0m : ToDecimalValue(source["最高库存(块)"])));
                        }
                        // For a new glass item, validation runs before anything is written. A
                        // failing row is reported and skipped with continue, so no item is created
                        // for it.
                        string message;
                        Owner.ValidateSafetyStock(lowStorage, safetyStorage, out message);
                        if (!IsBlank(message))
                        {
                            AppendMessage(message);
                            continue;
                        }
                        t_BigID newItemID = default(t_BigID);
                        t_Float sndUOMRate = default(t_Float);
                        t_Qty originalStorage = default(t_Qty);
                        t_Price stockPrice = default(t_Price);
                        string priceColumn = columns.Contains("") ? "采购单价" : "";
                        if (IsBlank(priceColumn))
                        {
                            priceColumn = source.Table.Columns.Contains("单价") ? "单价" : "";
                        }
                        if (!IsSimpleBill() && priceColumn != "" && source[priceColumn] != DBNull.Value)
                        {
                            stockPrice.SetValueWithObject(ToDecimalValue(source[priceColumn]));
                        }
                        // The insert happens only when the category name was resolved. Glass items
                        // have no opening-stock handling in this method.
                        if (CodeIdMap.ContainsKey(categoryName))
                        {
                            Owner.InsertMaterial(o, ref newItemID, ref itemCode, materialName, new t_BigID(new long?(CodeIdMap[categoryName])), new t_nDesc(""), new t_Status(new byte?(2)), new t_Bool(new byte?(1)), sndUOMRate,
                                new t_Bool(new byte?(1)), new t_Bool(new byte?(1)), new t_Bool(new byte?(1)), new t_Bool(new byte?(0)), new t_Bool(new byte?(0)), new t_Bool(new byte?(1)),
                                new t_ID(new int?(3)), new t_ID(new int?(5)), new t_ID(new int?(5)), new t_ID(new int?(5)), new t_ID(new int?(5)), new t_ID(new int?(6)),
                                safetyStorage, lowStorage, highStorage, originalStorage, default(t_nDesc), new t_Bool(new byte?(0)), default(t_BigID), default(t_BigID),
                                new t_Amount(new decimal?(0m)), new t_ID(new int?(0)), new t_Qty(new decimal?(1m)),
                                default(t_Price), default(t_Qty), stockPrice, default(t_Formula), default(t_Qty), default(t_Desc), default(t_Status), default(t_BigID), default(t_Price), default(t_Qty), default(t_Qty), default(t_Qty),
                                new t_Bool(new byte?(0)), default(t_BigID), new t_Bool(new byte?(0)), default(t_Desc), default(t_BigID), default(t_Status), default(t_ID), default(t_ID), default(t_Bool));
                            // The new glass item's id replaces the map entry under its code.
                            NameIdMap[glassCode] = newItemID.Value.Value;
                        }
                    }
                }

                // Accessory categories resolve the same way with code kind 2067. They must be
                // filled before the accessory pass below reads StatusIdMap by category name.
                keys = new string[StatusIdMap.Count];
                StatusIdMap.Keys.CopyTo(keys, 0);
                t_BigID accessoryCategoryID = default(t_BigID);
                for (int i = 0; i < keys.Length; i++)
                {
                    string categoryName = keys[i];
                    DataTable categoryTable = (DataTable)CallExistsSeries(Owner.mMMItemBase, o, new t_nDesc(categoryName), new t_ID(new int?(2067)));
                    if (categoryTable.Rows.Count > 0)
                    {
                        StatusIdMap[categoryName] = ToLong(categoryTable.Rows[0]["NCodeItemID"]);
                    }
                    else
                    {
                        t_NumCode categoryNumCode = default(t_NumCode);
                        Owner.mIBLLBDNCode.Insert(o, out accessoryCategoryID, new t_ID(new int?(2067)), ref categoryNumCode, new t_nDesc(categoryName), new t_nDesc(""), default(t_BigID), new t_Bool(new byte?(1)), new t_Bool(new byte?(0)));
                        StatusIdMap[categoryName] = accessoryCategoryID.Value.Value;
                    }
                }

                keys = new string[QtyIdMap.Count];
                QtyIdMap.Keys.CopyTo(keys, 0);
                // accessoryStock holds at most one opening-stock line per accessory code. Unlike
                // the profile table, it has no length, colour or weight columns but stores a stock
                // unit id on each line.
                DataTable accessoryStock = new DataTable();
                accessoryStock.Columns.Add("ItemNCodeID", typeof(long));
                accessoryStock.Columns.Add("PureQty", typeof(decimal));
                accessoryStock.Columns.Add("CostPrice", typeof(decimal));
                accessoryStock.Columns.Add("TotalAmount", typeof(decimal));
                accessoryStock.Columns.Add("StockBillUOMID", typeof(int));
                // stockUOMID is shared across iterations. It is set from an existing item's
                // StockBillUOMID or from the unit resolved for a new item, and then copied into
                // that accessory's stock line.
                int stockUOMID = 0;
                for (int i = 0; i < keys.Length; i++)
                {
                    string accessoryCode = keys[i];
                    // Accessories are matched by code with statuses 3 and 3, and only an existing
                    // item of type "3" is recorded and updated.
                    DataTable existing = (DataTable)ExistsItemByCode(Owner.mMMItemBase, o, new t_nDesc(accessoryCode), new t_Status(new byte?(3)), new t_Status(new byte?(3)));
                    DataRow[] formulaRows = (DataRow[])SelectRows(FormulaTable.Value, "配件编码='" + accessoryCode.Replace("'", "''") + "'");
                    if (existing.Rows.Count > 0)
                    {
                        DataRow item = existing.Rows[0];
                        if (item["ItemType"].ToString() == "3")
                        {
                            QtyIdMap[accessoryCode] = ToLong(item["NCodeItemID"]);
                            stockUOMID = ToInt(item["StockBillUOMID"]);
                            if (formulaRows.Length != 0)
                            {
                                DataRow source = formulaRows[0];
                                string categoryName = source["所属配件分类"].ToString();
                                t_BigID itemID = new t_BigID(new long?(ToLong(item["NCodeItemID"])));
                                t_nDesc itemCode = new t_nDesc(source["配件编码"].ToString());
                                t_nDesc materialName = new t_nDesc(source["配件名称"].ToString());
                                t_nDesc itemModel = new t_nDesc(source["型号规格"].ToString());
                                t_Qty lowStorage = default(t_Qty);
                                t_Qty safetyStorage = default(t_Qty);
                                t_Qty highStorage = default(t_Qty);
                                t_Price evaluatePrice = new t_Price(item["ItemEvaluatePrice"]);
                                // When the flag is false, the stock limits and unit price come
                                // from the sheet, with both DBNull and null cells skipped. When it
                                // is true, the limits stay at their defaults and the evaluate
                                // price stays as the item's stored value.
                                if (!GetDisplaySolreliaFlag())
                                {
                                    if (source["最低库存"] != DBNull.Value && source["最低库存"] != null)
                                    {
                                        lowStorage = new t_Qty(new decimal?(ToDecimalValue(source["最低库存"])));
                                    }
                                    if (source["安全库存"] != DBNull.Value && source["安全库存"] != null)
                                    {
                                        safetyStorage = new t_Qty(new decimal?(ToDecimalValue(source["安全库存"])));
                                    }
                                    if (source["最高库存"] != DBNull.Value && source["最高库存"] != null)
                                    {
                                        highStorage = new t_Qty(new decimal?(ToDecimalValue(source["最高库存"])));
                                    }
                                    if (source["单价"] != DBNull.Value && source["单价"] != null)
                                    {
                                        evaluatePrice = new t_Price(new decimal?(ToDecimalValue(source["单价"])));
                                    }
                                }
                                // A validation failure skips the update. Through continue, it also
                                // skips the opening stock for this accessory.
                                string message;
                                Owner.ValidateSafetyStock(lowStorage, safetyStorage, out message);
                                if (!IsBlank(message))
                                {
                                    AppendMessage(message);
                                    continue;
                                }
                                UpdateMaterialFromItem(o, item, itemID, ref itemCode, materialName, new t_BigID(new long?(StatusIdMap[categoryName])), new t_Float(item["ItemSndUOMRate"]), safetyStorage, lowStorage, highStorage, default(t_Qty), itemModel, evaluatePrice, default(t_Price));
                            }
                        }
                    }
                    else if (formulaRows.Length != 0)
                    {
                        DataRow source = formulaRows[0];
                        // The unit name comes from the unit column when the sheet has one,
                        // otherwise it is an empty string. It is looked up by name with
                        // GetUomByName.
                        string unitName = source.Table.Columns.Contains("计量单位") ? source["计量单位"].ToString() : "";
                        t_ID stockUnitID = default(t_ID);
                        t_ID unitGroupID = default(t_ID);
                        DataTable units = (DataTable)GetUomByName(Owner.mMMUOM, ExecuteArgs, new t_nDesc(unitName));
                        try
                        {
                            // Takes the first matching unit. If that unit's group id is 2 or 3,
                            // the second match is used instead when there is one, and a new group
                            // and unit of that name are created when there is only one. With no
                            // match at all, a new group and unit are also created. Each path sets
                            // stockUnitID, unitGroupID and stockUOMID together; for example, a
                            // single match in group 3 leads to InsertUOMGroupAndUOM.
                            if (units.Rows.Count > 0)
                            {
                                stockUnitID.Value = new int?(ToInt(units.Rows[0]["UOMID"]));
                                unitGroupID.Value = new int?(ToInt(units.Rows[0]["UOMGroupID"]));
                                stockUOMID = ToInt(stockUnitID.Value);
                                int? groupID = unitGroupID.Value;
                                if (groupID == 2 || groupID == 3)
                                {
                                    if (units.Rows.Count != 1)
                                    {
                                        stockUnitID.Value = new int?(ToInt(units.Rows[1]["UOMID"]));
                                        unitGroupID.Value = new int?(ToInt(units.Rows[1]["UOMGroupID"]));
                                        stockUOMID = ToInt(stockUnitID.Value);
                                    }
                                    else
                                    {
                                        t_BigID newUnitID = default(t_BigID);
                                        t_BigID newGroupID = default(t_BigID);
                                        Owner.mMMUOM.InsertUOMGroupAndUOM(ExecuteArgs, out newUnitID, out newGroupID, new t_nDesc(unitName), new t_nDesc(""));
                                        stockUnitID.Value = new int?((int)newUnitID.Value.Value);
                                        unitGroupID.Value = new int?((int)newGroupID.Value.Value);
                                        stockUOMID = ToInt(newUnitID.Value);
                                    }
                                }
                            }
                            else
                            {
                                t_BigID newUnitID = default(t_BigID);
                                t_BigID newGroupID = default(t_BigID);
                                Owner.mMMUOM.InsertUOMGroupAndUOM(ExecuteArgs, out newUnitID, out newGroupID, new t_nDesc(unitName), new t_nDesc(""));
                                stockUnitID.Value = new int?((int)newUnitID.Value.Value);
                                unitGroupID.Value = new int?((int)newGroupID.Value.Value);
                                stockUOMID = ToInt(newUnitID.Value);
                            }
                        }
                        finally
                        {
                            // The lookup table is disposed in finally, so it is released even when
                            // unit creation throws.
                            if (units != null)
                            {
                                units.Dispose();
                            }
                        }

                        string categoryName = source["所属配件分类"].ToString();
                        t_nDesc itemCode = new t_nDesc(source["配件编码"].ToString());
                        t_nDesc materialName = new t_nDesc(source["配件名称"].ToString());
                        t_nDesc itemModel = new t_nDesc(source["型号规格"].ToString());
                        t_BigID newItemID = default(t_BigID);
                        t_Float sndUOMRate = default(t_Float);
                        t_Qty originalStorage = default(t_Qty);
                        t_Qty lowStorage = default(t_Qty);
                        t_Qty safetyStorage = default(t_Qty);
                        t_Qty highStorage = default(t_Qty);
                        t_Price purchasePrice = default(t_Price);
                        t_Qty cutHeight = default(t_Qty);
                        // Same sheet handling as the update branch, except the unit price goes
                        // into purchasePrice for the insert.
                        if (!GetDisplaySolreliaFlag())
                        {
                            if (source["最低库存"] != DBNull.Value && source["最低库存"] != null)
                            {
                                lowStorage = new t_Qty(new decimal?(ToDecimalValue(source["最低库存"])));
                            }
                            if (source["安全库存"] != DBNull.Value && source["安全库存"] != null)
                            {
                                safetyStorage = new t_Qty(new decimal?(ToDecimalValue(source["安全库存"])));
                            }
                            if (source["最高库存"] != DBNull.Value && source["最高库存"] != null)
                            {
                                highStorage = new t_Qty(new decimal?(ToDecimalValue(source["最高库存"])));
                            }
                            if (source["单价"] != DBNull.Value && source["单价"] != null)
                            {
                                purchasePrice = new t_Price(new decimal?(ToDecimalValue(source["单价"])));
                            }
                        }
                        string message;
                        Owner.ValidateSafetyStock(lowStorage, safetyStorage, out message);
                        if (!IsBlank(message))
                        {
                            AppendMessage(message);
                            continue;
                        }
                        // Cut height is read only when the sheet has that column; otherwise it
                        // stays at its default.
                        if (source.Table.Columns.Contains("开料高度"))
                        {
                            cutHeight = new t_Qty(new decimal?(ToDecimalValue(source["开料高度"])));
                        }
                        if (StatusIdMap.ContainsKey(categoryName))
                        {
                            // The new accessory is inserted with type status 3 and all six
                            // attribute flags off. The resolved group fills the group slot, and
                            // the resolved unit fills the four unit slots after it.
                            Owner.InsertMaterial(o, ref newItemID, ref itemCode, materialName, new t_BigID(new long?(StatusIdMap[categoryName])), new t_nDesc(""), new t_Status(new byte?(3)), new t_Bool(new byte?(1)), sndUOMRate,
                                new t_Bool(new byte?(0)), new t_Bool(new byte?(0)), new t_Bool(new byte?(0)), new t_Bool(new byte?(0)), new t_Bool(new byte?(0)), new t_Bool(new byte?(0)),
                                unitGroupID, stockUnitID, stockUnitID, stockUnitID, stockUnitID, default(t_ID),
                                safetyStorage, lowStorage, highStorage, originalStorage, itemModel, new t_Bool(new byte?(0)), default(t_BigID), default(t_BigID),
                                new t_Amount(new decimal?(0m)), new t_ID(new int?(0)), new t_Qty(new decimal?(1m)),
                                purchasePrice, cutHeight, default(t_Price), default(t_Formula), default(t_Qty), default(t_Desc), default(t_Status), default(t_BigID), default(t_Price), default(t_Qty), default(t_Qty), default(t_Qty),
                                new t_Bool(new byte?(0)), default(t_BigID), new t_Bool(new byte?(0)), default(t_Desc), default(t_BigID), default(t_Status), default(t_ID), default(t_ID), default(t_Bool));
                            QtyIdMap[accessoryCode] = newItemID.Value.Value;
                        }
                    }

                    // Read after the insert or update so that a newly created accessory's id is
                    // used for its stock line.
                    long accessoryID = QtyIdMap[accessoryCode];
                    if (GetDisplaySolreliaFlag())
                    {
                        continue;
                    }
                    // The opening quantity comes from the first import row, with a blank cell
                    // counting as zero. A line is added only for a positive quantity and only when
                    // no stock bill details exist yet for this accessory.
                    decimal openingQty = formulaRows[0]["初始库存"] == DBNull.Value ? 0m : ToDecimalValue(formulaRows[0]["初始库存"]);
                    if (openingQty > 0m)
                    {
                        DataRow stockLine = accessoryStock.NewRow();
                        stockLine["ItemNCodeID"] = accessoryID;
                        if (((DataTable)GetStockBillDetails(Owner.mMMItemBase, o, new t_BigID(new long?(accessoryID)), default(t_Qty), default(t_Qty), default(t_Qty), default(t_nDesc), default(t_nDesc), default(t_nDesc))).Rows.Count <= 0)
                        {
                            // Accessories are counted in their stock unit with no weight
                            // conversion. Cost and total come from the price and amount columns,
                            // with blanks as 0.
                            stockLine["PureQty"] = openingQty;
                            stockLine["CostPrice"] = formulaRows[0]["单价"] == DBNull.Value ? 0m : ToDecimalValue(formulaRows[0]["单价"]);
                            stockLine["TotalAmount"] = formulaRows[0]["金额"] == DBNull.Value ? 0m : ToDecimalValue(formulaRows[0]["金额"]);
                            stockLine["StockBillUOMID"] = stockUOMID;
                            accessoryStock.Rows.Add(stockLine);
                        }
                    }
                }

                // One accessory header is created with bill kind 3. Each detail uses the line's
                // unit id in both unit slots and its row index as the sequence value, and the
                // header is approved after all details are inserted.
                if (accessoryStock.Rows.Count > 0 && !GetDisplaySolreliaFlag())
                {
                    t_BigID headerID;
                    t_Price accessoryPrice = default(t_Price);
                    InsertOpeningStockHeader(o, out headerID, 3);
                    for (int r = 0; r < accessoryStock.Rows.Count; r++)
                    {
                        DataRow line = accessoryStock.Rows[r];
                        t_BigID detailID;
                        t_BigID detailLinkID = default(t_BigID);
                        t_BigID itemID = new t_BigID(line["ItemNCodeID"]);
                        t_Qty pureQty = new t_Qty(line["PureQty"]);
                        t_Price costPrice = new t_Price(line["CostPrice"]);
                        t_Amount totalAmount = new t_Amount(line["TotalAmount"]);
                        t_ID unitID = new t_ID(line["StockBillUOMID"]);
                        Owner.mIBLLIMStockBillDetail.IMStockBillDetail_Insert(o, out detailID, headerID, ref detailLinkID, itemID, default(t_Qty), default(t_Qty), default(t_Qty), default(t_nDesc), default(t_nDesc), default(t_nDesc), unitID, pureQty, default(t_ID), default(t_Float), default(t_Qty), new t_Status(new byte?(0)), default(t_Price), ref costPrice, ref accessoryPrice, default(t_Price), ref totalAmount, default(t_nDesc), default(t_BigID), default(t_BigID), default(t_nDesc), new t_Bool(new byte?(1)), unitID, pureQty, default(t_Status), default(t_Price), new t_ID(new int?(r)), default(t_Qty), default(t_Amount), default(t_Qty), default(t_Qty), default(t_nDesc), default(t_Qty), default(t_Price), default(t_Amount), default(t_BigID), default(t_BigID), default(t_BigID), default(t_BigID), default(t_BigID), default(t_BigID));
                    }
                    ApproveStockBillHeader(Owner.mIBLLIMStockBillHeader, o, new t_BigID(new long?(0L)), headerID);
                }
            }

            /// <summary>
            /// Builds ItemName as a newline-separated list. Starting from empty, "A" then "B"
            /// yields "A\nB", and the empty check keeps a leading newline off the first message.
            /// </summary>
            private void AppendMessage(string message)
            {
                if (ItemName != "")
                {
                    ItemName += "\n";
                }
                ItemName += message;
            }

            /// <summary>
            /// Inserts a stock bill header with bill-type id 109, status 0, the opening-stock text
            /// as its description and GetNow as its date. billKind is passed through as a status
            /// value. The generated bill number is dropped, and only the id is returned through
            /// headerID.
            /// </summary>
            private void InsertOpeningStockHeader(DALExecuteArgs o, out t_BigID headerID, byte billKind)
            {
                t_nDesc billNo;
                Owner.mIBLLIMStockBillHeader.IMStockBillHeader_Insert(o, out headerID, out billNo, default(t_BigID), new t_ID(new int?(109)), new t_Status(new byte?(0)), default(t_BigID), default(t_BigID), default(t_BigID), new t_nDesc("初始库存"), default(t_BigID), default(t_nUser), default(t_BigID), default(t_nUser), default(t_BigID), default(t_nUser), default(t_BigID), new t_DTSmall(new DateTime?(GetNow())), default(t_Status), default(t_Status), default(t_nDesc), default(t_BigID), default(t_nDesc), default(t_nDesc), new t_Status(new byte?(billKind)), default(t_nDesc), default(t_BigID), default(t_Qty), default(t_Status));
            }

            /// <summary>
            /// Calls UpdateMaterial with only the caller's code, name, group, rate, stock limits,
            /// model and prices. Every other field is taken from the existing item row so it is
            /// written back unchanged. Flag columns pass through ToBoolFlag before being wrapped,
            /// and itemCode is by ref because UpdateMaterial takes it that way.
            /// </summary>
            private void UpdateMaterialFromItem(DALExecuteArgs o, DataRow item, t_BigID itemID, ref t_nDesc itemCode, t_nDesc materialName, t_BigID groupID, t_Float sndUOMRate, t_Qty safetyStorage, t_Qty lowStorage, t_Qty highStorage, t_Qty originalStorage, t_nDesc itemModel, t_Price evaluatePrice, t_Price defaultStockPrice)
            {
                Owner.UpdateMaterial(o, itemID, ref itemCode, materialName, groupID,
                    new t_nDesc(item["Description"]),
                    new t_Status(item["ItemType"]),
                    new t_Bool(new byte?(Owner.ToBoolFlag(item["ItemIsLockRate"]))),
                    sndUOMRate,
                    new t_Bool(new byte?(Owner.ToBoolFlag(item["UseItemAttrib1"]))),
                    new t_Bool(new byte?(Owner.ToBoolFlag(item["UseItemAttrib2"]))),
                    new t_Bool(new byte?(Owner.ToBoolFlag(item["UseItemAttrib3"]))),
                    new t_Bool(new byte?(Owner.ToBoolFlag(item["UseItemAttrib4"]))),
                    new t_Bool(new byte?(Owner.ToBoolFlag(item["UseItemAttrib5"]))),
                    new t_Bool(new byte?(Owner.ToBoolFlag(item["UseItemAttrib6"]))),
                    new t_ID(item["UOMGroupID"]),
                    new t_ID(item["PurchaseUOMID"]),
                    new t_ID(item["StockBillUOMID"]),
                    new t_ID(item["SalesUOMID"]),
                    new t_ID(item["ComputeUOMID"]),
                    new t_ID(item["SndUOMID"]),
                    safetyStorage,
                    lowStorage,
                    highStorage,
                    originalStorage,
                    itemModel,
                    new t_Bool(new byte?(Owner.ToBoolFlag(item["IsCutOffMeterial"]))),
                    new t_BigID(item["MSItemNCodeID"]),
                    new t_BigID(item["MBItemNCodeID"]),
                    new t_Amount(item["ChargeAmount"]),
                    new t_ID(item["PurchasePeriods"]),
                    new t_Qty(item["SafetyFactor"]),
                    evaluatePrice,
                    new t_Qty(new decimal?(0m)),
                    defaultStockPrice,
                    default(t_Formula),
                    new t_Qty(item["DoorComputePriceMinArea"]),
                    new t_Status(item["DoorComputePriceMethod"]),
                    new t_Desc(item["UOM"]),
                    new t_BigID(item["ItemPropertyNCodeID01"]),
                    new t_Price(item["DefaultDoorPricePolicy"]),
                    new t_Qty(item["DoorFanQty"]),
                    new t_Qty(item["DoorWaistQty"]),
                    new t_Qty(item["DefaultSNQty"]),
                    new t_Bool(new byte?(Owner.ToBoolFlag(item["UnNeedArrangeFlow"]))),
                    new t_BigID(item["CanningTypeNCodeID"]),
                    new t_Bool(new byte?(Owner.ToBoolFlag(item["IsRestrainBill"]))),
                    new t_Desc(item["CargoPosition"]),
                    new t_BigID(item["WPFactorySeriesID"]),
                    new t_Status(item["StuffStyle"]),
                    new t_BigID(item["DefaultSupplierNCodeID"]),
                    new t_ID(item["ItemPurchaseWarnDay"]),
                    default(t_ID),
                    default(t_Bool));
            }
        }
        #endregion
    }
}
