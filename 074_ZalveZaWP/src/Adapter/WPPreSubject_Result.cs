/*
 * Toggles the page-index button on grid cell clicks, and registers the full entity type name as
 * the entity-name input parameter the framework reads.
 */
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.Core;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.Interface;
using ZalveZa.Helper;
using ZalveZa.Facade;
using ZalveZa.Domain;
using ZalveZa.Infrastructure;
using CYSAREX.Data.Entity;
using CYSAREX.Data;
using CYSAREX.Data.Contants;

namespace ZalveZa.WP.Adapter
{
    public partial class WPPreSubject_Result : ZalveZa.Adapter.AdapterResultGrid
    {
        #region 调整图层

        private void grdResult_Click(object sender, DataGridViewCellEventArgs e)
        {
            if (barbtnPageIndex != null)
            {
                // With a single bound row, or with PageIndex equal to 99, the button stays
                // disabled even when a row is focused.
                barbtnPageIndex.Enabled = ((grdResult.Focused && (
                    (this.GetGridFocusRow().Value != null) && ((PageIndex != 99) && (BindingSource.Count > 1))
                    ))
                    );
            }
        }

        #endregion

        

        #region 读取主实体的客户端输入参数

        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            // The key comes from the entity's constant class, and the value is the fully qualified
            // entity type.
            args.FrameWorkExpressionParmeter.Add(WPPreSubjectConstant.EntityName, "CYSAREX.WP.Entity.WP.WPPreSubject");
        }
        #endregion

    }
}
