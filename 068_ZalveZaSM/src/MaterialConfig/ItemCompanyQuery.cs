/*
 * Hosts a read-only item grid whose query is built on the first row double-click.
 * ItemWithCompanyDialog creates that query with a business-object ID picked from the button type
 * and opens it by configuration with an empty filter. It also hooks ResultObject, which binds a
 * result adapter to grdItemSet, and FilterObject, which supplies a criteria page when the query
 * has none. Each double-click then sets the filter to the selected row's NCodeItemID and reruns
 * the query. The add, delete and grid-settings handlers forward to the result adapter or the
 * query, so they depend on that first setup.
 */
using System;
using System.Windows.Forms;
using ZalveZa.IAdapter;
using ZalveZa.IUI;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.UIBase;
using ZalveZa.Adapter;
using ZalveZa.Presentation;
using ZalveZa.SM.Presentation;
using ZalveZa.SM.Adapter;

namespace ZalveZa.SM.MaterialConfig
{
    /// <summary>
    /// 物料管理配置——物料属性档案(物料类别配置)
    /// </summary>
    public partial class ItemCompanyQuery : UserControl
    {
        /// <summary>
        /// 配置是否已经打开
        /// </summary>
        private bool _DelDDLCompanyID = false;
        /// <summary>
        /// 无参数的构造函数，用于主框架
        /// </summary>
        public ItemCompanyQuery()
        {
            InitializeComponent();
        }

        #region Event Handler


        /// <summary>
        /// 双击行时按所选物料刷新明细。
        /// </summary>
        /// <param name="Row">被双击的行。</param>
        /// <param name="ButtonType">物料类别按钮类型。</param>
        internal void RowDoubleClickedHandler(DataGridViewRow Row, int ButtonType)
        {
            // Setup runs once, because ItemWithCompanyDialog sets the flag to true at its end;
            // later calls reuse the same query and result objects.
            if (_DelDDLCompanyID == false)
            {
                ItemWithCompanyDialog(ButtonType);
            }

            string filter;
            // A null row or a DBNull NCodeItemID falls back to "0<>0", a condition no row
            // satisfies, so the grid is emptied rather than showing every item.
            if (Row != null)
            {
                if (Row.Cells["NCodeItemID"].Value != DBNull.Value)
                {

                    // Example: an NCodeItemID of 42 gives "ItemNCodeID = 42".
                    filter = "ItemNCodeID = " + Row.Cells["NCodeItemID"].Value.ToString();
                }
                else
                {
                    filter = "0<>0";
                }
            }
            else
            {
                filter = "0<>0";
            }
            //窗口功能
            _ItemSetResult.AddNewButton(Row);
            // ItemType and CustomCriteria are assigned before PerformQuery so the rerun uses them.
            _ItemSetResult.ItemType = ButtonType;
            _ItemSetting.CustomCriteria = filter;
            _ItemSetting.PerformQuery();
        }

        internal void AddClickedHandler(DataGridViewRow Row)
        {
            _ItemSetResult.AddNewButton(Row);
        }

        internal void DelClickedHandler(DataGridViewRow Row)
        {
            _ItemSetResult.DelClickedHandler(Row);
        }
        #endregion

        #region Function Block
        private void ItemWithCompanyDialog(int buttonType)
        {
            //档案参数
            StringDict criteria = new StringDict();
            string bizObjID;
            // Button types 2 and 3 each map to their own business-object ID; any other value, such
            // as 0 or 1, takes the default.
            if (buttonType == 2)
            {
                bizObjID = "10161";
            }
            else if (buttonType == 3)
            {
                bizObjID = "10162";
            }
            else
            {
                bizObjID = "10160";
            }
            //增加参数
            criteria.Add("_BizObjID", bizObjID);
            criteria.Add("_PageStatus", "_Add");
            _ItemSetting = new BDItemSetting_Query(criteria, this.Controls);
            // The initial filter matches nothing, so the grid stays empty until a row is chosen.
            _ItemSetting.CustomCriteria = "0<>0";
            // The handlers are attached before OpenByConfig so they are in place while it runs.
            _ItemSetting.UIOpenResult += new UIOpenResultEventHandler(ResultObject);
            _ItemSetting.UIOpenFilter += new UIOpenFilterEventHandler(FilterObject);
            if (AppConfig.Settings.AllowDevConfig)
            {
                _ItemSetting.CreateDevConfigMenu(new Control[] { grdItemSet });
            }
            _ItemSetting.OpenByConfig();
            // The flag is set only after OpenByConfig returns; if an earlier step throws, it stays
            // false and the next double-click retries the setup.
            _DelDDLCompanyID = true;
        }

        /// <summary>
        /// 处理数据明细项目设置的回传事件
        /// </summary>
        /// <param name="sender">事件触发者</param>
        /// <param name="e">事件参数</param>
        private void ResultObject(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                // The adapter is kept in a field so the double-click, add and delete handlers can
                // reach it after this callback.
                _ItemSetResult = new BDItemSetting_Result(grdItemSet);
                e.ResultAdapter = _ItemSetResult;
            }
            catch (Exception errorInfo)
            {
                WinFunction.DealWithError(errorInfo);
            }
        }

        /// <summary>
        /// 处理表格设置按钮的点击事件
        /// </summary>
        /// <param name="sender">事件触发者</param>
        /// <param name="e">事件参数</param>
        private void btn_Click(object sender, EventArgs e)
        {
            // Opens the field settings through the query object created on the first double-click.
            try
            {
                //调入对话框
                _ItemSetting.PerformAction("btnFieldShow");
            }
            catch (Exception errorInfo)
            {
                WinFunction.DealWithError(errorInfo);

            }
        }

        /// <summary>
        /// 处理打开对话框的过滤事件，以便修改过滤条件
        /// </summary>
        /// <param name="sender">事件发送方对象</param>
        /// <param name="e">事件参数</param>
        private void FilterObject(object sender, UIOpenFilterEventArgs e)
        {
            try
            {
                //解决在执行ClearFilter的时候引起条件数据丢失问题
                if ((sender as BDItemSetting_Query).AdapterCriteria == null)
                {
                    // A new grid-based criteria page is built only when the query has no criteria
                    // adapter; an existing one is left as it is.
                    e.CriteriaPage = new UICriteria();
                    e.CriteriaAdapter = e.CriteriaPage.CreateAdapter(typeof(AdapterCriteriaGrid));
                }
            }
            catch (Exception errorInfo)
            {
                WinFunction.DealWithError(errorInfo);
            }
        }
        #endregion

        #region IDisposable 成员

        /// <summary>
        /// Only the designer container is released here, before the base control disposes its child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
