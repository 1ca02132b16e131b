/*
 * Keeps the subscriber lists for ten public completion events on this SOAP client, each in its own
 * delegate field, and changes those lists without taking a lock. Every add and remove accessor
 * works the same way. It reads the field, builds a new list with Delegate.Combine or
 * Delegate.Remove, and swaps it in with Interlocked.CompareExchange. If another thread changed the
 * field in between, the exchange is refused and the loop retries with the newer list. Handlers run
 * in the order they were added, and an event with no subscribers leaves its field null.
 */
namespace ZENROVIOWin.WebReference {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class WebRegister : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Subscribing and unsubscribing go through the field ja. Two threads adding handlers at
        /// once each end up in the list, because a lost race only costs an extra pass of the loop.
        /// </summary>
        public event GetUserInfoCompletedEventHandler GetUserInfoCompleted
        {
            add
            {
                // Takes one snapshot before the loop; after that, each pass reuses the value
                // CompareExchange returned, so the field is not read again directly.
                GetUserInfoCompletedEventHandler current = this.ja;
                GetUserInfoCompletedEventHandler comparand;
                do
                {
                    comparand = current;
                    // Combine builds a new delegate and leaves comparand unchanged. With a null
                    // comparand it returns value itself, and with a null value it returns
                    // comparand, so subscribing null changes nothing.
                    GetUserInfoCompletedEventHandler combined = ((GetUserInfoCompletedEventHandler)(System.Delegate.Combine(comparand, value)));
                    // CompareExchange stores combined only if ja still holds comparand, and it
                    // always returns what it found. The loop compares with (object) casts so the
                    // test is by reference, as CompareExchange's is. Delegate == compares
                    // invocation lists, so it could treat an equal but different list as the
                    // snapshot and end the loop without storing the new one.
                    current = System.Threading.Interlocked.CompareExchange<GetUserInfoCompletedEventHandler>(ref this.ja, combined, comparand);
                }
                while (((object)current != (object)comparand));
            }
            remove
            {
                // Removal mirrors the add accessor. It takes a snapshot, computes the shorter
                // list, and retries until the swap succeeds against an unchanged field.
                GetUserInfoCompletedEventHandler current = this.ja;
                GetUserInfoCompletedEventHandler comparand;
                do
                {
                    comparand = current;
                    // Remove drops the last occurrence of value's invocation list. If value is not
                    // present, it returns comparand unchanged, and the exchange then rewrites the
                    // same reference. Removing the only handler yields null.
                    GetUserInfoCompletedEventHandler reduced = ((GetUserInfoCompletedEventHandler)(System.Delegate.Remove(comparand, value)));
                    current = System.Threading.Interlocked.CompareExchange<GetUserInfoCompletedEventHandler>(ref this.ja, reduced, comparand);
                }
                while (((object)current != (object)comparand));
            }
        }
        
        /// <summary>
        /// Backed by jb with the same lock-free loop. Because Combine keeps duplicates, adding
        /// handler A, then B, then A again gives A, B, A, and A runs twice when the list is
        /// invoked.
        /// </summary>
        public event BuyedEncryptionCompletedEventHandler BuyedEncryptionCompleted
        {
            add
            {
                BuyedEncryptionCompletedEventHandler current = this.jb;
                BuyedEncryptionCompletedEventHandler comparand;
                do
                {
                    comparand = current;
                    // Continuing the example: with jb holding A, B, adding C yields a new
                    // three-entry list. The old two-entry delegate object is left as it was, so a
                    // thread already invoking that snapshot does not see C.
                    BuyedEncryptionCompletedEventHandler combined = ((BuyedEncryptionCompletedEventHandler)(System.Delegate.Combine(comparand, value)));
                    current = System.Threading.Interlocked.CompareExchange<BuyedEncryptionCompletedEventHandler>(ref this.jb, combined, comparand);
                }
                while (((object)current != (object)comparand));
            }
            remove
            {
                BuyedEncryptionCompletedEventHandler current = this.jb;
                BuyedEncryptionCompletedEventHandler comparand;
                do
                {
                    comparand = current;
                    // Removing A from A, B, A takes out the later A and leaves A, B. A second
                    // removal leaves B, and removing B then stores null in jb.
                    BuyedEncryptionCompletedEventHandler reduced = ((BuyedEncryptionCompletedEventHandler)(System.Delegate.Remove(comparand, value)));
                    current = System.Threading.Interlocked.CompareExchange<BuyedEncryptionCompletedEventHandler>(ref this.jb, reduced, comparand);
                }
                while (((object)current != (object)comparand));
            }
        }
        
