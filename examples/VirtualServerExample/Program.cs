// Drives a virtual machine through the interop: power, storage, networking, settings and events.
namespace VirtualServerExample
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using Microsoft.VirtualServer.Interop;

    static class Program
    {
        static void Main()
        {
            VMVirtualMachineClass machine = new VMVirtualMachineClass();
            // The provider is built over the machine; handlers added through it are connected to
            // the machine's events, and they stay connected until the provider is disposed at the
            // end.
            IVMVirtualMachineEvents_Event machineEvents = (IVMVirtualMachineEvents_Event)CreateEventProvider(typeof(IVMVirtualMachineEvents_Event), machine);
            IVMVirtualMachineEvents_OnStateChangeEventHandler stateChanged = state => Console.WriteLine("event: state changed to " + (int)state);
            IVMVirtualMachineEvents_OnConfigurationChangedEventHandler configurationChanged = (key, value) => Console.WriteLine("event: configuration " + key + " = " + value);
            machineEvents.add_OnStateChange(stateChanged);
            machineEvents.add_OnConfigurationChanged(configurationChanged);

            // Startup hands back a task, and the -1 timeout waits until it ends, so the machine is
            // running before the next step.
            machine.Startup().WaitForCompletion(-1);
            Console.WriteLine("started");

            // Bus type 0, bus 0, device 0 is the slot 0/0/0 that the second disk below asks for
            // again.
            machine.AddHardDiskConnection("/vms/system.vhd", (VMDriveBusType)0, 0, 0);
            Console.WriteLine("hard disk added at 0/0/0");
            // Bus 1, device 0 keeps the DVD drive off the disk's slot.
            VMDVDDrive dvd = machine.AddDVDROMDrive((VMDriveBusType)0, 1, 0);
            // The drive has an event interface of its own, so it gets a provider of its own.
            IVMDVDDriveEvents_Event dvdEvents = (IVMDVDDriveEvents_Event)CreateEventProvider(typeof(IVMDVDDriveEvents_Event), dvd);
            dvdEvents.OnMediaInsert += path => Console.WriteLine("event: media inserted: " + path);
            dvd.AttachImage("/isos/install.iso");
            VMSCSIController controller = machine.AddSCSIController();
            controller.Configure(false, 7);
            int controllerId;
            controller._ID(out controllerId);
            Console.WriteLine("SCSI controller " + controllerId);

            VMVirtualNetworkClass network = new VMVirtualNetworkClass();
            object networkId;
            network._ID(out networkId);
            VMNetworkAdapter adapter = machine.AddNetworkAdapter();
            adapter.AttachToVirtualNetwork(network);
            int adapterId;
            adapter._ID(out adapterId);
            Console.WriteLine("network adapter " + adapterId + " attached to network " + networkId);

            // Setting the value raises OnConfigurationChanged, so the event line prints before the
            // value is read back.
            machine.SetConfigurationValue("memory", 512);
            Console.WriteLine("memory = " + machine.GetConfigurationValue("memory"));
            machine.AttachScriptToEvent(VMVirtualMachineEvents.vmVirtualMachineEvent_TripleFault, "notify.cmd");
            Console.WriteLine("triple fault script = " + machine.FetchScriptByEvent(VMVirtualMachineEvents.vmVirtualMachineEvent_TripleFault));

            try
            {
                // Slot 0/0/0 already holds the first disk, so this add fails with a COMException,
                // whose HRESULT is printed as eight hex digits.
                machine.AddHardDiskConnection("/vms/data.vhd", (VMDriveBusType)0, 0, 0);
            }
            catch (COMException e)
            {
                Console.WriteLine("refused: slot 0/0/0 is taken (0x" + e.ErrorCode.ToString("X8") + ")");
            }

            machine.Save().WaitForCompletion(-1);
            Console.WriteLine("saved");
            // The machine starts again from the saved state before it is turned off.
            machine.Startup().WaitForCompletion(-1);
            machine.TurnOff().WaitForCompletion(-1);
            Console.WriteLine("turned off");

            ((IDisposable)dvdEvents).Dispose();
            ((IDisposable)machineEvents).Dispose();
        }

        /// <summary>
        /// Creates the event provider that the event interface's ComEventInterface attribute names,
        /// over the COM object, which Mono does not do by itself.
        /// </summary>
        static object CreateEventProvider(Type eventInterface, object comObject)
        {
            // GetCustomAttribute gives null for an interface without the attribute, and the next
            // line then throws NullReferenceException.
            ComEventInterfaceAttribute attribute = eventInterface.GetCustomAttribute<ComEventInterfaceAttribute>();
            // The provider's constructor takes the COM object whose events it connects to.
            return Activator.CreateInstance(attribute.EventProvider, comObject);
        }
    }
}
