// Namespaces that files of this part import without using any of their types; declared so that those
// using directives resolve (their types, if any, are in no file and not called).
namespace CYSAREX.DWPUB.BLL.DWException { }
namespace ZENROVIO.DBWork.Common { }
namespace ZENROVIO.DBWork.MsSQL { }
namespace TSDBAManagerV20 { }
namespace CYSAREX.DWPUB.BLL.SM { }
namespace ZENROVIO.DALMSSQLHelper { }
namespace CYSAREX.Framework.EnterpriseLibrary.Data { }
namespace ZENROVIO.DALEdition { }
namespace ZENROVIO.DALStructSM.PushHandleTool { }
namespace CYSAREX.Component.SecurityCheck { }
namespace CYSAREX.DWPUB.PublicTools { }
namespace ZENROVIO.PubFrm.StaticForm { }
namespace CYSAREX.DWPUB.AppModule { }
namespace ZENROVIO.DALLib.Helper { }
namespace ZENROVIO.DALFactory.SMFactory { }
