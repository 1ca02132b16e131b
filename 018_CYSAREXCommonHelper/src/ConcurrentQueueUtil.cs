/*
 * Adds ClearQueue, an extension that empties a ConcurrentQueue by dequeuing and discarding items
 * until Count reads zero. Items that other threads enqueue during the loop are discarded too.
 */
using System.Collections.Concurrent;

namespace CYSAREX.Common.Helper
{
    public static class ConcurrentQueueUtil
    {

        /// <summary>
        /// 清空队列
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="buffer"></param>
        public static void ClearQueue<T>(this ConcurrentQueue<T> buffer)
        {
            while (buffer.Count > 0)
            {
                T s;

                buffer.TryDequeue(out s);
            }

        }
    }
}
