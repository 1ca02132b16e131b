/*
 * Reads a web service address from UpdateServer.ini at construction and fetches factory series,
 * item, customer and report data through one GetFromServer client. The client is created on first
 * use and then reused. Each public fetch method narrows the customer type to Int16 and calls a
 * single service operation. Most methods return the result in a new t_Table or t_Object out
 * parameter. Two methods put a DataTable into args.SelectResult instead. OnGetSPTypeMethod maps
 * integer type codes to the names of these fetch methods.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactorySBBase;
using ZENROVIO.DBWork;
using ZENROVIO.WebServiceSLUpdate;
using ZENROVIO.BLLSBBase.AutoUpdate;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLSBBase
{
    /// <summary>
    /// 远程更新服务数据获取业务类
    /// </summary>
    public class BLLSLAutoUpdate : BLLObjectBase
    {
        //获取服务对象
        public GetFromServer mGetFromServer;
        //定义配置文件指针
        IniClass ini;
        //文件名称
        string iniPath = "";

        //构造函数
        public BLLSLAutoUpdate()
            : base()
        {
            // The ini file is read once, here, so a later edit to UpdateServer.ini does not reach
            // an existing instance. The service client is not created yet; GetService builds it on
            // first access from iniPath.
            ini = new IniClass(Application.StartupPath + "\\UpdateServer.ini");
            //获取服务器地址
            iniPath = ini.IniReadValue("Link", "WebServiceSLUpdate");
        }

        /// <summary>
        /// 根据不同类型,返回对应的方法名称
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Any code not listed below falls through to default and gets this empty string back;
            // for example, 9999 returns "".
            string strResult = "";
            // The fifteen codes 8001000 to 8001014 each return the exact name of one public method
            // in this class. A method added or renamed here must keep its name in step with this
            // switch.
            switch (iSPType)
            {
                case 8001007:
                    strResult = "BOMDoorList_Get";
                    break;
                case 8001002://工厂系列硕班信息
                    strResult = "FactorySerise_Get";
                    break;
                case 8001003://工厂系列列表硕班信息
                    strResult = "FactorySeriseList_Get";
                    break;
                case 8001004://工厂系列级别信息
                    strResult = "FactorySeriseLevel_Get";
                    break;

                case 8001000://工厂系列详细信息
                    strResult = "FactorySeriseMoreInfo_Get";
                    break;
                case 8001005://所有客户名称和备注
                    strResult = "AllBOMDoorInfo_Get";
                    break;

                case 8001001://单个品名代码硕班表体客户信息及备注
                    strResult = "SingleBOMDoorInfo_Get";
                    break;

                case 8001006://表头树
                    strResult = "BOMDoorTree_Get";
                    break;
                case 8001013://获取工厂名称
                    strResult = "BLLSLAutoUpdate_GetBDFactory";
                    break;
                case 8001008://报表模板列表
                    strResult = "ReportTemplateList_Get";
                    break;
                case 8001009://报表集合
                    strResult = "BDReport_Get";
                    break;
                case 8001010://根据报表类型查询具体报表
                    strResult = "BLLSLAutoUpdate_GetBDReportType";
                    break;
                case 8001011://根据报表类型ID获取模板实体
                    strResult = "BLLSLAutoUpdate_GetBDReportInfoByReportTypeID";
                    break;
                case 8001012://根据报表类型ID获取模板
                    strResult = "BLLSLAutoUpdate_GetBDReportTemplateByReportTypeID";
                    break;
                case 8001014://查询客户符合某特征值的数据列表
                    strResult = "BLLSLAutoUpdate_GetSOLRELIACustomInfo";
                    break;
                default:
                    break;
            }

            return strResult;
        }

        /// <summary>
        /// 获取单个系列信息
        /// </summary>
        public void FactorySeriseMoreInfo_Get(DALExecuteArgs args, t_ID CustomerType, t_BigID FactorySeriesID, out t_Object DSResult)
        {
            DSResult = new t_Object();
            // The series ID is sent as text and the customer type as Int16. Convert.ToInt16 throws
            // OverflowException for a value outside -32768..32767, such as 40000, before any
            // service call is made. The result is stored untyped.
            DSResult.Value = GetService.getFactorySeriseMoreInfo(FactorySeriesID.Value.ToString(), Convert.ToInt16(CustomerType.Value));
        }


        /// <summary>
        /// 获取单条品名代码体客户信息
        /// </summary>
        public void SingleBOMDoorInfo_Get(DALExecuteArgs args, t_ID CustomerType, t_BigID ItemNCodeID, out t_Object DSResult)
        {
            DSResult = new t_Object();
            // Same conversions as FactorySeriseMoreInfo_Get: the item code ID is sent as text and
            // the customer type as Int16.
            DSResult.Value = GetService.getSingleBOMDoorInfo(ItemNCodeID.Value.ToString(), Convert.ToInt16(CustomerType.Value)); ;
        }

        /// <summary>
        /// 根据工厂系列Id获取工厂名称
        /// </summary>
        public void FactorySerise_Get(DALExecuteArgs args, t_ID CustomerType, t_BigID FactorySeriesID, out t_Table DTFactorySeries)
        {
            DTFactorySeries = new t_Table();
            // The service result is cast straight to DataTable. Any other object type throws
            // InvalidCastException, while null passes through and leaves Value null.
            DTFactorySeries.Value = (DataTable)GetService.getFactorySerise(FactorySeriesID.Value.ToString(), Convert.ToInt16(CustomerType.Value));
        }

        /// <summary>
        /// 根据工厂系列名称，获取工厂名称列表数据
        /// </summary>
        public void FactorySeriseList_Get(DALExecuteArgs args, t_ID CustomerType, t_nDesc StructSeries, t_nDesc FactorySeriseLevel, out t_Table DTSeries)
        {
            DataTable dtSeries;
            DTSeries = new t_Table();

            // Both description values are passed through unchanged; only the customer type is
            // converted.
            dtSeries = (DataTable)GetService.getFactorySeriseList(StructSeries.Value, FactorySeriseLevel.Value, Convert.ToInt16(CustomerType.Value));

            DTSeries.Value = dtSeries;
        }

        /// <summary>
        /// 获取工厂系列级别信息
        /// </summary>
        public void FactorySeriseLevel_Get(DALExecuteArgs args, t_ID CustomerType, out t_Table DTFactorySeriseLevel)
        {
            DataTable dtRst;
            DTFactorySeriseLevel = new t_Table();
            // Only the customer type is sent, so every caller with the same type gets the same
            // level list.
            dtRst = (DataTable)GetService.getFactorySeriseLevel(Convert.ToInt16(CustomerType.Value));

            DTFactorySeriseLevel.Value = dtRst;
        }

        /// <summary>
        /// 获取所有客户名称和备注
        /// </summary>
        public void AllBOMDoorInfo_Get(DALExecuteArgs args, t_ID CustomerType, out t_Object DSResult)
        {
            DSResult = new t_Object();
            DSResult.Value = GetService.getAllBOMDoorInfo(Convert.ToInt16(CustomerType.Value));
        }

        /// <summary>
        /// 获取表头树
        /// </summary>
        public void BOMDoorTree_Get(DALExecuteArgs args, t_ID CustomerType, out t_Table DTResult)
        {
            DataTable dt;
            DTResult = new t_Table();
            // The first argument is the fixed string "1009", not a value from the caller. Callers
            // can vary only the customer type.
            dt = (DataTable)GetService.getBOMDoorTree("1009", Convert.ToInt16(CustomerType.Value));

            DTResult.Value = dt;
        }

        /// <summary>
        /// 获取客户对应列表表体
        /// </summary>
        public void BOMDoorList_Get(DALExecuteArgs args, t_ID CustomerType, t_nDesc ItemPropertyNCodeID01, out t_Table DTResult)
        {
            DataTable dt;
            DTResult = new t_Table();
            // ItemPropertyNCodeID01.Value is passed as is, without the ToString conversion used
            // for ID arguments elsewhere.
            dt = (DataTable)GetService.getBOMDoorList(ItemPropertyNCodeID01.Value, Convert.ToInt16(CustomerType.Value));
            DTResult.Value = dt;
        }

        /// <summary>
        /// 获取报表模板列表
        /// </summary>
        public void ReportTemplateList_Get(DALExecuteArgs args, t_ID CustomerType, out t_Table DTResult)
        {
            DataTable dt;
            DTResult = new t_Table();
            // Report fetches pass only the Int16 customer type, like the level fetch.
            dt = (DataTable)GetService.getReportTemplateList(Convert.ToInt16(CustomerType.Value));
            DTResult.Value = dt;
        }

        public void BDReport_Get(DALExecuteArgs args, t_ID CustomerType, out t_Object DSBDReport)
        {
            DSBDReport = new t_Object();
            // Two separate service calls are combined into one DataSet. The info table is added
            // first and the template table second, so callers find them at Tables[0] and
            // Tables[1].
            DataSet ds = new DataSet(); DataTable dt1, dt2;
            dt1 = (DataTable)GetService.getBDReportInfo(Convert.ToInt16(CustomerType.Value));
            dt2 = (DataTable)GetService.getBDReportTemplate(Convert.ToInt16(CustomerType.Value));
            // DataSet.Tables.Add throws if a returned table already belongs to another DataSet. It
            // also throws if both tables carry the same name, so neither table is stored.
            ds.Tables.Add(dt1);
            ds.Tables.Add(dt2);
            DSBDReport.Value = ds;
        }

        public void BLLSLAutoUpdate_GetBDReportType(DALExecuteArgs args, t_ID CustomerType, out t_Table DTResult)
        {
            DataTable dt;
            DTResult = new t_Table();
            // Returns the report types for the customer type in a t_Table.
            dt = (DataTable)GetService.getBDReportType(Convert.ToInt16(CustomerType.Value));
            DTResult.Value = dt;
        }

        public void BLLSLAutoUpdate_GetBDReportInfoByReportTypeID(DALExecuteArgs args, t_ID CustomerType, t_BigID ReportTypeID, out t_Table DTResult)
        {
            DataTable dt;
            DTResult = new t_Table();
            // ReportTypeID is converted to Int64 here, while the ID methods above convert their
            // t_BigID to a string.
            dt = (DataTable)GetService.getBDReportInfoByReportTypeID(Convert.ToInt16(CustomerType.Value), Convert.ToInt64(ReportTypeID.Value));
            DTResult.Value = dt;
        }

        public void BLLSLAutoUpdate_GetBDReportTemplateByReportTypeID(DALExecuteArgs args, t_ID CustomerType, t_BigID ReportTypeID, out t_Table DTResult)
        {
            DataTable dt;
            DTResult = new t_Table();
            // Takes the same two arguments as the info lookup above but calls the template
            // operation.
            dt = (DataTable)GetService.getBDReportTemplateByReportTypeID(Convert.ToInt16(CustomerType.Value), Convert.ToInt64(ReportTypeID.Value));
            DTResult.Value = dt;
        }

        /// <summary>
        /// This method has no out parameter. Its result goes only into args.SelectResult, replacing
        /// whatever that property held before.
        /// </summary>
        public void BLLSLAutoUpdate_GetBDFactory(DALExecuteArgs args, t_ID CustomerType)
        {
            DataTable dt;
            dt = (DataTable)GetService.GetBDFactory(Convert.ToInt16(CustomerType.Value));
            args.SelectResult = dt;
        }

        /// <summary>
        /// 查询客户符合某特征值的数据列表
        /// </summary>
        public void BLLSLAutoUpdate_GetSOLRELIACustomInfo(DALExecuteArgs args, t_Desc FieldName, t_Desc ConstValue)
        {
            DataTable dt;
            // Both values are sent as strings. A null Value on either argument throws
            // NullReferenceException at ToString before the service is called. The table is
            // returned through args.SelectResult, like GetBDFactory.
            dt = (DataTable)GetService.getSOLRELIACustomInfo(FieldName.Value.ToString(), ConstValue.Value.ToString());
            args.SelectResult = dt;
        }

        /// <summary>
        /// Every fetch method reaches the service only through this property.
        /// </summary>
        public GetFromServer GetService
        {
            get
            {
                // The client is built once, from the iniPath read in the constructor, and reused
                // on later calls. mGetFromServer is public, so a client assigned to it before
                // first access is used instead.
                if (mGetFromServer == null)
                    mGetFromServer = new GetFromServer(iniPath);
                return mGetFromServer;
            }
        }
    }
}
