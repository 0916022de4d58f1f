// Stand-in part of the virtual-machine server's COM host: the objects that a virtual machine hands
// out (tasks, disks, drives, adapters, controllers) and the virtual network of VMVirtualNetworkClass.
namespace VirtualServerStandIn
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Threading;
    using Microsoft.VirtualServer.Interop;

    /// <summary>
    /// A long-running operation: the change runs on a worker thread unless cancelled first.
    /// </summary>
    internal sealed class Task : VMTask
    {
        readonly ManualResetEvent done = new ManualResetEvent(false);
        Action change;

        public Task(Action change)
        {
            this.change = change;
            ThreadPool.QueueUserWorkItem(delegate { Run(); });
        }

        void Run()
        {
            Action pending;
            lock (this)
            {
                pending = change;
                change = null;
            }
            try
            {
                if (pending != null) pending();
            }
            finally
            {
                done.Set();
            }
        }

        public void WaitForCompletion(int timeout) { done.WaitOne(timeout); }

        public void Cancel()
        {
            lock (this) change = null;
        }
    }

    internal sealed class HardDiskConnection : VMHardDiskConnection
    {
        readonly VirtualMachine machine;
        readonly string path;

        public HardDiskConnection(VirtualMachine machine, string path)
        {
            this.machine = machine;
            this.path = path;
        }

        public void SetBusLocation(VMDriveBusType busType, int busNumber, int deviceNumber) { machine.Place(this, busType, busNumber, deviceNumber); }
    }

    /// <summary>
    /// A DVD drive holds one medium at a time, an image or a host drive, and tells its sinks of
    /// each insert and eject.
    /// </summary>
    internal sealed class DVDDrive : VMDVDDrive, UCOMIConnectionPointContainer
    {
        readonly VirtualMachine machine;
        readonly EventSource events = new EventSource(typeof(IVMDVDDriveEvents));
        string medium;
        bool hostDrive;
        IVMDVDDriveEvents_Event provider;

        public DVDDrive(VirtualMachine machine) { this.machine = machine; }

        public void SetBusLocation(VMDriveBusType busType, int busNumber, int deviceNumber) { machine.Place(this, busType, busNumber, deviceNumber); }
        public void AttachImage(string imagePath) { Insert(imagePath, false); }
        public void ReleaseImage() { Eject(false); }
        public void AttachHostDrive(string driveLetter) { Insert(driveLetter, true); }
        public void ReleaseHostDrive() { Eject(true); }

        void Insert(string newMedium, bool isHostDrive)
        {
            string ejected;
            lock (this)
            {
                ejected = medium;
                medium = newMedium;
                hostDrive = isHostDrive;
            }
            if (ejected != null) events.Raise<IVMDVDDriveEvents>(sink => sink.OnMediaEject(ejected));
            events.Raise<IVMDVDDriveEvents>(sink => sink.OnMediaInsert(newMedium));
        }

        void Eject(bool isHostDrive)
        {
            string ejected;
            lock (this)
            {
                if (medium == null || hostDrive != isHostDrive) throw Host.Refuse("The drive holds no such medium");
                ejected = medium;
                medium = null;
            }
            events.Raise<IVMDVDDriveEvents>(sink => sink.OnMediaEject(ejected));
        }

        public void FindConnectionPoint(ref Guid riid, out UCOMIConnectionPoint ppCP) { events.FindConnectionPoint(ref riid, out ppCP); }
        /// <summary>
        /// Listing the connection points throws NotImplementedException in this stub, while a COM
        /// connection point container hands back an enumerator of them; the event providers use
        /// only FindConnectionPoint.
        /// </summary>
        public void EnumConnectionPoints(out UCOMIEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }

        // As the runtime does for a COM object, the events go through the provider that the event
        // interface names, over this drive as its connection point container.
        IVMDVDDriveEvents_Event Provider
        {
            get
            {
                lock (this)
                {
                    if (provider == null)
                    {
                        Type type = typeof(IVMDVDDriveEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>().EventProvider;
                        provider = (IVMDVDDriveEvents_Event)Activator.CreateInstance(type, this);
                    }
                    return provider;
                }
            }
        }

        event IVMDVDDriveEvents_OnMediaInsertEventHandler IVMDVDDriveEvents_Event.OnMediaInsert
        {
            add { Provider.OnMediaInsert += value; }
            remove { Provider.OnMediaInsert -= value; }
        }

        event IVMDVDDriveEvents_OnMediaEjectEventHandler IVMDVDDriveEvents_Event.OnMediaEject
        {
            add { Provider.OnMediaEject += value; }
            remove { Provider.OnMediaEject -= value; }
        }
    }

    internal sealed class NetworkAdapter : VMNetworkAdapter
    {
        readonly int id;
        VMVirtualNetwork network;

        public NetworkAdapter(int id) { this.id = id; }

        public void _ID(out int identifier) { identifier = id; }

        public void AttachToVirtualNetwork(VMVirtualNetwork virtualNetwork)
        {
            lock (this) network = virtualNetwork;
        }

        public void DetachFromVirtualNetwork()
        {
            lock (this)
            {
                if (network == null) throw Host.Refuse("The adapter is not attached");
                network = null;
            }
        }
    }

    internal sealed class SCSIController : VMSCSIController
    {
        readonly int id;
        bool busShared;
        int scsiId;

        public SCSIController(int id) { this.id = id; }

        public void Configure(bool isBusShared, int SCSIID)
        {
            lock (this)
            {
                busShared = isBusShared;
                scsiId = SCSIID;
            }
        }

        public void _ID(out int index) { index = id; }
    }

    /// <summary>
    /// A virtual network; each one made gets the next number as its ID.
    /// </summary>
    public sealed class VirtualNetwork : IVMVirtualNetwork
    {
        static int lastId;
        readonly int id = Interlocked.Increment(ref lastId);

        public void _ID(out object virtualNetworkID) { virtualNetworkID = id; }
    }
}
