// Namespaces that the adapter pieces of 071 import and that hold nothing the files use: declared empty so the
// using directives of the first commit stand (AdapterCriteriaGridBase.6/.14/.16).
namespace ZalveZa.Extension { }
namespace ZalveZa.Handle { }
namespace CYSAREX.Data.Contants.Constants { }
