/*
 * Picks the quoted string that the PPID expression of a window-header part uses, choosing from
 * order data between the class-level values clf and clg, or else falling back to GetDefaultString
 * or cmq. Each method reads MaterialTypeID and other columns from the order row, and builds its
 * own result only when the material type is in its set and the shared flag clk is true. A side
 * flag comes from fixed lineID tables, and the shared fields ckj, ckx, cky and ckw change which
 * value is used or comes first. Built results are wrapped in single quotes.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;

using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLWP;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLWP
{
    public partial class BLLWPWindowHeader : BLLObjectBase, IBLLWPWindowHeader
    {
        #region【造型木皮类型表面A】
        /// <summary>
        /// 【木皮表面A-背部方式】
        /// </summary>
        /// <param name="executeArgs"></param>
        /// <param name="sGroupName">手扫件分组</param>
        /// <param name="drOrderInfo"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetPPIDExpress_BackSTY_Face1(DALExecuteArgs executeArgs, string sGroupName, DataRow drOrderInfo)
        {
            // Convert.ToInt32 throws on DBNull, so the row must hold a value in each of these
            // columns.
            int i_MTYP = Convert.ToInt32(drOrderInfo["MaterialTypeID"]);
            int iBGTYPE = Convert.ToInt32(drOrderInfo["PressInstallType"]);//压贴工艺：0-无部品;1-单贴;2-双贴;
            int i_dcjxh = 0;//手扫件序号

            // A group name missing from ckj keeps index 0, so that piece follows the i_dcjxh == 0
            // branch.
            if (ckj.ContainsKey(sGroupName))
                i_dcjxh = ckj[sGroupName];

            int i_ThickType = Convert.ToInt32(drOrderInfo["BOMDoorStructType"]);
            // By default lineFirst is clf and lineSecond is clg; the swap below can reverse them.
            string lineFirst = clf;
            string lineSecond = clg;

            // The selected rows are only tested for being non-empty, so cky acts as a list of
            // struct types that allow the swap.
            DataRow[] drStructs = cky.Select("BOMDoorStructType=" + i_ThickType.ToString());
            // The swap needs both ckx == 1 and the struct type to be listed in cky; if either is
            // missing, the default order stays.
            if (ckx == 1 && drStructs.Length > 0)
            {
                lineFirst = clg;
                lineSecond = clf;
            }

            // Only material types 6 and 89 with clk set reach the index rules; every other row
            // goes to cmq.
            if ((i_MTYP == 6 || i_MTYP == 89) && clk)
            {
                // Example: index 0 with double press (2) gives lineSecond, which is clg when
                // nothing was swapped. Index 1 uses the reverse pairing, so single press (1) gives
                // lineSecond.
                if (i_dcjxh == 0)
                {
                    if (iBGTYPE == 2)
                        return "'" + lineSecond + "'";
                    if (iBGTYPE == 1)
                        return "'" + lineFirst + "'";
                }
                else if (i_dcjxh == 1)
                {
                    if (iBGTYPE == 1)
                        return "'" + lineSecond + "'";
                    if (iBGTYPE == 2)
                        return "'" + lineFirst + "'";
                }
                else if (i_dcjxh == 2)
                {
                    // For indexes 2 and 3 the struct type also decides: types 35 and 36 use one
                    // pairing, and type 37 uses the reverse. Index 3 flips both pairings compared
                    // with index 2.
                    if (i_ThickType == 35 || i_ThickType == 36)
                    {
                        if (iBGTYPE == 2)
                            return "'" + lineSecond + "'";
                        if (iBGTYPE == 1)
                            return "'" + lineFirst + "'";
                    }
                    else if (i_ThickType == 37)
                    {
                        if (iBGTYPE == 1)
                            return "'" + lineSecond + "'";
                        if (iBGTYPE == 2)
                            return "'" + lineFirst + "'";
                    }
                }
                else if (i_dcjxh == 3)
                {
                    if (i_ThickType == 35 || i_ThickType == 36)
                    {
                        if (iBGTYPE == 1)
                            return "'" + lineSecond + "'";
                        if (iBGTYPE == 2)
                            return "'" + lineFirst + "'";
                    }
                    else if (i_ThickType == 37)
                    {
                        if (iBGTYPE == 2)
                            return "'" + lineSecond + "'";
                        if (iBGTYPE == 1)
                            return "'" + lineFirst + "'";
                    }
                }
            }
            // Every case not matched above ends here: press type 0, an index above 3, or a struct
            // type other than 35–37 at index 2 or 3.
            return cmq(executeArgs, i_ThickType);
        }
        /// <summary>
        /// 【非木皮表面A-背部方式】
        /// </summary>
        /// <param name="executeArgs"></param>
        /// <param name="bigID"></param>
        /// <param name="drOrderInfo"></param>
        /// <param name="lineID">uniquecode3</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetPPIDExpress_BackSTY_Face2(DALExecuteArgs executeArgs, t_BigID bigID, DataRow drOrderInfo, int lineID)
        {
            // Lines in this table count as side 1, and all other lineIDs as side 0. The side
            // decides which of clf and clg is inner and which is outer.
            int iSide = 0;
            switch (lineID)
            {
                case 1:
                case 3:
                case 5:
                case 7:
                case 9:
                case 11:
                case 13:
                case 15:
                case 33:
                case 36:
                    iSide = 1;
                    break;
            }

            int i_MTYP = Convert.ToInt32(drOrderInfo["MaterialTypeID"]);
            int i_COLR = Convert.ToInt32(drOrderInfo["MaterialColorType"]);
            int i_ThickType = Convert.ToInt32(drOrderInfo["BOMDoorStructType"]);

            // Only material type 10 passes, or type 83 with struct type 113 or 114. All other rows
            // get the default string.
            if (i_MTYP != 10 && !(i_MTYP == 83 && (i_ThickType == 113 || i_ThickType == 114)))
                return GetDefaultString(executeArgs);
            if (!clk)
                return GetDefaultString(executeArgs);

            string sInner = drOrderInfo["InnerMaterial"].ToString().Trim();
            string sOuter = drOrderInfo["OuterMaterial"].ToString().Trim();
            // The face table is fetched before the colour check but is read only when the colour
            // type is 3.
            DataTable dtFace = (DataTable)cjb.GetWindowHeaderFaceInfo(executeArgs, bigID);

            // Colour type 2 gives clg and type 1 gives clf, whatever the side; any value other
            // than 1, 2 or 3 gives the default.
            if (i_COLR != 3)
            {
                if (i_COLR == 2)
                    return "'" + clg + "'";
                if (i_COLR == 1)
                    return "'" + clf + "'";
                return GetDefaultString(executeArgs);
            }

            // Side 1 pairs inner with clf and outer with clg; side 0 uses the reverse.
            string lineInner = iSide == 1 ? clf : clg;
            string lineOuter = iSide == 1 ? clg : clf;
            string sFaceAName = "A";
            string sFaceBName = "B";

            // Only the first face row is read. A DBNull name turns into an empty string through
            // ToString, so the default "A" or "B" is kept.
            if (dtFace.Rows.Count > 0)
            {
                DataRow drFace = dtFace.Rows[0];
                if (drFace["FaceAName"] != null && drFace["FaceAName"].ToString() != "")
                    sFaceAName = drFace["FaceAName"].ToString();
                if (drFace["FaceBName"] != null && drFace["FaceBName"].ToString() != "")
                    sFaceBName = drFace["FaceBName"].ToString();
            }

            string sExpressA = "";
            // If both InnerMaterial and OuterMaterial are "A", inner wins. If neither is "A", that
            // part stays empty.
            if (sInner == "A")
                sExpressA = sFaceAName + lineInner;
            else if (sOuter == "A")
                sExpressA = sFaceAName + lineOuter;

            string sExpressB = "";
            if (sInner == "B")
                sExpressB = sFaceBName + lineInner;
            else if (sOuter == "B")
                sExpressB = sFaceBName + lineOuter;

            // Example: side 1, inner "A", outer "B", default names. This gives A+clf and B+clg;
            // with ckw == 1 the result is 'B'+clg+'A'+clf, otherwise A comes first.
            if (iSide == 1 && ckw == 1)
                return "'" + sExpressB + sExpressA + "'";
            return "'" + sExpressA + sExpressB + "'";
        }
        /// <summary>
        /// 【非木皮表面A-无背部方式】-【无部品】
        /// </summary>
        /// <param name="executeArgs"></param>
        /// <param name="drOrderInfo"></param>
        /// <param name="lineID">uniquecode3</param>
        /// <param name="faceArType">FaceAType</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetPPIDExpress_BackNonSTY_Face2(DALExecuteArgs executeArgs, DataRow drOrderInfo, int lineID, int faceArType)
        {
            // This uses the same side table as the backing-style method above.
            int iSide = 0;
            switch (lineID)
            {
                case 1:
                case 3:
                case 5:
                case 7:
                case 9:
                case 11:
                case 13:
                case 15:
                case 33:
                case 36:
                    iSide = 1;
                    break;
            }

            int i_MTYP = Convert.ToInt32(drOrderInfo["MaterialTypeID"]);
            int i_COLR = Convert.ToInt32(drOrderInfo["MaterialColorType"]);

            // Only material type 13 with clk set is handled here. On side 0, faceArType 1 gives
            // clg and 2 gives clf; side 1 reverses this. Any other faceArType falls through to the
            // default.
            if (i_MTYP == 13 && clk)
            {
                if (iSide == 0)
                {
                    if (faceArType == 1)
                        return "'" + clg + "'";
                    if (faceArType == 2)
                        return "'" + clf + "'";
                }
                else
                {
                    if (faceArType == 1)
                        return "'" + clf + "'";
                    if (faceArType == 2)
                        return "'" + clg + "'";
                }
            }
            return GetDefaultString(executeArgs);
        }
        #endregion

        #region【非造型木皮类型表面A】
        /// <summary>
        /// 【非造型无背部-余料】
        /// </summary>
        /// <param name="executeArgs"></param>
        /// <param name="drOrderInfo"></param>
        /// <param name="lineID">uniquecode3</param>
        /// <param name="faceArType">FaceAType</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetPPIDExpress_BackSTY_Face1_OTHER(DALExecuteArgs executeArgs, System.Data.DataRow drOrderInfo, int lineID, int faceArType)
        {
            // This side table differs from the one in the other two methods. It marks odd lineIDs
            // 17–31, plus 35, 37, 58–65, 67 and 69, as side 1.
            int iSide = 0;
            switch (lineID)
            {
                case 17:
                case 19:
                case 21:
                case 23:
                case 25:
                case 27:
                case 29:
                case 31:
                case 35:
                case 37:
                case 58:
                case 59:
                case 60:
                case 61:
                case 62:
                case 63:
                case 64:
                case 65:
                case 67:
                case 69:
                    iSide = 1;
                    break;
            }

            int i_MTYP = Convert.ToInt32(drOrderInfo["MaterialTypeID"]);
            int i_COLR = Convert.ToInt32(drOrderInfo["MaterialColorType"]);

            // Material types 4, 88 and 115 with clk set use the same faceArType and side pairing
            // as the method above.
            if ((i_MTYP == 4 || i_MTYP == 88 || i_MTYP == 115) && clk)
            {
                if (iSide == 0)
                {
                    if (faceArType == 1)
                        return "'" + clg + "'";
                    if (faceArType == 2)
                        return "'" + clf + "'";
                }
                else
                {
                    if (faceArType == 1)
                        return "'" + clf + "'";
                    if (faceArType == 2)
                        return "'" + clg + "'";
                }
            }
            // Other material types, clk being false, or a faceArType other than 1 or 2 all return
            // the default string.
            return GetDefaultString(executeArgs);
        }
        #endregion
    }
}
