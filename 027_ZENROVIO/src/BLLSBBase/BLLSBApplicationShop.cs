/*
 * Forwards a shop-right query, keyed by name, to a data-access object that the constructor gets
 * from DataOpeartion. The boolean result comes back through an out parameter. The base-class
 * override maps one numeric code to the name of that single public method.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactorySBBase;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.IDALSBBase;
using CYSAREX.DWPUB.BLL;
using System.Runtime.CompilerServices;

namespace ZENROVIO.BLLSBBase
{
    /// <summary>
    /// 商店 应用服务器权限
    /// </summary>
    public class BLLSBApplicationShop : BLLObjectBase, IBLLSBApplicationShop
    {
        /// <summary>
        /// Filled once by the constructor and used by GetSBApplicationShopRight; if it is null,
        /// that call throws.
        /// </summary>
        public IDALSBApplicationShop mSBApplicationShop;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BLLSBApplicationShop()
        {
            mSBApplicationShop = (IDALSBApplicationShop)DataOpeartion.CreateSBApplicationShop();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strSPTypeMethod;

            // Only 1010900 is recognised, and it returns the exact name of the method below; every
            // other code returns an empty string.
            switch (iSPType)
            {
                case 1010900:
                    strSPTypeMethod = "GetSBApplicationShopRight";//判断应用对象是否属于商店
                    break;
                default:
                    strSPTypeMethod = "";
                    break;
            }
            return strSPTypeMethod;
        }
        #region 继续目前设计 IBLLSBApplicationShop 成员
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetSBApplicationShopRight(DALExecuteArgs args, t_Desc ApplicationShopName, out t_Bool IsRightForAppShop)
        {
            // As an out parameter, IsRightForAppShop must be assigned by the callee before a
            // normal return, so the caller always receives a value unless an exception escapes.
            mSBApplicationShop.GetSBApplicationShopRight(args, ApplicationShopName, out IsRightForAppShop);
        }

        #endregion
    }
}
