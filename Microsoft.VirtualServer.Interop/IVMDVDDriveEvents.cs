/*
 * Declares the dispatch-only event interface for DVD drive media changes: dispatch ID 1 reports an
 * insert and 2 an eject, each passing the media path as a BSTR.
 */
namespace Microsoft.VirtualServer.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("DCFAF56F-3869-46E3-914D-71C0072DD460")]
    public interface IVMDVDDriveEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void OnMediaInsert([In, MarshalAs(UnmanagedType.BStr)] string mediaPath);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void OnMediaEject([In, MarshalAs(UnmanagedType.BStr)] string mediaPath);
    }
}
