/*
 * Hosts a page that puts a tree in the left panel and a CustomerPermission control in the right
 * panel. Selecting a tree node whose Tag holds a data row enables the control and passes it the
 * node and that row's UserID. The handler then looks up the user's IsAutoAddCustomerRight setting
 * and sets the control's matching flag. Any exception in that handler goes to
 * WinFunction.DealWithError.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.UIBase;

namespace ZalveZa.SBBase.CustomerDataPermission
{
    public partial class CustomerDataPermission_b : UIPageBase
    {
        private CustomerPermission customerPermission;

        #region 构造函数区域

        public CustomerDataPermission_b()
        {
            InitializeComponent();

            // The same number is passed to ExecuteViewQuery when a node is selected.
            TVCustomerData tvVD = new TVCustomerData(1012700);
            customerPermission = new CustomerPermission();

            //把树装入自己的树容器里边
            this.pnlTreeView.Controls.Add(tvVD);

            tvVD.Dock = DockStyle.Fill;

            this.pnlSetting.Controls.Add(customerPermission);
            customerPermission.Dock = DockStyle.Fill;
            // It is only enabled once a selected node carries a Tag.
            customerPermission.Enabled = false;

            #region 增加菜单选择时触发的事件
            tvVD.AfterSelect += new TreeViewEventHandler(tvVD_AfterSelect);
            #endregion
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 树选择后触发的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvVD_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                long lUserID;

                #region 刷新CustomerPermission页面
                if (e.Node != null)//有选择的树节点
                {
                    if (e.Node.Tag != null)
                    {
                        customerPermission.Enabled = true;
                        // The Tag is read as a DataRowView with a UserID column; any other Tag
                        // type makes the indexer throw, and the catch below handles it.
                        lUserID = Convert.ToInt64((e.Node.Tag as DataRowView)["UserID"]);
                        customerPermission.SelectedNode = e.Node;
                        customerPermission.UserID = lUserID;
                    }
                    else
                    {
                        // Setting UserID to 0 and returning skips the settings query for nodes
                        // without data.
                        customerPermission.UserID = 0;
                        return;
                    }
                }
                else
                {
                    customerPermission.UserID = 0;
                    return;
                }
                #endregion

                #region 取当前人员设置信息刷新页面

                // The filter is built from the selected id; for example, user 42 gives " UserID
                // =42".
                DataView loDW = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1012700, "IsAutoAddCustomerRight", string.Format(" UserID ={0}", lUserID));

                #region 设置页面上的信息
                // An empty first-column value is treated like no row and clears the flag.
                if (loDW.Table.Rows.Count > 0 && !string.IsNullOrEmpty(loDW.Table.Rows[0][0].ToString()))
                {
                    bool lIsAutoAddCustomerRight = Convert.ToBoolean(loDW.Table.Rows[0]["IsAutoAddCustomerRight"]);

                    if (lIsAutoAddCustomerRight)
                    {
                        customerPermission.SelectAutoAddCustomerRight = lIsAutoAddCustomerRight;
                    }
                }
                else
                {
                    customerPermission.SelectAutoAddCustomerRight = false;
                }
                #endregion

                #endregion
            }
            catch (Exception exp)
            {
                //页面上的错误信息不统一处理
                ZalveZa.Helper.WinFunction.DealWithError(exp);
            }
        } 

        #endregion

        /// <summary>
        /// Page readiness is signalled with fresh event args after the base preparation has run.
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs lArgs = new UIReadyEventArgs();
            OnPageReady(lArgs);
        }
    }
}
