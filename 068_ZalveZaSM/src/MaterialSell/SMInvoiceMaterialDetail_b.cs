/*
 * Delivery notices are edited on this page, which shows the header fields above two detail grids
 * stacked in a horizontal split. The base bill page asks for each child's query presentation and
 * result adapter through OnGetPresentationChild and OnGetChildAdapterResult. Both methods pair
 * business object id 20023 with grdChild and any other id with grdFitting. The edit presentation
 * is hooked as it is created so that, once its UI is ready, the status picture can show whether
 * outgoing stock is allowed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.Controls;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.Helper;
using ZalveZa.SM.Presentation;
using ZalveZa.SM.Adapter;

namespace ZalveZa.SM.MaterialSell
{
	/// <summary>
	/// 销售-财务-配发货管理-发货通知单-编辑页
	/// </summary>
	public partial class SMInvoiceMaterialDetail_b : UIBill
	{
		#region 成员
		private IContainer components = null;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private ZalveZa.Controls.TSDataGridViewExt grdFitting;
		#endregion

		/// <summary>
		/// 子表明细
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        protected override ZalveZa.IAdapter.IAdapterResult OnGetChildAdapterResult(UIOpenResultEventArgs e)
        {
            // Any id other than 20023 falls to the fitting grid, so another child object would be
            // bound to grdFitting unless a branch is added here and in OnGetPresentationChild.
            if (e.BizObjID == 20023)
            {
                return new SMInvoiceMaterialDetail_Result(this.grdChild);
            }
            else
            {
                return new SMInvoiceMaterialDetailFitting_Result(this.grdFitting);
            }
        }

		/// <summary>
		/// 编辑Presentation
		/// </summary>
		protected override Type PresentationEditType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
			{
				return typeof(ZalveZa.SM.Presentation.SMInvoiceMaterialDetail_Edit);
			}
		}

		/// <summary>
        /// 返回配发货编辑Presentation
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override PresentationEdit OnGetPresentationEdit()
		{
            ZalveZa.SM.Presentation.SMInvoiceMaterialDetail_Edit pEdit = base.OnGetPresentationEdit() as ZalveZa.SM.Presentation.SMInvoiceMaterialDetail_Edit;
            // The handler is attached to each presentation this method returns, so the status
            // check runs for whichever edit presentation the base page uses.
            pEdit.UIReady += new UIReadyEventHandler(SMInvoiceMaterialDetail_Edit_UIReady);

			return pEdit;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SMInvoiceMaterialDetail_Edit_UIReady(object sender, UIReadyEventArgs e)
        {
            try
            {
                // With no header record loaded, the current status picture is kept.
                if (this.EditPresentation.MTRecordDR != null)
                {
                    // The DBNull test comes first because Convert.ToBoolean throws on DBNull; a
                    // null or false flag leaves the picture unchanged.
                    if (this.EditPresentation.MTRecordDR["IsAllowOutStock"] != DBNull.Value &&
                        Convert.ToBoolean(this.EditPresentation.MTRecordDR["IsAllowOutStock"]) == true)
                    {
                        this.picStatus.Image = BillImage.CreateImage("已允许发货");
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors go to the shared handler instead of escaping the event handler.
                WinFunction.DealWithError(ex);
            }
        }

		#region 初始化界面
		/// <summary>
		/// grdChild is placed in the upper group box and grdFitting in the lower one. The
		/// BringToFront calls leave splitContainer1 in front of pnlFields. Docking is applied from
		/// the back of the z-order, so the top-docked fields panel takes its height first and the
		/// filled split container gets the rest. Orientation is set before SplitterDistance so that
		/// the 250 pixels measure the height of the upper panel.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.Text = "型材明细";
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox2.Text = "配件明细";
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.grdFitting = new ZalveZa.Controls.TSDataGridViewExt();
            this.pnlFields.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdFitting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdChild.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Controls.Add(this.grdChild);
            this.groupBox2.Controls.Add(this.grdFitting);
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox2);
            this.splitContainer1.SizeChanged += new System.EventHandler(this.splitContainer1_SizeChanged);
            this.pnlPage.Controls.Add(this.pnlFields);
            this.pnlPage.Controls.Add(this.splitContainer1);
            this.pnlFields.BringToFront();
            this.grdFitting.BringToFront();
            this.grdChild.BringToFront();
            this.groupBox2.BringToFront();
            this.groupBox1.BringToFront();
            this.splitContainer1.BringToFront();
            this.pnlPage.BringToFront();
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.SplitterDistance = 250;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void splitContainer1_SizeChanged(object sender, EventArgs e)
        {

        }

		/// <summary>
		/// 返回配发货明细的远程Presentation
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override PresentationQuery OnGetPresentationChild(UIOpenChildEventArgs e)
		{
            ZalveZa.SM.Presentation.SMInvoiceMaterialDetail_Query presentation;
            // Both branches build the same query type; they differ in the item type its lines are
            // filtered by (profiles 1, fittings 3) and in which grid gets the developer
            // configuration menu, matching the id split in OnGetChildAdapterResult.
            if (e.BizObjID == 20023)
            {
                presentation = new ZalveZa.SM.Presentation.SMInvoiceMaterialDetail_Query((StringDict)RequestPage.ConvertArrayToDict(e.PageParms), this.Controls);
                presentation.ItemType = 1;
                if (ZalveZa.AppConfig.Settings.AllowDevConfig == true)
                {
                    presentation.CreateDevConfigMenu(new Control[] { this.grdChild });
                }
            }
            else
            {
                presentation = new SMInvoiceMaterialDetail_Query((StringDict)RequestPage.ConvertArrayToDict(e.PageParms), this.Controls);
                presentation.ItemType = 3;
                if (ZalveZa.AppConfig.Settings.AllowDevConfig == true)
                {
                    presentation.CreateDevConfigMenu(new Control[] { this.grdFitting });
                }
            }

			return presentation;
		}

		/// <summary>
		/// 汇总字段缺省值管理器远程Presentation
		/// </summary>
		protected override Type AdapterFieldType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
			{
				return typeof(ZalveZa.SM.Adapter.SMInvoiceMaterialDetail_Field);
			}
		}

		/// <summary>
		/// 按钮事件管理器
		/// </summary>
		protected override Type AdapterButtonType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
			{
				return typeof(ZalveZa.SM.Adapter.SMInvoiceMaterialDetail_Button);
			}
		}
		#endregion		

		#region Dispose
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing) 
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion		

		/// <summary>
		/// This creates the container that Dispose releases. InitializeComponent builds the
		/// controls but leaves components null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponentContainer()
		{
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
	}
}
