/*
 * Gives a SOAP client ten completion events, and each event's custom add and remove accessors
 * route subscriptions through two generic helpers. Each helper rebuilds the delegate chain held in
 * a ref field and publishes it with a compare-and-swap loop, so concurrent subscribers to one
 * event do not overwrite each other's handlers, and no lock is taken.
 */
namespace ZalveZa.BD.WebReference {
    public partial class WebRegister : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public event CheckPhoneCompletedEventHandler CheckPhoneCompleted {
            // The field is passed by reference so the helper replaces the stored delegate in
            // place, not a local copy.
            add { AddEventHandler(ref jgf, value); }
            remove { RemoveEventHandler(ref jgf, value); }
        }
        
        /// <remarks/>
        public event ChangePhoneCompletedEventHandler ChangePhoneCompleted {
            add { AddEventHandler(ref jgg, value); }
            remove { RemoveEventHandler(ref jgg, value); }
        }
        
        /// <remarks/>
        public event CheckRegInfoCompletedEventHandler CheckRegInfoCompleted {
            add { AddEventHandler(ref jgh, value); }
            remove { RemoveEventHandler(ref jgh, value); }
        }
        
        /// <remarks/>
        public event RegisterCompletedEventHandler RegisterCompleted {
            add { AddEventHandler(ref jgi, value); }
            remove { RemoveEventHandler(ref jgi, value); }
        }
        
        /// <remarks/>
        public event CheckRegisterInfoCompletedEventHandler CheckRegisterInfoCompleted {
            add { AddEventHandler(ref jgj, value); }
            remove { RemoveEventHandler(ref jgj, value); }
        }

        /// <remarks/>
        public event CheckRegisterInfo4DealerCompletedEventHandler CheckRegisterInfo4DealerCompleted {
            add { AddEventHandler(ref jgk, value); }
            remove { RemoveEventHandler(ref jgk, value); }
        }

        /// <remarks/>
        public event CheckRegisterInfo4GuideCompletedEventHandler CheckRegisterInfo4GuideCompleted {
            add { AddEventHandler(ref jgl, value); }
            remove { RemoveEventHandler(ref jgl, value); }
        }
        
        /// <remarks/>
        public event TryRegister4DrawCompletedEventHandler TryRegister4DrawCompleted {
            add { AddEventHandler(ref jgm, value); }
            remove { RemoveEventHandler(ref jgm, value); }
        }
        
        /// <remarks/>
        public event ChangeOldCompletedEventHandler ChangeOldCompleted {
            add { AddEventHandler(ref jgn, value); }
            remove { RemoveEventHandler(ref jgn, value); }
        }
        
        /// <remarks/>
        public event UpdateIsChangeCompletedEventHandler UpdateIsChangeCompleted {
            add { AddEventHandler(ref jgo, value); }
            remove { RemoveEventHandler(ref jgo, value); }
        }

        /// <summary>
        /// Loops until no other thread has changed the field between reading it and writing the new
        /// chain.
        /// </summary>
        private static void AddEventHandler<T>(ref T field, T value) where T : class {
            T current = field;
            T original;
            do {
                original = current;
                // The casts go through object because a class-constrained T cannot convert
                // directly to Delegate; combining with a null original, as for the first
                // subscriber, yields just value.
                T combined = (T)(object)System.Delegate.Combine((System.Delegate)(object)original, (System.Delegate)(object)value);
                // Writes combined only if the field still holds original, and returns what it
                // found; any other result means another thread won, so the loop retries from that
                // newer chain.
                current = System.Threading.Interlocked.CompareExchange<T>(ref field, combined, original);
            } while (current != original);
        }

        private static void RemoveEventHandler<T>(ref T field, T value) where T : class {
            T current = field;
            T original;
            do {
                original = current;
                // Removing the only handler yields null, and removing one never added returns the
                // chain unchanged, so the swap still succeeds and the loop ends.
                T reduced = (T)(object)System.Delegate.Remove((System.Delegate)(object)original, (System.Delegate)(object)value);
                current = System.Threading.Interlocked.CompareExchange<T>(ref field, reduced, original);
            } while (current != original);
        }
    }
}
