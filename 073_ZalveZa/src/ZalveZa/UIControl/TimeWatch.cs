/*
 * Times named stretches of code by wall-clock time, using static state shared by every caller.
 * Start stores a start time for a key and logs a timestamp. End adds the time since that start to
 * the key's running total. ShowMessage turns the totals and the timestamp log into two tables and
 * opens frmTimeWatch with them. Clear empties all four collections.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ZalveZa.UIControl {
	public class TimeWatch {

		#region Fields
		/// <summary>
		/// 字典 key：名称 value：用时
		/// </summary>
		static Dictionary<string, TimeSpan> _dictWatches = new Dictionary<string, TimeSpan>();
		/// <summary>
		/// 字符缓存开始计时的起始时间点
		/// </summary>
		static Dictionary<string, DateTime> _dictTemp = new Dictionary<string, DateTime>();
		/// <summary>
		/// 时间缓存
		/// </summary>
		static List<DateTime> timeStampList = new List<DateTime>();

		/// <summary>
		/// 名称缓存
		/// </summary>
		static List<string> nameList = new List<string>();
		#endregion

		#region Public Method
		/// <summary>
		/// 清空定时时间。
		/// </summary>
		public static void Clear() {
			_dictWatches.Clear();
			_dictTemp.Clear();

			timeStampList.Clear();
			nameList.Clear();
		}
		/// <summary>
		/// 所有定时数据。
		/// key:执行过程的道途名称 value:TimeSpan执行过程所用的时间
		/// </summary>
		public static Dictionary<string, TimeSpan> DictWatches {
			get { return _dictWatches; }
		}

		/// <summary>
		/// 开始执行过程。
		/// </summary>
		/// <param name="key">执行过程名称</param>
		public static void Start(string key) {
			if (_dictTemp.ContainsKey(key)) {
				// Calling Start again before End overwrites the earlier start, so only the latest
				// Start is measured.
				_dictTemp[key] = DateTime.Now;
			} else {
				_dictTemp.Add(key, DateTime.Now);
			}

			// Start also adds its key to the timestamp log; End adds nothing to it.
			TimeWatch.AddTimeStamp(key);
		}

		/// <summary>
		/// 结束执行过程并且与Start(string key)方法配合统计出具体的所用时间。
		/// </summary>
		/// <param name="key">执行过程名称</param>
		public static void End(string key) {
			if (_dictWatches.ContainsKey(key)) {
				// Totals add up across pairs: a 2 s pair and then a 3 s pair give 5 s. End for a
				// key that never had Start throws KeyNotFoundException.
				_dictWatches[key] = _dictWatches[key] + (DateTime.Now - _dictTemp[key]);
			} else {
				_dictWatches.Add(key, DateTime.Now - _dictTemp[key]);
			}

		}

		/// <summary>
		/// 添加一个时间点。
		/// </summary>
		/// <param name="timeLabel">相对于执行过程位置的名称，名称自定义。</param>
		public static void AddTimeStamp(string timeLabel) {
			nameList.Add(timeLabel);
			// Both lists grow together, so index i pairs a label with its time. Duplicate labels
			// are kept.
			timeStampList.Add(DateTime.Now);
		}
		/// <summary>
		/// 打印定时数据。
		/// </summary>
		public static void ShowMessage() {
			DataTable dtWatches = new DataTable();
			dtWatches.Columns.Add("说明", typeof(string));
			dtWatches.Columns.Add("用时", typeof(double));
			foreach (var item in _dictWatches) {
				DataRow row = dtWatches.NewRow();
				row["说明"] = item.Key;
				// Each total is shown as fractional seconds.
				row["用时"] = item.Value.TotalSeconds;
				dtWatches.Rows.Add(row);
			}

			DataTable dtStamp = new DataTable();
			dtStamp.Columns.Add("说明", typeof(string));
			dtStamp.Columns.Add("时间", typeof(DateTime));
			for (int i = 0; i < nameList.Count; i++) {
				DataRow row = dtStamp.NewRow();
				row["说明"] = nameList[i];
				row["时间"] = timeStampList[i];
				dtStamp.Rows.Add(row);
			}
			frmTimeWatch frmTimeWatch = new frmTimeWatch(dtStamp, dtWatches);
			// The form opens without blocking, so this method returns at once.
			frmTimeWatch.Show();
		}
		#endregion
	}
}
