/*
 * Dialog that lets the user pick a fitting package and hands its ID back to the caller. The
 * constructor fills two combo boxes from the same data mode and stores the unit type and item ID.
 * PreShowPage preselects both combos with an ID from the data library. On confirm, the combo that
 * matches the unit type is read, a zero ID is rejected with a tip, and an audit for that type must
 * pass. Only then are ReturnBOMDoorHeaderID and DialogResult OK set. The code and memo labels open
 * a reference lookup using the query page.
 */
using System;
using System.Windows.Forms;
using System.Web.Script.Serialization;
 
using ZalveZa.DoorDesign;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.StyleResource;
using ZalveZa.UIBase;
using ZalveZa.TD;
using ZalveZa.UIControl;
using ZalveZa.UIControl.NumericUpDownEditors;
using ZalveZa.BaseType;
 
namespace ZalveZa.WP.Controls.WPNewFitting
{
    /// <summary>
    /// 选择配件套餐
    /// </summary>
    public partial class frmRefFittingPackage : UIPageBase
    {
        #region 字段
 
        private long m_lItemNCodeID;
 
        /// POBOMDoorHeader返回全局ID
        private long m_lReturnBOMDoorHeaderID;
 
        /// <summary>
        /// Stays 0 unless the confirm handler gets past both its checks, so callers should read it
        /// only after DialogResult is OK.
        /// </summary>
        public long ReturnBOMDoorHeaderID
        {
            get { return m_lReturnBOMDoorHeaderID; }
        }
        /// <summary>
        /// Unit type from the constructor. The value 20 selects argument 9, cbbPackage2 and the
        /// BJTC audit; any other value selects argument 7, cbbPackage1 and the NXGDCP audit.
        /// </summary>
        int WPType;
        #endregion
 
        #region 构造函数
        /// 构造函数
        public frmRefFittingPackage(long lItemNCodeID, int iWPUintType, bool bolContainScreen)
        {
            InitializeComponent();
            cbbPackage1.AddcbbValue("TDDataMode.BOMUIForFitting");//配件套餐
            cbbPackage2.AddcbbValue("TDDataMode.BOMUIForFitting");//配件套餐
            this.Load += new EventHandler(FrmRefFittingPackage_Load);
            WPType = iWPUintType;
            m_lItemNCodeID = lItemNCodeID;
        }
 
        #endregion
 
        #region 基础事件
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }
 
        /// <summary>
        /// 窗口加载事件
        /// </summary>
        private void FrmRefFittingPackage_Load(object sender, EventArgs e)
        {
 
        }
 
        /// <summary>
        /// 界面显示前
        /// </summary>
        public override void PreShowPage()
        {
            long lRowID = 0;
            if (WPType != 20)
            {
                lRowID=Singleton<DataOperClassLibrary>.Instance.FittingService_DsReturn(0, 7);
 
            }
            else
            {
                lRowID = Singleton<DataOperClassLibrary>.Instance.FittingService_DsReturn(0, 9);
            }
                // A returned 0 leaves both combos untouched, so nothing is preselected.
                if (lRowID != 0)
                {
                    cbbPackage1.IntValue = lRowID;
                    cbbPackage2.IntValue = lRowID;
 
  
            }
    
        }
 
        /// <summary>
        /// 取消按钮事件
        /// </summary>
        void tbbCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
 
        /// 确定按钮事件
        void tbbReturn_Click()
        {
            // Example: with WPType 20 and cbbPackage2 at 15, the ID is 15 whatever cbbPackage1
            // holds.
            long lBOMUIForFittingID =WPType==20? cbbPackage2.IntValue: cbbPackage1.IntValue;
            if (lBOMUIForFittingID == 0)
            {
                // 返回套餐ID不允许为0。
                ctlPackageTip.SetPackageTip(Resources.BOMUIForFittingIDNotAllowedZero);
                return;
            }
            else
            {
                if (WPType != 20)
                {
                    if (Singleton<DataOperClassLibrary>.Instance.FittingService_AuditNXGDCP(lBOMUIForFittingID) == false)
                    {
                        UltraMessageBox.Show("该产品暂时不能使用配件套餐！");
                        return;
                    }
 
                }
                else
                {
                    if (Singleton<DataOperClassLibrary>.Instance.FittingService_AuditBJTC(lBOMUIForFittingID) == false)
                    {
                        UltraMessageBox.Show("该产品暂时不能使用配件套餐！");
                        return;
                    }
                }
            }
 
            Close();
            
            // Reached only when the ID is non-zero and the type-specific audit returned true.
            m_lReturnBOMDoorHeaderID = lBOMUIForFittingID;
            DialogResult = DialogResult.OK;
        }
 
        /// <summary>
        /// 点击编号Label事件
        /// </summary>
        void lbCode_CellDataButtonClick(object sender, EventArgs e)
        {
            // Both label handlers open the same query page with a new context wrapping
            // m_dlgQueryContext; they differ only in the target label.
            OpenRefForm(new ZalveZa.WP.Controls.WPFitting.WPFittingPutModePictureUnit_Query(), new RefReferenceManagerQueryContext(m_dlgQueryContext), lbCode);
        }
        /// <summary>
        /// 点击描述Label事件
        /// </summary>
        void lbMemo_CellDataButtonClick(object sender, EventArgs e)
        {
            OpenRefForm(new ZalveZa.WP.Controls.WPFitting.WPFittingPutModePictureUnit_Query(), new RefReferenceManagerQueryContext(m_dlgQueryContext), lbMemo);
        }
        #endregion
    }
}
