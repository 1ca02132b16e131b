/*
 * Builds a parameter panel that can switch between viewing and editing. The constructor reads two
 * config values and the page parameters to set the bill status and modify status. It then hooks
 * the link and child-control events and sets the starting state: of the mode and batch links only
 * lkChangeToEdit shows, and the parameter strip is collapsed. Each batch handler first calls
 * SaveParmEdit, then opens a modal TSBatchEditParm with a mode number. InitializeComponent builds
 * the layout used by all of this.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.BaseType;
using System.Data;
using System.Drawing;
using ZalveZa.PageCommon;
using ZalveZa.SM.ModifyBill;
using ZalveZa.SM.Controls;
using ZalveZa.UIControl;
using ZalveZa.Utility;

namespace ZalveZa.SM.ParmModule {
	public partial class TSParmPanelEx : TSAutoPanel {

		public TSParmPanelEx(ZalveZa.BaseType.StringDict PageParam) {
			this.mParamHeight = 36;
			this.mList = new List<string>();
			this.mCurParmName = "";
			this.mParmTables = new Dictionary<int, DataTable>();
			this.mParmValues = new Dictionary<string, string>();
			InitializeComponent();
			// GetConfigValue writes the results straight into the fields by reference.
			ZalveZa.AppConfig.Settings.GetConfigValue("SMWoodParmCalculate", ref this.mCalculate);
			ZalveZa.AppConfig.Settings.GetConfigValue("SysAccountType", ref this.mAccount);
			this.mModifyStatus = ZalveZa.SM.ModifyBill.ModifyStatus.None;
			this.mPageParam = PageParam;
			this.mControls = new List<Control>();
			this.mControlRela = new Dictionary<string, ZalveZa.UIControl.ITSEditor>();
			this.mOpositeControlRela = new Dictionary<string, ZalveZa.UIControl.ITSEditor>();
			this.mMode = EditorMode.Common;
			this.mBillStatus = BillStatus.CommonBill.ToString();
			// When the page parameters have no "BillStatus" key, the status stays CommonBill.
			if (((Dictionary<string, string>)(this.mPageParam)).ContainsKey("BillStatus")) {
				this.mBillStatus = ((Dictionary<string, string>)(this.mPageParam))["BillStatus"];
			}
			if (this.mBillStatus == BillStatus.Completed.ToString()
				|| this.mBillStatus == BillStatus.InStock.ToString()
				|| this.mBillStatus == BillStatus.OutStock.ToString()
				|| this.mBillStatus == BillStatus.Planned.ToString()) {
				((Dictionary<string, string>)(this.mPageParam))[""] = "";
			}
			if (((Dictionary<string, string>)(this.mPageParam)).ContainsKey("BillModifyStatus")) {
				// Enum.Parse is case-sensitive and throws on a name that is not a ModifyStatus
				// member, so a bad page parameter makes the constructor fail.
				this.mModifyStatus = (ZalveZa.SM.ModifyBill.ModifyStatus)Enum.Parse(typeof(ZalveZa.SM.ModifyBill.ModifyStatus), ((Dictionary<string, string>)(this.mPageParam))["BillModifyStatus"]);
			}
			// Any modify status other than None blocks the switch to edit mode.
			if (this.mModifyStatus != ZalveZa.SM.ModifyBill.ModifyStatus.None) {
				this.CanChangeToEditMode = false;
			}
			this.lkChangeToCommon.Click += new EventHandler(this.lkChangeToCommon_Click);
			this.lkChangeToEdit.Click += new EventHandler(this.lkChangeToEdit_Click);
			this.lkCancelEdit.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lkCancelEdit_LinkClicked);
			this.lkSaveEdit.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lkSaveEdit_LinkClicked);
			this.tsParam.AddExistsParam += new ZalveZa.SM.Controls.TSAutoParam.AddExistsParamEventHandler(this.tsParam_AddExistsParam);
			this.tsParam.ReturnNewParamHeader += new ZalveZa.SM.Controls.TSAutoParam.ReturnNewParamHeaderEventHandler(this.tsParam_ReturnNewParamHeader);
			this.pMove.RowCountChanged += new RowCountChangedHandle(this.tsTitle_RowCountChanged);
			this.pMove.Resize += new EventHandler(this.pMove_Resize);
			this.lklParmValueLimit.Click += new EventHandler(this.lklParmValueLimit_Click);
			this.lkBatchEditParmValue.Click += new EventHandler(this.lkBatchEditParmValue_LinkClicked);
			// Handler names differ from link names here: the position link opens mode 1 and the
			// reset link opens mode 3.
			this.lkBatchEditParmPosition.Click += new EventHandler(this.lkBatchEditParmValue2_LinkClicked);
			this.lkBatchResetBillParm.Click += new EventHandler(this.lkBatchEditParmPosition_LinkClicked);
			this.lkChangeToCommon.Visible = false;
			this.lkBatchEditParmValue.Visible = false;
			this.lkBatchEditParmPosition.Visible = false;
			this.lkBatchResetBillParm.Visible = false;
			this.lkChangeToEdit.Visible = true;
			this.lkSaveEdit.Visible = false;
			this.lkCancelEdit.Visible = false;
			// The strip that holds tsParam starts at zero height.
			this.pParam.Height = 0;
		}

		private void lkBatchEditParmValue2_LinkClicked(object e, EventArgs o) {
			try {
				SysProc.RecordUserAction("D10016_btnEditParm");
				// Pending edits are saved before the dialog opens; if saving throws, the dialog is
				// skipped and the message box shows instead.
				this.SaveParmEdit();
				TSBatchEditParm fbatch = new TSBatchEditParm(this.mPageParam, 1);
				fbatch.ShowDialog();
			} catch (Exception err) {
				MessageBox.Show(err.Message, "批量设置公式", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}
		

		private void lkBatchEditParmValue_LinkClicked(object e, EventArgs o) {
			try {
				SysProc.RecordUserAction("D10016_btnEditParm");
				this.SaveParmEdit();
				TSBatchEditParm fbatch = new TSBatchEditParm(this.mPageParam, 0);
				fbatch.ShowDialog();
			} catch (Exception err) {
				MessageBox.Show(err.Message, "批量设置给值", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}
		

		private void lkBatchEditParmPosition_LinkClicked(object e, EventArgs o) {
			try {
				SysProc.RecordUserAction("D10016_btnEditParm");
				this.SaveParmEdit();
				// Unlike the other batch handlers, this one also shows the cancel link before
				// opening its dialog.
				this.lkCancelEdit.Visible = true;
				TSBatchEditParm fbatch = new TSBatchEditParm(this.mPageParam, 3);
				fbatch.ShowDialog();
			} catch (Exception err) {
				MessageBox.Show(err.Message, "批量修改位置信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		#region 组件设计器生成的代码

		/// <summary>
		/// pMove is added to groupBox1 after pParam, so pMove docks to the top first and pParam
		/// fills the space left. pMove allows at most four rows. The timer is created inside
		/// this.components so it is disposed with that container.
		/// </summary>
		private void InitializeComponent() {
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.pParam = new System.Windows.Forms.Panel();
			this.tsParam = new ZalveZa.SM.Controls.TSAutoParam();
			this.pMove = new ZalveZa.SM.ParmModule.TSPanelMove(this.components);
			this.bottom = new System.Windows.Forms.Panel();
			this.lkCancelEdit = new System.Windows.Forms.LinkLabel();
			this.lblPrice = new System.Windows.Forms.Label();
			this.lkChangeToEdit = new System.Windows.Forms.LinkLabel();
			this.lkChangeToCommon = new System.Windows.Forms.LinkLabel();
			this.lkBatchEditParmValue = new System.Windows.Forms.LinkLabel();
			this.lkBatchEditParmPosition = new System.Windows.Forms.LinkLabel();
			this.lkBatchResetBillParm = new System.Windows.Forms.LinkLabel();
			this.lkSaveEdit = new System.Windows.Forms.LinkLabel();
			this.lklParmValueLimit = new System.Windows.Forms.LinkLabel();
			this.lkDisplay = new System.Windows.Forms.LinkLabel();
			this.lvParm = new System.Windows.Forms.ListView();
			this.groupBox1.SuspendLayout();
			this.pParam.SuspendLayout();
			this.pMove.SuspendLayout();
			this.SuspendLayout();
			
			this.groupBox1.Controls.Add(this.pParam);
			this.groupBox1.Controls.Add(this.pMove);
			this.groupBox1.Controls.Add(this.lkCancelEdit);
			this.groupBox1.Controls.Add(this.lblPrice);
			this.groupBox1.Controls.Add(this.lklParmValueLimit);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(752, 365);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "";
			
			this.pParam.Controls.Add(this.tsParam);
			this.pParam.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pParam.Location = new System.Drawing.Point(3, 326);
			this.pParam.Name = "pnlBom";
			this.pParam.Size = new System.Drawing.Size(746, 36);
			this.pParam.TabIndex = 4;
			
			this.tsParam.Dock = System.Windows.Forms.DockStyle.Left;
			this.tsParam.Location = new System.Drawing.Point(0, 0);
			this.tsParam.Name = "tsAutoParam";
			this.tsParam.Size = new System.Drawing.Size(100, 36);
			this.tsParam.TabIndex = 0;
			
			this.pMove.AutoScroll = true;
			this.pMove.Controls.Add(this.bottom);
			this.pMove.Dock = System.Windows.Forms.DockStyle.Top;
			this.pMove.Location = new System.Drawing.Point(3, 17);
			this.pMove.MaxRowCount = 4;
			this.pMove.Name = "pnlMove";
			this.pMove.Size = new System.Drawing.Size(746, 309);
			this.pMove.TabIndex = 2;
			
			this.bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottom.Location = new System.Drawing.Point(0, 308);
			this.bottom.Name = "pnlBottom";
			this.bottom.Size = new System.Drawing.Size(746, 1);
			this.bottom.TabIndex = 1;
			
			this.lkCancelEdit.AutoSize = true;
			this.lkCancelEdit.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.lkCancelEdit.Location = new System.Drawing.Point(259, 0);
			this.lkCancelEdit.Name = "lkCancelEdit";
			this.lkCancelEdit.Size = new System.Drawing.Size(53, 12);
			this.lkCancelEdit.TabIndex = 3;
			this.lkCancelEdit.TabStop = true;
			this.lkCancelEdit.Text = "";
			
			this.lblPrice.AutoSize = true;
			this.lblPrice.Location = new System.Drawing.Point(730, 0);
			this.lblPrice.Name = "lklPrice";
			this.lblPrice.Size = new System.Drawing.Size(119, 12);
			this.lblPrice.TabIndex = 0;
			this.lblPrice.Text = "";
			
			this.lkDisplay.AutoSize = true;
			this.lkDisplay.LinkColor = System.Drawing.Color.Blue;
			this.lkDisplay.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.lkDisplay.Location = new System.Drawing.Point(40, 0);
			this.lkDisplay.Name = "lkDisplay";
			this.lkDisplay.Size = new System.Drawing.Size(89, 12);
			this.lkDisplay.TabIndex = 0;
			this.lkDisplay.LinkColor = System.Drawing.Color.Black;
			this.lkDisplay.TabStop = true;
			this.lkDisplay.Text = "";
			this.lkDisplay.Tag = 0;
			this.lkDisplay.Click += new System.EventHandler(this.lkDisplay_Click);
			
			this.lkChangeToEdit.AutoSize = true;
			this.lkChangeToEdit.LinkColor = System.Drawing.Color.Blue;
			this.lkChangeToEdit.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.lkChangeToEdit.Location = new System.Drawing.Point(90, 0);
			this.lkChangeToEdit.Name = "lkChangeToEdit";
			this.lkChangeToEdit.Size = new System.Drawing.Size(89, 12);
			this.lkChangeToEdit.TabIndex = 0;
			this.lkChangeToEdit.TabStop = true;
			this.lkChangeToEdit.Text = "";
			
			this.lkChangeToCommon.AutoSize = true;
			this.lkChangeToCommon.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.lkChangeToCommon.Location = new System.Drawing.Point(90, 0);
			this.lkChangeToCommon.Name = "lkChangeToCommon";
			this.lkChangeToCommon.Size = new System.Drawing.Size(89, 12);
			this.lkChangeToCommon.TabIndex = 1;
			this.lkChangeToCommon.TabStop = true;
			this.lkChangeToCommon.Text = "";
			
			this.lkSaveEdit.AutoSize = true;
			this.lkSaveEdit.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.lkSaveEdit.Location = new System.Drawing.Point(200, 0);
			this.lkSaveEdit.Name = "lkSaveEdit";
			this.lkSaveEdit.Size = new System.Drawing.Size(53, 12);
			this.lkSaveEdit.TabIndex = 2;
			this.lkSaveEdit.TabStop = true;
			this.lkSaveEdit.Text = "";
			
			this.lkBatchEditParmValue.AutoSize = true;
			this.lkBatchEditParmValue.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.lkBatchEditParmValue.Location = new System.Drawing.Point(430, 0);
			this.lkBatchEditParmValue.Name = "lkBatchEditParmFormula";
			this.lkBatchEditParmValue.Size = new System.Drawing.Size(53, 12);
			this.lkBatchEditParmValue.TabIndex = 0;
			this.lkBatchEditParmValue.TabStop = true;
			this.lkBatchEditParmValue.Text = "";
			
			this.lkBatchEditParmPosition.AutoSize = true;
			this.lkBatchEditParmPosition.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.lkBatchEditParmPosition.Location = new System.Drawing.Point(350, 0);
			this.lkBatchEditParmPosition.Name = "lkBatchEditParmPosition";
			this.lkBatchEditParmPosition.Size = new System.Drawing.Size(53, 12);
			this.lkBatchEditParmPosition.TabIndex = 0;
			this.lkBatchEditParmPosition.TabStop = true;
			this.lkBatchEditParmPosition.Text = "";
			
			this.lkBatchResetBillParm.AutoSize = true;
			this.lkBatchResetBillParm.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.lkBatchResetBillParm.Location = new System.Drawing.Point(510, 0);
			this.lkBatchResetBillParm.Name = "lkBatchResetBillParm";
			this.lkBatchResetBillParm.Size = new System.Drawing.Size(53, 12);
			this.lkBatchResetBillParm.TabIndex = 0;
			this.lkBatchResetBillParm.TabStop = true;
			this.lkBatchResetBillParm.Text = "";
			
			this.lklParmValueLimit.AutoSize = true;
			this.lklParmValueLimit.Location = new System.Drawing.Point(600, 0);
			this.lklParmValueLimit.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
			this.lklParmValueLimit.Name = "lklParmValueLimit";
			this.lklParmValueLimit.Size = new System.Drawing.Size(100, 23);
			this.lklParmValueLimit.TabIndex = 0;
			this.lklParmValueLimit.TabStop = true;
			this.lklParmValueLimit.Text = "";
			
			this.lvParm.Location = new System.Drawing.Point(0, 0);
			this.lvParm.Name = "lvParm";
			this.lvParm.Size = new System.Drawing.Size(121, 97);
			this.lvParm.TabIndex = 0;
			this.lvParm.UseCompatibleStateImageBehavior = false;
			this.lvParm.Visible = false;
			this.lvParm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lvParm.View = System.Windows.Forms.View.List;
			
			this.Controls.Add(this.lkDisplay);
			this.Controls.Add(this.lkChangeToCommon);
			this.Controls.Add(this.lkBatchEditParmValue);
			this.Controls.Add(this.lkBatchEditParmPosition);
			this.Controls.Add(this.lkBatchResetBillParm);
			this.Controls.Add(this.lkChangeToEdit);
			this.Controls.Add(this.lkSaveEdit);
			this.Controls.Add(this.groupBox1);
			this.groupBox1.Controls.Add(this.lvParm);
			this.Size = new System.Drawing.Size(752, 365);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.pParam.ResumeLayout(false);
			this.pMove.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
