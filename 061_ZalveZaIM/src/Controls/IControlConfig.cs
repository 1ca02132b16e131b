/*
 * Builds a panel of radio buttons, check boxes and clickable colored labels, stacked top to
 * bottom, and turns the user's choices into events for the hosting form. Two radio-button pairs
 * hold the only state that is read: EDimenType and ECellValueType compute their enum values from
 * the current Checked flags each time they are asked. The constructor lays out the controls, then
 * hides or moves parts according to ApplicationPermission flags, and only after that attaches the
 * change handlers. Each handler either raises DisplayTypeChanged or passes its own sender and
 * arguments on to a public event, and sends any exception to WinFunction.DealWithError.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using ZalveZa.AppShop;
using ZalveZa.Helper;
using ZalveZa.IM.Enums;
using ZalveZa.IM.IEventArgs;

namespace ZalveZa.IM.Controls {
    public partial class IControlConfig : UserControl {
        private DimenType _DimenType;
        private CellValueType _cellValueType;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// rbDisplayPlanar and rbDisplayCommon share gbDisplayMode, so WinForms lets only one of
        /// them be checked at a time; EDimenType reads which one it is.
        /// </summary>
        private System.Windows.Forms.RadioButton rbDisplayPlanar;
        private System.Windows.Forms.RadioButton rbDisplayCommon;
        /// <summary>
        /// rbDisplayBranch and rbDisplayWeight share gbValue and are likewise exclusive;
        /// ECellValueType reads only rbDisplayBranch.
        /// </summary>
        private System.Windows.Forms.RadioButton rbDisplayBranch;
        private System.Windows.Forms.RadioButton rbDisplayWeight;
        private System.Windows.Forms.GroupBox gbDisplayMode;
        private System.Windows.Forms.GroupBox gbValue;
        private System.Windows.Forms.GroupBox gbAnalyze;
        private System.Windows.Forms.CheckBox cbAlarm;
        private System.Windows.Forms.CheckBox cbPurchase;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Gets its item button type and current row through the write-only ItemButtonType and
        /// CurrentRow properties near the end of the class.
        /// </summary>
        private CtlMoreInfo ctlMoreInfo;
        /// <summary>
        /// The four labels are wired as buttons: each Click is forwarded through its own public
        /// event.
        /// </summary>
        private System.Windows.Forms.Label lbLowerAmountStock;
        private System.Windows.Forms.Label lbLowerSafeStock;
        private System.Windows.Forms.Label lbUpperAmountStock;
        private System.Windows.Forms.Label lbInTransit;

        /// <summary>
        /// The order matters: the layout must exist before the permission checks touch it, and the
        /// handlers are attached last, so the Checked changes made during setup raise no events.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IControlConfig() {
            this.InitializeComponent();
            this.InitializeComponent3();
            // Without purchase-manager permission, the purchase check box and the in-transit label
            // are hidden, so IsInTransit stays at its default unless set in code.
            if (!ApplicationPermission.App_PurchaseManager) {
                this.cbPurchase.Visible = false;
                this.lbInTransit.Visible = false;
            }
            // This branch runs even when the previous one already hid some of the same controls,
            // because setting Visible to false twice has no further effect.
            if (ApplicationPermission.App_SimpleBill) {
                this.gbDisplayMode.Visible = false;
                // rbDisplayCommon is already checked by the layout; setting it again keeps the
                // dimension type single even though the group that could change it is hidden.
                this.rbDisplayCommon.Checked = true;
                this.cbPurchase.Visible = false;
                this.lbLowerAmountStock.Visible = false;
                this.lbUpperAmountStock.Visible = false;
                this.lbInTransit.Visible = false;
                // With the other labels and the check box gone, lbLowerSafeStock moves into the
                // check box's old spot at (17, 41).
                this.lbLowerSafeStock.Location = this.cbPurchase.Location;
                // Removes the empty space left by the hidden rows: the group's 102 pixels become
                // 62, and the docked panels below move up.
                this.gbAnalyze.Height = this.gbAnalyze.Height - 40;
            }
            // Each radio button gets its own handler, so switching inside one group calls two
            // handlers: one for the button that unchecks and one for the button that checks.
            this.rbDisplayPlanar.CheckedChanged += new EventHandler(this.rbDisplayPlanar_CheckedChanged);
            this.rbDisplayCommon.CheckedChanged += new EventHandler(this.rbDisplayCommon_CheckedChanged);
            this.rbDisplayBranch.CheckedChanged += new EventHandler(this.rbDisplayBranch_CheckedChanged);
            this.rbDisplayWeight.CheckedChanged += new EventHandler(this.rbDisplayWeight_CheckedChanged);
            this.cbAlarm.CheckedChanged += new EventHandler(this.cbAlarm_CheckedChanged);
            this.cbPurchase.CheckedChanged += new EventHandler(this.cbPurchase_CheckedChanged);
        }

        /// <summary>
        /// Raises DisplayTypeChanged only when this button becomes checked; the call made when it
        /// unchecks does nothing, so one switch inside gbValue gives one event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rbDisplayWeight_CheckedChanged(object e, EventArgs m) {
            try {
                if (this.rbDisplayWeight.Checked) {
                    // The arguments are read from the live radio buttons, so they already show the
                    // new choice.
                    DisplayTypeChangedEventArgs o = new DisplayTypeChangedEventArgs(
                        this.EDimenType,
                        this.ECellValueType);
                    this.OnDisplayTypeChanged(o);
                }
            } catch (Exception exception) {
                WinFunction.DealWithError(exception);
            }
        }

        /// <summary>
        /// Works the same way as the weight handler, for the other button in gbValue; together the
        /// two give exactly one event per value change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rbDisplayBranch_CheckedChanged(object e, EventArgs m) {
            try {
                if (this.rbDisplayBranch.Checked) {
                    DisplayTypeChangedEventArgs o = new DisplayTypeChangedEventArgs(
                        this.EDimenType,
                        this.ECellValueType);
                    this.OnDisplayTypeChanged(o);
                }
            } catch (Exception exception) {
                WinFunction.DealWithError(exception);
            }
        }

        /// <summary>
        /// Works the same way for the common button in gbDisplayMode; its partner rbDisplayPlanar
        /// raises the event for the other direction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rbDisplayCommon_CheckedChanged(object e, EventArgs m) {
            try {
                if (this.rbDisplayCommon.Checked) {
                    DisplayTypeChangedEventArgs o = new DisplayTypeChangedEventArgs(
                        this.EDimenType,
                        this.ECellValueType);
                    this.OnDisplayTypeChanged(o);
                }
            } catch (Exception exception) {
                WinFunction.DealWithError(exception);
            }
        }

        /// <summary>
        /// Runs on both transitions. When the button becomes checked it raises DisplayTypeChanged
        /// and shows gbValue. When it unchecks (because rbDisplayCommon was chosen) it only hides
        /// gbValue, since the common handler raises the event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rbDisplayPlanar_CheckedChanged(object e, EventArgs m) {
            try {
                if (this.rbDisplayPlanar.Checked) {
                    DisplayTypeChangedEventArgs o = new DisplayTypeChangedEventArgs(
                        this.EDimenType,
                        this.ECellValueType);
                    this.OnDisplayTypeChanged(o);
                    this.gbValue.Visible = true;
                    // gbAnalyze is made visible on both paths, so choosing either display mode
                    // undoes a false value set earlier through DisplayStockAnalyzeVisible.
                    this.gbAnalyze.Visible = true;
                } else {
                    this.gbValue.Visible = false;
                    this.gbAnalyze.Visible = true;
                }
            } catch (Exception exception) {
                WinFunction.DealWithError(exception);
            }
        }

        /// <summary>
        /// Calls each subscriber with this control as the sender. Unlike the forwarded check-box
        /// and label events, this method has no try block of its own; the radio handlers that call
        /// it catch what subscribers throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnDisplayTypeChanged(
            DisplayTypeChangedEventArgs e) {
            if (this.DisplayTypeChanged != null) {
                this.DisplayTypeChanged(this, e);
            }
        }

        /// <summary>
        /// Creates every child control, sets its position, size and caption, and nests it in its
        /// group box. Captions come from the class's resource set through ComponentResourceManager.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent3() {
            ComponentResourceManager resources =
                new ComponentResourceManager(
                    typeof(IControlConfig));
            this.rbDisplayPlanar = new RadioButton();
            this.rbDisplayCommon = new RadioButton();
            this.rbDisplayWeight = new RadioButton();
            this.rbDisplayBranch = new RadioButton();
            this.gbDisplayMode = new GroupBox();
            this.gbValue = new GroupBox();
            this.gbAnalyze = new GroupBox();
            this.lbInTransit = new Label();
            this.lbUpperAmountStock = new Label();
            this.lbLowerSafeStock = new Label();
            this.lbLowerAmountStock = new Label();
            this.cbPurchase = new CheckBox();
            this.cbAlarm = new CheckBox();
            this.groupBox2 = new GroupBox();
            this.ctlMoreInfo = new CtlMoreInfo();
            // Layout is held back on each container while children are added and sized, so the
            // docked stack is worked out once at the end instead of after every change.
            this.gbDisplayMode.SuspendLayout();
            this.gbValue.SuspendLayout();
            this.gbAnalyze.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            //
            // rbDisplayPlanar
            //
            this.rbDisplayPlanar.AutoSize = true;
            this.rbDisplayPlanar.Location = new Point(14, 19);
            this.rbDisplayPlanar.Name = "rbDisplayPlanar";
            this.rbDisplayPlanar.Size = new Size(119, 16);
            this.rbDisplayPlanar.TabIndex = 0;
            this.rbDisplayPlanar.Text =
                resources.GetString("rbDisplayPlanar.Text");
            this.rbDisplayPlanar.UseVisualStyleBackColor = true;
            //
            // rbDisplayCommon
            //
            this.rbDisplayCommon.AutoSize = true;
            // Default choice in gbDisplayMode; with it, EDimenType starts as SingleDimenType.
            this.rbDisplayCommon.Checked = true;
            this.rbDisplayCommon.Location = new Point(13, 42);
            this.rbDisplayCommon.Name = "rbDisplayCommon";
            this.rbDisplayCommon.Size = new Size(71, 16);
            this.rbDisplayCommon.TabIndex = 1;
            this.rbDisplayCommon.TabStop = true;
            this.rbDisplayCommon.Text =
                resources.GetString("rbDisplayCommon.Text");
            this.rbDisplayCommon.UseVisualStyleBackColor = true;
            //
            // rbDisplayWeight
            //
            this.rbDisplayWeight.AutoSize = true;
            this.rbDisplayWeight.Location = new Point(13, 46);
            this.rbDisplayWeight.Name = "rbDisplayWeight";
            this.rbDisplayWeight.Size = new Size(119, 16);
            this.rbDisplayWeight.TabIndex = 3;
            this.rbDisplayWeight.Text =
                resources.GetString("rbDisplayWeight.Text");
            this.rbDisplayWeight.UseVisualStyleBackColor = true;
            //
            // rbDisplayBranch
            //
            this.rbDisplayBranch.AutoSize = true;
            // Default choice in gbValue; with it, ECellValueType starts as BranchValue.
            this.rbDisplayBranch.Checked = true;
            this.rbDisplayBranch.Location = new Point(13, 21);
            this.rbDisplayBranch.Name = "rbDisplayBranch";
            this.rbDisplayBranch.Size = new Size(119, 16);
            this.rbDisplayBranch.TabIndex = 2;
            this.rbDisplayBranch.TabStop = true;
            this.rbDisplayBranch.Text =
                resources.GetString("rbDisplayBranch.Text");
            this.rbDisplayBranch.UseVisualStyleBackColor = true;
            //
            // gbDisplayMode
            //
            this.gbDisplayMode.Controls.Add(this.rbDisplayCommon);
            this.gbDisplayMode.Controls.Add(this.rbDisplayPlanar);
            // The three top group boxes dock to the top and groupBox2 fills the rest. The set
            // heights give the listed positions: 67, then 67 + 76 = 143, then 143 + 102 = 245, and
            // groupBox2's 227 brings the total to the control's 472.
            this.gbDisplayMode.Dock = DockStyle.Top;
            this.gbDisplayMode.Location = new Point(0, 0);
            this.gbDisplayMode.Name = "gbDisplayMode";
            this.gbDisplayMode.Size = new Size(172, 67);
            this.gbDisplayMode.TabIndex = 2;
            this.gbDisplayMode.TabStop = false;
            this.gbDisplayMode.Text = resources.GetString("gbDisplayMode.Text");
            //
            // gbValue
            //
            this.gbValue.Controls.Add(this.rbDisplayWeight);
            this.gbValue.Controls.Add(this.rbDisplayBranch);
            this.gbValue.Dock = DockStyle.Top;
            this.gbValue.Location = new Point(0, 67);
            this.gbValue.Name = "gbValue";
            this.gbValue.Size = new Size(172, 76);
            this.gbValue.TabIndex = 3;
            this.gbValue.TabStop = false;
            this.gbValue.Text = resources.GetString("gbValue.Text");
            //
            // gbAnalyze
            //
            this.gbAnalyze.Controls.Add(this.lbInTransit);
            this.gbAnalyze.Controls.Add(this.lbUpperAmountStock);
            this.gbAnalyze.Controls.Add(this.lbLowerSafeStock);
            this.gbAnalyze.Controls.Add(this.lbLowerAmountStock);
            this.gbAnalyze.Controls.Add(this.cbPurchase);
            this.gbAnalyze.Controls.Add(this.cbAlarm);
            this.gbAnalyze.Dock = DockStyle.Top;
            this.gbAnalyze.Location = new Point(0, 143);
            this.gbAnalyze.Name = "gbAnalyze";
            this.gbAnalyze.Size = new Size(172, 102);
            this.gbAnalyze.TabIndex = 4;
            this.gbAnalyze.TabStop = false;
            this.gbAnalyze.Text = resources.GetString("gbAnalyze.Text");
            //
            // lbInTransit
            //
            this.lbInTransit.AutoSize = true;
            // Each label has a fixed background color built from red, green and blue parts with
            // full opacity, and a single border, so it reads as a color key.
            this.lbInTransit.BackColor = Color.FromArgb(
                ((int)(((byte)(0)))),
                ((int)(((byte)(192)))),
                ((int)(((byte)(0)))));
            this.lbInTransit.BorderStyle = BorderStyle.FixedSingle;
            this.lbInTransit.Location = new Point(87, 78);
            this.lbInTransit.Name = "lbInTransit";
            this.lbInTransit.Size = new Size(79, 14);
            this.lbInTransit.TabIndex = 5;
            this.lbInTransit.Text = resources.GetString("lbInTransit.Text");
            // The label click handlers are attached here during layout, not in the constructor, so
            // they are already in place when the permission checks run.
            this.lbInTransit.Click += new EventHandler(this.lbInTransit_Click);
            //
            // lbUpperAmountStock
            //
            this.lbUpperAmountStock.AutoSize = true;
            this.lbUpperAmountStock.BackColor = Color.FromArgb(
                ((int)(((byte)(255)))),
                ((int)(((byte)(192)))),
                ((int)(((byte)(255)))));
            this.lbUpperAmountStock.BorderStyle = BorderStyle.FixedSingle;
            this.lbUpperAmountStock.Location = new Point(6, 78);
            this.lbUpperAmountStock.Name = "lbUpperAmountStock";
            this.lbUpperAmountStock.Size = new Size(79, 14);
            this.lbUpperAmountStock.TabIndex = 4;
            this.lbUpperAmountStock.Text =
                resources.GetString("lbUpperAmountStock.Text");
            this.lbUpperAmountStock.Click += new EventHandler(
                this.lbUpperAmountStock_Click);
            //
            // lbLowerSafeStock
            //
            this.lbLowerSafeStock.AutoSize = true;
            this.lbLowerSafeStock.BackColor = Color.FromArgb(
                ((int)(((byte)(255)))),
                ((int)(((byte)(192)))),
                ((int)(((byte)(192)))));
            this.lbLowerSafeStock.BorderStyle = BorderStyle.FixedSingle;
            this.lbLowerSafeStock.Location = new Point(87, 63);
            this.lbLowerSafeStock.Name = "lbLowerSafeStock";
            this.lbLowerSafeStock.Size = new Size(79, 14);
            this.lbLowerSafeStock.TabIndex = 3;
            this.lbLowerSafeStock.Text =
                resources.GetString("lbLowerSafeStock.Text");
            this.lbLowerSafeStock.Click += new EventHandler(
                this.lbLowerSafeStock_Click);
            //
            // lbLowerAmountStock
            //
            this.lbLowerAmountStock.AutoSize = true;
            this.lbLowerAmountStock.BackColor = Color.FromArgb(
                ((int)(((byte)(255)))),
                ((int)(((byte)(128)))),
                ((int)(((byte)(128)))));
            this.lbLowerAmountStock.BorderStyle = BorderStyle.FixedSingle;
            this.lbLowerAmountStock.Location = new Point(6, 63);
            this.lbLowerAmountStock.Name = "lbLowerAmountStock";
            this.lbLowerAmountStock.Size = new Size(79, 14);
            this.lbLowerAmountStock.TabIndex = 2;
            this.lbLowerAmountStock.Text =
                resources.GetString("lbLowerAmountStock.Text");
            this.lbLowerAmountStock.Click += new EventHandler(
                this.lbLowerAmountStock_Click);
            //
            // cbPurchase
            //
            this.cbPurchase.AutoSize = true;
            this.cbPurchase.Location = new Point(17, 41);
            this.cbPurchase.Name = "cbPurchase";
            this.cbPurchase.Size = new Size(108, 16);
            this.cbPurchase.TabIndex = 1;
            this.cbPurchase.Text = resources.GetString("cbPurchase.Text");
            this.cbPurchase.UseVisualStyleBackColor = true;
            //
            // cbAlarm
            //
            this.cbAlarm.AutoSize = true;
            this.cbAlarm.Location = new Point(17, 19);
            this.cbAlarm.Name = "cbAlarm";
            this.cbAlarm.Size = new Size(96, 16);
            this.cbAlarm.TabIndex = 0;
            this.cbAlarm.Text = resources.GetString("cbAlarm.Text");
            this.cbAlarm.UseVisualStyleBackColor = true;
            //
            // groupBox2
            //
            this.groupBox2.Controls.Add(this.ctlMoreInfo);
            // Fill docking gives groupBox2 whatever height is left below the top-docked groups, so
            // shrinking gbAnalyze in the constructor makes this area taller.
            this.groupBox2.Dock = DockStyle.Fill;
            this.groupBox2.Location = new Point(0, 245);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(172, 227);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = resources.GetString("groupBox2.Text");
            //
            // ctlMoreInfo
            //
            this.ctlMoreInfo.Dock = DockStyle.Fill;
            this.ctlMoreInfo.Location = new Point(3, 17);
            this.ctlMoreInfo.Name = "ctlMoreInfo";
            this.ctlMoreInfo.Size = new Size(166, 207);
            this.ctlMoreInfo.TabIndex = 0;
            //
            // IControlConfig
            //
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            // The children are added bottom to top. WinForms docks from the last-added control
            // first, so gbDisplayMode takes the top edge, gbValue goes below it, then gbAnalyze,
            // and groupBox2 fills the rest.
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.gbAnalyze);
            this.Controls.Add(this.gbValue);
            this.Controls.Add(this.gbDisplayMode);
            this.Name = "IControlConfig";
            this.Size = new Size(172, 472);
            // ResumeLayout(false) lets layout run again without forcing it at once; the
            // PerformLayout calls that follow then lay out the group boxes' auto-sized children.
            this.gbDisplayMode.ResumeLayout(false);
            this.gbDisplayMode.PerformLayout();
            this.gbValue.ResumeLayout(false);
            this.gbValue.PerformLayout();
            this.gbAnalyze.ResumeLayout(false);
            this.gbAnalyze.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The four caption properties read and write the radio buttons' text directly, so a value
        /// set here replaces the caption loaded from resources.
        /// </summary>
        public virtual String DisplayPlanarCaption {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.rbDisplayPlanar.Text = value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.rbDisplayPlanar.Text;
            }
        }

        public virtual String DisplayCommonCaption {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.rbDisplayCommon.Text = value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.rbDisplayCommon.Text;
            }
        }

        public virtual String DisplayBranchCaption {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.rbDisplayBranch.Text;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.rbDisplayBranch.Text = value; }
        }

        public virtual String DisplayWeightCaption {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.rbDisplayWeight.Text = value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.rbDisplayWeight.Text;
            }
        }

        /// <summary>
        /// The three visibility properties toggle whole group boxes. The planar handler also writes
        /// gbValue and gbAnalyze visibility, so changing the display mode overwrites what was set
        /// here.
        /// </summary>
        public virtual Boolean DisplayModeVisible {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.gbDisplayMode.Visible;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.gbDisplayMode.Visible = value; }
        }

        public virtual Boolean DisplayStockAnalyzeVisible {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.gbAnalyze.Visible;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.gbAnalyze.Visible = value; }
        }

        public virtual Boolean DisplayValueVisible {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.gbValue.Visible;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.gbValue.Visible = value; }
        }

        /// <summary>
        /// Setting one of these four Checked properties to true runs the attached handler and so
        /// raises DisplayTypeChanged. Setting it to false does not check the partner button, which
        /// leaves the group with no checked button.
        /// </summary>
        public Boolean DisplayWeight {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.rbDisplayWeight.Checked; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.rbDisplayWeight.Checked = value; }
        }

        public Boolean DisplayBranch {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.rbDisplayBranch.Checked; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.rbDisplayBranch.Checked = value; }
        }

        public Boolean DisplayCommon {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.rbDisplayCommon.Checked; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.rbDisplayCommon.Checked = value; }
        }

        public Boolean DisplayPlanar {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.rbDisplayPlanar.Checked; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.rbDisplayPlanar.Checked = value; }
        }

        /// <summary>
        /// TwainDimenType only when rbDisplayPlanar is checked. In every other case, including when
        /// neither button in the group is checked, the result is SingleDimenType.
        /// </summary>
        public virtual DimenType EDimenType {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                if (this.rbDisplayPlanar.Checked) {
                    return DimenType.TwainDimenType;
                }
                return DimenType.SingleDimenType;
            }
        }

        /// <summary>
        /// BranchValue only when rbDisplayBranch is checked. For example, if DisplayBranch is set
        /// to false while rbDisplayWeight was never checked, the result is still WeightValue.
        /// </summary>
        public virtual CellValueType ECellValueType {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                if (this.rbDisplayBranch.Checked) {
                    return CellValueType.BranchValue;
                }
                return CellValueType.WeightValue;
            }
        }

        /// <summary>
        /// Reads and writes cbAlarm. Setting a new value here runs cbAlarm_CheckedChanged and so
        /// raises StockAlarmCheckedChanged.
        /// </summary>
        public Boolean IsStockAlarm {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.cbAlarm.Checked;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.cbAlarm.Checked = value; }
        }

        /// <summary>
        /// Backed by cbPurchase, the same box that InTransitCheckedChanged reports on; the box can
        /// be hidden by permissions while this property still works.
        /// </summary>
        public Boolean IsInTransit {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return this.cbPurchase.Checked;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.cbPurchase.Checked = value; }
        }

        /// <summary>
        /// Passes the check box as sender and its original arguments on, so subscribers must read
        /// IsInTransit to learn the new state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cbPurchase_CheckedChanged(object e, EventArgs m) {
            try {
                if (this.InTransitCheckedChanged != null) {
                    this.InTransitCheckedChanged(e, m);
                }
            } catch (Exception o) {
                WinFunction.DealWithError(o);
            }
        }

        /// <summary>
        /// Passes the check box's own sender and arguments on; subscribers read IsStockAlarm for
        /// the new state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cbAlarm_CheckedChanged(object e, EventArgs m) {
            try {
                if (this.StockAlarmCheckedChanged != null) {
                    this.StockAlarmCheckedChanged(e, m);
                }
            } catch (Exception o) {
                WinFunction.DealWithError(o);
            }
        }

        /// <summary>
        /// Write-only: the value is handed straight to ctlMoreInfo and not kept here, so it cannot
        /// be read back from this control.
        /// </summary>
        internal ItemButtonType ItemButtonType {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.ctlMoreInfo.ItemButtonType = value; }
        }

        /// <summary>
        /// Also write-only and handed to ctlMoreInfo; this control keeps no copy of the row.
        /// </summary>
        internal DataRow CurrentRow {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.ctlMoreInfo.CurrentRow = value; }
        }

        /// <summary>
        /// The four label click handlers share one pattern: the clicked label is the sender,
        /// nothing else is added, and any exception thrown by a subscriber goes to
        /// WinFunction.DealWithError.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void lbInTransit_Click(object e, EventArgs m) {
            try {
                if (this.lbInTransitClicked != null) {
                    this.lbInTransitClicked(e, m);
                }
            } catch (Exception o) {
                WinFunction.DealWithError(o);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void lbLowerAmountStock_Click(object e, EventArgs m) {
            try {
                if (this.lbLowerAmountStockClicked != null) {
                    this.lbLowerAmountStockClicked(e, m);
                }
            } catch (Exception o) {
                WinFunction.DealWithError(o);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void lbLowerSafeStock_Click(object e, EventArgs m) {
            try {
                if (this.lbLowerSafeStockClicked != null) {
                    this.lbLowerSafeStockClicked(e, m);
                }
            } catch (Exception o) {
                WinFunction.DealWithError(o);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void lbUpperAmountStock_Click(object e, EventArgs m) {
            try {
                if (this.lbUpperAmountStockClicked != null) {
                    this.lbUpperAmountStockClicked(e, m);
                }
            } catch (Exception o) {
                WinFunction.DealWithError(o);
            }
        }

        /// <summary>
        /// Raised with this control as the sender, at most once per user change of either radio
        /// group.
        /// </summary>
        public event DisplayTypeChangedHandler DisplayTypeChanged;

        /// <summary>
        /// The check-box and label events below are raised with the child control as the sender,
        /// not this panel.
        /// </summary>
        public event EventHandler StockAlarmCheckedChanged;

        public event EventHandler InTransitCheckedChanged;

        public event EventHandler lbLowerAmountStockClicked;

        public event EventHandler lbLowerSafeStockClicked;

        public event EventHandler lbUpperAmountStockClicked;

        public event EventHandler lbInTransitClicked;
        /// <summary>
        /// When disposing is true, the components container is disposed if it exists; the base call
        /// then disposes the child controls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(Boolean disposing) {
            if (disposing) {
                if (this.components != null) {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
