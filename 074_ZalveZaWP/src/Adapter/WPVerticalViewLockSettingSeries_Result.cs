/*
 * Customizes the generated result grid: one cell prompt handler adds a template row to the
 * business object it receives, the other handler is empty, and the multi-input read override only
 * calls the base grid.
 */
namespace ZalveZa.WP.Adapter
{
    using ZENROVIO.Base.References;
    using ZalveZa.Adapter;
    using ZalveZa.Presentation;
    using ZalveZa.StyleResource;
    /// <summary>
    /// 限位定义-垂直方向启用开关设定表的Result 的摘要说明。
    /// 时间：2013/5/24 15:43:54
    /// 说明：可修改内部逻辑
    /// </summary>
    public partial class WPVerticalViewLockSettingSeries_Result
    {
        #region CellPrompt提示时给出初始化选中行过滤列表

        /// <summary>
        /// The business object comes from the event arguments, so the template row goes onto the
        /// object the caller supplied.
        /// </summary>
        void CellPromptBizObjCreated(object sender, ZalveZa.Controls.CellPromptBizObjCreatedArgs e)
        {
            e.BizObj.AddTemplateRow(null);
        }

        void CellPromptParmsNeed(object sender, ZalveZa.Controls.CellPromptParmsNeedArgs e)
        {
        }
        #endregion

        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            base.OnReadMultiInput(args);
        }
    }
}
