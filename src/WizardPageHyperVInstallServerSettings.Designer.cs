namespace zennono
{
    partial class WizardPageHyperVInstallServerSettings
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
            this.components = new System.ComponentModel.Container();
            this.labelAvamarServer = new System.Windows.Forms.Label();
            this.textBoxServerName = new System.Windows.Forms.TextBox();
            this.ipAddressServer = new zennono.IPAddressControl();
            this.labelDomain = new System.Windows.Forms.Label();
            this.labelPort = new System.Windows.Forms.Label();
            this.radioButtonServerName = new System.Windows.Forms.RadioButton();
            this.radioButtonIP = new System.Windows.Forms.RadioButton();
            this.textBoxDomain = new System.Windows.Forms.TextBox();
            this.textBoxPort = new System.Windows.Forms.TextBox();
            this.textBoxVarDir = new System.Windows.Forms.TextBox();
            this.labelVarDir = new System.Windows.Forms.Label();
            this.buttonBrowseVarDir = new System.Windows.Forms.Button();
            this.errorProviderServerIP = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProviderServerName = new System.Windows.Forms.ErrorProvider(this.components);
            this.textBoxAgentLocalPort = new System.Windows.Forms.TextBox();
            this.labelAgentLocalPort = new System.Windows.Forms.Label();
            this.errorProviderBackupDomain = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProviderPortNumber = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProviderAgentLocalPort = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProviderVarDir = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTipServerSettings = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderServerIP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderServerName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderBackupDomain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderPortNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderAgentLocalPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderVarDir)).BeginInit();
            this.SuspendLayout();
            // 
            // LabelPageDescription
            // 
            this.LabelPageDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelPageDescription.Location = new System.Drawing.Point(14, 71);
            this.LabelPageDescription.Size = new System.Drawing.Size(564, 19);
            this.LabelPageDescription.TabIndex = 1;
            this.LabelPageDescription.Text = "Avamar server settings:";
            // 
            // LabelPageTitle
            // 
            this.LabelPageTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelPageTitle.Location = new System.Drawing.Point(14, 14);
            this.LabelPageTitle.Size = new System.Drawing.Size(564, 57);
            this.LabelPageTitle.TabIndex = 0;
            this.LabelPageTitle.Text = "Install Server Settings- default title";
            // 
            // labelAvamarServer
            // 
            this.labelAvamarServer.AutoSize = true;
            this.labelAvamarServer.Location = new System.Drawing.Point(106, 93);
            this.labelAvamarServer.Name = "labelAvamarServer";
            this.labelAvamarServer.Size = new System.Drawing.Size(78, 13);
            this.labelAvamarServer.TabIndex = 2;
            this.labelAvamarServer.Text = "Avamar server:";
            // 
            // textBoxServerName
            // 
            this.textBoxServerName.Location = new System.Drawing.Point(192, 117);
            this.textBoxServerName.Name = "textBoxServerName";
            this.textBoxServerName.Size = new System.Drawing.Size(282, 20);
            this.textBoxServerName.TabIndex = 4;
            this.textBoxServerName.Validated += new System.EventHandler(this.textBoxServerName_Validated);
            // 
            // ipAddressServer
            // 
            this.ipAddressServer.AllowInternalTab = false;
            this.ipAddressServer.AutoHeight = true;
            this.ipAddressServer.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddressServer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipAddressServer.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ipAddressServer.Location = new System.Drawing.Point(192, 144);
            this.ipAddressServer.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipAddressServer.Name = "ipAddressServer";
            this.ipAddressServer.ReadOnly = false;
            this.ipAddressServer.Size = new System.Drawing.Size(87, 20);
            this.ipAddressServer.TabIndex = 6;
            this.ipAddressServer.Text = "...";
            this.ipAddressServer.ToolTip = global::zennono.Properties.Resources.Wizard_ExchangePage_Description;
            this.ipAddressServer.IPAddressChangedEvent += new System.EventHandler<zennono.IPAddressChangedEventArgs>(this.ipAddressServer_IPAddressChangedEvent);
            this.ipAddressServer.Validated += new System.EventHandler(this.ipAddressServer_Validated);
            // 
            // labelDomain
            // 
            this.labelDomain.Location = new System.Drawing.Point(24, 177);
            this.labelDomain.Name = "labelDomain";
            this.labelDomain.Size = new System.Drawing.Size(162, 13);
            this.labelDomain.TabIndex = 7;
            this.labelDomain.Text = "Client domain for {0}:";
            this.labelDomain.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelPort
            // 
            this.labelPort.Location = new System.Drawing.Point(24, 203);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(162, 13);
            this.labelPort.TabIndex = 9;
            this.labelPort.Text = "Port number:";
            this.labelPort.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // radioButtonServerName
            // 
            this.radioButtonServerName.AutoSize = true;
            this.radioButtonServerName.Location = new System.Drawing.Point(109, 119);
            this.radioButtonServerName.Name = "radioButtonServerName";
            this.radioButtonServerName.Size = new System.Drawing.Size(56, 17);
            this.radioButtonServerName.TabIndex = 3;
            this.radioButtonServerName.TabStop = true;
            this.radioButtonServerName.Text = "Name:";
            this.radioButtonServerName.UseVisualStyleBackColor = true;
            this.radioButtonServerName.CheckedChanged += new System.EventHandler(this.radioButtonServerName_CheckedChanged);
            // 
            // radioButtonIP
            // 
            this.radioButtonIP.AutoSize = true;
            this.radioButtonIP.Location = new System.Drawing.Point(109, 146);
            this.radioButtonIP.Name = "radioButtonIP";
            this.radioButtonIP.Size = new System.Drawing.Size(78, 17);
            this.radioButtonIP.TabIndex = 5;
            this.radioButtonIP.TabStop = true;
            this.radioButtonIP.Text = "IP address:";
            this.radioButtonIP.UseVisualStyleBackColor = true;
            this.radioButtonIP.CheckedChanged += new System.EventHandler(this.radioButtonIP_CheckedChanged);
            // 
            // textBoxDomain
            // 
            this.textBoxDomain.Location = new System.Drawing.Point(192, 173);
            this.textBoxDomain.Name = "textBoxDomain";
            this.textBoxDomain.Size = new System.Drawing.Size(282, 20);
            this.textBoxDomain.TabIndex = 8;
            this.textBoxDomain.Validated += new System.EventHandler(this.textBoxDomain_Validated);
            // 
            // textBoxPort
            // 
            this.textBoxPort.Location = new System.Drawing.Point(192, 200);
            this.textBoxPort.MaxLength = 5;
            this.textBoxPort.Name = "textBoxPort";
            this.textBoxPort.Size = new System.Drawing.Size(100, 20);
            this.textBoxPort.TabIndex = 10;
            this.textBoxPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPort_KeyPress);
            this.textBoxPort.Validated += new System.EventHandler(this.textBoxPort_Validated);
            // 
            // textBoxVarDir
            // 
            this.textBoxVarDir.Location = new System.Drawing.Point(192, 227);
            this.textBoxVarDir.Name = "textBoxVarDir";
            this.textBoxVarDir.Size = new System.Drawing.Size(282, 20);
            this.textBoxVarDir.TabIndex = 12;
            this.textBoxVarDir.Validated += new System.EventHandler(this.textBoxVarDir_Validated);
            // 
            // labelVarDir
            // 
            this.labelVarDir.Location = new System.Drawing.Point(24, 230);
            this.labelVarDir.Name = "labelVarDir";
            this.labelVarDir.Size = new System.Drawing.Size(162, 54);
            this.labelVarDir.TabIndex = 11;
            this.labelVarDir.Text = "{0} client\'s var directory:\r\n({1})";
            this.labelVarDir.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // buttonBrowseVarDir
            // 
            this.buttonBrowseVarDir.Location = new System.Drawing.Point(490, 225);
            this.buttonBrowseVarDir.Name = "buttonBrowseVarDir";
            this.buttonBrowseVarDir.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowseVarDir.TabIndex = 13;
            this.buttonBrowseVarDir.Text = "Browse...";
            this.buttonBrowseVarDir.UseVisualStyleBackColor = true;
            this.buttonBrowseVarDir.Click += new System.EventHandler(this.buttonBrowseVarDir_Click);
            // 
            // errorProviderServerIP
            // 
            this.errorProviderServerIP.ContainerControl = this;
            // 
            // errorProviderServerName
            // 
            this.errorProviderServerName.ContainerControl = this;
            // 
            // textBoxAgentLocalPort
            // 
            this.textBoxAgentLocalPort.Location = new System.Drawing.Point(192, 285);
            this.textBoxAgentLocalPort.MaxLength = 5;
            this.textBoxAgentLocalPort.Name = "textBoxAgentLocalPort";
            this.textBoxAgentLocalPort.Size = new System.Drawing.Size(100, 20);
            this.textBoxAgentLocalPort.TabIndex = 15;
            this.textBoxAgentLocalPort.Visible = false;
            this.textBoxAgentLocalPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxAgentLocalPort_KeyPress);
            this.textBoxAgentLocalPort.Validated += new System.EventHandler(this.textBoxAgentLocalPort_Validated);
            // 
            // labelAgentLocalPort
            // 
            this.labelAgentLocalPort.Location = new System.Drawing.Point(24, 287);
            this.labelAgentLocalPort.Name = "labelAgentLocalPort";
            this.labelAgentLocalPort.Size = new System.Drawing.Size(162, 13);
            this.labelAgentLocalPort.TabIndex = 14;
            this.labelAgentLocalPort.Text = "Client local port number:";
            this.labelAgentLocalPort.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.labelAgentLocalPort.Visible = false;
            // 
            // errorProviderBackupDomain
            // 
            this.errorProviderBackupDomain.ContainerControl = this;
            // 
            // errorProviderPortNumber
            // 
            this.errorProviderPortNumber.ContainerControl = this;
            // 
            // errorProviderAgentLocalPort
            // 
            this.errorProviderAgentLocalPort.ContainerControl = this;
            // 
            // errorProviderVarDir
            // 
            this.errorProviderVarDir.ContainerControl = this;
            // 
            // toolTipServerSettings
            // 
            this.toolTipServerSettings.ShowAlways = true;
            // 
            // WizardPageHyperVInstallServerSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.textBoxAgentLocalPort);
            this.Controls.Add(this.labelAgentLocalPort);
            this.Controls.Add(this.buttonBrowseVarDir);
            this.Controls.Add(this.labelVarDir);
            this.Controls.Add(this.textBoxVarDir);
            this.Controls.Add(this.textBoxPort);
            this.Controls.Add(this.textBoxDomain);
            this.Controls.Add(this.radioButtonIP);
            this.Controls.Add(this.radioButtonServerName);
            this.Controls.Add(this.labelPort);
            this.Controls.Add(this.labelDomain);
            this.Controls.Add(this.ipAddressServer);
            this.Controls.Add(this.textBoxServerName);
            this.Controls.Add(this.labelAvamarServer);
            this.Name = "WizardPageHyperVInstallServerSettings";
            this.Size = new System.Drawing.Size(592, 349);
            this.Load += new System.EventHandler(this.WizardPageHyperVInstallServerSettings_Load);
            this.Controls.SetChildIndex(this.LabelPageTitle, 0);
            this.Controls.SetChildIndex(this.LabelPageDescription, 0);
            this.Controls.SetChildIndex(this.labelAvamarServer, 0);
            this.Controls.SetChildIndex(this.textBoxServerName, 0);
            this.Controls.SetChildIndex(this.ipAddressServer, 0);
            this.Controls.SetChildIndex(this.labelDomain, 0);
            this.Controls.SetChildIndex(this.labelPort, 0);
            this.Controls.SetChildIndex(this.radioButtonServerName, 0);
            this.Controls.SetChildIndex(this.radioButtonIP, 0);
            this.Controls.SetChildIndex(this.textBoxDomain, 0);
            this.Controls.SetChildIndex(this.textBoxPort, 0);
            this.Controls.SetChildIndex(this.textBoxVarDir, 0);
            this.Controls.SetChildIndex(this.labelVarDir, 0);
            this.Controls.SetChildIndex(this.buttonBrowseVarDir, 0);
            this.Controls.SetChildIndex(this.labelAgentLocalPort, 0);
            this.Controls.SetChildIndex(this.textBoxAgentLocalPort, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderServerIP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderServerName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderBackupDomain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderPortNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderAgentLocalPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderVarDir)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelAvamarServer;
        private System.Windows.Forms.TextBox textBoxServerName;
        private IPAddressControl ipAddressServer;
        private System.Windows.Forms.Label labelDomain;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.RadioButton radioButtonIP;
        private System.Windows.Forms.RadioButton radioButtonServerName;
        private System.Windows.Forms.TextBox textBoxDomain;
        private System.Windows.Forms.TextBox textBoxPort;
        private System.Windows.Forms.TextBox textBoxVarDir;
        private System.Windows.Forms.Label labelVarDir;
        private System.Windows.Forms.Button buttonBrowseVarDir;
        private System.Windows.Forms.ErrorProvider errorProviderServerIP;
        private System.Windows.Forms.ErrorProvider errorProviderServerName;
        private System.Windows.Forms.TextBox textBoxAgentLocalPort;
        private System.Windows.Forms.Label labelAgentLocalPort;
        private System.Windows.Forms.ErrorProvider errorProviderBackupDomain;
        private System.Windows.Forms.ErrorProvider errorProviderPortNumber;
        private System.Windows.Forms.ErrorProvider errorProviderAgentLocalPort;
        private System.Windows.Forms.ErrorProvider errorProviderVarDir;
        private System.Windows.Forms.ToolTip toolTipServerSettings;
    }
}
