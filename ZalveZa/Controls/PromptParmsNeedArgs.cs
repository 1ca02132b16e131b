// Event data of an editor asking its page for the parameters of the prompt (look-up) page it opens, and of
// the prompt's business object having been created. Written from their callers.
using System;
using ZalveZa.BaseType;

namespace ZalveZa.Controls
{
    public class PromptParmsNeedArgs : EventArgs
    {
        private readonly int m_PromptPageType;
        private readonly int m_BizObjID;
        private readonly StringDict m_PageParms;
        private readonly StringDict m_Criteria = new StringDict();

        public PromptParmsNeedArgs(int promptPageType, int bizObjID, StringDict pageParms)
        {
            m_PromptPageType = promptPageType;
            m_BizObjID = bizObjID;
            m_PageParms = pageParms ?? new StringDict();
        }

        public int PromptPageType { get { return m_PromptPageType; } }
        public int BizObjID { get { return m_BizObjID; } }
        /// <summary>Parameters the prompt page is opened with.</summary>
        public StringDict PageParms { get { return m_PageParms; } }
        /// <summary>Field criteria the prompt page filters by.</summary>
        public StringDict Criteria { get { return m_Criteria; } }
    }

    public class PromptBizObjCreatedArgs : EventArgs
    {
        private readonly object m_PromptBizObj;
        private readonly enPromptBizObjCreatedAction m_ActionType;

        public PromptBizObjCreatedArgs(object promptBizObj, enPromptBizObjCreatedAction actionType, string criteriaBase)
        {
            m_PromptBizObj = promptBizObj;
            m_ActionType = actionType;
            CriteriaBase = criteriaBase ?? "";
            CriteriaCustomer = "";
        }

        /// <summary>The prompt's business object (an ERPBizObjBase).</summary>
        public object PromptBizObj { get { return m_PromptBizObj; } }
        public enPromptBizObjCreatedAction ActionType { get { return m_ActionType; } }
        /// <summary>The criteria the prompt brings itself.</summary>
        public string CriteriaBase { get; private set; }
        /// <summary>Criteria a handler adds.</summary>
        public string CriteriaCustomer { get; set; }
        /// <summary>When set, only CriteriaCustomer filters.</summary>
        public bool UseCriteriaCustomerOnly { get; set; }

        /// <summary>The criteria the prompt uses: the handler's, the base's, or both joined.</summary>
        public string Filter
        {
            get
            {
                if (UseCriteriaCustomerOnly || CriteriaBase.Trim().Length == 0)
                    return CriteriaCustomer;
                if (CriteriaCustomer.Trim().Length == 0)
                    return CriteriaBase;
                return "(" + CriteriaBase + ") and (" + CriteriaCustomer + ")";
            }
        }
    }
}