        /// <summary>
        /// Stored in jc. As a contention trace, suppose thread 1 reads A. Thread 2 then swaps in A,
        /// C. Thread 1's exchange returns A, C, which differs from A, so it loops and builds A, C,
        /// B from the fresh value.
        /// </summary>
        public event BuyedEncryption_DeadLineCompletedEventHandler BuyedEncryption_DeadLineCompleted
        {
            add
            {
                BuyedEncryption_DeadLineCompletedEventHandler current = this.jc;
                BuyedEncryption_DeadLineCompletedEventHandler comparand;
                do
                {
                    comparand = current;
                    // value may be a multicast delegate. Combine appends its whole invocation list
                    // after the current handlers.
                    BuyedEncryption_DeadLineCompletedEventHandler combined = ((BuyedEncryption_DeadLineCompletedEventHandler)(System.Delegate.Combine(comparand, value)));
                    current = System.Threading.Interlocked.CompareExchange<BuyedEncryption_DeadLineCompletedEventHandler>(ref this.jc, combined, comparand);
                }
                while (((object)current != (object)comparand));
            }
            remove
            {
                BuyedEncryption_DeadLineCompletedEventHandler current = this.jc;
                BuyedEncryption_DeadLineCompletedEventHandler comparand;
                do
                {
                    comparand = current;
                    // When value is multicast, Remove only takes it out if its entries appear as a
                    // contiguous run in comparand. Otherwise the list comes back unchanged.
                    BuyedEncryption_DeadLineCompletedEventHandler reduced = ((BuyedEncryption_DeadLineCompletedEventHandler)(System.Delegate.Remove(comparand, value)));
                    current = System.Threading.Interlocked.CompareExchange<BuyedEncryption_DeadLineCompletedEventHandler>(ref this.jc, reduced, comparand);
                }
                while (((object)current != (object)comparand));
            }
        }
        
        /// <summary>
        /// Uses jd for storage. The accessors do not check value, so a null handler passes through
        /// Combine or Remove as a no-op and the field keeps its reference.
        /// </summary>
        public event ReadEncryptionCompletedEventHandler ReadEncryptionCompleted
        {
            add
            {
                ReadEncryptionCompletedEventHandler current = this.jd;
                ReadEncryptionCompletedEventHandler comparand;
                do
                {
                    comparand = current;
                    ReadEncryptionCompletedEventHandler combined = ((ReadEncryptionCompletedEventHandler)(System.Delegate.Combine(comparand, value)));
                    // A successful exchange returns comparand itself, which ends the loop. Any
                    // other return value becomes the snapshot for the next pass.
                    current = System.Threading.Interlocked.CompareExchange<ReadEncryptionCompletedEventHandler>(ref this.jd, combined, comparand);
                }
                while (((object)current != (object)comparand));
            }
            remove
            {
                ReadEncryptionCompletedEventHandler current = this.jd;
                ReadEncryptionCompletedEventHandler comparand;
                do
                {
                    comparand = current;
                    ReadEncryptionCompletedEventHandler reduced = ((ReadEncryptionCompletedEventHandler)(System.Delegate.Remove(comparand, value)));
                    // If a concurrent add slips in between the snapshot and this exchange, the
                    // retry recomputes the removal against the newer list. The added handler is
                    // therefore kept.
                    current = System.Threading.Interlocked.CompareExchange<ReadEncryptionCompletedEventHandler>(ref this.jd, reduced, comparand);
                }
                while (((object)current != (object)comparand));
            }
        }
        
