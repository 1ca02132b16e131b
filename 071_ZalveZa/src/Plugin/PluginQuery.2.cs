/*
 * Declares eleven public events on PluginQuery, each backed by its own private delegate field (gcu
 * through gde) and given explicit add and remove accessors. Every accessor uses the same lock-free
 * pattern. It takes a snapshot of the field and builds a new delegate from it with
 * Delegate.Combine or Delegate.Remove. It then publishes that delegate with
 * Interlocked.CompareExchange only if the field still holds the snapshot. If another thread
 * changed the field in between, the exchange returns the newer value and the loop retries from it,
 * so concurrent subscriptions are not lost. Each accessor touches only its own field, so calls on
 * different events need no particular order.
 */
namespace ZalveZa.Plugin
{
    using System;
    using System.Threading;
    using System.Windows.Forms;
    using ZalveZa.IUI;

    public sealed partial class PluginQuery : IPlugin
    {
    #pragma warning disable 0067
        /// <summary>
        /// Subscriptions are stored in gcu. Delegates are immutable, so adding or removing a
        /// handler always builds a new delegate and swaps it into the field rather than changing
        /// the existing one.
        /// </summary>
        public event GetMultiInputLogMoreInfoEventHandler GetMultiInputLogMoreInfoEvent
        {
            add
            {
                // Holds the snapshot that the exchange compares against. The loop ends only when
                // the field still equalled this snapshot at the moment of the swap.
                GetMultiInputLogMoreInfoEventHandler handler2;
                // The first read needs no lock. A stale value here only costs one extra pass of
                // the loop, because the exchange will reject it.
                GetMultiInputLogMoreInfoEventHandler getMultiInputLogMoreInfoEvent = this.gcu;
                do
                {
                    handler2 = getMultiInputLogMoreInfoEvent;
                    // Delegate.Combine treats null as empty. Adding A to an empty field yields
                    // just A, and adding a null value returns the snapshot unchanged, so the
                    // exchange succeeds without effect.
                    GetMultiInputLogMoreInfoEventHandler value2 = (GetMultiInputLogMoreInfoEventHandler)Delegate.Combine(handler2, value);
                    // CompareExchange writes value2 only if gcu still equals handler2 and always
                    // returns what gcu held before. Example: the snapshot is A, but another thread
                    // has already stored A+C. The call returns A+C, which differs from A, so the
                    // next pass rebuilds from A+C and stores A+C+B.
                    getMultiInputLogMoreInfoEvent = Interlocked.CompareExchange<GetMultiInputLogMoreInfoEventHandler>(ref this.gcu, value2, handler2);
                }
                while (getMultiInputLogMoreInfoEvent != handler2);
            }
            // Mirrors the add accessor. Delegate.Remove takes out the last occurrence of value's
            // invocation list, so a handler added twice must be removed twice before it stops
            // being called.
            remove
            {
                GetMultiInputLogMoreInfoEventHandler handler2;
                GetMultiInputLogMoreInfoEventHandler getMultiInputLogMoreInfoEvent = this.gcu;
                do
                {
                    handler2 = getMultiInputLogMoreInfoEvent;
                    // If value is not subscribed, Remove returns the snapshot itself. The exchange
                    // then writes back the same delegate and the loop exits, so unsubscribing an
                    // unknown handler is harmless.
                    GetMultiInputLogMoreInfoEventHandler value2 = (GetMultiInputLogMoreInfoEventHandler)Delegate.Remove(handler2, value);
                    getMultiInputLogMoreInfoEvent = Interlocked.CompareExchange<GetMultiInputLogMoreInfoEventHandler>(ref this.gcu, value2, handler2);
                }
                while (getMultiInputLogMoreInfoEvent != handler2);
            }
        }



        /// <summary>
        /// Backed by gcv with the same compare-and-swap loop. Because each event owns a separate
        /// field, a thread subscribing here never forces a retry in another event's accessor.
        /// </summary>
        public event PlgCalGetRelateFieldValueEventHandler CalGetRelateFieldValueEvent
        {
            add
            {
                PlgCalGetRelateFieldValueEventHandler handler2;
                PlgCalGetRelateFieldValueEventHandler calGetRelateFieldValueEvent = this.gcv;
                do
                {
                    handler2 = calGetRelateFieldValueEvent;
                    // The combined delegate lists handlers in the order they were added. With the
                    // snapshot A+B, adding C gives A+B+C.
                    PlgCalGetRelateFieldValueEventHandler value2 = (PlgCalGetRelateFieldValueEventHandler)Delegate.Combine(handler2, value);
                    // The loop continues only when the returned value differs from the snapshot,
                    // which means another thread won the race. Each retry reads that thread's
                    // result, so every pass builds on current data.
                    calGetRelateFieldValueEvent = Interlocked.CompareExchange<PlgCalGetRelateFieldValueEventHandler>(ref this.gcv, value2, handler2);
                }
                while (calGetRelateFieldValueEvent != handler2);
            }
            remove
            {
                PlgCalGetRelateFieldValueEventHandler handler2;
                PlgCalGetRelateFieldValueEventHandler calGetRelateFieldValueEvent = this.gcv;
                do
                {
                    handler2 = calGetRelateFieldValueEvent;
                    // Removing the only handler yields null, which the exchange stores, leaving
                    // gcv empty again just as it was before any subscription.
                    PlgCalGetRelateFieldValueEventHandler value2 = (PlgCalGetRelateFieldValueEventHandler)Delegate.Remove(handler2, value);
                    calGetRelateFieldValueEvent = Interlocked.CompareExchange<PlgCalGetRelateFieldValueEventHandler>(ref this.gcv, value2, handler2);
                }
                while (calGetRelateFieldValueEvent != handler2);
            }
        }

