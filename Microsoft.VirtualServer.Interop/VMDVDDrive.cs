/*
 * Combines IVMDVDDrive and its media insert and eject events in one interface.
 */
namespace Microsoft.VirtualServer.Interop
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("D094CB52-1149-463E-AD83-12858F048C91")]
    public interface VMDVDDrive : IVMDVDDrive, IVMDVDDriveEvents_Event
    {
    }
}
