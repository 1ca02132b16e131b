using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIControl;
using ZalveZa.StyleResource;
using ZalveZa.SBBase.Presentation;
using CYSAREX.DWPUB.Contants;
using ZalveZa.AppShop;
using ZalveZa.Helper;






namespace ZalveZa.SBBase.Adapter
{
    /// <summary>
    /// 用户类查询Result层
    /// </summary>
    public partial class UserManageNew_Result : ZalveZa.Adapter.AdapterResultGrid
    {

#region 事件

        public event UIGetSelectedObjectEventHandler UIGetSelectedObject;

#endregion

#region 控制器

        /// <summary>
        /// 数据绑定
        /// </summary>
        /// <param name="sender">发送方</param>
        /// <param name="e">事件参数</param>
        private void grdMain_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            try
            {
                //设置锁定列的按钮显示文本
                for (int i = 0; i < grdUser.RowCount; i++)
                {
                    TSDataGridViewTextBoxCell c = grdUser.Rows[i].Cells["TSButton"] as TSDataGridViewTextBoxCell;
                    c.PromptButtonType = enPromptButtonType.GridCellButton;
                    c.CellButtonText = "设置权限";
                }

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 按钮单元格初始化
        /// </summary>
        /// <param name="sender">发送方</param>
        /// <param name="e">事件参数</param>
        private void TSGridCellButtonInitializing(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                //初始化用户组下拉列表
                if (GroupQuery == null)
                    GroupQuery = Presentation as UserManageGroup_Query;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 单元格单击
        /// </summary>
        /// <param name="sender">发送方</param>
        /// <param name="e">事件参数</param>
        private void grdMain_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            Point curCellAdress;

            try
            {

                if (e.RowIndex >= 0)
                {
                    if (e.ColumnIndex >= 0)
                    {
                        if (grdUser != null)
                        {
                            curCellAdress = grdUser.CurrentCellAddress;

                            //修改单元格所在行的选中状态
                            if (curCellAdress.Y >= 0)
                            {
                                //取消当前单元格所在行的选中状态
                                object oRow = grdUser.Rows[curCellAdress.Y];
                                ((DataGridViewRow)oRow).Selected = false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }


        /// <summary>
        /// 数据绑定
        /// </summary>
        /// <param name="sender">发送方</param>
        /// <param name="e">事件参数</param>
        private void grdMain_DataBindingComplete_UserGroup(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            try
            {
                //设置锁定列的按钮显示文本
                for (int i = 0; i < grdMain.RowCount; i++)
                {
                    TSDataGridViewTextBoxCell c = grdMain.Rows[i].Cells["TSButton"] as TSDataGridViewTextBoxCell;
                    c.PromptButtonType = enPromptButtonType.GridCellButton;
                    c.CellButtonText = "设置权限";
                }

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 单元格单击当用户组权限管理
        /// </summary>
        /// <param name="sender">发送方</param>
        /// <param name="e">事件参数</param>
        private void grdMain_CellClick_UserManageGroupPermission(object sender, DataGridViewCellEventArgs e)
        {

            int nSelectedObjectID;
            string strSelectedObjectName;

            try
            {
                // 根据权限预留ID验证权限
                PerformVerifyPermission.VerifyPermissionDirect(10036, "btnPermissionManage");

                if (UserQuery == null)
                {
                    UserQuery = Presentation as UserManageNew_Query;
                }

                // 获取一条记录的标识,用于打开权限管理界面后，定位一条记录
                nSelectedObjectID = Convert.ToInt32(grdUser["UserGroupID", e.RowIndex].Value) ;

                // 获取一条记录的标识,用于打开权限管理界面后，定位一条记录
                strSelectedObjectName = grdUser["UserGroup", e.RowIndex].Value.ToString();

                // 处理权限数据
                UserQuery.SelectedObject = "UserGroup";

                UserQuery.SelectedObjectID = nSelectedObjectID;

                UserQuery.SelectedObjectName = strSelectedObjectName;

                // 用户权限管理界面
                UserQuery.OpenUserPermission();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 单元格单击当用户权限管理
        /// </summary>
        /// <param name="sender">发送方</param>
        /// <param name="e">事件参数</param>
        private void grdMain_CellClick_UserManagePermission(object sender, DataGridViewCellEventArgs e)
        {

            int nSelectedObjectID;
            string strSelectedObjectName;

            try
            {
                // 根据权限预留ID验证权限
                PerformVerifyPermission.VerifyPermissionDirect(10036, "btnPermissionManage");

                if (UserQuery == null)
                {
                    UserQuery = Presentation as UserManageNew_Query;
                }

                // 获取一条记录的标识,用于打开权限管理界面后，定位一条记录
                nSelectedObjectID = Convert.ToInt32(grdMain["UserID", e.RowIndex].Value) ;

                // 获取一条记录的标识,用于打开权限管理界面后，定位一条记录
                strSelectedObjectName = grdMain["LoginNameCurr", e.RowIndex].Value.ToString();

                // 处理权限数据
                UserQuery.SelectedObject = "User";

                UserQuery.SelectedObjectID = nSelectedObjectID;

                UserQuery.SelectedObjectName = strSelectedObjectName;

                // 用户权限管理界面
                UserQuery.OpenUserPermission();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 按键抬起
        /// </summary>
        /// <param name="sender">发送方</param>
        /// <param name="e">事件参数</param>
        private void grdMain_KeyPress(object sender, KeyPressEventArgs e)
        {
            string strKeyWord;

            try
            {
                if (e.KeyChar == 13)
                {
                    strKeyWord = txtKeyWords.Text.TrimEnd();

                    strKeyWord = strKeyWord.ToLower ();

                    if (strKeyWord != "")
                    {
                        LocateRowByKeyWord(strKeyWord);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //在 grdMain_KeyPress内被调用。进行线性搜索时解决没有定位到正确选中行问题
        private void LocateRowByKeyWord(string strKeyWord)
        {
            //当前选中的数据绑定行索引
            int iCurrentRow = 0;

            //搜索码是否存在
            bool isMatchSearchCode = false;

            UIGetSelectedObjectEventArgs args;

            if (grdMain.SelectedRows.Count <= 0)
            {
                iCurrentRow = 0;
            }
            else
            {
                iCurrentRow = grdMain.SelectedRows[0].Index;

                //取消所有选中行
                while (grdMain.SelectedRows.Count > 0)
                {
                    grdMain.SelectedRows[0].Selected = false;
                }
            }

            //先从当前行之后匹配搜索码
            for (int i = iCurrentRow + 1; i < grdMain.Rows.Count; i++)
            {
                if (grdMain["LoginNameCurr", i].Value.ToString().TrimEnd().ToLower().Contains(strKeyWord))
                {
                    grdMain.Rows[i].Selected = true;
                    isMatchSearchCode = true;

                    //激发用户选择的业务对象事件
                    args = new UIGetSelectedObjectEventArgs();
                    args.SelectedObject = "User";
                    args.SelectedObjectName = grdMain["LoginNameCurr", i].Value.ToString().TrimEnd();
                    args.SelectedObjectID = Convert.ToInt32(grdMain["UserID", i].Value);
                    OnUIGetSelectedObject(args);
                    break;
                }
            }

            //如果没有匹配到搜索码，则从第0行开始匹配搜索码
            if (!isMatchSearchCode)
            {
                for (int i = 0; i < iCurrentRow + 1 && i < grdMain.Rows.Count; i++)
                {
                    if (grdMain["LoginNameCurr", i].Value.ToString().TrimEnd().ToLower().Contains(strKeyWord))
                    {
                        grdMain.Rows[i].Selected = true;
                        isMatchSearchCode = true;

                        //激发用户选择的业务对象事件
                        args = new UIGetSelectedObjectEventArgs();
                        args.SelectedObject = "User";
                        args.SelectedObjectName = grdMain["LoginNameCurr", i].Value.ToString().TrimEnd();
                        args.SelectedObjectID = Convert.ToInt32(grdMain["UserID", i].Value);
                        OnUIGetSelectedObject(args);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 激发用户选择的业务对象事件
        /// </summary>
        /// <param name="e">UI选中信息事件参数类的实例对象</param>
        private void OnUIGetSelectedObject(UIGetSelectedObjectEventArgs e)
        {
            if (UIGetSelectedObject != null)
            {
                UIGetSelectedObject(this, e);
            }
        }
#endregion

#region 基类方法
        /// <summary>
        /// 子类若要将绑定好的数据做进一步的处理，请进行VirtualMethod的重载，
        /// 并先执行一遍基类同名方法然后再进行子类逻辑。注意在重载方法里请不要
        /// 再执行簇中类+方法的调用，否则会导致无限循环调用。
        /// </summary>
        /// <param name="dvResult">结果集视图</param>
        /// <param name="iToPageIndex">指定页</param>
        /// <param name="iPageTotalCount">指定页总数</param>
        /// <param name="lstAggregateAddColumns">需要进行聚合运算的列</param>
        protected override void OnGridSetDataSource(System.Data.DataView dvResult, int iToPageIndex, int iPageTotalCount, System.Collections.Generic.List<System.Data.DataColumn> lstAggregateAddColumns)
        {

           //调用基类
           base.OnGridSetDataSource(dvResult, iToPageIndex,  iPageTotalCount, lstAggregateAddColumns);

        }

#endregion



}
}
