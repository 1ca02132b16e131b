/*
 * Loads one saved order door or window process record into the drawing and calculation control
 * solreLiaDrawWindowCal, and drives the calculation panel's parameter editors. Setting
 * InvoiceDetailWPDoorInfoID sends fyq and the new ID to a server proxy. It copies the first
 * returned row into the control, builds the glass colour images for the inner and outer views, and
 * redraws. ShowDoorCalInfo looks up the compute row for the product spec selected in gam, hands it
 * to gal, and then resets and locks parameter editors in gao. fyo keeps the last BOM door header
 * shown, so picking the same one again returns early.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ZalveZa.BaseType;
using ZalveZa.WP.Controls.DrawWindow;
using ZalveZa.SM.Controls;
using DataView = System.Data.DataView;
using System.Drawing;
using ZalveZa.SM.ParmModule;
using ZalveZa.UIControl;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.WP;
using ZalveZa.WP.IArgs;
using ZalveZa.DoorDesign;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using ZalveZa.DWPUB.Contants;

namespace ZalveZa.SM
{
    public partial class SMSalesOrderDetailGlassItemWP_b:UIPageBase
    {
        #region 外表面板 窗体属性

        /// <summary>
        /// 订单门窗工艺信息ID
        /// </summary>
        public long InvoiceDetailWPDoorInfoID
        {
            get { return fyj; }
            set {
                // The inner change handlers are attached before the record is loaded, while the
                // outer ones are attached only at the end of this setter.
                solreLiaDrawWindowCal.OnDoorInnerGlassInfoChanged = new TSDoorGlassInfoChangedHandler(designControl_OnDoorGlassInfoChanged);
                solreLiaDrawWindowCal.OnInnerDoorInfoChanged = new TSDoorInfoChangedHandler(designControl_OnDoorInfoChanged);
                fyj = value;
                // The drawing is cleared first; when the proxy returns no rows, the control keeps
                // this cleared state and is still redrawn at the end.
                solreLiaDrawWindowCal.ClearWindow();
            //取得门窗数据信息
                DataTable dtDoorWPInfo = GetInvlinvcedetailwpdoorinfo(fyq, fyj);
                // The name-to-detail map is rebuilt on every load and is left empty when no row
                // comes back.
                mdicDoorInvoiceDetailID.Clear();
                if (dtDoorWPInfo != null && dtDoorWPInfo.Rows.Count > 0)
                {
                DataRow dr = dtDoorWPInfo.Rows[0];
                
                #region 显示到工艺图
                DataTable dtDoor = dr["Door"] as DataTable;
                solreLiaDrawWindowCal.mdicFrameItemNCodeID.Clear();
                //临时记录显示窗扇材料信息
                foreach (DataRow dr_Door in dtDoor.Rows)
                {
                    string strName = dr_Door["WPDoorName"].ToString().TrimEnd();
                    // Only door rows whose trimmed name starts with "C" or "G" are mapped, so "C1"
                    // is kept and "M1" is skipped.
                    if (!strName.StartsWith("C") && !strName.StartsWith("G")) continue;

                    long lInvDetailID = Convert.ToInt64(dr_Door["InvoiceDetailID"]);
                    // On duplicate names the first row wins in both maps: two "C1" rows with
                    // detail IDs 10 and 11 leave "C1" mapped to 10.
                    if (!mdicDoorInvoiceDetailID.ContainsKey(strName))
                    {
                        //找到此门窗号在面板中应该显示该材料的位置，
                        mdicDoorInvoiceDetailID.Add(strName, lInvDetailID);
                    }
                    long iNCodeID = Convert.ToInt64(dr_Door["ItemNCodeID"]);
                    if (!solreLiaDrawWindowCal.mdicFrameItemNCodeID.ContainsKey(strName))
                    {
                        solreLiaDrawWindowCal.mdicFrameItemNCodeID.Add(strName, iNCodeID);
                    }
                }
                solreLiaDrawWindowCal.WindowName = dr["WindowHeaderName"].ToString().TrimEnd();

                #region 取门窗工艺
                // The casts with as give null for DBNull or non-byte values, so empty serialized
                // data reaches the control as null.
                solreLiaDrawWindowCal.WindowSerialize = dr["WindowSerialize"] as byte[];
                solreLiaDrawWindowCal.FixedCount = Convert.ToInt32(dr["FixedCount"]);
                solreLiaDrawWindowCal.ActivityCount = Convert.ToInt32(dr["ActivityCount"]);
                solreLiaDrawWindowCal.IsWPDoubleColor = Convert.ToBoolean(dr["IsWPDoubleColor"]);
                solreLiaDrawWindowCal.WPInnerColorNCodeName = dr["WPInnerColorNCodeName"].ToString().TrimEnd();
                solreLiaDrawWindowCal.WPOuterColorNCodeName = dr["WPOuterColorNCodeName"].ToString().TrimEnd();
                solreLiaDrawWindowCal.WPColorNCodeName = dr["WPColorNCodeName"].ToString().TrimEnd();
                solreLiaDrawWindowCal.IsWPDoubleGlass = Convert.ToBoolean(dr["IsWPDoubleGlass"]);
                // Glass IDs are passed as raw objects and may be DBNull; they are used below as
                // keys for the glass colour images.
                solreLiaDrawWindowCal.WPInnerGlassNCodeID = dr["WPInnerGlassNCodeID"];
                solreLiaDrawWindowCal.WPOuterGlassNCodeID = dr["WPOuterGlassNCodeID"];
                solreLiaDrawWindowCal.WPGlassNCodeID = dr["WPGlassNCodeID"];
                solreLiaDrawWindowCal.GlassDescription = dr["GlassDescription"].ToString().TrimEnd();

                solreLiaDrawWindowCal.GlassInstallType = dr["GlassInstallType"];
                // DoorInstallType is read only when the result has that column; otherwise the
                // control keeps its previous value.
                if (dr.Table.Columns.Contains("DoorInstallType"))
                {
                    solreLiaDrawWindowCal.DoorInstallType = Convert.ToInt32(dr["DoorInstallType"]);
                }
                // The fitting ID is set only when the column has a value and fzs is non-zero; in
                // every other case it is reset to null.
                if (dr["FittingItemNCodeID"] != DBNull.Value && fzs != 0)
                {
                    solreLiaDrawWindowCal.FittingItemNCodeID = dr["FittingItemNCodeID"];
                }
                else
                {
                    solreLiaDrawWindowCal.FittingItemNCodeID = null;
                }

                if (dr["GlassSpaceWidth"] != DBNull.Value)
                {
                    // The width is rounded to an integer before it becomes a decimal, so 12.5
                    // becomes 12 and 13.5 becomes 14 under banker's rounding. A DBNull width
                    // leaves the previous value in place.
                    solreLiaDrawWindowCal.GlassSpaceWidth = Convert.ToDecimal(Convert.ToInt32(dr["GlassSpaceWidth"]));
                }
                
                solreLiaDrawWindowCal.MaterialClassTypeInfo = dr["MaterialClassTypeInfo"].ToString().TrimEnd();
                solreLiaDrawWindowCal.DoorTable = dtDoor;
                solreLiaDrawWindowCal.District = dr["District"] as System.Data.DataTable;

                // An empty or DBNull spec ID leaves ItemNCodeID unchanged; when present, the
                // property setter also pushes it into the control.
                if (dr["ItemNCodeID"].ToString() != "")
                {
                    ItemNCodeID = Convert.ToInt64(dr["ItemNCodeID"]);
                }

                // Import is on only when the column text is exactly "1".
                solreLiaDrawWindowCal.UseImport = Convert.ToString(dr["UseImport"]) == "1";
                solreLiaDrawWindowCal.ImportTopView = dr["ImportTopView"] as byte[];
                solreLiaDrawWindowCal.TopViewSerialize = dr["TopViewSerialize"] as byte[];
                #endregion

                // With double glass, the inner and outer views get separate images from the inner
                // and outer glass IDs. Otherwise both views share one image built from the single
                // glass ID. Each entry is replaced if present, otherwise added.
                if (solreLiaDrawWindowCal.IsWPDoubleGlass)
                {
                    Image imgInnerGlass = (Image)StaticTSConfigOperate.ConvertToColor(1008, solreLiaDrawWindowCal.WPInnerGlassNCodeID);
                    if (solreLiaDrawWindowCal.DicGlassColorImage.ContainsKey(enDrawViewType.View_In))
                    {
                        solreLiaDrawWindowCal.DicGlassColorImage[enDrawViewType.View_In] = imgInnerGlass;
                    }
                    else
                    {
                        solreLiaDrawWindowCal.DicGlassColorImage.Add(enDrawViewType.View_In, imgInnerGlass);
                    }
                    Image imgOuterGlass = (Image)StaticTSConfigOperate.ConvertToColor(1008, solreLiaDrawWindowCal.WPOuterGlassNCodeID);
                    if (solreLiaDrawWindowCal.DicGlassColorImage.ContainsKey(enDrawViewType.View_Out))
                    {
                        solreLiaDrawWindowCal.DicGlassColorImage[enDrawViewType.View_Out] = imgOuterGlass;
                    }
                    else
                    {
                        solreLiaDrawWindowCal.DicGlassColorImage.Add(enDrawViewType.View_Out, imgOuterGlass);
                    }
                }
                else
                {
                    Image imgGlassColor = (Image)StaticTSConfigOperate.ConvertToColor(1008, solreLiaDrawWindowCal.WPGlassNCodeID);
                    if (solreLiaDrawWindowCal.DicGlassColorImage.ContainsKey(enDrawViewType.View_In))
                    {
                        solreLiaDrawWindowCal.DicGlassColorImage[enDrawViewType.View_In] = imgGlassColor;
                    }
                    else
                    {
                        solreLiaDrawWindowCal.DicGlassColorImage.Add(enDrawViewType.View_In, imgGlassColor);
                    }
                    if (solreLiaDrawWindowCal.DicGlassColorImage.ContainsKey(enDrawViewType.View_Out))
                    {
                        solreLiaDrawWindowCal.DicGlassColorImage[enDrawViewType.View_Out] = imgGlassColor;
                    }
                    else
                    {
                        solreLiaDrawWindowCal.DicGlassColorImage.Add(enDrawViewType.View_Out, imgGlassColor);
                    }
                }

                solreLiaDrawWindowCal.IsAddJoinInnerColor();
                #endregion
                }
                #region 外表面板的色块，玻璃属性设置
                solreLiaDrawWindowCal.OnDoorOuterGlassInfoChanged = new TSDoorGlassInfoChangedHandler(designControl_OnDoorGlassInfoChanged);
                solreLiaDrawWindowCal.OnOuterDoorInfoChanged = new TSDoorInfoChangedHandler(designControl_OnDoorInfoChanged);
                #endregion
                // The view is reset to the default view type before DesignWindow redraws the
                // loaded data.
                solreLiaDrawWindowCal.designControl.DrawWindow.ViewType = solreLiaDrawWindowCal.designControl.DrawWindow.DefaultViewType;
                solreLiaDrawWindowCal.DesignWindow();
            }
        }

        /// <summary>
        /// 产品规格ID
        /// </summary>
        public long ItemNCodeID
        {
            get { return fyk; }
            set
            {
                // The spec ID is stored locally and mirrored into the drawing control so both stay
                // in step.
                fyk = value;
                solreLiaDrawWindowCal.ItemNCodeID = value;
            }
        }

        /// <summary>
        /// 工艺是否是拆分型材
        /// </summary>
        public bool IsWPSplit { get { return fyl; } set { fyl = value; } }

        #endregion 外表面板 窗体属性

        #region 计算面板 窗体操作

        /// <summary>
        /// 根据选中的产品规格，取门窗计算行数据，并显示到计算面板
        /// </summary>
        /// <param name="drValue"></param>
        private void ShowDoorCalInfo(DataRow drValue)
        {
            // With no selection in gam or no compute row, fyo is reset to 0 and gal is left as it
            // was, but the parameter editors below are still cleared and rebuilt.
            DataRow row = null;
            if (gam.EditValue != null)
            {
                GetBOMDoorCalRow(Convert.ToInt64(gam.EditValue), out row);
            }
            if (row == null)
            {
                fyo = 0;
            }
            else
            {
                long lBOMDoorHeaderID = Convert.ToInt64(row["BOMDoorHeaderID"]);
                // Selecting the same BOM door header again returns here, before any parameter
                // editor is touched.
                if (fyo == lBOMDoorHeaderID)
                {
                    return;
                }
                fyo = lBOMDoorHeaderID;
                // The header ID is kept in fym as text, next to the ItemNCodeID entry checked
                // below.
                fym["BOMDoorHeaderID"] = fyo.ToString();
                ItemInfoArgs args = new ItemInfoArgs(drValue, row);
                gal.ItemInfoArgs = args;
                gal.ItemNCodeID = (object)Convert.ToInt64(gam.EditValue);
                gal.UOM = drValue["UOM"].ToString();
            }

            // Parameters are cleared and the editors rebuilt before the compute settings are
            // applied. The row settings are read only when a compute row was found.
            gao.ClearParmValue();
            gao.InitParmEditor();
            gao.IsDoorCal = true;
            if (row != null)
            {
                gao.DoorComputePriceMethod = Convert.ToInt32(row["DoorComputePriceMethod"]);
                gao.DoorPriceQtyFormula = row["DoorPriceQtyFormula"].ToString().TrimEnd();//门扇面积或周长公式
            }
            // Saved values are reloaded only when fym has no spec ID or one that differs from
            // ItemNCodeID. For example, fym holding "500" while ItemNCodeID is 500 skips the
            // reload.
            if (fym["ItemNCodeID"] == "" || Convert.ToInt64(fym["ItemNCodeID"]) != ItemNCodeID)
            {
                gao.LoadParmValue();
            }

            //设置参数编辑框的只读状态
            foreach (ITSEditor editor in gao.ParmEditorCollection)
            {
                Control ctrl = (Control)editor;
                // Only text box editors with a Tag are considered, and their Tag is read as the
                // parameter's DataRow.
                if (!(ctrl is TSTextBox) || ctrl.Tag == null) continue;

                TSTextBox txtParm = ctrl as TSTextBox;
                string strParmCode = (txtParm.Tag as DataRow)["ParmCodeContent"].ToString().TrimEnd();
                // The listed codes are always locked. Codes "1" and "2" follow fzg. Code "78" is
                // locked only when fzs is 1 and is otherwise left in its current state. Any other
                // code is not changed.
                switch (strParmCode)
                {
                    case "3":
                    case "45":
                    case "46":
                    case "53":
                    case "71":
                    case "72":
                    case "73":
                    case "74":
                    case "79":
                        txtParm.ReadOnly = true;
                        break;
                    case "1":
                    case "2":
                        txtParm.ReadOnly = fzg;
                        break;
                    case "78":
                        if (fzs == 1)
                        {
                            txtParm.ReadOnly = true;
                        }
                        break;
                }
            }
        }

        #endregion 计算面板 窗体操作

        #region 根据BOMDoorHeaderID，读取门信息，显示在工艺设计面板，临时用

        /// <summary>
        /// 根据工艺表中记录的ItemNCodeID，取出对应的门窗计算方式DataRow,显示窗扇信息
        /// </summary>
        /// <param name="itemNCodeID">产品规格ID</param>
        /// <param name="row">计算行数据</param>
        private void GetBOMDoorCalRow(long itemNCodeID, out DataRow row)
        {
            // Timing marks bracket the server lookup.
            AppendixTimeSpan("开始GetBOMDoorInfo", enActionTime.Action);
            // row stays null when the lookup finds nothing, which ShowDoorCalInfo treats as no
            // compute row.
            row = null;
            DataRowView dataRowView = GetBOMDoorInfo(itemNCodeID);
            if (dataRowView != null)
            {
                row = (System.Data.DataRow)dataRowView.Row;
            }
            AppendixTimeSpan("结束GetBOMDoorInfo", enActionTime.Action);
        }

        /// <summary>
        /// 去服务器端取得计算面板行数据
        /// </summary>
        /// <param name="itemNCodeID"></param>
        /// <returns></returns>
         private DataRowView GetBOMDoorInfo(long itemNCodeID)
         {
             DataRowView dr = null;
             //启用视图代理 和视图条件
             DataView dv = (DataView)GetViewProxy(49800, "ItemNCodeID = " + itemNCodeID);
             if (dv.Count > 0)
             {
                 dr = (DataRowView)dv[0];
             }
             return dr;
         }
        #endregion 根据BOMDoorHeaderID，读取门信息，显示在工艺设计面板，临时用

        #region 根据订单详细ID和订单门窗工艺信息ID，取得订单门窗工艺信息、门窗工艺信息、门窗行数据等

        /// <summary>
        /// 根据订单详细ID和订单门窗工艺信息ID，得到订单明细门窗信息、门窗工艺信息、门窗行数据等
        /// </summary>
        /// <param name="invoiceDetailID">订单详细ID</param>
        /// <param name="invDoorInfoID">订单门窗工艺信息ID</param>
        /// <returns></returns>
        private DataTable GetInvlinvcedetailwpdoorinfo(long invoiceDetailID, long invDoorInfoID)
        {
            int iRet = 0;
            enDataProxyError enError = enDataProxyError.None;//返回错误信息
            string strError = "";//返回错误信息原因
            int iDataSynNum = 0;//消息个数
            DataView dvRet = null;
            DataSet dsRet = null;//返回数据集，没用到

            // The request is a one-row table named "IN" carrying both IDs, with glass image
            // reading turned off.
            DataTable dtSend = new DataTable("IN");
            dtSend.Columns.Add("InvoiceDetailWPDoorInfoID", typeof(long)); 
            dtSend.Columns.Add("InvoiceDetailID", typeof(long));
            dtSend.Columns.Add("IsReadGlassImage", typeof(bool));

            DataRow dr = dtSend.NewRow();
            dr["InvoiceDetailWPDoorInfoID"] = invDoorInfoID;
            dr["InvoiceDetailID"] = invoiceDetailID;
            dr["IsReadGlassImage"] = false;
            dtSend.Rows.Add(dr);
            // AcceptChanges leaves the request row in the Unchanged state before it is sent.
            dtSend.AcceptChanges();

            // Calls service 1000147 and fills the error code, error kind and message through the
            // ref arguments; dvRet and dsRet are not read afterwards.
            DataView dv =
            ZalveZa.Data.WSSynCaller.Execute(1000147, dtSend, "", ref dvRet, ref dsRet, ref iRet, ref enError, ref strError, ref iDataSynNum);
            // Any proxy error is shown to the user, but the returned view's table is still handed
            // back to the caller.
            ShowProxyError(iRet, enError, strError);

             return ((DataView)dv).Table;
        }
        #endregion 根据订单详细ID和订单门窗工艺信息ID，取得订单门窗工艺信息、门窗工艺信息、门窗行数据等

        /// <summary>
        /// 在指定控件上绘制门窗设计图
        /// </summary>
        /// <param name="ctrl"></param>
        private void DrawDesignControl(Control ctrl)
        {
            // Drawing is delegated to the control, which renders the current design onto the given
            // control.
            solreLiaDrawWindowCal.DesignControl_Drawing(ctrl);
        }
    }
}