        /// <summary>
        /// Stored in je. Each event has its own field and its own loop, so contention on one event
        /// never makes another event's accessor retry.
        /// </summary>
        public event TryRegister4DrawCompletedEventHandler TryRegister4DrawCompleted
        {
            add
            {
                TryRegister4DrawCompletedEventHandler current = this.je;
                TryRegister4DrawCompletedEventHandler comparand;
                do
                {
                    comparand = current;
                    TryRegister4DrawCompletedEventHandler combined = ((TryRegister4DrawCompletedEventHandler)(System.Delegate.Combine(comparand, value)));
                    current = System.Threading.Interlocked.CompareExchange<TryRegister4DrawCompletedEventHandler>(ref this.je, combined, comparand);
                }
                while (((object)current != (object)comparand));
            }
            remove
            {
                TryRegister4DrawCompletedEventHandler current = this.je;
                TryRegister4DrawCompletedEventHandler comparand;
                do
                {
                    comparand = current;
                    TryRegister4DrawCompletedEventHandler reduced = ((TryRegister4DrawCompletedEventHandler)(System.Delegate.Remove(comparand, value)));
                    current = System.Threading.Interlocked.CompareExchange<TryRegister4DrawCompletedEventHandler>(ref this.je, reduced, comparand);
                }
                while (((object)current != (object)comparand));
            }
        }
        
        /// <summary>
        /// Stored in jf and updated with the same snapshot, build and exchange sequence.
        /// Unsubscribing a handler that was never added leaves jf as it was.
        /// </summary>
        public event TryRegister4SampleCompletedEventHandler TryRegister4SampleCompleted
        {
            add
            {
                TryRegister4SampleCompletedEventHandler current = this.jf;
                TryRegister4SampleCompletedEventHandler comparand;
                do
                {
                    comparand = current;
                    TryRegister4SampleCompletedEventHandler combined = ((TryRegister4SampleCompletedEventHandler)(System.Delegate.Combine(comparand, value)));
                    current = System.Threading.Interlocked.CompareExchange<TryRegister4SampleCompletedEventHandler>(ref this.jf, combined, comparand);
                }
                while (((object)current != (object)comparand));
            }
            remove
            {
                TryRegister4SampleCompletedEventHandler current = this.jf;
                TryRegister4SampleCompletedEventHandler comparand;
                do
                {
                    comparand = current;
                    TryRegister4SampleCompletedEventHandler reduced = ((TryRegister4SampleCompletedEventHandler)(System.Delegate.Remove(comparand, value)));
                    current = System.Threading.Interlocked.CompareExchange<TryRegister4SampleCompletedEventHandler>(ref this.jf, reduced, comparand);
                }
                while (((object)current != (object)comparand));
            }
        }
        
        /// <summary>
        /// Stored in jg. Only these accessors change the field here, and each write goes through
        /// CompareExchange, so the field never holds a half-built list.
        /// </summary>
        public event GetEncryptionTxtCompletedEventHandler GetEncryptionTxtCompleted
        {
            add
            {
                GetEncryptionTxtCompletedEventHandler current = this.jg;
                GetEncryptionTxtCompletedEventHandler comparand;
                do
                {
                    comparand = current;
                    GetEncryptionTxtCompletedEventHandler combined = ((GetEncryptionTxtCompletedEventHandler)(System.Delegate.Combine(comparand, value)));
                    current = System.Threading.Interlocked.CompareExchange<GetEncryptionTxtCompletedEventHandler>(ref this.jg, combined, comparand);
                }
                while (((object)current != (object)comparand));
            }
            remove
            {
                GetEncryptionTxtCompletedEventHandler current = this.jg;
                GetEncryptionTxtCompletedEventHandler comparand;
                do
                {
                    comparand = current;
                    GetEncryptionTxtCompletedEventHandler reduced = ((GetEncryptionTxtCompletedEventHandler)(System.Delegate.Remove(comparand, value)));
                    current = System.Threading.Interlocked.CompareExchange<GetEncryptionTxtCompletedEventHandler>(ref this.jg, reduced, comparand);
                }
                while (((object)current != (object)comparand));
            }
        }
        
