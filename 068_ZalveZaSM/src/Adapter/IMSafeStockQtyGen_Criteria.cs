/*
 * A query-criteria page that shows images of the safe-stock calculation formula and keeps them in
 * step with the user's choices. InitializeComponent adds a "详细计算公式" group box above the field
 * panel, holding two picture boxes. OnEditorCreated then looks up the calculation-type editor and
 * the two month checkboxes by name and hooks their change events. The three handlers share one
 * rule: read the current state of all three controls, then pick the upper formula image from the
 * type and the lower one from the checkbox pair.
 */
using ZalveZa.Helper;
using System;
using System.Drawing;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.Report;

namespace ZalveZa.SM.Adapter
{
    public partial class IMSafeStockQtyGen_Criteria : ZalveZa.PageCommon.Adapter.ItemAttribQueryPage_Criteria
    {
        #region 以下数据为生成器生成初始化代码，不允许编辑
        /// <summary>
        /// Container for both formula images, docked at the top of the field panel's parent.
        /// </summary>
        private System.Windows.Forms.GroupBox _DetailCalGroupBox;
        /// <summary>
        /// Lower image, chosen from the combination of the two month checkboxes.
        /// </summary>
        private System.Windows.Forms.PictureBox _PictureBox3;
        /// <summary>
        /// Upper image, chosen only from whether the calculation type is 0.
        /// </summary>
        private System.Windows.Forms.PictureBox _pictureBox;
        /// <summary>
        /// Filled in OnEditorCreated; its Value4DB drives which image set is shown.
        /// </summary>
        private ZalveZa.Controls.TSEditor CalSafeQtyType;
        /// <summary>
        /// Filled in OnEditorCreated; together with IsUseSameMonth it picks the lower image.
        /// </summary>
        private ZalveZa.UIControl.TSCheckBox IsUseBeforeMonth;
        private ZalveZa.UIControl.TSCheckBox IsUseSameMonth;

        private System.Windows.Forms.GroupBox DetailCalGroupBox
        {
            get
            {
                return this._DetailCalGroupBox;
            }
            set
            {
                this._DetailCalGroupBox = value;
            }
        }
        
        private System.Windows.Forms.PictureBox PictureBox3
        {
            get
            {
                return this._PictureBox3;
            }
            set
            {
                this._PictureBox3 = value;
            }
        }

        private System.Windows.Forms.PictureBox pictureBox
        {
            get
            {
                return this._pictureBox;
            }
            set
            {
                this._pictureBox = value;
            }
        }
        /// <summary>
        /// Only pictureBox is created here; PictureBox3 is created inside the generated region
        /// below, so nothing may use it before that point.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.DetailCalGroupBox = new System.Windows.Forms.GroupBox();
            this.DetailCalGroupBox.Dock = DockStyle.Top;
            this.DetailCalGroupBox.Height = 120;
            this.DetailCalGroupBox.Text = "详细计算公式";
            this.pnlFields.Parent.Controls.Add(this.DetailCalGroupBox);
            this.pnlFields.SendToBack();

			#region 代码生成区域
			// pictureBox
             
			this.pictureBox.Size = new System.Drawing.Size(DetailCalGroupBox.Width - 10, 30);
			this.pictureBox.Location = new System.Drawing.Point(6, 18);
			this.DetailCalGroupBox.Controls.Add(this.pictureBox);
			// PictureBox3
             
			this.PictureBox3 = new System.Windows.Forms.PictureBox();
			this.PictureBox3.Size = new System.Drawing.Size(DetailCalGroupBox.Width - 10, 50);
			this.PictureBox3.Location = new System.Drawing.Point(6, 50);
	 		this.DetailCalGroupBox.Controls.Add(this.PictureBox3);			
			#endregion


        }

        /// <summary>
        /// The base call comes first, then the editors are fetched by name. A cast fails if an
        /// editor has a different type, and the event hookups below need non-null controls.
        /// </summary>
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();

