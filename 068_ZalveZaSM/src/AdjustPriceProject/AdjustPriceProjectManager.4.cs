using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.Controls;
using ZalveZa.PublicInterface.DC;
using ZalveZa.BaseType.DataBinder;
using ZalveZa.BaseType.DataObject;
using ZalveZa.BaseType.Debug;
using ZalveZa.BLSteel;
using SLDBAction;
using DCConnPoolServer;
using ZalveZa.PublicInterface.Ncode;
using ZalveZa.DW.WorkFlowConfig;
using ZalveZa.WP.WP_OrderProcessCtrl;
using ZalveZa.PublicInterface;
using ZalveZa.ReportLib;
using ZalveZa.WP.WP_OrderService;
using DWClientCacheDataService;



namespace ZalveZa.SM.AdjustPriceProject
{
	public partial class AdjustPriceProjectManager : UIPageBase
	{
	}
}
