/*
 * A composite control that places a LinkLabel caption on the left and an optional editor control
 * to its right. The editor fills the remaining width and the full height. Its left edge is the
 * caption's width plus a static spacing, and it is recomputed whenever the caption text changes.
 * The editor is repositioned both then and on every resize. The caption top and the spacing are
 * static values read once from TSTextBox.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.Design;
using System.ComponentModel;

namespace ZalveZa.UIControl
{
    /// <summary>
    /// 带说明的编辑文字框
    /// </summary>
    public class TSEditorCaption : Control
    {
        /// <summary>
        /// Shared by all instances and set in the static constructor, which runs before any
        /// instance constructor reads it.
        /// </summary>
        private static int s_CaptionTop;
        private static int s_EditorSpacing;
        private LinkLabel m_Label;
        private Control m_Editor;
        /// <summary>
        /// Stays 0 until Caption is first given a different text, so an editor passed in without a
        /// caption is placed at the left edge.
        /// </summary>
        private int m_EditorLeft;

        /// <summary>
        /// 构建 TSEditorCaption 的新实例。
        /// </summary>
        public TSEditorCaption()
            : this(null)
        {
        }

        /// <summary>
        /// 构建 TSEditorCaption 的新实例。
        /// </summary>
        /// <param name="editor">所包含的编辑控件</param>
        public TSEditorCaption(Control editor)
        {
           
            m_Editor = editor;
            m_Label = new LinkLabel();

            // A zero-length link area makes the LinkLabel show plain text with no clickable part.
            m_Label.LinkArea = new LinkArea(0, 0);
            m_Label.TabIndex = 0;

            m_Label.Name = "mlblCaption";

            m_Label.Location = new Point(0, s_CaptionTop);

            m_Label.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left));

            m_Label.Text = string.Empty;
            m_Label.AutoSize = true;

            m_Label.Width = 80;

            this.Controls.Add(m_Label);
            if (m_Editor != null)
            {
                this.Controls.Add(m_Editor);
            }

            // Without an editor, a placeholder caption is set, and this assignment also computes
            // m_EditorLeft.
            if (m_Editor == null)
            {
                Caption = "FieldCaption";
            }
        }

        private void SelectedEditorChanged()
        {
            if (m_Editor != null)
            {
                m_Editor.Location = new Point(m_EditorLeft, 0);
                // The width is the control width minus the left edge; for example, a 300-wide
                // control with a 90-wide caption and a spacing of 6 gives an editor 204 wide at x
                // 96.
                m_Editor.Size = new Size((Width - m_EditorLeft), Height);
            }
        }

		#region 公共属性

		/// <summary>
		/// 获取或设置编辑控件标题
		/// </summary>
		[DefaultValue("")]
		public string Caption
		{
			get
			{
				return m_Label.Text;
			}
			set
			{
				// Only a changed text triggers layout, so assigning the current text leaves the
				// editor where it is.
				if (m_Label.Text != value)
				{
					m_Label.Text = value;
					// The width is read after the text is set, so with AutoSize it reflects the
					// new text.
					m_EditorLeft = m_Label.Width + s_EditorSpacing;
					SelectedEditorChanged();
				}
			}
		}

        /// <summary>
        /// 文字框前景色
        /// </summary>
        public Color CaptionForeColor
        {
            get
            {
                // Falls back to the control's own ForeColor if there is no label; in that case the
                // setter does nothing.
                if (m_Label != null)
                {
                    return m_Label.ForeColor;
                }
                else
                {
                    return this.ForeColor;
                }
            }
            set
            {
                if (m_Label != null)
                {
                    m_Label.ForeColor = value;
                }
            }
        }


		#region TSEditor 和 TSEditorLeft属性

		/// <summary>
		/// 获取编辑框
		/// </summary>
		protected Control TSEditor
		{
			get
			{
				return m_Editor;
			}
		}

		/// <summary>
		/// 获取编辑框的起始坐标
		/// </summary>
		protected int TSEditorLeft
		{
			get
			{ 
				// This is the same left edge at which the editor is actually placed.
				return m_EditorLeft;
			}
		}

		#endregion


		#endregion

        #region 静态构造函数
        static TSEditorCaption()
        {
            s_CaptionTop = TSTextBox.hfv;
            s_EditorSpacing = TSTextBox.hfw;
        }
        #endregion



        /// <summary>处理大小改变事件</summary>
        /// <param name="e">事件参数</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Layout errors during a resize are passed to CommonFuntion.ShowError instead of being
            // thrown out of the event.
            try
            {
                SelectedEditorChanged();
            }
            catch (Exception exceptionObj)
            {
                CommonFuntion.ShowError(this,exceptionObj);
            }
        }
    }
}
