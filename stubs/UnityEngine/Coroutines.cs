// Stand-in for the Unity engine: coroutines and the yield instructions they understand.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
    public sealed class Coroutine {
        internal readonly MonoBehaviour owner;
        internal bool done;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object wait;
        float until;
        int frame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) {
            this.owner = owner;
            stack.Push(routine);
        }

        internal bool Ready {
            get {
                if (frame >= EngineLoop.frame) return false;
                if (wait is WaitForSeconds) return Time.time >= until;
                // Anything else yielded, such as an AsyncOperation or WaitForEndOfFrame that Unity
                // waits on, just resumes on the next frame here.
                return !(wait is Coroutine c) || c.done;
            }
        }

        // Runs to the next yield; a yielded IEnumerator (a CustomYieldInstruction too) runs to its end first.
        internal void Advance() {
            try {
                while (!done && stack.Count > 0) {
                    var top = stack.Peek();
                    if (!top.MoveNext()) {
                        stack.Pop();
                        continue;
                    }
                    if (top.Current is IEnumerator e) {
                        stack.Push(e);
                        continue;
                    }
                    wait = top.Current;
                    frame = EngineLoop.frame;
                    if (wait is WaitForSeconds w) until = Time.time + w.seconds;
                    return;
                }
            } catch (Exception x) {
                Debug.LogException(x);
            }
            done = true;
        }
    }

    public sealed class WaitForSeconds {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public abstract class CustomYieldInstruction : IEnumerator {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }
}
