/*
 * Grid result adapter for a detail table; its cell prompt-parameter handler takes no action.
 */
using ZalveZa.Adapter;
using ZalveZa.Controls;

namespace ZalveZa.WP.Adapter
{
    /// <summary>
    /// 工作底稿明细表结果 
    /// </summary>
    public partial class WPBOMDoorStructRefNCode_Result : AdapterResultGrid
    {
        private void CtlDataGridView_CellPromptParmsNeed(object sender, CellPromptParmsNeedArgs e)
        {
        }
    }
}
