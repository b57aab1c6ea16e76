namespace zennono
{
   partial class WizardPageWelcome
   {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose( bool disposing )
      {
         if ( disposing && ( components != null ) )
         {
            components.Dispose();
         }
         base.Dispose( disposing );
      }

      #region Component Designer generated code

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
			this.components = new System.ComponentModel.Container();
			this.labelOption = new System.Windows.Forms.Label();
			this.radioButtonDAG = new System.Windows.Forms.RadioButton();
			this.radioButtonFailover = new System.Windows.Forms.RadioButton();
			this.radioButtonHyperV = new System.Windows.Forms.RadioButton();
			this.toolTipOptions = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// LabelPageDescription
			// 
			this.LabelPageDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelPageDescription.Location = new System.Drawing.Point(19, 87);
			this.LabelPageDescription.Size = new System.Drawing.Size(564, 23);
			this.LabelPageDescription.TabIndex = 1;
			this.LabelPageDescription.Text = "";
			// 
			// LabelPageTitle
			// 
			this.LabelPageTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelPageTitle.Location = new System.Drawing.Point(14, 14);
			this.LabelPageTitle.Size = new System.Drawing.Size(564, 73);
			this.LabelPageTitle.TabIndex = 0;
			this.LabelPageTitle.Text = "Welcome to Garladex Windows Cluster Configuration";
			// 
			// labelOption
			// 
			this.labelOption.AutoSize = true;
			this.labelOption.Location = new System.Drawing.Point(22, 119);
			this.labelOption.Name = "labelOption";
			this.labelOption.Size = new System.Drawing.Size(178, 13);
			this.labelOption.TabIndex = 2;
			this.labelOption.Text = "Please select a configuration option:";
			// 
			// radioButtonDAG
			// 
			this.radioButtonDAG.AutoSize = true;
			this.radioButtonDAG.Location = new System.Drawing.Point(43, 186);
			this.radioButtonDAG.Name = "radioButtonDAG";
			this.radioButtonDAG.Size = new System.Drawing.Size(329, 17);
			this.radioButtonDAG.TabIndex = 5;
			this.radioButtonDAG.Text = "Install, configure or uninstall {0} clients for Exchange VSS plug-in";
			this.radioButtonDAG.UseVisualStyleBackColor = true;
			this.radioButtonDAG.CheckedChanged += new System.EventHandler(this.radioButtonDAG_CheckedChanged);
			// 
			// radioButtonFailover
			// 
			this.radioButtonFailover.AutoSize = true;
			this.radioButtonFailover.Checked = true;
			this.radioButtonFailover.Location = new System.Drawing.Point(43, 138);
			this.radioButtonFailover.Name = "radioButtonFailover";
			this.radioButtonFailover.Size = new System.Drawing.Size(222, 17);
			this.radioButtonFailover.TabIndex = 3;
			this.radioButtonFailover.TabStop = true;
			this.radioButtonFailover.Text = "Configure backup cluster failover services";
			this.radioButtonFailover.UseVisualStyleBackColor = true;
			this.radioButtonFailover.CheckedChanged += new System.EventHandler(this.radioButtonFailover_CheckedChanged);
			// 
			// radioButtonHyperV
			// 
			this.radioButtonHyperV.AutoSize = true;
			this.radioButtonHyperV.Location = new System.Drawing.Point(43, 162);
			this.radioButtonHyperV.Name = "radioButtonHyperV";
			this.radioButtonHyperV.Size = new System.Drawing.Size(358, 17);
			this.radioButtonHyperV.TabIndex = 4;
			this.radioButtonHyperV.Text = "Install, configure or uninstall Garladex {0} clients for Hyper-V VSS plug-in";
			this.radioButtonHyperV.UseVisualStyleBackColor = true;
			this.radioButtonHyperV.CheckedChanged += new System.EventHandler(this.radioButtonHyperV_CheckedChanged);
			// 
			// toolTipOptions
			// 
			this.toolTipOptions.ShowAlways = true;
			// 
			// WizardPageWelcome
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.radioButtonHyperV);
			this.Controls.Add(this.labelOption);
			this.Controls.Add(this.radioButtonDAG);
			this.Controls.Add(this.radioButtonFailover);
			this.Name = "WizardPageWelcome";
			this.Size = new System.Drawing.Size(592, 349);
			this.Load += new System.EventHandler(this.WizardPageWelcome_Load);
			this.Controls.SetChildIndex(this.LabelPageTitle, 0);
			this.Controls.SetChildIndex(this.LabelPageDescription, 0);
			this.Controls.SetChildIndex(this.radioButtonFailover, 0);
			this.Controls.SetChildIndex(this.radioButtonDAG, 0);
			this.Controls.SetChildIndex(this.labelOption, 0);
			this.Controls.SetChildIndex(this.radioButtonHyperV, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

      }

      #endregion

		private System.Windows.Forms.Label labelOption;
		private System.Windows.Forms.RadioButton radioButtonDAG;
		private System.Windows.Forms.RadioButton radioButtonFailover;
		private System.Windows.Forms.RadioButton radioButtonHyperV;
		private System.Windows.Forms.ToolTip toolTipOptions;
   }
}
