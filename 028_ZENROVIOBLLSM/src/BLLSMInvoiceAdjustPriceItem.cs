/*
 * Business-layer access to invoice adjust-price item records, passing each call through to a
 * data-access object that the constructor obtains from the DataOpeartion factory. Insert, Update
 * and Delete hand their arguments straight to that object. ReInsert replaces every item of one
 * invoice detail with the rows of a table: it deletes the old items, then inserts one item per
 * row, all inside a single ExecInTrans call. OnGetSPTypeMethod turns an integer code into one of
 * these operation names.
 */
using System;
using System.Data;
using ZENROVIO.DALFactorySM;

namespace ZENROVIO.BLLSM
{
    public class BLLSMInvoiceAdjustPriceItem : BLLCommon.BLLObjectBase
    {

        #region Constructor
        /// <summary>
        /// Public and assigned only in the constructor, so every method depends on the constructor
        /// having run.
        /// </summary>
        public ZENROVIO.IDALSM.IDALSMInvoiceAdjustPriceItem mSMInvoiceAdjustPriceItem;
        public BLLSMInvoiceAdjustPriceItem()
        {
            // The cast throws InvalidCastException if the factory returns an object that does not
            // implement this interface.
            mSMInvoiceAdjustPriceItem = (ZENROVIO.IDALSM.IDALSMInvoiceAdjustPriceItem)DataOpeartion.CreateSMInvoiceAdjustPriceItem();
        }
        #endregion

        /// <summary>
        /// 载入具体表操作的存储过程指定类型对应的存贮过程名称。
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Stays empty for any code other than the four listed, so an unknown code returns "".
            string s = "";
            // Maps a code to a method name by exact match, for example 1107101 gives "Update" and
            // 1107103 gives "ReInsert".
            switch (iSPType)
            {
                case 1107100:
                    s = "Insert";
                    break;
                case 1107102:
                    s = "Delete";
                    break;
                case 1107101:
                    s = "Update";
                    break;
                case 1107103:
                    s = "ReInsert";
                    break;
            }
            return s;
        }



        #region  Add Method

        /// <summary>
        /// The new record's ID comes back through the out parameter, as set by the data-access
        /// Insert.
        /// </summary>
        public void Insert(ZENROVIO.DALProfile.DALExecuteArgs args, out CYSAREX.DWPUB.BLL.t_BigID InvoiceAdjustPriceItemID,
                CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID
                , CYSAREX.DWPUB.BLL.t_nDesc AdjustProjectName
                , CYSAREX.DWPUB.BLL.t_Amount InvoiceAdjusPrice
                , CYSAREX.DWPUB.BLL.t_Qty InvoiceAdjusNum
                , CYSAREX.DWPUB.BLL.t_Float DiscountRate
                , CYSAREX.DWPUB.BLL.t_Amount DiscountAmount
                , CYSAREX.DWPUB.BLL.t_nText Despriction
                , CYSAREX.DWPUB.BLL.t_BigID AdjustNCodeItemID
                , CYSAREX.DWPUB.BLL.t_Qty ItemAttrib1
                , CYSAREX.DWPUB.BLL.t_Qty ItemAttrib2
                , CYSAREX.DWPUB.BLL.t_Qty ItemAttrib3
                , CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib4
                , CYSAREX.DWPUB.BLL.t_nDesc InvoiceAdjusUOM
                )
        {
            mSMInvoiceAdjustPriceItem.Insert(args, out InvoiceAdjustPriceItemID, InvoiceDetailID
                , AdjustProjectName
                , InvoiceAdjusPrice
                , InvoiceAdjusNum
                , DiscountRate
                , DiscountAmount
                , Despriction
                , AdjustNCodeItemID
                , ItemAttrib1
                , ItemAttrib2
                , ItemAttrib3
                , ItemAttrib4
                , InvoiceAdjusUOM
                );
        }
        #endregion

        #region Update Method

        /// <summary>
        /// Takes the ID and eight fields only, so ItemAttrib1 to ItemAttrib4 and InvoiceAdjusUOM
        /// cannot be changed through this method.
        /// </summary>
        public void Update(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID InvoiceAdjustPriceItemID,
                          CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID
                , CYSAREX.DWPUB.BLL.t_nDesc AdjustProjectName
                , CYSAREX.DWPUB.BLL.t_Amount InvoiceAdjusPrice
                , CYSAREX.DWPUB.BLL.t_Qty InvoiceAdjusNum
                , CYSAREX.DWPUB.BLL.t_Float DiscountRate
                , CYSAREX.DWPUB.BLL.t_Amount DiscountAmount
                , CYSAREX.DWPUB.BLL.t_nText Despriction
                , CYSAREX.DWPUB.BLL.t_BigID AdjustNCodeItemID
            )
        {
            mSMInvoiceAdjustPriceItem.Update(args, InvoiceAdjustPriceItemID, InvoiceDetailID
                , AdjustProjectName
                , InvoiceAdjusPrice
                , InvoiceAdjusNum
                , DiscountRate
                , DiscountAmount
                , Despriction
                , AdjustNCodeItemID
            );
        }
        #endregion


        #region Delete Method

