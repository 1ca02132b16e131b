/*
 * Business-layer wrapper over a warehouse balance data-access object that a factory creates. Most
 * public methods pass their filters straight to the matching data-access call and, for queries,
 * store the returned rows as a DataTable on args.SelectResult. OnGetSPTypeMethod turns an
 * IMEnum.SPTypeBalWarehouse code into the name of one of these methods. IMBalWarehouse_Delete is
 * the only method with its own logic: it reads the balance row's counters, throws a TSDbException
 * when the status and a nonzero counter conflict, and otherwise runs three deletes inside one
 * transaction. Every call goes through the single mBalWarehouse instance set in the constructor.
 */
using ZENROVIO.DALProfile;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryIM;
using ZENROVIO.IDALIM;

namespace ZENROVIO.BLLIM
{
    public class BLLBalWarehouse : BLLObjectBase
    {
        /// <summary>
        /// Set once in the constructor and shared by every method below; being public, callers can
        /// also reach or replace it directly.
        /// </summary>
        public IDALBalWarehouse mBalWarehouse;

        public BLLBalWarehouse()
        {
            // The factory result is cast, so a factory object that does not implement
            // IDALBalWarehouse fails here with an InvalidCastException at construction time.
            mBalWarehouse = (IDALBalWarehouse)DataOpeartion.CreateBalWarehouse();
        }

        /// <summary>
        /// Each returned string equals the name of a public method in this class; any code not
        /// listed yields an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            #region for...case...
            string strMethod = "";

            // The loop body runs exactly once, because the break after the switch always leaves
            // it.
            for (; ; )
            {
                switch (iSPType)
                {
                    case ((int)IMEnum.SPTypeBalWarehouse.IMBalWarehouse_Delete):
                        strMethod = "IMBalWarehouse_Delete"; break;
                    case ((int)IMEnum.SPTypeBalWarehouse.GetBalStock):
                        strMethod = "GetBalStock"; break;
                    case ((int)IMEnum.SPTypeBalWarehouse.GetAllColor):
                        strMethod = "GetAllColor"; break;
                    case ((int)IMEnum.SPTypeBalWarehouse.GetUsedColor):
                        strMethod = "GetUsedColor"; break;
                    case ((int)IMEnum.SPTypeBalWarehouse.GetHiddenBalStock):
                        strMethod = "GetHiddenBalStock"; break;
                    case ((int)IMEnum.SPTypeBalWarehouse.Hidden):
                        strMethod = "Hidden"; break;
                    case ((int)IMEnum.SPTypeBalWarehouse.unHidden):
                        strMethod = "unHidden"; break;
                    case ((int)IMEnum.SPTypeBalWarehouse.IMGetHiddenBalStock4NewStock):
                        strMethod = "IMGetHiddenBalStock4NewStock"; break;
                    default:
                        strMethod = ""; break;
                }
                break;
            }
            return strMethod;
            #endregion
        }

        public void GetBalStock(DALExecuteArgs args
            , t_Status ItemType
            , t_nDesc ItemNCodeFilter
            , t_nDesc ItemNCodeNameFilter
            , t_Qty ItemAttrib1Filter
            , t_Qty ItemAttrib2Filter
            , t_Qty ItemAttrib3Filter
            , t_nDesc ItemAttrib4Filter
            , t_nDesc ItemAttrib6Filter
            , t_nDesc MeterialSeriesNCodeNameFilter
            , t_nDesc ItemModelFilter
            , t_BigID WarehouseNCodeID)
        {
            // The data-access method has a different name from this one. Unlike GetHiddenBalStock,
            // this query also passes WarehouseNCodeID.
            args.SelectResult = (DataTable)mBalWarehouse.GetMMItemCompany(args
                , ItemType
                , ItemNCodeFilter
                , ItemNCodeNameFilter
                , ItemAttrib1Filter
                , ItemAttrib2Filter
                , ItemAttrib3Filter
                , ItemAttrib4Filter
                , ItemAttrib6Filter
                , MeterialSeriesNCodeNameFilter
                , ItemModelFilter
                , WarehouseNCodeID);
        }

        public void GetAllColor(DALExecuteArgs args)
        {
            args.SelectResult = (DataTable)mBalWarehouse.GetAllColor(args);
        }

