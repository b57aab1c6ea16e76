using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows;
using System;
using System.Drawing;
using System.Management;
using Microsoft.Win32;

namespace zennono
{
    /// <summary>
    /// Shows the cluster nodes split by whether the agent is already installed. The user only
    /// reviews them here and edits nothing.
    /// </summary>
    public class WizardPageHyperVAddNodes : HyperVPageBase
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.Windows.Forms.Label labelExistingNodes;
        private ListView listViewConfiguredNodes;
        private ColumnHeader nameHeaderConfigured;
        private ColumnHeader statusHeaderConfigured;
        private System.Windows.Forms.Label labelNewNodes;
        private ListView listViewNewNodes;
        private ColumnHeader nameHeaderNew;
        private ColumnHeader statusHeaderNew;
        private System.ComponentModel.IContainer components = null;
        private ToolTip toolTipAddIPs;
        private System.Windows.Forms.Label labelDescription;

        public WizardPageHyperVAddNodes()
        {
            InitializeComponent();
        }

        #region Overrides

        /// <summary>
        /// Lists the configured nodes, then the new ones, then the agent, server and node-IP
        /// sections shared with the other paths.
        /// </summary>
        public override IList<SummarizableEntry> GetSummaryInfo()
        {
            ClusterConfigWizardData data = (ClusterConfigWizardData)Wizard.WizardsData;

            IList<SummarizableEntry> summaryInformation = new List<SummarizableEntry>();

            // first list all of the nodes
            summaryInformation.Add(new SummarizableEntry(NewLine));

            // Both counters only decide whether a None_Available line is written. Each is reset
            // after use, so the next node or list starts at zero.
            int nodeCount = 0;
            int ipCount = 0;

            // list the nodes which already had the client installed
            summaryInformation.Add(new SummarizableEntry(Properties.Resources.Existing_Configured_Nodes_List + NewLine, FontStyle.Bold));

            // A node counts as configured exactly when is_agent_installed is set. The second loop
            // takes the rest, so every node appears once.
            foreach (cluster_node node in data.ClusterNodes)
            {
                // only show ones with the agent installed
                if (node.is_agent_installed)
                {
                    summaryInformation.Add(new SummarizableEntry(OptionIndent + Properties.Resources.Node_Name_Is + node.name + NewLine));
                    summaryInformation.Add(new SummarizableEntry(OptionIndent + OptionIndent + Properties.Resources.Node_Status_Is + node.state + NewLine));

                    // Generic_Installed_Is is a format whose placeholder takes the item's
                    // description, and the flag value is appended after it.
                    string windowsBaseClientDesc = String.Format(Properties.Resources.Generic_Installed_Is, Properties.Resources.Official_Windows_Backup_Client_Description);
                    summaryInformation.Add(new SummarizableEntry(OptionIndent + OptionIndent + windowsBaseClientDesc + node.is_windows_base_installed + NewLine));

                    string pluginDesc = String.Format(Properties.Resources.Generic_Installed_Is, data.OfficialPluginName);
                    // Only Exchange and Hyper-V get a plugin line. Any other type shows none.
                    if (data.ClusterType == ClusterConfigWizard.ClusterTypes.Exchange)
                    {
                        summaryInformation.Add(new SummarizableEntry(OptionIndent + OptionIndent + pluginDesc + node.is_dag_plugin_installed.ToString() + NewLine));
                    }
                    else if (data.ClusterType == ClusterConfigWizard.ClusterTypes.HyperV)
                    {
                        summaryInformation.Add(new SummarizableEntry(OptionIndent + OptionIndent + pluginDesc + node.is_hyperv_plugin_installed.ToString() + NewLine));
                    }

                    summaryInformation.Add(new SummarizableEntry(OptionIndent + OptionIndent + Properties.Resources.Node_IP_List + NewLine));

                    foreach (string ipaddress in node.ip_addresses_list)
                    {
                        summaryInformation.Add(new SummarizableEntry(OptionIndent + OptionIndent + OptionIndent + Properties.Resources.Node_IP_Is + ipaddress + NewLine));
                        ++ipCount;
                    }

                    // A node with no addresses gets None_Available under its IP heading.
                    if (ipCount == 0)
                    {
                        summaryInformation.Add(new SummarizableEntry(OptionIndent + Properties.Resources.None_Available + NewLine));
                    }
                    ipCount = 0;

                    ++nodeCount;
                }
            }

            // This is shown when no node has the agent yet.
            if (nodeCount == 0)
            {
                summaryInformation.Add(new SummarizableEntry(OptionIndent + Properties.Resources.None_Available + NewLine));
            }
            nodeCount = 0;

            // list the nodes that we will install to
            summaryInformation.Add(new SummarizableEntry(NewLine));
            summaryInformation.Add(new SummarizableEntry(Properties.Resources.New_Nodes_List + NewLine, FontStyle.Bold));
          
            foreach (cluster_node node in data.ClusterNodes)
            {
                // only show ones without the agent installed
                if (!node.is_agent_installed)
                {
                    summaryInformation.Add(new SummarizableEntry(OptionIndent + Properties.Resources.Node_Name_Is + node.name + NewLine));
                    summaryInformation.Add(new SummarizableEntry(OptionIndent + OptionIndent + Properties.Resources.Node_Status_Is + node.state + NewLine));

                    string windowsBaseClientDesc = String.Format(Properties.Resources.Generic_Installed_Is, Properties.Resources.Official_Windows_Backup_Client_Description);
                    summaryInformation.Add(new SummarizableEntry(OptionIndent + OptionIndent + windowsBaseClientDesc + node.is_windows_base_installed + NewLine));

                    string pluginDesc = String.Format(Properties.Resources.Generic_Installed_Is, data.OfficialPluginName);
                    if (data.ClusterType == ClusterConfigWizard.ClusterTypes.Exchange)
                    {
                        summaryInformation.Add(new SummarizableEntry(OptionIndent + OptionIndent + pluginDesc + node.is_dag_plugin_installed.ToString() + NewLine));
                    }
                    else if (data.ClusterType == ClusterConfigWizard.ClusterTypes.HyperV)
                    {
                        summaryInformation.Add(new SummarizableEntry(OptionIndent + OptionIndent + pluginDesc + node.is_hyperv_plugin_installed.ToString() + NewLine));
                    }

                    summaryInformation.Add(new SummarizableEntry(OptionIndent + OptionIndent + Properties.Resources.Node_IP_List + NewLine));

                    foreach (string ipaddress in node.ip_addresses_list)
                    {
                        summaryInformation.Add(new SummarizableEntry(OptionIndent + OptionIndent + OptionIndent + Properties.Resources.Node_IP_Is + ipaddress + NewLine));
                        ++ipCount;
                    }

                    if (ipCount == 0)
                    {
                        summaryInformation.Add(new SummarizableEntry(OptionIndent + Properties.Resources.None_Available + NewLine));
                    }
                    ipCount = 0;

                    ++nodeCount;

                }
            }

            // This is shown when every node already has the agent.
            if (nodeCount == 0)
            {
                summaryInformation.Add(new SummarizableEntry(OptionIndent + Properties.Resources.None_Available + NewLine));
            }
            nodeCount = 0;

            // some of these are *NOT* needed for hyper-v clusters... but it doesn't hurt to leave them in
            // even though the final configuration will ignore some of these altogether

            // now list the settings that cluster-wide.
            IList<SummarizableEntry> agentSettings = (Wizard as ClusterConfigWizard).GetAgentSettingsSummaryInfo(NewLine, OptionIndent);
            foreach (SummarizableEntry entry in agentSettings)
            {
                summaryInformation.Add(entry);
            }

            // now list the server settings
            IList<SummarizableEntry> serverSettings = (Wizard as ClusterConfigWizard).GetServerSettingsSummaryInfo(NewLine, OptionIndent);
            foreach (SummarizableEntry entry in serverSettings)
            {
                summaryInformation.Add(entry);
            }

            // now list the node IPs
            IList<SummarizableEntry> nodeSettings = (Wizard as ClusterConfigWizard).GetNodeIPsSummaryInfo(NewLine, OptionIndent);
            foreach (SummarizableEntry entry in nodeSettings)
            {
                summaryInformation.Add(entry);
            }

            return summaryInformation;
        }

