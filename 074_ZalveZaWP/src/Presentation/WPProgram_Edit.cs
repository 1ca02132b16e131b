/*
 * Dispatches the actions of the program edit page. CustomAction maps each action name from
 * TSPresentation to a private usp_ method. Each of those methods creates a dedicated edit form,
 * hands it an ID taken from the current data row and shows it through FormManagement. Most actions
 * pass the row's ProgramID; the opening-machine-binding action passes ProduceUnitPlanningID
 * instead, and the planning-Excel and propose-advice actions pass nothing. Only the fitting form
 * also receives the editing row and refreshes the program list when it closes.
 */
using System.Windows.Forms;

using CYSAREX.Data.Base;
using CYSAREX.Data.QueryDataProxy;
using ZENROVIO.UIControl;
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using ZalveZa.UIBase;
using ZENROVIO.OptimalProgram;
using ZENROVIO.OptimalProgram.Parameter;
using ZENROVIO.Proxy;

namespace ZalveZa.WP.Presentation
{
    public class WPProgram_Edit : PresentationEdit
    {
        /// <summary>
        /// OnChangeBillStatus and OnUIReady are overridden with empty bodies, so this page adds no
        /// work at those points.
        /// </summary>
        protected override void OnChangeBillStatus(ChangeBillStatusEventArgs e)
        {
        }

        protected override void CustomAction(string strAction)
        {
            // An action name that matches no case falls through the switch and does nothing.
            switch (strAction)
            { 
                //美化条绑定
                case TSPresentation.Run_ProcessModeling_ProduceHingeBinding:
                    // ProgramID is read from the current row with tToLong each time an action
                    // runs, so the form gets the ID of whichever row is current at that moment.
                    usp_ProduceHingeBinding(this.CurrentDataRow["ProgramID"].tToLong());//ProgramID
                    break;
                case TSPresentation.Run_ProcessModeling_ProduceUnitPlanningExcel:
                    usp_ProduceUnitPlanningExcel();
                    break;
                //铣槽灯
                case TSPresentation.Run_ProcessModeling_MillingSlotorLighting:
                    usp_ProduceMillings(this.CurrentDataRow["ProgramID"].tToLong());//ProgramID
                    break;
                //开门方向
                case TSPresentation.Run_ProcessModeling_OpeningDirection:
                    usp_ProduceOpeningDirection(this.CurrentDataRow["ProgramID"].tToLong());//ProgramID
                    break;
                //盘位优化
                case TSPresentation.Run_ProcessModeling_ProduceLockLap:
                    usp_ProduceLockLap(this.CurrentDataRow["ProgramID"].tToLong());//ProgramID
                    break;
                //木门扇优化
                case TSPresentation.Run_ProcessModeling_ProduceWoodenFan:
                    usp_ProduceWoodenFan(this.CurrentDataRow["ProgramID"].tToLong());//ProgramID
                    break;
                //改板线锁边
                case TSPresentation.Run_ProcessModeling_ProduceBoardChanging:
                    usp_ProduceBoardChanging(this.CurrentDataRow["ProgramID"].tToLong());//ProgramID
                    break;
                //友好门型
                case TSPresentation.Run_ProcessModeling_ProduceMaterDisplay:
                    usp_ProduceMaterDisplay(this.CurrentDataRow["ProgramID"].tToLong());//ProgramID
                    break;
                //特别工艺
                case TSPresentation.Run_ProcessModeling_ProduceSpecialCraft:
                    usp_ProduceSpecialCraft(this.CurrentDataRow["ProgramID"].tToLong());//ProgramID
                    break;
                //套点优化
                case TSPresentation.Run_ProcessModeling_ProduceOrderOptimize:
                    usp_ProduceOrderOptimize(this.CurrentDataRow["ProgramID"].tToLong());//ProgramID
                    break;
                //优化合并
                case TSPresentation.Run_ProcessModeling_ProduceOptMerge:
                    usp_ProduceOptMerge(this.CurrentDataRow["ProgramID"].tToLong());//ProgramID
                    break;
                //优化建议
                case TSPresentation.Run_ProcessModeling_ProduceProposeAdvice:
                    usp_ProduceProposeAdvice();
                    break;
                //玻璃开料
                case TSPresentation.Run_ProcessModeling_ProduceGlass:
                    usp_ProduceGlass(this.CurrentDataRow["ProgramID"].tToLong());//ProgramID
                    break;
                //贴合带
                case TSPresentation.Run_ProcessModeling_ProduceFitting:
                    usp_ProduceFitting(this.CurrentDataRow["ProgramID"].tToLong());//ProgramID
                    break;
                //进度计划
                case TSPresentation.Run_ProcessModeling_ProduceProgressPlan:
                    usp_ProduceProgressPlan(this.CurrentDataRow["ProgramID"].tToLong());//ProgramID
                    break;
                //配置文件
                case TSPresentation.Run_ProcessModeling_ProduceConfigFile:
                    usp_ProduceConfigFile(this.CurrentDataRow["ProgramID"].tToLong());//ProgramID
                    break;
                //企业文件
                case TSPresentation.Run_ProcessModeling_ProduceEnterprise:
                    usp_ProduceEnterprise(this.CurrentDataRow["ProgramID"].tToLong());//ProgramID
                    break;
                //开门方向开槽机器绑定
                case TSPresentation.Run_ProcessModeling_ProduceOpeningMachineBinding:
                    // This case reads ProduceUnitPlanningID, not ProgramID, from the row, and the
                    // form receives it in its ProduceUnitPlanningID property.
                    usp_ProduceOpeningMachineBinding(this.CurrentDataRow["ProduceUnitPlanningID"].tToLong());//ProduceUnitPlanningID
                    break;
                //项目报表
                case TSPresentation.Run_ProcessModeling_ProduceUnitProList:
                    usp_ProduceUnitProList(this.CurrentDataRow["ProgramID"].tToLong());//ProgramID
                    break;
                case TSPresentation.Run_ProcessModeling_ProduceProgramCad:
                    usp_ProduceProgramCad(this.CurrentDataRow["ProgramID"].tToLong());//ProgramID
                    break;
                case TSPresentation.Run_ProcessModeling_ProduceOpeningMachine:
                    // Opens the same WPProduceOpeningMachineBinding_Edit form as the binding
                    // action above, but keyed by ProgramID.
                    usp_ProduceOpeningMachine(this.CurrentDataRow["ProgramID"].tToLong());//ProgramID
                    break;
                case TSPresentation.Run_ProcessModeling_ProduceProgramDataExplore:
                    // This action is handled by usp_ProduceProgramDataExplore, which sits outside
                    // the Action region below.
                    usp_ProduceProgramDataExplore(this.CurrentDataRow["ProgramID"].tToLong());//ProgramID
                    break;
            }
        }

