namespace ATV31InformationTopologyPanel
{
    partial class ATV31InformationTopologyPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ATV31InformationTopologyPanel));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.labelCharacteristics = new System.Windows.Forms.Label();
            this.labelNominalPowerValue = new System.Windows.Forms.Label();
            this.labelNominalPower = new System.Windows.Forms.Label();
            this.labelSupplyVoltageValue = new System.Windows.Forms.Label();
            this.labelSupplyVoltage = new System.Windows.Forms.Label();
            this.labelStructure = new System.Windows.Forms.Label();
            this.dataGridViewStructure = new System.Windows.Forms.DataGridView();
            this.labelHardwareType = new System.Windows.Forms.Label();
            this.labelHardwareTypeValue = new System.Windows.Forms.Label();
            this.labelZoneValue = new System.Windows.Forms.Label();
            this.labelZone = new System.Windows.Forms.Label();
            this.labelReferenceValue = new System.Windows.Forms.Label();
            this.labelReference = new System.Windows.Forms.Label();
            this.labelConfigurations = new System.Windows.Forms.Label();
            this.labelSoftwareRelease = new System.Windows.Forms.Label();
            this.labelSoftWareValue = new System.Windows.Forms.Label();
            this.ColumnCard = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnReference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSerialNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnVendorName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStructure)).BeginInit();
            this.SuspendLayout();
            // 
            // labelCharacteristics
            // 
            resources.ApplyResources(this.labelCharacteristics, "labelCharacteristics");
            this.labelCharacteristics.ForeColor = System.Drawing.Color.RoyalBlue;
            this.labelCharacteristics.MinimumSize = new System.Drawing.Size(95, 20);
            this.labelCharacteristics.Name = "labelCharacteristics";
            // 
            // labelNominalPowerValue
            // 
            resources.ApplyResources(this.labelNominalPowerValue, "labelNominalPowerValue");
            this.labelNominalPowerValue.ForeColor = System.Drawing.Color.Black;
            this.labelNominalPowerValue.MinimumSize = new System.Drawing.Size(138, 20);
            this.labelNominalPowerValue.Name = "labelNominalPowerValue";
            // 
            // labelNominalPower
            // 
            resources.ApplyResources(this.labelNominalPower, "labelNominalPower");
            this.labelNominalPower.BackColor = System.Drawing.Color.Transparent;
            this.labelNominalPower.ForeColor = System.Drawing.Color.Black;
            this.labelNominalPower.MinimumSize = new System.Drawing.Size(138, 20);
            this.labelNominalPower.Name = "labelNominalPower";
            // 
            // labelSupplyVoltageValue
            // 
            resources.ApplyResources(this.labelSupplyVoltageValue, "labelSupplyVoltageValue");
            this.labelSupplyVoltageValue.ForeColor = System.Drawing.Color.Black;
            this.labelSupplyVoltageValue.MinimumSize = new System.Drawing.Size(138, 20);
            this.labelSupplyVoltageValue.Name = "labelSupplyVoltageValue";
            // 
            // labelSupplyVoltage
            // 
            resources.ApplyResources(this.labelSupplyVoltage, "labelSupplyVoltage");
            this.labelSupplyVoltage.BackColor = System.Drawing.Color.Transparent;
            this.labelSupplyVoltage.ForeColor = System.Drawing.Color.Black;
            this.labelSupplyVoltage.MinimumSize = new System.Drawing.Size(138, 20);
            this.labelSupplyVoltage.Name = "labelSupplyVoltage";
            // 
            // labelStructure
            // 
            resources.ApplyResources(this.labelStructure, "labelStructure");
            this.labelStructure.ForeColor = System.Drawing.Color.RoyalBlue;
            this.labelStructure.MinimumSize = new System.Drawing.Size(95, 20);
            this.labelStructure.Name = "labelStructure";
            // 
            // dataGridViewStructure
            // 
            this.dataGridViewStructure.AllowUserToAddRows = false;
            this.dataGridViewStructure.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridViewStructure.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewStructure.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewStructure.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewStructure.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridViewStructure.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ButtonFace;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.ButtonFace;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewStructure.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewStructure.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnCard,
            this.ColumnReference,
            this.ColumnSerialNumber,
            this.ColumnVersion,
            this.ColumnVendorName});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.GrayText;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.GrayText;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewStructure.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dataGridViewStructure, "dataGridViewStructure");
            this.dataGridViewStructure.EnableHeadersVisualStyles = false;
            this.dataGridViewStructure.GridColor = System.Drawing.Color.White;
            this.dataGridViewStructure.MultiSelect = false;
            this.dataGridViewStructure.Name = "dataGridViewStructure";
            this.dataGridViewStructure.ReadOnly = true;
            this.dataGridViewStructure.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dataGridViewStructure.RowHeadersVisible = false;
            this.dataGridViewStructure.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.MenuBar;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.MenuBar;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridViewStructure.RowsDefaultCellStyle = dataGridViewCellStyle3;
            // 
            // labelHardwareType
            // 
            resources.ApplyResources(this.labelHardwareType, "labelHardwareType");
            this.labelHardwareType.BackColor = System.Drawing.Color.Transparent;
            this.labelHardwareType.ForeColor = System.Drawing.Color.Black;
            this.labelHardwareType.MinimumSize = new System.Drawing.Size(138, 20);
            this.labelHardwareType.Name = "labelHardwareType";
            // 
            // labelHardwareTypeValue
            // 
            resources.ApplyResources(this.labelHardwareTypeValue, "labelHardwareTypeValue");
            this.labelHardwareTypeValue.ForeColor = System.Drawing.Color.Black;
            this.labelHardwareTypeValue.MinimumSize = new System.Drawing.Size(138, 20);
            this.labelHardwareTypeValue.Name = "labelHardwareTypeValue";
            // 
            // labelZoneValue
            // 
            resources.ApplyResources(this.labelZoneValue, "labelZoneValue");
            this.labelZoneValue.ForeColor = System.Drawing.Color.Black;
            this.labelZoneValue.MinimumSize = new System.Drawing.Size(138, 20);
            this.labelZoneValue.Name = "labelZoneValue";
            // 
            // labelZone
            // 
            resources.ApplyResources(this.labelZone, "labelZone");
            this.labelZone.BackColor = System.Drawing.Color.Transparent;
            this.labelZone.ForeColor = System.Drawing.Color.Black;
            this.labelZone.MinimumSize = new System.Drawing.Size(138, 20);
            this.labelZone.Name = "labelZone";
            // 
            // labelReferenceValue
            // 
            resources.ApplyResources(this.labelReferenceValue, "labelReferenceValue");
            this.labelReferenceValue.ForeColor = System.Drawing.Color.Black;
            this.labelReferenceValue.MinimumSize = new System.Drawing.Size(138, 20);
            this.labelReferenceValue.Name = "labelReferenceValue";
            // 
            // labelReference
            // 
            resources.ApplyResources(this.labelReference, "labelReference");
            this.labelReference.BackColor = System.Drawing.Color.Transparent;
            this.labelReference.ForeColor = System.Drawing.Color.Black;
            this.labelReference.MinimumSize = new System.Drawing.Size(138, 20);
            this.labelReference.Name = "labelReference";
            // 
            // labelConfigurations
            // 
            resources.ApplyResources(this.labelConfigurations, "labelConfigurations");
            this.labelConfigurations.ForeColor = System.Drawing.Color.RoyalBlue;
            this.labelConfigurations.MinimumSize = new System.Drawing.Size(95, 20);
            this.labelConfigurations.Name = "labelConfigurations";
            // 
            // labelSoftwareRelease
            // 
            resources.ApplyResources(this.labelSoftwareRelease, "labelSoftwareRelease");
            this.labelSoftwareRelease.BackColor = System.Drawing.Color.Transparent;
            this.labelSoftwareRelease.ForeColor = System.Drawing.Color.Black;
            this.labelSoftwareRelease.MinimumSize = new System.Drawing.Size(138, 20);
            this.labelSoftwareRelease.Name = "labelSoftwareRelease";
            // 
            // labelSoftWareValue
            // 
            resources.ApplyResources(this.labelSoftWareValue, "labelSoftWareValue");
            this.labelSoftWareValue.ForeColor = System.Drawing.Color.Black;
            this.labelSoftWareValue.MinimumSize = new System.Drawing.Size(138, 20);
            this.labelSoftWareValue.Name = "labelSoftWareValue";
            // 
            // ColumnCard
            // 
            this.ColumnCard.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.ColumnCard, "ColumnCard");
            this.ColumnCard.Name = "ColumnCard";
            this.ColumnCard.ReadOnly = true;
            // 
            // ColumnReference
            // 
            this.ColumnReference.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.ColumnReference, "ColumnReference");
            this.ColumnReference.Name = "ColumnReference";
            this.ColumnReference.ReadOnly = true;
            // 
            // ColumnSerialNumber
            // 
            this.ColumnSerialNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.ColumnSerialNumber, "ColumnSerialNumber");
            this.ColumnSerialNumber.Name = "ColumnSerialNumber";
            this.ColumnSerialNumber.ReadOnly = true;
            // 
            // ColumnVersion
            // 
            this.ColumnVersion.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.ColumnVersion, "ColumnVersion");
            this.ColumnVersion.Name = "ColumnVersion";
            this.ColumnVersion.ReadOnly = true;
            // 
            // ColumnVendorName
            // 
            this.ColumnVendorName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.ColumnVendorName, "ColumnVendorName");
            this.ColumnVendorName.Name = "ColumnVendorName";
            this.ColumnVendorName.ReadOnly = true;
            // 
            // ATV31InformationTopologyPanel
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labelSoftWareValue);
            this.Controls.Add(this.labelSoftwareRelease);
            this.Controls.Add(this.labelConfigurations);
            this.Controls.Add(this.labelReferenceValue);
            this.Controls.Add(this.labelReference);
            this.Controls.Add(this.labelZoneValue);
            this.Controls.Add(this.labelZone);
            this.Controls.Add(this.labelHardwareTypeValue);
            this.Controls.Add(this.labelHardwareType);
            this.Controls.Add(this.labelStructure);
            this.Controls.Add(this.labelNominalPowerValue);
            this.Controls.Add(this.labelNominalPower);
            this.Controls.Add(this.labelSupplyVoltageValue);
            this.Controls.Add(this.labelSupplyVoltage);
            this.Controls.Add(this.labelCharacteristics);
            this.Controls.Add(this.dataGridViewStructure);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ATV31InformationTopologyPanel";
            this.PSBackColor.AttributeName = "";
            this.PSBackColor.AttributeType = "";
            this.PSBackColor.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSVisible.AttributeName = "";
            this.PSVisible.AttributeType = "";
            this.PSVisible.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            this.PSWidgetIdentifer.AttributeName = "";
            this.PSWidgetIdentifer.AttributeType = "";
            this.PSWidgetIdentifer.Operation = GUILibraryInterfaces.Common.PropertyModel.OperationValue.None;
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStructure)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelCharacteristics;
        private System.Windows.Forms.Label labelNominalPowerValue;
        private System.Windows.Forms.Label labelNominalPower;
        private System.Windows.Forms.Label labelSupplyVoltageValue;
        private System.Windows.Forms.Label labelSupplyVoltage;
        private System.Windows.Forms.Label labelStructure;
        private System.Windows.Forms.DataGridView dataGridViewStructure;
        private System.Windows.Forms.Label labelHardwareType;
        private System.Windows.Forms.Label labelHardwareTypeValue;
        private System.Windows.Forms.Label labelZoneValue;
        private System.Windows.Forms.Label labelZone;
        private System.Windows.Forms.Label labelReferenceValue;
        private System.Windows.Forms.Label labelReference;
        private System.Windows.Forms.Label labelConfigurations;
        private System.Windows.Forms.Label labelSoftwareRelease;
        private System.Windows.Forms.Label labelSoftWareValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCard;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnReference;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSerialNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnVersion;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnVendorName;
    }
}
