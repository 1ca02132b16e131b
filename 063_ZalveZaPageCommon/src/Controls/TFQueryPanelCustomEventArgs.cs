using ZalveZa.Presentation;
using ZalveZa.Services.WebService;

namespace ZalveZa.PageCommon.Controls
{
    /// <summary>
    /// 图片
    /// </summary>
    /// <param name="sender">图片发送源</param>
    /// <param name="e">图片事件参数</param>
    public delegate void TSPictureBoxHandler(object sender, TSPictureBoxArgs e);
}
