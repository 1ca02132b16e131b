/*
 * Declares one save operation that takes a configuration name and a value, both as t_nDesc text.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using IndexValueType = System.Single;
using ValueType = System.Single;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPLatticeParmConfigValue
    {
        #region LatticeParmConfigValue
        void DALWPLatticeParmConfigValue_Save(DALExecuteArgs args, t_nDesc LatticeParmConfigName, t_nDesc LatticeParmConfigValue);
        #endregion
    }
}
