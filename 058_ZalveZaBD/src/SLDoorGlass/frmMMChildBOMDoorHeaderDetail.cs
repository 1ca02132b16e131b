/*
 * Loads, saves and deletes the detail rows of one child BOM door header that belongs to a
 * material. On load, Config_Load builds a query object keyed by the header ID, and its open
 * handler supplies a result adapter bound to the grid; gbGYLL fills three labels from a parameter
 * view. Saving first creates the header through a stored procedure when the ID is still 0, copies
 * the new ID into the query and the result adapter, then runs the query's save action and a second
 * procedure on that ID. Deleting runs another procedure and closes the page. The header ID field
 * is the shared state: every handler reads it, and save and delete change it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.BD.Adapter;
using ZalveZa.BD.Presentation;
using ZalveZa.Helper;
using ZalveZa.Presentation;

namespace ZalveZa.BD.SLDoorGlass
{
    public partial class frmMMChildBOMDoorHeaderDetail : ZalveZa.UIBase.UIPageBase
    {
        /// <summary>
        /// Zero means no header exists yet; btnSave_Click and btnDel_Click branch on this value.
        /// </summary>
        private long lChildBOMDoorHeaderID = 0;
        public long ChildBOMDoorHeaderID
        {
            get
            {
                return lChildBOMDoorHeaderID;
            }
            set
            {
                lChildBOMDoorHeaderID = value;
            }
        }
        /// <summary>
        /// Used only when btnSave_Click creates a new header.
        /// </summary>
        long lMaterialID = 0;

        /// <summary>
        /// Both IDs are stored after InitializeComponent, and Config_Load reads the header ID only
        /// at load time, so a caller can still change it through ChildBOMDoorHeaderID before the
        /// page loads.
        /// </summary>
        public frmMMChildBOMDoorHeaderDetail(long lMaterialID, long lChildBOMDoorHeaderID)
        {
            InitializeComponent();
            this.btnSave.Click += new EventHandler(btnSave_Click);
            this.btnDel.Click += new EventHandler(btnDel_Click);
            this.btnClose.Click += new EventHandler(btnClose_Click);
            this.lChildBOMDoorHeaderID = lChildBOMDoorHeaderID;
            this.lMaterialID = lMaterialID;
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Config_Load creates pqFormula, which the save handler uses; gbGYLL only fills the
            // labels and does not depend on it.
            Config_Load();
            gbGYLL();
        }
        private void Config_Load()
        {
            StringDict sdQueryParams = new StringDict();
            sdQueryParams.Add("_BizObjID", "11069");
            sdQueryParams.Add("ChildBOMDoorHeaderID", lChildBOMDoorHeaderID.ToString());
            // The query is keyed by the header ID as it is at load, which is "0" for a new header;
            // btnSave_Click later updates pqFormula.ChildBOMDoorHeaderID once the header exists.
            pqFormula = new MMChildBOMDoorHeaderDetail_Query(sdQueryParams, this.Controls);
            pqFormula.UIOpenResult += new UIOpenResultEventHandler(pqFormula_UIOpenResult);

            if (Settings.AllowDevConfig)
            {
                pqFormula.CreateDevConfigMenu(new System.Windows.Forms.Control[] { grdBOMDoorHeaderDetail });
            }
            // The open-result handler is attached before OpenByConfig, so it is in place when the
            // result adapter is requested.
            pqFormula.OpenByConfig();
        }
        private void pqFormula_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                // The adapter wraps the grid and carries the same header ID; btnSave_Click keeps
                // that ID in step with the field.
                Result = new MMChildBOMDoorHeaderDetail_Result(grdBOMDoorHeaderDetail);
                Result.ChildBOMDoorHeaderID = lChildBOMDoorHeaderID;
                e.ResultAdapter = Result;
            }
            catch (Exception newE)
            {
                WinFunction.DealWithError(newE);
            }
        }
        public override void PreShowPage()
        {
            base.PreShowPage();
            OnPageReady(new UIReadyEventArgs());
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dtParam = new DataTable();
                DataRow drParam;
                System.Data.DataView dv = null;
                DataSet ds = null;
                // For a new header, a one-row table with only MaterialID filled is sent to
                // procedure 1106900. The new ID is read from the first returned row's
                // "@ChildBOMDoorHeaderID" column. If that value is DBNull, the field stays 0.
                if (lChildBOMDoorHeaderID==0)//保存
                {
                    //子母间的BOM物料信息--保存
                    dtParam.Columns.Add("ChildBOMDoorHeaderID", typeof(long));
                    dtParam.Columns.Add("ChildBOMDoorHeaderName", typeof(string));
                    //物料信息ID
                    dtParam.Columns.Add("MaterialID", typeof(long));
                    drParam = dtParam.NewRow();
                    dtParam.Rows.Add(drParam);
                    drParam["MaterialID"] = lMaterialID;
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1106900, dtParam, ref dv, ref ds);
                    if (ds.Tables.Count > 0 && ds.Tables[0].Rows[0]["@ChildBOMDoorHeaderID"] != DBNull.Value)//保存成功
                    {
                        lChildBOMDoorHeaderID = Convert.ToInt64(ds.Tables[0].Rows[0]["@ChildBOMDoorHeaderID"]);
                        pqFormula.ChildBOMDoorHeaderID = lChildBOMDoorHeaderID;
                        Result.ChildBOMDoorHeaderID = lChildBOMDoorHeaderID;
                    }
                }
                // Detail rows are saved through the query's "btnSave" action once the header ID is
                // known, and then procedure 1001602 is called with that ID. The single success
                // message covers both steps.
                pqFormula.PerformAction("btnSave");//明细保存
                dtParam = new DataTable();
                dtParam.Columns.Add("ChildBOMDoorHeaderID", typeof(long));
                drParam = dtParam.NewRow();
                drParam["ChildBOMDoorHeaderID"] = lChildBOMDoorHeaderID;
                dtParam.Rows.Add(drParam);
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001602, dtParam, ref dv, ref ds);
                WinFunction.ShowNormalMessage("保存并校验计算成功");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        void btnCheck_Click(object sender, EventArgs e)
        {
            try
            {
                // The full save already calls procedure 1001602 once, and this handler then calls
                // it a second time with the same ID.
                btnSave_Click(sender, e);
                DataTable dtParam = new DataTable();
                DataRow drParam;
                System.Data.DataView dv = null;
                DataSet ds = null;
                dtParam.Columns.Add("ChildBOMDoorHeaderID", typeof(long));
                drParam = dtParam.NewRow();
                drParam["ChildBOMDoorHeaderID"] = lChildBOMDoorHeaderID;
                dtParam.Rows.Add(drParam);
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001602, dtParam, ref dv, ref ds);
                WinFunction.ShowNormalMessage("校验计算成功");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        void btnDel_Click(object sender, EventArgs e)
        {
            try
            {
                // An unsaved header (ID 0) has nothing to delete, so the handler returns without
                // asking the user.
                if (lChildBOMDoorHeaderID != 0)
                {

                }
                else
                {
                    return;
                }
                DataTable dtParam = new DataTable();
                DataRow drParam;
                System.Data.DataView dv = null;
                DataSet ds = null;
                dtParam.Columns.Add("ChildBOMDoorHeaderID", typeof(long));
                // If the user declines, the handler returns before procedure 1106902 runs, and the
                // half-built table is discarded.
                if (WinFunction.ShowConfirmMessage("是否确认删除该关联BOM物料") != DialogResult.Yes)
                {
                    return;
                }

                drParam = dtParam.NewRow();
                drParam["ChildBOMDoorHeaderID"] = lChildBOMDoorHeaderID;
                dtParam.Rows.Add(drParam);
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1106902, dtParam, ref dv, ref ds);
                // After the page closes, ChildBOMDoorHeaderID reads 0, which tells a caller that
                // inspects the page that the header was removed.
                lChildBOMDoorHeaderID = 0;
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Reads the ParmCodeContent and BOMParmCode columns from view 34900 with an empty filter.
        /// For each of the codes '161', '162' and '3', the label shows its prefix followed by the
        /// first matching BOMParmCode, or is cleared when no row matches. TrimEnd with an empty
        /// char array strips trailing white space.
        /// </summary>
        private void gbGYLL()
        {
            DataTable dt;
            dt = (DataTable)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(34900, "ParmCodeContent,BOMParmCode", "").ToTable();
            if (dt.Select("ParmCodeContent='161'").Length > 0)
            {
                lblL.Text = "原料长:" + dt.Select("ParmCodeContent='161'")[0]["BOMParmCode"].ToString().TrimEnd(new char[] { } );
            }
            else
            {
                lblL.Text = "";
            }
            if (dt.Select("ParmCodeContent='162'").Length > 0)
            {
                lblW.Text = "原料宽:" + dt.Select("ParmCodeContent='162'")[0]["BOMParmCode"].ToString().TrimEnd(new char[] { } );
            }
            else
            {
                lblW.Text = "";
            }
            if (dt.Select("ParmCodeContent='3'").Length > 0)
            {
                lblY.Text = "颜色:" + dt.Select("ParmCodeContent='3'")[0]["BOMParmCode"].ToString().TrimEnd(new char[] { } );
            }
            else
            {
                lblY.Text = "";
            }           
        } 
    }
}
