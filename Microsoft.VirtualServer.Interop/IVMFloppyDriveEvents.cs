/*
 * Declares the dispatch-only event interface for floppy media changes, with dispatch ID 1 for an
 * insert and 2 for an eject; both pass the media path as a BSTR.
 */
namespace Microsoft.VirtualServer.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("DB5ECAF1-AC8B-4B18-9A1E-ED8F550DFC06"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IVMFloppyDriveEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void OnMediaInsert([In, MarshalAs(UnmanagedType.BStr)] string mediaPath);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void OnMediaEject([In, MarshalAs(UnmanagedType.BStr)] string mediaPath);
    }
}
