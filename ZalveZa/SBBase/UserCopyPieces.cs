// Page 244 (UserCopy): the obfuscator runtime's start-up call its constructor makes first (PrepareBasePage(this));
// the runtime is not part of the project, so it does nothing here. UserCopy_Edit's field adapter, kept as its
// handlers cast it (lost with its designer piece).
namespace ZalveZa.SBBase
{
    partial class UserCopy
    {
        private static void PrepareBasePage(UserCopy target) { }
    }
}

namespace ZalveZa.SBBase.Presentation
{
    partial class UserCopy_Edit
    {
        private ZalveZa.SBBase.Adapter.UserCopy_Field _Field;
    }
}
