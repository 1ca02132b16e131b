/*
 * Declares nine completion events on the WebRegister SOAP client proxy, each with custom add and
 * remove accessors and its own backing delegate field. Every accessor updates its field without a
 * lock. It reads the field, builds a new combined or reduced delegate, and publishes it with
 * Interlocked.CompareExchange only if no other thread changed the field in between; otherwise it
 * retries. Because delegates are immutable, a handler list already read by code raising the event
 * is never altered under it. The events share no state, so subscriptions to different events never
 * contend.
 */
namespace ZENROVIOWin.WebReference {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class WebRegister : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event QueryInfo4DrawCompletedEventHandler QueryInfo4DrawCompleted {
            add {
                // Takes one snapshot of the current handler list; later passes of the loop reuse
                // what CompareExchange returned instead of reading the field again.
                QueryInfo4DrawCompletedEventHandler current = ip, previous;
                do {
                    previous = current;
                    // CompareExchange stores the combined delegate only if the field still holds
                    // previous, and returns whatever the field held. Example: this thread reads H1
                    // while another adds H2, making the field H1+H2. The exchange then fails and
                    // returns H1+H2, so the loop retries and builds H1+H2+H3, keeping both
                    // additions.
                    current = System.Threading.Interlocked.CompareExchange(ref ip, (QueryInfo4DrawCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while (!ReferenceEquals(current, previous));
            }
            // Mirrors the add accessor but shrinks the list, so concurrent subscribe and
            // unsubscribe calls on this event cannot overwrite one another.
            remove {
                QueryInfo4DrawCompletedEventHandler current = ip, previous;
                do {
                    previous = current;
                    // Delegate.Remove drops the last occurrence of the handler. If the handler is
                    // absent, it returns previous unchanged, so the exchange succeeds and nothing
                    // changes. If the list becomes empty, it yields null.
                    current = System.Threading.Interlocked.CompareExchange(ref ip, (QueryInfo4DrawCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while (!ReferenceEquals(current, previous));
            }
        }
        
        /// <remarks/>
        public event QueryDistributorInfoByIDCompletedEventHandler QueryDistributorInfoByIDCompleted {
            // Same retry pattern as above, using this event's own field; adding a null handler
            // leaves the list as it was, because Delegate.Combine returns previous.
            add {
                QueryDistributorInfoByIDCompletedEventHandler current = iq, previous;
                do {
                    previous = current;
                    // Combining with a null previous yields just the new handler, so the first
                    // subscriber needs no special case.
                    current = System.Threading.Interlocked.CompareExchange(ref iq, (QueryDistributorInfoByIDCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while (!ReferenceEquals(current, previous));
            }
            remove {
                QueryDistributorInfoByIDCompletedEventHandler current = iq, previous;
                do {
                    previous = current;
                    // The cast is needed because Delegate.Remove returns the base Delegate type.
                    current = System.Threading.Interlocked.CompareExchange(ref iq, (QueryDistributorInfoByIDCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while (!ReferenceEquals(current, previous));
            }
        }
        
        /// <remarks/>
        public event QueryDistributorInfoCompletedEventHandler QueryDistributorInfoCompleted {
            // Adding the same handler twice puts it in the list twice, so it runs twice per raise
            // until removed twice.
            add {
                QueryDistributorInfoCompletedEventHandler current = ir, previous;
                do {
                    previous = current;
                    // The loop ends only when the value returned equals the snapshot by reference,
                    // which proves this thread's write went in.
                    current = System.Threading.Interlocked.CompareExchange(ref ir, (QueryDistributorInfoCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while (!ReferenceEquals(current, previous));
            }
            remove {
                QueryDistributorInfoCompletedEventHandler current = ir, previous;
                do {
                    previous = current;
                    // Removing one of two identical entries leaves the other in place, so each add
                    // must be matched by its own remove.
                    current = System.Threading.Interlocked.CompareExchange(ref ir, (QueryDistributorInfoCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while (!ReferenceEquals(current, previous));
            }
        }
        
        /// <remarks/>
        public event InsertInfo4DrawCompletedEventHandler InsertInfo4DrawCompleted {
            // Lock-free subscription for this event; a thread that loses the race just recomputes
            // from the newer list, so no update is lost and no thread blocks.
            add {
                InsertInfo4DrawCompletedEventHandler current = it, previous;
                do {
                    previous = current;
                    // Reference equality, not delegate equality, is used in the loop test, because
                    // two distinct lists with equal contents must still count as a change.
                    current = System.Threading.Interlocked.CompareExchange(ref it, (InsertInfo4DrawCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while (!ReferenceEquals(current, previous));
            }
            remove {
                InsertInfo4DrawCompletedEventHandler current = it, previous;
                do {
                    previous = current;
                    // When the field already differs from previous, nothing is written and the
                    // loop recomputes the removal from the returned list.
                    current = System.Threading.Interlocked.CompareExchange(ref it, (InsertInfo4DrawCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while (!ReferenceEquals(current, previous));
            }
        }
        
        /// <remarks/>
        public event UpdateInfo4DrawCompletedEventHandler UpdateInfo4DrawCompleted {
            add {
                UpdateInfo4DrawCompletedEventHandler current = iu, previous;
                do {
                    previous = current;
                    // Each pass allocates a new combined delegate, so under contention a few
                    // discarded delegates may be created before one is published.
                    current = System.Threading.Interlocked.CompareExchange(ref iu, (UpdateInfo4DrawCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while (!ReferenceEquals(current, previous));
            }
            remove {
                UpdateInfo4DrawCompletedEventHandler current = iu, previous;
                do {
                    previous = current;
                    // Removing a handler that was never added is harmless: the list comes back
                    // unchanged.
                    current = System.Threading.Interlocked.CompareExchange(ref iu, (UpdateInfo4DrawCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while (!ReferenceEquals(current, previous));
            }
        }
        
        /// <remarks/>
        public event ForbidSoftWareCompletedEventHandler ForbidSoftWareCompleted {
            // Same compare-and-swap subscription as the other events, using a separate field.
            add {
                ForbidSoftWareCompletedEventHandler current = iv, previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref iv, (ForbidSoftWareCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while (!ReferenceEquals(current, previous));
            }
            // A handler removed after code raising the event has read the list may still be called
            // once, from that older snapshot.
            remove {
                ForbidSoftWareCompletedEventHandler current = iv, previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref iv, (ForbidSoftWareCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while (!ReferenceEquals(current, previous));
            }
        }
        
        /// <remarks/>
        public event UnForbidSoftWareCompletedEventHandler UnForbidSoftWareCompleted {
            add {
                UnForbidSoftWareCompletedEventHandler current = iw, previous;
                do {
                    previous = current;
                    // The exchange is atomic, so readers of the field see either the old list or
                    // the new one, never a partial update.
                    current = System.Threading.Interlocked.CompareExchange(ref iw, (UnForbidSoftWareCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while (!ReferenceEquals(current, previous));
            }
            remove {
                UnForbidSoftWareCompletedEventHandler current = iw, previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref iw, (UnForbidSoftWareCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while (!ReferenceEquals(current, previous));
            }
        }
        
        /// <remarks/>
        public event CheckRegInfo_AgentCompletedEventHandler CheckRegInfo_AgentCompleted {
            // Same pattern; a null value passed to add or remove leaves the list as it was.
            add {
                CheckRegInfo_AgentCompletedEventHandler current = ix, previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref ix, (CheckRegInfo_AgentCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while (!ReferenceEquals(current, previous));
            }
            // Unsubscribing retries on contention just as subscribing does.
            remove {
                CheckRegInfo_AgentCompletedEventHandler current = ix, previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref ix, (CheckRegInfo_AgentCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while (!ReferenceEquals(current, previous));
            }
        }
        
        /// <remarks/>
        public event CheckRegInfoCompletedEventHandler CheckRegInfoCompleted {
            add {
                CheckRegInfoCompletedEventHandler current = iy, previous;
                do {
                    previous = current;
                    // The new list is built from previous, the snapshot being compared, so the
                    // written value always matches the state it replaces.
                    current = System.Threading.Interlocked.CompareExchange(ref iy, (CheckRegInfoCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while (!ReferenceEquals(current, previous));
            }
            remove {
                CheckRegInfoCompletedEventHandler current = iy, previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref iy, (CheckRegInfoCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while (!ReferenceEquals(current, previous));
            }
        }
        
        /// <remarks/>
        public event RegisterCompletedEventHandler RegisterCompleted {
            // Last of the nine events, with the same lock-free add logic on its own field.
            add {
                RegisterCompletedEventHandler current = iz, previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange(ref iz, (RegisterCompletedEventHandler)Delegate.Combine(previous, value), previous);
                } while (!ReferenceEquals(current, previous));
            }
            remove {
                RegisterCompletedEventHandler current = iz, previous;
                do {
                    previous = current;
                    // Once the last handler is removed, the field holds null again, as it did
                    // before any subscription.
                    current = System.Threading.Interlocked.CompareExchange(ref iz, (RegisterCompletedEventHandler)Delegate.Remove(previous, value), previous);
                } while (!ReferenceEquals(current, previous));
            }
        }
    }
}
