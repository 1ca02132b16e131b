/*
 * A user control that shows its text painted directly with an underline and reveals a borderless
 * inner TextBox for editing when it gets focus. The inner TextBox holds the text, which the Text
 * property reads and writes. Key presses are limited to digits and backspace. On leaving, the text
 * is normalised through an integer parse. Enter raises TextEntered, and the inner box's changes
 * are relayed through this control's own TextChanged.
 */
namespace c
{
    partial class z : System.Windows.Forms.UserControl {
        private System.ComponentModel.IContainer components = null;
        private System.Drawing.Color borderColor;
        private System.Windows.Forms.TextBox textbox;

        /// <summary>
        /// Hides the base Control event, so subscribers reached through this type are told only
        /// about edits in the inner TextBox, relayed by textbox_TextChanged.
        /// </summary>
        public new event System.EventHandler TextChanged;

        public event System.EventHandler TextEntered;

        public System.Drawing.Color BorderColor {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.borderColor;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.borderColor = value;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public z() {
            t.aw.ixj();
            this.borderColor = System.Drawing.Color.Black;
            doc(this);
            // This creates the inner TextBox. Text dereferences it, so Text must not be read or
            // set before this call.
            this.InitializeComponent();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnSizeChanged(System.EventArgs e) {
            base.OnSizeChanged(e);
        }
        public override string Text {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.textbox.Text;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.textbox.Text = value;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnGotFocus(System.EventArgs e) {
            base.OnGotFocus(e);
            // The box is shown only while focused. OnPaint checks this visibility to choose
            // between a full border and an underline.
            this.textbox.Visible = true;
            this.textbox.Focus();
            this.Refresh();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void TextBox_LostFocus(object sender, System.EventArgs e) {
            this.textbox.Visible = false;
            int value = 0;
            // Normalises the parsed number, for example "007" becomes 7 and is written back as
            // "7". Empty text or a value that overflows int fails the parse and is left unchanged.
            if (int.TryParse(this.Text, out value) && this.Text != value.ToString())
            {
                this.Text = value.ToString();
            }
            this.Refresh();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
            base.OnPaint(e);
            using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(this.ForeColor))
            {
                // Draws the text at the top-left corner. When the box is visible, the TextBox
                // covers this drawing.
                e.Graphics.DrawString(this.Text, this.Font, brush, new System.Drawing.PointF(0F, 0F));
            }
            using (System.Drawing.Pen pen = new System.Drawing.Pen(this.BorderColor))
            {
                if (this.textbox.Visible)
                {
                    // Width-1 and Height-1 keep the right and bottom edges inside the client area,
                    // because DrawRectangle spans one pixel beyond its size.
                    e.Graphics.DrawRectangle(pen, new System.Drawing.Rectangle(0, 0, this.Width - 1, this.Height - 1));
                    return;
                }
                // Draws an underline on the last pixel row while not editing.
                e.Graphics.DrawLine(pen, new System.Drawing.Point(0, this.Height - 1), new System.Drawing.Point(this.Width, this.Height - 1));
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void textbox_TextChanged(object sender, System.EventArgs e) {
            if (this.TextChanged != null) {
                this.TextChanged(this, e);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void textbox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
            char keyChar;
            int digit;
            
            keyChar = e.KeyChar;
            
            // Each typed character is parsed alone, so only single digits pass. A minus sign and
            // letters are swallowed, and backspace is let through explicitly.
            if (e.KeyChar != '\b' && !int.TryParse(keyChar.ToString(), out digit))
            {
                e.Handled = true;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void textbox_OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            if (e.KeyCode == System.Windows.Forms.Keys.Return && this.TextEntered != null)
            {
                this.TextEntered(this, new System.EventArgs());
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool e) {
            // The managed container is disposed only on explicit disposal and only if it was ever
            // created.
            if (e && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(e);
        }
        /// <summary>
        /// The box sits at (1,1), two pixels narrower than the 274-wide control, which leaves room
        /// for the one-pixel border. It is anchored left and right, so it widens with the control,
        /// and it starts hidden.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent() {
            this.textbox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            this.textbox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textbox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textbox.Location = new System.Drawing.Point(1, 1);
            this.textbox.Name = "TextBox";
            this.textbox.Size = new System.Drawing.Size(272, 14);
            this.textbox.TabIndex = 0;
            this.textbox.Visible = false;
            this.textbox.TextChanged += new System.EventHandler(this.textbox_TextChanged);
            this.textbox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textbox_OnKeyDown);
            this.textbox.Leave += new System.EventHandler(this.TextBox_LostFocus);
            this.textbox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textbox_KeyPress);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.textbox);
            this.Name = "PointTextBox";
            this.Size = new System.Drawing.Size(274, 24);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
