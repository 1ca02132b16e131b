/*
 * Maps integer codes to stored procedure names for a fund book business object and holds its
 * data-access object. The constructor registers configuration, sets the "BLLCMFundBook" prefix and
 * gets the data-access object from the factory, and the base class calls the override to resolve a
 * code to a name.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALRP;
using ZENROVIO.DALFactoryRP;
using CYSAREX.DWPUB;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLRP
{
    /// <summary>
    /// 资金账簿业务操作对象
    /// </summary>
    public partial class BLLCMFundBook : BLLObjectBase
    {
        /// <summary>
        /// Set only in the constructor, by casting the factory result; an object of another type
        /// throws InvalidCastException there.
        /// </summary>
        private IDALRP.IDALCMFundBook objCMFundBook;
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public BLLCMFundBook()
        {
            AddConfigProvider();
            // Every name returned below begins with this prefix.
            this.SPTypeNamePrefix = "BLLCMFundBook";
            objCMFundBook = (IDALCMFundBook)DataOpeartion.CreateCMFundBook();
        }

        #endregion

        #region 将需要的存储过程与一个整型的标识联系起来
        /// <summary>
        /// 将需要的存储过程与一个整型的标识联系起来
        /// </summary>
        /// <param name="iSPType">整型的标识</param>
        /// <returns>存储过程</returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strName;
            // the entry's own codes, 125500-125502 of its object 1255 (SPType's Insert/Update/Delete are other classes' codes)
            switch (iSPType)
            {
                case 125500:
                    strName = "BLLCMFundBook_Insert";
                    break;
                case 125501:
                    strName = "BLLCMFundBook_Update";
                    break;
                case 125502:
                    strName = "BLLCMFundBook_Delete";
                    break;
                // This code lies outside the 125500-125502 range yet still resolves here.
                case 120044:
                    strName = "BLLCMFundBook_GetPrePeriodAmount";
                    break;
                default:
                    // Unknown codes yield an empty string, not null or an exception.
                    strName = "";
                    break;

            }
            return strName;
        }

        #endregion


    }
}
