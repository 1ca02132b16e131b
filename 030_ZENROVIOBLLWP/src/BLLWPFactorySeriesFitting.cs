/*
 * Business-layer wrapper over one data-access object that handles factory-series fitting rows,
 * produce-fitting rows and their GCode rows. The constructor gets that object from
 * DataOpeartion.CreateWPFactorySeriesFitting and stores it in mWPFactorySeriesFitting, which every
 * other method calls, so construction must succeed before any method is used. Most methods forward
 * their arguments unchanged, with inserts taking the new ID by ref and two queries putting their
 * table in args.SelectResult. Two methods carry logic of their own: the series-fitting update,
 * which picks insert, update or delete from the stored row and the item code, and the
 * produce-fitting query, which reshapes rows into a fixed column set. OnGetSPTypeMethod turns
 * SPType numbers into stored procedure names for the base class.
 */
using System;
using System.Data;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.IDALWP;
using ZENROVIO.DBWork;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// Derives from BLLObjectBase and supplies its stored procedure names through the
    /// OnGetSPTypeMethod override.
    /// </summary>
    public class BLLWPFactorySeriesFitting : BLLObjectBase
    {

        /// <summary>
        /// Assigned once in the constructor; every public method below delegates to it, so
        /// replacing it redirects all data access for this class.
        /// </summary>
        public IDALWPFactorySeriesFitting mWPFactorySeriesFitting;
        #region 同步

        /// <summary>
        /// NoInlining keeps the JIT from inlining this method, so it stays a separate frame in
        /// stack traces; the same attribute is on every method here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BLLWPFactorySeriesFitting()
        {
            // The explicit cast throws InvalidCastException at construction if the factory returns
            // an object that does not implement IDALWPFactorySeriesFitting.
            mWPFactorySeriesFitting = (IDALWPFactorySeriesFitting)DataOpeartion.CreateWPFactorySeriesFitting();

        }


        /// <summary>
        /// 获取存储过程名
        /// </summary>
        /// <param name="iSPType"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strSPType = "";

            // Covers twelve SPType values in three groups of four: series fitting, produce fitting
            // and produce fitting GCode; for example SPType.SPWPProduceFittingGCode_Query yields
            // "WPProduceFittingGCode_Query".
            switch (iSPType)
            {
                case (int)SPType.SPWPFactorySeriesFitting_Insert:
                    strSPType = "WPFactorySeriesFitting_Insert";
                    break;
                case (int)SPType.SPWPFactorySeriesFitting_Update:
                    strSPType = "WPFactorySeriesFitting_Update";
                    break;
                case (int)SPType.SPWPFactorySeriesFitting_Delete:
                    strSPType = "WPFactorySeriesFitting_Delete";
                    break;
                case (int)SPType.SPWPFactorySeriesFitting_Get:
                    strSPType = "WPFactorySeriesFitting_Get";
                    break;
                case (int)SPType.SPWPProduceFitting_Query:
                    strSPType = "WPProduceFitting_Query";
                    break;
                case (int)SPType.SPWPProduceFitting_Insert:
                    strSPType = "WPProduceFitting_Insert";
                    break;
                case (int)SPType.SPWPProduceFitting_Update:
                    strSPType = "WPProduceFitting_Update";
                    break;
                case (int)SPType.SPWPProduceFitting_Delete:
                    strSPType = "WPProduceFitting_Delete";
                    break;
                case (int)SPType.SPWPProduceFittingGCode_Insert:
                    strSPType = "WPProduceFittingGCode_Insert";
                    break;
                case (int)SPType.SPWPProduceFittingGCode_Update:
                    strSPType = "WPProduceFittingGCode_Update";
                    break;
                case (int)SPType.SPWPProduceFittingGCode_Delete:
                    strSPType = "WPProduceFittingGCode_Delete";
                    break;
                case (int)SPType.SPWPProduceFittingGCode_Query:
                    strSPType = "WPProduceFittingGCode_Query";
                    break;
                // An SPType value not listed above returns an empty string rather than throwing,
                // so the caller gets no procedure name for it.
                default:
                    strSPType = "";
                    break;
            }
            return strSPType;
        }


        /// <summary>
        /// 工厂产品系列五金配件表=>更新
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesFittingID"></param>
        /// <param name="FactorySeriesID"></param>
        /// <param name="BOMDoorStructType"></param>
        /// <param name="ItemNCodeID"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WPFactorySeriesFitting_Update(
            DALExecuteArgs args,
            t_BigID FactorySeriesFittingID,
            t_BigID FactorySeriesID,
            t_ID BOMDoorStructType,
            t_BigID ItemNCodeID)
        {
            // Uses the three-argument Get overload to look up any stored row for this
            // FactorySeriesID and BOMDoorStructType pair, unlike the two-argument overload in
            // WPFactorySeriesFitting_Get.
            DataTable dt = (DataTable)mWPFactorySeriesFitting.WPFactorySeriesFitting_Get(args, FactorySeriesID, BOMDoorStructType);

            // Only the first returned row is read; with no rows the caller's
            // FactorySeriesFittingID is left as passed.
            if (dt.Rows.Count > 0)
            {
                // Overwrites the incoming ID with the stored one, so a found row decides which
                // record is touched, whatever ID the caller sent.
                FactorySeriesFittingID.SetValueWithObject(dt.Rows[0]["FactorySeriesFittingID"]);
            }

            // Decision table from two flags: ID present and item present gives update, ID present
            // and no item gives delete, no ID and item present gives insert, neither gives
            // nothing. For example, a series with no stored row for its door structure type and
            // ItemNCodeID 42 takes the insert path.
            System.Nullable<long> Value = FactorySeriesFittingID.Value;
            if (Value.HasValue)
            {
                Value = ItemNCodeID.Value;
                if (Value.HasValue)
                {
                    // Both keys and the new item code are sent, so the stored row for this pair is
                    // rewritten in place.
                    mWPFactorySeriesFitting.WPFactorySeriesFitting_Update(args, FactorySeriesFittingID, FactorySeriesID, BOMDoorStructType, ItemNCodeID);
                }
                else
                {
                    // A null ItemNCodeID clears the assignment by deleting the row.
                    mWPFactorySeriesFitting.WPFactorySeriesFitting_Delete(args, FactorySeriesFittingID);
                }
                return;
            }
            else
            {
                Value = ItemNCodeID.Value;
                if (Value.HasValue)
                {
                    // The ID goes by ref so the data layer can hand back the ID of the newly
                    // inserted row.
                    mWPFactorySeriesFitting.WPFactorySeriesFitting_Insert(args, ref FactorySeriesFittingID, FactorySeriesID, BOMDoorStructType, ItemNCodeID);
                }
                // With no stored row and no item code there is nothing to save, so the method
                // returns without calling the data layer.
                return;
            }

        }
        /// <summary>
        /// 工厂产品系列五金配件表=>删除
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesFittingID"></param>		
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WPFactorySeriesFitting_Delete(
            DALExecuteArgs args,
            t_BigID FactorySeriesFittingID)
        {
            // Deletes by ID alone, with no lookup by series or door structure type as the update
            // path does.
            mWPFactorySeriesFitting.WPFactorySeriesFitting_Delete(args, FactorySeriesFittingID);


        }
        /// <summary>
        /// 工厂产品系列五金配件表=>检索
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesID"></param>		
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WPFactorySeriesFitting_Get(
            DALExecuteArgs args,
            t_BigID FactorySeriesID)
        {
            // Returns every fitting row for the series, across all door structure types, through
            // args.SelectResult.
            args.SelectResult = (DataTable)mWPFactorySeriesFitting.WPFactorySeriesFitting_Get(args, FactorySeriesID);

        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WPProduceFitting_Query(
    DALExecuteArgs args)
        {
            // Fixes the output schema at ten columns whatever the data layer returns; CreateTime
            // and ChangeTime are typed as strings here.
            DataTable dtOut = new DataTable("DtOut");
            dtOut.Columns.Add("ProduceFittingID", typeof(System.Int64));
            dtOut.Columns.Add("ItemNCodeID", typeof(System.Int64));
            dtOut.Columns.Add("Description", typeof(System.String));
            dtOut.Columns.Add("CreatedBy", typeof(System.String));
            dtOut.Columns.Add("CreateTime", typeof(System.String));
            dtOut.Columns.Add("ChangedBy", typeof(System.String));
            dtOut.Columns.Add("ChangeTime", typeof(System.String));
            dtOut.Columns.Add("ItemNCode", typeof(System.String));
            dtOut.Columns.Add("ItemNCodeName", typeof(System.String));
            dtOut.Columns.Add("IsForbidden", typeof(System.Int32));


            DataTable dt = (DataTable)mWPFactorySeriesFitting.WPProduceFitting_Query(args);


            // Copies row by row; an empty source table yields an empty table that still has all
            // ten columns.
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                System.Data.DataRow drNew = dtOut.NewRow();
                foreach (System.Data.DataColumn dc in dt.Columns)
                {
                    // A source column missing from dtOut is skipped, and a dtOut column missing
                    // from the source stays DBNull in each new row; for example a source with an
                    // extra ItemKind column and no IsForbidden gives rows with no ItemKind and
                    // IsForbidden null.
                    if (dtOut.Columns.Contains(dc.ColumnName) == false)
                    {
                        continue;
                    }
                    else
                    {
                        // Columns are matched by name, so their order in the source table does not
                        // matter.
                        drNew[dc.ColumnName] = dr[dc.ColumnName];
                    }

                }
                dtOut.Rows.Add(drNew);


            }

            // Marks the added rows Unchanged, so a consumer checking RowState or GetChanges sees
            // the result as freshly loaded rather than as pending inserts.
            dtOut.AcceptChanges();

            // The reshaped table, not the raw data-layer table, is what the caller receives.
            args.SelectResult = dtOut;


        }
        /// <summary>
        /// 生产门扇或者厢体五金配置表=>新增
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ProduceFittingID"></param>
        /// <param name="ItemNCodeID"></param>
        /// <param name="Description"></param>
        /// <param name="CreatedBy"></param>
        /// <param name="ChangedBy"></param>
        /// <param name="dtDetail"></param>	
        /// <param name="IsForbidden"></param>	
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WPProduceFitting_Insert(
            DALExecuteArgs args,
            ref t_BigID ProduceFittingID,
            t_BigID ItemNCodeID,
            t_nDesc Description,
            t_nDesc CreatedBy,
            t_nDesc ChangedBy,
            t_Table dtDetail,
            t_Bool IsForbidden)
        {
            // ProduceFittingID stays ref through both layers, so an ID set by the data layer
            // reaches this method's caller.
            mWPFactorySeriesFitting.WPProduceFitting_Insert(args, ref ProduceFittingID, ItemNCodeID, Description, CreatedBy, ChangedBy, IsForbidden);


        }
        /// <summary>
        /// 生产门扇五金配置表=>更新
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ProduceFittingID"></param>
        /// <param name="ItemNCodeID"></param>
        /// <param name="Description"></param>
        /// <param name="ChangedBy"></param>
        /// <param name="IsForbidden"></param>		
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WPProduceFitting_Update(
            DALExecuteArgs args,
            t_BigID ProduceFittingID,
            t_BigID ItemNCodeID,
            t_nDesc Description,
            t_nDesc ChangedBy,
            t_Bool IsForbidden)
        {
            // Forwards the update unchanged; the record to change is identified by
            // ProduceFittingID.
            mWPFactorySeriesFitting.WPProduceFitting_Update(args, ProduceFittingID, ItemNCodeID, Description, ChangedBy, IsForbidden);


        }
        /// <summary>
        /// 生产门扇五金配置表=>删除
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ProduceFittingID"></param>		
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WPProduceFitting_Delete(
            DALExecuteArgs args,
            t_BigID ProduceFittingID)
        {
            // Deletes the produce fitting by ID with no check here for GCode rows that refer to
            // it.
            mWPFactorySeriesFitting.WPProduceFitting_Delete(args, ProduceFittingID);


        }
        /// <summary>
        /// 生产门扇五金配置表【GCode】=>新增
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ProduceFittingGCodeID"></param>
        /// <param name="ProduceFittingID"></param>
        /// <param name="ProduceName"></param>
        /// <param name="GCode"></param>
        /// <param name="CreatedBy"></param>
        /// <param name="ChangedBy"></param>
        /// <param name="ProduceKnifeID"></param>	
        /// <param name="IsForbidden"></param>	
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WPProduceFittingGCode_Insert(
            DALExecuteArgs args,
            ref t_BigID ProduceFittingGCodeID,
            t_BigID ProduceFittingID,
            t_nDesc ProduceName,
            t_nText GCode,
            t_nDesc CreatedBy,
            t_nDesc ChangedBy,
            t_BigID ProduceKnifeID,
            t_Bool IsForbidden)
        {
            // ProduceFittingGCodeID goes by ref so the data layer can return the new GCode row's
            // ID to the caller; ProduceFittingID links the row to its parent produce fitting.
            mWPFactorySeriesFitting.WPProduceFittingGCode_Insert(args, ref ProduceFittingGCodeID, ProduceFittingID, ProduceName, GCode, CreatedBy, ChangedBy, ProduceKnifeID, IsForbidden);


        }
        /// <summary>
        /// 生产门扇五金配置表【GCode】=>更新
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ProduceFittingGCodeID"></param>
        /// <param name="ProduceFittingID"></param>
        /// <param name="ProduceName"></param>
        /// <param name="GCode"></param>
        /// <param name="ChangedBy"></param>
        /// <param name="ProduceKnifeID"></param>
        /// <param name="IsForbidden"></param>		
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WPProduceFittingGCode_Update(
            DALExecuteArgs args,
            t_BigID ProduceFittingGCodeID,
            t_BigID ProduceFittingID,
            t_nDesc ProduceName,
            t_nText GCode,
            t_nDesc ChangedBy,
            t_BigID ProduceKnifeID,
            t_Bool IsForbidden)
        {
            // Forwards all fields, including the parent ProduceFittingID and ProduceKnifeID, to
            // the data layer's GCode update.
            mWPFactorySeriesFitting.WPProduceFittingGCode_Update(args, ProduceFittingGCodeID, ProduceFittingID, ProduceName, GCode, ChangedBy, ProduceKnifeID, IsForbidden);


        }
        /// <summary>
        /// 生产门扇五金配置表【GCode】=>删除
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ProduceFittingGCodeID"></param>		
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WPProduceFittingGCode_Delete(
            DALExecuteArgs args,
            t_BigID ProduceFittingGCodeID)
        {
            // Deletes one GCode row by its own ID; the parent produce fitting is not touched here.
            mWPFactorySeriesFitting.WPProduceFittingGCode_Delete(args, ProduceFittingGCodeID);


        }
        /// <summary>
        /// 生产门扇五金配置表【GCode】=>查询
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ProduceFittingID"></param>		
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WPProduceFittingGCode_Query(
            DALExecuteArgs args,
            t_BigID ProduceFittingID)
        {
            // Passes the parent ProduceFittingID so the data layer queries the GCode rows for that
            // produce fitting; no reshaping is done here as in WPProduceFitting_Query.
            mWPFactorySeriesFitting.WPProduceFittingGCode_Query(args, ProduceFittingID);


        }
        #endregion
    }
}
