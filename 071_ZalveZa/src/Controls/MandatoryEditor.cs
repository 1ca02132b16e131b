/*
 * Extends an editor control with display state: a caption colour set from an editor state or an
 * edit flag, a small red marker painted while the editor is flagged as mandatory, and a class ID
 * sent with the caption into the prompt parameters. The state setter and the edit-flag setter both
 * write CaptionForeColor, so whichever is set last decides the colour. OnPromptParmsNeed lets the
 * base fill the parameters first and then writes its own two entries over them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.UIControl;

namespace ZalveZa.Controls
{
    internal partial class MandatoryEditor : TSEditor
    {
        private bool displayAsMandatory;
        private object components;
        /// <summary>
        /// Draws a small red downward-pointing triangle from five stacked horizontal lines on rows
        /// 15 to 19, each one pixel shorter on both ends than the one above (x 8–17 down to x
        /// 12–13), centred near x 12.5. Nothing is drawn unless displayAsMandatory is set, and any
        /// exception is passed to WinFunction.DealWithError instead of reaching the paint caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnEditorPaint(object e, PaintEventArgs m)
        {
            try
            {
                if (this.displayAsMandatory)
                {
                    Graphics o = m.Graphics;
                    using (Pen s = new Pen(Color.Red))
                    {
                        o.DrawLine(s, 8, 15, 17, 15);
                        o.DrawLine(s, 9, 16, 16, 16);
                        o.DrawLine(s, 10, 17, 15, 17);
                        o.DrawLine(s, 11, 18, 14, 18);
                        o.DrawLine(s, 12, 19, 13, 19);
                    }
                }
            }
            catch (Exception @as)
            {
                WinFunction.DealWithError(@as);
            }
        }
        public bool DisplayAsMandatory
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.displayAsMandatory;
            }
            // Only stores the flag and does not request a repaint, so the marker changes on the
            // next paint that runs OnEditorPaint.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.displayAsMandatory = value;
            }
        }
        private int tvnCodeClassID;
        public int fTVNCodeClassID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.tvnCodeClassID;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.tvnCodeClassID = value;
            }
        }
        private bool caculateCanEdit;
        public bool CaculateCanEdit
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.caculateCanEdit;
            }
            // Setting true turns the caption blue; setting false clears the flag but leaves the
            // caption colour as it was.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.caculateCanEdit = value;
                if (value)
                {
                    this.CaptionForeColor = Color.Blue;
                }
            }
        }
        /// <summary>
        /// The base call runs first so that its entries already exist before the two below are
        /// written. Each key is added when absent and overwritten when present, so repeated prompts
        /// keep one entry per key. The class ID goes in as text, for example 42 becomes "42".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnPromptParmsNeed(PromptParmsNeedArgs e)
        {
            base.OnPromptParmsNeed(e);
            if (!e.PageParms.ContainsKey("fTVNCodeClassID"))
            {
                e.PageParms.Add("fTVNCodeClassID", this.fTVNCodeClassID.ToString());
            }
            else
            {
                e.PageParms["fTVNCodeClassID"] = this.fTVNCodeClassID.ToString();
            }
            if (!e.PageParms.ContainsKey("EditorCaption"))
            {
                e.PageParms.Add("EditorCaption", this.Caption);
            }
            else
            {
                e.PageParms["EditorCaption"] = this.Caption;
            }
        }
        /// <summary>
        /// Disposes the held components only when e is true, and always calls the base dispose
        /// afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool e)
        {
            if (e && this.components != null)
            {
                ((IDisposable)this.components).Dispose();
            }
            base.Dispose(e);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            base.SuspendLayout();
            base.ResumeLayout(false);
        }
        private i.al editorState;
        public i.al EditorState
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.editorState;
            }
            // SHOW_ALWAYS gives a blue caption, NONE black and REQUIRED red; any other value is
            // stored without touching the colour, so the previous colour stays.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.editorState = value;
                if (this.editorState == i.al.SHOW_ALWAYS)
                {
                    this.CaptionForeColor = Color.Blue;
                }
                else if (this.editorState == i.al.NONE)
                {
                    this.CaptionForeColor = Color.Black;
                }
                else if (this.editorState == i.al.REQUIRED)
                {
                    this.CaptionForeColor = Color.Red;
                }
            }
        }
    }
}
