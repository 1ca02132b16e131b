/*
 * Shows the caller's door rows in a list and, on Perform, runs one stored procedure per door. Each
 * call runs on its own worker thread, one row at a time. The UI thread polls that thread and then
 * marks the row with an image and status text. The worker and the UI thread share state only
 * through m_dicThreadResults, keyed by row index. Clicking a row opens that door's edit page. With
 * the auto flag set, the batch starts from the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.PageCommon;
using ZalveZa.Properties;
using ZalveZa.UIBase;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;
using HelperCenter = ZalveZa.PageCommon.HelperCenter;

namespace ZalveZa.BD
{
	/// <summary>
	/// 门批量计算
	/// </summary>
	public class BDBatchCalculate : UIPageBase
	{
		private String m_strErrorMsg = "";
		/// <summary>
		/// Cleared at the start of each run; the loop stops early once it holds any entry.
		/// </summary>
		private List<Boolean> m_bolIsRecordSuccesses =  new List<Boolean>();
		/// <summary>
		/// Worker for the row now being calculated; replaced for each row.
		/// </summary>
		private Thread m_thd;
		private DateTime m_datBatchCalculateBeginTime = DateTime.Now;
		/// <summary>
		/// Keyed by row index: null while that row's worker runs, "" on success, otherwise the
		/// exception message.
		/// </summary>
		private Dictionary<Int32, String> m_dicThreadResults =  new Dictionary<Int32 , String>();
		/// <summary>
		/// Set by Stop and read before each row starts, so the row already running still finishes.
		/// </summary>
		private Boolean m_bolIsBatchCalculateStop;
		/// <summary>
		/// Rows supplied by the caller; each becomes one list item whose Tag points back to it.
		/// </summary>
		private List<DataRow> m_lstDetail;
		private Boolean m_bolIsAutoCalculate;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ToolStrip toolStrip;
		private ERPToolButtonPerm btnClose;
		private ERPToolButtonPerm btnStop;
		private System.Windows.Forms.ListView lstFiles;
		private ERPToolButtonPerm btnPerform;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel lblStatus;
		private System.Windows.Forms.Label label1;

		/// <summary>
		/// 门批量计算
		/// </summary>
		/// <param name="lstDetail">被计算的门的行集合</param>
		public BDBatchCalculate(List<DataRow> lstDetail,Boolean bolIsAutoCalculate)
		{
			InitializeComponent();
			DialogSizeAuto = true;
			this.m_lstDetail = lstDetail;
			this.m_bolIsAutoCalculate = bolIsAutoCalculate;
			//填充表格
			FillItem();
		
			// Image indexes used below: 0 not yet run, 1 running, 2 failed, 3 succeeded.
			ImageList ListImage = new ImageList();
			ListImage.ImageSize = new Size(16, 16);
			ListImage.Images.Add(Resources.Empty);
			ListImage.Images.Add(Resources.GetSeparatorArrow());
			ListImage.Images.Add(Resources.btnEdit);
			ListImage.Images.Add(Resources.Checked);
			this.lstFiles.SmallImageList = ListImage;
			this.lstFiles.LargeImageList = ListImage;
			this.lstFiles.GridLines = true;
			this.lstFiles.FullRowSelect = true;
			this.lstFiles.AllowColumnReorder= true;
			this.lstFiles.HeaderStyle = ColumnHeaderStyle.Clickable;
			// Widths come from the list width at construction; at 689 pixels they are 137, 344 and
			// 206.
			this.lstFiles.Columns.Add("物料类别").Width = (int)(this.lstFiles.Width * 0.2);
			this.lstFiles.Columns.Add("产品名称").Width = (int)(this.lstFiles.Width * 0.5);
			this.lstFiles.Columns.Add("状态").Width = (int)(this.lstFiles.Width * 0.3);
			if (bolIsAutoCalculate)
			{
				// The batch is triggered inside the constructor, before the helper button is added
				// below.
				this.btnPerform.PerformClick();
			}
			//调整配置按钮位置到最后
			this.AdjustConfigButtonPosition();
		}
		
		private void lstFiles_MouseClick(Object sender, MouseEventArgs e)
		{
			try
			{
				// Collects every row's Tag although only the clicked item is used below.
				List<DataRow> lstDataRows = new List<DataRow>();
				foreach (ListViewItem oneResourceItem in this.lstFiles.Items)
				{
					lstDataRows.Add(oneResourceItem.Tag as DataRow);
				}
				ListViewItem item = this.lstFiles.HitTest(e.X, e.Y).Item;
				DataRow dr = item.Tag as DataRow;
				//门的id
				String doorid = dr["BOMDoorHeaderID"].ToString().TrimEnd();
				//门的物料ID
				String itemnid = dr["ItemNCodeID"].ToString().TrimEnd();
				// An empty door id is sent as "0".
				if (doorid == "")
				{
					doorid = "0";
				}
				// Opens the page as a modal dialog in edit status, passing the clicked row's
				// material id and door id.
				RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(30010.ToString(), "_BizObjID", "30010", "ItemNCodeID", itemnid, "BOMDoorHeaderID", doorid, "_PageStatus", "_Edit"));
			}
			catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
			}
		}

		private void FillItem()
		{
			ListViewItem item;
			foreach (DataRow oneRow in this.m_lstDetail)
			{
				// Image 0 marks the row as not yet calculated; the status column starts empty.
				item = new ListViewItem(oneRow["ItemPropertyNCodeName01"].ToString().TrimEnd(), 0);
				item.SubItems.Add(oneRow["ItemNCodeName"].ToString().TrimEnd());
				item.SubItems.Add("");
				item.Tag = oneRow;
				this.lstFiles.Items.Add(item);
			}
		}
		
		/// <summary>
		/// 系统预处理
		/// </summary>
		public override void PreShowPage()
		{
			base.PreShowPage();
			// Raises the ready event once base preprocessing has run.
			UIReadyEventArgs args = new UIReadyEventArgs();
			this.OnPageReady(args);
		}

		#region 控件事件
		
		private void btnClose_Click(Object sender, EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch(Exception er)
			{
				WinFunction.DealWithError(er);
			}
		}

		private void btnStop_Click(Object sender, EventArgs e)
		{
			try
			{
				// The batch loop reads this flag before starting the next row, so closing here
				// ends the run after the current row.
				this.m_bolIsBatchCalculateStop = true;
				this.Close();
			}
			catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
			}
		}

		private void btnPerform_Click(Object sender, EventArgs e)
		{
			try
			{
				Boolean isErr = false;
				try
				{
					try
					{
						//执行时禁用按钮
						this.m_bolIsBatchCalculateStop = false;
						this.btnStop.Enabled = true;
						this.btnPerform.Enabled = false;
						//执行计算
						if (this.lstFiles.Items.Count > 0)
						{
							Boolean isExit = false;
							for (Int32 i = 0; i < this.lstFiles.Items.Count; i++) 
							{
								if (this.lstFiles.Items[i].ImageIndex != 0) 
								{
									isExit = true;
								}
							}
							this.lblStatus.Text = "";
							Application.DoEvents();
							this.m_bolIsRecordSuccesses.Clear();
							// Clearing results means each row index is added only once per run, so
							// the worker's Add cannot meet a duplicate key.
							this.m_dicThreadResults.Clear();
							this.m_datBatchCalculateBeginTime = DateTime.Now;
							for (Int32 i = 0; i < this.lstFiles.Items.Count; i++)
							{
								this.lstFiles.Items[i].ImageIndex.ToString();
								if(this.m_bolIsRecordSuccesses.Count > 0 || this.m_bolIsBatchCalculateStop)
								{
									break;
								}
								DataRow row = this.lstFiles.Items[i].Tag as DataRow;
								ArgPackage parament = new ArgPackage();
								parament.index = i;
								parament.BOMDoorHeaderID = row["BOMDoorHeaderID"].ToString();
								//进度图标
								this.lstFiles.Items[i].ImageIndex = 1;
								//任务执行中
								this.m_thd = new Thread(RunCalculagraph);
								this.m_thd.Start(parament);
								// Busy-waits in 100 ms steps while pumping messages, so the window
								// repaints and a Stop click can be handled during each row.
								while (this.m_thd.ThreadState != ThreadState.AbortRequested && this.m_thd.ThreadState != ThreadState.Aborted  && this.m_thd.ThreadState != ThreadState.StopRequested && this.m_thd.ThreadState != ThreadState.Stopped) 
								{
									Thread.Sleep(100);
									Application.DoEvents();
								}
								DataRow dr = this.lstFiles.Items[i].Tag as DataRow;
								// An empty string is the worker's success marker; anything else is
								// reported as a failure.
								if (this.m_dicThreadResults.ContainsKey(i) && this.m_dicThreadResults[i] == "")
								{
									//模拟计算成功图标
									this.lstFiles.Items[i].ImageIndex = 3;
									this.lstFiles.Items[i].SubItems[2].Text = "模拟计算成功！";
								}
								else
								{
									//模拟计算失败图标
									this.lstFiles.Items[i].ImageIndex = 2;
									// Overwritten on every failure, so it keeps only the last
									// failing row's message.
									this.m_strErrorMsg = "执行[" + this.lstFiles.Items[i].Text + "]时出错：" + Environment.NewLine + this.m_dicThreadResults[i] + Environment.NewLine;
									this.lstFiles.Items[i].SubItems[2].Text = this.m_dicThreadResults[i];
									isErr = true;
								}
							}
							TimeSpan span = DateTime.Now - this.m_datBatchCalculateBeginTime;
						}
						if (this.m_bolIsRecordSuccesses.Count > 0)
						{
							this.lblStatus.Text = "";
						}
						else
						{
							this.lblStatus.Text = "";
						}
					}
					catch (Exception er)
					{
						WinFunction.DealWithError(er);
					}
				}
				finally 
				{
					//执行结束,恢复按钮
					this.m_bolIsBatchCalculateStop = false;
					this.btnStop.Enabled = false;
					this.btnPerform.Enabled = true;
				}
			}
			catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
			}
		}
		#endregion
		
		private void RunCalculagraph(Object obj)
		{
			// Runs on the worker thread and reports only through m_dicThreadResults, never
			// touching controls.
			ArgPackage arg = (ArgPackage)obj;
			try
			{
				// Reserving the key first lets either catch block set the message with the
				// indexer.
				this.m_dicThreadResults.Add(arg.index, null);
				//批量执行
				DataTable dtArg = new DataTable();
				dtArg.Columns.Add("BOMDoorHeaderID", typeof(Int64));
				dtArg.Columns.Add("SessionID", typeof(Int64));
				dtArg.Columns.Add("LoginName", typeof(String));
				DataRow drArg = dtArg.NewRow();
				// The id arrives as a string; if it cannot convert to Int64, the assignment throws
				// and the outer catch records the message.
				drArg["BOMDoorHeaderID"] = arg.BOMDoorHeaderID;
				dtArg.Rows.Add(drArg);
				dtArg.AcceptChanges();
				try
				{
					DataView dvResult = null;
					DataSet dsResult = null;
					// No result data is read back; returning without an exception counts as
					// success.
					PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001600, dtArg, ref dvResult, ref dsResult);
					this.m_dicThreadResults[arg.index] =  "";
				}
				catch (Exception ex)
				{
					this.m_dicThreadResults[arg.index] = ex.Message;
				}
			}
			catch(Exception er)
			{
				this.m_dicThreadResults[arg.index] = er.Message;
			}
		}

		/// <summary>
		/// 将帮助按钮添加到工具条末尾
		/// </summary>
		private void AdjustConfigButtonPosition()
		{
			// Appends the shared helper button after Close, Stop and Perform.
			ERPToolStripDropDownButton btnConfig = (ERPToolStripDropDownButton)HelperCenter.VideoHelper.GetHelperButton(120001);
			this.toolStrip.Items.Add(btnConfig);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout: a toolbar, the list filling the page, a bottom label and a status
		/// strip.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BDBatchCalculate));
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.btnClose = new ERPToolButtonPerm();
			this.btnStop = new ERPToolButtonPerm();
			this.btnPerform = new ERPToolButtonPerm();
			this.lstFiles = new System.Windows.Forms.ListView();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.label1 = new System.Windows.Forms.Label();
			this.toolStrip.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip
			// 
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnClose,
			this.btnStop,
			this.btnPerform});
			this.toolStrip.Location = new System.Drawing.Point(0, 0);
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.Size = new System.Drawing.Size(689, 35);
			this.toolStrip.TabIndex = 0;
			// 
			// btnClose
			// 
			this.btnClose.ButtonOperationCode = null;
			this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
			this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(33, 32);
			this.btnClose.Text = "";
			this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnStop
			// 
			this.btnStop.ButtonOperationCode = null;
			this.btnStop.Image = ((System.Drawing.Image)(resources.GetObject("btnStop.Image")));
			this.btnStop.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnStop.Name = "btnStop";
			this.btnStop.Size = new System.Drawing.Size(33, 32);
			this.btnStop.Text = "";
			this.btnStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
			// 
			// btnPerform
			// 
			this.btnPerform.ButtonOperationCode = null;
			this.btnPerform.Image = ((System.Drawing.Image)(resources.GetObject("btnPerform.Image")));
			this.btnPerform.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnPerform.Name = "btnPerform";
			this.btnPerform.Size = new System.Drawing.Size(33, 32);
			this.btnPerform.Text = "";
			this.btnPerform.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnPerform.Click += new System.EventHandler(this.btnPerform_Click);
			// 
			// lstFiles
			// 
			this.lstFiles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstFiles.FullRowSelect = true;
			this.lstFiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lstFiles.Location = new System.Drawing.Point(0, 35);
			this.lstFiles.Name = "lstFiles";
			this.lstFiles.Size = new System.Drawing.Size(689, 409);
			this.lstFiles.TabIndex = 1;
			this.lstFiles.UseCompatibleStateImageBehavior = false;
			this.lstFiles.View = System.Windows.Forms.View.Details;
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.lblStatus});
			this.statusStrip1.Location = new System.Drawing.Point(0, 456);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(689, 22);
			this.statusStrip1.TabIndex = 2;
			this.statusStrip1.Text = "";
			// 
			// lblStatus
			// 
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(53, 17);
			this.lblStatus.Text = "";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.label1.ForeColor = System.Drawing.Color.DarkRed;
			this.label1.Location = new System.Drawing.Point(0, 444);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(209, 12);
			this.label1.TabIndex = 3;
			this.label1.Text = "";
			// 
			// BDBatchCalculate
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lstFiles);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStrip);
			this.Name = "BDBatchCalculate";
			this.PageTitle = "";
			this.Size = new System.Drawing.Size(689, 478);
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private class ArgPackage
		{
			/// <summary>
			/// -1 until the batch loop sets the row's position in the list.
			/// </summary>
			public Int32 index = -1;
			public Object BOMDoorHeaderID = "";
		}
	}
}
