/*
 * Business-logic wrapper for factory series bind detail records that hands every data call to a
 * DAL object created once in the constructor. Insert, update and delete pass their arguments
 * straight through unchanged. OnGetSPTypeMethod maps an SPType code to the name of one of these
 * methods. CopyOrInstead reads detail IDs from a DataTable and, inside one DBHelper transaction,
 * either copies each detail to a new series (mode 0) or first deletes matching rows there and then
 * copies (mode 1).
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using ZENROVIO.DBWork;
using ZENROVIO.Base;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.IDALWP;
using ZENROVIO.IBLLWP;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.BLLWP
{
    //工厂字母编码绑定明细表
    public class BLLWPFactorySeriesBindDetail : ZENROVIO.BLLCommon.BLLObjectBase
    {
        /// <summary>
        /// DAL instance that all methods of this class call; it is public, so outside code can also
        /// replace or use it.
        /// </summary>
        public IDALWPFactorySeriesBindDetail mWPFactorySeriesBindDetail;

        public BLLWPFactorySeriesBindDetail()
        {
            // The factory result is cast to the interface, so an object of any other type throws
            // InvalidCastException here at construction.
            mWPFactorySeriesBindDetail = (IDALWPFactorySeriesBindDetail)DataOpeartion.CreateWPFactorySeriesBindDetail();
        }

        /// <summary>
        /// Returns the name of the method in this class that handles the given SPType. For example,
        /// WPFactorySeriesBindDetail_Edit yields "WPFactorySeriesBindDetail_Update", and an
        /// unlisted code falls to default and returns an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string MethodStr = "";

            switch ((SPType)iSPType)
            {
                #region
                case SPType.WPFactorySeriesBindDetail_Edit://(1233001)
                    MethodStr = "WPFactorySeriesBindDetail_Update";
                    break;
                case SPType.WPFactorySeriesBindDetail_New://(1233000)
                    MethodStr = "WPFactorySeriesBindDetail_Insert";
                    break;
                case SPType.WPFactorySeriesBindDetail_Del://(1233002)
                    MethodStr = "WPFactorySeriesBindDetail_Delete";
                    break;
                case SPType.WPFactorySeriesBindDetail_CopyOrInstead://(1233003)
                    MethodStr = "WPFactorySeriesBindDetail_CopyOrInstead";
                    break;
                #endregion
                default:
                    break;
            }
            return MethodStr;
        }

        /// <summary>
        /// 工厂字母编码绑定明细表
        /// </summary>
        public void WPFactorySeriesBindDetail_Insert(
            DALExecuteArgs args, ref t_BigID FactorySeriesBindDetailID, t_BigID FactorySeriesID, t_BigID BOMDoorStructNCodeID, t_BigID ChildItemNCodeID, t_Formula ItemAttrib1Formula, t_Formula ItemAttrib2Formula, t_Formula ItemAttrib3Formula, t_Formula ItemAttrib4Formula, t_Formula ItemAttrib5Formula, t_Formula ItemAttrib6Formula, t_Formula ChildItemQtyFormula, t_Formula ChildItemSndQtyFormula, t_Formula DoorIncisionFormula, t_Status BOMDoorFormulaType, t_nDesc Description, t_ID DetailIndex, t_Status IsNotGenToChild, t_Desc InStallDirection, t_Status BindType, t_Formula EffectFormula, t_Status UseLocation, t_Status MaterialColorType, t_nDesc InnerMaterial, t_nDesc OuterMaterial, t_Bool IsRelateProductionTask, t_Status MaterialClassType, t_Status UseQtyFormulaType, t_nDesc SeriesMaterialName, t_Desc ProduceRemarks, t_Bool NotMerge)
        {
            // The ID goes by ref, so whatever value the DAL assigns to it is seen by the caller.
            mWPFactorySeriesBindDetail.WPFactorySeriesBindDetail_Insert(args, ref FactorySeriesBindDetailID, FactorySeriesID, BOMDoorStructNCodeID, ChildItemNCodeID, ItemAttrib1Formula, ItemAttrib2Formula, ItemAttrib3Formula, ItemAttrib4Formula, ItemAttrib5Formula, ItemAttrib6Formula, ChildItemQtyFormula, ChildItemSndQtyFormula, DoorIncisionFormula, BOMDoorFormulaType, Description, DetailIndex, IsNotGenToChild, InStallDirection, BindType, EffectFormula, UseLocation, MaterialColorType, InnerMaterial, OuterMaterial, IsRelateProductionTask, MaterialClassType, UseQtyFormulaType, SeriesMaterialName, ProduceRemarks, NotMerge);

        }

        /// <summary>
        /// 工厂字母编码绑定明细表
        /// </summary>
        public void WPFactorySeriesBindDetail_Update(
            DALExecuteArgs args, t_BigID FactorySeriesBindDetailID, t_BigID FactorySeriesID, t_BigID BOMDoorStructNCodeID, t_BigID ChildItemNCodeID, t_Formula ItemAttrib1Formula, t_Formula ItemAttrib2Formula, t_Formula ItemAttrib3Formula, t_Formula ItemAttrib4Formula, t_Formula ItemAttrib5Formula, t_Formula ItemAttrib6Formula, t_Formula ChildItemQtyFormula, t_Formula ChildItemSndQtyFormula, t_Formula DoorIncisionFormula, t_Status BOMDoorFormulaType, t_nDesc Description, t_ID DetailIndex, t_Status IsNotGenToChild, t_Desc InStallDirection, t_Status BindType, t_Formula EffectFormula, t_Status UseLocation, t_Status MaterialColorType, t_nDesc InnerMaterial, t_nDesc OuterMaterial, t_Bool IsRelateProductionTask, t_Status MaterialClassType, t_Status UseQtyFormulaType, t_nDesc SeriesMaterialName, t_Desc ProduceRemarks, t_Bool NotMerge)
        {

            // No checks are made here; every field, including the key, is forwarded as given.
            mWPFactorySeriesBindDetail.WPFactorySeriesBindDetail_Update(args, FactorySeriesBindDetailID, FactorySeriesID, BOMDoorStructNCodeID, ChildItemNCodeID, ItemAttrib1Formula, ItemAttrib2Formula, ItemAttrib3Formula, ItemAttrib4Formula, ItemAttrib5Formula, ItemAttrib6Formula, ChildItemQtyFormula, ChildItemSndQtyFormula, DoorIncisionFormula, BOMDoorFormulaType, Description, DetailIndex, IsNotGenToChild, InStallDirection, BindType, EffectFormula, UseLocation, MaterialColorType, InnerMaterial, OuterMaterial, IsRelateProductionTask, MaterialClassType, UseQtyFormulaType, SeriesMaterialName, ProduceRemarks, NotMerge);

        }

        /// <summary>
        /// 工厂字母编码绑定明细表
        /// </summary>
        public void WPFactorySeriesBindDetail_Delete(
            DALExecuteArgs args, t_BigID FactorySeriesBindDetailID)
        {
            // Only the detail ID is needed to remove a row.
            mWPFactorySeriesBindDetail.WPFactorySeriesBindDetail_Delete(args, FactorySeriesBindDetailID);
        }




        /// <summary>
        /// 工厂字母编码绑定明细表复制或替代
        /// </summary>
        public void WPFactorySeriesBindDetail_CopyOrInstead(
            DALExecuteArgs args, t_Status CopyOrInstead, t_Status UnitOrWindow, t_BigID FactorySeriesID, t_BigID FactorySeriesIDNew, t_Table DTFactorySeriesBindDetailID)
        {
            // A null table makes the whole call a no-op.
            if (DTFactorySeriesBindDetailID.Value != null)
            {
                System.Data.DataTable DT = DTFactorySeriesBindDetailID.Value;
                // Returning on an empty table means no transaction is opened for nothing.
                if (DT.Rows.Count == 0) return;

                CopyOrInstead.IsNullToZero();
                // IsNullToZero is called before the compare; 0 selects plain copy, 1 selects
                // replace, and any other value does nothing.
                if (CopyOrInstead.Value == 0)
                {
                    // The body runs through ExecInTrans, and its DAL calls use the e it receives
                    // rather than the outer args.
                    DBHelper.ExecInTransDelegate exec = delegate(DALExecuteArgs e)
                    {
                        // One variable is reused and reassigned for every row.
                        t_BigID FactorySeriesBindDetailID = default(t_BigID);
                        foreach (System.Data.DataRow dr in DT.Rows)
                        {
                            // Each row must have a FactorySeriesBindDetailID column, or the
                            // DataRow indexer throws ArgumentException.
                            FactorySeriesBindDetailID.SetValueWithObject(dr["FactorySeriesBindDetailID"]);
                            // Copies the source detail row into the series FactorySeriesIDNew.
                            mWPFactorySeriesBindDetail.WPFactorySeriesBindDetail_Copy(e, FactorySeriesIDNew, FactorySeriesBindDetailID);
                        }
                    };

                    DBHelper.ExecInTrans(args, exec);
                }
                else if (CopyOrInstead.Value == 1)
                {
                    DBHelper.ExecInTransDelegate exec = delegate(DALExecuteArgs e)
                    {
                        System.Collections.IEnumerator ierator = ((DataTable)DT).Rows.GetEnumerator();
                        t_BigID FactorySeriesBindDetailID = default(t_BigID);
                        // Builds a comma-separated ID list; rows with IDs 5, 8 and 13 give "5, 8,
                        // 13".
                        string ids = "";
                        while (ierator.MoveNext())
                        {
                            DataRow thisrow = (DataRow)ierator.Current;
                            if (ids != "") ids += ", ";
                            ids += thisrow["FactorySeriesBindDetailID"].ToString();
                        }

                        // The joined list is wrapped so it can be passed as a single parameter.
                        t_nLongDesc t_nLongDescIDS = new t_nLongDesc(ids);

                        // Deletion runs before any copy inside the same delegate, so rows in
                        // FactorySeriesIDNew matched by the list and UnitOrWindow are removed
                        // first.
                        mWPFactorySeriesBindDetail.WPFactorySeriesBindDetail_DeleteByFactorySeriesBindDetailIDStr(e, FactorySeriesIDNew, t_nLongDescIDS, UnitOrWindow);

                        // A new enumerator is needed because the first one is already at the end
                        // after building the list.
                        ierator = ((DataTable)DT).Rows.GetEnumerator();
                        while (ierator.MoveNext())
                        {
                            DataRow thisrow = (DataRow)ierator.Current;
                            // Same column rule as the first pass: a missing
                            // FactorySeriesBindDetailID column throws.
                            FactorySeriesBindDetailID.SetValueWithObject(thisrow["FactorySeriesBindDetailID"]);
                            mWPFactorySeriesBindDetail.WPFactorySeriesBindDetail_Copy(e, FactorySeriesIDNew, FactorySeriesBindDetailID);
                        }
                    };
                    // Delete and copies are passed to ExecInTrans as one delegate, so they run as
                    // a single unit under the transaction.
                    DBHelper.ExecInTrans(args, exec);
                }
            }

        }
    }
}
