/*
 * Coroutine yield that ends once the promise resolves or rejects, without recording which.
 */
using RSG;
using UnityEngine;

public class WaitForPromise : CustomYieldInstruction
{
    private bool settled_;

    public WaitForPromise(IPromise promise)
    {
        promise.Then(() => { settled_ = true; });
        promise.Catch(ex => { settled_ = true; });
    }

    public override bool keepWaiting => !settled_;
}
