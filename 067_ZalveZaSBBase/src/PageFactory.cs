using ZalveZa.BaseType;
using ZalveZa.IUI;

namespace ZalveZa.SBBase
{
    internal class PageFactory
    {
        public static void GetPage(object e)
        {
            int pageType = GetPageType(e);
            if (pageType < 201 || pageType > 1000)
            {
                return;
            }
            switch (pageType)
            {
                case 210:
                    SetPageResult(e, new global::ZalveZa.SBBase.UserManageNew((StringDict)GetPageParams(e)));
                    return;
                case 211:
                    SetPageResult(e, new global::ZalveZa.SBBase.UserGroupQuery((StringDict)GetPageParams(e)));
                    return;
                case 212:
                    SetPageResult(e, new global::ZalveZa.SBBase.UserQuery((StringDict)GetPageParams(e)));
                    return;
                case 216:
                    SetPageResult(e, new global::ZalveZa.SBBase.UserDefine((StringDict)GetPageParams(e)));
                    return;
                case 217:
                    SetPageResult(e, new global::ZalveZa.SBBase.UserGroupDefine((StringDict)GetPageParams(e)));
                    return;
                case 218:
                    SetPageResult(e, new global::ZalveZa.SBBase.Permission((StringDict)GetPageParams(e)));
                    return;
                case 219:
                    SetPageResult(e, new global::ZalveZa.SBBase.Operation((StringDict)GetPageParams(e)));
                    return;
                case 220:
                    SetPageResult(e, new global::ZalveZa.SBBase.PermissionList((StringDict)GetPageParams(e)));
                    return;
                case 222:
                    SetPageResult(e, new global::ZalveZa.SBBase.FieldControl((StringDict)GetPageParams(e)));
                    return;
                case 223:
                    SetPageResult(e, new global::ZalveZa.SBBase.PermissionControlField((StringDict)GetPageParams(e)));
                    return;
                case 224:
                    SetPageResult(e, new global::ZalveZa.SBBase.PermissionField((StringDict)GetPageParams(e)));
                    return;
                case 225:
                    SetPageResult(e, new global::ZalveZa.SBBase.PermissionControlData((StringDict)GetPageParams(e)));
                    return;
                case 226:
                    SetPageResult(e, new global::ZalveZa.SBBase.PermissionData((StringDict)GetPageParams(e)));
                    return;
                case 221:
                    SetPageResult(e, new global::ZalveZa.SBBase.PermissionControl((StringDict)GetPageParams(e)));
                    return;
                case 228:
                    SetPageResult(e, new global::ZalveZa.SBBase.SBConfigPeriod_d((StringDict)GetPageParams(e)));
                    return;
                case 229:
                    SetPageResult(e, new global::ZalveZa.SBBase.SBConfigPeriodCM_d((StringDict)GetPageParams(e)));
                    return;
                case 230:
                    SetPageResult(e, new global::ZalveZa.SBBase.SBConfigPOSManagerSettlement((StringDict)GetPageParams(e)));
                    return;
                case 231:
                    SetPageResult(e, new global::ZalveZa.SBBase.SBConfigPOSUpdatableSettlement((StringDict)GetPageParams(e)));
                    return;
                case 232:
                    SetPageResult(e, new global::ZalveZa.SBBase.LoginPwdChange((StringDict)GetPageParams(e)));
                    return;
                case 234:
                    SetPageResult(e, new global::ZalveZa.SBBase.PurchasePriceConfigPassword((StringDict)GetPageParams(e)));
                    return;
                case 235:
                    SetPageResult(e, new global::ZalveZa.SBBase.PurchasePriceConfig((StringDict)GetPageParams(e)));
                    return;
                case 233:
                    SetPageResult(e, new global::ZalveZa.SBBase.SBConfigMeterial_q((StringDict)GetPageParams(e)));
                    return;
                case 240:
                    SetPageResult(e, new global::ZalveZa.SBBase.DepartmentDataPermission.DepartmentDataPermission_b());
                    return;
                case 239:
                    SetPageResult(e, new global::ZalveZa.SBBase.CustomerDataPermission.CustomerDataPermission_b());
                    return;
                case 241:
                    SetPageResult(e, new global::ZalveZa.SBBase.CustomerDataPermission.PermissionDataSetting_b());
                    return;
                case 236:
                    SetPageResult(e, new global::ZalveZa.SBBase.SysLog_q((StringDict)GetPageParams(e)));
                    return;
                case 238:
                    SetPageResult(e, new global::ZalveZa.SBBase.PermissionQuery_q((StringDict)GetPageParams(e)));
                    return;
                case 237:
                    SetPageResult(e, new global::ZalveZa.SBBase.PermissionQuery((StringDict)GetPageParams(e)));
                    return;
#if SBBASE_PAGES_PENDING // pages whose files are still in build/pending or lost without siblings: each case comes back out with its page
                case 242:
                    SetPageResult(e, new global::ZalveZa.SBBase.SBWebOrderUser_q((StringDict)GetPageParams(e)));
                    return;
                case 243:
                    SetPageResult(e, new global::ZalveZa.SBBase.SBWebOrderUser_d((StringDict)GetPageParams(e)));
                    return;
#endif
                case 244:
                    SetPageResult(e, new global::ZalveZa.SBBase.UserCopy((StringDict)GetPageParams(e)));
                    return;
                case 246:
                    SetPageResult(e, new global::ZalveZa.SBBase.SBOperation_q((StringDict)GetPageParams(e)));
                    return;
                case 245:
                    SetPageResult(e, new global::ZalveZa.SBBase.UserGroupCopy((StringDict)GetPageParams(e)));
                    return;
                case 801:
                    SetPageResult(e, new global::ZalveZa.SBBase.FMLogin((StringDict)GetPageParams(e)));
                    return;
                default:
                    return;
            }
        }

        public PageFactory()
        {
        }

        internal static int GetPageType(object e)
        {
            return ((GetPageEventArgs)e).PageType;
        }

        internal static object GetPageParams(object e)
        {
            return ((GetPageEventArgs)e).PageParams;
        }

        internal static void SetPageResult(object e, object page)
        {
            ((GetPageEventArgs)e).PageResult = (IPageApp)page;
        }
    }
}
