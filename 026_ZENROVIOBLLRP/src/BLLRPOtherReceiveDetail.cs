/*
 * Business-layer wrapper for detail rows of other-receive records. The constructor runs base
 * initialisation and then gets a data-access object from the factory. Insert, Update and Delete
 * pass their arguments to that object unchanged. OnGetSPTypeMethod maps stored-procedure type
 * codes to the names of these three methods.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALRP;
using ZENROVIO.DALFactoryRP;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLRP
{
    public class BLLRPOtherReceiveDetail : BLLObjectBase
    {
        /// <summary>
        /// Assigned once in the constructor; every data call in this class goes through it.
        /// </summary>
        IDALRPOtherReceiveDetail dal;

        public BLLRPOtherReceiveDetail()
        {
            base.OnInitBLLObject();
            // The cast throws InvalidCastException if the factory returns an object that does not
            // implement IDALRPOtherReceiveDetail.
            dal = (IDALRPOtherReceiveDetail)DataOpeartion.CreateRPOtherReceiveDetail();
        }

        /// <summary>
        /// For example, SPTYPE_UPDATE gives "Update". Any code other than insert, update or delete
        /// gives an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sSPTypeMethod = "";

            switch (iSPType)
            {
                case (int)SPType.SPTYPE_INSERT:
                    sSPTypeMethod = "Insert";
                    break;
                case (int)SPType.SPTYPE_UPDATE:
                    sSPTypeMethod = "Update";
                    break;
                case (int)SPType.SPTYPE_DELETE:
                    sSPTypeMethod = "Delete";
                    break;
                default:
                    sSPTypeMethod="";
                     break;
            }

            return sSPTypeMethod;
        }

        /// <summary>
        /// The new OtherReceiveDetailID comes back through the out parameter, set by the data
        /// layer. The arguments are forwarded positionally, so their order must match the DAL
        /// signature.
        /// </summary>
        public void Insert(DALExecuteArgs args, out t_BigID OtherReceiveDetailID, t_BigID OtherReceiveNo, t_BigID NCodeItemID, t_nDesc UOM, t_Qty OtherReceiveQty, t_Price OtherReceivePrice, t_Amount OtherReceiveAmount, t_nDesc Description, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_Qty MeterLong, t_Qty Weight, t_Qty OtherReceiveSndQty, t_nDesc SndUOM, t_nDesc OtherReceiveName)
        {
           dal.Insert(args,out OtherReceiveDetailID,OtherReceiveNo,NCodeItemID,UOM,OtherReceiveQty,OtherReceivePrice,OtherReceiveAmount,Description,ItemAttrib1,ItemAttrib2,ItemAttrib3,ItemAttrib4,ItemAttrib5,ItemAttrib6,MeterLong,Weight,OtherReceiveSndQty,SndUOM,OtherReceiveName);
           
        }
        /// <summary>
        /// Takes the same fields as Insert, but OtherReceiveDetailID is an input here that selects
        /// the row.
        /// </summary>
        public void Update(DALExecuteArgs args, t_BigID OtherReceiveDetailID, t_BigID OtherReceiveNo, t_BigID NCodeItemID, t_nDesc UOM, t_Qty OtherReceiveQty, t_Price OtherReceivePrice, t_Amount OtherReceiveAmount, t_nDesc Description, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_Qty MeterLong, t_Qty Weight, t_Qty OtherReceiveSndQty, t_nDesc SndUOM, t_nDesc OtherReceiveName)
        {
            dal.Update(args,OtherReceiveDetailID, OtherReceiveNo, NCodeItemID, UOM, OtherReceiveQty, OtherReceivePrice, OtherReceiveAmount, Description, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, MeterLong, Weight, OtherReceiveSndQty, SndUOM, OtherReceiveName);
        }
        /// <summary>
        /// Deletes by OtherReceiveDetailID alone.
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID OtherReceiveDetailID)
        {
            dal.Delete(args,OtherReceiveDetailID);
        }
    }
}
