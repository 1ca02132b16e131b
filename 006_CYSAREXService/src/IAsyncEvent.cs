/*
 * IAsyncEvent subscribes and unsubscribes, and IAsyncMessage lets one side signal completion while
 * another blocks in WaitForMessageCompleted.
 */
namespace CYSAREX.Service
{
    namespace Message
    {
        public interface IAsyncEvent
        {
            void Subscribe();

            void Unsubscribe();
        }

        public interface IAsyncMessage
        {
            void NotifyCompleteMessage();

            void WaitForMessageCompleted();
        }
    }
}
