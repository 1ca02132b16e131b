/*
 * Customer query page that adds a region filter and, when data permissions are switched on, a
 * permitted-item filter to the grid's criteria before handing the query to the base class. Setting
 * FilterString runs the query at once, then caches AdapterResult as a BDCustomer_Result and clears
 * its InitLoadFilter flag. CustomAction handles three buttons after the base handler: the
 * attachment dialog for the current row, the enable/disable page, and a refresh that rebuilds the
 * tree view. The cached _customerResult is shared by the setter and Refresh, and each fills it on
 * first use.
 */
using System;
using System.Data;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.Presentation;
using System.Windows.Forms;
using ZalveZa.UIControl;
using ZalveZa.IAdapter;
using ZalveZa.AppShop;
using ZalveZa.IUI;
using ZalveZa.Report;

namespace ZalveZa.BD.Presentation
{
    public class BDCustomer_Query : PresentationQuery
    {
        public BDCustomer_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// Inserted as-is between the parentheses of "RegionNCodeID in(...)"; while empty, no
        /// region condition is added.
        /// </summary>
        private string _FilterString = "";
        private BD.Adapter.BDCustomer_Result _customerResult;

        /// <summary>
        /// 设置Grid的过滤实现
        /// </summary>
        public string FilterString
        {
            get
            {
                return this._FilterString;
            }
            set
            {
                // The value is stored before PerformQuery so that OnPerformQuery builds its
                // criteria from the new filter.
                this._FilterString = value;
                this.PerformQuery();
                if (this._customerResult == null)
                    this._customerResult = this.AdapterResult as BD.Adapter.BDCustomer_Result;
                // If AdapterResult is not a BDCustomer_Result, the cast gives null and this line
                // throws.
                this._customerResult.InitLoadFilter = false;
            }
        }
        /// <summary>
        ///  执行查询
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string lstrFields = e.FieldsCriteria;
            string lstrWhere = e.GridCriteria;

            #region 区域过滤
            // For example, grid criteria "A=1" with filter "3,5" becomes "(A=1) and RegionNCodeID
            // in(3,5)".
            if (!string.IsNullOrEmpty(this._FilterString))
                lstrWhere = (string.IsNullOrEmpty(lstrWhere) ? "" : "(" + lstrWhere + ") and ")
                    + string.Format("RegionNCodeID in({0})", this._FilterString);
            #endregion

            #region 如果存在权限就增加权限过滤

            if (ApplicationPermission.APP_PermissionDataSetting)
            {
                // 获取权限范围
                string lstrDataPermission = "";
                bool lbIsAllData = false;

                ZalveZa.UIBase_Perm.CustomerDataPermission.CDP4CustomerData_Get(
                    ZalveZa.UIBase_Perm.DataPermissionType.Query,
                    out lstrDataPermission,
                    out lbIsAllData
                    );

                // The permission condition is added only for business object 10003, and only when
                // the user lacks all-data access and the returned list is non-empty.
                if (this.PageParms["_BizObjID"].Equals("10003")
                    && !lbIsAllData
                    && lstrDataPermission != "")
                {
                    // Existing criteria are wrapped in parentheses so an "or" inside them cannot
                    // bind across the added condition.
                    if (lstrWhere != "")
                        lstrWhere = "(" + lstrWhere + ") and ";
                    lstrWhere = lstrWhere + "NCodeItemID in (" + lstrDataPermission + ")";
                }
            }

            #endregion

            // The query is re-issued with the combined criteria, keeping the caller's paging
            // values.
            base.OnPerformQuery(new PerformQueryEventArgs(
                lstrFields,
                lstrWhere,
                e.ToPageIndex,
                e.ToFirstPage,
                e.ToLastPage));
        }

        /// <summary>
        /// 按钮操作
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            // The base handler runs first for every action, including the three handled below.
            base.CustomAction(strAction);

            DataRow currentRow;
            if (strAction == "btnAccessory")
            {
                // NCodeItemID must parse as Int64, or Int64.Parse throws.
                currentRow = (DataRow)this.AdapterResult.CurrentRow;
                if (currentRow != null)
                {
                    //附件设置
                    long lBillID = Int64.Parse(
                        currentRow["NCodeItemID"].ToString()
                        );
                    //调用附件功能，传入参数
                    StringDict parms = new StringDict();
                    parms.Add("_BizObjID", "396");
                    parms.Add("AccessorySourceType", "0");
                    parms.Add("AccessoryBillID", lBillID.ToString());
                    //调用附件功能
                    RequestPage.ShowDialogPage(
                        new BDAccessory_q(parms)
                        );
                }
            }
            else if (strAction == "btnUnForbid")
            {
                //禁用启用
                RequestPage.ShowDialogPage(
                    RequestPage.GetPageByURLParams(new String[] {
                            "31007" ,
                            "_BizObjID", "375" ,
                            "fTVParentItemID", this.PageParms["NCodeClassID"]
                            })
                    );
            }
            else if (strAction == "Refresh")//刷新
            {
                // Refresh uses the same lazy cast as the FilterString setter.
                if (this._customerResult == null)
                    this._customerResult = this.AdapterResult as BD.Adapter.BDCustomer_Result;
                this._customerResult.ReBuldTreeView();
            }
        }
    }

}
