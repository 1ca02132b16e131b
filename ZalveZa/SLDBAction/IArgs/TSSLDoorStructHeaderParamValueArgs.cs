// The door-structure parameter event of the parameter panels (CM's and SM's TSParmPanelEx/TSBillParmPanelEx,
// TSCMParmPanel): the panels fill it with the size parameters, the parameter changed and the frame colour
// (parameter type 3) and glass style (type 15) values; the order pages redraw the door from it. The file is lost;
// written from its callers.
using System.Collections.Generic;

namespace ZalveZa.SLDBAction.IArgs
{
    public delegate void TSSLDoorStructHeaderParamValueHandler(object sender, TSSLDoorStructHeaderParamValueArgs e);

    public class TSSLDoorStructHeaderParamValueArgs
    {
        public TSSLDoorStructHeaderParamValueArgs(Dictionary<string, string> dictParmValue, string currentParamCode,
            string frameColor, string glassStyle)
        {
            DictParmValue = dictParmValue;
            CurrentParamCode = currentParamCode;
            FrameColor = frameColor;
            GlassStyle = glassStyle;
        }

        public Dictionary<string, string> DictParmValue { get; private set; }
        public string CurrentParamCode { get; private set; }
        public string FrameColor { get; private set; }
        public string GlassStyle { get; private set; }
    }
}