        public override void SetDataToUIElements()
        {
            ClusterConfigWizardData data = (ClusterConfigWizardData)Wizard.WizardsData;

            // Both lists are cleared first, so calling this again does not duplicate rows.
            listViewConfiguredNodes.Items.Clear();
            listViewNewNodes.Items.Clear();

            foreach (cluster_node node in data.ClusterNodes)
            {
                ListViewItem nodeViewItem = new ListViewItem();
                nodeViewItem.Text = node.name;
                nodeViewItem.SubItems.Add(node.state.ToString());

                // This uses the same split as the summary, so the lists and the summary agree.
                if (node.is_agent_installed)
                {
                    listViewConfiguredNodes.Items.Add(nodeViewItem);
                }
                else
                {
                    listViewNewNodes.Items.Add(nodeViewItem);
                }
            }
        }

        public override void SetUIElementsToData()
        {
            // there is nothing to do here
        }

        protected override void EnableAccordingToCurrentSelections()
        {
            // not sure what we could enable or not
        }

        /// <summary>
        /// Always true, so this page never blocks Next.
        /// </summary>
        public override bool ValidatePage()
        {
            return true;
        }

        private void WizardPageHyperVAddNodes_Load(object sender, EventArgs e)
        {
            ClusterConfigWizardData wizardData = Wizard.WizardsData as ClusterConfigWizardData;

            // The tooltips use the cluster type description as it stands when the page loads.
            toolTipAddIPs.SetToolTip(listViewConfiguredNodes, "This list contains all nodes which already have the " + wizardData.ClusterTypeDescription + " client installed");
            toolTipAddIPs.SetToolTip(listViewNewNodes, "This list contains all 'online' nodes which do not have the " + wizardData.ClusterTypeDescription + " client installed");
            // The label text holds a {0} placeholder that is filled once here. A second load would
            // find it already replaced, which is why each path gets fresh pages.
            this.labelDescription.Text = String.Format(this.labelDescription.Text, wizardData.ClusterTypeDescription);
        }
        #endregion

