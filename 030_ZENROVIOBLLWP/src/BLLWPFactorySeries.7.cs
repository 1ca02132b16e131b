/*
 * Business logic for factory series, where every method hands its work to the inherited DALObject,
 * cast to IDALWPFactorySeries. The two Save overloads put typed SqlParameters in an ArrayList,
 * pass the list to the data layer, then copy the output values back into the caller's ref
 * arguments. SaveDataSet runs CheckFactorySeries on the series and recall tables of a DataSet. It
 * returns early when ppVH already holds entries or when no selected rows match; otherwise it
 * saves, links the customer task and adds the changed AppSys rows to ppVH. The verify and lookup
 * methods throw BOException when the data layer reports no match.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALFactory;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactory;
using System.Linq;
using ZENROVIO.IBLL.IBLLMM;
using ZENROVIO.BLLMM;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALWP;
using ZENROVIO.IBLLWP;
namespace ZENROVIO.BLLWP
{
    /*  
     * 名称：工厂系列业务逻辑BLL实现类      
     */
    public partial class BLLWPFactorySeries : BLLObjectBase, IBLLWPFactorySeries
    {
        /// <summary>
        /// The ref values of aSeriesCode and aID go in as the starting Value of two output
        /// parameters, and the loop after ds.Save writes the parameter values back into them. The
        /// series code is NChar of size 2, and the name is capped at 30 characters.
        /// </summary>
        public void Save(DALExecuteArgs args, t_nDesc aSeriesName, ref t_nCode aSeriesCode, ref t_ID aID)
        {
            #region 设置参数信息
            ArrayList aParameters = new ArrayList();
            SqlParameter _SeriesName = new SqlParameter();
            _SeriesName.ParameterName = "@d_SeriesName";
            _SeriesName.SqlDbType = SqlDbType.NVarChar;
            _SeriesName.Direction = ParameterDirection.Input;
            _SeriesName.Size = 30;
            _SeriesName.IsNullable = true;
            _SeriesName.Value = aSeriesName;
            aParameters.Add(_SeriesName);


            SqlParameter _SeriesCode = new SqlParameter();
            _SeriesCode.ParameterName = "@d_SeriesCode";
            _SeriesCode.SqlDbType = SqlDbType.NChar;
            _SeriesCode.Direction = ParameterDirection.Output;
            _SeriesCode.Size = 2;
            _SeriesCode.IsNullable = true;
            _SeriesCode.Value = aSeriesCode;
            aParameters.Add(_SeriesCode);

            SqlParameter _ID = new SqlParameter();
            _ID.ParameterName = "@d_id";
            _ID.SqlDbType = SqlDbType.BigInt;
            _ID.Direction = ParameterDirection.Output;
            _ID.Size = 8;
            _ID.IsNullable = true;
            _ID.Value = aID;
            aParameters.Add(_ID);
            #endregion

            // The cast throws InvalidCastException if the inherited DALObject does not implement
            // IDALWPFactorySeries.
            IDALWPFactorySeries ds = (IDALWPFactorySeries)DALObject;
            ds.Save(args, aParameters);

            // Names are lower-cased, so matching ignores case. The @d_id test runs only when a
            // parameter is not the series code, and the input @d_SeriesName matches neither test
            // and is skipped.
            bool bHasCode = false;
            string szParameterName;
            foreach (SqlParameter sp in aParameters)
            {
                szParameterName = sp.ParameterName.ToLower();
                bHasCode = szParameterName.Equals("@d_seriescode");
                if (bHasCode)
                    aSeriesCode = (t_nCode)sp.Value;

                if (!bHasCode)
                {
                    bHasCode = szParameterName.Equals("@d_id");
                    if (bHasCode)
                        aID = (t_ID)sp.Value;
                }


            }
        }

        public void Save(DALExecuteArgs args, t_nDesc aSeriesName, ref t_nCode aSeriesCode, ref t_ID aID, t_nDesc aFactoryRecallName)
        {
            #region 设置参数信息
            ArrayList aParameters = new ArrayList();
            SqlParameter _SeriesName = new SqlParameter();
            _SeriesName.ParameterName = "@d_SeriesName";
            _SeriesName.SqlDbType = SqlDbType.NVarChar;
            _SeriesName.Direction = ParameterDirection.Input;
            _SeriesName.Size = 30;
            _SeriesName.IsNullable = true;
            _SeriesName.Value = aSeriesName;
            aParameters.Add(_SeriesName);


            SqlParameter _SeriesCode = new SqlParameter();
            _SeriesCode.ParameterName = "@d_SeriesCode";
            _SeriesCode.SqlDbType = SqlDbType.NChar;
            _SeriesCode.Direction = ParameterDirection.Output;
            _SeriesCode.Size = 2;
            _SeriesCode.IsNullable = true;
            _SeriesCode.Value = aSeriesCode;
            aParameters.Add(_SeriesCode);

            SqlParameter _ID = new SqlParameter();
            _ID.ParameterName = "@d_id";
            _ID.SqlDbType = SqlDbType.BigInt;
            _ID.Direction = ParameterDirection.Output;
            _ID.Size = 8;
            _ID.IsNullable = true;
            _ID.Value = aID;
            aParameters.Add(_ID);

            SqlParameter _FactoryRecallName = new SqlParameter();
            _FactoryRecallName.ParameterName = "@d_FactoryRecallName";
            _FactoryRecallName.SqlDbType = SqlDbType.NVarChar;
            _FactoryRecallName.Direction = ParameterDirection.Input;
            _FactoryRecallName.Size = 30;
            _FactoryRecallName.IsNullable = true;
            _FactoryRecallName.Value = aFactoryRecallName;
            aParameters.Add(_FactoryRecallName);
            #endregion

            IDALWPFactorySeries ds = (IDALWPFactorySeries)DALObject;
            ds.Save(args, aParameters);

            bool bHasCode = false;
            string szParameterName;
            foreach (SqlParameter sp in aParameters)
            {
                szParameterName = sp.ParameterName.ToLower();
                bHasCode = szParameterName.Equals("@d_seriescode");
                if (bHasCode)
                    aSeriesCode = (t_nCode)sp.Value;

                if (!bHasCode)
                {
                    bHasCode = szParameterName.Equals("@d_id");
                    if (bHasCode)
                        aID = (t_ID)sp.Value;
                }


            }
        }

        /// <summary>
        /// ppVH is both input and output. Checks and saves add tables to it, and the method adds
        /// the merged AppSys table when it has changed rows.
        /// </summary>
        public void SaveDataSet(DALExecuteArgs args, t_BigID aRefTask, t_ID aEmpNCode, t_BigID aBasisTask, DataSet ds, ref BMP.Tdw.ppVH.DataSet ppVH) {
            t_BigID hSubRunID = aRefTask;
            t_ID iEmpNCode = aEmpNCode;
            t_BigID hRefCstmTask = aBasisTask;

            // A caller may pass null and still get a collection back through the ref argument.
            if (ppVH == null) {
                ppVH = new BMP.Tdw.ppVH.DataSet();
            }


            BMP.Tdw.ppVH.DataTable dtppVHFactorySeries = new BMP.Tdw.ppVH.DataTable(WPConst.SqlDataKeys.WP.ppVH.WPFactory.WPFactorySeries);
            this.InitializeppVHFactoryReCall(ref dtppVHFactorySeries, WPConst.SqlDataKeys.WP.ppVH.WPFactory.WPFactorySeries);

            DataTable dtFactoryReCall = this.GetFactoryReCallTable(ds);
            DataTable dtFactorySeries = this.GetFactorySeriesTable(ds);

            // Any entry in ppVH after this check stops the save at the next step. Because entries
            // left in a ppVH the caller passed in also count, such a call saves nothing.
            this.CheckFactorySeries(dtFactorySeries, dtFactoryReCall, ppVH);

            if (ppVH.Count > 0) {
                return;
            }

            BMP.Tdw.ppVH.DataTable dtAppSysFactorySeries = new BMP.Tdw.ppVH.DataTable(WPConst.SqlDataKeys.SM.ppVH.AppSys.AppSysFactoryRecallsCurrent);
            BMP.Tdw.ppVH.DataTable dtAppSysFactoryRecalls = new BMP.Tdw.ppVH.DataTable(WPConst.SqlDataKeys.SM.ppVH.AppSys.AppSysFactoryRecallsCurrent);

            DataTable dtCstmTaskFactoryRecall = this.GetCstmTaskFactoryRecall(hRefCstmTask, iEmpNCode);
            // Single quotes are doubled so a factory name with an apostrophe stays a valid
            // DataTable.Select literal, e.g. O'Neil becomes O''Neil.
            DataRow[] rowsCstmTaskFactoryRecall = dtCstmTaskFactoryRecall.Select(
            "selectFlag=1 and factoryNCode='{0}' and factoryName='{1}'"
            .FormatWith(Convert.ToString(args.DataSetValue("factoryNCode")).Replace("'", "''"), Convert.ToString(args.DataSetValue("factoryName")).Replace("'", "''")));
            // If no selected recall for this task matches the factory code and name from args, the
            // method returns without saving and without adding anything to ppVH.
            if (rowsCstmTaskFactoryRecall.Length == 0)
            {
                return;
            }

            // At least one selected recall row is needed. Only the factoryNCode of the first one,
            // converted to Int64, is passed on.
            DataRow[] rows = dtFactoryReCall.Select("selectFlag=1");
            if (rows.Length == 0)
            {
                return;
            }

            this.SaveFactorySeries(dtFactorySeries, dtFactoryReCall, Convert.ToInt64(rows[0]["factoryNCode"]), dtAppSysFactorySeries, dtAppSysFactoryRecalls, ppVH);
            this.LinkCstmTaskFactoryRecall(args, hRefCstmTask, iEmpNCode);

            // The series table is merged into the recall table, so a single table carries both
            // sets of rows to ppVH.
            dtAppSysFactoryRecalls.Merge(dtAppSysFactorySeries);
            dtAppSysFactoryRecalls.AcceptChanges();

            // The merged table goes into ppVH only when ToJsonChangedRow returns a non-empty
            // result.
            if(!dtAppSysFactoryRecalls.ToJsonChangedRow().IsNullOrEmpty())
            {
                ppVH.Add(dtAppSysFactoryRecalls);
            }
        }

        /// <summary>
        /// Returns nothing when the item code exists; otherwise it throws ET_ItemNCodeNotExists
        /// with sValueName as the message argument.
        /// </summary>
        public void VerifyExistsItemNCode(DALExecuteArgs args, t_nDesc sValueName, t_ID aItemNCode)
        {
            IDALWPFactorySeries ds = (IDALWPFactorySeries)DALObject;
            if (!ds.VerifyExistsItemNCode(args, sValueName, aItemNCode))
            {
                throw new BOException(BMPExceptionType.ET_ItemNCodeNotExists, sValueName);
            }
        }

        /// <summary>
        /// The existence check by name runs only when aID is 0, the default. With a nonzero aID the
        /// lookup goes straight to the data layer.
        /// </summary>
        public t_nCode GetNCodeByName(DALExecuteArgs args, t_nDesc sValueName, t_nDesc aSeriesName, t_ID aID = default(t_ID))
        {
            t_nCode aSeriesCode = "";

            if (aID == 0)
            {
                IDALWPFactorySeries ds = (IDALWPFactorySeries)DALObject;
                if (!ds.ExistsData(args, sValueName, aSeriesName))
                {
                    // The thrown message uses the trimmed sValueName.
                    throw new BOException(BMPExceptionType.ET_ItemDescNotExists, sValueName.Trim());
                }
            }

            #region 设置参数信息
            //IDALWPFactorySeries.GetNCodeByName 中设置参数信息
            #endregion

            IDALWPFactorySeries ft = (IDALWPFactorySeries)DALObject;
            aSeriesCode = ft.GetNCodeByName(args, sValueName, aSeriesName, aID);
            return aSeriesCode;
        }

        /// <summary>
        /// Returns nothing. It throws ET_ItemNCodeNotExists only when the data layer's
        /// GetFactorySeriesLevelByName returns false.
        /// </summary>
        public void GetFactorySeriesLevelByName(DALExecuteArgs args, t_nDesc sValueName, t_ID aNCode)
        {

            IDALWPFactorySeries ds = (IDALWPFactorySeries)DALObject;
            if (!ds.GetFactorySeriesLevelByName(args, sValueName, aNCode))
            {
                throw new BOException(BMPExceptionType.ET_ItemNCodeNotExists, sValueName);
            }
        }
    }
}
