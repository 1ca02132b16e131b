/*
 * Limits a special-item detail query to formula-type-3 rows of one BOM header and replaces
 * whatever criteria the incoming event carried.
 */
using System.Globalization;
using ZalveZa.Presentation;

namespace ZalveZa.SM.Presentation
{
    /// <summary>
    /// 特殊项目明细
    /// </summary>
    public class SMSpecialItem_Query : ZalveZa.Presentation.PresentationQuery
    {
        public SMSpecialItem_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string strValue = "";
            //特殊项目类型
            if (this.PageParms.ContainsKey("BOMHeaderID"))
            {
                strValue = this.PageParms["BOMHeaderID"];
                long bomHeaderId;
                // The value is parsed as an invariant integer, so " 42 " yields "BOMHeaderID=42";
                // a null or unparsable value uses "1 = 0", which matches no rows.
                if (strValue != null && long.TryParse(strValue.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out bomHeaderId))
                {
                    strValue = "BOMDoorFormulaType = 3 and BOMHeaderID=" + bomHeaderId.ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    strValue = "BOMDoorFormulaType = 3 and 1 = 0";
                }
            }
            // Without a BOMHeaderID parameter the field criteria stay empty; the grid criteria are
            // cleared in every case.
            e.FieldsCriteria = strValue;
            e.GridCriteria = "";
            base.OnPerformQuery(e);
        }
    }
}
