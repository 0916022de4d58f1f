namespace Microsoft.VirtualServer.Interop
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The events of IVMVirtualMachineEvents, as add_ and remove_ method pairs. The runtime serves
    /// them through the provider that the attribute names, created over the COM object that is
    /// their connection point container.
    /// </summary>
    [ComEventInterface(typeof(IVMVirtualMachineEvents), typeof(IVMVirtualMachineEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IVMVirtualMachineEvents_Event
    {
        void add_OnConfigurationChanged(IVMVirtualMachineEvents_OnConfigurationChangedEventHandler h);
        void remove_OnConfigurationChanged(IVMVirtualMachineEvents_OnConfigurationChangedEventHandler h);
        void add_OnHeartbeatStopped(IVMVirtualMachineEvents_OnHeartbeatStoppedEventHandler h);
        void remove_OnHeartbeatStopped(IVMVirtualMachineEvents_OnHeartbeatStoppedEventHandler h);
        void add_OnTripleFault(IVMVirtualMachineEvents_OnTripleFaultEventHandler h);
        void remove_OnTripleFault(IVMVirtualMachineEvents_OnTripleFaultEventHandler h);
        void add_OnReset(IVMVirtualMachineEvents_OnResetEventHandler h);
        void remove_OnReset(IVMVirtualMachineEvents_OnResetEventHandler h);
        void add_OnRequestShutdown(IVMVirtualMachineEvents_OnRequestShutdownEventHandler h);
        void remove_OnRequestShutdown(IVMVirtualMachineEvents_OnRequestShutdownEventHandler h);
        void add_OnStateChange(IVMVirtualMachineEvents_OnStateChangeEventHandler h);
        void remove_OnStateChange(IVMVirtualMachineEvents_OnStateChangeEventHandler h);
    }
}
