/*
 * Shows the outcome of the wizard's run. SetDataToUIElements fills the list box from the shared
 * ClusterConfigWizard.StatusData.StatusList. PageSetActive picks the title and whether the
 * agent-log button is shown from the wizard data's CompletionStatus, and the load handler fills
 * the results label with the chosen operation. The report is opened in Notepad where it lies in
 * GarladexInstVarDir. The agent log is first copied from GarladexClusterVarDir into
 * GarladexInstVarDir, opened, and deleted once Notepad closes.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
#endregion

namespace zennono {
    /// <summary>
    /// The result page -> displays the outcome of each step performed by the wizard and
    ///	lets the user view the detailed report and the agent log.
    /// </summary>
    public class WizardPageResult : WizardPageBase {
        #region Constructors

        /// <summary>
        /// The default constructor, uses the default page title (overridden at runtime based
        /// on the option selected - Install/Add/etc...)
        /// </summary>
        public WizardPageResult() {
            // Builds the designer controls; the agent-log button starts hidden until PageSetActive
            // sees a failed run.
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// This page collects no data, so nothing is returned.
        /// </summary>
        /// <returns>a list of the data collected on this page.</returns>
        public override IList<SummarizableEntry> GetSummaryInfo() {
            return null;
        }

        public override void SetDataToUIElements() {
            // Clearing first stops repeated calls from appending the same statuses twice.
            listBoxResults.Items.Clear();
            // A null list and an empty list both end up as a single placeholder line, so the list
            // box is never left blank.
            if (ClusterConfigWizard.StatusData.StatusList == null || ClusterConfigWizard.StatusData.StatusList.Count == 0) {
                listBoxResults.Items.Add("<no results to display>");
            } else {
                // Each status object becomes one list entry, in list order, and is shown through
                // its ToString text.
                listBoxResults.Items.AddRange(ClusterConfigWizard.StatusData.StatusList.ToArray());
            }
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
        ///	the various buttons on the wizard).  Sets the title according to the outcome.
        /// </summary>
        /// <param name="e">Wizard event args</param>
        public override void PageSetActive(WizardEventArgs e) {
            base.PageSetActive(e);

            LabelPageDescription.Text = String.Empty;

            // Back and Commit are not offered here, so the user can only restart the wizard or
            // leave it.
            Wizard.WizardButtons = WizardButtons.Restart | WizardButtons.Cancel;

            // Handle the "min" state when "enter" is pressed on this page
            Wizard.SetDefaultAcceptButton(WizardButtons.Restart);
            Wizard.SetDefaultCancelButton(WizardButtons.Cancel);

            string pageTitleText = String.Empty;
            
            // CompletionStatus in the wizard's shared data decides both the title and whether the
            // agent-log button is shown.
            ClusterConfigWizardData inputData = (ClusterConfigWizardData)Wizard.WizardsData;

            if (inputData.CompletionStatus == ClusterConfigWizard.CompletionStatus.Success) {
                pageTitleText = Properties.Resources.Wizard_ResultsPage_Success_Title;
                // A successful run hides the agent-log button; the report button stays available.
                buttonViewAvAgentLog.Visible = false;
            } else if (inputData.CompletionStatus == ClusterConfigWizard.CompletionStatus.Fail) {
                pageTitleText = Properties.Resources.Wizard_ResultsPage_Failure_Title;
                buttonViewAvAgentLog.Visible = true;
            } else {
                // Any other status gets this fixed text and leaves the agent-log button as it was:
                // hidden by the designer unless an earlier failed run showed it.
                pageTitleText = "Unknown configuration result";
            }
            TitleText = pageTitleText;
        }

        /// <summary>
        /// Page load event: sets the title, the results label and the tooltips.
        /// </summary>
        private void WizardPageResult_Load(object sender, EventArgs e) {

            // Skipped in the designer, where there is no running wizard to supply titles or data.
            if (!DesignMode) {
                // set page title and description text
                TitleText = ((ClusterConfigWizard)Wizard).FormatPageTitleText();
                DescriptionText = string.Empty;


                // Options not listed, such as Display, leave this empty.
                string cluster_operation = string.Empty;
                switch (((ClusterConfigWizardData)Wizard.WizardsData).ClusterConfigOption) {
                    case ClusterConfigWizard.ClusterConfigOptions.Install:
                        cluster_operation = "'Install'";
                        break;
                    case ClusterConfigWizard.ClusterConfigOptions.Add:
                        cluster_operation = "'Install New Nodes'";
                        break;
                    case ClusterConfigWizard.ClusterConfigOptions.Uninstall:
                        cluster_operation = "'Uninstall'";
                        break;
                }
                // Fills the {0} placeholder in the designer text. With Install the label reads
                // "Results of the 'Install' operation:", and with an unlisted option it reads
                // "Results of the  operation:". A second pass would find no placeholder and leave
                // the text unchanged.
                labelResults.Text = string.Format(labelResults.Text, cluster_operation);

                // Tooltips
                toolTipResults.SetToolTip(listBoxResults, "This list contains brief descriptions of each of the steps performed");
                toolTipResults.SetToolTip(buttonViewReport, "Use this button to view a detailed report of the wizard's operation");
                toolTipResults.SetToolTip(buttonViewAvAgentLog, "Use this button to view a detailed log of Garladex agent");
            }
        }
        #endregion

        /// <summary>
        /// Open the report file.
        /// </summary>
        private void buttonViewReport_Click(object sender, EventArgs e) {
            // No separator is added here, so GarladexInstVarDir must already end with one.
            string report = ((ClusterConfigWizard)Wizard).GarladexInstVarDir + "GarladexClusterConfiguration.log";
            // If the file is missing, no process is started and only a warning is shown.
            if (File.Exists(report)) {
                try {
                    ProcessStartInfo psi = new ProcessStartInfo();
                    psi.FileName = "notepad.exe";
                    psi.Arguments = report;
                    // Process.Start returns at once, so the handler does not wait for Notepad and
                    // the report file stays in place.
                    Process.Start(psi);
                }
                catch (Exception ex) {
                    // Failures to start Notepad are shown with their message instead of leaving
                    // the click handler.
                    string msg = "Unable to notepad to view the report due to the following error:\n" + ex.Message;
                    MessageBox.Show(msg, Properties.Resources.Application_Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            } else {
                string msg = "The report does not exist in the expected location:\n" + report;
                MessageBox.Show(msg, Properties.Resources.Application_Name, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// View the AvAgent log.
        /// </summary>
        private void buttonViewAvAgentLog_Click(object sender, EventArgs e) {
            ClusterConfigWizardData inputData = (ClusterConfigWizardData)Wizard.WizardsData;
            // Unlike the report path, a backslash is added here, so GarladexClusterVarDir is
            // expected without a trailing separator.
            string avagent = inputData.GarladexClusterVarDir + @"\avagent.log";
            // Checks the original log before any copy is made; without it nothing is copied or
            // opened.
            if (File.Exists(avagent)) {
                try {
                    // copy avagent log to garladex install folder first
                    string tempName = string.Format("avagent {0}.log", inputData.ClusterTypeDescription);
                    string logFile = ((ClusterConfigWizard)Wizard).GarladexInstVarDir + tempName;
                    // Overwrite is true, so a copy left over from an earlier view is replaced
                    // instead of making File.Copy throw.
                    File.Copy(avagent, logFile, true);
                    // Then open the same log file to avoid potential "Access denied" while open Network accessible avagent log with notepad
                    if (File.Exists(logFile)) {
                        ProcessStartInfo psi = new ProcessStartInfo();
                        psi.FileName = "notepad.exe";
                        psi.Arguments = logFile;
                        // Unlike the report button, this handler waits, first for Notepad to
                        // accept input and then for it to exit. The UI thread stays in this
                        // handler until Notepad is closed, and only then is the copy deleted.
                        using (Process p = Process.Start(psi)) {
                            p.WaitForInputIdle();
                            p.WaitForExit();
                        }
                        // remove tmp log
                        File.Delete(logFile);
                    } else {
                        // Reached only when File.Copy returned without throwing but the copy
                        // cannot be found.
                        string msg2 = "Due to an unknown error, the wizard was unable to copy the log file from its original location of\n"
                            + avagent + "\nto\n" + logFile;
                        MessageBox.Show(msg2, Properties.Resources.Application_Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                } catch (Exception ex) {
                    // Covers failures from the copy, from starting Notepad and from deleting the
                    // copy; if the delete fails, the copy stays in GarladexInstVarDir.
                    string msg = "Unable to view the log file via Notepad due to the following error:\n" + ex.Message;
                    MessageBox.Show(msg, Properties.Resources.Application_Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            } else {
                string msg = "The log file does not exist in the expected location of:\n" + avagent +
                    "\nIt is likely the cluster group for avagent service wasn't created correctly";
                MessageBox.Show(msg, Properties.Resources.Application_Name, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #region Fields

        private System.Windows.Forms.Label labelResults;
        /// <summary>
        /// Holds either the status objects or one placeholder string, as set by
        /// SetDataToUIElements.
        /// </summary>
        private System.Windows.Forms.ListBox listBoxResults;
        private System.Windows.Forms.Button buttonViewReport;
        /// <summary>
        /// Made visible only after a failed run, in PageSetActive.
        /// </summary>
        private System.Windows.Forms.Button buttonViewAvAgentLog;
        private System.Windows.Forms.ToolTip toolTipResults;
        /// <summary>
        /// Owns toolTipResults and is disposed together with the page.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        /// <summary>
        /// Designer layout; labelResults.Text holds the {0} placeholder that the load handler
        /// fills.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.labelResults = new System.Windows.Forms.Label();
            this.listBoxResults = new System.Windows.Forms.ListBox();
            this.buttonViewReport = new System.Windows.Forms.Button();
            this.buttonViewAvAgentLog = new System.Windows.Forms.Button();
            this.toolTipResults = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // LabelPageDescription
            // 
            this.LabelPageDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelPageDescription.Location = new System.Drawing.Point(14, 60);
            this.LabelPageDescription.Size = new System.Drawing.Size(564, 20);
            this.LabelPageDescription.TabIndex = 1;
            this.LabelPageDescription.Text = "";
            // 
            // LabelPageTitle
            // 
            this.LabelPageTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelPageTitle.Location = new System.Drawing.Point(14, 14);
            this.LabelPageTitle.Size = new System.Drawing.Size(564, 54);
            this.LabelPageTitle.TabIndex = 0;
            this.LabelPageTitle.Text = "Result Title Goes Here - Set At Runtime";
            // 
            // labelResults
            // 
            this.labelResults.AutoSize = true;
            this.labelResults.Location = new System.Drawing.Point(16, 84);
            this.labelResults.Name = "labelResults";
            this.labelResults.Size = new System.Drawing.Size(139, 13);
            this.labelResults.TabIndex = 2;
            this.labelResults.Text = "Results of the {0} operation:";
            // 
            // listBoxResults
            // 
            this.listBoxResults.FormattingEnabled = true;
            this.listBoxResults.HorizontalScrollbar = true;
            this.listBoxResults.Location = new System.Drawing.Point(19, 101);
            this.listBoxResults.Name = "listBoxResults";
            this.listBoxResults.Size = new System.Drawing.Size(426, 225);
            this.listBoxResults.TabIndex = 3;
            // 
            // buttonViewReport
            // 
            this.buttonViewReport.Location = new System.Drawing.Point(451, 101);
            this.buttonViewReport.Name = "buttonViewReport";
            this.buttonViewReport.Size = new System.Drawing.Size(127, 23);
            this.buttonViewReport.TabIndex = 4;
            this.buttonViewReport.Text = "View Detailed Report...";
            this.buttonViewReport.UseVisualStyleBackColor = true;
            this.buttonViewReport.Click += new System.EventHandler(this.buttonViewReport_Click);
            // 
            // buttonViewAvAgentLog
            // 
            this.buttonViewAvAgentLog.Location = new System.Drawing.Point(451, 130);
            this.buttonViewAvAgentLog.Name = "buttonViewAvAgentLog";
            this.buttonViewAvAgentLog.Size = new System.Drawing.Size(127, 23);
            this.buttonViewAvAgentLog.TabIndex = 5;
            this.buttonViewAvAgentLog.Text = "View Avagent log...";
            this.buttonViewAvAgentLog.UseVisualStyleBackColor = true;
            this.buttonViewAvAgentLog.Visible = false;
            this.buttonViewAvAgentLog.Click += new System.EventHandler(this.buttonViewAvAgentLog_Click);
            // 
            // WizardPageResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.buttonViewAvAgentLog);
            this.Controls.Add(this.buttonViewReport);
            this.Controls.Add(this.labelResults);
            this.Controls.Add(this.listBoxResults);
            this.Name = "WizardPageResult";
            this.Size = new System.Drawing.Size(592, 349);
            this.Load += new System.EventHandler(this.WizardPageResult_Load);
            this.Controls.SetChildIndex(this.LabelPageTitle, 0);
            this.Controls.SetChildIndex(this.LabelPageDescription, 0);
            this.Controls.SetChildIndex(this.listBoxResults, 0);
            this.Controls.SetChildIndex(this.labelResults, 0);
            this.Controls.SetChildIndex(this.buttonViewReport, 0);
            this.Controls.SetChildIndex(this.buttonViewAvAgentLog, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
