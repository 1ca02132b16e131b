// Framework kinds 074's WPBillPutMode names in its designer and no file holds: how an editor marks an error
// (ZalveZa.UIBase) and the handler of a look-up choice made by key (ZalveZa.UIControl, TSEditor.KeyPromptSelecting).
namespace ZalveZa.UIBase
{
    public enum enUIBorderImageType { None, WindowsRed }
}

namespace ZalveZa.UIControl
{
    public delegate void TSTextBoxPromptReturnHandler(object sender, PromptReturnArgs e);
}
