using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.Controls;
using ZalveZa.BLSteel;



namespace ZalveZa.SM.AdjustPriceProject
{
	public partial class AdjustPriceProjectManager : UIPageBase
	{
	}
}
