// Start-up calls of the obfuscator's runtime that 067's forms make first in their constructors
// (PrepareForm(this)); the runtime is not part of the project, so they do nothing here.
namespace ZalveZa.SBBase
{
    public partial class frmPermissionListFilter
    {
        private static void PrepareForm(frmPermissionListFilter target) { }
    }
}
