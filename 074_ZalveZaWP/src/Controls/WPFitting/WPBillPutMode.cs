/*
 * A WinForms user control for picking a placement mode, with its whole layout built in
 * InitializeComponent. The constructor runs that layout once. It nests a zoomed picture box inside
 * a list panel, and that panel sits with two checkboxes, two small icons, a button and a TSEditor
 * inside one bordered panel, which is the control's only direct child. Designer wiring routes the
 * picture's Click, the editor's KeyPromptSelecting and ValueChanged, and both checkboxes'
 * CheckedChanged to the handler methods.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Media;
using System.Web;
using System.Windows.Forms;
using TS.Data;
using TS.Data.Connect;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.DoorDesign;
using ZalveZa.DoorDesign.Basic;
using ZalveZa.DoorDesign.UI;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.Common;
using ZalveZa.PageCommon.Contants;
using ZalveZa.PageCommon.Service;
using ZalveZa.PageCommon.Sign;
using ZalveZa.PERef;
using ZalveZa.StyleResource;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.WP.Basic;
using ZalveZa.WP.BS;
using ZalveZa.WP.Controls;
using ZalveZa.WP.IArgs;
using ZalveZa.WP.Service;
using ZalveZa.WP.UI;

namespace ZalveZa.WP.Controls.WPFitting
{
	/// <summary>
	/// 订制衣柜变更模式图【WPBillPutMode】
	/// </summary>
	public class WPBillPutMode : UserControl
	{
		// Work特有字段
		/// <summary>
		/// 用户选择变更的模式后产生的事件
		/// </summary>
		public event TSSelectPutModeUnitHandler TSSelectPutModeUnit;

		private DoorItem currentDoorItem;

		private DataRow drSelectedPutMode;

		private DataView dvPutModeList;

		private long FittingPackageProjectID
		{
			get
			{
				return 0L;
			}
		}

		private int UnitProgramIndex
		{
			get
			{
				return 0;
			}
		}

		private PutModeInfo SelectedPutModeInfo
		{
			get
			{
				return null;
			}
		}

		public WPBillPutMode()
		{
			// Must run before anything touches the child-control fields, since they stay null
			// until InitializeComponent assigns them.
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			// Calling the base raises the Load event, so Load subscribers are still notified.
			base.OnLoad(e);
		}

		private void wpbpmeTxtFittingPackage_KeyPromptSelecting(object sender, PromptReturnArgs e)
		{
		}

		private void wpbpmeTxtFittingPackage_ValueChanged(object sender, EventArgs e)
		{
		}

		private void ShowPutModePicture(PictureBox picBox)
		{
		}

		private void wpbpmePicShow_Click(object sender, EventArgs e)
		{
		}

		private void wpbpmeCkbSinceUpLocation_CheckedChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// [Work]读取模式的图
		/// </summary>
		public void ReadPutModeRefProgramUnit()
		{
		}

		/// <summary>
		/// [Work][低层]读取模式
		/// </summary>
		/// <param name="iWPUnitType"></param>
		/// <param name="iUnitProgramIndex"></param>
		/// <param name="bolIsNeedFittingPackageProject"></param>
		/// <returns></returns>
		private long ReadPutUnitMode_OnlyID(int iWPUnitType, int iUnitProgramIndex, bool bolIsNeedFittingPackageProject)
		{
			return 0L;
		}

		/// <summary>
		/// [Work]读取模式的图对应的摆放量
		/// </summary>
		/// <param name="dtPutModePlaceData"></param>
		/// <param name="dtPutMode"></param>
		private DataTable PackingTable(DataTable dtPutModePlaceData, DataTable dtPutMode)
		{
			return null;
		}

		/// <summary>
		/// [Work]读取模式的位置列表
		/// </summary>
		/// <param name="doorItem"></param>
		/// <param name="iWPUnitType"></param>
		/// <param name="bolIsContainsShaShan"></param>
		public void ReadPutModeList(DoorItem doorItem, int iWPUnitType, bool bolIsContainsShaShan)
		{
		}

		/// <summary>
		/// [Work]
		/// 清除模式的相关信息
		/// </summary>
		public void ClearPutMode()
		{
		}

		/// <summary>
		/// [Work]设置模式的同左边对象的摆放数据，使其位置匹配
		/// </summary>
		/// <param name="di"></param>
		private void SetMatchingPlaceRelation(DoorItem di)
		{
		}

		/// <summary>
		/// [Work]读取模式的隔板板件图
		/// </summary>
		/// <param name="iPutModeUnitID"></param>
		/// <param name="bolIsTop"></param>
		/// <param name="dtPutModePlaceData"></param>
		/// <returns></returns>
		private byte[] ReadGeBanMatiralPutMode(int iPutModeUnitID, bool bolIsTop, DataTable dtPutModePlaceData)
		{
			return null;
		}

		/// <summary>
		/// [Work]读取模式的挡板板件图
		/// </summary>
		/// <param name="iPutModeUnitID"></param>
		/// <param name="bolIsLeft"></param>
		/// <returns></returns>
		private DataTable ReadDangBanMatiralPutMode(int iPutModeUnitID, bool bolIsLeft)
		{
			return null;
		}

		/// <summary>
		/// [Work]读取模式的层板板件图
		/// </summary>
		/// <param name="iPutModeUnitID"></param>
		/// <param name="bolIsLeft"></param>
		/// <returns></returns>
		private DataTable ReadCengBanMatiralPutMode(int iPutModeUnitID, bool bolIsLeft)
		{
			return null;
		}

		/// <summary>
		/// [工作]
		/// 获取于Page2匹配的摆放模式（与门板的编号相等）
		/// </summary>
		/// <param name="lFittingPackageProjectID"></param>
		/// <param name="lPutModeUnitID"></param>
		/// <returns></returns>
		private int GetMatchingLeftPageObject(long lFittingPackageProjectID, long lPutModeUnitID)
		{
			return 0;
		}

		private void wpbpmeCkbShaShanConvert_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void wpbpmeCkbSinceSameToLeft_CheckedChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// 释放资源
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Passes disposing on to UserControl, which disposes the child controls held in its
			// Controls collection.
			base.Dispose(disposing);
		}

		#region  组件设计器生成的代码
        /// <summary>
        /// Creates every child first, then keeps each PictureBox inside BeginInit/EndInit and each
        /// container inside SuspendLayout/ResumeLayout(false) while properties are set. Child
        /// locations are relative to their parent: wpbpmePicShow at (3,4) in wpbpmePanelWPList at
        /// (11,4) in wpbpmePanelShow at (0,1) lands at (14,9) in the control. Both checkboxes get
        /// Checked = true before their CheckedChanged handlers are attached, so setting the default
        /// calls no handler. AutoScaleDimensions 6×12 in Font mode rescales sizes and locations
        /// when the runtime font differs.
        /// </summary>
        void InitializeComponent()
        {
            this.wpbpmePicShow = new System.Windows.Forms.PictureBox();
            this.txtFittingPackage = new ZalveZa.Controls.TSEditor();
            this.wpbpmePanelWPList = new System.Windows.Forms.Panel();
            this.wpbpmePanelShow = new System.Windows.Forms.Panel();
            this.wpbpmePicAdd = new System.Windows.Forms.PictureBox();
            this.wpbpmePicMinus = new System.Windows.Forms.PictureBox();
            this.wpbpmeCkbSinceUpLocation = new System.Windows.Forms.CheckBox();
            this.wpbpmeCkbSinceSameToLeft = new System.Windows.Forms.CheckBox();
            this.wpbpmeBtnFindDefautWPPutMode = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.wpbpmePicShow)).BeginInit();
            this.wpbpmePanelWPList.SuspendLayout();
            this.wpbpmePanelShow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wpbpmePicAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpbpmePicMinus)).BeginInit();
            this.SuspendLayout();
            // 
            // wpbpmePicShow
            // 
            this.wpbpmePicShow.BackColor = System.Drawing.Color.White;
            this.wpbpmePicShow.InitialImage = null;
            this.wpbpmePicShow.Location = new System.Drawing.Point(3, 4);
            this.wpbpmePicShow.Name = "wpbpmePicShow";
            this.wpbpmePicShow.Size = new System.Drawing.Size(168, 198);
            this.wpbpmePicShow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.wpbpmePicShow.TabIndex = 1;
            this.wpbpmePicShow.TabStop = false;
            this.wpbpmePicShow.Click += new System.EventHandler(this.wpbpmePicShow_Click);
            // 
            // txtFittingPackage
            // 
            this.txtFittingPackage.DbKeyPrompt = null;
            this.txtFittingPackage.ErrorImageType = ZalveZa.UIBase.enUIBorderImageType.WindowsRed;
            this.txtFittingPackage.ErrorVisible = true;
            this.txtFittingPackage.ForeColor = System.Drawing.Color.Black;
            this.txtFittingPackage.IsClearDataWhenWriteNotNullText = true;
            this.txtFittingPackage.isKeyPromptSelecting = false;
            this.txtFittingPackage.Location = new System.Drawing.Point(73, 265);
            this.txtFittingPackage.MaxLength = 2000;
            this.txtFittingPackage.Name = "txtFittingPackage";
            this.txtFittingPackage.nIndex = 0;
            this.txtFittingPackage.Size = new System.Drawing.Size(126, 23);
            this.txtFittingPackage.TabIndex = 49;
            this.txtFittingPackage.Value = "";
            this.txtFittingPackage.ValueType = ZalveZa.UIControl.enTSTextBoxValueType.SimpleNoEmpty;
            this.txtFittingPackage.KeyPromptSelecting += new ZalveZa.UIControl.TSTextBoxPromptReturnHandler(this.wpbpmeTxtFittingPackage_KeyPromptSelecting);
            this.txtFittingPackage.ValueChanged += new System.EventHandler(this.wpbpmeTxtFittingPackage_ValueChanged);
            // 
            // wpbpmePanelWPList
            // 
            this.wpbpmePanelWPList.BackColor = System.Drawing.Color.Transparent;
            this.wpbpmePanelWPList.BackgroundImage = global::ZalveZa.WP.Properties.Resources.PutModePictureBack;
            this.wpbpmePanelWPList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.wpbpmePanelWPList.Controls.Add(this.wpbpmePicShow);
            this.wpbpmePanelWPList.Location = new System.Drawing.Point(11, 4);
            this.wpbpmePanelWPList.Name = "wpbpmePanelWPList";
            this.wpbpmePanelWPList.Size = new System.Drawing.Size(178, 210);
            this.wpbpmePanelWPList.TabIndex = 63;
            // 
            // wpbpmePanelShow
            // 
            this.wpbpmePanelShow.BackColor = System.Drawing.Color.Transparent;
            this.wpbpmePanelShow.BackgroundImage = global::ZalveZa.WP.Properties.Resources.PutModePanelBack;
            this.wpbpmePanelShow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.wpbpmePanelShow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.wpbpmePanelShow.Controls.Add(this.wpbpmePanelWPList);
            this.wpbpmePanelShow.Controls.Add(this.wpbpmePicAdd);
            this.wpbpmePanelShow.Controls.Add(this.wpbpmePicMinus);
            this.wpbpmePanelShow.Controls.Add(this.wpbpmeCkbSinceUpLocation);
            this.wpbpmePanelShow.Controls.Add(this.wpbpmeCkbSinceSameToLeft);
            this.wpbpmePanelShow.Controls.Add(this.wpbpmeBtnFindDefautWPPutMode);
            this.wpbpmePanelShow.Controls.Add(this.txtFittingPackage);
            this.wpbpmePanelShow.ForeColor = System.Drawing.Color.Black;
            this.wpbpmePanelShow.Location = new System.Drawing.Point(0, 1);
            this.wpbpmePanelShow.Name = "wpbpmePanelShow";
            this.wpbpmePanelShow.Size = new System.Drawing.Size(200, 294);
            this.wpbpmePanelShow.TabIndex = 48;
            // 
            // wpbpmePicAdd
            // 
            this.wpbpmePicAdd.BackColor = System.Drawing.Color.Transparent;
            this.wpbpmePicAdd.Image = global::ZalveZa.WP.Properties.Resources.PutModeAdd;
            this.wpbpmePicAdd.InitialImage = null;
            this.wpbpmePicAdd.Location = new System.Drawing.Point(157, 236);
            this.wpbpmePicAdd.Name = "wpbpmePicAdd";
            this.wpbpmePicAdd.Size = new System.Drawing.Size(10, 10);
            this.wpbpmePicAdd.TabIndex = 62;
            this.wpbpmePicAdd.TabStop = false;
            // 
            // wpbpmePicMinus
            // 
            this.wpbpmePicMinus.BackColor = System.Drawing.Color.Transparent;
            this.wpbpmePicMinus.Image = global::ZalveZa.WP.Properties.Resources.PutModeMinus;
            this.wpbpmePicMinus.InitialImage = null;
            this.wpbpmePicMinus.Location = new System.Drawing.Point(157, 220);
            this.wpbpmePicMinus.Name = "wpbpmePicMinus";
            this.wpbpmePicMinus.Size = new System.Drawing.Size(10, 10);
            this.wpbpmePicMinus.TabIndex = 61;
            this.wpbpmePicMinus.TabStop = false;
            // 
            // wpbpmeCkbSinceUpLocation
            // 
            this.wpbpmeCkbSinceUpLocation.Checked = true;
            this.wpbpmeCkbSinceUpLocation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.wpbpmeCkbSinceUpLocation.Location = new System.Drawing.Point(5, 234);
            this.wpbpmeCkbSinceUpLocation.Name = "wpbpmeCkbSinceUpLocation";
            this.wpbpmeCkbSinceUpLocation.Size = new System.Drawing.Size(155, 19);
            this.wpbpmeCkbSinceUpLocation.TabIndex = 13;
            this.wpbpmeCkbSinceUpLocation.Text = "延用上回相同位置配置";
            this.wpbpmeCkbSinceUpLocation.CheckedChanged += new System.EventHandler(this.wpbpmeCkbSinceUpLocation_CheckedChanged);
            // 
            // wpbpmeCkbSinceSameToLeft
            // 
            this.wpbpmeCkbSinceSameToLeft.Checked = true;
            this.wpbpmeCkbSinceSameToLeft.CheckState = System.Windows.Forms.CheckState.Checked;
            this.wpbpmeCkbSinceSameToLeft.Location = new System.Drawing.Point(5, 218);
            this.wpbpmeCkbSinceSameToLeft.Name = "wpbpmeCkbSinceSameToLeft";
            this.wpbpmeCkbSinceSameToLeft.Size = new System.Drawing.Size(160, 20);
            this.wpbpmeCkbSinceSameToLeft.TabIndex = 12;
            this.wpbpmeCkbSinceSameToLeft.Text = "与柜体对应位置相同";
            this.wpbpmeCkbSinceSameToLeft.CheckedChanged += new System.EventHandler(this.wpbpmeCkbSinceSameToLeft_CheckedChanged);
            // 
            // wpbpmeBtnFindDefautWPPutMode
            // 
            this.wpbpmeBtnFindDefautWPPutMode.BackColor = System.Drawing.Color.Transparent;
            this.wpbpmeBtnFindDefautWPPutMode.BackgroundImage = global::ZalveZa.WP.Properties.Resources.PutModeFindButton;
            this.wpbpmeBtnFindDefautWPPutMode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.wpbpmeBtnFindDefautWPPutMode.FlatAppearance.BorderSize = 0;
            this.wpbpmeBtnFindDefautWPPutMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.wpbpmeBtnFindDefautWPPutMode.Location = new System.Drawing.Point(7, 260);
            this.wpbpmeBtnFindDefautWPPutMode.Name = "wpbpmeBtnFindDefautWPPutMode";
            this.wpbpmeBtnFindDefautWPPutMode.Size = new System.Drawing.Size(35, 28);
            this.wpbpmeBtnFindDefautWPPutMode.TabIndex = 26;
            this.wpbpmeBtnFindDefautWPPutMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.wpbpmeBtnFindDefautWPPutMode.UseVisualStyleBackColor = false;
            // 
            // WPBillPutMode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.wpbpmePanelShow);
            this.Name = "WPBillPutMode";
            this.Size = new System.Drawing.Size(200, 296);
            ((System.ComponentModel.ISupportInitialize)(this.wpbpmePicShow)).EndInit();
            this.wpbpmePanelWPList.ResumeLayout(false);
            this.wpbpmePanelShow.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wpbpmePicAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wpbpmePicMinus)).EndInit();
            this.ResumeLayout(false);

		}

		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Public, unlike the other children, so a hosting form can reach the editor directly.
		/// InitializeComponent gives it ValueType SimpleNoEmpty and MaxLength 2000.
		/// </summary>
		public ZalveZa.Controls.TSEditor txtFittingPackage;
		/// <summary>
		/// Uses Zoom sizing, so an image keeps its aspect ratio inside the 168×198 box. At (3,4)
		/// that box leaves a 7 px right margin and an 8 px bottom margin within its 178×210 parent.
		/// </summary>
		private System.Windows.Forms.PictureBox wpbpmePicShow;
		private System.Windows.Forms.Panel wpbpmePanelWPList;
		/// <summary>
		/// Bordered 200×294 panel at y = 1 in the 200×296 control, holding every other child. Its
		/// background image is drawn unscaled from the top-left because BackgroundImageLayout is
		/// None.
		/// </summary>
		private System.Windows.Forms.Panel wpbpmePanelShow;
		private System.Windows.Forms.PictureBox wpbpmePicAdd;
		private System.Windows.Forms.PictureBox wpbpmePicMinus;
		/// <summary>
		/// Starts checked, like wpbpmeCkbSinceSameToLeft. Their tab indexes 12 then 13 follow their
		/// top-to-bottom order at y = 218 and y = 234.
		/// </summary>
		private System.Windows.Forms.CheckBox wpbpmeCkbSinceUpLocation;
		private System.Windows.Forms.CheckBox wpbpmeCkbSinceSameToLeft;
		private System.Windows.Forms.Button wpbpmeBtnFindDefautWPPutMode;

        #endregion
    }
}
