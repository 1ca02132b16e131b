/*
 * The same Subscribe and Unsubscribe pair as IAsyncEvent, declared separately in the
 * MessageHandler namespace.
 */
namespace CYSAREX.Service
{
    namespace MessageHandler
    {
        public interface IMessageHandler
        {
            void Subscribe();

            void Unsubscribe();
        }
    }
}
