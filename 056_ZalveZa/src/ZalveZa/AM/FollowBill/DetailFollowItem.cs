/*
 * Plain data row holding a caption, its value, and whether the value is drawn as progress.
 */
namespace ZalveZa.AM.FollowBill 
{
    public class DetailFollowItem
    {
        //标题
        public string TSCaption;
        //详情
        public string TSValue;
        //是否显示进度
        public bool IsProcess;
    }
}