        /// <summary>
        /// Stored in jh. Repeated subscription of the same method stacks copies. Each removal takes
        /// off one copy, the most recently added first.
        /// </summary>
        public event GetMobliePhoneValidateCodeCompletedEventHandler GetMobliePhoneValidateCodeCompleted
        {
            add
            {
                GetMobliePhoneValidateCodeCompletedEventHandler current = this.jh;
                GetMobliePhoneValidateCodeCompletedEventHandler comparand;
                do
                {
                    comparand = current;
                    GetMobliePhoneValidateCodeCompletedEventHandler combined = ((GetMobliePhoneValidateCodeCompletedEventHandler)(System.Delegate.Combine(comparand, value)));
                    current = System.Threading.Interlocked.CompareExchange<GetMobliePhoneValidateCodeCompletedEventHandler>(ref this.jh, combined, comparand);
                }
                while (((object)current != (object)comparand));
            }
            remove
            {
                GetMobliePhoneValidateCodeCompletedEventHandler current = this.jh;
                GetMobliePhoneValidateCodeCompletedEventHandler comparand;
                do
                {
                    comparand = current;
                    GetMobliePhoneValidateCodeCompletedEventHandler reduced = ((GetMobliePhoneValidateCodeCompletedEventHandler)(System.Delegate.Remove(comparand, value)));
                    current = System.Threading.Interlocked.CompareExchange<GetMobliePhoneValidateCodeCompletedEventHandler>(ref this.jh, reduced, comparand);
                }
                while (((object)current != (object)comparand));
            }
        }
        
        /// <summary>
        /// Stored in ji, with the same accessor pair. The list is replaced rather than edited in
        /// place, so readers holding an earlier delegate keep a fixed list.
        /// </summary>
        public event ChangeOldCompletedEventHandler ChangeOldCompleted
        {
            add
            {
                ChangeOldCompletedEventHandler current = this.ji;
                ChangeOldCompletedEventHandler comparand;
                do
                {
                    comparand = current;
                    ChangeOldCompletedEventHandler combined = ((ChangeOldCompletedEventHandler)(System.Delegate.Combine(comparand, value)));
                    current = System.Threading.Interlocked.CompareExchange<ChangeOldCompletedEventHandler>(ref this.ji, combined, comparand);
                }
                while (((object)current != (object)comparand));
            }
            remove
            {
                ChangeOldCompletedEventHandler current = this.ji;
                ChangeOldCompletedEventHandler comparand;
                do
                {
                    comparand = current;
                    ChangeOldCompletedEventHandler reduced = ((ChangeOldCompletedEventHandler)(System.Delegate.Remove(comparand, value)));
                    current = System.Threading.Interlocked.CompareExchange<ChangeOldCompletedEventHandler>(ref this.ji, reduced, comparand);
                }
                while (((object)current != (object)comparand));
            }
        }
        
        /// <summary>
        /// Stored in jj, the last of the ten fields this class updates this way. An add followed by
        /// a remove of the same handler returns jj to the list it held before.
        /// </summary>
        public event UpdateIsChangeCompletedEventHandler UpdateIsChangeCompleted
        {
            add
            {
                UpdateIsChangeCompletedEventHandler current = this.jj;
                UpdateIsChangeCompletedEventHandler comparand;
                do
                {
                    comparand = current;
                    UpdateIsChangeCompletedEventHandler combined = ((UpdateIsChangeCompletedEventHandler)(System.Delegate.Combine(comparand, value)));
                    current = System.Threading.Interlocked.CompareExchange<UpdateIsChangeCompletedEventHandler>(ref this.jj, combined, comparand);
                }
                while (((object)current != (object)comparand));
            }
            remove
            {
                UpdateIsChangeCompletedEventHandler current = this.jj;
                UpdateIsChangeCompletedEventHandler comparand;
                do
                {
                    comparand = current;
                    UpdateIsChangeCompletedEventHandler reduced = ((UpdateIsChangeCompletedEventHandler)(System.Delegate.Remove(comparand, value)));
                    current = System.Threading.Interlocked.CompareExchange<UpdateIsChangeCompletedEventHandler>(ref this.jj, reduced, comparand);
                }
                while (((object)current != (object)comparand));
            }
        }
    }
}
