/*
 * Part of a SOAP client class that exposes ten completion events. Each event keeps its handlers in
 * the delegate field passed by reference in its accessors. Both accessors go through two generic
 * helpers, which update that field with a compare-and-swap loop so that handlers added or removed
 * at the same time from different threads are not lost.
 */
#pragma warning disable 1591

namespace ZalveZa.WebReference {
    using System.Web.Services;
    using System;
    using System.Threading;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public partial class WebRegister : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Each accessor passes its own backing field by reference, so the helper swaps that field
        /// and no other.
        /// </summary>
        public event CheckHasOrderFunctionCompletedEventHandler CheckHasOrderFunctionCompleted {
            add { AddEventHandler(ref ly, value); }
            remove { RemoveEventHandler(ref ly, value); }
        }
        
        public event CheckOrderFunctionCompletedEventHandler CheckOrderFunctionCompleted {
            add { AddEventHandler(ref lz, value); }
            remove { RemoveEventHandler(ref lz, value); }
        }
        
        public event GetAgentInfoCompletedEventHandler GetAgentInfoCompleted {
            add { AddEventHandler(ref ma, value); }
            remove { RemoveEventHandler(ref ma, value); }
        }
        
        public event MergeFactoryCompletedEventHandler MergeFactoryCompleted {
            add { AddEventHandler(ref mb, value); }
            remove { RemoveEventHandler(ref mb, value); }
        }
        
        public event AddBuyRecordCompletedEventHandler AddBuyRecordCompleted {
            add { AddEventHandler(ref mc, value); }
            remove { RemoveEventHandler(ref mc, value); }
        }
        
        public event AddBuyRecordByProductCompletedEventHandler AddBuyRecordByProductCompleted {
            add { AddEventHandler(ref md, value); }
            remove { RemoveEventHandler(ref md, value); }
        }
        
        public event UpdateBuyRecordByProductCompletedEventHandler UpdateBuyRecordByProductCompleted {
            add { AddEventHandler(ref me, value); }
            remove { RemoveEventHandler(ref me, value); }
        }

        public event GetTSProductActivityCompletedEventHandler GetTSProductActivityCompleted {
            add { AddEventHandler(ref mf, value); }
            remove { RemoveEventHandler(ref mf, value); }
        }

        public event LoginCompletedEventHandler LoginCompleted {
            add { AddEventHandler(ref mg, value); }
            remove { RemoveEventHandler(ref mg, value); }
        }

        public event CheckRegInfoCompletedEventHandler CheckRegInfoCompleted {
            add { AddEventHandler(ref mh, value); }
            remove { RemoveEventHandler(ref mh, value); }
        }

        /// <summary>
        /// Example: the field holds A, and two threads add B and C. One swap stores A+C. The other
        /// thread's CompareExchange then returns A+C instead of A, so it retries and stores A+C+B.
        /// </summary>
        private static void AddEventHandler<T>(ref T field, T value) where T : class {
            T current = field;
            T original;
            do {
                original = current;
                // When original is null, Combine returns the new handler alone. The cast goes
                // through object because T is only known to be a class.
                T combined = (T)(object)Delegate.Combine(original as Delegate, value as Delegate);
                // The combined value is stored only if the field still holds original; the call
                // returns whatever the field held before.
                current = Interlocked.CompareExchange<T>(ref field, combined, original);
            } while (current != original);
        }

        private static void RemoveEventHandler<T>(ref T field, T value) where T : class {
            T current = field;
            T original;
            do {
                original = current;
                // Removing a handler that is not in the list leaves the list as it was, and
                // removing the last handler leaves null.
                T remaining = (T)(object)Delegate.Remove(original as Delegate, value as Delegate);
                current = Interlocked.CompareExchange<T>(ref field, remaining, original);
            } while (current != original);
        }
    }
}
#pragma warning restore 1591
