// Namespaces that files of this part import without using any of their types; declared so that those
// using directives resolve.
namespace CYSAREX.DWPUB.CONTANTS { }
namespace TS.RMT.Base.util { }
namespace ZENROVIO.BLLSBBase.Session { }
namespace CYSAREX.DWPUB.BLL.Criteria { }
