// The door-structure parameter values a parameter panel reports when a size or structure parameter changes
// (CM's TSBillParmPanelEx, TSParmPanelEx, TSCMParmPanel raise it; SM's door pages read it). Written from them.
using System.Collections.Generic;

namespace ZalveZa.SLDBAction.IArgs
{
    public delegate void TSSLDoorStructHeaderParamValueHandler(object sender, TSSLDoorStructHeaderParamValueArgs e);

    public class TSSLDoorStructHeaderParamValueArgs
    {
        public Dictionary<string, string> DictParmValue;
        public string CurrentParamCode;
        public string FrameColor;
        public string GlassStyle;

        public TSSLDoorStructHeaderParamValueArgs(Dictionary<string, string> dictParmValue, string currentParamCode, string frameColor, string glassStyle)
        {
            DictParmValue = dictParmValue;
            CurrentParamCode = currentParamCode;
            FrameColor = frameColor;
            GlassStyle = glassStyle;
        }
    }
}
