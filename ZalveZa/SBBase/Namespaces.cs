// Namespaces that part 067 (SBBase) imports and that hold nothing its files use: declared empty so the
// using directives of the first commit stand.
namespace CYSAREX.CustomControl { }
namespace CYSAREX.SBBase.Contants { }
namespace CYSAREX.TSException { }
namespace CYSAREX.TSRunTimeException { }
namespace TSDWP { }
namespace ZalveZa.AppCommon { }
namespace ZalveZa.AppShop.CustomerDataPermission { }
namespace ZalveZa.ApplicationProxy { }
namespace ZalveZa.BaseData.UI { }
namespace ZalveZa.InfoPath { }
namespace ZalveZa.PageFunction { }
namespace ZalveZa.Presentation.Resource { }
namespace ZalveZa.SBBase.FaxConfig { }
namespace ZalveZa.SBBase.Models { }
namespace ZalveZa.UIBaseCommon { }
namespace ZalveZa.Cache { }
namespace ZalveZa.Payment.Models { }
namespace ZalveZa.SBBase.Data { }
namespace ZalveZa.Service.Proxy.TS { }
namespace ZalveZa.UIBase.Forms { }
namespace ZalveZa.Common { }
namespace ZalveZa.Constant { }
namespace ZalveZa.Event { }
namespace ZalveZa.StyleResource { }
namespace ZalveZa.UI { }
