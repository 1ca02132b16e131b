// Namespaces that RP's (066) files import and that hold none of the types they use: empty, so the usings resolve.
namespace ZalveZa.PERef.Adapter { }
namespace CYSAREX.Domain.Contants { }
namespace ZalveZa.AppShop.R { }
namespace ZalveZa.UIControl.Window { }
namespace ZalveZa.UIControl.Text { }
