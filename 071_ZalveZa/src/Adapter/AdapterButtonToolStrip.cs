/*
 * Builds and removes the items of a page's WinForms command toolbar: plain and check buttons,
 * separators, drop-down buttons and their menu items. Each created item gets its name, text,
 * enabled state and, where it applies, an image and layout, plus a tooltip that shows its
 * shortcut. AddButton sends a request to InsertButton for a top-level item, or to
 * AddDropDownChildButton when a parent drop-down is given. The shortcut tooltip comes from the
 * arguments or, when none are given, from a shortcut table that is loaded once and shared by every
 * instance. The before/after creation hooks suspend and resume toolbar layout around a batch of
 * additions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ZalveZa.BaseType;
using ZalveZa.ConfigData;
using ZalveZa.Controls;
using ZalveZa.IAdapter;

namespace ZalveZa.Adapter
{
    public class AdapterButtonToolStrip : AdapterButtonBase
    {
        /// <summary>
        /// Every add, remove and layout method dereferences this toolbar, so it must be set before
        /// any of them runs.
        /// </summary>
        public ERPToolStrip tsCommand;

        /// <summary>
        /// Leaves tsCommand null; the caller has to assign it before buttons are created.
        /// </summary>
        public AdapterButtonToolStrip()
        {
        }

        /// <summary>The page's command toolbar, as the query and bill pages create the adapter.</summary>
        public AdapterButtonToolStrip(ERPToolStrip tsCommand)
        {
            this.tsCommand = tsCommand;
        }

        /// <summary>
        /// Static, so it is shared by all instances; it is filled on the first tooltip request and
        /// never reloaded after that.
        /// </summary>
        private static System.Data.DataTable dtShortcut;

        /// <summary>
        /// 設定快捷鍵與工具提示
        /// </summary>
        /// <param name="etsbtn"></param>
        /// <param name="bAlt"></param>
        /// <param name="bControl"></param>
        /// <param name="bShift"></param>
        /// <param name="sKeyOther"></param>
        /// <param name="sKeyAccess"></param>
        private void ShortCutToolTip(ToolStripItem etsbtn, bool bAlt, bool bControl, bool bShift, string sKeyOther, string sKeyAccess)
        {
            System.Data.DataRow[] drs;

            // Lazy load: only the first ShortCutToolTip call anywhere fetches the table, and later
            // calls reuse it.
            if (dtShortcut == null)
            {
                dtShortcut = RequestShortcut.Request();
            }

            // The table is consulted only when the caller gave no modifier and both key strings
            // are null or empty; the item's Name is matched against MTButtonAction, with quotes
            // doubled for DataTable.Select filter syntax.
            if (!bAlt && !bControl && !bShift && string.IsNullOrEmpty(sKeyOther) && string.IsNullOrEmpty(sKeyAccess))
            {
                drs = dtShortcut.Select("MTButtonAction='" + (etsbtn.Name ?? "").Replace("'", "''") + "'");
                // Only a single matching row is used; with no match or with duplicate rows nothing
                // is filled in, and no tooltip is set. The modifiers always come from the row, but
                // a key passed as "" rather than null keeps its empty value.
                if (drs.Length == 1)
                {
                    bAlt = Convert.ToBoolean(drs[0]["KeyAlt"]);
                    bControl = Convert.ToBoolean(drs[0]["KeyControl"]);
                    bShift = Convert.ToBoolean(drs[0]["KeyShift"]);
                    if (sKeyOther == null)
                    {
                        // TrimEnd with an empty char array strips trailing white space from the
                        // stored key.
                        sKeyOther = Convert.ToString(drs[0]["KeyOther"]).TrimEnd(new char[] { });
                    }
                    if (sKeyAccess == null)
                    {
                        sKeyAccess = Convert.ToString(drs[0]["KeyAccess"]).TrimEnd(new char[] { });
                    }
                }
            }

            // KeyOther takes precedence over KeyAccess, and with Alt set Ctrl and Shift are not
            // shown; for example Text "Save" with Alt and KeyOther "S" gives "Save(Alt+S)".
            if (!string.IsNullOrEmpty(sKeyOther))
            {
                if (bAlt)
                {
                    etsbtn.ToolTipText = etsbtn.Text + "(Alt+" + sKeyOther + ")";
                    return;
                }
                else
                {
                    // Text "Save" with Ctrl, Shift and KeyOther "S" gives "Save(Ctrl+Shift+S)";
                    // with no modifiers and KeyOther "F5" it gives "Save(F5)".
                    etsbtn.ToolTipText = etsbtn.Text + "(" + (bControl ? "Ctrl+" : "") + (bShift ? "Shift+" : "") + sKeyOther + ")";
                    return;
                }
            }
            else if (string.IsNullOrEmpty(sKeyAccess))
            {
                // With no key at all the item's existing tooltip is left untouched.
                return;
            }

            // The access key is always shown as an Alt combination, e.g. "Query(Alt+Q)".
            etsbtn.ToolTipText = etsbtn.Text + "(Alt+" + sKeyAccess + ")";
            return;
        }

        protected override IERPButton InsertButton(IAdapterButtonCreateArgs args)
        {
            ToolStripSeparator tssButton = null;

            // Text that is empty or made only of backslashes means a separator, so "" and "\\"
            // both produce one.
            if (args.Text.Replace("\\", "") == "")
            {
                // A separator whose name is already on the toolbar is skipped; separators never
                // return a button to the caller.
                if (this.tsCommand.Items.ContainsKey(args.Name))
                {
                    return null;
                }

                // 區隔符號
                tssButton = new ToolStripSeparator();
                tssButton.Name = args.Name;
                if (args.Index >= 0)
                {
                    // The separator goes one position after where a button with the same Index
                    // would be inserted.
                    tsCommand.Items.Insert(args.Index + 1, tssButton);
                }
                else
                {
                    tsCommand.Items.Add(tssButton);
                }
                return null;
            }

            ERPToolButton tsbButton = new ERPToolButton();

            // 定取名稱
            tsbButton.Name = args.Name;
            // 定取文字
            tsbButton.Text = args.Text;
            tsbButton.Visible = args.Visible;
            // 是否啟用
            tsbButton.Enabled = args.Enabled;

            // CheckOnClick makes the button toggle its Checked state on every click.
            if (args.ButtonType == enButtonType.CheckButton)
            {
                tsbButton.CheckOnClick = true;
            }

            // A negative Index appends the button at the end of the toolbar.
            if (args.Index >= 0)
            {
                tsCommand.Items.Insert(args.Index, tsbButton);
            }
            else
            {
                tsCommand.Items.Add(tsbButton);
            }

            // 元件隱藏後的事件
            tsbButton.VisibleChanged += new EventHandler(tsbButton_VisibleChanged);
            // 驅動事件
            tsbButton.Click += args.Click;
            // 圖檔
            tsbButton.Image = args.ButtonImage;
            // 是否顯示文字
            tsbButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            // 文字與圖片的對齊
            tsbButton.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 圖片對齊
            tsbButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            // 文字對齊
            tsbButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 設定快捷鍵與工具提示
            this.ShortCutToolTip(tsbButton, args.KeyAlt, args.KeyControl, args.KeyShift, args.KeyOther, args.KeyAccess);

            return tsbButton;
        }

        /// <summary>
        /// 新增按鈕區按鈕
        /// </summary>
        /// <param name="args">參數集合</param>
        public override IERPButton AddButton(IAdapterButtonCreateArgs args)
        {
            // A request with no parent drop-down becomes a top-level button or separator,
            // otherwise a menu item under that parent; AddDropDownButton is not reached from here.
            return (args.ParentDropDownButton == null) ? (IERPButton)InsertButton(args) : (IERPButton)this.AddDropDownChildButton(args);
        }

        public override int IndexOf(IERPButton button)
        {
            // Only the top-level Items are searched, so a menu item inside a drop-down yields -1.
            ToolStripItem paramOject = button as ToolStripItem;
            return tsCommand.Items.IndexOf(paramOject);
        }

        protected override IERPButton AddDropDownButton(IAdapterButtonCreateArgs args)
        {
            // 產生按鈕
            ERPToolStripDropDownButton tsbButton1 = new ERPToolStripDropDownButton();
            tsbButton1.Name = args.Name;
            tsbButton1.Text = args.Text;
            // Visible is forced to true here, whereas plain buttons take args.Visible.
            tsbButton1.Visible = true;
            tsbButton1.Enabled = args.Enabled;
            // Keeps the drop-down's paired separator in step with its visibility.
            tsbButton1.VisibleChanged += new EventHandler(tsbButtonDropDown_VisibleChanged);
            tsbButton1.Image = args.ButtonImage;
            tsbButton1.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            tsbButton1.TextImageRelation = TextImageRelation.Overlay;
            tsbButton1.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            tsbButton1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ShortCutToolTip(tsbButton1, args.KeyAlt, args.KeyControl, args.KeyShift, args.KeyOther, args.KeyAccess);

            // If a parent drop-down is given, this one is nested as a submenu; otherwise it is
            // appended to the toolbar, and args.Index is not used.
            ERPToolStripDropDownButton tsbButton = args.ParentDropDownButton as ERPToolStripDropDownButton;

            if (tsbButton == null)
            {
                tsCommand.Items.Add(tsbButton1);
            }
            else
            {
                tsbButton.DropDownItems.Add(tsbButton1);
            }

            return tsbButton1;
        }

        protected override IERPButton AddDropDownChildButton(IAdapterButtonCreateArgs args)
        {
            ERPToolStripMenuItem tsItem = null;
            ERPToolStripDropDownButton parent = args.ParentDropDownButton as ERPToolStripDropDownButton;

            // Without a parent drop-down nothing is created and null is returned.
            if (parent == null)
            {
                return tsItem;
            }

            // A separator inside a drop-down is added without a name and is not returned, so the
            // caller cannot remove it individually.
            if (args.Text.Replace("\\", "") == "")
            {
                ToolStripSeparator sep = new ToolStripSeparator();
                parent.DropDownItems.Add(sep);
                return tsItem;
            }

            tsItem = new ERPToolStripMenuItem();

            tsItem.Name = args.Name;
            tsItem.Text = args.Text;
            tsItem.Visible = true;
            tsItem.Enabled = args.Enabled;
            // RemoveDropDownChildButton later uses this link to find the drop-down that owns the
            // item.
            tsItem.ParentButton = args.ParentDropDownButton;
            tsItem.Click += args.Click;

            parent.DropDownItems.Add(tsItem);

            if (args.ButtonType == enButtonType.CheckButton)
            {
                tsItem.CheckOnClick = true;
            }

            this.ShortCutToolTip(tsItem, args.KeyAlt, args.KeyControl, args.KeyShift, args.KeyOther, args.KeyAccess);

            return tsItem;
        }

        /// <summary>
        /// 移除工具按鈕
        /// </summary>
        /// <param name="args">參數集合</param>
        protected override void RemoveButton(IAdapterButtonRemoveArgs args)
        {
            // The direct cast requires the button to be an ERPToolButton, since only those are
            // created as top-level buttons.
            tsCommand.Items.Remove((ERPToolButton)args.Button);
        }

        /// <summary>
        /// 移除下拉式按鈕
        /// </summary>
        /// <param name="args">參數集合</param>
        protected override void RemoveDropDownButton(IAdapterButtonRemoveArgs args)
        {
            ERPToolStripDropDownButton button = (ERPToolStripDropDownButton)args.Button;
            // OwnerItem is set when this drop-down is nested in another drop-down; otherwise it
            // sits directly on the toolbar.
            ToolStripDropDownItem parentItem = button.OwnerItem as ToolStripDropDownItem;
            if (parentItem != null)
            {
                parentItem.DropDownItems.Remove(button);
            }
            else
            {
                tsCommand.Items.Remove(button);
            }
        }

        /// <summary>
        /// 移除子功能鈕
        /// </summary>
        /// <param name="args">參數集合</param>
        protected override void RemoveDropDownChildButton(IAdapterButtonRemoveArgs args)
        {
            ERPToolStripMenuItem item = args.Button as ERPToolStripMenuItem;
            // Depends on ParentButton having been set when the item was created in
            // AddDropDownChildButton.
            ERPToolStripDropDownButton dropDownButton = item.ParentButton as ERPToolStripDropDownButton;
            dropDownButton.DropDownItems.Remove(item);
        }

        /// <summary>
        /// 清除下拉式按鈕的子功能鈕
        /// </summary>
        /// <param name="args">按鈕集合</param>
        protected override void ClearDropDownChildButton(IAdapterButtonClearArgs args)
        {
            ERPToolStripDropDownButton dropDownButton = args.Button as ERPToolStripDropDownButton;
            // Only the drop-down's children are removed; the drop-down button itself stays on the
            // toolbar.
            dropDownButton.DropDownItems.Clear();
        }

        /// <summary>
        /// 當進行工具列建制完畢後進行布局動作
        /// </summary>
        protected override void OnAfterCreateButtonAuto()
        {
            // Pairs with OnBeforeCreateButtonAuto, so that the toolbar lays out once after the
            // whole batch of buttons is added.
            this.tsCommand.ResumeLayout();
        }

        /// <summary>
        /// 當進行工具列建制前進行布局動作
        /// </summary>
        protected override void OnBeforeCreateButtonAuto()
        {
            // Suspends layout so that each insertion during the batch does not trigger its own
            // relayout.
            this.tsCommand.SuspendLayout();
        }

        /// <summary>
        /// 工具下拉式選單事件--同步區隔符號顯示狀態
        /// </summary>
        private void tsbButtonDropDown_VisibleChanged(object sender, EventArgs e)
        {
            ERPToolStripDropDownButton tsbDropDown = sender as ERPToolStripDropDownButton;
            // Separator is optional; when it is set, hiding or showing the drop-down hides or
            // shows its divider too.
            if (tsbDropDown.Separator != null)
            {
                tsbDropDown.Separator.Visible = tsbDropDown.Visible;
            }
        }

        /// <summary>
        /// 工具列按鈕事件--同步區隔符號顯示狀態
        /// </summary>
        private void tsbButton_VisibleChanged(object sender, EventArgs e)
        {
            ERPToolButton tsbButton = sender as ERPToolButton;
            // Same rule for plain buttons: a paired separator follows the button's visibility.
            if (tsbButton.Separator != null)
            {
                tsbButton.Separator.Visible = tsbButton.Visible;
            }
        }
    }
}
