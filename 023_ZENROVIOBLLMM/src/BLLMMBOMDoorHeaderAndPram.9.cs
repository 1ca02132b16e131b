/*
 * Defines a business logic class for door types and their parameters, with two nested helpers. One
 * helper holds static wrappers that take plain object arguments and cast them to data rows,
 * strings, data collections and data access interfaces before making a single call. The other
 * helper groups views, id maps, execution arguments and a back reference to the owning class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLMM;
using ZENROVIO.IBLLBL;
using ZENROVIO.IBLLWP;
using ZENROVIO.IBLLBD;
using ZENROVIO.DBWork;
using ZENROVIO.IBLLPT;
using ZENROVIO.IBLLSL;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.DALFactorySM;
using ZENROVIO.IBLLSM;
using ZENROVIO.IBLLSN;
using ZENROVIO.IBLLIM;
using ZENROVIO.IDALMM;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALFactoryBD;

namespace ZENROVIO.BLLMM
{
    /// <summary>
    /// 存放门型与参数业务逻辑层类。
    /// </summary>
    public partial class BLLMMBOMDoorHeaderAndPram : BLLObjectBase, IBLLMMBOMDoorHeaderAndPram
    {
        private sealed partial class CallSiteHelpers
        {
            /// <summary>
            /// Casts both arguments. A row that is not a DataRow throws InvalidCastException, and
            /// an unknown column name makes the DataRow indexer throw ArgumentException.
            /// </summary>
            internal static object GetColumnValue(object row, object columnName)
            {
                return ((DataRow)row)[(string)columnName];
            }

            /// <summary>
            /// string.Concat treats a null string as empty, so null and "A" give "A".
            /// </summary>
            internal static object ConcatStrings(object first, object second)
            {
                return string.Concat((string)first, (string)second);
            }

            /// <summary>
            /// Convert.ToInt64 returns 0 for null but throws InvalidCastException for DBNull.Value,
            /// so nullable column values need a check first.
            /// </summary>
            internal static long ConvertToLong(object value)
            {
                return Convert.ToInt64(value);
            }

            /// <summary>
            /// Accepts DataRowCollection or DataColumnCollection, since both derive from
            /// InternalDataCollectionBase.
            /// </summary>
            internal static int GetCount(object collection)
            {
                return ((InternalDataCollectionBase)collection).Count;
            }

            internal static object GetItemChildren(object itemBase, object args, t_BigID id)
            {
                return ((IBLLMMItemBase)itemBase).GetChildrenByItemPropertyNCodeID01((DALExecuteArgs)args, id);
            }

            internal static object FetchBomDoorHeader(object dal, object args, t_BigID id)
            {
                return ((IDALMMBOMDoorHeaderAndPram)dal).GetBOMDoorHeader((DALExecuteArgs)args, id);
            }
        }

        private sealed partial class DoorStructSyncHelper
        {
            /// <summary>
            /// The constructor sets none of these public fields, so they stay null or default until
            /// a caller assigns them.
            /// </summary>
            public DataView ItemView;
            public Dictionary<long, long> ItemIdMap;
            public DataView ChildView;
            public Dictionary<long, long> ChildIdMap;
            public DataView HeaderView;
            public DataView ParamView;
            public t_Table TableInfo;
            public DALExecuteArgs ExecuteArgs;
            public t_BigID ParentId;
            public DataView DetailView;
            public BLLMMBOMDoorHeaderAndPram Owner;

            public DoorStructSyncHelper()
            {
                // InitializeHost runs before RegisterHost receives this instance.
                InitializeHost();
                RegisterHost(this);
            }
        }
    }
}
