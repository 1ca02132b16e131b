/*
 * Grid adapter for program formulas: a cell click enables the condition button when a row is
 * focused, input reading registers the entity type name, and a public method fetches a formula's
 * conditions through the WP facade.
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
using System.Data;

namespace ZalveZa.WP.Adapter
{
    public partial class WPProgramFormula_Result : ZalveZa.Adapter.AdapterResultGrid
    {
        #region property
        public long ProgramID
        {
            set
            {   
            }
        }
        #endregion

        #region 条件
        private void grdResult_Click(object sender, DataGridViewCellEventArgs e)
        {
            if (barbtnCondition != null)
            {
                // Both grid focus and a focused row are required, and otherwise the button is
                // disabled.
                barbtnCondition.Enabled = (grdResult.Focused && this.GetGridFocusRow().Value != null);
            }
        }
        #endregion

        #region 读取主实体的客户端输入参数

        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            args.FrameWorkExpressionParmeter.Add(WPProgramFormulaConstant.EntityName, "CYSAREX.WP.Entity.WP.WPProgramFormula");
        }
        #endregion

        #region 获取条件集合
        /// <summary>
        /// 获取条件集合
        /// </summary>
        public DataTable GetWPProgramFormulaCondition(long lProgramFormulaID)
        {
            DataTable dtbWPProgramFormulaCondition;
            // A new facade instance is created on each call, and the facade does the lookup.
            IWPMgt wpMgt = new WPWPFacade();
            dtbWPProgramFormulaCondition = wpMgt.GetWPProgramFormulaCondition(lProgramFormulaID);
            // The returned table takes the adapter's managed entity name in place of the name the
            // facade gave it.
            dtbWPProgramFormulaCondition.TableName = this.EntityInfo.ManageEntityName;
            return dtbWPProgramFormulaCondition;
        }
        #endregion


    }
}
