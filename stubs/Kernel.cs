// Stand-in for the host's framework: the kernel of a device domain, its elements and its services.
using System;
using System.Collections.Generic;
using DD.SysDev.Architecture;
using KernelInterfaces;
using KernelInterfaces.Architecture;
using ParametersManager.Architecture;

namespace KernelInterfaces
{
    /// <summary>
    /// Level of the user of the host
    /// </summary>
    public enum UserLevel
    {
        Basic,
        Expert
    }
}

namespace KernelInterfaces.Architecture
{
    /// <summary>
    /// Keeps the calls made to the host, which is not rebuilt here, and prints each one
    /// </summary>
    public class CallRecorder
    {
        private readonly List<string> m_Calls = new List<string>();

        /// <summary>
        /// Calls made so far, one line each
        /// </summary>
        public IList<string> Calls
        {
            get
            {
                return m_Calls;
            }
        }

        protected void Record(string name, IEnumerable<object> args)
        {
            string call = name + "(" + string.Join(", ", args) + ")";
            m_Calls.Add(call);
            Console.WriteLine(call);
        }
    }

    /// <summary>
    /// Services of the host (tabs of the device view)
    /// </summary>
    public class ServicesManager : CallRecorder
    {
        public void ExecuteInternalService(string name, object[] args)
        {
            Record(name, args);
        }
    }

    /// <summary>
    /// Elements of the kernel by path
    /// </summary>
    public class ElementsProvider
    {
        private readonly Dictionary<string, object> m_Elements = new Dictionary<string, object>();

        internal void Add(string path, object element)
        {
            m_Elements.Add(path, element);
        }

        public object GetElement(string path)
        {
            object element;
            return m_Elements.TryGetValue(path, out element) ? element : null;
        }

        public T GetElement<T>(string path)
        {
            return (T)GetElement(path);
        }

        /// <summary>
        /// Port of the parameter model named by "element path|attribute path", null when there is none
        /// </summary>
        /// <param name="path">element path|attribute path</param>
        /// <param name="attributePath">the attribute path within that model</param>
        internal ParameterManagerPort GetParameterPort(string path, out string attributePath)
        {
            int separator = path.IndexOf('|');
            attributePath = path.Substring(separator + 1);
            ParametersManagerBrick brick = separator < 0 ? null : GetElement(path.Substring(0, separator)) as ParametersManagerBrick;
            return brick == null ? null : brick.parameterManagerPort;
        }
    }
}

namespace ArchitectureLayer.Architecture
{
    /// <summary>
    /// Kernel of a device domain
    /// </summary>
    public interface IKernel
    {
        ElementsProvider ElementsProvider { get; }

        ServicesManager ServicesManager { get; }

        UserLevel UserLevel { get; }

        string DomainId { get; }
    }

    /// <summary>
    /// Kernel holding the system device module of a domain: topology model, extra-data model and system device
    /// </summary>
    public class Kernel : IKernel
    {
        #region Variables
        private readonly ElementsProvider m_ElementsProvider = new ElementsProvider();
        private readonly ServicesManager m_ServicesManager = new ServicesManager();
        private readonly UserLevel m_UserLevel;
        private readonly string m_DomainId;
        #endregion

        #region Constructors
        public Kernel(string domainId, UserLevel userLevel)
        {
            m_DomainId = domainId;
            m_UserLevel = userLevel;

            ParametersManagerBrick topology = new ParametersManagerBrick();
            ParametersManagerBrick extraData = new ParametersManagerBrick();
            m_ElementsProvider.Add(domainId + "#SystemDeviceModule#SystemDeviceModule.CD.ParameterModel", topology);
            m_ElementsProvider.Add(domainId + "#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel", extraData);
            m_ElementsProvider.Add(domainId + "#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice", new SystemDeviceBrick(topology.parameterManagerPort, extraData.parameterManagerPort));
        }
        #endregion

        #region Attributes
        /// <summary>
        /// Set the value of an attribute, created when absent
        /// </summary>
        /// <param name="path">element path|attribute path</param>
        /// <param name="value">new value</param>
        public void SetAttributeValue(string path, string value)
        {
            string attributePath;
            ParameterManagerPort port = m_ElementsProvider.GetParameterPort(path, out attributePath);
            if (port == null)
            {
                throw new ArgumentException("No parameter model at " + path);
            }

            port.SetAttributeValue(this, attributePath, value);
        }
        #endregion

        #region Properties
        public ElementsProvider ElementsProvider
        {
            get
            {
                return m_ElementsProvider;
            }
        }

        public ServicesManager ServicesManager
        {
            get
            {
                return m_ServicesManager;
            }
        }

        public UserLevel UserLevel
        {
            get
            {
                return m_UserLevel;
            }
        }

        public string DomainId
        {
            get
            {
                return m_DomainId;
            }
        }
        #endregion
    }
}
