/*
 * Gives plugin code one object for working with an edit form: it wraps a PresentationEdit and the
 * form's control collection. Most members simply pass through to the wrapped PresentationEdit:
 * result configuration, the developer config menu, the button and field adapters, child queries
 * and the business object. The control collection from the constructor is kept as is and also
 * handed to two helper objects, one bill-style and one define-style, which are built once. Three
 * events carry field, button and child registration notices. Code in the same assembly raises them
 * through the internal OnRegister methods, with this instance as sender.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.ClientWorkFlow;
using ZalveZa.Controls;
using ZalveZa.Presentation;
using System.Data;
using ZalveZa.UIControl;

namespace ZalveZa.Plugin
{
    public class AdvanceEdit
    {
        private PresentationEdit presentationEdit;

        private PluginEdit pilginEdit;

        private AdvanceUIBillControls controlsUIBill;

        private AdvanceUIDefineControls controlsUIDefine;

        private Control.ControlCollection controls;

        public event UIOpenButtonEventHandler UIOpenButton;

        public event UIOpenFieldEventHandler UIOpenField;

        public event UIOpenChildEventHandler UIOpenChild;        

        /// <summary>
        /// Both helpers are built over the same collection that Controls returns, so all three see
        /// the same controls and any change to one is visible through the others.
        /// </summary>
        public AdvanceEdit(PresentationEdit query, PluginEdit plugin, Control.ControlCollection controls)
        {
            presentationEdit = query;
            pilginEdit = plugin;
            controlsUIDefine = new AdvanceUIDefineControls(controls);
            controlsUIBill = new AdvanceUIBillControls(controls);
            this.controls = controls;
        }

        /// <summary>
        /// This is a plain pass-through. Every out value is whatever
        /// PresentationEdit.GetResultConfig assigns for the given query, and nothing is cached
        /// here.
        /// </summary>
        public void GetResultConfig(PresentationQuery query, out int iFrozenColCount,
            out string[] strOrderBy, out DataTable dtListCustomConfig)
        {
            presentationEdit.GetResultConfig(query, out iFrozenColCount, out strOrderBy, out dtListCustomConfig);
        }

        /// <summary>
        /// 创建开发配置菜单
        /// </summary>
        public void CreateDevConfigMenu(params Control[] controls)
        {
            presentationEdit.CreateDevConfigMenu(controls);
        }

        #region 字段注册事件

        /// <summary>
        /// The null check means raising the event with no subscriber does nothing instead of
        /// throwing NullReferenceException. Subscribers run in order on the calling thread and can
        /// change e before control returns.
        /// </summary>
        internal void OnRegisterField(UIOpenFieldEventArgs e)
        {
            if (UIOpenField != null)
            {
                UIOpenField(this, e);
            }
        }

        #endregion

        #region 按钮注册事件

        /// <summary>
        /// Raised the same way as the field event: it is skipped when nothing is subscribed, and
        /// subscribers can change e.
        /// </summary>
        internal void OnRegisterButton(UIOpenButtonEventArgs e)
        {
            if (UIOpenButton != null)
            {
                UIOpenButton(this, e);
            }
        }

        #endregion

        #region 子表单注册事件

        /// <summary>
        /// Raised the same way as the other two events: it is skipped when nothing is subscribed,
        /// and subscribers can change e.
        /// </summary>
        internal void OnRegisterChild(UIOpenChildEventArgs e)
        {
            if (UIOpenChild != null)
            {
                UIOpenChild(this, e);
            }
        }

        #endregion

        public PresentationEdit PresentationEdit
        {
            get { return presentationEdit; }
        }
        /// <summary>
        /// 按钮适配器接口。
        /// </summary>
        public ZalveZa.IAdapter.IAdapterButton AdapterButton
        {
            get
            {
                // This is read from presentationEdit on every access, so it returns the current
                // adapter and never a copy kept from construction.
                return presentationEdit.AdapterButton;
            }
        }
        /// <summary>
        /// 字段适配器接口。
        /// </summary>
        public ZalveZa.IAdapter.IAdapterField AdapterField
        {
            get
            {
                return presentationEdit.AdapterField;
            }
        }
        /// <summary> 
        /// 获取查询对象的子对象列表。
        /// </summary>
        public List<PresentationQuery> PresentationChildren
        {
            get
            {
                return presentationEdit.PresentationChildren;
            }
        }
        /// <summary>
        /// 业务对象。
        /// </summary>
        public ZalveZa.BizObj.ERPBizObjBase BizObj
        {
            get
            {
                // This reads ERPBizObj from presentationEdit each time, so it reflects whichever
                // business object the presentation holds at that moment.
                return presentationEdit.ERPBizObj;
            }
        }

        /// <summary>
        /// 获取控件数组列表
        /// </summary>
        public Control.ControlCollection Controls
        {
            get
            {
                return controls;
            }
        }

        public AdvanceUIBillControls ControlsUIBill
        {
            get
            {
                return controlsUIBill;
            }
        }

        public AdvanceUIDefineControls ControlsUIDefine
        {
            get
            {
                return controlsUIDefine;
            }
        }
    }
}
