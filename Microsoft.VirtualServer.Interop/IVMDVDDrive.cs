/*
 * Declares the COM dual interface for a virtual DVD drive: placing it at a bus type, bus number
 * and device number, and attaching or releasing either an image file by path or a host drive by
 * letter. Each attach has its own release method, and strings are passed to COM as BSTRs.
 */
namespace Microsoft.VirtualServer.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("D094CB52-1149-463E-AD83-12858F048C91"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IVMDVDDrive
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)]
        void SetBusLocation([In, ComAliasName("Microsoft.VirtualServer.Interop.VMDriveBusType")] VMDriveBusType busType, [In] int busNumber, [In] int deviceNumber);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020004)]
        void AttachImage([In, MarshalAs(UnmanagedType.BStr)] string imagePath);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020005)]
        void ReleaseImage();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020007)]
        void AttachHostDrive([In, MarshalAs(UnmanagedType.BStr)] string driveLetter);
        [DispId(0x60020008), MethodImpl(MethodImplOptions.InternalCall)]
        void ReleaseHostDrive();
    }
}
