/*
 * After the base page builds its editors, looks up the RouteNCodeID editor and keeps it in
 * routeNCodeEditor.
 */
#region Using directives

using System.Windows.Forms;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.Controls;
using ZalveZa.Adapter;
using TSBase.DataAccess;






#endregion

namespace ZalveZa.PT.Adapter
{
    public partial class PTProductionTaskWorkProcess_Criteria : ItemAttribQueryPage_Criteria
    {



        #region 界面布局、操作


        protected override void OnEditorCreated()
        {

            base.OnEditorCreated();
            // The explicit cast throws InvalidCastException if that editor is not a TSEditor.
            routeNCodeEditor = (TSEditor)GetEditor("RouteNCodeID");


        }


        #endregion
    }
}
