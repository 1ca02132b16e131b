// Namespaces that 061 (IM) files import without using any of their types; declared so that those
// using directives resolve (their types, if any, are not in the repo and not called).
namespace CYSAREX.API { }
namespace CYSAREX.API.AppShop { }
namespace CYSAREX.API.Entity { }
namespace CYSAREX.API.Entity.Im { }
namespace CYSAREX.API.Im { }
namespace CYSAREX.ClientServiceProxy { }
namespace CYSAREX.DWH.Contants { }
namespace CYSAREX.DWPUB.LODOP { }
namespace CYSAREX.Enterprise.PC { }
namespace CYSAREX.ToolLibrary { }
namespace ZENROVIOPub.Component { }
namespace ZENROVIOPub.Contants { }
namespace ZalveZa.AppShop.Presentation { }
namespace ZalveZa.AppStyle.DataGridView.StyleStyle { }
namespace ZalveZa.AppStyleResource { }
namespace ZalveZa.AppUtils { }
namespace ZalveZa.BaseControl { }
namespace ZalveZa.BaseWin { }
namespace ZalveZa.ClientCommBase { }
namespace ZalveZa.CommonUIPublicCommon { }
namespace ZalveZa.DataBase { }
namespace ZalveZa.IM.BaseFormList { }
namespace ZalveZa.IM.PageContrib { }
namespace ZalveZa.IM.PageLib { }
namespace ZalveZa.IM.Presentation.Common { }
namespace ZalveZa.IM.Presentation.EntityDataProxy.StoredProcParms.GetEntityInListParms { }
namespace ZalveZa.IM.StockBillManager { }
namespace ZalveZa.IM.UISupplyMgr { }
namespace ZalveZa.IM.UISupplyMgr.IMBaseInfo { }
namespace ZalveZa.IM.UISupplyMgr.IMPrivateDataMgr { }
namespace ZalveZa.IM.UISupplyMgr.IMSupplyCustomer { }
namespace ZalveZa.Libraries { }
namespace ZalveZa.MetBase { }
namespace ZalveZa.MetBase.DBMap { }
namespace ZalveZa.Nac { }
namespace ZalveZa.PageCommon.PageCommonHelper.PageListenerWork { }
namespace ZalveZa.RegTem { }
namespace ZalveZa.TypeDefine { }
namespace ZalveZa.UIControls { }
namespace ZalveZa.UIQueryLayout { }
namespace ZalveZa.UserAttrib { }
namespace ZalveZa.Attribute { }
// Imported by IM's stock-value presentation (IMBalStockValue_Query) without using any of their types.
namespace CYSAREX.DWPUB.Common.Domain.DataEntity { }
namespace ZalveZa.UIBase.UIPage.Base { }
namespace ZalveZa.UIBase_Perm.Reports { }
// Imported by IM's daily report presentation (ItemInOutDailyReport_Query) without using any of their types.
namespace CYSAREX.Data.Adapter { }
namespace CYSAREX.Data.Provider { }
namespace ZalveZa.UIBase.Basic { }
// Imported by IM's material in-stock bill result (IMMaterialInStockBill_Result) without using any of their types.
namespace CYSAREX.API.Entity.AppShop { }
namespace CYSAREX.API.PE { }
namespace CYSAREX.DWPUB.Contants.Im { }
namespace ZalveZa.UIBase.BaseForm { }
// Imported by IM's new stock manager presentation and result (IMStockBillManagerNew_Query/_Result) without using any of their types.
namespace ZalveZa.Session { }
namespace ZalveZa.UIBase.DataGridViewWrapper { }
namespace ZalveZa.UIControl.PopupGrid { }
namespace CYSAREX.DWPUB.Contants.MTEMP { }
// Imported by IM's stock-check list result (StockCheckHeader_Result) without using any of their types.
namespace ZalveZa.Presentation.QueryExpression { }
namespace ZalveZa.Presentation.QueryExpression.CombineExp { }
// Imported by IM's fitting stock query (IMStockBillManagerFitting_Query) without using any of its types.
namespace TS.BaseType { }
// Imported by IM's material stock-check detail query (IMMeterialStockCheckDetail_Query) without using any of their types.
namespace ZalveZa.Presentation.Designer { }
namespace ZalveZa.Menu { }
namespace CYSAREX.SYS.Contants { }
namespace ZalveZa.UIControl.ResultGridView { }
// Imported by IM's stock bill detail result (StockBillDetail_Result and its pieces) without using any of their types.
namespace CYSAREX.Common.Collections { }
namespace CYSAREX.DWPUB.Language { }
namespace CYSAREX.Data.Utility { }
namespace CYSAREX.Public.BE { }
namespace TS.Helper { }
namespace ZalveZa.AppShop.Win.Forms { }
namespace ZalveZa.BaseType.Common.Class { }
namespace ZalveZa.BaseType.Common.Fun { }
namespace ZalveZa.PageCommon.Page.Define { }
namespace ZalveZa.UIBase.Adapter { }
namespace ZalveZa.UIBase.Class { }
namespace ZalveZa.UIBase.Common.Class { }
namespace ZalveZa.UIBase.Common.Fun { }
namespace ZalveZa.UIBase.Common.Report { }
namespace ZalveZa.UIBase.Common.UIEnum { }
namespace ZalveZa.UIBase.Common.Window { }
