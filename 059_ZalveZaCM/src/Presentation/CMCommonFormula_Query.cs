/*
 * Builds the fields criteria for the common formula query from page parameters. The business
 * object ID picks the key: the listed door formula objects filter by BOMDoorHeaderID, and any
 * other filters by BOMHeaderID. A given BOMDoorFormulaType is then added with and. Each value
 * passes through SafeIDList before it is joined into the text, and the grid criteria are cleared,
 * so the page parameters alone decide the rows.
 */
using System;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.StyleResource.Res;
using ZalveZa.UIControl;
using ZalveZa.CM.Adapter;
using ZalveZa.PERef.PERefHelper;

namespace ZalveZa.CM.Presentation
{
    public partial class CMCommonFormula_Query : ZalveZa.Presentation.PresentationQuery
    {
        #region protected override void OnPerformQuery(ZalveZa.Presentation.PerformQueryEventArgs e)
        protected override void OnPerformQuery(ZalveZa.Presentation.PerformQueryEventArgs e)
        {
            string sWhere = "";
            // Only these seven IDs use the door header key. If the ID matches but BOMDoorHeaderID
            // is absent, no key clause is added and the BOMHeaderID branch is not tried.
            if (this.PageParms["_BizObjID"] == "10023"//门特殊公式
                || this.PageParms["_BizObjID"] == "10022"//门组合的特殊公式
                || this.PageParms["_BizObjID"] == "10068"//门的土建公式
                || this.PageParms["_BizObjID"] == "10067"//门土建的组合公式
                || this.PageParms["_BizObjID"] == "10024"//门锁五金公式
                || this.PageParms["_BizObjID"] == "10069"//五金的铰链公式
                || this.PageParms["_BizObjID"] == "10111")
            {
                if (this.PageParms.ContainsKey("BOMDoorHeaderID"))
                {
                    if (sWhere != "")
                        sWhere = sWhere + " and ";

                    sWhere = sWhere + "BOMDoorHeaderID=" + SafeIDList(this.PageParms["BOMDoorHeaderID"]);
                }
            }
            else if (this.PageParms.ContainsKey("BOMHeaderID"))
            {
                if (sWhere != "")
                    sWhere = sWhere + " and ";

                sWhere = sWhere + "BOMHeaderID=" + SafeIDList(this.PageParms["BOMHeaderID"]);
            }

            // Example: BOMHeaderID 5 with formula type 1 gives BOMHeaderID=5 and
            // BOMDoorFormulaType=1.
            if (this.PageParms.ContainsKey("BOMDoorFormulaType"))
            {
                if (sWhere != "")
                    sWhere = sWhere + " and ";

                sWhere = sWhere + "BOMDoorFormulaType=" + SafeIDList(this.PageParms["BOMDoorFormulaType"]);
            }
            
            e.FieldsCriteria = sWhere;

            // Clearing the grid criteria drops any grid filter, so only the fields criteria built
            // above reach the base query.
            e.GridCriteria = "";

            base.OnPerformQuery(e);
        }
        #endregion

        /// <summary>
        /// Lets a value through only if it holds digits, commas, minus signs and whitespace, and a
        /// blank value comes back unchanged. Any other character turns the whole value into NULL;
        /// for example, 12,15 stays while 12;x becomes NULL.
        /// </summary>
        private static string SafeIDList(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return value;
            foreach (char c in value)
            {
                if (!char.IsDigit(c) && c != ',' && c != '-' && !char.IsWhiteSpace(c))
                    return "NULL";
            }
            return value;
        }
    }
}
