// Namespaces that 056 (AM) files import without using any of their types; declared so that those using
// directives resolve (their types, if any, are not in the repo and not called).
namespace CYSAREX.DWPUB.Contants.Permission { }
namespace ZalveZa.AppBase.Report { }
namespace ZalveZa.AppShop.Report { }
namespace ZalveZa.PaPro { }
namespace ZalveZa.RPPUB.CommonHelper { }
namespace ZalveZa.PageCommon.TSFilter { }
namespace ZalveZa.ERPUC { }
namespace ZalveZa.AM.Report { }
namespace ZalveZa.UIBase.HighSpeedProcessing { }
namespace ZalveZa.DataBase.KeyProvider { }
namespace ZalveZa.AM.PageModel { }
namespace ZalveZa.MoneyFormat { }