        /// <summary>
        /// ItemNCodeIDStr is a single t_nDesc value passed on unchanged.
        /// </summary>
        public void GetUsedColor(DALExecuteArgs args, t_nDesc ItemNCodeIDStr)
        {
            args.SelectResult = (DataTable)mBalWarehouse.GetUsedColor(args, ItemNCodeIDStr);
        }

        public void IMBalWarehouse_Delete(DALExecuteArgs args
            , t_BigID WarehouseNCodeID
            , t_BigID ItemNCodeID
            , t_Qty ItemAttrib1
            , t_Qty ItemAttrib2
            , t_Qty ItemAttrib3
            , t_nDesc ItemAttrib4
            , t_nDesc ItemAttrib5
            , t_nDesc ItemAttrib6
            , t_Qty Qty)
        {
            #region private function
            // Defining the delegate runs nothing; the three deletes run only when ExecInTrans
            // invokes it, all on the same args object o that ExecInTrans supplies. Only the first
            // delete receives WarehouseNCodeID; the location and item deletes are keyed by item
            // and attributes alone.
            DBHelper.ExecInTransDelegate deleteMethod = delegate(DALExecuteArgs o)
            {
                mBalWarehouse.IMBalWarehouse_Delete(o
                    , WarehouseNCodeID
                    , ItemNCodeID
                    , ItemAttrib1
                    , ItemAttrib2
                    , ItemAttrib3
                    , ItemAttrib4
                    , ItemAttrib5
                    , ItemAttrib6);

                mBalWarehouse.IMBalWarehouse_DeleteLocation(o
                    , ItemNCodeID
                    , ItemAttrib1
                    , ItemAttrib2
                    , ItemAttrib3
                    , ItemAttrib4
                    , ItemAttrib5
                    , ItemAttrib6);

                mBalWarehouse.IMBalWarehouse_DeleteItem(o
                    , ItemNCodeID
                    , ItemAttrib1
                    , ItemAttrib2
                    , ItemAttrib3
                    , ItemAttrib4
                    , ItemAttrib5
                    , ItemAttrib6);
            };
            #endregion

            #region
            // These start at their defaults and are filled through the ref parameters of
            // IMBalWarehouse_Get.
            t_Bool status = default(t_Bool);
            t_Qty nReceivedCount = default(t_Qty);
            t_Qty nIssuedCount = default(t_Qty);
            t_Qty nIssuedReturnedCount = default(t_Qty);
            t_Qty nPickedByCheckCount = default(t_Qty);

            // This read uses args directly, outside the transaction that the deletes run in later,
            // and passes a default t_nDesc in the position after ItemAttrib6.
            mBalWarehouse.IMBalWarehouse_Get(args
                , WarehouseNCodeID
                , ItemNCodeID
                , ItemAttrib1
                , ItemAttrib2
                , ItemAttrib3
                , ItemAttrib4
                , ItemAttrib5
                , ItemAttrib6
                , default(t_nDesc)
                , ref nReceivedCount
                , ref nIssuedCount
                , ref nIssuedReturnedCount
                , ref nPickedByCheckCount
                , ref status);
            // Each value is normalised here so that a value the read left null is treated as zero
            // in the test below.
            nReceivedCount.IsNullToZero(); nIssuedCount.IsNullToZero(); nIssuedReturnedCount.IsNullToZero(); nPickedByCheckCount.IsNullToZero();
            status.IsNullToZero();
            #endregion

            // A status of 0 blocks the delete if the received or issued-returned count is nonzero;
            // a status of 1 blocks it if the issued or picked-by-check count is nonzero. For
            // example, status 0 with nReceivedCount 5 throws, while status 1 with nReceivedCount 5
            // and the other two counts 0 passes. Any status other than 0 or 1 never throws.
            if ((status.Value == 0 && nReceivedCount.Value != 0)
                || (status.Value == 1 && nIssuedCount.Value != 0)
                || (status.Value == 0 && nIssuedReturnedCount.Value != 0)
                || (status.Value == 1 && nPickedByCheckCount.Value != 0))
            {
                // Thrown before ExecInTrans is reached, so none of the three deletes runs.
                throw new TSDbException((int)ErrorCode.SubtractionIsNegative);
            }

            // Runs only after the check above passes; the three deletes then execute together
            // through the delegate.
            DBHelper.ExecInTrans(args, deleteMethod);
        }

