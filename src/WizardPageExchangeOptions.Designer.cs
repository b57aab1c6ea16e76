using System.Windows.Forms;

namespace zennono
{
    /// <summary>
    /// @file    Wizard_ExchangePage.Designer.cs
    /// @date    2012.03.20
    /// @brief   Form design-time initializations for the Wizard Page which controls 
    ///          actions available for the Exchange DAG Configuration. 
    /// </summary>
    partial class WizardPageExchangeOptions
    {
        #region Private data memebers

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label labelOption;
        private System.Windows.Forms.RadioButton radioButtonUninstall;
        private System.Windows.Forms.RadioButton radioButtonInstall;
        private System.Windows.Forms.RadioButton radioButtonAdd;
        private System.Windows.Forms.RadioButton radioButtonDisplay;
		private System.Windows.Forms.ErrorProvider errorProviderInstallWhenDirty;
		private System.Windows.Forms.ErrorProvider errorProviderAddWhenDirty;

        #endregion

        #region Methods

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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelOption = new System.Windows.Forms.Label();
            this.radioButtonUninstall = new System.Windows.Forms.RadioButton();
            this.radioButtonInstall = new System.Windows.Forms.RadioButton();
            this.radioButtonAdd = new System.Windows.Forms.RadioButton();
            this.radioButtonDisplay = new System.Windows.Forms.RadioButton();
            this.errorProviderInstallWhenDirty = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProviderAddWhenDirty = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderInstallWhenDirty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderAddWhenDirty)).BeginInit();
            this.SuspendLayout();
            // 
            // labelPageDescription
            // 
            this.LabelPageDescription.Location = new System.Drawing.Point(14, 100);
            this.LabelPageDescription.Size = new System.Drawing.Size(564, 29);
            this.LabelPageDescription.TabIndex = 1;
            this.LabelPageDescription.Text = "";
            // 
            // labelPageTitle
            // 
            this.LabelPageTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelPageTitle.Location = new System.Drawing.Point(14, 14);
            this.LabelPageTitle.Size = new System.Drawing.Size(564, 73);
            this.LabelPageTitle.TabIndex = 0;
            this.LabelPageTitle.Text = "Configure DAG Exchange Server";
            // 
            // labelOption
            // 
            this.labelOption.AutoSize = true;
            this.labelOption.Location = new System.Drawing.Point(22, 134);
            this.labelOption.Name = "labelOption";
            this.labelOption.Size = new System.Drawing.Size(178, 13);
            this.labelOption.TabIndex = 2;
            this.labelOption.Text = "Please select a configuration option:";
            // 
            // radioButtonUninstall
            // 
            this.radioButtonUninstall.AutoSize = true;
            this.radioButtonUninstall.Location = new System.Drawing.Point(43, 224);
            this.radioButtonUninstall.Name = "radioButtonUninstall";
            this.radioButtonUninstall.Size = new System.Drawing.Size(280, 17);
            this.radioButtonUninstall.TabIndex = 5;
            this.radioButtonUninstall.Text = "Uninstall the Garladex Exchange DAG client for {0} \'{1}\'";
            this.radioButtonUninstall.UseVisualStyleBackColor = true;
            this.radioButtonUninstall.CheckedChanged += new System.EventHandler(this.radioButtonUninstall_CheckedChanged);
            // 
            // radioButtonInstall
            // 
            this.radioButtonInstall.AutoSize = true;
            this.radioButtonInstall.Checked = true;
            this.radioButtonInstall.Location = new System.Drawing.Point(43, 153);
            this.radioButtonInstall.Name = "radioButtonInstall";
            this.radioButtonInstall.Size = new System.Drawing.Size(267, 17);
            this.radioButtonInstall.TabIndex = 3;
            this.radioButtonInstall.TabStop = true;
            this.radioButtonInstall.Text = "Install the Garladex Exchange DAG client for {0} \'{1}\'";
            this.radioButtonInstall.UseVisualStyleBackColor = true;
            this.radioButtonInstall.CheckedChanged += new System.EventHandler(this.radioButtonInstall_CheckedChanged);
            // 
            // radioButtonAdd
            // 
            this.radioButtonAdd.AutoSize = true;
            this.radioButtonAdd.Location = new System.Drawing.Point(43, 177);
            this.radioButtonAdd.Name = "radioButtonAdd";
            this.radioButtonAdd.Size = new System.Drawing.Size(295, 17);
            this.radioButtonAdd.TabIndex = 4;
            this.radioButtonAdd.Text = "Use existing configuration to install new nodes for {0} \'{1}\'";
            this.radioButtonAdd.UseVisualStyleBackColor = true;
            this.radioButtonAdd.CheckedChanged += new System.EventHandler(this.radioButtonAdd_CheckedChanged);
            // 
            // radioButtonDisplay
            // 
            this.radioButtonDisplay.AutoSize = true;
            this.radioButtonDisplay.Location = new System.Drawing.Point(43, 201);
            this.radioButtonDisplay.Name = "radioButtonDisplay";
            this.radioButtonDisplay.Size = new System.Drawing.Size(212, 17);
            this.radioButtonDisplay.TabIndex = 6;
            this.radioButtonDisplay.Text = "Display current configuration for {0} \'{1}\'";
            this.radioButtonDisplay.UseVisualStyleBackColor = true;
            this.radioButtonDisplay.CheckedChanged += new System.EventHandler(this.radioButtonDisplay_CheckedChanged);
            // 
            // errorProviderInstallWhenDirty
            // 
            this.errorProviderInstallWhenDirty.ContainerControl = this;
            // 
            // errorProviderAddWhenDirty
            // 
            this.errorProviderAddWhenDirty.ContainerControl = this;
            // 
            // WizardPageExchangeOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.radioButtonDisplay);
            this.Controls.Add(this.radioButtonAdd);
            this.Controls.Add(this.labelOption);
            this.Controls.Add(this.radioButtonUninstall);
            this.Controls.Add(this.radioButtonInstall);
            this.Name = "WizardPageExchangeOptions";
            this.Size = new System.Drawing.Size(592, 349);
            this.Load += new System.EventHandler(this.WizardPageExchangeOptions_Load);
            this.Controls.SetChildIndex(this.LabelPageTitle, 0);
            this.Controls.SetChildIndex(this.LabelPageDescription, 0);
            this.Controls.SetChildIndex(this.radioButtonInstall, 0);
            this.Controls.SetChildIndex(this.radioButtonUninstall, 0);
            this.Controls.SetChildIndex(this.labelOption, 0);
            this.Controls.SetChildIndex(this.radioButtonAdd, 0);
            this.Controls.SetChildIndex(this.radioButtonDisplay, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderInstallWhenDirty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderAddWhenDirty)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
