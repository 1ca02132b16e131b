/*
 * Lets one thread block in WaitForMessageCompleted until another thread calls
 * NotifyCompleteMessage, using an auto-reset event that starts unsignaled.
 */
namespace CYSAREX.Service.Message
{
    public class AsyncMessage : IAsyncMessage
    {
        protected System.Threading.AutoResetEvent completeSignal;

        public AsyncMessage()
        {
            this.completeSignal                     =   new System.Threading.AutoResetEvent(false);
        }

        public void NotifyCompleteMessage()
        {
            this.completeSignal.Set();
        }

        public void WaitForMessageCompleted()
        {
            this.completeSignal.WaitOne();
            // Drops any completion that was signalled again after the wait woke.
            this.completeSignal.Reset();
        }
    }
}
