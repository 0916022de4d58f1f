/*
 * Declares the dispatch-only callbacks a virtual machine makes on a subscriber. Calls arrive
 * through IDispatch::Invoke by DispId, so IDs 1 to 6 must stay as they are.
 */
namespace Microsoft.VirtualServer.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A pure dispatch interface: each dispatch ID is the VMVirtualMachineEvents code of its event.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("D413CA60-3086-4657-83EA-99696B60ED78")]
    public interface IVMVirtualMachineEvents
    {
        /// <summary>
        /// state arrives as its numeric VMVMState code.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void OnStateChange([In, ComAliasName("Microsoft.VirtualServer.Interop.VMVMState")] VMVMState state);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void OnRequestShutdown();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void OnReset();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void OnTripleFault();
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void OnHeartbeatStopped();
        /// <summary>
        /// setting_name arrives as a BSTR. new_value arrives as a VARIANT and reaches the handler
        /// as an object.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void OnConfigurationChanged([In, MarshalAs(UnmanagedType.BStr)] string setting_name, [In, MarshalAs(UnmanagedType.Struct)] object new_value);
    }
}
