/*
 * Filters a permission-aware paged query to the detail rows of the single BOMHeaderID that the
 * caller assigns through the property before the query runs.
 */
using System;
using ZalveZa.WP;
using ZalveZa.BaseType;
using ZalveZa;
using ZalveZa.Presentation;
using CYSAREX.DWPUB.Contants;
using ZalveZa.BD;
using ZalveZa.SLDBAction;
using System.Data.SqlClient;
using ZalveZa.PERef;

namespace ZalveZa.SM.Presentation
{
    public class BOMDoorDetailCustomer4Replenish_Query : PresentationQueryPerm
    {
        public BOMDoorDetailCustomer4Replenish_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// 订单料单ID
        /// </summary>
        public Int64 BOMHeaderID { get; set; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
protected override  void  OnPerformQuery(PerformQueryEventArgs e)
{
    string fieldsCriteria = "";

    if (!string.IsNullOrEmpty(fieldsCriteria)) 
    {
        fieldsCriteria = fieldsCriteria + " and ";
    }
    // The result is this filter alone, so a BOMHeaderID of 42 gives "BOMHeaderID = 42". Any
    // criteria arriving in e.FieldsCriteria are not read here.
    fieldsCriteria = fieldsCriteria + "BOMHeaderID = " + BOMHeaderID;

    if (string.IsNullOrEmpty(fieldsCriteria))
    {
        fieldsCriteria = "1<>1";
    }

    // The filter overwrites the grid criteria on the same argument object, which is then passed on
    // with its field criteria and paging values untouched.
    e.GridCriteria = fieldsCriteria;

    //* Call OnPerformQuery method of the base class *//
    base.OnPerformQuery(e);
}

    }
}
