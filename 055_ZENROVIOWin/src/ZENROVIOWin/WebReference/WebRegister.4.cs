/*
 * Provides thread-safe subscribe and unsubscribe accessors for ten completion events on the
 * partial WebRegister SOAP client, and the directive here turns off the missing-XML-comment
 * warning for these public members. Every accessor runs the same optimistic loop. It reads the
 * current handler delegate from its field, builds a new combined or reduced delegate, and
 * publishes it with Interlocked.CompareExchange only if the field still holds what was read,
 * retrying otherwise. Each event uses its own field, so updates to one event never touch another,
 * and no lock is taken.
 */
#pragma warning disable 1591

namespace ZENROVIOWin.WebReference {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public partial class WebRegister : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event AddProductInfo4CompletedEventHandler AddProductInfo4Completed {
            // Adds value to the handlers held in ke without a lock; a concurrent add or remove on
            // the same event makes this loop retry instead of losing either change.
            add {
                // Takes one snapshot of ke and works only from this copy, so another thread
                // changing ke in the meantime costs a retry rather than a corrupted list.
                AddProductInfo4CompletedEventHandler current = ke;
                AddProductInfo4CompletedEventHandler previous;
                // The loop test casts to object so it compares references; delegate equality
                // compares invocation lists, so an equal but different list would end the loop
                // even though the swap had failed and the new handler was never stored.
                do {
                    previous = current;
                    // Delegates are immutable, so Combine returns a new delegate and leaves
                    // previous untouched, and a thread already invoking the old snapshot keeps a
                    // consistent list. With previous null (no subscribers yet) the result is just
                    // value, and adding the same handler twice makes it run twice.
                    AddProductInfo4CompletedEventHandler combined = (AddProductInfo4CompletedEventHandler)Delegate.Combine(previous, value);
                    // CompareExchange writes combined into ke only if ke still equals previous,
                    // and returns whatever ke held. Example: threads adding A and B both read
                    // null; the first swap stores A, the second gets A back, loops, combines A
                    // with B and stores that.
                    current = System.Threading.Interlocked.CompareExchange<AddProductInfo4CompletedEventHandler>(ref ke, combined, previous);
                } while ((object)current != (object)previous);
            }
            // Removes value from ke with the same retry loop as add.
            remove {
                AddProductInfo4CompletedEventHandler current = ke;
                AddProductInfo4CompletedEventHandler previous;
                do {
                    previous = current;
                    // Remove drops the last occurrence of value's invocation list. If value was
                    // never added the list comes back unchanged, and removing the only handler
                    // yields null, which leaves the event with no subscribers.
                    AddProductInfo4CompletedEventHandler reduced = (AddProductInfo4CompletedEventHandler)Delegate.Remove(previous, value);
                    // If another thread changed ke after the snapshot, the swap is skipped and the
                    // removal is recomputed from the newer list, so a handler added meanwhile is
                    // not dropped.
                    current = System.Threading.Interlocked.CompareExchange<AddProductInfo4CompletedEventHandler>(ref ke, reduced, previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event GetLanviRexWareTypeInfoCompletedEventHandler GetLanviRexWareTypeInfoCompleted {
            // Same lock-free pattern over kf; the combine, swap and reference-compare steps follow
            // the same rules as above.
            add {
                GetLanviRexWareTypeInfoCompletedEventHandler current = kf;
                GetLanviRexWareTypeInfoCompletedEventHandler previous;
                do {
                    previous = current;
                    // A null value leaves the list as it was, because Combine returns the other
                    // operand; the swap still runs and succeeds if kf is unchanged.
                    GetLanviRexWareTypeInfoCompletedEventHandler combined = (GetLanviRexWareTypeInfoCompletedEventHandler)Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<GetLanviRexWareTypeInfoCompletedEventHandler>(ref kf, combined, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                GetLanviRexWareTypeInfoCompletedEventHandler current = kf;
                GetLanviRexWareTypeInfoCompletedEventHandler previous;
                do {
                    previous = current;
                    // Remove on a null kf returns null, so unsubscribing when there are no
                    // handlers finishes in one pass without changing anything.
                    GetLanviRexWareTypeInfoCompletedEventHandler reduced = (GetLanviRexWareTypeInfoCompletedEventHandler)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<GetLanviRexWareTypeInfoCompletedEventHandler>(ref kf, reduced, previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event VerifySoftWareIsForbidCompletedEventHandler VerifySoftWareIsForbidCompleted {
            // Over kg. Reading first and swapping conditionally matters here, because a plain
            // write of the combined value would overwrite a handler another thread added after the
            // read.
            add {
                VerifySoftWareIsForbidCompletedEventHandler current = kg;
                VerifySoftWareIsForbidCompletedEventHandler previous;
                do {
                    previous = current;
                    VerifySoftWareIsForbidCompletedEventHandler combined = (VerifySoftWareIsForbidCompletedEventHandler)Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<VerifySoftWareIsForbidCompletedEventHandler>(ref kg, combined, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                VerifySoftWareIsForbidCompletedEventHandler current = kg;
                VerifySoftWareIsForbidCompletedEventHandler previous;
                do {
                    previous = current;
                    // Example: with A, B, A subscribed, removing A leaves A, B, since only the
                    // last match is taken.
                    VerifySoftWareIsForbidCompletedEventHandler reduced = (VerifySoftWareIsForbidCompletedEventHandler)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<VerifySoftWareIsForbidCompletedEventHandler>(ref kg, reduced, previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event SaveTSFactoryOrderStatisticsCompletedEventHandler SaveTSFactoryOrderStatisticsCompleted {
            // Over kh, with the same retry behaviour.
            add {
                SaveTSFactoryOrderStatisticsCompletedEventHandler current = kh;
                SaveTSFactoryOrderStatisticsCompletedEventHandler previous;
                do {
                    previous = current;
                    SaveTSFactoryOrderStatisticsCompletedEventHandler combined = (SaveTSFactoryOrderStatisticsCompletedEventHandler)Delegate.Combine(previous, value);
                    // Under contention the loop may spin several times, but every failed swap
                    // means another thread's update succeeded, so the threads as a group keep
                    // making progress.
                    current = System.Threading.Interlocked.CompareExchange<SaveTSFactoryOrderStatisticsCompletedEventHandler>(ref kh, combined, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                SaveTSFactoryOrderStatisticsCompletedEventHandler current = kh;
                SaveTSFactoryOrderStatisticsCompletedEventHandler previous;
                do {
                    previous = current;
                    SaveTSFactoryOrderStatisticsCompletedEventHandler reduced = (SaveTSFactoryOrderStatisticsCompletedEventHandler)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<SaveTSFactoryOrderStatisticsCompletedEventHandler>(ref kh, reduced, previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event CheckHasOrderFunctionCompletedEventHandler CheckHasOrderFunctionCompleted {
            // Over ki; the cast on the Combine result is needed because Combine returns the base
            // Delegate type.
            add {
                CheckHasOrderFunctionCompletedEventHandler current = ki;
                CheckHasOrderFunctionCompletedEventHandler previous;
                do {
                    previous = current;
                    CheckHasOrderFunctionCompletedEventHandler combined = (CheckHasOrderFunctionCompletedEventHandler)Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<CheckHasOrderFunctionCompletedEventHandler>(ref ki, combined, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                CheckHasOrderFunctionCompletedEventHandler current = ki;
                CheckHasOrderFunctionCompletedEventHandler previous;
                do {
                    previous = current;
                    // When value is itself multicast, its whole invocation list is removed only if
                    // that list appears as a contiguous run in the current list; otherwise nothing
                    // is removed.
                    CheckHasOrderFunctionCompletedEventHandler reduced = (CheckHasOrderFunctionCompletedEventHandler)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<CheckHasOrderFunctionCompletedEventHandler>(ref ki, reduced, previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event CheckOrderFunctionCompletedEventHandler CheckOrderFunctionCompleted {
            // Over kj. Add and remove may run on different threads at once, and whichever swap
            // loses reruns its step on the winner's result.
            add {
                CheckOrderFunctionCompletedEventHandler current = kj;
                CheckOrderFunctionCompletedEventHandler previous;
                do {
                    previous = current;
                    CheckOrderFunctionCompletedEventHandler combined = (CheckOrderFunctionCompletedEventHandler)Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<CheckOrderFunctionCompletedEventHandler>(ref kj, combined, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                CheckOrderFunctionCompletedEventHandler current = kj;
                CheckOrderFunctionCompletedEventHandler previous;
                do {
                    previous = current;
                    CheckOrderFunctionCompletedEventHandler reduced = (CheckOrderFunctionCompletedEventHandler)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<CheckOrderFunctionCompletedEventHandler>(ref kj, reduced, previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event GetAgentInfoCompletedEventHandler GetAgentInfoCompleted {
            // Over kk, same shape as the accessors above.
            add {
                GetAgentInfoCompletedEventHandler current = kk;
                GetAgentInfoCompletedEventHandler previous;
                do {
                    previous = current;
                    GetAgentInfoCompletedEventHandler combined = (GetAgentInfoCompletedEventHandler)Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<GetAgentInfoCompletedEventHandler>(ref kk, combined, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                GetAgentInfoCompletedEventHandler current = kk;
                GetAgentInfoCompletedEventHandler previous;
                do {
                    previous = current;
                    // Example: with A and B subscribed, removing B stores A alone; removing A
                    // afterwards stores null.
                    GetAgentInfoCompletedEventHandler reduced = (GetAgentInfoCompletedEventHandler)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<GetAgentInfoCompletedEventHandler>(ref kk, reduced, previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event MergeFactoryCompletedEventHandler MergeFactoryCompleted {
            // Over kl; nothing here differs from the other events apart from the field and
            // delegate type.
            add {
                MergeFactoryCompletedEventHandler current = kl;
                MergeFactoryCompletedEventHandler previous;
                do {
                    previous = current;
                    MergeFactoryCompletedEventHandler combined = (MergeFactoryCompletedEventHandler)Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<MergeFactoryCompletedEventHandler>(ref kl, combined, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                MergeFactoryCompletedEventHandler current = kl;
                MergeFactoryCompletedEventHandler previous;
                do {
                    previous = current;
                    MergeFactoryCompletedEventHandler reduced = (MergeFactoryCompletedEventHandler)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<MergeFactoryCompletedEventHandler>(ref kl, reduced, previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event AddBuyRecordCompletedEventHandler AddBuyRecordCompleted {
            // Over km.
            add {
                AddBuyRecordCompletedEventHandler current = km;
                AddBuyRecordCompletedEventHandler previous;
                do {
                    previous = current;
                    AddBuyRecordCompletedEventHandler combined = (AddBuyRecordCompletedEventHandler)Delegate.Combine(previous, value);
                    // Only km is written by this swap; no other event's handlers are affected.
                    current = System.Threading.Interlocked.CompareExchange<AddBuyRecordCompletedEventHandler>(ref km, combined, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                AddBuyRecordCompletedEventHandler current = km;
                AddBuyRecordCompletedEventHandler previous;
                do {
                    previous = current;
                    AddBuyRecordCompletedEventHandler reduced = (AddBuyRecordCompletedEventHandler)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange<AddBuyRecordCompletedEventHandler>(ref km, reduced, previous);
                } while ((object)current != (object)previous);
            }
        }
        
        /// <remarks/>
        public event AddBuyRecordByProductCompletedEventHandler AddBuyRecordByProductCompleted {
            // Over kn, the last of the ten events.
            add {
                AddBuyRecordByProductCompletedEventHandler current = kn;
                AddBuyRecordByProductCompletedEventHandler previous;
                do {
                    previous = current;
                    AddBuyRecordByProductCompletedEventHandler combined = (AddBuyRecordByProductCompletedEventHandler)Delegate.Combine(previous, value);
                    // Handlers added here run in the order they were added, because Combine
                    // appends value after previous.
                    current = System.Threading.Interlocked.CompareExchange<AddBuyRecordByProductCompletedEventHandler>(ref kn, combined, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                AddBuyRecordByProductCompletedEventHandler current = kn;
                AddBuyRecordByProductCompletedEventHandler previous;
                do {
                    previous = current;
                    AddBuyRecordByProductCompletedEventHandler reduced = (AddBuyRecordByProductCompletedEventHandler)Delegate.Remove(previous, value);
                    // When the loop ends, kn held exactly the list this thread computed at the
                    // moment of the swap, though a later update from another thread may already
                    // have replaced it.
                    current = System.Threading.Interlocked.CompareExchange<AddBuyRecordByProductCompletedEventHandler>(ref kn, reduced, previous);
                } while ((object)current != (object)previous);
            }
        }
    }
}

#pragma warning restore 1591
