/*
 * Looks up the picture that belongs to an item and that picture's detail rows through direct SQL
 * queries. It also tests a parameter value against a criterion by one of several comparison kinds,
 * copies four picture detail values into page fields, and disposes the page. PriceSettingCondition
 * returns the parameter rows for an item, plus the picture ID taken from the first row. That ID
 * string is the input QueryDoorWPPictureDetail expects. CheckParmValue stands apart: it catches
 * any exception, shows a tip and returns false.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using CYSAREX.Data;
using ZalveZa.UIControl;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using CYSAREX.DWPUB.Contants;
using ZalveZa.WP;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.SLDBAction;
using ZalveZa.DoorDesign;

namespace ZalveZa.SM
{
    public partial class SMSalesOrderDetailChildItem_b : UIPageBase
    {
        /// <summary>
        /// Joins each picture parameter row to its picture, its parameter code and any door header,
        /// and filters by item code. The code is a long, so it enters the SQL text as plain digits.
        /// </summary>
        private DataTable PriceSettingCondition(long itemnCode, out string BOMDoorWPPictureID)
        {
            int affectRows; CYSAREX.Data.Contants.enDataProxyError errorType = 0; string outMessage; int resultFlag;
            DataTable dt;
            // Stays "0" when the query finds no rows, so the caller always gets an ID string back.
            BOMDoorWPPictureID = "0";

            outMessage = "";
            DataView dv = ZalveZa.Data.WSSynCaller.DirectQuery(@"             
select pp.BOMDoorParmID, pp.BOMDoorWPPictureID, dp.BOMParmCode
from MMBOMDoorWPPictureParm pp
inner join MMBOMDoorWPPicture p on
	pp.BOMDoorWPPictureID=p.BOMDoorWPPictureID
left join MMBOMDoorParm dp on
    dp.BOMDoorParmID = pp.BOMDoorParmID
left join MMBOMDoorHeader h on
	h.BOMDoorWPPictureID=p.BOMDoorWPPictureID
where   ItemNCodeID = " + itemnCode, "", ref affectRows, ref errorType, ref outMessage, ref resultFlag);
            // The proxy's outcome goes to ProxyBaseClass.DoError before dv.Table is read.
            ProxyBaseClass.DoError(affectRows, errorType, outMessage);
            dt = dv.Table;
            if (dt.Rows.Count <= 0)
                return dt;

            // Only the first row's picture ID is used. If the rows belong to pictures 5 and 7 in
            // that order, the result is "5".
            BOMDoorWPPictureID = dt.Rows[0]["BOMDoorWPPictureID"].ToString().Trim();
            return dt;
        }

        private DataView QueryDoorWPPictureDetail(string BOMDoorWPPictureID)
        {
            int affectRows; CYSAREX.Data.Contants.enDataProxyError errorType; string outMessage; int resultFlag;
            long pictureID;
            // A non-numeric ID leaves pictureID at 0, so the query then filters on picture 0.
            long.TryParse(BOMDoorWPPictureID, out pictureID);

            DataView dv = ZalveZa.Data.WSSynCaller.DirectQuery(@"             
select * from MMBOMDoorWPPictureDetail
where   BOMDoorWPPictureID = " + pictureID, "", ref affectRows, ref errorType, ref outMessage, ref resultFlag);
            ProxyBaseClass.DoError(affectRows, errorType, outMessage);

            return dv;

        }

        /// <summary>
        /// Compares bomParmCode against criteriaValue by the kind chosen in bomParmCtrlTypCode.
        /// Codes outside 0 to 8 give false.
        /// </summary>
        private bool CheckParmValue(int bomParmCtrlTypCode, string criteriaValue
, string bomParmCode, int bomParmDataTypCode)
        {
            try
            {
                decimal fltMin, fltMax;
                string[] criteriaValues;
                decimal bomParmValueForNumeric;
                decimal criteriaValueForNumeric;
                bool result = false;

                switch (bomParmCtrlTypCode)
                {
                    case 0:
                        // Numeric comparisons run only for data type codes 2 and 3, and any other
                        // code gives false. A string that fails to parse counts as 0, so "abc"
                        // against criterion "-1" is compared as 0 > -1, which is true.
                        if (bomParmDataTypCode != 2 && bomParmDataTypCode != 3)
                            return false;
                        decimal.TryParse(criteriaValue, out criteriaValueForNumeric);
                        decimal.TryParse(bomParmCode, out bomParmValueForNumeric);
                        return bomParmValueForNumeric > criteriaValueForNumeric;

                    case 1:
                        if (bomParmDataTypCode != 2 && bomParmDataTypCode != 3)
                            return false;
                        decimal.TryParse(criteriaValue, out criteriaValueForNumeric);
                        decimal.TryParse(bomParmCode, out bomParmValueForNumeric);
                        return bomParmValueForNumeric < criteriaValueForNumeric;

                    case 2:
                        return CheckEqualValue(criteriaValue, bomParmCode);

                    case 3:
                        // A criterion with a dash is an inclusive min-max range. "10-20" with "15"
                        // gives true and with "25" gives false. Parts after the second, as in
                        // "1-2-3", are ignored. Without a dash, values[0] is the whole criterion
                        // and is checked for equality.
                        string[] values = criteriaValue.Split(new[] { '-' });
                        if (values.Length > 1)
                        {
                            decimal.TryParse(values[0], out fltMin);
                            decimal.TryParse(values[1], out fltMax);
                            decimal.TryParse(bomParmCode, out bomParmValueForNumeric);
                            return fltMin <= bomParmValueForNumeric && bomParmValueForNumeric <= fltMax;
                        }
                        else
                        {
                            return CheckEqualValue(values[0], bomParmCode);
                        }

                    case 4:
                        if (bomParmDataTypCode != 2 && bomParmDataTypCode != 3)
                            return false;
                        decimal.TryParse(criteriaValue, out criteriaValueForNumeric);
                        decimal.TryParse(bomParmCode, out bomParmValueForNumeric);
                        return bomParmValueForNumeric <= criteriaValueForNumeric;

                    case 5:
                        if (bomParmDataTypCode != 2 && bomParmDataTypCode != 3)
                            return false;
                        decimal.TryParse(criteriaValue, out criteriaValueForNumeric);
                        decimal.TryParse(bomParmCode, out bomParmValueForNumeric);
                        return bomParmValueForNumeric >= criteriaValueForNumeric;

                    case 6:
                        return CheckNotEqualValue(criteriaValue, bomParmCode);

                    case 7:
                        // "&&" is tested before "||", so a criterion holding both is split on "&&"
                        // only.
                        if (criteriaValue.Contains("&&"))
                        {
                            // Every part must appear as a substring. "A&&B" matches "AB1" but not
                            // "A1". If the split leaves no parts, as with "&&", the loop never
                            // runs and result stays false.
                            criteriaValues = criteriaValue.Split(new string[] { "&&" }, StringSplitOptions.RemoveEmptyEntries);
                            for (int i = 0; i < criteriaValues.Length; i++)
                            {
                                result = bomParmCode.Contains(criteriaValues[i].Trim());
                                if (!result)
                                    return false;
                            }
                            return result;
                        }
                        else if (criteriaValue.Contains("||"))
                        {
                            // One part appearing anywhere in the value is enough.
                            criteriaValues = criteriaValue.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                            for (int i = 0; i < criteriaValues.Length; i++)
                            {
                                if (bomParmCode.Contains(criteriaValues[i].Trim()))
                                    return true;
                            }
                            return false;
                        }
                        else
                        {
                            // Without separators, the whole criterion is searched for untrimmed.
                            return bomParmCode.Contains(criteriaValue);
                        }

                    case 8:
                        if (criteriaValue.Contains("&&"))
                        {
                            criteriaValues = criteriaValue.Split(new string[] { "&&" }, StringSplitOptions.RemoveEmptyEntries);
                            for (int i = 0; i < criteriaValues.Length; i++)
                            {
                                // None of the parts may appear. "A&&B" fails for "A1" and passes
                                // for "C1".
                                result = !bomParmCode.Contains(criteriaValues[i].Trim());
                                if (!result)
                                    return false;
                            }
                            return result;
                        }
                        else if (criteriaValue.Contains("||"))
                        {
                            // True as soon as any one part is missing from the value.
                            criteriaValues = criteriaValue.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                            for (int i = 0; i < criteriaValues.Length; i++)
                            {
                                if (!bomParmCode.Contains(criteriaValues[i].Trim()))
                                    return true;
                            }
                            return false;
                        }
                        else
                        {
                            // Without separators, the whole criterion must be absent from the
                            // value.
                            return !bomParmCode.Contains(criteriaValue);
                        }

                    default:
                        return false;
                }

            }
            catch (Exception)
            {
                // Reached on any exception, for example a null criterion or value. The tip names
                // the value, and the check counts as failed.
                Tips.Base.ShowCommonTips("参数值[" + bomParmCode + "]格式不正确");
                return false;
            }
        }

        /// <summary>
        /// 获取部件表规格的详细值
        /// </summary>
        /// <param name="dtDoorWPPictureDetail"></param>
        private void GetBOMDoorWPPicture(DataTable dtDoorWPPictureDetail)
        {
            // Only rows with these four content codes are read; all others are skipped.
            DataRow[] rows = dtDoorWPPictureDetail.Select("ParmCodeContent in (1,2,11,17)");
            for (int index = 0; index < rows.Length; index++)
            {
                DataRow dr = rows[index];
                int parmCodeContent = CYSAREX.General.Convert.ToInt32(dr["ParmCodeContent"]);
                string bomParmValue = dr["BOMParmValue"].ToString();

                // Each code writes its own field. A failed float parse sets that field to 0, and
                // when two rows share a code the later row wins.
                switch (parmCodeContent)
                {
                    case 1:
                        float.TryParse(bomParmValue, out nfq);
                        break;
                    case 2:
                        float.TryParse(bomParmValue, out nfr);
                        break;
                    case 11:
                        float.TryParse(bomParmValue, out nft);
                        break;
                    case 17:
                        float.TryParse(bomParmValue, out nfs);
                        break;

                }
            }

        }
        protected override void Dispose(bool disposing)
        {
            // ngd is disposed only during explicit disposal and only when it is set, before the
            // base class releases its own resources.
            if (disposing && (ngd != null))
            {
                ngd.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
