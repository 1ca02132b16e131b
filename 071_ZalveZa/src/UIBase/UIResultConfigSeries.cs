/*
 * Shows a settings page with one tab for each query in the dictionary passed in, each tab hosting
 * a UIResultConfig editor built from that query's result info. The editors are kept in a second
 * dictionary under the same query keys. GetResultConfig and the two CST update methods read from
 * or forward to that dictionary. Confirm saves every editor and closes with OK, while cancel
 * closes with Cancel. Once the page sits on a form, the form's closing removes the page from its
 * parent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.Presentation;

namespace ZalveZa.UIBase
{
	/// <summary>
	/// 配置条件设置对话框
	/// </summary>
	public partial class UIResultConfigSeries : UIPageBase
	{
		/// <summary>
		/// The caller's dictionary as passed in; the constructor enumerates it once to build the
		/// tabs.
		/// </summary>
		private Dictionary<PresentationQuery, QueryResultInfo> m_dictCurrentSet;
		/// <summary>
		/// One editor per query, using the same keys as m_dictCurrentSet; every lookup after
		/// construction goes through this dictionary.
		/// </summary>
		private Dictionary<PresentationQuery, UIResultConfig> m_dictTCPages;
		private IContainer components = null;
		private TabControl tcEnum;
		private Panel pnlButton;
		private Button btnClose;
		private Button btnConfirm;
		private Label lblInfo;

		#region  构造函数
		/// <summary>
		/// 配置条件设置对话框
		/// </summary>
		public UIResultConfigSeries( Dictionary<PresentationQuery, QueryResultInfo> dictResultInfo )
		{
			InitializeComponent();
			m_dictCurrentSet = dictResultInfo;
			m_dictTCPages = new Dictionary<PresentationQuery, UIResultConfig>();

            DialogSizeAuto = true;

            //标题设置(一级选择界面，Item中以Title显示)
            this.PageTitle = "表格设置";

            // OwnerDrawFixed is what makes the TabControl raise DrawItem, so This_DrawItem only
            // paints the tab headers while this mode is set.
            tcEnum.DrawMode = TabDrawMode.OwnerDrawFixed;
            tcEnum.DrawItem += new DrawItemEventHandler( this.This_DrawItem );
            

            // Tabs are created in the dictionary's enumeration order, and each key gets exactly
            // one tab and one editor.
            foreach ( KeyValuePair<PresentationQuery, QueryResultInfo> kvpItemInfo in m_dictCurrentSet )
            {
                TabPage tbpSelf = new TabPage( kvpItemInfo.Key.PageTitle );

                tcEnum.TabPages.Add( tbpSelf );

                UIResultConfig uiItemResultConfig = new UIResultConfig( kvpItemInfo.Value );
                uiItemResultConfig.Dock = DockStyle.Fill;
                tbpSelf.Padding = new Padding( 3 );
                tbpSelf.Controls.Add( uiItemResultConfig );

                m_dictTCPages.Add( kvpItemInfo.Key, uiItemResultConfig );
            }

            // The notice label shows only when Settings.ApplyCSTProject is false.
            lblInfo.Visible = !Settings.ApplyCSTProject;
		}
		#endregion

		#region  页面级事件
        public override void PreShowPage()
        {
            base.PreShowPage();

            // Tells the host the page is ready, after the base pre-show work has run.
            UIReadyEventArgs ev = new UIReadyEventArgs();
            OnPageReady( ev );
        }
		/// <summary>
		/// 选择卡页码头样式
		/// </summary>
		private void This_DrawItem( Object sender, DrawItemEventArgs e )
		{
			try
			{
				using ( StringFormat sft = new StringFormat() )
				{
					sft.LineAlignment = StringAlignment.Center;
					sft.Alignment = StringAlignment.Center;

					TabControl tcTmp = ( TabControl )sender;
					using ( SolidBrush sbTextColor = new SolidBrush( Color.DarkBlue ) )
					using ( SolidBrush sbTCBackColor = new SolidBrush( SystemColors.Control ) )
					{
						// Clears the header area with the control colour first, then draws the
						// page title centred both ways inside the same bounds.
						e.Graphics.FillRectangle( sbTCBackColor, e.Bounds );

						e.Graphics.DrawString( tcTmp.TabPages[e.Index].Text,
							tcTmp.Font,
							sbTextColor,
							( RectangleF )e.Bounds,
							sft );
					}
				}
			}
			catch ( Exception ex )
			{
				WinFunction.DealWithError( ex );
			}
		}
		#endregion

		#region  加载后动作
        protected override void OnParentChanged( EventArgs e )
		{
            base.OnParentChanged( e );

			try
			{
				// FindForm returns null while the page is not yet on a form, and in that case no
				// closing handler is attached.
				Form pfrm = this.FindForm();

                if ( pfrm != null )
                {
                    pfrm.FormClosing += new FormClosingEventHandler( this.UFC_FormClosing );
				}
			}
			catch ( Exception ex )
			{
				WinFunction.DealWithError( ex );
			}
		}

		private void UFC_FormClosing( object sender, FormClosingEventArgs e )
		{
			try
			{
                if ( this.Parent != null )
				{
                    // Takes the page out of its parent's control collection when the form closes,
                    // so it is no longer one of the form's controls.
                    this.Parent.Controls.Remove( this );
				}
			}
			catch ( Exception ex )
			{
				WinFunction.DealWithError( ex );
			}
		}

		#endregion
        /// <summary>
        /// Returns the editor's settings for the query. For a query with no tab, the frozen count
        /// is -1 and both other outputs are null. In OnlyShow field mode the custom list config is
        /// always null.
        /// </summary>
        public void GetResultConfig(PresentationQuery query, out int iFrozenColCount, out string[] strOrderBy, out DataTable dtListCustomConfig)
        {
            UIResultConfig urcTmp;
            if (m_dictTCPages.ContainsKey(query))
            {
                urcTmp = m_dictTCPages[query];
                if (RequestPage.SelectFieldsMode == ZalveZa.BaseType.RequestPage.enSelectFieldsMode.OnlyShow)
                {
                    dtListCustomConfig = null;
                }
                else
                {
                    dtListCustomConfig = urcTmp.GetListCustomConfig();
                }
                strOrderBy = urcTmp.GetOrderBy();
                iFrozenColCount = urcTmp.GetFrozenColCount();
            }
            else
            {
                iFrozenColCount = -1;
                dtListCustomConfig = null;
                strOrderBy = null;
            }

        }
		/// <summary>
		/// 确认保存设置
		/// </summary>
		private void This_Click( object sender, EventArgs e )
		{
			try
			{
                // Saves every tab, not just the selected one. If one save throws, the remaining
                // tabs stay unsaved, no DialogResult is set and the error goes to DealWithError.
                foreach ( KeyValuePair<PresentationQuery, UIResultConfig> item in m_dictTCPages )
                {
                    item.Value.SaveResultConfig();
                }
                // DialogResult is set on the hosting form before Close; if no form is found, the
                // call throws and the error is handled below.
                this.FindForm().DialogResult = DialogResult.OK;
                Close();
			}
			catch ( Exception ex )
			{
				WinFunction.DealWithError( ex );
			}
		}
		/// <summary>
		/// 取消设置
		/// </summary>
		private void btnCancel_Click( object sender, EventArgs e )
		{
			try
			{
                // Sets Cancel without saving any editor.
                this.FindForm().DialogResult = DialogResult.Cancel;
                Close();
			}
			catch ( Exception ex )
			{
				WinFunction.DealWithError( ex );
			}
		}

		/// <summary>
		/// Forwards to the matching tab's editor, and a query without a tab is silently ignored.
		/// </summary>
		public void CSTUpdateColWidth( PresentationQuery query, string strColName, decimal decWidth_rpt )
		{
			if ( m_dictTCPages.ContainsKey( query ) )
			{
				m_dictTCPages[ query ].CSTUpdateColWidth( strColName, decWidth_rpt );
			}
		}

		/// <summary>
		/// Same forwarding rule as CSTUpdateColWidth, applied here to a column's display sequence.
		/// </summary>
		public void CSTUpdateColShowSeq( PresentationQuery query, string strColName, int iShowSeq )
		{
			if ( m_dictTCPages.ContainsKey( query ) )
			{
				m_dictTCPages[ query ].CSTUpdateColShowSeq( strColName, iShowSeq );
			}
		}
        /// <summary>
        /// 清理所用资源
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

		private void InitializeComponent()
		{
			this.tcEnum = new TabControl();
			this.pnlButton = new Panel();
			this.btnClose = new Button();
			this.btnConfirm = new Button();
			this.lblInfo = new Label();
			this.pnlButton.SuspendLayout();
			this.SuspendLayout();
			// 
			// tcEnum
			// 
			this.tcEnum.Alignment = TabAlignment.Left;
			this.tcEnum.Dock = DockStyle.Fill;
			this.tcEnum.Location = new Point( 0, 0 );
			this.tcEnum.Multiline = true;
			this.tcEnum.Name = "tcPages";
			this.tcEnum.SelectedIndex = 0;
			this.tcEnum.Size = new Size( 635, 357 );
			this.tcEnum.TabIndex = 25;
			// 
			// pnlButton
			// 
			this.pnlButton.Controls.Add( this.lblInfo );
			this.pnlButton.Controls.Add( this.btnClose );
			this.pnlButton.Controls.Add( this.btnConfirm );
			this.pnlButton.Dock = DockStyle.Bottom;
			this.pnlButton.Location = new Point( 0, 357 );
			this.pnlButton.Name = "pnlButton";
			this.pnlButton.Size = new Size( 635, 34 );
			this.pnlButton.TabIndex = 26;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnClose.Location = new Point( 501, 6 );
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size( 71, 21 );
			this.btnClose.TabIndex = 8;
			this.btnClose.Text = "";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new EventHandler( this.btnCancel_Click );
			// 
			// btnConfirm
			// 
			this.btnConfirm.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnConfirm.Location = new Point( 400, 6 );
			this.btnConfirm.Name = "btnConfirm";
			this.btnConfirm.Size = new Size( 71, 21 );
			this.btnConfirm.TabIndex = 9;
			this.btnConfirm.Text = "";
			this.btnConfirm.UseVisualStyleBackColor = true;
			this.btnConfirm.Click += new EventHandler( this.This_Click );
			// 
			// lblInfo
			// 
			this.lblInfo.AutoSize = true;
			this.lblInfo.ForeColor = Color.DarkRed;
			this.lblInfo.Location = new Point( 15, 10 );
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new Size( 365, 12 );
			this.lblInfo.TabIndex = 10;
			this.lblInfo.Text = "";
			this.lblInfo.Visible = false;
			// 
			// UIResultConfigSeries
			// 
			this.AutoScaleDimensions = new SizeF( 6F, 12F );
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add( this.tcEnum );
			this.Controls.Add( this.pnlButton );
			this.Name = "UIResultConfigSeries";
			this.Size = new Size( 635, 391 );
			this.pnlButton.ResumeLayout( false );
			this.pnlButton.PerformLayout();
			this.ResumeLayout( false );
		}
	}
}
