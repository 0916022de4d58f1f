namespace Microsoft.VirtualServer.Interop
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The events of IVMDVDDriveEvents. The runtime serves them through the provider that
    /// the attribute names, created over the COM object that is their connection point container.
    /// </summary>
    [ComEventInterface(typeof(IVMDVDDriveEvents), typeof(IVMDVDDriveEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IVMDVDDriveEvents_Event
    {
        event IVMDVDDriveEvents_OnMediaInsertEventHandler OnMediaInsert;
        event IVMDVDDriveEvents_OnMediaEjectEventHandler OnMediaEject;
    }
}
