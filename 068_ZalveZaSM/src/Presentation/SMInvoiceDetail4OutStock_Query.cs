/*
 * Query page that, after each base query, keeps the adapter's result as a
 * SMInvoiceDetail4OutStock_Result. It also extends the result grid, criteria and criteria project
 * configuration through DoorParmColumnHelper. Every override calls its base method first, so the
 * helper works on data the base has already filled in.
 */
namespace ZalveZa.SM.Presentation
{
    #region 引用

    using ZalveZa.Helper;
    using ZalveZa.PageCommon;
    using ZalveZa.Plugin;
    using ZalveZa.Presentation;
    using ZalveZa.SM.Adapter;
    using NPOI.SS.UserModel;
    using NPOI.XSSF.UserModel;

    #endregion 引用

    /// <summary>
    /// SM_InvoiceDetail
    /// </summary>
    public class SMInvoiceDetail4OutStock_Query : PresentationQuery
    {
        public SMInvoiceDetail4OutStock_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// Set on the first query whose AdapterResult is a SMInvoiceDetail4OutStock_Result; it
        /// stays null otherwise, because the as cast returns null instead of throwing.
        /// </summary>
        private SMInvoiceDetail4OutStock_Result detailResult;

        /// <summary>
        /// 执行基础表载入事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            base.OnPerformQuery(e);
            // The cast runs only while the field is null, so later queries keep the first cached
            // result even if AdapterResult changes.
            if (this.detailResult == null)
            {
                this.detailResult = this.AdapterResult as SMInvoiceDetail4OutStock_Result;
            }
        }

        /// <summary>
        /// 获得结果集配置数据事件
        /// </summary>
        /// <param name="args"></param>
        protected override void OnGetResultConfigData(GetResultConfigDataArgs args)
        {
            base.OnGetResultConfigData(args);
            // Runs after the base call, so the helper changes the configuration the base has
            // already produced rather than one the base would overwrite.
            DoorParmColumnHelper.DoorParm4ResultConfigData(args, true);
        }

        /// <summary>
        /// 获得查询条件配置数据事件
        /// </summary>
        /// <param name="args">The <see cref="ZalveZa.Presentation.GetCriteriaConfigDataArgs"/> instance containing the event data.</param>
        protected override void OnGetCriteriaConfigData(GetCriteriaConfigDataArgs args)
        {
            base.OnGetCriteriaConfigData(args);
            DoorParmColumnHelper.DoorParm4CriteriaConfigData(args);
        }

        /// <summary>
        /// Called when [get criteria project data].
        /// </summary>
        /// <param name="args">The args.</param>
        protected override void OnGetCriteriaProjectData(GetCriteriaProjectDataEventArgs args)
        {
            base.OnGetCriteriaProjectData(args);
            DoorParmColumnHelper.DoorParm4CriteriaProjectData(args);
        }


    }

}
