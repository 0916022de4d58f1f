namespace Microsoft.VirtualServer.Interop
{
    /// <summary>
    /// The values are the host's codes; they pass through as numbers, so no member is named here.
    /// </summary>
    public enum VMSerialPortType
    {
    }
}
