/*
 * Shows the approval steps of a bill modification request as a vertical stack of item controls.
 * BeginAjustItem reads the first row of the given view and always adds the applicant item. It then
 * adds the stocker, producer and receiver items only when each is required, filling in the name,
 * time and explanation once that stage is confirmed. The chosen items go into listControl in that
 * order, and ProcessMark spaces them over the control's height, both right after filling and on
 * every client size change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;


namespace ZalveZa.SM.ModifyBill
{
	/// <summary>
	/// 审批流程组件
	/// </summary>
	public class UCModifyBillProcess : UserControl
	{
		/// <summary>
		/// 审批过程项
		/// </summary>
		UCModifyBillProcessItem processApplyer;
		/// <summary>
		/// The four items are created once in the constructor and reused on each BeginAjustItem
		/// call, which re-adds only the ones needed.
		/// </summary>
		UCModifyBillProcessItem processProducerAndBox;
		UCModifyBillProcessItem processStocker;
		UCModifyBillProcessItem processReceiver;
		/// <summary>
		/// Holds the added items in display order; it stays null until BeginAjustItem sees at least
		/// one row, and ProcessMark returns early while it is null.
		/// </summary>
		List<Control> listControl;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// 流程批复组件构造函数
		/// </summary>
		public UCModifyBillProcess()
		{
			InitializeComponent();
			processApplyer = new UCModifyBillProcessItem();
			processProducerAndBox = new UCModifyBillProcessItem();
			processStocker = new UCModifyBillProcessItem();
			processReceiver = new UCModifyBillProcessItem();
			// Resizing re-runs the layout so the items keep their even spacing.
			this.ClientSizeChanged += new EventHandler(This_ClientSizeChanged);
		}
		/// <summary>
		/// 开始调整整体组件中各项的位置       
		/// </summary>
		/// <param name="dvModifyInfo">审批请求处理结果数据集</param>
		/// <param name="lklView">“查看”超链接组件</param>
		public void BeginAjustItem(DataView dvModifyInfo, LinkLabel lklView)
		{
			// An empty view changes nothing, so the previous items and link state stay on screen.
			if (dvModifyInfo.Count > 0)
			{
				listControl = new List<Control>();
				// Removes the items from an earlier call, so a stage that is no longer required
				// disappears.
				this.Controls.Clear();
				DataRowView drvRowView = (DataRowView)dvModifyInfo[0];//取得审批请求处理行视图[数据集的第一行]
				//获取当前单据修改状态等级
				int state = drvRowView["BillModifyStatus"] == DBNull.Value ? 0 : Convert.ToInt32(drvRowView["BillModifyStatus"]);
				//是否需要生产员确认
				bool isNeedProducerApprove = drvRowView["IsNeedProducerApprove"] == DBNull.Value ? false : Convert.ToBoolean(drvRowView["IsNeedProducerApprove"]);
				//是否需要验单领取员确认
				bool isNeedStockerApprove = drvRowView["IsNeedStockerApprove"] == DBNull.Value ? false : Convert.ToBoolean(drvRowView["IsNeedStockerApprove"]);
				//是否需要收货员确认
				bool isNeedReceiverApprove = drvRowView["IsNeedReceiverApprove"] == DBNull.Value ? false : Convert.ToBoolean(drvRowView["IsNeedReceiverApprove"]);
				//申请人名称及申请时间
				string ApplyerName = drvRowView["ModifyApplyer"].ToString().TrimEnd();
				// DBNull converts to an empty string through ToString, so a missing name or time
				// shows as blank text instead of throwing.
				string ApplyTime = drvRowView["ModifyApplyTime"].ToString().TrimEnd();
				//生产员处理人名称
				string ProducerName = drvRowView["ProducerName"].ToString().TrimEnd();
				//生产员处理时间
				string ProducerApproveTime = drvRowView["ProducerApproveTime"].ToString().TrimEnd();
				//生产处理状态等级
				int intProducerApproveStatus = drvRowView["ProducerApproveStatus"] == DBNull.Value ? 0 : Convert.ToInt16(drvRowView["ProducerApproveStatus"]);
				string producerExplain = drvRowView["ProducerExplain"].ToString().TrimEnd();
				//验单处理人名称
				string StockerName = drvRowView["StockerName"].ToString().TrimEnd();
				//验单处理时间
				string StockerApproveTime = drvRowView["StockerApproveTime"].ToString().TrimEnd();
				int intStockerApproveStatus = drvRowView["StockerApproveStatus"] == DBNull.Value ? 0 : Convert.ToInt16(drvRowView["StockerApproveStatus"]);
				string stockerExplain = drvRowView["StockerExplain"].ToString().TrimEnd();
				//收货员处理人名称
				string ReceiverName = drvRowView["ReceiverName"].ToString().TrimEnd();
				//收货员处理时间
				string ReceiverApproveTime = drvRowView["FinancerApproveTime"].ToString().TrimEnd();
				int intReceiverApproveStatus = drvRowView["ReceiverApproveStatus"] == DBNull.Value ? 0 : Convert.ToInt16(drvRowView["ReceiverApproveStatus"]);
				string ReceiverExplain = drvRowView["ReceiverExplain"].ToString().TrimEnd();

				// A status above 1 counts as submitted: a null or 0 status gives state 0, and with
				// 1 the link is disabled and the applicant item is greyed with empty info.
				if (state > 1)//已提交修改申请
				{
					lklView.Enabled = true;
					processApplyer.Visible = true;
					processApplyer.Enabled = true;
					processApplyer.ProcessName = "";
					processApplyer.ProcessInfo = "(" + ApplyerName + "   " + ApplyTime + ")";
				}
				else
				{
					lklView.Enabled = false;
					processApplyer.Enabled = false;
					processApplyer.Visible = true;
					processApplyer.ProcessName = "";
					processApplyer.ProcessInfo = "";
				}
				// The applicant item is always added first, so listControl has at least one item
				// and ProcessMark never divides by zero.
				this.Controls.Add(processApplyer);
				listControl.Add(processApplyer);

				// The order of these blocks sets the vertical order: stocker, then producer, then
				// receiver.
				if (isNeedStockerApprove)//需要验单领取员确认
				{
					processStocker.Visible = true;
					// Any status above 0 counts as confirmed; a null status was mapped to 0 above
					// and so shows as pending.
					if (intStockerApproveStatus > 0)//验单领取员已经确认
					{
						processStocker.Enabled = true;
						processStocker.ProcessName = "";
						processStocker.ApproveDescription = stockerExplain;
						processStocker.ProcessInfo = "(" + StockerName + "   " + StockerApproveTime + ")";
					}
					else
					{
						processStocker.Enabled = false;
						processStocker.ProcessName = "";
						processStocker.ProcessInfo = "";
					}
					this.Controls.Add(processStocker);
					listControl.Add(processStocker);
				}

				if (isNeedProducerApprove)//需要生产员确认
				{
					processProducerAndBox.Visible = true;
					if (intProducerApproveStatus > 0)//生产员已经确认
					{
						processProducerAndBox.Enabled = true;
						processProducerAndBox.ProcessName = "";
						processProducerAndBox.ApproveDescription = producerExplain;
						processProducerAndBox.ProcessInfo = "(" + ProducerName + "   " + ProducerApproveTime + ")";
					}
					else
					{
						processProducerAndBox.Enabled = false;
						processProducerAndBox.ProcessName = "";
						processProducerAndBox.ProcessInfo = "";
					}
					this.Controls.Add(processProducerAndBox);
					listControl.Add(processProducerAndBox);
				}

				if (isNeedReceiverApprove)//需要收货员确认
				{
					processReceiver.Visible = true;
					if (intReceiverApproveStatus > 0)//收货员已经确认
					{
						processReceiver.Enabled = true;
						processReceiver.ProcessName = "";
						processReceiver.ApproveDescription = ReceiverExplain;
						processReceiver.ProcessInfo = "(" + ReceiverName + "   " + ReceiverApproveTime + ")";
					}
					else
					{
						processReceiver.Enabled = false;
						processReceiver.ProcessName = "";
						processReceiver.ProcessInfo = "";
					}
					this.Controls.Add(processReceiver);
					listControl.Add(processReceiver);
				}

				// The layout runs only after every needed item has been added, because the slot
				// height depends on the item count.
				ProcessMark();
			}
		}
		/// <summary>
		/// 组件大小改变时重新排列各审批项
		/// </summary>
		void This_ClientSizeChanged(object sender, EventArgs e)
		{
			// A layout error is passed to DealWithError rather than propagating out of the resize
			// event.
			try
			{
				ProcessMark();
			}
			catch (Exception exp)
			{
				ZalveZa.Helper.WinFunction.DealWithError(exp);
			}
		}
		/// <summary>
		/// 每个审批对象在整体组件视图中的位置。
		/// </summary>
		private void ProcessMark()
		{
			// Splits Height into equal slots, one per item, and uses half the leftover space of
			// the first item as the gap above and below each item. For example, with Height 245,
			// three items and an item height of 40, the slot is 81, the gap is 20 and the tops are
			// 20, 100 and 180.
			int countItem;
			int intTop;
			int intItemHeight;
			int intSpan = 0;
			Control itemControl;

			if (listControl == null)
			{
				return;
			}
			countItem = listControl.Count;
			if (countItem > 0)
			{
				intTop = 0;
				intItemHeight = Height / countItem;
				for (int i = 0; i < countItem; i++)
				{
					itemControl = listControl[i];
					// Zero means "not yet computed", so if the first gap works out to 0, it is
					// recomputed from the next item.
					if (intSpan == 0)
					{
						intSpan = (intItemHeight - itemControl.Height) / 2;
					}
					intTop += intSpan;
					// Each item is stretched to the full width of this control.
					itemControl.Width = Width;
					itemControl.Top = intTop;
					intTop += itemControl.Height + intSpan;
				}
			}
		}
		/// <summary>
		/// InitializeComponent never creates components, so it stays null and only the base
		/// disposal runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Sets up font-based scaling and a default size of 281 by 245.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Name = "UCModifyBillProcess";
			this.Size = new Size(281, 245);
			this.ResumeLayout(false);
		}
	}
}
