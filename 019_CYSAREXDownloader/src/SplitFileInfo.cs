/*
 * Describes one byte range of a split download. The elapsed-time and completion fields use
 * Interlocked so that different threads can read and write them.
 */
using System.Threading;


namespace CYSAREX.Downloader
{
	public class SplitFileInfo
	{
		public int Num { get; set; }
		public long Start { get; set; }
		/// <summary>
		/// Exclusive end offset, as CreateHttpRequest sends End - 1.
		/// </summary>
		public long End { get; set; }
		public long FileSize { get; set; }

		private long _totalMilliseconds;
		public long TotalMilliseconds
		{
			get => Interlocked.Read(ref _totalMilliseconds);
			set => Interlocked.Exchange(ref _totalMilliseconds, value);
		}

		/// <summary>
		/// Stored as a long, 1 for true and 0 for false, because Interlocked has no bool overloads.
		/// </summary>
		private long _isCompleted;
		public bool IsCompleted
		{
			get => Interlocked.Read(ref _isCompleted) == 1;
			set => Interlocked.Exchange(ref _isCompleted, value ? 1 : 0);
		}
	}
}
