/*
 * A WinForms page that shows a category tree on the left and a list view on the right, below a
 * panel of four image buttons. On load, LoadStyleTree queries a code view and passes the rows to
 * the tree control, which then rebuilds itself. LoadStyleImages joins the item IDs of one category
 * into a comma-separated list and hands it to GetAccessoryImages. GetAccessoryImages fetches the
 * matching attachment rows and maps each bill ID to its stored bytes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;

namespace ZalveZa.SM.GTCalculate
{
	public class GTCalculateSetting_q : UIPageBase
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Panel pnlButtonNew;

		private ZalveZa.Controls.TSButtonPanel pnlQuery;

		private ZalveZa.Controls.TSImageButtonNew btnCloseNew;

		private ZalveZa.Controls.TSImageButtonNew btnRefreshNew;

		private ZalveZa.Controls.TSImageButtonNew btnDeleteNew;

		private ZalveZa.Controls.TSImageButtonNew btnOpenAddNew;

		private System.Windows.Forms.GroupBox groupBox1;

		private BDNCodePage_tv mBDNCodePage_tv;

		private System.Windows.Forms.GroupBox groupBox2;

		private System.Windows.Forms.Splitter splitter1;

		private System.Windows.Forms.ListView lvGTStyle;

		public GTCalculateSetting_q()
		{
			InitializeComponent();
		}

		public override void PreShowPage()
		{
			base.PreShowPage();
			// The page-ready event carries default arguments and is raised right after the base
			// pre-show step.
			UIReadyEventArgs uIReadyEventArgs = new UIReadyEventArgs();
			base.OnPageReady(uIReadyEventArgs);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			LoadStyleTree();
		}

		private void LoadStyleTree()
		{
			DataView dataView = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30100, "fTVNCodeClassID = 2070 and ShowType = 102");
			// Every tree property is set before ReBuldTreeView, so the rebuild at the end works
			// from this configuration and the new data source.
			mBDNCodePage_tv.TreeType = 1;
			mBDNCodePage_tv.RootName = "";
			mBDNCodePage_tv.SelectedItemTitle = "";
			mBDNCodePage_tv.TVNCodeClassID = 2070;
			mBDNCodePage_tv.TreeViewDataSource = dataView;
			mBDNCodePage_tv.ReBuldTreeView();
		}

		private void LoadStyleImages(long categoryId)
		{
			DataView dataView = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1001600, "ItemPropertyNCodeID02=" + categoryId);
			// Builds the ID list: rows with IDs 5, 9 and 12 give "5,9,12". A comma goes in only
			// before the second and later IDs. If there are no rows, text stays empty and is
			// passed on as is.
			string text = "";
			foreach (DataRowView row in dataView)
			{
				long itemId = System.Convert.ToInt64(row["ItemNCodeID"]);
				if (text != "")
				{
					text += ",";
				}
				text += itemId;
			}
			Dictionary<long, byte[]> images;
			GetAccessoryImages(text, out images);
		}

		private void GetAccessoryImages(string billIds, out Dictionary<long, byte[]> images)
		{
			images = new Dictionary<long, byte[]>();
			string fileName = "1";
			byte tableNCodeID = 0;
			int dataset = 0;
			CYSAREX.Data.Contants.enDataProxyError errorFlag = default(CYSAREX.Data.Contants.enDataProxyError);
			string error = "";
			DataView dataView = ZalveZa.Data.WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID in ( " + billIds + ") and AccessoryBillType =" + tableNCodeID + " and AccessoryFileName = '" + fileName + "'", ref dataset, ref errorFlag, ref error);
			// The dataset and error outputs of the fetch are checked before any row is read.
			ZalveZa.Helper.WinFunction.ParseDBReturn(dataset, errorFlag, error);
			// With no rows, images stays an empty dictionary, not null.
			if (dataView.Count <= 0)
			{
				return;
			}
			foreach (DataRowView row in dataView)
			{
				long key = System.Convert.ToInt64(row["AccessoryBillID"]);
				// The `as` cast yields null when the column holds DBNull or a non-byte value.
				byte[] data = row["AccessoryData"] as byte[];
				// Add throws if the same AccessoryBillID appears in two rows.
				images.Add(key, data);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GTCalculateSetting_q));
			this.pnlButtonNew = new System.Windows.Forms.Panel();
			this.pnlQuery = new ZalveZa.Controls.TSButtonPanel();
			this.btnDeleteNew = new ZalveZa.Controls.TSImageButtonNew();
			this.btnOpenAddNew = new ZalveZa.Controls.TSImageButtonNew();
			this.btnCloseNew = new ZalveZa.Controls.TSImageButtonNew();
			this.btnRefreshNew = new ZalveZa.Controls.TSImageButtonNew();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.mBDNCodePage_tv = new ZalveZa.UIBase_Perm.Controls.BDNCodePage_tv();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.lvGTStyle = new System.Windows.Forms.ListView();
			this.pnlButtonNew.SuspendLayout();
			this.pnlQuery.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlButtonNew
			// 
			this.pnlButtonNew.BackColor = System.Drawing.Color.Transparent;
			this.pnlButtonNew.BackgroundImage = (System.Drawing.Image)resources.GetObject("pnlButtonNew.BackgroundImage");
			this.pnlButtonNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pnlButtonNew.Controls.Add(this.pnlQuery);
			this.pnlButtonNew.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlButtonNew.Location = new System.Drawing.Point(0, 0);
			this.pnlButtonNew.Name = "pnlButtonNew";
			this.pnlButtonNew.Size = new System.Drawing.Size(678, 89);
			this.pnlButtonNew.TabIndex = 4;
			// 
			// pnlQuery
			// 
			this.pnlQuery.BackColor = System.Drawing.Color.Transparent;
			this.pnlQuery.Controls.Add(this.btnDeleteNew);
			this.pnlQuery.Controls.Add(this.btnOpenAddNew);
			this.pnlQuery.Controls.Add(this.btnCloseNew);
			this.pnlQuery.Controls.Add(this.btnRefreshNew);
			this.pnlQuery.IsMouseEnter = false;
			this.pnlQuery.Location = new System.Drawing.Point(3, 3);
			this.pnlQuery.Name = "pnlQuery";
			this.pnlQuery.PanelText = "";
			this.pnlQuery.Size = new System.Drawing.Size(266, 81);
			this.pnlQuery.TabIndex = 0;
			// 
			// btnDeleteNew
			// 
			this.btnDeleteNew.BackColor = System.Drawing.Color.Transparent;
			this.btnDeleteNew.ButtomText = "";
			this.btnDeleteNew.ButtonStyle = 0;
			this.btnDeleteNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
			this.btnDeleteNew.DropDown = false;
			this.btnDeleteNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
			this.btnDeleteNew.Image = (System.Drawing.Image)resources.GetObject("btnDeleteNew.Image");
			this.btnDeleteNew.ItemCollection = null;
			this.btnDeleteNew.Items = null;
			this.btnDeleteNew.Location = new System.Drawing.Point(212, 3);
			this.btnDeleteNew.MenuItems = null;
			this.btnDeleteNew.Name = "btnDeleteNew";
			this.btnDeleteNew.Size = new System.Drawing.Size(48, 58);
			this.btnDeleteNew.TabIndex = 10;
			this.btnDeleteNew.Text = "tsImageButtonNew1";
			this.btnDeleteNew.UseVisualStyleBackColor = true;
			// 
			// btnOpenAddNew
			// 
			this.btnOpenAddNew.BackColor = System.Drawing.Color.Transparent;
			this.btnOpenAddNew.ButtomText = "";
			this.btnOpenAddNew.ButtonStyle = 0;
			this.btnOpenAddNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
			this.btnOpenAddNew.DropDown = false;
			this.btnOpenAddNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
			this.btnOpenAddNew.Image = (System.Drawing.Image)resources.GetObject("btnOpenAddNew.Image");
			this.btnOpenAddNew.ItemCollection = null;
			this.btnOpenAddNew.Items = null;
			this.btnOpenAddNew.Location = new System.Drawing.Point(111, 3);
			this.btnOpenAddNew.MenuItems = null;
			this.btnOpenAddNew.Name = "btnOpenAddNew";
			this.btnOpenAddNew.Size = new System.Drawing.Size(95, 58);
			this.btnOpenAddNew.TabIndex = 9;
			this.btnOpenAddNew.Text = "tsImageButtonNew1";
			this.btnOpenAddNew.UseVisualStyleBackColor = true;
			// 
			// btnCloseNew
			// 
			this.btnCloseNew.BackColor = System.Drawing.Color.Transparent;
			this.btnCloseNew.ButtomText = "";
			this.btnCloseNew.ButtonStyle = 0;
			this.btnCloseNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
			this.btnCloseNew.DropDown = false;
			this.btnCloseNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
			this.btnCloseNew.Image = (System.Drawing.Image)resources.GetObject("btnCloseNew.Image");
			this.btnCloseNew.ItemCollection = null;
			this.btnCloseNew.Items = null;
			this.btnCloseNew.Location = new System.Drawing.Point(3, 3);
			this.btnCloseNew.MenuItems = null;
			this.btnCloseNew.Name = "btnCloseNew";
			this.btnCloseNew.Size = new System.Drawing.Size(48, 58);
			this.btnCloseNew.TabIndex = 8;
			this.btnCloseNew.Text = "tsImageButtonNew1";
			this.btnCloseNew.UseVisualStyleBackColor = true;
			// 
			// btnRefreshNew
			// 
			this.btnRefreshNew.BackColor = System.Drawing.Color.Transparent;
			this.btnRefreshNew.ButtomText = "";
			this.btnRefreshNew.ButtonStyle = 0;
			this.btnRefreshNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
			this.btnRefreshNew.DropDown = false;
			this.btnRefreshNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
			this.btnRefreshNew.Image = (System.Drawing.Image)resources.GetObject("btnRefreshNew.Image");
			this.btnRefreshNew.ItemCollection = null;
			this.btnRefreshNew.Items = null;
			this.btnRefreshNew.Location = new System.Drawing.Point(57, 3);
			this.btnRefreshNew.MenuItems = null;
			this.btnRefreshNew.Name = "btnRefreshNew";
			this.btnRefreshNew.Size = new System.Drawing.Size(48, 58);
			this.btnRefreshNew.TabIndex = 0;
			this.btnRefreshNew.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.mBDNCodePage_tv);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Left;
			this.groupBox1.Location = new System.Drawing.Point(0, 89);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(246, 455);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "格条款式分类";
			// 
			// mBDNCodePage_tv
			// 
			this.mBDNCodePage_tv.CanNodeMove = false;
			this.mBDNCodePage_tv.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mBDNCodePage_tv.IsExpand = false;
			this.mBDNCodePage_tv.Location = new System.Drawing.Point(3, 17);
			this.mBDNCodePage_tv.Name = "mBDNCodePage_tv";
			this.mBDNCodePage_tv.NCodeIDStr = "";
			this.mBDNCodePage_tv.RootName = null;
			this.mBDNCodePage_tv.SelectedItemName = null;
			this.mBDNCodePage_tv.SelectedItemTitle = null;
			this.mBDNCodePage_tv.Size = new System.Drawing.Size(240, 435);
			this.mBDNCodePage_tv.TabIndex = 0;
			this.mBDNCodePage_tv.TreeType = 0;
			this.mBDNCodePage_tv.TreeViewDataSource = null;
			this.mBDNCodePage_tv.TVNCodeClassID = 0;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.lvGTStyle);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox2.Location = new System.Drawing.Point(249, 89);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(429, 455);
			this.groupBox2.TabIndex = 6;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "所有格条款式";
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(246, 89);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 455);
			this.splitter1.TabIndex = 7;
			this.splitter1.TabStop = false;
			// 
			// lvGTStyle
			// 
			this.lvGTStyle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lvGTStyle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvGTStyle.Location = new System.Drawing.Point(3, 17);
			this.lvGTStyle.Name = "lvGTStyle";
			this.lvGTStyle.Size = new System.Drawing.Size(423, 435);
			this.lvGTStyle.TabIndex = 0;
			this.lvGTStyle.UseCompatibleStateImageBehavior = false;
			// 
			// GTCalculateSetting_q
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.pnlButtonNew);
			this.Name = "GTCalculateSetting_q";
			this.Size = new System.Drawing.Size(678, 544);
			this.pnlButtonNew.ResumeLayout(false);
			this.pnlQuery.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
