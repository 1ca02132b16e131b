/*
 * Creates a new invoice header from values held in this state object, then adds one invoice detail
 * under it for each row of DetailRows. For each row the method reads the typed values and builds
 * newline-joined BOM parameter strings. It also groups BOM parameter values by parameter id and
 * may load WP door info, then inserts the detail. It then copies the source detail's dependent
 * records onto the new detail and starts a refresh for it. The header insert must run first,
 * because its out value, Owner.invoiceNo, is the invoice number that every detail insert receives.
 */
using System;
using System.Collections.Generic;

using System.Data;

using ZENROVIO.IBLLSM;
using ZENROVIO.IDALSM;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceHeader : ZENROVIO.BLLCommon.BLLObjectBase, IBLLSMInvoiceHeader
    {
        private sealed partial class InvoiceDetailInsertState
        {
            /// <summary>
            /// Runs every header and detail call through the same DALExecuteArgs, so they share its
            /// context, and later calls read results that earlier ones leave on it. If DetailRows
            /// has no rows, only the header is inserted.
            /// </summary>
            internal void InsertInvoiceDetails(DALExecuteArgs o)
            {
                // The invoice number comes back through the out parameter into Owner.invoiceNo,
                // and the detail loop reads it from there. InvoiceDesc is passed by ref, so Insert
                // may replace its value.
                this.Owner.owner.Insert(o, new t_BigID(), out this.Owner.invoiceNo, ref InvoiceDesc,
                    HeaderStatus, HeaderDate, ApprovalStatus, CustomerId, SalesRepId, OperatorUser, ContractId,
                    CreatedDate, Remarks, ReferenceNo, ProjectId, ShipToName, BillToName, ContactName,
                    ModifiedDate, FooterText, AddressLine, StateStatus, new t_nDesc(), new t_BigID(),
                    CarrierName, ClosingStatus, new t_BigID(), new t_BigID());

                foreach (DataRow rSMInvoiceDetail in this.DetailRows.Rows)
                {
                    // This is the id of the source detail, not the new one; the copy calls below
                    // use it to find the records to duplicate.
                    t_BigID InvoiceDetailID = new t_BigID(rSMInvoiceDetail["InvoiceDetailID"]);

                    t_BigID BOMHeaderID = new t_BigID(rSMInvoiceDetail["BOMHeaderID"]);

                    t_BigID BOMDoorHeaderID = new t_BigID(rSMInvoiceDetail["BOMDoorHeaderID"]);

                    t_BigID ItemNCodeID = new t_BigID(rSMInvoiceDetail["ItemNCodeID"]);

                    t_Qty ItemAttrib1 = new t_Qty(rSMInvoiceDetail["ItemAttrib1"]);

                    t_Qty ItemAttrib2 = new t_Qty(rSMInvoiceDetail["ItemAttrib2"]);

                    t_Qty ItemAttrib3 = new t_Qty(rSMInvoiceDetail["ItemAttrib3"]);

                    t_nDesc ItemAttrib4 = new t_nDesc(rSMInvoiceDetail["ItemAttrib4"]);

                    t_nDesc ItemAttrib5 = new t_nDesc(rSMInvoiceDetail["ItemAttrib5"]);

                    t_nDesc ItemAttrib6 = new t_nDesc(rSMInvoiceDetail["ItemAttrib6"]);

                    t_Qty Qty = new t_Qty(rSMInvoiceDetail["InvoiceQty"]);

                    t_Price PolicyPrice = new t_Price(rSMInvoiceDetail["DoorPricePolicy"]);

                    t_Qty ComputePriceQty = new t_Qty(rSMInvoiceDetail["DoorComputePriceQty"]);

                    t_Price PolicyDesc = new t_Price(rSMInvoiceDetail["DoorPriceAddMinus"]);

                    t_Float DisCountRate = new t_Float(rSMInvoiceDetail["DiscountRate"]);

                    // Turns the stored fraction into the percentage the insert receives: a stored
                    // 0.85 becomes 100 - 85 = 15.
                    DisCountRate.Value = 100 - DisCountRate.Value * 100;

                    t_Price OriginalBillPrice = new t_Price(rSMInvoiceDetail["OriginalBillPrice"]);

                    t_Amount OriginalTotalAmount = new t_Amount(rSMInvoiceDetail["OriginalTotalAmount"]);

                    t_Amount OriginalDiscountAmount = new t_Amount(rSMInvoiceDetail["OriginalDiscountAmount"]);

                    t_BigDesc Description = new t_BigDesc(rSMInvoiceDetail["Description"]);

                    t_BigDesc PolicyDescUser = new t_BigDesc(rSMInvoiceDetail["DoorPriceAddMinusDesc"]);

                    t_Float MeterialDiscountRate = new t_Float(rSMInvoiceDetail["MeterialDiscountRate"]);

                    t_Desc UOM = new t_Desc(rSMInvoiceDetail["UOM"]);

                    // Not read from the row; it always starts as a default t_Bool.
                    t_Bool IsOtherDeduct = new t_Bool();
                    t_Bool IsSpecial = new t_Bool(Convert.ToBoolean(rSMInvoiceDetail["IsSpecial"]));

                    t_Amount PriceAdjust = new t_Amount(rSMInvoiceDetail["DoorPriceAdjust"]);

                    // Fixed at zero for every copied detail, whatever the source row held.
                    t_Qty UsingSFC = new t_Qty(0m);

                    t_Price RoundAmount = new t_Price(rSMInvoiceDetail["RoundAmount"]);
                    t_Price RoundPrice = new t_Price(rSMInvoiceDetail["RoundPrice"]); 
                    // Fetched per row from both the door and BOM header ids; its rows are the only
                    // input to the reason strings below.
                    DataTable dtBomParam = (DataTable)this.Owner.owner.mSMInvoiceHeader.GetMMBOMHeaderParmValueFew(o, BOMDoorHeaderID, BOMHeaderID);

                    // The DBNull check makes a null IsCustomDoor column give false before
                    // Convert.ToBoolean is reached.
                    t_Bool IsCustomDoor = new t_Bool(rSMInvoiceDetail["IsCustomDoor"] != DBNull.Value && Convert.ToBoolean(rSMInvoiceDetail["IsCustomDoor"]));
                    t_BigID doorGlassStyleID = new t_BigID(rSMInvoiceDetail["GlassStyleID"]);
                    t_BigID doorOpenModeID = new t_BigID(rSMInvoiceDetail["OpenModeID"]);
                    t_BigID doorPutModeID = new t_BigID(rSMInvoiceDetail["PutModeID"]);
                    t_nDesc doorGlassStyleValueID = new t_nDesc(rSMInvoiceDetail["GlassStyleValue"]);
                    t_nDesc doorOpenModeValueID = new t_nDesc(rSMInvoiceDetail["OpenModeValue"]);
                    t_nDesc doorPutModeValueID = new t_nDesc(rSMInvoiceDetail["PutModeValue"]);
                    t_Status dimensionType = new t_Status(rSMInvoiceDetail["DimensionType"]);
                    t_BigID bomDoorStructHeaderID = new t_BigID(rSMInvoiceDetail["BOMDoorStructHeaderID"]);

                    t_ID detailIndex = new t_ID(rSMInvoiceDetail["DetailIndex"]);

                    #region //reason

                    // Three parallel strings, one entry per parameter row, joined by "\r". For
                    // example, rows with codes A and B and CanBeEmpty true and false give codes
                    // "A\rB" and conditions "0\r1".
                    string reasonBomParmCode = "";
                    string reasonBomParmValue = "";
                    string conditionBomParmValue = "";

                    foreach (DataRow rBomParam in dtBomParam.Rows)
                    {
                        // The code string decides when a separator is needed, so all three strings
                        // get a "\r" together and their entries stay aligned by position.
                        if (reasonBomParmCode != "")
                        {
                            reasonBomParmCode = reasonBomParmCode + "\r";
                            reasonBomParmValue = reasonBomParmValue + "\r";
                            conditionBomParmValue = conditionBomParmValue + "\r";
                        }

                        reasonBomParmCode = reasonBomParmCode + (rBomParam["BOMParmCode"].ToString()).TrimEnd();

                        reasonBomParmValue = reasonBomParmValue + (rBomParam["BOMDoorParmValue"].ToString()).TrimEnd();

                        // Each parameter adds one character: "0" when it may be empty and "1" when
                        // it is required.
                        conditionBomParmValue = conditionBomParmValue + (Convert.ToBoolean(rBomParam["CanBeEmpty"]) ? "0" : "1");
                    }

                    t_nDesc ReasonBomParmCode = new t_nDesc(reasonBomParmCode);
                    t_nDesc ReasonBomParmValue = new t_nDesc(reasonBomParmValue);
                    t_nDesc ConditionBomParmValue = new t_nDesc(conditionBomParmValue);

                    #endregion

                    t_BigID rInvoiceDetailID;
                    t_BigID rInvoiceDetailWPDoorInfoID;
                    t_BigID rInvoiceDetailWPSubjectID = new t_BigID();
                    t_nDesc rPolicyDesc = new t_nDesc();
                    t_nDesc rPolicyDescUser = new t_nDesc();
                    t_nDesc rCM_PatternCodeID;
                    DataTable rTable_InvoiceWP = null;
                    // DBNull.ToString() is empty, so a null id skips the lookup as well;
                    // rTable_InvoiceWP then stays null and is wrapped as is at the detail insert.
                    if (rSMInvoiceDetail["InvoiceDetailWPDoorInfoID"].ToString() != "")
                    {
                        t_BigID InvoiceDetailWPDoorInfoID = new t_BigID(rSMInvoiceDetail["InvoiceDetailWPDoorInfoID"]);
                        this.Owner.owner.mIBLLSMInvoiceDetail.SMInvoiceDetail_GetWPDoorInfo(o, InvoiceDetailID, InvoiceDetailWPDoorInfoID, new t_Bool((byte?)1));
                        // The lookup returns its table through o.SelectResult, so this read must
                        // come straight after the call, before another call replaces the result.
                        rTable_InvoiceWP = (DataTable)o.SelectResult;
                    }

                    // Groups the parameter value rows by BOMDoorParmID, giving each id its own
                    // table; the insert receives the whole map wrapped in t_Object.
                    System.Collections.Generic.Dictionary<Int32, DataTable> dicBOMParmValueList = new System.Collections.Generic.Dictionary<Int32, DataTable>();

                    int bomDoorParmID = 0;
                    DataTable dtTemp = null;

                    // The source table is disposed once grouping ends. ImportRow copies each row
                    // into the cloned tables, so the grouped tables stay usable afterwards.
                    using (DataTable dtBOMParmValueList = (DataTable)this.Owner.owner.mSMInvoiceDetail.MMBOMHeaderParmValueList_GetFew(o, BOMHeaderID))
                    {
                        foreach (DataRow rBOMParmValueList in dtBOMParmValueList.Rows)
                        {
                            bomDoorParmID = Convert.ToInt32(rBOMParmValueList["BOMDoorParmID"]);
                            if (dicBOMParmValueList.ContainsKey(bomDoorParmID))
                            {
                                dicBOMParmValueList[bomDoorParmID].ImportRow(rBOMParmValueList);
                            }
                            else
                            {
                                // Clone copies the schema without rows, so the first row for a new
                                // id can be imported into a table whose columns match.
                                dtTemp = (DataTable)dtBOMParmValueList.Clone();
                                dtTemp.ImportRow(rBOMParmValueList);
                                dicBOMParmValueList.Add(bomDoorParmID, dtTemp);
                            }
                        }
                    }

                    // Adds the new detail under the new invoice number, with the login name from
                    // the owner's execute args. The new detail id and WP door info id come back as
                    // out values. ComputePriceQty, rPolicyDesc, detailIndex and
                    // rInvoiceDetailWPSubjectID are passed by ref, so the insert may change them.
                    this.Owner.owner.mIBLLSMInvoiceDetail.Insert(o, new t_BigID(),
                        new t_nUser(this.Owner.executeArgs.LoginName), this.Owner.invoiceNo,
                        out rInvoiceDetailID, out rInvoiceDetailWPDoorInfoID,
                        BOMDoorHeaderID, ItemNCodeID,
                        Qty,
                        PolicyPrice,
                        ref ComputePriceQty,
                        PolicyDesc,
                        DisCountRate,
                        out OriginalBillPrice, out OriginalTotalAmount, out OriginalDiscountAmount,
                        Description,
                        PolicyDescUser, ReasonBomParmCode, ReasonBomParmValue, ConditionBomParmValue,
                        IsOtherDeduct, IsSpecial, PriceAdjust,
                        MeterialDiscountRate, UsingSFC,
                        UOM,
                        RoundAmount, RoundPrice,
                        ref rPolicyDesc, rPolicyDescUser,
                        new t_Status(), new t_BigID(), new t_nDesc(),
                        new t_Price(0m),
                        IsCustomDoor,
                        out rCM_PatternCodeID, 
                        new t_BigID(), 
                        dimensionType, 
                        bomDoorStructHeaderID, 
                        new t_Table(rTable_InvoiceWP), 
                        new t_Object(dicBOMParmValueList),
                        ref detailIndex, ref rInvoiceDetailWPSubjectID,
                        new t_BigID(), new t_BigID());

                    // Writes the door glass style, open mode and put mode ids and values onto the
                    // new detail, which is why it must follow the insert that produces
                    // rInvoiceDetailID.
                    this.Owner.owner.mSMInvoiceDetailEX.UpdateCMParmsID(o, rInvoiceDetailID, 
                        doorGlassStyleID, 
                        doorOpenModeID, 
                        doorPutModeID,
                        doorGlassStyleValueID, 
                        doorOpenModeValueID, 
                        doorPutModeValueID);

                    // These five copy calls take the new id first and the source id second.
                    ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceDetailSN().CopySNQty(o, rInvoiceDetailID, InvoiceDetailID);

                    this.Owner.owner.mSMInvoiceDetail.CopyAccessory(o, rInvoiceDetailID, InvoiceDetailID);

                    this.Owner.owner.mSMInvoiceDetail.CopyEXSMInvoiceDetail(o, rInvoiceDetailID, InvoiceDetailID);

                    this.Owner.owner.mSMInvoiceDetail.CopySMInvoiceAdjustPriceItem(o, rInvoiceDetailID, InvoiceDetailID);

                    this.Owner.owner.mSMInvoiceDetail.DALSMInvoiceDetail_CopySMInvoiceDetailWPSubject(o, rInvoiceDetailID, InvoiceDetailID);

                    // This call and CopyProjectInfo take the source id first and the new id
                    // second, the reverse of the calls above, so argument order must be checked
                    // per call when editing.
                    ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceDetailWindowFrame().Copy(o, InvoiceDetailID, rInvoiceDetailID);


                    this.Owner.owner.mSMInvoiceDetail.CopyProjectInfo(o, InvoiceDetailID, rInvoiceDetailID);

                    // Runs last for each row, after all dependent records have been copied, with
                    // an empty first id and status 0.
                    this.Owner.owner.mBLLAutoFlesh.StartReFlesh(o, new t_BigID(), rInvoiceDetailID, new t_Status((byte?)0));
                }
            }
        }

        /// <summary>
        /// Bundles two ids, a detail table, the execute args and the host instance so they can be
        /// passed as one object; ImportState reaches it through Context.
        /// </summary>
        private sealed class InvoiceHeaderContext
        {
            public t_BigID FirstBigId;

            public t_BigID SecondBigId;

            /// <summary>
            /// A reference to a DataTable, so any holder of this context that changes its rows
            /// affects every other holder of the same context.
            /// </summary>
            public DataTable DetailTable;

            public DALExecuteArgs ExecuteArgs;

            public BLLSMInvoiceHeader Host;
        }

        private sealed partial class ImportState
        {
            /// <summary>
            /// Invoice header values held as the project's typed wrappers, which keep the header
            /// field types in one place.
            /// </summary>
            public t_nDesc InvoiceNumber;

            public t_Status InvoiceStatus;

            public t_DTSmall InvoiceDate;

            public t_Status PaymentStatus;

            public t_BigID CustomerId;

            public t_BigID SalesmanId;

            public t_nUser CreatorUser;

            public t_BigID ContractId;

            public t_DTSmall DeliveryDate;

            public t_BigDesc Notes;

            public t_nDesc ShipToAddress;

            public t_BigID ProjectId;

            public t_nDesc ContactName;

            public t_nDesc ContactPhone;

            public t_nDesc ContactEmail;

            public t_DTSmall DueDate;

            /// <summary>
            /// Unlike the other descriptive fields, the memo uses the t_nText type.
            /// </summary>
            public t_nText Memo;

            public t_nDesc CurrencyCode;

            public t_Status ApprovalStatus;

            public t_nDesc ApprovalComment;

            public t_nDesc ReferenceNumber;

            public t_Status ClosedStatus;

            /// <summary>
            /// Links this state to the shared context, and through it to the ids, detail table,
            /// execute args and host.
            /// </summary>
            public InvoiceHeaderContext Context;
        }
    }
}
