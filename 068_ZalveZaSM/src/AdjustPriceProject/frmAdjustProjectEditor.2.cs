/*
 * A small editor page with one name box adds, renames or copies a project record, depending on the
 * mode passed to the constructor. The constructor stores the project ID and mode, and
 * InitPageTitle sets the title and save-button text to match. On save, the name is checked, a
 * one-row DataTable is built for the mode, and it is sent through ClientExcuteSQL.ExecuteSP. The
 * page then raises AfterControlProject so the caller can reload its list, and closes. Errors from
 * either button are passed to WinFunction.DealWithError.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ZalveZa.UIControl;
using ZalveZa.Helper;
using ZalveZa.Controls;
using ZalveZa.BaseType;
using ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.SM.AdjustPriceProject
{
	public class frmAdjustProjectEditor : ZalveZa.UIBase.UIPageBase
	{
		/// <summary>
		/// In mode 1 this is the project being renamed; in mode 2 it is the source project to copy.
		/// </summary>
		long m_lProjectID = 0;
		/// <summary>
		/// 0 means add, 1 means modify, 2 means copy; any other value keeps the designer title and
		/// button text.
		/// </summary>
		int m_iControlType = 0;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btnCanel;
		private System.Windows.Forms.Button btnSave;
		private ZalveZa.Controls.TSEditor txtProjectName;

		public event EventHandler AfterControlProject;

		public frmAdjustProjectEditor(string strProjectName,long lProjectID, int iControlType)
		{    
			InitializeComponent();

			m_lProjectID = lProjectID;
			m_iControlType = iControlType;
			// This must follow InitializeComponent because it writes btnSave.Text, which is null
			// until then.
			InitPageTitle();

			txtProjectName.Text = strProjectName;
			btnCanel.Click += new EventHandler(btnCanel_Click);
			btnSave.Click += new EventHandler(btnSave_Click);
		}

		private void InitPageTitle()
		{                          
			switch (m_iControlType)
			{
				case 0:
					//添加
					PageTitle = "添加方案";
					btnSave.Text = "添加";
					break;
				case 1:
					//修改
					PageTitle = "修改方案";
					btnSave.Text = "修改";
					break;
				case 2:
					//复制
					PageTitle = "复制方案";
					btnSave.Text = "复制";
					break;
				default:
					break;
			}
		}

		#region 保存，取消的实现

		//保存数据
		void btnSave_Click(object sender, EventArgs e)
		{
			DataTable dtProjectDataSource;
			DataRow drCurrentRow;
			DataView dvResult = null;
			DataSet ds = null;
			int iSPID = 0;
			
			try
			{
				// Only trailing whitespace is trimmed for the check, so "   " is rejected; the
				// saved name is the untrimmed Text.
				if (!string.Empty.Equals(txtProjectName.Text.TrimEnd()))
				{
					dtProjectDataSource = new DataTable();
					dtProjectDataSource.Columns.Add("ProjectID", typeof(System.Int64));
					dtProjectDataSource.Columns.Add("ProjectName", typeof(System.String));

					switch (m_iControlType)
					{
						case 0:
							//添加方案
							iSPID = 1105800;
							// ProjectID is left DBNull in add mode.
							drCurrentRow = dtProjectDataSource.NewRow();
							drCurrentRow["ProjectName"] = txtProjectName.Text;
							dtProjectDataSource.Rows.Add(drCurrentRow);
							break;
						case 1:
							//修改方案
							iSPID = 1105801;
							drCurrentRow = dtProjectDataSource.NewRow();
							drCurrentRow["ProjectID"] = m_lProjectID;
							drCurrentRow["ProjectName"] = txtProjectName.Text;
							dtProjectDataSource.Rows.Add(drCurrentRow);
							break;
						case 2:
							//复制方案，表示的是源方案id
							iSPID = 1105804;
							// Copy mode adds a third column, and ProjectID stays DBNull.
							dtProjectDataSource.Columns.Add("SourceProjectID", typeof(System.Int64));
							drCurrentRow = dtProjectDataSource.NewRow();
							drCurrentRow["SourceProjectID"] = m_lProjectID;
							drCurrentRow["ProjectName"] = txtProjectName.Text;
							dtProjectDataSource.Rows.Add(drCurrentRow);
							break;
						default:
							// Here no row is added, so an empty table is sent.
							iSPID = 1105800;
							break;
					}
				
					// dvResult and ds are filled by reference but never read here.
					ClientExcuteSQL.ExecuteSP(iSPID, dtProjectDataSource, ref dvResult, ref ds);

					// The event is raised only after ExecuteSP returns without throwing; on an
					// exception, control goes to the catch block and the page stays open.
					if (AfterControlProject != null)
					{
						//重新加载列表
						AfterControlProject(sender,e);
					}                

					Close();

				}
				else
				{
					WinFunction.ShowNormalMessage("方案名称不能为空");
					return;
				}
			
			}
			catch (Exception error)
			{
				WinFunction.DealWithError(error);
			}
		}

		//取消操作
		void btnCanel_Click(object sender, EventArgs e)
		{
			try
			{
				Close();
			}
			catch (Exception error)
			{
				WinFunction.DealWithError(error);
			}
		}
		#endregion

		/// <summary>
		/// 界面准入数据加载
		/// </summary>
		public override void PreShowPage()
		{
			// The base preparation runs before OnPageReady signals that the page is ready.
			base.PreShowPage();

			//界面准备好之后触发事件
			OnPageReady(new ZalveZa.BaseType.UIReadyEventArgs());
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// txtProjectName.CanBeEmpty is true, so the empty-name check is done in btnSave_Click.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnCanel = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.txtProjectName = new ZalveZa.Controls.TSEditor();
			this.SuspendLayout();
			// 
			// btnCanel
			// 
			this.btnCanel.Location = new System.Drawing.Point(138, 76);
			this.btnCanel.Name = "btnCanel";
			this.btnCanel.Size = new System.Drawing.Size(75, 23);
			this.btnCanel.TabIndex = 45;
			this.btnCanel.Text = "取消";
			this.btnCanel.UseVisualStyleBackColor = true;
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(13, 76);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 44;
			this.btnSave.Text = "确认";
			this.btnSave.UseVisualStyleBackColor = true;
			// 
			// txtProjectName
			// 
			this.txtProjectName.CanBeEmpty = true;
			this.txtProjectName.Caption = "方案名称";
			this.txtProjectName.IncludeNCodeForbidden = false;
			this.txtProjectName.Location = new System.Drawing.Point(13, 26);
			this.txtProjectName.Name = "txtProjectName";
			this.txtProjectName.NCodeClassID = 0;
			this.txtProjectName.PromptBizObjID = 0;
			this.txtProjectName.ResetInputPromptDataNextTime = false;
			this.txtProjectName.SelectionStart = 0;
			this.txtProjectName.ShowImageBox = false;
			this.txtProjectName.Size = new System.Drawing.Size(200, 25);
			this.txtProjectName.TabIndex = 43;
			this.txtProjectName.Text = "";
			this.txtProjectName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
			this.txtProjectName.WordWrap = true;
			// 
			// frmAdjustProjectEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.btnCanel);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.txtProjectName);
			this.DialogSizeAuto = true;
			this.Name = "frmAdjustProjectEditor";
			this.PageTitle = "方案";
			this.Size = new System.Drawing.Size(234, 116);
			this.ResumeLayout(false);
		}

	}
}
