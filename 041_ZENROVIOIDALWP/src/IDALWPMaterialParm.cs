/*
 * Declares insert, update and delete for material parameters, each with a code and a name under a
 * MaterialTypeID. Insert returns the new ID through an out parameter.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using IndexValueType = System.Single;
using ValueType = System.Single;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPMaterialParm
    {
        #region WPMaterialParm
        void WPMaterialParm_Insert(DALExecuteArgs args, out t_BigID MaterialParmID, t_BigID MaterialTypeID, t_nCode MaterialParmCode, t_nDesc MaterialParmName);
        void WPMaterialParm_Update(DALExecuteArgs args, t_BigID MaterialParmID, t_BigID MaterialTypeID, t_nCode MaterialParmCode, t_nDesc MaterialParmName);
        void WPMaterialParm_Delete(DALExecuteArgs args, t_BigID MaterialParmID);
        #endregion
    }
}
