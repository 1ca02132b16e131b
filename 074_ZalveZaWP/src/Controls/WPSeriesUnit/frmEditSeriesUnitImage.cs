/*
 * A WinForms page for positioning series unit images and editing the list of note actions that
 * goes with them. PreShowPage points the image viewer's Targets at the proxy's image collection
 * and subscribes to page activation. Activation and viewer selection changes both rerun
 * cbbImageSelect_SelectedIndexChanged. Loading an image file appends a target, rebuilds the image
 * combobox and reloads the note list from a report DataSet. Apply pushes the viewer's offset and
 * scale to the proxy and saves the notes, and Dispose zeroes the targets' coordinates before
 * clearing them.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using TS.Data.SharedProxy.WPProxyService;
using ZalveZa.DoorDesign;
using ZalveZa.TD;
using ZalveZa.Core;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.Presentation;
using ZalveZa.Resource;

namespace ZalveZa.WP.Controls.WPSeriesUnit
{
    /// <summary>
    /// 产品系列图片编辑界面
    /// </summary>
    public partial class frmEditSeriesUnitImage : UIPageBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="lUnitProgramID"></param>
        /// <param name="iUnitProgramType"></param>
        public frmEditSeriesUnitImage(long lUnitProgramID, int iUnitProgramType)
        {
            // The designer creates flwText here, so the KeyPress handler can only be attached
            // afterwards; ChildPageList is created now because deactivation and Dispose both
            // iterate it.
            InitializeComponent();
            ChildPageList = new List<UIPageBaseProxy>();
            this.flwText.KeyPress += new KeyPressEventHandler(flwText_KeyPress);
        }

        /// <summary>
        /// flwText_KeyPress 方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void flwText_KeyPress(Object sender, KeyPressEventArgs e)
        {
            // The explicit cast lets null through but throws for an item of any other type; text
            // is inserted only when an item is selected and the key is Enter (char 13).
            connAction connAct = (connAction)this.flwText.SelectedItem;

            if (connAct != null && e.KeyChar == (char)13)
            {
                int pos = 0;

                // With the last item selected, the comment is appended at the end of the text with
                // the line break before it; otherwise it goes in at the caret with the line break
                // after it. For example, with 3 items and index 2 selected, it is appended at
                // Text.Length.
                if (this.flwText.SelectedIndex == this.flwText.Items.Count - 1)
                {
                    pos = this.flwText.InsertText("\r\n" + connAct.GetCO_Comment(), this.flwText.Text.Length);
                }
                else
                {
                    pos = this.flwText.InsertText(connAct.GetCO_Comment() + "\r\n", this.flwText.SelectionStart);
                }

                // The position returned by InsertText starts the selection, and GetCO_CommentCount
                // supplies its length; an exception from either setter is discarded and focus is
                // still returned to flwText.
                try
                {
                    this.flwText.SelectionStart = pos;
                    this.flwText.SelectionLength = this.flwText.GetCO_CommentCount();
                }
                catch { }
    			
				this.flwText.Focus();
            }
        }

        /// <summary>
        /// PreShowPage 方法
        /// </summary>
        public override void PreShowPage()
        {
            // Targets is assigned before the activation handler is attached, so the selection
            // refresh that activation triggers works on the proxy's images.
            this.fediImage.Targets = SeriesUnitProxy.SeriesUnitImages;

            // 监听页面激活
            PageActivated += new EventHandler(frmEditSeriesUnitImage_PageActivated);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// frmEditSeriesUnitImage_PageActivated 方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmEditSeriesUnitImage_PageActivated(Object sender, EventArgs e)
        {
            // The selection handler is called with null sender and args, so it must not rely on
            // them.
            this.flwCmdPanel.Focus();
            this.cbbImageSelect_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// mnuModuleApply_Click 方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuModuleApply_Click(Object sender, EventArgs e)
        {
            // 保存当前系列调光
            if (SeriesUnitProxy != null)
            {
                // Coordinates are applied only when a proxy exists, but the note list below is
                // saved either way.
                SeriesUnitProxy.ApplyCoordUI(this.fediImage.fDx, this.fediImage.fDy, this.fediImage.fScale);
            }

            List<connAction> connActionList = new List<connAction>();

            // The items are collected in display order, and each is cast to connAction.
            for (int i = 0; i < this.flwText.Items.Count; i++)
            {
                connActionList.Add((connAction)this.flwText.Items[i]);
            }

            // Every save uses the fixed key "0", so each apply replaces the notes stored under
            // that key.
            Storage.SaveCommentList("0", connActionList);

            #region 展开侧边栏
            this.splMain.Panel2Collapsed = false;
            #endregion
        }

        /// <summary>
        /// RefreshImage 方法
        /// </summary>
        /// <param name="iImageID"></param>
        private void RefreshImage(long iImageID)
        {
            if (SeriesUnitProxy != null )
            {
                // The index stays -1 when no operable target has the given id, and then nothing is
                // redrawn.
                int iNodeIndex = -1;

                for (int i = 0; i < this.fediImage.Targets.Count; i++)
                {
                    // The pointer is converted to long before comparing with the long id; only
                    // operable targets (IfOperable == 1) count.
                    if (Convert.ToInt64(this.fediImage.Targets[i].ImagePointer) == iImageID && this.fediImage.Targets[i].IfOperable == 1)
                    {
                        iNodeIndex = i;
                        break;
                    }
                }

                if (iNodeIndex > -1)
                {
                    // 重绘当前系列调光图元
                    SeriesUnitProxy.ReLoadGeo(new ulong[] { Convert.ToUInt64(iImageID) });
                    this.fediImage.RefreshFramewithTag(new ulong[] { Convert.ToUInt64(this.fediImage.Targets[iNodeIndex].ImagePointer) });
                }
            }
        }

        /// <summary>
        /// ShowImageData 方法
        /// </summary>
        /// <param name="iImageID"></param>
        private void ShowImageData(long iImageID)
        {
            if (SeriesUnitProxy != null)
            {
                int iNodeIndex = -1;
                // iNodeIndex indexes the viewer's Targets and iIndex the proxy's SeriesUnitImages;
                // the two lists are matched by pointer value, not by position.
                long iIndex = -1;

                for (int i = 0; i < this.fediImage.Targets.Count; i++)
                {
                    if (Convert.ToInt64(this.fediImage.Targets[i].ImagePointer) == iImageID && this.fediImage.Targets[i].IfOperable == 1)
                    {
                        iNodeIndex = i;
                        break;
                    }
                }

                // 根据选中值，主视图区显示相应的系列调光数据
                if (iNodeIndex > -1)
                {
                    for (int j = 0; j < SeriesUnitProxy.SeriesUnitImages.Count; j++)
                    {
                        if(Convert.ToInt64(this.fediImage.Targets[iNodeIndex].ImagePointer) == SeriesUnitProxy.SeriesUnitImages[j].ImageFilePointer)
                        {
                            iIndex = j;
                            break;
                        }
                    }

                    if (iIndex != -1)
                    {
                        // 获取系列调光坐标数据
                        this.lbl_dx.Text = SeriesUnitProxy.SeriesUnitImages[(int)iIndex].X.ToString() + "mm";
                        this.lbl_dy.Text = SeriesUnitProxy.SeriesUnitImages[(int)iIndex].Y.ToString() + "mm";
                        this.lbl_Scale.Text = ((double)(SeriesUnitProxy.SeriesUnitImages[(int)iIndex].RotateAngle)/ 100).ToString() + " °";

                        // 还原老版本功能，先显示编辑说明，再对说明赋值
                        if (this.splMain.Panel2Collapsed == true)
                        {
                            mnuModuleEditNotes_Click(null, null);
                        }

                        // 获取系列调光编辑说明
                        if (SpecialProxy.SpecialReportEditNote != null)
                        {
                            this.flwText.Items.Clear();

                            if (SpecialProxy.SpecialReportEditNote != null)
                            {
                                // The notes are copied in reverse, so the last entry of
                                // SpecialReportEditNote appears first in flwText. Each one gets a
                                // fresh ConnIf condition, and MarkText is not copied on this path.
                                for (int k = SpecialProxy.SpecialReportEditNote.Count - 1; k >= 0; k--)
                                {
                                    connAction actionNote = new connAction();
                                    actionNote.SetCondition(new ConnIf());
                                    actionNote.ConnectionAction = SpecialProxy.SpecialReportEditNote[k].ConnectionAction;
                                    actionNote.ChineseExplain = SpecialProxy.SpecialReportEditNote[k].ChineseExplain;
                                    actionNote.ChineseName = SpecialProxy.SpecialReportEditNote[k].ChineseName;
                                    this.flwText.Items.Add(actionNote);
                                }

                                this.flwText.Refresh();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// fediImage_SelectedImageChanged 方法
        /// </summary>
        private void fediImage_SelectedImageChanged()
        {
            this.cbbImageSelect_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// fediImage_GetImageFileFinished 方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fediImage_GetImageFileFinished(object sender, UIOpenResultEventArgs e)
        {
            // An empty file name ends the handler with no change to targets, combobox or notes.
            if (e.OpenFileName == string.Empty)
            {
                return;
            }

            List<ulong> imagePointerList = new List<ulong>();

            // The proxy fills imagePointerList through ref; if it stays empty, nothing is added.
            // Only the first pointer is used.
            this.SeriesUnitProxy.UpdateImageFromFromeWork(e.OpenFileName, 0, ref imagePointerList);

            if (imagePointerList.Count == 0)
            {
                return;
            }

            // The pointer is stored as a double on a new proxy entry marked with data case "S".
            SeriesUnitImageProxy image = new SeriesUnitImageProxy();
            image.ImageFilePointer = (double)imagePointerList[0];
            image.ImageDataCase = "S";

            this.fediImage.Targets.Add(image);

            // 填充系列名称combobox（为保证不足2个元素时的更新，只能先全清空再重设，而不是用等长替代）
            Color bkColor = this.cbbImageSelect.BackColor;
                
            // The back colour is saved before the rebuild and restored after it. Only targets with
            // IfOperable == 1 are listed, so a non-operable new image leaves selectIndex at -1.
            this.cbbImageSelect.Items.Clear();

            int selectIndex = -1;

            // foreach casts every target to SeriesUnitImageProxy.
            foreach (SeriesUnitImageProxy tempImage in this.fediImage.Targets)
            {
                if (tempImage.IfOperable == 1)
                {
                    this.cbbImageSelect.Items.Add(tempImage);

                    if ((double)image.ImageFilePointer == (double)tempImage.ImageFilePointer)
                    {
                        selectIndex = this.cbbImageSelect.Items.Count - 1;
                    }
                }
            }

            this.cbbImageSelect.BackColor = bkColor;

            // 默认选择新加入的选项（4.8.0.0添加的新图）
            if (selectIndex != -1)
            {
                // Setting SelectedIndex raises SelectedIndexChanged in WinForms when the index
                // actually changes.
                this.cbbImageSelect.SelectedIndex = selectIndex;
            }

            // 编辑说明处添加新图纸标签
            DataSet report = this.SpecialProxy.GetSpecialReportEditNote(false, true);

            // 重新绘制出说明列表(现暂定插入末尾)
            this.flwText.Items.Clear();

            // 再次插入图片的切数
            if (report != null)
            {
                // Rows are read in table order from the "CO_Action" table, and notes are appended
                // in that order.
                for (int i = 0; i < report.Tables["CO_Action"].Rows.Count; i++)
                {
                    connAction actionNote = new connAction();

                    actionNote.SetCondition(new ConnIf());

                    actionNote.ConnectionAction = report.Tables["CO_Action"].Rows[i]["CO_Action"].ToString();

                    actionNote.ChineseExplain = report.Tables["CO_Action"].Rows[i]["CO_ChineseExplain"].ToString();

                    actionNote.ChineseName = report.Tables["CO_Action"].Rows[i]["CO_ChineseName"].ToString();

                    // Convert.ToString turns a DBNull MarkText into an empty string.
                    actionNote.MarkText = Convert.ToString(report.Tables["CO_Action"].Rows[i]["MarkText"]);

    				this.flwText.Items.Add(actionNote);
                }
            }
        }

        /// <summary>
        /// frmEditSeriesUnitImage_PageDeactivated 方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmEditSeriesUnitImage_PageDeactivated(Object sender, EventArgs e)
        {
            // 关闭PromptResourceSelect页面
            if (this.ChildPageList.Count != 0)
            {
                // ClosePage is called once for each entry in ChildPageList, always with the
                // PromptResourceSelect type, and the list is then emptied even if it was already
                // empty.
                for (int i = 0; i < this.ChildPageList.Count; i++)
                {
                    ZalveZa.PageCommon.CommUI.ClosePage(this, typeof(PromptResourceSelect));
                }
            }

            this.ChildPageList.Clear();
        }

        // 在Dispose中对TS产生的数据类型资源进行释放
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The coordinates must be reset while the targets still exist, because
                // RemoveImageProperty walks the same Targets list that is cleared just below.
                RemoveImageProperty();
                if (this.fediImage != null)
                {
                    for (int i = 0; i < this.fediImage.Targets.Count; i++)
                    {
                        if (this.fediImage.Targets[i] != null)
                        {
                            // Each slot is set to null before Clear empties the list.
                            this.fediImage.Targets[i] = null;
                        }
                    }

                    this.fediImage.Targets.Clear();
                }

                if (this.ChildPageList != null)
                {
                    this.ChildPageList.Clear();
                }
            }

            // The base class is disposed last, after the page's own lists have been emptied.
            base.Dispose(disposing);
        }

        /// <summary>
        /// RemoveImageProperty方法
        /// </summary>
        private void RemoveImageProperty()
        {
            if (this.fediImage != null && SeriesUnitProxy != null)
            {
                // X, Y, RotateAngle and Scale are zeroed on every target, but only when both the
                // viewer and the proxy exist.
                for (int i = 0; i < this.fediImage.Targets.Count; i++)
                {
                    // 系列调光缩放值重置
                    this.fediImage.Targets[i].X = 0;
                    this.fediImage.Targets[i].Y = 0;
                    this.fediImage.Targets[i].RotateAngle = 0;
                    this.fediImage.Targets[i].Scale = 0;
                }
            }
        }
    }
}
