// Namespaces that files of this part import without using any of their types; declared so that those
// using directives resolve.
namespace CYSAREX.DWPUB.Model { }
namespace ZENROVIO.DALProfile.SystemIDFactory { }
namespace ZENROVIO.DALProfile.SystemConfiguration { }
