/*
 * A left-hand selector control that builds three configuration panels (material, glass, fittings),
 * stacks them so they fill the control, and shows one at a time. Every selection, whether from a
 * button, a radio button or the host through SelectItemType, ends in ChangePage. ChangePage
 * records the current type, shows the matching panel, highlights the matching button and raises
 * ItemTypeSelection. DisplayTypeChanged events from all three panels are forwarded outward through
 * one handler. The simple-bill permission decides whether the buttons or the radio buttons act as
 * the visible selectors.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.AppShop;
using ZalveZa.Helper;
using ZalveZa.IM.Controls;
using ZalveZa.IM.Enums;
using ZalveZa.IM.IEventArgs;

////构建物料界面  构建玻璃界面  构建五金界面

namespace ZalveZa.IM
{
    public partial class IMStockBillManagerLeftPage : UserControl
    {
        /// <summary>
        /// The type last passed to ChangePage; it keeps the enum's default value until the first
        /// page change. EDimenType and ECellValueType branch on it.
        /// </summary>
        private ItemButtonType eItemButtonType;

        /// <summary>
        /// The three panels are created only by BuildUIControl in the constructor, and every member
        /// that touches them depends on that having run.
        /// </summary>
        public IControlConfig ctlMeterialConfig;
        public IControlConfig ctlGlassConfig;
        public IControlConfig ctlFittingConfig;

        private IContainer components = null;
        private TableLayoutPanel tbPanel;
        private Button btnFittings;
        private Button btnGlass;
        private Panel pnlChild1;
        private Button btnMeterial;
        private Panel pnlChild2;
        private Panel pnlChild3;
        private RadioButton radMeterial;
        private RadioButton radFittings;
        private RadioButton radGlass;

        public event DisplayTypeChangedHandler DisplayTypeChanged;

        public event ItemTypeSelectionHandler ItemTypeSelection;

        public IMStockBillManagerLeftPage()
        {
            // PrepareControl is called on this control before InitializeComponent creates the
            // child controls, and BuildUIControl runs only after the designer controls exist.
            PrepareControl(this);
            //构造方法  调用初始化
            InitializeComponent();
            //构建物料、玻璃、五金配置面板
            this.BuildUIControl();
            this.Load += new EventHandler((S, E) => { });
            //功能权限判断 显示和隐藏相关按钮
            if (ApplicationPermission.App_SimpleBill)
            {
                // Setting Checked from code does not raise Click, so ChangePage is not called here
                // and eItemButtonType keeps its default until the user or host selects something.
                this.radMeterial.Checked = true;
                this.btnMeterial.Visible = false;
                this.btnGlass.Visible = false;
                this.btnFittings.Visible = false;
            }
            else
            {
                // Outside simple-bill mode the radio buttons are hidden and the three buttons act
                // as the selectors.
                this.radMeterial.Visible = false;
                this.radGlass.Visible = false;
                this.radFittings.Visible = false;
            }
        }

        /// <summary>
        /// 默认显示
        /// </summary>
        public DimenType EDimenType
        {
            get
            {
                // Only Material and Glass read their own panel; Fittings, Board and any other type
                // fall back to the material panel. For example, after Fittings is selected this
                // still returns ctlMeterialConfig.EDimenType.
                if (this.eItemButtonType == ItemButtonType.MeterialItem)
                    return ctlMeterialConfig.EDimenType;
                if (this.eItemButtonType == ItemButtonType.GlassItem)
                    return ctlGlassConfig.EDimenType;
                return ctlMeterialConfig.EDimenType;
            }
        }

        /// <summary>
        /// 默认显示
        /// </summary>
        public CellValueType ECellValueType
        {
            get
            {
                // Same fallback as EDimenType: any type other than Glass reads the material panel.
                if (this.eItemButtonType == ItemButtonType.MeterialItem)
                    return ctlMeterialConfig.ECellValueType;
                if (this.eItemButtonType == ItemButtonType.GlassItem)
                    return ctlGlassConfig.ECellValueType;
                return ctlMeterialConfig.ECellValueType;
            }
        }

        /// <summary>
        /// 根据传进来的值 进行换页处理
        /// </summary>
        /// <param name="e"></param>
        private void ChangePage(ItemButtonType e)
        {
            // The type is stored first, so an ItemTypeSelection subscriber that reads EDimenType
            // or ECellValueType already sees the new selection.
            this.eItemButtonType = e;
            //判断界面显示
            ShowSingleControlConfig(e);

            // Board has no panel branch in ShowSingleControlConfig, so all highlights are cleared
            // while the previously shown panel stays visible.
            if (e == ItemButtonType.BoardItem)//板材
            {
                this.btnMeterial.BackColor = Color.Empty;
                this.btnGlass.BackColor = Color.Empty;
                this.btnFittings.BackColor = Color.Empty;
            }
            else if (e == ItemButtonType.FittingsItem)//五金按钮
            {
                this.btnMeterial.BackColor = Color.Empty;
                this.btnGlass.BackColor = Color.Empty;
                this.btnFittings.BackColor = Color.LightBlue;
            }
            else if (e == ItemButtonType.GlassItem)//玻璃按钮
            {
                this.btnMeterial.BackColor = Color.Empty;
                this.btnFittings.BackColor = Color.Empty;
                this.btnGlass.BackColor = Color.LightBlue;
            }
            else if (e == ItemButtonType.MeterialItem)//物料按钮
            {
                this.btnFittings.BackColor = Color.Empty;
                this.btnGlass.BackColor = Color.Empty;
                this.btnMeterial.BackColor = Color.LightBlue;
            }

            // The event is raised last, after the panel and highlight reflect the new type; with
            // no subscribers the null check skips it.
            ItemTypeSelectionEventArgs tsargs
             = new ItemTypeSelectionEventArgs(e);

            if (ItemTypeSelection != null)
                ItemTypeSelection(this, tsargs);
        }

        /// <summary>
        /// 显示单独的配置项    物料  玻璃  五金
        /// </summary>
        /// <param name="e"></param>
        private void ShowSingleControlConfig(ItemButtonType e)
        {
            //1.显示物料配置项
            if (e == ItemButtonType.MeterialItem)
            {
                ((Control)this.ctlGlassConfig).Visible = false;
                ((Control)this.ctlFittingConfig).Visible = false;
                ((Control)this.ctlMeterialConfig).Visible = true;
                ((Control)this.ctlMeterialConfig).BringToFront();
                // The selected type is handed to the shown panel, and the early return skips the
                // remaining checks.
                this.ctlMeterialConfig.SetItemType(e);
                return;
            }

            //2.显示玻璃配置项
            if (e == ItemButtonType.GlassItem)
            {
                ((Control)this.ctlMeterialConfig).Visible = false;
                ((Control)this.ctlFittingConfig).Visible = false;
                ((Control)this.ctlGlassConfig).Visible = true;
                ((Control)this.ctlGlassConfig).BringToFront();
                this.ctlGlassConfig.SetItemType(e);
                return;
            }

            //3.显示五金面板
            if (e == ItemButtonType.FittingsItem)
            {
                ((Control)this.ctlMeterialConfig).Visible = false;
                ((Control)this.ctlGlassConfig).Visible = false;
                ((Control)this.ctlFittingConfig).Visible = true;
                ((Control)this.ctlFittingConfig).BringToFront();
                // Any type outside these three branches leaves every panel's visibility unchanged.
                this.ctlFittingConfig.SetItemType(e);
            }
        }

        /// <summary>
        /// 构建指定的控件
        /// </summary>
        private void BuildUIControl()
        {
            //1.构建物料配置
            this.ctlMeterialConfig = new global::ZalveZa.IM.Controls.CtlMeterialConfig();
            //停靠充满
            ((Control)this.ctlMeterialConfig).Dock = DockStyle.Fill;
            //创建对象后加入界面中
            this.Controls.Add((Control)this.ctlMeterialConfig);
            // All three panels share this handler, so subscribers have to use the forwarded sender
            // to tell which panel raised the change.
            this.ctlMeterialConfig.DisplayTypeChanged +=
                      new DisplayTypeChangedHandler(DisplayTypeChangHandler);

            //2.构建玻璃配置项
            this.ctlGlassConfig = new global::ZalveZa.IM.Controls.CtlGlassConfig();
            ((Control)this.ctlGlassConfig).Dock = DockStyle.Fill;
            // Each panel is added directly to this control rather than to tbPanel, and each is
            // docked to fill it.
            this.Controls.Add((Control)this.ctlGlassConfig);
            this.ctlGlassConfig.DisplayTypeChanged +=
                new DisplayTypeChangedHandler(DisplayTypeChangHandler);

            //3.构建五金配置项对象
            this.ctlFittingConfig = new global::ZalveZa.IM.Controls.CtlFittingConfig();
            ((Control)this.ctlFittingConfig).Dock = DockStyle.Fill;
            this.Controls.Add((Control)this.ctlFittingConfig);
            // The fittings panel subscribes last, after which the z-order is set so the material
            // panel starts on top.
            this.ctlFittingConfig.DisplayTypeChanged +=
                new DisplayTypeChangedHandler(DisplayTypeChangHandler);

            //默认显示物料配置
            ((Control)this.ctlFittingConfig).SendToBack();
            ((Control)this.ctlGlassConfig).SendToBack();
            ((Control)this.ctlMeterialConfig).BringToFront();
        }

        /// <summary>
        /// 按类型选中对应的按钮
        /// </summary>
        /// <param name="e"></param>
        internal void SelectItemType(ItemButtonType e)
        {
            // In simple-bill mode btnMeterial is hidden, and PerformClick raises Click only on a
            // control that can be selected, so the button is shown briefly around the call. Glass
            // and fittings requests are ignored in this mode.
            if (ApplicationPermission.App_SimpleBill)
            {
                this.btnMeterial.Visible = true;
                if (e == ItemButtonType.MeterialItem)
                    this.btnMeterial.PerformClick();
                this.btnMeterial.Visible = false;
                return;
            }

            // Requests are routed through PerformClick so they follow the same path as a user
            // click; Board or any other type does nothing.
            if (e == ItemButtonType.MeterialItem)
                this.btnMeterial.PerformClick();
            else if (e == ItemButtonType.GlassItem)
                this.btnGlass.PerformClick();
            else if (e == ItemButtonType.FittingsItem)
                this.btnFittings.PerformClick();
        }

        /// <summary>
        /// 将数据行传给对应的配置项
        /// </summary>
        /// <param name="e"></param>
        /// <param name="row"></param>
        internal void SetConfigDataRow(ItemButtonType e, DataRow row)
        {
            // The row is forwarded only to the panel matching the type; any other type drops it.
            if (e == ItemButtonType.MeterialItem)
                this.ctlMeterialConfig.SetDataRow(row);
            if (e == ItemButtonType.GlassItem)
                this.ctlGlassConfig.SetDataRow(row);
            if (e == ItemButtonType.FittingsItem)
                this.ctlFittingConfig.SetDataRow(row);
        }

        /// <summary>
        /// The original sender is kept, so subscribers see the panel that raised the event rather
        /// than this control.
        /// </summary>
        private void DisplayTypeChangHandler(object sender, DisplayTypeChangedEventArgs e)
        {
            try
            {
                if (DisplayTypeChanged == null) return;
                // Exceptions thrown by subscribers are reported through WinFunction.DealWithError
                // instead of propagating back into the panel.
                DisplayTypeChanged(sender,e);
            }
            catch (Exception er) { WinFunction.DealWithError(er); }
        }
        //当按钮触发点击事件的时候的触发器事件
        private void btnMeterial_Click(object sender, EventArgs e)
        {
            // Each selector handler wraps ChangePage so that a failure in a panel or an
            // ItemTypeSelection subscriber is reported rather than thrown from the click.
            try
            {//物料页面
                this.ChangePage(ItemButtonType.MeterialItem);
            }
            catch (Exception er) { WinFunction.DealWithError(er); }

        }

        private void btnGlass_Click(object sender, EventArgs e)
        {
            try
            {
                //切换玻璃
                this.ChangePage(ItemButtonType.GlassItem);
            }
            catch (Exception er) { WinFunction.DealWithError(er); }
        }

        private void btnFittings_Click(object sender, EventArgs e)
        {
            try
            {
                //切换五金
                this.ChangePage(ItemButtonType.FittingsItem);
            }
            catch (Exception er) { WinFunction.DealWithError(er); }
        }

        private void btnBoard_Click(object sender, EventArgs e)
        {
            try
            {
                //切换板材
                this.ChangePage(ItemButtonType.BoardItem);
            }
            catch (Exception er) { WinFunction.DealWithError(er); }
        }

        #region 选项卡发布订阅事件

        //切换物料选项卡
        private void radMeterial_Click(object sender, EventArgs e)
        {
            try
            {
                // Each radio button sits in its own panel, so WinForms' automatic grouping by
                // container does not uncheck the others. The handler clears them by hand before
                // changing page.
                this.radGlass.Checked = false;
                this.radFittings.Checked = false;
                this.ChangePage(ItemButtonType.MeterialItem);
            }
            catch (Exception er) { WinFunction.DealWithError(er); }
        }

        //切换玻璃选项卡
        private void radGlass_Click(object sender, EventArgs e)
        {
            try
            {
                //默认其他选项卡不选中
                this.radMeterial.Checked = false;
                // Both other radio buttons are cleared before the page change, so only one shows
                // as checked.
                this.radFittings.Checked = false;
                this.ChangePage(ItemButtonType.GlassItem);
            }
            catch (Exception er) { WinFunction.DealWithError(er); }
        }

        //切换五金选项卡
        private void radFittings_Click(object sender, EventArgs e)
        {
            try
            {
                // Same manual exclusion as the other radio handlers.
                this.radGlass.Checked = false;
                this.radMeterial.Checked = false;
                this.ChangePage(ItemButtonType.FittingsItem);
            }
            catch (Exception er) { WinFunction.DealWithError(er); }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Only the designer components container is disposed here; the three config panels are
            // child controls and are disposed along with the control's Controls collection by
            // base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each of the three row panels holds one button and one radio button at nearly the same
        /// position, so only the set left visible by the constructor's permission check is usable.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbPanel = new System.Windows.Forms.TableLayoutPanel();
            this.pnlChild1 = new System.Windows.Forms.Panel();
            this.btnMeterial = new System.Windows.Forms.Button();
            this.pnlChild3 = new System.Windows.Forms.Panel();
            this.btnFittings = new System.Windows.Forms.Button();
            this.pnlChild2 = new System.Windows.Forms.Panel();
            this.btnGlass = new System.Windows.Forms.Button();
            this.radMeterial = new System.Windows.Forms.RadioButton();
            this.radGlass = new System.Windows.Forms.RadioButton();
            this.radFittings = new System.Windows.Forms.RadioButton();
            this.tbPanel.SuspendLayout();
            this.pnlChild1.SuspendLayout();
            this.pnlChild3.SuspendLayout();
            this.pnlChild2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbPanel
            // 
            this.tbPanel.ColumnCount = 1;
            this.tbPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbPanel.Controls.Add(this.pnlChild1, 0, 0);
            this.tbPanel.Controls.Add(this.pnlChild3, 0, 2);
            this.tbPanel.Controls.Add(this.pnlChild2, 0, 1);
            this.tbPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbPanel.Location = new System.Drawing.Point(0, 0);
            this.tbPanel.Name = "tbPanel";
            this.tbPanel.RowCount = 3;
            this.tbPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbPanel.Size = new System.Drawing.Size(176, 107);
            this.tbPanel.TabIndex = 0;
            // 
            // pnlChild1
            // 
            this.pnlChild1.Controls.Add(this.radMeterial);
            this.pnlChild1.Controls.Add(this.btnMeterial);
            this.pnlChild1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlChild1.Location = new System.Drawing.Point(3, 3);
            this.pnlChild1.Name = "pnlChild1";
            this.pnlChild1.Size = new System.Drawing.Size(170, 29);
            this.pnlChild1.TabIndex = 1;
            // 
            // btnMeterial
            // 
            this.btnMeterial.Location = new System.Drawing.Point(36, 3);
            this.btnMeterial.Name = "btnMeterial";
            this.btnMeterial.Size = new System.Drawing.Size(94, 23);
            this.btnMeterial.TabIndex = 1;
            this.btnMeterial.Text = "";
            this.btnMeterial.UseVisualStyleBackColor = true;
            this.btnMeterial.Click += new System.EventHandler(this.btnMeterial_Click);
            // 
            // pnlChild3
            // 
            this.pnlChild3.Controls.Add(this.radFittings);
            this.pnlChild3.Controls.Add(this.btnFittings);
            this.pnlChild3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlChild3.Location = new System.Drawing.Point(3, 73);
            this.pnlChild3.Name = "pnlChild3";
            this.pnlChild3.Size = new System.Drawing.Size(170, 31);
            this.pnlChild3.TabIndex = 2;
            // 
            // btnFittings
            // 
            this.btnFittings.Location = new System.Drawing.Point(36, 4);
            this.btnFittings.Name = "btnFittings";
            this.btnFittings.Size = new System.Drawing.Size(94, 23);
            this.btnFittings.TabIndex = 2;
            this.btnFittings.Text = "";
            this.btnFittings.UseVisualStyleBackColor = true;
            this.btnFittings.Click += new System.EventHandler(this.btnFittings_Click);
            // 
            // pnlChild2
            // 
            this.pnlChild2.Controls.Add(this.radGlass);
            this.pnlChild2.Controls.Add(this.btnGlass);
            this.pnlChild2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlChild2.Location = new System.Drawing.Point(3, 38);
            this.pnlChild2.Name = "pnlChild2";
            this.pnlChild2.Size = new System.Drawing.Size(170, 29);
            this.pnlChild2.TabIndex = 1;
            // 
            // btnGlass
            // 
            this.btnGlass.Location = new System.Drawing.Point(36, 3);
            this.btnGlass.Name = "btnGlass";
            this.btnGlass.Size = new System.Drawing.Size(94, 23);
            this.btnGlass.TabIndex = 1;
            this.btnGlass.Text = "";
            this.btnGlass.UseVisualStyleBackColor = true;
            this.btnGlass.Click += new System.EventHandler(this.btnGlass_Click);
            // 
            // radMeterial
            // 
            this.radMeterial.AutoSize = true;
            this.radMeterial.Location = new System.Drawing.Point(41, 6);
            this.radMeterial.Name = "radMeterial";
            this.radMeterial.Size = new System.Drawing.Size(71, 16);
            this.radMeterial.TabIndex = 2;
            this.radMeterial.TabStop = true;
            this.radMeterial.Text = "";
            this.radMeterial.UseVisualStyleBackColor = true;
            this.radMeterial.Click += new System.EventHandler(this.radMeterial_Click);
            // 
            // radGlass
            // 
            this.radGlass.AutoSize = true;
            this.radGlass.Location = new System.Drawing.Point(41, 6);
            this.radGlass.Name = "radGlass";
            this.radGlass.Size = new System.Drawing.Size(89, 16);
            this.radGlass.TabIndex = 2;
            this.radGlass.TabStop = true;
            this.radGlass.Text = "";
            this.radGlass.UseVisualStyleBackColor = true;
            this.radGlass.Click += new System.EventHandler(this.radGlass_Click);
            // 
            // radFittings
            // 
            this.radFittings.AutoSize = true;
            this.radFittings.Location = new System.Drawing.Point(41, 7);
            this.radFittings.Name = "radFittings";
            this.radFittings.Size = new System.Drawing.Size(59, 16);
            this.radFittings.TabIndex = 2;
            this.radFittings.TabStop = true;
            this.radFittings.Text = "";
            this.radFittings.UseVisualStyleBackColor = true;
            this.radFittings.Click += new System.EventHandler(this.radFittings_Click);
            // 
            // IMStockBillManagerLeftPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbPanel);
            this.Name = "IMStockBillManagerLeftPage";
            this.Size = new System.Drawing.Size(176, 627);
            this.tbPanel.ResumeLayout(false);
            this.pnlChild1.ResumeLayout(false);
            this.pnlChild1.PerformLayout();
            this.pnlChild3.ResumeLayout(false);
            this.pnlChild3.PerformLayout();
            this.pnlChild2.ResumeLayout(false);
            this.pnlChild2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
