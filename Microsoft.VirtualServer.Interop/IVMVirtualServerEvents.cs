/*
 * Declares the dispatch-only callbacks the server makes on a subscriber for service, machine
 * state, logging and heartbeat events.
 */
namespace Microsoft.VirtualServer.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A pure dispatch interface for the server's own events, raised by dispatch IDs 1 to 4.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("DF46B133-F14F-4168-BE23-82971D826A1E")]
    public interface IVMVirtualServerEvents
    {
        /// <summary>
        /// event_source is a plain integer, not an enum.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void OnServiceEvent([In] int event_source);
        /// <summary>
        /// vm_name names the machine whose state changed, and state is its numeric VMVMState code.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void OnVMStateChange([In, MarshalAs(UnmanagedType.BStr)] string vm_name, [In, ComAliasName("Microsoft.VirtualServer.Interop.VMVMState")] VMVMState state);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void OnEventLogged([In] int event_source);
        /// <summary>
        /// Only the machine's name is passed.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void OnHeartbeatStopped([In, MarshalAs(UnmanagedType.BStr)] string vm_name);
    }
}
