/*
 * A page that confirms copying a unit program formula. The caller fills the series ID, the
 * context-menu flag and the old unit ID through write-only properties. When the
 * TSSelectedUnitProgram event reports a chosen unit, its ID is stored and Save runs at once. The
 * Save menu item calls the same Save method. Save does nothing until a unit ID has been stored,
 * then asks for confirmation and, on Yes, closes the form with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using ZENROVIO.Base.Interfaces.Auth;
using ZENROVIO.Series.Bus.ENUM;
using ZENROVIO.Series.Interfaces;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ZalveZa.UIBase;
using ZalveZa.UIControl.Constant;
using ZalveZa.UIControl.LoadingPageControl;
using ZalveZa.UIControl.OtherControl;
using ZalveZa.WP.Utils;
using ZalveZa.StyleResource;
using ZalveZa.UI.Constant;
using TS.Log;
using ZalveZa.WP.Controls.WPPara;
using ZalveZa.WP.IArgs;
using TS.Data.DataProxy;
using TS.Data.DataProxy.Interfaces.BaseAuth;
using ZalveZa.WP.WindowsFormsApplication1.Controls.WPSeriesUnit.StructPara;

namespace ZalveZa.WP.Controls.WPSeriesUnit
{
    /// <summary>
    /// 复制编程公式窗体
    /// </summary>
    public partial class frmCopyUnitProgramFormula : UIPageBase
    {
        #region 属性

        /// <summary>
        /// 系列工作区ID
        /// </summary>
        public long DoorStructSeriesID
        {
            // These three properties have setters only, so their fields can be filled from outside
            // but not read back through the form.
            set { m_lDoorStructSeriesID = value; }
        }

        /// <summary>
        /// 右键菜单控件是否可用
        /// </summary>
        public bool IsContextMenuVisible
        {
            set { m_IsContextMenuVisible = value; }
        }

        /// <summary>
        /// 关联单元ID
        /// </summary>
        public long OldUnitProgramID
        {
            set { m_lOldUnitID = value; }
        }

        #endregion

        #region 构造方法

        /// <summary>
        /// 构造方法
        /// </summary>
        public frmCopyUnitProgramFormula()
        {
            InitializeComponent();
        }

        #endregion

        #region 实现基类方法

        /// <summary>
        /// 添加初始化
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        #endregion

        #region 事件

        private void structParaSelectedUnit_TSSelectedUnitProgram(object sender, TSSelectedUnitProgramArgs e)
        {
            // The ID is stored before Save is called because Save returns early while m_lNewUnitID
            // is 0.
            m_lNewUnitID = e.UnitProgramID;
            Save();
        }

        /// <summary>
        /// 保存事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mSave_Click(object sender, EventArgs e)
        {
            // Same path as choosing a unit, but with no new ID stored here, so nothing happens
            // while m_lNewUnitID is still 0.
            Save();
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void Save()
        {
            // A value of 0 means no unit is chosen. For example, if Save is clicked before any
            // selection, no dialog appears and the form stays open.
            if (m_lNewUnitID == 0)
            {
                return;
            }

            FrmDialog dialog = new FrmDialog(Resources.MessageBox_System_ConfirmTitle,
                Resources.Info_Page_WPSeriesUnit_UnitProgramFormulaChangeAbleAlert,
                Resources.MessageBox_System_SaveTitle,
                Resources.MessageBox_System_CancelTitle,
                Global.CurrentImageSize, Global.CurrentImageSize);

            DialogResult dialogResult = dialog.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // once its result has been read into dialogResult.
            dialog.Dispose();
            // Any result other than Yes, such as from Cancel, leaves the form open with the chosen
            // unit ID still stored, so a later Save asks again.
            if (dialogResult == DialogResult.Yes)
            {
                try
                {
                    // On a modal form, setting DialogResult already ends the dialog; Close is
                    // called as well. Any exception is shown by message in an error dialog rather
                    // than passed up.
                    DialogResult = DialogResult.OK;
                    Close();
                }
                catch (Exception ex)
                {
                    FrmDialog dialog1 = new FrmDialog(Resources.MessageBox_System_ProcessFailTitle,
                        ex.Message, true, Global.CurrentImageSize, Global.CurrentImageSize);
                    dialog1.ShowDialog();
                    dialog1.Dispose();
                }
            }
        }

        #endregion

        #region 重写基类方法

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's components container is released here; the remaining cleanup is
            // left to base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
