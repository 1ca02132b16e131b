/*
 * Saves one factory series and all its child tables within one DALExecuteArgs call. It first calls
 * WPFactorySeries_DeleteDetail for the series ID, then either inserts a new WPFactorySeries row or
 * updates the existing one. It then writes every child row stamped with the resulting series ID.
 * Several child tables remap NCode IDs through eac.drs and eac.drt, and each old-to-new
 * ChildItemNCodeID pair is collected in dzo. The material rows form a three-level tree (materials,
 * structs, struct details) whose links are rewritten top down with the IDs each insert returns,
 * and the collected map goes to eac.dro only at the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALWP;
using ZENROVIO.DALProfile;
using System.Data;
using ZENROVIO.IBLLWP;

namespace ZENROVIO.BLLWP
{
    public partial class BLLWPFactorySeries : BLLObjectBase, IBLLWPFactorySeries
    {
        private sealed partial class ca
        {
            /// <summary>
            /// Reads its inputs from the fields of ca and writes the resulting series ID back into
            /// dyo, so those fields must be set before the call and dyo can be read afterwards.
            /// Parents are written before children because every child row is stamped with
            /// dyo.Value, which for a new series exists only after the insert.
            /// </summary>
            internal void ead(DALExecuteArgs e)
            {
                IEnumerator _en;
                IDisposable _disposable;

                // Runs before the insert/update decision, so for a new series it is called with a
                // zero or null ID.
                eac.drb.WPFactorySeries_DeleteDetail(e, dyo);
                // A missing or empty name falls back to the name already held in the dyq row
                // before the uniqueness check runs.
                if (dyp.Value == null || dyp.Value.ToString() == "")
                {
                    dyp.Value = dyq["FactorySeriesName"].ToString();
                }

                // A zero or null ID means the series is new. Comparing a null nullable long with 0
                // yields false, so a null ID reaches the HasValue test instead.
                if (dyo.Value == 0 || !dyo.Value.HasValue)
                {
                    // For a new series the name is checked with dyr and dyp only; the update
                    // branch's overload also receives dyo.
                    if (eac.drb.VerifyExistsFactorySeriesName(dyr, dyp))
                    {
                        throw new Exception("该系列名称已存在，请重新命名一个不存在的系列名称！");
                    }
                    // Only this insert branch copies dyp into the row; the update branch writes
                    // dyq with whatever name it already holds.
                    dyq["FactorySeriesName"] = dyp.Value;
                    // A DBNull level stays DBNull; otherwise the level ID is passed through
                    // eac.dsa together with dys.Value and replaced by its result.
                    if (dyq["FactorySeriesLevelID"] != DBNull.Value)
                    {
                        dyq["FactorySeriesLevelID"] = eac.dsa(e, dys.Value, Convert.ToInt64(dyq["FactorySeriesLevelID"]));
                    }
                    long recordID;
                    // The out recordID becomes the new series ID; the same false argument and out
                    // pattern is used for every child insert below.
                    eac.drp(e, dyq, "WPFactorySeries", false, "FactorySeriesID", out recordID);
                    dyo.Value = recordID;
                    // Requires dyt to hold at least one row, otherwise indexing Rows[0] throws
                    // before the header call.
                    dyt.Value.Rows[0]["WPFactorySeriesID"] = dyo.Value;
                    // The insert path passes a zero t_BigID as the first ID, whereas the update
                    // path passes dzm; dzl is passed by ref and may be changed by the call.
                    eac.MMBOMDoorHeader_UpdateFromServer(e, new t_BigID(0L), dyo, dyp, dyt, dyu, dyv, dyw, dyx, dyy, dyz, dza, dzb, dzc, dzd, dze, dzf, dzg, dzh, dzi, dzj, dzk, new t_Bool((byte)1), ref dzl);
                }
                else
                {
                    if (eac.drb.VerifyExistsFactorySeriesName(dyr, dyo, dyp))
                    {
                        throw new Exception("该系列名称已存在，请重新命名一个不存在的系列名称！");
                    }
                    if (dyq["FactorySeriesLevelID"] != DBNull.Value)
                    {
                        dyq["FactorySeriesLevelID"] = eac.dsa(e, dys.Value, Convert.ToInt64(dyq["FactorySeriesLevelID"]));
                    }
                    // dyo.Value.Value cannot be null here because the branch condition excluded a
                    // null ID.
                    eac.drq(e, dyq, "WPFactorySeries", "FactorySeriesID", dyo.Value.Value);
                    eac.MMBOMDoorHeader_UpdateFromServer(e, dzm, dyo, dyp, dyt, dyu, dyv, dyw, dyx, dyy, dyz, dza, dzb, dzc, dzd, dze, dzf, dzg, dzh, dzi, dzj, dzk, new t_Bool((byte)1), ref dzl);
                }

                // Each loop below mirrors a foreach: the enumerator is stepped with eat and eas,
                // and in finally it is passed to eau when it implements IDisposable, so this also
                // happens when an insert throws.
                _en = dzn.Value.Rows.GetEnumerator();
                try
                {
                    while (eat(_en))
                    {
                        DataRow _dr = (DataRow)eas(_en);
                        _dr["FactorySeriesID"] = dyo.Value;
                        // BOMDoorStructNCodeID is converted without a DBNull check, unlike
                        // ChildItemNCodeID below, so each bind-detail row is expected to carry a
                        // value.
                        _dr["BOMDoorStructNCodeID"] = eac.drs(e, dzi.Value, Convert.ToInt64(_dr["BOMDoorStructNCodeID"]));
                        if (_dr["ChildItemNCodeID"] != DBNull.Value)
                        {
                            long Oldstructid = Convert.ToInt64(_dr["ChildItemNCodeID"]);
                            _dr["ChildItemNCodeID"] = eac.drt(e, dzh.Value, dzi.Value, Oldstructid);
                            // If eac.drt leaves the column DBNull, the map records 0 as the new
                            // ID.
                            long NcodeID = Convert.ToInt64(_dr["ChildItemNCodeID"] == System.DBNull.Value ? 0 : _dr["ChildItemNCodeID"]);
                            // The first mapping for an old ID wins: if old ID 15 is first mapped
                            // to 42, dzo keeps 15 to 42 and any later result for 15 is not stored.
                            if (!dzo.ContainsKey(Oldstructid))
                            {
                                dzo.Add(Oldstructid, NcodeID);
                            }
                        }
                        long tempID;
                        // Unlike the material tree below, the returned ID is not checked here.
                        eac.drp(e, _dr, "WPFactorySeriesBindDetail", false, "FactorySeriesBindDetailID", out tempID);
                    }
                }
                finally
                {
                    _disposable = _en as IDisposable;
                    if (_disposable != null)
                    {
                        eau(_disposable);
                    }
                }

                // Parameter values need only the series ID restamped before insert.
                _en = dzp.Value.Rows.GetEnumerator();
                try
                {
                    while (eat(_en))
                    {
                        DataRow _dr = (DataRow)eas(_en);
                        _dr["FactorySeriesID"] = dyo.Value;
                        long tempID;
                        eac.drp(e, _dr, "WPFactorySeriesParmValue", false, "FactorySeriesParmValueID", out tempID);
                    }
                }
                finally
                {
                    _disposable = _en as IDisposable;
                    if (_disposable != null)
                    {
                        eau(_disposable);
                    }
                }

                // Materials are processed as a tree: each material, then its structs and their
                // details, then its default structs and parameter values, before the next material
                // starts.
                _en = dzq.Value.Rows.GetEnumerator();
                try
                {
                    while (eat(_en))
                    {
                        DataRow _dr = (DataRow)eas(_en);
                        // The old material ID is read and the related rows in dzr, dzs and dzt are
                        // selected before drp runs, because those rows still reference this old
                        // value and are re-pointed to MaterialID afterwards.
                        long OldMaterialID = Convert.ToInt64(_dr["FactorySeriesMaterialID"]);
                        DataRow[] Structs = (DataRow[])eaw(dzr.Value, eav("FactorySeriesMaterialID=", OldMaterialID));
                        DataRow[] DefaultStructs = (DataRow[])eaw(dzs.Value, eav("FactorySeriesMaterialID=", OldMaterialID));
                        DataRow[] MaterialParmValues = (DataRow[])eaw(dzt.Value, eav("FactorySeriesMaterialID=", OldMaterialID));
                        _dr["FactorySeriesID"] = dyo.Value;
                        if (_dr["ChildItemNCodeID"] != DBNull.Value)
                        {
                            long Oldstructid = Convert.ToInt64(_dr["ChildItemNCodeID"]);
                            _dr["ChildItemNCodeID"] = eac.drt(e, dzh.Value, dzi.Value, Oldstructid);
                            long NcodeID = Convert.ToInt64(_dr["ChildItemNCodeID"] == System.DBNull.Value ? 0 : _dr["ChildItemNCodeID"]);
                            if (!dzo.ContainsKey(Oldstructid))
                            {
                                dzo.Add(Oldstructid, NcodeID);
                            }
                        }
                        long MaterialID;
                        eac.drp(e, _dr, "WPFactorySeriesMaterial", false, "FactorySeriesMaterialID", out MaterialID);
                        // A zero ID leaves no key to link the children to, so the save stops with
                        // an exception instead of writing children against 0.
                        if (MaterialID == 0)
                        {
                            throw new Exception("更新失败");
                        }

                        for (int i = 0; i < Structs.Length; i++)
                        {
                            DataRow _dr1 = Structs[i];
                            // Same pattern one level down: struct details in dzu are selected by
                            // the old struct ID before the struct is inserted and receives
                            // StructID.
                            long OldStructID = Convert.ToInt64(_dr1["FactorySeriesStructID"]);
                            DataRow[] StructDetails = (DataRow[])eaw(dzu.Value, eav("FactorySeriesStructID=", OldStructID));
                            _dr1["FactorySeriesMaterialID"] = MaterialID;
                            long StructID;
                            eac.drp(e, _dr1, "WPFactorySeriesStruct", false, "FactorySeriesStructID", out StructID);
                            if (StructID == 0)
                            {
                                throw new Exception("更新失败");
                            }
                            for (int j = 0; j < StructDetails.Length; j++)
                            {
                                DataRow _dr2 = StructDetails[j];
                                _dr2["FactorySeriesStructID"] = StructID;
                                // Struct details get the same NCode remapping as bind details and
                                // add to the same dzo map.
                                _dr2["BOMDoorStructNCodeID"] = eac.drs(e, dzi.Value, Convert.ToInt64(_dr2["BOMDoorStructNCodeID"]));
                                if (_dr2["ChildItemNCodeID"] != DBNull.Value)
                                {
                                    long Oldstructid = Convert.ToInt64(_dr2["ChildItemNCodeID"]);
                                    _dr2["ChildItemNCodeID"] = eac.drt(e, dzh.Value, dzi.Value, Oldstructid);
                                    long NcodeID = Convert.ToInt64(_dr2["ChildItemNCodeID"] == System.DBNull.Value ? 0 : _dr2["ChildItemNCodeID"]);
                                    if (!dzo.ContainsKey(Oldstructid))
                                    {
                                        dzo.Add(Oldstructid, NcodeID);
                                    }
                                }
                                long DetailID;
                                eac.drp(e, _dr2, "WPFactorySeriesStructDetail", false, "FactorySeriesStructDetailID", out DetailID);
                            }
                        }

                        // Default structs are linked to both the new material and the series.
                        for (int i = 0; i < DefaultStructs.Length; i++)
                        {
                            DataRow _dr1 = DefaultStructs[i];
                            _dr1["FactorySeriesMaterialID"] = MaterialID;
                            _dr1["FactorySeriesID"] = dyo.Value;
                            long Id;
                            eac.drp(e, _dr1, "WPFactorySeriesDefaultStruct", false, "FactorySeriesDefaultStructID", out Id);
                            if (Id == 0)
                            {
                                throw new Exception("更新失败");
                            }
                        }

                        // Material parameter values are linked only to the new material ID, not to
                        // the series.
                        for (int i = 0; i < MaterialParmValues.Length; i++)
                        {
                            DataRow _dr1 = MaterialParmValues[i];
                            _dr1["FactorySeriesMaterialID"] = MaterialID;
                            long Id;
                            eac.drp(e, _dr1, "WPFactoryMaterialParmValue", false, "FactoryMaterialParmValueID", out Id);
                            if (Id == 0)
                            {
                                throw new Exception("更新失败");
                            }
                        }
                    }
                }
                finally
                {
                    _disposable = _en as IDisposable;
                    if (_disposable != null)
                    {
                        eau(_disposable);
                    }
                }

                // This and the next three loops differ only in table and key column: each row gets
                // the series ID and is inserted, with no check on the returned ID.
                _en = dzv.Value.Rows.GetEnumerator();
                try
                {
                    while (eat(_en))
                    {
                        DataRow _dr = (DataRow)eas(_en);
                        _dr["FactorySeriesID"] = dyo.Value;
                        long tempID;
                        eac.drp(e, _dr, "WPFactorySeriesUnitConfig", false, "FactorySeriesUnitConfigID", out tempID);
                    }
                }
                finally
                {
                    _disposable = _en as IDisposable;
                    if (_disposable != null)
                    {
                        eau(_disposable);
                    }
                }

                _en = dzw.Value.Rows.GetEnumerator();
                try
                {
                    while (eat(_en))
                    {
                        DataRow _dr = (DataRow)eas(_en);
                        _dr["FactorySeriesID"] = dyo.Value;
                        long tempID;
                        eac.drp(e, _dr, "WPFactorySeriesForbidUnit", false, "FactorySeriesForbidUnitID", out tempID);
                    }
                }
                finally
                {
                    _disposable = _en as IDisposable;
                    if (_disposable != null)
                    {
                        eau(_disposable);
                    }
                }

                _en = dzx.Value.Rows.GetEnumerator();
                try
                {
                    while (eat(_en))
                    {
                        DataRow _dr = (DataRow)eas(_en);
                        _dr["FactorySeriesID"] = dyo.Value;
                        long tempID;
                        eac.drp(e, _dr, "WPFactorySeriesForbidCustomUnit", false, "FactorySeriesForbidCustomUnitID", out tempID);
                    }
                }
                finally
                {
                    _disposable = _en as IDisposable;
                    if (_disposable != null)
                    {
                        eau(_disposable);
                    }
                }

                _en = dzy.Value.Rows.GetEnumerator();
                try
                {
                    while (eat(_en))
                    {
                        DataRow _dr = (DataRow)eas(_en);
                        _dr["FactorySeriesID"] = dyo.Value;
                        long tempID;
                        eac.drp(e, _dr, "WPFactorySeriesSpecialUnit", false, "FactorySeriesSpecialUnitID", out tempID);
                    }
                }
                finally
                {
                    _disposable = _en as IDisposable;
                    if (_disposable != null)
                    {
                        eau(_disposable);
                    }
                }

                _en = dzz.Value.Rows.GetEnumerator();
                try
                {
                    while (eat(_en))
                    {
                        DataRow _dr = (DataRow)eas(_en);
                        _dr["FactorySeriesID"] = dyo.Value;
                        if (_dr["ChildItemNCodeID"] != DBNull.Value)
                        {
                            long Oldstructid = Convert.ToInt64(_dr["ChildItemNCodeID"]);
                            // eaa limits remapping to the first row carrying a given old
                            // ChildItemNCodeID; a later row with the same old ID, or one whose ID
                            // eaa already holds, is inserted with its ChildItemNCodeID unchanged.
                            if (!eaa.Contains(Oldstructid))
                            {
                                eaa.Add(Oldstructid);
                                _dr["ChildItemNCodeID"] = eac.drt(e, dzh.Value, dzi.Value, Oldstructid);
                                long NcodeID = Convert.ToInt64(_dr["ChildItemNCodeID"] == System.DBNull.Value ? 0 : _dr["ChildItemNCodeID"]);
                                if (!dzo.ContainsKey(Oldstructid))
                                {
                                    dzo.Add(Oldstructid, NcodeID);
                                }
                            }
                        }
                        long tempID;
                        eac.drp(e, _dr, "WPFactoryGlassFormula", false, "FactoryGlassFormulaID", out tempID);
                    }
                }
                finally
                {
                    _disposable = _en as IDisposable;
                    if (_disposable != null)
                    {
                        eau(_disposable);
                    }
                }

                // dzo now holds old-to-new ChildItemNCodeID pairs from bind details, materials,
                // struct details and glass formulas, and is passed to eac.dro together with eab.
                eac.dro(e, eab, dzo);
            }
        }
    }
}
