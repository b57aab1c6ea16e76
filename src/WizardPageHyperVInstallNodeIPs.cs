/*
 * Wizard page where the user picks, for each cluster node that is Up and has no agent installed,
 * which of the node's addresses to use, or the default. SetDataToUIElements fills the list with
 * one row per such node and tags each row with a new cluster_node built from the wizard's node.
 * Selecting a row runs UpdateDetails to fill the combo, and combo changes edit only that tagged
 * node. SetUIElementsToData later copies changed choices back into the wizard data by node name,
 * and GetSummaryInfo reports the stored choices. The updatingFields flag keeps the combo's own
 * refills from counting as user choices.
 */
using System.Collections.Generic;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Net.Sockets;
using zennono.Properties;

namespace zennono
{
    public class WizardPageHyperVInstallNodeIPs : HyperVPageBase
    {
        #region Instance fields
        private Label labelNodes;
        private Label labelNodesList;
        private GroupBox groupBoxDetails;
        private ComboBox comboBoxIPs;
        private Label labelNodeName;
        private System.Windows.Forms.ListView listViewNodes;
        private Label label1;
        private System.Windows.Forms.ToolTip toolTipNodeIPs;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderIP;
        private Label labelOverwriteIP;
        /// <summary>
        /// Set only while UpdateDetails rebuilds the combo, so comboBoxIPs_SelectedIndexChanged
        /// ignores the events raised by Items.Clear and the SelectedItem assignments there.
        /// </summary>
        private Boolean updatingFields = false;

        private System.ComponentModel.IContainer components = null;
        #endregion 

        #region Constructor

        public WizardPageHyperVInstallNodeIPs()
        {
            InitializeComponent();
        }

        #endregion

        #region Overridden methods

        /// <summary>
        /// Reads the wizard's stored node data, not the list rows, so combo edits not yet saved by
        /// SetUIElementsToData do not appear. It uses the same Up and not-installed filter as the
        /// list, and each matching node adds three lines: name, overwrite flag and address.
        /// </summary>
        public override IList<SummarizableEntry> GetSummaryInfo()
        {
            ClusterConfigWizardData clusterConfigWizardData = (ClusterConfigWizardData)Wizard.WizardsData;

            IList<SummarizableEntry> nodeInfo = new List<SummarizableEntry>();

            // Add section separator to clusters
            nodeInfo.Add(new SummarizableEntry(NewLine));
            nodeInfo.Add(new SummarizableEntry(zennono.Properties.Resources.Nodes_To_Install_List + NewLine, FontStyle.Bold));

            Int32 count = 0;
            String nodeIP;
            foreach (cluster_node node in clusterConfigWizardData.ClusterNodes)
            {
                if (node.state == cluster_node_state.Up && !node.is_agent_installed)
                {
                    // An empty selected_ip is reported as the default address text.
                    nodeIP = Properties.Resources.Default_IP_Addess;
                    if (!String.IsNullOrEmpty(node.selected_ip))
                    {
                        nodeIP = node.selected_ip;
                    }

                    nodeInfo.Add(new SummarizableEntry(OptionIndent + zennono.Properties.Resources.Node_Name_Is + node.name + NewLine));
                    nodeInfo.Add(new SummarizableEntry(OptionIndent + OptionIndent + zennono.Properties.Resources.Node_Overwrite_IP_Is + node.overwrite_ip + NewLine));
                    nodeInfo.Add(new SummarizableEntry(OptionIndent + OptionIndent + zennono.Properties.Resources.Node_IP_Is + nodeIP + NewLine));

                    count++;
                }
            }

            // No node passed the filter, so a single None_Available line follows the heading.
            if (count == 0)
            {
                nodeInfo.Add(new SummarizableEntry(OptionIndent + zennono.Properties.Resources.None_Available + NewLine));
            }

            return nodeInfo;
        }

