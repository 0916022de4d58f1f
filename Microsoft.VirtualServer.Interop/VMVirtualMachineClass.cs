/*
 * Exposes a COM-imported virtual machine object to managed code. Every member is an extern
 * InternalCall stub, so the runtime forwards each call to the underlying COM object and no managed
 * body runs. Lifecycle calls, device add and remove pairs, per-event scripts, and keyed
 * configuration and activation values all act on that one COM instance. Each Add call returns a
 * device object, and the matching Remove call takes an object of that same type back. Handlers
 * subscribe through the add_ and remove_ pairs, which connect them to the COM source interface
 * named on the class.
 */
namespace Microsoft.VirtualServer.Interop
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so callers reach members
    /// through the implemented interfaces. DefaultMember names Name as the default member. The
    /// ComSourceInterfaces string lists the event interface as a null-separated list, ended by the
    /// extra null that format requires.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), DefaultMember("Name"), Guid("DD161DB1-E51C-468A-8C0B-DB978D11110C"), ComSourceInterfaces("Microsoft.VirtualServer.Interop.IVMVirtualMachineEvents\0\0"), ComImport]
    public class VMVirtualMachineClass : IVMVirtualMachine, VMVirtualMachine, IVMVirtualMachineEvents_Event
    {
        /// <summary>
        /// Startup, TurnOff, Save and Reset each return a VMTask interface, which the caller gets
        /// as a managed wrapper. Pause, Resume and DiscardSavedState below return nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020009)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern VMTask Startup();
        [return: MarshalAs(UnmanagedType.Interface)][DispId(0x6002000a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern VMTask TurnOff();
        [return: MarshalAs(UnmanagedType.Interface)][DispId(0x6002000b), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern VMTask Save();
        [return: MarshalAs(UnmanagedType.Interface)][DispId(0x6002000c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern VMTask Reset();
        /// <summary>
        /// These calls do not use PreserveSig, so a failing HRESULT from the COM side reaches the
        /// caller as an exception rather than as a return value.
        /// </summary>
        [DispId(0x6002000d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DiscardSavedState();
        [DispId(0x6002000e), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Pause();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000f)]
        public virtual extern void Resume();
        /// <summary>
        /// The path crosses as a BSTR, and busType is typed against the type-library alias
        /// VMDriveBusType. busNumber and deviceNumber pass as plain 32-bit integers with no
        /// managed-side range check. The returned connection is the type that
        /// RemoveHardDiskConnection accepts.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020022)]
        public virtual extern VMHardDiskConnection AddHardDiskConnection([In, MarshalAs(UnmanagedType.BStr)] string hardDiskPath, [In, ComAliasName("Microsoft.VirtualServer.Interop.VMDriveBusType")] VMDriveBusType busType, [In] int busNumber, [In] int deviceNumber);
        [DispId(0x60020023), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveHardDiskConnection([MarshalAs(UnmanagedType.Interface), In] VMHardDiskConnection hardDiskConnection);
        [DispId(0x60020025), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern VMTask MergeUndoDisks();
        [DispId(0x60020026), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DiscardUndoDisks();
        /// <summary>
        /// Uses the same bus and device arguments as AddHardDiskConnection but takes no path. It
        /// returns the VMDVDDrive that RemoveDVDROMDrive accepts.
        /// </summary>
        [DispId(0x6002002b), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern VMDVDDrive AddDVDROMDrive([ComAliasName("Microsoft.VirtualServer.Interop.VMDriveBusType"), In] VMDriveBusType busType, [In] int busNumber, [In] int deviceNumber);
        [DispId(0x6002002c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveDVDROMDrive([MarshalAs(UnmanagedType.Interface), In] VMDVDDrive dvdDrive);
        /// <summary>
        /// AddNetworkAdapter and AddSCSIController take no arguments. Each returns the interface
        /// type that its Remove counterpart accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002002f)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern VMNetworkAdapter AddNetworkAdapter();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020030)]
        public virtual extern void RemoveNetworkAdapter([In, MarshalAs(UnmanagedType.Interface)] VMNetworkAdapter networkAdapter);
        [return: MarshalAs(UnmanagedType.Interface)][DispId(0x60020033), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern VMSCSIController AddSCSIController();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020034)]
        public virtual extern void RemoveSCSIController([MarshalAs(UnmanagedType.Interface), In] VMSCSIController controller);
        /// <summary>
        /// The three script methods take a VMVirtualMachineEvents value marshaled under the
        /// VMEventType alias. The command line crosses as a BSTR, and FetchScriptByEvent returns
        /// its string as a BSTR.
        /// </summary>
        [DispId(0x60020037), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AttachScriptToEvent([ComAliasName("Microsoft.VirtualServer.Interop.VMEventType"), In] VMVirtualMachineEvents inEventType, [In, MarshalAs(UnmanagedType.BStr)] string inCommandLine);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020038)]
        public virtual extern void RemoveScriptFromEvent([ComAliasName("Microsoft.VirtualServer.Interop.VMEventType"), In] VMVirtualMachineEvents inEventType);
        [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020039)]
        public virtual extern string FetchScriptByEvent([ComAliasName("Microsoft.VirtualServer.Interop.VMEventType"), In] VMVirtualMachineEvents inEventType);
        /// <summary>
        /// Both the account name and the password cross to COM as BSTR strings.
        /// </summary>
        [DispId(0x60020047), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetAccountNameAndPassword([In, MarshalAs(UnmanagedType.BStr)] string AccountName, [MarshalAs(UnmanagedType.BStr), In] string accountPassword);
        /// <summary>
        /// Values cross as VARIANTs, because UnmanagedType.Struct on object means VARIANT. The
        /// runtime type of the returned object therefore depends on what the COM side puts in the
        /// VARIANT. Get, Set and Remove all take the key as a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)][MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020049)]
        public virtual extern object GetConfigurationValue([In, MarshalAs(UnmanagedType.BStr)] string configurationKey);
        [DispId(0x6002004a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetConfigurationValue([In, MarshalAs(UnmanagedType.BStr)] string configurationKey, [In, MarshalAs(UnmanagedType.Struct)] object configurationValue);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002004b)]
        public virtual extern void RemoveConfigurationValue([MarshalAs(UnmanagedType.BStr), In] string configurationKey);
        /// <summary>
        /// Activation values use the same VARIANT and BSTR marshaling as the configuration methods,
        /// keyed by activationKey.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)][MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002004c)]
        public virtual extern object GetActivationValue([In, MarshalAs(UnmanagedType.BStr)] string activationKey);
        [DispId(0x6002004d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetActivationValue([In, MarshalAs(UnmanagedType.BStr)] string activationKey, [MarshalAs(UnmanagedType.Struct), In] object activationValue);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002004e)]
        public virtual extern void RemoveActivationValue([In, MarshalAs(UnmanagedType.BStr)] string activationKey);
        /// <summary>
        /// The events of IVMVirtualMachineEvents_Event. The runtime routes them to the event
        /// provider named by that interface's ComEventInterface attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_OnConfigurationChanged(IVMVirtualMachineEvents_OnConfigurationChangedEventHandler h);
        /// <summary>
        /// To detach a handler, pass a delegate equal to the one given to
        /// add_OnConfigurationChanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnConfigurationChanged(IVMVirtualMachineEvents_OnConfigurationChangedEventHandler h);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_OnHeartbeatStopped(IVMVirtualMachineEvents_OnHeartbeatStoppedEventHandler h);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnHeartbeatStopped(IVMVirtualMachineEvents_OnHeartbeatStoppedEventHandler h);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_OnTripleFault(IVMVirtualMachineEvents_OnTripleFaultEventHandler h);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnTripleFault(IVMVirtualMachineEvents_OnTripleFaultEventHandler h);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_OnReset(IVMVirtualMachineEvents_OnResetEventHandler h);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnReset(IVMVirtualMachineEvents_OnResetEventHandler h);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_OnRequestShutdown(IVMVirtualMachineEvents_OnRequestShutdownEventHandler h);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnRequestShutdown(IVMVirtualMachineEvents_OnRequestShutdownEventHandler h);
        /// <summary>
        /// OnStateChange is the last of six add and remove pairs, one for each event listed by name
        /// in VMVirtualMachineEvents.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_OnStateChange(IVMVirtualMachineEvents_OnStateChangeEventHandler h);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnStateChange(IVMVirtualMachineEvents_OnStateChangeEventHandler h);
    }
}
