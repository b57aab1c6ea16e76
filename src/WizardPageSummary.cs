/*
 * Review page that lists the wizard's data and sets the navigation buttons for the chosen option.
 * Each time it becomes active, the base class's PageSetActive rebuilds the summary control from
 * the pages the wizard selects. This page's GetSummaryInfo returns entries only for Display,
 * gathering node, agent, server and node IP entries from the wizard in that order. PageSetActive
 * then sets the title and, for Install, Add and Uninstall, a Commit button with its own caption
 * and tooltip; Display offers only Back and Cancel.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace zennono {

    /// <summary>
    /// A summary page -> displays the data set by the wizard in a summarized form before
    ///	allowing the user to accept or edit the input data or cancel out.
    /// </summary>
    public class WizardPageSummary : WizardPageSummaryBase  {
        #region Constructors

        /// <summary>
        /// The default constructor, uses the default page title (overridden at runtime based
        /// on the option selected - Install/Add/etc...)
        /// </summary>
        public WizardPageSummary() {
            // Sets up only the tooltip component; the summary control is created by the base class
            // constructor, which runs first.
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Collects the current cluster configuration when only displaying it.
        /// </summary>
        /// <returns>the summary entries; empty for any other option.</returns>
        public override IList<SummarizableEntry> GetSummaryInfo() {
            ClusterConfigWizardData inputData = (ClusterConfigWizardData)Wizard.WizardsData;
            // A new list is built on each call, and for options other than Display it is returned
            // empty rather than null.
            IList<SummarizableEntry> valueList = new List<SummarizableEntry>();

            // Only Display summarizes the current configuration here; other options leave this
            // page with nothing to add.
            if (inputData.ClusterConfigOption == ClusterConfigWizard.ClusterConfigOptions.Display) {
                // Nodes' type and IPs 
                IList<SummarizableEntry> nodeListInfo = ((ClusterConfigWizard)Wizard).GetNodeListSummaryInfo(NewLine, OptionIndent);
                // Each group is built by the wizard with this page's NewLine and OptionIndent, so
                // all four share one layout. They are appended in a fixed order: nodes, agent
                // settings, server settings, node IPs.
                foreach (SummarizableEntry item in nodeListInfo) {
                    valueList.Add(item);
                }
                IList<SummarizableEntry> avAgentSettingsSummaryInfo = ((ClusterConfigWizard)Wizard).GetAgentSettingsSummaryInfo(NewLine, OptionIndent);
                // add avagent settings data
                foreach (SummarizableEntry set in avAgentSettingsSummaryInfo) {
                    valueList.Add(set);
                }
                IList<SummarizableEntry> serverSettingsSummaryInfo = ((ClusterConfigWizard)Wizard).GetServerSettingsSummaryInfo(NewLine, OptionIndent);
                // add server settings data
                foreach (SummarizableEntry set in serverSettingsSummaryInfo) {
                    valueList.Add(set);
                }
                // nodes' IP's assigment
                IList<SummarizableEntry> nodeIPsSummaryInfo = ((ClusterConfigWizard)Wizard).GetNodeIPsSummaryInfo(NewLine, OptionIndent);
                // add node IP's data
                foreach (SummarizableEntry set in nodeIPsSummaryInfo) {
                    valueList.Add(set);
                }
            }
            return valueList;
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// Runs on every activation, so the title, buttons and default button are reset each time.
        /// An option outside the four handled below keeps the wizard's current buttons, with Commit
        /// as the default accept button.
        /// </summary>
        public override void PageSetActive(WizardEventArgs e) {
            // The base call runs PopulateSummary, so the summary is rebuilt before the buttons are
            // adjusted below.
            base.PageSetActive(e);

            // Keeps the wizard casts and resource lookups out of the designer.
            if (!DesignMode) {
                TitleText = ((ClusterConfigWizard)Wizard).FormatPageTitleText();
                DescriptionText = string.Empty;

                // set default button
                Wizard.SetDefaultAcceptButton(WizardButtons.Commit);

                // set buttons according to the selected option
                switch (((ClusterConfigWizardData)Wizard.WizardsData).ClusterConfigOption) {
                    // Display has no Commit button, so Cancel replaces the Commit default set
                    // above.
                    case ClusterConfigWizard.ClusterConfigOptions.Display:
                        Wizard.WizardButtons = WizardButtons.Back | WizardButtons.Cancel;
                        // set default button
                        Wizard.SetDefaultAcceptButton(WizardButtons.Cancel);
                        break;
                    // Install, Add and Uninstall share the same buttons and differ only in
                    // Commit's caption and tooltip resources.
                    case ClusterConfigWizard.ClusterConfigOptions.Install:
                        Wizard.WizardButtons = WizardButtons.Back | WizardButtons.Commit | WizardButtons.Cancel;
                        Wizard.CommitButtonText = Properties.Resources.Commit_Btn_Text_Install;
                        Wizard.SetButtonToolTip(WizardButtons.Commit, Properties.Resources.ToolTip_CommitBtn_Install);
                        break;
                    case ClusterConfigWizard.ClusterConfigOptions.Add:
                        Wizard.WizardButtons = WizardButtons.Back | WizardButtons.Commit | WizardButtons.Cancel;
                        Wizard.CommitButtonText = Properties.Resources.Commit_Btn_Text_Add;
                        Wizard.SetButtonToolTip(WizardButtons.Commit, Properties.Resources.ToolTip_CommitBtn_Add);
                        break;
                    case ClusterConfigWizard.ClusterConfigOptions.Uninstall:
                        Wizard.WizardButtons = WizardButtons.Back | WizardButtons.Commit | WizardButtons.Cancel;
                        Wizard.CommitButtonText = Properties.Resources.Commit_Btn_Text_Uninstall;
                        Wizard.SetButtonToolTip(WizardButtons.Commit, Properties.Resources.ToolTip_CommitBtn_Uninstall);
                        break;
                }
            }
        }

        /// <summary>
        /// Page load event: sets the summary label and the tooltips.
        /// </summary>
        private void WizardPageSummary_Load(object sender, EventArgs e) {

            if (!DesignMode) {
                ClusterConfigWizardData inputData = (ClusterConfigWizardData)Wizard.WizardsData;
                // Replaces the designer's "Options Summary:" label with the
                // Summary_Ctrl_Label_Text resource, formatted with the cluster type description as
                // argument {0}.
                this.SummaryControl.SummaryLabelText = string.Format(Properties.Resources.Summary_Ctrl_Label_Text, inputData.ClusterTypeDescription);
                // The same tooltip text goes both to the ToolTip component and to the
                // SummaryControl's own ToolTip property.
                toolTipSummary.SetToolTip(this.SummaryControl, Properties.Resources.ToolTip_Summary_Control);
                this.SummaryControl.ToolTip = Properties.Resources.ToolTip_Summary_Control;
            }
        }
        #endregion

        #region Fields

        private System.Windows.Forms.ToolTip toolTipSummary;
        /// <summary>
        /// Owns toolTipSummary and is disposed with the page.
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
        /// Sets only the title, description and tooltip; the summary control and its layout come
        /// from WizardPageSummaryBase.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.toolTipSummary = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // LabelPageDescription
            // 
            this.LabelPageDescription.Location = new System.Drawing.Point(14, 49);
            this.LabelPageDescription.Size = new System.Drawing.Size(469, 23);
            this.LabelPageDescription.TabIndex = 1;
            // 
            // LabelPageTitle
            // 
            this.LabelPageTitle.Size = new System.Drawing.Size(469, 64);
            this.LabelPageTitle.TabIndex = 0;
            this.LabelPageTitle.Text = "Cluster Config Summary - default title";
            // 
            // WizardPageSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "WizardPageSummary";
            this.Load += new System.EventHandler(this.WizardPageSummary_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
