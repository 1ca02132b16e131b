/*
 * Declares the data-access contract for ordered colour entries within a colour-configuration
 * project. Each entry carries a ShowSeq position. All calls are scoped by SessionID, and Insert
 * returns the new entry ID.
 */
using System.Data;

using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALPT
{
    public interface IDALPTOuterOrderColorConfigTaxis
    {
        void Insert(DALExecuteArgs args, t_BigID SessionID, out t_BigID OOCCTaxisID, t_BigID OOCCProjectID, 
                    t_BigID NCodeItemID, t_nDesc ColorName, t_ID ShowSeq);
        
        void Update(DALExecuteArgs args, t_BigID SessionID, t_BigID OOCCTaxisID, t_BigID OOCCProjectID, 
                    t_BigID NCodeItemID, t_nDesc ColorName, t_ID ShowSeq);
        
        void Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID OOCCTaxisID);
        
        /// <summary>
        /// Reads are filtered by both SessionID and OOCCProjectID.
        /// </summary>
        DataTable GetOuterOrderColorConfigTaxis(DALExecuteArgs args, t_BigID SessionID, t_BigID OOCCProjectID);
    }
}
