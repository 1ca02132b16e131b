/*
 * Reloads the bill cache for one database account. Run resolves the account id to a DBInfo through
 * DBAccount, checks a gate flag and a per-database reload flag, loads three tables through Alert
 * and hands them to BillCache.ReloadBillInfo. ReloadFlags and Initialized are static and shared by
 * every instance. A successful run clears that database's flag and records a value from
 * BillCache.NewBillId in BillCache.IdCache. Passing force=true skips the flag check and is also
 * forwarded to each table loader.
 */
namespace ZENROVIO.BLLSBBase
{
	internal partial class BillInfoLoader
	{
		
		/// <summary>
		/// Key of the dbo.DBAccount row that names the target database.
		/// </summary>
		private global::System.Int32 dbAccountId;
		
		/// <summary>
		/// When true, Run ignores ReloadFlags and passes true to each Alert loader.
		/// </summary>
		private global::System.Boolean force;
		
		/// <summary>
		/// Set to true by the static constructor, so it is true from the first use of the type.
		/// </summary>
		public static global::System.Boolean Initialized;
		
		/// <summary>
		/// Keyed by DBInfo.DBName. A true entry asks a non-forced Run to reload that database. The
		/// dictionary is public, so entries can be set from outside this class.
		/// </summary>
		public static global::System.Collections.Generic.Dictionary<global::System.String, global::System.Boolean> ReloadFlags;

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public BillInfoLoader(global::System.Int32 dbAccountId, global::System.Boolean force)
		{
			InitializeRuntime();
			
			chp(this);
			
			this.dbAccountId = dbAccountId;
			
			this.force = force;
		}

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Run()
		{
			
			// Resolved before the gate check, so the control database is queried even when Run
			// then returns early.
			Alarm.DBInfo info = (Alarm.DBInfo)GetDBInfo(dbAccountId);
			
			// While this flag is false, Run returns without loading anything, whatever force says.
			if (!global::i.ag.cag)
			{
				return;
			}
			
			// Without force, a reload needs an entry for this database name that is true. A
			// missing key means no reload.
			if (!force)
			{
				if (!ReloadFlags.ContainsKey((global::System.String)GetDBName(info)))
				{
					return;
				}
				
				if (!ReloadFlags[(global::System.String)GetDBName(info)])
				{
					return;
				}
			}
			
			try
			{
				// The three tables load in order: detail, header, then material-sell.
				global::System.Data.DataTable firstTable = (global::System.Data.DataTable)LoadFirstTable(info, force);
				
				global::System.Data.DataTable secondTable = (global::System.Data.DataTable)LoadSecondTable(info, force);
				
				global::System.Data.DataTable thirdTable = (global::System.Data.DataTable)LoadThirdTable(info, force);
				
				// The header table is passed before the detail table, so BillCache.ReloadBillInfo
				// receives them as header, detail, material-sell.
				ReloadBillInfo(GetDBName(info), secondTable, firstTable, thirdTable);
				
				// Reached only if every load and the reload succeeded. If anything throws, the
				// flag keeps its value and a later non-forced Run tries again. On a forced run for
				// an unflagged database, the indexer adds the key as false.
				ReloadFlags[(global::System.String)GetDBName(info)] = false;
				
				// Adds the key on the first successful reload and overwrites the stored value
				// after that.
				if (BillCache.IdCache.ContainsKey((global::System.String)GetDBName(info)))
				{
					BillCache.IdCache[(global::System.String)GetDBName(info)] = GetStamp(GetDBName(info));
				}
				else
				{
					BillCache.IdCache.Add((global::System.String)GetDBName(info), GetStamp(GetDBName(info)));
				}
			}
			catch (global::System.Exception)
			{
			}
		}

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static BillInfoLoader()
		{
			InitializeRuntime();
			
			Initialized = true;
			
			ReloadFlags = new global::System.Collections.Generic.Dictionary<global::System.String, global::System.Boolean>();
		}

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void InitializeRuntime()
		{
			global::q.ap.cnl();
		}

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Object GetDBInfo(global::System.Int32 dbAccountId)
		{
			return DBAccount.GetDBInfo(dbAccountId);
		}

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Object GetDBName(global::System.Object info)
		{
			return ((Alarm.DBInfo)info).DBName;
		}

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Object LoadFirstTable(global::System.Object info, global::System.Boolean force)
		{
			return Alert.ReturnDetailBillTable((Alarm.DBInfo)info, force);
		}

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Object LoadSecondTable(global::System.Object info, global::System.Boolean force)
		{
			return Alert.ReturnHeaderBillTable((Alarm.DBInfo)info, force);
		}

		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Object LoadThirdTable(global::System.Object info, global::System.Boolean force)
		{
			return Alert.ReturnMaterialSellBillTable((Alarm.DBInfo)info, force);
		}

		/// <summary>
		/// The parameters are named first, second and third, but Run passes header, detail,
		/// material-sell in that order. That order is kept for BillCache.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ReloadBillInfo(global::System.Object dbName, global::System.Object first, global::System.Object second, global::System.Object third)
		{
			BillCache.ReloadBillInfo((global::System.String)dbName, (global::System.Data.DataTable)first, (global::System.Data.DataTable)second, (global::System.Data.DataTable)third);
		}

		/// <summary>
		/// Returns BillCache.NewBillId for the database name. Run stores the result in IdCache.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static global::System.Int64 GetStamp(global::System.Object dbName)
		{
			return BillCache.NewBillId(dbName);
		}
	}
}
