namespace Microsoft.VirtualServer.Interop
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Windows GENERIC_MAPPING: the specific rights that each generic right stands for.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct _GENERIC_MAPPING
    {
        public uint GenericRead;
        public uint GenericWrite;
        public uint GenericExecute;
        public uint GenericAll;
    }
}