        public void Delete(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID InvoiceAdjustPriceItemID)
        {
            mSMInvoiceAdjustPriceItem.Delete(args, InvoiceAdjustPriceItemID);
        }

        #endregion


        #region ReInsert Method

        public void ReInsert(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID, CYSAREX.DWPUB.BLL.t_Table AdjustPriceItem)
        {
            // Every data call in the delegate uses iArgs, the arguments supplied by ExecInTrans,
            // rather than the outer args.
            DALProfile.DBHelper.ExecInTransDelegate iBLLDelegate =
                delegate(DALProfile.DALExecuteArgs iArgs)
                {
                    // Deleting first means the table fully replaces the detail's items, so an
                    // empty table leaves that detail with none.
                    mSMInvoiceAdjustPriceItem.DeleteByInvoiceDetailID(iArgs, InvoiceDetailID);
                    foreach (DataRow iRow in AdjustPriceItem.Value.Rows)
                    {
                        CYSAREX.DWPUB.BLL.t_BigID InvoiceAdjustPriceItemID;
                        // These seven columns are read without a check, and the DataRow indexer
                        // throws ArgumentException when a column is missing.
                        CYSAREX.DWPUB.BLL.t_nDesc AdjustProjectName = new CYSAREX.DWPUB.BLL.t_nDesc(iRow["AdjustProjectName"]);
                        CYSAREX.DWPUB.BLL.t_Amount InvoiceAdjusPrice = new CYSAREX.DWPUB.BLL.t_Amount(iRow["InvoiceAdjusPrice"]);
                        CYSAREX.DWPUB.BLL.t_Qty InvoiceAdjusNum = new CYSAREX.DWPUB.BLL.t_Qty(iRow["InvoiceAdjusNum"]);
                        CYSAREX.DWPUB.BLL.t_Float DiscountRate = new CYSAREX.DWPUB.BLL.t_Float(iRow["DiscountRate"]);
                        CYSAREX.DWPUB.BLL.t_Amount DiscountAmount = new CYSAREX.DWPUB.BLL.t_Amount(iRow["DiscountAmount"]);
                        CYSAREX.DWPUB.BLL.t_nText Despriction = new CYSAREX.DWPUB.BLL.t_nText(iRow["Despriction"]);
                        CYSAREX.DWPUB.BLL.t_BigID AdjustNCodeItemID = new CYSAREX.DWPUB.BLL.t_BigID(iRow["AdjustNCodeItemID"]);
                        // The optional columns start as empty values from parameterless
                        // constructors and are filled only when the table has that column, so an
                        // older table layout still loads.
                        CYSAREX.DWPUB.BLL.t_Qty ItemAttrib1 = new CYSAREX.DWPUB.BLL.t_Qty();
                        if (iRow.Table.Columns.Contains("ItemAttrib1"))
                        {
                            ItemAttrib1.SetValueWithObject(iRow["ItemAttrib1"]);
                        }
                        CYSAREX.DWPUB.BLL.t_Qty ItemAttrib2 = new CYSAREX.DWPUB.BLL.t_Qty();
                        if (iRow.Table.Columns.Contains("ItemAttrib2"))
                        {
                            ItemAttrib2.SetValueWithObject(iRow["ItemAttrib2"]);
                        }
                        CYSAREX.DWPUB.BLL.t_Qty ItemAttrib3 = new CYSAREX.DWPUB.BLL.t_Qty();
                        if (iRow.Table.Columns.Contains("ItemAttrib3"))
                        {
                            ItemAttrib3.SetValueWithObject(iRow["ItemAttrib3"]);
                        }
                        CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib4 = new CYSAREX.DWPUB.BLL.t_nDesc();
                        if (iRow.Table.Columns.Contains("ItemAttrib4"))
                        {
                            ItemAttrib4.SetValueWithObject(iRow["ItemAttrib4"]);
                        }
                        CYSAREX.DWPUB.BLL.t_nDesc InvoiceAdjusUOM = new CYSAREX.DWPUB.BLL.t_nDesc();
                        if (iRow.Table.Columns.Contains("InvoiceAdjusUOM"))
                        {
                            InvoiceAdjusUOM.SetValueWithObject(iRow["InvoiceAdjusUOM"]);
                        }
                        // Every row is stored under the InvoiceDetailID parameter, never a value
                        // from the row. The generated InvoiceAdjustPriceItemID is not used after
                        // this call.
                        mSMInvoiceAdjustPriceItem.Insert(iArgs, out InvoiceAdjustPriceItemID, InvoiceDetailID
                            , AdjustProjectName
                            , InvoiceAdjusPrice
                            , InvoiceAdjusNum
                            , DiscountRate
                            , DiscountAmount
                            , Despriction
                            , AdjustNCodeItemID
                            , ItemAttrib1
                            , ItemAttrib2
                            , ItemAttrib3
                            , ItemAttrib4
                            , InvoiceAdjusUOM
                        );
                    }
                };
            // Runs the delete and all the inserts through one ExecInTrans call with the caller's
            // args.
            DALProfile.DBHelper.ExecInTrans(args, iBLLDelegate);
        }
        #endregion
    }
}
