/*
 * Business rules for supplier records, layered over two data-access objects that the constructor
 * gets from a factory: mBDNBDSupplier does supplier storage and usage checks, and mBDNCode checks
 * whether a name already exists. Insert and Update run the name check first and only then pass
 * their fields through to the data layer. Delete refuses while the supplier is still referenced. A
 * separate method copies the first stored supplier row, swaps in a caller-supplied name and web
 * address, and either updates that supplier or inserts one in a transaction. OnGetSPTypeMethod
 * maps numeric codes to the names of these methods.
 */
using System;
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALBD;
using ZENROVIO.DALFactoryBD;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.Base;

namespace ZENROVIO.BLLBD
{
    /// <summary>
    /// Supplier maintenance on top of BLLObjectBase; it holds no state beyond the two data-access
    /// objects.
    /// </summary>
    public class BLLBDSupplier : BLLObjectBase
    {
        /// <summary>
        /// Supplier table access, used for insert, update, delete, usage checks and reads.
        /// </summary>
        public IDALBDSupplier mBDNBDSupplier;
        /// <summary>
        /// Used only for the name-duplicate check in Insert and Update.
        /// </summary>
        public IDALBDNCode mBDNCode;

        public BLLBDSupplier()
        {
            // Both casts throw InvalidCastException if the factory returns an object of another
            // type, so construction fails rather than leaving a field null.
            mBDNBDSupplier = (IDALBDSupplier)DataOpeartion.CreateBDSupplier();
            mBDNCode = (IDALBDNCode)DataOpeartion.CreateBDNCode();
        }

        /// <summary>
        /// Returns the method name for a numeric type code; for example, 1014701 gives "Update".
        /// Any code not listed gives an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string resultMethod = "";
            
            switch (iSPType)
            {
                case 1014700:
                    {
                        resultMethod = "Insert";
                    }
                    break;
                case 1014702:
                    {
                        resultMethod = "Delete";
                    }
                    break;
                case 1014701:
                    {
                        resultMethod = "Update";
                    }
                    break;
                case 1014703:
                    {
                        resultMethod = "BLLDBSupplierUpdate4MaterialSaleConfig";
                    }
                    break;
                default:
                    break;
            }

            return resultMethod;
        }

        public void Insert(DALExecuteArgs args, out t_BigID NCodeItemID, t_ID NCodeClassID,
            t_NumCode NCode, t_nDesc NCodeName, t_nDesc Description, t_nDesc ShortName,
            t_nDesc Address, t_BigID RegionNCodeID,
            t_Desc ContactMan, t_Desc PhoneNumber, t_Desc FaxNumber, t_Desc Postalcode, t_nDesc PostalAddress,
            t_nDesc BankInfo, t_nDesc BankAccountInfo, t_nUser MobilePhoneNo, t_BigID SupplierTypeNCodeID,
             t_BigID SupplierRegionNCodeID, t_nDesc WebURL)
        {
            // The out parameter must be assigned before the method returns. The value 0 is also
            // what VerifyIfExists receives as the item ID here, whereas Update passes the real ID.
            NCodeItemID = new t_BigID(0);
            if (NCodeClassID.Value == null)
            {
                // When the caller supplies no class, the class ID defaults to 7 before both the
                // duplicate check and the insert use it.
                NCodeClassID.SetValueWithObject(7);
            }

            if (mBDNCode.VerifyIfExists(args, NCodeItemID, NCodeName, NCodeClassID))
            {
                // TrimEnd with an empty char array strips trailing white space, so padded names
                // show cleanly in the message. The message says the supplier name already exists
                // and the insert failed.
                throw (new Exception("该供应商名称[" + NCodeName.Value.ToString().TrimEnd(new char[] { }) + "]已存在，添加失败！"));
            }
            else
            {
                // The data layer fills NCodeItemID, which reaches the caller through this method's
                // own out parameter.
                mBDNBDSupplier.Insert(args, out NCodeItemID, NCodeClassID, NCode, NCodeName, Description, ShortName, Address, RegionNCodeID,
                ContactMan, PhoneNumber, FaxNumber, Postalcode, PostalAddress,
                BankInfo, BankAccountInfo, MobilePhoneNo, SupplierTypeNCodeID, SupplierRegionNCodeID, WebURL);
            }
        }