        /// <summary>
        /// Rebuilds the list from scratch on each call, which discards earlier tagged nodes and any
        /// edits to them not yet saved.
        /// </summary>
        public override void SetDataToUIElements()
        {
            ClusterConfigWizardData cluster_data = (ClusterConfigWizardData)Wizard.WizardsData;

            listViewNodes.Items.Clear();
            foreach (cluster_node node in cluster_data.ClusterNodes)
            {
                 // Show only nodes that need installation
                if (node.state == cluster_node_state.Up && !node.is_agent_installed)
                {
                    // Combo edits go to this separate object, so the wizard data changes only when
                    // SetUIElementsToData runs.
                    cluster_node copyNode = new cluster_node(node);

                    System.Windows.Forms.ListViewItem newItem = new System.Windows.Forms.ListViewItem();
                    newItem.Text = copyNode.name;

                    if (String.IsNullOrEmpty(copyNode.selected_ip))
                    {
                        newItem.SubItems.Add(zennono.Properties.Resources.Default_IP_Addess); 
                    }
                    else
                    {
                         newItem.SubItems.Add(copyNode.selected_ip); 
                    }

                    // Save off a copy of the cluster node in the tag
                    newItem.Tag = copyNode;

                    listViewNodes.Items.Add(newItem);
                }
            }

            // The placeholder row has no Tag, which UpdateDetails and SetUIElementsToData treat as
            // no node. It also ensures that Items[0] below exists.
            if (listViewNodes.Items.Count == 0)
            {
                listViewNodes.Items.Add("No available nodes need installation");
            }

            // Pre-select the first node by default
            listViewNodes.Items[0].Selected = true;
            listViewNodes.Select();
        }

