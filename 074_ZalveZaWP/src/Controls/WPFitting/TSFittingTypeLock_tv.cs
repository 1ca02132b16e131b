/*
 * A user control whose only child is a tree view docked to fill it, set up in InitializeComponent,
 * and which can fetch the left-wall fitting list by sending a command through the UI proxy.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYSAREX.Common;
using CYSAREX.Data.Contants;
using ZalveZa.UIBase;
using ZalveZa.WP.IArgs;

namespace ZalveZa.WP.Controls.WPFitting
{
    public class TSFittingTypeLock_tv : UserControl
    {
        private Color FormColor;

        private TreeNode tmpNode = null;

        public event TSSelectedFittingTypeHandler TSSelectedFittingChanged;

        #region 构造函数

        public TSFittingTypeLock_tv()
        {
            InitializeComponent();
        }

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        #region 构造树形菜单

        /// <summary>
        /// 构造树形菜单
        /// </summary>
        public void TSBuildTreeView()
        {
        }

        private void TSPaintTreeViewNodes(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
        }

        /// <summary>
        /// The command is dispatched first because the result is read afterwards from the proxy's
        /// Processx_as_DataSet. This returns null when that data set is null, and otherwise the
        /// default view of its first table.
        /// </summary>
        private DataView TSLoadWallOthersLeft()
        {
            PERef.UIProxy.DispatchCommand(NetCommands.WPCustomWP_LoadWallFittingListLeft, null);
            DataSet objDataSet = PERef.UIProxy.Processx_as_DataSet;
            if (objDataSet == null)
                return null;

            // 左边墙附件
            return objDataSet.Tables[0].DefaultView;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The designer's container is disposed only on an explicit Dispose call, not from a
            // finalizer, and before the base class disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 锁定类型树型菜单


        #region 设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tvLockType = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // tvLockType
            // 
            this.tvLockType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvLockType.HideSelection = false;
            this.tvLockType.ImageIndex = 0;
            this.tvLockType.ItemHeight = 16;
            this.tvLockType.Location = new System.Drawing.Point(0, 0);
            this.tvLockType.Name = "tvLockType";
            this.tvLockType.SelectedImageIndex = 0;
            this.tvLockType.ShowLines = false;
            this.tvLockType.Size = new System.Drawing.Size(130, 70);
            this.tvLockType.TabIndex = 0;
            // 
            // TSFittingTypeLock_tv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tvLockType);
            this.Name = "TSFittingTypeLock_tv";
            this.Size = new System.Drawing.Size(130, 70);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TreeView tvLockType;

        #endregion
    }
}
