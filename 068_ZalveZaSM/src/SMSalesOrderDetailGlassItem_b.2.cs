/*
 * Loads and maintains the glass-item detail page of a sales order. In add status it reads
 * invoice-detail and door rows from cached views keyed by the page parameters, and a product-code
 * prompt later replaces that state from the chosen row. Picking a structure, either from the
 * structure-graphics selection dialog or from the drawing dialog, fills the shared cell, stick and
 * note tables (gtk, gtl, gtm) and three byte lists. DrawPicture then renders those tables into
 * gve, rebuilds the part-code grid gvi and regenerates one gvk row per cell. ClearControlValues
 * resets this shared state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.PageCommon;
using ZalveZa.SLDBAction;
using ZalveZa.SM.Controls;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.SM
{
    public partial class SMSalesOrderDetailGlassItem_b : UIPageBase
    {
        /// <summary>
        /// 新增状态下初始化控件数据
        /// </summary>
        private void InitControlValues()
        {
            // Only add status initializes anything; in any other page status the controls keep
            // what they already hold.
            if (this.gtw["_PageStatus"] != "_Add")
            {
                return;
            }

            // gux is made read-only before any early return, so it stays read-only even when no
            // invoice detail row is found.
            this.gux.ReadOnly = true;
            // These four ids are read from gtw before the lookups, so they are set even when the
            // invoice detail view turns out empty.
            this.gtx = Convert.ToInt64(this.gtw["_PKeyValue"]);
            this.gty = Convert.ToInt64(this.gtw["_ParentPKeyValue"]);
            this.gtu = Convert.ToInt64(this.gtw["BOMDoorHeaderID"]);
            this.gtv = Convert.ToInt64(this.gtw["BOMHeaderID"]);
            long lItemNCodeID = Convert.ToInt64(this.gtw["ItemNCodeID"]);

            // Both views are filtered by the ids just read; an empty invoice detail view ends the
            // method at the next check, leaving gua, gvb and the later fields unchanged.
            DataView dvInvoiceDetail = (DataView)GetCacheInfo(80400, "InvoiceDetailID=" + this.gtx);
            DataView dvDoorInfo = (DataView)GetCacheInfo(1001600, "BOMDoorHeaderID=" + this.gtu);
            if (dvInvoiceDetail.Count <= 0)
            {
                return;
            }

            this.gua = lItemNCodeID;
            this.gvb.Value = lItemNCodeID;
            this.gux.Value = dvInvoiceDetail[0]["CustomBrand"].ToString().Trim();

            // A DBNull FactorySeriesID becomes 0; ucFactorySeries_AfterValueChanged and
            // ucBOM_add_Click treat gtt of 0 as no series chosen and stop with an error message.
            this.gtt = Convert.ToInt64(dvDoorInfo[0]["FactorySeriesID"] == DBNull.Value ? (object)0 : dvDoorInfo[0]["FactorySeriesID"]);
            // Blank LockShowType text maps to 0; any other text goes through Convert.ToInt32. A
            // gud above 0 makes SetParmCode append lock-note part codes.
            this.gud = dvDoorInfo[0]["LockShowType"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dvDoorInfo[0]["LockShowType"]);
            this.gts = dvInvoiceDetail[0]["BOMDoorStructHeaderID"] == DBNull.Value ? 0L : Convert.ToInt64(dvInvoiceDetail[0]["BOMDoorStructHeaderID"]);
            SetControlSourceValue(this.gtx);

            this.gtz = Convert.ToBoolean(dvDoorInfo[0]["IsFrameContainWood"]);
            // ProjectID and DoorFanQty fall back to 0 when null, the same reads PromptReturn
            // makes, so both entry points leave these fields in the same form.
            this.guf = dvDoorInfo[0]["ProjectID"] != DBNull.Value ? Convert.ToInt64(dvDoorInfo[0]["ProjectID"]) : 0L;
            this.gug = dvDoorInfo[0]["DoorFanQty"] != DBNull.Value ? Convert.ToInt32(dvDoorInfo[0]["DoorFanQty"]) : 0;
            this.guh = dvDoorInfo[0]["ItemPropertyFullName"].ToString();

            // gvl receives the door header id and the BOM header table; ClearControlValues later
            // empties it through ClearParms.
            this.gvl.SetBOMDoorHeaderID(this.gtu);
            DataView dvBOMHeader = (DataView)GetCacheInfo(55201, "BOMHeaderID=" + this.gtv);
            this.gvl.SetBOMHeaderInfo(dvBOMHeader.Table);

            // guv is given the invoice detail and door rows first, and its value is set last.
            ItemInfoArgs itemInfoArgs = new ItemInfoArgs(dvInvoiceDetail[0].Row, dvDoorInfo[0].Row);
            this.guv.SetItemInfo(itemInfoArgs);
            this.guv.SetInvoiceDetailInfo(dvInvoiceDetail[0].Row);
            this.guv.Value = lItemNCodeID;
        }

        /// <summary>
        /// 清除控件数据
        /// </summary>
        private void ClearControlValues()
        {
            // The cell, stick and note tables become null and must be refilled by a structure
            // choice before DrawPicture reads them. The three byte lists are replaced with new
            // empty lists.
            this.gvb.Value = null;
            this.gvl.ClearParms();
            this.gve.SizeMode = PictureBoxSizeMode.Zoom;
            this.gve.BackColor = Color.White;
            this.gtu = 0L;
            this.gty = 0L;
            this.gtx = 0L;
            this.gth = 0;
            this.gtk = null;
            this.gtl = null;
            this.gtm = null;
            this.gtn = new List<byte[]>();
            this.gto = new List<byte[]>();
            this.gtp = new List<byte[]>();
            this.gtq = false;
            this.gtr = false;
            this.gts = 0L;
            this.gtt = 0L;
            ((TSDataGridView)this.gvk).DeleteAllRows();
            this.gvi.Rows.Clear();
        }

        /// <param name="e"></param>
        /// <param name="o"></param>
        private void PromptReturn(object e, PromptReturnArgs o)
        {
            try
            {
                // The returned DataRow is kept in gub; DrawPicture later reads its
                // IsActivityConvert, IsFixedConvert and IsContainShaShan columns for every cell
                // row it creates.
                gub = (DataRow)o.ReturnValue;
                gtr = Convert.ToBoolean(gub["IsActivityConvert"]);
                gtq = Convert.ToBoolean(gub["IsFixedConvert"]);
                // A null FactorySeriesID becomes 0, the same rule as in InitControlValues.
                this.gtt = Convert.ToInt64(gub["FactorySeriesID"] == DBNull.Value ? (object)0 : gub["FactorySeriesID"]);
                gud = gub["LockShowType"].ToString().Trim() == "" ? 0 : Convert.ToInt32(gub["LockShowType"]);
                gtz = Convert.ToBoolean(gub["IsFrameContainWood"]);
                gua = Convert.ToInt64(gub["ItemNCodeID"]);
                guf = gub["ProjectID"] != DBNull.Value ? Convert.ToInt64(gub["ProjectID"]) : 0;
                gug = gub["DoorFanQty"] != DBNull.Value ? Convert.ToInt32(gub["DoorFanQty"]) : 0;
                guh = gub["ItemPropertyFullName"].ToString();

                // The picked row itself is passed on, so the UOM that SetControlSourceValue
                // assigns comes from this row.
                SetControlSourceValue((DataRow)o.ReturnValue);
            }
            catch (Exception err)
            {
                // Fields assigned before a failing conversion keep their new values; only the
                // fields after it are skipped.
                this.HandleException(err);
            }
        }

        /// <param name="e"></param>
        /// <param name="o"></param>
        private void PromptParmsNeed(object e, PromptParmsNeedArgs o)
        {
            try
            {
                // Each key is overwritten if present and added otherwise, so the prompt always
                // receives NCodeClassID 3, TreeType 3, ItemType 30 and the WPFactorySeriesID null
                // criterion, whatever KeyNVS held before.
                if (o.KeyNVS.ContainsKey("NCodeClassID"))
                {
                    o.KeyNVS["NCodeClassID"] = "3";
                }
                else
                {
                    o.KeyNVS.Add("NCodeClassID", "3");
                }

                if (o.KeyNVS.ContainsKey("TreeType"))
                {
                    o.KeyNVS["TreeType"] = "3";
                }
                else
                {
                    o.KeyNVS.Add("TreeType", "3");
                }

                if (o.KeyNVS.ContainsKey("ItemType"))
                {
                    o.KeyNVS["ItemType"] = "30";
                }
                else
                {
                    o.KeyNVS.Add("ItemType", "30");
                }

                if (o.KeyNVS.ContainsKey("CustomerCriteria"))
                {
                    o.KeyNVS["CustomerCriteria"] = "WPFactorySeriesID is null";
                }
                else
                {
                    o.KeyNVS.Add("CustomerCriteria", "WPFactorySeriesID is null");
                }
            }
            catch (Exception err)
            {
                this.HandleException(err);
            }
        }

        /// <param name="e"></param>
        /// <param name="o"></param>
        private void PromptBizObjCreated(object e, PromptBizObjCreatedArgs o)
        {
            try
            {
                // The same ItemType 30 and WPFactorySeriesID null conditions are applied to the
                // prompt's business object, matching the criteria set in PromptParmsNeed.
                WhereClip_DataSourceRelationCustomArgToBizObject(o, "ItemType in (30) and WPFactorySeriesID is null");
            }
            catch (Exception err)
            {
                this.HandleException(err);
            }
        }


        /// <summary> 
        /// 设置源数据
        /// </summary>
        /// <param name="itemNCodeRow"></param>
        void SetControlSourceValue(DataRow itemNCodeRow)
        {
            DataRow rwDoorInfo = null;
            // With gvb empty, or with no door row for its code, the else branch resets gtu to 0
            // and gvl is given 0.
            if (this.gvb.Value != null)
            {
                GetDoorInfoRow(Convert.ToInt64(this.gvb.Value), out rwDoorInfo);
            }

            if (rwDoorInfo != null)
            {
                long lBOMDoorHeaderID = Convert.ToInt64(rwDoorInfo["BOMDoorHeaderID"]);
                // An unchanged door header returns early, so guv and gvl are not touched; for
                // example, picking another code that maps to the same BOMDoorHeaderID leaves guv's
                // item info and UOM as they were.
                if (this.gtu == lBOMDoorHeaderID)
                {
                    return;
                }
                this.gtu = lBOMDoorHeaderID;

                ItemInfoArgs itemInfoArgs = new ItemInfoArgs(itemNCodeRow, rwDoorInfo);
                this.guv.SetItemInfo(itemInfoArgs);
                // guv's value is taken from gvb, not from itemNCodeRow.
                this.guv.Value = Convert.ToInt64(this.gvb.Value);
                //按明细设置单位
                this.guv.SetUOM(itemNCodeRow["UOM"].ToString());
            }
            else
            {
                this.gtu = 0L;
            }
            this.gvl.SetBOMDoorHeaderID(this.gtu);
        }

        /// <summary>
        /// 取产品编码对应的门信息行
        /// </summary>
        private void GetDoorInfoRow(long lItemNCodeID, out DataRow rwDoorInfo)
        {
            // rwDoorInfo stays null when GetDoorInfo finds nothing, which SetControlSourceValue
            // tests for.
            rwDoorInfo = null;
            DataRowView drvDoorInfo = GetDoorInfo(lItemNCodeID);
            if (drvDoorInfo != null)
            {
                rwDoorInfo = drvDoorInfo.Row;
            }
        }

        /// <summary>
        /// 取产品编码对应的门信息
        /// </summary>
        private DataRowView GetDoorInfo(long lItemNCodeID)
        {
            DataRowView drvDoorInfo = null;
            // Only the first matching row is used when several share the code; an empty view
            // returns null.
            DataView dvDoorInfo = (DataView)GetCacheInfo(49800, "ItemNCodeID = " + lItemNCodeID);
            if (dvDoorInfo.Count > 0)
            {
                drvDoorInfo = dvDoorInfo[0];
            }
            return drvDoorInfo;
        }

        /// <param name="e"></param>
        /// <param name="o"></param>
        private void ucFactorySeries_AfterValueChanged(object e, EventArgs o)
        {
            long lDoorHeaderID = 0;
            try
            {
                // A gtt of 0 means no factory series; the error is shown and no dialog opens.
                if (this.gtt == 0)
                {
                    MessageErr("请选择产品系列！");
                    return;
                }

                // The id derived from gtu is passed to the selection form inside its parameter
                // string.
                lDoorHeaderID = GetDoorStructSeriesID(this.gtu);

                //检索满足条件的构料结构图形
                FrmGlassDoorCoreStructGraphics structGraph = new FrmGlassDoorCoreStructGraphics("44011?DisplayDoorStructSeriesID=" + lDoorHeaderID.ToString()); //门构料结构图形(选择界面)
                // The handler is attached before the modal ShowDialog, and the form is disposed
                // once ShowDialog returns.
                structGraph.PromptReturn += new PromptReturnEventHandler(structGraph_PromptReturn);
                structGraph.ShowDialog();
                structGraph.Dispose();
            }
            catch (Exception err)
            {
                HandleException(err);
            }
        }

        private void structGraph_PromptReturn(object sender, PromptReturnArgs e)
        {
            try
            {
                List<string> lstParmCode = new List<string>();
                DataRow rw = (DataRow)e.ReturnValue;

                gts = Convert.ToInt64(rw["BOMDoorStructHeaderID"]);

                // RelateParmCode is split on commas, so "P1,P2" gives two part codes; an empty
                // value gives one empty string, which still becomes a row in gvi.
                string[] sParmCodeArray = rw["RelateParmCode"].ToString().Split(',');
                lstParmCode.InsertRange(0, sParmCodeArray);

                // A one-row table carrying only the header id is the input to the stored
                // procedure; the three table columns are left empty.
                DataTable dt = new DataTable();
                dt.Columns.Add("BOMDoorStructHeaderID", typeof(long));
                dt.Columns.Add("DTStructCell", typeof(DataTable));
                dt.Columns.Add("DTStructStick", typeof(DataTable));
                dt.Columns.Add("DTStructNote", typeof(DataTable));

                DataRow rwHeaderInfo = dt.NewRow();
                rwHeaderInfo["BOMDoorStructHeaderID"] = gts;
                dt.Rows.Add(rwHeaderInfo);
                dt.AcceptChanges();
                DataView dvResult = null;
                DataSet ds = null;
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1101408, dt, ref dvResult, ref ds);
                // The output tables come from the first result row's @-prefixed columns; when no
                // row is returned, gtk, gtl and gtm keep their previous values.
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    gtk = ds.Tables[0].Rows[0]["@DTStructCell"] as DataTable;
                    gtl = ds.Tables[0].Rows[0]["@DTStructStick"] as DataTable;
                    gtm = ds.Tables[0].Rows[0]["@DTStructNote"] as DataTable;
                }

                DataView dv_structSerial = (DataView)GetCacheInfo(1026400, "BOMDoorStructHeaderID=" + gts);
                // The lists are recreated so blobs from an earlier structure don't accumulate.
                // StructInfoType 0 goes to gtn, 1 to gtp and 2 to gto; any other type is ignored.
                gtn = new List<byte[]>();
                gtp = new List<byte[]>();
                gto = new List<byte[]>();

                foreach (DataRowView drvStructInfo in dv_structSerial)
                {
                    int iStructInfoType = Convert.ToInt32(drvStructInfo["StructInfoType"]);
                    switch (iStructInfoType)
                    {
                        case 0:
                            gtn.Add((byte[])drvStructInfo["StructInfo"]);
                            break;
                        case 1:
                            gtp.Add((byte[])drvStructInfo["StructInfo"]);
                            break;
                        case 2:
                            gto.Add((byte[])drvStructInfo["StructInfo"]);
                            break;
                    }
                }

                // The picture and the grids are rebuilt before SetPicByCondition runs.
                DrawPicture(lstParmCode);

                SetPicByCondition();
            }
            catch (Exception err)
            {
                HandleException(err);
            }
        }

        private void ucBOM_add_Click(object e, EventArgs o)
        {
            long lDoorStructSeriesID = 0;
            try
            {
                if (this.gtt == 0)
                {
                    MessageErr("请选择产品系列！");
                    return;
                }
                else
                {
                    lDoorStructSeriesID = GetDoorStructSeriesID(this.gtu);
                }
                //构料结构添加按钮
                if (this.gtf != null)
                {
                    // The previous drawing form is unsubscribed and disposed before a new one is
                    // created, so each form instance carries one handler.
                    this.gtf.DWDoorFinishOperat -= gDrawDoorStuctImage_DWDoorFinishOperat;
                    this.gtf.Dispose();
                }
                this.gtf = new frmDrawDoorStuctImage(lDoorStructSeriesID);
                this.gtf.DWDoorFinishOperat += gDrawDoorStuctImage_DWDoorFinishOperat;
                // The form stays in gtf after the dialog closes and is only disposed on the next
                // click.
                this.gtf.ShowDialog();

            }
            catch (Exception err)
            {
                HandleException(err);
            }
        }


        void gDrawDoorStuctImage_DWDoorFinishOperat(IArgs.TSBOMDoorStructHeaderInfoArgs args)
        {
            try
            {
                // gtg is created on first use, and the lock show type is copied from gud each
                // time.
                if (this.gtg == null)
                {
                    this.gtg = new CommonFunction();
                }

                this.gtg.miLockShowType = this.gud;
                this.gtk = args.DTCell;
                this.gtl = args.DTStick;
                this.gtm = args.DTNote;
                // Note blobs go to gto and stick blobs to gtp, the same mapping
                // structGraph_PromptReturn uses for types 2 and 1.
                this.gtn = args.LstCellSerial;
                this.gto = args.LstNoteSerial;
                this.gtp = args.LstStickSerial;
                // gts is set to 0 here, whereas the selection path stores the chosen
                // BOMDoorStructHeaderID.
                this.gts = 0;

                this.DrawPicture(args.LstParmCode);

            }
            catch (Exception err)
            {
                HandleException(err);
            }
        }

        /// <summary>
        /// 子项内容重绘
        /// </summary>
        /// <param name="lstParmCode">部件号列表</param>
        private void DrawPicture(List<string> lstParmCode)
        {
            if (this.gtg == null)
            {
                this.gtg = new CommonFunction();
            }
            this.gtg.miLockShowType = this.gud;
            // The stick, cell and note views are drawn into gve, so gtk, gtl and gtm must be
            // non-null at this point.
            this.gtg.DrawPicture(this.gtl.DefaultView, this.gtk.DefaultView, this.gtm.DefaultView, this.gve);
            var oDwView = ((TSDataGridView)this.gvk).DataSource;
            // SetParmCode reads gtg.mdicLockNote when gud is above 0, so it needs the gtg ensured
            // above.
            this.SetParmCode(lstParmCode);

            ((TSDataGridView)this.gvk).DeleteAllRows();
            ((TSDataGridView)this.gvk).DataSource.Table.Rows.Clear();
            // The parameter panel is reset with an empty dictionary once the previous cell rows
            // are gone.
            this.SetParmPanelValues(new Dictionary<string, string>());
            ((TSDataGridView)this.gvk).DeleteAllRows();
            // One new row per cell in gtk is added to this view's table, copying the shape index
            // name and UnitProgramID.
            var dvCell = ((TSDataGridView)this.gvk).DataSource;
            //自动增加扇
            foreach (DataRowView drView in gtk.DefaultView)
            {
                var dr = dvCell.Table.NewRow();
                dr["BOMDoorShapeIndexName"] = drView["BOMDoorShapeIndexName"];

                if (gub != null)
                {
                    // A cell whose name contains "A", such as "A2", takes the activity-convert and
                    // ShaShan flags from gub; other cells take the fixed-convert flag. When gub is
                    // null, neither column is set.
                    if (drView["BOMDoorShapeIndexName"].ToString().Contains("A"))
                    {
                        dr["IsContainConvert"] = gub["IsActivityConvert"];
                        dr["IsContainsShaShan"] = gub["IsContainShaShan"];
                    }
                    else
                    {
                        dr["IsContainConvert"] = gub["IsFixedConvert"];
                    }
                }

                // Each generated cell row starts with a quantity of 1.
                dr["PureQty"] = 1;
                dr["UnitProgramID"] = drView["UnitProgramID"];
                dvCell.Table.Rows.Add(dr);
            }
            // Rows with an empty shape index name are hidden by the filter but remain in the
            // table.
            dvCell.RowFilter = "BOMDoorShapeIndexName<>''";
        }

        /// <summary>
        /// 设置部件号
        /// </summary>
        /// <param name="lstParmCode"></param>
        private void SetParmCode(List<string> lstParmCode)
        {
            // The grid is rebuilt on every call, with an empty second cell per code. When gud is
            // above 0, the lock-note keys follow the related part codes.
            this.gvi.Rows.Clear();
            foreach (string sParmCode in lstParmCode)
            {
                gvi.Rows.Add(new object[] {
                    sParmCode,""});
            }

            if (this.gud > 0)
            {
                foreach (string sParmCode in this.gtg.mdicLockNote.Keys)
                {
                    gvi.Rows.Add(new object[] {
                    sParmCode,""});
                }
            }
        }
    }
}
