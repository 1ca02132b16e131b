namespace App.Filtering
{
    internal partial class ColumnFilterPopup : System.Windows.Forms.Form
    {
        private void BuildControls()
        {
            this.components = new System.ComponentModel.Container();
            this.clearButton = new System.Windows.Forms.Panel();
            this.backgroundBrush = new System.Windows.Forms.ToolStrip();
            this.applyButton = new System.Windows.Forms.ToolStripButton();
            this.cancelButton = new System.Windows.Forms.ToolStripButton();
            this.clearFilterToggle = new System.Windows.Forms.ToolStripButton();
            this.textFilterToggle = new System.Windows.Forms.ToolStripButton();
            this.bottomLabel = new System.Windows.Forms.ToolStripSeparator();
            this.dateFilterToggle = new System.Windows.Forms.ToolStripButton();
            this.nullFilterToggle = new System.Windows.Forms.ToolStripButton();
            this.columnMenu = new System.Windows.Forms.ToolStripDropDownButton();
            this.equalDateItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dateFilter = new System.Windows.Forms.ToolStripSeparator();
            this.moreDateItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moreOrEqualDateItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lessDateItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lessOrEqualDateItem = new System.Windows.Forms.ToolStripMenuItem();
            this.betweenDateItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cellFont = new System.Windows.Forms.ToolStripSeparator();
            this.headerFont = new System.Windows.Forms.ToolStripMenuItem();
            this.rowHeight = new System.Windows.Forms.ToolStripMenuItem();
            this.columnWidth = new System.Windows.Forms.ToolStripMenuItem();
            this.selectionColor = new System.Windows.Forms.ToolStripSeparator();
            this.hoverColor = new System.Windows.Forms.ToolStripMenuItem();
            this.scrollBar = new System.Windows.Forms.ToolStripMenuItem();
            this.lastWeekItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dropDown = new System.Windows.Forms.ToolStripSeparator();
            this.checkBoxList = new System.Windows.Forms.ToolStripMenuItem();
            this.radioGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.lastMonthItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelLink = new System.Windows.Forms.ToolStripSeparator();
            this.nextQuarterItem = new System.Windows.Forms.ToolStripMenuItem();
            this.progressBar = new System.Windows.Forms.ToolStripMenuItem();
            this.lastQuarterItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl = new System.Windows.Forms.ToolStripSeparator();
            this.listFilterItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dockPanel = new System.Windows.Forms.ToolStripMenuItem();
            this.quarter2Item = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.listBoxItems = new System.Windows.Forms.ToolStripMenuItem();
            this.comboItems = new System.Windows.Forms.ToolStripSeparator();
            this.month01Item = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList = new System.Windows.Forms.ToolStripMenuItem();
            this.gridLines = new System.Windows.Forms.ToolStripMenuItem();
            this.borderStyle = new System.Windows.Forms.ToolStripMenuItem();
            this.month05Item = new System.Windows.Forms.ToolStripMenuItem();
            this.margin = new System.Windows.Forms.ToolStripMenuItem();
            this.anchorStyle = new System.Windows.Forms.ToolStripMenuItem();
            this.dockStyle = new System.Windows.Forms.ToolStripMenuItem();
            this.autoSize = new System.Windows.Forms.ToolStripMenuItem();
            this.month10Item = new System.Windows.Forms.ToolStripMenuItem();
            this.accessibleName = new System.Windows.Forms.ToolStripMenuItem();
            this.month12Item = new System.Windows.Forms.ToolStripMenuItem();
            this.cursorShape = new System.Windows.Forms.ToolStripSeparator();
            this.customDateItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editorPanel = new System.Windows.Forms.ToolStripDropDownButton();
            this.equalNumberItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mask = new System.Windows.Forms.ToolStripMenuItem();
            this.placeholder = new System.Windows.Forms.ToolStripSeparator();
            this.hintText = new System.Windows.Forms.ToolStripMenuItem();
            this.errorText = new System.Windows.Forms.ToolStripMenuItem();
            this.errorIcon = new System.Windows.Forms.ToolStripMenuItem();
            this.lessOrEqualNumberItem = new System.Windows.Forms.ToolStripMenuItem();
            this.betweenNumberItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pageSize = new System.Windows.Forms.ToolStripSeparator();
            this.maxTenItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moreThanAvgItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lessThanAvgItem = new System.Windows.Forms.ToolStripMenuItem();
            this.endIndex = new System.Windows.Forms.ToolStripSeparator();
            this.customNumberItem = new System.Windows.Forms.ToolStripMenuItem();
            this.columnMenu2 = new System.Windows.Forms.ToolStripDropDownButton();
            this.containsTextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.columnIndex = new System.Windows.Forms.ToolStripMenuItem();
            this.rowIndex = new System.Windows.Forms.ToolStripSeparator();
            this.cellValue = new System.Windows.Forms.ToolStripMenuItem();
            this.headerValue = new System.Windows.Forms.ToolStripMenuItem();
            this.footerValue = new System.Windows.Forms.ToolStripSeparator();
            this.startTextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.avgValue = new System.Windows.Forms.ToolStripMenuItem();
            this.minValue = new System.Windows.Forms.ToolStripSeparator();
            this.customTextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.countValue = new System.Windows.Forms.ToolStripSeparator();
            this.headerBrush = new System.Windows.Forms.Panel();
            this.headerControl = new System.Windows.Forms.Panel();
            this.lastValue = new System.Windows.Forms.Button();
            this.borderPen = new System.Windows.Forms.Panel();
            this.checkTree = new ZalveZa.UIControl.TriStateTreeView();
            this.progressTimer = new System.Windows.Forms.Panel();
            this.leftPanel = new System.Windows.Forms.Button();
            this.filterInput = new System.Windows.Forms.Label();
            this.rightPanel = new System.Windows.Forms.Button();
            this.bindingSource = new System.Windows.Forms.Panel();
            this.clearButton.SuspendLayout();
            this.backgroundBrush.SuspendLayout();
            this.headerBrush.SuspendLayout();
            this.headerControl.SuspendLayout();
            this.borderPen.SuspendLayout();
            this.progressTimer.SuspendLayout();
            this.SuspendLayout();
            // 
            // clearButton
            // 
            this.clearButton.Controls.Add(this.backgroundBrush);
            this.clearButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.clearButton.Location = new System.Drawing.Point(0, 0);
            this.clearButton.Name = "pnlMenu";
            this.clearButton.Size = new System.Drawing.Size(207, 224);
            this.clearButton.TabIndex = 3;
            // 
            // backgroundBrush
            // 
            this.backgroundBrush.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.backgroundBrush.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.applyButton,
            this.cancelButton,
            this.clearFilterToggle,
            this.textFilterToggle,
            this.bottomLabel,
            this.dateFilterToggle,
            this.nullFilterToggle,
            this.columnMenu,
            this.editorPanel,
            this.columnMenu2,
            this.countValue});
            this.backgroundBrush.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.backgroundBrush.Location = new System.Drawing.Point(0, 0);
            this.backgroundBrush.Name = "toolStrip1";
            this.backgroundBrush.Size = new System.Drawing.Size(207, 221);
            this.backgroundBrush.TabIndex = 1;
            this.backgroundBrush.Text = "toolStrip1";
            // 
            // applyButton
            // 
            this.applyButton.Image = GetPkResource();
            this.applyButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.applyButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.applyButton.Name = "btnAsc";
            this.applyButton.Size = new System.Drawing.Size(205, 20);
            this.applyButton.Text = "btnAsc";
            this.applyButton.Click += new System.EventHandler(this.SortAscendingClick);
            // 
            // cancelButton
            // 
            this.cancelButton.Image = GetPpResource();
            this.cancelButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cancelButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cancelButton.Name = "btnDesc";
            this.cancelButton.Size = new System.Drawing.Size(205, 20);
            this.cancelButton.Text = "btnDesc";
            this.cancelButton.Click += new System.EventHandler(this.SortDescendingClick);
            // 
            // clearFilterToggle
            // 
            this.clearFilterToggle.Image = GetPqResource();
            this.clearFilterToggle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.clearFilterToggle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.clearFilterToggle.Name = "btnCustomSort";
            this.clearFilterToggle.Size = new System.Drawing.Size(205, 20);
            this.clearFilterToggle.Text = "btnCustomSort";
            this.clearFilterToggle.Click += new System.EventHandler(this.CustomSortClick);
            // 
            // textFilterToggle
            // 
            this.textFilterToggle.Image = GetPoResource();
            this.textFilterToggle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.textFilterToggle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.textFilterToggle.Name = "btnClearSort";
            this.textFilterToggle.Size = new System.Drawing.Size(205, 20);
            this.textFilterToggle.Text = "btnClearSort";
            this.textFilterToggle.Click += new System.EventHandler(this.ClearSortClick);
            // 
            // bottomLabel
            // 
            this.bottomLabel.Name = "toolStripSeparator1";
            this.bottomLabel.Size = new System.Drawing.Size(205, 6);
            // 
            // dateFilterToggle
            // 
            this.dateFilterToggle.Image = GetPrResource();
            this.dateFilterToggle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dateFilterToggle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.dateFilterToggle.Name = "btnResetFilter";
            this.dateFilterToggle.Size = new System.Drawing.Size(205, 20);
            this.dateFilterToggle.Text = "btnResetFilter";
            this.dateFilterToggle.Click += new System.EventHandler(this.ResetFilterClick);
            // 
            // nullFilterToggle
            // 
            this.nullFilterToggle.Image = GetPnResource();
            this.nullFilterToggle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.nullFilterToggle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.nullFilterToggle.Name = "btnClearFilter";
            this.nullFilterToggle.Size = new System.Drawing.Size(205, 20);
            this.nullFilterToggle.Text = "btnClearFilter";
            this.nullFilterToggle.Click += new System.EventHandler(this.ClearFilterClick);
            // 
            // columnMenu
            // 
            this.columnMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.equalDateItem,
            this.dateFilter,
            this.moreDateItem,
            this.moreOrEqualDateItem,
            this.lessDateItem,
            this.lessOrEqualDateItem,
            this.betweenDateItem,
            this.cellFont,
            this.headerFont,
            this.rowHeight,
            this.columnWidth,
            this.selectionColor,
            this.hoverColor,
            this.scrollBar,
            this.lastWeekItem,
            this.dropDown,
            this.checkBoxList,
            this.radioGroup,
            this.lastMonthItem,
            this.cancelLink,
            this.nextQuarterItem,
            this.progressBar,
            this.lastQuarterItem,
            this.tabControl,
            this.listFilterItem,
            this.cursorShape,
            this.customDateItem});
            this.columnMenu.Image = GetPqResource();
            this.columnMenu.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.columnMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.columnMenu.Name = "btnDate";
            this.columnMenu.Size = new System.Drawing.Size(205, 20);
            this.columnMenu.Text = "btnDate";
            this.columnMenu.MouseEnter += new System.EventHandler(this.DateFilterItemClick);
            // 
            // equalDateItem
            // 
            this.equalDateItem.CheckOnClick = true;
            this.equalDateItem.Name = "btnDateEqual";
            this.equalDateItem.Size = new System.Drawing.Size(166, 22);
            this.equalDateItem.Text = "btnDateEqual";
            this.equalDateItem.Click += new System.EventHandler(this.HandleEqualClick);
            // 
            // dateFilter
            // 
            this.dateFilter.Name = "toolStripSeparator9";
            this.dateFilter.Size = new System.Drawing.Size(163, 6);
            // 
            // moreDateItem
            // 
            this.moreDateItem.CheckOnClick = true;
            this.moreDateItem.Name = "btnDateMore";
            this.moreDateItem.Size = new System.Drawing.Size(166, 22);
            this.moreDateItem.Text = "btnDateMore";
            this.moreDateItem.Click += new System.EventHandler(this.HandleMoreClick);
            // 
            // moreOrEqualDateItem
            // 
            this.moreOrEqualDateItem.CheckOnClick = true;
            this.moreOrEqualDateItem.Name = "btnDateMoreEqual";
            this.moreOrEqualDateItem.Size = new System.Drawing.Size(166, 22);
            this.moreOrEqualDateItem.Text = "btnDateMoreEqual";
            this.moreOrEqualDateItem.Click += new System.EventHandler(this.HandleMoreAndEqualClick);
            // 
            // lessDateItem
            // 
            this.lessDateItem.CheckOnClick = true;
            this.lessDateItem.Name = "btnDateLess";
            this.lessDateItem.Size = new System.Drawing.Size(166, 22);
            this.lessDateItem.Text = "btnDateLess";
            this.lessDateItem.Click += new System.EventHandler(this.HandleLessClick);
            // 
            // lessOrEqualDateItem
            // 
            this.lessOrEqualDateItem.CheckOnClick = true;
            this.lessOrEqualDateItem.Name = "btnDateLessEqual";
            this.lessOrEqualDateItem.Size = new System.Drawing.Size(166, 22);
            this.lessOrEqualDateItem.Text = "btnDateLessEqual";
            this.lessOrEqualDateItem.Click += new System.EventHandler(this.HandleLessAndEqualClick);
            // 
            // betweenDateItem
            // 
            this.betweenDateItem.CheckOnClick = true;
            this.betweenDateItem.Name = "btnDateBetween";
            this.betweenDateItem.Size = new System.Drawing.Size(166, 22);
            this.betweenDateItem.Text = "btnDateBetween";
            this.betweenDateItem.Click += new System.EventHandler(this.HandleBetweenClick);
            // 
            // cellFont
            // 
            this.cellFont.Name = "toolStripSeparator12";
            this.cellFont.Size = new System.Drawing.Size(163, 6);
            // 
            // headerFont
            // 
            this.headerFont.CheckOnClick = true;
            this.headerFont.Name = "btnDateTomorrow";
            this.headerFont.Size = new System.Drawing.Size(166, 22);
            this.headerFont.Text = "btnDateTomorrow";
            this.headerFont.Click += new System.EventHandler(this.HandleTomorrowClick);
            // 
            // rowHeight
            // 
            this.rowHeight.CheckOnClick = true;
            this.rowHeight.Name = "btnDateToday";
            this.rowHeight.Size = new System.Drawing.Size(166, 22);
            this.rowHeight.Text = "btnDateToday";
            this.rowHeight.Click += new System.EventHandler(this.HandleTodayClick);
            // 
            // columnWidth
            // 
            this.columnWidth.CheckOnClick = true;
            this.columnWidth.Name = "btnDateYesterday";
            this.columnWidth.Size = new System.Drawing.Size(166, 22);
            this.columnWidth.Text = "btnDateYesterday";
            this.columnWidth.Click += new System.EventHandler(this.HandleYesterdayClick);
            // 
            // selectionColor
            // 
            this.selectionColor.Name = "toolStripSeparator10";
            this.selectionColor.Size = new System.Drawing.Size(163, 6);
            // 
            // hoverColor
            // 
            this.hoverColor.CheckOnClick = true;
            this.hoverColor.Name = "btnDateNextWeek";
            this.hoverColor.Size = new System.Drawing.Size(166, 22);
            this.hoverColor.Text = "btnDateNextWeek";
            this.hoverColor.Click += new System.EventHandler(this.HandleNextWeekClick);
            // 
            // scrollBar
            // 
            this.scrollBar.CheckOnClick = true;
            this.scrollBar.Name = "btnDateThisWeek";
            this.scrollBar.Size = new System.Drawing.Size(166, 22);
            this.scrollBar.Text = "btnDateThisWeek";
            this.scrollBar.Click += new System.EventHandler(this.HandleThisWeekClick);
            // 
            // lastWeekItem
            // 
            this.lastWeekItem.CheckOnClick = true;
            this.lastWeekItem.Name = "btnDateLastWeek";
            this.lastWeekItem.Size = new System.Drawing.Size(166, 22);
            this.lastWeekItem.Text = "btnDateLastWeek";
            this.lastWeekItem.Click += new System.EventHandler(this.HandleLastWeekClick);
            // 
            // dropDown
            // 
            this.dropDown.Name = "toolStripSeparator11";
            this.dropDown.Size = new System.Drawing.Size(163, 6);
            // 
            // checkBoxList
            // 
            this.checkBoxList.CheckOnClick = true;
            this.checkBoxList.Name = "btnDateNextMonth";
            this.checkBoxList.Size = new System.Drawing.Size(166, 22);
            this.checkBoxList.Text = "btnDateNextMonth";
            this.checkBoxList.Click += new System.EventHandler(this.HandleNextMonthClick);
            // 
            // radioGroup
            // 
            this.radioGroup.CheckOnClick = true;
            this.radioGroup.Name = "btnDateThisMonth";
            this.radioGroup.Size = new System.Drawing.Size(166, 22);
            this.radioGroup.Text = "btnDateThisMonth";
            this.radioGroup.Click += new System.EventHandler(this.HandleThisMonthClick);
            // 
            // lastMonthItem
            // 
            this.lastMonthItem.CheckOnClick = true;
            this.lastMonthItem.Name = "btnDateLastMonth";
            this.lastMonthItem.Size = new System.Drawing.Size(166, 22);
            this.lastMonthItem.Text = "btnDateLastMonth";
            this.lastMonthItem.Click += new System.EventHandler(this.HandleLastMonthClick);
            // 
            // cancelLink
            // 
            this.cancelLink.Name = "toolStripSeparator13";
            this.cancelLink.Size = new System.Drawing.Size(163, 6);
            // 
            // nextQuarterItem
            // 
            this.nextQuarterItem.CheckOnClick = true;
            this.nextQuarterItem.Name = "btnDateNextQuarter";
            this.nextQuarterItem.Size = new System.Drawing.Size(166, 22);
            this.nextQuarterItem.Text = "btnDateNextQuarter";
            this.nextQuarterItem.Click += new System.EventHandler(this.HandleNextQuarterClick);
            // 
            // progressBar
            // 
            this.progressBar.CheckOnClick = true;
            this.progressBar.Name = "btnDateThisQuarter";
            this.progressBar.Size = new System.Drawing.Size(166, 22);
            this.progressBar.Text = "btnDateThisQuarter";
            this.progressBar.Click += new System.EventHandler(this.HandleThisQuarterClick);
            // 
            // lastQuarterItem
            // 
            this.lastQuarterItem.CheckOnClick = true;
            this.lastQuarterItem.Name = "btnDateLastQuarter";
            this.lastQuarterItem.Size = new System.Drawing.Size(166, 22);
            this.lastQuarterItem.Text = "btnDateLastQuarter";
            this.lastQuarterItem.Click += new System.EventHandler(this.HandleLastQuarterClick);
            // 
            // tabControl
            // 
            this.tabControl.Name = "toolStripSeparator14";
            this.tabControl.Size = new System.Drawing.Size(163, 6);
            // 
            // listFilterItem
            // 
            this.listFilterItem.CheckOnClick = true;
            this.listFilterItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dockPanel,
            this.quarter2Item,
            this.contextMenu,
            this.listBoxItems,
            this.comboItems,
            this.month01Item,
            this.imageList,
            this.gridLines,
            this.borderStyle,
            this.month05Item,
            this.margin,
            this.anchorStyle,
            this.dockStyle,
            this.autoSize,
            this.month10Item,
            this.accessibleName,
            this.month12Item});
            this.listFilterItem.Name = "btnDateAll";
            this.listFilterItem.Size = new System.Drawing.Size(166, 22);
            this.listFilterItem.Text = "btnDateAll";
            this.listFilterItem.MouseEnter += new System.EventHandler(this.ListFilterItemClick);
            // 
            // dockPanel
            // 
            this.dockPanel.Name = "btnQuarter1";
            this.dockPanel.Size = new System.Drawing.Size(142, 22);
            this.dockPanel.Text = "btnQuarter1";
            this.dockPanel.Click += new System.EventHandler(this.HandleQuarter1Click);
            // 
            // quarter2Item
            // 
            this.quarter2Item.Name = "btnQuarter2";
            this.quarter2Item.Size = new System.Drawing.Size(142, 22);
            this.quarter2Item.Text = "btnQuarter2";
            this.quarter2Item.Click += new System.EventHandler(this.HandleQuarter2Click);
            // 
            // contextMenu
            // 
            this.contextMenu.Name = "btnQuarter3";
            this.contextMenu.Size = new System.Drawing.Size(142, 22);
            this.contextMenu.Text = "btnQuarter3";
            this.contextMenu.Click += new System.EventHandler(this.HandleQuarter3Click);
            // 
            // listBoxItems
            // 
            this.listBoxItems.Name = "btnQuarter4";
            this.listBoxItems.Size = new System.Drawing.Size(142, 22);
            this.listBoxItems.Text = "btnQuarter4";
            this.listBoxItems.Click += new System.EventHandler(this.HandleQuarter4Click);
            // 
            // comboItems
            // 
            this.comboItems.Name = "toolStripSeparator16";
            this.comboItems.Size = new System.Drawing.Size(139, 6);
            // 
            // month01Item
            // 
            this.month01Item.Name = "btnMonth01";
            this.month01Item.Size = new System.Drawing.Size(142, 22);
            this.month01Item.Text = "btnMonth01";
            this.month01Item.Click += new System.EventHandler(this.HandleMonth01Click);
            // 
            // imageList
            // 
            this.imageList.Name = "btnMonth02";
            this.imageList.Size = new System.Drawing.Size(142, 22);
            this.imageList.Text = "btnMonth02";
            this.imageList.Click += new System.EventHandler(this.HandleMonth02Click);
            // 
            // gridLines
            // 
            this.gridLines.Name = "btnMonth03";
            this.gridLines.Size = new System.Drawing.Size(142, 22);
            this.gridLines.Text = "btnMonth03";
            this.gridLines.Click += new System.EventHandler(this.HandleMonth03Click);
            // 
            // borderStyle
            // 
            this.borderStyle.Name = "btnMonth04";
            this.borderStyle.Size = new System.Drawing.Size(142, 22);
            this.borderStyle.Text = "btnMonth04";
            this.borderStyle.Click += new System.EventHandler(this.HandleMonth04Click);
            // 
            // month05Item
            // 
            this.month05Item.Name = "btnMonth05";
            this.month05Item.Size = new System.Drawing.Size(142, 22);
            this.month05Item.Text = "btnMonth05";
            this.month05Item.Click += new System.EventHandler(this.HandleMonth05Click);
            // 
            // margin
            // 
            this.margin.Name = "btnMonth06";
            this.margin.Size = new System.Drawing.Size(142, 22);
            this.margin.Text = "btnMonth06";
            this.margin.Click += new System.EventHandler(this.HandleMonth06Click);
            // 
            // anchorStyle
            // 
            this.anchorStyle.Name = "btnMonth07";
            this.anchorStyle.Size = new System.Drawing.Size(142, 22);
            this.anchorStyle.Text = "btnMonth07";
            this.anchorStyle.Click += new System.EventHandler(this.HandleMonth07Click);
            // 
            // dockStyle
            // 
            this.dockStyle.Name = "btnMonth08";
            this.dockStyle.Size = new System.Drawing.Size(142, 22);
            this.dockStyle.Text = "btnMonth08";
            this.dockStyle.Click += new System.EventHandler(this.HandleMonth08Click);
            // 
            // autoSize
            // 
            this.autoSize.Name = "btnMonth09";
            this.autoSize.Size = new System.Drawing.Size(142, 22);
            this.autoSize.Text = "btnMonth09";
            this.autoSize.Click += new System.EventHandler(this.HandleMonth09Click);
            // 
            // month10Item
            // 
            this.month10Item.Name = "btnMonth10";
            this.month10Item.Size = new System.Drawing.Size(142, 22);
            this.month10Item.Text = "btnMonth10";
            this.month10Item.Click += new System.EventHandler(this.HandleMonth10Click);
            // 
            // accessibleName
            // 
            this.accessibleName.Name = "btnMonth11";
            this.accessibleName.Size = new System.Drawing.Size(142, 22);
            this.accessibleName.Text = "btnMonth11";
            this.accessibleName.Click += new System.EventHandler(this.HandleMonth11Click);
            // 
            // month12Item
            // 
            this.month12Item.Name = "btnMonth12";
            this.month12Item.Size = new System.Drawing.Size(142, 22);
            this.month12Item.Text = "btnMonth12";
            this.month12Item.Click += new System.EventHandler(this.HandleMonth12Click);
            // 
            // cursorShape
            // 
            this.cursorShape.Name = "toolStripSeparator15";
            this.cursorShape.Size = new System.Drawing.Size(163, 6);
            // 
            // customDateItem
            // 
            this.customDateItem.CheckOnClick = true;
            this.customDateItem.Name = "btnDateCustom";
            this.customDateItem.Size = new System.Drawing.Size(166, 22);
            this.customDateItem.Text = "btnDateCustom";
            this.customDateItem.Click += new System.EventHandler(this.HandleCustomClick);
            // 
            // editorPanel
            // 
            this.editorPanel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.equalNumberItem,
            this.mask,
            this.placeholder,
            this.hintText,
            this.errorText,
            this.errorIcon,
            this.lessOrEqualNumberItem,
            this.betweenNumberItem,
            this.pageSize,
            this.maxTenItem,
            this.moreThanAvgItem,
            this.lessThanAvgItem,
            this.endIndex,
            this.customNumberItem});
            this.editorPanel.Image = GetPqResource();
            this.editorPanel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.editorPanel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.editorPanel.Name = "btnNumber";
            this.editorPanel.Size = new System.Drawing.Size(205, 20);
            this.editorPanel.Text = "btnNumber";
            this.editorPanel.MouseEnter += new System.EventHandler(this.NumericFilterItemClick);
            // 
            // equalNumberItem
            // 
            this.equalNumberItem.CheckOnClick = true;
            this.equalNumberItem.Name = "btnNumberEqual";
            this.equalNumberItem.Size = new System.Drawing.Size(178, 22);
            this.equalNumberItem.Text = "btnNumberEqual";
            this.equalNumberItem.Click += new System.EventHandler(this.ClickEqualFilter);
            // 
            // mask
            // 
            this.mask.CheckOnClick = true;
            this.mask.Name = "btnNumberNotEqual";
            this.mask.Size = new System.Drawing.Size(178, 22);
            this.mask.Text = "btnNumberNotEqual";
            this.mask.Click += new System.EventHandler(this.ClickNotEqualFilter);
            // 
            // placeholder
            // 
            this.placeholder.Name = "toolStripSeparator6";
            this.placeholder.Size = new System.Drawing.Size(175, 6);
            // 
            // hintText
            // 
            this.hintText.CheckOnClick = true;
            this.hintText.Name = "btnNummberMore";
            this.hintText.Size = new System.Drawing.Size(178, 22);
            this.hintText.Text = "btnNummberMore";
            this.hintText.Click += new System.EventHandler(this.ClickMoreFilter);
            // 
            // errorText
            // 
            this.errorText.CheckOnClick = true;
            this.errorText.Name = "btnNummberMoreEqual";
            this.errorText.Size = new System.Drawing.Size(178, 22);
            this.errorText.Text = "btnNummberMoreEqual";
            this.errorText.Click += new System.EventHandler(this.ClickMoreAndEqualFilter);
            // 
            // errorIcon
            // 
            this.errorIcon.CheckOnClick = true;
            this.errorIcon.Name = "btnNumberLess";
            this.errorIcon.Size = new System.Drawing.Size(178, 22);
            this.errorIcon.Text = "btnNummberLess";
            this.errorIcon.Click += new System.EventHandler(this.ClickLessFilter);
            // 
            // lessOrEqualNumberItem
            // 
            this.lessOrEqualNumberItem.CheckOnClick = true;
            this.lessOrEqualNumberItem.Name = "btnNumberLessEqual";
            this.lessOrEqualNumberItem.Size = new System.Drawing.Size(178, 22);
            this.lessOrEqualNumberItem.Text = "btnNummberLessEqual";
            this.lessOrEqualNumberItem.Click += new System.EventHandler(this.ClickLessAndEqualFilter);
            // 
            // betweenNumberItem
            // 
            this.betweenNumberItem.CheckOnClick = true;
            this.betweenNumberItem.Name = "btnNumberBetween";
            this.betweenNumberItem.Size = new System.Drawing.Size(178, 22);
            this.betweenNumberItem.Text = "btnNumberBetween";
            this.betweenNumberItem.Click += new System.EventHandler(this.ClickBetweenFilter);
            // 
            // pageSize
            // 
            this.pageSize.Name = "toolStripSeparator7";
            this.pageSize.Size = new System.Drawing.Size(175, 6);
            // 
            // maxTenItem
            // 
            this.maxTenItem.Name = "btnNumberMaxTen";
            this.maxTenItem.Size = new System.Drawing.Size(178, 22);
            this.maxTenItem.Text = "btnNumberMaxTen";
            this.maxTenItem.Click += new System.EventHandler(this.ClickCustomFilter);
            // 
            // moreThanAvgItem
            // 
            this.moreThanAvgItem.Name = "btnNumberMoreThanAvg";
            this.moreThanAvgItem.Size = new System.Drawing.Size(178, 22);
            this.moreThanAvgItem.Text = "btnNumberMoreThanAvg";
            this.moreThanAvgItem.Click += new System.EventHandler(this.ClickMoreThanAverageFilter);
            // 
            // lessThanAvgItem
            // 
            this.lessThanAvgItem.Name = "btnNumberLessThanAvg";
            this.lessThanAvgItem.Size = new System.Drawing.Size(178, 22);
            this.lessThanAvgItem.Text = "btnNumberLessThanAvg";
            this.lessThanAvgItem.Click += new System.EventHandler(this.ClickLessThanAverageFilter);
            // 
            // endIndex
            // 
            this.endIndex.Name = "toolStripSeparator8";
            this.endIndex.Size = new System.Drawing.Size(175, 6);
            // 
            // customNumberItem
            // 
            this.customNumberItem.CheckOnClick = true;
            this.customNumberItem.Name = "btnNumberCustomFilter";
            this.customNumberItem.Size = new System.Drawing.Size(178, 22);
            this.customNumberItem.Text = "btnNumberCustomFilter";
            this.customNumberItem.Click += new System.EventHandler(this.ClickCustomNumberFilter);
            // 
            // columnMenu2
            // 
            this.columnMenu2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.containsTextItem,
            this.columnIndex,
            this.rowIndex,
            this.cellValue,
            this.headerValue,
            this.footerValue,
            this.startTextItem,
            this.avgValue,
            this.minValue,
            this.customTextItem});
            this.columnMenu2.Image = GetPqResource();
            this.columnMenu2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.columnMenu2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.columnMenu2.Name = "btnText";
            this.columnMenu2.Size = new System.Drawing.Size(205, 20);
            this.columnMenu2.Text = "btnText";
            this.columnMenu2.MouseEnter += new System.EventHandler(this.TextFilterItemClick);
            // 
            // containsTextItem
            // 
            this.containsTextItem.CheckOnClick = true;
            this.containsTextItem.Name = "btnTextLike";
            this.containsTextItem.Size = new System.Drawing.Size(166, 22);
            this.containsTextItem.Text = "btnTextLike";
            this.containsTextItem.Click += new System.EventHandler(this.OnTextIncludeClick);
            // 
            // columnIndex
            // 
            this.columnIndex.CheckOnClick = true;
            this.columnIndex.Name = "btnTextNotLike";
            this.columnIndex.Size = new System.Drawing.Size(166, 22);
            this.columnIndex.Text = "btnTextNotLike";
            this.columnIndex.Click += new System.EventHandler(this.OnTextNotIncludeClick);
            // 
            // rowIndex
            // 
            this.rowIndex.Name = "toolStripSeparator4";
            this.rowIndex.Size = new System.Drawing.Size(163, 6);
            // 
            // cellValue
            // 
            this.cellValue.CheckOnClick = true;
            this.cellValue.Name = "btnTextEqual";
            this.cellValue.Size = new System.Drawing.Size(166, 22);
            this.cellValue.Text = "btnTextEqual";
            this.cellValue.Click += new System.EventHandler(this.OnTextEqualClick);
            // 
            // headerValue
            // 
            this.headerValue.CheckOnClick = true;
            this.headerValue.Name = "btnTextNotEqual";
            this.headerValue.Size = new System.Drawing.Size(166, 22);
            this.headerValue.Text = "btnTextNotEqual";
            this.headerValue.Click += new System.EventHandler(this.OnTextNotEqualClick);
            // 
            // footerValue
            // 
            this.footerValue.Name = "toolStripSeparator3";
            this.footerValue.Size = new System.Drawing.Size(163, 6);
            // 
            // startTextItem
            // 
            this.startTextItem.CheckOnClick = true;
            this.startTextItem.Name = "btnTextStart";
            this.startTextItem.Size = new System.Drawing.Size(166, 22);
            this.startTextItem.Text = "btnTextStart";
            this.startTextItem.Click += new System.EventHandler(this.OnTextStartClick);
            // 
            // avgValue
            // 
            this.avgValue.CheckOnClick = true;
            this.avgValue.Name = "btnTextEnd";
            this.avgValue.Size = new System.Drawing.Size(166, 22);
            this.avgValue.Text = "btnTextEnd";
            this.avgValue.Click += new System.EventHandler(this.OnTextEndClick);
            // 
            // minValue
            // 
            this.minValue.Name = "toolStripSeparator5";
            this.minValue.Size = new System.Drawing.Size(163, 6);
            // 
            // customTextItem
            // 
            this.customTextItem.CheckOnClick = true;
            this.customTextItem.Name = "btnTextCustomFilter";
            this.customTextItem.Size = new System.Drawing.Size(166, 22);
            this.customTextItem.Text = "btnTextCustomFilter";
            this.customTextItem.Click += new System.EventHandler(this.OnTextCustomClick);
            // 
            // countValue
            // 
            this.countValue.Name = "btnSep";
            this.countValue.Size = new System.Drawing.Size(205, 6);
            // 
            // headerBrush
            // 
            this.headerBrush.Controls.Add(this.headerControl);
            this.headerBrush.Controls.Add(this.progressTimer);
            this.headerBrush.Controls.Add(this.clearButton);
            this.headerBrush.Dock = System.Windows.Forms.DockStyle.Fill;
            this.headerBrush.Location = new System.Drawing.Point(26, 0);
            this.headerBrush.Name = "panel2";
            this.headerBrush.Size = new System.Drawing.Size(207, 442);
            this.headerBrush.TabIndex = 5;
            // 
            // headerControl
            // 
            this.headerControl.BackColor = System.Drawing.Color.Transparent;
            this.headerControl.Controls.Add(this.lastValue);
            this.headerControl.Controls.Add(this.borderPen);
            this.headerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.headerControl.Location = new System.Drawing.Point(0, 224);
            this.headerControl.Name = "pnlList";
            this.headerControl.Padding = new System.Windows.Forms.Padding(5);
            this.headerControl.Size = new System.Drawing.Size(207, 145);
            this.headerControl.TabIndex = 4;
            // 
            // lastValue
            // 
            this.lastValue.Location = new System.Drawing.Point(68, 0);
            this.lastValue.Name = "btnLoadAll";
            this.lastValue.Size = new System.Drawing.Size(70, 20);
            this.lastValue.TabIndex = 1;
            this.lastValue.Text = "btnLoadAll";
            this.lastValue.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lastValue.UseVisualStyleBackColor = true;
            this.lastValue.Click += new System.EventHandler(this.OnFormLoad);
            // 
            // borderPen
            // 
            this.borderPen.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.borderPen.Controls.Add(this.checkTree);
            this.borderPen.Location = new System.Drawing.Point(6, 22);
            this.borderPen.Name = "pnlBorder";
            this.borderPen.Padding = new System.Windows.Forms.Padding(1);
            this.borderPen.Size = new System.Drawing.Size(197, 118);
            this.borderPen.TabIndex = 1;
            // 
            // checkTree
            // 
            this.checkTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.checkTree.CheckBoxes = true;
            this.checkTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkTree.HideSelection = false;
            this.checkTree.Location = new System.Drawing.Point(1, 1);
            this.checkTree.Name = "tvList";
            this.checkTree.Size = new System.Drawing.Size(195, 116);
            this.checkTree.TabIndex = 0;
            // 
            // progressTimer
            // 
            this.progressTimer.Controls.Add(this.leftPanel);
            this.progressTimer.Controls.Add(this.filterInput);
            this.progressTimer.Controls.Add(this.rightPanel);
            this.progressTimer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressTimer.Location = new System.Drawing.Point(0, 369);
            this.progressTimer.Name = "panel4";
            this.progressTimer.Padding = new System.Windows.Forms.Padding(2);
            this.progressTimer.Size = new System.Drawing.Size(207, 73);
            this.progressTimer.TabIndex = 5;
            // 
            // leftPanel
            // 
            this.leftPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.leftPanel.Location = new System.Drawing.Point(126, 2);
            this.leftPanel.Name = "btnCancel";
            this.leftPanel.Size = new System.Drawing.Size(69, 23);
            this.leftPanel.TabIndex = 1;
            this.leftPanel.Text = "x";
            this.leftPanel.UseVisualStyleBackColor = true;
            this.leftPanel.Click += new System.EventHandler(this.CancelButtonClick);
            // 
            // filterInput
            // 
            this.filterInput.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.filterInput.ForeColor = System.Drawing.Color.DarkRed;
            this.filterInput.Location = new System.Drawing.Point(2, 30);
            this.filterInput.Name = "lblInfo";
            this.filterInput.Size = new System.Drawing.Size(203, 41);
            this.filterInput.TabIndex = 2;
            this.filterInput.Text = "label1";
            this.filterInput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rightPanel
            // 
            this.rightPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rightPanel.Location = new System.Drawing.Point(43, 2);
            this.rightPanel.Name = "btnConfirm";
            this.rightPanel.Size = new System.Drawing.Size(69, 23);
            this.rightPanel.TabIndex = 0;
            this.rightPanel.Text = "OK";
            this.rightPanel.UseVisualStyleBackColor = true;
            this.rightPanel.Click += new System.EventHandler(this.ApplyListFilter);
            // 
            // bindingSource
            // 
            this.bindingSource.BackgroundImage = GetPlResource();
            this.bindingSource.Dock = System.Windows.Forms.DockStyle.Left;
            this.bindingSource.Location = new System.Drawing.Point(0, 0);
            this.bindingSource.Name = "pnlMenuBack";
            this.bindingSource.Size = new System.Drawing.Size(26, 442);
            this.bindingSource.TabIndex = 4;
            this.bindingSource.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawHeaderButtons);
            // 
            // ColumnFilterPopup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(233, 442);
            this.ControlBox = false;
            this.Controls.Add(this.headerBrush);
            this.Controls.Add(this.bindingSource);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(240, 450);
            this.Name = "TSColumnFilterSort";
            this.Text = "TSColumnFilterSort";
            this.clearButton.ResumeLayout(false);
            this.clearButton.PerformLayout();
            this.backgroundBrush.ResumeLayout(false);
            this.backgroundBrush.PerformLayout();
            this.headerBrush.ResumeLayout(false);
            this.headerControl.ResumeLayout(false);
            this.borderPen.ResumeLayout(false);
            this.progressTimer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
