/*
 * Builds a grid query that lists only records not marked forbidden, and opens a dialog page from a
 * toolbar action. The query override appends "(NCodeForbidden = 0)" and an optional
 * CustomerCriteria page parameter to the grid criteria, joining parts with "and" and leaving field
 * criteria and paging unchanged. The custom action first runs the base handling, then for
 * "btnUnForbid" builds a page from URL parameters and shows it through ShowDialogPage.
 */
using System;
using System.Windows.Forms;

using CYSAREX.Base;
using ZalveZa.TF;
using ZalveZa.Constants;
using ZalveZa.UControls;
using ZalveZa.Presentation;
using ZalveZa.BD.BDView;
using CYSAREX.DWPUB.Contants;
using ZalveZa.BaseType;
using ZalveZa.IUI;

using ZalveZa.UIBase;
using ZalveZa.PageCommon;
using ZalveZa.StyleResource;

namespace ZalveZa.BD.Presentation
{
    /// <summary>
    /// 表格中的结构化查询
    /// </summary>
    class BDUnForbid_Query : PresentationQueryPerm
    {
        public BDUnForbid_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// 执行查询
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            String fieldCriteria;
            String gridCriteria;
            int toIndex;
            Boolean toFirst;
            Boolean toLast;
            
            fieldCriteria = (String)e.FieldsCriteria;
            gridCriteria = (String)e.GridCriteria;
            toIndex = e.ToPageIndex;
            toFirst = e.ToFirstPage;
            toLast = e.ToLastPage;

            // Adds a joining "and" only when there is existing text, e.g. "" becomes
            // "(NCodeForbidden = 0)" and "A=1" becomes "A=1 and (NCodeForbidden = 0)".
            if (gridCriteria != "") gridCriteria = gridCriteria + " and ";

            gridCriteria = gridCriteria + "(NCodeForbidden = 0)";

            // Both checks are needed: the key may be absent, and an empty value would leave a
            // trailing "and".
            if ((PageParms.ContainsKey("CustomerCriteria")) 
                && (PageParms["CustomerCriteria"] != ""))
            {
                if (gridCriteria != "") gridCriteria = gridCriteria + " and ";
                gridCriteria = gridCriteria + PageParms["CustomerCriteria"];
            }            

            base.OnPerformQuery(new PerformQueryEventArgs(fieldCriteria,gridCriteria, toIndex,toFirst,toLast));
        }

        /// <summary>
        /// 执行解除禁用
        /// </summary>
        /// <param name="e"></param>
        protected override void CustomAction(string e)
        {
            // Base handling runs for every action before the button check, so other actions get
            // only the base behaviour.
            base.CustomAction(e);

            if (e == "btnUnForbid")
            {
                // A command id followed by name/value pairs, passed as-is to GetPageByURLParams.
                String[] urlStr = 
                {
                    31007.ToString(),               //执行的命令
                    "_BizObjID", "375",             //业务实体代码对应的ID
                    "fTVParentItemID", "4"          //filter参数
                };

                IPageApp page = (IPageApp)RequestPage.GetPageByURLParams(urlStr);

                DialogResult result = RequestPage.ShowDialogPage(page);
            }
        }
    }
}