        /// <summary>
        /// Backed by gcw. The field starts null, so the first subscriber's pass combines null with
        /// value and simply stores value.
        /// </summary>
        public event PlgCalGetRelateFieldValueTypeEventHandler CalGetRelateFieldValueTypeEvent
        {
            add
            {
                PlgCalGetRelateFieldValueTypeEventHandler handler2;
                PlgCalGetRelateFieldValueTypeEventHandler calGetRelateFieldValueTypeEvent = this.gcw;
                do
                {
                    handler2 = calGetRelateFieldValueTypeEvent;
                    // Combine does not filter duplicates. Subscribing the same handler twice puts
                    // it in the invocation list twice.
                    PlgCalGetRelateFieldValueTypeEventHandler value2 = (PlgCalGetRelateFieldValueTypeEventHandler)Delegate.Combine(handler2, value);
                    calGetRelateFieldValueTypeEvent = Interlocked.CompareExchange<PlgCalGetRelateFieldValueTypeEventHandler>(ref this.gcw, value2, handler2);
                }
                while (calGetRelateFieldValueTypeEvent != handler2);
            }
            remove
            {
                PlgCalGetRelateFieldValueTypeEventHandler handler2;
                PlgCalGetRelateFieldValueTypeEventHandler calGetRelateFieldValueTypeEvent = this.gcw;
                do
                {
                    handler2 = calGetRelateFieldValueTypeEvent;
                    // With the snapshot A+B+A, removing A takes out the final A and leaves A+B.
                    PlgCalGetRelateFieldValueTypeEventHandler value2 = (PlgCalGetRelateFieldValueTypeEventHandler)Delegate.Remove(handler2, value);
                    calGetRelateFieldValueTypeEvent = Interlocked.CompareExchange<PlgCalGetRelateFieldValueTypeEventHandler>(ref this.gcw, value2, handler2);
                }
                while (calGetRelateFieldValueTypeEvent != handler2);
            }
        }

        /// <summary>
        /// Backed by gcx, using the same add and remove loop as the events above.
        /// </summary>
        public event PlgCalSetFieldValueEventHandler CalSetFieldValueEvent
        {
            add
            {
                PlgCalSetFieldValueEventHandler handler2;
                PlgCalSetFieldValueEventHandler calSetFieldValueEvent = this.gcx;
                do
                {
                    handler2 = calSetFieldValueEvent;
                    PlgCalSetFieldValueEventHandler value2 = (PlgCalSetFieldValueEventHandler)Delegate.Combine(handler2, value);
                    // The loop has no upper bound on retries. It ends once a pass finds gcx
                    // unchanged since its snapshot, which happens as soon as no other thread
                    // writes between the read and the swap.
                    calSetFieldValueEvent = Interlocked.CompareExchange<PlgCalSetFieldValueEventHandler>(ref this.gcx, value2, handler2);
                }
                while (calSetFieldValueEvent != handler2);
            }
            remove
            {
                PlgCalSetFieldValueEventHandler handler2;
                PlgCalSetFieldValueEventHandler calSetFieldValueEvent = this.gcx;
                do
                {
                    handler2 = calSetFieldValueEvent;
                    // Remove matches handlers by target and method, so a different delegate
                    // instance that wraps the same method on the same object still unsubscribes
                    // the earlier one.
                    PlgCalSetFieldValueEventHandler value2 = (PlgCalSetFieldValueEventHandler)Delegate.Remove(handler2, value);
                    calSetFieldValueEvent = Interlocked.CompareExchange<PlgCalSetFieldValueEventHandler>(ref this.gcx, value2, handler2);
                }
                while (calSetFieldValueEvent != handler2);
            }
        }

