/*
 * Business-layer wrapper for report template field rows. It maps stored-procedure type codes to
 * method names and passes single-row updates to the data layer. Its save path rebuilds a
 * template's field list: it first sets PrintDisplay on each supplied row that appears in the
 * lookup result from the data layer. Then, in one transaction, it deletes the template's existing
 * fields for the given business objects, reinserts every supplied row, and passes 0 to the
 * template's select-field update flag. Both data-layer objects are created in the constructor and
 * shared by the methods.
 */
using System;
using System.Linq;
using System.Data;

using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.IDALBD;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLBD
{
    public class BLLBDReportTemplateField : BLLObjectBase
    {
        public IDALBDReportTemplateField mBDReportTemplateField;
        public IDALBDReportTemplate mBDReportTemplate;
        /// <summary>
        /// 构造函数
        /// </summary>
        public BLLBDReportTemplateField()
        {
            mBDReportTemplateField = (IDALBDReportTemplateField)(DataOpeartion.CreateBDReportTemplateField());
            mBDReportTemplate = (IDALBDReportTemplate)(DataOpeartion.CreateBDReportTemplate());
        }

        /// <summary>
        /// Only 37808 and 37809 map to method names; any other code yields an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strSPMethod = "";
            switch (iSPType)
            {
                case 37808:
                    strSPMethod = "BDReportTemplateField_Update";
                    break;
                case 37809:
                    strSPMethod = "BDReportTemplateField_Save";
                    break;
            }
            return strSPMethod;
        }

        public void BDReportTemplateField_Update(DALExecuteArgs args, t_BigID ReportTemplateFieldID, t_ID ReportTemplateID, t_ID BizObjID,
            t_Desc FieldName, t_Bool PrintDisplay, t_nDesc Description, t_nText SelectFields)
        {
            // Only these two arguments are adjusted before forwarding; the rest reach the data
            // layer as given.
            PrintDisplay.IsNullToZero();
            Description.IsNullToEmpty();
            mBDReportTemplateField.BDReportTemplateField_Update(args, ReportTemplateFieldID, ReportTemplateID, BizObjID, FieldName, PrintDisplay, Description, SelectFields);
        }

        /// <summary>
        /// 保存报表模板定义
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="ReportTemplateID"></param>
        /// <param name="BizObjIDStr"></param>
        /// <param name="dtFields"></param>
        public void BDReportTemplateField_Save(DALExecuteArgs args, t_BigID SessionID, t_ID ReportTemplateID, t_nDesc BizObjIDStr, t_Table dtFields)
        {
            ReportTemplateID.IsNullToZero();
            BizObjIDStr.IsNullToEmpty();
            DataTable dtFieldRows = dtFields.Value;

            int? iReportTemplateID = ReportTemplateID.Value;
            // Nothing is deleted or written when the template ID is 0, the object-ID string is
            // empty or "0", or no table is supplied.
            if (iReportTemplateID == 0 || BizObjIDStr.Value == string.Empty)
            {
                return;
            }
            if (BizObjIDStr.Value == "0" || dtFieldRows == null)
            {
                return;
            }

            t_nDesc Description = new t_nDesc(string.Empty);
            t_nText SelectFields = new t_nText();
            DataTable dt = (DataTable)mBDReportTemplateField.BDReportTemplateField_GetDisplayFieldNames(args, ReportTemplateID, BizObjIDStr);

            foreach (DataRow dr in dtFieldRows.Rows)
            {
                string strFieldName = dr["FieldName"].ToString();
                // Doubling quotes keeps the Select filter valid, e.g. Cust'Code becomes
                // Cust''Code; BizObjID is placed unquoted, so it is compared as a number.
                strFieldName = strFieldName.Replace("'", "''");
                if (dt.Select(string.Format("FieldName = '{0}' and BizObjID = {1}", strFieldName, dr["BizObjID"])).Length == 0)
                {
                    continue;
                }
                // This writes into the caller's table; unmatched rows keep their incoming
                // PrintDisplay value.
                dr["PrintDisplay"] = true;
            }

            // The delete, inserts and flag update all use transArgs so they commit or fail
            // together.
            DBHelper.ExecInTransDelegate runner = transArgs =>
            {
                mBDReportTemplateField.BDReportTemplateField_Delete(transArgs, ReportTemplateID, BizObjIDStr);
                // One FieldID is passed by ref to every insert, and every row gets the same empty
                // Description and SelectFields.
                t_BigID FieldID = new t_BigID();

                foreach (DataRow dr in dtFieldRows.Rows)
                {
                    t_ID BizObjID = new t_ID();
                    t_Desc FieldName = new t_Desc();
                    t_Bool PrintDisplay = new t_Bool();

                    BizObjID.SetValueWithObject(dr["BizObjID"]);
                    FieldName.SetValueWithObject(dr["FieldName"]);
                    PrintDisplay.SetValueWithObject(dr["PrintDisplay"]);
                    mBDReportTemplateField.BDReportTemplateField_Insert(transArgs, ref FieldID, ReportTemplateID, BizObjID, FieldName, PrintDisplay, Description, SelectFields);
                }

                // The login name comes from the outer args, not from transArgs.
                string strLoginName = args.LoginName;
                mBDReportTemplate.BDReportTemplate_UpdateNeedUpdateSelectField(transArgs, SessionID, new t_nUser(strLoginName), ReportTemplateID, new t_Bool((byte?)0));
            };

            DBHelper.ExecInTrans(args, runner);
        }
    }
}
