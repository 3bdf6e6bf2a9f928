// Stand-in for the host's framework: the parameter manager, its models and attributes, kept in memory.
using System;
using System.Collections.Generic;
using ParametersManager.Valorizations.Attributes;

namespace ParametersManager.Valorizations.Attributes
{
    /// <summary>
    /// Value of a device attribute
    /// </summary>
    public interface IAttribute
    {
        string AsString();

        void ChangeFrom(object sender, string value);
    }

    /// <summary>
    /// Attribute that tells its observers of each change
    /// </summary>
    public class ParameterAttribute : IAttribute
    {
        private string m_Value = string.Empty;

        /// <summary>
        /// Raised with the changing sender after each change
        /// </summary>
        public event EventHandler Changed;

        public string AsString()
        {
            return m_Value;
        }

        public void ChangeFrom(object sender, string value)
        {
            m_Value = value;
            if (Changed != null)
            {
                Changed(sender, EventArgs.Empty);
            }
        }
    }
}

namespace ParametersManager.Architecture
{
    /// <summary>
    /// Access to the attributes of a parameter model by path ("MDL#..|CFG#..|PRM#..|ATB#..")
    /// </summary>
    public class ParameterManagerPort
    {
        private readonly Dictionary<string, ParameterAttribute> m_Attributes = new Dictionary<string, ParameterAttribute>();

        /// <summary>
        /// Attribute at path, null when there is none
        /// </summary>
        public IAttribute GetAttribute(string attributePath)
        {
            ParameterAttribute attribute;
            return m_Attributes.TryGetValue(attributePath, out attribute) ? attribute : null;
        }

        /// <summary>
        /// Set the value of the attribute at path, created when absent
        /// </summary>
        public void SetAttributeValue(object sender, string attributePath, string value)
        {
            if (!m_Attributes.ContainsKey(attributePath))
            {
                m_Attributes.Add(attributePath, new ParameterAttribute());
            }

            m_Attributes[attributePath].ChangeFrom(sender, value);
        }
    }

    /// <summary>
    /// A model, configuration or parameter of a parameter model, named by its path
    /// </summary>
    public class ParameterModelNode
    {
        private readonly ParameterManagerPort m_Port;
        private readonly string m_Path;

        internal ParameterModelNode(ParameterManagerPort port, string path)
        {
            m_Port = port;
            m_Path = path;
        }

        public ParameterModelNode GetConfiguration(string name)
        {
            return new ParameterModelNode(m_Port, m_Path + "|CFG#" + name);
        }

        public ParameterModelNode GetSubConfiguration(string name)
        {
            return GetConfiguration(name);
        }

        public ParameterModelNode GetParameter(string name)
        {
            return new ParameterModelNode(m_Port, m_Path + "|PRM#" + name);
        }

        public IAttribute GetAttribute(string name)
        {
            return m_Port.GetAttribute(m_Path + "|ATB#" + name);
        }
    }

    /// <summary>
    /// Element of the kernel that holds a parameter model
    /// </summary>
    public class ParametersManagerBrick
    {
        public readonly ParameterManagerPort parameterManagerPort = new ParameterManagerPort();

        public ParameterModelNode GetModel(string name)
        {
            return new ParameterModelNode(parameterManagerPort, "MDL#" + name);
        }
    }
}
