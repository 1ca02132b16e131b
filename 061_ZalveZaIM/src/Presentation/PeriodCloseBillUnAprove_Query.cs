/*
 * Before an edit form is created, chooses its business object from the bill class. The
 * BDBillClassID column of the current result row is used if present; otherwise the page parameter
 * is used. The class is mapped to a number, which is written to the edit args' _BizObjID before
 * the base creates the form.
 */
namespace ZalveZa.IM.Presentation
{
    using System;
    using ZalveZa.IAdapter;
    using ZalveZa.Presentation;

    public class PeriodCloseBillUnAprove_Query : PresentationQuery
    {
        public PeriodCloseBillUnAprove_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void OnUICreateEdit(UICreateEditEventArgs args)
        {
            string str = "";
            int num = 0;
            if ((base.AdapterResult.CurrentRow != null) && base.AdapterResult.CurrentRow.Table.Columns.Contains("BDBillClassID"))
            {
                // TrimEnd with an empty char array trims trailing whitespace, so e.g. "8  "
                // becomes "8" and matches its case below.
                str = base.AdapterResult.CurrentRow["BDBillClassID"].ToString().TrimEnd(new char[0]);
            }
            else if (base.PageParms.ContainsKey("BDBillClassID") && (base.PageParms["BDBillClassID"] != null))
            {
                str = base.PageParms["BDBillClassID"].ToString();
            }
            // An empty or "0" class stops creation with an exception before any _BizObjID is
            // written.
            if ((str == "") || (str == "0"))
            {
                throw new Exception("请指定单据类型。");
            }
            // A class not listed here leaves num at 0, so _BizObjID is set to "0".
            switch (str)
            {
                case "8":
                    num = 813;
                    break;

                case "9":
                    num = 805;
                    break;

                case "10":
                    num = 811;
                    break;

                case "12":
                    num = 815;
                    break;

                case "29":
                    num = 871;
                    break;

                case "30":
                    num = 809;
                    break;

                case "201":
                    num = 821;
                    break;

                case "202":
                    num = 843;
                    break;
            }
            // Add is used only for a missing key; an existing value is overwritten, so the mapped
            // number replaces whatever the caller passed.
            if (!args.PageParms.ContainsKey("_BizObjID"))
            {
                args.PageParms.Add("_BizObjID", num.ToString());
            }
            else
            {
                args.PageParms["_BizObjID"] = num.ToString();
            }
            base.OnUICreateEdit(args);
        }
    }
}
