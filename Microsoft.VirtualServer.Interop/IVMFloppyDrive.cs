/*
 * Declares the COM dual interface for a virtual floppy drive: attaching or releasing an image file
 * given by path, or a host drive given by letter. Unlike the DVD drive interface, it has no
 * bus-location method.
 */
namespace Microsoft.VirtualServer.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("DCCB5695-05BD-4AA7-B35E-0843209C96BF"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IVMFloppyDrive
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)]
        void AttachImage([In, MarshalAs(UnmanagedType.BStr)] string mediaImagePath);
        [DispId(0x60020001), MethodImpl(MethodImplOptions.InternalCall)]
        void ReleaseImage();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020003)]
        void AttachHostDrive([In, MarshalAs(UnmanagedType.BStr)] string driveLetter);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020004)]
        void ReleaseHostDrive();
    }
}
