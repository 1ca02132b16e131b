/*
 * Drives a centralized configuration query form. Selecting a tree node sets the category ID, which
 * MakeListPageBySPParmTable sends as ConfigCateGoryID in a one-row "IN" parameter table, using 0
 * when no category is set. After the base handles btnSave, the result adapter reloads its data.
 * SetSaveButtonVisible lets code in the same assembly show or hide that button.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYSAREX.CustomControl;
using CYSAREX.Data.Contants;
using CYSAREX.TSException;
using CYSAREX.TSRunTimeException;
using ZalveZa.BaseType;
using ZalveZa.Cache;
using ZalveZa.Common;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.SBBase.Adapter;

namespace ZalveZa.SBBase.Presentation
{
    /// <summary>
    /// 集中配置
    /// </summary>
    public partial class SBConfig_Query : PresentationQuery
    {
        /// <summary>
        /// 设置查询条件，传入参数tr
        /// </summary>
        public void SetQueryCriteria(TreeNode tr)
        {
            // A null node leaves the previous category unchanged. Otherwise the node's Tag text is
            // kept and later parsed as an integer.
            if (tr != null)
            {
                strConfigCategoryID = tr.Tag.ToString();
            }
        }
        #region "重载MakeListPageBySPParmTable"
        protected override DataTable MakeListPageBySPParmTable()
        {
            DataTable dtIN = new DataTable("IN");

            dtIN.Columns.Add("SessionID", typeof(System.Int64));
            dtIN.Columns.Add("LoginName", typeof(System.String));
            dtIN.Columns.Add("ConfigCateGoryID", typeof(System.Int32));

            DataRow drIN = dtIN.NewRow();
            // An empty ID falls back to category 0. SessionID and LoginName are left DBNull.
            if (strConfigCategoryID != string.Empty)
            {
                // A tag of "5" becomes 5. Text that is not an integer makes Convert.ToInt32 throw
                // here.
                drIN["ConfigCateGoryID"] = Convert.ToInt32(strConfigCategoryID);
            }
            else
            {
                drIN["ConfigCateGoryID"] = 0;
            }
            dtIN.Rows.Add(drIN);
            dtIN.AcceptChanges();

            return dtIN;
        }

        #endregion

        #region "重载CustomAction"
        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);

            // Reloads the result list only after the base handling of btnSave has finished.
            if (strAction == "btnSave")
            {
                ((SBConfig_Result)this.AdapterResult).RefreshDataSource();
            }
        }

        #endregion
        #region "内部方法"

        /// <summary>
        /// 设置保存按钮是否可见
        /// </summary>
        internal void SetSaveButtonVisible(bool boolVisible)
        {
            ((IERPButton)((IAdapterButton)this.AdapterButton).GetButtonInAll("btnSave")).Visible = boolVisible;
        }
        #endregion
    }
}
