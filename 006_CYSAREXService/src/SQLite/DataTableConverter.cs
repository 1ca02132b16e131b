/*
 * Builds objects of T from DataTable rows by reflection. Each cell goes into the writable public
 * property of the same name. DBNull cells leave the property at whatever value new T() gave it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace CYSAREX.Service.SQLite {
	public class DataTableConverter<T> where T : new() { 
		/// <summary>
		/// 从DataTable转换成对象列表
		/// </summary> 
		public static List<T> ConvertToList(DataTable dt) { 
			List<T> ts = new List<T>(); 
			string tempName = string.Empty; 
			foreach (DataRow dr in dt.Rows) { 
				T t = new T(); 
				PropertyInfo[] propertys = t.GetType().GetProperties(); 
				foreach (PropertyInfo pi in propertys) { 
					tempName = pi.Name; 
					// Properties with no matching column are skipped here, which ConvertToList
					// allows and ConvertToObject does not.
					if (dt.Columns.Contains(tempName)) { 
						if (pi.CanWrite) { 
							object value = dr[tempName]; 
							if (value != DBNull.Value) {
								// SetValue does no type conversion, so each column's value type
								// must be assignable to its property's type.
								pi.SetValue(t, value, null); 
							} 
						} 
					} 
				} 
				ts.Add(t); 
			} 
			return ts; 
		} 
  
		/// <summary>
		/// 从DataRow转成成对象 
		/// </summary> 
		public static T ConvertToObject(DataRow dr) { 
			// 括号里面的就是一个无参构造函数 
			T obj = new T(); 
			Type type = obj.GetType(); 
			PropertyInfo[] pis = type.GetProperties(); 
			foreach (PropertyInfo pi in pis) { 
				string name = pi.Name; 
				if (pi.CanWrite) { 
					// Every writable property of T needs a matching column, because no Contains
					// check is made before indexing the row.
					object value = dr[name]; 
					if (value != DBNull.Value) {
						pi.SetValue(obj, value, null); 
					} 
				} 
			} 
			return obj; 
		} 
	} 
}
