/*
 * Wraps a TSEditor that fills the control and adds an auto-sized label docked on its right edge,
 * giving an editable field a trailing caption. CaptionHead and Value4DB pass straight through to
 * the editor, and CaptionTail passes through to the label text. The label is kept vertically
 * centered by padding its top, which is recomputed on every client-size change.
 */
namespace ZalveZa.Controls
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using ZalveZa.Helper;

    public partial class TSTailTextBox : UserControl
    {
        private IContainer components;
        private Label lblTail;
        private TSEditor tsText;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TSTailTextBox()
        {
            PrepareHost(this);
            InitializeComponent();
            // Top padding is half the spare height. With the designer sizes, (23 - 12) / 2 gives 5
            // under integer division.
            this.lblTail.Padding = new Padding(0, (this.Height - this.lblTail.Height) / 2, 0, 0);
            // The label uses the editor's font so that both captions read at the same size.
            this.lblTail.Font = this.tsText.Font;
            this.ClientSizeChanged += new EventHandler(this.TSTailTextBox_ClientSizeChanged);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TSTailTextBox_ClientSizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Repeats the constructor's centering after a resize. Any failure goes to
                // WinFunction.DealWithError instead of escaping the event handler.
                this.lblTail.Padding = new Padding(0, (this.Height - this.lblTail.Height) / 2, 0, 0);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        public string CaptionHead
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.tsText.Caption;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.tsText.Caption = value;
            }
        }

        public string CaptionTail
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.lblTail.Text;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.lblTail.Text = value;
            }
        }

        public object Value4DB
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.tsText.Value4DB;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.tsText.Value4DB = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The editor is added before the label. WinForms docks controls in reverse order of
        /// addition, so the right-docked label claims its edge first and the Fill editor takes the
        /// remaining space.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.lblTail = new Label();
            this.tsText = new TSEditor();
            this.SuspendLayout();
            // 
            // lblTail
            // 
            this.lblTail.AutoSize = true;
            this.lblTail.Dock = DockStyle.Right;
            this.lblTail.Location = new Point(98, 0);
            this.lblTail.Name = "label1";
            this.lblTail.Size = new Size(11, 12);
            this.lblTail.TabIndex = 0;
            this.lblTail.Text = " ";
            this.lblTail.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tsText
            // 
            this.tsText.CanBeEmpty = true;
            this.tsText.Dock = DockStyle.Fill;
            this.tsText.IncludeNCodeForbidden = false;
            this.tsText.Location = new Point(0, 0);
            this.tsText.Name = "txtEditor";
            this.tsText.NCodeClassID = 0;
            this.tsText.PromptBizObjID = 0;
            this.tsText.ResetInputPromptDataNextTime = false;
            this.tsText.SelectionStart = 0;
            this.tsText.ShowImageBox = false;
            this.tsText.Size = new Size(98, 23);
            this.tsText.TabIndex = 1;
            this.tsText.Text = "";
            this.tsText.WordWrap = true;
            // 
            // TSTailTextBox
            // 
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tsText);
            this.Controls.Add(this.lblTail);
            this.Name = "TSTailTextBox";
            this.Size = new Size(109, 23);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
