using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;

namespace zennono
{
   public partial class WizardStepControl : UserControl
   {
      #region Constructor
      /// <summary>
      /// Init must follow InitializeComponent because it derives its fonts from this.Font and sets
      /// the paint styles on the built control.
      /// </summary>
      public WizardStepControl()
      {
         this.InitializeComponent();
         this.Init();
      }

      public WizardStepControl( List<string> steps )
      {
         this.InitializeComponent();
         this.Init();
         this.WizardSteps = steps;
      }
      #endregion

      #region Public Methods
      public List<string> WizardSteps
      {
         get { return this.wizardSteps; }
         set
         {
            // The incoming list is copied, so later changes to the caller's list do not reach this
            // control. Passing null leaves the control with no steps.
            this.wizardSteps.Clear();
            if ( value != null )
            {
               this.wizardSteps.InsertRange( 0, value );
            }
            // The metrics set Height, and BuildStepLabels reads Height to size the labels, so this
            // must run first.
            this.CalculateStepMetrics();

            this.BuildStepLabels();
            this.UpdateSteps();
         }
      }

      public int WizardStep
      {
         get { return currentStep; }
         set
         {
            // Out-of-range values are ignored silently and the current step is kept.
            if ( value >= 0 && value < this.wizardSteps.Count )
            {
               this.currentStep = value;
               this.UpdateSteps();
            }
         }
      }

      public string WizardStepText
      {
         get 
         {
            if (this.currentStep >= 0 && this.currentStep < this.wizardSteps.Count)
            {
               return this.wizardSteps[this.currentStep];
            }
            return string.Empty;
         }
      }

		/// <summary>
		/// The tooltip is applied to the control and to every step label, so hovering anywhere on
		/// the strip shows it.
		/// </summary>
		public string ToolTip
		{
			get { return toolTipSteps.GetToolTip( this ); }
			set
			{
			toolTipSteps.SetToolTip( this, value );
			foreach ( var subLabel in stepLabels )
			{
				this.toolTipSteps.SetToolTip( subLabel, value );
			}
		}
		}
      #endregion // Public Methods

		#region Base Overrides
		protected override void OnSizeChanged( EventArgs e )
		{
			base.OnSizeChanged( e );
			this.LayoutControls();
			// The layout fits new fonts to the new size; the labels take them here.
			this.UpdateSteps();
		}
		#endregion

      #region Implementation Methods
		private void Init()
		{
			this.stepFont = new Font( this.Font, FontStyle.Regular );
			this.boldStepFont = new Font( this.stepFont, FontStyle.Bold );
			
			// Set settings to make double-buffering work
			this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			this.SetStyle( ControlStyles.ContainerControl, true );
			this.SetStyle( ControlStyles.OptimizedDoubleBuffer, true );
			this.SetStyle( ControlStyles.ResizeRedraw, true );
		}

		/// <summary>
		/// longestStepText and maxRows start again for each WizardSteps assignment. Example: 3 rows
		/// gives a Height of 10 + 0 + 3 × (13 + 3) = 58.
		/// </summary>
		private void CalculateStepMetrics()
		{
			longestStepText = string.Empty;
			maxRows = 1;
			foreach ( var stepText in this.wizardSteps )
			{
				var trimmedStep = stepText.Trim();
				// Only single spaces split words. Two consecutive spaces produce an empty word,
				// which still counts toward maxRows.
				var words = trimmedStep.Split( new[] { ' ' } );
				foreach ( var word in words )
				{
					if ( word.Length > longestStepText.Length )
						longestStepText = word;
				}
				if ( words.Length > maxRows )
					maxRows = words.Length;
			}
			// calculate height given maximum number of rows, word size, etc.
			this.Height = this.colorBarThickness + this.colorBarLabelGap + (this.maxRows * (this.wordHeight + 3));
		}

