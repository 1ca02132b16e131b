/*
 * Controls which fields are editable on a bill's door-width and parameter panel, and fills that
 * panel from a detail row. PanelControlStatusByBill first lets PanelControlStatusEditable handle
 * terminal page statuses. It then passes over the editors and checkboxes in a fixed priority
 * order: key item fields, attribute-bound checkboxes, formula parameters, parameter limits, and
 * finally bill status. Each name it settles goes into lstDone so that later passes leave it alone.
 * DataGridToMovePanel copies a row into editors, checkboxes and images, and the remaining handlers
 * add limit criteria to prompt lookups on DoorParm_ editors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.Constants;
using ZalveZa.Controls;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.PageCommon
{
    /// <summary>
    /// 单据门幅及参数编辑类，与单据相关的所有门幅和参数
    /// </summary>
    public partial class BillDoorParmEdit
    {
        #region 参数界面UI控制

        /// <summary>
        /// 根据界面状态，控制界面可编辑性
        /// </summary>
        /// <returns>界面已按只读状态处理时返回 true</returns>
        private bool PanelControlStatusEditable()
        {
            //查看、审核、完成、版本完成及取消状态下，参数项不可改值
            if (EditPageStatus.EndsWith("_VersionDone") ||
                EditPageStatus.EndsWith("_Approved") ||
                EditPageStatus.EndsWith("_View") ||
                EditPageStatus.EndsWith("_Completed") ||
                EditPageStatus.EndsWith("_Canceled"))
            {
                // Picture boxes get SetEnable(x, true) here, while the editable path below passes
                // false; both paths refresh the caption colour and the one-line layout.
                foreach (var x in mdicParmPicBox.Values)  //图片
                {
                    ParmMainDataControlBase.SetEnable(x, true);
                    x.CaptionColor = GetCaptionColor();
                    PanelControlArrangeOneLine(x);
                }
                foreach (var x in anv.Values)  //编辑框
                    ParmMainDataControlBase.SetReadOnly(x, true);
                foreach (var x in anu.Values)   //可修改值复选框
                    ParmMainDataControlBase.SetReadOnly(x, true);
                // Returning true tells PanelControlStatusByBill that the panel is already fully
                // locked, so none of its finer rules run.
                return true;
            }

            foreach (var x in mdicParmPicBox.Values) //图片
            {
                ParmMainDataControlBase.SetEnable(x, false);
                x.CaptionColor = GetCaptionColor();
                PanelControlArrangeOneLine(x);
            }
            return false;
        }

        /// <summary>
        /// 根据单据控制门幅和参数项可编辑性
        /// </summary>
        /// <param name="bAddToEdit"></param>
        public void PanelControlStatusByBill(bool bAddToEdit)
        {
            // A true result means a terminal status such as _Approved or _View has already locked
            // everything.
            if (this.PanelControlStatusEditable())
                return;

            // Stays 0 when there is no current row or IsChanged is DBNull, so such rows fall
            // through to the finer rules below.
            byte nChanged = 0;
            if (anq != null)
            {
                //已删除或已脱离的明细行不处理
                if ((anq.RowState == DataRowState.Deleted) || (anq.RowState == DataRowState.Detached))
                    return;
                if (anq["IsChanged"] != DBNull.Value)
                    nChanged = Convert.ToByte(anq["IsChanged"]);
            }

            //已变更的明细行或查看状态下全部只读
            if ((nChanged > 0) || EditPageStatus.EndsWith("_View"))
            {
                foreach (var x in anv.Values)  //编辑框
                    ParmMainDataControlBase.SetReadOnly(x, true);
                foreach (var x in anu.Values)   //可修改值复选框
                    ParmMainDataControlBase.SetReadOnly(x, true);
                foreach (var x in mdicParmPicBox.Values) //图片
                    ParmMainDataControlBase.SetEnable(x, true);
                return;
            }

            // Each pass skips names recorded here, so the earliest rule that claims an editor
            // decides its state.
            List<string> lstDone = new List<string>();  //已设置过可编辑性的项
            List<string> piclems = GetPicItemValueList();
            // True only for _VersionDone and _Approved; it is the fallback read-only value used in
            // the last pass.
            bool bLocked = EditPageStatus.EndsWith("_VersionDone") || EditPageStatus.EndsWith("_Approved");

            #region 普通编辑框
            foreach (var c in anv.Values)
            {
                // Editors whose names are not in aok are hidden and get no editability setting at
                // all.
                if (!aok.Contains(c.Name))
                {
                    c.Visible = false;
                    continue;
                }
                // Only the fixed key item fields from GetPicItemValueList are forced read-only
                // here; other editors wait for later passes.
                if (!piclems.Contains(c.Name))
                    continue;
                ParmMainDataControlBase.SetReadOnly(c, true);
                lstDone.Add(c.Name);
            }
            #endregion

            #region 可修改值复选框：按物料属性行设置
            foreach (var c in anu.Values)
            {
                if (!aok.Contains(c.Name))
                {
                    c.Visible = false;
                    continue;
                }
                if (aoi.ContainsKey(c.Name))
                {
                    // The column name is built from the mapped attribute, for example a mapping to
                    // Color reads the UseColor column of mdrItemUseAttrib.
                    string strUseAttributeColumn = "Use" + aoi[c.Name];
                    if ((mdrItemUseAttrib[strUseAttributeColumn] != DBNull.Value) &&
                        Convert.ToBoolean(mdrItemUseAttrib[strUseAttributeColumn]))
                    {
                        // When switching from add to edit, a checked box stays read-only;
                        // otherwise it follows bLocked. For example, bAddToEdit true with
                        // c.Checked false on an _Approved bill gives read-only true through
                        // bLocked.
                        ParmMainDataControlBase.SetReadOnly(c, (bAddToEdit && c.Checked) ? true : bLocked);
                    }
                    else
                    {
                        // A DBNull or false Use flag leaves the attribute unusable, so the
                        // checkbox is locked.
                        ParmMainDataControlBase.SetReadOnly(c, true);
                    }
                    lstDone.Add(c.Name);
                    continue;
                }
                if (!piclems.Contains(c.Name))
                    continue;
                ParmMainDataControlBase.SetReadOnly(c, true);
                lstDone.Add(c.Name);
            }
            #endregion

            #region 默认只读项：公式计算的参数
            foreach (string s in aoj)
            {
                // Formula parameters that are also attribute-mapped were already handled by the
                // checkbox pass, and names without an editor are skipped.
                if (aoi.ContainsKey(s))
                    continue;
                if (!anv.ContainsKey(s))
                    continue;
                ParmMainDataControlBase.SetReadOnly(anv[s], true);
                lstDone.Add(s);
                anv[s].ToolTip = "公式计算并不可改值";
            }
            #endregion

            //参数相关初始化设置
            anp.InitGlobalParm(anv, anu, null);

            #region 参数限制
            foreach (var c in anv.Values)
            {
                if (lstDone.Contains(c.Name))
                    continue;
                // On the add-to-edit switch, an editor that is already read-only keeps that state
                // and is marked as done.
                if (c.ReadOnly & bAddToEdit)
                {
                    lstDone.Add(c.Name);
                    continue;
                }
                bool bParmLimit = false;
                // bParmLimit reports whether SetReadonlyParmLimit applied a limit; only then is
                // the editor excluded from the status-based pass.
                anp.SetReadonlyParmLimit(c, out bParmLimit, anv);
                if (bParmLimit)
                    lstDone.Add(c.Name);
            }
            #endregion

            #region 其余项按单据状态设置
            foreach (ITSEditor c in anv.Values)
            {
                if (lstDone.Contains(c.Name))
                    continue;
                if (c.ReadOnly & bAddToEdit)
                {
                    lstDone.Add(c.Name);
                    continue;
                }
                // Every editor still unclaimed is read-only only on a version-done or approved
                // bill.
                c.ReadOnly = bLocked;
            }
            foreach (ITSEditor c in anu.Values)
            {
                if (lstDone.Contains(c.Name))
                    continue;
                if (c.ReadOnly & bAddToEdit)
                {
                    lstDone.Add(c.Name);
                    continue;
                }
                c.ReadOnly = bLocked;
            }
            #endregion
        }

        /// <summary>
        /// 获取物料属性重要属性值列表
        /// </summary>
        /// <returns></returns>
        private List<string> GetPicItemValueList()
        {
            // A new list is built on each call, so callers may change it freely.
            return new List<string>()
                        {
                            "ItemNCodeName","UOMID","SndUOMID","UOM","SndUOM",
                            "ItemAttrib1","ItemAttrib2","ItemAttrib3","ItemAttrib4","ItemAttrib5","ItemAttrib6",
                            "DoorParmGroupHeaderName"
                        };
        }

        /// <summary>
        /// 将明细行的值带到门幅参数面板
        /// </summary>
        /// <param name="drDetail"></param>
        public void DataGridToMovePanel(
            DataRow drDetail
            )
        {
            foreach (string s in anv.Keys)  //门幅
            {
                // Image entries are skipped here and loaded through the picture boxes further
                // down.
                if (s.EndsWith("SalesImage"))
                    continue;
                if (s.EndsWith("ItemImage"))
                    continue;

                string strValue = "";
                // Only fields with a positive entry in aog are rounded; a DBNull value gives an
                // empty string and leaves the editor unchanged.
                if (aog.ContainsKey(s) && (aog[s] > 0))
                {
                    //按小数位数格式化
                    strValue = drDetail[s].ToString().TrimEnd();
                    int intPower = aog[s];
                    if (strValue != "")
                    {
                        decimal deValue = Convert.ToDecimal(strValue);
                        // Rounds to the configured number of places, for example 3.14159 with
                        // aog[s] = 2 gives "3.14" and then the decimal 3.14. A non-numeric string
                        // makes Convert.ToDecimal throw.
                        strValue = deValue.ToString("f" + intPower.ToString());
                        anv[s].EditValue = Convert.ToDecimal(strValue);
                    }
                }
                else if ((drDetail[s] != DBNull.Value) && (drDetail[s].ToString().TrimEnd() != ""))
                {
                    anv[s].EditValue = drDetail[s];
                    // If a prompt-type editor cannot hold the raw value as EditValue, its text is
                    // set instead so that the value is still shown.
                    if ((anv[s].EditValue == DBNull.Value) &&
                        (anv[s].PromptButtonType == ZalveZa.UIControl.enPromptButtonType.Prompt))
                    {
                        anv[s].Text = drDetail[s].ToString();
                    }
                }

                if (!s.EndsWith("InvoiceQty"))
                    continue;
                //数量为空或为零时取默认数量
                if ((drDetail[s] == DBNull.Value) || (Convert.ToDecimal(drDetail[s]) == decimal.Zero))
                {
                    long lngDefaultQty = 0L;
                    ZalveZa.AppConfig.Settings.GetConfigValue("SMInvoiceDetailDefaultQty", ref lngDefaultQty);
                    anv[s].EditValue = lngDefaultQty;
                }
            }

            foreach (string s in anu.Keys)
            {
                // DBNull values are skipped, so these checkboxes keep whatever value they had
                // before.
                if (drDetail[s] == DBNull.Value)
                    continue;
                anu[s].EditValue = drDetail[s];
            }

            foreach (var x in mdicParmPicBox.Values) //图片
            {
                // Hidden picture boxes are not reloaded.
                if (!x.Visible)
                    continue;
                if (x.Name.EndsWith("ItemImage"))
                {
                    // With no anw there is no item image path, so that picture box is left as it
                    // was.
                    if (anw == null)
                        continue;
                    x.ImagePath = anw.ImagePath;
                    x.LoadImage();
                }
                else if (x.Name.EndsWith("SalesImage"))
                {
                    // A DBNull BillDetailImage becomes an empty path through ToString.
                    x.ImagePath = drDetail["BillDetailImage"].ToString();
                    x.LoadImage();
                }
            }

            // Runs after all values are set, so its read-only rules apply to the loaded data.
            ReadOnlyEditor4ReplenishOrRepair();
        }

        #region
        private void SafeEventHandler(object sender, EventArgs e)
        {
            try
            {
                // Any exception from aos is passed to aux and does not reach the event source.
                aos(sender, e);
            }
            catch (Exception ex)
            {
                aux(ex);
            }
        }

        private void _page_BeforeAfterGridCreate(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
        {
            var editorName = ((Control)sender).Name;
            // Only prompt editors named with the DoorParm_ prefix get the extra criteria.
            if (editorName.StartsWith("DoorParm_"))
            {
                if (editorName.Contains("DoorParm_"))
                {
                    string limitChar = PromptParmLimitCriteria(sender);
                    //在这里赋值重要字段
                    e.AddCondition(limitChar);
                }
            }
        }

        //参数控件简单限制的方式解决匹配 模块传参覆盖问题
        private void _page_BeforeAfterGridBind(object sender, ZalveZa.Controls.PromptParmsNeedArgs e)
        {
            string limitChar = string.Empty;
            // Criteria are added only when M_IsEndShowPanel is true; an empty limit string adds
            // nothing.
            if (M_IsEndShowPanel)
            {
                limitChar = PromptParmLimitCriteria(sender);
                // Dictionary.Add throws if CustomCriteria is already present in the parameter map.
                if (limitChar != "")
                {
                    ((Dictionary<string, string>)e.AllParmsNeedInEditMode).Add("CustomCriteria", limitChar);
                }
            }
        }

        #endregion
        #endregion
    }
}
