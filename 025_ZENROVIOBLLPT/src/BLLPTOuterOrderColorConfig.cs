/*
 * Saves the color configuration for a purchase follow-up order from a comma-separated list of
 * production-order color IDs. OnGetSPTypeMethod routes the change type to InsertAndUpdate. That
 * method inserts one row per ID, then calls Delete with the whole list and Verify for the order,
 * all inside a single ExecInTrans call.
 */
using System;
using ZENROVIO.IDALPT;
using ZENROVIO.DALFactoryPT;
using ZENROVIO.DALProfile;


namespace ZENROVIO.BLLPT
{
    /// <summary>
    /// 用于保存采购跟单单色表的和生产单中的颜色配置
    /// </summary>
    public class BLLPTOuterOrderColorConfig : ZENROVIO.BLLCommon.BLLObjectBase
    {
        
        /// <summary>
        /// Created in the constructor; InsertAndUpdate does all its writes through it.
        /// </summary>
        public IDALPTOuterOrderColorConfig mPTOuterOrderColorConfig;

        public BLLPTOuterOrderColorConfig()
        {
            mPTOuterOrderColorConfig =  (IDALPTOuterOrderColorConfig)DataOpeartion.CreatePTOuterOrderColorConfig();
        }

        /// <summary>
        /// Any type other than PTOuterOrderColorConfigChange returns an empty method name.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string methodName = "";
            switch (iSPType)
            {
                
                //单表操作-----------------------------------------------

                case (int)CYSAREX.DWPUB.BLL.SPType.PTOuterOrderColorConfigChange:
                    methodName = "InsertAndUpdate";
                    break;
            }
            return methodName;
        }

        /// <summary>
        /// 保存采购跟单单色表的和生产单中的颜色配置
        /// </summary>
        /// <param name="OuterOrderHeaderNo">采购跟单单号</param>
        /// <param name="NCodeItemIDstr">生产单颜色ID,中间用逗号隔开</param>
        public void InsertAndUpdate(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID OuterOrderHeaderNo, CYSAREX.DWPUB.BLL.t_BigDesc NCodeItemIDstr)
        {
            // A whitespace-only list fails the check below, so nothing is inserted, deleted or
            // verified.
            NCodeItemIDstr.IsNullToEmpty();
            if (NCodeItemIDstr.Value.ToString().TrimEnd() != "")
            {
                // All three data calls use delegateArgs, so they share the transaction opened
                // here.
                DBHelper.ExecInTrans(args, delegate(DALExecuteArgs delegateArgs)
                {

                    if (NCodeItemIDstr.Value.Contains(","))
                    {
                        //NCodeItemIDstr有逗号,分隔
                        string[] NCodeItemIDRows = NCodeItemIDstr.Value.Split(',');
                        for (int i = 0; i < NCodeItemIDRows.Length; i++)
                        {

                            string item = NCodeItemIDRows[i];
                            // Skips empty pieces, so "12,,34," inserts only 12 and 34; non-numeric
                            // text makes Convert.ToInt64 throw.
                            if (item != "")
                            {
                                 mPTOuterOrderColorConfig.Insert(delegateArgs, OuterOrderHeaderNo, new CYSAREX.DWPUB.BLL.t_BigID(             Convert.ToInt64(item)));
                            }
                        }
                    }
                    else
                    {
                        // A single ID with no comma, such as "15", gives exactly one insert.
                        mPTOuterOrderColorConfig.Insert(delegateArgs, OuterOrderHeaderNo, new CYSAREX.DWPUB.BLL.t_BigID(             Convert.ToInt64(NCodeItemIDstr.Value)));
                    }

                    // Delete receives the full original list string and runs only after every
                    // insert; Verify runs last.
                    mPTOuterOrderColorConfig.Delete(delegateArgs, OuterOrderHeaderNo, NCodeItemIDstr);
                    mPTOuterOrderColorConfig.Verify(delegateArgs, OuterOrderHeaderNo);

                });
            }
        }




    }
}
