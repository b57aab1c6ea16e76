/*
 * Shows the cluster nodes on an uninstall page and builds the summary of what the uninstall will
 * touch. SetDataToUIElements fills the list view with every node's name and state from the shared
 * wizard data. GetSummaryInfo joins the wizard's node, agent, server and node-IP summaries, then
 * details only nodes that are up and have the agent installed. The page has no inputs, so
 * validation always passes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using zennono.Properties;

namespace zennono
{
    public partial class WizardPageHyperVUninstallNodes : HyperVPageBase
    {

        #region Public constructors

        public WizardPageHyperVUninstallNodes()
        {
            InitializeComponent();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Sections are appended in a fixed order, each copied entry by entry from the list the
        /// wizard returns, before the uninstall list is added last.
        /// </summary>
        public override IList<SummarizableEntry> GetSummaryInfo()
        {
            ClusterConfigWizardData wizardData = (ClusterConfigWizardData)Wizard.WizardsData;

            IList<SummarizableEntry> summaryInfo = new List<SummarizableEntry>();

            // hierarchy is
            // summarize nodes setting (name, ip address, and agent install state) - common for all pages
            // summarize agent settings
            // summarize server settings
            // summarize node IP settings
            // summarize active nodes list

            //
            // nodes set
            //
            IList<SummarizableEntry> nodeSummaryInfo = ((ClusterConfigWizard)Wizard).GetNodeListSummaryInfo(NewLine, OptionIndent);
            foreach (SummarizableEntry entry in nodeSummaryInfo)
            {
                summaryInfo.Add(entry);
            }

            //
            // AGENT configuration set
            //
            IList<SummarizableEntry> agentSettingsInfo = ((ClusterConfigWizard)Wizard).GetAgentSettingsSummaryInfo(NewLine, OptionIndent);
            foreach (SummarizableEntry entry in agentSettingsInfo)
            {
                summaryInfo.Add(entry);
            }

            //
            // server configuration set
            //
            IList<SummarizableEntry> serverSettingsInfo = ((ClusterConfigWizard)Wizard).GetServerSettingsSummaryInfo(NewLine, OptionIndent);
            foreach (SummarizableEntry entry in serverSettingsInfo)
            {
                summaryInfo.Add(entry);
            }

            // nodes data
            IList<SummarizableEntry> nodeIPsInfo = ((ClusterConfigWizard)Wizard).GetNodeIPsSummaryInfo(NewLine, OptionIndent);
            foreach (SummarizableEntry entry in nodeIPsInfo)
            {
                summaryInfo.Add(entry);
            }

            // counter counts the nodes listed below, so an empty result gets a None line.
            // ipAddressCounter counts one node's addresses and is reset after each listed node.
            int counter = 0;
            int ipAddressCounter = 0;

            summaryInfo.Add(new SummarizableEntry(NewLine));
            summaryInfo.Add(new SummarizableEntry(Resources.Nodes_To_Uninstall_List + NewLine, FontStyle.Bold));

            // Only nodes that are Up and have the agent installed are listed. A node with two
            // addresses yields a name line, a state line, an installed line, an IP heading and two
            // IP lines; with no addresses, the IP heading is followed by a None line.
            foreach (cluster_node node in wizardData.ClusterNodes)
            {
                if ((cluster_node_state.Up == node.state) && (node.is_agent_installed))
                {
                    summaryInfo.Add(new SummarizableEntry(OptionIndent + Resources.Node_Name_Is + node.name + NewLine));
                    summaryInfo.Add(new SummarizableEntry(OptionIndent + OptionIndent + Resources.Node_Status_Is + node.state + NewLine));

                    // Generic_Installed_Is is formatted with the client description, and the text
                    // of the installed flag is appended after it.
                    string officialMessage = String.Format(Resources.Generic_Installed_Is,
                        Resources.Official_Windows_Backup_Client_Description);
                    summaryInfo.Add(new SummarizableEntry(OptionIndent + OptionIndent + officialMessage + node.is_agent_installed + NewLine));

                    // add node IP addresses
                    summaryInfo.Add(new SummarizableEntry(OptionIndent + OptionIndent + Resources.Node_IP_List + NewLine));
                    foreach (string ipAddress in node.ip_addresses_list)
                    {
                        summaryInfo.Add(new SummarizableEntry(OptionIndent + OptionIndent + OptionIndent + Resources.Node_IP_Is + ipAddress + NewLine));
                        ipAddressCounter += 1;
                    }
                    if (0 == ipAddressCounter)
                    {
                        summaryInfo.Add(new SummarizableEntry(OptionIndent + Resources.None_Available + NewLine));
                    }

                    // cleanup
                    ipAddressCounter = 0;
                    counter += 1;
                }
            }

            if (0 == counter)
            {
                summaryInfo.Add(new SummarizableEntry(OptionIndent + Resources.None_Available + NewLine));
            }

            return summaryInfo;
        }

        /// <summary>
        /// Clearing first keeps rows from doubling if this runs again. Every node is shown,
        /// including nodes the summary leaves out because they are not up or lack the agent. The
        /// state subitem fills the Status column.
        /// </summary>
        public override void SetDataToUIElements()
        {
            ClusterConfigWizardData wizardData = (ClusterConfigWizardData)Wizard.WizardsData;

            listViewNodes.Items.Clear();
            ListViewItem anItem;
            foreach (cluster_node node in wizardData.ClusterNodes)
            {
                anItem = new ListViewItem();
                anItem.Text = node.name;
                anItem.SubItems.Add(node.state.ToString());
                listViewNodes.Items.Add(anItem);
            }
        }

        public override void SetUIElementsToData()
        {
        }

        protected override void EnableAccordingToCurrentSelections()
        {
            // nothing to do
        }

        /// <summary>
        /// Nothing on this page can be edited, so it always validates.
        /// </summary>
        public override bool ValidatePage()
        {
            return true;
        }

        /// <summary>
        /// The tooltip text needs the cluster type description from the wizard data, so it is set
        /// on Load rather than in the designer.
        /// </summary>
        private void WizardPageHyperVUninstallNodes_Load(object sender, EventArgs e)
        {
            ClusterConfigWizardData wizardData = (ClusterConfigWizardData)Wizard.WizardsData;
            toolTipNodes.SetToolTip(listViewNodes, "This list contains all nodes from which the " + wizardData.ClusterTypeDescription + " client will be uninstalled");
        }

        #endregion


    }
}
