/*
 * Hooks the business-data page factory into the shared page-request event whenever an instance is
 * built.
 */
using System.Resources;
using System.Windows.Forms;
using System.Data.Common;
using ZalveZa.BaseType;
using ZalveZa.BaseType.EABase;
using ZalveZa.UIBase.CommonPage;


namespace ZalveZa.BD.Factory
{
    public partial class AssemblyStart
    {
        public AssemblyStart()
        {
            // Each new instance adds one more subscription to the same static event.
            ZalveZa.BaseType.RequestPage.GetPageEvent += new RequestPage.GetPageEventHandle(BDPageFactory.GetPage);
        }
    }
}
