/*
 * Builds the shared list of items whose drawings are to be exported, held in the static
 * ItemNCodeModelArgs.ItemNCodeModelList. One path takes an item code ID, queries that item and its
 * sub-items, and adds one ItemCodeModelArgs per result row, with the item name and model ID filled
 * in. The other path queries items not yet in TDrawImage and lets the user pick from them in a
 * PSufaceTreatmentPatch dialog, whose selection replaces the list. Both paths overwrite the same
 * static list, so whichever runs last determines what is exported.
 */
using System;
using System.Linq;
using CYSAREX.DataAccess;
using System.Data;
using CYSAREX.Data.Contants;
using CYSAREX.Data.DataProxy;
using ZalveZa.UIControl.DoorAPI;
using CYSAREX.Data.Operation;
using ZalveZa.UIControl.Common;
using ZalveZa.PERef;
using CYSAREX.Data.DBA;
using ZalveZa.UIControl.ComFunction;
using ZENROVIOPub.Contants;
using CYSAREX.Data.BLL;
using ZalveZa.StyleResource;
using ZalveZa.UIControl.DesignGraph;
using devDept.Eyeshot;
using ZalveZa.UIControl.BusiData.PartDrawFrm;
using ZalveZa.TD.TypeDataCommon;
using devDept.Eyeshot.Labels;
using ZalveZa.UIControl.Common.Other;
using TSCommonService.Helper;

namespace ZalveZa.WP.ExportPic
{
    public class ExportHelper
    {
        /// <summary>
        /// 获取待导出的订单图片信息
        /// 待导出的订单图片信息会保存到ItemNCodeModelArgs.ItemNCodeModelList中
        /// </summary>
        /// <param name="ItemNCodeID">物料编码ID</param>
        public static void GetDrawImageList(long ItemNCodeID)
        {
            // The list is cleared first, so it holds only this item's rows and repeated calls do
            // not pile up entries.
            ItemNCodeModelArgs.ItemNCodeModelList.Clear();
            DataTable dtItemCodeInfos = GetAllItemCodeInfosFromItemID(ItemNCodeID);

            foreach (DataRow row in dtItemCodeInfos.Rows)
            {
                ItemCodeModelArgs itemCodeModelArgs = new ItemCodeModelArgs();
                itemCodeModelArgs.ItemCodeID = long.Parse(row[enItemInfo.ItemCodeID.ToString()].ToString());
                // Runs one extra query per row and requires a TItemInfo row with both type columns
                // equal to 1 for this ID. Without one, Rows[0] throws.
                itemCodeModelArgs.ItemCodeName = GetItemCodeInfoFromItemCodeID(itemCodeModelArgs.ItemCodeID).Rows[0]["ItemName"].ToString();

                // A NULL SubICodeModelID reads as "" through ToString, which would make long.Parse
                // throw, so it maps to model 0.
                if(row["SubICodeModelID"].ToString() == "")
                {
                    itemCodeModelArgs.ModelID = 0;
                }
                else
                {
                    itemCodeModelArgs.ModelID = long.Parse(row["SubICodeModelID"].ToString());
                }
                
                // An empty AddInfos becomes "0". The item's own row from the union always carries
                // '' for AddInfos, so it always ends up with "0".
                itemCodeModelArgs.AddInfos = row["AddInfos"].ToString() == "" ? "0" : row["AddInfos"].ToString();
                //第一层可能出现修型，反推修型，不用处理。二级以后打开的须处理出修型情况

                ItemNCodeModelArgs.ItemNCodeModelList.Add(itemCodeModelArgs);
            }
        }