		/// <summary>
		/// Every existing label is discarded and rebuilt from wizardSteps. Each new label copies
		/// the control's current tooltip.
		/// </summary>
		private void BuildStepLabels()
		{
			this.SuspendLayout();
			this.RemoveOldLabels();
			var i = 0;
			const int placeHolderWidth = 5; // no resize until LayoutControls
			var labelHeight = this.Height - this.colorBarLabelGap - this.colorBarThickness;
			foreach ( var stepText in this.wizardSteps )
			{
				var tbox = new TextBox();
				// With more than one row, the step text wraps inside a fixed-height multiline box.
				// Otherwise the box autosizes on a single line.
				if ( maxRows > 1 )
				{
					tbox.AutoSize = false;
					tbox.Multiline = true;
					tbox.WordWrap = true;
				}
				else
				{
					tbox.AutoSize = true;
					tbox.Multiline = false;
					tbox.WordWrap = false;
				}
				tbox.TextAlign = HorizontalAlignment.Center;
				tbox.Name = "StepLabel" + i.ToString( CultureInfo.InvariantCulture );
				tbox.Parent = this;
				tbox.Size = new Size( placeHolderWidth, labelHeight ); // placeholder - actual size is set in LayoutControls
				tbox.Text = stepText;
				tbox.BackColor = Control.DefaultBackColor;
				tbox.BorderStyle = BorderStyle.None;
				stepLabels.Add( tbox );

				this.Controls.Add( tbox );
				var tooltipText = this.toolTipSteps.GetToolTip( this );
				this.toolTipSteps.SetToolTip( tbox, tooltipText );
				++i;
			}

			this.LayoutControls();
			
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void RemoveOldLabels()
		{
			foreach ( var label in this.stepLabels )
			{
				label.Dispose();
			}
			this.stepLabels.Clear();
			// This removes all child controls, not only step labels, so the strip must contain
			// nothing else.
			this.Controls.Clear();
		}

		private void UpdateSteps()
		{
			foreach ( var label in this.stepLabels )
			{
				label.Font = this.stepFont;
			}
			// The current step may lie beyond a shorter new step list. In that case no label is
			// shown in bold.
			if ( this.stepLabels.Count > 0 && this.currentStep < this.stepLabels.Count )
			{
				this.stepLabels[this.currentStep].Font = this.boldStepFont;
			}
			this.Refresh();
		}

		private void LayoutControls()
		{
			var numSteps = this.wizardSteps.Count;
			// With no steps there is nothing to lay out, which also avoids a division by zero
			// below.
			if ( numSteps < 1 )
			{
				return;
			}

			this.SuspendLayout();

			// Content width within this control and resulting size of each step
			var graphics = Graphics.FromHwnd( this.Handle );
			var contentWidth = this.Width - this.MinimumSize.Width;
			// Example: width 592 with no minimum size and 4 steps gives 592 / 4 − 5 = 143 pixels
			// per step.
			var eachStepWidth = (contentWidth / numSteps) - interStepGap;

			// Set widths of step labels
			foreach ( var subLabel in stepLabels )
			{
				subLabel.Width = eachStepWidth;
			}

			// Adjust font in step labels to fit longest step label
			var stepTextSpace = eachStepWidth - (2 * this.stepTextMargin);
			this.AdjustFontToFit( graphics, stepTextSpace );

			// Layout the step labels in order starting from the left side
			var x = this.interStepGap;
			var y = this.colorBarThickness + this.colorBarLabelGap;
			foreach ( var subLabel in this.stepLabels )
			{
				subLabel.Location = new Point( x, y );
				// Labels start at one gap from the left and are separated by one gap, so n steps
				// use n × (width + gap).
				x = (x + eachStepWidth) + this.interStepGap;
			}
			graphics.Dispose();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Fonts are rebuilt from the control's font on every layout, and the size is lowered by
		/// 0.25 pt until the longest single word fits in stepTextSpace, or the size can go no lower.
		/// </summary>
		private void AdjustFontToFit( Graphics g, int stepTextSpace )
		{
			// Initialize font size to the same size as the control
			var fontsize = this.Font.Size;
			var fontfamily = this.Font.FontFamily;
			boldStepFont = new Font( fontfamily, fontsize, FontStyle.Bold );
			stepFont = new Font( fontfamily, fontsize, FontStyle.Regular );

			// Attempt to resize font until it fits within space available 
			do
			{
				var proposedSize = TextRenderer.MeasureText( g, longestStepText, boldStepFont, this.Size, this.textFormatFlags );
				if ( proposedSize.Width > stepTextSpace && fontsize > 0.25F )
				{
					fontsize -= 0.25F; // Use 1/4 point as quantum of font resizing
					boldStepFont.Dispose();
					stepFont.Dispose();
					boldStepFont = new Font( fontfamily, fontsize, FontStyle.Bold );
					stepFont = new Font( fontfamily, fontsize, FontStyle.Regular );
				}
				else
				{
					// Finished resizing - proposed font will work
					break;
				}
			} while ( true );
		}

		/// <summary>
		/// The color bars are drawn along the top edge, y = 0, with a pen as thick as
		/// colorBarThickness. Each bar is inset by colorBarMargin on both ends of its label.
		/// </summary>
		private void WizardStepControl_Paint( object sender, PaintEventArgs e )
		{
			var labelIndex = 0;
			foreach ( var subLabel in this.stepLabels )
			{
				// Determine color for color bar based on step
				var color = this.nextStepsColor;
				// Steps already done are green, the current step is yellow, and steps still ahead
				// are gray.
				if ( labelIndex < this.currentStep )
				{
					color = this.previousStepsColor;
				}
				else if ( labelIndex == this.currentStep )
				{
					color = this.currentStepColor;
				}

				// Caculate start and end coordinates of color bar
				var y = 0;
				int x1 = subLabel.Location.X + this.colorBarMargin;
				var start = new Point( x1, y );
				var end = new Point( (subLabel.Location.X + subLabel.Width) - this.colorBarMargin, y );

				// Draw the color bar
				using ( var pen = new Pen( color, this.colorBarThickness ) )
				{
					e.Graphics.DrawLine( pen, start, end );
				}

				++labelIndex;
			}
		}
      #endregion // Implementation Methods Methods

      #region Private Member Variables
      private List<string> wizardSteps = new List<string>();
      private List<TextBox> stepLabels = new List<TextBox>();
      
      private int currentStep = 0;

      private readonly int stepTextMargin = 0;
      private readonly int interStepGap = 5;
      private int wordHeight = 13;
      private string longestStepText = string.Empty;
      private int maxRows = 1;

      private TextFormatFlags textFormatFlags = TextFormatFlags.HorizontalCenter | TextFormatFlags.NoPadding;

      private readonly Color previousStepsColor = Color.Green;
      private readonly Color currentStepColor = Color.Yellow;
      private readonly Color nextStepsColor = Color.Gray;
      private readonly int colorBarThickness = 10;
      private readonly int colorBarLabelGap = 0;
      private readonly int colorBarMargin = 2;
      #endregion

   }
}
