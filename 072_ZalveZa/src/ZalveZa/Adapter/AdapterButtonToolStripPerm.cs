/*
 * Builds a ribbon-style button panel from a button configuration table and checks permissions when
 * tool strip items are clicked. SetPanelButtonFase must supply the panel first; after the base
 * creates its buttons, CreateButton groups the enabled top-level rows into ribbon bars, stacks
 * buttons that share a team number in vertical containers, nests child buttons recursively and
 * adds report-template submenus. Clicking a button with no submenu passes its name to the
 * presentation as the action. Visibility changes re-measure ribbon widths, and panel resizes shift
 * the buttons and show turn buttons when they overflow. CreateFastButton fills the shared lists
 * m_fastButtons and m_reportButtons, which the submenu and rebuild steps read later.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using ZalveZa.IAdapter;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.BizObj;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using FastReport.DevComponents.DotNetBar;
using PopupFilters;

namespace ZalveZa.Adapter
{
    public partial class AdapterButtonToolStripPerm : AdapterButtonToolStrip
    {
        public override void Init(IAdapterButtonInitArgs args)
        {
            // m_btnArgs is set before base.Init, so members that read ButtonConfig, such as
            // CreateButton, already find it set if the base initialisation leads to them.
            m_btnArgs = args;
            base.Init(args);
        }

        /// <summary>
        /// Allows the click unless a permission check turns it down. When it is turned down, it
        /// shows a notice naming the missing right and then throws an exception with an empty
        /// message.
        /// </summary>
        void button_Click(object sender, EventArgs e)
        {
            bool pb_Enabled = true;
            String errmsg = "";

            try
            {
                /////////////////功能权限验证///////////////////////
                String strButtonName = "";

                // For a nested item, the owning item's name is the one checked, so every entry
                // under a parent shares the parent's permission.
                if (sender is ToolStripMenuItem)
                {
                    ToolStripMenuItem toolItem = (ToolStripMenuItem)sender;
                    if (toolItem.OwnerItem != null)
                        strButtonName = toolItem.OwnerItem.Name;
                    else
                        strButtonName = toolItem.Name;
                }
                else if (sender is ToolStripButton)
                {
                    ToolStripButton btn = (ToolStripButton)sender;
                    if (btn.OwnerItem != null)
                        strButtonName = btn.OwnerItem.Name;
                    else
                        strButtonName = btn.Name;
                }

                // Returning here, or at the empty operation code further down, leaves the whole
                // method, so these cases count as permitted.
                if (strButtonName == "")
                    return;

                // Looks for a configured operation code for this action; EscapeFilterValue keeps a
                // quote in the name from breaking the filter expression.
                DataRow[] rows = m_btnArgs.ButtonConfig.Select("MTButtonAction='" + EscapeFilterValue(strButtonName) + "' and ButtonOperationCode<>''");

                // The exact name GenReportTemp skips both checks and is always permitted.
                if (!strButtonName.Equals("GenReportTemp"))
                {
                    if (rows.Length != 0)
                    {
                        // Only the first matching row's code is used, with trailing spaces
                        // trimmed.
                        PerformVerifyPermission.VerifyPermission(rows[0]["ButtonOperationCode"].ToString().TrimEnd(), out pb_Enabled, out errmsg);
                    }
                    else if (PageParms.ContainsKey("_BizObjID") && PageParms["_BizObjID"] != "")
                    {
                        //报表单据权限
                        string verifyResult = new PerformVerifyPermission().GetButtonOperationCode(Convert.ToInt32(PageParms["_BizObjID"]), strButtonName);
                        // A document with no operation code for this button needs no check.
                        if (verifyResult == "")
                            return;

                        PerformVerifyPermission.VerifyPermission(verifyResult, out pb_Enabled, out errmsg);
                    }
                }
            }
            catch (Exception ex)
            {
                // If the check itself fails, the error is shown and the click is treated as not
                // permitted.
                pb_Enabled = false;
                WinFunction.DealWithError(ex);
            }

            // pb_Enabled stays true unless VerifyPermission clears it or the check itself throws.
            if (pb_Enabled)
                return;

            WinFunction.ShowNormalMessage("该账户没有[" + errmsg + "]权限，操作被取消");
            throw new Exception("");
        }


        #region   按钮生成事件

        /// <summary>
        /// Stores the panel that CreateButton builds into and hooks its resize handler;
        /// CreateButton does nothing until this has been called. Each call adds one more handler.
        /// </summary>
        public void SetPanelButtonFase(RibbonPanel pnl)
        {
            m_pnl = pnl;

            m_pnl.SizeChanged += new EventHandler(m_pnl_SizeChanged);
        }

        /// <summary>
        /// Positions the controls so the leftmost visible one starts just after a margin. Each
        /// visible control counts as its width plus fontMaxWidth, and one more fontMaxWidth is
        /// added at the end. Example: visible ribbons of 100 and 150 with fontMaxWidth 5 give 105 +
        /// 155 + 5 = 265, which is more than a 200-wide panel, so turn buttons are shown.
        /// </summary>
        void m_pnl_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                TSTurnButton leftBtn = null;

                TSTurnButton rightBtn = null;

                int m_offsetX = 0;

                int minX = 9999;

                //先遍历获取按钮的总宽度和最左侧位置，同时跳过面板翻滚按钮
                foreach (Control ctl in m_pnl.Controls)
                {
                    // Turn buttons are found by exact type, so they are created only once and then
                    // reused on later resizes.
                    if (ctl.GetType() == typeof(TSTurnButton))
                    {
                        if (((TSTurnButton)ctl).TurnDirection == TurnDirection.Left)
                            leftBtn = ctl as TSTurnButton;
                        else
                            rightBtn = ctl as TSTurnButton;

                        continue;
                    }

                    // Hidden controls add no width and do not affect minX, but both loops below
                    // still shift them.
                    if (!ctl.Visible) continue;

                    m_offsetX += (ctl.Width + fontMaxWidth);

                    if (ctl.Location.X < minX) minX = ctl.Location.X;
                }

                m_offsetX += fontMaxWidth;

                //需要翻滚面板
                if (m_offsetX > m_pnl.Width)
                {
                    //创建翻滚按钮
                    if (leftBtn == null)
                    {
                        leftBtn = new TSTurnButton(12, m_pnl.Height - 2);

                        leftBtn.Location = new Point(0, 0);

                        leftBtn.Name = "btnTurnLeft";

                        leftBtn.Text = "tsTurnButton1";

                        leftBtn.TurnDirection = TurnDirection.Left;

                        m_pnl.Controls.Add(leftBtn);
                    }

                    if (rightBtn == null)
                    {
                        rightBtn = new TSTurnButton(12, m_pnl.Height - 2);

                        rightBtn.Name = "btnTurnRight";

                        rightBtn.Text = "btnTurnRight";

                        rightBtn.TurnDirection = TurnDirection.Right;

                        m_pnl.Controls.Add(rightBtn);
                    }

                    leftBtn.Visible = true;

                    rightBtn.Visible = true;

                    leftBtn.BringToFront();

                    rightBtn.BringToFront();

                    rightBtn.Location = new Point(m_pnl.Width - rightBtn.Width, 0);

                    // Moves the leftmost visible control to just right of the left turn button.
                    // Example: minX 0, a left button 12 wide and fontMaxWidth 5 give a shift of
                    // 17.
                    int moveSpace = leftBtn.Width + fontMaxWidth - minX;

                    foreach (Control ctl in m_pnl.Controls)
                    {
                        if (typeof(TSTurnButton) == ctl.GetType()) continue;

                        ctl.Location = new Point(ctl.Location.X + moveSpace, ctl.Location.Y);
                    }
                }
                else
                {
                    //隐藏翻滚按钮
                    if (leftBtn != null) leftBtn.Visible = false;

                    if (rightBtn != null) rightBtn.Visible = false;

                    // Without overflow the leftmost visible control lands at x = fontMaxWidth. For
                    // example, minX 17 with fontMaxWidth 5 shifts every control by -12.
                    int moveSpace = fontMaxWidth - minX;

                    foreach (Control ctl in m_pnl.Controls)
                    {
                        if (typeof(TSTurnButton) == ctl.GetType()) continue;

                        ctl.Location = new Point(ctl.Location.X + moveSpace, ctl.Location.Y);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Runs the base creation first and then builds the ribbon buttons into the panel.
        /// </summary>
        protected override void OnButtonCreated()
        {
            base.OnButtonCreated();

            //重建按钮
            CreateButton();
        }

        /// <summary>
        /// 重建按钮
        /// </summary>
        private void CreateButton()
        {
            //验证面板是否存在
            if (null == m_pnl) return;

            // The lists are replaced on each rebuild, so CreateFastButton, which adds to them,
            // must only run after this point.
            m_memoryGroupRibbon = new List<RibbonBar>();

            m_reportButtons = new List<ButtonItem>();

            m_fastButtons = new List<ButtonItem>();

            //缓存一份按钮配置
            DataView dv = m_btnArgs.ButtonConfig.DefaultView;
            //处理一下需要显示的的按钮
            dv.RowFilter = "Enabled <> 0";
            //按钮按 MTButtonSeq 从 小 - 大 排序
            dv.Sort = "MTButtonSeq";

            MemroyCreateReportTemplateNew(dv);

            // Ribbons are placed left to right with a 1-pixel gap, in the order of their groups.
            int newX = 0;

            foreach (RibbonBar ribbon in m_memoryGroupRibbon)
            {
                ribbon.Location = new Point(newX, 0);

                newX += ribbon.Width + 1;

                m_pnl.Controls.Add(ribbon);
            }

            // Changing the width raises SizeChanged, which runs m_pnl_SizeChanged to lay out the
            // ribbons just added. The panel becomes one pixel narrower on each rebuild.
            m_pnl.Width = m_pnl.Width - 1;
        }

        /// <summary>
        /// 基于内存的按钮创建
        /// </summary>
        /// <param name="dv"></param>
        private void MemroyCreateReportTemplateNew(DataView dv)
        {
            //切换到显示的行
            dv.RowFilter = "Enabled <> 0 and MTButtonParent = '' and BizMTButtonID is not null";

            // Finds group names in MTButtonSeq order, keeping the first occurrence of each. Rows
            // with a blank group go into the 其他操作 group, which is added last. Example: groups
            // Edit, blank, Print, Edit give Edit, Print, 其他操作.
            int count = dv.Count;

            //获取所有组的名字
            List<string> groups = new List<string>();

            string otherGroup = "";

            for (int index = 0; index < count; index++)
            {
                string groupname = dv[index]["ButtonGroupText"].ToString().Trim();

                if (groupname == "")
                    otherGroup = "其他操作";
                else if (!groups.Contains(groupname))
                    groups.Add(groupname);
            }

            //没有分组的放在最后
            if (otherGroup != "")
                groups.Add(otherGroup);

            foreach (string groupname in groups)
            {
                RibbonBar ribbon = CreateRibbonBar(groupname, groupname);

                m_memoryGroupRibbon.Add(ribbon);
            }

            // Fills each ribbon with the buttons of its group. Creating them records any report
            // buttons in m_reportButtons, which the loop below needs.
            foreach (RibbonBar ribbon in m_memoryGroupRibbon)
            {
                MemoryInsertButtonFormInfo(ribbon, dv);
            }

            //生成报表相关按钮的子菜单
            foreach (ButtonItem button in m_reportButtons)
            {
                switch (button.Name)
                {
                    case "DirectPrint":
                    case "DirectFax":
                    case "PreviewReport":
                        CreateReportTemplateButtons(button);
                        break;
                    case "GenReportTemp":
                        CreateReportTemplateTypeButtons(button);
                        break;
                    case "PreviewContinuously":
                    case "PrintContinuously":
                    case "AmbassadorContinuously":
                    case "FaxContinuously":
                        CreatePrintContinuouslyButtons(button);
                        break;
                }
            }
        }

        /// <summary>
        /// 内存生成按钮
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="dv"></param>
        private void MemoryInsertButtonFormInfo(RibbonBar parent, DataView dv)
        {
            string groupText = parent.Text;

            // The 其他操作 ribbon also takes rows whose group is blank, matching how the group list
            // was built.
            dv.RowFilter = " Enabled <> 0 and MTButtonParent = '' and ( ButtonGroupText='" + EscapeFilterValue(groupText) + "' " +
                (groupText == "其他操作" ? " or ButtonGroupText='' " : "") +
                " )";

            //复制一份本组的按钮，因为生成子按钮时会修改过滤条件
            DataView groupView = new DataView(dv.ToTable());

            // The copy is needed because the loop sets dv.RowFilter to look up each button's
            // children, and that would change what a view over dv shows.
            int count = groupView.Count;

            int currentX = 0;

            Graphics graphics = m_pnl.CreateGraphics();

            Dictionary<string, ItemContainer> itemCont = new Dictionary<string, ItemContainer>();

            for (int index = 0; index < count; index++)
            {
                DataRowView row = groupView[index];

                string teamSeq = row["ButtonTeamSeq"].ToString().Trim();

                string groupName = row["ButtonGroupText"].ToString().Trim();

                if (groupName == "") groupName = "其他操作";

                string name = row["MTButtonAction"].ToString().Trim();

                string text = row["MTButtonText"].ToString().Trim();

                string imageName = row["ImageResName"].ToString().Trim();

                // A blank ButtonTeamSeq gives a single button; the same non-blank value gives
                // buttons that share one vertical container in this ribbon.
                bool single = string.IsNullOrWhiteSpace(teamSeq);

                ButtonItem button = CreateFastButton(new IFastButtonCreateArgs(name, text, imageName, single));

                if (single)
                {
                    int width = (int)graphics.MeasureString(text, m_pnl.Font).Width;

                    // A single button takes at least m_minButtonWidth.
                    if (m_minButtonWidth > width) width = m_minButtonWidth;

                    currentX += width + m_buttonSpacing;

                    parent.Items.Add(button);
                }
                else
                {
                    ItemContainer container;

                    if (itemCont.ContainsKey(teamSeq))
                    {
                        container = itemCont[teamSeq];
                    }
                    else
                    {
                        // A team's container is created and added to the ribbon at its first
                        // member, so that member's place in the order decides where the container
                        // sits.
                        container = CreateItemContainer(groupName + "_IC_" + teamSeq);

                        itemCont.Add(teamSeq, container);

                        parent.Items.Add(container);
                    }

                    container.SubItems.Add(button);
                }

                //子按钮
                dv.RowFilter = "Enabled <> 0 and MTButtonParent='" + EscapeFilterValue(name) + "'";

                // The extra vertical padding is applied only to buttons that get a child menu.
                if (dv.Count > 0)
                {
                    button.ImagePaddingVertical = 3;

                    CreateChildButtons(button, dv);
                }
            }

            // A container counts its widest text plus spacing and padding. Example: singles
            // measured at 30 and 50 with a minimum of 40 and spacing 4 give 44 + 54 = 98, and one
            // container whose widest text is 60 with padding 6 adds 70. The ribbon width is then
            // 168 + 2 = 170.
            foreach (ItemContainer container in itemCont.Values)
            {
                currentX += GetContainerMaxWidth(container, graphics) + m_buttonSpacing + m_containerPadding;
            }

            graphics.Dispose();

            parent.Width = currentX + 2;
        }

        /// <summary>
        /// Returns the widest measured text among all of the container's items, whether visible or
        /// not, or 0 for an empty container.
        /// </summary>
        private int GetContainerMaxWidth(ItemContainer container, Graphics graphics)
        {
            int maxWidth = 0;

            foreach (BaseItem item in container.SubItems)
            {
                int width = (int)graphics.MeasureString(item.Text, m_pnl.Font).Width;

                if (maxWidth >= width) continue;

                maxWidth = width;
            }

            return maxWidth;
        }

        /// <summary>
        /// Adds each child row as a sub-button and recurses through that child's own children. The
        /// parent links in the configuration must form a tree, because the recursion goes on until
        /// a button has no enabled children.
        /// </summary>
        private void CreateChildButtons(ButtonItem parent, DataView dv)
        {
            foreach (DataRowView row in dv)
            {
                string name = row["MTButtonAction"].ToString().Trim();

                string text = row["MTButtonText"].ToString().Trim();

                string imageName = row["ImageResName"].ToString().Trim();

                ButtonItem button = CreateFastButton(new IFastButtonCreateArgs(name, text, imageName, false));

                parent.SubItems.Add(button);

                dv.RowFilter = "Enabled <> 0 and MTButtonParent='" + EscapeFilterValue(name) + "'";

                if (dv.Count <= 0) continue;

                CreateChildButtons(button, dv);
            }
        }

        private void CreateReportTemplateTypeButtons(ButtonItem button)
        {
            if (button == null) return;

            // int.Parse needs _BizObjID in PageParms to hold a number.
            ReportTemplateTypes types = RequestReport.GetReportTempldateTypes(int.Parse(PageParms["_BizObjID"]), m_btnArgs.ForQueryHeader);

            // With no template types the button gets no submenu.
            if (types.Count == 0) return;

            // A 默认 entry with ID 0 comes first, so the sub-buttons are named GenReportTemp0, then
            // GenReportTemp plus each type's ID.
            types.Insert(0, new ReportTemplateType(0, "默认"));

            foreach (ReportTemplateType type in types)
            {
                string text = type.ReportTemplateTypeName;

                ButtonItem item = CreateFastButton(new IFastButtonCreateArgs("GenReportTemp" + type.ReportTemplateTypeID.ToString(), text, "", false));

                button.SubItems.Add(item);
            }

            AddPopupMessageFilter(button);
        }

        private void CreateReportTemplateButtons(ButtonItem button)
        {
            // With no template table, or an empty one, the button keeps its plain name and gets no
            // submenu.
            if (m_btnArgs.ReportTemplate == null) return;

            if (m_btnArgs.ReportTemplate.Rows.Count != 0)
            {
                FillReportTemplateButtons(button, m_btnArgs.ReportTemplate);
            }
        }

        /// <summary>
        /// Adds template choices to a report button. Each action name is the button's name followed
        /// by the template ID.
        /// </summary>
        private void FillReportTemplateButtons(ButtonItem button, DataTable dtTemplate)
        {
            //只有一个报表模板时直接使用该模板
            if (dtTemplate.Rows.Count == 1)
            {
                int templateId = int.Parse(dtTemplate.Rows[0]["ReportTemplateID"].ToString());

                button.Name = button.Name + templateId.ToString();

                return;
            }

            button.ImagePaddingVertical = 3;

            Dictionary<string, ButtonItem> typeButtons = new Dictionary<string, ButtonItem>();

            DataView dv = new DataView(dtTemplate);

            // Templates are listed in TemplateSeq order, and ReportTemplateID breaks ties.
            dv.Sort = "TemplateSeq asc,ReportTemplateID asc";

            foreach (DataRowView row in dv)
            {
                int templateId = int.Parse(row["ReportTemplateID"].ToString());

                string templateName = row["ReportTemplateName"].ToString().Trim();

                string name = button.Name + templateId.ToString();

                string typeName = row["TemplateTypeName"].ToString().Trim();

                string typeButtonName = button.Name + "_Type_" + templateName;

                ButtonItem item = CreateFastButton(new IFastButtonCreateArgs(name, templateName, "", false));

                // Templates without a type go straight under the button.
                if (typeName == "")
                {
                    button.SubItems.Add(item);

                    continue;
                }

                if (typeButtons.ContainsKey(typeName))
                {
                    typeButtons[typeName].SubItems.Add(item);

                    continue;
                }

                //按模板类型分组
                ButtonItem typeButton = CreateFastButton(new IFastButtonCreateArgs(typeButtonName, typeName, "", false));

                // The type button only opens its menu, so its click handler is taken off again.
                typeButton.Click -= new EventHandler(fastButton_Click);

                typeButton.SubItems.Add(item);

                typeButtons.Add(typeName, typeButton);
            }

            // Type buttons are added after all the untyped templates.
            foreach (ButtonItem typeButton in typeButtons.Values)
            {
                button.SubItems.Add(typeButton);
            }

            AddPopupMessageFilter(button);
        }

        /// <summary>
        /// Raises OnGetPrintContinuouslyBizObjID with the page's BizObjID so a handler can give
        /// another one.
        /// </summary>
        private void CreatePrintContinuouslyButtons(ButtonItem button)
        {
            GetPrintContinuouslyBizObjIDArgs args = new GetPrintContinuouslyBizObjIDArgs(m_btnArgs.BizObjID);

            OnGetPrintContinuouslyBizObjID(args);

            // The template is fetched once and cached in m_printContinuouslyTemplate. All four
            // continuous-print buttons, and any later calls, reuse it whatever BizObjID is given
            // then.
            if (m_printContinuouslyTemplate == null)
            {
                m_printContinuouslyTemplate = BizObjHelper.GetReportTemplate(args.BizObjID, false);
            }

            if (m_printContinuouslyTemplate == null) return;

            if (m_printContinuouslyTemplate.Rows.Count != 0)
            {
                FillReportTemplateButtons(button, m_printContinuouslyTemplate);
            }
        }

        /// <summary>
        /// Every button gets the click and visibility handlers and is recorded in m_fastButtons.
        /// Only the report names listed below are also recorded in m_reportButtons.
        /// </summary>
        private ButtonItem CreateFastButton(IFastButtonCreateArgs args)
        {
            ButtonItem button = new ButtonItem();

            button.AutoExpandOnClick = true;

            button.ButtonStyle = eButtonStyle.ImageAndText;

            button.ImagePosition = args.EImagePosition;

            button.Name = args.Name;

            button.Text = args.Text;

            button.Image = args.ButtonImage;

            button.ShowToolTip();

            button.Tooltip = args.Text;

            button.Click += new EventHandler(fastButton_Click);

            button.VisibleChanged += new EventHandler(fastButton_VisibleChanged);

            switch (args.Name)
            {
                case "DirectPrint":
                case "DirectFax":
                case "PreviewReport":
                case "GenReportTemp":
                case "PreviewContinuously":
                case "PrintContinuously":
                case "AmbassadorContinuously":
                case "FaxContinuously":
                    m_reportButtons.Add(button);
                    break;
            }

            m_fastButtons.Add(button);

            return button;
        }

        /// <summary>
        /// When any button is shown or hidden, every ribbon's width is recomputed.
        /// </summary>
        private void fastButton_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                ResizeRibbonBars();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Only widths and visibility change here; ribbon locations stay as they are. Unlike
        /// MemoryInsertButtonFormInfo, single buttons use their measured text width with no
        /// minimum, and hidden items are skipped.
        /// </summary>
        private void ResizeRibbonBars()
        {
            Graphics graphics = m_pnl.CreateGraphics();

            foreach (Control ctl in m_pnl.Controls)
            {
                if (!(ctl is RibbonBar)) continue;

                RibbonBar ribbon = (RibbonBar)ctl;

                int width = 0;

                foreach (BaseItem item in ribbon.Items)
                {
                    if (!item.Visible) continue;

                    if (item is ButtonItem)
                    {
                        width += (int)graphics.MeasureString(item.Text, m_pnl.Font).Width + m_buttonSpacing;
                    }
                    else if (item is ItemContainer)
                    {
                        width += GetContainerMaxWidth((ItemContainer)item, graphics) + m_buttonSpacing + m_containerPadding;
                    }
                }

                // A ribbon with no visible items is hidden, and it is shown again once one of its
                // items becomes visible.
                if (width == 0)
                    ribbon.Visible = false;
                else
                {
                    ribbon.Width = width + 2;

                    ribbon.Visible = true;
                }
            }

            graphics.Dispose();
        }

        /// <summary>
        /// The vertical layout stacks the team's buttons on top of each other.
        /// </summary>
        private ItemContainer CreateItemContainer(string name)
        {
            ItemContainer container = new ItemContainer();

            container.Name = name;

            container.Text = name;

            container.ItemSpacing = 10;

            container.BackgroundStyle.CornerType = eCornerType.Square;

            container.LayoutOrientation = eOrientation.Vertical;

            return container;
        }

        private RibbonBar CreateRibbonBar(string name, string text)
        {
            RibbonBar ribbon = new RibbonBar();

            ribbon.AutoOverflowEnabled = false;

            ribbon.BackgroundMouseOverStyle.CornerType = eCornerType.Square;

            ribbon.BackgroundStyle.CornerType = eCornerType.Square;

            ribbon.ContainerControlProcessDialogKey = true;

            ribbon.DragDropSupport = true;

            ribbon.LicenseKey = "DOTNETBAR-LICENSE-KEY-PLACEHOLDER";

            ribbon.Name = name;

            // The width of 100 is a starting value that MemoryInsertButtonFormInfo replaces; the
            // height leaves two pixels within the panel.
            ribbon.Size = new Size(100, m_pnl.Height - 2);

            ribbon.Style = eDotNetBarStyle.StyleManagerControlled;

            ribbon.Text = text;

            return ribbon;
        }

        private void fastButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The button's name is the action, including any template ID added by
                // FillReportTemplateButtons.
                ButtonItem button = (ButtonItem)sender;

                string action = button.Name.Trim();

                //有子菜单的按钮不执行操作
                if (button.SubItems != null && button.SubItems.Count > 0) return;

                ((PresentationQueryPerm)Presentation).PerformAction(action);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Rebuilds the template submenus of the preview, fax and print buttons from
        /// m_btnArgs.ReportTemplate. The continuous and GenReportTemp buttons are not touched.
        /// </summary>
        protected override void OnRebuildReportButton(DataTable dtReportTemplate)
        {
            base.OnRebuildReportButton(dtReportTemplate);

            // Before the first CreateButton there are no buttons to rebuild.
            if (m_reportButtons == null) return;

            foreach (ButtonItem button in m_reportButtons)
            {
                string baseName;

                // StartsWith also matches names already renamed to a single template, such as
                // DirectPrint7, and resets them to the base name.
                if (button.Name.StartsWith("PreviewReport"))
                    baseName = "PreviewReport";
                else if (button.Name.StartsWith("DirectFax"))
                    baseName = "DirectFax";
                else if (button.Name.StartsWith("DirectPrint"))
                    baseName = "DirectPrint";
                else
                    continue;

                button.Name = baseName;

                button.SubItems.Clear();

                CreateReportTemplateButtons(button);
            }
        }

        /// <summary>
        /// Returns the first created button with exactly this name, or null. Names can carry an
        /// added template ID.
        /// </summary>
        public FastReport.DevComponents.DotNetBar.ButtonItem GetFastButtonItem(string strName)
        {
            foreach (ButtonItem btnTemp in m_fastButtons)
            {
                if (btnTemp.Name == strName)
                {
                    return btnTemp;
                }
            }

            return null;
        }

        /// <summary>
        /// Registers an application-wide message filter for the button's popup. Each call adds a
        /// new filter, and any failure, including a popup that is not a Control, is ignored.
        /// </summary>
        private void AddPopupMessageFilter(ButtonItem button)
        {
            try
            {
                Control popup = (Control)button.PopupControl;

                if (popup == null) return;

                Application.AddMessageFilter(new PopupMessageFilter(popup, button));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Doubles single quotes for use inside a quoted DataView filter value, so Bob's becomes
        /// Bob''s.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion
    }
}
