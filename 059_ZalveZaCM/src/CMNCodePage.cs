/*
 * Builds and drives a query page's bar of image buttons and forwards their commands. On load the
 * title is set, tsImageBtnSetPosition hides buttons according to the "_BizObjID" page parameter
 * and closes the gaps they leave, and UIDataPaint then shifts the remaining buttons to the panel's
 * left margin, showing the turn buttons when they do not fit. Each click handler sends an action
 * name to the CMNCodePage_Query object that OnGetPresentationQuery creates, so that method must
 * run before any button works. A product double-click goes to OnGetProductInfo subscribers before
 * the page closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.IUI;
using ZalveZa.Presentation;
using ZalveZa.CM.Adapter;
using ZalveZa.CM.Args;
using ZalveZa.CM.Presentation;

namespace ZalveZa.CM
{
    public partial class CMNCodePage : UIQueryPerm
    {
        // Fields this class creates here, declared in no piece (lost with the designer piece).
        private CMNCodePage_Query m_CMNCodePage_Query;
        /// <summary>
        /// 外部使用
        /// </summary>
        public event TSCMProductEventHandle OnGetProductInfo;

        /// <summary>
        /// Runs when the product list raises its loading event and clears that list's loading flag;
        /// errors go to DealWithError, as in every handler here.
        /// </summary>
        private void _CMNCodePage_tslv_IsLoadingEvent(object sender, EventArgs e)
        {
            try
            {
                tslv_Product.IsLoading = false;
            }
            catch (Exception exce)
            {
                exce.DealWithError();
            }
        }

        private void _CMNCodePage_tslv_OnDoubleClickProduct(object sender, TSCMProductArgs e)
        {
            try
            {
                // The event is raised only when something has subscribed; without subscribers a
                // double-click neither forwards the product nor closes the page.
                if (OnGetProductInfo != null)
                {
                    OnGetProductInfo(sender, e);

                    // Closing comes after the event call, so subscribers run while the page is
                    // still open; if one throws, the page stays open and the exception reaches
                    // DealWithError.
                    this.Close();
                }
            }
            catch (Exception exce)
            {
                exce.DealWithError();
            }
        }

        /// <summary>
        /// Hides buttons by page id and slides each following button left by the total width of the
        /// buttons hidden before it. The buttons are handled in their left-to-right designer order
        /// (x 15, 62, 108 … 780), which the running shift depends on: each button is first moved by
        /// the width already removed, then, if hidden, its own width is subtracted. Any other id
        /// leaves every button as designed.
        /// </summary>
        private void tsImageBtnSetPosition()
        {
            // Running horizontal shift, zero or negative; it falls by each hidden button's width.
            int dwellCaliper = 0;
            String sBizObjID = "";
            if (PageParms.ContainsKey("_BizObjID"))
            {
                // A missing key leaves the id empty, which matches no branch below. TrimEnd with
                // an empty array strips trailing white space, so "10016 " still matches.
                sBizObjID = PageParms["_BizObjID"].ToString().TrimEnd(new char[0]);
            }

            #region 按钮
            // Example for "10283" with App_AllowAddSeries off: btnOpenAddNew is hidden (shift
            // −48), btnSaveNew moves from 62 to 14 and is hidden (−96), btnDeleteNew moves from
            // 108 to 12 and is hidden (−144), so btnApproveNew, if shown, lands at 156 − 144 = 12.
            if (sBizObjID == "10016" || sBizObjID == "10283")
            {
                btnOpenAddNew.Location = new System.Drawing.Point(btnOpenAddNew.Location.X + dwellCaliper, btnOpenAddNew.Location.Y);
                // With the setting on, the add button stays visible and keeps its place, since the
                // shift is still zero here.
                if (!CommonHelper.App_AllowAddSeries)
                {
                    btnOpenAddNew.Visible = false;
                    dwellCaliper -= btnOpenAddNew.Width;
                }

                btnSaveNew.Location = new System.Drawing.Point(btnSaveNew.Location.X + dwellCaliper, btnSaveNew.Location.Y);
                // Save is hidden for both ids of this branch.
                btnSaveNew.Visible = false;
                dwellCaliper -= btnSaveNew.Width;

                btnDeleteNew.Location = new System.Drawing.Point(btnDeleteNew.Location.X + dwellCaliper, btnDeleteNew.Location.Y);
                // Only "10283" also loses the delete button; for "10016" it stays and the shift is
                // unchanged.
                if (sBizObjID == "10283")
                {
                    btnDeleteNew.Visible = false;
                    dwellCaliper -= btnDeleteNew.Width;
                }

                // Approve and unapprove stay visible only when App_CustomType is non-zero or
                // App_MaterialFactory is set; then both are moved but the shift does not grow.
                if (ApplicationPermission.App_CustomType != 0 || ApplicationPermission.App_MaterialFactory)
                {
                    btnApproveNew.Location = new System.Drawing.Point(btnApproveNew.Location.X + dwellCaliper, btnApproveNew.Location.Y);
                    btnUnApproveNew.Location = new System.Drawing.Point(btnUnApproveNew.Location.X + dwellCaliper, btnUnApproveNew.Location.Y);
                }
                else
                {
                    btnApproveNew.Location = new System.Drawing.Point(btnApproveNew.Location.X + dwellCaliper, btnApproveNew.Location.Y);
                    btnApproveNew.Visible = false;
                    dwellCaliper -= btnApproveNew.Width;

                    btnUnApproveNew.Location = new System.Drawing.Point(btnUnApproveNew.Location.X + dwellCaliper, btnUnApproveNew.Location.Y);
                    btnUnApproveNew.Visible = false;
                    dwellCaliper -= btnUnApproveNew.Width;
                }

                // These six buttons stay visible in this branch and only slide left by the
                // accumulated shift.
                btnForbidNew.Location = new System.Drawing.Point(btnForbidNew.Location.X + dwellCaliper, btnForbidNew.Location.Y);
                btnUnForbidNew.Location = new System.Drawing.Point(btnUnForbidNew.Location.X + dwellCaliper, btnUnForbidNew.Location.Y);
                btnTransferNew.Location = new System.Drawing.Point(btnTransferNew.Location.X + dwellCaliper, btnTransferNew.Location.Y);
                btnBatchAddParam.Location = new System.Drawing.Point(btnBatchAddParam.Location.X + dwellCaliper, btnBatchAddParam.Location.Y);
                btnBatchDelParam.Location = new System.Drawing.Point(btnBatchDelParam.Location.X + dwellCaliper, btnBatchDelParam.Location.Y);
                btnFormulaMultiEdit.Location = new System.Drawing.Point(btnFormulaMultiEdit.Location.X + dwellCaliper, btnFormulaMultiEdit.Location.Y);

                btnMeterialConfig.Location = new System.Drawing.Point(btnMeterialConfig.Location.X + dwellCaliper, btnMeterialConfig.Location.Y);
                btnMeterialConfig.Visible = false;
                dwellCaliper -= btnMeterialConfig.Width;

                btnGenFormula.Location = new System.Drawing.Point(btnGenFormula.Location.X + dwellCaliper, btnGenFormula.Location.Y);
                btnGenFormula.Visible = false;
                dwellCaliper -= btnGenFormula.Width;

                btnBorderFormual.Location = new System.Drawing.Point(btnBorderFormual.Location.X + dwellCaliper, btnBorderFormual.Location.Y);
                // btnBorderFormual is the rightmost button, so no later button needs its width
                // subtracted.
                btnBorderFormual.Visible = false;
            }
            else if (sBizObjID == "11056")
            {
                // For "11056" the first three buttons only move, and the shift is still zero, so
                // they keep their designer places; from approve onward every button except the
                // forbid pair and transfer is hidden.
                btnOpenAddNew.Location = new System.Drawing.Point(btnOpenAddNew.Location.X + dwellCaliper, btnOpenAddNew.Location.Y);
                btnSaveNew.Location = new System.Drawing.Point(btnSaveNew.Location.X + dwellCaliper, btnSaveNew.Location.Y);
                btnDeleteNew.Location = new System.Drawing.Point(btnDeleteNew.Location.X + dwellCaliper, btnDeleteNew.Location.Y);

                btnApproveNew.Location = new System.Drawing.Point(btnApproveNew.Location.X + dwellCaliper, btnApproveNew.Location.Y);
                btnApproveNew.Visible = false;
                dwellCaliper -= btnApproveNew.Width;

                btnUnApproveNew.Location = new System.Drawing.Point(btnUnApproveNew.Location.X + dwellCaliper, btnUnApproveNew.Location.Y);
                btnUnApproveNew.Visible = false;
                dwellCaliper -= btnUnApproveNew.Width;

                // Forbid moves from 263 to 263 − 48 − 58 = 157, closing the gap left by the two
                // approval buttons.
                btnForbidNew.Location = new System.Drawing.Point(btnForbidNew.Location.X + dwellCaliper, btnForbidNew.Location.Y);
                btnUnForbidNew.Location = new System.Drawing.Point(btnUnForbidNew.Location.X + dwellCaliper, btnUnForbidNew.Location.Y);
                btnTransferNew.Location = new System.Drawing.Point(btnTransferNew.Location.X + dwellCaliper, btnTransferNew.Location.Y);

                btnBatchAddParam.Location = new System.Drawing.Point(btnBatchAddParam.Location.X + dwellCaliper, btnBatchAddParam.Location.Y);
                btnBatchAddParam.Visible = false;
                dwellCaliper -= btnBatchAddParam.Width;

                btnBatchDelParam.Location = new System.Drawing.Point(btnBatchDelParam.Location.X + dwellCaliper, btnBatchDelParam.Location.Y);
                btnBatchDelParam.Visible = false;
                dwellCaliper -= btnBatchDelParam.Width;

                btnFormulaMultiEdit.Location = new System.Drawing.Point(btnFormulaMultiEdit.Location.X + dwellCaliper, btnFormulaMultiEdit.Location.Y);
                btnFormulaMultiEdit.Visible = false;
                dwellCaliper -= btnFormulaMultiEdit.Width;

                btnMeterialConfig.Location = new System.Drawing.Point(btnMeterialConfig.Location.X + dwellCaliper, btnMeterialConfig.Location.Y);
                btnMeterialConfig.Visible = false;
                dwellCaliper -= btnMeterialConfig.Width;

                btnGenFormula.Location = new System.Drawing.Point(btnGenFormula.Location.X + dwellCaliper, btnGenFormula.Location.Y);
                btnGenFormula.Visible = false;
                dwellCaliper -= btnGenFormula.Width;

                btnBorderFormual.Location = new System.Drawing.Point(btnBorderFormual.Location.X + dwellCaliper, btnBorderFormual.Location.Y);
                btnBorderFormual.Visible = false;
                // This last subtraction has no later button to affect.
                dwellCaliper -= btnBorderFormual.Width;
            }
            else if (sBizObjID == "11055")
            {
                // For "11055" only add, delete and the forbid pair remain visible; add keeps its
                // place and delete moves left by the hidden save button's 48.
                btnOpenAddNew.Location = new System.Drawing.Point(btnOpenAddNew.Location.X + dwellCaliper, btnOpenAddNew.Location.Y);

                btnSaveNew.Location = new System.Drawing.Point(btnSaveNew.Location.X + dwellCaliper, btnSaveNew.Location.Y);
                btnSaveNew.Visible = false;
                dwellCaliper -= btnSaveNew.Width;

                btnDeleteNew.Location = new System.Drawing.Point(btnDeleteNew.Location.X + dwellCaliper, btnDeleteNew.Location.Y);

                btnApproveNew.Location = new System.Drawing.Point(btnApproveNew.Location.X + dwellCaliper, btnApproveNew.Location.Y);
                btnApproveNew.Visible = false;
                dwellCaliper -= btnApproveNew.Width;

                btnUnApproveNew.Location = new System.Drawing.Point(btnUnApproveNew.Location.X + dwellCaliper, btnUnApproveNew.Location.Y);
                btnUnApproveNew.Visible = false;
                dwellCaliper -= btnUnApproveNew.Width;

                // Forbid ends at 263 − (48 + 48 + 58) = 109, right after delete, which now spans
                // 60 to 108.
                btnForbidNew.Location = new System.Drawing.Point(btnForbidNew.Location.X + dwellCaliper, btnForbidNew.Location.Y);
                btnUnForbidNew.Location = new System.Drawing.Point(btnUnForbidNew.Location.X + dwellCaliper, btnUnForbidNew.Location.Y);

                btnTransferNew.Location = new System.Drawing.Point(btnTransferNew.Location.X + dwellCaliper, btnTransferNew.Location.Y);
                btnTransferNew.Visible = false;
                dwellCaliper -= btnTransferNew.Width;

                btnBatchAddParam.Location = new System.Drawing.Point(btnBatchAddParam.Location.X + dwellCaliper, btnBatchAddParam.Location.Y);
                btnBatchAddParam.Visible = false;
                dwellCaliper -= btnBatchAddParam.Width;

                btnBatchDelParam.Location = new System.Drawing.Point(btnBatchDelParam.Location.X + dwellCaliper, btnBatchDelParam.Location.Y);
                btnBatchDelParam.Visible = false;
                dwellCaliper -= btnBatchDelParam.Width;

                btnFormulaMultiEdit.Location = new System.Drawing.Point(btnFormulaMultiEdit.Location.X + dwellCaliper, btnFormulaMultiEdit.Location.Y);
                btnFormulaMultiEdit.Visible = false;
                dwellCaliper -= btnFormulaMultiEdit.Width;

                btnMeterialConfig.Location = new System.Drawing.Point(btnMeterialConfig.Location.X + dwellCaliper, btnMeterialConfig.Location.Y);
                btnMeterialConfig.Visible = false;
                dwellCaliper -= btnMeterialConfig.Width;

                btnGenFormula.Location = new System.Drawing.Point(btnGenFormula.Location.X + dwellCaliper, btnGenFormula.Location.Y);
                btnGenFormula.Visible = false;
                dwellCaliper -= btnGenFormula.Width;

                btnBorderFormual.Location = new System.Drawing.Point(btnBorderFormual.Location.X + dwellCaliper, btnBorderFormual.Location.Y);
                btnBorderFormual.Visible = false;
                dwellCaliper -= btnBorderFormual.Width;
            }
            #endregion
        }

        /// <summary>
        /// 按钮区域事件
        /// </summary>
        private void btnFormulaMultiEdit_QueryClick(object sender, System.EventArgs e)
        {
            try
            {
                // Each handler below forwards one fixed action name to m_CMNCodePage_Query; the
                // name is not always the button's own, e.g. btnTransferNew sends "btnTransfer" and
                // the view buttons send "BigImageType", "ImageType" and "DetailType". If the query
                // object has not been created yet, the NullReferenceException goes to
                // DealWithError.
                m_CMNCodePage_Query.PerformAction("btnFormulaMultiEdit");
            }
            catch (Exception exce)
            {
                exce.DealWithError();
            }
        }

        private void btnBatchDelParam_QueryClick(object sender, System.EventArgs e)
        {
            try
            {
                m_CMNCodePage_Query.PerformAction("btnBatchDelParam");
            }
            catch (Exception exce)
            {
                exce.DealWithError();
            }
        }

        private void btnBatchAddParam_QueryClick(object sender, System.EventArgs e)
        {
            try
            {
                m_CMNCodePage_Query.PerformAction("btnBatchAddParam");
            }
            catch (Exception exce)
            {
                exce.DealWithError();
            }
        }

        private void btnBigImageTypeNew_QueryClick(object sender, System.EventArgs e)
        {
            try
            {
                m_CMNCodePage_Query.PerformAction("BigImageType");
            }
            catch (Exception exce)
            {
                exce.DealWithError();
            }
        }

        private void btnImageTypeNew_QueryClick(object sender, System.EventArgs e)
        {
            try
            {
                m_CMNCodePage_Query.PerformAction("ImageType");
            }
            catch (Exception exce)
            {
                exce.DealWithError();
            }
        }

        private void btnDetailType_QueryClick(object sender, System.EventArgs e)
        {
            try
            {
                m_CMNCodePage_Query.PerformAction("DetailType");
            }
            catch (Exception exce)
            {
                exce.DealWithError();
            }
        }

        private void btnTransferNew_QueryClick(object sender, System.EventArgs e)
        {
            try
            {
                m_CMNCodePage_Query.PerformAction("btnTransfer");
            }
            catch (Exception exce)
            {
                exce.DealWithError();
            }
        }

        private void btnDeleteNew_QueryClick(object sender, System.EventArgs e)
        {
            try
            {
                m_CMNCodePage_Query.PerformAction("btnDelete");
            }
            catch (Exception exce)
            {
                exce.DealWithError();
            }
        }

        private void btnUnForbidNew_QueryClick(object sender, System.EventArgs e)
        {
            try
            {
                m_CMNCodePage_Query.PerformAction("btnUnForbid");
            }
            catch (Exception exce)
            {
                exce.DealWithError();
            }
        }

        private void btnForbidNew_QueryClick(object sender, System.EventArgs e)
        {
            try
            {
                m_CMNCodePage_Query.PerformAction("btnForbid");
            }
            catch (Exception exce)
            {
                exce.DealWithError();
            }
        }

        private void btnUnApproveNew_QueryClick(object sender, System.EventArgs e)
        {
            try
            {
                // Both actions run in order inside one try; if "btnUnApprove" throws, "UnApprove"
                // is never sent.
                m_CMNCodePage_Query.PerformAction("btnUnApprove");
                m_CMNCodePage_Query.PerformAction("UnApprove");
            }
            catch (Exception exce)
            {
                exce.DealWithError();
            }
        }

        private void btnApproveNew_QueryClick(object sender, System.EventArgs e)
        {
            try
            {
                // Same two-step order as unapprove: a failure in "btnApprove" skips "Approve".
                m_CMNCodePage_Query.PerformAction("btnApprove");
                m_CMNCodePage_Query.PerformAction("Approve");
            }
            catch (Exception exce)
            {
                exce.DealWithError();
            }
        }

        private void btnSaveNew_QueryClick(object sender, System.EventArgs e)
        {
            try
            {
                m_CMNCodePage_Query.PerformAction("btnSave");
            }
            catch (Exception exce)
            {
                exce.DealWithError();
            }
        }

        private void btnOpenAddNew_QueryClick(object sender, System.EventArgs e)
        {
            try
            {
                // Reads the page id exactly as tsImageBtnSetPosition does.
                String sBizObjID = "";
                if (PageParms.ContainsKey("_BizObjID"))
                {
                    sBizObjID = PageParms["_BizObjID"].ToString().TrimEnd(new char[0]);
                }

                // "10016" and "10245" send "btnAdd", "11056" and "10011" send "btnAddNCode", and
                // any other id, including a missing one, sends "btnOpenAdd".
                if (sBizObjID == "10016")
                {
                    m_CMNCodePage_Query.PerformAction("btnAdd");
                }
                else if (sBizObjID == "10245")
                {
                    m_CMNCodePage_Query.PerformAction("btnAdd");
                }
                else if (sBizObjID == "11056")
                {
                    m_CMNCodePage_Query.PerformAction("btnAddNCode");
                }
                else if (sBizObjID == "10011")
                {
                    m_CMNCodePage_Query.PerformAction("btnAddNCode");
                }
                else
                {
                    m_CMNCodePage_Query.PerformAction("btnOpenAdd");
                }
            }
            catch (Exception exce)
            {
                exce.DealWithError();
            }
        }

        private void btnGenReportTemp_QueryClick(object sender, System.EventArgs e)
        {
            try
            {
                m_CMNCodePage_Query.PerformAction("GenReportTemp");
            }
            catch (Exception exce)
            {
                exce.DealWithError();
            }
        }

        private void btnNewNCode_QueryClick(object sender, System.EventArgs e)
        {
            try
            {
                // Opens another page as a dialog from a one-element parameter array.
                RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new String[] { "90002" }));
            }
            catch (Exception exce)
            {
                exce.DealWithError();
            }
        }

        private void btnNewNClass_QueryClick(object sender, System.EventArgs e)
        {
            try
            {
                RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new String[] { "90001" }));
            }
            catch (Exception exce)
            {
                exce.DealWithError();
            }
        }

        private void btnNewCSATT_QueryClick(object sender, System.EventArgs e)
        {
            try
            {
                // Unlike the two handlers above, extra strings follow the first one, among them
                // "_BizObjID" then "10245", the key this page reads and one of the ids its add
                // handler checks.
                RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new String[] { "31013", "_BizObjID", "10245", "NCodeClassID", "3", "fTVNCodeClassID", "2071", "ItemType", "20", "frmType", "1" }));
            }
            catch (Exception exce)
            {
                exce.DealWithError();
            }
        }

        private void pnlButtonNew_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Re-running the layout on each resize keeps the turn buttons in step with the
                // panel width. Repeated calls do not drift, because each call measures the current
                // leftmost visible button and moves it back to the same target x.
                UIDataPaint();
            }
            catch (Exception exce)
            {
                exce.DealWithError();
            }
        }

        /// <summary>
        /// 按钮区域排列，超出宽度时显示左右翻页按钮
        /// </summary>
        private void UIDataPaint()
        {
            // Sum of visible button widths, each with one spacing, plus one trailing spacing added
            // after the loop.
            int totalWidth = 0;
            // Starts above any designer x; if no button is visible it stays 9999 and the offset
            // becomes m_ButtonSpace − 9999, moving the hidden buttons far left.
            int minLeft = 9999;

            foreach (Control control in pnlButtonNew.Controls)
            {
                // Hidden buttons are neither counted nor used for minLeft; the type check is
                // exact, so only controls whose type is TSTurnButton itself are skipped.
                if (control.Visible && control.GetType() != typeof(TSTurnButton))
                {
                    totalWidth += control.Width + m_ButtonSpace;
                    if (control.Location.X < minLeft)
                    {
                        minLeft = control.Location.X;
                    }
                }
            }
            totalWidth += m_ButtonSpace;

            int offset;
            // The fourteen designer buttons total 852 pixels, so with all visible they fit the
            // 1306-pixel design width unless the fifteen spacings exceed 454 pixels.
            if (totalWidth > pnlButtonNew.Width)
            {
                btnTurnLeft.Visible = true;
                btnTurnRight.Visible = true;
                btnTurnLeft.BringToFront();
                btnTurnRight.BringToFront();
                // The right turn button is pinned to the panel's right edge at y 0, and
                // BringToFront keeps both turn buttons above buttons that pass under them.
                btnTurnRight.Location = new Point(pnlButtonNew.Width - btnTurnRight.Width, 0);
                // The leftmost visible button lands just right of the left turn button: with
                // btnTurnLeft 12 wide it ends at x = 12 + m_ButtonSpace.
                offset = btnTurnLeft.Width + m_ButtonSpace - minLeft;
            }
            else
            {
                btnTurnLeft.Visible = false;
                btnTurnRight.Visible = false;
                // Without turn buttons the leftmost visible button lands at x = m_ButtonSpace.
                offset = m_ButtonSpace - minLeft;
            }

            foreach (Control control in pnlButtonNew.Controls)
            {
                // Every non-turn control moves, hidden ones too, so their relative positions are
                // kept; the turn buttons are placed separately above.
                if (control.GetType() != typeof(TSTurnButton))
                {
                    control.Location = new Point(control.Location.X + offset, control.Location.Y);
                }
            }
        }

        private void tsbtnPerformAction_Click(object sender, EventArgs e)
        {
            try
            {
                // The action name is the sender's name without its first seven characters; a
                // shorter name throws ArgumentOutOfRangeException, and a sender that is not a
                // ToolStripButton gives null and a NullReferenceException, both reported through
                // DealWithError.
                String sAction = (sender as ToolStripButton).Name.Substring(7);
                m_CMNCodePage_Query.PerformAction(sAction);
            }
            catch (Exception exce)
            {
                exce.DealWithError();
            }
        }

        private void tsbtnERPButton_Click(object sender, EventArgs e)
        {
            try
            {
                String sName = (sender as ToolStripButton).Name;
                // Only the first underscore splits the name: "A_B_C" gives key "A" and text "B_C";
                // a name without an underscore does nothing.
                int index = sName.IndexOf("_");
                if (index >= 0)
                {
                    String sKey = sName.Substring(0, index);
                    String sText = sName.Substring(index + 1);
                    if (m_dicERPButtons.ContainsKey(sKey))
                    {
                        foreach (IERPButton button in m_dicERPButtons[sKey])
                        {
                            // Only the first button in the list whose Text equals the suffix is
                            // clicked; an unknown key or no match does nothing.
                            if (button.Text == sText)
                            {
                                button.PerformClick();
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception exce)
            {
                exce.DealWithError();
            }
        }

        private void lblTitle_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Puts lblSelectItem 12 pixels right of the title with bottoms aligned: a title at
                // (0,0) sized 108×74 and a label 14 high give (120, 60).
                lblSelectItem.Location = new Point(lblTitle.Location.X + lblTitle.Width + 12, lblTitle.Location.Y + (lblTitle.Height - lblSelectItem.Height));
            }
            catch (Exception exce)
            {
                exce.DealWithError();
            }
        }

        private void CMNCodePage_Load(object sender, EventArgs e)
        {
            try
            {
                // The page title is shown with trailing white space removed.
                lblTitle.Text = this.PageTitle.TrimEnd(new char[0]);
                // Hiding and compacting must come before UIDataPaint, which only measures visible
                // buttons and would otherwise keep the gaps of the hidden ones.
                tsImageBtnSetPosition();
                UIDataPaint();
            }
            catch (Exception exce)
            {
                exce.DealWithError();
            }
        }

        #region Override 函数

        protected override System.Type AdapterResultType
        {
            get
            {
                // Same type as the object OnGetAdapterResult builds.
                return typeof(CMNCodePage_Result);
            }
        }

        protected override System.Type PresentationQueryType
        {
            get
            {
                // Same type as the object OnGetPresentationQuery constructs.
                return typeof(CMNCodePage_Query);
            }
        }

        protected override System.Type AdapterButtonType
        {
            get
            {
                // Same type OnGetAdapterButton casts the base result to.
                return typeof(CMNCodePage_Button);
            }
        }

        protected override ZalveZa.IAdapter.IAdapterResult OnGetAdapterResult(ZalveZa.Presentation.UIOpenResultEventArgs e)
        {
            // Hands the grid, list views, selection label and several button references to a new
            // result adapter on each call.
            return new CMNCodePage_Result(this.grdMain, mtvList, this.lblSelectItem, m_btnGenBarCode, m_btnGenFormula, m_btnTransfer, m_btnApprove, m_btnUnApprove, this.tslv_Product, m_btnUnForbid);
        }

        protected override ZalveZa.IAdapter.IAdapterButton OnGetAdapterButton(ZalveZa.Presentation.UIOpenButtonEventArgs e)
        {
            // The as cast yields null if the base returns another type, and that null is both
            // stored and returned.
            m_CMNCodePage_Button = base.OnGetAdapterButton(e) as CMNCodePage_Button;
            return m_CMNCodePage_Button;
        }

        protected override ZalveZa.Presentation.PresentationQuery OnGetPresentationQuery()
        {
            // The only place m_CMNCodePage_Query is assigned; every click handler depends on it,
            // and each call replaces the previous query object.
            m_CMNCodePage_Query = new CMNCodePage_Query((StringDict)this.PageParms, this.Controls);

            return m_CMNCodePage_Query;
        }
        #endregion

    }
}
