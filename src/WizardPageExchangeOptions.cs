/*
 * Lets the user pick one of four cluster configuration options (Install, Add, Uninstall, Display)
 * and keeps that choice in the wizard's shared ClusterConfigWizardData. When the page loads, the
 * radio button captions get the cluster type description and name, and the stored option is
 * checked. Each time the page becomes active, DetermineAvailableOptions enables buttons by
 * node-install state and dirtiness and then re-checks a default; when the environment is dirty,
 * warning icons mark Install and Add. Every CheckedChanged handler writes its option back to the
 * shared data, which GetSummaryInfo and OnQueryNext then read.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace zennono {
    /// <summary>
    /// @file    Wizard_ExchangePage.cs
    /// @date    2012.03.20
    /// @brief   Wizard page that controls the Exchange DAG Configuration. 
    /// </summary>
    public partial class WizardPageExchangeOptions : WizardPageBase
    {
        #region Constructors

        /// <summary>
        /// Passes the page title and description resources to WizardPageBase before the designer
        /// builds the child controls.
        /// </summary>
        public WizardPageExchangeOptions()
            : base(Properties.Resources.Wizard_ExchangePage_Title, Properties.Resources.Wizard_ExchangePage_Description)
        {
            InitializeComponent();
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Returns a list of SummarizableEntry's to display the summarized configuration 
        /// option specified by the user in the current wizard pages
        /// </summary>
        /// <returns></returns>
        public override IList<SummarizableEntry> GetSummaryInfo() {
            // Builds exactly one entry for the chosen option: indent, heading resource, the
            // cluster name in single quotes, then NewLine. For cluster C1 with Install, the text
            // is OptionIndent + install heading + 'C1' + NewLine. Because the text is more than a
            // bare NewLine, the summary control highlights the part before the line break.
            ClusterConfigWizardData wizardData     = (ClusterConfigWizardData)Wizard.WizardsData;
            string                  clusterName    = wizardData.ClusterName;
            IList<SummarizableEntry> summaryInfo   = new List<SummarizableEntry>();
            
            // There is no default case, so an option value outside these four returns an empty
            // list and adds nothing to the summary.
            switch (wizardData.ClusterConfigOption) {
                case ClusterConfigWizard.ClusterConfigOptions.Install: 
                    // Install Option 
                    summaryInfo.Add(new SummarizableEntry(OptionIndent + Properties.Resources.Exchange_Install_Summary_Heading + "\'" + clusterName + 
						"\'" + NewLine));
                    break;
                case ClusterConfigWizard.ClusterConfigOptions.Add:
					// Add Option 
					summaryInfo.Add(new SummarizableEntry(OptionIndent + Properties.Resources.Exchange_Add_Summary_Heading + "\'" + clusterName + 
						"\'" + NewLine));
					break;
                case ClusterConfigWizard.ClusterConfigOptions.Uninstall:
                    // Uninstall Option 
					summaryInfo.Add(new SummarizableEntry(OptionIndent + Properties.Resources.Exchange_Uninstall_Summary_Heading + "\'" + clusterName + 
						"\'" + NewLine ));
					break;
                case ClusterConfigWizard.ClusterConfigOptions.Display:
                    // Display Option
                    summaryInfo.Add(new SummarizableEntry(OptionIndent + Properties.Resources.Exchange_Display_Summary_Heading + "\'" + clusterName + 
                        "\'" + NewLine));
                    break;
            }

            return summaryInfo;
        }

        /// <summary>
        /// Sets the stored cluster configuration data to the controls.
        /// </summary>
        public override void SetDataToUIElements() {
        }

        /// <summary>
        /// Set the controls' values back to the cluster configuration data.
        /// </summary>
        public override void SetUIElementsToData() {
        }

        /// <summary>
        /// Enables/disables controls according to the selections made.
        /// </summary>
        protected override void EnableAccordingToCurrentSelections() {
        }

        /// <summary>
        /// Handler for when this wizard page becomes active
        /// </summary>
        /// <param name="e"></param>
        public override void PageSetActive(WizardEventArgs e) {
            // The base handler runs first, then this page sets the wizard buttons for its own
            // state.
            base.PageSetActive(e);

            Wizard.EnableNextButton(true);
            Wizard.SetDefaultAcceptButton(WizardButtons.Next);
            Wizard.CancelButtonText = Properties.Resources.Button_Text_Cancel;

            // This can check Install, Add, Uninstall or Display, and each handler then overwrites
            // ClusterConfigOption. So on every activation the stored option is replaced by the
            // first enabled choice.
            DetermineAvailableOptions();

            ClusterConfigWizardData wizData = (ClusterConfigWizardData)Wizard.WizardsData;
            // The same warning icon is shown next to both Install and Add, each with its own
            // message. Setting an empty string clears an ErrorProvider error, which removes
            // warnings left from an earlier, dirty activation.
            if (wizData.IsClusterEnvDirty) {
                errorProviderInstallWhenDirty.Icon = ((ClusterConfigWizard)Wizard).GetIcon(ClusterConfigWizard.IconTypes.Warning);
                errorProviderInstallWhenDirty.SetError(radioButtonInstall, Properties.Resources.Install_When_Cluster_Is_Dirty);

                errorProviderAddWhenDirty.Icon = ((ClusterConfigWizard)Wizard).GetIcon(ClusterConfigWizard.IconTypes.Warning);
                errorProviderAddWhenDirty.SetError(radioButtonAdd, Properties.Resources.Add_When_Cluster_Is_Dirty);
            } else {
                errorProviderInstallWhenDirty.SetError(radioButtonInstall, "");
                errorProviderAddWhenDirty.SetError(radioButtonAdd, "");
            }
        }

        /// <summary>
        /// Controls the continuation of the wizard. 
        /// </summary>
        public override void OnQueryNext(WizardBase sender, WizardEventArgs e) {
            // Next proceeds by default; only a declined Install confirmation on a dirty cluster
            // cancels it.
            e.Cancel = false;

            ClusterConfigWizardData wizardData = (ClusterConfigWizardData)Wizard.WizardsData;

            // Prompt the user to confirm the Install operation when the cluster has already
            // been dirtied by a previous install or add operation
            if (wizardData.IsClusterEnvDirty && radioButtonInstall.Checked) {
                // Collects the names of nodes whose agent is already installed, one per line, for
                // the confirmation text.
                StringBuilder clusterNodes = new StringBuilder();
                foreach (cluster_node node in wizardData.ClusterNodes) {
                    if(node.is_agent_installed) {
                        clusterNodes.AppendLine(node.name);
                    }
                }
                // This message text is built inline rather than taken from resources, unlike the
                // other user-facing strings on this page.
                string confirmInstallBody = @"In order to complete the Install operation, the agent service '" + 
                    wizardData.BackupAgentServiceName + @"' on the following nodes will be overwritten:" + "\n" +
                    clusterNodes.ToString() + "\n" + 
                    @"Do you wish to proceed?";

                DialogResult result = MessageBox.Show(confirmInstallBody,
                                                      Properties.Resources.Application_Name, 
                                                      MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                // Answering No keeps the wizard on this page; Yes lets the Install proceed.
                if (result == DialogResult.No) {
                    e.Cancel = true;
                } else {
                    e.Cancel = false;
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Determine what options are available on the page.
        /// </summary>
        private void DetermineAvailableOptions() {
            // Display is never disabled here. When the environment is dirty and some or all nodes
            // are installed, only Install stays enabled among the other three. If
            // WhatNodesInstalled matches no case, the enabled states from the previous activation
            // remain.
            ClusterConfigWizardData wizardData = (ClusterConfigWizardData)Wizard.WizardsData;
            switch (wizardData.WhatNodesInstalled)
            {
                case ClusterConfigWizardData.NodesInstalled.NoNodesInstalled:
                    // No nodes are installed, limit the options to Install or Display
                    radioButtonInstall.Enabled = true;
                    radioButtonAdd.Enabled = false;
                    radioButtonUninstall.Enabled = false;
                    break;
                case ClusterConfigWizardData.NodesInstalled.SomeNodesInstalled:
                    // Some nodes are installed, limit the options to Add, Uninstall or Display
                    if (!wizardData.IsClusterEnvDirty) {
                        radioButtonInstall.Enabled = false;
                        radioButtonAdd.Enabled = true;
                        radioButtonUninstall.Enabled = true;
                    } else {
                        radioButtonInstall.Enabled = true;
                        radioButtonAdd.Enabled = false;
                        radioButtonUninstall.Enabled = false;
                    }
                    break;
                case ClusterConfigWizardData.NodesInstalled.AllNodesInstalled:
                    // All nodes are installed, limit the options to Uninstall or Display
                    if (!wizardData.IsClusterEnvDirty) {
                        radioButtonInstall.Enabled = false;
                        radioButtonAdd.Enabled = false;
                        radioButtonUninstall.Enabled = true;
                    } else {
                        radioButtonInstall.Enabled = true;
                        radioButtonAdd.Enabled = false;
                        radioButtonUninstall.Enabled = false;
                    }
                    break;
            }

            
            // Checks the first enabled button in the order Install, Add, Uninstall, falling back
            // to Display. For example, with some nodes installed and a clean environment, Install
            // is disabled and so unchecked, and Add is enabled and becomes checked. Checking one
            // radio button clears the others in the same container.
            radioButtonInstall.Checked   = radioButtonInstall.Enabled; 
            if (!radioButtonInstall.Checked) {

                radioButtonAdd.Checked = radioButtonAdd.Enabled; 
                if (!radioButtonAdd.Checked) {

                    // Select initial default
                    radioButtonUninstall.Checked = radioButtonUninstall.Enabled;
                    if (!radioButtonUninstall.Checked) {

                        // Display is the fallback, so one option is always selected even when the
                        // other three are disabled.
                        radioButtonDisplay.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// The designer captions hold {0} and {1} placeholders. Formatting overwrites Text, so the
        /// placeholders are gone after this runs once.
        /// </summary>
        private void WizardPageExchangeOptions_Load(object sender, EventArgs e) {
            ClusterConfigWizardData wizardData = (ClusterConfigWizardData)Wizard.WizardsData;
            radioButtonInstall.Text   = String.Format(radioButtonInstall.Text, wizardData.ClusterTypeDescription, wizardData.ClusterName);
            radioButtonAdd.Text       = String.Format(radioButtonAdd.Text, wizardData.ClusterTypeDescription, wizardData.ClusterName);
            radioButtonUninstall.Text = String.Format(radioButtonUninstall.Text, wizardData.ClusterTypeDescription, wizardData.ClusterName);
            radioButtonDisplay.Text   = String.Format(radioButtonDisplay.Text, wizardData.ClusterTypeDescription, wizardData.ClusterName);

            // Re-checks the option already stored in the wizard data. Its CheckedChanged handler
            // then writes back the same value.
            switch (wizardData.ClusterConfigOption) {
                case ClusterConfigWizard.ClusterConfigOptions.Install:
                    radioButtonInstall.Checked = true;
                    break;
                case ClusterConfigWizard.ClusterConfigOptions.Add:
                    radioButtonAdd.Checked = true;
                    break;
                case ClusterConfigWizard.ClusterConfigOptions.Uninstall:
                    radioButtonUninstall.Checked = true;
                    break;
                case ClusterConfigWizard.ClusterConfigOptions.Display:
                    radioButtonDisplay.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Acts only when the button becomes checked, because unchecking the previous selection
        /// also raises CheckedChanged. Without this check, the option would be overwritten by the
        /// deselected button.
        /// </summary>
        private void radioButtonInstall_CheckedChanged(object sender, EventArgs e) {
            if (radioButtonInstall.Checked) {
                ClusterConfigWizardData data = (ClusterConfigWizardData)Wizard.WizardsData;
                data.ClusterConfigOption     = ClusterConfigWizard.ClusterConfigOptions.Install;
            }
        }

        /// <summary>
        /// Same pattern as the Install handler: only the newly checked button records Add.
        /// </summary>
        private void radioButtonAdd_CheckedChanged(object sender, EventArgs e) {
            if (radioButtonAdd.Checked) {
                ClusterConfigWizardData data = (ClusterConfigWizardData)Wizard.WizardsData;
                data.ClusterConfigOption = ClusterConfigWizard.ClusterConfigOptions.Add;
            }
        }

        /// <summary>
        /// Records Uninstall only on becoming checked, not on being cleared.
        /// </summary>
        private void radioButtonUninstall_CheckedChanged(object sender, EventArgs e) {
            if (radioButtonUninstall.Checked) {
                ClusterConfigWizardData data = (ClusterConfigWizardData)Wizard.WizardsData;
                data.ClusterConfigOption = ClusterConfigWizard.ClusterConfigOptions.Uninstall;
            }
        }

        /// <summary>
        /// Records Display only on becoming checked; Display is also the default selection
        /// DetermineAvailableOptions falls back to.
        /// </summary>
        private void radioButtonDisplay_CheckedChanged(object sender, EventArgs e) {
            if (radioButtonDisplay.Checked) {
                ClusterConfigWizardData data = (ClusterConfigWizardData)Wizard.WizardsData;
                data.ClusterConfigOption = ClusterConfigWizard.ClusterConfigOptions.Display;
            }
        }

        #endregion
    }
}
