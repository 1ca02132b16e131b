/*
 * Sets up and drives a page that edits a door header record, switching on whether ahj is zero.
 * When ahj is nonzero, layout opens the formula panel, fetches the header row into ahq and copies
 * its first row into the editors. When ahj is zero, that panel stays hidden and aji stays
 * disabled. Values passed in through the ahl string dictionary seed the editors first, and
 * ShowFormulaPanel builds or reloads ahk and ahy and stacks them inside ail. Saving and closing
 * both check ahm.NeedToSave, so ahm's pending state decides whether the user is asked before data
 * is written or the page is left.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.CM;
using ZalveZa.CM.Controls;
using ZalveZa.CM.ParmModule;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.WP;
using ZalveZa.WP.Controls;
using ZalveZa.WP.Controls.NewFormulaModule;
using ZalveZa.WP.IArgs;

namespace ZalveZa.CM
{
    public partial class CMEditItem : UIPageBase
    {
        // Fields this class creates here, declared in no piece (lost with the designer piece).
        private TSTabFormula ahk;
        /// <summary>
        /// Created once by ShowFormulaPanel and reused afterwards; ReloadSystemCalculateData calls
        /// it with no null test, so ShowFormulaPanel must have run first.
        /// </summary>
        private FormulaParm ahy;
        #region 事件区
        /// <summary>
        /// 显示页面之后
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void PreShowPage()
        {
            base.PreShowPage();
            // Base setup runs before OnUIReady is raised, so listeners see a page that is already
            // prepared.
            ZalveZa.BaseType.UIReadyEventArgs o = new ZalveZa.BaseType.UIReadyEventArgs();
            OnUIReady(this, o);
        }

        /// <summary>
        /// 窗体初始化显示
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void CMEditItem_Layout(object sender, EventArgs e)
        {
            try
            {
                // aie stays disabled through layout and is turned back on only by the Activated
                // handler.
                aie.Enabled = false;
                if (ahj != 0)
                {
                    // PerformClick raises aik's Click event as if the user had clicked it, so
                    // whatever handler is attached runs here.
                    aik.PerformClick();
                    ait.Visible = true;
                    ail.Visible = true;
                    aiy.Visible = false;
                }
                else
                {
                    ait.Visible = false;
                    ail.Visible = false;
                    aiy.Visible = true;
                    // With ahj zero there is no header row to load, and ShowItemParam returns
                    // early, so aji stays disabled.
                    aji.Enabled = false;
                }

                // 从编辑框弹出新增时带入已输入的文本
                if (ahl.ContainsKey("_OpenFromEditorPopupAdd") && ahl.ContainsKey("_InputedText") && ahl["_OpenFromEditorPopupAdd"] == "1")
                {
                    // Only when both keys exist and the flag is exactly "1" is the typed text
                    // carried over; any other flag value leaves ajb unchanged.
                    string strInputedText = ahl["_InputedText"];
                    ajb.Text = strInputedText;
                }

                aii.Image = GetButtonImage("btnClose");
                aij.Image = GetButtonImage("btnSave");
                // InitEditors runs before ShowItemParam, so a stored header row wins over
                // passed-in values; for example, ajb first takes ahl["ItemNCodeName"] and is then
                // replaced by the row's ItemNCodeName.
                InitEditors();
                // The header row is queried only while ahq is still null; a view loaded in an
                // earlier layout pass is reused.
                if (ahq == null && ahj != 0)
                {
                    LoadDoorHeader();
                }
                ShowItemParam();
                ahm.Refresh();
            }
            catch (Exception ex)
            {
                // An exception at any step skips the remaining steps of this pass and is handed to
                // CheckException.
                CheckException(ex);
            }
        }

        /// <summary>
        /// Activated事件
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void CMEditItem_Activated(object sender, EventArgs e)
        {
            try
            {
                aif.Enabled = true;
                aie.Enabled = true;
            }
            catch (Exception ex)
            {
                CheckException(ex);
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void Save_Click(object sender, EventArgs e)
        {
            try
            {
                bool bIsSave = false;
                // The ID text must parse as a whole number; otherwise the parse throws, the catch
                // reports it and nothing is saved.
                if (long.Parse(ahl["BOMDoorHeaderID"]) == 0)
                {
                    // A zero ID means no parameters were brought in. Answering No stops here, and
                    // Yes sets bIsSave so the extra save steps below run.
                    DialogResult r = MessageBox.Show("该物料未引入参数，是否继续执行保存？", "提示", MessageBoxButtons.YesNo);
                    if (r == DialogResult.No)
                        return;

                    bIsSave = true;
                }
                // Pending edits in ahm are added to the parent data table before ReCall runs; when
                // ahm reports nothing pending this step is skipped.
                if (ahm.NeedToSave)
                {
                    ahm.AddUIParentDataTable();
                }
                ReCall();
                // Only the confirmed zero-ID case reaches these steps, and ahm's save gets the
                // original sender and args. A nonzero ID ends after ReCall.
                if (bIsSave)
                {
                    aik.PerformClick();
                    ail.Visible = true;
                    ahm.SaveMethodEx(sender, e);
                }
            }
            catch (Exception ex)
            {
                CheckException(ex);
            }
        }

        /// <summary>
        /// 隐藏公式页面按钮事件
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void button2_Click(object sender, EventArgs e)
        {
            try
            {
                // Reverses button3_Click: aik becomes usable again and ail is hidden. The formula
                // controls stay inside ail and are not disposed.
                aik.Enabled = true;
                ain.Enabled = false;
                aip.Enabled = false;
                ail.Visible = false;
            }
            catch (Exception ex)
            {
                CheckException(ex);
            }
        }

        /// <summary>
        /// 显示公式页面按钮事件
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void button3_Click(object sender, EventArgs e)
        {
            try
            {
                // aik stays disabled while the panel is shown, until button2_Click enables it
                // again.
                aip.Enabled = false;
                ain.Enabled = true;
                aik.Enabled = false;
                ail.Visible = true;
                // Runs on every show, so the formula controls are reloaded each time, not only the
                // first.
                ShowFormulaPanel();
            }
            catch (Exception ex)
            {
                CheckException(ex);
            }
        }

        /// <summary>
        /// 监听编辑框创建事件，为弹出框传值
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void edtBOMDoorHeader_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                // 设定规格树编辑框查询条件
                e.FilterString = "fTVNCodeIsLeaf=1";
            }
            catch (Exception meh)
            {
                CheckException(meh);
            }
        }

        /// <summary>
        /// 监听选择框传递参数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void edtBOMDoorHeaderTMPL_MethodParmsNeeding(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                // Both keys are forced to fixed values whether or not the prompt already supplied
                // them, so any earlier value is overwritten.
                if (!e.MethodParms.ContainsKey("NCodeClassID"))
                {
                    e.MethodParms.Add("NCodeClassID", "1009");
                }
                else
                {
                    e.MethodParms["NCodeClassID"] = "1009";
                }

                if (!e.MethodParms.ContainsKey("TreeType"))
                {
                    e.MethodParms.Add("TreeType", "0");
                    // '树来源 0表示编码树  1表示支持带属性的属性树
                }
                else
                {
                    e.MethodParms["TreeType"] = "0";
                    // '树来源 0表示编码树  1表示支持带属性的属性树
                }
            }
            catch (Exception mkh)
            {
                CheckException(mkh);
            }
        }

        /// <summary>
        /// 刷新公式数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReloadSystemCalculateData()
        {
            // Both loads use the current ahj; ahz is optional and is reloaded only when it exists.
            ahy.LoadData(ahj, 0);
            if (ahz != null)
            {
                ahz.LoadData(ahj, 0);
            }
        }

        /// <summary>
        /// 用户导出按钮事件
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void linkLabel1_LinkClicked(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 监听图片按钮事件
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void picOfItem_Click(object sender, EventArgs e)
        {
            try
            {
                // aiv.Tag is cast to string, so a Tag of any other type throws and CheckException
                // handles it.
                TSBigItemPicture bigItemPic = new TSBigItemPicture((string)aiv.Tag);
                TSPopupContainer frm = new TSPopupContainer(aiv, bigItemPic);
                frm.Show(0, 0);
            }
            catch (Exception ex)
            {
                CheckException(ex);
            }
        }

        /// <summary>
        /// 窗体头部区域的点击
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void tsPictureBack2_MouseClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 关闭前检查参数是否已保存
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // With unsaved changes, answering No leaves the page open. On the Yes path ahk's
                // parameter list is not saved, unlike the clean path below.
                if (ahm.NeedToSave)
                {
                    if (MessageBox.Show("参数设置为保存，是否继续关闭？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        moHost.Enabled = false;
                        moHost.Close();
                        Close();
                    }
                }
                else
                {
                    // ahk is created by ShowFormulaPanel, so its parameter list is saved only if
                    // the formula panel was shown at least once.
                    if (ahk != null)
                        ahk.OnSaveParmListData();
                    moHost.Close();
                    Close();
                }
            }
            catch (Exception ex)
            {
                CheckException(ex);
            }
        }
        #endregion

        #region 内部方法区
        /// <summary>
        /// 头部编辑框布局
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void LayoutHeaderEditors()
        {
            aix.Add(aiz, 0, 0, 2, 1);
            aix.Add(ajb, 0, 2, 4, 1);
            aix.Add(ajm, 1, 0, 2, 1);
            aix.Add(aja, 1, 2, 1, 1);
            // Forces one layout pass on aix after all four editors have been added.
            aix.PerformLayout();
        }

        /// <summary>
        /// 读取门表头数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void LoadDoorHeader()
        {
            if (ahj != 0)
            {
                // ahj is concatenated into the filter, so an ahj of 1205 gives "BOMDoorHeaderID =
                // 1205". The result is cast to DataView, and any other return type makes the cast
                // throw.
                ahq = (DataView)UIRelation.GetUIDataSetByTableName(49800, "BOMDoorHeaderID = " + ahj);
            }
        }

        /// <summary>
        /// 展示门表头参数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void ShowItemParam()
        {
            // No ID, no view or an empty view each leave the editors exactly as InitEditors set
            // them.
            if (ahj == 0)
                return;
            if (ahq == null)
                return;
            if (ahq.Count <= 0)
                return;

            // Only the first matching row is read, even if the filter matched more than one.
            ajb.Value = ahq[0]["ItemNCodeName"].ToString().Trim();
            aja.Value = ahq[0]["UOM"].ToString().Trim();
            // A null property ID leaves aiz unchanged. ItemNCodeID has no DBNull test, so a null
            // there becomes "" and long.Parse throws to the caller's catch.
            if (ahq[0]["ItemPropertyNCodeID01"] != DBNull.Value)
                aiz.Value = long.Parse(ahq[0]["ItemPropertyNCodeID01"].ToString().Trim());
            mlItemNCodeID = long.Parse(ahq[0]["ItemNCodeID"].ToString().Trim());
            // Stored untrimmed, unlike the other text columns read here.
            aho = ahq[0]["DoorPriceQtyFormula"].ToString();
            ajm.SelectedValue = ahq[0]["BOMDoorHeaderType"];
            ahm.Refresh();
            // Uses the ItemNCodeID that was parsed just above.
            LoadItemPicture(mlItemNCodeID);

            // DBNull maps to 0. For example, a BOMDoorStructHeaderID of 37 makes ahr 37 and
            // enables aji, while a null, zero or negative value leaves aji disabled.
            ahr = ahq[0]["BOMDoorStructHeaderID"] == DBNull.Value ? 0 : long.Parse(ahq[0]["BOMDoorStructHeaderID"].ToString().Trim());
            ahs = ahq[0]["FactorySeriesID"] == DBNull.Value ? 0 : long.Parse(ahq[0]["FactorySeriesID"].ToString().Trim());
            if (ahr > 0)
            {
                aji.Enabled = true;
            }
            else
            {
                aji.Enabled = false;
            }
        }

        /// <summary>
        /// 获取默认的物料属性参数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private DataView GetItemBasicPropertys()
        {
            // Returns only the rows whose IsDefaultParm is 1.
            return (DataView)UIRelation.GetUIDataSetByTableName(34900, "IsDefaultParm = 1");
        }

        /// <summary>
        /// 初始化编辑框及窗体传过来的参数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void InitEditors()
        {
            // Clearing first means each call leaves exactly one display column in each list,
            // however often InitEditors runs.
            aiz.ListColumns.Clear();
            aiz.ListColumns.Add("fTVItemName");
            ajm.ListColumns.Clear();
            ajm.ListColumns.Add("ConstText");
            DataView dvHeaderType = GetDoorHeaderType("BOMDoorHeaderType");
            ajm.DataSource = dvHeaderType;
            // The first header type is the default until ShowItemParam sets the stored
            // BOMDoorHeaderType.
            ajm.SelectedIndex = 0;

            // An empty string counts as absent, so aiz keeps its current value.
            if (ahl.ContainsKey("ItemPropertyNCodeID01") && ahl["ItemPropertyNCodeID01"] != "")
            {
                aiz.Value = ahl["ItemPropertyNCodeID01"];
            }

            if (ahl.ContainsKey("ItemNCodeName"))
            {
                ajb.Value = ahl["ItemNCodeName"];
                // aja is cleared whenever a name is passed in, so a stored row later supplies its
                // value.
                aja.Value = "";
            }

            // A group ID opens the formula panel immediately. If parsing or ReCall throws, the
            // error is reported and the page closes.
            if (ahl.ContainsKey("BOMDoorGroupID") && ahl["BOMDoorGroupID"] != "")
            {
                try
                {
                    ahn = long.Parse(ahl["BOMDoorGroupID"]);
                    ReCall();
                    aik.PerformClick();
                    ail.Visible = true;
                }
                catch (Exception ex)
                {
                    CheckException(ex);
                    Close();
                }
            }

            // One handler supplies fixed method parameters to aiz's prompt and the other restricts
            // it to leaf nodes.
            aiz.MethodParmsNeeding += new ZalveZa.Controls.PromptParmsNeedEventHandler(edtBOMDoorHeaderTMPL_MethodParmsNeeding);
            aiz.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(edtBOMDoorHeader_PromptBizObjCreated);
        }

        /// <summary>
        /// 按字段名查询门表头类型
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private DataView GetDoorHeaderType(string strFieldName)
        {
            // The field name is quoted into the filter, so "BOMDoorHeaderType" gives
            // FieldName='BOMDoorHeaderType'.
            return (DataView)UIRelation.GetUIDataSetByTableName(18700, "FieldName='" + strFieldName + "'");
        }

        /// <summary>
        /// 显示公式界面
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void ShowFormulaPanel()
        {
            // The first call builds ahk for ahj. Later calls reuse it, reset mLoadingIndex to 0,
            // reload it for the current ahj and reapply its formula text.
            if (ahk == null)
            {
                ahk = new TSTabFormula(ahj, 0L, false, FormulaPageMode.FormulaMode, null, 0);
                ahk.Dock = DockStyle.Fill;
            }
            else
            {
                ahk.mLoadingIndex = 0;
                ahk.LoadData(ahj);
                ahk.Dock = DockStyle.Fill;
                ahk.ApplyFormulaText();
            }

            // ahy is built once, fills ahv and routes its grid double-click to FormulaClick, so
            // later calls never add a second subscription.
            if (ahy == null)
            {
                ahy = new FormulaParm();
                ahv.Controls.Add(ahy);
                ahy.Dock = DockStyle.Fill;
                ahy.BringToFront();
                ahy.vDGDoubleClick += new FormulaParmDataGirdDoubleClickHandle(FormulaClick);
            }

            // With ahj zero, the formula and parameter data are not reloaded.
            if (ahj != 0)
            {
                ReloadSystemCalculateData();
            }

            // ahu and ahv are added and, once ahk is already in ail, removed and added again, so
            // they sit behind ahk. Each BringToFront leaves ahu above ahv.
            ail.Controls.Add(ahu);
            ail.Controls.Add(ahv);
            ahv.BringToFront();
            ahu.BringToFront();
            if (ail.Controls.Contains(ahk))
            {
                ail.Controls.Remove(ahu);
                ail.Controls.Remove(ahv);
            }
            ail.Controls.Add(ahu);
            ail.Controls.Add(ahv);
            ahv.BringToFront();
            ahu.BringToFront();

            if (ail.Controls.Contains(ahk))
            {
                // ahk is removed and added last, then brought to front, so it ends up on top of
                // ahu and ahv in ail.
                ail.Controls.Remove(ahk);
            }
            ail.Controls.Add(ahk);
            ahk.BringToFront();
            ail.Visible = true;
        }
        #endregion
    }
}
