using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.WP.Controls.WPItemWindowHeader
{
    /// <summary>
    /// Part窗台资料项目
    /// </summary>
    public partial class WPItemWindowHeaderItem : UserControl
    {
        #region Event

        /// <summary>
        /// 进入编辑
        /// </summary>
        public event EventHandler EnterEdit;

        /// <summary>
        /// 删除之后
        /// </summary>
        public event EventHandler AfterDelete;

        /// <summary>
        /// 结束编辑
        /// </summary>
        public event EventHandler EndEdit;

        #endregion Event
        #region Variable

        private bool _Editable = false;

        /// <summary>
        /// 可被编辑
        /// </summary>
        public bool Editable
        {
            get { return true; }
            set
            {
            }
        }

        private bool _IsInEdit = false;

        /// <summary>
        /// 是否在编辑模式
        /// </summary>
        public bool IsInEdit
        {
            get { return true; }
            set
            {
            }
        }

        private long _ItemWindowHeaderID;

        /// <summary>
        /// 窗台ID 与物理窗台一致
        /// </summary>
        public long ItemWindowHeaderID
        {
            get { return 0; }
            set
            {
            }
        }

        private Image _WindowHeaderImage;

        /// <summary>
        /// 窗台图片
        /// </summary>
        public Image WindowImage
        {
            get { return null; }
            set
            {
            }
        }

        private string _WindowHeaderName;

        /// <summary>
        /// 窗台鋁材代碼
        /// </summary>
        public string ItemWindowHeaderName
        {
            get { return null; }
            set
            {
            }
        }

        private string _WindowHeaderNum;

        /// <summary>
        /// 窗台编号
        /// </summary>
        public string ItemWindowHeaderNum
        {
            get { return null; }
            set
            {
            }
        }

        /// <summary>
        /// 是否被选中
        /// </summary>
        public bool IsSelected
        {
            get { return true; }
        }

        private bool _IsDefault;

        /// <summary>
        /// 是否为默认窗台
        /// </summary>
        public bool IsDefault
        {
            get { return true; }
            set
            {
            }
        }

        private long _ItemNCodeID;

        /// <summary>
        /// 物理鉚釘NCodeID
        /// </summary>
        public long ItemNCodeID
        {
            get { return 0; }
            set
            {
            }
        }

        #endregion Variable
        #region  Constructors and Destructors

        /// <summary>
        /// 初始化WPItemWindowHeaderItem类实例
        /// </summary>
        public WPItemWindowHeaderItem()
        {
            // InitializeComponent must run before any child control is used. It creates all ten
            // child controls, and every one of them starts hidden. It also attaches the button
            // Click handlers and the use-default checkbox's CheckedChanged handler defined below.
            this.InitializeComponent();
        }

        #endregion Constructors and Destructors

        #region Methods

        /// <summary>
        /// 编辑确认
        /// </summary>
        /// <param name="sender">
        /// 调用方法的对象
        /// </param>
        /// <param name="e">
        /// 事件补充信息
        /// </param>
        private void Part_BtEnterEdit_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 编辑取消
        /// </summary>
        /// <param name="sender">
        /// 调用方法的对象
        /// </param>
        /// <param name="e">
        /// 事件补充信息
        /// </param>
        private void Part_BtCancelEdit_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 更换窗台图片点击事件
        /// </summary>
        /// <param name="sender">
        /// 调用方法的对象
        /// </param>
        /// <param name="e">
        /// 事件补充信息
        /// </param>
        private void Part_BtSelWindowHeaderPic_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        ///删除一个窗台记录
        /// </summary>
        public void Delete()
        {
        }

        /// <summary>
        /// 进入编辑模式
        /// </summary>
        /// <param name="sender">
        /// 调用方法的对象
        /// </param>
        /// <param name="e">
        /// 事件补充信息
        /// </param>
        private void Part_BtnReName_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 删除按钮点击事件
        /// </summary>
        /// <param name="sender">
        /// 调用方法的对象
        /// </param>
        /// <param name="e">
        /// 事件补充信息
        /// </param>
        private void Part_BtnDelete_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 显示数据--刷新数据
        /// </summary>
        private void PART_ShowPriceData()
        {
        }

        /// <summary>
        /// 设置预设值
        /// </summary>
        /// <param name="sender">窗台对象</param>
        /// <param name="e">值</param>
        private void PART_SetUsedDefaultState(object sender, EventArgs e)
        {
        }

        #endregion Methods
    }
}
