/*
 * Shows one selectable unit as a picture with its name below it. One constructor takes a unit data
 * row, reads the unit type from it and looks up the picture in WindowUnitConstant.WPUnitPic by
 * that type. The other takes a ready image and name. Mouse handlers are attached to the picture
 * box. Mouse-up marks the tile checked and swaps in a selected picture through ResetImage. For the
 * OurDoorRight and UpOurDoorRight types, mouse-down pops the picture out at its natural size, and
 * moving outside the tile puts it back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.WP.Controls.Constant;
using CYSAREX.DWPUB.Contants;

namespace ZalveZa.WP.Controls.WPFactorySeries
{
    public class TSSelectUnit : UserControl
    {
        #region "Fields & Property Definition"
        /// <summary>
        /// Set true on every mouse-up, and false on mouse-down except for the two OurDoorRight
        /// types.
        /// </summary>
        private bool bChecked;
        /// <summary>
        /// Only the DataRow constructor sets this field. Tiles built from an image keep 0, and
        /// ResetImage and the mouse handlers work from that value.
        /// </summary>
        private int iWPStyleType;
        private long lFactorySeriesID;
        private long lDoorStructSeriesID;

        /// <summary>
        /// Position saved on mouse-down and restored when the mouse leaves the tile.
        /// </summary>
        private int iLeftMouse, iTopMouse;

        public bool Checked
        {
            get
            {
                return bChecked;
            }
            set
            {
                bChecked = value;
            }
        }

        /// <summary>
        /// 工厂系列Id
        /// </summary>
        public long FactorySeriesID
        {
            get
            {
                return lFactorySeriesID;
            }

            set
            {
                lFactorySeriesID = value;
            }
        }

        /// <summary>
        /// 门套系列Id
        /// </summary>
        public long DoorStructSeriesID
        {
            get
            {
                return lDoorStructSeriesID;
            }

            set
            {
                lDoorStructSeriesID = value;
            }
        }

        #endregion



        public TSSelectUnit(DataRow drUnit)
        {
            InitializeComponent();
            this.lbUnitName.ForeColor = System.Drawing.Color.FromArgb(58,58,58);         
            // The unboxing cast needs the column to hold Int32 values, otherwise it throws
            // InvalidCastException.
            iWPStyleType = (int)drUnit[Const_F_UnitSeries.Fields.F_WPUnitType];            
            this.lbUnitName.Text = drUnit[Const_F_UnitSeries.Fields.G_Name].ToString();
            //防止垃圾数据出现
            this.lbUnitName.Text = this.lbUnitName.Text.Replace(",","").Replace("，","");
            this.lbUnitName.Font = new Font("微软雅黑", 10, FontStyle.Regular);
            this.lbUnitName.Dock = DockStyle.None;
            this.lbUnitName.Padding = new Padding(-1, -1, -1, -1);
            this.lbUnitName.Margin = new Padding(-1, -1, -1, -1);
            this.lbUnitName.Location = new Point(6, 4);
            this.lbUnitName.TextAlign = ContentAlignment.MiddleCenter;
            this.BackgroundImageLayout = ImageLayout.Stretch;

            this.Cursor = Cursors.Hand;
            this.pbUnit.SizeMode = PictureBoxSizeMode.StretchImage;

            // A null entry for this type falls back to the default0 resource picture.
            this.pbUnit.Image = (Image)(WindowUnitConstant.WPUnitPic[iWPStyleType]);
            if (this.pbUnit.Image == null)
            {
                this.pbUnit.Image = Properties.Resources.default0;
            }
        }

        /// <summary>
        /// This constructor leaves iWPStyleType at 0 and keeps the label layout from
        /// InitializeComponent. The name is set in a 9-point font instead of 10.
        /// </summary>
        public TSSelectUnit(Image imgUnit, string strUnitName)
        {
            InitializeComponent();

            this.lbUnitName.Text = strUnitName;
            //防止垃圾数据出现
            this.lbUnitName.Text = this.lbUnitName.Text.Replace(",", "").Replace("，", "");
            this.lbUnitName.Font = new Font("微软雅黑", 9);

            this.BackgroundImageLayout = ImageLayout.Stretch;

            this.Cursor = Cursors.Hand;
            this.pbUnit.SizeMode = PictureBoxSizeMode.StretchImage;

            this.pbUnit.Image = imgUnit;
            if (this.pbUnit.Image == null)
            {
                this.pbUnit.Image = Properties.Resources.default0;
            }

            // These renames run after comma removal and affect only the label text.
            this.lbUnitName.Text = this.lbUnitName.Text.Replace("立板式上", "平板式上");
            this.lbUnitName.Text = this.lbUnitName.Text.Replace("立板式下", "平板式下");            
        }
               

        /// <summary>
        /// Every mouse-up, whatever the unit type, checks the tile and shows the selected picture.
        /// </summary>
        private void TSSelectUnit_MouseUp(object sender, MouseEventArgs e)
        {
            bChecked = true;
            this.Cursor = Cursors.Hand;
            ResetImage();                                   
        }

        public void ResetImage()
        {
            // pbUnit's parent is this control, so the control's Tag must hold a boxed int.
            // Otherwise this throws NullReferenceException or InvalidCastException. Each branch
            // below applies only when the Tag value and this tile's type fall in the same door
            // group, and it shows that group's base picture plus the Selected offset.
            int i = (int)pbUnit.Parent.Tag;
            if (TSMaterialWindowStyle.IsOpenDoor(i) && TSMaterialWindowStyle.IsOpenDoor(this.iWPStyleType))
            {
                this.pbUnit.Image = (Image)(WindowUnitConstant.WPUnitPic[(int)WPUnitType.OpenDoor + (int)WPUnitType.Selected]);
            }
            else if (TSMaterialWindowStyle.IsOurDoorLeft(i) && TSMaterialWindowStyle.IsOurDoorLeft(this.iWPStyleType))
            {
                this.pbUnit.Image = (Image)(WindowUnitConstant.WPUnitPic[(int)WPUnitType.OurDoorLeft + (int)WPUnitType.Selected]);
            }
            else if (TSMaterialWindowStyle.IsStabilizerLeft(i) && TSMaterialWindowStyle.IsStabilizerLeft(this.iWPStyleType))
            {
                this.pbUnit.Image = (Image)(WindowUnitConstant.WPUnitPic[(int)WPUnitType.StabilizerLeft + (int)WPUnitType.Selected]);
            }
            else if (TSMaterialWindowStyle.IsUpOpenDoor(i) && TSMaterialWindowStyle.IsUpOpenDoor(this.iWPStyleType))
            {
                this.pbUnit.Image = (Image)(WindowUnitConstant.WPUnitPic[(int)WPUnitType.UpOpenDoor + (int)WPUnitType.Selected]);
            }
            else
            {
                // These five types use the picture at type + 1 instead of type + Selected. For
                // example, an OSB tile shows WPUnitPic[OSB + 1].
                if (this.iWPStyleType == (int)Constant.WPUnitType.OSB || this.iWPStyleType == (int)Constant.WPUnitType.Lining || this.iWPStyleType == (int)WPUnitType.Bordre ||
                    this.iWPStyleType == (int)Constant.WPUnitType.CornerLineUp || this.iWPStyleType == (int)Constant.WPUnitType.CornerLineBottom)
                {
                    this.pbUnit.Image = (Image)(WindowUnitConstant.WPUnitPic[this.iWPStyleType + 1]);
                }
                else
                {
                    this.pbUnit.Image = (Image)(WindowUnitConstant.WPUnitPic[this.iWPStyleType + (int)WPUnitType.Selected]); 
                }                
            }            
        }

        private void TSSelectUnit_MouseDown(object sender, MouseEventArgs e)
        {            
            // Only these two types pop out. Every other type is simply unchecked on mouse-down.
            if (iWPStyleType == (int)WPUnitType.OurDoorRight || iWPStyleType == (int)WPUnitType.UpOurDoorRight)
            {
                iLeftMouse = this.Left;
                iTopMouse = this.Top;
                // With AutoSize the picture box takes the image's natural size. BringToFront lets
                // it overlap the neighbouring tiles.
                pbUnit.SizeMode = PictureBoxSizeMode.AutoSize;
                this.BringToFront();
            }
            else
            {
                bChecked = false;
            }
        }

        private void TSSelectUnit_MouseMove(object sender, MouseEventArgs e)
        {
            if (iWPStyleType == (int)WPUnitType.OurDoorRight || iWPStyleType == (int)WPUnitType.UpOurDoorRight)
            {
                // e is relative to pbUnit but is compared with this tile's size. Once the pointer
                // is outside, the stretch mode, position and stacking order are restored.
                if (e.X < 0 || e.X > Width || e.Y < 0 || e.Y > Height)
                {
                    pbUnit.SizeMode = PictureBoxSizeMode.StretchImage;
                    Left = iLeftMouse;
                    Top = iTopMouse;
                    this.SendToBack();
                }
            }
        }

        private void TSSelectUnit_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
            // These four types show the default cursor on hover; every other type shows the hand.
            if (iWPStyleType == (int)WPUnitType.LiningSection || iWPStyleType == (int)WPUnitType.SectionPlate || 
                iWPStyleType == (int)WPUnitType.DiveBoardLandspace || iWPStyleType == (int)WPUnitType.UpDiveBoardLandspace)
            {
                this.Cursor = Cursors.Default;
            }
        }

        #region "Component Designer generated code"

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pbUnit;
        private System.Windows.Forms.PictureBox pbSelected;
        private System.Windows.Forms.Label lbUnitName;
        private System.Windows.Forms.ContextMenuStrip cmsUnit;
        private System.Windows.Forms.ToolStripMenuItem tsmiUnit;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 70x90 tile: a 60x60 picture anchored on all sides, a name label at the bottom,
        /// a hidden 16x16 pbSelected, and a context menu with one item. The handlers are wired on
        /// pbUnit only, so mouse actions on the label or the tile's border do not trigger them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pbUnit = new System.Windows.Forms.PictureBox();
            this.pbSelected = new System.Windows.Forms.PictureBox();
            this.lbUnitName = new System.Windows.Forms.Label();
            this.cmsUnit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiUnit = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.pbUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelected)).BeginInit();
            this.cmsUnit.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbUnit
            // 
            this.pbUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbUnit.BackColor = System.Drawing.Color.Transparent;
            this.pbUnit.ContextMenuStrip = this.cmsUnit;
            this.pbUnit.Location = new System.Drawing.Point(5, 5);
            this.pbUnit.Name = "pbUnit";
            this.pbUnit.Size = new System.Drawing.Size(60, 60);
            this.pbUnit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbUnit.TabIndex = 0;
            this.pbUnit.TabStop = false;
            this.pbUnit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TSSelectUnit_MouseDown);
            this.pbUnit.MouseEnter += new System.EventHandler(this.TSSelectUnit_MouseEnter);
            this.pbUnit.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TSSelectUnit_MouseMove);
            this.pbUnit.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TSSelectUnit_MouseUp);
            // 
            // pbSelected
            // 
            this.pbSelected.BackColor = System.Drawing.Color.Transparent;
            this.pbSelected.Location = new System.Drawing.Point(50, 5);
            this.pbSelected.Name = "pbSelected";
            this.pbSelected.Size = new System.Drawing.Size(16, 16);
            this.pbSelected.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbSelected.TabIndex = 1;
            this.pbSelected.TabStop = false;
            this.pbSelected.Visible = false;
            // 
            // lbUnitName
            // 
            this.lbUnitName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbUnitName.BackColor = System.Drawing.Color.Transparent;
            this.lbUnitName.Location = new System.Drawing.Point(0, 68);
            this.lbUnitName.Name = "lbUnitName";
            this.lbUnitName.Size = new System.Drawing.Size(70, 20);
            this.lbUnitName.TabIndex = 2;
            this.lbUnitName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmsUnit
            // 
            this.cmsUnit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiUnit});
            this.cmsUnit.Name = "cmsUnit";
            this.cmsUnit.Size = new System.Drawing.Size(101, 26);
            // 
            // tsmiUnit
            // 
            this.tsmiUnit.Name = "tsmiUnit";
            this.tsmiUnit.Size = new System.Drawing.Size(100, 22);
            // 
            // TSSelectUnit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Controls.Add(this.pbSelected);
            this.Controls.Add(this.lbUnitName);
            this.Controls.Add(this.pbUnit);
            this.Name = "TSSelectUnit";
            this.Size = new System.Drawing.Size(70, 90);
            ((System.ComponentModel.ISupportInitialize)(this.pbUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSelected)).EndInit();
            this.cmsUnit.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
