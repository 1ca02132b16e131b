/*
 * Restricts a paged query to header rows whose BOMDoorHeaderType is 5. The grid criteria and
 * paging flags stay as they were received, and a rebuilt argument object is passed to the base
 * query.
 */
using System;
using System.Windows.Forms;

using ZalveZa.WP;
using ZalveZa.BaseType;
using ZalveZa;
using ZalveZa.Presentation;
using CYSAREX.DWPUB.Contants;
using ZalveZa.BD;
using ZalveZa.SLDBAction;
using ZalveZa.PERef;
using ZalveZa.AppShop;
using ZalveZa.ConfigData;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.SM.Presentation
{
    public class BDGlassBOMDoorHeader_Query : PresentationQuery
    {
        public BDGlassBOMDoorHeader_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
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
    // The "and" joiner is added only when earlier criteria exist. An empty input yields just "
    // BOMDoorHeaderType = 5 ", while "A = 1" yields "A = 1 and  BOMDoorHeaderType = 5 ".
    if (fieldsCriteria != "")
    {
        fieldsCriteria = fieldsCriteria + " and ";
    }
    fieldsCriteria = fieldsCriteria + " BOMDoorHeaderType = 5 ";

    //* Call OnPerformQuery method of the base class *//
    base.OnPerformQuery(new PerformQueryEventArgs(fieldsCriteria, gridCriteria, toPageIndex, toFirstPage, toLastPage));
}
    }
}
