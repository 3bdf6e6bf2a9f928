// Stand-in for the host's framework: the base class of the panels that the device-configuration host loads.
using System.Windows.Forms;
using ArchitectureLayer.Architecture;

namespace GUILibraryInterfaces.Common
{
    /// <summary>
    /// Binding of a panel property to a device attribute, set by the designer
    /// </summary>
    public class PropertyModel
    {
        /// <summary>
        /// Operation applied to the attribute value
        /// </summary>
        public enum OperationValue
        {
            None
        }

        public string AttributeName { get; set; }

        public string AttributeType { get; set; }

        public OperationValue Operation { get; set; }
    }
}

namespace GUILibraryInterfaces.FunctionalPanel
{
    using GUILibraryInterfaces.Common;

    /// <summary>
    /// Base of a functional panel: holds the kernel and the linker that feeds the panel with the device values
    /// </summary>
    public class FunctionalPanel : UserControl
    {
        #region Variables
        protected IKernel kernel;

        private readonly Linker m_Linker;
        private readonly PropertyModel m_PSBackColor = new PropertyModel();
        private readonly PropertyModel m_PSVisible = new PropertyModel();
        private readonly PropertyModel m_PSWidgetIdentifer = new PropertyModel();
        #endregion

        #region Constructors
        public FunctionalPanel()
        {
            m_Linker = new Linker(this);
        }
        #endregion

        #region Panel Management
        /// <summary>
        /// Keep the kernel and join the linker to it
        /// </summary>
        /// <param name="kernel">Kernel of the device</param>
        public virtual void SetKernel(IKernel kernel)
        {
            this.kernel = kernel;
            m_Linker.SetKernel(kernel);
        }

        /// <summary>
        /// Build the panel layout: lay out each control with the values linked so far
        /// </summary>
        /// <param name="context">Context used to build the layout</param>
        public virtual void BuildLayout(string context)
        {
            foreach (Control control in Controls)
            {
                control.PerformLayout();
            }
        }

        /// <summary>
        /// Called by the linker with the value of a linked attribute
        /// </summary>
        /// <param name="objectId">Id of the linked object</param>
        /// <param name="newValue">Value of the attribute</param>
        public virtual void NotificationLinkedDataHasChanged(object objectId, object newValue)
        {
        }

        /// <summary>
        /// Unload the panel
        /// </summary>
        public virtual void Unload()
        {
        }
        #endregion

        #region Properties
        protected Linker Linker
        {
            get
            {
                return m_Linker;
            }
        }

        public PropertyModel PSBackColor
        {
            get
            {
                return m_PSBackColor;
            }
        }

        public PropertyModel PSVisible
        {
            get
            {
                return m_PSVisible;
            }
        }

        public PropertyModel PSWidgetIdentifer
        {
            get
            {
                return m_PSWidgetIdentifer;
            }
        }
        #endregion
    }
}
