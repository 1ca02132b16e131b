/*
 * Exposes five buttons that the caller creates as named slots that the adapter framework asks for
 * by name. Each request wires the supplied click handler onto the matching button, makes it
 * visible and hands it back. When the page enters the "_Edit" status, whether a "ReportInfoID"
 * page parameter exists decides which of two edit-related buttons is shown.
 */
using System;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Adapter;
using ZalveZa.IAdapter;
using ZalveZa.Controls;
using ZalveZa.Constants;

namespace ZalveZa.BD.Adapter
{
    public class ReportTemplateRefNew_Button : AdapterButtonBase
    {
        /// <summary>
        /// The buttons are created by the caller and only referenced here, so this adapter never
        /// builds or disposes them.
        /// </summary>
        private ERPButton mbtnSave;
        private ERPButton mbtnSaveEdit;
        private ERPButton mbtnClose;
        private ERPButton mbtnReset;
        private ERPButton mbtnEditReportFactory;

        /// <summary>
        /// References are stored without null checks, so a null button only fails when its name is
        /// later requested or the edit status is applied.
        /// </summary>
        public ReportTemplateRefNew_Button(ERPButton mbtnSave, ERPButton mbtnSaveEdit, ERPButton mbtnClose, ERPButton mbtnReset, ERPButton mbtnEditReportFactory)
        {
            this.mbtnSave = mbtnSave;
            this.mbtnSaveEdit = mbtnSaveEdit;
            this.mbtnClose = mbtnClose;
            this.mbtnReset = mbtnReset;
            this.mbtnEditReportFactory = mbtnEditReportFactory;
        }

        #region 抽象方法扩展
        public override ZalveZa.BaseType.IERPButton AddButton(ZalveZa.IAdapter.IAdapterButtonCreateArgs args)
        {
            // The cast throws InvalidCastException if args.Name holds something other than a
            // string; a null name passes and matches nothing.
            string name = (string)args.Name;
            // Each recognised name maps to one button. For example, "Reset" returns mbtnReset with
            // args.Click attached.
            if (name == "AddSubmit")
            {
                // The handler is added, not replaced, so requesting the same name twice attaches
                // the handler twice and one click runs it twice.
                this.mbtnSave.Click += (EventHandler)args.Click;
                this.mbtnSave.Visible = true;
                return this.mbtnSave;
            }
            if (name == "Reset")
            {
                this.mbtnReset.Click += (EventHandler)args.Click;
                this.mbtnReset.Visible = true;
                return this.mbtnReset;
            }
            if (name == "btnClose")
            {
                this.mbtnClose.Click += (EventHandler)args.Click;
                this.mbtnClose.Visible = true;
                return this.mbtnClose;
            }
            if (name == "EditSubmit")
            {
                this.mbtnSaveEdit.Click += (EventHandler)args.Click;
                this.mbtnSaveEdit.Visible = true;
                return this.mbtnSaveEdit;
            }
            if (name == "EditReportFactory")
            {
                this.mbtnEditReportFactory.Click += (EventHandler)args.Click;
                this.mbtnEditReportFactory.Visible = true;
                return this.mbtnEditReportFactory;
            }
            // Any other name gets null, and no handler is attached anywhere.
            return null;
        }

        protected override ZalveZa.BaseType.IERPButton AddDropDownButton(ZalveZa.IAdapter.IAdapterButtonCreateArgs args)
        {
            return null;
        }

        protected override ZalveZa.BaseType.IERPButton AddDropDownChildButton(ZalveZa.IAdapter.IAdapterButtonCreateArgs args)
        {
            return null;
        }

        protected override ZalveZa.BaseType.IERPButton InsertButton(IAdapterButtonCreateArgs args)
        {
            // Insertion is treated exactly like adding, so any position information in args has no
            // effect on which button is returned.
            return AddButton(args);
        }

        public override void ChangeButtonStatus(string strPageStatus)
        {
            // The base runs first, so the visibility set below for "_Edit" overrides whatever the
            // base applied.
            base.ChangeButtonStatus(strPageStatus);
            // Only "_Edit" is handled here; other statuses leave visibility as the base set it. A
            // null status throws NullReferenceException.
            if (strPageStatus.Equals("_Edit"))
            {
                // Only the key's presence matters, not its value. With "ReportInfoID" present, the
                // report-factory button shows and the save-edit button hides; without it, the
                // reverse.
                if (this.PageParms.ContainsKey("ReportInfoID"))
                {
                    this.mbtnEditReportFactory.Visible = true;
                    this.mbtnSaveEdit.Visible = false;
                }
                else
                {
                    this.mbtnEditReportFactory.Visible = false;
                    this.mbtnSaveEdit.Visible = true;
                }
            }
        }
        #endregion

        #region 未处理完的抽象方法
        /// <summary>
        /// 移除主按钮
        /// </summary>
        /// <param name="args"></param>
        protected override void RemoveButton(IAdapterButtonRemoveArgs args)
        {
        }

        /// <summary>
        /// 移除下拉主按钮
        /// </summary>
        /// <param name="args"></param>
        protected override void RemoveDropDownButton(IAdapterButtonRemoveArgs args)
        {
        }

        /// <summary>
        /// 移除下拉主按钮的子按钮
        /// </summary>
        /// <param name="args"></param>
        protected override void RemoveDropDownChildButton(IAdapterButtonRemoveArgs args)
        {
        }

        /// <summary>
        /// 清空下拉主按钮的子按钮
        /// </summary>
        /// <param name="args"></param>
        protected override void ClearDropDownChildButton(IAdapterButtonClearArgs args)
        {
        }

        /// <summary>
        /// 检查主按钮是否存在
        /// </summary>
        /// <param name="button"></param>
        /// <returns></returns>
        public override int IndexOf(IERPButton button)
        {
            return -1;
        }

        #endregion

        #region 按钮生成控件源代码调整时需处理部分
        /// <summary>
        /// 按钮采用配置模式进行生成时，生成后进行的处理
        /// </summary>
        /// <remarks>注意：由于该类中的部分代码只有在按钮采用配置模式时才有效，因此与
        /// 按钮采用配置模式生成有关的代码均要置于该方法前，以保证前后一致，故源代码修
        /// 改时，若不为配置模式生成，就把该方法中的代码剪切到生成代码上是，并进行相应修改
        /// </remarks>
        protected override void OnAfterCreateButtonAuto()
        {
        }

        /// <summary>
        /// 按钮采用配置模式进行生成时，生成前进行的处理
        /// </summary>
        /// <remarks>注意：由于该类中的部分代码只有在按钮采用配置模式时才有效，因此与
        /// 按钮采用配置模式生成有关的代码均要置于该方法前，以保证前后一致，故源代码修
        /// 改时，若不为配置模式生成，就把该方法中的代码剪切到生成代码上是，并进行相应修改
        /// </remarks>
        protected override void OnBeforeCreateButtonAuto()
        {
        }
        #endregion
    }
}
