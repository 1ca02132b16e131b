/*
 * Narrows a paged query to the rows of one header and opens a batch-update dialog for that header.
 * OnPerformQuery copies the incoming criteria and paging flags. It then appends an optional
 * CustomCriteria page parameter and a BOMDoorHeaderID filter, joining each with "and", and passes
 * a new argument object to the base query. CustomAction lets the base handle every action first
 * and then reacts only to the btnBatchUpate action string.
 */
using System;

using ZalveZa.IUI;
using ZalveZa.Presentation;
using ZalveZa.BaseType;
using System.Windows.Forms;

using ZalveZa.WP;
using ZalveZa;
using CYSAREX.DWPUB.Contants;
using ZalveZa.BD;
using ZalveZa.SLDBAction;
using ZalveZa.PERef;
using ZalveZa.AppShop;
using ZalveZa.ConfigData;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.SM.Presentation
{
    public partial class BDEditBOMHeaderParmForbiddenToNetOrder_Query : PresentationQuery
    {
        public BDEditBOMHeaderParmForbiddenToNetOrder_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
protected override  void  OnPerformQuery(PerformQueryEventArgs e)
{
    String fieldsCriteria = e.FieldsCriteria;
    String gridCriteria = e.GridCriteria;
    int toPageIndex = e.ToPageIndex;
    bool toFirstPage = e.ToFirstPage;
    bool toLastPage = e.ToLastPage;

    // A missing key and an empty value both skip the custom filter, and a present value is
    // inserted verbatim as a condition.
    if (this.PageParms.ContainsKey("CustomCriteria") && this.PageParms["CustomCriteria"] != "")
    {
        if (fieldsCriteria != "")
        {
            fieldsCriteria = fieldsCriteria + " and ";
        }
        fieldsCriteria = fieldsCriteria + this.PageParms["CustomCriteria"];
    }

    if (fieldsCriteria != "")
    {
        fieldsCriteria = fieldsCriteria + " and ";
    }
    // The header filter is always added. With empty criteria, no custom filter and a HeaderID of
    // 12, the result is "BOMDoorHeaderID = 12 ".
    fieldsCriteria = fieldsCriteria + string.Format("BOMDoorHeaderID = {0} ", HeaderID);

    //* Call OnPerformQuery method of the base class *//
    base.OnPerformQuery(new PerformQueryEventArgs(fieldsCriteria, gridCriteria, toPageIndex, toFirstPage, toLastPage));
}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
protected override  void  CustomAction(String strAction)
{
    //* Call CustomAction method of the base class *//
    base.CustomAction(strAction);

    if (strAction == "btnBatchUpate") 
    {
        // The page is looked up by number, with name/value pairs for the header ID and the
        // IsFromWP flag passed as its parameters, and is then shown as a dialog.
        IPageApp form = ZalveZa.BaseType.RequestPage.GetPageByURLParams(new string[] { 31046.ToString()
                        , "BOMDoorHeaderID", HeaderID.ToString()
                        , "IsFromWP",  IsFromWP.ToString() 
                        });
        RequestPage.ShowDialogPage(form);
    }
}
    }
}
