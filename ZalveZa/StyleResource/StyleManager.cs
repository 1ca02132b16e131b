// The theme library's style manager, as 058's factory-series select dialog calls it before its designer runs
// (StyleManager.Instance.OperateStyleObject(form)). The theme (ZalveZa.StyleResource) is in no file beyond
// StyleHelper's system colours, so applying it does nothing: the controls keep the looks their designers give.
namespace ZalveZa.StyleResource
{
    public class StyleManager
    {
        private static readonly StyleManager instance = new StyleManager();

        public static StyleManager Instance
        {
            get { return instance; }
        }

        public void OperateStyleObject(object styleObject)
        {
        }
    }
}
