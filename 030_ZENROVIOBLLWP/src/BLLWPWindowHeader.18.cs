/*
 * Builds quoted A/B face text for one order detail row from its material type, its colour type and
 * its inner/outer material letters. Each overload first checks the material type against its own
 * fixed list and the _blLanguageRegion flag, and falls back to GetDefaultString(e) when either
 * fails. When the check passes, it loads the specified order item table for the detail ID. The
 * first row's FaceAName/FaceBName then replace the literal "A"/"B" prefixes. When ProductSort is
 * 1, the face order is reversed. The first overload also returns texts and lengths through out
 * parameters; the second writes through its ref parameters only for colour type 6.
 */
using System;
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLWP;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLWP
{
    public partial class BLLWPWindowHeader : BLLObjectBase, IBLLWPWindowHeader
    {
        /// <summary>
        /// 按材料颜色类型生成A/B面条码文本
        /// </summary>
        /// <param name="e">执行参数</param>
        /// <param name="StockOrderDetailID">订单明细ID</param>
        /// <param name="dr">行</param>
        /// <param name="LightGrillTypeID">装饰条类型</param>
        /// <param name="LightGrillDirection">A面文本</param>
        /// <param name="Distance">B面文本</param>
        /// <param name="Width">A面长度</param>
        /// <param name="Height">B面长度</param>
        /// <returns></returns>
        string calcArea(DALExecuteArgs e, t_BigID StockOrderDetailID, DataRow dr, int LightGrillTypeID, out string LightGrillDirection, out string Distance, out float Width, out float Height)
        {
            // A faceFlag of 1 swaps which of clg and clf is paired with the inner and the outer
            // material in colour type 3; any grill type not listed keeps 0.
            int faceFlag = 0;

            switch (LightGrillTypeID)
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
                case 38:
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
                    faceFlag = 1;
                    break;
            }

            // Convert.ToInt32 throws on DBNull, so the row must have non-null values in all three
            // columns.
            int MaterialType = Convert.ToInt32(dr["MaterialTypeID"]);//型材类型
            int MaterialColorType = Convert.ToInt32(dr["MaterialColorType"]);
            int BOMDoorStructType = Convert.ToInt32(dr["BOMDoorStructType"]);

            // Material type 83 qualifies only together with BOMDoorStructType 115 or 116; for
            // example, 83 with 114 is unsupported and ends at the default text.
            bool supported = MaterialType == 3
                || MaterialType == 35
                || (MaterialType == 83 && (BOMDoorStructType == 115 || BOMDoorStructType == 116))
                || MaterialType == 87
                || MaterialType == 95
                || MaterialType == 100
                || MaterialType == 114
                || MaterialType == 117
                || MaterialType == 121;

            if (supported && _blLanguageRegion)
            {
                // Trimming lets a padded letter such as "A " still match the "A"/"B" comparisons
                // below.
                string innermaterial = dr["InnerMaterial"].ToString().Trim();
                string outerMaterial = dr["OuterMaterial"].ToString().Trim();

                DataTable _dtSOSOI = (DataTable)_idalItem.GetStockOrderSpecifiedOrderItemByStockOrderDetailID(e, StockOrderDetailID);

                string faceA = "";
                string faceB = "";

                switch (MaterialColorType)
                {
                    // Example: inner "A", outer "B", faceFlag 0 gives faceA = name +
                    // clg and faceB = name + clf; faceFlag 1 swaps those two
                    // values.
                    case 3:
                        {
                            string innerName = faceFlag == 0 ? clg : clf;
                            string outerName = faceFlag == 0 ? clf : clg;

                            // The custom name is used only when a row exists and FaceAName is
                            // non-empty, otherwise the literal "A" is used. Inner is tested before
                            // outer, so if both materials are "A", the inner pairing wins.
                            if (_dtSOSOI.Rows.Count > 0 && _dtSOSOI.Rows[0]["FaceAName"] != null && _dtSOSOI.Rows[0]["FaceAName"].ToString() != "")
                                faceA = innermaterial == "A" ? _dtSOSOI.Rows[0]["FaceAName"] + innerName : (outerMaterial == "A" ? _dtSOSOI.Rows[0]["FaceAName"] + outerName : "");
                            else
                                faceA = innermaterial == "A" ? "A" + innerName : (outerMaterial == "A" ? "A" + outerName : "");

                            if (_dtSOSOI.Rows.Count > 0 && _dtSOSOI.Rows[0]["FaceBName"] != null && _dtSOSOI.Rows[0]["FaceBName"].ToString() != "")
                                faceB = innermaterial == "B" ? _dtSOSOI.Rows[0]["FaceBName"] + innerName : (outerMaterial == "B" ? _dtSOSOI.Rows[0]["FaceBName"] + outerName : "");
                            else
                                faceB = innermaterial == "B" ? "B" + innerName : (outerMaterial == "B" ? "B" + outerName : "");

                            // In this branch the out values carry the two face texts, and both
                            // lengths stay zero.
                            LightGrillDirection = faceA;
                            Distance = faceB;
                            Width = 0f;
                            Height = 0f;

                            // For example, with faceA "Xclg", faceB "Yclf" and ProductSort 1, the
                            // result is "'YclfXclg'"; any other ProductSort gives "'XclgYclf'".
                            return ProductSort == 1 ? "'" + faceB + faceA + "'" : "'" + faceA + faceB + "'";
                        }
                    // Single-colour types ignore the materials and the order item row, and both
                    // out texts get the same value.
                    case 2:
                        LightGrillDirection = clg;
                        Distance = clg;
                        Width = 0f;
                        Height = 0f;
                        return "'" + clg + "'";
                    case 1:
                        LightGrillDirection = clf;
                        Distance = clf;
                        Width = 0f;
                        Height = 0f;
                        return "'" + clf + "'";
                    // Colour type 6 takes the lengths from FaceALength/FaceBLength of the first
                    // order item row, and a DBNull length becomes 0.
                    case 6:
                        if (_dtSOSOI.Rows.Count > 0)
                        {
                            Width = _dtSOSOI.Rows[0]["FaceALength"] == DBNull.Value ? 0f : Convert.ToSingle(_dtSOSOI.Rows[0]["FaceALength"]);//填充物宽度
                            Height = _dtSOSOI.Rows[0]["FaceBLength"] == DBNull.Value ? 0f : Convert.ToSingle(_dtSOSOI.Rows[0]["FaceBLength"]);//填充物高度
                            // The A side checks inner first and maps it to clf, while the B side
                            // checks outer first and maps it to clg. The search order therefore
                            // differs between the two sides.
                            LightGrillDirection = innermaterial == "A" ? clf : (outerMaterial == "A" ? clg : "");
                            Distance = outerMaterial == "B" ? clg : (innermaterial == "B" ? clf : "");
                        }
                        else
                        {
                            // With no order item row, the texts are cleared and the lengths
                            // zeroed.
                            Width = 0f;
                            Height = 0f;
                            LightGrillDirection = "";
                            Distance = "";
                        }

                        return ProductSort == 1 ? "'" + faceB + faceA + "'" : "'" + faceA + faceB + "'";
                }
            }

            // Reached when the material is unsupported, when _blLanguageRegion is false, or when
            // the colour type is not 1, 2, 3 or 6. Every out parameter is assigned before the
            // default text is returned.
            LightGrillDirection = "";
            Distance = "";
            Width = 0f;
            Height = 0f;
            return GetDefaultString(e);
        }

        /// <summary>
        /// 按材料颜色类型生成A/B面条码文本
        /// </summary>
        /// <param name="e">执行参数</param>
        /// <param name="o">订单ID</param>
        /// <param name="s">行</param>
        /// <param name="LightGrillDirection">A面文本</param>
        /// <param name="Distance">B面文本</param>
        /// <returns></returns>
        private string calcArea(DALExecuteArgs e, t_BigID o, DataRow s, ref string LightGrillDirection, ref string Distance)
        {
            int MaterialType = Convert.ToInt32(s["MaterialTypeID"]);//型材类型
            int MaterialColorType = Convert.ToInt32(s["MaterialColorType"]);

            bool supported;
            // This material list is separate from the first overload's list and has no
            // door-structure condition.
            switch (MaterialType)
            {
                case 18:
                case 19:
                case 20:
                case 22:
                case 28:
                case 29:
                case 48:
                case 51:
                case 65:
                case 67:
                case 68:
                case 73:
                case 74:
                case 81:
                case 123:
                    supported = true;
                    break;
                default:
                    supported = false;
                    break;
            }

            if (supported && _blLanguageRegion)
            {
                // As in the first overload, trimming lets padded letters match "A"/"B".
                string innermaterial = s["InnerMaterial"].ToString().Trim();
                string outerMaterial = s["OuterMaterial"].ToString().Trim();

                DataTable _dtEEE = (DataTable)_idalItem.GetStockOrderSpecifiedOrderItemByStockOrderDetailID(e, o);

                string faceA;
                string faceB;

                // Unlike the other overload, inner always pairs with clf and outer with
                // clg; there is no grill-type swap.
                if (_dtEEE.Rows.Count > 0 && _dtEEE.Rows[0]["FaceAName"] != null && _dtEEE.Rows[0]["FaceAName"].ToString() != "")
                    faceA = innermaterial == "A" ? _dtEEE.Rows[0]["FaceAName"] + clf : (outerMaterial == "A" ? _dtEEE.Rows[0]["FaceAName"] + clg : "");
                else
                    faceA = innermaterial == "A" ? "A" + clf : (outerMaterial == "A" ? "A" + clg : "");

                if (_dtEEE.Rows.Count > 0 && _dtEEE.Rows[0]["FaceBName"] != null && _dtEEE.Rows[0]["FaceBName"].ToString() != "")
                    faceB = innermaterial == "B" ? _dtEEE.Rows[0]["FaceBName"] + clf : (outerMaterial == "B" ? _dtEEE.Rows[0]["FaceBName"] + clg : "");
                else
                    faceB = innermaterial == "B" ? "B" + clf : (outerMaterial == "B" ? "B" + clg : "");

                switch (MaterialColorType)
                {
                    // For colour types 3, 2 and 1, the ref parameters keep whatever the caller
                    // passed in.
                    case 3:
                        return ProductSort == 1 ? "'" + faceB + faceA + "'" : "'" + faceA + faceB + "'";
                    case 2:
                        return "'" + clg + "'";
                    case 1:
                        return "'" + clf + "'";
                    case 6:
                        {
                            // The text starts in A-then-B order and is reversed below only when
                            // ProductSort is 1.
                            string text = "'" + faceA + faceB + "'";

                            LightGrillDirection = innermaterial == "A" ? clf : (outerMaterial == "A" ? clg : "");
                            Distance = outerMaterial == "B" ? clg : (innermaterial == "B" ? clf : "");

                            // ProductSort 1 reverses the text and swaps the two ref values. For
                            // example, inner "A" and outer "B" give LightGrillDirection clf and
                            // Distance clg, which become clg and clf.
                            if (ProductSort == 1)
                            {
                                text = "'" + faceB + faceA + "'";

                                string direction = LightGrillDirection;
                                LightGrillDirection = Distance;
                                Distance = direction;
                            }

                            return text;
                        }
                }
            }

            // The ref parameters are left unchanged on this fallback path.
            return GetDefaultString(e);
        }
    }
}
