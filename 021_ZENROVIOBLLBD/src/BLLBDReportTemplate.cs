/*
 * Business logic for report templates. The constructor gets a template data-access object and a
 * printer-config data-access object from a factory, and most methods hand their arguments on to
 * these. OnGetSPTypeMethod turns three numeric operation codes into the names of methods declared
 * in this class. InsertFromInfo writes a template and then its printer configuration inside one
 * transaction, handing the new template ID from the first write to the second. Insert and
 * DeleteByInfoIDBizObjID change no data.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALBD;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.BLLBD
{
    public class BLLBDReportTemplate : BLLObjectBase
    {
        #region "构造函数"
        public BLLBDReportTemplate()
            : base()
        {
            // Both data-access objects are created here, and InsertFromInfo and
            // BDReportTemplate_SetNeedUpdateSelectField call through them, so a derived
            // constructor that skips this body leaves those calls without a target.
            mBDReportTemplate = (IDALBDReportTemplate)DataOpeartion.CreateBDReportTemplate();
            mBDPrinterConfig = (IDALBDPrinterConfig)DataOpeartion.CreateBDPrinterConfig();
        }

        #endregion
        #region <报表模板>**[成员变量-请勿删除]**
        /// <summary>
        /// These fields are public, so any caller can replace them before calling the methods that
        /// use them.
        /// </summary>
        public IDALBDReportTemplate mBDReportTemplate;
        public IDALBDPrinterConfig mBDPrinterConfig;
        #endregion

        #region <报表模板>**[方法-请勿删除]**报表模板
        #region 需要手动差异化发布, (BizObjType=BDReportTemplate,BizOpType=)
        /// <summary>
        /// 重写方法，返回指定操作对应的存储过程名称
        /// </summary>
        /// <param name="iSPType">存储过程类型</param>
        /// <returns>差异化方法调用</returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sMethodName;
            // Each handled code returns the exact name of a method below. For example, 37810
            // returns "BDReportTemplate_SetNeedUpdateSelectField" and 37903 returns
            // "GetTemplateData". Any other value, including 0 or a negative code, takes the
            // default branch.
            switch (iSPType)
            {
                case 37807: //从奇点任务新增修改存储过程
                    sMethodName = "InsertFromInfo";
                    break;
                case 37810://设置报表模板需要更新选择字段标志
                    sMethodName = "BDReportTemplate_SetNeedUpdateSelectField";
                    break;
                case 37903://取模板文件
                    sMethodName = "GetTemplateData";
                    break;
                default://不需要覆盖
                    sMethodName = "";//除非在此明确了存储过程名称，否则返回空
                    break;
            }
            return sMethodName;
        }

        
        /// <summary>
        /// 报表模板-数据插入(不执行插入，仅初始化输出参数)
        /// </summary>
        /// <param name="args">参数</param>
        /// <param name="ReportTemplateID">流水号</param>
        /// <param name="BizObjID">所属奇点任务ID</param>
        /// <param name="IsQueryPage">是否查询页模板</param>
        /// <param name="ReportTemplateName">模板名称</param>
        /// <param name="TemplateFileTime">模板文件时间</param>
        /// <param name="Description">描述</param>
        /// <param name="TemplateData">模板数据</param>
        /// <param name="ReportTemplateNameExt">模板名称扩展名</param>
        /// <param name="ReportTemplateTypeID">报表模板类型ID</param>
        public void Insert(DALExecuteArgs args, 
            out t_ID ReportTemplateID, 
            t_ID BizObjID, 
            t_Bool IsQueryPage, 
            t_nDesc ReportTemplateName, 
            t_DT TemplateFileTime, 
            t_nDesc Description, 
            t_Image TemplateData, 
            t_Code ReportTemplateNameExt, 
            t_ID ReportTemplateTypeID)
        {
            // C# requires the out parameter to be assigned before returning. It gets the type's
            // default, and none of the other arguments are read.
            ReportTemplateID = default(t_ID);  
            return;
        }

        /// <summary>
        /// 从奇点任务库导新增或修改报表模板(其中包含: 插入打印机数据)（此方法提供给自动化迭代使用）
        /// </summary>
        /// <param name="args">DAL执行参数,存储了DAL层数据库事务信息</param>
        /// <param name="ReportTemplateID">报表模板流水号</param>
        /// <param name="ReportInfoID">报表信息原数据主键</param>
        /// <param name="BizObjID">所属奇点任务标识</param>
        /// <param name="MachineName">机器名</param>
        /// <param name="IsQueryPage">是否查询页模板</param>
        public void InsertFromInfo(DALExecuteArgs args,
                                   out t_BigID ReportTemplateID,
                                   t_BigID ReportInfoID,
                                   t_ID BizObjID,
                                   t_nDesc MachineName,
                                   t_Bool IsQueryPage)
        {
            #region 输出参数初始化
            ReportTemplateID = default(t_BigID);//名称-报表模板流水号
            // An anonymous delegate cannot capture an out parameter, so the delegate writes the
            // new ID into this local instead. The ID is copied to the out parameter after the
            // transaction call returns.
            t_BigID newReportTemplateID = default(t_BigID);
            #endregion
            //开启事务
            DBHelper.ExecInTrans(args, delegate(DALExecuteArgs e)
            {
                // The template insert must come first because it produces newReportTemplateID. The
                // printer-config insert on the next line then uses that ID, and both calls share
                // the transaction context e.
                this.mBDReportTemplate.InsertFromInfo(e,
                                                      out newReportTemplateID, //名称-报表模板流水号
                                                      ReportInfoID, //名称-报表原数据ID
                                                      BizObjID, //名称-任务标识
                                                      IsQueryPage //名称-是否查询页模板
                                                      );
                //插入打印机信息数据
                this.mBDPrinterConfig.InsertFromInfo(e, ReportInfoID, MachineName, newReportTemplateID);
            });
            // This runs only after ExecInTrans has returned. It copies the ID that the delegate
            // wrote into the local into the caller's out parameter.
            ReportTemplateID.Value = newReportTemplateID.Value;
        }

        /// <summary>
        /// 根据外键删除报表模板数据集(当前不执行任何操作)
        /// </summary>
        /// <param name="args">DAL执行参数,存储了DAL层数据库事务信息</param>
        /// <param name="ReportInfoID">报表信息原数据ID</param>
        /// <param name="BizObjID">所属奇点任务ID</param>
        public void DeleteByInfoIDBizObjID(DALExecuteArgs args,
                                           t_BigID ReportInfoID,
                                           t_ID   BizObjID)
        {
                
        }

        /// <summary>
        /// 设置报表模板需要更新选择字段标志。
        /// </summary>
        /// <param name="args">DAL执行参数,存储了DAL层数据库事务信息</param>
        /// <param name="SessionID">会话ID</param>
        /// <param name="LoginName">登录名</param>
        /// <param name="ReportTemplateID">报表模板</param>
        public void BDReportTemplate_SetNeedUpdateSelectField(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID ReportTemplateID)
        {
            #region 调用更新方法
            // The flag is always passed as 1, so this method can only set the need-update mark and
            // never clear it. SessionID and LoginName are passed through unchanged.
            mBDReportTemplate.BDReportTemplate_UpdateNeedUpdateSelectField(args, SessionID, LoginName, ReportTemplateID, new t_Bool((byte?)1));
            #endregion
        }

        /// <summary>
        /// 取报表模板文件(报表模板页下载模板时读取)
        /// </summary>
        /// <param name="args">DAL执行参数</param>
        /// <param name="ReportTemplateID">报表模板</param>
        public System.Data.DataTable GetTemplateData(DALExecuteArgs args, t_ID ReportTemplateID)
        {
            // Unlike the other methods, this one does not use the fields created in the
            // constructor. It looks up its data-access object by a full type-name string, so the
            // call depends on that exact name, and the cast requires the object found to implement
            // IDALBDReportTemplateData.
            return ((IDALBDReportTemplateData)GetDAL("ZENROVIO.DALMSSQLBD.DALBDReportTemplateData")).GetTemplateData(args, ReportTemplateID);
        }
        #endregion
        #endregion
    }
}
