/*
 * Reads a sample bus device through Communicator. The Address property selects the device, and
 * each Read call returns whether it succeeded while handing the value to a callback. The expected
 * values are those of the sample device list, and a failed read shows up only as false.
 */
using System.Linq;
using Jalvalio.InverterCommunication;
using Jalvalio.InverterCommunication.Identification;
using Jalvalio.InverterCommunication.Measurement;
using Xunit;

namespace Communication.Tests
{
    // Through Communicator over the RS485_Service stand-in and its sample RS485_Service.devices.txt.
    public class CommunicatorTests
    {
        [Fact]
        public void ReadsIdentificationMeasurementAndTotalYieldOfSampleDevice()
        {
            using (var communicator = new Communicator("/dev/ttyUSB0", null, 2))
            {
                // Address has to be set before reading; every following Read goes to device 2.
                communicator.Address = 2;
                Communicator_IdentificationData id = null;
                double acVoltageL3 = 0, acFrequency = 0, total = 0;

                Assert.True(communicator.Identification.Read(r => id = r));
                Assert.True(communicator.Measurement.Read(MeasurementType.AcVoltageL3, d => acVoltageL3 = d));
                Assert.True(communicator.Measurement.Read(MeasurementType.AcFrequency, d => acFrequency = d));
                Assert.True(communicator.Yield.Read_Total(d => total = d));

                Assert.Equal("JalvalioGrid 10000", id.Name);
                Assert.Equal(2, id.Address);
                // This takes the second software version entry, not the first.
                var sw = id.SoftwareVersions.ElementAt(1);
                Assert.Equal(("Power_Control", 3, 1, 998, 1), (sw.Name, sw.Major, sw.Minor, sw.Build, sw.Index));
                Assert.Equal(new System.DateTime(2022, 10, 19, 15, 4, 12), sw.Timestamp);
                Assert.Equal(new[] { "Mainboard 4", "Power_Board 3" }, id.HardwareVersions.Select(h => h.Name + " " + h.Number));
                Assert.Equal(229.75, acVoltageL3);
                Assert.Equal(50, acFrequency);
                // Compared to two decimal places, because the total is a computed floating value.
                Assert.Equal(31161.25, total, 2);
            }
        }

        [Fact]
        public void AbsentAddressAndMissingPhaseAreNotRead()
        {
            using (var communicator = new Communicator("/dev/ttyUSB0", null, 2))
            {
                communicator.Address = 1;
                // Device 1 exists but has no L2 phase, so this measurement reads false. Address 7
                // is absent from the sample list, so even identification fails.
                Assert.False(communicator.Measurement.Read(MeasurementType.AcVoltageL2, d => { }));
                communicator.Address = 7;
                Assert.False(communicator.Identification.Read(r => { }));
            }
        }
    }
}
