/*
 * Builds the field filter for a formula query page from page parameters and hands it to the base
 * query. The business object id decides whether the filter uses the door header id or the plain
 * header id, and a formula type condition can be added after either.
 */
using System.Globalization;
using ZalveZa.Presentation;
namespace ZalveZa.SM.Presentation
{
    public class SMCommonFormula_Query : PresentationQuery
    {
        public SMCommonFormula_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// Parses the text as a whole integer with invariant culture and prints it back, so only a
        /// plain number goes into the filter text; " 42" becomes "42", and a non-numeric value
        /// makes long.Parse throw.
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            return long.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }
        //由参数组合出查询条件
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            //设置COMM_Process执行任务的查询条件
            //SM_FullApart 把其中需要 表头ID的计算要素 挑出来 ：BOMHeaderID也就是SourceRequest中的BillID
            string sGridCriteria = "";
            //组合查询条件
            if (PageParms["_BizObjID"] == "10022" 
                || PageParms["_BizObjID"] == "10111"
                || PageParms["_BizObjID"] == "10023" 
                || PageParms["_BizObjID"] == "10067" 
                || PageParms["_BizObjID"] == "10024" 
                || PageParms["_BizObjID"] == "10068" 
                || PageParms["_BizObjID"] == "10069" )
            {
                // For the seven listed business object ids only BOMDoorHeaderID is used, and a
                // given BOMHeaderID is ignored; for "10022" with BOMDoorHeaderID "15" the filter
                // is "BOMDoorHeaderID=15".
                if (PageParms.ContainsKey("BOMDoorHeaderID"))
                    sGridCriteria += (sGridCriteria != "" ? " and " : "") + "BOMDoorHeaderID=" + ToSqlNumber(PageParms["BOMDoorHeaderID"]);
            }
            else if (PageParms.ContainsKey("BOMHeaderID"))
                sGridCriteria += (sGridCriteria != "" ? " and " : "") + "BOMHeaderID=" + ToSqlNumber(PageParms["BOMHeaderID"]);

            // Joined with " and " when a header condition already exists, giving for example
            // "BOMHeaderID=3 and BOMDoorFormulaType=2".
            if (PageParms.ContainsKey("BOMDoorFormulaType"))
                sGridCriteria += (sGridCriteria != "" ? " and " : "") + "BOMDoorFormulaType=" + ToSqlNumber(PageParms["BOMDoorFormulaType"]);
           
            // All conditions go into FieldsCriteria while GridCriteria is cleared; if no parameter
            // matched, the filter is empty.
            e.FieldsCriteria = sGridCriteria;
            e.GridCriteria = "";

            //调用下层逻辑
            base.OnPerformQuery(e);
        }
    }
}
