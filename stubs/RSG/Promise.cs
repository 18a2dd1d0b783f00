// Stands in for the RSG C-Sharp-Promise library (pre-3.0 call shapes): the non-generic promise.
using System;

namespace RSG
{
    public class Promise : IPromise
    {
        readonly Settler<object> s_ = new Settler<object>();

        public static IPromise Resolved() { var p = new Promise(); p.Resolve(); return p; }
        public static IPromise Rejected(Exception ex) { var p = new Promise(); p.Reject(ex); return p; }

        public void Resolve() { s_.Settle(PromiseState.Resolved, null, null); }
        public void Reject(Exception ex) { s_.Settle(PromiseState.Rejected, null, ex); }

        public IPromise Then(Action onResolved)
        {
            var p = new Promise();
            s_.Watch(_ => { if (Settler<object>.Try(p.Reject, onResolved)) p.Resolve(); }, p.Reject);
            return p;
        }

        // The returned promise resolves when this one does, or once the handler has run on a rejection.
        public IPromise Catch(Action<Exception> onRejected)
        {
            var p = new Promise();
            s_.Watch(_ => p.Resolve(), ex => { if (Settler<object>.Try(p.Reject, () => onRejected(ex))) p.Resolve(); });
            return p;
        }
    }
}
