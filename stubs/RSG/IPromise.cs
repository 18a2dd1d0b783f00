// Stands in for the RSG C-Sharp-Promise library (pre-3.0 call shapes): the promise interfaces.
using System;

namespace RSG
{
    public enum PromiseState { Pending, Rejected, Resolved }

    public interface IPromise
    {
        IPromise Then(Action onResolved);
        IPromise Catch(Action<Exception> onRejected);
    }

    public interface IPromise<T>
    {
        IPromise<T> Then(Action<T> onResolved);
        IPromise Then(Func<T, IPromise> onResolved);
        IPromise<C> Then<C>(Func<T, IPromise<C>> onResolved);
        IPromise<C> Then<C>(Func<T, C> onResolved);
        IPromise<T> Catch(Action<Exception> onRejected);
    }

    // The settled state and the callbacks waiting for it; a callback added after settling runs at once.
    internal class Settler<T>
    {
        public PromiseState State;
        T value_;
        Exception error_;
        Action waiting_ = () => { };

        public void Settle(PromiseState state, T value, Exception error)
        {
            if (State != PromiseState.Pending)
                throw new InvalidOperationException("Promise is already " + State);
            State = state;
            value_ = value;
            error_ = error;
            var waiting = waiting_;
            waiting_ = null;
            waiting();
        }

        public void Watch(Action<T> onResolved, Action<Exception> onRejected)
        {
            Action run = () => { if (State == PromiseState.Resolved) onResolved(value_); else onRejected(error_); };
            if (State == PromiseState.Pending)
                waiting_ += run;
            else
                run();
        }

        // Runs a callback; an exception it throws rejects the promise the callback's Then returned.
        public static bool Try(Action<Exception> reject, Action callback)
        {
            try { callback(); }
            catch (Exception ex) { reject(ex); return false; }
            return true;
        }
    }
}
