/*
 * Exercises the virtual-machine interop through its COM classes, with a fresh machine for every
 * test because xUnit builds a new class instance per test. Event tests build the provider that
 * each event interface's ComEventInterface attribute names over the COM object, add handlers
 * through it and check what reaches them. ConnectionPoint reads the provider's private
 * m_ConnectionPoint field, which the tests expect to be null once no handler is left or the
 * provider is disposed. Refused calls surface as COMException.
 */
namespace Tests
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using Microsoft.VirtualServer.Interop;
    using Xunit;

    public class VirtualServerTests
    {
        readonly VMVirtualMachineClass machine = new VMVirtualMachineClass();

        static T Provider<T>(object comObject)
        {
            // The provider's constructor takes the COM object as its only argument.
            return (T)Activator.CreateInstance(typeof(T).GetCustomAttribute<ComEventInterfaceAttribute>().EventProvider, comObject);
        }

        static object ConnectionPoint(object provider)
        {
            return provider.GetType().GetField("m_ConnectionPoint", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(provider);
        }

        [Fact]
        public void PowerChangesStateThroughTasksAndRaisesEvents()
        {
            var events = Provider<IVMVirtualMachineEvents_Event>(machine);
            var states = new List<int>();
            int resets = 0;
            events.add_OnStateChange(state => states.Add((int)state));
            events.add_OnReset(() => resets++);

            // Each task is waited on, so its state event has been handled before the next call.
            machine.Startup().WaitForCompletion(-1);
            machine.Pause();
            machine.Resume();
            machine.Reset().WaitForCompletion(-1);
            machine.Save().WaitForCompletion(-1);
            // Pause is refused from the saved state and raises no event.
            Assert.Throws<COMException>(() => machine.Pause());
            machine.DiscardSavedState();

            // There are five changes: started, paused, resumed, saved and discarded, because Reset
            // raises OnReset but no state change. Running comes first and third, so four states
            // are distinct, and the asserts compare positions, not state numbers.
            Assert.Equal(5, states.Count);
            Assert.Equal(states[0], states[2]);
            Assert.NotEqual(states[0], states[1]);
            Assert.Equal(1, resets);
            Assert.Equal(4, new HashSet<int>(states).Count);
            ((IDisposable)events).Dispose();
        }

        [Fact]
        public void StorageRefusesMissingAndTakenSlots()
        {
            // The literal 0 converts to VMDriveBusType by itself; this disk takes 0/0/0, so the
            // next two adds find it taken, whether a disk or a DVD drive asks, and a negative bus
            // number names no slot.
            VMHardDiskConnection disk = machine.AddHardDiskConnection("a.vhd", 0, 0, 0);
            Assert.Throws<COMException>(() => machine.AddHardDiskConnection("b.vhd", 0, 0, 0));
            Assert.Throws<COMException>(() => machine.AddDVDROMDrive(0, 0, 0));
            Assert.Throws<COMException>(() => machine.AddHardDiskConnection("b.vhd", 0, -1, 0));

            VMDVDDrive dvd = machine.AddDVDROMDrive(0, 1, 0);
            // The DVD at 0/1/0 cannot move onto 0/0/0 while the disk holds it; once the disk moves
            // to 0/0/1, the same move succeeds.
            Assert.Throws<COMException>(() => dvd.SetBusLocation(0, 0, 0));
            disk.SetBusLocation(0, 0, 1);
            dvd.SetBusLocation(0, 0, 0);
            // Removing the disk frees 0/0/1 for a new one; the DVD can be removed once, and the
            // second removal is refused.
            machine.RemoveHardDiskConnection(disk);
            machine.AddHardDiskConnection("b.vhd", 0, 0, 1);
            machine.RemoveDVDROMDrive(dvd);
            Assert.Throws<COMException>(() => machine.RemoveDVDROMDrive(dvd));

            VMSCSIController controller = machine.AddSCSIController();
            controller.Configure(true, 7);
            machine.RemoveSCSIController(controller);
            machine.MergeUndoDisks().WaitForCompletion(-1);
            machine.DiscardUndoDisks();
        }

        [Fact]
        public void NetworkAdapterAttachesToVirtualNetwork()
        {
            // Each network made gets its own ID, and so does each adapter added.
            VMVirtualNetworkClass first = new VMVirtualNetworkClass(), second = new VMVirtualNetworkClass();
            object firstId, secondId;
            first._ID(out firstId);
            second._ID(out secondId);
            Assert.NotEqual(firstId, secondId);

            VMNetworkAdapter adapter = machine.AddNetworkAdapter(), other = machine.AddNetworkAdapter();
            int adapterId, otherId;
            adapter._ID(out adapterId);
            other._ID(out otherId);
            Assert.NotEqual(adapterId, otherId);
            adapter.AttachToVirtualNetwork(first);
            adapter.DetachFromVirtualNetwork();
            // The adapter is no longer attached, so a second detach is refused.
            Assert.Throws<COMException>(() => adapter.DetachFromVirtualNetwork());
            machine.RemoveNetworkAdapter(adapter);
        }

        [Fact]
        public void SettingsKeepScriptsAndSeparateKeySpaces()
        {
            var trigger = VMVirtualMachineEvents.vmVirtualMachineEvent_TripleFault;
            machine.AttachScriptToEvent(trigger, "notify.cmd");
            Assert.Equal("notify.cmd", machine.FetchScriptByEvent(trigger));
            // An event with no script attached gives null.
            Assert.Null(machine.FetchScriptByEvent(VMVirtualMachineEvents.vmVirtualMachineEvent_Reset));
            machine.RemoveScriptFromEvent(trigger);
            Assert.Null(machine.FetchScriptByEvent(trigger));

            machine.SetAccountNameAndPassword("user", "secret");
            machine.SetConfigurationValue("memory", 512);
            // Configuration and activation are separate key spaces: the key memory holds a number
            // in one and a string in the other.
            machine.SetActivationValue("memory", "activated");
            Assert.Equal(512, machine.GetConfigurationValue("memory"));
            Assert.Equal("activated", machine.GetActivationValue("memory"));
            machine.RemoveConfigurationValue("memory");
            Assert.Null(machine.GetConfigurationValue("memory"));
            machine.RemoveActivationValue("memory");
            Assert.Null(machine.GetActivationValue("memory"));
        }

        [Fact]
        public void MachineEventsReachTheirHandlers()
        {
            var events = Provider<IVMVirtualMachineEvents_Event>(machine);
            var changes = new List<string>();
            events.add_OnConfigurationChanged((key, value) => changes.Add(key + "=" + value));
            machine.SetConfigurationValue("name", "web");
            // The handler runs within SetConfigurationValue, so the list is filled before this
            // check.
            Assert.Equal(new[] { "name=web" }, changes);
            ((IDisposable)events).Dispose();
        }

        [Fact]
        public void DvdDriveRaisesMediaEvents()
        {
            VMDVDDrive dvd = machine.AddDVDROMDrive(0, 1, 0);
            var events = Provider<IVMDVDDriveEvents_Event>(dvd);
            var media = new List<string>();
            events.OnMediaInsert += path => media.Add("in " + path);
            events.OnMediaEject += path => media.Add("out " + path);

            dvd.AttachImage("a.iso");
            // The host drive replaces the image, so a.iso is ejected before D: is inserted.
            dvd.AttachHostDrive("D:");
            // The drive holds a host drive, not an image, so releasing an image is refused and
            // raises nothing.
            Assert.Throws<COMException>(() => dvd.ReleaseImage());
            dvd.ReleaseHostDrive();

            Assert.Equal(new[] { "in a.iso", "out a.iso", "in D:", "out D:" }, media);
            ((IDisposable)events).Dispose();
        }

        [Fact]
        public void MachineProviderNeedsARemoveForEachAddAndReconnects()
        {
            var events = Provider<IVMVirtualMachineEvents_Event>(machine);
            int calls = 0;
            IVMVirtualMachineEvents_OnConfigurationChangedEventHandler handler = (key, value) => calls++;
            // Removing a handler that was never added does nothing.
            events.remove_OnConfigurationChanged(handler);
            // The same handler added twice is called twice for one change, so calls goes from 0 to
            // 2.
            events.add_OnConfigurationChanged(handler);
            events.add_OnConfigurationChanged(handler);
            machine.SetConfigurationValue("k", 1);
            Assert.Equal(2, calls);

            // One remove leaves one of the two handlers, so the next change counts once: 3.
            events.remove_OnConfigurationChanged(handler);
            machine.SetConfigurationValue("k", 2);
            Assert.Equal(3, calls);
            // The first remove here takes the last handler, and the second finds none. With
            // nothing left, the provider holds no connection point, and the change below reaches
            // no one.
            events.remove_OnConfigurationChanged(handler);
            events.remove_OnConfigurationChanged(handler);
            Assert.Null(ConnectionPoint(events));
            machine.SetConfigurationValue("k", 3);
            Assert.Equal(3, calls);

            events.add_OnConfigurationChanged(handler);
            Assert.NotNull(ConnectionPoint(events));
            machine.SetConfigurationValue("k", 4);
            Assert.Equal(4, calls);
            ((IDisposable)events).Dispose();
        }

        [Fact]
        public void DvdProviderNeedsARemoveForEachAddAndReconnects()
        {
            VMDVDDrive dvd = machine.AddDVDROMDrive(0, 1, 0);
            var events = Provider<IVMDVDDriveEvents_Event>(dvd);
            int calls = 0;
            IVMDVDDriveEvents_OnMediaInsertEventHandler handler = path => calls++;
            // The counts match the machine provider's, here through event syntax on the drive: 2,
            // then 3, still 3 once every handler is removed, then 4 after adding again.
            events.OnMediaInsert -= handler;
            events.OnMediaInsert += handler;
            events.OnMediaInsert += handler;
            dvd.AttachImage("a.iso");
            Assert.Equal(2, calls);

            events.OnMediaInsert -= handler;
            dvd.AttachImage("b.iso");
            Assert.Equal(3, calls);
            events.OnMediaInsert -= handler;
            events.OnMediaInsert -= handler;
            Assert.Null(ConnectionPoint(events));
            dvd.AttachImage("c.iso");
            Assert.Equal(3, calls);

            events.OnMediaInsert += handler;
            Assert.NotNull(ConnectionPoint(events));
            dvd.AttachImage("d.iso");
            Assert.Equal(4, calls);
            ((IDisposable)events).Dispose();
        }

        [Fact]
        public void DisposeUnadvisesWhatIsStillAdvised()
        {
            var machineEvents = Provider<IVMVirtualMachineEvents_Event>(machine);
            VMDVDDrive dvd = machine.AddDVDROMDrive(0, 1, 0);
            var dvdEvents = Provider<IVMDVDDriveEvents_Event>(dvd);
            int calls = 0;
            machineEvents.add_OnConfigurationChanged((key, value) => calls++);
            dvdEvents.OnMediaInsert += path => calls++;

            ((IDisposable)machineEvents).Dispose();
            ((IDisposable)dvdEvents).Dispose();
            // Both providers were disposed with their handlers still added, so neither change
            // calls a handler, and both connection point fields are null.
            machine.SetConfigurationValue("k", 1);
            dvd.AttachImage("a.iso");

            Assert.Equal(0, calls);
            Assert.Null(ConnectionPoint(machineEvents));
            Assert.Null(ConnectionPoint(dvdEvents));
        }
    }
}
