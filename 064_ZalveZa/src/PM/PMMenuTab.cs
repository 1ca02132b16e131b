/*
 * A menu tab that fetches the purchase order page by URL from RequestPage. It registers that page
 * in the base menu dictionary under a display title and in its own dictionary under a plain name.
 * PerformPageQuery later calls PreShowPage on a page looked up by that plain name. A single flag
 * limits this to one PreShowPage call per tab instance.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.UIBase_Perm.MenuTab;
namespace ZalveZa.PM
{
    public class PMMenuTab : UIMenuTab
    {
        /// <summary>
        /// Set after the first PreShowPage and never reset. It is shared by all page names, so once
        /// one page has been pre-shown, no other name triggers PreShowPage.
        /// </summary>
        private bool bLoadMaterialOK;
        private MainTabPage mpageOpportunity; // 业务机会
        private Dictionary<string, IPageApp> DictPage;
        public Dictionary<string, IPageApp> DictPageApp
        {
            get { return DictPage; }
        }

        private IContainer components;
        public PMMenuTab()
        {

            InitializeComponent();
            DictPage = new Dictionary<string, IPageApp>();
        }

        public void PerformPageQuery(string strPageName)
        {            
            // Unknown names are ignored and leave the flag unset, so a later call with a
            // registered name still runs PreShowPage.
            if (DictPage.ContainsKey(strPageName))
            {
                if (!bLoadMaterialOK)
                {
                    DictPage[strPageName].PreShowPage();
                    bLoadMaterialOK = true;
                }
            }
        }

        #region 装载菜单，采购订单页签和子页签
        protected override void MenuDefaultPageTitle(Dictionary<string, IPageApp> dictMenuPage)
        {
            base.MenuDefaultPageTitle(dictMenuPage);
            IPageApp porderpage = RequestPage.GetPageByURL("39001?_BizObjID=10168");
            // Dictionary.Add throws ArgumentException on a duplicate key, so adding this title or
            // name a second time to the same dictionaries fails.
            dictMenuPage.Add(". 采购订单 .", porderpage);
            DictPage.Add("采购订单", porderpage);
        }
        #endregion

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
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "PMMenuTab";
            this.Size = new Size(604, 381);
            this.ResumeLayout(false);
        }
    }
}