        public void Update(DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeClassID,
            t_NumCode NCode, t_nDesc NCodeName, t_nDesc Description, t_nDesc ShortName,
            t_nDesc Address, t_BigID RegionNCodeID,
            t_Desc ContactMan, t_Desc PhoneNumber, t_Desc FaxNumber, t_Desc Postalcode, t_nDesc PostalAddress,
            t_nDesc BankInfo, t_nDesc BankAccountInfo, t_nUser MobilePhoneNo, t_BigID SupplierTypeNCodeID,
             t_BigID SupplierRegionNCodeID, t_nDesc WebURL)
        {
            // Same duplicate check as Insert, but it passes the supplier's own ID. Failure raises
            // the "update failed" variant of the message.
            if (mBDNCode.VerifyIfExists(args, NCodeItemID, NCodeName, NCodeClassID))
            {
                throw (new Exception("该供应商名称[" + NCodeName.Value.ToString().TrimEnd(new char[] { }) + "]已存在，修改失败！"));
            }
            else
            {
                mBDNBDSupplier.Update(args, NCodeItemID, NCodeClassID, NCode, NCodeName, Description, ShortName, Address, RegionNCodeID,
                ContactMan, PhoneNumber, FaxNumber, Postalcode, PostalAddress,
                BankInfo, BankAccountInfo, MobilePhoneNo, SupplierTypeNCodeID, SupplierRegionNCodeID, WebURL);
            }
        }

