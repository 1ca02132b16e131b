/*
 * Routes custom page actions by lower-cased name. Two actions open dialog pages built from
 * URL-style parameter arrays, one to add a permission group and one to view details for the
 * selected user group, while "btnsave" raises SaveClick for subscribers.
 */
using System;
using System.Windows.Forms;

using ZalveZa.Controls;

using ZalveZa.IAdapter;
using ZalveZa.IUI;
using ZalveZa.Presentation;
using ZalveZa.Service.Proxy.TS;

using ZalveZa.SBBase.Adapter;
using ZalveZa.BaseType;
using ZalveZa.UIBaseCommon;
namespace ZalveZa.SBBase.Presentation
{
    public partial class UserGroup_Query : PresentationQuery
    {
        public event EventHandler SaveClick;
        string _Presentation_PKValue
        {
            get
            {
                // Yields an empty string when no row is selected; TrimEnd with an empty char array
                // strips trailing whitespace.
                return this.AdapterResult.CurrentRow == null ? "" : this.AdapterResult.CurrentRow["UserGroup"].ToString().TrimEnd(new char[] { });
            }
        }
        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);
            // Lower-casing makes the match case-insensitive, so "btnSave" and "BTNSAVE" both reach
            // the save case.
            string controlName = strAction.ToLower();
            switch (controlName)
            {
                case "btnaddpermissiongroup":
                    BaseType.RequestPage.ShowDialogPage(BaseType.RequestPage.GetPageByURLParams(new string[] {206.ToString(), "_BizObjID", "15", "_PageStatus","_Add"}));
                    break;
                case "displaypermissiondetial":
                    BaseType.RequestPage.ShowDialogPage(BaseType.RequestPage.GetPageByURLParams(new string[] {215.ToString(), "_BizObjID", 18.ToString(), "UserGroup", _Presentation_PKValue, "_PageStatus", "_View" }));
                    break;
                case "btnsave":
                    if (this.SaveClick != null)
                        this.SaveClick(this, EventArgs.Empty);
                    break;
            }
        }
    }
}
