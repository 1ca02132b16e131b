/*
 * Lets the item-setting list query add one extra filter, set from elsewhere through
 * CustomCriteria, to every grid query before the base class runs it.
 */
using System;
using ZalveZa.Presentation;
using System.Windows.Forms;
using ZalveZa.IUI;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;
using ZalveZa.Helper;
using ZalveZa.IAdapter;

namespace ZalveZa.SM.Presentation
{
    public class BDItemSetting_Query : PresentationQuery
    {
        public BDItemSetting_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// Null or whitespace means no extra filter; any other value is joined verbatim into the
        /// criteria text.
        /// </summary>
        private string mstrCustomCriteria;

        /// <summary>
        /// 基础资料--材料库新加编辑过滤条件
        /// </summary>
        internal string CustomCriteria
        {
            set { mstrCustomCriteria = value; }
        }
        #region Action
        /// <summary>
        /// 查询表格事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string strFields = e.FieldsCriteria, strGrid = e.GridCriteria;
            int intToPageIndex = e.ToPageIndex;
            bool blnToFirstPage = e.ToFirstPage, blnToLastPage = e.ToLastPage;

            // With criteria "A=1" and custom "B=2" the result is "A=1 and B=2"; with empty
            // criteria it is just "B=2".
            if (!string.IsNullOrWhiteSpace(mstrCustomCriteria))
            {
                if (strFields != "")
                {
                    strFields = strFields + " and ";
                }
                strFields = strFields + mstrCustomCriteria;
            }
            // Paging values pass through unchanged; only the field criteria may differ from the
            // incoming arguments.
            base.OnPerformQuery(new PerformQueryEventArgs(strFields, strGrid, intToPageIndex, blnToFirstPage, blnToLastPage));
        }
        #endregion
    }

}
