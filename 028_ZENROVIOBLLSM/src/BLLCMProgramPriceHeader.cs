/*
 * Business-layer wrapper for production price header records. A DAL object obtained once in the
 * constructor does the work, and each public method either forwards its arguments straight to it
 * or, for reads, first checks that the needed IDs carry values. OnGetSPTypeMethod overrides the
 * base-class hook that turns a numeric operation code into a stored procedure name. The read
 * methods both return the DataTable and store it in args.SelectResult, so callers may use either
 * one.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using System.Data;
using ZENROVIO.DALFactorySM;
using ZENROVIO.IDALSM;

namespace ZENROVIO.BLLSM
{
    public class BLLCMProgramPriceHeader : BLLObjectBase
    {
        /// <summary>
        /// Assigned in the constructor, and every data method in this class calls through it.
        /// </summary>
        public IDALCMProgramPriceHeader mCMProductionPrice;
        public BLLCMProgramPriceHeader()
        {
            // The factory result is cast to the interface, so if the factory returns another type
            // the cast throws InvalidCastException and construction fails.
            mCMProductionPrice = (IDALCMProgramPriceHeader)DataOpeartion.CreateCMProgramPriceHeader();
        }
        /// <summary>
        /// Maps each of the five codes 255300 to 255304 to a procedure name. Any other code falls
        /// to default and yields an empty string, so 255305, for example, returns "".
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strProcedureName = "";
            switch (iSPType)
            {
                case 255300:
                    strProcedureName = "CMProductionPriceHeader_Insert";
                    break;

                case 255301:
                    strProcedureName = "CMProductionPriceHeader_Update";
                    break;

                case 255302:
                    strProcedureName = "CMProductionPriceHeader_Vertify";
                    break;

                case 255303:
                    strProcedureName = "CMProductionPriceHeader_GetInfo";
                    break;


                case 255304:
                    strProcedureName = "CMProductionPrice_GetLeaseInvoiceNo";
                    break;


                default:
                    break;
            }
            return strProcedureName;
        }
        /// <summary>
        /// The new header ID comes back only through the out parameter that the DAL sets.
        /// InvoiceDetailID and the seven flags are not checked here.
        /// </summary>
        public void CMProductionPriceHeader_Insert(DALExecuteArgs args, out CYSAREX.DWPUB.BLL.t_BigID ProductionPriceResultHeaderID, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID, CYSAREX.DWPUB.BLL.t_Bool IsUseTotalAreaMLYAreaPrice, CYSAREX.DWPUB.BLL.t_Bool IsUseActiveFanQtyMLYSingleFanPrice, CYSAREX.DWPUB.BLL.t_Bool IsUseActiveFanAreaMLYAreaPrice, CYSAREX.DWPUB.BLL.t_Bool IsUseActiveAreaMLYAreaPrice, CYSAREX.DWPUB.BLL.t_Bool IsUseFixedFanMLYFanPrice, CYSAREX.DWPUB.BLL.t_Bool IsUseFixedFanAreaMLYAreaPrice, CYSAREX.DWPUB.BLL.t_Bool IsUseFixedAreaMLYAreaPrice)
        {
            mCMProductionPrice.CMProductionPriceHeader_Insert(args, out ProductionPriceResultHeaderID, InvoiceDetailID, IsUseTotalAreaMLYAreaPrice, IsUseActiveFanQtyMLYSingleFanPrice, IsUseActiveFanAreaMLYAreaPrice, IsUseActiveAreaMLYAreaPrice, IsUseFixedFanMLYFanPrice, IsUseFixedFanAreaMLYAreaPrice, IsUseFixedAreaMLYAreaPrice);
        }

        /// <summary>
        /// Plain pass-through, with no guard on a header ID that has no value, unlike the read
        /// methods below.
        /// </summary>
        public void CMProductionPriceHeader_Update(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ProductionPriceResultHeaderID, CYSAREX.DWPUB.BLL.t_Bool IsUseTotalAreaMLYAreaPrice, CYSAREX.DWPUB.BLL.t_Bool IsUseActiveFanQtyMLYSingleFanPrice, CYSAREX.DWPUB.BLL.t_Bool IsUseActiveFanAreaMLYAreaPrice, CYSAREX.DWPUB.BLL.t_Bool IsUseActiveAreaMLYAreaPrice, CYSAREX.DWPUB.BLL.t_Bool IsUseFixedFanMLYFanPrice, CYSAREX.DWPUB.BLL.t_Bool IsUseFixedFanAreaMLYAreaPrice, CYSAREX.DWPUB.BLL.t_Bool IsUseFixedAreaMLYAreaPrice)
        {
            mCMProductionPrice.CMProductionPriceHeader_Update(args, ProductionPriceResultHeaderID, IsUseTotalAreaMLYAreaPrice, IsUseActiveFanQtyMLYSingleFanPrice, IsUseActiveFanAreaMLYAreaPrice, IsUseActiveAreaMLYAreaPrice, IsUseFixedFanMLYFanPrice, IsUseFixedFanAreaMLYAreaPrice, IsUseFixedAreaMLYAreaPrice);
        }

        public DataTable CMProductionPriceHeader_Vertify(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID)
        {
            // Without an ID value the DAL is not called, args.SelectResult is left untouched and
            // null is returned, so callers must check for null.
            if (ItemNCodeID.Value != null)
            {
                // The DAL result is cast, so a result that is not a DataTable throws here. A null
                // result passes through and is stored in SelectResult as null.
                DataTable dt = (DataTable)mCMProductionPrice.CMProductionPrice_Vertify(args, ItemNCodeID);
                args.SelectResult = dt;

                return dt;
            }

            return null;
        }

        public DataTable CMProductionPriceHeader_GetInfo(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID, CYSAREX.DWPUB.BLL.t_BigID ProductionPriceResultHeaderID)
        {
            // Both IDs must carry values. If either one is null, for example a header ID with no
            // value, nothing is queried and null is returned.
            if (ItemNCodeID.Value != null && ProductionPriceResultHeaderID.Value != null)
            {
                DataTable dt = (DataTable)mCMProductionPrice.CMProductionPriceHeader_GetInfo(args, ItemNCodeID, ProductionPriceResultHeaderID);
                args.SelectResult = dt;

                return dt;
            }

            return null;
        }

        public DataTable CMProductionPrice_GetLeaseInvoiceNo(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID)
        {
            if (ItemNCodeID.Value != null)
            {
                // Same guard, cast and dual return as the other read methods.
                DataTable dt = (DataTable)mCMProductionPrice.CMProductionPrice_GetLeaseInvoiceNo(args, ItemNCodeID);
                args.SelectResult = dt;

                return dt;
            }

            return null;
        }
    }
}
