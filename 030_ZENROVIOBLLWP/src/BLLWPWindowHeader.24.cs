/*
 * Builds a two-column table of parameter codes and decimal values for one window product from its
 * header rows, construction drawing detail rows, window description ID and a parameter table. A
 * first pass over the header rows fills in missing glass settings from instance fields, then adds
 * up district areas and counts and glass and gauze sash counts by unit type. A second pass, run
 * only when detail rows exist, counts detail rows per door and reads mDvSysParm for the frame
 * count, frame flag, material flags and door number. Header rows are changed in place,
 * mInvoiceDetailID is set from the first header row, and mDvSysParm keeps the row filter set here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Text.RegularExpressions;

using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.IBLLWP;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using System.Runtime.CompilerServices;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLWP
{
    public partial class BLLWPWindowHeader : BLLObjectBase, IBLLWPWindowHeader
    {
        /// <summary>
        /// 计算窗户表头的参数代码及数值
        /// </summary>
        /// <param name="e">数据库连接和事务参数</param>
        /// <param name="t_Product_WindowHeader">产品信息</param>
        /// <param name="t_ConstructionDrawingDetail">产品施工图明细数据</param>
        /// <param name="windowDescribeWPID">窗户描述ID</param>
        /// <param name="dtparm">参数列表</param>
        /// <returns>参数代码及数值表</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataTable WPWindowHeader(ZENROVIO.DALProfile.DALExecuteArgs e,
            t_Table t_Product_WindowHeader, t_Table t_ConstructionDrawingDetail,
            t_BigID windowDescribeWPID, DataTable dtparm)
        {
            //单元类型表
            DataTable dtUnitType = mDALWPUnitType.GetList(e);

            //返回值
            DataTable dtResult = new DataTable();
            // Every value is stored as decimal, so the integer counters and flags added later are
            // widened into this column.
            dtResult.Columns.Add("Code", typeof(string));
            dtResult.Columns.Add("CodeValue", typeof(decimal));

            // These counters start at zero and keep that value when their source rows or
            // parameters are absent, so a missing table yields zero-valued codes rather than
            // missing codes.
            int intFirstDistrictCount = 0;
            int intSecondDistrictCount = 0;
            int intAgainstLineCount = 0;
            int intGlassSashCount = 0;
            int intGauzeSashCount = 0;
            int intMaterialB25 = 0;
            int intMaterialB26 = 0;
            int intMaterialB27 = 0;
            int intMaterialB28 = 0;
            decimal decFirstDistrictArea = 0m;
            decimal decSecondDistrictArea = 0m;
            int intFrameFlag = 0;
            // Description IDs 6 and 7 make the sash branches below add only to the gauze count and
            // never to the glass count.
            bool bScreenByType = windowDescribeWPID.Value == 6 || windowDescribeWPID.Value == 7;

            if (t_Product_WindowHeader.Value.Columns.Contains("InvoiceDetailID"))
            {
                // Only the first header row sets the invoice detail ID, even when there are
                // several header rows.
                if (t_Product_WindowHeader.Value.Rows.Count > 0)
                {
                    mInvoiceDetailID = Convert.ToInt32(t_Product_WindowHeader.Value.Rows[0]["InvoiceDetailID"]);
                }

                //体现产品表头所有行数据
                foreach (DataRow drHeader in t_Product_WindowHeader.Value.Rows)
                {
                    // Defaults are applied only when all three glass columns are DBNull. Inside
                    // this branch the checked columns are DBNull, so they always take the instance
                    // default; GlassSpaceWidth can still hold a value, and it is kept unless it is
                    // zero.
                    if (drHeader["WPDoubleGlassNCodeID"] == DBNull.Value
                        && drHeader["WPInnerGlassNCodeID"] == DBNull.Value
                        && drHeader["WPOuterGlassNCodeID"] == DBNull.Value)
                    {
                        if (mIsWPDoubleGlass)
                        {
                            // Double-glass rows get only the double-glass ID, and the inner and
                            // outer IDs stay DBNull.
                            drHeader["WPDoubleGlassNCodeID"] = (drHeader["WPDoubleGlassNCodeID"] == DBNull.Value || Convert.ToInt64(drHeader["WPDoubleGlassNCodeID"]) == 0) ? (object)mDoubleGlassNCodeID : drHeader["WPDoubleGlassNCodeID"];
                            drHeader["IsWPDoubleGlass"] = mIsWPDoubleGlass;
                        }
                        else
                        {
                            drHeader["WPInnerGlassNCodeID"] = (drHeader["WPInnerGlassNCodeID"] == DBNull.Value || Convert.ToInt64(drHeader["WPInnerGlassNCodeID"]) == 0) ? (object)mInnerGlassNCodeID : drHeader["WPInnerGlassNCodeID"];
                            drHeader["WPOuterGlassNCodeID"] = (drHeader["WPOuterGlassNCodeID"] == DBNull.Value || Convert.ToInt64(drHeader["WPOuterGlassNCodeID"]) == 0) ? (object)mOuterGlassNCodeID : drHeader["WPOuterGlassNCodeID"];
                            drHeader["GlassSpaceWidth"] = (drHeader["GlassSpaceWidth"] == DBNull.Value || Convert.ToDecimal(drHeader["GlassSpaceWidth"]) == 0m) ? (object)mGlassSpaceWidth : drHeader["GlassSpaceWidth"];
                            drHeader["IsWPDoubleGlass"] = mIsWPDoubleGlass;
                        }
                    }

                    string strDistrictName = drHeader["WPDistrictName"].ToString();
                    // A value above zero means the row has a screen window, and the branches below
                    // then add extra gauze sashes.
                    int intScreenWindow = Convert.ToInt32(drHeader["IsContainScreenWindow"]);
                    int intUnitType = Convert.ToInt32(drHeader["WPUnitType"]);
                    decimal decArea = Convert.ToDecimal(drHeader["DistrictArea"]);
                    string strDoorName = drHeader["WPDoorName"].ToString();
                    string strParmDistrictName = drHeader["WPDistrictName"].ToString();

                    // IsContainAgainstLine is read as an integer, and a row adds to the B21 count
                    // only when the value is exactly 1.
                    if (Convert.ToInt64(drHeader["IsContainAgainstLine"]) == 1)
                    {
                        intAgainstLineCount++;
                    }

                    // Unit type 284 takes its sash counts from the row's own activity columns
                    // instead of the unit type table. The continue below keeps it out of every
                    // later counting step.
                    if (intUnitType == 284)
                    {
                        int intGlassCount = Convert.ToInt32(drHeader["ActivityGlassCount"]);
                        int intGauzeCount = Convert.ToInt32(drHeader["ActivityGauzeCount"]);
                        int intFixedCount = 0;
                        // FixedCount is optional. When the column is missing, such rows add
                        // nothing to the first-district count unless the district name matches the
                        // first literal, which forces the value to 1.
                        if (drHeader.Table.Columns.Contains("FixedCount"))
                        {
                            intFixedCount = Convert.ToInt32(drHeader["FixedCount"]);
                        }

                        if (strDistrictName == "")
                        {
                            intFixedCount = 1;
                            decFirstDistrictArea += decArea;
                        }
                        else if (strDistrictName == "")
                        {
                            // Rows in the second branch add both area and one to the
                            // second-district count, but their FixedCount still goes to the
                            // first-district count below.
                            decSecondDistrictArea += decArea;
                            intSecondDistrictCount++;
                        }

                        intFirstDistrictCount += intFixedCount;
                        intGlassSashCount += intGlassCount;
                        intGauzeSashCount += intGauzeCount;
                        continue;
                    }

                    // A row whose district name matches this literal adds one to the
                    // first-district count and its area, and no sashes are counted for it.
                    if (strDistrictName == "")
                    {
                        intFirstDistrictCount++;
                        decFirstDistrictArea += decArea;
                        continue;
                    }

                    decSecondDistrictArea += decArea;
                    intSecondDistrictCount++;

                    // The unit type table is searched by number. When no row matches, the district
                    // area and count already added remain, but the row adds no sashes.
                    DataRow[] drsUnitType = dtUnitType.Select("WPUnitType=" + intUnitType);
                    if (drsUnitType.Length == 0)
                    {
                        continue;
                    }

                    // Only the first matching unit type row is used, and its ConstText decides
                    // which sash branch applies.
                    string strConstText = drsUnitType[0]["ConstText"].ToString();
                    if (strConstText == "" || strConstText == "")
                    {
                        if (bScreenByType)
                        {
                            // When the description is 6 or 7, the gauze count takes the value the
                            // glass count would otherwise get. Here that is 2 for 2.
                            intGauzeSashCount += 2;
                        }
                        else
                        {
                            // Otherwise a screen adds gauze on top of the glass sashes. For
                            // example, a screened unit here adds 2 gauze and 2 glass.
                            if (intScreenWindow > 0)
                            {
                                intGauzeSashCount += 2;
                            }
                            intGlassSashCount += 2;
                        }
                    }
                    else if (strConstText == "" || strConstText == "" || strConstText == "" || strConstText == "")
                    {
                        if (bScreenByType)
                        {
                            intGauzeSashCount++;
                        }
                        else
                        {
                            if (intScreenWindow > 0)
                            {
                                intGauzeSashCount++;
                            }
                            if (strConstText == "" && strConstText == "")
                            {
                                intGlassSashCount += 2;
                            }
                            else
                            {
                                intGlassSashCount++;
                            }
                        }
                    }
                    else if (strConstText == "")
                    {
                        // In this and the next three branches, a screened unit without
                        // screen-by-type adds fewer gauze sashes than glass sashes. Here it is 1
                        // gauze against 2 glass.
                        if (bScreenByType)
                        {
                            intGauzeSashCount += 2;
                        }
                        else
                        {
                            if (intScreenWindow > 0)
                            {
                                intGauzeSashCount++;
                            }
                            intGlassSashCount += 2;
                        }
                    }
                    else if (strConstText == "")
                    {
                        if (bScreenByType)
                        {
                            intGauzeSashCount += 3;
                        }
                        else
                        {
                            if (intScreenWindow > 0)
                            {
                                intGauzeSashCount++;
                            }
                            intGlassSashCount += 3;
                        }
                    }
                    else if (strConstText == "")
                    {
                        if (bScreenByType)
                        {
                            intGauzeSashCount += 4;
                        }
                        else
                        {
                            if (intScreenWindow > 0)
                            {
                                intGauzeSashCount += 2;
                            }
                            intGlassSashCount += 4;
                        }
                    }
                    else if (strConstText == "")
                    {
                        if (bScreenByType)
                        {
                            intGauzeSashCount += 5;
                        }
                        else
                        {
                            if (intScreenWindow > 0)
                            {
                                intGauzeSashCount += 2;
                            }
                            intGlassSashCount += 5;
                        }
                    }
                    else if (strConstText == "")
                    {
                        if (bScreenByType)
                        {
                            intGauzeSashCount += 6;
                        }
                        else
                        {
                            if (intScreenWindow > 0)
                            {
                                // The door and district names have single quotes doubled so they
                                // stay valid inside the DataTable.Select expression. The lookup
                                // reads the WPSFQ parameter for this exact door and district.
                                DataRow[] drsSFQ = dtparm.Select(string.Format("DoorName='{0}' and DistrictName='{1}' and ParmName = 'WPSFQ'", strDoorName.Replace("'", "''"), strDistrictName.Replace("'", "''")));
                                if (drsSFQ.Length > 0)
                                {
                                    // A positive WPSFQ value is used as the gauze count. A zero, a
                                    // negative value or no row falls back to 2, so WPSFQ = 3 adds
                                    // 3 and WPSFQ = 0 adds 2, while the glass count still rises by
                                    // 6.
                                    int intSFQ = Convert.ToInt32(drsSFQ[0]["ParmValue"]);
                                    if (intSFQ > 0)
                                    {
                                        intGauzeSashCount += intSFQ;
                                    }
                                    else
                                    {
                                        intGauzeSashCount += 2;
                                    }
                                }
                                else
                                {
                                    intGauzeSashCount += 2;
                                }
                            }
                            intGlassSashCount += 6;
                        }
                    }
                    else if (strConstText == "")
                    {
                        // This branch never looks at the screen flag, so a screened unit adds no
                        // gauze unless screen-by-type applies.
                        if (bScreenByType)
                        {
                            intGauzeSashCount += 8;
                        }
                        else
                        {
                            intGlassSashCount += 8;
                        }
                    }
                    else if (intUnitType == 100)
                    {
                        // Unit type 100 is reached only when ConstText matches none of the
                        // literals above. Its glass count comes only from the WPGFQ parameter for
                        // the door and district, and nothing is added when that parameter is
                        // missing.
                        DataRow[] drsGFQ = dtparm.Select("ParmName = 'WPGFQ' and DoorName = '" + strDoorName.Replace("'", "''") + "'and DistrictName = '" + strParmDistrictName.Replace("'", "''") + "'");
                        if (drsGFQ.Length > 0)
                        {
                            intGlassSashCount += Convert.ToInt32(drsGFQ[0]["ParmValue"]);
                        }
                    }
                }
            }

            int intFirstDetailCount = 0;
            int intSecondDetailCount = 0;
            int intFrameCount = 0;
            int intDoorNumber = 0;
            string strLastDoorName = "";

            // When there is no detail table, the codes B19, B20, B24 and B25 to B30 all stay zero.
            if (t_ConstructionDrawingDetail.Value != null)
            {
                // Each pass replaces the two detail counts instead of adding to them. B19 and B20
                // therefore hold the counts for the last header row's door, and strLastDoorName
                // ends as that same door name.
                foreach (DataRow drHeader in t_Product_WindowHeader.Value.Rows)
                {
                    string doorName = drHeader["WPDoorName"].ToString();
                    strLastDoorName = drHeader["WPDoorName"].ToString();
                    // The filter keeps only the detail rows accepted by IsDetailRowUsable, and the
                    // list is rebuilt for every header row.
                    List<DataRow> drsDetail = t_ConstructionDrawingDetail.Value.Rows.OfType<DataRow>().Where(IsDetailRowUsable).ToList();
                    if (drsDetail == null)
                    {
                        continue;
                    }

                    // rowIndex is passed by reference into both predicates and is not reset
                    // between the two Count calls. Whatever value the first count leaves in it
                    // carries into the second.
                    int rowIndex = 0;
                    intFirstDetailCount = drsDetail.OfType<DataRow>().Count(dr => IsFirstDetailOfDoor(dr, doorName, ref rowIndex));
                    intSecondDetailCount = drsDetail.OfType<DataRow>().Count(dr => IsSecondDetailOfDoor(dr, doorName, ref rowIndex));
                }

                if (mDvSysParm != null)
                {
                    string strParmValue = "";
                    // The frame count is 0 when IsSimpleWindow is not found. It is 1 for any value
                    // other than "1". For "1" it is the parsed FrameCount parameter, and TryParse
                    // leaves 0 when that text is missing or not a number.
                    if (FindParmValue("", "", "IsSimpleWindow", ref strParmValue))
                    {
                        if (string.Equals(strParmValue, "1"))
                        {
                            if (FindParmValue("", "", "FrameCount", ref strParmValue))
                            {
                                int.TryParse(strParmValue, out intFrameCount);
                            }
                        }
                        else
                        {
                            intFrameCount = 1;
                        }
                    }
                }

                bool bIsGDoor = false;
                // The LIKE pattern marks the product as a G door when any detail row's door name
                // starts with G. This changes the frame flag rule and turns off the door number.
                if (t_ConstructionDrawingDetail.Value.Select("WPDoorName like 'G%'").Length > 0)
                {
                    bIsGDoor = true;
                }

                if (mDvSysParm != null)
                {
                    // The filter stays on the shared view after this method returns, and any later
                    // reader of mDvSysParm sees only FrameCount rows.
                    mDvSysParm.RowFilter = "ParmName ='FrameCount'";
                    // Outside description 3, non-G doors get flag 1 when FrameCount is above 1.
                    // FrameCount 2 gives 1, and FrameCount 1 gives 0.
                    if (windowDescribeWPID.Value != 3 && mDvSysParm.Count > 0 && !bIsGDoor)
                    {
                        intFrameFlag = Convert.ToInt32(mDvSysParm[0]["ParmValue"]) > 1 ? 1 : 0;
                    }
                    // G doors with description 4 use a higher threshold, so FrameCount 2 gives 0
                    // and FrameCount 3 gives 1. G doors with other descriptions keep flag 0.
                    if (windowDescribeWPID.Value != 3 && mDvSysParm.Count > 0 && windowDescribeWPID.Value == 4 && bIsGDoor)
                    {
                        intFrameFlag = Convert.ToInt32(mDvSysParm[0]["ParmValue"]) > 2 ? 1 : 0;
                    }
                }

                string strMaterialClassType = string.Empty;
                if (t_ConstructionDrawingDetail.Value.Rows.Count > 0)
                {
                    // The material class text comes only from the first detail row. An empty
                    // detail table leaves it as string.Empty.
                    strMaterialClassType = t_ConstructionDrawingDetail.Value.Rows[0]["MaterialClassTypeInfo"].ToString();
                }

                // Each material flag is 1 when the class text equals the literal it is compared
                // with, and 0 otherwise.
                intMaterialB28 = strMaterialClassType == "" ? 1 : 0;
                intMaterialB25 = strMaterialClassType == "" ? 1 : 0;
                intMaterialB26 = strMaterialClassType == "" ? 1 : 0;
                intMaterialB27 = strMaterialClassType == "" ? 1 : 0;

                if (strLastDoorName != "" && !bIsGDoor)
                {
                    // The lookbehind takes the first run of digits that has letters before it. For
                    // example, "C12" gives 12 and "C12A3" gives 12, while a name with no leading
                    // letters such as "12" gives an empty match, so TryParse leaves 0.
                    int.TryParse(Regex.Match(strLastDoorName, "(?<=[A-Za-z]+)[0-9]+").Value, out intDoorNumber);
                }
            }

            // The result rows are added in a fixed order of codes, one row per code, whatever the
            // input. B13 and B18 come from instance fields that this method does not set.
            DataRow drAdd = dtResult.NewRow();
            drAdd["Code"] = "B06";
            drAdd["CodeValue"] = decSecondDistrictArea;
            dtResult.Rows.Add(drAdd);

            drAdd = dtResult.NewRow();
            drAdd["Code"] = "B07";
            drAdd["CodeValue"] = decFirstDistrictArea;
            dtResult.Rows.Add(drAdd);

            drAdd = dtResult.NewRow();
            drAdd["Code"] = "B04";
            drAdd["CodeValue"] = intSecondDistrictCount;
            dtResult.Rows.Add(drAdd);

            drAdd = dtResult.NewRow();
            drAdd["Code"] = "B05";
            drAdd["CodeValue"] = intFirstDistrictCount;
            dtResult.Rows.Add(drAdd);

            drAdd = dtResult.NewRow();
            drAdd["Code"] = "B11";
            drAdd["CodeValue"] = intGlassSashCount;
            dtResult.Rows.Add(drAdd);

            drAdd = dtResult.NewRow();
            drAdd["Code"] = "B12";
            drAdd["CodeValue"] = intGauzeSashCount;
            dtResult.Rows.Add(drAdd);

            drAdd = dtResult.NewRow();
            drAdd["Code"] = "B13";
            drAdd["CodeValue"] = mFlexibleCount;
            dtResult.Rows.Add(drAdd);

            drAdd = dtResult.NewRow();
            drAdd["Code"] = "B18";
            drAdd["CodeValue"] = mIsFlexible ? 1 : 0;
            dtResult.Rows.Add(drAdd);

            drAdd = dtResult.NewRow();
            drAdd["Code"] = "B19";
            drAdd["CodeValue"] = intFirstDetailCount;
            dtResult.Rows.Add(drAdd);

            drAdd = dtResult.NewRow();
            drAdd["Code"] = "B20";
            drAdd["CodeValue"] = intSecondDetailCount;
            dtResult.Rows.Add(drAdd);

            drAdd = dtResult.NewRow();
            drAdd["Code"] = "B21";
            drAdd["CodeValue"] = intAgainstLineCount;
            dtResult.Rows.Add(drAdd);

            drAdd = dtResult.NewRow();
            drAdd["Code"] = "B24";
            drAdd["CodeValue"] = intFrameCount;
            // B24 is the frame count worked out from IsSimpleWindow and FrameCount above. B29
            // holds the separate flag taken from the filtered view.
            dtResult.Rows.Add(drAdd);

            drAdd = dtResult.NewRow();
            drAdd["Code"] = "B25";
            drAdd["CodeValue"] = intMaterialB25;
            dtResult.Rows.Add(drAdd);

            drAdd = dtResult.NewRow();
            drAdd["Code"] = "B26";
            drAdd["CodeValue"] = intMaterialB26;
            dtResult.Rows.Add(drAdd);

            drAdd = dtResult.NewRow();
            drAdd["Code"] = "B27";
            drAdd["CodeValue"] = intMaterialB27;
            dtResult.Rows.Add(drAdd);

            drAdd = dtResult.NewRow();
            drAdd["Code"] = "B28";
            drAdd["CodeValue"] = intMaterialB28;
            dtResult.Rows.Add(drAdd);

            drAdd = dtResult.NewRow();
            drAdd["Code"] = "B29";
            drAdd["CodeValue"] = intFrameFlag;
            dtResult.Rows.Add(drAdd);

            drAdd = dtResult.NewRow();
            drAdd["Code"] = "B30";
            drAdd["CodeValue"] = intDoorNumber;
            // B30 is the numeric part of the last header row's door name, or 0 for G doors and for
            // names without letters followed by digits.
            dtResult.Rows.Add(drAdd);

            return dtResult;
        }
    }
}
