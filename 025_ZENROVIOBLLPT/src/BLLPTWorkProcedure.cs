/*
 * Manages work-procedure master data by pairing each work procedure's code-item record, written
 * through the BD NCode business object, with its own row written through the IDALPTWorkProcedure
 * data object. Insert and Update pass both writes to DBHelper.ExecInTrans in a single delegate, so
 * the two writes share one exeArgs. GetNewWorkProcedureSN builds the 13-digit serial number used
 * by Insert and CreateWorkProcedureSNCode. Delete first checks whether the procedure is
 * referenced. UpdateDevice replaces the whole device list from a table.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryPT;
using ZENROVIO.IDALPT;
using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLIM;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLMM;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.IBLLPT;


namespace ZENROVIO.BLLPT
{
    /// <summary>
    /// PTWorkProcedure 的摘要说明
    /// </summary>
    public class BLLPTWorkProcedure:BLLObjectBase
    {
        

        /// <summary>
        /// Data-access object that every method below goes through; it is assigned once in the
        /// constructor.
        /// </summary>
        public IDALPTWorkProcedure mPTWorkProcedure;

	    public BLLPTWorkProcedure()
		{
            mPTWorkProcedure = (IDALPTWorkProcedure)DataOpeartion.CreatePTWorkProcedure();
		}

        /// <summary>
        /// Maps a stored-procedure type code to the method name the base class uses. Any code not
        /// listed here yields an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sSPMethod = "";
            switch (iSPType)
            {
                case DALFactoryPT.PTWorkProcedure.PTWorkProcedure.PTWorkProcedureSPType.Insert:
                   sSPMethod = "Insert";
                    break;
                case DALFactoryPT.PTWorkProcedure.PTWorkProcedure.PTWorkProcedureSPType.SetParmShowInWorkProcess:
                    sSPMethod = "SetParmShowInWorkProcess";
                    break;
                case DALFactoryPT.PTWorkProcedure.PTWorkProcedure.PTWorkProcedureSPType.Update:
                   sSPMethod = "Update";
                    break; 
                case DALFactoryPT.PTWorkProcedure.PTWorkProcedure.PTWorkProcedureSPType.UpdateDevice:
                   sSPMethod = "UpdateDevice";
                    break;
                case DALFactoryPT.PTWorkProcedure.PTWorkProcedure.PTWorkProcedureSPType.CreateWorkProcedureSNCode:
                   sSPMethod = "CreateWorkProcedureSNCode";
                    break;
                case DALFactoryPT.PTWorkProcedure.PTWorkProcedure.PTWorkProcedureSPType.Delete:
                   sSPMethod = "Delete";
                    break;
            }
            return sSPMethod;
        }

        /// <summary>
        /// 插入工序资料
        /// </summary>
        /// <param name="args"></param>
        /// <param name="WorkProcedureNCodeID"></param>
        /// <param name="WorkProcedureNCode"></param>
        /// <param name="WorkProcedureNCodeName"></param>
        /// <param name="Description"></param>
        /// <param name="WorkProcedureType"></param>
        /// <param name="WorkProcedureSN"></param>
        public void Insert(DALExecuteArgs args, out t_BigID WorkProcedureNCodeID,
            out t_NumCode WorkProcedureNCode, t_nDesc WorkProcedureNCodeName, t_nDesc Description,
            t_Status WorkProcedureType, out t_nDesc WorkProcedureSN)
        {
            // Normalises the optional inputs before they reach the data layer, so a null
            // description becomes empty and a null type becomes zero.
            Description.IsNullToEmpty();
            WorkProcedureType.IsNullToZero();
            WorkProcedureNCode = new t_NumCode();
            WorkProcedureNCodeID = new t_BigID();
            WorkProcedureSN = new t_nDesc();
            t_nUser user = new t_nUser(args.LoginName);
            t_BigID ncodeID = new t_BigID();
            t_NumCode ncode = new t_NumCode();
            t_nDesc sn = new t_nDesc();
            // The serial number is computed before ExecInTrans runs, so the delegate only consumes
            // it.
            GetNewWorkProcedureSN(args, out sn);
            //生成工序码成功后，才能往工序表中插入记录
            DBHelper.ExecInTransDelegate executeDelegate = delegate(DALExecuteArgs exeArgs)
            {
                //工序码新增后，不需要检查工序码是否可用
                ((IBLLBDNCode)BLLHelper.RaiseGetBLLObjectEvent(DataOpeartionRelatedOtherType.BLLFactory_BD_NCodeItem)).Insert(exeArgs, out ncodeID, new t_ID(DALEnum.t_BDNCodeType.WorkProcedure), ref ncode, WorkProcedureNCodeName, Description, new t_BigID(0L), new t_Bool((byte)1), new t_Bool((byte)0));
                // Uses the ID that the NCode insert just produced, so the code item must be
                // inserted first.
                mPTWorkProcedure.Insert(exeArgs, ncodeID, WorkProcedureType, sn);
            };
            DBHelper.ExecInTrans(args, executeDelegate);
            // C# anonymous methods cannot capture out parameters, so the delegate fills locals and
            // their values are copied to the out parameters here, after ExecInTrans returns.
            WorkProcedureNCodeID.Value = ncodeID.Value;
            WorkProcedureNCode.Value = ncode.Value;
            WorkProcedureSN.Value = sn.Value;
        }

        public void CreateWorkProcedureSNCode(DALExecuteArgs args, t_BigID WorkProcedureNCodeID, out t_nDesc WorkProcedureSN)
        {
            GetNewWorkProcedureSN(args, out WorkProcedureSN);
            mPTWorkProcedure.UpdateSNCode(args, WorkProcedureNCodeID, WorkProcedureSN);
        }

        /// <summary>
        /// 获得最新的工序流水
        /// </summary>
        /// <param name="args"></param>
        /// <param name="sn"></param>
        void GetNewWorkProcedureSN(DALExecuteArgs args, out t_nDesc sn)
        {
            // The prefix is fixed: yymm plus "01" gives the six-character key "130101" that
            // GetMaxCode searches under.
            string yymm = "1301";
            t_nDesc maxSn = new t_nDesc();
            string yymmSN = yymm + "01";
            mPTWorkProcedure.GetMaxCode(args, new t_Desc(yymmSN), out maxSn);
            if (maxSn.Value == "")
            {
                // When no serial exists yet under the prefix, numbering starts at 500001, giving
                // "130101500001".
                yymmSN = yymmSN.Insert(yymmSN.Length, "500001");
            }
            else
            {
                // Takes the six digits after the prefix from the current maximum and adds one. For
                // example, "1301015000016" yields 500002.
                int id = Convert.ToInt32(maxSn.Value.Substring(6, 6)) + 1;
                yymmSN = yymmSN.Insert(yymmSN.Length, id.ToString());
            }
            sn = new t_nDesc("");
            int sum = 0;
            int even = 0;
            // Check digit over the 12 digits with the same 1-3 weighting as EAN-13: even indexes
            // weigh 1 and odd indexes weigh 3.
            for (int i = 0; i < 12; i++)
            {
                if (i % 2 == 0)
                {
                    sum += Convert.ToInt32(yymmSN.Substring(i, 1));
                }
                else
                {
                    even += Convert.ToInt32(yymmSN.Substring(i, 1));
                }
            }
            int temp = sum + even * 3;
            // Keeps only the last digit, the sum mod 10. A remainder r becomes 10 - r, and 0 stays
            // 0. For "130101500001" the even-index digits sum to 6 and the odd-index digits sum to
            // 6, so temp = 6 + 18 = 24. That gives 4, then 6, and the serial "1301015000016".
            temp -= temp / 10 * 10;
            if (temp != 0)
            {
                temp = 10 - temp;
            }
            string sn1 = yymmSN + temp;
            sn.Value = sn1;
        }

        public void Update(DALExecuteArgs args, t_BigID WorkProcedureNCodeID,
            ref t_NumCode WorkProcedureNCode, t_nDesc WorkProcedureNCodeName, t_nDesc Description, t_Status WorkProcedureType)
        {
            t_nUser user = new t_nUser(args.LoginName);
            // Starts empty and is filled by the NCode Update through ref. The caller's incoming
            // WorkProcedureNCode value is not passed down.
            t_NumCode ncode = new t_NumCode();
            DBHelper.ExecInTransDelegate executeDelegate = delegate(DALExecuteArgs exeArgs)
            {
                ((IBLLBDNCode)BLLHelper.RaiseGetBLLObjectEvent(DataOpeartionRelatedOtherType.BLLFactory_BD_NCodeItem)).Update(exeArgs, WorkProcedureNCodeID, ref ncode, WorkProcedureNCodeName, Description, new t_BigID(0L), new t_Bool((byte)0));
                mPTWorkProcedure.Update(exeArgs, WorkProcedureNCodeID, WorkProcedureType);
            };
            DBHelper.ExecInTrans(args, executeDelegate);
            // Copied after the call for the same reason as in Insert, since a ref parameter cannot
            // be used inside the delegate.
            WorkProcedureNCode.Value = ncode.Value;
        }

        /// <summary>
        /// 删除工序基础资料
        /// </summary>
        /// <param name="args"></param>
        /// <param name="WorkProcedureNCodeID"></param>
        public void Delete(DALExecuteArgs args, t_BigID WorkProcedureNCodeID)
        {
            t_nUser user = new t_nUser(args.LoginName);
            //检查工序是否被工序跟踪引用
            t_Bool isUsed;
            mPTWorkProcedure.VerifyWorkProcessIsUsed(args, WorkProcedureNCodeID, out isUsed);//工序跟踪资料
            // A null flag maps to null rather than 1, so an unknown usage state does not block the
            // delete.
            int? WorkProcedureIsUsed = isUsed.Value == null ? (int?)null : (int)(byte)isUsed.Value;
            if (WorkProcedureIsUsed == 1)
            {
                // Raised before any delete is attempted, so a referenced procedure leaves both
                // records untouched.
                throw new Exception("该工序已被生产跟踪或者生产路线引用，无法删除！");
            }
            else
            {
                IBLLBDNCode bllNCode = (IBLLBDNCode)BLLHelper.RaiseGetBLLObjectEvent(DataOpeartionRelatedOtherType.BLLFactory_BD_NCodeItem);
                DBHelper.ExecInTransDelegate executeDelegate = delegate(DALExecuteArgs exeArgs)
                {
                    // Removes the work-procedure row before the code item it points to.
                    mPTWorkProcedure.Delete(exeArgs, WorkProcedureNCodeID);
                    bllNCode.Delete(exeArgs, WorkProcedureNCodeID);
                };
                DBHelper.ExecInTrans(args, executeDelegate);
            }
        }

        public void UpdateDevice(DALExecuteArgs args, t_Table DTDevice)
        {
            t_nUser user = new t_nUser(args.LoginName);
            DBHelper.ExecInTransDelegate executeDelegate = delegate(DALExecuteArgs exeArgs)
            {
                // Clears every device row first, so after this call the table contents are the
                // complete device list.
                mPTWorkProcedure.DeleteAllDevice(exeArgs);
                t_BigID WorkProcedureNCodeID;
                t_Status ConstValue;
                foreach (DataRow dr in DTDevice.Value.Rows)
                {
                    // ConstValue is read before the null check. Rows without a
                    // WorkProcedureNCodeID are skipped and not inserted.
                    ConstValue = new t_Status(dr["ConstValue"]);
                    WorkProcedureNCodeID = new t_BigID();
                    if (dr["WorkProcedureNCodeID"] == DBNull.Value)
                    {
                        continue;
                    }
                    WorkProcedureNCodeID.SetValueWithObject(dr["WorkProcedureNCodeID"]);
                    mPTWorkProcedure.InsertDevice(exeArgs, WorkProcedureNCodeID, ConstValue);
                }
            };
            DBHelper.ExecInTrans(args, executeDelegate);
        }

        /// <summary>
        /// 是否在工序跟踪上显示
        /// </summary>
        /// <param name="args"></param>
        /// <param name="NCodeItemID"></param>
        /// <param name="IsShowInWorkProcess"></param>
        /// <param name="ShowIndexInWorkProcess"></param>
        public void SetParmShowInWorkProcess(DALExecuteArgs args, t_BigID NCodeItemID, t_Bool IsShowInWorkProcess, t_ID ShowIndexInWorkProcess)
        {
            // A missing display index is stored as zero.
            ShowIndexInWorkProcess.IsNullToZero();
            mPTWorkProcedure.SetParmShowInWorkProcess(args, NCodeItemID, IsShowInWorkProcess, ShowIndexInWorkProcess);
        }


    }
}
