/*
 * Query page whose list is loaded through a paged stored procedure, and OnQueryData adds nothing
 * beyond the base call. The page supplies that procedure a one-row parameter table named IN, built
 * from the page parameters.
 */
namespace ZalveZa.SM.Presentation
{
    #region 引用

    using ZalveZa.Presentation;
    using System.Data;
    using ZalveZa.Helper;

    #endregion 引用

    /// <summary>
    /// SM_InvoiceDetail
    /// </summary>
    public class SMInvoiceDetailWPSubjectNew_Query : PresentationQuery
    {
        public SMInvoiceDetailWPSubjectNew_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// 执行列表查询事件
        /// </summary>
        /// <param name="parms"></param>
        protected override void OnQueryData(QueryMethodParms parms)
        {

            base.OnQueryData(parms);


        }

        /// <summary>
        /// 创建列表分页存储过程参数表
        /// </summary>
        /// <returns></returns>
        protected override DataTable MakeListPageBySPParmTable()
        {
            DataTable result = new DataTable("IN");
            result.Columns.Add("InvoiceDetailID", typeof(long));

            result.Columns.Add("BOMHeaderID", typeof(long));
            result.Columns.Add("ProgramID", typeof(long));

            // Only one row is added, so the procedure gets a single parameter set. InvoiceDetailID
            // is always copied, while BOMHeaderID and ProgramID stay DBNull when the key is absent
            // or empty; for example, ProgramID = "" gives a row with a null ProgramID.
            DataRow dr = result.NewRow();
            dr["InvoiceDetailID"] = this.PageParms["InvoiceDetailID"];
            if (this.PageParms.ContainsKey("BOMHeaderID") && this.PageParms["BOMHeaderID"] != "")
            {
                dr["BOMHeaderID"] = this.PageParms["BOMHeaderID"];
            }

            if (this.PageParms.ContainsKey("ProgramID") && this.PageParms["ProgramID"] != "")
            {
                dr["ProgramID"] = this.PageParms["ProgramID"];
            }
            result.Rows.Add(dr);
            // AcceptChanges leaves the row in the Unchanged state before the table is returned.
            result.AcceptChanges();
            return result;
        }
    }

}
