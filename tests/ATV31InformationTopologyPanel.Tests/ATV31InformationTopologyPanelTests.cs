/*
 * Builds an ATV31 kernel whose topology and extra-data models are filled by path through
 * SetAttributeValue, then joins the panel to it as Program.Main does, with SetKernel before
 * BuildLayout, and checks what the panel shows and which host calls it makes. Each test creates
 * its own kernel, so the recorded ServicesManager and FunctionManager call lists hold only that
 * test's calls. Assertions read the panel's public values, the cells of its one grid, the
 * extra-data attributes and the recorded call lines. Some tests change attributes after the panel
 * is open and check whether the panel follows them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ArchitectureLayer.Architecture;
using DD.SysDev.Architecture;
using KernelInterfaces;
using Xunit;
using TopologyPanel = ATV31InformationTopologyPanel.ATV31InformationTopologyPanel;

namespace ATV31InformationTopologyPanel.Tests
{
    /// <summary>
    /// The panel joined to the stand-in kernel as the host joins it: values set by path, SetKernel, BuildLayout
    /// </summary>
    public class ATV31InformationTopologyPanelTests
    {
        #region Device data
        /// <summary>
        /// GetParameterPort splits a path at its first '|': the part before it names the kernel
        /// element, and the rest, starting with "MDL#Topology|", is the attribute key inside that
        /// element's port.
        /// </summary>
        private const string TOPOLOGY = "ATV31#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|";
        private const string EXTRA_DATA = "ATV31#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|MDL#Environment|";
        /// <summary>
        /// These DeviceModuleToLoad attributes name the loaded drive module, written as
        /// "{DriveAtv312}", or "{}" for none. The tests switch the shown drive by setting them.
        /// </summary>
        private const string ATV31_CURRENT = TOPOLOGY + "CFG#System_Current|CFG#DriveAtv31_Current|ATB#DeviceModuleToLoad";
        private const string ATV31_NEW = TOPOLOGY + "CFG#System_New|CFG#DriveAtv31_New|ATB#DeviceModuleToLoad";
        private const string ATV312_CURRENT = TOPOLOGY + "CFG#System_Current|CFG#DriveAtv312_Current|ATB#DeviceModuleToLoad";
        /// <summary>
        /// The three extra-data version attributes that the panel is expected to fill when they are
        /// empty (see EmptyVersionsToDisplayAreFilledFromTheDrive).
        /// </summary>
        private const string FIRMWARE_EXTRA = EXTRA_DATA + "CFG#FirmwareVersionTobeDisplay|PRM#Firmware_Version_Tobe_Display|ATB#value";
        private const string CTL_EXTRA = EXTRA_DATA + "CFG#FirmwareVersionCTLBoard|PRM#Firmware_Version_CTL_Board|ATB#value";
        private const string POW_EXTRA = EXTRA_DATA + "CFG#FirmwareVersionPowerBoard|PRM#Firmware_Version_Pow_Board|ATB#value";

        /// <summary>
        /// CreateKernel sets each of these attributes to its own name with the drive as prefix. An
        /// expected value such as "DriveAtv312_Vendor Name" therefore shows which attribute the
        /// panel read.
        /// </summary>
        private static readonly string[] IDENTIFICATION = { "Reference", "Reference_51IE54", "Reference_52IE55", "Product Serial Number", "Vendor Name", "Area", "HardwareType", "Voltage", "Power", "Internal Card 1 Info.SerialNumber", "Internal Card 2 Info.Reference", "Internal Card 2 Info.SerialNumber" };

        /// <summary>
        /// Identification attribute of a drive, as the panel links it
        /// </summary>
        private static string Identification(string drive, string name)
        {
            // For example, Identification("DriveAtv312", "Power") gives TOPOLOGY +
            // "CFG#DriveAtv312_Current|PRM#DriveAtv312_Identification|ATB#DriveAtv312_Power".
            // Unlike StandardMode and Temp, this path has no System_ configuration segment.
            return TOPOLOGY + "CFG#" + drive + "_Current|PRM#" + drive + "_Identification|ATB#" + drive + "_" + name;
        }

        private static string StandardMode(string system, string drive)
        {
            // system is "Current" or "New", so one helper covers both standard-mode attributes of
            // a drive.
            return TOPOLOGY + "CFG#System_" + system + "|CFG#" + drive + "_" + system + "|PRM#" + drive + "_Identification|ATB#" + drive + "_IsStandardMode";
        }

        private static string Temp(string drive, string name)
        {
            // Temp attributes hold the firmware and board versions that the panel is expected to
            // show.
            return TOPOLOGY + "CFG#System_Temp|CFG#" + drive + "_Temp|PRM#" + drive + "_Identification|ATB#" + drive + "_" + name;
        }

        /// <summary>
        /// A kernel with an ATV312 of firmware V5.1IE54 loaded; each identification value is its attribute name
        /// </summary>
        /// <param name="versionsToDisplay">value of the versions to display in the extra data, no such attributes when null</param>
        private static Kernel CreateKernel(UserLevel userLevel, string versionsToDisplay = "")
        {
            // The constructor registers the topology, extra-data and system-device elements under
            // the "ATV31#" paths used here. SetAttributeValue creates each attribute the first
            // time it is set.
            Kernel kernel = new Kernel("ATV31", userLevel);
            kernel.SetAttributeValue(ATV31_CURRENT, "{}");
            kernel.SetAttributeValue(ATV31_NEW, "{}");
            // By default only the ATV312 is loaded: both ATV31 paths are "{}", with firmware
            // V5.1IE54 and board versions "CTL" and "POW".
            kernel.SetAttributeValue(ATV312_CURRENT, "{DriveAtv312}");
            kernel.SetAttributeValue(StandardMode("Current", "DriveAtv312"), "NO");
            kernel.SetAttributeValue(StandardMode("Current", "DriveAtv31"), "NO");
            foreach (string drive in new[] { "DriveAtv31", "DriveAtv312" })
            {
                foreach (string name in IDENTIFICATION)
                {
                    kernel.SetAttributeValue(Identification(drive, name), drive + "_" + name);
                }
                kernel.SetAttributeValue(Temp(drive, "FirmWareVersionToDisplay"), "V5.1IE54");
                kernel.SetAttributeValue(Temp(drive, "Version"), "V5.1IE50");
                kernel.SetAttributeValue(Temp(drive, "Internal Card 1 Info.Version_Display"), "CTL");
                kernel.SetAttributeValue(Temp(drive, "Internal Card 2 Info.Version_Display"), "POW");
            }
            // The option board name is set only under the ATV312. It is expected in the fourth
            // structure row, which the ATV31 layout does not have.
            kernel.SetAttributeValue(TOPOLOGY + "CFG#System_Temp|CFG#DriveAtv312_Temp|CFG#Atv312OB_Temp|PRM#Atv312OB_Identification|ATB#Atv312OB_Name", "Atv312OB_Name");
            // With null, the three extra-data attributes are never created. With the default "",
            // they exist and are empty.
            if (versionsToDisplay != null)
            {
                kernel.SetAttributeValue(FIRMWARE_EXTRA, versionsToDisplay);
                kernel.SetAttributeValue(CTL_EXTRA, versionsToDisplay);
                kernel.SetAttributeValue(POW_EXTRA, versionsToDisplay);
            }
            return kernel;
        }

        private static TopologyPanel Open(Kernel kernel)
        {
            TopologyPanel panel = new TopologyPanel();
            // SetKernel must come first: Linker.RegisterLink returns without linking anything
            // while the linker has no kernel.
            panel.SetKernel(kernel);
            panel.BuildLayout("Information");
            return panel;
        }

        private static string SerialNumber(TopologyPanel panel, int row)
        {
            // Single() fails the test unless the panel holds exactly one DataGridView as a direct
            // child. Rows 0, 1 and 2 hold the device, control board and power board.
            return (string)panel.Controls.OfType<DataGridView>().Single().Rows[row].Cells["ColumnSerialNumber"].Value;
        }

        private static SystemDeviceBrick SystemDevice(Kernel kernel)
        {
            return kernel.ElementsProvider.GetElement<SystemDeviceBrick>("ATV31#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice");
        }

        private static string ExtraData(Kernel kernel, string path)
        {
            // Drops the element path up to the first '|', as GetParameterPort does, and reads the
            // key in the extra-data port. An absent attribute reads as "", so the null case
            // compares equal to empty strings.
            return SystemDevice(kernel).ExtraDataParametersManager.GetAttribute(path.Substring(path.IndexOf('|') + 1))?.AsString() ?? string.Empty;
        }

        private static IList<string> FunctionCalls(Kernel kernel)
        {
            // The list grows through the whole test, so tests read it by position: [0] is expected
            // to be the oscilloscope state call.
            return SystemDevice(kernel).functionManager.Calls;
        }
        #endregion

        /// <summary>
        /// No kernel is set here, so these values are the ones the panel shows before it is joined
        /// to a device.
        /// </summary>
        [Fact]
        public void NewPanelShowsTheBoardRowsCaptionsAndSoftwareRelease()
        {
            using (TopologyPanel panel = new TopologyPanel())
            {
                Assert.Equal(4, panel.StructureRowsCount);
                Assert.Equal(new[] { "Device", "Control board", "Power board", "Option board" }, Enumerable.Range(0, 4).Select(row => panel.GetStructureRowCells(row)[0]));
                Assert.Equal(new[] { "Card", "Reference", "Version", "Vendor name" }, panel.StructureColumnHeaders);
                Assert.Equal(new[] { "Configurations", "Software release", "Characteristics", "Reference", "Zone", "Supply voltage", "Nominal power", "Structure" },
                    new[] { panel.ConfigurationsLabel, panel.SoftwareRelease, panel.CharacteristicsLabel, panel.ReferenceLabel, panel.ZoneLabel, panel.SupplyVoltageLabel, panel.NominalPowerLabel, panel.StructureLabel });
                // The software release shown is the version of the panel's own assembly.
                Assert.Equal(typeof(TopologyPanel).Assembly.GetName().Version.ToString(), panel.SoftwareReleaseValue);
            }
        }

        /// <summary>
        /// Only the firmware to display changes between cases. V5.1IE52 gives the plain Reference,
        /// V5.1IE56 gives Reference_51IE54, and V5.2IE55 gives Reference_52IE55.
        /// </summary>
        [Theory]
        [InlineData("V5.1IE52", "DriveAtv312_Reference")]
        [InlineData("V5.1IE56", "DriveAtv312_Reference_51IE54")]
        [InlineData("V5.2IE55", "DriveAtv312_Reference_52IE55")]
        public void LinkedAtv312ShowsTheReferenceOfItsFirmwareFamilyAndEachBoard(string firmware, string reference)
        {
            Kernel kernel = CreateKernel(UserLevel.Expert);
            kernel.SetAttributeValue(Temp("DriveAtv312", "FirmWareVersionToDisplay"), firmware);
            using (TopologyPanel panel = Open(kernel))
            {
                Assert.Equal(reference, panel.ReferenceLabelValue);
                Assert.Equal(new[] { "Device", reference, firmware, "DriveAtv312_Vendor Name" }, panel.GetStructureRowCells(0));
                // The control board row is expected to have an empty reference but the "CTL"
                // version. The option board row below it has a name and no version.
                Assert.Equal(new[] { "Control board", "", "CTL", "DriveAtv312_Vendor Name" }, panel.GetStructureRowCells(1));
                Assert.Equal(new[] { "Power board", "DriveAtv312_Internal Card 2 Info.Reference", "POW", "DriveAtv312_Vendor Name" }, panel.GetStructureRowCells(2));
                Assert.Equal(new[] { "Option board", "Atv312OB_Name", "", "DriveAtv312_Vendor Name" }, panel.GetStructureRowCells(3));
                Assert.Equal(new[] { "DriveAtv312_Product Serial Number", "DriveAtv312_Internal Card 1 Info.SerialNumber", "DriveAtv312_Internal Card 2 Info.SerialNumber" },
                    Enumerable.Range(0, 3).Select(row => SerialNumber(panel, row)));
                Assert.Equal("DriveAtv312_Voltage", panel.SupplyVoltageValue);
                Assert.Equal("DriveAtv312_Power", panel.NominalPowerValue);
            }
        }

        [Fact]
        public void Atv312OfAnotherFirmwareFamilyLinksNoReference()
        {
            Kernel kernel = CreateKernel(UserLevel.Expert);
            // A firmware outside the families in the previous test leaves the reference empty,
            // while the version is still shown as given.
            kernel.SetAttributeValue(Temp("DriveAtv312", "FirmWareVersionToDisplay"), "V6.1IE01");
            using (TopologyPanel panel = Open(kernel))
            {
                Assert.Equal("", panel.ReferenceLabelValue);
                Assert.Equal(new[] { "Device", "", "V6.1IE01", "DriveAtv312_Vendor Name" }, panel.GetStructureRowCells(0));
            }
        }

        [Theory]
        [InlineData(ATV31_CURRENT)]
        [InlineData(ATV31_NEW)]
        public void LinkedAtv31ShowsThreeRowsItsReferenceAndZone(string deviceModuleToLoad)
        {
            Kernel kernel = CreateKernel(UserLevel.Expert);
            // The ATV312 is unloaded first so that only the ATV31 is loaded. Either its Current or
            // its New path is expected to be enough for the ATV31 layout, which has three rows.
            kernel.SetAttributeValue(ATV312_CURRENT, "{}");
            kernel.SetAttributeValue(deviceModuleToLoad, "{DriveAtv31}");
            using (TopologyPanel panel = Open(kernel))
            {
                Assert.Equal(3, panel.StructureRowsCount);
                Assert.Equal("DriveAtv31_Reference", panel.ReferenceLabelValue);
                Assert.Equal(new[] { "Device", "DriveAtv31_Reference", "V5.1IE54", "DriveAtv31_Vendor Name" }, panel.GetStructureRowCells(0));
                Assert.Equal("DriveAtv31_Area", panel.ZoneLabelValue);
                Assert.Contains("DeviceView.TabsPanel.EnableTab(DEV#DriveAtv31, OperateTab, True)", kernel.ServicesManager.Calls);
            }
        }

        /// <summary>
        /// Columns: firmware to display, extra-data value, then the expected firmware, control and
        /// power versions. With "" and "", the firmware falls back to V5.1IE50, the drive's
        /// Version. A non-empty extra value such as V5.2IE55 is kept for all three. With null, all
        /// three stay empty.
        /// </summary>
        [Theory]
        [InlineData("V5.1IE54", "", "V5.1IE54", "CTL", "POW")]
        [InlineData("", "", "V5.1IE50", "CTL", "POW")]
        [InlineData("V5.1IE54", "V5.2IE55", "V5.2IE55", "V5.2IE55", "V5.2IE55")]
        [InlineData("V5.1IE54", null, "", "", "")]
        public void EmptyVersionsToDisplayAreFilledFromTheDrive(string firmwareToDisplay, string extraData, string firmware, string controlBoard, string powerBoard)
        {
            Kernel kernel = CreateKernel(UserLevel.Expert, extraData);
            kernel.SetAttributeValue(Temp("DriveAtv312", "FirmWareVersionToDisplay"), firmwareToDisplay);
            using (TopologyPanel panel = Open(kernel))
            {
                // The same three values are expected both in the extra-data model and in the
                // version column of rows 0 to 2.
                Assert.Equal(new[] { firmware, controlBoard, powerBoard }, new[] { ExtraData(kernel, FIRMWARE_EXTRA), ExtraData(kernel, CTL_EXTRA), ExtraData(kernel, POW_EXTRA) });
                Assert.Equal(new[] { firmware, controlBoard, powerBoard }, Enumerable.Range(0, 3).Select(row => panel.GetStructureRowCells(row)[2]));
            }
        }

        [Fact]
        public void ChangedAttributesShowAndAChangedDriveRelinksThePanel()
        {
            Kernel kernel = CreateKernel(UserLevel.Expert);
            using (TopologyPanel panel = Open(kernel))
            {
                // These changes are made after Open and are expected to show without building the
                // layout again.
                kernel.SetAttributeValue(Identification("DriveAtv312", "Product Serial Number"), "SN-2");
                kernel.SetAttributeValue(Identification("DriveAtv312", "Power"), "2.2 kW");
                Assert.Equal("SN-2", SerialNumber(panel, 0));
                Assert.Equal("2.2 kW", panel.NominalPowerValue);

                // Loading the ATV31 while the ATV312 path still says "{DriveAtv312}" is expected
                // to switch the panel to the ATV31. Clearing it again is expected to bring back
                // the ATV312 with four rows and the 51IE54 reference.
                kernel.SetAttributeValue(ATV31_CURRENT, "{DriveAtv31}");
                Assert.Equal(3, panel.StructureRowsCount);
                Assert.Equal("DriveAtv31_Reference", panel.ReferenceLabelValue);
                Assert.Equal("DriveAtv31_Product Serial Number", SerialNumber(panel, 0));

                kernel.SetAttributeValue(ATV31_CURRENT, "{}");
                Assert.Equal(4, panel.StructureRowsCount);
                Assert.Equal(new[] { "Option board", "Atv312OB_Name", "", "DriveAtv312_Vendor Name" }, panel.GetStructureRowCells(3));
                Assert.Equal("DriveAtv312_Reference_51IE54", panel.ReferenceLabelValue);
            }
        }

        /// <summary>
        /// Standard mode is "YES" in the Current attribute, or in New when Current is empty. It is
        /// expected to give ShowTab(..., False) and Oscilloscope hidden "true". Exactly one ShowTab
        /// call is expected.
        /// </summary>
        [Theory]
        [InlineData("YES", "", "False", "true")]
        [InlineData("NO", "", "True", "false")]
        [InlineData("", "YES", "False", "true")]
        public void StandardModeHidesTheOscilloscope(string currentMode, string newMode, string scopeShown, string oscilloscopeHidden)
        {
            Kernel kernel = CreateKernel(UserLevel.Expert);
            kernel.SetAttributeValue(StandardMode("Current", "DriveAtv312"), currentMode);
            kernel.SetAttributeValue(StandardMode("New", "DriveAtv312"), newMode);
            using (Open(kernel))
            {
                Assert.Equal(new[] { "DeviceView.TabsPanel.ShowTab(System, ScopeTabPage, " + scopeShown + ")" }, kernel.ServicesManager.Calls.Where(call => call.Contains("ShowTab")));
                Assert.Equal("ChangeFunctionState(SystemFunctions, Oscilloscope, Status.hidden, " + oscilloscopeHidden + ")", FunctionCalls(kernel)[0]);
            }
        }

        /// <summary>
        /// At Basic level in non-standard mode, all six tabs are disabled and the functions are
        /// disabled. At Basic level in standard mode, only OperateTab is disabled and no function
        /// call follows. At Expert level, all six tabs and the functions are enabled.
        /// </summary>
        [Theory]
        [InlineData(UserLevel.Basic, "NO", "False", new[] { "System, TopologyTabPage", "DEV#DriveAtv312, ParametersListTabPage", "DEV#DriveAtv312, FaultTabPage", "DEV#DriveAtv312, MonitoringTabPage", "System, ScopeTabPage", "DEV#DriveAtv312, OperateTab" }, "DisableFunctions")]
        [InlineData(UserLevel.Basic, "YES", "False", new[] { "DEV#DriveAtv312, OperateTab" }, null)]
        [InlineData(UserLevel.Expert, "NO", "True", new[] { "System, TopologyTabPage", "DEV#DriveAtv312, ParametersListTabPage", "DEV#DriveAtv312, FaultTabPage", "DEV#DriveAtv312, MonitoringTabPage", "System, ScopeTabPage", "DEV#DriveAtv312, OperateTab" }, "EnableFunctions")]
        public void UserLevelEnablesOrDisablesTheTabsAndFunctions(UserLevel userLevel, string standardMode, string enabled, string[] tabs, string functions)
        {
            Kernel kernel = CreateKernel(userLevel);
            kernel.SetAttributeValue(StandardMode("Current", "DriveAtv312"), standardMode);
            using (Open(kernel))
            {
                Assert.Equal(tabs.Select(tab => "DeviceView.TabsPanel.EnableTab(" + tab + ", " + enabled + ")"), kernel.ServicesManager.Calls.Where(call => call.Contains("EnableTab")));
                // Skip(1) passes over the ChangeFunctionState call that
                // StandardModeHidesTheOscilloscope expects first.
                Assert.Equal(functions == null ? new string[0] : new[] { functions + "(ATV31FactorySettings, ATV31Protection, Oscilloscope)" }, FunctionCalls(kernel).Skip(1));
            }
        }

        [Fact]
        public void UnloadedPanelNoLongerFollowsTheDevice()
        {
            Kernel kernel = CreateKernel(UserLevel.Expert);
            using (TopologyPanel panel = Open(kernel))
            {
                // After Unload, none of the following changes is expected to reach the panel: the
                // serial number, the power and the four-row ATV312 layout keep their first values.
                panel.Unload();
                kernel.SetAttributeValue(Identification("DriveAtv312", "Product Serial Number"), "SN-2");
                kernel.SetAttributeValue(Identification("DriveAtv312", "Power"), "2.2 kW");
                kernel.SetAttributeValue(ATV31_CURRENT, "{DriveAtv31}");

                Assert.Equal("DriveAtv312_Product Serial Number", SerialNumber(panel, 0));
                Assert.Equal("DriveAtv312_Power", panel.NominalPowerValue);
                Assert.Equal(4, panel.StructureRowsCount);
            }
        }
    }
}
