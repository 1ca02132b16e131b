/*
 * Business-layer entry point that saves lattice parameter configuration entries as name/value
 * pairs of t_nDesc. The constructor gets a DAL object from the DataOpeartion factory, and the
 * single save method forwards both values to it. OnGetSPTypeMethod maps only the save SPType
 * member.
 */
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB;
using CYSAREX.DWPUB.BLL;
using DBWork;
using ZENROVIOPublic;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryWP;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// 格料參數配置
    /// </summary>
    public class BLLWPLatticeParmConfigValue : BLLObjectBase
    {
        private IDALWP.IDALWPLatticeParmConfigValue objDAL = null;

        /// <summary>
        /// 建構
        /// </summary>
        public BLLWPLatticeParmConfigValue()
            : base()
        {
            objDAL = DataOpeartion.CreateWPLatticeParmConfigValue();
        }

        #region 實現對指定SP的調用

        /// <summary>
        /// 返回指定DAL SP名稱信息
        /// </summary>
        /// <param name="iSPType">要求知道的分部方法類型</param>
        /// <returns>DAL SP名稱</returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Only the save member is recognised, and it yields
            // "BLLWPLatticeParmConfigValue_Save".
            switch (iSPType)
            {
                //保存
                case (int)SPType.BLLWPLatticeParmConfigValue_Save:
                    return "BLLWPLatticeParmConfigValue_Save";

                // Every other value yields an empty string.
                default:
                    return "";
            }
        }

        #endregion

        #region 格料參數配置

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="args">返回值異常信息</param>
        /// <param name="LatticeParmConfigName">格料參數配置名稱</param>
        /// <param name="LatticeParmConfigValue">格料參數配置值</param>
        public void BLLWPLatticeParmConfigValue_Save(DALExecuteArgs args, t_nDesc LatticeParmConfigName, t_nDesc LatticeParmConfigValue)
        {
        
            // The DAL method called is DALWPLatticeParmConfigValue_Save. Name and value are passed
            // without any IsNullTo… step, unlike the dimension, formula and status fields in the
            // other two classes.
            objDAL.DALWPLatticeParmConfigValue_Save(args, LatticeParmConfigName, LatticeParmConfigValue);
        }

        #endregion
    }
}