        /// <summary>
        /// All arguments are forwarded unchanged; counts is passed by ref, so whatever the
        /// data-access layer writes into it comes back to the caller.
        /// </summary>
        public void Hidden(DALExecuteArgs args
            , t_BigID ItemNCodeID
            , t_Status ItemType
            , t_Qty ItemAttrib1
            , t_Qty ItemAttrib2
            , t_Qty ItemAttrib3
            , t_nDesc ItemAttrib4
            , t_nDesc ItemAttrib5
            , t_nDesc ItemAttrib6
            , t_nDesc TableName
            , ref t_NumCode counts)
        {
            mBalWarehouse.Hidden(args
                , ItemNCodeID
                , ItemType
                , ItemAttrib1
                , ItemAttrib2
                , ItemAttrib3
                , ItemAttrib4
                , ItemAttrib5
                , ItemAttrib6
                , TableName
                , ref counts);
        }

        /// <summary>
        /// Mirrors Hidden with the same parameters, calling the data-access unHidden instead;
        /// counts is likewise returned through ref.
        /// </summary>
        public void unHidden(DALExecuteArgs args
            , t_BigID ItemNCodeID
            , t_Status ItemType
            , t_Qty ItemAttrib1
            , t_Qty ItemAttrib2
            , t_Qty ItemAttrib3
            , t_nDesc ItemAttrib4
            , t_nDesc ItemAttrib5
            , t_nDesc ItemAttrib6
            , t_nDesc TableName
            , ref t_NumCode counts)
        {
            mBalWarehouse.unHidden(args
                , ItemNCodeID
                , ItemType
                , ItemAttrib1
                , ItemAttrib2
                , ItemAttrib3
                , ItemAttrib4
                , ItemAttrib5
                , ItemAttrib6
                , TableName
                , ref counts);
        }

        /// <summary>
        /// Same filter set as GetBalStock but without a warehouse ID; the rows come from
        /// GetHiddenMMItemCompany.
        /// </summary>
        public void GetHiddenBalStock(DALExecuteArgs args
            , t_Status ItemType
            , t_nDesc ItemNCodeFilter
            , t_nDesc ItemNCodeNameFilter
            , t_Qty ItemAttrib1Filter
            , t_Qty ItemAttrib2Filter
            , t_Qty ItemAttrib3Filter
            , t_nDesc ItemAttrib4Filter
            , t_nDesc ItemAttrib6Filter
            , t_nDesc MeterialSeriesNCodeNameFilter
            , t_nDesc ItemModelFilter)
        {
            args.SelectResult = (DataTable)mBalWarehouse.GetHiddenMMItemCompany(args
                , ItemType
                , ItemNCodeFilter
                , ItemNCodeNameFilter
                , ItemAttrib1Filter
                , ItemAttrib2Filter
                , ItemAttrib3Filter
                , ItemAttrib4Filter
                , ItemAttrib6Filter
                , MeterialSeriesNCodeNameFilter
                , ItemModelFilter);
        }

        /// <summary>
        /// Takes no ItemType, unlike GetHiddenBalStock; the remaining filters go to
        /// GetHiddenMMItemCompany4NewStock and the rows are stored on args.SelectResult.
        /// </summary>
        public void IMGetHiddenBalStock4NewStock(DALExecuteArgs args
            , t_nDesc ItemNCodeFilter
            , t_nDesc ItemNCodeNameFilter
            , t_Qty ItemAttrib1Filter
            , t_Qty ItemAttrib2Filter
            , t_Qty ItemAttrib3Filter
            , t_nDesc ItemAttrib4Filter
            , t_nDesc ItemAttrib6Filter
            , t_nDesc MeterialSeriesNCodeNameFilter
            , t_nDesc ItemModelFilter)
        {
            args.SelectResult = (DataTable)mBalWarehouse.GetHiddenMMItemCompany4NewStock(args
                , ItemNCodeFilter
                , ItemNCodeNameFilter
                , ItemAttrib1Filter
                , ItemAttrib2Filter
                , ItemAttrib3Filter
                , ItemAttrib4Filter
                , ItemAttrib6Filter
                , MeterialSeriesNCodeNameFilter
                , ItemModelFilter);
        }
    }
}
