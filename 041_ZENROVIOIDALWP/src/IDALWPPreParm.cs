/*
 * Declares insert, update and delete for pre-parameters, each with a code, name, database type,
 * ParmSQL text and description. Insert returns the ID through an out parameter, and only insert
 * takes PreParmType.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using IndexValueType = System.Single;
using ValueType = System.Single;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPPreParm
    {
        #region WPPreParm
        void Insert(DALExecuteArgs args, out t_BigID PreParmID, t_nCode ParmCode, t_nDesc ParmName, t_Status DoorParmDBType, t_nText ParmSQL, t_nDesc Description, t_Status PreParmType);
        void Update(DALExecuteArgs args, t_BigID PreParmID, t_nCode ParmCode, t_nDesc ParmName, t_Status DoorParmDBType, t_nText ParmSQL, t_nDesc Description);
        void Delete(DALExecuteArgs args, t_BigID PreParmID);
        #endregion
    }
}
