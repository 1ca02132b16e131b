/*
 * Provides a compact WinForms date-range picker that writes a start and end moment into two
 * editors supplied by the caller. Hovering swaps paired normal and highlighted images. Clicking
 * the arrow opens a panel of three range choices, and choosing one stores the range in
 * currentDateRang, collapses the panel and writes the dates through ApplyDateRang. Clicking the
 * main image applies the stored range again using the current clock. Every event handler catches
 * exceptions and passes them to HandleError rather than letting them escape.
 */
namespace ZalveZa.CM.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using ZalveZa.Controls;
    using ZalveZa.Helper;

    public class TSCMDateFilter : UserControl
    {
        /// <summary>
        /// The selected range. It starts as Today, the enum's zero value, and is applied to the
        /// editors again whenever the main image is clicked.
        /// </summary>
        private DateRang currentDateRang;
        /// <summary>
        /// Both editors come from the caller and are never added to this control's Controls
        /// collection. Either may be null, in which case the Set methods write nothing.
        /// </summary>
        private TSEditor txtDateStart;
        private TSEditor txtDateEnd;
        private IContainer componentContainer;
        /// <summary>
        /// plNormal and plMove sit at the same spot (0,0) and are 40 wide. Only one is visible at a
        /// time, with plMove as the hover state. pbDropDownNormal and pbDropDownMove are paired the
        /// same way at x 40.
        /// </summary>
        private TSCMPictureLabel plNormal;
        private PictureBox pbDropDownNormal;
        private PictureBox pbDropDownMove;
        private TSCMPictureLabel plMove;
        /// <summary>
        /// Holds three 30-pixel rows at y 0, 30 and 60, and is placed at y 45, just below the
        /// 45-high strip.
        /// </summary>
        private Panel pnlDropDown;
        private Label lblToday;
        private Label lblThisMonth;
        private Label lblThisWeek;

        public TSCMDateFilter(TSEditor txtDateStart, TSEditor txtDateEnd)
        {
            this.InitializeComponent();
            this.txtDateStart = txtDateStart;
            this.txtDateEnd = txtDateEnd;
            // Runs before the handlers are attached, so it collapses the control to 45 high and
            // writes today's moment into both editors without any hover logic involved.
            this.ResetToToday();
            this.plNormal.MouseMove += new MouseEventHandler(this.plNormal_MouseMove);
            this.plMove.MouseLeave += new EventHandler(this.plMove_MouseLeave);
            this.pbDropDownNormal.MouseMove += new MouseEventHandler(this.pbDropDownNormal_MouseMove);
            this.pbDropDownMove.MouseLeave += new EventHandler(this.pbDropDownMove_MouseLeave);
            // Clicks are wired only to the hover variants, because once the cursor is over the
            // control the normal image has already been hidden and replaced by its Move twin.
            this.pbDropDownMove.Click += new EventHandler(this.pbDropDownMove_Click);
            this.plMove.Click += new EventHandler(this.plMove_Click);
            this.lblToday.MouseMove += new MouseEventHandler(this.lblToday_MouseMove);
            this.lblToday.MouseLeave += new EventHandler(this.lblToday_MouseLeave);
            this.lblToday.Click += new EventHandler(this.lblToday_Click);
            this.lblThisWeek.MouseMove += new MouseEventHandler(this.lblThisWeek_MouseMove);
            this.lblThisWeek.MouseLeave += new EventHandler(this.lblThisWeek_MouseLeave);
            this.lblThisWeek.Click += new EventHandler(this.lblThisWeek_Click);
            this.lblThisMonth.MouseMove += new MouseEventHandler(this.lblThisMonth_MouseMove);
            this.lblThisMonth.MouseLeave += new EventHandler(this.lblThisMonth_MouseLeave);
            this.lblThisMonth.Click += new EventHandler(this.lblThisMonth_Click);
        }

        /// <summary>
        /// Setting this only stores the value. The editors keep their dates until the next plMove
        /// click or label selection applies it.
        /// </summary>
        public DateRang CurrentDateRang
        {
            get
            {
                return this.currentDateRang;
            }
            set
            {
                this.currentDateRang = value;
            }
        }

        /// <summary>
        /// Resizes the whole control rather than just the panel. 135 is the 45-high strip plus the
        /// 90-high panel, and 45 collapses back to the strip so the hidden area takes no space in
        /// the parent.
        /// </summary>
        private void ShowDropDown(bool show)
        {
            try
            {
                if (show)
                {
                    this.pnlDropDown.Visible = true;
                    this.Height = 135;
                }
                else
                {
                    this.pnlDropDown.Visible = false;
                    this.Height = 45;
                }
            }
            catch (Exception exception)
            {
                this.HandleError(exception);
            }
        }

        private void lblThisMonth_Click(object sender, EventArgs e)
        {
            try
            {
                this.SelectDateRang(DateRang.ThisMonth);
            }
            catch (Exception exception)
            {
                this.HandleError(exception);
            }
        }

        private void lblThisWeek_Click(object sender, EventArgs e)
        {
            try
            {
                this.SelectDateRang(DateRang.ThisWeek);
            }
            catch (Exception exception)
            {
                this.HandleError(exception);
            }
        }

        private void lblToday_Click(object sender, EventArgs e)
        {
            try
            {
                this.SelectDateRang(DateRang.Today);
            }
            catch (Exception exception)
            {
                this.HandleError(exception);
            }
        }

        /// <summary>
        /// Restores the resting blue set in InitializeComponent, while the MouseMove handler paints
        /// a brighter blue (0,0x8f,0xd5) as the hover highlight. The week and today rows use the
        /// same pair of colours.
        /// </summary>
        private void lblThisMonth_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                this.lblThisMonth.BackColor = Color.FromArgb(0, 0x75, 0xae);
            }
            catch (Exception exception)
            {
                this.HandleError(exception);
            }
        }

        private void lblThisMonth_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                this.lblThisMonth.BackColor = Color.FromArgb(0, 0x8f, 0xd5);
            }
            catch (Exception exception)
            {
                this.HandleError(exception);
            }
        }

        private void lblThisWeek_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                this.lblThisWeek.BackColor = Color.FromArgb(0, 0x75, 0xae);
            }
            catch (Exception exception)
            {
                this.HandleError(exception);
            }
        }

        private void lblThisWeek_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                this.lblThisWeek.BackColor = Color.FromArgb(0, 0x8f, 0xd5);
            }
            catch (Exception exception)
            {
                this.HandleError(exception);
            }
        }

        private void lblToday_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                this.lblToday.BackColor = Color.FromArgb(0, 0x75, 0xae);
            }
            catch (Exception exception)
            {
                this.HandleError(exception);
            }
        }

        private void lblToday_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                this.lblToday.BackColor = Color.FromArgb(0, 0x8f, 0xd5);
            }
            catch (Exception exception)
            {
                this.HandleError(exception);
            }
        }

        private void plMove_Click(object sender, EventArgs e)
        {
            try
            {
                this.ApplyDateRang();
            }
            catch (Exception exception)
            {
                this.HandleError(exception);
            }
        }

        /// <summary>
        /// Maps the stored range to the method that writes it. A value outside the three members,
        /// which the public setter accepts through a cast, matches no case and leaves the editors
        /// as they are.
        /// </summary>
        private void ApplyDateRang()
        {
            switch (this.currentDateRang)
            {
                case DateRang.ThisMonth:
                    this.SetThisMonth();
                    return;

                case DateRang.ThisWeek:
                    this.SetThisWeek();
                    return;

                case DateRang.Today:
                    this.SetToday();
                    return;
            }
        }

        private void SetToday()
        {
            if ((this.txtDateStart == null) || (this.txtDateEnd == null))
            {
                return;
            }
            // Both editors receive the same DateTime.Now value, time of day included.
            DateTime now = DateTime.Now;
            this.txtDateStart.Value4DB = now;
            this.txtDateEnd.Value4DB = now;
        }

        private void SetThisWeek()
        {
            if ((this.txtDateStart == null) || (this.txtDateEnd == null))
            {
                return;
            }
            DateTime now = DateTime.Now;
            // A rolling window of exactly 7 × 24 hours ending now, not a calendar week. Called at
            // 14:00, it starts seven days earlier at 14:00.
            this.txtDateStart.Value4DB = now.AddDays(-7.0);
            this.txtDateEnd.Value4DB = now;
        }

        private void SetThisMonth()
        {
            if ((this.txtDateStart == null) || (this.txtDateEnd == null))
            {
                return;
            }
            DateTime now = DateTime.Now;
            // Always 31 days back, whatever the length of the current or previous month, again
            // keeping the time of day.
            this.txtDateStart.Value4DB = now.AddDays(-31.0);
            this.txtDateEnd.Value4DB = now;
        }

        private void pbDropDownMove_Click(object sender, EventArgs e)
        {
            try
            {
                // Toggles the panel, so a click while it is open closes it and shrinks the
                // control.
                this.ShowDropDown(!this.pnlDropDown.Visible);
            }
            catch (Exception exception)
            {
                this.HandleError(exception);
            }
        }

        private void pbDropDownNormal_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Swaps to the highlighted arrow. The MouseLeave that undoes this comes from
                // pbDropDownMove, since the normal image is now hidden and cannot raise it.
                this.pbDropDownMove.Visible = true;
                this.pbDropDownNormal.Visible = false;
            }
            catch (Exception exception)
            {
                this.HandleError(exception);
            }
        }

        private void pbDropDownMove_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                this.pbDropDownMove.Visible = false;
                this.pbDropDownNormal.Visible = true;
            }
            catch (Exception exception)
            {
                this.HandleError(exception);
            }
        }

        private void plNormal_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                this.plMove.Visible = true;
                this.plNormal.Visible = false;
            }
            catch (Exception exception)
            {
                this.HandleError(exception);
            }
        }

        private void plMove_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                this.plMove.Visible = false;
                this.plNormal.Visible = true;
            }
            catch (Exception exception)
            {
                this.HandleError(exception);
            }
        }

        /// <summary>
        /// The three cases differ only in the stored value. An unknown value matches nothing but
        /// still collapses the panel and applies whatever range was stored before.
        /// </summary>
        private void SelectDateRang(DateRang range)
        {
            switch (range)
            {
                case DateRang.Today:
                    this.plNormal.Text = "";
                    this.plMove.Text = "";
                    this.pnlDropDown.Visible = false;
                    this.currentDateRang = DateRang.Today;
                    break;

                case DateRang.ThisWeek:
                    this.plNormal.Text = "";
                    this.plMove.Text = "";
                    this.pnlDropDown.Visible = false;
                    this.currentDateRang = DateRang.ThisWeek;
                    break;

                case DateRang.ThisMonth:
                    this.plNormal.Text = "";
                    this.plMove.Text = "";
                    this.pnlDropDown.Visible = false;
                    this.currentDateRang = DateRang.ThisMonth;
                    break;
            }
            // Hides the panel again and also restores the 45 height. Setting Visible alone in the
            // cases would leave the control 135 high.
            this.ShowDropDown(false);
            this.ApplyDateRang();
        }

        /// <summary>
        /// SelectDateRang already applies the range, so the editors receive today's moment here a
        /// second time, each write from its own DateTime.Now call.
        /// </summary>
        private void ResetToToday()
        {
            this.SelectDateRang(DateRang.Today);
            this.ApplyDateRang();
        }

        /// <summary>
        /// Every handler's exceptions pass through here to WinFunction.DealWithError.
        /// </summary>
        private void HandleError(Exception e)
        {
            WinFunction.DealWithError(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.componentContainer != null))
            {
                this.componentContainer.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The control starts at 58 × 45 (0x3a × 0x2d), which is the 40-wide main
        /// image plus the 18-wide arrow, with the drop-down panel and both Move images hidden.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TSCMDateFilter));
            this.pbDropDownNormal = new PictureBox();
            this.pbDropDownMove = new PictureBox();
            this.pnlDropDown = new Panel();
            this.lblThisMonth = new Label();
            this.lblThisWeek = new Label();
            this.lblToday = new Label();
            this.plMove = new TSCMPictureLabel();
            this.plNormal = new TSCMPictureLabel();
            ((ISupportInitialize) this.pbDropDownNormal).BeginInit();
            ((ISupportInitialize) this.pbDropDownMove).BeginInit();
            this.pnlDropDown.SuspendLayout();
            ((ISupportInitialize) this.plMove).BeginInit();
            ((ISupportInitialize) this.plNormal).BeginInit();
            this.SuspendLayout();
            this.pbDropDownNormal.Cursor = Cursors.Hand;
            this.pbDropDownNormal.Image = (Image) resources.GetObject("pbDropDownNormal.Image");
            this.pbDropDownNormal.Location = new Point(40, 0);
            this.pbDropDownNormal.Name = "pbDropDownNormal";
            this.pbDropDownNormal.Size = new Size(0x12, 0x2d);
            this.pbDropDownNormal.TabIndex = 1;
            this.pbDropDownNormal.TabStop = false;
            this.pbDropDownMove.Cursor = Cursors.Hand;
            this.pbDropDownMove.Image = (Image) resources.GetObject("pbDropDownMove.Image");
            this.pbDropDownMove.Location = new Point(40, 0);
            this.pbDropDownMove.Name = "pbDropDownMove";
            this.pbDropDownMove.Size = new Size(0x12, 0x2d);
            this.pbDropDownMove.TabIndex = 2;
            this.pbDropDownMove.TabStop = false;
            this.pbDropDownMove.Visible = false;
            this.pnlDropDown.Controls.Add(this.lblThisMonth);
            this.pnlDropDown.Controls.Add(this.lblThisWeek);
            this.pnlDropDown.Controls.Add(this.lblToday);
            this.pnlDropDown.Location = new Point(0, 0x2d);
            this.pnlDropDown.Name = "pnlDropDown";
            this.pnlDropDown.Size = new Size(0x3a, 90);
            this.pnlDropDown.TabIndex = 4;
            this.pnlDropDown.Visible = false;
            this.lblThisMonth.BackColor = Color.FromArgb(0, 0x75, 0xae);
            this.lblThisMonth.Cursor = Cursors.Hand;
            this.lblThisMonth.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.lblThisMonth.ForeColor = Color.White;
            this.lblThisMonth.Location = new Point(0, 60);
            this.lblThisMonth.Name = "lblThisMonth";
            this.lblThisMonth.Size = new Size(0x3a, 30);
            this.lblThisMonth.TabIndex = 2;
            this.lblThisMonth.Text = "";
            this.lblThisMonth.TextAlign = ContentAlignment.MiddleCenter;
            this.lblThisWeek.BackColor = Color.FromArgb(0, 0x75, 0xae);
            this.lblThisWeek.Cursor = Cursors.Hand;
            this.lblThisWeek.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.lblThisWeek.ForeColor = Color.White;
            this.lblThisWeek.Location = new Point(0, 30);
            this.lblThisWeek.Name = "lblThisWeek";
            this.lblThisWeek.Size = new Size(0x3a, 30);
            this.lblThisWeek.TabIndex = 1;
            this.lblThisWeek.Text = "本周";
            this.lblThisWeek.TextAlign = ContentAlignment.MiddleCenter;
            this.lblToday.BackColor = Color.FromArgb(0, 0x75, 0xae);
            this.lblToday.Cursor = Cursors.Hand;
            this.lblToday.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.lblToday.ForeColor = Color.White;
            this.lblToday.Location = new Point(0, 0);
            this.lblToday.Name = "lblToday";
            this.lblToday.Size = new Size(0x3a, 30);
            this.lblToday.TabIndex = 0;
            this.lblToday.Text = "";
            this.lblToday.TextAlign = ContentAlignment.MiddleCenter;
            this.plMove.Cursor = Cursors.Hand;
            this.plMove.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.plMove.Image = (Image) resources.GetObject("plMove.Image");
            this.plMove.LabelColor = Color.White;
            this.plMove.Location = new Point(0, 0);
            this.plMove.Name = "plMove";
            this.plMove.Size = new Size(40, 0x2d);
            this.plMove.TabIndex = 3;
            this.plMove.TabStop = false;
            this.plMove.Text = "";
            this.plMove.Visible = false;
            this.plNormal.Cursor = Cursors.Hand;
            this.plNormal.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.plNormal.Image = (Image) resources.GetObject("plNormal.Image");
            this.plNormal.LabelColor = Color.White;
            this.plNormal.Location = new Point(0, 0);
            this.plNormal.Name = "plNormal";
            this.plNormal.Size = new Size(40, 0x2d);
            this.plNormal.TabIndex = 0;
            this.plNormal.TabStop = false;
            this.plNormal.Text = "";
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.pnlDropDown);
            this.Controls.Add(this.plMove);
            this.Controls.Add(this.pbDropDownMove);
            this.Controls.Add(this.pbDropDownNormal);
            this.Controls.Add(this.plNormal);
            this.Name = "TSCMDateFilter";
            this.Size = new Size(0x3a, 0x2d);
            ((ISupportInitialize) this.pbDropDownNormal).EndInit();
            ((ISupportInitialize) this.pbDropDownMove).EndInit();
            this.pnlDropDown.ResumeLayout(false);
            ((ISupportInitialize) this.plMove).EndInit();
            ((ISupportInitialize) this.plNormal).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Today is 0, so a field that has not been assigned reads as Today.
        /// </summary>
        public enum DateRang
        {
            Today = 0,
            ThisWeek = 1,
            ThisMonth = 2
        }
    }
}
