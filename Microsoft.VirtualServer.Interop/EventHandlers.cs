/*
 * Delegate types for COM events, one per event method, each taking the same parameters as the
 * source method it mirrors. The _Event interfaces use them as event or add_/remove_ handler types.
 */
namespace Microsoft.VirtualServer.Interop
{
    // The handlers that the sink helpers call, one for each method of a source interface.
    public delegate void IVMDVDDriveEvents_OnMediaInsertEventHandler(string mediaPath);
    public delegate void IVMDVDDriveEvents_OnMediaEjectEventHandler(string mediaPath);
    public delegate void IVMFloppyDriveEvents_OnMediaInsertEventHandler(string mediaPath);
    public delegate void IVMFloppyDriveEvents_OnMediaEjectEventHandler(string mediaPath);
    public delegate void IVMVirtualServerEvents_OnServiceEventEventHandler(int event_source);
    /// <summary>
    /// state is passed on as its raw VMVMState code.
    /// </summary>
    public delegate void IVMVirtualServerEvents_OnVMStateChangeEventHandler(string vm_name, VMVMState state);
    public delegate void IVMVirtualServerEvents_OnEventLoggedEventHandler(int event_source);
    /// <summary>
    /// The server-level heartbeat event carries the machine's name, while the machine-level one
    /// below takes no arguments.
    /// </summary>
    public delegate void IVMVirtualServerEvents_OnHeartbeatStoppedEventHandler(string vm_name);
    public delegate void IVMVirtualMachineEvents_OnStateChangeEventHandler(VMVMState state);
    public delegate void IVMVirtualMachineEvents_OnRequestShutdownEventHandler();
    public delegate void IVMVirtualMachineEvents_OnResetEventHandler();
    public delegate void IVMVirtualMachineEvents_OnTripleFaultEventHandler();
    public delegate void IVMVirtualMachineEvents_OnHeartbeatStoppedEventHandler();
    /// <summary>
    /// new_value arrives as a marshalled VARIANT, so its runtime type depends on the setting.
    /// </summary>
    public delegate void IVMVirtualMachineEvents_OnConfigurationChangedEventHandler(string setting_name, object new_value);
}
