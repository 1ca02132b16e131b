/*
 * Gives the door BOM business class a set of small helpers. One group is static wrappers that take
 * untyped objects, cast them, and pass them on to DataView, DataRow, DataTable and Convert
 * members, string operations, or the door data-access interface. The other group is state classes:
 * the caller fills their public fields, then runs one method with a DALExecuteArgs. Each of those
 * methods first calls a factory-series service, then inserts, copies or deletes the door
 * configuration header through the owning class. Where a link is needed, it then writes the new
 * series id onto the header, which needs both ids to exist first.
 */
using System;
using System.Collections;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLMM;
using ZENROVIO.IBLLSL;
using ZENROVIO.IBLLWP;
using ZENROVIO.IDALMM;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLMM
{
    public partial class BLLMMBOMDoorHeaderAndPram : BLLObjectBase, IBLLMMBOMDoorHeaderAndPram
    {
        private sealed partial class DoorStructSyncHelper
        {
            /// <summary>
            /// Every wrapper here casts its arguments directly, so passing an object of the wrong
            /// type throws InvalidCastException rather than returning null.
            /// </summary>
            internal static object GetDataViewEnumerator(object view)
            {
                return ((DataView)view).GetEnumerator();
            }

            internal static object GetEnumeratorCurrent(object enumerator)
            {
                return ((IEnumerator)enumerator).Current;
            }

            /// <summary>
            /// The column name is cast to string, so this uses the by-name indexer and a name
            /// missing from the view throws.
            /// </summary>
            internal static object GetRowViewValue(object rowView, object columnName)
            {
                return ((DataRowView)rowView)[(string)columnName];
            }

            /// <summary>
            /// Convert.ToInt64 returns 0 for null but throws for DBNull.Value, so a database null
            /// in the field fails here.
            /// </summary>
            internal static long ToInt64Value(object value)
            {
                return Convert.ToInt64(value);
            }

            internal static int ToInt32Value(object value)
            {
                return Convert.ToInt32(value);
            }

            /// <summary>
            /// Trims only the given characters from the end, so "A,B,," with ',' gives "A,B".
            /// </summary>
            internal static object TrimEndChars(object text, object trimChars)
            {
                return ((string)text).TrimEnd((char[])trimChars);
            }

            /// <summary>
            /// The dal object must implement IDALMMBOMDoorHeaderAndPram and args must be
            /// DALExecuteArgs, as with every Call* wrapper below.
            /// </summary>
            internal static object CallGetDoorParmByRefId(object dal, object args, t_ID refId)
            {
                return ((IDALMMBOMDoorHeaderAndPram)dal).GetDoorParmByRefID((DALExecuteArgs)args, refId);
            }

            internal static object GetTableRows(object table)
            {
                return ((DataTable)table).Rows;
            }

            /// <summary>
            /// The cast to InternalDataCollectionBase lets this count either a DataRowCollection or
            /// a DataColumnCollection.
            /// </summary>
            internal static int GetCollectionCount(object collection)
            {
                return ((InternalDataCollectionBase)collection).Count;
            }

            internal static object CallGetDoorParm(object dal, object args, t_nCode code)
            {
                return ((IDALMMBOMDoorHeaderAndPram)dal).GetDoorParm((DALExecuteArgs)args, code);
            }

            internal static object CallGetDoorParmByName(object dal, object args, t_nCode name)
            {
                return ((IDALMMBOMDoorHeaderAndPram)dal).GetDoorParmByName((DALExecuteArgs)args, name);
            }

            /// <summary>
            /// The index is zero-based, and an index at or past Count throws
            /// IndexOutOfRangeException.
            /// </summary>
            internal static object GetRowByIndex(object rows, int index)
            {
                return ((DataRowCollection)rows)[index];
            }

            internal static object GetRowFieldValue(object row, object columnName)
            {
                return ((DataRow)row)[(string)columnName];
            }

            internal static void CallUpdateDoorParmCode(object dal, object args, t_BigID parmId, t_nDesc code)
            {
                ((IDALMMBOMDoorHeaderAndPram)dal).UpdateDoorParmCode((DALExecuteArgs)args, parmId, code);
            }

            internal static void CallUpdateParmRefId(object dal, object args, t_BigID parmId, t_ID refId)
            {
                ((IDALMMBOMDoorHeaderAndPram)dal).UpdateParmRefID((DALExecuteArgs)args, parmId, refId);
            }

            internal static void DisposeObject(object value)
            {
                ((IDisposable)value).Dispose();
            }

            internal static bool MoveNextItem(object enumerator)
            {
                return ((IEnumerator)enumerator).MoveNext();
            }

            internal static object CallGetItemStructByName(object dal, object args, t_nDesc name, t_Bool flag)
            {
                return ((IDALMMBOMDoorHeaderAndPram)dal).GetItemStructByName((DALExecuteArgs)args, name, flag);
            }

            internal static object CallGetItemStructRefId(object dal, object args, t_ID refId)
            {
                return ((IDALMMBOMDoorHeaderAndPram)dal).GetItemStructRefID((DALExecuteArgs)args, refId);
            }

            internal static void CallUpdateItemStructRefId(object dal, object args, t_BigID itemStructId, t_ID refId)
            {
                ((IDALMMBOMDoorHeaderAndPram)dal).UpdateItemStructRefID((DALExecuteArgs)args, itemStructId, refId);
            }

            /// <summary>
            /// The object overload turns each argument into a string and treats null as empty, so 5
            /// and "x" give "5x".
            /// </summary>
            internal static object ConcatObjects(object first, object second)
            {
                return string.Concat(first, second);
            }

            /// <summary>
            /// Assigning RowFilter re-filters the view at once, so an enumerator taken afterwards
            /// sees only the matching rows.
            /// </summary>
            internal static void SetRowFilter(object view, object filter)
            {
                ((DataView)view).RowFilter = (string)filter;
            }

            /// <summary>
            /// This is an ordinal, case-sensitive comparison, and null compared with "" counts as
            /// not equal.
            /// </summary>
            internal static bool IsStringNotEqual(object first, object second)
            {
                return (string)first != (string)second;
            }

            internal static object ConcatStrings(object first, object second)
            {
                return string.Concat((string)first, (string)second);
            }

            /// <summary>
            /// Like the other Convert wrappers, this throws for DBNull.Value and for text that is
            /// not a number.
            /// </summary>
            internal static decimal ToDecimalValue(object value)
            {
                return Convert.ToDecimal(value);
            }

            /// <summary>
            /// Values outside -32768..32767 throw OverflowException instead of being truncated.
            /// </summary>
            internal static short ToInt16Value(object value)
            {
                return Convert.ToInt16(value);
            }

            internal static object GetTableColumns(object table)
            {
                return ((DataTable)table).Columns;
            }

            /// <summary>
            /// Lets a caller test for a column before reading it by name, which would throw if the
            /// column is absent.
            /// </summary>
            internal static bool ContainsColumnName(object columns, object columnName)
            {
                return ((DataColumnCollection)columns).Contains((string)columnName);
            }

            internal static object GetLoginName(object args)
            {
                return ((DALExecuteArgs)args).LoginName;
            }
        }

        /// <summary>
        /// The caller sets the fields and then calls InsertFactorySeries. NewFactorySeriesId,
        /// HeaderRefId and FactorySeriesId are passed by ref and hold the generated ids afterwards.
        /// </summary>
        private sealed class FactorySeriesInserter
        {
            public IBLLSLFactorySeries SeriesService;
            public t_BigID NewFactorySeriesId;
            public t_nDesc SeriesDescription;
            public t_BigID SeriesGroupId;
            public t_BigID SeriesTypeId;
            public t_BigID HeaderRefId;
            public t_BigID FactorySeriesId;
            public t_Status SeriesStatus;
            public BLLMMBOMDoorHeaderAndPram OwnerBll;

            internal void InsertFactorySeries(DALExecuteArgs o)
            {
                // Inserts the series record with every flag set to 0 except the last status, which
                // is 1. The new series id comes back in NewFactorySeriesId.
                SeriesService.Insert(o, ref NewFactorySeriesId, SeriesDescription, SeriesGroupId, SeriesTypeId, new t_Status((byte)0), new t_Status((byte)0),
                    new t_Bool((byte)0), new t_Bool((byte)0), new t_Bool((byte)0), new t_Bool((byte)0), new t_Bool((byte)0), new t_Bool((byte)0), new t_Bool((byte)0),
                    new t_Status((byte)1));
                // Receives the quantity output of Insert, which is then ignored.
                t_Qty mQty;
                //插入一条配置头信息
                OwnerBll.Insert(o, default(t_BigID), new t_nUser(o.LoginName), ref HeaderRefId, SeriesDescription, default(t_BigID), new t_Qty(0m), new t_Status((byte)0), new t_Desc("套"), ref FactorySeriesId
                    , new t_nDesc(""), new t_nDesc(""), new t_nDesc(""), out mQty, new t_nDesc(""), new t_BigDesc(""), new t_Bool((byte)0), default(t_BigID), default(t_Price), default(t_BigID)
                    , default(t_Qty), default(t_Qty), default(t_Qty), new t_Bool((byte)0), default(t_BigID), default(t_BigID), SeriesStatus, default(t_Qty), default(t_BigID), default(t_BigID), default(t_BigID)
                    , new t_Status((byte)0), new t_Status((byte)0), default(t_Image), default(t_BigID), default(t_Status), default(t_BigID), default(t_BigID));
                // Runs last because it needs the FactorySeriesId written by the header insert and
                // the series id from the first insert.
                OwnerBll.mMMBOMDoorHeaderAndPram.UpdateFactorySeriesID(o, FactorySeriesId, NewFactorySeriesId);
            }
        }

        /// <summary>
        /// Copies an existing series and its door header, then links the two copies together.
        /// ItemId, FactorySeriesId and NewSeriesId hold the results once CopyFactorySeries returns.
        /// </summary>
        private sealed class CopyItemGlassState
        {
            public IBLLSLFactorySeries SeriesService;
            public t_BigID SeriesId;
            public t_BigID NewSeriesId;
            public t_nDesc SeriesDescription;
            public t_BigID HeaderSeriesId;
            public t_BigID ParentId;
            public t_BigID ItemId;
            public t_BigID FactorySeriesId;
            public BLLMMBOMDoorHeaderAndPram OwnerBll;

            internal void CopyFactorySeries(DALExecuteArgs o)
            {
                // Copy writes the id of the duplicated series into NewSeriesId.
                SeriesService.Copy(o, SeriesId, ref NewSeriesId, SeriesDescription);
                // Stays at its default when the header query returns no rows, so the copied header
                // then gets a default door structure class.
                t_BigID mDoorStructClass = default(t_BigID);
                using (DataTable mHeaderDt = (DataTable)OwnerBll.mMMBOMDoorHeaderAndPram.GetBOMDoorHeader(o, HeaderSeriesId))
                {
                    if (mHeaderDt.Rows.Count > 0)
                    {
                        // Only the first row's ItemPropertyNCodeID01 is read, even if the query
                        // returns several rows.
                        mDoorStructClass.SetValueWithObject(mHeaderDt.Rows[0]["ItemPropertyNCodeID01"]);
                    }
                }
                // Copies from ParentId, not from HeaderSeriesId, which was used only for the
                // lookup above.
                OwnerBll.Copy(o, ParentId, SeriesDescription, out ItemId, out FactorySeriesId, mDoorStructClass);
                // Points the copied header at the copied series, so both copies must exist before
                // this runs.
                OwnerBll.mMMBOMDoorHeaderAndPram.UpdateFactorySeriesID(o, FactorySeriesId, NewSeriesId);
            }
        }

        /// <summary>
        /// Removes a door configuration and then its series header. The login name for the delete
        /// comes from LoginArgs, not from the execution args passed to the method.
        /// </summary>
        private sealed class DeleteItemGlassState
        {
            public DALExecuteArgs LoginArgs;
            public t_BigID DeleteId;
            public IBLLSLFactorySeries SeriesService;
            public t_BigID SeriesId;
            public BLLMMBOMDoorHeaderAndPram OwnerBll;

            internal void DeleteFactorySeries(DALExecuteArgs o)
            {
                //删除门类产品配置和参数
                OwnerBll.Delete(o, default(t_BigID), new t_nUser(LoginArgs.LoginName), default(t_BigID), DeleteId);
                //删除门类产品配置和参数对应产品系列头表的数据
                SeriesService.Delete(o, SeriesId);
            }
        }

        private sealed partial class BindingHelpers
        {
            /// <summary>
            /// The caller sets these fields before SaveWpFactorySeries runs. SeriesId is
            /// overwritten with the id generated by the insert.
            /// </summary>
            public IBLLWPFactorySeries WpSeriesService;
            public t_BigID SeriesId;
            public t_nDesc SeriesDescription;
            public t_BigID ParentId;
            public t_Status ActiveStatus;
            public t_Status PublishStatus;
            public t_Status ReviewStatus;
            public t_BigID GroupId;
            public t_BigID VersionId;
            public t_BigID HeaderRefId;
            public t_BigID ItemRefId;
            public t_Status SeriesStatus;
            /// <summary>
            /// Each row must have BOMDoorParmID, EditorRow, EditorColumn, EditorWidth and
            /// EditorHeight columns. A null or empty table skips the layout update.
            /// </summary>
            public DataTable ParmRows;
            public BLLMMBOMDoorHeaderAndPram OwnerBll;

            internal void SaveWpFactorySeries(DALExecuteArgs o)
            {
                // The generated series id is written into SeriesId, and both branches below use
                // it.
                WpSeriesService.WPFactorySeries_Insert(o, out SeriesId, SeriesDescription, ParentId, ActiveStatus, PublishStatus, ReviewStatus, GroupId, VersionId);
                t_BigID mBOMDoorHeaderID = default(t_BigID);
                t_BigID mDoorItemID = default(t_BigID);
                // A VersionId of null or 0 builds a new header from scratch. Any other value, for
                // example 15, copies the header belonging to version 15.
                if (VersionId.Value == null || VersionId.Value == 0)
                {
                    // This branch passes SeriesId straight into Insert, so it needs no separate
                    // link update like the one in the copy branch.
                    t_Qty mQty;
                    //插入一条配置头信息
                    OwnerBll.Insert(o, default(t_BigID), new t_nUser(o.LoginName), ref mBOMDoorHeaderID, SeriesDescription, HeaderRefId, new t_Qty(0m), new t_Status((byte)1), new t_Desc("套"), ref mDoorItemID
                        , new t_nDesc(""), new t_nDesc(""), new t_nDesc(""), out mQty, new t_nDesc(""), new t_BigDesc(""), new t_Bool((byte)0), ItemRefId, default(t_Price), default(t_BigID)
                        , default(t_Qty), default(t_Qty), default(t_Qty), new t_Bool((byte)0), default(t_BigID), default(t_BigID), SeriesStatus, default(t_Qty), default(t_BigID), default(t_BigID), SeriesId
                        , new t_Status((byte)0), new t_Status((byte)0), default(t_Image), default(t_BigID), default(t_Status), default(t_BigID), default(t_BigID));
                }
                else
                {
                    t_BigID mSourceHeaderID = default(t_BigID);
                    t_BigID mSourceSeriesID = default(t_BigID);
                    // Fills both source ids by ref, but only the header id is used afterwards.
                    OwnerBll.mMMBOMDoorHeaderAndPram.GetFactorySeriesBOMDoorHeader(o, VersionId, ref mSourceSeriesID, ref mSourceHeaderID);
                    OwnerBll.Copy(o, mSourceHeaderID, SeriesDescription, out mBOMDoorHeaderID, out mDoorItemID, default(t_BigID));
                    // Links the new series to the copied header, because Copy does not take the
                    // series id.
                    UpdateWpFactorySeriesId(OwnerBll.mMMBOMDoorHeaderAndPram, o, SeriesId, mBOMDoorHeaderID);
                }

                if (ParmRows != null && ParmRows.Rows.Count > 0)
                {
                    // mDoorItemID now holds the item id produced by whichever branch ran. Each
                    // parameter's editor row, column, width and height are saved against that new
                    // item.
                    foreach (DataRow mParmRow in ParmRows.Rows)
                    {
                        UpdateParmPosition2(OwnerBll.mMMBOMDoorHeaderParm, o, new t_BigID(mParmRow["BOMDoorParmID"]), mDoorItemID,
                            new t_ID(mParmRow["EditorRow"]), new t_ID(mParmRow["EditorColumn"]),
                            new t_ID(mParmRow["EditorWidth"]), new t_ID(mParmRow["EditorHeight"]));
                    }
                }
            }
        }
    }
}
