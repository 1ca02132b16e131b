/*
 * Business rules for report categories: insert and update check the category name and parent type
 * before passing to the data layer, and delete removes a category together with its reports. The
 * constructor gets three data-access objects from the factory, for categories, report info and
 * printer bindings, and Delete uses all three. OnGetSPTypeMethod turns a numeric operation code
 * into one of the method names.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using ZENROVIO.DALFactoryBD;
using ZENROVIO.IDALBD;

using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.Model;

using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLBD
{
    public class BLLBDReportType : BLLObjectBase
    {
        #region 扩展信息
        //报表分类
        public IDALBDReportType mBDReportType;

        //报表信息
        public IDALBDReportInfo mBDReportInfo;

        //打印机单据、报表绑定
        public IDALBDPrinterConfig4ReportInfo mBDPrinterConfig4ReportInfo;
        #endregion

        #region 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public BLLBDReportType()
        {
            //子实体层
            mBDReportType = (IDALBDReportType)DataOpeartion.CreateBDReportType();
            // Report info access is used only by Delete, to find and remove the reports in a
            // category.
            mBDReportInfo = (IDALBDReportInfo)DataOpeartion.CreateBDReportInfo();
            mBDPrinterConfig4ReportInfo = (IDALBDPrinterConfig4ReportInfo)DataOpeartion.CreateBDPrinterConfig4ReportInfo();
        }
        #endregion


        /// <summary>
        /// Codes 1017700, 1017701 and 1017702 give "Insert", "Update" and "Delete"; any other code
        /// gives an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sMethodName = "";

            switch (iSPType)
            {
                case 1017700:
                    sMethodName = "Insert"; break;
                case 1017701:
                    sMethodName = "Update"; break;
                case 1017702:
                    sMethodName = "Delete"; break;
            }

            return sMethodName;
        }

        #region 增删改
        /// <summary>
        /// 新增报表分类
        /// </summary>
        /// <param name="ReportTypeName"></param>
        /// <returns></returns>
        public void Insert(ZENROVIO.DALProfile.DALExecuteArgs args, out t_BigID ReportTypeID, t_nDesc ReportTypeName, t_BigID ReportType)
        {
            // TrimEnd makes a name of only trailing spaces, such as "   ", count as empty and be
            // rejected.
            if (ReportTypeName.Value.ToString().TrimEnd() == "") { throw new Exception("分类名称不能为空"); }
            if (ReportType.Value == null) { throw new Exception("请选择报表所属类别"); }
            // ReportTypeID is an out parameter, so the new category ID is whatever the data layer
            // assigns.
            mBDReportType.Insert(args, out ReportTypeID, ReportTypeName, ReportType);
        }

        /// <summary>
        /// 修改报表分类
        /// </summary>
        /// <param name="ReportTypeID"></param>
        /// <param name="ReportTypeName"></param>
        /// <param name="ReportType"></param>
        public void Update(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID ReportTypeID, t_nDesc ReportTypeName, t_BigID ReportType)
        {
            // An update needs an existing category ID, unlike Insert, which gets its ID back.
            if (ReportTypeID.Value == null) { throw new Exception("未知报表分类编号"); }
            if (ReportTypeName.Value.ToString().TrimEnd() == "") { throw new Exception("分类名称不能为空"); }
            if (ReportType.Value == null) { throw new Exception("请选择报表所属类别"); }
            mBDReportType.Update(args, ReportTypeID, ReportTypeName, ReportType);
        }

        /// <summary>
        /// 删除报表分类
        /// </summary>
        /// <param name="ReportTypeID"></param>
        public void Delete(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID ReportTypeID)
        {
            if (ReportTypeID.Value == null) { throw new Exception("未知报表分类编号"); }
            // The category's reports are read with the outer args before the transactional
            // delegate is built.
            DataTable dtbReportInfo = mBDReportInfo.GetBDReportInfoByTypeID(args, ReportTypeID);
            DBHelper.ExecInTransDelegate execInTransDelegate = delegate(DALExecuteArgs args1)
            {
                if (dtbReportInfo.Rows.Count > 0)
                {
                    // For each report, its printer bindings are deleted before the report itself,
                    // and the category is deleted only after all of its reports.
                    for (int i = 0; i < dtbReportInfo.Rows.Count; i++)
                    {
                        t_BigID ReportInfoID = new t_BigID();
                        // The ReportInfoID column is converted to Int64 to fill the t_BigID key.
                        ReportInfoID.Value = Convert.ToInt64(dtbReportInfo.Rows[i]["ReportInfoID"]);

                        //打印机单据、报表绑定
                        mBDPrinterConfig4ReportInfo.Delete(args1, ReportInfoID);
                        //删除报表信息
                        mBDReportInfo.Delete(args1, ReportInfoID);
                    }
                }
                //删除报表分类
                mBDReportType.Delete(args1, ReportTypeID);
            };

            // The delegate's deletions run through ExecInTrans, which hands the delegate its own
            // args1.
            DBHelper.ExecInTrans(args, execInTransDelegate);
        }
        #endregion
    }
}