        /// <summary>
        /// Three usage checks run in order, and the first one that is true throws. The row is
        /// deleted only when all three are false. Each message suggests disabling the supplier
        /// instead of deleting it.
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeClassID)
        {
            if (mBDNBDSupplier.VerifyIsUserByPurchase(args, NCodeItemID))
            {
                throw (new Exception("该供应商已生成过采购订单，无法删除！如不再使用，可将该供应商禁用！"));
            }
            else if (mBDNBDSupplier.VerifyIsUserByRPPaymentHeader(args, NCodeItemID))
            {
                throw (new Exception("该供应商已生成过库存单，无法删除！如不再使用，可将该供应商禁用！"));
            }
            else if (mBDNBDSupplier.VerifyIsUserByStockBill(args, NCodeItemID))
            {
                throw (new Exception("该供应商已生成过付款单，无法删除！如不再使用，可将该供应商禁用！"));
            }
            else
            {
                mBDNBDSupplier.Delete(args, NCodeItemID, NCodeClassID);
            }
        }

        /// <summary>
        /// Upserts one supplier record from a name and a web address; all other fields come from
        /// the first row the data layer returns.
        /// </summary>
        public void BLLDBSupplierUpdate4MaterialSaleConfig(DALExecuteArgs args, t_nDesc WebURL, t_nDesc SupplierNCodeName, t_BigID NCodeItemID)
        {
            DataTable SupplierNCodeTable = (DataTable)mBDNBDSupplier.DALGetDBSupplier(args);
            DataTable NCodeClassTable = (DataTable)mBDNBDSupplier.DALDBSupplierGetNCodeClass(args);
            DataRow drSupplierNCode;
            // Assumes the class table has at least one row; with none, Rows[0] throws.
            t_ID NCodeClassID = new t_ID(NCodeClassTable.Rows[0]["NCodeClassID"]);
            t_NumCode NCode = new t_NumCode();
            // The name is taken from the argument, not from the stored row, so the stored name is
            // replaced.
            t_nDesc NCodeName = SupplierNCodeName;
            t_nDesc Description = new t_nDesc();
            t_nDesc ShortName = new t_nDesc();
            t_nDesc Address = new t_nDesc();
            t_BigID RegionNCodeID = new t_BigID();
            t_Desc ContactMan = new t_Desc();
            t_Desc PhoneNumber = new t_Desc();
            t_Desc FaxNumber = new t_Desc();
            t_Desc Postalcode = new t_Desc();
            t_nDesc PostalAddress = new t_nDesc();
            t_nDesc BankInfo = new t_nDesc();
            t_nDesc BankAccountInfo = new t_nDesc();
            t_nUser MobilePhoneNo = new t_nUser();
            t_BigID SupplierTypeNCodeID = new t_BigID();
            t_BigID SupplierRegionNCodeID = new t_BigID();

            // With no stored row, every field other than the name and web address keeps its
            // default-constructed value.
            if (SupplierNCodeTable.Rows.Count > 0)
            {
                drSupplierNCode = SupplierNCodeTable.Rows[0];
                // Overwrites the caller's NCodeItemID with the stored row's ID, so the update
                // targets that row whatever ID was passed in.
                NCodeItemID.SetValueWithObject(drSupplierNCode["NCodeItemID"]);
                NCode.SetValueWithObject(drSupplierNCode["NCode"]);
                Description.SetValueWithObject(drSupplierNCode["Description"]);
                ShortName.SetValueWithObject(drSupplierNCode["ShortName"]);
                Address.SetValueWithObject(drSupplierNCode["Address"]);
                RegionNCodeID.SetValueWithObject(drSupplierNCode["RegionNCodeID"]);
                ContactMan.SetValueWithObject(drSupplierNCode["ContactMan"]);
                PhoneNumber.SetValueWithObject(drSupplierNCode["PhoneNumber"]);
                FaxNumber.SetValueWithObject(drSupplierNCode["FaxNumber"]);
                Postalcode.SetValueWithObject(drSupplierNCode["Postalcode"]);
                PostalAddress.SetValueWithObject(drSupplierNCode["PostalAddress"]);
                BankInfo.SetValueWithObject(drSupplierNCode["BankInfo"]);
                BankAccountInfo.SetValueWithObject(drSupplierNCode["BankAccountInfo"]);
                MobilePhoneNo.SetValueWithObject(drSupplierNCode["MobilePhoneNo"]);
                SupplierTypeNCodeID.SetValueWithObject(drSupplierNCode["SupplierTypeNCodeID"]);
                SupplierRegionNCodeID.SetValueWithObject(drSupplierNCode["SupplierRegionNCodeID"]);
            }

            // Both branches run through the transaction argument e, not args, so the write happens
            // inside ExecInTrans.
            DBHelper.ExecInTrans(args, delegate(DALExecuteArgs e)
            {
                // Repeats the row-count test, so the lambda takes the same branch that decided how
                // the fields were filled.
                if (SupplierNCodeTable.Rows.Count > 0)
                {
                    mBDNBDSupplier.Update(e, NCodeItemID, NCodeClassID, NCode, NCodeName, Description, ShortName, Address, RegionNCodeID,
                        ContactMan, PhoneNumber, FaxNumber, Postalcode, PostalAddress,
                        BankInfo, BankAccountInfo, MobilePhoneNo, SupplierTypeNCodeID, SupplierRegionNCodeID, WebURL);
                }
                else
                {
                    // Calls the data layer directly, so the name-duplicate check in Insert above
                    // is not applied on this path.
                    mBDNBDSupplier.Insert(e, out NCodeItemID, NCodeClassID, NCode, NCodeName, Description, ShortName, Address, RegionNCodeID,
                        ContactMan, PhoneNumber, FaxNumber, Postalcode, PostalAddress,
                        BankInfo, BankAccountInfo, MobilePhoneNo, SupplierTypeNCodeID, SupplierRegionNCodeID, WebURL);
                }
            });
        }
    }
}
