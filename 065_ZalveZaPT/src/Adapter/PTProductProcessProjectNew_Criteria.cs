/*
 * Once the query criteria page has created its editors, keeps the editor for the RouteNCodeID
 * field in m_workflow as a TSEditor for use elsewhere in the class.
 */
using System.ComponentModel.Design;
using System.Drawing.Design;

using ZalveZa.Adapter;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.RootForm.UserControl;
using ZalveZa.Property.UserControl;
using ZalveZa.PrjLib.PRJInterface.MySqlDB;
using ZalveZa.PrjLib.PRJInterface;
using ZalveZa.PrjLib.Public.DataConvert;
using CYSAREX.DWPUB.PageCommon;
using CYSAREX.DWPUB.PageCommon.PartParamList;
using ZalveZa.Controls;
using ZalveZa.Function;
using ZalveZa.Function.Table;
using ZalveZa.PrjLib.PRJProperty;
using ZalveZa.PrjLib.PRJProperty.Aspect;
using ZalveZa.UIBase.Function;
using ZalveZa.UIBase.Admin;
using ZalveZa.PageCommon.Editor;
using PRJStructure;
using PageCommon.Editor;
using System.Windows.Forms;

namespace ZalveZa.PT.Adapter
{
    public partial class PTProductProcessProjectNew_Criteria: ItemAttribQueryPage_Criteria
    {
        protected override void OnEditorCreated()
        {
            // Runs the base page's editor handling before the lookup below.
            base.OnEditorCreated();
            // If the editor found is not a TSEditor, the cast throws InvalidCastException; if none
            // is found (null), m_workflow is set to null.
            m_workflow = (TSEditor)GetEditor("RouteNCodeID");
        }
    }
}