        /// <summary>
        /// 选择待导出的物料编码
        /// </summary>
        /// <returns></returns>
        public static bool GetDrawImageList()
        {
            // The {1} slot excludes ItemCodeIDs already present in TDrawImage, built from
            // GetDrawImage's view. The OR IS NULL keeps items that have no matching model row in
            // the left join. GROUP BY leaves each ItemCodeID once.
            string sql = string.Format(@"select ItemCodeID
                        from TItemInfo as a
                        left join TDefineModelInfo as b
                        on a.ICodeModelID = b.DefineModelInfoID
                        where ((b.ModeINfoType = 0) or (b.ModeINfoType IS NULL))
                        and MaterialInfoType = '{0}'
                        and ItemInfoType = '{0}'
                        and ItemCodeID not in({1})
                        group by ItemCodeID", enDBEnumType.KJUnit.ToString(), CommonDraw.GetBusiHelper().Sql(GetDrawImage()));
            DataTable dt = CommonDBA.GetInstance().GetDataTable(sql);

            DataView dv = dt.DefaultView;
            PSufaceTreatmentPatch BB = new PSufaceTreatmentPatch(dv);

            // When DoRequestClose is set, the dialog's selection replaces the list. Otherwise
            // isClose is raised, the list is left as it was, and false is returned.
            if (BB.DoRequestClose)
            {
                ItemNCodeModelArgs.ItemNCodeModelList.Clear();
                BB.GetSR(ref ItemNCodeModelArgs.ItemNCodeModelList);
            }
            else
            {
                ItemNCodeModelArgs.isClose = true;
                return false;
            }

            return true;
        }

        /// <summary>
        /// 获得物料编码名称信息从物料编码ID
        /// </summary>
        /// <returns></returns>
        private static DataTable GetAllItemCodeInfosFromItemID(Int64 itemCodeID)
        {
             // The first union branch reads the relation entries of the item's ItemInfoOtherID,
             // skipping sub-item IDs 0 and -1. If that subquery finds no row, the equality matches
             // nothing. The second branch adds the item itself with SubItemCodeID 0. The model ID
             // comes from TDefineSubItemRelation when a row is joined there, else from TItemInfo.
             // For the item's own row, both joins look up ID 0, so the value is usually NULL, and
             // the caller turns NULL into model 0.
             string strSQL = string.Format(@"with myTable as
                            (
                                select ItemCodeID, B.AddInfos, SubItemCodeID, SubICodeModelID
	                            from TDefineSubItemRelation as A, TDefineSubItemRelationArray as B
                                where DefineRelationID = 
                                    (select ItemInfoOtherID from TItemInfo where ItemCodeID = {0} and ItemInfoType =1 and MaterialInfoType = 1)
                                    and SubItemCodeID != 0 and SubItemCodeID != -1
                                    and A.DefineRelationID = B.DefineSubItemRelationID
                            union
	                            select ItemCodeID, '' as AddInfos, 0 as SubItemCodeID, 0 as SubICodeModelID
                                from TItemInfo where ItemCodeID = {0} and MaterialInfoType = 1 and ItemInfoType = 1
                            ) 
                            select ItemCodeID, AddInfos, ME.SubItemCodeID as SubItemCodeID, (case when XC.SubICodeModelID is NULL then MO.SubICodeModelID else XC.SubICodeModelID end) as SubICodeModelID 
                             from myTable as ME
                                left outer join TDefineSubItemRelation as XC on ME.SubItemCodeID = XC.ItemCodeID
                                left outer join TItemInfo as MO on ME.SubItemCodeID = MO.ItemCodeID
                                where  (XC.ItemInfoType is NULL or (XC.ItemInfoType = 1 and MaterialInfoType =1)) 
                                and  (MO.ItemInfoType is NULL or (MO.ItemInfoType = 1 and MaterialInfoType = 1))", itemCodeID);
             return CommonDBA.GetInstance().GetDataTable(strSQL);
        }

        /// <summary>
        /// 查询DrawImage表中所有记录
        /// </summary>
        private static DataView GetDrawImage()
        {
            // Reads every TDrawImage row and is used only to build the exclusion list for the
            // selection query.
            String strSQL = "select ItemCodeID, DrawImage_Back from TDrawImage ";
            return CommonDBA.GetInstance().GetDataTable(strSQL).DefaultView;
        }

        /// <summary>
        /// 根据物料编码ID获得物料编码信息
        /// </summary>
        /// <param name="itemCodeID">物料编码ID</param>
        /// <returns></returns>
        private static DataTable GetItemCodeInfoFromItemCodeID(long itemCodeID)
        {
            // Filters to rows where MaterialInfoType and ItemInfoType are both 1, the same filter
            // the union query applies.
            String strSQL = String.Format(@"select ItemCodeID, ItemName, ItemID, ICodeModelID from TItemInfo
                                        where MaterialInfoType = 1 and ItemInfoType = 1 and ItemCodeID = {0}", itemCodeID);
            return CommonDBA.GetInstance().GetDataTable(strSQL);
        }
    }

}
