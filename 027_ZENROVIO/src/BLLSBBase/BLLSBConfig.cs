/*
 * Reads and writes keyed configuration values through the IDALSBConfig data layer, converting
 * stored text into bool, long or decimal results. OnGetSPTypeMethod turns a numeric call code into
 * the name of the method to run. List and expiry-date results come back in args.SelectResult
 * rather than as return values. Saving one particular key also writes a dependent key, and list
 * queries turn a comma-separated key list into a quoted exclusion clause before the data layer
 * sees it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactorySBBase;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.IDALSBBase;
using ZENROVIO.Setting;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLSBBase
{
	public partial class BLLSBConfig : BLLObjectBase, IBLLSBConfig
	{
		/// <summary>
		/// Data object that every method here delegates to; it is set once, in the constructor.
		/// </summary>
		public IDALSBConfig mSBConfig;

		public BLLSBConfig()
		{
			Init();
			// Init runs first, then the factory result is cast; if the factory returns another
			// type, the cast throws InvalidCastException.
			mSBConfig = (IDALSBConfig)DataOpeartion.CreateSBConfig();
		}

		/// <summary>
		/// Unmapped codes give an empty string, and two codes can share one name, e.g. 108 and
		/// 1009800 both give Save.
		/// </summary>
		protected override string OnGetSPTypeMethod(int iSPType)
		{
			string result = "";
			switch (iSPType)
			{
			case 1009803:
				result = "GetBigint";
				break;
			case 1009800:
			case 108:
				result = "Save";
				break;
			case 1009801:
			case 4100:
				result = "GetList";
				break;
			case 1009811:
				result = "Get";
				break;
			case 1009802:
				result = "GetBool";
				break;
			case 1009812:
				result = "BLLSBConfig_GetAppExpireDate";
				break;
			case 118:
				result = "GetLimitPriceList";
				break;
			}
			return result;
		}

		/// <summary>
		/// Stored "" gives 0; any other integer text gives 0 or 1 by whether it is zero, e.g. "5"
		/// yields 1. Non-integer text throws FormatException.
		/// </summary>
		public void GetBool(DALExecuteArgs args, t_BigID SessionID, t_Desc ConfigKey, out t_Bool ConfigValue, out t_SmallID ConfigSort)
		{
			ConfigValue = new t_Bool(0);
			ConfigSort = default(t_SmallID);
			t_nDesc ConfigValue2 = default(t_nDesc);
			mSBConfig.Get(args, SessionID, ConfigKey, out ConfigValue2, out ConfigSort);
			if (ConfigValue2.Value == "")
			{
				ConfigValue.Value = 0;
			}
			else if (Convert.ToInt32(ConfigValue2.Value) == 0)
			{
				ConfigValue.Value = 0;
			}
			else
			{
				ConfigValue.Value = 1;
			}
		}

		/// <summary>
		/// "" gives a null Value, not the 0 the out value starts with.
		/// </summary>
		public void GetBigint(DALExecuteArgs args, t_BigID SessionID, t_Desc ConfigKey, out t_BigID ConfigValue, out t_SmallID ConfigSort)
		{
			ConfigValue = new t_BigID(0L);
			ConfigSort = default(t_SmallID);
			t_nDesc ConfigValue2 = default(t_nDesc);
			mSBConfig.Get(args, SessionID, ConfigKey, out ConfigValue2, out ConfigSort);
			if (ConfigValue2.Value == "")
			{
				ConfigValue.Value = default(long?);
			}
			else
			{
				ConfigValue.Value = Convert.ToInt64(ConfigValue2.Value);
			}
		}

		/// <summary>
		/// Same conversion as GetBigint but to decimal, with "" giving null.
		/// </summary>
		public void GetDecimal(DALExecuteArgs args, t_BigID SessionID, t_Desc ConfigKey, out t_Qty ConfigValue, out t_SmallID ConfigSort)
		{
			decimal value = default(decimal);
			ConfigValue = new t_Qty(value);
			ConfigSort = default(t_SmallID);
			t_nDesc ConfigValue2 = default(t_nDesc);
			mSBConfig.Get(args, SessionID, ConfigKey, out ConfigValue2, out ConfigSort);
			if (ConfigValue2.Value == "")
			{
				ConfigValue.Value = null;
			}
			else
			{
				ConfigValue.Value = Convert.ToDecimal(ConfigValue2.Value);
			}
		}

		public void Get(DALExecuteArgs args, t_BigID SessionID, t_Desc ConfigKey, out t_nDesc ConfigValue, out t_SmallID ConfigSort)
		{
			ConfigValue = default(t_nDesc);
			ConfigSort = default(t_SmallID);
			mSBConfig.Get(args, SessionID, ConfigKey, out ConfigValue, out ConfigSort);
		}

		public void Save(DALExecuteArgs args, t_BigID SessionID, t_Desc ConfigKey, t_nDesc ConfigValue, t_SmallID ConfigSort)
		{
			// Saving this key first writes TSInputStepPromptLength with sort 0. It is "0" when the
			// saved value is a nonzero integer, and "" when that value is zero, null or empty.
			if (ConfigKey.Value == "TSInputStepPromptUse")
			{
				int promptUse;
				if (ConfigValue.Value == null || ConfigValue.Value == "")
				{
					promptUse = 0;
				}
				else
				{
					promptUse = Convert.ToInt32(ConfigValue.Value);
				}
				t_nDesc promptLength = default(t_nDesc);
				if (promptUse != 0)
				{
					promptLength.Value = "0";
				}
				else
				{
					promptLength.Value = "";
				}
				mSBConfig.Save(args, SessionID, new t_Desc("TSInputStepPromptLength"), promptLength, new t_SmallID(0));
			}
			// A missing sort defaults to 0 before the main save.
			if (!ConfigSort.Value.HasValue)
			{
				ConfigSort.Value = 0;
			}
			mSBConfig.Save(args, SessionID, ConfigKey, ConfigValue, ConfigSort);
		}

		public void GetList(DALExecuteArgs args, t_BigID SessionID, t_ID ConfigCategoryID, t_BigDesc ConfigKeys)
		{
			DataTable SelectResult = null;
			string text = "";
			// ConfigKeys is overwritten with the SQL fragment, so the data layer receives an " and
			// ConfigKey not in (...)" clause rather than the raw list. An empty list passes
			// through unchanged.
			if (!string.IsNullOrEmpty(ConfigKeys.Value))
			{
				text = " and ConfigKey not in (" + QuoteConfigKeyList(ConfigKeys.Value) + ")";
				ConfigKeys.Value = text;
			}
			SelectResult = mSBConfig.GetList(args, SessionID, ConfigCategoryID, ConfigKeys);
			args.SelectResult = SelectResult;
		}

		/// <summary>
		/// Splits on commas outside quotes and drops whitespace outside quotes. Inside quotes, a
		/// doubled quote is read as one quote. Every item is then re-quoted with its quotes
		/// doubled, e.g. a, 'b''c' gives items a and b'c, returned as 'a','b''c'.
		/// </summary>
		private static string QuoteConfigKeyList(string keys)
		{
			List<string> items = new List<string>();
			StringBuilder current = new StringBuilder();
			bool inQuotes = false;
			for (int i = 0; i < keys.Length; i++)
			{
				char c = keys[i];
				if (c == '\'')
				{
					if (inQuotes && i + 1 < keys.Length && keys[i + 1] == '\'')
					{
						current.Append('\'');
						i++;
					}
					else
					{
						inQuotes = !inQuotes;
					}
				}
				else if (c == ',' && !inQuotes)
				{
					items.Add(current.ToString());
					current.Length = 0;
				}
				else if (inQuotes || !char.IsWhiteSpace(c))
				{
					current.Append(c);
				}
			}
			items.Add(current.ToString());
			for (int j = 0; j < items.Count; j++)
			{
				items[j] = "'" + items[j].Replace("'", "''") + "'";
			}
			return string.Join(",", items.ToArray());
		}

		public void BLLSBConfig_GetAppExpireDate(DALExecuteArgs args)
		{
			DateTime expireDate = SettingDBType.ExpireDate;
			DataTable ResultTable = new DataTable();
			ResultTable.Columns.Add("ExpireDate", typeof(DateTime));
			DataRow row = ResultTable.NewRow();
			row["ExpireDate"] = expireDate;
			ResultTable.Rows.Add(row);
			// Marks the single row unchanged before it is returned through args.SelectResult.
			ResultTable.AcceptChanges();
			args.SelectResult = ResultTable;
		}
	}
}
