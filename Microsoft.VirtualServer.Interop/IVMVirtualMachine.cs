/*
 * Declares the COM methods a client calls on a virtual machine: changes to power and saved state,
 * adding and removing drives, adapters and controllers, scripts attached to events, the run-as
 * account, and keyed configuration and activation values. Each Add method returns an interface of
 * the same type that the matching Remove method takes. The DispIds identify the same methods to
 * late-bound callers, so they must not be renumbered.
 */
namespace Microsoft.VirtualServer.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The default interface of VMVirtualMachineClass. Its members stand in the class's order,
    /// which is the vtable order.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("FF99EC6F-6E6E-43A0-9035-C1C913E424E8")]
    public interface IVMVirtualMachine
    {
        /// <summary>
        /// Startup, TurnOff, Save and Reset each return a VMTask interface. The other state methods
        /// return nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020009)][return: MarshalAs(UnmanagedType.Interface)]
        VMTask Startup();
        [return: MarshalAs(UnmanagedType.Interface)][DispId(0x6002000a), MethodImpl(MethodImplOptions.InternalCall)]
        VMTask TurnOff();
        [return: MarshalAs(UnmanagedType.Interface)][DispId(0x6002000b), MethodImpl(MethodImplOptions.InternalCall)]
        VMTask Save();
        [return: MarshalAs(UnmanagedType.Interface)][DispId(0x6002000c), MethodImpl(MethodImplOptions.InternalCall)]
        VMTask Reset();
        /// <summary>
        /// These methods have no PreserveSig, so a failing HRESULT is thrown as a COMException
        /// instead of being returned.
        /// </summary>
        [DispId(0x6002000d), MethodImpl(MethodImplOptions.InternalCall)]
        void DiscardSavedState();
        [DispId(0x6002000e), MethodImpl(MethodImplOptions.InternalCall)]
        void Pause();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002000f)]
        void Resume();
        /// <summary>
        /// hardDiskPath goes as a BSTR. busType goes as its numeric VMDriveBusType code, and
        /// busNumber and deviceNumber as 32-bit integers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020022)]
        VMHardDiskConnection AddHardDiskConnection([In, MarshalAs(UnmanagedType.BStr)] string hardDiskPath, [In, ComAliasName("Microsoft.VirtualServer.Interop.VMDriveBusType")] VMDriveBusType busType, [In] int busNumber, [In] int deviceNumber);
        /// <summary>
        /// The method takes the connection interface, not a path, so a caller must keep the object
        /// that AddHardDiskConnection returned to remove the disk.
        /// </summary>
        [DispId(0x60020023), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveHardDiskConnection([MarshalAs(UnmanagedType.Interface), In] VMHardDiskConnection hardDiskConnection);
        /// <summary>
        /// MergeUndoDisks returns a VMTask, while DiscardUndoDisks returns nothing.
        /// </summary>
        [DispId(0x60020025), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        VMTask MergeUndoDisks();
        [DispId(0x60020026), MethodImpl(MethodImplOptions.InternalCall)]
        void DiscardUndoDisks();
        /// <summary>
        /// Uses the same bus coordinates as AddHardDiskConnection but takes no path. The returned
        /// VMDVDDrive also carries the OnMediaInsert and OnMediaEject events.
        /// </summary>
        [DispId(0x6002002b), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        VMDVDDrive AddDVDROMDrive([ComAliasName("Microsoft.VirtualServer.Interop.VMDriveBusType"), In] VMDriveBusType busType, [In] int busNumber, [In] int deviceNumber);
        [DispId(0x6002002c), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveDVDROMDrive([MarshalAs(UnmanagedType.Interface), In] VMDVDDrive dvdDrive);
        /// <summary>
        /// Takes no arguments. The returned adapter is the argument RemoveNetworkAdapter needs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002002f)][return: MarshalAs(UnmanagedType.Interface)]
        VMNetworkAdapter AddNetworkAdapter();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020030)]
        void RemoveNetworkAdapter([In, MarshalAs(UnmanagedType.Interface)] VMNetworkAdapter networkAdapter);
        /// <summary>
        /// Takes no arguments. The returned controller is the argument RemoveSCSIController needs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)][DispId(0x60020033), MethodImpl(MethodImplOptions.InternalCall)]
        VMSCSIController AddSCSIController();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020034)]
        void RemoveSCSIController([MarshalAs(UnmanagedType.Interface), In] VMSCSIController controller);
        /// <summary>
        /// The event type is a VMVirtualMachineEvents value, aliased to VMEventType in the type
        /// library. inCommandLine goes as a BSTR.
        /// </summary>
        [DispId(0x60020037), MethodImpl(MethodImplOptions.InternalCall)]
        void AttachScriptToEvent([ComAliasName("Microsoft.VirtualServer.Interop.VMEventType"), In] VMVirtualMachineEvents inEventType, [In, MarshalAs(UnmanagedType.BStr)] string inCommandLine);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020038)]
        void RemoveScriptFromEvent([ComAliasName("Microsoft.VirtualServer.Interop.VMEventType"), In] VMVirtualMachineEvents inEventType);
        /// <summary>
        /// The command line comes back as a BSTR and is converted to a managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)][MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020039)]
        string FetchScriptByEvent([ComAliasName("Microsoft.VirtualServer.Interop.VMEventType"), In] VMVirtualMachineEvents inEventType);
        /// <summary>
        /// Both the account name and the password cross as BSTRs.
        /// </summary>
        [DispId(0x60020047), MethodImpl(MethodImplOptions.InternalCall)]
        void SetAccountNameAndPassword([In, MarshalAs(UnmanagedType.BStr)] string AccountName, [MarshalAs(UnmanagedType.BStr), In] string accountPassword);
        /// <summary>
        /// The value comes back as a VARIANT, so the caller must cast the object to the type the
        /// key holds.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)][MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020049)]
        object GetConfigurationValue([In, MarshalAs(UnmanagedType.BStr)] string configurationKey);
        /// <summary>
        /// configurationValue is marshalled as a VARIANT, so its managed runtime type decides the
        /// VARIANT type the host receives.
        /// </summary>
        [DispId(0x6002004a), MethodImpl(MethodImplOptions.InternalCall)]
        void SetConfigurationValue([In, MarshalAs(UnmanagedType.BStr)] string configurationKey, [In, MarshalAs(UnmanagedType.Struct)] object configurationValue);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002004b)]
        void RemoveConfigurationValue([MarshalAs(UnmanagedType.BStr), In] string configurationKey);
        /// <summary>
        /// Activation values follow the same key-and-VARIANT scheme as the configuration values,
        /// through their own DispIds.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)][MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002004c)]
        object GetActivationValue([In, MarshalAs(UnmanagedType.BStr)] string activationKey);
        [DispId(0x6002004d), MethodImpl(MethodImplOptions.InternalCall)]
        void SetActivationValue([In, MarshalAs(UnmanagedType.BStr)] string activationKey, [MarshalAs(UnmanagedType.Struct), In] object activationValue);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6002004e)]
        void RemoveActivationValue([In, MarshalAs(UnmanagedType.BStr)] string activationKey);
    }
}
