/*
 * A page that draws a preview block in a CAD control and binds a lattice style's fields, including
 * a switch for its closing edge. PreShowPage reads the sash definition from the JSON file named by
 * Model.EngName into Model.Sen.senForm, builds the block from Model.Styel and the model's size,
 * and places it before the base page is shown. BindForm reloads a style by id and attaches that
 * sash form to it.
 */
using System;
using System.Linq;
using CYSAREX.Data;
using CYSAREX.Data.Json;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using System.Windows.Forms;
using CYSAREX.DataModel.DWBase;
using ZalveZa.StyleResource;
using CYSAREX.DataModel.WPLattice;
using CYSAREX.BusinessEngine.WPBase;
using CYSAREX.BusinessEngine.WPLattice;
using CYSAREX.BusinessEngine.DWLattice;
using System.Collections.Generic;
using CYSAREX.EngineUtility.WPLattice;

namespace ZalveZa.WP.Controls.WPLattice
{
    public partial class frmWPLatticeStyleLevelEdit : UIPageBase
    {
        public frmWPLatticeStyleLevelEdit(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }

        public override void PreShowPage()
        {
            string filePath = Model.EngName;
            //绘制窗扇
            var senDirection = JsonBiz.GetJsonPropName<WP_Sen>(filePath);
            Model.Sen.senForm = JsonBiz.DeserializeToObject<WP_Sen>(JsonBiz.GetJsonString(filePath, senDirection.FirstOrDefault()));
            PreviewBlockUtility util = new PreviewBlockUtility("PreviewForm");
            util.CreateBlock(Model.Styel.ouSubclass, 0, Model.Styel.ouShape, (float)Model.Height, (float)Model.Width, (float)Model.Sen.senForm.regularSen.houseWidth, Model.Sen.FormName);
            util.winOutTemplate.CheckSize();
            // The style values map as follows: ouHandrail to width, ouTop to front length,
            // ouBottom to rear length and ouRight to height. All four are set before WPWinOutDraw
            // and DrawBlock run.
            util.winOutTemplate.AlternateWidth = Model.Styel.ouHandrail;
            util.winOutTemplate.AlternateFrontLength = Model.Styel.ouTop;
            util.winOutTemplate.AlternateRearLength = Model.Styel.ouBottom;
            util.winOutTemplate.AlternateHeight = Model.Styel.ouRight;
            util.WPWinOutDraw();
            util.DrawBlock();
            // Clearing the entities first means each call replaces the previous preview instead of
            // adding to it.
            this.cadControl.Entities.Clear();
            this.cadControl.CreateBlock(util.Name, new double[] { 0, 0, 0 });
            ((Block)this.cadControl.ActiveLayOut.Blocks[util.Name]).Entities.AddRange(util.Adds, System.Drawing.Color.Transparent);
            //计算外框位置
            int width = ((int)this.cadControl.Width / 2) - (util.winOutTemplate.HandrailWidth / 2);
            // X centres the block horizontally with integer division. For example, an 800-wide
            // control and a HandrailWidth of 300 give 400 - 150 = 250. Y for a 700-high control is
            // 700/7 + 20 = 120.
            this.cadControl.UpdateBlockReference((Block)this.cadControl.ActiveLayOut.Blocks[util.Name], new double[] { width, (int)this.cadControl.Height / 7 + 20, 0 });
            this.cadControl.ActiveLayOut.ZoomFit();
            base.PreShowPage();
        }

        /// <summary>
        /// OnLoad事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.splitContainerControl1.SplitterPosition = 0;
            this.tabControl3.SelectedIndex = 0;
            // The switch is on only when ClosingEdge equals the integer value of
            // BreastType.closely written as a string. Any other value, including null, shows it
            // off.
            this.ceBD12.IsOn = Model.LatticeStyle.ClosingEdge == ((int)BreastType.closely).ToString() ? true : false;
        }

        private void splitContainerControl1_DoubleClick(object sender, EventArgs e)
        {
            if (this.splitContainerControl1.SplitterPosition.Equals(0))
            {
                this.splitContainerControl1.SplitterPosition = 0;
            }
            else
            {
                this.splitContainerControl1.SplitterPosition = 111;
            }
        }

        private void ceBD12_CheckedChanged(object sender, EventArgs e)
        {
            this.Model.LatticeStyle.ClosingEdge = ceBD12.IsOn ? ((int)BreastType.closely).ToString() : ((int)BreastType.other).ToString();
        }

        #region 绑定窗体
        /// <summary>
        /// 绑定样式
        /// </summary>
        private void BindForm(long id)
        {
            // The style is reloaded by id and given the model's current sash form before it
            // replaces Model.LatticeStyle, so the binding below shows the fetched style.
            if (Model != null)
            {
                WPLatticeStyleBiz AqlStyle = new WPLatticeStyleBiz();
                var latticeStyle = AqlStyle.GetByID(id);
                latticeStyle.Wpsen = this.Model.Sen.senForm;
                this.Model.LatticeStyle = latticeStyle;
            }
            this.WPLatticeStyleBindingSource.DataSource = this.Model.LatticeStyle;
        }
        #endregion

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
