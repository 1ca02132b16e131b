/*
 * Exposes a material-code selection page whose choices are read back through properties rather
 * than stored fields. IsManual, AutoProduceCodeID and AutoProduceX query the combo box and text
 * box each time they are read. Their setters discard whatever is assigned. The four Manual slots
 * return fixed values of 0 and null. Both constructors only build the controls, and loading simply
 * defers to the base page.
 */
using System;
using System.Windows.Forms;
using ZalveZa.UIControl.UIBase;
using ZalveZa.UIControl.UIButton;
using ZalveZa.UIBase;
using ZalveZa.PERef;
using ZalveZa.StyleResource;
using ZalveZa.StyleResource.WinForm;
using CYSAREX.DWPUB.Contants;
using System.Drawing.Imaging;
using CYSAREX.DWPUB.Domain;
using ZalveZa.PageCommon.PageProcess;

namespace ZalveZa.WP.Controls.WPMachining
{
    //工厂生成二次工单及码垛加工码
    public partial class frmWPFactoryProduceCodeSetting : UIPageBase
    {
        /// <summary>
        /// 手部分是否选择手工输入 需要时有值
        /// </summary>
        public bool IsManual
        {
            get
            {
                // The "as" cast yields null when nothing is selected or the item isn't a
                // TSComboBoxItem, so the property falls to false instead of throwing.
                var lvcMat = cbMaterialXCode.SelectedItem as TSComboBoxItem;
                // Only a string tag exactly equal to "Manual" (case-sensitive) counts as manual; a
                // null or other tag gives false.
                if (lvcMat != null && lvcMat.Tag != null && lvcMat.Tag is string && lvcMat.Tag.ToString() == "Manual")
                    return true;
                return false;
            }
            // Assignments are ignored, so the result always comes from the current combo
            // selection.
            set { }
        }

        #region 区分要通过加工明细ID来查询不通过加工明细ID的锯切明细信息 需要时有值

        /// <summary>
        /// 区分要通过加工明细ID来查询不通过加工明细ID的锯切明细信息
        /// </summary>
        public long AutoProduceCodeID
        {
            get
            {
                // Convert.ToInt64 turns a null SelectedValue into 0 and a value such as "125" into
                // 125L; a non-numeric value throws FormatException.
                return Convert.ToInt64(cbMaterialXCode.SelectedValue);
            }
            set { }
        }

        public string AutoProduceX
        {
            get
            {
                // Reads the text box on every access, so callers get whatever is typed at that
                // moment.
                return suibXCode.Text;
            }
            set { }
        }

        #endregion

        public long ManualAProduceCodeID
        {
            get
            {
                // Every Manual ID slot returns 0 and every Manual code slot returns null, whatever
                // IsManual reports.
                return 0L;
            }
            set { }
        }

        public string ManualAProduceX
        {
            get
            {
                return null;
            }
            set { }
        }

        public long ManualBProduceCodeID
        {
            get
            {
                return 0L;
            }
            set { }
        }

        public string ManualBProduceX
        {
            get
            {
                return null;
            }
            set { }
        }

        public long ManualCProduceCodeID
        {
            get
            {
                return 0L;
            }
            set { }
        }

        public string ManualCProduceX
        {
            get
            {
                return null;
            }
            set { }
        }

        public long ManualDProduceCodeID
        {
            get
            {
                return 0L;
            }
            set { }
        }

        public string ManualDProduceX
        {
            get
            {
                return null;
            }
            set { }
        }

        /// <summary>
        /// 默认构造器
        /// </summary>
        public frmWPFactoryProduceCodeSetting(long lFactorySeriesBindDetailID, int iProMaterialType, int iMaterialLocation, long lMaterialStructID, long lItemNCodeID, string strItemNCodeName)
        {
            // The constructor arguments are not kept, so none of them reach the properties above.
            InitializeComponent();
        }

        /// <summary>
        /// 再次进入码垛的构造器
        /// </summary>
        /// <param name="lBindDetailProCodeID"></param>
        public frmWPFactoryProduceCodeSetting(long lBindDetailProCodeID, string strItemNCodeName)
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            // The base call raises Load for any subscribed handlers.
            base.OnLoad(e);
        }

        void OnMaterialXCodeCallback(object sender, EventArgs e)
        {
        }

        public void SetDXF()
        {
        }

        /// <summary>
        /// 页面加载完后，根据传入参数对界面行相应初始化操作
        /// </summary>
        public override void PreShowPage()
        {
        }

        void OnRemnantLoad(object sender, EventArgs e)
        {
        }

        void OnManualAssignMaterial(object sender, EventArgs e)
        {
        }

        void RefreshRemainSize()
        {
        }

        void RefreshRemnantLength()
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Defers to the base page to release component resources.
            base.Dispose(disposing);
        }

        void ReplaceProduceCode()
        {
        }
    }
}