        /// <summary>
        /// Sets only ProgramID on the data-explore form before showing it.
        /// </summary>
        private void usp_ProduceProgramDataExplore(long lgProgramID)
        {
            WPRepDataExplore_Edit frmEdit = new WPRepDataExplore_Edit();
            frmEdit.ProgramID = lgProgramID;

            this.FormManagement.ShowForm(frmEdit);
        }

        protected override void OnUIReady(UIReadyEventArgs args)
        {
        }


        #region Action处理

        /// <summary>
        /// 美化条绑定
        /// </summary>
        /// <param name="lgProgramID"></param>
        private void usp_ProduceHingeBinding(long lgProgramID)
        {
            WPProduceHingeBinding_Edit frmEdit = new WPProduceHingeBinding_Edit();
            frmEdit.ProgramID = lgProgramID;
            
            this.FormManagement.ShowForm(frmEdit);
        }

        private void usp_ProduceUnitPlanningExcel()
        {
            // No ID is passed, so the Excel form opens without reference to the current row.
            WPProduceUnitPlanningExcel_Edit frmEdit = new WPProduceUnitPlanningExcel_Edit();
            this.FormManagement.ShowForm(frmEdit);
        }


        /// <summary>
        /// 铣槽灯
        /// </summary>
        /// <param name="lgProgramID"></param>
        private void usp_ProduceMillings(long lgProgramID)
        {
            // ProgramID is assigned before ShowForm is called, and every usp_ method here keeps
            // that order.
            WPProduceMillings_Edit frmEdit = new WPProduceMillings_Edit();
            frmEdit.ProgramID = lgProgramID;

            this.FormManagement.ShowForm(frmEdit);
        }