        public override void SetUIElementsToData()
        {
            ClusterConfigWizardData cluster_data = (ClusterConfigWizardData)Wizard.WizardsData;

            cluster_node currentNode;
            // Walks every row, including the placeholder; rows whose Tag is null are skipped.
            foreach (ListViewItem item in listViewNodes.Items)
            {
                // Get the cluster node copy stored in the item
                currentNode = (cluster_node)item.Tag;
                if (currentNode != null)
                {
                    // Matches by name, so every wizard node with that name receives the same
                    // choice.
                    foreach (cluster_node node in cluster_data.ClusterNodes)
                    {
                        if (node.name == currentNode.name)
                        {
                            // overwrite_ip is only set when the choice differs from the stored
                            // value, so revisiting the page unchanged leaves it untouched; going
                            // back to the default address clears it.
                            if (node.selected_ip != currentNode.selected_ip)
                            {
                                // Example: stored empty and chosen address A gives overwrite_ip
                                // true and selected_ip A. Stored A and chosen default gives
                                // overwrite_ip false and an empty selected_ip.
                                node.overwrite_ip = !String.IsNullOrEmpty(currentNode.selected_ip);
                                node.selected_ip = currentNode.selected_ip;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Any choice is accepted, including the default for every node.
        /// </summary>
        public override Boolean ValidatePage()
        {
            return true;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// labelNodesList's text contains a {0} placeholder that String.Format fills with the
        /// cluster type description.
        /// </summary>
        private void WizardPageHyperVInstallNodeIPs_Load(object sender, EventArgs e)
        {
            toolTipNodeIPs.SetToolTip(listViewNodes, zennono.Properties.Resources.ToolTip_NodeIPs_List);
            toolTipNodeIPs.SetToolTip(labelNodeName, zennono.Properties.Resources.ToolTip_Cluster_Node_Name);
            toolTipNodeIPs.SetToolTip(this.comboBoxIPs, zennono.Properties.Resources.ToolTip_NodeIP_Combo);

            EnableAccordingToCurrentSelections();

            ClusterConfigWizardData configData = (ClusterConfigWizardData)Wizard.WizardsData;

            labelNodes.Text = String.Format(labelNodes.Text, configData.ClusterTypeDescription);
            labelNodesList.Text = String.Format(labelNodesList.Text, configData.ClusterTypeDescription);
        }

        /// <summary>
        /// MultiSelect is off, so there is at most one index. An empty collection, as when a row is
        /// deselected, is ignored, and the details keep showing the last node.
        /// </summary>
        private void listViewNodes_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView.SelectedIndexCollection indexes = listViewNodes.SelectedIndices;

            if (indexes.Count > 0)
            {
                UpdateDetails(indexes[0]);
            }
        }

        private void comboBoxIPs_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView.SelectedIndexCollection indexes = listViewNodes.SelectedIndices;
            // Without the flag check, the refills in UpdateDetails would write back into the node
            // and the row.
            if ((indexes.Count > 0)&&(!updatingFields))
            {
                cluster_node node = (cluster_node)listViewNodes.Items[indexes[0]].Tag;
                // Selecting the default entry, first in the combo, stores an empty selected_ip,
                // which stands for the default address.
                String selectedIP = comboBoxIPs.SelectedItem.ToString();
                node.selected_ip = (comboBoxIPs.SelectedIndex == 0) ? String.Empty : selectedIP;

                ListViewItem item = listViewNodes.Items[indexes[0]];
                // The row shows the combo text as is, so the default entry displays the same text
                // SetDataToUIElements uses for an empty selected_ip.
                item.SubItems[(Int32)NodeListColumns.IP].Text = selectedIP;
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Refills the details for one row. The default entry goes first, then the node's
        /// ip_addresses_list in order, and then the node's stored choice is selected by string
        /// equality against those entries.
        /// </summary>
        private void UpdateDetails(Int32 selectedNodeIndex)
        {
            updatingFields = true;

            comboBoxIPs.Items.Clear();
            cluster_node currentNode = (cluster_node)listViewNodes.Items[selectedNodeIndex].Tag;
            // This is the placeholder row: the combo stays empty and the name label keeps its
            // previous text. The flag must be cleared on this early exit too.
            if (currentNode == null)
            {
                updatingFields = false;
                return;
            }
            
            labelNodeName.Text = currentNode.name;
            comboBoxIPs.Items.Add(zennono.Properties.Resources.Default_IP_Addess);

            foreach (String address in currentNode.ip_addresses_list)
            {
                comboBoxIPs.Items.Add(address);
            }

            if (!String.IsNullOrEmpty(currentNode.selected_ip))
            {
                comboBoxIPs.SelectedItem = currentNode.selected_ip;
            }
            else
            {
                comboBoxIPs.SelectedItem = zennono.Properties.Resources.Default_IP_Addess;
            }

            updatingFields = false;

        }

        #endregion

        #region Dispose and component related methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It also wires the list and combo SelectedIndexChanged handlers and the
        /// Load handler that the page's behaviour depends on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardPageHyperVInstallNodeIPs));
            this.labelNodes = new System.Windows.Forms.Label();
            this.labelNodesList = new System.Windows.Forms.Label();
            this.groupBoxDetails = new System.Windows.Forms.GroupBox();
            this.labelOverwriteIP = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxIPs = new System.Windows.Forms.ComboBox();
            this.labelNodeName = new System.Windows.Forms.Label();
            this.listViewNodes = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderIP = new System.Windows.Forms.ColumnHeader();
            this.toolTipNodeIPs = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // LabelPageDescription
            // 
            this.LabelPageDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelPageDescription.Location = new System.Drawing.Point(14, 62);
            this.LabelPageDescription.Size = new System.Drawing.Size(564, 24);
            this.LabelPageDescription.TabIndex = 1;
            this.LabelPageDescription.Text = "";
            // 
            // LabelPageTitle
            // 
            this.LabelPageTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelPageTitle.Location = new System.Drawing.Point(14, 14);
            this.LabelPageTitle.Size = new System.Drawing.Size(564, 49);
            this.LabelPageTitle.TabIndex = 0;
            this.LabelPageTitle.Text = "Install Node IPs - default title";
            // 
            // labelNodes
            // 
            this.labelNodes.Location = new System.Drawing.Point(16, 84);
            this.labelNodes.Name = "labelNodes";
            this.labelNodes.Size = new System.Drawing.Size(553, 48);
            this.labelNodes.TabIndex = 2;
            this.labelNodes.Text = resources.GetString("labelNodes.Text");
            // 
            // labelNodesList
            // 
            this.labelNodesList.AutoSize = true;
            this.labelNodesList.Location = new System.Drawing.Point(22, 132);
            this.labelNodesList.Name = "labelNodesList";
            this.labelNodesList.Size = new System.Drawing.Size(160, 13);
            this.labelNodesList.TabIndex = 3;
            this.labelNodesList.Text = "Nodes to install the {0} client on:";
            // 
            // groupBoxDetails
            // 
            this.groupBoxDetails.Controls.Add(this.labelOverwriteIP);
            this.groupBoxDetails.Controls.Add(this.label1);
            this.groupBoxDetails.Controls.Add(this.comboBoxIPs);
            this.groupBoxDetails.Controls.Add(this.labelNodeName);
            this.groupBoxDetails.Location = new System.Drawing.Point(270, 144);
            this.groupBoxDetails.Name = "groupBoxDetails";
            this.groupBoxDetails.Size = new System.Drawing.Size(299, 180);
            this.groupBoxDetails.TabIndex = 5;
            this.groupBoxDetails.TabStop = false;
            this.groupBoxDetails.Text = "Node details:";
            // 
            // labelOverwriteIP
            // 
            this.labelOverwriteIP.Location = new System.Drawing.Point(7, 65);
            this.labelOverwriteIP.Name = "labelOverwriteIP";
            this.labelOverwriteIP.Size = new System.Drawing.Size(273, 33);
            this.labelOverwriteIP.TabIndex = 2;
            this.labelOverwriteIP.Text = "Overwrite the default IP address with the following IP address:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name : ";
            // 
            // comboBoxIPs
            // 
            this.comboBoxIPs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxIPs.FormattingEnabled = true;
            this.comboBoxIPs.Location = new System.Drawing.Point(19, 98);
            this.comboBoxIPs.Name = "comboBoxIPs";
            this.comboBoxIPs.Size = new System.Drawing.Size(121, 21);
            this.comboBoxIPs.TabIndex = 3;
            this.comboBoxIPs.SelectedIndexChanged += new System.EventHandler(this.comboBoxIPs_SelectedIndexChanged);
            // 
            // labelNodeName
            // 
            this.labelNodeName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelNodeName.Location = new System.Drawing.Point(55, 27);
            this.labelNodeName.Name = "labelNodeName";
            this.labelNodeName.Size = new System.Drawing.Size(225, 23);
            this.labelNodeName.TabIndex = 1;
            this.labelNodeName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // listViewNodes
            // 
            this.listViewNodes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderIP});
            this.listViewNodes.FullRowSelect = true;
            this.listViewNodes.HideSelection = false;
            this.listViewNodes.Location = new System.Drawing.Point(25, 149);
            this.listViewNodes.MultiSelect = false;
            this.listViewNodes.Name = "listViewNodes";
            this.listViewNodes.Size = new System.Drawing.Size(229, 175);
            this.listViewNodes.TabIndex = 4;
            this.listViewNodes.UseCompatibleStateImageBehavior = false;
            this.listViewNodes.View = System.Windows.Forms.View.Details;
            this.listViewNodes.SelectedIndexChanged += new System.EventHandler(this.listViewNodes_SelectedIndexChanged);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 125;
            // 
            // columnHeaderIP
            // 
            this.columnHeaderIP.Text = "IP Address";
            this.columnHeaderIP.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeaderIP.Width = 80;
            // 
            // WizardPageHyperVInstallNodeIPs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.listViewNodes);
            this.Controls.Add(this.groupBoxDetails);
            this.Controls.Add(this.labelNodesList);
            this.Controls.Add(this.labelNodes);
            this.Name = "WizardPageHyperVInstallNodeIPs";
            this.Size = new System.Drawing.Size(592, 349);
            this.Load += new System.EventHandler(this.WizardPageHyperVInstallNodeIPs_Load);
            this.Controls.SetChildIndex(this.LabelPageTitle, 0);
            this.Controls.SetChildIndex(this.LabelPageDescription, 0);
            this.Controls.SetChildIndex(this.labelNodes, 0);
            this.Controls.SetChildIndex(this.labelNodesList, 0);
            this.Controls.SetChildIndex(this.groupBoxDetails, 0);
            this.Controls.SetChildIndex(this.listViewNodes, 0);
            this.groupBoxDetails.ResumeLayout(false);
            this.groupBoxDetails.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Sub-item positions in a list row. Index 0 is the item's own text, the node name, so the
        /// address is at 1.
        /// </summary>
        private enum NodeListColumns : int
        {
            Name = 0,
            IP = 1
        }
        
        #endregion
    }
}
