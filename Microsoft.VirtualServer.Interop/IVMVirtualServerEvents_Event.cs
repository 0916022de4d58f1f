namespace Microsoft.VirtualServer.Interop
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The events of IVMVirtualServerEvents. The runtime serves them through the provider that
    /// the attribute names, created over the COM object that is their connection point container.
    /// </summary>
    [ComEventInterface(typeof(IVMVirtualServerEvents), typeof(IVMVirtualServerEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IVMVirtualServerEvents_Event
    {
        event IVMVirtualServerEvents_OnServiceEventEventHandler OnServiceEvent;
        event IVMVirtualServerEvents_OnVMStateChangeEventHandler OnVMStateChange;
        event IVMVirtualServerEvents_OnEventLoggedEventHandler OnEventLogged;
        event IVMVirtualServerEvents_OnHeartbeatStoppedEventHandler OnHeartbeatStopped;
    }
}
