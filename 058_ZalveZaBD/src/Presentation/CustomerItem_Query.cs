/*
 * Builds the customer-item list query. It always limits rows to the CustomerNCodeID from the page
 * parameters, and when data permissions are switched on it may also limit them to the item IDs the
 * permission lookup returns.
 */
using System;
using ZalveZa.Presentation;

namespace ZalveZa.BD.Presentation
{
    public class CustomerItem_Query : PresentationQuery
    {
        public CustomerItem_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string where = e.GridCriteria;

            //条件转在一起
            where = !String.IsNullOrEmpty(where) ? (where + " and ") : where;
            where = where + " CustomerNCodeID = " + PageParms["CustomerNCodeID"];

            //根据 数据权限设定 送数据权限部分的条件
            string NCodeItemIDs = "";
            // Set by the permission lookup; a true value means no item-ID clause is added.
            bool isNum = false;
            // When the application-wide data permission setting is off, only the customer filter
            // applies.
            if (ZalveZa.AppShop.ApplicationPermission.APP_PermissionDataSetting)
            {
                // The item-ID clause is added only for business object 10003 with a non-empty
                // list. The earlier criteria are wrapped in parentheses so an "or" cannot bypass
                // it, e.g. "( CustomerNCodeID = 7) and NCodeItemID in (1,2)".
                ZalveZa.UIBase_Perm.CustomerDataPermission.CDP4CustomerData_Get(ZalveZa.UIBase_Perm.DataPermissionType.CustomerNCodeID, out NCodeItemIDs, out isNum);

                //客户明细列表信息专用查询条件，以NCodeItemID来获取
                if (PageParms["_BizObjID"].Equals("10003") && !isNum && NCodeItemIDs != "")
                {
                    where = where != "" ? ("(" + where + ") and ") : where;
                    where = where + "NCodeItemID in (" + NCodeItemIDs + ")";
                }
            }

            base.OnPerformQuery(new PerformQueryEventArgs(e.FieldsCriteria, where, e.ToPageIndex, e.ToFirstPage, e.ToLastPage));
        }
    }
}
