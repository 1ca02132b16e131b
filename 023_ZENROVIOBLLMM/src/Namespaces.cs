// Namespaces that files of this part import without using any of their types; declared so that those
// using directives resolve (their types, if any, are in no file and not called).
namespace CYSAREX.DWPUB.BBModels { }
namespace Pelvevik.Common { }
namespace ZENROVIO.BLLCommon.Validate { }
namespace ZENROVIO.IDALCommon { }
namespace ZENROVIO.IBLLBL { }
namespace ZENROVIO.IDALBL { }
namespace ZENROVIO.IDAL { }
namespace ZENROVIO.DALFactory { }
namespace ZENROVIO.DALProfile.ComponentModel { }
namespace CYSAREX.DWPUB.CONTANTS { }
namespace CYSAREX.DWPUB.Contants.DWPUB_FMM_Enum { }
namespace CYSAREX.DWPUB.Contants.DWPUB_ImplantID { }
