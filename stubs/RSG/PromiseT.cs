// Stands in for the RSG C-Sharp-Promise library (pre-3.0 call shapes): the promise of a value.
using System;

namespace RSG
{
    public class Promise<T> : IPromise<T>
    {
        readonly Settler<T> s_ = new Settler<T>();

        public static IPromise<T> Resolved(T value) { var p = new Promise<T>(); p.Resolve(value); return p; }
        public static IPromise<T> Rejected(Exception ex) { var p = new Promise<T>(); p.Reject(ex); return p; }

        public void Resolve(T value) { s_.Settle(PromiseState.Resolved, value, null); }
        public void Reject(Exception ex) { s_.Settle(PromiseState.Rejected, default(T), ex); }

        // Pre-3.0: the returned promise resolves with the same value once the callback has run.
        public IPromise<T> Then(Action<T> onResolved)
        {
            var p = new Promise<T>();
            s_.Watch(v => { if (Settler<T>.Try(p.Reject, () => onResolved(v))) p.Resolve(v); }, p.Reject);
            return p;
        }

        public IPromise Then(Func<T, IPromise> onResolved)
        {
            var p = new Promise();
            IPromise next = null;
            s_.Watch(v => { if (Settler<T>.Try(p.Reject, () => next = onResolved(v))) next.Then(p.Resolve).Catch(p.Reject); }, p.Reject);
            return p;
        }

        public IPromise<C> Then<C>(Func<T, IPromise<C>> onResolved)
        {
            var p = new Promise<C>();
            IPromise<C> next = null;
            s_.Watch(v => { if (Settler<T>.Try(p.Reject, () => next = onResolved(v))) next.Then(p.Resolve).Catch(p.Reject); }, p.Reject);
            return p;
        }

        public IPromise<C> Then<C>(Func<T, C> onResolved)
        {
            var p = new Promise<C>();
            C result = default(C);
            s_.Watch(v => { if (Settler<T>.Try(p.Reject, () => result = onResolved(v))) p.Resolve(result); }, p.Reject);
            return p;
        }

        // The returned promise resolves with the value, or with default(T) once the handler has run on a rejection.
        public IPromise<T> Catch(Action<Exception> onRejected)
        {
            var p = new Promise<T>();
            s_.Watch(p.Resolve, ex => { if (Settler<T>.Try(p.Reject, () => onRejected(ex))) p.Resolve(default(T)); });
            return p;
        }
    }
}
