using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.SLDBAction;
using ZalveZa.StyleResource;
using ZalveZa.Controls;
using System.Windows.Forms;
using ZalveZa.Enums;
using ZalveZa.PageCommon;
using TSCommon.Win.UIBase;
using ZalveZa.CM.Controls;
using System.ServiceModel;
using System.Web;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Net.Security;
using System.ServiceModel.Channels;
using System.ServiceModel.Security;
using ZalveZa.BD;
using ZalveZa.BLSteel;
using FastReport.Design;
using FastReport.Design.PageDesigners;
using FastReport.Export;
using FastReport.Export.RichText;
using FastReport.Export.PDF;
using FastReport.Export.Image;
using FastReport.Utils;
using System.CodeDom;
using System.CodeDom.Compiler;
using FastReport.Design.StandardDesigner;
using Microsoft.CSharp;
using FastReport.Preview;
using FastReport.Table;
using ZalveZa.WP;
using System.Xml.Serialization;
using ZalveZa.DoorDesign;
using ZalveZa.ReportExt;
using ZalveZa.ReportExt.FastReportLoader;
using ZalveZa.BaseType;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIBase_Perm.Controls;
using System.Web.Services.Protocols;
using CYSAREX.DWPUB.Contants;
using ZalveZa.PERef;
using ZalveZa.CM.Properties;
using ZalveZa.AppShop;
using System.ServiceModel.Description;

namespace ZalveZa.CM
{
    public partial class CMSaleOrderGlass_b : UIPageBase
    {
    }
}
