/*
 * An empty COM interface, known only by its GUID and declaring no methods.
 */
namespace Microsoft.VirtualServer.Interop
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("FAC960DE-CAE3-4F96-B988-D9B22E8C556D")]
    public interface VMRCAuthenticator
    {
    }
}
