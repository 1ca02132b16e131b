/*
 * Runs the query for a code tree page and opens child pages from its selected row. OnPerformQuery
 * builds server criteria from the page parameters, adds a data-permission item filter for class 3,
 * and passes the rebuilt criteria to the base query. RefreshCurrendNode sets a flag for the length
 * of one query, so that OnPerformQuery keeps the existing tree data instead of clearing it.
 * OpenClassPage turns the current row into a page-parameter array and hands it to UIOpenChild
 * subscribers.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.UIControl;
using ZalveZa.BizObj;
using ZalveZa.BD.Adapter;
using ZalveZa.AppShop.Const;
using ZalveZa.AppShop;
using ZalveZa.IAdapter;
using ZalveZa.UIBase_Perm;
using CYSAREX.DWPUB.BaseType;

namespace ZalveZa.BD.Presentation
{
    public class NCodePage_Query : PresentationQuery
    {
        public NCodePage_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// 打开子页面事件
        /// </summary>
        public event UIOpenChildEventHandler UIOpenChild;
        /// <summary>
        /// 是否刷新当前节点
        /// </summary>
        public bool IsRefreshCurentNode
        {
            get { return flag_RefreshCurentNode; }
        }
        /// <summary>
        /// 标偁，是否刷新当前节点
        /// </summary>
        private bool flag_RefreshCurentNode = false;
        /// <summary>
        /// 分类树结果
        /// </summary>
        private NCodePage_tvResult ncodeTvResult;
        /// <summary>
        /// 刷新当前节点
        /// </summary>
        public void RefreshCurrendNode()
        {
            try
            {
                // OnPerformQuery reads this flag through IsRefreshCurentNode and skips clearing
                // the tree data while it is true.
                flag_RefreshCurentNode = true;
                PerformQuery();
            }
            catch (Exception err)
            {
                throw err;
            }
            finally
            {
                // Resetting in finally means later queries clear the tree again, even when this
                // query throws.
                flag_RefreshCurentNode = false;
            }
        }

        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string strWhereExpre = e.FieldsCriteria;
            //'查询语句
            string strQueryConditionExpre = e.GridCriteria;
            //'移动页索引
            int iPageIndex = e.ToPageIndex;
            //'移动页面状态：第一页
            bool bMovetoFirstPage = e.ToFirstPage;
            //'移动页面状态：最大页面
            bool bMovetoLastPage = e.ToLastPage;
            // Zero means "no filter": it is used when the parameter is absent, and the checks
            // below skip any value that is not positive.
            int iClassID = 0;
            int iShowType = 0;

            if (this.PageParms.ContainsKey("fTVNCodeClassID"))
            {
                // Convert.ToInt32 throws if the stored parameter is not numeric.
                iClassID = Convert.ToInt32(this.PageParms["fTVNCodeClassID"]);
            }

            if (this.PageParms.ContainsKey("ShowType"))
            {
                iShowType = Convert.ToInt32(this.PageParms["ShowType"]);
            }

            StringBuilder sbCriteria = new StringBuilder();
            if (iClassID > 0)
            {
                // In prompt mode, class 3 also brings in class 8 rows. The whole condition goes in
                // as raw text with an empty field name.
                if (this.IsPromptMode && iClassID == 3)
                {
                    BizObjHelper.AddServerCriteria(ref sbCriteria, "", "fTVNCodeClassID = 3 or fTVNCodeClassID = 8", false, false);
                }
                else
                {
                    BizObjHelper.AddServerCriteria(ref sbCriteria, "fTVNCodeClassID=", iClassID.ToString(), false, false);
                }
            }

            if (iShowType > 0)
            {
                BizObjHelper.AddServerCriteria(ref sbCriteria, "ShowType=", iShowType.ToString(), false, false);
            }

            // This replaces e.GridCriteria, so grid criteria arriving with the event are not
            // passed on.
            strQueryConditionExpre = sbCriteria.ToString();

            //'从适配器里取得分类结果
            if (ncodeTvResult == null)
            {
                // The adapter result is cached on the first query and is expected to be an
                // NCodePage_tvResult.
                ncodeTvResult = this.AdapterResult as NCodePage_tvResult;
            }

            //'如果不是刷新当前节点
            if (!IsRefreshCurentNode)
            {
                // A normal query starts from an empty tree; a node refresh keeps the existing tree
                // data.
                ncodeTvResult.ClearTreeViewData();
            }

            if (ApplicationPermission.APP_PermissionDataSetting)
            {
                string strUserRange = "";
                bool bAllExielPower = false;

                // Returns the user's permitted item list and whether the user may see every item.
                CustomerDataPermission.CDP4CustomerData_Get(DataPermissionType.
                    CDPT_HospitalClassCodeManager, out strUserRange, out  bAllExielPower);

                // Only class 3 is restricted, and only for users without full access who have a
                // non-empty range.
                if (iClassID == 3 && !bAllExielPower && strUserRange != "")
                {
                    if (strQueryConditionExpre != "")
                    {
                        //为查询语句添加一个and
                        strQueryConditionExpre = "(" + strQueryConditionExpre + ") and ";
                    }

                    // With criteria A and range R, this gives "(A) and NCodeItemID in (R)". With
                    // no prior criteria it is just "NCodeItemID in (R)".
                    strQueryConditionExpre = strQueryConditionExpre + "NCodeItemID in (" + strUserRange + ")";
                }
            }

            // The original field criteria and paging values are passed through unchanged; only the
            // grid criteria are rebuilt.
            base.OnPerformQuery(new PerformQueryEventArgs(strWhereExpre, strQueryConditionExpre, iPageIndex, bMovetoFirstPage
                , bMovetoLastPage));
        }

        /// <summary>
        /// NCodeClassPage界面打开分类编辑界面
        /// </summary>
        /// <param name="strClassName"></param>
        public void OpenClassPage(string strClassName)
        {
            DataRow dr;
            string strNCodeClassID = "", strTVItemID = "", strPTVItemText = "";
            int iObjClassID;
            ERPBizObjBase classObj;
            int iQueryTabType;

            string[] strArr;

            //获得选中的row
            dr = (DataRow)(this.AdapterResult as IAdapterResult).CurrentRow;
            // With no selected row, no child page is opened.
            if (dr == null)
            {
                return;
            }

            strNCodeClassID = "";
            strTVItemID = "";
            iObjClassID = 0;
            strPTVItemText = "";

            // TrimEnd drops trailing padding from the column values. Convert.ToInt32 on BizObjID
            // throws if that column is DBNull.
            strNCodeClassID = dr["fTVNCodeClassID"].ToString().TrimEnd();
            strTVItemID = dr["fTVItemID"].ToString().TrimEnd();
            iObjClassID = Convert.ToInt32(dr["BizObjID"]);
            strPTVItemText = dr["fTVItemText"].ToString().TrimEnd();
            //获得新增记录块类型
            classObj = new ZalveZa.BizObj.ERPBizObjBase(iObjClassID);
            // 31012 is the tab type used unless the business object reports a positive
            // QueryTabPageType.
            iQueryTabType = 31012;
            if (classObj.QueryTabPageType > 0)
            {
                iQueryTabType = classObj.QueryTabPageType;
            }

            strArr = null;
            if (this.IsPromptMode)
            {
                // The first element is the tab type, followed by name/value pairs. Prompt mode
                // adds a leaf flag, the prompt flag and the multi-prompt flag as "0" or "1".
                strArr = new string[] {iQueryTabType.ToString() 
                ,"_BizObjID",iObjClassID.ToString()
                ,"NCodeClassID",strNCodeClassID 
                ,"fTVParentItemID",strTVItemID,"NCodeIsLeaf","1"
                ,"TVItemText",strPTVItemText,"_PromptMode","1"
                ,"_MultiPromptMode",Convert.ToInt32(this.IsMultiPromptMode).ToString()
                ,"_PageTitle",strClassName};
            }
            else
            {
                strArr = new string[] { iQueryTabType.ToString() 
                ,"_BizObjID",iObjClassID.ToString()
                ,"NCodeClassID",strNCodeClassID 
                ,"fTVParentItemID",strTVItemID
                ,"TVItemText",strPTVItemText
                ,"_PageTitle",strClassName};
            }

            // The third argument joins the class id and item id with a comma, such as "3,120" for
            // class 3 and item 120.
            UIOpenChildEventArgs e = new UIOpenChildEventArgs(iObjClassID, strArr, strNCodeClassID + "," + strTVItemID);

            //该函数用于内部调用，不可进行修改
            OnUIOpenChild(e);
        }

          /// <summary>
        /// 打开子页面时发生
        /// </summary>
        /// <param name="e">页面打开参数</param> 
        private void OnUIOpenChild(UIOpenChildEventArgs e)
        {
            //引发UIOpenChild事件。
            if (this.UIOpenChild != null)
            {
                // The event is raised only when there are subscribers, so opening with none
                // attached does nothing.
                this.UIOpenChild(this, e);
            }
        }
    }
}