        /// <summary>
        /// Backed by gcy, with the same snapshot, rebuild and exchange steps.
        /// </summary>
        public event PlgCalGetSpecialFormulaEventHandler CalGetSpecialFormulaEvent
        {
            add
            {
                PlgCalGetSpecialFormulaEventHandler handler2;
                PlgCalGetSpecialFormulaEventHandler calGetSpecialFormulaEvent = this.gcy;
                do
                {
                    handler2 = calGetSpecialFormulaEvent;
                    PlgCalGetSpecialFormulaEventHandler value2 = (PlgCalGetSpecialFormulaEventHandler)Delegate.Combine(handler2, value);
                    calGetSpecialFormulaEvent = Interlocked.CompareExchange<PlgCalGetSpecialFormulaEventHandler>(ref this.gcy, value2, handler2);
                }
                while (calGetSpecialFormulaEvent != handler2);
            }
            remove
            {
                PlgCalGetSpecialFormulaEventHandler handler2;
                PlgCalGetSpecialFormulaEventHandler calGetSpecialFormulaEvent = this.gcy;
                do
                {
                    handler2 = calGetSpecialFormulaEvent;
                    // Only this event's field takes part in the exchange. A failed swap here
                    // repeats just this removal and leaves the other events untouched.
                    PlgCalGetSpecialFormulaEventHandler value2 = (PlgCalGetSpecialFormulaEventHandler)Delegate.Remove(handler2, value);
                    calGetSpecialFormulaEvent = Interlocked.CompareExchange<PlgCalGetSpecialFormulaEventHandler>(ref this.gcy, value2, handler2);
                }
                while (calGetSpecialFormulaEvent != handler2);
            }
        }

        /// <summary>
        /// A standard EventHandler event backed by gcz. Its accessors follow the same pattern as
        /// the custom delegate types above.
        /// </summary>
        public event EventHandler BeforeRefreshResult
        {
            add
            {
                EventHandler handler2;
                EventHandler beforeRefreshResult = this.gcz;
                do
                {
                    handler2 = beforeRefreshResult;
                    EventHandler value2 = (EventHandler)Delegate.Combine(handler2, value);
                    // On success the returned value equals handler2 and the loop exits after a
                    // single pass, which is the usual case without contention.
                    beforeRefreshResult = Interlocked.CompareExchange<EventHandler>(ref this.gcz, value2, handler2);
                }
                while (beforeRefreshResult != handler2);
            }
            remove
            {
                EventHandler handler2;
                EventHandler beforeRefreshResult = this.gcz;
                do
                {
                    handler2 = beforeRefreshResult;
                    EventHandler value2 = (EventHandler)Delegate.Remove(handler2, value);
                    beforeRefreshResult = Interlocked.CompareExchange<EventHandler>(ref this.gcz, value2, handler2);
                }
                while (beforeRefreshResult != handler2);
            }
        }

        /// <summary>
        /// Backed by gda, a separate field from BeforeRefreshResult's gcz. Each of the two events
        /// therefore keeps its own subscriber list.
        /// </summary>
        public event EventHandler AfterRefreshResult
        {
            add
            {
                EventHandler handler2;
                EventHandler afterRefreshResult = this.gda;
                do
                {
                    handler2 = afterRefreshResult;
                    EventHandler value2 = (EventHandler)Delegate.Combine(handler2, value);
                    afterRefreshResult = Interlocked.CompareExchange<EventHandler>(ref this.gda, value2, handler2);
                }
                while (afterRefreshResult != handler2);
            }
            remove
            {
                EventHandler handler2;
                EventHandler afterRefreshResult = this.gda;
                do
                {
                    handler2 = afterRefreshResult;
                    // Removing from an empty gda leaves it null. Remove on a null source returns
                    // null, and the exchange stores null again.
                    EventHandler value2 = (EventHandler)Delegate.Remove(handler2, value);
                    afterRefreshResult = Interlocked.CompareExchange<EventHandler>(ref this.gda, value2, handler2);
                }
                while (afterRefreshResult != handler2);
            }
        }

        /// <summary>
        /// Backed by gdb, using the same lock-free add and remove.
        /// </summary>
        public event ValidateCriteriaEventHandler AfterValidateCriteriaEvent
        {
            add
            {
                ValidateCriteriaEventHandler handler2;
                ValidateCriteriaEventHandler afterValidateCriteriaEvent = this.gdb;
                do
                {
                    handler2 = afterValidateCriteriaEvent;
                    ValidateCriteriaEventHandler value2 = (ValidateCriteriaEventHandler)Delegate.Combine(handler2, value);
                    // Other threads only ever see gdb hold a complete delegate, either the old one
                    // or the fully combined new one, never a partly built list.
                    afterValidateCriteriaEvent = Interlocked.CompareExchange<ValidateCriteriaEventHandler>(ref this.gdb, value2, handler2);
                }
                while (afterValidateCriteriaEvent != handler2);
            }
            remove
            {
                ValidateCriteriaEventHandler handler2;
                ValidateCriteriaEventHandler afterValidateCriteriaEvent = this.gdb;
                do
                {
                    handler2 = afterValidateCriteriaEvent;
                    ValidateCriteriaEventHandler value2 = (ValidateCriteriaEventHandler)Delegate.Remove(handler2, value);
                    afterValidateCriteriaEvent = Interlocked.CompareExchange<ValidateCriteriaEventHandler>(ref this.gdb, value2, handler2);
                }
                while (afterValidateCriteriaEvent != handler2);
            }
        }

