/*
 * Stores the same sample project twice in one database file through separate factories, then reads
 * it back in new contexts. The checks cover eager loading through FindIncludeMultiple, filters
 * across navigation properties, counts and paging, and the cascade when a project is deleted. Each
 * test uses its own file, so every count depends only on its two projects. Each project has four
 * devices: three inverters and one energy manager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using contracts.datacontracts.models;
using contracts.datacontracts.models.common;
using contracts.datacontracts.repositories;
using DatabaseLayer.repositories;
using Xunit;

namespace Database.Tests
{
    /// <summary>The data layer as Program.cs joins it: one RepositoryContextFactory on a Database.sdf file.</summary>
    public class RepositoryContextTests
    {
        /// <summary>
        /// Only the folder is created here; the file path itself goes into the connection string.
        /// </summary>
        private static string NewFile()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, "Database.sdf");
        }

        /// <summary>
        /// A new factory for each call shows that data written through one factory is visible
        /// through another on the same file.
        /// </summary>
        private static RepositoryContextFactory Factory(string file)
        {
            return new RepositoryContextFactory("Data Source=" + file + ";Persist Security Info=False");
        }

        private static int StoreProject(IRepositoryContextFactory factory)
        {
            var project = new SolarProjectModel { Name = "Roof" };
            // The address also sets the serial number, the software Major, the day of the month
            // and the day value (1.5, 3, 4.5), so each inverter's rows can be told apart after
            // reading.
            for (byte address = 1; address <= 3; address++)
            {
                var identification = new IdentificationModel { SerialNumber = "SN" + address };
                identification.SoftwareVersions.Add(new SoftwareVersionModel { Name = "FW", Major = address, TimeStamp = new DateTime(2019, 5, 1) });
                identification.HardwareVersions.Add(new HardwareVersionModel { Name = "HW" });
                var yield = new YieldModel { Type = 0, TimeStamp = new DateTime(2020, 1, 1) };
                yield.DayValues.Add(new DayValueModel { TimeStamp = new DateTime(2020, 6, address), Value = address * 1.5 });
                yield.MonthValues.Add(new MonthValueModel { TimeStamp = new DateTime(2020, 6, 1), Value = 40 });
                var device = new DeviceModel { Name = "Inverter " + address, Address = address, Identification = identification };
                device.Yields.Add(yield);
                device.ErrorMessages.Add(new ErrorMessageModel { Text = "Over Temperature", TimeStampStart = new DateTime(2020, 6, 1) });
                project.Devices.Add(device);
            }
            // The energy manager has address 101 and no identification or yields. Its relay
            // control data is left at the model's defaults.
            var manager = new DeviceModel { Name = "Energy manager", Address = 101, IsInverter = false };
            manager.EnergyManagerData = new EnergyManagerDataModel
            {
                RelaisControlData = new EnergyManagerRelaisControlModel(),
                DeratingData = new EnergyManagerDeratingModel { DeratingValues = EnergyManagerDeratingModel.GenerateDefault_DeratingValues() }
            };
            project.Devices.Add(manager);
            using (var ctx = factory.Create())
            {
                ctx.SolarProjectRepository.Add(project);
                ctx.SaveChanges();
            }
            // The id is read after SaveChanges, so two calls give two distinct project ids.
            return project.Id;
        }

        [Fact]
        public void StoredProject_IsReadBackInANewContext()
        {
            string file = NewFile();
            int id = StoreProject(Factory(file));
            int other = StoreProject(Factory(file));

            using (var ctx = Factory(file).Create())
            {
                // The include lambdas pull in the identification and both of its version lists,
                // which the assertions below need.
                var devices = ctx.DeviceRepository.FindIncludeMultiple(i => i.SolarProjectId == id,
                    i => i.Identification, i => i.Identification.SoftwareVersions, i => i.Identification.HardwareVersions).OrderBy(i => i.Address).ToList();
                Assert.Equal(new byte[] { 1, 2, 3, 101 }, devices.Select(i => i.Address));
                Assert.Equal("SN2", devices[1].Identification.SerialNumber);
                Assert.Equal(2, devices[1].Identification.SoftwareVersions.Single().Major);
                Assert.Single(devices[1].Identification.HardwareVersions);
                // The energy manager was stored without identification, so it comes back null.
                Assert.Null(devices[3].Identification);

                // The filter walks from day value to yield to device to project, so only the first
                // project's three day values match.
                var dayValues = ctx.DayValueRepository.FindIncludeMultiple(i => i.Yield.Device.SolarProjectId == id, i => i.Yield);
                Assert.Equal(new[] { 1.5, 3, 4.5 }, dayValues.OrderBy(i => i.Value).Select(i => i.Value));
                Assert.All(dayValues, i => Assert.Equal(new DateTime(2020, 1, 1), i.Yield.TimeStamp));

                int first = devices[0].Id;
                var yields = ctx.YieldRepository.FindIncludeMultiple(y => y.Device.Id == first,
                    y => y.DayCurves, y => y.DayValues, y => y.MonthValues, y => y.YearValues);
                Assert.Equal(40, yields.Single().MonthValues.Single().Value);
                Assert.Equal(new DateTime(2020, 6, 1), yields.Single().DayValues.Single().TimeStamp);

                var selected = new List<byte> { 2, 3, 7 };
                // Address 7 does not exist and addresses 2 and 3 both have yields, so the count is
                // 2.
                Assert.Equal(2, ctx.DeviceRepository.Find(i => selected.Contains(i.Address) && i.SolarProjectId == id && i.Yields.Any()).Count);
                // The stored text is "Over Temperature". This lower-case text with a trailing
                // space still matches, so the store's comparison ignores case and trailing spaces.
                Assert.Single(ctx.ErrorMessageRepository.Find(i => i.Device.SolarProjectId == id && i.Device.Address == 1 && i.Text == "over temperature "));

                var manager = ctx.EnergyManagerDataRepository.FindIncludeMultiple(i => i.Device.SolarProjectId == other,
                    i => i.DeratingData, i => i.DeratingData.DeratingValues, i => i.RelaisControlData).Single();
                // The sixteen values come from GenerateDefault_DeratingValues. BitPattern 3 and
                // the 800 W threshold were never set here, so they are the relay model's defaults.
                Assert.Equal(16, manager.DeratingData.DeratingValues.Count);
                Assert.Equal(3, manager.RelaisControlData.BitPattern);
                Assert.Equal(800, manager.RelaisControlData.OnThresholdPowerW);

                // Both stored projects count: 2 × 4 = 8 devices.
                Assert.Equal(8, ctx.DeviceRepository.Count);
                // No ordering is given, so this depends on storage order and returns the third and
                // fourth devices of the first project.
                Assert.Equal(new[] { "Inverter 3", "Energy manager" }, ctx.DeviceRepository.GetData(2, 2).Select(i => i.Name));
            }
        }

        [Fact]
        public void DeletingAProject_CascadesToItsDevicesAndTheirRows()
        {
            string file = NewFile();
            int id = StoreProject(Factory(file));
            int other = StoreProject(Factory(file));

            using (var ctx = Factory(file).Create())
            {
                // The project is loaded together with its devices before Delete is called.
                ctx.SolarProjectRepository.Delete(ctx.SolarProjectRepository.FindIncludeMultiple(i => i.Id == id, i => i.Devices).Single());
                ctx.SaveChanges();
            }

            using (var ctx = Factory(file).Create())
            {
                Assert.Equal(other, ctx.SolarProjectRepository.GetData().Single().Id);
                // Only the other project's rows remain: 4 devices, 3 of each per-inverter row, and
                // the manager's 16 derating values and one relay control row.
                Assert.Equal(4, ctx.DeviceRepository.Count);
                Assert.Equal(3, ctx.IdentificationRepository.Count);
                Assert.Equal(3, ctx.SoftwareVersionRepository.Count);
                Assert.Equal(3, ctx.DayValueRepository.Count);
                Assert.Equal(3, ctx.MonthValueRepository.Count);
                Assert.Equal(3, ctx.ErrorMessageRepository.Count);
                Assert.Equal(16, ctx.EnergyManagerDeratingValueRepository.Count);
                Assert.Equal(1, ctx.EnergyManagerRelaisControlRepository.Count);
            }
        }
    }
}
