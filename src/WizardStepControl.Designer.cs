namespace zennono
{
   partial class WizardStepControl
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
          this.toolTipSteps = new System.Windows.Forms.ToolTip(this.components);
          this.SuspendLayout();
          // 
          // toolTipSteps
          // 
          this.toolTipSteps.ShowAlways = true;
          // 
          // WizardStepControl
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.Name = "WizardStepControl";
          this.Size = new System.Drawing.Size(592, 57);
          this.Paint += new System.Windows.Forms.PaintEventHandler(this.WizardStepControl_Paint);
          this.ResumeLayout(false);

      }

      #endregion

      private System.Drawing.Font stepFont;
      private System.Drawing.Font boldStepFont;
      private System.Windows.Forms.ToolTip toolTipSteps;
   }
}
