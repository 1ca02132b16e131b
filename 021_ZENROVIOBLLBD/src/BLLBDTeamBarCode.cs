/*
 * Wraps data access for team barcode records. The constructor gets a data-access object from the
 * DataOpeartion factory and stores it untyped. Insert casts that object to IDALBDTeamBarCode and
 * passes along the caller's args. OnGetSPTypeMethod turns a numeric SPType into a short alias.
 */
using ZENROVIO.DALFactoryBD;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALBD;

using DWPUB = CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLBD
{
    /// <summary>
    /// 条码-班组管理
    /// </summary>
    internal class BLLBDTeamBarCode : BLLObjectBase
    {
        /// <summary>
        /// Declared as object, so each use must cast it. A factory result of the wrong type fails
        /// only when a method is called, with InvalidCastException.
        /// </summary>
        public object mBDTeamBarCode;

        /// <summary>
        /// 构造函数.
        /// </summary>
        public BLLBDTeamBarCode()
        {
            // The factory result is stored without a cast here, unlike the supplier item class.
            mBDTeamBarCode = DataOpeartion.CreateBDTeamBarCode();
        }



        /// <summary>
        /// 根据SPType获取存储过程别名.
        /// </summary>
        /// <param name="iSPType">存储过程标识</param>
        /// <returns>存储过程别名</returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string spName = "";
            switch (iSPType)
            {
                case (int)DWPUB.SPType.BDSampleType_Insert:
                    spName = "Insert";
                    break;
                case (int)DWPUB.SPType.BDSampleType_Update:
                    spName = "Update";
                    break;
                case (int)DWPUB.SPType.BDSampleType_Delete:
                    spName = "Delete";
                    break;
                // Codes not listed return an empty string, the same fallback used by the supplier
                // item mapping.
                default:
                    spName = "";
                    break;
            }

            return spName;
        }

        /// <summary>
        /// 新增.
        /// </summary>
        /// <param name="args">参数执行类.</param>
        /// <param name="BDTeamBarCodeID">条码-班组ID.</param>
        /// <param name="TeamBarCode">条码.</param>
        public void Insert(DALExecuteArgs args, DWPUB.t_BigID BDTeamBarCodeID, DWPUB.t_BigID TeamBarCode)
        {
            ((IDALBDTeamBarCode)mBDTeamBarCode).Insert(args, BDTeamBarCodeID, TeamBarCode);
        }
    }
}
