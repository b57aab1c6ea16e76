/*
 * Lets the user choose whether to install, add nodes to, uninstall or display the client
 * configuration for a cluster, and keeps that choice in the shared ClusterConfigWizardData. On
 * Load the designer's placeholder texts are filled with the cluster type and name, and the radio
 * matching the stored option is checked. Each CheckedChanged handler then writes the newly checked
 * option back to the wizard data. Every time the page becomes active, PageSetActive recomputes
 * which options are enabled, checks the first enabled one and shows warnings for a dirty
 * environment; OnQueryNext confirms an Install that would overwrite agents.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using zennono.Properties;

namespace zennono
{
    public partial class WizardPageHyperVOptions : WizardPageBase
    {

        #region Public constructors

        /// <summary>
        /// Title and description resources go to the base page; InitializeComponent then creates
        /// the radios, whose texts are {0}/{1} templates until Load fills them.
        /// </summary>
        public WizardPageHyperVOptions() : base(Resources.Wizard_HyperVPage_Title, Resources.Wizard_HyperVPage_Description)
        {
            InitializeComponent();
        }

        #endregion


        #region Public methods

        /// <summary>
        /// Builds a single summary line from the stored ClusterConfigOption, e.g. OptionIndent +
        /// the install heading + 'Cluster1' + NewLine for Install on a cluster named Cluster1. A
        /// value outside the four cases yields an empty list.
        /// </summary>
        public override IList<SummarizableEntry> GetSummaryInfo()
        {
            ClusterConfigWizardData wizardData = (ClusterConfigWizardData)Wizard.WizardsData;
            string clusterName = wizardData.ClusterName;

            IList<SummarizableEntry> summaryInfo = new List<SummarizableEntry>();

            switch (wizardData.ClusterConfigOption)
            {
                case ClusterConfigWizard.ClusterConfigOptions.Install:
                    summaryInfo.Add(new SummarizableEntry(OptionIndent + Resources.HyperV_Install_Summary_Heading +
                                                          "'" + clusterName+"'" + NewLine));
                    break;
                case ClusterConfigWizard.ClusterConfigOptions.Add:
                    summaryInfo.Add(new SummarizableEntry(OptionIndent + Resources.HyperV_Add_Summary_Heading +
                                                          "'" + clusterName+"'" + NewLine));
                    break;
                case ClusterConfigWizard.ClusterConfigOptions.Uninstall:
                    summaryInfo.Add(new SummarizableEntry(OptionIndent + Resources.HyperV_Uninstall_Summary_Heading +
                                                          "'" + clusterName + "'" + NewLine));
                    break;
                case ClusterConfigWizard.ClusterConfigOptions.Display:
                    summaryInfo.Add(new SummarizableEntry(OptionIndent + Resources.HyperV_Display_Summary_Heading +
                                                          "'" + clusterName + "'" + NewLine));
                    break;
            }

            return summaryInfo;
        }

        /// <summary>
        /// Nothing to copy in either direction: the radio handlers store the option as soon as a
        /// button is checked, and PageSetActive selects the radios itself.
        /// </summary>
        public override void SetDataToUIElements()
        {
        }

        public override void SetUIElementsToData()
        {
        }

        protected override void EnableAccordingToCurrentSelections()
        {
            // nothing to do here
        }

        /// <summary>
        /// Order matters here: DetermineAvailableOptions runs on every activation and checks the
        /// first enabled radio, so it replaces whatever Load or an earlier visit selected, and the
        /// resulting CheckedChanged event updates ClusterConfigOption before Next can be pressed.
        /// </summary>
        public override void PageSetActive(WizardEventArgs e)
        {
            base.PageSetActive(e);
            Wizard.EnableNextButton(true);
            Wizard.SetDefaultAcceptButton(WizardButtons.Next);
            Wizard.CancelButtonText = Resources.Button_Text_Cancel;
            DetermineAvailableOptions();

            ClusterConfigWizardData wizardData = (ClusterConfigWizardData)Wizard.WizardsData;
            // A dirty environment puts a warning icon beside both Install and Add; otherwise both
            // messages are cleared so a warning from an earlier visit does not remain.
            if (wizardData.IsClusterEnvDirty)
            {
                errorProviderInstallWhenDirty.Icon = ((ClusterConfigWizard)Wizard).GetIcon(ClusterConfigWizard.IconTypes.Warning);
                errorProviderInstallWhenDirty.SetError(radioButtonInstall, Resources.Install_When_Cluster_Is_Dirty);
                errorProviderAddWhenDirty.Icon = ((ClusterConfigWizard)Wizard).GetIcon(ClusterConfigWizard.IconTypes.Warning);
                errorProviderAddWhenDirty.SetError(radioButtonAdd, Resources.Add_When_Cluster_Is_Dirty);
            }
            else
            {
                errorProviderInstallWhenDirty.SetError(radioButtonInstall, String.Empty);
                errorProviderAddWhenDirty.SetError(radioButtonAdd, String.Empty);
            }
        }

        /// <summary>
        /// Lets the wizard advance unless the environment is dirty and Install is selected. In that
        /// case it lists every node whose agent is already installed and asks the user to confirm
        /// overwriting the agent service. For nodes A (installed) and B (not installed), only A is
        /// named. With no such node the list is blank, but the question is still asked. Answering
        /// No cancels the move to the next page.
        /// </summary>
        public override void OnQueryNext(WizardBase sender, WizardEventArgs e)
        {
            e.Cancel = false;

            ClusterConfigWizardData wizardData = (ClusterConfigWizardData)Wizard.WizardsData;
            if (wizardData.IsClusterEnvDirty && radioButtonInstall.Checked)
            {
                StringBuilder agentServicesOnNodes = new StringBuilder();
                foreach (cluster_node node in wizardData.ClusterNodes)
                {
                    if (node.is_agent_installed)
                    {
                        agentServicesOnNodes.AppendLine(node.name);
                    }
                }
                string message =
                    "In order to complete the Install operation, the agent service '" + wizardData.BackupAgentServiceName +
                    "' on the following nodes will be overwritten:\n" + agentServicesOnNodes.ToString() + "\nDo you wish to proceed?";
                DialogResult result = MessageBox.Show(message, Resources.Application_Name, MessageBoxButtons.YesNo,
                                                      MessageBoxIcon.Warning);
                if (result == DialogResult.No)
                {
                    e.Cancel = true;
                }
                else
                {
                    e.Cancel = false;
                }
            }
        }

        /// <summary>
        /// Enables options from how many nodes have the client installed: none allows only Install,
        /// some allows Add and Uninstall, and all allows only Uninstall. A dirty environment in
        /// either installed case falls back to Install only. Display is never disabled here, and a
        /// value outside these three cases keeps the previous Enabled states.
        /// </summary>
        private void DetermineAvailableOptions()
        {

            ClusterConfigWizardData wizardData = (ClusterConfigWizardData)Wizard.WizardsData;

            switch (wizardData.WhatNodesInstalled)
            {
                case ClusterConfigWizardData.NodesInstalled.NoNodesInstalled:
                    radioButtonInstall.Enabled = true;
                    radioButtonAdd.Enabled = false;
                    radioButtonUninstall.Enabled = false;
                    break;
                case ClusterConfigWizardData.NodesInstalled.SomeNodesInstalled:
                    if (!wizardData.IsClusterEnvDirty)
                    {
                        radioButtonInstall.Enabled = false;
                        radioButtonAdd.Enabled = true;
                        radioButtonUninstall.Enabled = true;
                    }
                    else
                    {
                        radioButtonInstall.Enabled = true;
                        radioButtonAdd.Enabled = false;
                        radioButtonUninstall.Enabled = false;
                    }
                    break;
                case ClusterConfigWizardData.NodesInstalled.AllNodesInstalled:
                    if (!wizardData.IsClusterEnvDirty)
                    {
                        radioButtonInstall.Enabled = false;
                        radioButtonAdd.Enabled = false;
                        radioButtonUninstall.Enabled = true;
                    }
                    else
                    {
                        radioButtonInstall.Enabled = true;
                        radioButtonAdd.Enabled = false;
                        radioButtonUninstall.Enabled = false;
                    }
                    break;
            }

            // pick the first one that is enabled
            radioButtonInstall.Checked = radioButtonInstall.Enabled;
            // Checking a radio unchecks its siblings in the same container and fires its handler,
            // which stores the option. Example: some nodes installed and not dirty leaves Install
            // disabled, so Add is checked and ClusterConfigOption becomes Add. Display is chosen
            // only when Install, Add and Uninstall are all disabled.
            if (!radioButtonInstall.Checked)
            {
                radioButtonAdd.Checked = radioButtonAdd.Enabled;
                if (!radioButtonAdd.Checked)
                {
                    radioButtonUninstall.Checked = radioButtonUninstall.Enabled;
                    if (!radioButtonUninstall.Checked)
                    {
                        radioButtonDisplay.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// String.Format replaces the designer's {0}/{1} placeholders with the cluster type
        /// description and cluster name. Afterwards the radio for the option already held in the
        /// wizard data is checked, though PageSetActive may later select another.
        /// </summary>
        private void WizardPageHyperVOptions_Load(object sender, EventArgs e)
        {
            ClusterConfigWizardData wizardData = (ClusterConfigWizardData)Wizard.WizardsData;
            LabelPageTitle.Text = String.Format(LabelPageTitle.Text, wizardData.ClusterTypeDescription);
            radioButtonInstall.Text = String.Format(radioButtonInstall.Text, wizardData.ClusterTypeDescription, wizardData.ClusterName);
            radioButtonAdd.Text = String.Format(radioButtonAdd.Text, wizardData.ClusterName);
            radioButtonUninstall.Text = String.Format(radioButtonUninstall.Text, wizardData.ClusterTypeDescription, wizardData.ClusterName);
            radioButtonDisplay.Text = String.Format(radioButtonDisplay.Text, wizardData.ClusterName);
            toolTipOptions.SetToolTip(radioButtonInstall, "Select this option to install and configure Avamar clients on all " + wizardData.ClusterTypeDescription + " nodes");
            toolTipOptions.SetToolTip(radioButtonAdd, "Select this option to install and configure Avamar clients on " + wizardData.ClusterTypeDescription + " nodes");
            toolTipOptions.SetToolTip(radioButtonDisplay, "Select this option to display information for all Avamar clients in the cluster");
            toolTipOptions.SetToolTip(radioButtonUninstall, "Select this option to uninstall Avamar clients from all " + wizardData.ClusterTypeDescription + " nodes");

            switch (wizardData.ClusterConfigOption)
            {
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

        #endregion // Public methods

        #region EventHandlers

        /// <summary>
        /// Each handler acts only when its button becomes checked, because CheckedChanged also
        /// fires when the button is unchecked. This keeps ClusterConfigOption equal to the single
        /// checked radio.
        /// </summary>
        private void radioButtonInstall_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonInstall.Checked)
            {
                ClusterConfigWizardData wizardData = (ClusterConfigWizardData)Wizard.WizardsData;
                wizardData.ClusterConfigOption = ClusterConfigWizard.ClusterConfigOptions.Install;
            }
        }

        private void radioButtonAdd_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonAdd.Checked)
            {
                ClusterConfigWizardData wizardData = (ClusterConfigWizardData)Wizard.WizardsData;
                wizardData.ClusterConfigOption = ClusterConfigWizard.ClusterConfigOptions.Add;
            }
        }

        private void radioButtonUninstall_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonUninstall.Checked)
            {
                ClusterConfigWizardData wizardData = (ClusterConfigWizardData)Wizard.WizardsData;
                wizardData.ClusterConfigOption = ClusterConfigWizard.ClusterConfigOptions.Uninstall;
            }
        }

        private void radioButtonDisplay_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonDisplay.Checked)
            {
                ClusterConfigWizardData wizardData = (ClusterConfigWizardData)Wizard.WizardsData;
                wizardData.ClusterConfigOption = ClusterConfigWizard.ClusterConfigOptions.Display;
            }
        }

        #endregion // EventHandlers
    }
}
