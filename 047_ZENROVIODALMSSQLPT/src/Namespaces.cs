// Namespaces that files of this part import without using any of their types; declared so that those
// using directives resolve.
namespace TS.DWPUB.Contants.DALCommon { }
namespace ZENROVIOSys.BLL { }
namespace ZENROVIOSys.BLL.Enumeration { }