            this.CalSafeQtyType = (ZalveZa.Controls.TSEditor)this.GetEditor("CalSafeQtyType");

            this.IsUseBeforeMonth = (ZalveZa.UIControl.TSCheckBox)this.GetEditor("IsUseBeforeMonth");

            this.IsUseSameMonth = (ZalveZa.UIControl.TSCheckBox)this.GetEditor("IsUseSameMonth");

            // All three events lead to the same image-selection logic, so whichever control
            // changes, the pictures reflect the combined current state.
            this.CalSafeQtyType.SelectedIndexChanged += new System.EventHandler(this.CalSafeQtyType_SelectedIndexChanged);

            this.IsUseBeforeMonth.CheckedChanged += new System.EventHandler(this.IsUseBeforeMonth_CheckedChanged);

            this.IsUseSameMonth.CheckedChanged += new System.EventHandler(this.IsUseSameMonth_CheckedChanged);
        }



        #endregion


        /// <summary>
        /// When the type is null or blank, nothing changes and the previous images stay. A
        /// non-numeric type makes Convert.ToInt16 throw, which the catch passes to DealWithError.
        /// Example: type 1 with only IsUseBeforeMonth checked shows _2 on top and _3_1 below.
        /// </summary>
        private void CalSafeQtyType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (this.CalSafeQtyType.Value4DB != null)//添加如果不为空才执行
                {
                    if (this.CalSafeQtyType.Value4DB.ToString().TrimEnd() != "")
                    {
                        short m_CalType = Convert.ToInt16(this.CalSafeQtyType.Value4DB);

                        bool m_CheckedBefore = this.IsUseBeforeMonth.Checked;

                        bool m_CheckedSame = this.IsUseSameMonth.Checked;

                        // Type 0 uses the _1/_2_x image set; any other numeric value, negative
                        // ones included, falls to the _2/_3_x set.
                        if (m_CalType == 0)
                        {
                            this.pictureBox.Image = ZalveZa.Properties.Resources._1;
                            // The image suffixes are not in the same order in the two branches:
                            // both boxes checked gives _2_1 here but _3_2 below, so check each
                            // pairing before changing it.
                            if (m_CheckedBefore && m_CheckedSame)
                            {
                                this.PictureBox3.Image = ZalveZa.Properties.Resources._2_1;
                            }
                            else if (!m_CheckedBefore && m_CheckedSame)
                            {
                                this.PictureBox3.Image = ZalveZa.Properties.Resources._2_0;
                            }
                            else if (m_CheckedBefore && !m_CheckedSame)
                            {
                                this.PictureBox3.Image = ZalveZa.Properties.Resources._2_2;
                            }
                            else
                            {
                                // With neither box checked, the lower image is cleared while the
                                // upper one still shows.
                                this.PictureBox3.Image = null;
                            }
                        }
                        else
                        {
                            this.pictureBox.Image = ZalveZa.Properties.Resources._2;
                            if (m_CheckedBefore && m_CheckedSame)
                            {
                                this.PictureBox3.Image = ZalveZa.Properties.Resources._3_2;
                            }
                            else if (!m_CheckedBefore && m_CheckedSame)
                            {
                                this.PictureBox3.Image = ZalveZa.Properties.Resources._3_0;
                            }
                            else if (m_CheckedBefore && !m_CheckedSame)
                            {
                                this.PictureBox3.Image = ZalveZa.Properties.Resources._3_1;
                            }
                            else
                            {
                                this.PictureBox3.Image = null;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }


        }

        /// <summary>
        /// Same body as CalSafeQtyType_SelectedIndexChanged. Keep the three handlers identical, so
        /// the images never depend on which control raised the event.
        /// </summary>
        private void IsUseSameMonth_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (this.CalSafeQtyType.Value4DB != null)//添加如果不为空才执行
                {
                    if (this.CalSafeQtyType.Value4DB.ToString().TrimEnd() != "")
                    {
                        short m_CalType = Convert.ToInt16(this.CalSafeQtyType.Value4DB);

                        bool m_CheckedBefore = this.IsUseBeforeMonth.Checked;

                        bool m_CheckedSame = this.IsUseSameMonth.Checked;

                        // Type 0 maps same-month-only to _2_0 and before-month-only to _2_2.
                        if (m_CalType == 0)
                        {
                            this.pictureBox.Image = ZalveZa.Properties.Resources._1;
                            if (m_CheckedBefore && m_CheckedSame)
                            {
                                this.PictureBox3.Image = ZalveZa.Properties.Resources._2_1;
                            }
                            else if (!m_CheckedBefore && m_CheckedSame)
                            {
                                this.PictureBox3.Image = ZalveZa.Properties.Resources._2_0;
                            }
                            else if (m_CheckedBefore && !m_CheckedSame)
                            {
                                this.PictureBox3.Image = ZalveZa.Properties.Resources._2_2;
                            }
                            else
                            {
                                // Clearing the image here mirrors the other handlers, so
                                // unchecking both boxes always removes the lower picture.
                                this.PictureBox3.Image = null;
                            }
                        }
                        else
                        {
                            this.pictureBox.Image = ZalveZa.Properties.Resources._2;
                            if (m_CheckedBefore && m_CheckedSame)
                            {
                                this.PictureBox3.Image = ZalveZa.Properties.Resources._3_2;
                            }
                            else if (!m_CheckedBefore && m_CheckedSame)
                            {
                                this.PictureBox3.Image = ZalveZa.Properties.Resources._3_0;
                            }
                            else if (m_CheckedBefore && !m_CheckedSame)
                            {
                                this.PictureBox3.Image = ZalveZa.Properties.Resources._3_1;
                            }
                            else
                            {
                                this.PictureBox3.Image = null;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Same rule again, triggered by the before-month checkbox. It reads IsUseSameMonth as it
        /// currently is, not as it was when that box last changed.
        /// </summary>
        private void IsUseBeforeMonth_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (this.CalSafeQtyType.Value4DB != null)//添加如果不为空才执行
                {
                    if (this.CalSafeQtyType.Value4DB.ToString().TrimEnd() != "")
                    {
                        short m_CalType = Convert.ToInt16(this.CalSafeQtyType.Value4DB);

                        bool m_CheckedBefore = this.IsUseBeforeMonth.Checked;

                        bool m_CheckedSame = this.IsUseSameMonth.Checked;
                        if (m_CalType == 0)
                        {
                            this.pictureBox.Image = ZalveZa.Properties.Resources._1;
                            if (m_CheckedBefore && m_CheckedSame)
                            {
                                this.PictureBox3.Image = ZalveZa.Properties.Resources._2_1;
                            }
                            else if (!m_CheckedBefore && m_CheckedSame)
                            {
                                this.PictureBox3.Image = ZalveZa.Properties.Resources._2_0;
                            }
                            else if (m_CheckedBefore && !m_CheckedSame)
                            {
                                this.PictureBox3.Image = ZalveZa.Properties.Resources._2_2;
                            }
                            else
                            {
                                this.PictureBox3.Image = null;
                            }
                        }
                        else
                        {
                            // The non-zero branch maps before-month-only to _3_1 and
                            // same-month-only to _3_0.
                            this.pictureBox.Image = ZalveZa.Properties.Resources._2;
                            if (m_CheckedBefore && m_CheckedSame)
                            {
                                this.PictureBox3.Image = ZalveZa.Properties.Resources._3_2;
                            }
                            else if (!m_CheckedBefore && m_CheckedSame)
                            {
                                this.PictureBox3.Image = ZalveZa.Properties.Resources._3_0;
                            }
                            else if (m_CheckedBefore && !m_CheckedSame)
                            {
                                this.PictureBox3.Image = ZalveZa.Properties.Resources._3_1;
                            }
                            else
                            {
                                this.PictureBox3.Image = null;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Conversion or resource errors are reported through WinFunction.DealWithError
                // instead of escaping the event.
                WinFunction.DealWithError(ex);
            }
        }
    }
}
