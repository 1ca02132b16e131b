/*
 * Rearranges the page toolbar when it opens. The ID and prompt mode are read as trimmed strings
 * from Initparam, and certain buttons are shown or hidden by those values. Every other button and
 * panel is then moved by the same number of pixels, so the bar stays packed with no gaps. Both
 * methods change the current Left and Width values relative to where they already are, so each
 * call adds to any earlier one. InitializeButton also applies Lite-client rules after its ID
 * switch.
 */
using System;
using System.Windows.Forms;
using ZalveZa.AppConfig;
using ZalveZa.AppShop;
using ZalveZa.Controls;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.BD
{
    /// <summary>
    /// 常用代码
    /// </summary>
    public partial class BDNCodePage : UIQueryPerm
    {
        /// <summary>
        /// 初始化按钮状态
        /// </summary>
        private void InitializeButton()
        {
            // Adds up the horizontal change in pixels. A positive value widens the main panel and
            // pushes the panels to its right further right. Whatever remains after the switch is
            // applied to the help and close panels.
            int offset = 0;
            // Stays empty when the key is missing. In that case no switch case matches, and only
            // the extend-button collapse and the Lite block run.
            string _BizObjID = string.Empty;
            if (this.Initparam.ContainsKey("_BizObjID"))
            {
                _BizObjID = this.Initparam["_BizObjID"].ToString().Trim();
            }

            // The extend button is hidden for every ID by default. The main panel shrinks by its
            // width and the three panels to its right slide left by the same amount. Case 10003
            // exactly reverses these five steps.
            this.TSButtonExtend.Visible = false;
            this.TSButtonPanelMain.Width = this.TSButtonPanelMain.Width - this.TSButtonExtend.Width;
            this.TSButtonPanelTools.Left = this.TSButtonPanelTools.Left - this.TSButtonExtend.Width;
            this.TSButtonPanelHelp.Left = this.TSButtonPanelHelp.Left - this.TSButtonExtend.Width;
            this.TSButtonPanelClose.Left = this.TSButtonPanelClose.Left - this.TSButtonExtend.Width;

            switch (_BizObjID)
            {
                // These five IDs share one layout: Select is forced on, Import is forced off, and
                // the tools panel is dropped.
                case "10147":
                case "10110":
                case "10003":
                case "10013":
                case "10011":
                    if (_BizObjID == "10003")
                    {
                        this.TSButtonExtend.Visible = true;
                        this.TSButtonPanelMain.Width = this.TSButtonPanelMain.Width + this.TSButtonExtend.Width;
                        this.TSButtonPanelTools.Left = this.TSButtonPanelTools.Left + this.TSButtonExtend.Width;
                        this.TSButtonPanelHelp.Left = this.TSButtonPanelHelp.Left + this.TSButtonExtend.Width;
                        this.TSButtonPanelClose.Left = this.TSButtonPanelClose.Left + this.TSButtonExtend.Width;
                    }
                    // Example: Select hidden at width 60, controlMargin 5, Import shown at width
                    // 70. Then offset = 65 - 70 = -5, so Prompt, Extend and the tools panel move 5
                    // left and the main panel narrows by 5.
                    if (!this.TSButtonSelect.Visible)
                    {
                        this.TSButtonSelect.Visible = true;
                        offset += this.TSButtonSelect.Width + controlMargin;
                    }
                    if (this.TSButtonImport.Visible)
                    {
                        this.TSButtonImport.Visible = false;
                        offset -= this.TSButtonImport.Width;
                    }
                    // Select itself is not moved; only the controls after it are shifted.
                    this.TSButtonPrompt.Left = this.TSButtonPrompt.Left + offset;
                    this.TSButtonExtend.Left = this.TSButtonExtend.Left + offset;
                    this.TSButtonPanelMain.Width = this.TSButtonPanelMain.Width + offset;
                    this.TSButtonPanelTools.Left = this.TSButtonPanelTools.Left + offset;
                    // The tools panel has already been shifted before it is hidden. Its width plus
                    // panelMargin is then taken off offset, so the help and close panels close the
                    // gap it leaves.
                    if (this.TSButtonPanelTools.Visible)
                    {
                        this.TSButtonPanelTools.Visible = false;
                        offset -= this.TSButtonPanelTools.Width + panelMargin;
                    }
                    break;

                // Save is placed just after Edit, and Cancel takes the same position as Save.
                // Delete follows Cancel, and Restore takes the same position as Delete.
                case "10016":
                    this.TSButtonEdit.Left = this.TSButtonEdit.Left + offset;
                    this.TSButtonSave.Left = this.TSButtonEdit.Left + this.TSButtonEdit.Width + controlMargin;
                    this.TSButtonCancel.Left = this.TSButtonSave.Left;
                    this.TSButtonDelete.Left = this.TSButtonCancel.Left + this.TSButtonCancel.Width + controlMargin;
                    this.TSButtonRestore.Left = this.TSButtonDelete.Left;
                    this.TSLineEdit.Left = this.TSLineEdit.Left + offset;
                    // Copy is removed together with its margin, so Select, and Prompt when shown,
                    // slide left into its space.
                    if (this.TSButtonCopy.Visible)
                    {
                        this.TSButtonCopy.Visible = false;
                        offset -= this.TSButtonCopy.Width + controlMargin;
                    }
                    this.TSButtonSelect.Left = this.TSButtonSelect.Left + offset;
                    if (this.TSButtonPrompt.Visible)
                    {
                        this.TSButtonPrompt.Left = this.TSButtonSelect.Left + this.TSButtonSelect.Width + controlMargin;
                    }
                    if (this.TSButtonImport.Visible)
                    {
                        this.TSButtonImport.Visible = false;
                        offset -= this.TSButtonImport.Width;
                    }
                    this.TSButtonPanelMain.Width = this.TSButtonPanelMain.Width + offset;
                    this.TSButtonPanelTools.Left = this.TSButtonPanelTools.Left + offset;

                    // The simple-bill button appears only when the application permission
                    // App_SimpleBill is set.
                    if (ApplicationPermission.App_SimpleBill)
                    {
                        this.TSButtonSimple.Visible = true;
                    }
                    // The separator is shown when at least one of Column, Setting or Simple is
                    // visible.
                    this.TSSeparatorTools.Visible = this.TSButtonColumn.Visible || this.TSButtonSetting.Visible || this.TSButtonSimple.Visible;

                    // toolsOffset starts at -20 and only resizes the tools panel and moves the
                    // help and close panels. It is separate from offset, which is still applied
                    // after the switch. Example: Column hidden (30), separator and Setting shown,
                    // Simple shown (40) gives -20 - 30 + 40 = -10.
                    int toolsOffset = -20;
                    if (!this.TSButtonColumn.Visible)
                    {
                        toolsOffset -= this.TSButtonColumn.Width;
                    }
                    if (!this.TSSeparatorTools.Visible)
                    {
                        toolsOffset -= this.TSSeparatorTools.Width;
                    }
                    if (!this.TSButtonSetting.Visible)
                    {
                        // A hidden Setting button removes its width less 15 pixels.
                        toolsOffset -= this.TSButtonSetting.Width - 15;
                    }
                    if (this.TSButtonSimple.Visible)
                    {
                        toolsOffset += this.TSButtonSimple.Width;
                    }
                    this.TSButtonPanelTools.Width = this.TSButtonPanelTools.Width + toolsOffset;
                    this.TSButtonPanelHelp.Left = this.TSButtonPanelHelp.Left + toolsOffset;
                    this.TSButtonPanelClose.Left = this.TSButtonPanelClose.Left + toolsOffset;
                    break;

                // 10245 strips the bar down. New, Copy, Prompt and Import are hidden while Select
                // and the line are shown. The main panel loses those four widths, less the width
                // of Select.
                case "10245":
                    this.TSButtonNew.Visible = false;
                    this.TSButtonCopy.Visible = false;
                    this.TSButtonSelect.Visible = true;
                    this.TSButtonPrompt.Visible = false;
                    this.TSLineEdit.Visible = true;
                    this.TSButtonImport.Visible = false;
                    this.TSButtonPanelMain.Width = this.TSButtonPanelMain.Width - (this.TSButtonNew.Width + this.TSButtonCopy.Width + this.TSButtonPrompt.Width - this.TSButtonSelect.Width + this.TSButtonImport.Width);
                    // Each edit-row control moves left by the width of New. Select moves left by
                    // the widths of both New and Copy.
                    this.TSButtonEdit.Left = this.TSButtonEdit.Left - this.TSButtonNew.Width;
                    this.TSButtonSave.Left = this.TSButtonSave.Left - this.TSButtonNew.Width;
                    this.TSButtonCancel.Left = this.TSButtonCancel.Left - this.TSButtonNew.Width;
                    this.TSButtonDelete.Left = this.TSButtonDelete.Left - this.TSButtonNew.Width;
                    this.TSButtonRestore.Left = this.TSButtonRestore.Left - this.TSButtonNew.Width;
                    this.TSLineEdit.Left = this.TSLineEdit.Left - this.TSButtonNew.Width;
                    this.TSButtonSelect.Left = this.TSButtonSelect.Left - this.TSButtonNew.Width - this.TSButtonCopy.Width;
                    // The help and close panels are hidden later in this case. So the offset
                    // gathered here only moves controls that are not visible.
                    offset -= this.TSButtonNew.Width + this.TSButtonCopy.Width + this.TSButtonPrompt.Width + this.TSLineEdit.Width;

                    this.TSButtonTemplate.Visible = false;
                    this.TSButtonPrint.Visible = false;
                    this.TSButtonFilter.Visible = false;
                    this.TSButtonRefresh.Visible = false;
                    this.TSButtonPreview.Visible = false;
                    // The tools panel loses the widths of five hidden buttons and the separator.
                    // Only Export is moved, and only by the width of Template.
                    this.TSButtonPanelTools.Width = this.TSButtonPanelTools.Width - (this.TSButtonTemplate.Width + this.TSButtonPrint.Width + this.TSButtonFilter.Width + this.TSButtonPreview.Width + this.TSButtonRefresh.Width + this.TSSeparatorTools.Width);
                    this.TSButtonExport.Left = this.TSButtonExport.Left - this.TSButtonTemplate.Width;
                    // The tools panel moves left by the same amount the main panel shrank, so the
                    // two stay next to each other.
                    this.TSButtonPanelTools.Left = this.TSButtonPanelTools.Left - (this.TSButtonNew.Width + this.TSButtonCopy.Width + this.TSButtonPrompt.Width - this.TSButtonSelect.Width + this.TSButtonImport.Width);
                    offset -= this.TSButtonPrint.Width + this.TSButtonTemplate.Width;

                    this.TSButtonPanelHelp.Visible = false;
                    this.TSButtonPanelClose.Visible = false;
                    break;

                // Selection mode: Select is forced on, Prompt is placed directly after Import, the
                // tools panel is dropped and the select panel is shown.
                case "303":
                    if (!this.TSButtonSelect.Visible)
                    {
                        this.TSButtonSelect.Visible = true;
                        offset += this.TSButtonSelect.Width + controlMargin;
                    }
                    this.TSButtonPrompt.Left = this.TSButtonImport.Left + this.TSButtonImport.Width;
                    this.TSButtonPanelMain.Width = this.TSButtonPanelMain.Width + offset;
                    this.TSButtonPanelTools.Left = this.TSButtonPanelTools.Left + offset;
                    if (this.TSButtonPanelTools.Visible)
                    {
                        this.TSButtonPanelTools.Visible = false;
                        offset -= this.TSButtonPanelTools.Width + panelMargin;
                    }
                    // The select panel is shifted by the offset so far. offset then grows by the
                    // panel's width plus margin, so Confirm, Return and the closing panels move
                    // right past it.
                    this.TSButtonPanelSelect.Visible = true;
                    this.TSButtonPanelSelect.Left = this.TSButtonPanelSelect.Left + offset;
                    offset += this.TSButtonPanelSelect.Width + controlMargin;
                    if (this.TSButtonConfirm.Visible)
                    {
                        this.TSButtonConfirm.Left = this.TSButtonConfirm.Left + offset;
                    }
                    if (this.TSButtonReturn.Visible)
                    {
                        this.TSButtonReturn.Left = this.TSButtonReturn.Left + offset;
                    }
                    break;
            }

            // Final shift for every ID, including unmatched ones, where offset is still 0.
            this.TSButtonPanelHelp.Left = this.TSButtonPanelHelp.Left + offset;
            this.TSButtonPanelClose.Left = this.TSButtonPanelClose.Left + offset;

            // For the Lite client the template button is hidden whatever the ID. The tool buttons
            // after it slide left by its width.
            if (Settings.ClientSoftFlag == Settings.enClientSoftFlag.Lite)
            {
                this.TSButtonTemplate.Visible = false;
                this.TSButtonPanelTools.Width = this.TSButtonPanelTools.Width - this.TSButtonTemplate.Width;
                this.TSButtonExport.Left = this.TSButtonExport.Left - this.TSButtonTemplate.Width;
                this.TSButtonPrint.Left = this.TSButtonPrint.Left - this.TSButtonTemplate.Width;
                this.TSButtonPreview.Left = this.TSButtonPreview.Left - this.TSButtonTemplate.Width;
                this.TSButtonFilter.Left = this.TSButtonFilter.Left - this.TSButtonTemplate.Width;
                this.TSButtonRefresh.Left = this.TSButtonRefresh.Left - this.TSButtonTemplate.Width;

                // As in case 10016, the separator also stays visible for the simple-bill button.
                this.TSSeparatorTools.Visible = this.TSButtonColumn.Visible || this.TSButtonSetting.Visible || this.TSButtonSimple.Visible;
                if (!this.TSButtonColumn.Visible)
                {
                    this.TSButtonPanelTools.Width = this.TSButtonPanelTools.Width - this.TSButtonColumn.Width;
                }
                if (!this.TSSeparatorTools.Visible)
                {
                    this.TSButtonPanelTools.Width = this.TSButtonPanelTools.Width - this.TSSeparatorTools.Width;
                }
                if (!this.TSButtonSetting.Visible)
                {
                    this.TSButtonPanelTools.Width = this.TSButtonPanelTools.Width - this.TSButtonSetting.Width;
                }
            }
        }

        /// <summary>
        /// 按提示模式显示或隐藏提示按钮
        /// </summary>
        private void InitPromptMode()
        {
            // The value "1" shows the prompt button. Any other value, including a missing key,
            // hides it. offset stays 0 when the button is already in the requested state.
            int offset = 0;
            string _PromptMode = string.Empty;
            if (this.Initparam.ContainsKey("_PromptMode"))
            {
                _PromptMode = this.Initparam["_PromptMode"].ToString().Trim();
            }

            if (_PromptMode == "1")
            {
                if (!this.TSButtonPrompt.Visible)
                {
                    this.TSButtonPrompt.Visible = true;
                    offset = this.TSButtonPrompt.Width + controlMargin;
                }
            }
            else if (this.TSButtonPrompt.Visible)
            {
                this.TSButtonPrompt.Visible = false;
                // Example: Prompt width 50 and controlMargin 5. Hiding it gives -55, so the main
                // panel narrows by 55 and the panels to its right move 55 left.
                offset = 0 - (this.TSButtonPrompt.Width + controlMargin);
            }

            this.TSButtonPanelMain.Width = this.TSButtonPanelMain.Width + offset;
            // The tools panel moves only when it is visible, because InitializeButton may already
            // have hidden it.
            if (this.TSButtonPanelTools.Visible)
            {
                this.TSButtonPanelTools.Left = this.TSButtonPanelTools.Left + offset;
            }
            this.TSButtonPanelHelp.Left = this.TSButtonPanelHelp.Left + offset;
            this.TSButtonPanelClose.Left = this.TSButtonPanelClose.Left + offset;
        }
    }
}
