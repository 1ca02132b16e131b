// Namespaces that files of this part import without using any of their types; declared so that those
// using directives resolve (their types, if any, are in no file and not called).
namespace CYSAREX.DWPUB.Contants.TSEnum { }
namespace CYSAREX.DWPUB.Enumerations { }
namespace ZENROVIO.DALFactory { }
