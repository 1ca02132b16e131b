/*
 * A list-item control for one material row. The constructor binds the row and copies its NCode
 * into ChildItemNCodeID and ChildItemID. It also stores the row's PE code in the static
 * UnitProgramID, may mark the row with ntermType 1, wires the delete and select buttons, and shows
 * the row's cname in the editor. Button clicks are passed to the host as events, and GetImage and
 * GetItemImage put a per-program JPG on the select button.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

using ZalveZa.UIControl;
using ZalveZa.WP.PE;
using ZalveZa.WP.IArgs;
using ZalveZa.WP.nWindow;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using CYSAREX.Data;
using ZalveZa.Controls;
using ZalveZa.PERef;
using ZalveZa.WP.Ref;

namespace ZalveZa.WP
{
    /// <summary>
    /// 门窗扇页面上的子项目对象
    /// </summary>
    public partial class TSWPWindowSuiteLeafItem : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// 选择型材备选项
        /// </summary>
        public event TSSelectedMaterialItemHandler TSSelectedMaterialItemEvent;
        /// <summary>
        /// 添加事件
        /// </summary>
        public event EventHandler TSAddEvent;
        /// <summary>
        /// 修改事件
        /// </summary>
        public event EventHandler TSEditEvent;
        /// <summary>
        /// 取消事件
        /// </summary>
        public event EventHandler TSCancelEvent;

        /// <summary>
        /// 保存事件
        /// </summary>
        public event EventHandler TSSaveEvent;

        /// <summary>
        /// 删除事件
        /// </summary>
        public event EventHandler TSDeleteEvent;

        /// <summary>
        /// 保存前置事件
        /// </summary>
        public event TSBeforeSaveHandler TSBeforeSave;
  
        private long m_ChildItemNCodeID = 0;
        /// <summary>
        /// Shared by every instance; only GetID writes it.
        /// </summary>
        private static long m_ID;
        /// <summary>
        /// 按钮图片
        /// </summary>
        private System.Drawing.Image m_Image;
        /// <summary>
        /// 按钮选中图片
        /// </summary>
        private System.Drawing.Image m_SelectImage;
        /// <summary>
        /// 按鈕顯示狀態
        /// </summary>
        private bool m_ShowButton = false;
        /// <summary>
        /// 是否编辑
        /// </summary>
        private bool m_Editing = false;

        private bool m_Checked = false;

        /// <summary>
        /// 全局性的型材ID
        /// </summary>
        public long ChildItemID = 0;

        private System.Data.DataView m_DVXSBH;
        private System.Data.DataView m_DVCPBH;
        private System.Data.DataRow m_MaterialItemRow;
       
        private bool m_IsBDW = false;
        private Panel m_SelBGPanel = null;
        private DataRow m_DRMaterialItem;
        private bool m_CanOperate;
        /// <summary>
        /// Static, so each newly constructed item overwrites the value that all other items see.
        /// </summary>
        public static int UnitProgramID;
              
        
         /// <summary>
        /// 构造方法
        /// </summary>
        public TSWPWindowSuiteLeafItem(System.Data.DataRow drMaterialItem)
        {
            this.ChildItemNCodeID = drMaterialItem.GetNCode();
            this.DRMaterialItem = drMaterialItem;
            // The DRMaterialItem setter already set ChildItemID from the same row, so this repeats
            // that value.
            ChildItemID = drMaterialItem.GetNCode();

            InitializeComponent();

            // Narrowed to int and kept statically; the digit check below works on its decimal
            // text.
            UnitProgramID = this.DRMaterialItem.GetPE().GetNCode();

            // Needs at least seven decimal digits, otherwise Substring throws; e.g. 1234501 has
            // seventh character "1" and is left unchanged, while 1234560 yields "0" and sets
            // ntermType to 1.
            if (UnitProgramID.ToString().Substring(6, 1) == "0")
            {
                // BeginEdit/EndEdit group the change so the row commits it as one edit.
                this.DRMaterialItem.BeginEdit();
                this.DRMaterialItem.SetValue(Ref.PEField.ntermType, 1);
                this.DRMaterialItem.EndEdit();
            }

            this.BackColor = Color.White;

            this.Dock = DockStyle.Top;
            this.Margin = new Padding(0, 0, 0, 0);
            

            btnDelete.Click += new EventHandler(btnDelete_Click);
            btnSelect.Click += new EventHandler(btnSelect_Click);

            this.tstextbox.Text = drMaterialItem.GetString(Ref.PEField.cname);
        }


        public DataRow DRMaterialItem
        {
            get { return m_DRMaterialItem; }
            // Keeps ChildItemID in step with whichever row is assigned, including the one set in
            // the constructor.
            set
            {
                this.m_DRMaterialItem = value;
                this.ChildItemID = value.GetNCode();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

        }


        public static void GetgrdID(int id)
        {
        }

        /// <summary>
        /// Stores the id in the shared static field, not on any single instance.
        /// </summary>
        public static void GetID(long id)
        {
            m_ID = id;
        }

        public long ChildItemNCodeID
        {
            get { return m_ChildItemNCodeID; }
            set { m_ChildItemNCodeID = value; }
        }

        /// <summary>
        /// Replaces the select button's background with the image for the given program id and
        /// disposes the previous image unless it is the same object. It then resets colour and
        /// docking and calls OnResize(null) so the control lays itself out again.
        /// </summary>
        public void GetItemImage(int UnitProgramID)
        {
            Image img = GetImage(UnitProgramID);

            Image oldImg = btnSelect.BackgroundImage;

            btnSelect.BackgroundImage = img;

            if (oldImg != null && oldImg != img)
                oldImg.Dispose();

            this.BackColor = Color.White;

            this.Dock = DockStyle.Top;

            this.OnResize(null);
        }

        /// <summary>
        /// Looks for a file named like 42.JPG, first in the Image\gsm folder two levels above the
        /// startup path, then in the one under it. If both loads fail it returns the 1x1 bitmap, so
        /// callers never get null.
        /// </summary>
        public static Image GetImage(int UnitProgramID)
        {
            Image img = new Bitmap(1, 1);      

            string FileName = Application.StartupPath + "\\..\\..\\Image\\gsm\\" + UnitProgramID + ".JPG";

            try
            {
                img = Image.FromFile(FileName);
            }
            catch
            {

                FileName = Application.StartupPath + "\\Image\\gsm\\" + UnitProgramID + ".JPG";

                try
                {
                    img = Image.FromFile(FileName);
                }
                catch
                {
                }
            }

            return img;
        }

        #region ====事件====

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (TSEditEvent != null)
                TSEditEvent(this, new EventArgs());
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (TSDeleteEvent != null)
                TSDeleteEvent(this, new EventArgs());
        }

        /// <summary>
        /// The material picker is opened with the row's cpbh before the host is told, by
        /// ChildItemNCodeID, which item was selected.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            Material.selectMaterial(PEField.cpbh.GetS(DRMaterialItem));           
            
            if (TSSelectedMaterialItemEvent != null)
                TSSelectedMaterialItemEvent(this, this.ChildItemNCodeID);
        }

        #endregion
    }
}
