/*
 * Runs funcTransAction once for each index from 0 to totalcount - 1 on pool tasks, with a
 * semaphore capping how many run at once, and blocks until every item has reported. A nonzero
 * return or an exception counts as a failure. The result is the failure count, or -1 when
 * funcProcessCancelled returns true before an item is started.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace CYSAREX.Common.Helper
{
    public class TaskHelper
    {
        public static int MultThreadToTransAction(Func<int, int> funcTransAction, Func<bool> funcProcessCancelled, int totalcount, Action<int, int> actionProgressUpdated = null, int threadCount = 10)
        {
            int failedCount = 0;
            int pushCount = 0;
            // A zero or negative totalcount returns 0 without starting anything.
            if (totalcount <= 0)
            {
                return failedCount;
            }
            AutoResetEvent resetEvent = new AutoResetEvent(false);
            // Holds threadCount permits: with threadCount 2 and totalcount 3, the third WaitOne
            // blocks until one of the first two tasks releases.
            Semaphore semaphore = new Semaphore(threadCount, threadCount);
            for (int i = 0; i < totalcount; i++)
            {
                int index = i;
                semaphore.WaitOne();
                // The true == comparison treats a null delegate, whose ?. result is null, as not
                // cancelled. After a cancel, tasks already started are not waited for.
                if (true == funcProcessCancelled?.Invoke())
                {
                    failedCount = -1;
                    resetEvent.Set();
                    return -1;
                }
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        int result = 0;
                        try
                        {
                            result = funcTransAction(index);
                        }
                        catch
                        {
                            result = -1;
                        }
                        if (result != 0)
                        {
                            Interlocked.Increment(ref failedCount);
                        }
                        Interlocked.Increment(ref pushCount);
                        actionProgressUpdated?.Invoke(pushCount, totalcount);
                    }
                    catch { }
                    finally
                    {
                        // 限制并发数必须加的两行
                        semaphore.Release();
                        if (pushCount == totalcount)
                        {
                            resetEvent.Set();
                        }
                    }
                });
            }
            resetEvent.WaitOne();
            return failedCount;
        }
    }
}
