// The attributes SM's material plan-out-stock query (page 30070) carries and no file declares, written from that use
// (their constructors' arguments are kept in the assembly's metadata; nothing in the files reads them): the function
// it registers (code, title, group) and its child pages (business object or select type, page type, menu code, title,
// group, flag), and the two page types those name, of which no file shows a member.
using System;

namespace ZalveZa
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivateAttribute : System.Attribute
    {
        public ActivateAttribute(int functionID, string functionCode, string title, string group)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ActivateChildAttribute : System.Attribute
    {
        public ActivateChildAttribute(int bizObjID, Type pageType, string menuCode, string title, string group, bool isChild)
        {
        }
    }
}

namespace ZENROVIO.SM
{
    public class UINewMortgageContractConfirm
    {
    }

    public class UISMInvoiceMaterialPlanExported
    {
    }
}
