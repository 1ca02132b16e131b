/*
 * Supplies lookup criteria for the door parameter editors on the panel, and fills those editors
 * with default or stored values. Each editor's Tag holds the DataRow that defines its parameter.
 * The prompt handlers read codes from that row and write filter strings into the event arguments.
 * The TextChanged handler filters a cached view of codes by class, using a condition cached per
 * header and parameter. ClearParamValue, SetDefaultCustomSellBrand and SetParamEditorValue walk
 * the controls of panelEx_ParmsTop. The first and last of these treat any control that is not a
 * TSEditor as a TSCheckBox.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CYSAREX.DWPUB.Contants;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.CM.Controls;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;
using ZalveZa.WP;
using ZalveZa.BD;
using System.Resources;


namespace ZalveZa.CM.ParmModule
{
    /// <summary>
    /// 多型号新版本(新增品牌名称关联条件)
    /// </summary>
    public partial class TSBillParmPanelEx : TSAutoPanel
    {
        #region promptpar
        //门扇硬五金

        private void promptpar3_PromptParmsNeed(object sender, PromptParmsNeedArgs o)
        {
            try
            {
                // The same sender is used both as ITSEditorNew, for its NCodeClassID, and as
                // TSEditor, for its Tag row, so the editor must be both.
                ITSEditorNew mseditor = (ITSEditorNew)sender;
                DataRow dr = ((TSEditor)sender).Tag as DataRow;
                // ParmCodeContent is stored as text, so trailing spaces are trimmed before
                // parsing. DBNull gives 0, which takes the else branch below, and non-numeric text
                // throws into the catch and reaches Alert.
                int paramsclass=dr["ParmCodeContent"]!=System.DBNull.Value?Convert.ToInt32(dr["ParmCodeContent"].ToString().TrimEnd()):0;

                long paramsId = Convert.ToInt64(dr["BOMDoorParmID"]);
                long headerId = Convert.ToInt64(mPageParam["BOMDoorHeaderID"]);

                int imageflag = (dr["DoorParmShowImage"] != System.DBNull.Value) ? Convert.ToInt32(dr["DoorParmShowImage"]) : 0;

                // Query 1002500 lists the item IDs linked to this parameter under the current
                // header. The header ID comes from the page parameters, not from the editor row.
                DataView view = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1002500, "BOMDoorParmID=" + paramsId+" and BOMDoorHeaderID="+headerId) as DataView;
                if (view.Count > 0)
                {
                    // Joins the IDs with commas, so rows with IDs 5 and 9 give "NCodeItemID in
                    // (5,9)". When the query returns no rows, CustomerCriteria is left as it was.
                    string str = "";
                    foreach (DataRowView datarow in view)
                    {
                        if (str != "")
                        {
                            str += ",";
                        }
                        str += datarow["NCodeItemID"].ToString();
                    }
                    str = "NCodeItemID in (" + str + ")";
                    // Each key here is added if absent and replaced if present, so later prompts
                    // on the same arguments overwrite earlier values.
                    if (!o.Criteria.ContainsKey("CustomerCriteria"))
                        o.Criteria.Add("CustomerCriteria", str);
                    else
                        o.Criteria["CustomerCriteria"] = str;
                }

                //钢制百叶 防煞条又加小块白钢    小块钢板的编码范围是Type是100-104
                if (paramsclass >= 100 && paramsclass <= 104)
                {
                    // Codes 100 to 104 force both the class ID and the tree type to "3" and ignore
                    // the editor's own class. For example, code 102 gives "3"/"3", while code 0
                    // gives the editor's class with tree type "5".
                    if (!o.Criteria.ContainsKey("NCodeClassID"))
                        o.Criteria.Add("NCodeClassID", "3");
                    else
                        o.Criteria["NCodeClassID"] = "3";

                    if (o.Criteria.ContainsKey("TreeType"))
                        o.Criteria["TreeType"] = "3";
                    else
                        o.Criteria.Add("TreeType", "3");
                }
                else
                {
                    // Any other code, including a null code read as 0, uses the editor's own
                    // NCodeClassID and tree type "5".
                    if (!o.Criteria.ContainsKey("NCodeClassID"))
                        o.Criteria.Add("NCodeClassID", mseditor.NCodeClassID.ToString());
                    else
                        o.Criteria["NCodeClassID"] = mseditor.NCodeClassID.ToString();

                    if (o.Criteria.ContainsKey("TreeType"))
                        o.Criteria["TreeType"] = "5";
                    else
                        o.Criteria.Add("TreeType", "5");

                }
                //抬料方式
                if (!o.Criteria.ContainsKey("DoorParmShowImage"))
                {
                    // Unlike the keys above, DoorParmShowImage is only added when missing, so a
                    // value already present wins over the row's flag.
                    o.Criteria.Add("DoorParmShowImage", imageflag.ToString());
                }
            }
            catch (Exception ex)
            {
                // Errors in the handler are shown through Alert and do not reach the caller of the
                // event.
                this.Alert(ex);
            }
        }

        /// <summary>
        /// 门框硬五金
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="o"></param>
        private void promptpar4_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs o)
        {
            try
            {
                // Replaces any customer criteria with a fixed filter that accepts item type 20 or
                // header type 3.
                o.CriteriaCustomer = "ItemType=20 or BOMDoorHeaderType=3";
            }
            catch (Exception ex)
            {
                this.Alert(ex);
            }
        }

        private void promptpar4块_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs o)
        {
            try
            {
                o.CriteriaCustomer = "ItemType=0";
            }
            catch (Exception ex)
            {
                this.Alert(ex);
            }
        }
        /// <summary>
        /// 锁扣板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="o"></param>
        private void promptpar5_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs o)
        {
            try
            {
                DataRow dr = ((TSEditor)sender).Tag as DataRow;
                // The switch uses the trimmed ParmCodeContent, and DBNull becomes "0" and falls to
                // default. For example, 103 adds header type 2, 78 adds header type 1, and 0 keeps
                // only ItemType=0.
                switch (Convert.ToInt32(dr["ParmCodeContent"] == DBNull.Value ? "0" : dr["ParmCodeContent"].ToString().TrimEnd()))
                {
                    case 100:
                    case 101:
                    case 102:
                    case 103:
                    case 104:
                        o.CriteriaCustomer = "ItemType=0 and BOMDoorHeaderType=2";
                        break;
                    case 78:
                        o.CriteriaCustomer = "ItemType=0 and BOMDoorHeaderType=1";
                        break;
                    default:
                        o.CriteriaCustomer = "ItemType=0";
                        break;
                }
            }
            catch (Exception ex)
            {
                this.Alert(ex);
            }
        }

        /// <summary>
        /// Each of these handlers overwrites CriteriaCustomer with one fixed ItemType value,
        /// whatever the editor row holds.
        /// </summary>
        private void promptpar7块_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs o)
        {
            try
            {
                o.CriteriaCustomer = "ItemType=1";
            }
            catch (Exception ex)
            {
                this.Alert(ex);
            }
        }

        private void promptpar8_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs o)
        {
            try
            {
                o.CriteriaCustomer = "ItemType=2";
            }
            catch (Exception ex)
            {
                this.Alert(ex);
            }
        }

        private void promptpar9_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs o)
        {
            try
            {
                o.CriteriaCustomer = "ItemType=3";
            }
            catch (Exception ex)
            {
                this.Alert(ex);
            }
        }

        private void promoptpar_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs o)
        {
            // The cast sits outside the try, so a sender that is not an ITSEditorNew throws out of
            // the handler without reaching Alert.
            ITSEditorNew mse = (ITSEditorNew)sender;
            try
            {             
                #region 从业务对象中动态获取条件
                // The handler detaches itself before computing, so the criteria come from
                // Get_SelFormula only on the first prompt creation for this editor. Later
                // creations keep whatever criteria they are given.
                mse.PromptBizObjCreated -= new PromptBizObjCreatedEventHandler(promoptpar_PromptBizObjCreated);
                // The string from Get_SelFormula replaces any CriteriaCustomer already on the
                // arguments.
                o.CriteriaCustomer = Get_SelFormula(mse);
                #endregion
            }
            catch (Exception ex)
            {
                this.Alert(ex);
            }
            finally
            {
                // Detaching again in finally keeps the one-shot rule even when
                // Get_SelFormula throws. Removing a delegate that is not attached has no
                // effect.
                mse.PromptBizObjCreated -= new PromptBizObjCreatedEventHandler(promoptpar_PromptBizObjCreated);
            }
        }

        /// <summary>
        /// Rebuilds the editor's DataSource on every text change, from the class view filtered by
        /// the condition cached for this parameter.
        /// </summary>
        private void promoptpar_TextChanged(object sender, EventArgs e)
        {
            try
            {
                ITSEditorNew mse = (ITSEditorNew)sender;
                DataRow dr = ((Control)mse).Tag as DataRow;
                // Editors whose Tag is not a DataRow are left untouched.
                if (dr == null)
                {
                    return;
                }

                long dooritemid = Convert.ToInt64(dr["BOMDoorParmID"]);
                long dooritemhaderid = Convert.ToInt64(mPageParam["BOMDoorHeaderID"]);
                int nCodeClassID = mse.NCodeClassID;
                string condition = "";
                string is1 = dooritemhaderid + "," + dooritemid;

                // The mCurrentParamList cache is keyed by "headerId,parmId", e.g. header 12 with parameter 7
                // gives "12,7". Set_SelFormula runs only on a cache miss.
                if (mCurrentParamList.ContainsKey(is1))
                {
                    condition = mCurrentParamList[is1];
                }
                else
                {
                    Set_SelFormula(sender);
                    // If Set_SelFormula adds no entry for this key, the condition stays empty.
                    // An empty RowFilter lets every row of the class view through.
                    if (mCurrentParamList.ContainsKey(is1))
                    {
                        condition = mCurrentParamList[is1];
                    }
                }

                DataView dataView = null;
                // Class views are cached by class ID in mdicNCodeClassAndNCode, and
                // CalQueryConByNCodeClassId supplies the view on a miss.
                if (mdicNCodeClassAndNCode.ContainsKey(nCodeClassID))
                {
                    dataView = mdicNCodeClassAndNCode[nCodeClassID];
                }
                else
                {
                    dataView = CalQueryConByNCodeClassId(nCodeClassID);
                }

                // The filter is set on the shared view itself. ToTable then copies only the rows
                // visible under that filter into a new table, so the editor's source does not
                // change when the shared view is filtered again for another editor.
                dataView.RowFilter = condition;
                mse.DataSource = new DataView(dataView.ToTable());
            }
            catch (Exception ex)
            {
                this.Alert(ex);
            }
        }

        protected virtual void OnParmValueChangedEvent(object sender, ParamValueEventArgs args)
        {
            // Raises the event only when something has subscribed, and passes on the caller's
            // sender.
            if (ParmValueChangedEvent != null)
            {
                ParmValueChangedEvent(sender, args);
            }
        }

        protected virtual void OnParmAddPriceValueChangedEvent(object sender, ParamAddPriceValueEventArgs args)
        {
            if (ParmAddPriceValueChangedEvent != null)
            {
                ParmAddPriceValueChangedEvent(sender, args);
            }
        }

        protected virtual void OnTSParamValueChanged(ParamValueChangeEventArgs e)
        {
            // Unlike the two raisers above, this passes the panel itself as the sender.
            if (TSParmValueChangedEvent != null)
            {
                TSParmValueChangedEvent(this, e);
            }
        }

        /// <summary>
        /// 处理参数的显示
        /// </summary>
        public void ClearParamValue()
        {
            // Resets every parameter control on the top panel to the DefaultValue from its
            // definition row. This has no try, so errors reach the caller.
            foreach (Control c in MSControlUtil.GetControls(panelEx_ParmsTop))
            {
                TSEditor mse = null;
                DataRow dr = null;
                if (c is TSEditor)
                {
                    mse = (TSEditor)c;
                    dr = mse.Tag as DataRow;
                    // The raw DefaultValue is assigned, so a DBNull default leaves the editor
                    // empty.
                    mse.Value4DB = dr["DefaultValue"];

                    //1001-----自定义参数
                    if (mPageParam.ContainsKey("_PageStatus") && dr["NCodeClassID"].ToString() == "1001" && (mPageParam["_PageStatus"] == "_Add"))
                    {
                        // Class 1001 in "_Add" mode takes its default from the customer's
                        // CustomSellBrand. CustomerNCodeID must then be present and numeric.
                        long ncodeitemid = Convert.ToInt64(mPageParam["CustomerNCodeID"]);
                        DataView view = GetCustomSellBrandView(ncodeitemid);
                        if (view.Count > 0)
                        {
                            DataRowView drvselect = view[0];
                            // Only the first brand row is used, and a blank brand keeps the
                            // DefaultValue set above.
                            if (drvselect["CustomSellBrand"].ToString().TrimEnd() != "")
                            {
                                mse.Value4DB = drvselect["CustomSellBrand"].ToString().TrimEnd();
                                mse.Text = drvselect["CustomSellBrand"].ToString().TrimEnd(); //默认产品系列为第一个
                            }
                        }
                    }
                }
                else
                {
                    dr = ((TSCheckBox)c).Tag as DataRow;

                    string parmstr;  //参数缺省值
                    bool parmbool;   //参数缺省值是Bool型

                    // A checkbox default of "1" is mapped to "true" before parsing. Other values
                    // go through bool.TryParse, which yields false on failure, so "True" checks
                    // the box while "0" or an empty string leaves it unchecked.
                    if (dr["DefaultValue"].ToString() == "1")
                    {
                        parmstr = "true";
                    }
                    else
                    {
                        parmstr = dr["DefaultValue"].ToString();                         
                    }
                    bool.TryParse(parmstr, out parmbool);

                    ((TSCheckBox)c).Checked = parmbool;
                }
            }
        }

        /// <summary>
        /// 处理参数缺省值的显示
        /// </summary>
        public void SetDefaultCustomSellBrand()
        {
            // Applies only the customer-brand default from ClearParamValue. Other editor values
            // and all checkboxes keep their current state.
            foreach (Control c in MSControlUtil.GetControls(panelEx_ParmsTop))
            {
                if (c is TSEditor)
                {
                    TSEditor mse = (TSEditor)c;
                    DataRow dr = mse.Tag as DataRow;

                    //1001-----自定义参数
                    if (mPageParam.ContainsKey("_PageStatus") && dr["NCodeClassID"].ToString() == "1001" && (mPageParam["_PageStatus"] == "_Add"))
                    {
                        long ncodeitemid = Convert.ToInt64(mPageParam["CustomerNCodeID"]);
                        DataView view = GetCustomSellBrandView(ncodeitemid);
                        if (view.Count > 0)
                        {
                            DataRowView drvselect = view[0];
                            if (drvselect["CustomSellBrand"].ToString().TrimEnd() != "")
                            {
                                mse.Value4DB = drvselect["CustomSellBrand"].ToString().TrimEnd();
                                mse.Text = drvselect["CustomSellBrand"].ToString().TrimEnd();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 参数区域编辑器赋值处理
        /// </summary>
        public void SetParamEditorValue()
        {
            // Loads the saved BOM row and copies its columns into the matching controls. It
            // returns without changes when there are no page parameters, when BOMHeaderID is
            // missing or empty, or when it is "0".
            if (mPageParam == null)
            {
                return;
            }
            if (mPageParam.ContainsKey("BOMHeaderID") 
                && !(mPageParam["BOMHeaderID"] == ""))
            {
                if (mPageParam["BOMHeaderID"] == "0")
                {
                    return;
                }
                // Query 55202 returns the saved BOM for this header, and only its first row is
                // used.
                DataView v = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(55202, "BOMHeaderID=" + mPageParam["BOMHeaderID"]) as DataView;
                if (v.Table.Rows.Count > 0)
                {
                    DataRow dr = v.Table.Rows[0];
                    foreach (Control c in MSControlUtil.GetControls(panelEx_ParmsTop))
                    {
                        // Each control's definition row names, in ColumnName, the BOM column that
                        // holds its value.
                        DataRow drTemp = c.Tag as DataRow;
                        long doorParmId = Convert.ToInt64(drTemp["BOMDoorParmID"]);
                        bool showImage = Convert.ToInt32(drTemp["DoorParmShowImage"]) == 1;
                        int num = drTemp["NCodeClassID"] != DBNull.Value ? Convert.ToInt32(drTemp["NCodeClassID"]) : 0;
                        string columnName = drTemp["ColumnName"].ToString().Trim();
                        // A null stored value clears the editor or unchecks the box. The continue
                        // skips drawing an image for that control.
                        if (dr[columnName] == DBNull.Value)
                        {
                            if (c is TSEditor)
                            {
                                ((TSEditor)c).Value4DB = DBNull.Value;
                            }
                            else
                            {
                                ((TSCheckBox)c).Checked = false;
                            } 
                            continue;
                        }
                        string str = dr[columnName].ToString().Trim();
                        if (c is TSEditor)
                        {
                            ((TSEditor)c).Value4DB = dr[columnName]; //门参数编辑器赋值
                            // An image is drawn only when DoorParmShowImage is 1. The class ID is
                            // cast to ImageClassCode and passed with the trimmed stored text.
                            if (showImage)
                            {
                                ImageClassCode icc = (ImageClassCode)num;
                                Image image = (Image)DrawParmImage.GetImge(icc, str);
                                ((TSEditor)c).Image = image;
                            }
                        }
                        else
                        {
                            int value;
                            // A checkbox is checked only when the stored text is an integer above
                            // zero. For example, "2" checks it, while "0", "-1" or "Y" leave it
                            // unchecked.
                            if (int.TryParse(str, out value))
                            {
                                ((TSCheckBox)c).Checked = int.Parse(str) > 0;
                            }
                            else
                            {
                                ((TSCheckBox)c).Checked = false;
                            }
                        }
                    }
                }
            }
        }
        #endregion

    }
}
