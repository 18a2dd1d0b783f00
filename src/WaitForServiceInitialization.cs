/*
 * Coroutine yield that waits until GlobalServiceLocator.IsReady becomes true.
 */
using UnityEngine;

public class WaitForServiceInitialization : CustomYieldInstruction
{
    public override bool keepWaiting => !GlobalServiceLocator.IsReady;
}