        #region AutoGenerated
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip, so the tooltip is disposed with the page.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelExistingNodes = new System.Windows.Forms.Label();
            this.listViewConfiguredNodes = new System.Windows.Forms.ListView();
            this.nameHeaderConfigured = new System.Windows.Forms.ColumnHeader();
            this.statusHeaderConfigured = new System.Windows.Forms.ColumnHeader();
            this.labelNewNodes = new System.Windows.Forms.Label();
            this.listViewNewNodes = new System.Windows.Forms.ListView();
            this.nameHeaderNew = new System.Windows.Forms.ColumnHeader();
            this.statusHeaderNew = new System.Windows.Forms.ColumnHeader();
            this.toolTipAddIPs = new System.Windows.Forms.ToolTip(this.components);
            this.labelDescription = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // LabelPageDescription
            // 
            this.LabelPageDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelPageDescription.Location = new System.Drawing.Point(14, 66);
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
            this.LabelPageTitle.Text = "Add Nodes - default title";
            // 
            // labelExistingNodes
            // 
            this.labelExistingNodes.AutoSize = true;
            this.labelExistingNodes.Location = new System.Drawing.Point(19, 111);
            this.labelExistingNodes.Name = "labelExistingNodes";
            this.labelExistingNodes.Size = new System.Drawing.Size(131, 13);
            this.labelExistingNodes.TabIndex = 3;
            this.labelExistingNodes.Text = "Existing configured nodes:";
            // 
            // listViewConfiguredNodes
            // 
            this.listViewConfiguredNodes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameHeaderConfigured,
            this.statusHeaderConfigured});
            this.listViewConfiguredNodes.FullRowSelect = true;
            this.listViewConfiguredNodes.Location = new System.Drawing.Point(22, 128);
            this.listViewConfiguredNodes.Name = "listViewConfiguredNodes";
            this.listViewConfiguredNodes.Size = new System.Drawing.Size(223, 199);
            this.listViewConfiguredNodes.TabIndex = 4;
            this.listViewConfiguredNodes.UseCompatibleStateImageBehavior = false;
            this.listViewConfiguredNodes.View = System.Windows.Forms.View.Details;
            // 
            // nameHeaderConfigured
            // 
            this.nameHeaderConfigured.Text = "Name";
            this.nameHeaderConfigured.Width = 140;
            // 
            // statusHeaderConfigured
            // 
            this.statusHeaderConfigured.Text = "Status";
            this.statusHeaderConfigured.Width = 79;
            // 
            // labelNewNodes
            // 
            this.labelNewNodes.AutoSize = true;
            this.labelNewNodes.Location = new System.Drawing.Point(263, 112);
            this.labelNewNodes.Name = "labelNewNodes";
            this.labelNewNodes.Size = new System.Drawing.Size(64, 13);
            this.labelNewNodes.TabIndex = 5;
            this.labelNewNodes.Text = "New nodes:";
            // 
            // listViewNewNodes
            // 
            this.listViewNewNodes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameHeaderNew,
            this.statusHeaderNew});
            this.listViewNewNodes.FullRowSelect = true;
            this.listViewNewNodes.Location = new System.Drawing.Point(266, 129);
            this.listViewNewNodes.Name = "listViewNewNodes";
            this.listViewNewNodes.Size = new System.Drawing.Size(223, 199);
            this.listViewNewNodes.TabIndex = 6;
            this.listViewNewNodes.UseCompatibleStateImageBehavior = false;
            this.listViewNewNodes.View = System.Windows.Forms.View.Details;
            // 
            // nameHeaderNew
            // 
            this.nameHeaderNew.Text = "Name";
            this.nameHeaderNew.Width = 140;
            // 
            // statusHeaderNew
            // 
            this.statusHeaderNew.Text = "Status";
            this.statusHeaderNew.Width = 79;
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(14, 91);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(385, 13);
            this.labelDescription.TabIndex = 2;
            this.labelDescription.Text = "The Garladex {0} client will be installed to backup the following nodes:";
            // 
            // WizardPageHyperVAddNodes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.listViewNewNodes);
            this.Controls.Add(this.labelNewNodes);
            this.Controls.Add(this.listViewConfiguredNodes);
            this.Controls.Add(this.labelExistingNodes);
            this.Name = "WizardPageHyperVAddNodes";
            this.Size = new System.Drawing.Size(592, 349);
            this.Load += new System.EventHandler(this.WizardPageHyperVAddNodes_Load);
            this.Controls.SetChildIndex(this.LabelPageTitle, 0);
            this.Controls.SetChildIndex(this.LabelPageDescription, 0);
            this.Controls.SetChildIndex(this.labelExistingNodes, 0);
            this.Controls.SetChildIndex(this.listViewConfiguredNodes, 0);
            this.Controls.SetChildIndex(this.labelNewNodes, 0);
            this.Controls.SetChildIndex(this.listViewNewNodes, 0);
            this.Controls.SetChildIndex(this.labelDescription, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