        /// <summary>
        /// Backed by gdc, with identical accessor logic.
        /// </summary>
        public event PrepareCriteriaEventHandler AfterPrepareCriteriaEvent
        {
            add
            {
                PrepareCriteriaEventHandler handler2;
                PrepareCriteriaEventHandler afterPrepareCriteriaEvent = this.gdc;
                do
                {
                    handler2 = afterPrepareCriteriaEvent;
                    PrepareCriteriaEventHandler value2 = (PrepareCriteriaEventHandler)Delegate.Combine(handler2, value);
                    afterPrepareCriteriaEvent = Interlocked.CompareExchange<PrepareCriteriaEventHandler>(ref this.gdc, value2, handler2);
                }
                while (afterPrepareCriteriaEvent != handler2);
            }
            remove
            {
                PrepareCriteriaEventHandler handler2;
                PrepareCriteriaEventHandler afterPrepareCriteriaEvent = this.gdc;
                do
                {
                    handler2 = afterPrepareCriteriaEvent;
                    PrepareCriteriaEventHandler value2 = (PrepareCriteriaEventHandler)Delegate.Remove(handler2, value);
                    // A retry after a failed swap repeats the Remove against the newer snapshot,
                    // so a handler added concurrently by another thread survives this removal.
                    afterPrepareCriteriaEvent = Interlocked.CompareExchange<PrepareCriteriaEventHandler>(ref this.gdc, value2, handler2);
                }
                while (afterPrepareCriteriaEvent != handler2);
            }
        }

        /// <summary>
        /// A plain EventHandler event backed by gdd.
        /// </summary>
        public event EventHandler CriteriaPageLoad
        {
            add
            {
                EventHandler handler2;
                EventHandler criteriaPageLoad = this.gdd;
                do
                {
                    handler2 = criteriaPageLoad;
                    EventHandler value2 = (EventHandler)Delegate.Combine(handler2, value);
                    // As in the other add accessors, a null value leaves gdd as it was.
                    criteriaPageLoad = Interlocked.CompareExchange<EventHandler>(ref this.gdd, value2, handler2);
                }
                while (criteriaPageLoad != handler2);
            }
            remove
            {
                EventHandler handler2;
                EventHandler criteriaPageLoad = this.gdd;
                do
                {
                    handler2 = criteriaPageLoad;
                    EventHandler value2 = (EventHandler)Delegate.Remove(handler2, value);
                    criteriaPageLoad = Interlocked.CompareExchange<EventHandler>(ref this.gdd, value2, handler2);
                }
                while (criteriaPageLoad != handler2);
            }
        }

        /// <summary>
        /// Backed by gde, the last of the eleven fields, with the same compare-and-swap accessors.
        /// </summary>
        public event CreateCriteriaProjectEventHandler AfterCreateCriteriaProjectEvent
        {
            add
            {
                CreateCriteriaProjectEventHandler handler2;
                CreateCriteriaProjectEventHandler afterCreateCriteriaProjectEvent = this.gde;
                do
                {
                    handler2 = afterCreateCriteriaProjectEvent;
                    CreateCriteriaProjectEventHandler value2 = (CreateCriteriaProjectEventHandler)Delegate.Combine(handler2, value);
                    afterCreateCriteriaProjectEvent = Interlocked.CompareExchange<CreateCriteriaProjectEventHandler>(ref this.gde, value2, handler2);
                }
                while (afterCreateCriteriaProjectEvent != handler2);
            }
            remove
            {
                CreateCriteriaProjectEventHandler handler2;
                CreateCriteriaProjectEventHandler afterCreateCriteriaProjectEvent = this.gde;
                do
                {
                    handler2 = afterCreateCriteriaProjectEvent;
                    CreateCriteriaProjectEventHandler value2 = (CreateCriteriaProjectEventHandler)Delegate.Remove(handler2, value);
                    // The exchange succeeds only against the snapshot just read. If another thread
                    // changed gde in between, this removal is rebuilt on that thread's result
                    // instead of overwriting it.
                    afterCreateCriteriaProjectEvent = Interlocked.CompareExchange<CreateCriteriaProjectEventHandler>(ref this.gde, value2, handler2);
                }
                while (afterCreateCriteriaProjectEvent != handler2);
            }
        }

#pragma warning restore 0067
    }
}
