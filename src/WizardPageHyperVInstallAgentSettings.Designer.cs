namespace zennono
{
    partial class WizardPageHyperVInstallAgentSettings
    {
        private System.Windows.Forms.Label labelClusterGroup;
        private System.Windows.Forms.TextBox textBoxClusterGroup;
        private System.Windows.Forms.TextBox textBoxAgentName;
        private System.Windows.Forms.Label labelAgentName;
        private IPAddressControl ipAddressCtrlAgentIP;
        private System.Windows.Forms.Label labelAgentIP;
        private System.Windows.Forms.Label labelAgentMask;
        private IPAddressControl ipAddressCtrlAgentMask;
        private System.Windows.Forms.Label labelClusterNetwork;
        private System.Windows.Forms.ErrorProvider errorProviderIP;
        private System.Windows.Forms.ErrorProvider errorProviderMask;
        private System.Windows.Forms.ErrorProvider errorProviderGroupName;
        private System.Windows.Forms.ErrorProvider errorProviderAgentName;
        private System.Windows.Forms.ErrorProvider errorProviderClusterNetwork;
        private System.Windows.Forms.ListView listViewClusterNetworks;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderIP;
        private System.Windows.Forms.ColumnHeader columnHeaderMask;
        private System.Windows.Forms.ColumnHeader columnHeaderState;
        private System.Windows.Forms.ToolTip toolTipAgentSettings;
        private System.Windows.Forms.CheckBox checkBoxAutoRegister;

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

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelClusterGroup = new System.Windows.Forms.Label();
            this.textBoxClusterGroup = new System.Windows.Forms.TextBox();
            this.textBoxAgentName = new System.Windows.Forms.TextBox();
            this.labelAgentName = new System.Windows.Forms.Label();
            this.ipAddressCtrlAgentIP = new IPAddressControl();
            this.labelAgentIP = new System.Windows.Forms.Label();
            this.labelAgentMask = new System.Windows.Forms.Label();
            this.ipAddressCtrlAgentMask = new IPAddressControl();
            this.labelClusterNetwork = new System.Windows.Forms.Label();
            this.errorProviderIP = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProviderMask = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProviderGroupName = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProviderAgentName = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProviderClusterNetwork = new System.Windows.Forms.ErrorProvider(this.components);
            this.listViewClusterNetworks = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderIP = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderMask = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderState = new System.Windows.Forms.ColumnHeader();
            this.toolTipAgentSettings = new System.Windows.Forms.ToolTip(this.components);
            this.checkBoxAutoRegister = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderIP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderMask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderGroupName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderAgentName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderClusterNetwork)).BeginInit();
            this.SuspendLayout();
            // 
            // LabelPageDescription
            // 
            this.LabelPageDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelPageDescription.Location = new System.Drawing.Point(14, 53);
            this.LabelPageDescription.Size = new System.Drawing.Size(564, 29);
            this.LabelPageDescription.TabIndex = 1;
            this.LabelPageDescription.Text = "{0} {1} client settings:";
            // 
            // LabelPageTitle
            // 
            this.LabelPageTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelPageTitle.Location = new System.Drawing.Point(14, 14);
            this.LabelPageTitle.Size = new System.Drawing.Size(564, 67);
            this.LabelPageTitle.TabIndex = 0;
            this.LabelPageTitle.Text = "Install Agent Settings - default title";
            // 
            // labelClusterGroup
            // 
            this.labelClusterGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelClusterGroup.Location = new System.Drawing.Point(17, 88);
            this.labelClusterGroup.Name = "labelClusterGroup";
            this.labelClusterGroup.Size = new System.Drawing.Size(257, 13);
            this.labelClusterGroup.TabIndex = 2;
            this.labelClusterGroup.Text = "{0} group for {1} client:";
            this.labelClusterGroup.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textBoxClusterGroup
            // 
            this.textBoxClusterGroup.Location = new System.Drawing.Point(277, 83);
            this.textBoxClusterGroup.Name = "textBoxClusterGroup";
            this.textBoxClusterGroup.Size = new System.Drawing.Size(282, 20);
            this.textBoxClusterGroup.TabIndex = 3;
            this.textBoxClusterGroup.Validated += new System.EventHandler(this.textBoxClusterGroup_Validated);
            // 
            // textBoxAgentName
            // 
            this.textBoxAgentName.Location = new System.Drawing.Point(277, 110);
            this.textBoxAgentName.Name = "textBoxAgentName";
            this.textBoxAgentName.Size = new System.Drawing.Size(282, 20);
            this.textBoxAgentName.TabIndex = 5;
            this.textBoxAgentName.Validated += new System.EventHandler(this.textBoxAgentName_Validated);
            // 
            // labelAgentName
            // 
            this.labelAgentName.Location = new System.Drawing.Point(21, 113);
            this.labelAgentName.Name = "labelAgentName";
            this.labelAgentName.Size = new System.Drawing.Size(250, 13);
            this.labelAgentName.TabIndex = 4;
            this.labelAgentName.Text = "{0} client network name:";
            this.labelAgentName.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ipAddressCtrlAgentIP
            // 
            this.ipAddressCtrlAgentIP.AllowInternalTab = false;
            this.ipAddressCtrlAgentIP.AutoHeight = true;
            this.ipAddressCtrlAgentIP.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddressCtrlAgentIP.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipAddressCtrlAgentIP.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ipAddressCtrlAgentIP.Location = new System.Drawing.Point(472, 275);
            this.ipAddressCtrlAgentIP.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipAddressCtrlAgentIP.Name = "ipAddressCtrlAgentIP";
            this.ipAddressCtrlAgentIP.ReadOnly = false;
            this.ipAddressCtrlAgentIP.Size = new System.Drawing.Size(87, 20);
            this.ipAddressCtrlAgentIP.TabIndex = 9;
            this.ipAddressCtrlAgentIP.Text = "...";
            this.ipAddressCtrlAgentIP.ToolTip = global::zennono.Properties.Resources.Wizard_ExchangePage_Description;
            this.ipAddressCtrlAgentIP.Validated += new System.EventHandler(this.ipAddressCtrlAgentIP_Validated);
            // 
            // labelAgentIP
            // 
            this.labelAgentIP.Location = new System.Drawing.Point(149, 279);
            this.labelAgentIP.Name = "labelAgentIP";
            this.labelAgentIP.Size = new System.Drawing.Size(317, 13);
            this.labelAgentIP.TabIndex = 8;
            this.labelAgentIP.Text = "{0} client IP address:";
            this.labelAgentIP.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelAgentMask
            // 
            this.labelAgentMask.Location = new System.Drawing.Point(152, 306);
            this.labelAgentMask.Name = "labelAgentMask";
            this.labelAgentMask.Size = new System.Drawing.Size(314, 13);
            this.labelAgentMask.TabIndex = 10;
            this.labelAgentMask.Text = "{0} client network mask:";
            this.labelAgentMask.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ipAddressCtrlAgentMask
            // 
            this.ipAddressCtrlAgentMask.AllowInternalTab = false;
            this.ipAddressCtrlAgentMask.AutoHeight = true;
            this.ipAddressCtrlAgentMask.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddressCtrlAgentMask.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipAddressCtrlAgentMask.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ipAddressCtrlAgentMask.Location = new System.Drawing.Point(472, 302);
            this.ipAddressCtrlAgentMask.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipAddressCtrlAgentMask.Name = "ipAddressCtrlAgentMask";
            this.ipAddressCtrlAgentMask.ReadOnly = false;
            this.ipAddressCtrlAgentMask.Size = new System.Drawing.Size(87, 20);
            this.ipAddressCtrlAgentMask.TabIndex = 11;
            this.ipAddressCtrlAgentMask.Text = "...";
            this.ipAddressCtrlAgentMask.ToolTip = global::zennono.Properties.Resources.Wizard_ExchangePage_Description;
            this.ipAddressCtrlAgentMask.Validated += new System.EventHandler(this.ipAddressCtrlAgentMask_Validated);
            // 
            // labelClusterNetwork
            // 
            this.labelClusterNetwork.Location = new System.Drawing.Point(18, 167);
            this.labelClusterNetwork.Name = "labelClusterNetwork";
            this.labelClusterNetwork.Size = new System.Drawing.Size(127, 69);
            this.labelClusterNetwork.TabIndex = 6;
            this.labelClusterNetwork.Text = "{0} client {1} network:";
            this.labelClusterNetwork.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // errorProviderIP
            // 
            this.errorProviderIP.ContainerControl = this;
            // 
            // errorProviderMask
            // 
            this.errorProviderMask.ContainerControl = this;
            // 
            // errorProviderGroupName
            // 
            this.errorProviderGroupName.ContainerControl = this;
            // 
            // errorProviderAgentName
            // 
            this.errorProviderAgentName.ContainerControl = this;
            // 
            // errorProviderClusterNetwork
            // 
            this.errorProviderClusterNetwork.ContainerControl = this;
            // 
            // listViewClusterNetworks
            // 
            this.listViewClusterNetworks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderIP,
            this.columnHeaderMask,
            this.columnHeaderState});
            this.listViewClusterNetworks.FullRowSelect = true;
            this.listViewClusterNetworks.HideSelection = false;
            this.listViewClusterNetworks.Location = new System.Drawing.Point(149, 168);
            this.listViewClusterNetworks.MultiSelect = false;
            this.listViewClusterNetworks.Name = "listViewClusterNetworks";
            this.listViewClusterNetworks.Size = new System.Drawing.Size(410, 97);
            this.listViewClusterNetworks.TabIndex = 7;
            this.listViewClusterNetworks.UseCompatibleStateImageBehavior = false;
            this.listViewClusterNetworks.View = System.Windows.Forms.View.Details;
            this.listViewClusterNetworks.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listViewClusterNetworks_ItemSelectionChanged);
            this.listViewClusterNetworks.Validated += new System.EventHandler(this.listViewClusterNetworks_Validated);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 130;
            // 
            // columnHeaderIP
            // 
            this.columnHeaderIP.Text = "IP";
            this.columnHeaderIP.Width = 90;
            // 
            // columnHeaderMask
            // 
            this.columnHeaderMask.Text = "IP Mask";
            this.columnHeaderMask.Width = 90;
            // 
            // columnHeaderState
            // 
            this.columnHeaderState.Text = "State";
            this.columnHeaderState.Width = 75;
            // 
            // toolTipAgentSettings
            // 
            this.toolTipAgentSettings.ShowAlways = true;
            // 
            // checkBoxAutoRegister
            // 
            this.checkBoxAutoRegister.Checked = true;
            this.checkBoxAutoRegister.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAutoRegister.Location = new System.Drawing.Point(149, 138);
            this.checkBoxAutoRegister.Name = "checkBoxAutoRegister";
            this.checkBoxAutoRegister.Size = new System.Drawing.Size(410, 17);
            this.checkBoxAutoRegister.TabIndex = 12;
            this.checkBoxAutoRegister.Text = "Bring Garladex {0} client online and register with Garladex server";
            this.checkBoxAutoRegister.UseVisualStyleBackColor = true;
            // 
            // WizardPageHyperVInstallAgentSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.checkBoxAutoRegister);
            this.Controls.Add(this.listViewClusterNetworks);
            this.Controls.Add(this.labelClusterNetwork);
            this.Controls.Add(this.labelAgentMask);
            this.Controls.Add(this.ipAddressCtrlAgentMask);
            this.Controls.Add(this.labelAgentIP);
            this.Controls.Add(this.ipAddressCtrlAgentIP);
            this.Controls.Add(this.textBoxAgentName);
            this.Controls.Add(this.labelAgentName);
            this.Controls.Add(this.textBoxClusterGroup);
            this.Controls.Add(this.labelClusterGroup);
            this.Name = "WizardPageHyperVInstallAgentSettings";
            this.Size = new System.Drawing.Size(592, 349);
            this.Load += new System.EventHandler(this.WizardPageHyperVInstallAgentSettings_Load);
            this.Controls.SetChildIndex(this.LabelPageTitle, 0);
            this.Controls.SetChildIndex(this.LabelPageDescription, 0);
            this.Controls.SetChildIndex(this.labelClusterGroup, 0);
            this.Controls.SetChildIndex(this.textBoxClusterGroup, 0);
            this.Controls.SetChildIndex(this.labelAgentName, 0);
            this.Controls.SetChildIndex(this.textBoxAgentName, 0);
            this.Controls.SetChildIndex(this.ipAddressCtrlAgentIP, 0);
            this.Controls.SetChildIndex(this.labelAgentIP, 0);
            this.Controls.SetChildIndex(this.ipAddressCtrlAgentMask, 0);
            this.Controls.SetChildIndex(this.labelAgentMask, 0);
            this.Controls.SetChildIndex(this.labelClusterNetwork, 0);
            this.Controls.SetChildIndex(this.listViewClusterNetworks, 0);
            this.Controls.SetChildIndex(this.checkBoxAutoRegister, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderIP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderMask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderGroupName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderAgentName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderClusterNetwork)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
