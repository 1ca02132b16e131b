/*
 * Shows an invoice's long description box above a grid of read-only amount, audit and stock
 * fields. The constructor creates the controls, places each editor in the grid (hiding the
 * workflow editors when App_SimpleBill is true) and then applies header colours. A caller picks
 * the layout with ChangePageStatus, which also reports the height to give the control, and fills
 * the editors from a DataRow with SetEditorValues. DescripionLong reads or writes the description
 * text, and the import button opens a dialog whose event writes its chosen text into the same box.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using ZalveZa.BaseType;
using ZalveZa.AppShop;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.SLDBAction;
using ZalveZa.ConfigData;
using ZalveZa.SM.Args;
using ZalveZa.StyleResource;

namespace ZalveZa.SM.Controls
{
    public partial class SMInvoiceDetailDoorForEditor : UserControl
    {
        #region 初始化

        /// <summary>
        /// Holds the last status passed to ChangePageStatus; nothing else in this class reads it.
        /// </summary>
        string strParamstrPageStatus = "";

        public SMInvoiceDetailDoorForEditor()
        {
            InitializeComponent();
            // BindData positions the editors created by InitializeComponent, so it must run after
            // that call.
            BindData();
            InitializeStyle();
        }

        /// <summary>
        /// 初始化样式
        /// </summary>
        void InitializeStyle()
        {
            Color colorHeaderBack = ZalveZa.Styles.CustomStyle.ColorGridHeaderBack;
            lblDetail.Margin = new Padding(0, 10, 0, 0);
            // Replaces the designer's GradientActiveCaption background on both header labels with
            // the shared grid header colour.
            lblTitle.BackColor = colorHeaderBack;
            lblDetail.BackColor = colorHeaderBack;
        }

        #region 数据绑定(复合显示)(UI缩水)

        /// <summary>
        /// The first two arguments lay the editors out in three rows that match their designer y
        /// positions: amounts and receipt note, then creator, approval and return, then produce,
        /// in-stock and out-stock. txtReceiveDesc alone passes 3 as the third argument, and at 343
        /// wide it is the widest editor.
        /// </summary>
        void BindData()
        {
            tlpMain.SetControl(txtTotalAmount, 0, 0, 1, 1);
            tlpMain.SetControl(txtOriginalRealReceiveAmount, 0, 1, 1, 1);
            tlpMain.SetControl(txtUnReceived, 0, 2, 1, 1);
            tlpMain.SetControl(txtReceiveDesc, 0, 3, 3, 1);
            tlpMain.SetControl(txtCreateBy, 1, 0, 1, 1);
            tlpMain.SetControl(txtCreateTime, 1, 1, 1, 1);
            tlpMain.SetControl(txtApproveBy, 1, 2, 1, 1);
            tlpMain.SetControl(txtApproveTime, 1, 3, 1, 1);
            tlpMain.SetControl(txtReturnBy, 1, 4, 1, 1);
            tlpMain.SetControl(txtReturnTime, 1, 5, 1, 1);
            tlpMain.SetControl(txtProduceBy, 2, 0, 1, 1);
            tlpMain.SetControl(txtProduceTime, 2, 1, 1, 1);
            tlpMain.SetControl(txtInStockBy, 2, 2, 1, 1);
            tlpMain.SetControl(txtInStockTime, 2, 3, 1, 1);
            tlpMain.SetControl(txtOutStockBy, 2, 4, 1, 1);
            tlpMain.SetControl(txtOutStockTime, 2, 5, 1, 1);

            // In simple-bill mode this hides ten editors: approval, return, produce, in-stock and
            // out-stock person and time. Only the three amounts, the receipt note, the creator and
            // the create time stay visible. The same flag is tested separately before each hide.
            if (ApplicationPermission.App_SimpleBill == true)
            {
                txtApproveBy.Visible = false;
            }
            if (ApplicationPermission.App_SimpleBill == true)
            {
                txtApproveTime.Visible = false;
            }
            if (ApplicationPermission.App_SimpleBill == true)
            {
                txtReturnBy.Visible = false;
            }
            if (ApplicationPermission.App_SimpleBill == true)
            {
                txtReturnTime.Visible = false;
            }
            if (ApplicationPermission.App_SimpleBill == true)
            {
                txtProduceBy.Visible = false;
            }
            if (ApplicationPermission.App_SimpleBill == true)
            {
                txtProduceTime.Visible = false;
            }
            if (ApplicationPermission.App_SimpleBill == true)
            {
                txtInStockBy.Visible = false;
            }
            if (ApplicationPermission.App_SimpleBill == true)
            {
                txtInStockTime.Visible = false;
            }
            if (ApplicationPermission.App_SimpleBill == true)
            {
                txtOutStockBy.Visible = false;
            }
            if (ApplicationPermission.App_SimpleBill == true)
            {
                txtOutStockTime.Visible = false;
            }
        }
        #endregion

        #region 拆分页面
        /// <summary>
        /// 改变页面状态，显示隐藏
        /// </summary>
        /// <param name="strPageStatus"></param>
        public void ChangePageStatus(string strPageStatus, out int iHeight)
        {
            strParamstrPageStatus = strPageStatus;

            // Only an exact, case-sensitive "_Add" gives the compact layout; any other string,
            // including empty, gives the full view.
            if (strParamstrPageStatus == "_Add")
            {
                lblDetail.Visible = false;
                tlpMain.Visible = false;
                // With designer sizes this is 20 + 61 = 81, so the host can shrink to just the
                // title and the description.
                iHeight = lblTitle.Height + pnlDescriptionLong.Height;
            }
            else
            {
                lblDetail.Visible = true;
                tlpMain.Visible = true;
                // Keeps the Fill-docked grid frontmost, so WinForms docks it after the Top-docked
                // parts and it fills only the space left below them.
                tlpMain.BringToFront();
                // Fixed value equal to the designer height: 20 + 61 + 20 + 85 = 186.
                iHeight = 186;
                tlpMain.AdustItems();
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// 填充UI界面显示数据
        /// </summary>
        /// <param name="drField"> </param>
        public void SetEditorValues(DataRow drField)
        {
            // Each field is copied only when its column exists. Editors whose column is missing
            // keep their previous values rather than being cleared.
            if (drField.Table.Columns.Contains("CreatedBy"))
            {
                // The first three assignments pass the raw cell object, so a DBNull reaches the
                // editor as is. The later ones pass ToString output, where DBNull becomes an empty
                // string, with trailing spaces removed.
                txtCreateBy.Value4DB = drField["CreatedBy"];
            }
            if (drField.Table.Columns.Contains("VersionDoneBy"))
            {
                // VersionDoneBy fills the approver editor, and ApproveBy fills the return
                // confirmer editor.
                txtApproveBy.Value4DB = drField["VersionDoneBy"];
            }
            if (drField.Table.Columns.Contains("ApproveBy"))
            {
                txtReturnBy.Value4DB = drField["ApproveBy"];
            }
            if (drField.Table.Columns.Contains("DescriptionLong"))
            {
                txtMoreDescription.Text = drField["DescriptionLong"].ToString().Trim();
            }
            if (drField.Table.Columns.Contains("AllowProduceBy"))
            {
                txtProduceBy.Value4DB = drField["AllowProduceBy"].ToString().TrimEnd();
            }
            if (drField.Table.Columns.Contains("ChangeTime"))
            {
                // The create time editor is filled from the ChangeTime column.
                txtCreateTime.Value4DB = drField["ChangeTime"].ToString().TrimEnd();
            }
            if (drField.Table.Columns.Contains("VersionDoneTime"))
            {
                txtApproveTime.Value4DB = drField["VersionDoneTime"].ToString().TrimEnd();
            }
            if (drField.Table.Columns.Contains("ApproveTime"))
            {
                txtReturnTime.Value4DB = drField["ApproveTime"].ToString().TrimEnd();
            }
            if (drField.Table.Columns.Contains("AllowProduceTime"))
            {
                txtProduceTime.Value4DB = drField["AllowProduceTime"].ToString().TrimEnd();
            }
            if (drField.Table.Columns.Contains("OriginalInvoiceAmount"))
            {
                txtTotalAmount.Value4DB = drField["OriginalInvoiceAmount"].ToString().TrimEnd();
            }
            if (drField.Table.Columns.Contains("OriginalGenReceivedAmount"))
            {
                txtOriginalRealReceiveAmount.Value4DB = drField["OriginalGenReceivedAmount"].ToString().TrimEnd();
            }
            if (drField.Table.Columns.Contains("OriginalUnReceivedAmount"))
            {
                txtUnReceived.Value4DB = drField["OriginalUnReceivedAmount"].ToString().TrimEnd();
            }
            if (drField.Table.Columns.Contains("ReceiveDescription"))
            {
                txtReceiveDesc.Value4DB = drField["ReceiveDescription"].ToString().Trim();
            }
            if (drField.Table.Columns.Contains("InStockBy"))
            {
                txtInStockBy.Value4DB = drField["InStockBy"].ToString().TrimEnd();
            }
            // The lookup uses the column name InStoctTime exactly as written here.
            if (drField.Table.Columns.Contains("InStoctTime"))
            {
                txtInStockTime.Value4DB = drField["InStoctTime"].ToString().TrimEnd();
            }
            if (drField.Table.Columns.Contains("OutStockBy"))
            {
                txtOutStockBy.Value4DB = drField["OutStockBy"].ToString().TrimEnd();
            }
            if (drField.Table.Columns.Contains("OutStockTime"))
            {
                txtOutStockTime.Value4DB = drField["OutStockTime"].ToString().Trim();
            }
        }

        #region 回传管理

        /// <summary>
        /// The getter trims but the setter stores the value untrimmed, so a padded value reads back
        /// shorter than it was set.
        /// </summary>
        public string DescripionLong
        {
            get
            {
                return txtMoreDescription.Text.Trim();
            }
            set
            {
                txtMoreDescription.Text = value;
            }
        }
        #endregion
        #region 销售单管理

            /// <summary>
            /// Each click builds a new dialog and subscribes to its event before ShowDialog, which
            /// blocks until the dialog closes. Any exception goes to DealWithError instead of
            /// propagating.
            /// </summary>
            void btnImport_Click(object sender, EventArgs e)
            {
                try
                {
                    TSImportMoreDescription import = new TSImportMoreDescription();
                    import.OnGetMoreDescription +=
                        new Args.TSImportMoreDescriptionEventHandle(import_OnGetMoreDescription);
                    import.ShowDialog();
                }
                catch (Exception exc)
                {
                    exc.DealWithError();
                }

            }

            /// <summary>
            /// Replaces the whole description with the dialog's text rather than appending to it.
            /// </summary>
            void import_OnGetMoreDescription(object sender, Args.TSImportMoreDescriptionArgs e)
            {
                try
                {
                    txtMoreDescription.Text = e.MoreDescription;
                }
                catch (Exception exc)
                {
                    exc.DealWithError();
                }
            
            }
        #endregion
    }
}