        /// <summary>
        /// 开门方向
        /// </summary>
        /// <param name="lgProgramID"></param>
        private void usp_ProduceOpeningDirection(long lgProgramID)
        {
            WPProduceOpeningDirection_Edit frmEdit = new WPProduceOpeningDirection_Edit();
            frmEdit.ProgramID = lgProgramID;

            this.FormManagement.ShowForm(frmEdit);
        }

        /// <summary>
        /// 盘位优化
        /// </summary>
        /// <param name="lgProgramID"></param>
        private void usp_ProduceLockLap(long lgProgramID)
        {
            WPProduceLockLap_Edit frmEdit = new WPProduceLockLap_Edit();
            frmEdit.ProgramID = lgProgramID;

            this.FormManagement.ShowForm(frmEdit);
        }

        /// <summary>
        ///木门扇优化
        /// </summary>
        /// <param name="lgProgramID"></param>
        private void usp_ProduceWoodenFan(long lgProgramID)
        {
            WPProduceWoodenFan_Edit frmEdit = new WPProduceWoodenFan_Edit();
            frmEdit.ProgramID = lgProgramID;

            this.FormManagement.ShowForm(frmEdit);
        }

        /// <summary>
        ///改板线锁边
        /// </summary>
        /// <param name="lgProgramID"></param>
        private void usp_ProduceBoardChanging(long lgProgramID)
        {
            WPProduceBoardChanging_Edit frmEdit = new WPProduceBoardChanging_Edit();
            frmEdit.ProgramID = lgProgramID;

            this.FormManagement.ShowForm(frmEdit);
        }

        /// <summary>
        /// 友好门型
        /// </summary>
        /// <param name="lgProgramID"></param>
        private void usp_ProduceMaterDisplay(long lgProgramID)
        {
            // The exact text in PresentationMaterType decides which form opens. Only a string
            // equal to the literal opens WPProduceMaterDisplay_Edit; any other value, including
            // null or the same text with extra spaces, opens WPMaterDisplayForProgramTotal_Edit.
            // Both forms receive the same ProgramID.
            if (this.FormManagement.myEvent.fMainForm.PresentationMaterType == "本产型材独立控制")
            {
                WPProduceMaterDisplay_Edit frmEdit = new WPProduceMaterDisplay_Edit();
                frmEdit.ProgramID = lgProgramID;

                this.FormManagement.ShowForm(frmEdit);
            }
            else
            {
                WPMaterDisplayForProgramTotal_Edit frmEdit = new WPMaterDisplayForProgramTotal_Edit();
                frmEdit.ProgramID = lgProgramID;

                this.FormManagement.ShowForm(frmEdit);
            }
        }

        /// <summary>
        /// 特别工艺
        /// </summary>
        /// <param name="lgProgramID"></param>
        private void usp_ProduceSpecialCraft(long lgProgramID)
        {
            WPProduceSpecialCraft_Edit frmEdit = new WPProduceSpecialCraft_Edit();
            frmEdit.ProgramID = lgProgramID;

            this.FormManagement.ShowForm(frmEdit);
        }

        /// <summary>
        /// 套点优化
        /// </summary>
        /// <param name="lgProgramID"></param>
        private void usp_ProduceOrderOptimize(long lgProgramID)
        {
            WPProduceOrderOptimize_Edit frmEdit = new WPProduceOrderOptimize_Edit();
            frmEdit.ProgramID = lgProgramID;

            this.FormManagement.ShowForm(frmEdit);
        }

        /// <summary>
        ///优化合并
        /// </summary>
        /// <param name="lgProgramID"></param>
        private void usp_ProduceOptMerge(long lgProgramID)
        {
            WPProduceOptMerge_Edit frmEdit = new WPProduceOptMerge_Edit();
            frmEdit.ProgramID = lgProgramID;

            this.FormManagement.ShowForm(frmEdit);
        }


        /// <summary>
        /// 优化建议
        /// </summary>
        private void usp_ProduceProposeAdvice()
        {
            // The advice form is shown without any ID from the current row.
            WPProduceProposeAdvice_Edit frmEdit = new WPProduceProposeAdvice_Edit();

            this.FormManagement.ShowForm(frmEdit);
        }

        /// <summary>
        /// 玻璃开料
        /// </summary>
        /// <param name="lgProgramID"></param>
        private void usp_ProduceGlass(long lgProgramID)
        {
            WPProduceGlassShopping_Edit frmEdit = new WPProduceGlassShopping_Edit();
            frmEdit.ProgramID = lgProgramID;

            this.FormManagement.ShowForm(frmEdit);
        }


