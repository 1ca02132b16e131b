/*
 * A prompt window records the grid cell it serves as a Point and hands its result back through the
 * PromptReturn event.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.UIControl
{
    /// <summary>
    /// 数据提示窗体接口
    /// </summary>
    public interface ITSPromptForm
    {
        Point PromptCellAddress { get; set; }

        event PromptReturnEventHandler PromptReturn;
    }
}
