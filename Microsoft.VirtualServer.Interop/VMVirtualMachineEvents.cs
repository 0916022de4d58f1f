/*
 * Numbers the six virtual machine events from 1 to 6. AttachScriptToEvent, RemoveScriptFromEvent
 * and FetchScriptByEvent each take one of these values to select an event.
 */
namespace Microsoft.VirtualServer.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [Guid("D269CFBE-EA42-4F54-B5A5-A3E7EC2588AB")]
    public enum VMVirtualMachineEvents
    {
        vmVirtualMachineEvent_StateChanged = 1,
        vmVirtualMachineEvent_RequestShutdown = 2,
        vmVirtualMachineEvent_Reset = 3,
        vmVirtualMachineEvent_TripleFault = 4,
        vmVirtualMachineEvent_HeartbeatStopped = 5,
        vmVirtualMachineEvent_ConfigurationChanged = 6
    }
}
