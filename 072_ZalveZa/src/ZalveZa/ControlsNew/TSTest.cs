/*
 * A designer-built user control of 747 by 478 that places two TestControl instances, a
 * TSImageButtonNew and a right-turning TSButtonTurn at fixed positions. InitializeComponent
 * creates and configures each child between SuspendLayout and ResumeLayout. Dispose releases the
 * components container.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CYSAREX.PE;
using CYSAREX.Base;
using ZalveZa.Forms;
using ZalveZa.Controls;
using CYSAREX.PERef;
using CYSAREX.PM.Perm;
using ZalveZa.Resouce;
using ZalveZa.Styles;
using ZalveZa.PERef;

namespace ZalveZa.ControlsNew
{
    public class TSTest : UserControl
    {
        private System.ComponentModel.IContainer components;
        private TestControl testControl1;
        private ZalveZa.Controls.TSImageButtonNew tsImageButtonNew1;
        private TestControl testControl2;
        private TSButtonTurn tsButtonTurn1;

        public TSTest()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Base disposal runs whether or not disposing is true, so the control's own resources
            // are released in both cases.
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.testControl1 = new TestControl();
            this.tsImageButtonNew1 = new ZalveZa.Controls.TSImageButtonNew();
            this.testControl2 = new TestControl();
            this.tsButtonTurn1 = new TSButtonTurn(this.components);
            this.SuspendLayout();
            // 
            // testControl1
            // 
            this.testControl1.Location = new System.Drawing.Point(251, 138);
            this.testControl1.Name = "testControl1";
            this.testControl1.Size = new System.Drawing.Size(288, 94);
            this.testControl1.TabIndex = 0;
            // 
            // tsImageButtonNew1
            // 
            this.tsImageButtonNew1.BackColor = System.Drawing.Color.Transparent;
            this.tsImageButtonNew1.ButtomText = null;
            this.tsImageButtonNew1.ButtonStyle = 0;
            this.tsImageButtonNew1.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(233)))), ((int)(((byte)(250)))));
            this.tsImageButtonNew1.DropDown = false;
            this.tsImageButtonNew1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.tsImageButtonNew1.ItemCollection = null;
            this.tsImageButtonNew1.Items = null;
            this.tsImageButtonNew1.Location = new System.Drawing.Point(405, 51);
            this.tsImageButtonNew1.MenuItems = null;
            this.tsImageButtonNew1.Name = "tsImageButtonNew1";
            this.tsImageButtonNew1.Size = new System.Drawing.Size(48, 58);
            this.tsImageButtonNew1.TabIndex = 1;
            this.tsImageButtonNew1.Text = "tsImageButtonNew1";
            this.tsImageButtonNew1.UseVisualStyleBackColor = true;
            // 
            // testControl2
            // 
            this.testControl2.Location = new System.Drawing.Point(47, 170);
            this.testControl2.Name = "testControl2";
            this.testControl2.Size = new System.Drawing.Size(466, 195);
            this.testControl2.TabIndex = 2;
            // 
            // tsButtonTurn1
            // 
            this.tsButtonTurn1.Location = new System.Drawing.Point(162, 37);
            this.tsButtonTurn1.Name = "tsButtonTurn1";
            this.tsButtonTurn1.Size = new System.Drawing.Size(12, 87);
            this.tsButtonTurn1.TabIndex = 3;
            this.tsButtonTurn1.Text = "tsButtonTurn1";
            this.tsButtonTurn1.TurnDirection = ZalveZa.Controls.TurnDirection.Right;
            this.tsButtonTurn1.UseVisualStyleBackColor = true;
            // 
            // TSTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tsButtonTurn1);
            this.Controls.Add(this.testControl2);
            this.Controls.Add(this.tsImageButtonNew1);
            this.Controls.Add(this.testControl1);
            this.Name = "TSTest";
            this.Size = new System.Drawing.Size(747, 478);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
