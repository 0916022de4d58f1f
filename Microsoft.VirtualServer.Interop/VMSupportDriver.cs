/*
 * An empty COM interface, known only by its GUID and declaring no methods.
 */
namespace Microsoft.VirtualServer.Interop
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("0E83AB3F-1E30-49E2-B88E-99609A0E742F")]
    public interface VMSupportDriver
    {
    }
}
