// Viewport set-up shared by the 3-D design windows (ZalveZa.TDRef.TDHelper), written from its callers in part
// 070 (ModelForm, DxfControl, DxfViewControl, DxfNodeForm): the look the DXF window applies on loading
// (DxfForm.OnLoad): labels hidden while moving, several entities selectable, no grid, anti-aliased, a white
// background, no origin symbol.
using System.Drawing;
using devDept.Eyeshot;
using devDept.Graphics;

namespace ZalveZa.TDRef
{
    public static class TDHelper
    {
        public static void InitViewport(ViewportLayout viewport)
        {
            viewport.AutoHideLabels = true;
            viewport.MultipleSelection = true;
            viewport.Grid.Visible = false;
            viewport.AntiAliasing = true;
            viewport.Background.StyleMode = backgroundStyleType.LinearGradient;
            viewport.Background.BottomColor = Color.White;
            viewport.Background.TopColor = Color.White;
            viewport.OriginSymbol.Visible = false;
        }
    }
}
