/*
 * Hides the tsCommand button right after the base toolstrip has created its buttons, so it never
 * shows here.
 */
#region
using ZalveZa.Adapter;
#endregion
    
namespace ZalveZa.SBBase.Adapter
{
    public partial class UserQuery_Button : AdapterButtonToolStrip
    {
        #region handler

        /// <summary>
        /// 设置执行按钮不可见
        /// </summary>
        protected override void OnButtonCreated()
        {
            base.OnButtonCreated();
            tsCommand.Visible = false;
        }
        #endregion

    }
}
