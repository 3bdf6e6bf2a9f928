// Stand-in for the host's framework: the system device and its function list.
using System.Collections.Generic;
using KernelInterfaces.Architecture;
using ParametersManager.Architecture;

namespace DD.SysDev.Architecture
{
    /// <summary>
    /// A device of the system
    /// </summary>
    public interface IDeviceBrick
    {
    }

    /// <summary>
    /// A drive of the system
    /// </summary>
    public class DeviceBrick : IDeviceBrick
    {
    }

    /// <summary>
    /// Functions of the host's function list; the list itself is not rebuilt, each call is recorded
    /// </summary>
    public class FunctionManager : CallRecorder
    {
        public void ChangeFunctionState(string group, string function, string state, string value)
        {
            Record("ChangeFunctionState", new object[] { group, function, state, value });
        }

        public void DisableFunctions(string[] functions)
        {
            Record("DisableFunctions", functions);
        }

        public void EnableFunctions(string[] functions)
        {
            Record("EnableFunctions", functions);
        }
    }

    /// <summary>
    /// The system device, joined to the topology and extra-data models
    /// </summary>
    public class SystemDeviceBrick
    {
        public readonly FunctionManager functionManager = new FunctionManager();
        public readonly ParameterManagerPort parametersManager;

        private readonly Dictionary<string, IDeviceBrick> m_SubDevices = new Dictionary<string, IDeviceBrick>();
        private readonly ParameterManagerPort m_ExtraDataParametersManager;

        public SystemDeviceBrick(ParameterManagerPort topology, ParameterManagerPort extraData)
        {
            parametersManager = topology;
            m_ExtraDataParametersManager = extraData;
        }

        public Dictionary<string, IDeviceBrick> SubDevices
        {
            get
            {
                return m_SubDevices;
            }
        }

        public ParameterManagerPort ExtraDataParametersManager
        {
            get
            {
                return m_ExtraDataParametersManager;
            }
        }
    }
}
