/*
 * Shows identification and characteristics of the drive selected in the topology, in a read-only
 * grid and a set of labels, and shows or hides the scope tab and enables or disables tabs and
 * functions according to standard mode and user level. SetKernel registers panel-level links on
 * two module-to-load attributes. When a link notification carries a bool, the layout is unlinked
 * and relinked: LinkLayout chooses DriveAtv31 or DriveAtv312 into m_Drive, resizes the grid to
 * three or four rows, fills empty firmware display values and binds each cell and label to a
 * parameter path formatted with m_Drive. Linked values then arrive through
 * NotificationLinkedDataHasChanged. Unload removes the layout links first and the panel links
 * second.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GUILibraryInterfaces.FunctionalPanel;
using KernelInterfaces;
using KernelInterfaces.Architecture;
using ParametersManager.Architecture;
using System.Drawing;

using ATV31InformationTopologyPanel.Properties;

namespace ATV31InformationTopologyPanel
{
    public partial class ATV31InformationTopologyPanel : FunctionalPanel
    {
        #region Variables
        /// <summary>
        /// Serves two purposes: it is the element path used to fetch the ParametersManagerBrick,
        /// and it is the prefix that LinkPanel joins with "|" to the module-to-load attribute
        /// paths.
        /// </summary>
        private const string TOPOLOGY_PROVIDER_PATH = "ATV31#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel";

        // We must link on a topology brick element to be able to be informed when we change the topology
        private const string SYSTEM_DEVICE_PATH = "ATV31#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";

        /// <summary>
        /// Ends with "|" so that an attribute path can be appended directly; for example, appending
        /// CTL_FIRMWARE_VER_TO_DISPLAY gives
        /// "...CD.ExtraData.ParameterModel|MDL#Environment|CFG#FirmwareVersionCTLBoard|...|ATB#value".
        /// </summary>
        private const string EXTRA_DATA_PARAM_MODEL_PATH = "ATV31#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel|";
        /// <summary>
        /// These three attributes are read from system.ExtraDataParametersManager, and the column-3
        /// grid cells of rows 0 to 2 are bound to them through EXTRA_DATA_PARAM_MODEL_PATH.
        /// </summary>
        private const string FIRMWARE_VERSION_TO_BE_DISPLAY_ATB = "MDL#Environment|CFG#FirmwareVersionTobeDisplay|PRM#Firmware_Version_Tobe_Display|ATB#value";
        private const string CTL_FIRMWARE_VER_TO_DISPLAY = "MDL#Environment|CFG#FirmwareVersionCTLBoard|PRM#Firmware_Version_CTL_Board|ATB#value";
        private const string POW_BOARD_FIRMWARE_VER_TO_DISPLAY = "MDL#Environment|CFG#FirmwareVersionPowerBoard|PRM#Firmware_Version_Pow_Board|ATB#value";

        /// <summary>
        /// The drive is chosen from two of these attributes: if the current ATV31 attribute is not
        /// exactly "{}", the drive is DriveAtv31; otherwise it is DriveAtv31 when the System_New
        /// attribute is not "{}" and DriveAtv312 when it is. ATV312_DEVICE_MODULE_TO_LOAD is used
        /// only for the panel link.
        /// </summary>
        private const string ATV31_DEVICE_MODULE_TO_LOAD = "MDL#Topology|CFG#System_Current|CFG#DriveAtv31_Current|ATB#DeviceModuleToLoad";
        private const string ATV312_DEVICE_MODULE_TO_LOAD = "MDL#Topology|CFG#System_Current|CFG#DriveAtv312_Current|ATB#DeviceModuleToLoad";
        private const string ATV31_STANDARD_DEVICE_MODULE_TO_LOAD = "MDL#Topology|CFG#System_New|CFG#DriveAtv31_New|ATB#DeviceModuleToLoad";

        /// <summary>
        /// The {0} placeholders in these paths are filled with m_Drive; for example, with
        /// "DriveAtv31" the reference path ends in
        /// "CFG#DriveAtv31_Current|PRM#DriveAtv31_Identification|ATB#DriveAtv31_Reference".
        /// </summary>
        private const string PATH_CURRENT_DRIVE_IDENTIFICATION = "ATV31#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#{0}_Current|PRM#{0}_Identification|";

        // Paths for DataGridView Device Rows
        private const string REFERENCE_SELECTED_ITEM_PATH = "ATV31#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#{0}_Current|PRM#{0}_Identification|ATB#{0}_Reference";
        /// <summary>
        /// For DriveAtv312, the firmware display value picks which reference attribute the device
        /// row binds to: the plain one, the _51IE54 one or the _52IE55 one.
        /// </summary>
        private const string REFERENCE_52IE55_SELECTED_ITEM_PATH = "ATV31#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#{0}_Current|PRM#{0}_Identification|ATB#{0}_Reference_52IE55";
        private const string REFERENCE_51IE54_SELECTED_ITEM_PATH = "ATV31#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#{0}_Current|PRM#{0}_Identification|ATB#{0}_Reference_51IE54";
        private const string FIRMWARE_VERSION_SELECTED_ITEM_PATH = "ATV31#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#{0}_Current|PRM#{0}_Identification|ATB#{0}_Version";
        /// <summary>
        /// These System_Temp paths are relative to system.parametersManager and are used only as
        /// fallback sources when the extra-data display attributes are empty; the first pair serves
        /// the device row and the next two pairs serve the control and power board rows.
        /// </summary>
        private const string ATV_312_FIRMWARE_VERSION = "MDL#Topology|CFG#System_Temp|CFG#DriveAtv312_Temp|PRM#DriveAtv312_Identification|ATB#DriveAtv312_FirmWareVersionToDisplay";
        private const string ATV_31_FIRMWARE_VERSION = "MDL#Topology|CFG#System_Temp|CFG#DriveAtv31_Temp|PRM#DriveAtv31_Identification|ATB#DriveAtv31_FirmWareVersionToDisplay";
        private const string ATV_312_CTL_FIRMWARE_VERSION = "MDL#Topology|CFG#System_Temp|CFG#DriveAtv312_Temp|PRM#DriveAtv312_Identification|ATB#DriveAtv312_Internal Card 1 Info.Version_Display";
        private const string ATV_31_CTL_FIRMWARE_VERSION = "MDL#Topology|CFG#System_Temp|CFG#DriveAtv31_Temp|PRM#DriveAtv31_Identification|ATB#DriveAtv31_Internal Card 1 Info.Version_Display";
        private const string ATV_312_POW_FIRMWARE_VERSION = "MDL#Topology|CFG#System_Temp|CFG#DriveAtv312_Temp|PRM#DriveAtv312_Identification|ATB#DriveAtv312_Internal Card 2 Info.Version_Display";
        private const string ATV_31_POW_FIRMWARE_VERSION = "MDL#Topology|CFG#System_Temp|CFG#DriveAtv31_Temp|PRM#DriveAtv31_Identification|ATB#DriveAtv31_Internal Card 2 Info.Version_Display";
        /// <summary>
        /// Second-level fallback for the device firmware value, used when the matching
        /// ...FirmWareVersionToDisplay attribute exists but reads as an empty string.
        /// </summary>
        private const string FIRMWARE_VER_SEL_ITEM_PATH = "MDL#Topology|CFG#System_Temp|CFG#DriveAtv312_Temp|PRM#DriveAtv312_Identification|ATB#DriveAtv312_Version";
        private const string FIRMWARE_VER_SEL_ITEM_PATH_31 = "MDL#Topology|CFG#System_Temp|CFG#DriveAtv31_Temp|PRM#DriveAtv31_Identification|ATB#DriveAtv31_Version";
        private const string FIRMWARE_AREA_SELECTED_ITEM_PATH = "ATV31#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#{0}_Current|PRM#{0}_Identification|ATB#{0}_Area";
        private const string FIRMWARE_HARDWARETYPE_SELECTED_ITEM_PATH = "ATV31#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#{0}_Current|PRM#{0}_Identification|ATB#{0}_HardwareType";
        private const string SERIALNUMBER_SELECTED_ITEM_PATH = "ATV31#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#{0}_Current|PRM#{0}_Identification|ATB#{0}_Product Serial Number";
        private const string VENDORNAME_SELECTED_ITEM_PATH = "ATV31#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#{0}_Current|PRM#{0}_Identification|ATB#{0}_Vendor Name";

        /// <summary>
        /// The control-board paths point at the "Internal Card 1 Info" attributes; the vendor-name
        /// path is the same as the device row's.
        /// </summary>
        private const string CTRL_FIRMWARE_VERSION_SELECTED_ITEM_PATH = "ATV31#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#{0}_Current|PRM#{0}_Identification|ATB#{0}_Internal Card 1 Info.Version";
        private const string CTRL_SERIALNUMBER_SELECTED_ITEM_PATH = "ATV31#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#{0}_Current|PRM#{0}_Identification|ATB#{0}_Internal Card 1 Info.SerialNumber";
        private const string CTRL_VENDORNAME_SELECTED_ITEM_PATH = "ATV31#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#{0}_Current|PRM#{0}_Identification|ATB#{0}_Vendor Name";

        /// <summary>
        /// The paths named with IHM point at the "Internal Card 2 Info" attributes and fill the
        /// power board row (row 2).
        /// </summary>
        private const string IHM_REFERENCE_VERSION_SELECTED_ITEM_PATH = "ATV31#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#{0}_Current|PRM#{0}_Identification|ATB#{0}_Internal Card 2 Info.Reference";
        private const string IHM_FIRMWARE_VERSION_SELECTED_ITEM_PATH = "ATV31#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#{0}_Current|PRM#{0}_Identification|ATB#{0}_Internal Card 2 Info.Version";
        private const string IHM_SERIALNUMBER_SELECTED_ITEM_PATH = "ATV31#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#{0}_Current|PRM#{0}_Identification|ATB#{0}_Internal Card 2 Info.SerialNumber";
        private const string IHM_VENDORNAME_SELECTED_ITEM_PATH = "ATV31#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#{0}_Current|PRM#{0}_Identification|ATB#{0}_Vendor Name";

        /// <summary>
        /// Unlike the other item paths, this one has no placeholder and always points at the
        /// Atv312OB entry under System_Temp; it is bound only when m_Drive is DriveAtv312.
        /// </summary>
        private const string OPT_REFERENCE_SELECTED_ITEM_PATH = "ATV31#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#System_Temp|CFG#DriveAtv312_Temp|CFG#Atv312OB_Temp|PRM#Atv312OB_Identification|ATB#Atv312OB_Name";
        private const string OPT_VENDORNAME_SELECTED_ITEM_PATH = "ATV31#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#{0}_Current|PRM#{0}_Identification|ATB#{0}_Vendor Name";

        /// <summary>
        /// Bound to labelSupplyVoltageValue and labelNominalPowerValue in the Characteristics
        /// section.
        /// </summary>
        private const string SUPPLY_SELECTED_ITEM_VOLTAGE_PATH ="ATV31#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#{0}_Current|PRM#{0}_Identification|ATB#{0}_Voltage";
        private const string NOMINAL_POWER_SELECTED_ITEM_PATH = "ATV31#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel|MDL#Topology|CFG#{0}_Current|PRM#{0}_Identification|ATB#{0}_Power";

        // link panel management
        private bool m_LinkToAtv31 = false;
        /// <summary>
        /// Both flags serve only as link keys in LinkPanel and UnlinkPanel. A notification whose
        /// objectId is a bool causes a full relink in NotificationLinkedDataHasChanged.
        /// </summary>
        private bool m_LinkToAtv312 = false;

        /// <summary>
        /// The same strings name configurations and attributes through the "{0}" path formats and
        /// "DEV#" tab targets, so they must match the parameter model exactly.
        /// </summary>
        private const string DRIVE_ATV31 = "DriveAtv31";
        private const string DRIVE_ATV312 = "DriveAtv312";

        /// <summary>
        /// Starts as DriveAtv312, which matches the four rows the constructor creates. It is
        /// reassigned whenever the drive is chosen.
        /// </summary>
        private string m_Drive = DRIVE_ATV312;

        /// <summary>
        /// systemBrick and systemDevice are fetched lazily and then cached for the life of the
        /// panel.
        /// </summary>
        private ParametersManagerBrick systemBrick;
        private DD.SysDev.Architecture.SystemDeviceBrick systemDevice;
        /// <summary>
        /// Filled only inside RemoveOscilloscopeFromStandardMode's null-brick branch and passed on
        /// to CheckAndUpdateAsPerTheUserLevel.
        /// </summary>
        private DD.SysDev.Architecture.DeviceBrick deviceBrick;
        #endregion

        #region Constructors
        public ATV31InformationTopologyPanel()
        {
            // The designer controls must exist before RefreshDataGridView touches the grid's rows.
            InitializeComponent();

            // Four rows (device, control board, power board, option board) give the grid its shape
            // before any kernel or drive selection is known.
            RefreshDataGridView(4);

            // Version number
            labelSoftWareValue.Text = GetType().Assembly.GetName().Version.ToString();
        }
        #endregion

        #region Panel Management

        public override void SetKernel(ArchitectureLayer.Architecture.IKernel kernel)
        {
            // LinkPanel runs after the base call, so the panel-level links are registered once the
            // kernel has been passed in.
            base.SetKernel(kernel);
            LinkPanel();
        }

        /// <summary>
        /// Build the panel layout, with context handling
        /// </summary>
        /// <param name="context">Context used to build the layout</param>
        public override void BuildLayout(string context)
        {
            // Both lookups come before RemoveOscilloscopeFromStandardMode, which dereferences
            // systemBrick and systemDevice.functionManager.
            if (systemBrick == null)
            {
                systemBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(TOPOLOGY_PROVIDER_PATH);
            }

            if (systemDevice == null)
            {
                systemDevice = (DD.SysDev.Architecture.SystemDeviceBrick)kernel.ElementsProvider.GetElement(SYSTEM_DEVICE_PATH);
            }

            // Standard-mode rules are applied before the base builds the layout.
            RemoveOscilloscopeFromStandardMode();

            // Build the panel layout
            base.BuildLayout(context);
        }

        /// <summary>
        /// This Function will invoke for removing Oscilloscope from StandardMode in Topology Panel(configuration == ExpertMode) and Depolyment Panel only standard mode
        /// </summary>
       private void RemoveOscilloscopeFromStandardMode()
        {
            // When the brick is still missing, it is fetched here and the device brick is chosen
            // from the system device's sub-devices; if several are DeviceBricks, the last one
            // enumerated is kept.
            if (systemBrick == null)
            {
                systemBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(TOPOLOGY_PROVIDER_PATH);
                foreach (DD.SysDev.Architecture.IDeviceBrick item in systemDevice.SubDevices.Values)
                {
                    DD.SysDev.Architecture.DeviceBrick devicebrick = item as DD.SysDev.Architecture.DeviceBrick;
                    if (devicebrick != null)
                    {
                        deviceBrick = devicebrick;
                    }
                }  //gettting deviceBrick to set hide status.
            }

            // Same drive selection as in LinkLayout: a non-"{}" current ATV31 value gives
            // DriveAtv31; otherwise the System_New ATV31 value decides between DriveAtv31 and
            // DriveAtv312.
            if (systemBrick.parameterManagerPort.GetAttribute(ATV31_DEVICE_MODULE_TO_LOAD).AsString() == "{}")
            {
                if (systemBrick.parameterManagerPort.GetAttribute(ATV31_STANDARD_DEVICE_MODULE_TO_LOAD).AsString() != "{}")
                {
                    m_Drive = DRIVE_ATV31;
                }
                else
                {
                    m_Drive = DRIVE_ATV312;
                }
            }
            else
            {
                m_Drive = DRIVE_ATV31;
            }

            // Reads the _IsStandardMode attribute from both the System_Current and the System_New
            // configurations of the chosen drive; for example, with DriveAtv31 the current one is
            // Topology/System_Current/DriveAtv31_Current/DriveAtv31_Identification/DriveAtv31_IsStandardMode.
            ParametersManager.Valorizations.Attributes.IAttribute isStandardModeAttr = systemBrick.GetModel("Topology").GetConfiguration("System_Current").GetSubConfiguration(m_Drive + "_Current").GetParameter(m_Drive+"_Identification").GetAttribute(m_Drive+"_IsStandardMode");
            ParametersManager.Valorizations.Attributes.IAttribute isStandardModeNewAttr = systemBrick.GetModel("Topology").GetConfiguration("System_New").GetSubConfiguration(m_Drive + "_New").GetParameter(m_Drive + "_Identification").GetAttribute(m_Drive + "_IsStandardMode");

            // Current DataStructure
            if (isStandardModeAttr != null && !string.IsNullOrEmpty(isStandardModeAttr.AsString()))
            {
                // The comparison ignores case. YES hides the scope tab and marks the Oscilloscope
                // function hidden, and NO shows the tab and clears the flag. Any other non-empty
                // value changes neither, but still goes on to the user-level check.
                if (isStandardModeAttr.AsString().Equals("YES", StringComparison.OrdinalIgnoreCase))
                {
                    kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ShowTab", new object[] { "System", "ScopeTabPage", false });
                    systemDevice.functionManager.ChangeFunctionState("SystemFunctions", "Oscilloscope", "Status.hidden", "true");
                }
                else if (isStandardModeAttr.AsString().Equals("NO", StringComparison.OrdinalIgnoreCase))
                {
                    kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ShowTab", new object[] { "System", "ScopeTabPage", true });
                    systemDevice.functionManager.ChangeFunctionState("SystemFunctions", "Oscilloscope", "Status.hidden", "false");
                }
                // We Have to Check Whether User Level if anything changing
                CheckAndUpdateAsPerTheUserLevel(deviceBrick, isStandardModeAttr);
            }
            else if (isStandardModeNewAttr != null && !string.IsNullOrEmpty(isStandardModeNewAttr.AsString()))
            {
                if (isStandardModeNewAttr.AsString().Equals("YES", StringComparison.OrdinalIgnoreCase))
                {
                    kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ShowTab", new object[] { "System", "ScopeTabPage", false });
                    systemDevice.functionManager.ChangeFunctionState("SystemFunctions", "Oscilloscope", "Status.hidden", "true");
                }
                else if (isStandardModeNewAttr.AsString().Equals("NO", StringComparison.OrdinalIgnoreCase))
                {
                    kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ShowTab", new object[] { "System", "ScopeTabPage", true });
                    systemDevice.functionManager.ChangeFunctionState("SystemFunctions", "Oscilloscope", "Status.hidden", "false");
                }
                // We Have to Check Whether User Level if anything changing
                CheckAndUpdateAsPerTheUserLevel(deviceBrick, isStandardModeNewAttr);
            }
        }

        /// <summary>
        /// This Function Used to check And Update StandardMode Tabs and Operatetab as per user leve
        /// </summary>
        private void CheckAndUpdateAsPerTheUserLevel(DD.SysDev.Architecture.DeviceBrick deviceBrick, ParametersManager.Valorizations.Attributes.IAttribute isStandardModeAttr)
        {
            // Check User level if anything changing
            bool isStandardMode = isStandardModeAttr.AsString().Equals("YES", StringComparison.OrdinalIgnoreCase);
            // At Basic level, every tab named here is disabled when the drive is not in standard
            // mode and the operate tab is always disabled. Any other level enables the same set.
            // For example, at Basic level with "no", isStandardMode is false, so five tabs, the
            // operate tab and three functions are disabled.
            if (kernel.UserLevel == UserLevel.Basic)
            {
                // Only a value equal to "YES", ignoring case, counts as standard mode. Any other
                // string, including "NO" or an unexpected value, takes the non-standard branch.
                if (!isStandardMode)
                {
                    // Disable all the tabs.
                    kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", new object[] { "System", "TopologyTabPage", false });
                    // Device-level tabs are addressed as "DEV#" plus the drive name, e.g.
                    // "DEV#DriveAtv312", while system tabs use "System".
                    kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", new object[] { "DEV#" + m_Drive, "ParametersListTabPage", false });
                    kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", new object[] { "DEV#" + m_Drive, "FaultTabPage", false });
                    kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", new object[] { "DEV#" + m_Drive, "MonitoringTabPage", false });
                    kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", new object[] { "System", "ScopeTabPage", false });
                }
                // Disable operate tab always in basic level irrespective of mode.
                kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", new object[] { "DEV#" + m_Drive, "OperateTab", false });

                // The three named functions are disabled only outside standard mode, matching the
                // tab rule above.
                if (!isStandardMode)
                {
                    systemDevice.functionManager.DisableFunctions(new string[] { "ATV31FactorySettings", "ATV31Protection", "Oscilloscope" });
                }
            }
            else
            {
                // Non-Basic levels mirror the Basic branch with true and EnableFunctions, so
                // switching level or mode restores what the Basic branch turned off.
                if (!isStandardMode)
                {
                    kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", new object[] { "System", "TopologyTabPage", true });
                    kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", new object[] { "DEV#" + m_Drive, "ParametersListTabPage", true });
                    kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", new object[] { "DEV#" + m_Drive, "FaultTabPage", true });
                    kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", new object[] { "DEV#" + m_Drive, "MonitoringTabPage", true });
                    kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", new object[] { "System", "ScopeTabPage", true });
                }
                // Enable operate tab always in Expert level irrespective of mode.
                kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", new object[] { "DEV#" + m_Drive, "OperateTab", true });

                if (!isStandardMode)
                {
                    systemDevice.functionManager.EnableFunctions(new string[] { "ATV31FactorySettings", "ATV31Protection", "Oscilloscope" });
                }
            }
        }

        /// <summary>
        /// Link Layout
        /// </summary>
        protected void LinkLayout()
        {
            // Uses the cached brick when it exists, otherwise fetches it; unlike
            // RemoveOscilloscopeFromStandardMode, this path does not look up the device brick.
            if (systemBrick == null)
            {
                systemBrick = kernel.ElementsProvider.GetElement<ParametersManagerBrick>(TOPOLOGY_PROVIDER_PATH);
            }

            // Chooses the drive and the row count together: DriveAtv31 gets 3 rows (no option
            // board), and DriveAtv312 gets 4. m_Drive must be set before linking, because every
            // path below is formatted with it.
            if (systemBrick.parameterManagerPort.GetAttribute(ATV31_DEVICE_MODULE_TO_LOAD).AsString() == "{}")
            {
                if (systemBrick.parameterManagerPort.GetAttribute(ATV31_STANDARD_DEVICE_MODULE_TO_LOAD).AsString() != "{}")
                {
                    m_Drive = DRIVE_ATV31;
                    RefreshDataGridView(3);
                }
                else
                {
                    m_Drive = DRIVE_ATV312;
                    RefreshDataGridView(4);
                }
            }
            else
            {
                m_Drive = DRIVE_ATV31;
                RefreshDataGridView(3);
            }

            // Fits the grid height to its rows and header; for example, 4 rows with a template
            // height of 22 and a header height of 23 give 4 × 22 + 23 = 111.
            dataGridViewStructure.Height = (dataGridViewStructure.RowCount * this.dataGridViewStructure.RowTemplate.Height) + dataGridViewStructure.ColumnHeadersHeight;
            // Within this class, LinkLayout is called from the bool branch of
            // NotificationLinkedDataHasChanged, right after UnlinkLayout.
            LinkATV31InformationTopologyInterface(true);
        }

        /// <summary>
        /// Unlink layout
        /// </summary>
        protected void UnlinkLayout()
        {
            // Unlinking relies on m_Drive still naming the drive that was linked, because row 3 is
            // released only for DriveAtv312.
            LinkATV31InformationTopologyInterface(false);
        }

        /// <summary>
        /// Unload the panel
        /// </summary>
        public override void Unload()
        {
            // Unlink all GUI panel components
            UnlinkLayout();

            //Unlink the panel
            UnlinkPanel();

            // Layout links are released before the panel links and before the base unload, so no
            // cell or label link is left after the base tears down.
            base.Unload();
        }
        #endregion

        #region Data structures

        /// <summary>
        /// Refresh the structure grid rows
        /// </summary>
        /// <param name="in_RowCount">number of rows</param>
        private void RefreshDataGridView(int in_RowCount)
        {
            // Setting RowCount adds or removes rows; going from 4 to 3 drops the option board row.
            dataGridViewStructure.RowCount = in_RowCount;

            // Column 0 holds the fixed card names from resources. Rows 0 to 2 always exist because
            // RowCount is only ever set to 3 or 4 in this class.
            dataGridViewStructure.Rows[0].Cells[0].Value = Resources.TOPO_INFORMATION_DEVICE;
            dataGridViewStructure.Rows[1].Cells[0].Value = Resources.TOPO_INFORMATION_CONTROL_BOARD;
            dataGridViewStructure.Rows[2].Cells[0].Value = Resources.TOPO_INFORMATION_POWER_BOARD;
            if (in_RowCount >= 4)
            {
                dataGridViewStructure.Rows[3].Cells[0].Value = Resources.TOPO_INFORMATION_OPTION_BOARD;
            }

            // Rows alternate in colour by index: rows 0 and 2 are White, and rows 1 and 3 are
            // Cornsilk.
            for (Int32 row = 0; row < dataGridViewStructure.Rows.Count; ++row)
            {
                for (int column = 0; column < dataGridViewStructure.Columns.Count; ++column)
                {
                    if (row % 2 == 0)
                    {
                        dataGridViewStructure.Rows[row].Cells[column].Style.BackColor = Color.FromName("White");
                    }
                    else
                    {
                        dataGridViewStructure.Rows[row].Cells[column].Style.BackColor = Color.FromName("Cornsilk");
                    }
                }
            }
        }
        #endregion

        #region Link data
        /// <summary>
        /// Link the GUI
        /// </summary>
        /// <param name="linkState">link state</param>
        private void LinkATV31InformationTopologyInterface(bool linkState)
        {
            if (linkState)
            {
                // These locals capture the display values as they were before any fallback is
                // written, so each "is empty" test below uses the original value.
                string softwareVersion = string.Empty;
                string controlBoardVersion = string.Empty;
                string powerBoardVersion = string.Empty;

                // The system device is looked up with the kernel's DomainId as the first path
                // segment, rather than through the cached systemDevice.
                DD.SysDev.Architecture.SystemDeviceBrick system = kernel.ElementsProvider.GetElement<DD.SysDev.Architecture.SystemDeviceBrick>(kernel.DomainId + "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice");
                ParametersManager.Valorizations.Attributes.IAttribute attrFirmwareVersion = system.ExtraDataParametersManager.GetAttribute(FIRMWARE_VERSION_TO_BE_DISPLAY_ATB);
                ParametersManager.Valorizations.Attributes.IAttribute attrControlBoardVersion = system.ExtraDataParametersManager.GetAttribute(CTL_FIRMWARE_VER_TO_DISPLAY);
                ParametersManager.Valorizations.Attributes.IAttribute attrPowerBoardVersion = system.ExtraDataParametersManager.GetAttribute(POW_BOARD_FIRMWARE_VER_TO_DISPLAY);

                // A missing attribute leaves the local as an empty string. The fill blocks below
                // also require the attribute to be non-null, so nothing is written into a missing
                // attribute.
                if(attrFirmwareVersion != null)
                {
                    softwareVersion = attrFirmwareVersion.AsString();
                }

                if(attrControlBoardVersion != null)
                {
                    controlBoardVersion = attrControlBoardVersion.AsString();
                }

                if(attrPowerBoardVersion != null)
                {
                    powerBoardVersion = attrPowerBoardVersion.AsString();
                }

                // Fills an empty device firmware display value in two steps: first from the
                // drive-specific System_Temp ...FirmWareVersionToDisplay attribute, and, when that
                // reads as empty, from the ..._Version attribute under System_Temp.
                if (softwareVersion == string.Empty && attrFirmwareVersion != null)
                {
                    ParametersManager.Valorizations.Attributes.IAttribute attrFirmwareValue;
                    if (m_Drive == DRIVE_ATV312)
                    {
                        attrFirmwareValue = system.parametersManager.GetAttribute(ATV_312_FIRMWARE_VERSION);
                    }
                    else
                    {
                        attrFirmwareValue = system.parametersManager.GetAttribute(ATV_31_FIRMWARE_VERSION);
                    }

                    if (attrFirmwareValue != null)
                    {
                        if (attrFirmwareValue.AsString() != string.Empty)
                        {
                            // ChangeFrom is given this panel as its first argument together with
                            // the value to write into the extra-data attribute.
                            attrFirmwareVersion.ChangeFrom(this, attrFirmwareValue.AsString());
                        }
                        else
                        {
                            // add value from FIRMWARE_VER_SEL_ITEM_PATH
                            if (m_Drive == DRIVE_ATV312)
                            {
                                attrFirmwareValue = system.parametersManager.GetAttribute(FIRMWARE_VER_SEL_ITEM_PATH);
                            }
                            else
                            {
                                attrFirmwareValue = system.parametersManager.GetAttribute(FIRMWARE_VER_SEL_ITEM_PATH_31);
                            }

                            if (attrFirmwareValue != null)
                            {
                                attrFirmwareVersion.ChangeFrom(this, attrFirmwareValue.AsString());
                            }
                        }
                    }
                }

                // The control board fallback has a single source: the Internal Card 1 display
                // attribute for the current drive. It is copied even if it reads as empty.
                if (controlBoardVersion == string.Empty && attrControlBoardVersion != null)
                {
                    ParametersManager.Valorizations.Attributes.IAttribute attrControlCardVer;
                    if (m_Drive == DRIVE_ATV312)
                    {
                        attrControlCardVer = system.parametersManager.GetAttribute(ATV_312_CTL_FIRMWARE_VERSION);
                    }
                    else
                    {
                        attrControlCardVer = system.parametersManager.GetAttribute(ATV_31_CTL_FIRMWARE_VERSION);
                    }

                    if (attrControlCardVer != null)
                    {
                        attrControlBoardVersion.ChangeFrom(this, attrControlCardVer.AsString());
                    }
                }

                // The power board fallback works the same way, but reads the Internal Card 2
                // display attribute.
                if (powerBoardVersion == string.Empty && attrPowerBoardVersion != null)
                {
                    ParametersManager.Valorizations.Attributes.IAttribute attrPowerCardVer = null;
                    if (m_Drive == DRIVE_ATV312)
                    {
                        attrPowerCardVer = system.parametersManager.GetAttribute(ATV_312_POW_FIRMWARE_VERSION);
                    }
                    else
                    {
                        attrPowerCardVer = system.parametersManager.GetAttribute(ATV_31_POW_FIRMWARE_VERSION);
                    }

                    if (attrPowerCardVer != null)
                    {
                        attrPowerBoardVersion.ChangeFrom(this, attrPowerCardVer.AsString());
                    }
                }
                // Device
                if(m_Drive == DRIVE_ATV312)
                {
                    // These comparisons read the attribute again rather than using the local copy
                    // taken earlier. A firmware value outside the seven listed strings leaves the
                    // device reference cell and labelReferenceValue without a link for
                    // DriveAtv312.
                    if (attrFirmwareVersion?.AsString() == "V5.1IE50" ||
                        attrFirmwareVersion?.AsString() == "V5.1IE52" ||
                        attrFirmwareVersion?.AsString() == "V5.1IE53")
                    {
                        Linker.RegisterLink(dataGridViewStructure.Rows[0].Cells[1], string.Format(REFERENCE_SELECTED_ITEM_PATH, m_Drive));
                        Linker.RegisterLink(labelReferenceValue, string.Format(REFERENCE_SELECTED_ITEM_PATH, m_Drive));
                    }
                    else if (attrFirmwareVersion?.AsString() == "V5.1IE54" ||
                             attrFirmwareVersion?.AsString() == "V5.1IE56" ||
                             attrFirmwareVersion?.AsString() == "V5.1IE57")
                    {
                        Linker.RegisterLink(dataGridViewStructure.Rows[0].Cells[1], string.Format(REFERENCE_51IE54_SELECTED_ITEM_PATH, m_Drive));
                        Linker.RegisterLink(labelReferenceValue, string.Format(REFERENCE_51IE54_SELECTED_ITEM_PATH, m_Drive));
                    }
                    else if (attrFirmwareVersion?.AsString() == "V5.2IE55")
                    {
                        Linker.RegisterLink(dataGridViewStructure.Rows[0].Cells[1], string.Format(REFERENCE_52IE55_SELECTED_ITEM_PATH, m_Drive));
                        Linker.RegisterLink(labelReferenceValue, string.Format(REFERENCE_52IE55_SELECTED_ITEM_PATH, m_Drive));
                    }
                }
                else
                {
                    // For DriveAtv31, the reference always binds to the plain _Reference
                    // attribute, whatever the firmware value.
                    Linker.RegisterLink(dataGridViewStructure.Rows[0].Cells[1], string.Format(REFERENCE_SELECTED_ITEM_PATH, m_Drive));
                    Linker.RegisterLink(labelReferenceValue, string.Format(REFERENCE_SELECTED_ITEM_PATH, m_Drive));
                }

                // Column 3 of rows 0 to 2 binds to the extra-data display attributes rather than
                // to the topology model, so it shows the values the fallbacks above may have
                // filled in.
                Linker.RegisterLink(dataGridViewStructure.Rows[0].Cells[2], string.Format(SERIALNUMBER_SELECTED_ITEM_PATH, m_Drive));
                Linker.RegisterLink(dataGridViewStructure.Rows[0].Cells[3], EXTRA_DATA_PARAM_MODEL_PATH + FIRMWARE_VERSION_TO_BE_DISPLAY_ATB);
                Linker.RegisterLink(dataGridViewStructure.Rows[0].Cells[4], string.Format(VENDORNAME_SELECTED_ITEM_PATH, m_Drive));

                // Control Board
                Linker.RegisterLink(dataGridViewStructure.Rows[1].Cells[2], string.Format(CTRL_SERIALNUMBER_SELECTED_ITEM_PATH, m_Drive));
                // Row 1 column 1 gets no link, so the control board reference cell stays empty
                // unless it is set elsewhere.
                Linker.RegisterLink(dataGridViewStructure.Rows[1].Cells[3], EXTRA_DATA_PARAM_MODEL_PATH + CTL_FIRMWARE_VER_TO_DISPLAY);
                Linker.RegisterLink(dataGridViewStructure.Rows[1].Cells[4], string.Format(CTRL_VENDORNAME_SELECTED_ITEM_PATH, m_Drive));

                // Power Board
                Linker.RegisterLink(dataGridViewStructure.Rows[2].Cells[1], string.Format(IHM_REFERENCE_VERSION_SELECTED_ITEM_PATH, m_Drive));
                Linker.RegisterLink(dataGridViewStructure.Rows[2].Cells[2], string.Format(IHM_SERIALNUMBER_SELECTED_ITEM_PATH, m_Drive));
                Linker.RegisterLink(dataGridViewStructure.Rows[2].Cells[3], EXTRA_DATA_PARAM_MODEL_PATH + POW_BOARD_FIRMWARE_VER_TO_DISPLAY);
                Linker.RegisterLink(dataGridViewStructure.Rows[2].Cells[4], string.Format(IHM_VENDORNAME_SELECTED_ITEM_PATH, m_Drive));

                // Option
                if (m_Drive == DRIVE_ATV312)
                {
                    // Row 3 exists only when RefreshDataGridView was given 4, which LinkLayout
                    // does for DriveAtv312 alone; binding it for DriveAtv31 would index a missing
                    // row.
                    Linker.RegisterLink(dataGridViewStructure.Rows[3].Cells[1], OPT_REFERENCE_SELECTED_ITEM_PATH);
                    Linker.RegisterLink(dataGridViewStructure.Rows[3].Cells[4], string.Format(VENDORNAME_SELECTED_ITEM_PATH, m_Drive));
                    // The zone label pair is hidden for DriveAtv312, but labelZoneValue is still
                    // linked just below.
                    labelZone.Visible = false;
                    labelZoneValue.Visible = false;
                }

                // Zone and hardware type come from the _Area and _HardwareType attributes of the
                // current drive's identification parameter.
                Linker.RegisterLink(labelZoneValue, string.Format(FIRMWARE_AREA_SELECTED_ITEM_PATH, m_Drive));
                Linker.RegisterLink(labelHardwareTypeValue, string.Format(FIRMWARE_HARDWARETYPE_SELECTED_ITEM_PATH, m_Drive));

                // Characteristics 
                Linker.RegisterLink(labelSupplyVoltageValue, string.Format(SUPPLY_SELECTED_ITEM_VOLTAGE_PATH, m_Drive));
                Linker.RegisterLink(labelNominalPowerValue, string.Format(NOMINAL_POWER_SELECTED_ITEM_PATH, m_Drive));
            }
            else
            {
                // Device
                Linker.UnRegisterLink(dataGridViewStructure.Rows[0].Cells[1]);
                // Unregistering mirrors the registration above by cell, so every cell linked in
                // the link branch is released here.
                Linker.UnRegisterLink(dataGridViewStructure.Rows[0].Cells[2]);
                Linker.UnRegisterLink(dataGridViewStructure.Rows[0].Cells[3]);
                Linker.UnRegisterLink(dataGridViewStructure.Rows[0].Cells[4]);

                // Control Board            
                Linker.UnRegisterLink(dataGridViewStructure.Rows[1].Cells[2]);
                Linker.UnRegisterLink(dataGridViewStructure.Rows[1].Cells[3]);
                Linker.UnRegisterLink(dataGridViewStructure.Rows[1].Cells[4]);

                // Power Board
                Linker.UnRegisterLink(dataGridViewStructure.Rows[2].Cells[1]);
                Linker.UnRegisterLink(dataGridViewStructure.Rows[2].Cells[2]);
                Linker.UnRegisterLink(dataGridViewStructure.Rows[2].Cells[3]);
                Linker.UnRegisterLink(dataGridViewStructure.Rows[2].Cells[4]);

                // additional
                if (m_Drive == DRIVE_ATV312)
                {
                    // Row 3 is released only for DriveAtv312, which matches the case in which it
                    // was registered and in which the row exists.
                    Linker.UnRegisterLink(dataGridViewStructure.Rows[3].Cells[1]);
                    Linker.UnRegisterLink(dataGridViewStructure.Rows[3].Cells[4]);
                }

                // Characteristics 
                Linker.UnRegisterLink(labelHardwareTypeValue);
                Linker.UnRegisterLink(labelSupplyVoltageValue);
                Linker.UnRegisterLink(labelNominalPowerValue);
                Linker.UnRegisterLink(labelReferenceValue);
                Linker.UnRegisterLink(labelZoneValue);
            }
        }

        /// <summary>
        /// Notification link data has change.
        /// </summary>
        /// <param name="objectId">Id of the object</param>
        /// <param name="newValue">new value</param>
        public override void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
            // Notifications with a null id or a null value are ignored, so a cell or label keeps
            // its previous text.
            if (objectId != null && newValue != null)
            {
                // DataGridView Cell
                if (objectId is DataGridViewCell && (objectId as DataGridViewCell).RowIndex < dataGridViewStructure.RowCount)
                {
                    (objectId as DataGridViewCell).Value = newValue.ToString();
                } // Label
                else if (objectId is Label)
                {
                    (objectId as Label).Text = newValue.ToString();
                } // Link state
                else if (objectId is bool)
                {
                    // Unlinking must run before LinkLayout, because LinkLayout may change m_Drive
                    // and the row count, which decide which row-3 links are released.
                    UnlinkLayout();
                    LinkLayout();
                }
            }
        }

        /// <summary>
        /// Link panel
        /// </summary>
        private void LinkPanel()
        {
            // The bool fields are registered against the full module-to-load paths, e.g.
            // TOPOLOGY_PROVIDER_PATH + "|" +
            // "MDL#Topology|CFG#System_Current|CFG#DriveAtv31_Current|ATB#DeviceModuleToLoad".
            Linker.RegisterLink(m_LinkToAtv31, TOPOLOGY_PROVIDER_PATH + "|" + ATV31_DEVICE_MODULE_TO_LOAD);
            Linker.RegisterLink(m_LinkToAtv312, TOPOLOGY_PROVIDER_PATH + "|" + ATV312_DEVICE_MODULE_TO_LOAD);
        }

        /// <summary>
        /// Unlink panel
        /// </summary>
        private void UnlinkPanel()
        {
            // Releases the two panel-level links registered in LinkPanel, using the same bool
            // fields as keys.
            Linker.UnRegisterLink(m_LinkToAtv31);
            Linker.UnRegisterLink(m_LinkToAtv312);
        }

        #endregion

        #region Propertys
        /// <summary>
        /// Gets the Reference label.
        /// </summary>
        public string ReferenceLabel
        {
            get
            {
                // Returns the static caption from the designer resources, not the linked value.
                return labelReference.Text;
            }
        }

        /// <summary>
        /// Gets the label reference value.
        /// </summary>
        public string ReferenceLabelValue
        {
            get
            {
                // Returns the text last written by a link notification, or the designer text if
                // none has arrived.
                return labelReferenceValue.Text;
            }
        }

        /// <summary>
        /// Gets the label zone value.
        /// </summary>
        public string ZoneLabelValue
        {
            get
            {
                return labelZoneValue.Text;
            }
        }

        /// <summary>
        /// Gets the zone label.
        /// </summary>
        public string ZoneLabel
        {
            get
            {
                return labelZone.Text;
            }
        }

        /// <summary>
        /// Gets the Characteristics label.
        /// </summary>
        public string CharacteristicsLabel
        {
            get
            {
                return labelCharacteristics.Text;
            }
        }

        /// <summary>
        /// Gets the supply voltage label.
        /// </summary>
        public string SupplyVoltageLabel
        {
            get
            {
                return labelSupplyVoltage.Text;
            }
        }

        /// <summary>
        /// Gets the supply voltage value.
        /// </summary>
        public string SupplyVoltageValue
        {
            get
            {
                return labelSupplyVoltageValue.Text;
            }
        }

        /// <summary>
        /// Gets the label NominalPower.
        /// </summary>
        public string NominalPowerLabel
        {
            get
            {
                return labelNominalPower.Text;
            }
        }

        /// <summary>
        /// Gets the label NominalPowerValue.
        /// </summary>
        public string NominalPowerValue
        {
            get
            {
                return labelNominalPowerValue.Text;
            }
        }

        /// <summary>
        /// Gets the label Structure.
        /// </summary>
        public string StructureLabel
        {
            get
            {
                return labelStructure.Text;
            }
        }

        /// <summary>
        /// DataGridView structure column headers
        /// </summary>
        public IList<string> StructureColumnHeaders
        {
            get
            {
                // Returns four headers in the order card, reference, version, vendor; the
                // serial-number column is not included.
                return new List<string>(new string[] 
                {   
                    dataGridViewStructure.Columns["ColumnCard"].HeaderText,
                    dataGridViewStructure.Columns["ColumnReference"].HeaderText,
                    dataGridViewStructure.Columns["ColumnVersion"].HeaderText,
                    dataGridViewStructure.Columns["ColumnVendorName"].HeaderText,
                });
            }
        }

        /// <summary>
        /// DataGridView structure rows count
        /// </summary>
        public int StructureRowsCount
        {
            get
            {
                // Reflects the current row count: 4 after construction or when DriveAtv312 is
                // linked, and 3 when DriveAtv31 is linked.
                return dataGridViewStructure.Rows.Count;
            }
        }

        /// <summary>
        /// Get a row
        /// </summary>
        /// <param name="row">number of string in DataGridView</param>
        public IList<string> GetStructureRowCells(int row)
        {
            // Cells are looked up by column name in the same four-column order as
            // StructureColumnHeaders, so callers can pair headers and values by index.
            return new List<string>(new string[]
                {
                    GetStructureCellValue(row, "ColumnCard"), 
                    GetStructureCellValue(row, "ColumnReference"),
                    GetStructureCellValue(row, "ColumnVersion"), 
                    GetStructureCellValue(row, "ColumnVendorName"), 
                });
        }

        /// <summary>
        /// Configurations label
        /// </summary>
        public string ConfigurationsLabel
        {
            get
            {
                return labelConfigurations.Text;
            }
        }


        /// <summary>
        /// Gets the firmware value.
        /// </summary>
        public string SoftwareReleaseValue
        {
            get
            {
                // Holds the assembly version that the constructor wrote, in the form produced by
                // Version.ToString().
                return labelSoftWareValue.Text;
            }
        }

        /// <summary>
        /// Gets the firmware version.
        /// </summary>
        public string SoftwareRelease
        {
            get
            {
                return labelSoftwareRelease.Text;
            }
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Get a cell value
        /// </summary>
        /// <param name="row"></param>
        /// <param name="columnName"></param>
        /// <returns></returns>
        private string GetStructureCellValue(int row, string columnName)
        {
            string value = string.Empty;

            // A row index outside 0 to Rows.Count − 1, or a cell whose value is null, gives an
            // empty string instead of throwing; for example, row 3 after the switch to DriveAtv31
            // returns "".
            if (row >= 0 && row < dataGridViewStructure.Rows.Count && dataGridViewStructure.Rows[row].Cells[columnName].Value != null)
            {
                value = dataGridViewStructure.Rows[row].Cells[columnName].Value.ToString();
            }

            return value;
        }

        #endregion
    }

}
