/*
 * Business-logic wrapper for limit records that tie a series ID to a material ID for window frame
 * fittings; every call is delegated to a data-access object built by the DataOpeartion factory in
 * the constructor. Insert and Update first run a verification on the series and material ID pair.
 * Unlike the fitting sub-item class, they skip the write when the check fails, with no exception
 * or return value to tell the caller. OnGetSPTypeMethod maps four numeric codes to these method
 * names.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// 窗框配件禁用配件限制BLL
    /// </summary>
    public class BLLWPFittingPackageLimit : BLLObjectBase
    {
        //定义业务逻辑数据操作对象
        private IDALWPFittingPackageLimit dalFittingPackageLimit = null;

        /// <summary>
        /// 窗框配件禁用配件限制构造函数
        /// </summary>
        public BLLWPFittingPackageLimit()
            : base()
        {
            #region
            //生成DAL数据操作对象
            dalFittingPackageLimit =
                (IDALWPFittingPackageLimit)DataOpeartion.CreateWPFittingPackageLimit();
            #endregion
        }

        /// <summary>
        /// 获取非SP存储过程名
        /// </summary>
        /// <param name="iSPType">存储过程标识</param>
        /// <returns>存储过程名</returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {

            // Any code outside 1241200–1241203 falls through the switch and yields this empty
            // string.
            string strReturn = "";
            switch (iSPType)
            {
                case 1241200:
                    strReturn = "Insert";
                    break;
                case 1241201:
                    strReturn = "Update";
                    break;
                case 1241202:
                    strReturn = "Delete";
                    break;
                // 1241203 maps to the series-wide delete method; the string must stay identical to
                // that method's declared name below.
                case 1241203:
                    strReturn = "WPFittingPackageLimit_DeleteByFactorySeriesID";
                    break;
            }
            return strReturn;
        }

        /// <summary>
        /// 新增窗框配件禁用配件限制信息
        /// </summary>
        /// <param name="args">操作参数</param>
        /// <param name="FactorySeriesID">系列ID</param>
        /// <param name="ItemNCodeID">物料ID</param>
        public void Insert(DALExecuteArgs args
                            , t_BigID FactorySeriesID
                            , t_BigID ItemNCodeID)
        {

            // When the verification returns false, the insert is skipped silently, so a caller
            // cannot tell from this method whether a row was added.
            if(dalFittingPackageLimit.VerifyBeForeInsertUpdate(args, FactorySeriesID, ItemNCodeID))
                dalFittingPackageLimit.Insert(args, FactorySeriesID, ItemNCodeID);

        }

        /// <summary>
        /// 编辑窗框配件禁用配件限制信息
        /// </summary>
        /// <param name="args">操作参数</param>
        /// <param name="FittingPackageLimitID">配件包限制ID</param>
        /// <param name="FactorySeriesID">系列ID</param>
        /// <param name="ItemNCodeID">物料ID</param>
        public void Update(DALExecuteArgs args
                            , t_BigID FittingPackageLimitID
                            , t_BigID FactorySeriesID
                            , t_BigID ItemNCodeID)
        {
            // The check uses only the series and material IDs, not FittingPackageLimitID, so the
            // record's own ID plays no part in deciding whether the update runs; a failed check is
            // skipped silently, as in Insert.
            if (dalFittingPackageLimit.VerifyBeForeInsertUpdate(args, FactorySeriesID, ItemNCodeID))
                dalFittingPackageLimit.Update(args, FittingPackageLimitID, FactorySeriesID, ItemNCodeID);
        }

        /// <summary>
        /// 删除窗框配件禁用配件限制信息
        /// </summary>
        /// <param name="args">操作参数</param>
        /// <param name="FittingPackageLimitID">配件包限制ID</param>
        public void Delete(DALExecuteArgs args
                            , t_BigID FittingPackageLimitID)
        {
            // Delete has no verification step and passes the limit ID straight to the DAL.
            dalFittingPackageLimit.Delete(args, FittingPackageLimitID);
        }


        /// <summary>
        /// 按系列删除窗框配件禁用配件限制信息
        /// </summary>
        /// <param name="args">操作参数</param>
        /// <param name="FactorySeriesID">系列ID</param>
        /// <param name="ItemNCodeID">物料ID</param>
        public void WPFittingPackageLimit_DeleteByFactorySeriesID(DALExecuteArgs args
                            , t_BigID FactorySeriesID
                            , t_BigID ItemNCodeID)
        {
            //进行删除操作
            dalFittingPackageLimit.WPFittingPackageLimit_DeleteByFactorySeriesID(args, FactorySeriesID);
        }
    }
}
