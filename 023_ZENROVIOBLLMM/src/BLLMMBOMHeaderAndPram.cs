/*
 * Saves, updates and deletes a BOM header together with its door parameter values. It also checks
 * those values against their declared data types and computes a door price quantity by turning the
 * parameter values into a T-SQL script that evaluates a pricing formula. Insert and Upate do their
 * writes inside one DBHelper.ExecInTrans delegate: they write the header, expand the
 * carriage-return-separated code and value lists into one row per parameter, then read the item
 * attributes back and write them again. Upate also runs BOMParmValueVerify inside that delegate
 * and throws its message if there is one. The Get...Cal methods and BOMHeaderParmValue_Cal pass
 * their arguments straight through to the DAL object set up in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Globalization;

using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

using BLLHelperDW = ZENROVIO.BLLCommon.BLLHelper;
using DALFactoryMM = ZENROVIO.DALFactoryMM.DataOpeartion;

namespace ZENROVIO.BLLMM
{
    /// <summary>
    /// Business object for BOM headers; OnGetSPTypeMethod maps numeric operation codes to the
    /// public method names below, and every database call goes through the fields set in the
    /// constructor.
    /// </summary>
    public class BLLMMBOMHeaderAndPram : ZENROVIO.BLLCommon.BLLObjectBase, ZENROVIO.IBLLMM.IBLLMMBOMHeaderAndPram
    {
        /// <summary>
        /// Main data access object: reads items and door parameters and writes headers, parameter
        /// values and column values.
        /// </summary>
        public IDALMM.IDALMMBOMHeaderAndPram mMMBOMHeaderAndPram;
        /// <summary>
        /// Used by Delete for the customer detail rows and by CalculateDoorComputePrice to read the
        /// door header's pricing settings.
        /// </summary>
        public IDALMM.IDALMMBOMHeaderCal mMMBOMHeaderCal;
        /// <summary>
        /// Supplies GetFormulaRelateParm, which CalculateDoorComputePrice uses to get the rewritten
        /// formula and its related parameters.
        /// </summary>
        public IBLLMM.IBLLMakeDoorParmFormula mIBLLMakeDoorParmFormula;
        /// <summary>
        /// Runs the generated formula script in CalculateDoorComputePrice through GetFormulaValue.
        /// </summary>
        public IDALMM.IDALMakeDoorParmFormula mIDALMakeDoorParmFormula;

        public BLLMMBOMHeaderAndPram()
        {
            this.mMMBOMHeaderAndPram = (IDALMM.IDALMMBOMHeaderAndPram)DALFactoryMM.DataOpeartion.CreateMMBOMHeaderAndPram();
            this.mMMBOMHeaderCal = (IDALMM.IDALMMBOMHeaderCal)DALFactoryMM.DataOpeartion.CreateMMBOMHeaderCal();
            // The business object comes from BLLHelper's event by its numeric key, and the cast
            // fails at construction time if the returned object does not implement
            // IBLLMakeDoorParmFormula.
            this.mIBLLMakeDoorParmFormula = (IBLLMM.IBLLMakeDoorParmFormula)BLLHelperDW.RaiseGetBLLObjectEvent(1001802);
            this.mIDALMakeDoorParmFormula = (IDALMM.IDALMakeDoorParmFormula)DALFactoryMM.DataOpeartion.CreateMakeDoorParmFormula();
        }
        /// <summary>
        /// Any code not listed returns an empty string. The returned strings match the public
        /// method names in this class as they are spelled, so a renamed method would no longer
        /// match its code.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string Result = "";

            if (iSPType == 1000101)
            {
                Result = "Insert";
            }
            else if (iSPType == 1000102)
            {
                Result = "Upate";
            }
            else if (iSPType == 1000120)
            {
                Result = "BOMParmValueVerify";
            }
            else if (iSPType == 1000121)
            {
                Result = "BOMDoorParmValueVerify";
            }
            else if (iSPType == 1000122)
            {
                Result = "CalculateDoorComputePrice";
            }

            return Result;
        }

        /// <summary>
        /// Lets the guards in Insert and Upate treat a null parameter string the same as an empty
        /// one.
        /// </summary>
        private string NullToEmpty(string Value)
        {
            if (Value == null)
            {
                return "";
            }
            return Value;
        }

        /// <summary>
        /// Guards the parameter codes that CalculateDoorComputePrice concatenates after "@" in
        /// declare and set statements. A name passes only if it is non-empty and every character is
        /// a letter, a digit, '_', '@', '#' or '$'.
        /// </summary>
        private static bool IsSqlVariableName(string Name)
        {
            if (Name.Length == 0)
            {
                return false;
            }
            foreach (char c in Name)
            {
                // char.IsLetterOrDigit accepts Unicode letters, so non-Latin codes pass; spaces,
                // quotes, semicolons and operators make the name fail.
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '@' && c != '#' && c != '$')
                {
                    return false;
                }
            }
            return true;
        }

        #region 方法一：保存BOM表头及表头参数
        /// <summary>
        /// Creates a header for ItemNCodeID and returns its new ID in BOMHeaderID. It then stores
        /// one value row per parameter code and returns the item attributes that are read back
        /// after the parameters are written.
        /// </summary>
        public void Insert(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, ref t_BigID BOMHeaderID,
            t_BigID ItemNCodeID, ref t_Qty ItemAttrib1, ref t_Qty ItemAttrib2, ref t_Qty ItemAttrib3, ref t_nDesc ItemAttrib4, ref t_nDesc ItemAttrib5, ref t_nDesc ItemAttrib6,
           t_nDesc Description, t_nDesc BOMParmCode, t_nDesc BOMDoorParmValue, t_BigID RouteNCodeID, t_BigID BOMDoorHeaderID, out t_Qty DoorComputePriceQtyCal)
        {
            Description.IsNullToEmpty();
            t_ID RouteID = default(t_ID);
            t_Status DoorComputePriceMethod = new t_Status((byte)0);
            DoorComputePriceQtyCal = new t_Qty(0M);
            // This read uses args rather than the transaction's o, so it runs before and outside
            // the transaction below.
            using (DataTable DTItemBase = (DataTable)this.mMMBOMHeaderAndPram.GetItemBase(args, ItemNCodeID))
            {
                if (DTItemBase.Rows.Count > 0)
                {
                    DataRow Row = DTItemBase.Rows[0];
                    if (Row["DoorComputePriceMethod"] != DBNull.Value)
                    {
                        DoorComputePriceMethod.Value = Convert.ToByte(Row["DoorComputePriceMethod"]);
                    }
                }
            }

            // Copies are made for the delegate to use and fill. The caller's ref parameters are
            // only assigned after ExecInTrans returns, so if the transaction throws they keep
            // their old values.
            t_BigID outItemNCodeID = new t_BigID(ItemNCodeID.Value);
            t_BigID outBomDoorHeaderID = new t_BigID(BOMDoorHeaderID.Value);
            t_BigID outID = default(t_BigID);
            t_Qty DoorComputePriceQty = new t_Qty(0M);
            t_Qty outItemAttrib1 = default(t_Qty);
            t_Qty outItemAttrib2 = default(t_Qty);
            t_Qty outItemAttrib3 = default(t_Qty);
            t_nDesc outItemAttrib4 = default(t_nDesc);
            t_nDesc outItemAttrib5 = default(t_nDesc);
            t_nDesc outItemAttrib6 = default(t_nDesc);
            // Every write in the delegate receives o, so the header, its parameter rows and the
            // attribute refresh are all run through the same ExecInTrans call.
            DBHelper.ExecInTrans(args, delegate(DALExecuteArgs o)
            {
                // The attribute arguments are still defaults at this point; the real values are
                // read back after the parameters are written. outID receives the new header ID,
                // and every later call depends on it.
                mMMBOMHeaderAndPram.MMBOMHeader_Insert(o, outItemNCodeID,
                   outItemAttrib1, outItemAttrib2, outItemAttrib3, outItemAttrib4, outItemAttrib5, outItemAttrib6,
                   Description, LoginName, LoginName, RouteID,
                  ref outID, outBomDoorHeaderID);
                t_nDesc ParmCodes = default(t_nDesc);
                t_nDesc ParmValues = default(t_nDesc);
                t_nCode ParmCode = default(t_nCode);
                t_nLongDesc ParmValue = default(t_nLongDesc);
                // If either list is empty, only the bare header is written, and the attribute
                // outputs keep their default values.
                if (this.NullToEmpty(BOMParmCode.Value) != "" && this.NullToEmpty(BOMDoorParmValue.Value) != "")
                {
                    ParmCodes.Value = BOMParmCode.Value;
                    ParmValues.Value = BOMDoorParmValue.Value;
                    // Only carriage return separates entries, so for "A\r\nB" the second entry is
                    // "\nB". Both lists must split into the same number of entries, matched by
                    // position.
                    string[] ParmCodeArr = ParmCodes.Value.Split(new char[] { '\r' });
                    string[] ParmValueArr = ParmValues.Value.Split(new char[] { '\r' });
                    // For example, codes "W\rH" with values "1200" split into 2 codes but 1 value,
                    // so nothing after the header insert runs and the exception leaves the
                    // delegate.
                    if (ParmCodeArr.Length != ParmValueArr.Length)
                    {
                        throw new Exception("输入的资料错误，请检查！");
                    }
                    for (int i = 0; i < ParmCodeArr.Length; i++)
                    {
                        ParmCode.Value = ParmCodeArr[i];
                        ParmValue.Value = ParmValueArr[i];
                        // An empty code skips that position, and its value is dropped with it.
                        // This happens, for example, with a trailing "\r".
                        if (ParmCode.Value == "")
                        {
                            continue;
                        }
                        t_Qty ParmQty = default(t_Qty);
                        t_nDesc ParmCodeContent = new t_nDesc("");
                        t_Status DoorParmDBType = new t_Status((byte)0);
                        t_Status ParmDigitType = new t_Status((byte)0);
                        t_ID BOMDoorParmID = default(t_ID);
                        t_nDesc ColumnName = new t_nDesc("");
                        // If the code is not found, the type stays 0, BOMDoorParmID keeps its
                        // default and ColumnName stays empty, and the value is still inserted
                        // unchanged.
                        using (DataTable DTDoorParm = (DataTable)this.mMMBOMHeaderAndPram.GetDoorParm(o, ParmCode))
                        {
                            if (DTDoorParm.Rows.Count > 0)
                            {
                                DataRow Row = DTDoorParm.Rows[0];
                                if (Row["DoorParmDBType"].ToString() != "")
                                {
                                    DoorParmDBType.SetValueWithObject(Convert.ToInt16(Row["DoorParmDBType"]));
                                }
                                if (Row["ParmDigitsType"].ToString() != "")
                                {
                                    ParmDigitType.SetValueWithObject(Convert.ToInt16(Row["ParmDigitsType"]));
                                }
                                BOMDoorParmID.SetValueWithObject(Row["BOMDoorParmID"]);
                                ParmCodeContent.SetValueWithObject(Row["ParmCodeContent"].ToString().TrimEnd());
                                ColumnName.SetValueWithObject(Row["ColumnName"]);
                            }
                        }
                        // For integer-type parameters (type 2), Math.Round uses banker's rounding,
                        // so "2.5" is stored as "2" and "3.5" as "4". Convert.ToDecimal throws on
                        // text that is not a number.
                        if (DoorParmDBType.Value == 2 && ParmValue.Value != "")
                        {
                            ParmQty.Value = Convert.ToDecimal(ParmValue.Value);
                            ParmValue.Value = Math.Round(ParmQty.Value.Value, 0).ToString();
                        }
                        // For decimal-type parameters (type 3), values are rounded to
                        // ParmDigitsType places; with 2 places, "12.345" becomes "12.34" under
                        // banker's rounding. Parsing and ToString both use the current culture.
                        if (DoorParmDBType.Value == 3 && ParmDigitType.Value.HasValue && ParmValue.Value != "")
                        {
                            ParmQty.Value = Convert.ToDecimal(ParmValue.Value);
                            ParmValue.Value = Math.Round(ParmQty.Value.Value, ParmDigitType.Value.Value).ToString();
                        }
                        // The value row and the header's matching column are written one after the
                        // other for the same parameter, so each (possibly rounded) value goes to
                        // both places.
                        this.mMMBOMHeaderAndPram.BOMHeaderParmValue_Insert(o, outID, BOMDoorParmID, ParmValue, outBomDoorHeaderID);
                        this.mMMBOMHeaderAndPram.MMBOMHeaderParmColumnValue_Update(o, outID, DoorParmDBType, ColumnName, ParmValue);
                    }
                    // Reading the attributes back and then writing them makes the header carry
                    // whatever attributes the parameter writes produced; the same values are
                    // returned to the caller.
                    mMMBOMHeaderAndPram.MMBOMHeader_GetItemAttrib(o, outID, out outItemAttrib1, out outItemAttrib2, out outItemAttrib3, out outItemAttrib4, out outItemAttrib5, out outItemAttrib6);
                    mMMBOMHeaderAndPram.MMBOMHeader_UpdateItemAttrib(o, outID, outItemAttrib1, outItemAttrib2, outItemAttrib3, outItemAttrib4, outItemAttrib5, outItemAttrib6);
                }
            });
            // The out values are copied back here because the anonymous delegate cannot assign ref
            // or out parameters directly.
            BOMHeaderID.Value = outID.Value;
            DoorComputePriceQtyCal.Value = DoorComputePriceQty.Value;
            BOMDoorHeaderID.Value = outBomDoorHeaderID.Value;
            ItemNCodeID.Value = outItemNCodeID.Value;
            ItemAttrib1.Value = outItemAttrib1.Value;
            ItemAttrib2.Value = outItemAttrib2.Value;
            ItemAttrib3.Value = outItemAttrib3.Value;
            ItemAttrib4.Value = outItemAttrib4.Value;
            ItemAttrib5.Value = outItemAttrib5.Value;
            ItemAttrib6.Value = outItemAttrib6.Value;
        }
       
        #endregion

        #region 方法二：修改BOM表头及表头参数
        /// <summary>
        /// Updates the header and, only when both parameter lists are non-empty, replaces all of
        /// its parameter values. After that it checks them by data type and refreshes the item
        /// attributes.
        /// </summary>
        public void Upate(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID BOMHeaderID, t_BigID ItemNCodeID,
               ref t_Qty ItemAttrib1, ref t_Qty ItemAttrib2, ref t_Qty ItemAttrib3, ref t_nDesc ItemAttrib4, ref t_nDesc ItemAttrib5, ref t_nDesc ItemAttrib6,
               t_nDesc Description, t_nDesc BOMParmCode, t_nDesc BOMDoorParmValue, t_BigID BOMDoorHeaderID, out t_Qty DoorComputePriceQtyCal)
        {
            Description.IsNullToEmpty();
            t_ID UOMID = default(t_ID);
            t_Status DoorComputePriceMethod = new t_Status((byte)0);
            DoorComputePriceQtyCal = new t_Qty(0M);
            // This is read with args, outside the transaction. UOMID stays at its default when the
            // item has no row or the column is DBNull, and that default is what MMBOMHeader_Update
            // receives.
            using (DataTable DTItemBase = (DataTable)this.mMMBOMHeaderAndPram.GetItemBase(args, ItemNCodeID))
            {
                if (DTItemBase.Rows.Count > 0)
                {
                    DataRow Row = DTItemBase.Rows[0];
                    if (Row["UOMID"] != DBNull.Value)
                    {
                        UOMID.Value = Convert.ToInt32(Row["UOMID"]);
                    }
                    if (Row["DoorComputePriceMethod"] != DBNull.Value)
                    {
                        DoorComputePriceMethod.Value = Convert.ToByte(Row["DoorComputePriceMethod"]);
                    }
                }
            }
            t_Qty DoorComputePriceQty = new t_Qty(0M);
            t_Qty outItemAttrib1 = default(t_Qty);
            t_Qty outItemAttrib2 = default(t_Qty);
            t_Qty outItemAttrib3 = default(t_Qty);
            t_nDesc outItemAttrib4 = default(t_nDesc);
            t_nDesc outItemAttrib5 = default(t_nDesc);
            t_nDesc outItemAttrib6 = default(t_nDesc);
            // As in Insert, the work is done through o inside one ExecInTrans call, and the ref
            // attribute outputs are only assigned after it returns.
            DBHelper.ExecInTrans(args, delegate(DALExecuteArgs o)
            {
                // The attribute arguments are defaults here; the stored attributes are refreshed
                // further down, and only when parameters were given.
                mMMBOMHeaderAndPram.MMBOMHeader_Update(o, SessionID, LoginName, BOMDoorHeaderID, UOMID, ItemNCodeID,
                    outItemAttrib1, outItemAttrib2, outItemAttrib3, outItemAttrib4,
                    outItemAttrib5, outItemAttrib6, Description, BOMHeaderID);
                t_nDesc ParmCodes = default(t_nDesc);
                t_nDesc ParmValues = default(t_nDesc);
                t_nCode ParmCode = default(t_nCode);
                t_nLongDesc ParmValue = default(t_nLongDesc);
                // When either list is empty, the existing parameter rows are left untouched, so
                // callers cannot clear all parameters by sending empty strings.
                if (this.NullToEmpty(BOMParmCode.Value) != "" && this.NullToEmpty(BOMDoorParmValue.Value) != "")
                {
                    // All existing value rows for the header are removed before any new ones are
                    // inserted. A parameter that is not in the new lists therefore loses its
                    // stored value row.
                    this.mMMBOMHeaderAndPram.BOMHeaderParmValue_Delete(o, BOMHeaderID);
                    ParmCodes.Value = BOMParmCode.Value;
                    ParmValues.Value = BOMDoorParmValue.Value;
                    string[] ParmCodeArr = ParmCodes.Value.Split(new char[] { '\r' });
                    string[] ParmValueArr = ParmValues.Value.Split(new char[] { '\r' });
                    if (ParmCodeArr.Length != ParmValueArr.Length)
                    {
                        throw new Exception("输入的资料错误，请检查！");
                    }
                    for (int i = 0; i < ParmCodeArr.Length; i++)
                    {
                        ParmCode.Value = ParmCodeArr[i];
                        ParmValue.Value = ParmValueArr[i];
                        if (ParmCode.Value == "")
                        {
                            continue;
                        }
                        t_Status DoorParmDBType = new t_Status((byte)0);
                        t_Status ParmDigitType = new t_Status((byte)0);
                        t_ID BOMDoorParmID = default(t_ID);
                        t_Qty ParmQty = default(t_Qty);
                        t_nDesc ParmCodeContent = new t_nDesc("");
                        t_nDesc ColumnName = new t_nDesc("");
                        using (DataTable DTDoorParm = (DataTable)this.mMMBOMHeaderAndPram.GetDoorParm(o, ParmCode))
                        {
                            if (DTDoorParm.Rows.Count > 0)
                            {
                                DataRow Row = DTDoorParm.Rows[0];
                                if (Row["DoorParmDBType"].ToString() != "")
                                {
                                    DoorParmDBType.SetValueWithObject(Convert.ToInt16(Row["DoorParmDBType"]));
                                }
                                if (Row["ParmDigitsType"].ToString() != "")
                                {
                                    ParmDigitType.SetValueWithObject(Convert.ToInt16(Row["ParmDigitsType"]));
                                }
                                BOMDoorParmID.SetValueWithObject(Row["BOMDoorParmID"]);
                                ParmCodeContent.SetValueWithObject(Row["ParmCodeContent"].ToString().TrimEnd());
                                ColumnName.SetValueWithObject(Row["ColumnName"]);
                            }
                        }
                        // Only decimal-type (3) values are rounded in this loop, to ParmDigitsType
                        // places.
                        try
                        {
                            if (DoorParmDBType.Value == 3 && ParmDigitType.Value.HasValue && ParmValue.Value != "")
                            {
                                ParmQty.Value = Convert.ToDecimal(ParmValue.Value);
                                ParmValue.Value = Math.Round(ParmQty.Value.Value, ParmDigitType.Value.Value).ToString();
                            }
                            this.mMMBOMHeaderAndPram.BOMHeaderParmValue_Insert(o, BOMHeaderID, BOMDoorParmID, ParmValue, BOMDoorHeaderID);
                            this.mMMBOMHeaderAndPram.MMBOMHeaderParmColumnValue_Update(o, BOMHeaderID, DoorParmDBType, ColumnName, ParmValue);
                        }
                        catch (Exception ex)
                        {
                            // The new exception keeps only the message, so callers see a plain
                            // Exception without the original type, inner exception or stack trace.
                            throw new Exception(ex.Message);
                        }
                    }
                    t_nDesc ParmReturnMsg;
                    // The check runs through o, so it reads the rows just inserted in this
                    // transaction. Any mismatch message is thrown before the attributes are
                    // refreshed.
                    this.BOMParmValueVerify(o, BOMHeaderID, out ParmReturnMsg);
                    if (ParmReturnMsg.Value != null && ParmReturnMsg.Value.TrimEnd() != "")
                    {
                        throw new Exception(ParmReturnMsg.Value.TrimEnd());
                    }
                    mMMBOMHeaderAndPram.MMBOMHeader_GetItemAttrib(o, BOMHeaderID, out outItemAttrib1, out outItemAttrib2, out outItemAttrib3, out outItemAttrib4, out outItemAttrib5, out outItemAttrib6);
                    mMMBOMHeaderAndPram.MMBOMHeader_UpdateItemAttrib(o, BOMHeaderID, outItemAttrib1, outItemAttrib2, outItemAttrib3, outItemAttrib4, outItemAttrib5, outItemAttrib6);
                }
            });

            // The out and ref values are set here, after the transaction delegate has finished
            // without throwing.
            DoorComputePriceQtyCal.Value = DoorComputePriceQty.Value;
            ItemAttrib1.Value = outItemAttrib1.Value;
            ItemAttrib2.Value = outItemAttrib2.Value;
            ItemAttrib3.Value = outItemAttrib3.Value;
            ItemAttrib4.Value = outItemAttrib4.Value;
            ItemAttrib5.Value = outItemAttrib5.Value;
            ItemAttrib6.Value = outItemAttrib6.Value;
        }
        #endregion

        #region 方法三：删除所有的BOM表头及表头参数
        /// <summary>
        /// Removes a header with its dependent rows in one ExecInTrans call: first the customer
        /// detail rows, then the column values, then the header itself.
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID BOMHeaderID)
        {

            DBHelper.ExecInTrans(args, delegate(DALExecuteArgs o)
            {
                DataTable DTBOMDoorHeader = (DataTable)mMMBOMHeaderCal.GetBOMDoorDetailCustomer(o, BOMHeaderID);
                // A null table ends the delegate at once, so in that case neither the column
                // values nor the header are deleted.
                if (DTBOMDoorHeader == null)
                {
                    return;
                }
                // Each detail row is deleted by its own BOMCustomerAutoID before the header rows,
                // so the header is removed last.
                for (int i = 0; i < DTBOMDoorHeader.Rows.Count; i++)
                {

                    t_BigID BOMCustomerAutoID = new t_BigID(DTBOMDoorHeader.Rows[i]["BOMCustomerAutoID"]);
                    mMMBOMHeaderCal.DeleteDetailCustomerByAutoID(o, BOMCustomerAutoID);
                }
                mMMBOMHeaderAndPram.MMBOMHeaderParmColumnValue_Delete(o, BOMHeaderID);
                mMMBOMHeaderAndPram.MMBOMHeader_Delete(o, BOMHeaderID);
            });
        }
        #endregion

        #region 方法四：计算门窗面基数
        /// 计算门窗面基数
        public void GetDoorAreaCal(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID BOMHeaderID, t_BigID ItemNCodeID, out t_Qty DoorAreaCal)
        {
            // The out value is given a zero default first because C# requires out parameters to be
            // assigned; the DAL call then overwrites it.
            decimal Area = (decimal)0.000000;
            DoorAreaCal = new t_Qty(Area);
            this.mMMBOMHeaderAndPram.GetDoorAreaCal(args, BOMHeaderID, ItemNCodeID, out DoorAreaCal);
        }
        #endregion

        #region 方法五：计算门窗高度百分比
        /// 计算门窗高度百分比
        /// <summary>
        /// 计算门窗高度百分比
        /// </summary>
        /// <param name="BOMHeaderID">BOM表头格式ID</param> 
        public void GetDoorH2WCal(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID BOMHeaderID, t_BigID ItemNCodeID, out t_Qty TotalLenght)
        {
            // Zero first to satisfy the out rule; the DAL's GetDoorH2WCal result replaces it.
            decimal Lenght = (decimal)0.000000;
            TotalLenght = new t_Qty(Lenght);
            this.mMMBOMHeaderAndPram.GetDoorH2WCal(args, BOMHeaderID, ItemNCodeID, out TotalLenght);

        }
        #endregion

        #region 方法六：计算门窗宽度乘以高度
        /// 计算门窗宽度乘以高度
        /// <summary>
        /// 计算门窗宽度乘以高度
        /// </summary>
        /// <param name="BOMHeaderID">BOM表头格式ID</param> 
        public void GetDoorHW2Cal(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID BOMHeaderID, t_BigID ItemNCodeID, out t_Qty TotalLenght)
        {
            // Zero first to satisfy the out rule; the DAL's GetDoorHW2Cal result replaces it.
            decimal Lenght = (decimal)0.000000;

            TotalLenght = new t_Qty(Lenght);

            this.mMMBOMHeaderAndPram.GetDoorHW2Cal(args, BOMHeaderID, ItemNCodeID, out TotalLenght);

        }
        #endregion

        #region 方法七：通过编码获取参数值
        /// 通过编码获取参数值
        /// <summary>
        /// 通过编码获取参数值
        /// </summary>
        /// <param name="BOMHeaderID">BOM表头格式ID</param> 
        /// <param name="ParmCodeContent">BOM参数编码内容</param> 
        /// <param name="DoorParmValue">参数值</param>
        public void GetDoorParmByCodeContent(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID BOMHeaderID, t_Code ParmCodeContent, out t_nDesc DoorParmValue)
        {
            // Passes the header ID and code content straight to the DAL, which sets DoorParmValue.
            DoorParmValue = default(t_nDesc);
            this.mMMBOMHeaderAndPram.GetDoorParmByCodeContent(args, BOMHeaderID, ParmCodeContent, out DoorParmValue);
        }
        #endregion

        #region 方法八：计算BOM表头参数视图(物料及附件参数为BOM参数，用于显示)
        /// 计算BOM表头参数视图(物料及附件参数为BOM参数，用于显示)
        /// <summary>
        /// 计算BOM表头参数视图(物料及附件参数为BOM参数，用于显示)
        /// </summary>
        /// <param name="BOMHeaderID">BOM表头格式ID</param> 
        public void BOMHeaderParmValue_Cal(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID BOMHeaderID, t_BigID BOMDoorHeaderID, t_Status DoorComputePriceMethod, out t_Qty DoorComputePriceQtyCal)
        {
            // Hands all arguments to the DAL unchanged; DoorComputePriceQtyCal is whatever the DAL
            // returns.
            DoorComputePriceQtyCal = default(t_Qty);
            this.mMMBOMHeaderAndPram.BOMHeaderParmValue_Cal(args, SessionID, LoginName, BOMHeaderID, BOMDoorHeaderID, DoorComputePriceMethod, out DoorComputePriceQtyCal);
        }
        #endregion

        #region 方法九：常用参数值有效性验证
        /// 常用参数值有效性验证
        /// <summary>
        /// 常用参数值有效性验证
        /// </summary>
        /// <param name="BOMHeaderID">表头ID</param> 
        /// <param name="ParmReturnMsg">返回值</param>
        public void BOMParmValueVerify(DALExecuteArgs args, t_BigID BOMHeaderID, out t_nDesc ParmReturnMsg)
        {
            // Checks every stored parameter value of a header against its DoorParmDBType and joins
            // the messages with "\r". For bad parameters A and B the result is the heading, "\n",
            // A's message, "\r", B's message. When nothing fails, ParmReturnMsg keeps its default,
            // which Upate treats as success.
            ParmReturnMsg = default(t_nDesc);
            string ParmReturnMsg1 = "";
            string ParmReturnMsg2 = "";
            int DoorParmDBType = 0;
            string ParmCode = "";
            string ParmValue = "";
            // With args set to the transaction's o, as Upate passes it, this reads the rows
            // written earlier in the same transaction.
            DataTable Table = (DataTable)this.mMMBOMHeaderAndPram.MMBOMHeaderParmValue_Get(args, BOMHeaderID);
            foreach (DataRow Row in Table.Rows)
            {
                if (Row["DoorParmDBType"] != DBNull.Value)
                {
                    // A DBNull type counts as 0, which VerifyParmByDataType does not check, so
                    // such a value always passes.
                    DoorParmDBType = Convert.ToInt32(Row["DoorParmDBType"]);
                }
                else
                {
                    DoorParmDBType = 0;
                }
                ParmCode = (string)Row["BOMParmName"].ToString().TrimEnd();
                ParmValue = (string)Row["BOMDoorParmValue"].ToString().TrimEnd();
                this.VerifyParmByDataType(ParmCode, ParmValue, DoorParmDBType, out ParmReturnMsg2);
                if (ParmReturnMsg2 != "")
                {
                    if (ParmReturnMsg1 != "")
                    {
                        ParmReturnMsg1 += "\r";
                    }
                    ParmReturnMsg1 += ParmReturnMsg2;
                }
            }
            if (ParmReturnMsg1 != "")
            {
                ParmReturnMsg1 = "请确认以下参数值是否与数据类型一致：\n" + ParmReturnMsg1;
                ParmReturnMsg.SetValueWithObject(ParmReturnMsg1);
            }
        }
        #endregion

        #region 方法九：常用参数值有效性验证
        /// 常用参数值有效性验证
        /// <summary>
        /// 常用参数值有效性验证
        /// </summary>
        /// <param name="BOMDoorHeaderID">表头ID</param> 
        /// <param name="ParmReturnMsg">返回值</param>
        public void BOMDoorParmValueVerify(DALExecuteArgs args, t_BigID BOMDoorHeaderID, out t_nDesc ParmReturnMsg)
        {
            // Same check as BOMParmValueVerify, but it reads the values by door header ID, and
            // "\r" instead of "\n" follows the heading.
            ParmReturnMsg = default(t_nDesc);
            string ParmReturnMsg1 = "";
            string ParmReturnMsg2 = "";
            int DoorParmDBType = 0;
            string ParmCode = "";
            string ParmValue = "";
            DataTable Table = (DataTable)this.mMMBOMHeaderAndPram.MMBOMHeaderDoorParmValue_Get(args, BOMDoorHeaderID);
            foreach (DataRow Row in Table.Rows)
            {
                if (Row["DoorParmDBType"] != DBNull.Value)
                {
                    DoorParmDBType = Convert.ToInt32(Row["DoorParmDBType"]);
                }
                else
                {
                    DoorParmDBType = 0;
                }
                ParmCode = (string)Row["BOMParmName"].ToString().TrimEnd();
                ParmValue = (string)Row["BOMDoorParmValue"].ToString().TrimEnd();
                this.VerifyParmByDataType(ParmCode, ParmValue, DoorParmDBType, out ParmReturnMsg2);
                if (ParmReturnMsg2 != "")
                {
                    if (ParmReturnMsg1 != "")
                    {
                        ParmReturnMsg1 += "\r";
                    }
                    ParmReturnMsg1 += ParmReturnMsg2;
                }
            }
            if (ParmReturnMsg1 != "")
            {
                ParmReturnMsg1 = "请确认以下参数值是否与数据类型一致：\r" + ParmReturnMsg1;
                ParmReturnMsg.SetValueWithObject(ParmReturnMsg1);
            }
        }
        /// <summary>
        /// Returns an empty message when the value fits its type. An empty value passes for every
        /// type, and types other than 1 to 4 are not checked.
        /// </summary>
        private void VerifyParmByDataType(string ParmCode, string ParmValue, int DoorParmDBType, out string ParmReturnMsg2)
        {
            ParmReturnMsg2 = "";
            // For type 1, "0" and "1" are mapped to "false" and "true" before bool.TryParse, which
            // also accepts "True" or "FALSE" in any case; "yes" fails.
            if (DoorParmDBType == 1 && ParmValue != "")
            {
                if (ParmValue == "0")
                {
                    ParmValue = "false";
                }
                if (ParmValue == "1")
                {
                    ParmValue = "true";
                }
                bool Res;
                if (bool.TryParse(ParmValue, out Res) == false)
                {
                    ParmReturnMsg2 = "参数[" + ParmCode + "]的数据类型为布尔类型！";
                }
                return;
            }
            if (DoorParmDBType == 2 && ParmValue != "")
            {
                decimal Value;
                if (decimal.TryParse(ParmValue, out Value) == false)
                {
                    ParmReturnMsg2 = "参数[" + ParmCode + "]的数据类型为整数类型！";
                    return;
                }
                // Formatting with "0" and comparing with the parsed value accepts "3.0", because
                // 3.0m equals 3m, and rejects "3.5". An integer text outside the Int64 range makes
                // Convert.ToInt64 throw OverflowException instead of setting a message.
                if ((decimal)Convert.ToInt64(Value.ToString("0")) != Value)
                {
                    ParmReturnMsg2 = "参数[" + ParmCode + "]的数据类型为整数类型！";
                }
                return;
            }
            if (DoorParmDBType == 3 && ParmValue != "")
            {
                // For type 3, any text decimal.TryParse accepts under the current culture passes;
                // no digit limit is checked here.
                decimal Value;
                if (decimal.TryParse(ParmValue, out Value) == false)
                {
                    ParmReturnMsg2 = "参数[" + ParmCode + "]的数据类型为小数类型！";
                }
                return;
            }
            if (DoorParmDBType == 4 && ParmValue != "")
            {
                DateTime Date;
                // For type 4, DateTime.TryParse uses the current culture, so which date formats
                // pass depends on the machine running this code.
                if (DateTime.TryParse(ParmValue, out Date) == false)
                {
                    ParmReturnMsg2 = "参数[" + ParmCode + "]的数据类型为日起类型！";
                }
            }
        }
        #endregion

        #region 方法十：计算BOM门窗计价公式
        /// <summary>
        /// Evaluates the door header's pricing formula with the given parameter values and returns
        /// the result, raised to at least the header's minimum area. If the header's method is not
        /// 5, the result is 0.
        /// </summary>
        public void CalculateDoorComputePrice(DALExecuteArgs args, t_BigID BOMDoorHeaderID, t_Table DTParmValue, out t_Qty DoorComputePriceQty)
        {
            DoorComputePriceQty = new t_Qty(0M);
            Dictionary<string, string> DicParmValue = new Dictionary<string, string>();
            List<string> DicParmValueKeys = new List<string>();
            Dictionary<string, List<string>> DicParmToFormula = new Dictionary<string, List<string>>();
            Dictionary<string, string> DicFormula = new Dictionary<string, string>();
            List<string> FormulaParm = new List<string>();
            // The using block disposes the DataTable once this loop ends, but the rows are still
            // read further down through DTParmValue.Value.
            using (DataTable TableParmValue = DTParmValue.Value)
            {
                foreach (DataRow Row in TableParmValue.Rows)
                {
                    FormulaParm.Add(Row["BOMParmCode"].ToString().TrimEnd().ToUpper());
                    // The codes are added unchanged, and the dictionary uses the default
                    // case-sensitive comparer. A repeated code makes Add throw ArgumentException.
                    // FormulaParm receives the same codes in upper case.
                    DicParmValue.Add(Row["BOMParmCode"].ToString().TrimEnd(), Row["BOMParmValue"].ToString().TrimEnd());
                }
            }
            string Formula = "";
            decimal DoorPriceQtyMinArea = 0;
            using (DataTable DTDoorHeader = (DataTable)this.mMMBOMHeaderCal.GetBOMDoorHeader(args, BOMDoorHeaderID))
            {
                // Rows[0] assumes the door header exists; an empty result throws
                // IndexOutOfRangeException.
                DataRow Row = DTDoorHeader.Rows[0];
                int DoorComputePriceMethod = Convert.ToInt32(Row["DoorComputePriceMethod"]);
                Formula = Row["DoorPriceQtyFormula"].ToString();
                // The minimum area is read before the method check, but it only takes effect after
                // a formula has run: the early return below leaves the result at 0 with no
                // clamping.
                DoorPriceQtyMinArea = Row["DoorComputePriceMinArea"] == DBNull.Value ? 0M : Convert.ToDecimal(Row["DoorComputePriceMinArea"]);
                if (DoorComputePriceMethod != 5)
                {
                    return;
                }
            }
            List<string> FormulaRelateParm = new List<string>();
            string outFormula;
            // outFormula is the formula text that is later placed after "select";
            // GetFormulaRelateParm also receives the list of known parameter codes.
            List<string> RelateParm = this.mIBLLMakeDoorParmFormula.GetFormulaRelateParm("计价公式", Formula, out outFormula, FormulaParm, FormulaRelateParm);
            DicFormula.Add("计价公式", outFormula);
            DicParmToFormula.Add("计价公式", RelateParm);
            DicParmValueKeys.Add("计价公式");
            StringBuilder SB = new StringBuilder();
            StringBuilder SBsql = new StringBuilder();

            int Count = DTParmValue.Value.Rows.Count;
            for (int i = 0; i < Count; i++)
            {
                DataRow Row = DTParmValue.Value.Rows[i];
                // The result is discarded, so this line acts only as a check that throws when
                // BOMDoorParmID is not convertible to Int32, for example DBNull.
                Convert.ToInt32(Row["BOMDoorParmID"]);
                string ParmCodeName = Row["BOMParmCode"].ToString().TrimEnd();
                // Every code is checked before it goes into the script, and one bad code aborts
                // the whole calculation before any SQL runs.
                if (!IsSqlVariableName(ParmCodeName))
                {
                    throw new Exception("输入的资料错误，请检查！");
                }
                int DoorParmDBType = Convert.ToInt32(Row["DoorParmDBType"]);
                if (Row["ParmCodeContent"].ToString().TrimEnd() != "")
                {
                    Convert.ToInt16(Row["ParmCodeContent"]);
                }
                // Types 0 and 4 are declared as nvarchar(100) text variables; every other type is
                // declared numeric(18,2).
                if (DoorParmDBType == 0 || DoorParmDBType == 4)
                {
                    SB.AppendLine("declare @" + ParmCodeName + "\tnvarchar(100)");
                    if (DicParmValue.ContainsKey(ParmCodeName))
                    {
                        // Single quotes are doubled so that a value such as O'Neil becomes
                        // 'O''Neil' inside the literal.
                        SB.AppendLine("set @" + ParmCodeName + "='" + DicParmValue[ParmCodeName].Replace("'", "''") + "'");
                    }
                    else
                    {
                        // A text parameter with no value in DTParmValue gets an empty string.
                        SB.AppendLine("set @" + ParmCodeName + "=''");
                    }
                }
                else
                {
                    SB.AppendLine("declare @" + ParmCodeName + "\tnumeric(18,2)");
                    if (DicParmValue.ContainsKey(ParmCodeName) && DicParmValue[ParmCodeName] != "")
                    {
                        decimal ParmNumber;
                        if (decimal.TryParse(DicParmValue[ParmCodeName], out ParmNumber))
                        {
                            // The number is parsed in the current culture but written with the
                            // invariant culture, so the SQL always uses '.' as the decimal point.
                            // For example, W with value "1200" gives "set @W=1200".
                            SB.AppendLine("set @" + ParmCodeName + "=" + ParmNumber.ToString(CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            // Numeric text that cannot be parsed is assigned as a quoted literal,
                            // and SQL Server then has to convert it to numeric(18,2) when the
                            // script runs.
                            SB.AppendLine("set @" + ParmCodeName + "='" + DicParmValue[ParmCodeName].Replace("'", "''") + "'");
                        }
                    }
                    else
                    {
                        // A missing or empty numeric value is set to 0, so the formula always sees
                        // a number.
                        SB.AppendLine("set @" + ParmCodeName + "= 0");
                    }
                }
            }
            StringBuilder SBScript = new StringBuilder();
            SBScript.AppendLine(SB.ToString());
            SBScript.AppendLine(SBsql.ToString());
            string FormulaSql = outFormula;
            if (FormulaSql != "")
            {
                // The script is the declare/set lines followed by one "select <formula>", run
                // through GetFormulaValue; only the first column of the first row is used, and
                // DBNull counts as 0.
                FormulaSql = "select " + FormulaSql;
                SBScript.AppendLine(FormulaSql);
                DataTable DTFormulaValue = (DataTable)this.mIDALMakeDoorParmFormula.GetFormulaValue(args, SBScript.ToString());
                if (DTFormulaValue.Rows.Count > 0)
                {
                    DataRow RowValue = DTFormulaValue.Rows[0];
                    DoorComputePriceQty.Value = RowValue[0] == DBNull.Value ? 0M : Convert.ToDecimal(RowValue[0]);
                }
            }
            // If the formula gives 1.2 and the minimum area is 1.5, the result is raised to 1.5.
            // An empty formula leaves 0, which is also raised to the minimum.
            if (DoorComputePriceQty.Value < DoorPriceQtyMinArea)
            {
                DoorComputePriceQty.Value = DoorPriceQtyMinArea;
            }
        }
        #endregion

    }
}
