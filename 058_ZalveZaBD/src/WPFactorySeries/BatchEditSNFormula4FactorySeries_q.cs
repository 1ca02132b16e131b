/*
 * A permission-aware query control whose presenter receives the control's child controls and a
 * movable panel that lists fixed codes with descriptions. InitializeComponent builds that panel
 * and its two-column list, and OnGetPresentationQuery creates the
 * BatchEditSNFormula4FactorySeries_Query presenter once and reuses it. The panel's close button
 * only sends it behind other controls. The panel must exist before the presenter is first
 * requested, because it is passed in at construction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ZalveZa.UIBase_Perm;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.Presentation;
using ZENROVIO.Base;
using ZENROVIO.Base.TypeDef;
using ZENROVIO.Base.Interface;
using ZalveZa.BD.Presentation;

namespace ZalveZa.BD.WPFactorySeries
{
	/// <summary>
	/// Summary description for BatchEditSNFormula4FactorySeries_q.
	/// </summary>
	public partial class BatchEditSNFormula4FactorySeries_q : UIQueryPerm
	{
        private BatchEditSNFormula4FactorySeries_Query m_Presentation = null;

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// UIQuery方法继承的抽象属性：PresentationQueryType是返回当前查询窗体的Presentation类型（继承自TS.Win.Presentation.PresentationQuery），
        /// 由TS.Win.UIBase.UIQueryHelper.GetPresentationQuery()方法调用,用以执行UIQuery方法继承的受保护的抽象方法OnGetPresentationQuery()。
        /// </summary>
        protected override Type PresentationQueryType
        {
            get
            {
                return typeof(BatchEditSNFormula4FactorySeries_Query);
            }
        }

        /// <summary>
        /// UIQuery方法继承的抽象方法：OnGetPreasentatoinQuery()返回在特定的UIBase下的Presentation(当前window form)
        /// 
        /// </summary>
        /// <returns>ZalveZa.Presentation.PresentationQuery</returns>
        protected override PresentationQuery OnGetPresentationQuery()
        {
            // Lazy creation keeps one presenter for the control's lifetime; if this runs before
            // InitializeComponent, tSMovePanel3 is still null when it is passed in.
            if (this.m_Presentation == null)
            {
                this.m_Presentation = new BatchEditSNFormula4FactorySeries_Query(this.PageParms, this.Controls, this.tSMovePanel3);
            }
            return this.m_Presentation;
        }

		#region Windows 窗体设计器生成的代码
        private TSMovePanel tSMovePanel3;
        private System.Windows.Forms.ListView lstDoorInfo;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.ColumnHeader columnHeader13;

		/// <summary>
		/// The panel is 300 by 200 pixels at (200, 200) on the form. The list fills it in details
		/// view, with a 53-pixel code column and a 240-pixel description column, and holds twelve
		/// fixed rows.
		/// </summary>
		private void InitializeComponent()
		{
            this.tSMovePanel3 = new ZalveZa.UIControl.TSMovePanel();
            this.tSMovePanel3.Width = 300;
            this.tSMovePanel3.Height = 200;
            // 
            // tSMovePanel3
            // 
            this.tSMovePanel3.Title = "";
            this.tSMovePanel3.Location = new System.Drawing.Point(200, 200);
            this.Controls.Add(this.tSMovePanel3);
            // 
            // columnHeader12
            // 
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12.Text = "";
            this.columnHeader12.Width = 53;
            // 
            // columnHeader13
            // 
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13.Text = "";
            this.columnHeader13.Width = 240;
            // 
            // lstDoorInfo
            // 
            this.lstDoorInfo = new System.Windows.Forms.ListView();
            this.lstDoorInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstDoorInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader12,
            this.columnHeader13});
            this.lstDoorInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstDoorInfo.HideSelection = false;
            this.lstDoorInfo.Location = new System.Drawing.Point(3, 17);
            this.lstDoorInfo.Name = "lstDoorInfo";
            this.lstDoorInfo.UseCompatibleStateImageBehavior = false;
            this.lstDoorInfo.View = System.Windows.Forms.View.Details;

            this.tSMovePanel3.Controls.Add(this.lstDoorInfo);

            this.lstDoorInfo.Items.Add(
                new ListViewItem(new string[] { "B04", "活动填充区域个数" }));
            this.lstDoorInfo.Items.Add(
                new ListViewItem(new string[] { "B05", "固定填充区域个数" }));
            this.lstDoorInfo.Items.Add(
                new ListViewItem(new string[] { "B06", "活动填充区域总面积" }));
            this.lstDoorInfo.Items.Add(
                new ListViewItem(new string[] { "B07", "固定填充区域总面积" }));
            this.lstDoorInfo.Items.Add(
                new ListViewItem(new string[] { "B11", "单窗总玻璃扇数(含平开扇和推拉扇)" }));
            this.lstDoorInfo.Items.Add(
                new ListViewItem(new string[] { "B12", "单窗总纱扇数(含平开纱扇和推拉纱扇)" }));
            this.lstDoorInfo.Items.Add(
                new ListViewItem(new string[] { "B24", "单窗总框数" }));
            this.lstDoorInfo.Items.Add(
                new ListViewItem(new string[] { "B25", "是否带出扇" }));
            this.lstDoorInfo.Items.Add(
                new ListViewItem(new string[] { "B26", "是否带出固定玻璃" }));
            this.lstDoorInfo.Items.Add(
                new ListViewItem(new string[] { "B27", "是否带出活动玻璃" }));
            this.lstDoorInfo.Items.Add(
                new ListViewItem(new string[] { "B28", "是否带出框" }));
            this.lstDoorInfo.Items.Add(
                new ListViewItem(new string[] { "B29", "是否分体窗" }));

            this.tSMovePanel3.CloseButtonClick += new System.EventHandler(this.tSMovePanel3_CloseButtonClick);
        }

        private void InitializeLayout()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BatchEditSNFormula4FactorySeries_q";
            // ResumeLayout(false) ends the suspension without forcing an immediate layout pass.
            this.ResumeLayout(false);
        }
		#endregion
        private void tSMovePanel3_CloseButtonClick(object sender, EventArgs e)
        {
            try
            {
                // SendToBack leaves the panel and its list in the form's Controls, so the panel
                // can be brought forward again without being rebuilt.
                tSMovePanel3.SendToBack();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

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


	}
}
