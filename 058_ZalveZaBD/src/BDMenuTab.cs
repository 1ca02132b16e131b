/*
 * Supplies a menu tab whose default page set gains one system-management menu page. The host calls
 * MenuDefaultPageTitle with its page dictionary. The override lets the base class add its entries
 * first, then builds a 960×720 BDMenu, titles it and registers it under the same text as its
 * title.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.IUI;
using ZalveZa.PageCommon.DALCLASS;
using ZalveZa.UIBase_Perm.MenuTab;
using ZalveZa.UIBase_Perm.DALCLASS;
using ZalveZa.UIBase;
using ZalveZa.CM;
using ZalveZa.Report;

namespace ZalveZa.BD
{
    public class BDMenuTab : ZalveZa.UIBase_Perm.MenuTab.UIMenuTab
    {

        BDMenu _bDMenu;

        MainTabPage _main;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 页面加载
        /// </summary>
        public BDMenuTab()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 设置默认Page
        /// </summary>
        protected override void MenuDefaultPageTitle(Dictionary<string, IPageApp> dictMenuPage)
        {
            base.MenuDefaultPageTitle(dictMenuPage);
            _bDMenu = new BDMenu(new Size(960, 720));
            _bDMenu.PageTitle = "系统管理菜单";
            // The key matches PageTitle; Dictionary.Add throws if the base call already stored
            // this key.
            dictMenuPage.Add("系统管理菜单", _bDMenu);

        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Only the designer container is released here, and base.Dispose runs whether or
                // not disposing is true.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // BDMenuTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BDMenuTab";
            this.Size = new System.Drawing.Size(604, 381);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
