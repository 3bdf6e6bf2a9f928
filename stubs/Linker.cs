// Stand-in for the host's framework: the linker that joins panel objects to device attributes.
using System;
using System.Collections.Generic;
using ArchitectureLayer.Architecture;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Attributes;

namespace GUILibraryInterfaces.FunctionalPanel
{
    /// <summary>
    /// Links panel objects to attributes; a link path is "element path|attribute path"
    /// </summary>
    public class Linker
    {
        #region Variables
        private readonly FunctionalPanel m_Panel;
        private readonly List<Link> m_Links = new List<Link>();
        private IKernel m_Kernel;
        #endregion

        #region Constructors
        public Linker(FunctionalPanel panel)
        {
            m_Panel = panel;
        }
        #endregion

        #region Links
        /// <summary>
        /// Join the linker to the kernel that provides the elements
        /// </summary>
        public void SetKernel(IKernel kernel)
        {
            m_Kernel = kernel;
        }

        /// <summary>
        /// Link an object to the attribute at path, notify the panel with its value now and at each change
        /// </summary>
        /// <param name="objectId">Id of the object given back to the panel</param>
        /// <param name="path">element path|attribute path</param>
        public void RegisterLink(object objectId, string path)
        {
            if (m_Kernel == null)
            {
                return;
            }

            string attributePath;
            ParameterManagerPort port = m_Kernel.ElementsProvider.GetParameterPort(path, out attributePath);
            ParameterAttribute attribute = port == null ? null : port.GetAttribute(attributePath) as ParameterAttribute;
            if (attribute == null)
            {
                return;
            }

            Link link = new Link();
            link.ObjectId = objectId;
            link.Attribute = attribute;
            link.Handler = delegate
            {
                m_Panel.NotificationLinkedDataHasChanged(objectId, attribute.AsString());
            };
            m_Links.Add(link);
            attribute.Changed += link.Handler;

            m_Panel.NotificationLinkedDataHasChanged(objectId, attribute.AsString());
        }

        /// <summary>
        /// Remove every link of an object
        /// </summary>
        /// <param name="objectId">Id of the object</param>
        public void UnRegisterLink(object objectId)
        {
            foreach (Link link in m_Links.FindAll(item => Equals(item.ObjectId, objectId)))
            {
                link.Attribute.Changed -= link.Handler;
                m_Links.Remove(link);
            }
        }
        #endregion

        /// <summary>
        /// One object linked to one attribute
        /// </summary>
        private class Link
        {
            public object ObjectId;
            public ParameterAttribute Attribute;
            public EventHandler Handler;
        }
    }
}
