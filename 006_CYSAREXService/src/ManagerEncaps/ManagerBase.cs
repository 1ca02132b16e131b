/*
 * Base for the manager wrappers. The constructor subscribes BasementCallBack to the application's
 * event aggregator, so each subclass override receives every object the aggregator's CallBack
 * raises, and the finalizer unsubscribes it.
 */
using CYSAREX.Common.Helper;
using CYSAREX.Foundation;

namespace CYSAREX.Service.ManagerEncaps
{
    public class ManagerBase : IEventManagerBase
    {
        public ManagerBase()
        {
            // Subscribe is virtual and runs here, before any subclass constructor body has
            // executed.
            this._Aggregator = _AppContext.GetEventAggregator();   
            Subscribe();
        }

        ~ManagerBase()
        {
            Unsubscribe();
        }
        
        protected virtual void BasementCallBack(object obj) { }

        public virtual void Subscribe()
        {
            _Aggregator.CallBack += BasementCallBack;
        }

        public virtual void Unsubscribe()
        {
            _Aggregator.CallBack -= BasementCallBack;
        }

        private IEventAggregator _Aggregator;
  
        protected ApplicationContext _AppContext = IoC.Get<ApplicationContext>();
    }
}
