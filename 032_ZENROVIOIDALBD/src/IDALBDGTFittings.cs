/*
 * Declares data-access writes for fittings height and width, each keyed by NCodeItemID.
 */
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALBD
{
    public interface IDALBDGTFittings
    {
        /// <summary>
        /// Insert takes the key from the caller and returns no ID.
        /// </summary>
        void Insert(DALExecuteArgs args, t_BigID NCodeItemID, t_Qty FittingsHeight, t_Qty FittingsWidth);
        void Update(DALExecuteArgs args, t_BigID NCodeItemID, t_Qty FittingsHeight, t_Qty FittingsWidth);
        void Delete(DALExecuteArgs args, t_BigID NCodeItemID);
    }
}
