/*
 * Opens one pre-parameter setting form for each program row when the framework asks to create an
 * edit. For each row of the Program_LdddBuildingTroubleSolution data, OnUICreateEdit queries the
 * machine-binding record of that row's ProgramID along with fifteen related settings. It copies
 * the sixteen resulting IDs onto a new WPPreParmSetting_Edit, applies the row and shows the form.
 * Closing any of those forms re-runs the Program_LdddBuildingTroubleSolution query on the design
 * view. GetPort turns a serial port name into its number.
 */
using System;
using System.Data;
using System.IO.Ports;
using System.Windows.Forms;

using ZalveZa.Presentation;
using CYSAREX.Com.Base;
using CYSAREX.Data.Base;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZENROVIO.UIControl;
using ZalveZa.PageCommon;
using ZalveZa.WP.TSEnum;
using CYSAREX.Data.QueryDataProxy;

namespace ZalveZa.WP.Presentation
{
    public class WPPreParmSelect_Query : PresentationQuery
    {
        protected override void OnUICreateEdit(UICreateEditEventArgs args)
        {
            //获取机器绑定ProduceUnitPlanningID
            DataView dvProgram = args.AdapterObj["Program_LdddBuildingTroubleSolution"].tToData().DefaultView;
            // Loops over dvProgram.Table.Rows, the rows of the table behind the view. With three
            // program rows, three queries run and three forms are shown.
            foreach (DataRow dr in dvProgram.Table.Rows)
            {
            // All sixteen IDs restart at 0 for each row, so a row whose lookup finds nothing
            // passes 0 for every ID instead of values left over from the previous row.
            long ProduceMachineBindingID = 0;//机器绑定ID
            long ProduceLineProgramID = 0;//生产线序ID
            long ProduceHingeID = 0;//美化条绑定ID
            long ProduceMillings = 0;//五金铣槽灯ID
            long ProduceOpeningDirection = 0;//开门方向ID
            long ProduceLockLapID = 0;//门锁盘位优化ID
            long ProduceFanID = 0;//木门扇优化ID
            long ProduceBoardChangingID = 0;//改板线锁边ID
            long ProduceGlassID = 0;//玻璃开料ID
            long ProduceMaterDisplayID = 0;//友好门型ID
            long ProduceSpecialCraftID = 0;//特殊工艺方案ID
            long ProduceOrderOptimizeID = 0;//套点优化ID
            long ProduceOptMergeID = 0;//优化合并ID
            long ProduceProposeAdviceID = 0;//优化员建议ID
            long ProduceProListsID = 0;//项目报表ID
            long ProduceOpeningMachineBindingID = 0;//开门方向开槽机器绑定ID

            // Each program row's own ProgramID is used for the lookup, so every form gets the IDs
            // of its own program.
            if (dvProgram.Count > 0)
            {
                //查询出所有ID
                string strSql = @"    SELECT 
             ISNULL(t.ProduceMachineBindingID,0) AS ProduceMachineBindingID,
             ISNULL(t1.ProduceLineProgramID,0) AS ProduceLineProgramID,
             ISNULL(t2.ProduceHingeID,0) AS ProduceHingeID,
             ISNULL(t3.ProduceMillingsID,0) AS ProduceMillingsID,
             ISNULL(t4.ProduceOpeningDirectionID,0) AS ProduceOpeningDirectionID,
             ISNULL(t5.ProduceLockLapID,0) AS ProduceLockLapID,
             ISNULL(t6.ProduceFanID,0) AS ProduceFanID,
             ISNULL(t7.ProduceBoardChangingID,0) AS ProduceBoardChangingID,
             ISNULL(t8.ProduceGlassID,0) AS ProduceGlassID,
             ISNULL(t9.ProduceMaterDisplayID,0) AS ProduceMaterDisplayID,
             ISNULL(t10.ProduceSpecialCraftID,0) AS ProduceSpecialCraftID,
             ISNULL(t11.ProduceOrderOptimizeID,0) AS ProduceOrderOptimizeID,
             ISNULL(t12.ProduceOptMergeID,0) AS ProduceOptMergeID,
             ISNULL(t13.ProduceProposeAdviceID,0) AS ProduceProposeAdviceID,
              ISNULL(t14.ProduceProListsID,0) AS ProduceProListsID,
             ISNULL(t15.ProduceOpeningMachineBindingID,0) AS ProduceOpeningMachineBindingID 
            FROM dbo.ProduceMachineBindingProgram AS t WITH(NOLOCK)
            LEFT JOIN dbo.ProduceLineProgram AS t1  WITH(NOLOCK) ON t1.ProgramID=t.ProgramID
            LEFT JOIN dbo.ProduceHinge AS t2 WITH(NOLOCK) ON t2.ProgramID=t.ProgramID
            LEFT JOIN dbo.ProduceMillings AS t3 WITH(NOLOCK) ON t3.ProgramID=t.ProgramID
            LEFT JOIN dbo.ProduceOpeningDirection AS t4 WITH(NOLOCK) ON t4.ProgramID=t.ProgramID
            LEFT JOIN dbo.ProduceLockLap AS t5 WITH(NOLOCK) ON t5.ProgramID=t.ProgramID
            LEFT JOIN dbo.ProduceFan AS t6 WITH(NOLOCK) ON t6.ProgramID=t.ProgramID
            LEFT JOIN dbo.ProduceBoardChanging AS t7 WITH(NOLOCK) ON t7.ProgramID=t.ProgramID
            LEFT JOIN dbo.ProduceGlass AS t8 WITH(NOLOCK) ON t8.ProgramID=t.ProgramID
            LEFT JOIN dbo.ProduceMaterDisplay AS t9 WITH(NOLOCK) ON t9.ProgramID=t.ProgramID
            LEFT JOIN dbo.ProduceSpecialCraft AS t10 WITH(NOLOCK) ON t10.ProgramID=t.ProgramID
            LEFT JOIN dbo.ProduceOrderOptimize AS t11 WITH(NOLOCK) ON t11.ProgramID=t.ProgramID
            LEFT JOIN dbo.ProduceOptMerge AS t12 WITH(NOLOCK) ON t12.ProgramID=t.ProgramID
            LEFT JOIN dbo.ProduceProposeAdvice AS t13 WITH(NOLOCK) ON t13.ProgramID=t.ProgramID
            LEFT JOIN dbo.ProduceProLists AS t14 WITH(NOLOCK) ON t14.ProgramID=t.ProgramID
             LEFT JOIN dbo.ProduceOpeningMachineBinding AS t15 WITH(NOLOCK) ON t15.ProgramID=t.ProgramID
            WHERE t.ProgramID=@ProgramID";
                SqlDb sqlDb = this.GlobalizationLoadDB();
                sqlDb.AddRealParameter("@ProgramID", dr["ProgramID"]);

                // The query starts from ProduceMachineBindingProgram, so without a binding row for
                // the ProgramID the result is empty and every ID stays 0. Each other table is
                // left-joined on the same ProgramID and wrapped in ISNULL, so a missing setting
                // comes back as 0 instead of DBNull, which Convert.ToInt64 cannot convert.
                DataTable dbResultProductFill = this.PerformSQLTransSQL(sqlDb, strSql, "dtProductFill") as DataTable;

                // Only the first result row is read. If a left-joined table holds several rows for
                // the same ProgramID, the join yields several rows and the rest are ignored. For
                // example, two ProduceHinge rows for one program give two result rows, and only
                // the first ProduceHingeID is passed on.
                if (dbResultProductFill.Rows.Count > 0)
                {
                    ProduceMachineBindingID = Convert.ToInt64(dbResultProductFill.Rows[0]["ProduceMachineBindingID"]);
                    ProduceLineProgramID = Convert.ToInt64(dbResultProductFill.Rows[0]["ProduceLineProgramID"]);
                    ProduceHingeID = Convert.ToInt64(dbResultProductFill.Rows[0]["ProduceHingeID"]);
                    // The column is ProduceMillingsID while the local variable is ProduceMillings;
                    // the value goes to the form's ProduceMillingsID property below.
                    ProduceMillings = Convert.ToInt64(dbResultProductFill.Rows[0]["ProduceMillingsID"]);
                    ProduceOpeningDirection = Convert.ToInt64(dbResultProductFill.Rows[0]["ProduceOpeningDirectionID"]);
                    ProduceLockLapID = Convert.ToInt64(dbResultProductFill.Rows[0]["ProduceLockLapID"]);
                    ProduceFanID = Convert.ToInt64(dbResultProductFill.Rows[0]["ProduceFanID"]);
                    ProduceBoardChangingID = Convert.ToInt64(dbResultProductFill.Rows[0]["ProduceBoardChangingID"]);
                    ProduceGlassID = Convert.ToInt64(dbResultProductFill.Rows[0]["ProduceGlassID"]);
                    ProduceMaterDisplayID = Convert.ToInt64(dbResultProductFill.Rows[0]["ProduceMaterDisplayID"]);
                    ProduceSpecialCraftID = Convert.ToInt64(dbResultProductFill.Rows[0]["ProduceSpecialCraftID"]);
                    ProduceOrderOptimizeID = Convert.ToInt64(dbResultProductFill.Rows[0]["ProduceOrderOptimizeID"]);
                    ProduceOptMergeID = Convert.ToInt64(dbResultProductFill.Rows[0]["ProduceOptMergeID"]);
                    ProduceProposeAdviceID = Convert.ToInt64(dbResultProductFill.Rows[0]["ProduceProposeAdviceID"]);
                    ProduceProListsID = Convert.ToInt64(dbResultProductFill.Rows[0]["ProduceProListsID"]);
                    ProduceOpeningMachineBindingID = Convert.ToInt64(dbResultProductFill.Rows[0]["ProduceOpeningMachineBindingID"]);
                }
            }
                // A new form is created for every row, even when all sixteen IDs are 0.
                WPPreParmSetting_Edit frmEdit = new WPPreParmSetting_Edit();
                frmEdit.ProduceMachineBindingID = ProduceMachineBindingID;
                frmEdit.ProduceLineProgramID = ProduceLineProgramID;
                frmEdit.ProduceHingeID = ProduceHingeID;
                frmEdit.ProduceMillingsID = ProduceMillings;
                frmEdit.ProduceOpeningDirectionID = ProduceOpeningDirection;
                frmEdit.ProduceLockLapID = ProduceLockLapID;
                frmEdit.ProduceFanID = ProduceFanID;
                frmEdit.ProduceBoardChangingID = ProduceBoardChangingID;
                frmEdit.ProduceGlassID = ProduceGlassID;
                frmEdit.ProduceMaterDisplayID = ProduceMaterDisplayID;
                frmEdit.ProduceSpecialCraftID = ProduceSpecialCraftID;
                frmEdit.ProduceOrderOptimizeID = ProduceOrderOptimizeID;
                frmEdit.ProduceOptMergeID = ProduceOptMergeID;
                frmEdit.ProduceProposeAdviceID = ProduceProposeAdviceID;
                frmEdit.ProduceProListsID = ProduceProListsID;
                frmEdit.ProduceOpeningMachineBindingID = ProduceOpeningMachineBindingID;
                // Apply is called after all the ID properties are set, and it receives the program
                // row itself.
                frmEdit.Apply(dr);
                // After the form closes, the handler re-runs the
                // Program_LdddBuildingTroubleSolution query on the design view; the refresh is
                // skipped when DesignView is null.
                frmEdit.FormClosed += (ss, ee) =>
                {
                    if (this.DesignView != null)
                        this.DesignView.RunQuery("Program_LdddBuildingTroubleSolution");
                };
                // The close handler is attached before ShowForm, so it is in place whenever the
                // form closes.
                this.FormManagement.ShowForm(frmEdit);
            }
        }

        [ClientCommand("Run_ProcessModeling_ProgramConfigSetBack")]
        private void command_ProcessModeling_ProgramConfigSetBack(object sender, System.EventArgs e)
        {
           
        }

        /// <summary>
        /// Strips every "COM" substring and parses the rest as an int, so "COM3" gives 3 and
        /// "COM12" gives 12. Replace is case-sensitive, so "com3" stays as is, fails to parse and
        /// returns 0; "COMX" and "COM" also return 0. A null strCom throws on Replace, which sits
        /// outside the try.
        /// </summary>
        private int GetPort(string strCom)
        {
            string comIndex = strCom.Replace("COM", "");
            try
            {
                return Convert.ToInt32(comIndex);
            }
            catch (Exception)
            {
                return 0;
            }
            
        }
    }
}
