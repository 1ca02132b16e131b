/*
 * Tells the base query form which presentation query, adapter criteria and adapter result types to
 * use, and keeps the query the base creates for the handlers in the other part of this class.
 */
using ZalveZa.UIBase;
using System;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.SM.MaterialConfig {

    
    public partial class MMItemCompany_q : UIQueryPerm {

        protected override System.Type PresentationQueryType {
            get {
                return typeof(ZalveZa.SM.Presentation.MMItemCompany_Query);
            }
        }

        protected override System.Type AdapterCriteriaType {
            get {
                return typeof(ZalveZa.SM.Adapter.MMItemCompany_Criteria);
            }
        }

        protected override System.Type AdapterResultType {
            get {
                return typeof(ZalveZa.SM.Adapter.MMItemCompany_Result);
            }
        }

        protected override ZalveZa.Presentation.PresentationQuery OnGetPresentationQuery() {
            // The as cast leaves adapterPresentationQuery null if the base returns a different
            // query type.
            adapterPresentationQuery = base.OnGetPresentationQuery() as ZalveZa.SM.Presentation.MMItemCompany_Query;
            return adapterPresentationQuery;
        }
    }
}
