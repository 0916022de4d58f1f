namespace Microsoft.VirtualServer.Interop
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The events of IVMFloppyDriveEvents. The runtime serves them through the provider that
    /// the attribute names, created over the COM object that is their connection point container.
    /// </summary>
    [ComEventInterface(typeof(IVMFloppyDriveEvents), typeof(IVMFloppyDriveEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IVMFloppyDriveEvents_Event
    {
        event IVMFloppyDriveEvents_OnMediaInsertEventHandler OnMediaInsert;
        event IVMFloppyDriveEvents_OnMediaEjectEventHandler OnMediaEject;
    }
}
