/*
 * Declares the data-access contract for input headers: create, change, delete, copy, approve and
 * unapprove, plus a project-name check and three DataTable lookups keyed only by class ID. Every
 * member takes DALExecuteArgs first.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALBD
{
    public interface IDALBDDataInputHeader
    {
        /// <summary>
        /// The header ID is passed by ref, so the caller supplies a value and reads back whatever
        /// the implementation leaves in it.
        /// </summary>
        void Insert(DALExecuteArgs args, ref t_BigID BDDataInputHeaderID, t_ID NCodeClassID, t_Desc BDInputProjectName);
        void Update(DALExecuteArgs args, t_BigID BDDataInputHeaderID, t_ID NCodeClassID, t_Desc BDInputProjectName);
        void Delete(DALExecuteArgs args, t_BigID BDDataInputHeaderID);
        bool ExistsProjectName(DALExecuteArgs args, t_BigID BDDataInputHeaderID, t_ID NCodeClassID, t_Desc BDInputProjectName);
        DataTable GetPerformSPType(DALExecuteArgs args, t_ID NCodeClassID);
        DataTable GetFieldConfig(DALExecuteArgs args, t_ID NCodeClassID);
        DataTable GetSPParms(DALExecuteArgs args, t_ID NCodeClassID);
        /// <summary>
        /// Copy also takes the new header ID by ref, apart from the source ID it copies from.
        /// </summary>
        void Copy(DALExecuteArgs args, ref t_BigID BDDataInputHeaderID, t_BigID SourceBDDataInputHeaderID, t_ID NCodeClassID, t_Desc BDInputProjectName);
        void Approve(DALExecuteArgs args, t_BigID BDDataInputHeaderID);
        void UnApprove(DALExecuteArgs args, t_BigID BDDataInputHeaderID);
    }
}
