/*
 * Combines IVMFloppyDrive and its media insert and eject events in one interface.
 */
namespace Microsoft.VirtualServer.Interop
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("DCCB5695-05BD-4AA7-B35E-0843209C96BF")]
    public interface VMFloppyDrive : IVMFloppyDrive, IVMFloppyDriveEvents_Event
    {
    }
}
