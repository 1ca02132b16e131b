/*
 * Declares the data-access contract for colour configuration rows attached to an outer order
 * header. Every member is keyed by the header number.
 */
using System.Data;

using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALPT
{
    public interface IDALPTOuterOrderColorConfig
    {
        void Insert(DALExecuteArgs args, t_BigID OuterOrderHeaderNo, t_BigID NCodeItemID);
        
        /// <summary>
        /// Insert adds one NCodeItemID at a time, but Delete takes several at once, packed into a
        /// single t_BigDesc string.
        /// </summary>
        void Delete(DALExecuteArgs args, t_BigID OuterOrderHeaderNo, t_BigDesc NCodeItemIDstr);
        
        void Verify(DALExecuteArgs args, t_BigID OuterOrderHeaderNo);
        
        DataTable GetColorConfig(DALExecuteArgs args, t_BigID OuterOrderHeaderNo);
    }
}
