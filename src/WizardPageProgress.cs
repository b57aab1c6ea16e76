#region Using directives
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ServiceProcess;
using System.Windows.Forms;
#endregion

namespace zennono {
    /// <summary>
    /// The "progress" (operation in progress) page in the wizard.
    /// </summary>
    public class WizardPageProgress : WizardPageBase {

        #region Constructors

        /// <summary>
        /// The default constructor, uses the default page title (overridden at runtime based
        /// on the option selected - Install/Add/etc...)
        /// </summary>
        public WizardPageProgress() {
            // The designer title is only a placeholder. Load replaces it with text built for the
            // selected option.
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called by the summary page populate method.  Returns a list of the data collected.
        ///	This page collects no data, so nothing is returned.
        /// </summary>
        /// <returns>a list of the data collected on this page.</returns>
        public override IList<SummarizableEntry> GetSummaryInfo() {
            // This page collects no data and returns null, not an empty list, so callers must
            // accept null.
            return null;
        }

        public override void SetDataToUIElements() {
            // no-op
        }

        public override void SetUIElementsToData() {
            // no-op
        }
        
        protected override void EnableAccordingToCurrentSelections() { 
            // no-op
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Called when the user switches to this page (either by clicking commit or via
        ///	the various buttons on the wizard).  Starts the wizard's workflow.
        /// </summary>
        /// <param name="e">Wizard event args</param>
        public override void PageSetActive(WizardEventArgs e) {
            base.PageSetActive(e);

            // The description is cleared on every activation so no text from an earlier pass stays
            // on screen.
            LabelPageDescription.Text = String.Empty;

            // All wizard buttons are hidden before the workflow starts, so the user cannot go back
            // or cancel while it runs.
            Wizard.WizardButtons = WizardButtons.None;

            // set the cursor to the wait cursor - will be reset by some later operation...
            Cursor.Current = Cursors.WaitCursor;

            ((ClusterConfigWizard)Wizard).DoWorkflow();
        }

        /// <summary>
        /// Called when the user switches away from the page (for any reason).
        /// </summary>
        public override void PageDeactivate() {
            base.PageDeactivate();

            // Restore the default cursor when leaving this page.
            Cursor.Current = Cursors.Default;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Present a textbox which reports the current status.  Used when adding, configuring or removing
        /// the cluster.  This is synchronous - this method does not return until the text has been set.
        /// </summary>
        private void UpdateStatusText(string statusText) {
            // Status events can be raised off the UI thread. Invoke marshals the update onto the
            // thread that owns the text box and blocks the caller until the text is set, so status
            // messages appear in the order they were raised.
            MethodInvoker dlgt = delegate() {
                textBoxStatus.Text = statusText;
            };
            Invoke(dlgt);
        }

        #endregion

        #region Fields

        private System.Windows.Forms.Label labelProgress;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.TextBox textBoxStatus;
        private System.Windows.Forms.ToolTip toolTipProgress;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Event Handlers

        /// <summary>
        /// Page load event: sets the title, hooks up the status change handler and the tooltips.
        /// </summary>
        private void WizardPageProgress_Load(object sender, EventArgs e) {
            // The designer has no wizard or status data, so the wiring below runs only at run
            // time.
            if (!DesignMode) {
                ClusterConfigWizard wiz = (ClusterConfigWizard)Wizard;
                // set page title and description text
                TitleText = wiz.FormatPageTitleText();
                DescriptionText = string.Empty;

                // set change handler method during "Page load" event (once it's ensured that this event is hooked up to the control)
                ClusterConfigWizard.StatusData.statusChanged += new StatusData.StatusChangedEventHandler(StatusData_statusChanged);

                // Tooltips
                toolTipProgress.SetToolTip(textBoxStatus, "This field contains a brief description of the current operation being performed");
            }
        }

        /// <summary>
        /// Handler whenever the status text changes...sets the status text box to match the current status..
        /// </summary>
        private void StatusData_statusChanged(StatusData statusData) {
            // This can run on whatever thread raised the event. UpdateStatusText handles the
            // marshalling.
            UpdateStatusText(statusData.StatusText);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.labelProgress = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.labelStatus = new System.Windows.Forms.Label();
            this.textBoxStatus = new System.Windows.Forms.TextBox();
            this.toolTipProgress = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // LabelPageDescription
            // 
            this.LabelPageDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelPageDescription.Location = new System.Drawing.Point(14, 84);
            this.LabelPageDescription.Size = new System.Drawing.Size(564, 36);
            this.LabelPageDescription.TabIndex = 1;
            this.LabelPageDescription.Text = "";
            this.LabelPageDescription.UseWaitCursor = true;
            // 
            // LabelPageTitle
            // 
            this.LabelPageTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelPageTitle.Location = new System.Drawing.Point(14, 14);
            this.LabelPageTitle.Size = new System.Drawing.Size(564, 66);
            this.LabelPageTitle.TabIndex = 0;
            this.LabelPageTitle.Text = "Progress - default title";
            this.LabelPageTitle.UseWaitCursor = true;
            // 
            // labelProgress
            // 
            this.labelProgress.AutoSize = true;
            this.labelProgress.Location = new System.Drawing.Point(18, 131);
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.Size = new System.Drawing.Size(51, 13);
            this.labelProgress.TabIndex = 2;
            this.labelProgress.Text = "Progress:";
            this.labelProgress.UseWaitCursor = true;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(21, 148);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(557, 23);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 3;
            this.progressBar.UseWaitCursor = true;
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(21, 196);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(40, 13);
            this.labelStatus.TabIndex = 4;
            this.labelStatus.Text = "Status:";
            // 
            // textBoxStatus
            // 
            this.textBoxStatus.CausesValidation = false;
            this.textBoxStatus.Location = new System.Drawing.Point(24, 213);
            this.textBoxStatus.Name = "textBoxStatus";
            this.textBoxStatus.ReadOnly = true;
            this.textBoxStatus.Size = new System.Drawing.Size(554, 20);
            this.textBoxStatus.TabIndex = 5;
            // 
            // WizardPageProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.textBoxStatus);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.labelProgress);
            this.Name = "WizardPageProgress";
            this.Size = new System.Drawing.Size(592, 349);
            this.Load += new System.EventHandler(this.WizardPageProgress_Load);
            this.Controls.SetChildIndex(this.labelProgress, 0);
            this.Controls.SetChildIndex(this.progressBar, 0);
            this.Controls.SetChildIndex(this.labelStatus, 0);
            this.Controls.SetChildIndex(this.textBoxStatus, 0);
            this.Controls.SetChildIndex(this.LabelPageTitle, 0);
            this.Controls.SetChildIndex(this.LabelPageDescription, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
