/*
 * Business logic for the objects described as pricing programs, layered over data-access objects
 * built in the constructor. Insert either creates a new program or copies a reference program and
 * then each of its formulas. Update, Delete, Approve, UnApprove, PostInUse and UnPostInUse each
 * call CheckProgramUsingAndApproved first, which reads the stored ApproveStatus and PostInUse
 * values and throws before the data call when the action is not allowed. The custom serial-number
 * and settings methods pass straight through with no status check, and OnGetSPTypeMethod maps
 * SPType values to method names for the base class.
 */
using System;

using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using ZENROVIO.IBLLWP;
using ZENROVIO.IDALMM;
using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.Common;
using ZENROVIO.DALFactoryWP;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// 计价方案
    /// </summary>
    public class BLLWPProgram : BLLObjectBase
    {
        /// <summary>
        /// Selects which rule set CheckProgramUsingAndApproved applies; CHECK_MODIFY is shared by
        /// Update and Delete.
        /// </summary>
        private const int CHECK_APPROVE = 1;
        private const int CHECK_UNAPPROVE = 2;
        private const int CHECK_POSTINUSE = 3;
        private const int CHECK_UNPOSTINUSE = 4;
        private const int CHECK_MODIFY = 5;

        /// <summary>
        /// These data and formula objects are created once per instance in the constructor and
        /// reused by every method below.
        /// </summary>
        private IDALWPProgram dbe;
        private IDALWPProgramSubject dbf;
        private IDALWPFormula dbg;
        private IBLLWPFormula dbh;

        /// <summary>
        /// 计价方案对象。
        /// </summary>
        public BLLWPProgram()
            : base()
        {
            // Each factory result is cast to its interface, so a factory returning another type
            // fails here with InvalidCastException rather than on first use.
            this.dbe = (IDALWPProgram)DataOpeartion.CreateWPProgram();
            this.dbf = (IDALWPProgramSubject)DataOpeartion.CreateWPProgramSubject();
            this.dbg = (IDALWPFormula)DataOpeartion.CreateWPFormula();
            this.dbh = new BLLWPFormula();
        }

        /// <summary>
        /// 获取存储过程名称
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Any SPType not listed, including an out-of-range integer, falls to default and
            // yields an empty string.
            string methodName = "";
            switch ((SPType)iSPType)
            {
                case SPType.SP_INSERT:
                    methodName = "Insert";
                    break;
                case SPType.SP_UPDATE:
                    methodName = "Update";
                    break;
                case SPType.SP_DELETE:
                    methodName = "Delete";
                    break;
                case SPType.SP_COPY:
                    methodName = "Copy";
                    break;
                case SPType.SPWPProgram_Approve:
                    methodName = "WPProgram_Approve";
                    break;
                case SPType.SPWPProgram_UnApprove:
                    methodName = "WPProgram_UnApprove";
                    break;
                case SPType.SPWPProgram_PostInUse:
                    methodName = "WPProgram_PostInUse";
                    break;
                case SPType.SPWPProgram_UnPostInUse:
                    methodName = "WPProgram_UnPostInUse";
                    break;
                // The MMBom-named enum members map to names without "MMBom", matching the public
                // method names below.
                case SPType.SPWPProgram_MMBomMMSNCustomDetail_Insert:
                    methodName = "WPProgram_MMSNCustomDetail_Insert";
                    break;
                case SPType.SPWPProgram_MMBomMMSNCustomDetail_Delete:
                    methodName = "WPProgram_MMSNCustomDetail_Delete";
                    break;
                case SPType.SPWPProgram_UpdateSetting:
                    methodName = "WPProgram_UpdateSetting";
                    break;
                default:
                    methodName = "";
                    break;
            }

            return methodName;
        }

        #region 增删改操作

        /// <summary>
        /// 新增对象
        /// </summary>
        /// <param name="args"></param>
        public void Insert(DALExecuteArgs args,out t_BigID ProgramID, t_nDesc ProgramName, t_BigID RefProgramID, t_Status ProgramType)
        {
            // A reference program switches to the copy path; ProgramType is not passed on in that
            // branch.
            if (RefProgramID.Value != null)
            {
                // Copy runs first so the new ProgramID exists before formulas are attached to it.
                this.Copy(args, RefProgramID, ProgramName, out ProgramID);
                // Formulas are read from the reference program, not the new one.
                DataTable dt = dbg.WPFormula_GetByProgramID(args, RefProgramID);
                foreach(DataRow dr in dt.Rows)
                {
                    t_BigID FormulaID = new t_BigID(dr["FormulaID"]);
                    // Rows whose FormulaID is DBNull or missing a value are skipped.
                    if (FormulaID.Value != null)
                    {
                        // Each formula is copied through the formula business object with the new
                        // ProgramID as its owner.
                        dbh.WPFormula_Copy(args, FormulaID, null, ProgramID, null);
                    }
                }

                // Returning here keeps the plain insert below from also running and creating a
                // second program.
                return;
            }
            // Plain insert, reached only when RefProgramID has no value.
            this.dbe.Insert(args, out ProgramID, ProgramName, ProgramType);
        }

        /// <summary>
        /// 修改对象
        /// </summary>
        /// <param name="args"></param>
        public void Update(DALExecuteArgs args, t_BigID ProgramID, t_nDesc ProgramName)
        {
            // Throws 84001 if the program is in use, or 84000 if ApproveStatus is 2, before
            // anything is written.
            this.CheckProgramUsingAndApproved(args, ProgramID, CHECK_MODIFY);
            dbe.Update(args, ProgramID, ProgramName);
        }

        /// <summary>
        /// 删除对象
        /// </summary>
        /// <param name="args"></param>
        public void Delete(DALExecuteArgs args, t_BigID ProgramID)
        {
            // Same CHECK_MODIFY rules as Update, so an in-use or fully approved program cannot be
            // deleted.
            this.CheckProgramUsingAndApproved(args, ProgramID, CHECK_MODIFY);
            dbe.Delete(args, ProgramID);
        }

        /// <summary>
        /// 复制对象
        /// </summary>
        /// <param name="args"></param>
        public void Copy(DALExecuteArgs args, t_BigID ProgramID, t_nDesc ProgramNameNew, out t_BigID ProgramIDNew)
        {
            // Collects a comma-prefixed column list; e.g. columns ProgramSubjectID, ProgramID, A,
            // B give ", A, B".
            string NoCopyFields = "";
            // Queried with ID 0 only to obtain the column schema; the returned rows are never
            // read.
            DataTable dt = this.dbf.WPProgramSubject_Get(args, new t_BigID(0L));

            //拼接需要复制的字段（不含主键及方案ID）
            foreach (DataColumn dc in dt.Columns)
            {
                string Field = dc.ColumnName;

                if (Field == "ProgramSubjectID")
                {
                    continue;
                }
                if (Field == "ProgramID")
                {
                    continue;
                }
                NoCopyFields += ", " + Field;
            }

            // The built column list is handed to the program copy along with the new name; the new
            // ID comes back through the out parameter.
            this.dbe.Copy(args, ProgramID, ProgramNameNew, out ProgramIDNew, NoCopyFields);
        }

        /// <summary>
        /// 审批方案
        /// </summary>
        /// <param name="args"></param>
        public void WPProgram_Approve(DALExecuteArgs args, t_BigID ProgramID)
        {
            // Approval is refused only when ApproveStatus is already 2; in-use state is not
            // checked here.
            this.CheckProgramUsingAndApproved(args, ProgramID, CHECK_APPROVE);
            dbe.WPProgram_Approve(args, ProgramID);
        }
        /// <summary>
        /// 反审批方案
        /// </summary>
        /// <param name="args"></param>
        public void WPProgram_UnApprove(DALExecuteArgs args, t_BigID ProgramID)
        {
            // Refused if the program is in use (84001) or not approved at all (84002).
            this.CheckProgramUsingAndApproved(args, ProgramID, CHECK_UNAPPROVE);
            dbe.WPProgram_UnApprove(args, ProgramID);
        }
        /// <summary>
        /// 确认使用方案
        /// </summary>
        /// <param name="args"></param>
        public void WPProgram_PostInUse(DALExecuteArgs args, t_BigID ProgramID)
        {
            // Refused if not approved (84002) or already in use (84001).
            this.CheckProgramUsingAndApproved(args, ProgramID, CHECK_POSTINUSE);
            dbe.WPProgram_PostInUse(args, ProgramID);
        }
        /// <summary>
        /// 取消使用方案
        /// </summary>
        /// <param name="args"></param>
        public void WPProgram_UnPostInUse(DALExecuteArgs args, t_BigID ProgramID)
        {
            // Refused only if the program is not currently in use (84003).
            this.CheckProgramUsingAndApproved(args, ProgramID, CHECK_UNPOSTINUSE);
            dbe.WPProgram_UnPostInUse(args, ProgramID);
        }
        /// <summary>
        /// 增加定制序列号。
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMHeaderID"></param>
        /// <param name="CustomSNType"></param>
        /// <param name="SNDescription"></param>
        /// <param name="SNQty"></param>
        public void WPProgram_MMSNCustomDetail_Insert(DALExecuteArgs args, t_BigID BOMHeaderID, t_Status CustomSNType, t_nDesc SNDescription, t_Qty SNQty)
        {
            // Keyed by BOMHeaderID rather than ProgramID, so no program status check applies.
            dbe.WPProgram_MMSNCustomDetail_Insert(args, BOMHeaderID, CustomSNType, SNDescription, SNQty);
        }
        /// <summary>
        /// 删除定制序列号。
        /// </summary>
        /// <param name="args"></param>
        /// <param name="MMSNCustomDetailID"></param>
        public void WPProgram_MMSNCustomDetail_Delete(DALExecuteArgs args, t_BigID MMSNCustomDetailID, t_BigID BOMHeaderID)
        {
            // Passes both IDs straight through with no status check.
            dbe.WPProgram_MMSNCustomDetail_Delete(args, MMSNCustomDetailID, BOMHeaderID);
        }
        /// <summary>
        /// 获取定制序列号。
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMHeaderID"></param>
        /// <returns></returns>
        public DataTable WPProgram_MMSNCustomDetail_Get(DALExecuteArgs args, t_BigID BOMHeaderID)
        {
            // Returns the data-layer table as is.
            return dbe.WPProgram_MMSNCustomDetail_Get(args, BOMHeaderID);
        }

        /// <summary>
        /// 更新参数设置。
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ProgramID"></param>
        /// <param name="UseTotalArea"></param>
        /// <param name="TotalAreaPriceFormula"></param>
        /// <param name="TotalAreaQtyFormula"></param>
        /// <param name="UseActivity"></param>
        /// <param name="UseFanQty"></param>
        /// <param name="FanPrice"></param>
        /// <param name="UseSingleFanArea"></param>
        /// <param name="FanSingleAreaPriceFormula"></param>
        /// <param name="FanSingleAreaQtyFormula"></param>
        /// <param name="UseActivityArea"></param>
        /// <param name="ActivityAreaPriceFormula"></param>
        /// <param name="ActivityAreaQtyFormula"></param>
        /// <param name="UseFixed"></param>
        /// <param name="UseFixedQty"></param>
        /// <param name="FixedPrice"></param>
        /// <param name="UseSingleFixedArea"></param>
        /// <param name="FixedSingleAreaPriceFormula"></param>
        /// <param name="FixedSingleAreaQtyFormula"></param>
        /// <param name="UseFixedArea"></param>
        /// <param name="FixedAreaPriceFormula"></param>
        /// <param name="FixedAreaQtyFormula"></param>
        /// <param name="UseMaterialPrice"></param>
        /// <param name="MaterialPriceFormula"></param>
        /// <param name="MaterialAreaFormula"></param>
        public void WPProgram_UpdateSetting(DALExecuteArgs args, t_BigID ProgramID, t_Bool UseTotalArea, t_Formula TotalAreaPriceFormula, t_Formula TotalAreaQtyFormula,
            t_Bool UseActivity, t_Bool UseFanQty, t_Formula FanPrice, t_Bool UseSingleFanArea, t_Formula FanSingleAreaPriceFormula, t_Formula FanSingleAreaQtyFormula,
            t_Bool UseActivityArea, t_Formula ActivityAreaPriceFormula, t_Formula ActivityAreaQtyFormula,
            t_Bool UseFixed, t_Bool UseFixedQty, t_Formula FixedPrice, t_Bool UseSingleFixedArea, t_Formula FixedSingleAreaPriceFormula, t_Formula FixedSingleAreaQtyFormula,
            t_Bool UseFixedArea, t_Formula FixedAreaPriceFormula, t_Formula FixedAreaQtyFormula, t_Bool UseMaterialPrice, t_Formula MaterialPriceFormula,
            t_Formula MaterialAreaFormula, t_Bool UseMaterial4Combo,
            t_nDesc TotalAreaName, t_nDesc FanQtyName, t_nDesc SingleFanAreaName, t_nDesc ActivityAreaName, t_nDesc FixedQtyName, t_nDesc SingleFixedAreaName,
            t_nDesc FixedAreaName)
        {
            // Forwards every setting in the same order with no status check, so the argument order
            // here must stay aligned with the data-layer signature.
            dbe.WPProgram_UpdateSetting(args, ProgramID, UseTotalArea, TotalAreaPriceFormula, TotalAreaQtyFormula,
            UseActivity, UseFanQty, FanPrice, UseSingleFanArea, FanSingleAreaPriceFormula, FanSingleAreaQtyFormula,
            UseActivityArea, ActivityAreaPriceFormula, ActivityAreaQtyFormula, UseFixed, UseFixedQty, FixedPrice, UseSingleFixedArea,
            FixedSingleAreaPriceFormula, FixedSingleAreaQtyFormula, UseFixedArea, FixedAreaPriceFormula, FixedAreaQtyFormula,
            UseMaterialPrice, MaterialPriceFormula, MaterialAreaFormula, UseMaterial4Combo,
            TotalAreaName, FanQtyName, SingleFanAreaName, ActivityAreaName, FixedQtyName, SingleFixedAreaName, FixedAreaName);
        }


        /// <summary>
        /// 检查方案的审批状态及使用状态，判断当前操作（修改，删除，审批，反审批，确认使用，取消使用）是否允许
        /// </summary>
        /// <param name="args"></param>        
        private void CheckProgramUsingAndApproved(DALExecuteArgs args, t_BigID ProgramID, int sType)
        {
            // Reads the program fresh on every check, so the decision reflects the stored row
            // rather than any cached state.
            DataTable dt1 = this.dbe.WPProgram_Get(args, ProgramID);
            if (dt1 == null || dt1.Rows.Count == 0)
            {
                // A missing row raises a plain Exception with a message instead of a TSDbException
                // code.
                throw new Exception("计价方案已不存在。");
            }

            // A null ApproveStatus is treated as 0, which the checks below read as unapproved.
            int ApproveStatus = 0;
            if (dt1.Rows[0]["ApproveStatus"] != DBNull.Value)
            {
                ApproveStatus = Convert.ToInt32(dt1.Rows[0]["ApproveStatus"]);     //审批状态
            }

            // A null PostInUse is treated as not in use.
            bool PostInUse = false;
            if (dt1.Rows[0]["PostInUse"] != DBNull.Value)
            {
                PostInUse = Convert.ToBoolean(dt1.Rows[0]["PostInUse"]);      //是否已经在使用
            }

            // An sType outside the five constants matches no case and allows the action.
            switch (sType)
            {
                case CHECK_APPROVE:
                    // E.g. ApproveStatus 2 throws 84000; values 0 and 1 both pass.
                    if (ApproveStatus == 2)
                    {
                        throw new TSDbException(84000);
                    }
                    break;
                case CHECK_UNAPPROVE:
                    // The order of checks decides which code is reported: with ApproveStatus 0 and
                    // PostInUse true, this case throws 84001 while CHECK_POSTINUSE throws 84002.
                    if (PostInUse)
                    {
                        throw new TSDbException(84001);
                    }
                    if (ApproveStatus == 0)
                    {
                        throw new TSDbException(84002);
                    }
                    break;
                case CHECK_POSTINUSE:
                    // Any nonzero ApproveStatus, 1 or 2, counts as approved enough to post into
                    // use.
                    if (ApproveStatus == 0)
                    {
                        throw new TSDbException(84002);
                    }
                    if (PostInUse)
                    {
                        throw new TSDbException(84001);
                    }
                    break;
                case CHECK_UNPOSTINUSE:
                    // Only the in-use flag matters here; approval state is ignored.
                    if (!PostInUse)
                    {
                        throw new TSDbException(84003);
                    }
                    break;
                case CHECK_MODIFY:
                    // In-use is checked before approval, so a program that is both in use and at
                    // status 2 reports 84001.
                    if (PostInUse)
                    {
                        throw new TSDbException(84001);
                    }
                    if (ApproveStatus == 2)
                    {
                        throw new TSDbException(84000);
                    }
                    break;
            }
        }

        #endregion

    }
}
