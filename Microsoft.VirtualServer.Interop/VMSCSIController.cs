/*
 * Adds no members: exposes IVMSCSIController under its own GUID.
 */
namespace Microsoft.VirtualServer.Interop
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("DD0315AB-1919-47CB-9887-7132CA99A62D")]
    public interface VMSCSIController : IVMSCSIController
    {
    }
}
