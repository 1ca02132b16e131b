/*
 * Maps named button requests onto three buttons passed in at construction and attaches each
 * request's click handler to the matching button. "EditSubmit" and "AddSubmit" first run the same
 * permission check. Drop-down requests return null, insertion reuses AddButton, and removal,
 * clearing and the auto-create hooks do nothing.
 */
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.UIBase_Perm;
using ZalveZa.Controls;
using ZalveZa.IAdapter;

namespace ZalveZa.SBBase.Adapter
{
    public class UserGroup_Button : AdapterButtonBase
    {
        /// <summary>
        /// The caller supplies these buttons; this class only attaches handlers and returns them.
        /// </summary>
        private ZalveZa.Controls.ERPButton m_ButtonSave;
        private ZalveZa.Controls.ERPButton m_ButtonSaveSnd;
        private ZalveZa.Controls.ERPButton m_ButtonClose;

        public UserGroup_Button(ZalveZa.Controls.ERPButton buttonSave,ZalveZa.Controls.ERPButton buttonSaveSnd,ZalveZa.Controls.ERPButton buttonClose)
        {
            this.m_ButtonSave = buttonSave;
            this.m_ButtonSaveSnd = buttonSaveSnd;
            this.m_ButtonClose = buttonClose;
        }

        public override ZalveZa.BaseType.IERPButton AddButton(IAdapterButtonCreateArgs args)
        {
            string name = args.Name;
            // "EditSubmit" maps to the second save button and "AddSubmit" to the first, each after
            // checking permission 10036 with key "btnUserGroupSave".
            if (name == "EditSubmit")
            {
                PerformVerifyPermission.VerifyPermissionDirect(10036, "btnUserGroupSave");
                // Handlers are added with +=, so asking twice for the same name attaches the
                // handler twice and one click runs it twice.
                this.m_ButtonSaveSnd.Click += args.Click;
                return this.m_ButtonSaveSnd;
            }
            if (name == "AddSubmit")
            {
                PerformVerifyPermission.VerifyPermissionDirect(10036, "btnUserGroupSave");
                this.m_ButtonSave.Click += args.Click;
                return this.m_ButtonSave;
            }
            if (name == "btnClose")
            {
                this.m_ButtonClose.Click += args.Click;
                return this.m_ButtonClose;
            }
            // Any name other than the three above gets null instead of a button.
            return null;
        }
        protected override IERPButton AddDropDownButton(IAdapterButtonCreateArgs args)
        {
            return null;
        }
        protected override IERPButton AddDropDownChildButton(IAdapterButtonCreateArgs args)
        {
            return null;
        }

        protected override IERPButton InsertButton(IAdapterButtonCreateArgs args)
        {
            // The insert position is ignored; the result is exactly what AddButton returns.
            return this.AddButton(args);
        }

        protected override void ClearDropDownChildButton(IAdapterButtonClearArgs args)
        {
        }

        protected override void RemoveButton(IAdapterButtonRemoveArgs args)
        {
        }

        protected override void RemoveDropDownButton(IAdapterButtonRemoveArgs args)
        {
        }

        protected override void RemoveDropDownChildButton(IAdapterButtonRemoveArgs args)
        {
        }

        public override int IndexOf(IERPButton button)
        {
            // Always -1, even for a button that AddButton returned.
            return -1;
        }

        protected override void OnAfterCreateButtonAuto()
        {
        }

        protected override void OnBeforeCreateButtonAuto()
        {
        }
    }
}
