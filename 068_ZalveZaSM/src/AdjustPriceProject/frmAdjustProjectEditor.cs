/*
 * Edits a price adjustment bill. InitAdjustPriceBillParam builds the bill's dataset from the
 * project's factor data, adding a default condition row when the project has none. Save and New
 * both write dsWork in two backend calls, a bill insert and then a BOM insert. Between the two
 * calls, the local row ids in dsWork and in its header table are replaced with the ids returned by
 * the first call. DataMode is the value the manager page reads to decide its reaction.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

using CYSAREX.Data;
using ZalveZa.IUI;

using ZalveZa.UIBase;
using ZalveZa.UIControl;

using ZalveZa.SM.Presentation;
using ZalveZa.SM.Adapter;

using ZalveZa.Presentation;

namespace ZalveZa.SM.AdjustPriceProject
{
    public partial class frmAdjustProjectEditor : ZalveZa.UIBase.UIShow
    {
        /// <summary>
        /// Read by the manager's ExcuteAction when this form is passed as sender; the value CLOSE
        /// makes the manager page close.
        /// </summary>
        public string DataMode = "";
        public bool IsEdit = false;
        
        MMAdjustPriceBillParm_Query queryAdjParm      = new MMAdjustPriceBillParm_Query();
        MMAdjustPriceBOMDoorFormula_Query queryFormula = new MMAdjustPriceBOMDoorFormula_Query();
        MMAdjustPriceItem_Query queryAdjItem          = new MMAdjustPriceItem_Query();
        MMAdjustPriceItem_Query queryMaterialCost     = new MMAdjustPriceItem_Query();

        #region 初始化参数
        /// <summary>
        /// 调价分析单参数
        /// </summary>
        public DataSet InitAdjustPriceBillParam()
        {
            // Table 1 of the factor set holds the project condition rows.
            DataSet ds = GetAllFactor();
            DataTable dtProjectCondition = ds.Tables[1];
            if (dtProjectCondition.Rows.Count == 0)
            {
                // When there is no condition row, a default row is built. Its KeyValue is a
                // semicolon-joined list of Key=Value pairs, such as
                // Client=X;ClientFullName=X;Code=...;BackDoor=0, with no trailing separator.
                // Client and ClientFullName both take tbtEditClient's text, Kind defaults to N,
                // and the remaining flags default to 0.
                DataRow drNew = dtProjectCondition.NewRow();
                StringBuilder strKeyValue = new StringBuilder();
                strKeyValue.Append("Client=" + tbtEditClient.Text + ";");
                strKeyValue.Append("ClientFullName=" + tbtEditClient.Text + ";");
                strKeyValue.Append("Code=" + strCode + ";");
                strKeyValue.Append("Name=" + txtEditName.Text + ";");
                strKeyValue.Append("Kind=" + "N" + ";");
                strKeyValue.Append("FactPrice=" + "0" + ";");
                strKeyValue.Append("PriceMode=" + "0" + ";");
                strKeyValue.Append("State=" + "0" + ";");
                strKeyValue.Append("QuoteControl=" + "0" + ";");
                strKeyValue.Append("ParentID=" + "0" + ";");
                strKeyValue.Append("EngCategory=" + "0" + ";");
                strKeyValue.Append("OuterWall=" + "0" + ";");
                strKeyValue.Append("InnerWall=" + "0" + ";");
                strKeyValue.Append("BackDoor=" + "0");
                drNew["KeyValue"] = strKeyValue.ToString();

                // The row is added to the table inside ds, so the factor set itself now carries
                // it.
                dtProjectCondition.Rows.Add(drNew);
            }

            // The cost bill dataset is built from the single condition table, whether that table
            // was read as is or just defaulted.
            DataSet dsNew = GenerateCostBillDS(dtProjectCondition, iOpen);

            return dsNew;
        }
        #endregion


        #region 保存处理
        MMAdjustPriceBillParm_Result resultAdjParm = new MMAdjustPriceBillParm_Result();
        MMAdjustPriceItem_Result resultAdjItem     = new MMAdjustPriceItem_Result();
        public string Save()
        {
            // Prepares dsWork before the first backend call; New skips this step.
            ZalveZa.Helper.WinFunction.DealWithDataBeforeSave(this.dsWork);
            LocalViewResult lResult = ZalveZa.Helper.WinFunction.UpdateForBE("MM301Project_W_InsertAdjustPriceBill", dsWork);
            if (base.ParseLViewResult(lResult))
            {
                DataTable dtHeader = new DataTable();
                DataTable dtTable  = lResult.IResult.ReturnDataSet.Tables[0];

                // For every work row, the header table is taken from the first row of table 0, not
                // from drWork's own Step2ManyHeaderTable cell.
                foreach (DataRow drWork in dsWork.Tables[0].Rows)
                {
                    dtHeader = (DataTable)drWork.Table.Rows[0]["Step2ManyHeaderTable"];
                    bool blChange = false;
                    foreach (DataRow drTable in dtTable.Rows)
                    {                        
                        // Ids are compared as decimals, so both columns must hold non-null numeric
                        // values or Convert throws. Example: a work row with AutoRowGuid 7 matches
                        // a result row with DetailAutoRowGuid 7 and AutoRowGuid 5001. The work row
                        // becomes 5001, and each header row whose id equals that result row's
                        // HeaderAutoRowGuid gets AutoRowGuid 5001 and FID 5001.
                        if (Convert.ToDecimal(drWork["AutoRowGuid"]) == Convert.ToDecimal(drTable["DetailAutoRowGuid"]))
                        {
                            blChange = true;
                            drWork["AutoRowGuid"] = drTable["AutoRowGuid"];
                            drWork["BillCode"] = drTable["BillCode"];
                            foreach (DataRow drHeader in dtHeader.Rows)
                            {                               
                                if (Convert.ToDecimal(drHeader["AutoRowGuid"]) == Convert.ToDecimal(drTable["HeaderAutoRowGuid"]))
                                {
                                    drHeader["AutoRowGuid"] = drTable["AutoRowGuid"];                                   
                                    drHeader["FID"] = drTable["AutoRowGuid"];
                                }
                            }
                        }
                        
                    }
                    // The header table is written back only into work rows that matched a result
                    // row.
                    if (blChange == true)
                    {
                        drWork["Step2ManyHeaderTable"] = dtHeader;
                    }
                }
                dtHeader = (DataTable)dsWork.Tables[0].Rows[0]["Step2ManyHeaderTable"];

                // The BOM insert runs only after the remap, so it sends the ids assigned by the
                // first insert.
                LocalViewResult lResultk = ZalveZa.Helper.WinFunction.UpdateForBE("MM301Project_W_InsertAdjustPriceBillBOM", dsWork);
                if (base.ParseLViewResult(lResultk))
                {
                    DataTable dtk1 = lResultk.IResult.ReturnDataSet.Tables[1];

                    string strBillCode = dtHeader.Rows[0]["BillCode"].ToString();
                    string strBillType = dtHeader.Rows[0]["BillType"].ToString();
                    string strBillDate = dtHeader.Rows[0]["BillDate"].ToString();
                    // The key joins the first header row's code, type and date with single spaces;
                    // null is returned when either backend call fails.
                    string strBillKey = strBillCode + " " + strBillType + " " + strBillDate;

                    return strBillKey;
                }
            }
            return null;
        }
        #endregion

        #region 新增处理
        public void New()
        {
            // Performs the same two-step insert and id remap as Save, but without the pre-save
            // preparation and without copying BillCode back into the work rows.
            LocalViewResult lResult = ZalveZa.Helper.WinFunction.UpdateForBE("MM301Project_W_InsertAdjustPriceBill", this.dsWork);
            if (base.ParseLViewResult(lResult))
            {
                DataTable dtHeader = new DataTable();
                DataTable dtTable  = lResult.IResult.ReturnDataSet.Tables[0];

                foreach (DataRow drWork in dsWork.Tables[0].Rows)
                {
                    dtHeader = (DataTable)drWork.Table.Rows[0]["Step2ManyHeaderTable"];
                    bool blChange = false;
                    foreach (DataRow drTable in dtTable.Rows)
                    {
                        if (Convert.ToDecimal(drWork["AutoRowGuid"]) == Convert.ToDecimal(drTable["DetailAutoRowGuid"]))
                        {
                            blChange = true;
                            drWork["AutoRowGuid"] = drTable["AutoRowGuid"];
                            foreach (DataRow drHeader in dtHeader.Rows)
                            {
                                if (Convert.ToDecimal(drHeader["AutoRowGuid"]) == Convert.ToDecimal(drTable["HeaderAutoRowGuid"]))
                                {
                                    drHeader["AutoRowGuid"] = drTable["AutoRowGuid"];
                                    drHeader["FID"] = drTable["AutoRowGuid"];
                                }
                            }
                        }
                    }

                    if (blChange == true)
                    {
                        drWork["Step2ManyHeaderTable"] = dtHeader;
                    }
                }

                LocalViewResult lResultk = ZalveZa.Helper.WinFunction.UpdateForBE("MM301Project_W_InsertAdjustPriceBillBOM", dsWork);
                if (base.ParseLViewResult(lResultk))
                {
                    DataTable dtk1 = lResultk.IResult.ReturnDataSet.Tables[1];
                }

                // The message depends only on the first insert succeeding; the BOM call's outcome
                // does not change it.
                MessageBox.Show("保存成功！", "成功", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

        #region 获取因素系数，用于价格计算
        public DataSet GetAllFactor()
        {
            string sqlCmd = "MM301_S_DetailAllFactorOfProject";

            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL exec = new ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL();
            exec.ClientExcuteSQLReady();

            // The stored command runs with the current project's AutoRowGuid as its only argument,
            // after the executor is readied, and its result is cast to a DataSet whose table 1
            // InitAdjustPriceBillParam reads.
            DataSet dsFactor = (DataSet)exec.ExecuteQueryFromWF(sqlCmd, project.AutoRowGuid);

            return dsFactor;
        }
        #endregion 
    }
}
