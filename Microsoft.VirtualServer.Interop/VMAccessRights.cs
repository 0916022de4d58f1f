/*
 * Adds no members: exposes IVMAccessRights under its own GUID.
 */
namespace Microsoft.VirtualServer.Interop
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("D666F369-10CE-48FD-B42F-EA82905BDB88")]
    public interface VMAccessRights : IVMAccessRights
    {
    }
}
