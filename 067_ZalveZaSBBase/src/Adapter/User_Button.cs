using System;
using ZalveZa.Adapter;
using ZalveZa.IAdapter;
using ZalveZa.UIControl;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.UIBase_Perm;
using ZalveZa.SBBase.Presentation;

namespace ZalveZa.SBBase.Adapter
{
    /// <summary>
    /// 功能单元基类的顶层 按钮基类
    /// </summary>
    public class User_Button : AdapterButtonBase
    {
        /// <summary>
        ///  保存按钮的变量
        /// </summary>
        private ERPButton m_buttonSave;
        /// <summary>
        /// 保存发送按钮的变量
        /// </summary>
        private ERPButton m_buttonSaveSnd;
        /// <summary>
        /// 关闭按钮的变量
        /// </summary>
        private ERPButton m_buttonClose;
        /// <summary>
        /// 员工按钮的变量
        /// </summary>
        private ERPButton m_buttonEmployee;


        /// <summary>
        /// 按钮基类
        /// </summary>
        /// <param name="buttonSave">保存按钮</param>
        /// <param name="buttonSaveSnd">保存发送按钮</param>
        /// <param name="buttonClose">关闭按钮</param>
        /// <param name="buttonEmployee">员工按钮</param>
        public User_Button(ERPButton buttonSave, 
                               ERPButton buttonSaveSnd, 
                               ERPButton buttonClose,
                               ERPButton buttonEmployee)
        {
            // The buttons are taken as given. Nothing here checks them for null before use.
            m_buttonSave = buttonSave;
            m_buttonSaveSnd = buttonSaveSnd;
            m_buttonClose = buttonClose;
            m_buttonEmployee = buttonEmployee;
        }


        /// <summary>
        /// 创建单个按钮
        /// </summary>
        /// <param name="args">按钮创建参数</param>
        /// <returns>按钮</returns>
        public override ZalveZa.BaseType.IERPButton AddButton(IAdapterButtonCreateArgs args)
        {

            string name = args.Name;
            // Names are matched exactly and case-sensitively. Each match adds another handler, so
            // asking for the same name twice makes one click fire twice.
            if (string.Equals(name, "AddSubmit"))
            {
                // The permission check runs before the handler is attached. If it throws, the save
                // button gets no click handler and is not returned.
                PerformVerifyPermission.VerifyPermissionDirect(10036, "btnUserSave");      //权限添加
                m_buttonSave.Click += args.Click;
                return m_buttonSave;
            }
            if (string.Equals(name, "EditSubmit"))
            {
                // This is the same check as for AddSubmit, run at creation time. SaveSnd_Click
                // later adds its own check by operation code.
                PerformVerifyPermission.VerifyPermissionDirect(10036, "btnUserSave");      //权限添加

                // Unlike the other buttons, save-and-send ignores args.Click and runs
                // SaveSnd_Click, which checks the operation code and the password's repeat before
                // submitting the edit form through the presentation.
                m_buttonSaveSnd.Click += new EventHandler(SaveSnd_Click);

                return m_buttonSaveSnd;
            }
            if (string.Equals(name, "btnClose"))
            {
                m_buttonClose.Click += args.Click;
                return m_buttonClose;
            }
            if (string.Equals(name, "btnEmployee"))
            {
                m_buttonEmployee.Click += args.Click;
                return m_buttonEmployee;
            }
            // Any name other than the four handled here gets no button.
            return null;
        }

        void SaveSnd_Click(object sender, EventArgs e)
        {
            try
            {
                // The permission is checked again on every click, not only when the button is
                // created, so a check that fails stops the submit and goes to the catch below.
                PerformVerifyPermission.VerifyPermissionByOptCode("Q10036_EditUserInfo");      //权限添加
                //密码确认与密码不相符时不保存
                ((User_Field)((User_Edit)this.Presentation).AdapterField).ValidateControls();

                ((User_Edit)this.Presentation).PerformAction("EditSubmit");
            }
            catch (Exception ex)
            {
                // Errors from the permission check or the submit are handled here, so they never
                // leave the click handler.
                WinFunction.DealWithError(ex);

            }
            
        }

        /// <summary>
        /// 改变按钮状态，菜单项动作
        /// </summary>
        /// <param name="strPageStatus">当前界面显示状态</param>
        public override void ChangeButtonStatus(string strPageStatus)
        {
            base.ChangeButtonStatus(strPageStatus);        
            // The base class may hide buttons for the page status, so the employee button is
            // forced visible after it runs. Keep this after the base call.
            m_buttonEmployee.Visible = true;
        }
        /// <summary>
        /// 增加新的下拉按钮 返回添加的按钮
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        protected override ZalveZa.BaseType.IERPButton AddDropDownButton(IAdapterButtonCreateArgs args)
        {
            // Drop-down buttons are not supported on this screen.
            return null;
        }
        /// <summary>
        /// 增加新的下拉按钮的子按钮 返回添加的按钮
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        protected override ZalveZa.BaseType.IERPButton AddDropDownChildButton(IAdapterButtonCreateArgs args)
        {
            return null;
        }
        /// <summary>
        /// 在选定的索引插入额外按钮
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        protected override ZalveZa.BaseType.IERPButton InsertButton(IAdapterButtonCreateArgs args)
        {
            // Inserting at an index is treated the same as adding, so the position in args is not
            // used.
            return AddButton(args);
        }

        /// <summary>
        /// 删除按钮
        /// </summary>
        /// <param name="args"></param>
        protected override void RemoveButton(IAdapterButtonRemoveArgs args)
        {
        }
        /// <summary>
        /// 删除下拉按钮
        /// </summary>
        /// <param name="args"></param>
        protected override void RemoveDropDownButton(IAdapterButtonRemoveArgs args)
        {
        }
        /// <summary>
        /// 删除下拉按钮的子按钮
        /// </summary>
        /// <param name="args"></param>
        protected override void RemoveDropDownChildButton(IAdapterButtonRemoveArgs args)
        {
        }
        /// <summary>
        /// 清除下拉按钮的子按钮集合
        /// </summary>
        /// <param name="args"></param>
        protected override void ClearDropDownChildButton(IAdapterButtonClearArgs args)
        {
        }
        /// <summary>
        /// 获取下拉按钮的子按钮的索引
        /// </summary>
        /// <param name="button"></param>
        /// <returns></returns>
        public override int IndexOf(ZalveZa.BaseType.IERPButton button)
        {
            // This adapter keeps no index of buttons, so every lookup reports not found.
            return -1;
        }
        /// <summary>
        /// 在添加按钮之后调用
        /// </summary>
        protected override void OnAfterCreateButtonAuto()
        {
        }
        /// <summary>
        /// 在添加按钮之前调用
        /// </summary>
        protected override void OnBeforeCreateButtonAuto()
        {
        }
    }
}
