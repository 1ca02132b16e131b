/*
 * Filters the pop-up lists of two criteria editors, the ones bound to WarehouseNCodeID and
 * LocationNCodeID, by appending NCodeName "not like" conditions. OnEditorCreated looks both
 * editors up, hides their manage button and attaches two handlers to each. PromptParmsNeed writes
 * the filter into the CustomerCriteria page parameter, and PromptBizObjCreated appends it to the
 * query object's CriteriaCustomer. Each handler does nothing unless the promptMode field equals
 * "1", and errors inside a handler go to DealWithError instead of leaving the event.
 */
using System;
using System.Windows.Forms;

using ZalveZa.Controls;
using ZalveZa.Adapter;
using ZalveZa.UIControl;
using ZalveZa.Base;
using ZalveZa.BaseType;
using ZalveZa.Helper;

namespace ZalveZa.SM.Adapter
{
    public partial class MMItemCompany_Criteria : AdapterCriteriaGrid
    {
        public MMItemCompany_Criteria(global::ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }
        protected override void OnEditorCreated()
        {
            // The base call comes first, before the editors are looked up by field name.
            base.OnEditorCreated();

            // Either lookup may yield null; the null checks below then skip all wiring for that
            // editor.
            editorCompany = (ITSEditor)this.GetEditor("WarehouseNCodeID");
            editorLocation = (ITSEditor)this.GetEditor("LocationNCodeID");

            if (editorCompany != null)
            {
                if (this.PageParms.ContainsKey("_PromptMode"))
                {
                    // Only the exact value "1" turns IncludeNCodeForbidden off; any other value,
                    // or a missing key, leaves the editor's setting unchanged.
                    if (this.PageParms["_PromptMode"] == "1")
                    {
                        ((TSEditor)editorCompany).IncludeNCodeForbidden = false;
                    }
                }

                ((TSTextBox)editorCompany).PopupManageButtonVisible = false;
                ((TSEditor)editorCompany).PromptBizObjCreated += new PromptBizObjCreatedEventHandler(editorCompany_PromptBizObjCreated);
                ((TSEditor)editorCompany).PromptParmsNeed += new PromptParmsNeedEventHandler(editorCompany_PromptParmsNeed);
            }

            if (editorLocation != null)
            {
                ((TSTextBox)editorLocation).PopupManageButtonVisible = false;
                ((TSEditor)editorLocation).PromptBizObjCreated += new PromptBizObjCreatedEventHandler(editorLocation_PromptBizObjCreated);
                ((TSEditor)editorLocation).PromptParmsNeed += new PromptParmsNeedEventHandler(editorLocation_PromptParmsNeed);
            }

        }

        /// <summary>
        /// 添加发料公司列表过滤条件
        /// </summary>
        void editorCompany_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                if (promptMode == "1")
                {
                    string criteria = "";
                    // The company filter also needs the _PromptMode key on this page; without it
                    // criteria stays empty and the check below leaves the parameters untouched.
                    if (this.PageParms.ContainsKey("_PromptMode"))
                    {
                        criteria = " NCodeName not like '%备料%' and  NCodeName not like '%余料%' and  NCodeName not like '%代发%'";
                    }

                    if (criteria != "")
                    {
                        // Merging keeps any earlier condition. For example, "A = 1" becomes "A = 1
                        // and  NCodeName not like ..."; an empty existing value gets the filter
                        // alone, with no leading "and".
                        if (e.PageParms.ContainsKey("CustomerCriteria"))
                        {
                            StringDict dic = (StringDict)e.PageParms;
                            if (e.PageParms["CustomerCriteria"] != "")
                                dic["CustomerCriteria"] += " and ";
                            dic["CustomerCriteria"] += criteria;
                        }
                        else
                        {
                            // When the key is absent, the filter becomes the whole
                            // CustomerCriteria entry.
                            e.PageParms.Add("CustomerCriteria", criteria);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                (ex).DealWithError();
            }
        }

        /// <summary>
        /// 添加发料公司下拉框查询条件
        /// </summary>
        void editorCompany_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                // This applies the same filter as the parameter handler, but to the created query
                // object's CriteriaCustomer, joined with " And ".
                if (promptMode == "1")
                {
                    string criteria = "";
                    if (this.PageParms.ContainsKey("_PromptMode"))
                    {
                        criteria = " NCodeName not like '%备料%' and  NCodeName not like '%余料%' and  NCodeName not like '%代发%'";
                    }

                    if (criteria != "")
                    {
                        if (e.CriteriaCustomer != "")
                            e.CriteriaCustomer += " And ";
                        e.CriteriaCustomer += criteria;
                    }

                }

            }
            catch (Exception ex)
            {
                (ex).DealWithError();
            }
        }

        /// <summary>
        /// 添加工序弹出列表条件
        /// </summary>
        void editorLocation_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                if (promptMode == "1")
                {
                    // The location filter uses only the first two keywords and, unlike the company
                    // handlers, does not depend on the _PromptMode page parameter.
                    string criteria = " NCodeName not like '%备料%' and  NCodeName not like '%余料%' ";
                    if (e.PageParms.ContainsKey("CustomerCriteria"))
                    {
                        StringDict dic = (StringDict)e.PageParms;
                        if (e.PageParms["CustomerCriteria"] != "")
                            dic["CustomerCriteria"] += " and ";
                        dic["CustomerCriteria"] += criteria;
                    }
                    else
                    {
                        e.PageParms.Add("CustomerCriteria", criteria);
                    }
                }
            }
            catch (Exception ex)
            {
                (ex).DealWithError();
            }
        }

        /// <summary>
        /// 添加工序窗口查询条件
        /// </summary>
        void editorLocation_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                if (promptMode == "1")
                {
                    string criteria = " NCodeName not like '%备料%' and  NCodeName not like '%余料%' ";
                    // Any existing condition is kept and joined to the new one with " And ".
                    if (e.CriteriaCustomer != "")
                        e.CriteriaCustomer += " And ";
                    e.CriteriaCustomer += criteria;
                }
            }
            catch (Exception ex)
            {
                (ex).DealWithError();
            }
        }
    }
}
