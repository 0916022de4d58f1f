// Stand-in part of the virtual-machine server's COM host: a virtual machine, created for
// VMVirtualMachineClass. Its state codes are its own; VMVMState carries them as numbers.
namespace VirtualServerStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using Microsoft.VirtualServer.Interop;

    public sealed class VirtualMachine : IVMVirtualMachine, UCOMIConnectionPointContainer
    {
        public const int TurnedOff = 1, Saved = 2, Running = 3, Paused = 4;

        readonly EventSource events = new EventSource(typeof(IVMVirtualMachineEvents));
        readonly Dictionary<object, string> slots = new Dictionary<object, string>();
        readonly List<object> devices = new List<object>();
        readonly Dictionary<VMVirtualMachineEvents, string> scripts = new Dictionary<VMVirtualMachineEvents, string>();
        readonly Dictionary<string, object> configuration = new Dictionary<string, object>();
        readonly Dictionary<string, object> activation = new Dictionary<string, object>();
        int state = TurnedOff;
        int lastDeviceId;
        string accountName, accountPassword;

        // ---- power

        public VMTask Startup() { return Change("start", Running, TurnedOff, Saved); }
        public VMTask TurnOff() { return Change("turn off", TurnedOff, Running, Paused); }
        public VMTask Save() { return Change("save", Saved, Running, Paused); }

        public VMTask Reset()
        {
            Expect("reset", Running);
            return new Task(() => events.Raise<IVMVirtualMachineEvents>(sink => sink.OnReset()));
        }

        public void DiscardSavedState() { Expect("discard the saved state of", Saved); SetState(TurnedOff); }
        public void Pause() { Expect("pause", Running); SetState(Paused); }
        public void Resume() { Expect("resume", Paused); SetState(Running); }

        VMTask Change(string action, int to, params int[] from)
        {
            Expect(action, from);
            return new Task(() => SetState(to));
        }

        void Expect(string action, params int[] from)
        {
            lock (this)
                if (Array.IndexOf(from, state) < 0) throw Host.Refuse("Cannot " + action + " a machine in state " + state);
        }

        void SetState(int to)
        {
            lock (this) state = to;
            events.Raise<IVMVirtualMachineEvents>(sink => sink.OnStateChange((VMVMState)to));
        }

        // ---- storage: hard disks and DVD drives share the slots (bus type, bus, device)

        public VMHardDiskConnection AddHardDiskConnection(string hardDiskPath, VMDriveBusType busType, int busNumber, int deviceNumber)
        {
            HardDiskConnection connection = new HardDiskConnection(this, hardDiskPath);
            Place(connection, busType, busNumber, deviceNumber);
            return connection;
        }

        public void RemoveHardDiskConnection(VMHardDiskConnection hardDiskConnection) { Remove(hardDiskConnection); }

        /// <summary>
        /// Both undo-disk calls do nothing in this stub, and the merge task finishes with no
        /// change, whereas the server acts on the machine's undo disks.
        /// </summary>
        public VMTask MergeUndoDisks() { return new Task(() => { }); }
        public void DiscardUndoDisks() { }

        public VMDVDDrive AddDVDROMDrive(VMDriveBusType busType, int busNumber, int deviceNumber)
        {
            DVDDrive drive = new DVDDrive(this);
            Place(drive, busType, busNumber, deviceNumber);
            return drive;
        }

        public void RemoveDVDROMDrive(VMDVDDrive dvdDrive) { Remove(dvdDrive); }

        /// <summary>
        /// Puts a device into a slot, or moves it there: a slot with a negative number does not
        /// exist, and one that another device holds is taken.
        /// </summary>
        internal void Place(object device, VMDriveBusType busType, int busNumber, int deviceNumber)
        {
            if ((int)busType < 0 || busNumber < 0 || deviceNumber < 0)
                throw Host.Refuse("No slot " + (int)busType + "/" + busNumber + "/" + deviceNumber);
            string slot = (int)busType + "/" + busNumber + "/" + deviceNumber;
            lock (this)
            {
                foreach (KeyValuePair<object, string> taken in slots)
                    if (taken.Value == slot && taken.Key != device) throw Host.Refuse("Slot " + slot + " is taken");
                slots[device] = slot;
            }
        }

        // ---- devices

        public VMNetworkAdapter AddNetworkAdapter() { return Add(new NetworkAdapter(NextDeviceId())); }
        public void RemoveNetworkAdapter(VMNetworkAdapter networkAdapter) { Remove(networkAdapter); }
        public VMSCSIController AddSCSIController() { return Add(new SCSIController(NextDeviceId())); }
        public void RemoveSCSIController(VMSCSIController controller) { Remove(controller); }

        T Add<T>(T device)
        {
            lock (this) devices.Add(device);
            return device;
        }

        void Remove(object device)
        {
            lock (this)
                if (!slots.Remove(device) && !devices.Remove(device)) throw Host.Refuse("The device is not in this machine");
        }

        int NextDeviceId()
        {
            lock (this) return ++lastDeviceId;
        }

        // ---- settings

        public void AttachScriptToEvent(VMVirtualMachineEvents inEventType, string inCommandLine)
        {
            // Scripts are only stored and read back in this stub; none runs when its event occurs,
            // as it would on the server.
            lock (this) scripts[inEventType] = inCommandLine;
        }

        public void RemoveScriptFromEvent(VMVirtualMachineEvents inEventType)
        {
            lock (this) scripts.Remove(inEventType);
        }

        public string FetchScriptByEvent(VMVirtualMachineEvents inEventType)
        {
            string commandLine;
            lock (this) return scripts.TryGetValue(inEventType, out commandLine) ? commandLine : null;
        }

        public void SetAccountNameAndPassword(string AccountName, string accountPassword)
        {
            lock (this)
            {
                accountName = AccountName;
                this.accountPassword = accountPassword;
            }
        }

        public object GetConfigurationValue(string configurationKey) { return Get(configuration, configurationKey); }

        public void SetConfigurationValue(string configurationKey, object configurationValue)
        {
            lock (this) configuration[configurationKey] = configurationValue;
            events.Raise<IVMVirtualMachineEvents>(sink => sink.OnConfigurationChanged(configurationKey, configurationValue));
        }

        public void RemoveConfigurationValue(string configurationKey) { lock (this) configuration.Remove(configurationKey); }
        public object GetActivationValue(string activationKey) { return Get(activation, activationKey); }
        public void SetActivationValue(string activationKey, object activationValue) { lock (this) activation[activationKey] = activationValue; }
        public void RemoveActivationValue(string activationKey) { lock (this) activation.Remove(activationKey); }

        object Get(Dictionary<string, object> values, string key)
        {
            object value;
            lock (this) return values.TryGetValue(key, out value) ? value : null;
        }

        // ---- events

        public void FindConnectionPoint(ref Guid riid, out UCOMIConnectionPoint ppCP) { events.FindConnectionPoint(ref riid, out ppCP); }
        /// <summary>
        /// Listing connection points throws here, unlike a COM connection point container, which
        /// returns an enumerator.
        /// </summary>
        public void EnumConnectionPoints(out UCOMIEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }
    }
}
