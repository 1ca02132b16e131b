// Namespaces that part 065 (PT) imports and that hold nothing its files use: declared empty so the
// using directives of the first commit stand.
namespace App.QueryPages { }
namespace CYSAREX.DWPUB.PageCommon { }
namespace CYSAREX.DWPUB.PageCommon.PartParamList { }
namespace CYSAREX.Data.Module { }
namespace PRJStructure { }
namespace TSBase.DataAccess { }
namespace ZalveZa.AppDAO { }
namespace ZalveZa.IData { }
namespace ZalveZa.PT.Presentation.DPEdit { }
namespace ZalveZa.PT.UI { }
namespace ZalveZa.PrjLib { }
namespace ZalveZa.PrjLib.PRJInterface { }
namespace ZalveZa.PrjLib.PRJInterface.MySqlDB { }
namespace ZalveZa.PrjLib.PRJProperty { }
namespace ZalveZa.PrjLib.PRJProperty.Aspect { }
namespace ZalveZa.PrjLib.Presentation { }
namespace ZalveZa.PrjLib.Public.DataConvert { }
namespace ZalveZa.PrjLib_Perm.Presentation { }
namespace ZalveZa.RootForm.UserControl { }
namespace ZalveZa.SubForm { }
namespace ZalveZa.UIBase.Admin { }
namespace ZalveZa.UIType { }
