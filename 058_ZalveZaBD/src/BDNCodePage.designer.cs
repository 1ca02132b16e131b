using System;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Runtime.CompilerServices;
using ZalveZa.Adapter;
using ZalveZa.BaseAdapter;
using ZalveZa.BaseType;
using ZalveZa.BD;
using ZalveZa.CommonLogic;
using ZalveZa.Constants;
using ZalveZa.Controls;
using ZalveZa.StyleResource;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.BD {
	public partial class BDNCodePage : UIQueryPerm {
		/// <summary>
		/// 根据页签按钮的总宽度设置左右滚动按钮并重新排列页签按钮
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		#region private void SetCtrlByPanel()

		private void SetCtrlByPanel()
		{
			//页签按钮总宽度
			int totalWidth = 0;
			//页签按钮最左侧位置
			int minLeft = 9999;

			foreach (Control ctrl in this.turnButtonPanel.Controls)
			{
				if (!ctrl.Visible)
				{
					continue;
				}
				if (ctrl.GetType() != typeof(TSTurnButton))
				{
					continue;
				}
				totalWidth += ctrl.Width + this._panelControlSpacing;
				int left = ctrl.Location.X;
				if (minLeft > left)
				{
					minLeft = left;
				}
			}
			totalWidth += this._panelControlSpacing;

			if (totalWidth > this.turnButtonPanel.Width)
			{
				//显示左右滚动按钮
				this.btnTurnLeft.Visible = true;
				this.btnTurnRight.Visible = true;
				this.btnTurnLeft.BringToFront();
				this.btnTurnRight.BringToFront();
				this.btnTurnRight.Location = new Point(this.turnButtonPanel.Width - this.btnTurnRight.Width, 0);

				int offset = this.btnTurnLeft.Width + this._panelControlSpacing - minLeft;
				foreach (Control ctrl in this.turnButtonPanel.Controls)
				{
					if (ctrl.GetType() == typeof(TSTurnButton))
					{
						ctrl.Location = new Point(ctrl.Location.X + offset, ctrl.Location.Y);
					}
				}
			}
			else
			{
				//隐藏左右滚动按钮
				this.btnTurnLeft.Visible = false;
				this.btnTurnRight.Visible = false;

				int offset = this._panelControlSpacing - minLeft;
				foreach (Control ctrl in this.turnButtonPanel.Controls)
				{
					if (ctrl.GetType() == typeof(TSTurnButton))
					{
						ctrl.Location = new Point(ctrl.Location.X + offset, ctrl.Location.Y);
					}
				}
			}
		}

		#endregion

		/// <summary>
		/// 按照业务对象的查询页设置调整面板上控件的位置
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		#region private void SetFilterPanel()

		private void SetFilterPanel()
		{
			string strBizObjID = "";
			if (((Dictionary<string, string>)this.PageParams).ContainsKey("_BizObjID"))
			{
				strBizObjID = ((Dictionary<string, string>)this.PageParams)["_BizObjID"].ToString().Trim();
			}

			int bizObjID = Convert.ToInt32(strBizObjID == "" ? "0" : strBizObjID);
			if (bizObjID == 0)
			{
				return;
			}

			DataTable dtBizObject = (DataTable)this.GetBizObjectTable(bizObjID, "_BizObj");
			if (dtBizObject.Rows.Count <= 0)
			{
				return;
			}

			int PanelHideSort = Convert.ToInt32(dtBizObject.Rows[0]["CriteriaPageHideSort"]);
			int PanelHideResult = Convert.ToInt32(dtBizObject.Rows[0]["CriteriaPageHideResult"]);

			//面板偏移量
			int offset = 0;
			if (PanelHideSort != 0 && PanelHideResult != 0)
			{
				offset = this._criteriaPanelOffset;
			}

			this.gBoxConditions.Width = this.gBoxConditions.Width - offset;
			this.btnFilterRight.Location = new Point(this.btnFilterRight.Location.X - offset, this.btnFilterRight.Location.Y);
			this.btnResultRight.Location = new Point(this.btnResultRight.Location.X - offset, this.btnResultRight.Location.Y);
			this.btnShelterRight.Location = new Point(this.btnShelterRight.Location.X - offset, this.btnShelterRight.Location.Y);
			this.pnlLeftButtons.Location = new Point(this.pnlLeftButtons.Location.X - offset, this.pnlLeftButtons.Location.Y);
		}

		#endregion

		/// <summary>
		/// 初始化按钮方法，对各个button进行事件注册
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		#region private void InitLeftToolStripButtons()

		private void InitLeftToolStripButtons()
		{
			if (this.view == null)
			{
				return;
			}

			DataView buttonView = this.view.ButtonTable.DefaultView;
			buttonView.RowFilter = "isnull(Visible,0)<>0 and MTButtonText not like '\\\\' and MTButtonText not like '\\' and \r\n                                        ( MTButtonAction <> 'OpenEdit' and          MTButtonAction <> 'OpenView' and \r\n                                        MTButtonAction <> 'btnRefresh' and          MTButtonAction <> 'btnFilter' and \r\n                                        MTButtonAction <> 'btnOpenAdd' and          MTButtonAction <> 'btnAdd' and \r\n                                        MTButtonAction <> 'PageConfig' and          MTButtonAction <> 'ReportTemplateConfig1' and \r\n                                        MTButtonAction <> 'ReportTemplateConfig2' and  MTButtonAction <> 'PreviewReport' and \r\n                                        MTButtonAction <> 'GenReportTemp' and       MTButtonAction <> 'DirectPrint' and \r\n                                        MTButtonAction <> 'btnPreview' and          MTButtonAction <> 'btnFormulaMultiEdit' and \r\n                                        MTButtonAction <> 'btnTaxis' and            MTButtonAction <> 'btnFieldShow' and \r\n                                        MTButtonAction <> 'btnDelete' and           MTButtonAction <> 'btnSave' and \r\n                                        MTButtonAction <> 'btnApprove' and          MTButtonAction <> 'btnUnApprove' and \r\n                                        MTButtonAction <> 'btnForbid' and           MTButtonAction <> 'btnUnForbid' and \r\n                                        MTButtonAction <> 'btnAccessory' and        MTButtonAction <> 'btnTransfer' and \r\n                                        MTButtonAction <> 'btnGenFormula' and       MTButtonAction <> 'ViewType' and \r\n                                        MTButtonAction <> 'DetailType' and          MTButtonAction <> 'ImageType' and \r\n                                        MTButtonAction <> 'BigImageType' and        MTButtonAction <> 'Approve' and \r\n                                        MTButtonAction <> 'UnApprove' and           MTButtonAction <> 'btnBatchAddParam' and\r\n                                        MTButtonAction <> 'btnAddNCode')";
			DataTable dtMenuItem = buttonView.ToTable();

			if (dtMenuItem.Rows.Count <= 0)
			{
				this.pnlLeftButtons.Visible = false;
				return;
			}

			//获取自定义的左侧按钮
			ToolStripButton[] ERPToolStripButtons = new ToolStripButton[dtMenuItem.Rows.Count];
			int itemCount = dtMenuItem.Rows.Count;
			for (int i = 0; i < itemCount; i++)
			{
				DataRow drItem = dtMenuItem.Rows[i];
				string itemName = drItem["MTButtonText"].ToString().Trim();
				string actionName = drItem["MTButtonAction"].ToString().Trim();
				ToolStripButton item = new ToolStripButton(itemName);
				SizeF size;
				using (Graphics g = Graphics.FromHwnd(this.Handle))
				{
					size = g.MeasureString(itemName, item.Font);
				}
				item.Width = (int)size.Width;
				item.Name = "Button_" + actionName;
				item.Click += new EventHandler(LeftButtons_Click);
				ERPToolStripButtons[i] = item;
			}

			this.pnlLeftButtons.Visible = true;
			this.ToolStripExLeft.Items.AddRange(ERPToolStripButtons);
		}

		#endregion

		/// <summary>
		/// 左侧按钮点击方法，记录操作日志并执行按钮对应的操作
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		#region private void LeftButtons_Click(object obj, EventArgs e)

		private void LeftButtons_Click(object obj, EventArgs e)
		{
			try
			{
				ToolStripButton tempButton = obj as ToolStripButton;
				string actionName = tempButton.Name.Substring(7);

				if (this.strModelKey == "10147")
				{
					this.strFormCaption = "供应商";
					this.strOperandocID = "操作";
					this.strFormID = "系统管理_基础资料_供应商_更多";
					this.strLogContent = string.Format("选择了更多操作中【{0}】的选项", tempButton.Text);
					CommonLogService.AddOperateLog(this.strFormCaption, this.strOperandocID, this.strFormID, this.strLogContent);
				}
				else if (this.strModelKey == "303")
				{
					this.strFormCaption = "编码项目";
					this.strOperandocID = "操作";
					this.strFormID = "系统管理_基础资料_编码项目_更多";
					this.strLogContent = string.Format("选择了更多操作中的【{0}】的选项", tempButton.Text);
					CommonLogService.AddOperateLog(this.strFormCaption, this.strOperandocID, this.strFormID, this.strLogContent);
				}
				else if (this.strModelKey == "10013")
				{
					this.strFormCaption = "结构描述";
					this.strOperandocID = "操作";
					this.strFormID = "系统管理_基础资料_结构描述_更多";
					this.strLogContent = string.Format("选择了更多操作中的【{0}】的选项", tempButton.Text);
					CommonLogService.AddOperateLog(this.strFormCaption, this.strOperandocID, this.strFormID, this.strLogContent);
				}
				else if (this.strModelKey == "10003")
				{
					this.strFormCaption = "客户资料";
					this.strOperandocID = "操作";
					this.strFormID = "系统管理_基础资料_客户资料_更多";
					this.strLogContent = string.Format("选择了更多操作中的【{0}】的选项", tempButton.Text);
					CommonLogService.AddOperateLog(this.strFormCaption, this.strOperandocID, this.strFormID, this.strLogContent);
				}

				this.actionInvoker.DoAction(actionName);
			}
			catch (Exception ex)
			{
				MessageDialog.ShowErrorMessage(ex);
			}
		}

		#endregion

		/// <summary>
		/// 初始化直接打印和预览按钮，对各个button进行事件注册
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		#region private void InitGridContextMenuStripItems()

		private void InitGridContextMenuStripItems()
		{
			Dictionary<IERPButton, List<IERPButton>> dictChildButtons = ((AdapterButtonBase)this.view).GetDictChildButtons;

			IERPButton direct = (IERPButton)this.view.GetActionByAlias("DirectPrint");
			if (direct != null && dictChildButtons.ContainsKey(direct))
			{
				List<IERPButton> directButtongroup = dictChildButtons[direct];
				if (this._ERPActionForPartButtons.ContainsKey("DirectPrint"))
				{
					this._ERPActionForPartButtons["DirectPrint"] = directButtongroup;
				}
				else
				{
					this._ERPActionForPartButtons.Add("DirectPrint", directButtongroup);
				}

				ToolStripButton[] ToolStripButtonsPrint = new ToolStripButton[directButtongroup.Count];
				int countDirectItem = directButtongroup.Count;
				for (int j = 0; j < countDirectItem; j++)
				{
					string buttonDirectText = directButtongroup[j].Action;
					string buttonDirectName = "DirectPrint_" + buttonDirectText;
					ToolStripButton dirPrintItem = new ToolStripButton(buttonDirectText);
					dirPrintItem.Name = buttonDirectName;
					SizeF sizeDirect;
					using (Graphics g = Graphics.FromHwnd(this.Handle))
					{
						sizeDirect = g.MeasureString(buttonDirectText, dirPrintItem.Font);
					}
					dirPrintItem.Width = (int)sizeDirect.Width;
					dirPrintItem.Click += new EventHandler(ContextMenu_Click);
					ToolStripButtonsPrint[j] = dirPrintItem;
				}
				this.btnPrintNew.Items = ToolStripButtonsPrint;
			}

			IERPButton preview = (IERPButton)this.view.GetActionByAlias("PreviewReport");
			if (preview == null || !dictChildButtons.ContainsKey(preview))
			{
				return;
			}

			List<IERPButton> printButtongroup = dictChildButtons[preview];
			if (this._ERPActionForPartButtons.ContainsKey("PreviewReport"))
			{
				this._ERPActionForPartButtons["PreviewReport"] = printButtongroup;
			}
			else
			{
				this._ERPActionForPartButtons.Add("PreviewReport", printButtongroup);
			}

			ToolStripButton[] toolStripBtnPrintSet = new ToolStripButton[printButtongroup.Count];
			int countItem = printButtongroup.Count;
			for (int i = 0; i < countItem; i++)
			{
				string buttonText = printButtongroup[i].Action;
				string buttonName = "PreviewReport_" + buttonText;
				ToolStripButton changeItem = new ToolStripButton(buttonText);
				changeItem.Name = buttonName;
				SizeF size;
				using (Graphics g = Graphics.FromHwnd(this.Handle))
				{
					size = g.MeasureString(buttonText, changeItem.Font);
				}
				changeItem.Width = (int)size.Width;
				changeItem.Click += new EventHandler(ContextMenu_Click);
				toolStripBtnPrintSet[i] = changeItem;
			}
			this.btnPreviewNew.Items = toolStripBtnPrintSet;
		}

		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
#region private void ContextMenu_Click(object obj, EventArgs e)

		private void ContextMenu_Click(object obj, EventArgs e)
		{
			try
			{
				ToolStripButton tempButton = obj as ToolStripButton;
				string actionAlias = tempButton.Name;

				int beforeCurrentIndex = actionAlias.IndexOf("_");

				if (beforeCurrentIndex >= 0)
				{
					string strActionString = actionAlias.Substring(0, beforeCurrentIndex);
					string strClickNext = actionAlias.Substring(beforeCurrentIndex + 1);

					if (this._ERPActionForPartButtons.ContainsKey(strActionString))
					{
						//找点击事件
						foreach (IERPButton item in this._ERPActionForPartButtons[strActionString])
						{
							if (item.Action == strClickNext)
							{
								item.Click();
								break;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageDialog.ShowErrorMessage(ex);
			}
		}

#endregion
		[MethodImpl(MethodImplOptions.NoInlining)]
#region private void btnPopUpResult_Click(object sender, EventArgs e)

		private void btnPopUpResult_Click(object sender, EventArgs e)
		{
			try
			{
				this.ToolStripExTop.Location = new Point(this.btnPopUpResult.Location.X + this.btnPopUpResult.Width + 12, this.btnPopUpResult.Location.Y + (this.btnPopUpResult.Height - this.ToolStripExTop.Height));
			}
			catch (Exception ex)
			{
				MessageDialog.ShowErrorMessage(ex);
			}
		}

#endregion
	}
}