        /// <summary>
        /// 贴合带
        /// </summary>
        /// <param name="lgProgramID"></param>
        private void usp_ProduceFitting(long lgProgramID)
        {
            // Unlike the other actions, this one also passes the editing row through Apply. It
            // re-runs the Program_LdddBuildingTroubleSolution query when the form closes, provided
            // DesignView is not null.
            WPProduceFittingSonList_SYVORA_Edit frmEdit = new WPProduceFittingSonList_SYVORA_Edit();
            frmEdit.ProgramID = lgProgramID;
            // Apply gets GetEditingDataRow() rather than CurrentDataRow, while the ProgramID was
            // taken from CurrentDataRow in CustomAction.
            frmEdit.Apply(this.GetEditingDataRow());
            frmEdit.FormClosed += (ss, ee) =>
            {
                if (this.DesignView != null)
                    this.DesignView.RunQuery("Program_LdddBuildingTroubleSolution");
            };

            this.FormManagement.ShowForm(frmEdit);
        }

        /// <summary>
        /// 进度计划
        /// </summary>
        /// <param name="lgProgramID"></param>
        private void usp_ProduceProgressPlan(long lgProgramID)
        {
            WPProduceProgressPlan_Edit frmEdit = new WPProduceProgressPlan_Edit();
            frmEdit.ProgramID = lgProgramID;

            this.FormManagement.ShowForm(frmEdit);
        }

        /// <summary>
        /// 配置文件
        /// </summary>
        /// <param name="lgProgramID"></param>
        private void usp_ProduceConfigFile(long lgProgramID)
        {
            WPProduceConfigFile_Edit frmEdit = new WPProduceConfigFile_Edit();
            frmEdit.ProgramID = lgProgramID;

            this.FormManagement.ShowForm(frmEdit);
        }


        /// <summary>
        /// 企业文件
        /// </summary>
        /// <param name="lgProgramID"></param>
        private void usp_ProduceEnterprise(long lgProgramID)
        {
            WPProduceEnterprise_Edit frmEdit = new WPProduceEnterprise_Edit();
            frmEdit.ProgramID = lgProgramID;

            this.FormManagement.ShowForm(frmEdit);
        }

        /// <summary>
        /// 开门方向开槽绑定机器
        /// </summary>
        /// <param name="lgProduceUnitPlanningID"></param>
        private void usp_ProduceOpeningMachineBinding(long lgProduceUnitPlanningID)
        {
            // Here the form is keyed by a planning ID. usp_ProduceOpeningMachine opens the same
            // form and sets only ProgramID.
            WPProduceOpeningMachineBinding_Edit frmEdit = new WPProduceOpeningMachineBinding_Edit();
            frmEdit.ProduceUnitPlanningID = lgProduceUnitPlanningID;

            this.FormManagement.ShowForm(frmEdit);
        }

        /// <summary>
        /// 项目报表
        /// </summary>
        /// <param name="lgProgramID"></param>
        private void usp_ProduceUnitProList(long lgProgramID)
        {
            WPProduceUnitProList_Edit frmEdit = new WPProduceUnitProList_Edit();
            frmEdit.ProgramID = lgProgramID;

            this.FormManagement.ShowForm(frmEdit);
        }

        /// <summary>
        /// CAD和LING PGM
        /// </summary>
        /// <param name="lgProgramID"></param>
        private void usp_ProduceProgramCad(long lgProgramID)
        {
            WPProduceProgramCad_Edit frmEdit = new WPProduceProgramCad_Edit();
            frmEdit.ProgramID = lgProgramID;

            this.FormManagement.ShowForm(frmEdit);
        }

        /// <summary>
        /// 开门方向开槽机器
        /// </summary>
        /// <param name="lgProgramID"></param>
        private void usp_ProduceOpeningMachine(long lgProgramID)
        {
            // Opens the same form as usp_ProduceOpeningMachineBinding, but sets only ProgramID,
            // not ProduceUnitPlanningID.
            WPProduceOpeningMachineBinding_Edit frmEdit = new WPProduceOpeningMachineBinding_Edit();
            frmEdit.ProgramID = lgProgramID;

            this.FormManagement.ShowForm(frmEdit);
        }

        #endregion
    }
}
