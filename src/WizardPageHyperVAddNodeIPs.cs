/*
 * Lists the cluster nodes that are up and have no agent installed, and lets the user choose for
 * each one either the default address or one of its known IP addresses. SetDataToUIElements puts a
 * separate cluster_node object in each list item's Tag, and the combo box handler edits only that
 * object. SetUIElementsToData then writes each choice back to the wizard data by matching node
 * names, and GetSummaryInfo reads the wizard data directly, so the summary shows only choices that
 * have been written back. The updatingFields flag stops the combo handler from running while
 * UpdateDetails refills the combo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

namespace zennono
{
    public class WizardPageHyperVAddNodeIPs : HyperVPageBase
    {
        /// <summary>
        /// Indexes into a list item's SubItems: Name (0) is the item's own text, and IP (1) is the
        /// one subitem added in SetDataToUIElements.
        /// </summary>
        private enum NodeListColumns: int
        {
            Name,
            IP
        }

        private System.Windows.Forms.Label labelNodes;
        private System.Windows.Forms.ListView listViewNodes;
        private System.Windows.Forms.GroupBox groupBoxDetails;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxIPs;
        private System.Windows.Forms.Label labelNodeName;
        private System.Windows.Forms.Label labelNodesList;
        /// <summary>
        /// True only while UpdateDetails is filling and selecting the combo, so the combo events
        /// raised during that refresh are not taken as user choices.
        /// </summary>
        private bool updatingFields = false;
        private System.Windows.Forms.ToolTip toolTipAddNodeIPs;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderIP;
        private System.Windows.Forms.Label labelOverwriteIP;
        private System.ComponentModel.IContainer components = null;
        public WizardPageHyperVAddNodeIPs()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Uses the same filter as SetDataToUIElements and adds three lines per matching node: its
        /// name, its overwrite flag and its IP. For example, if one node is up without the agent
        /// and another has the agent installed, the result is a blank line, the header and three
        /// lines for the first node.
        /// </summary>
        public override IList<SummarizableEntry> GetSummaryInfo()
        {
            ClusterConfigWizardData data = (ClusterConfigWizardData)Wizard.WizardsData;
            IList<SummarizableEntry> list = new List<SummarizableEntry>();
            list.Add(new SummarizableEntry(NewLine));
            list.Add(new SummarizableEntry(zennono.Properties.Resources.Nodes_To_Install_List + NewLine, FontStyle.Bold));
            int count = 0;
            foreach (cluster_node node in data.ClusterNodes)
            {
                if (node.state == cluster_node_state.Up && 
                    node.is_agent_installed == false)
                {
                    // An empty selected_ip means the node keeps its default address, so the
                    // default-address text is shown instead.
                    string ip = zennono.Properties.Resources.Default_IP_Addess;
                    if (!String.IsNullOrEmpty(node.selected_ip))
                    {
                        ip = node.selected_ip;
                    }

                    list.Add(new SummarizableEntry(OptionIndent + zennono.Properties.Resources.Node_Name_Is + node.name + NewLine));
                    list.Add(new SummarizableEntry(OptionIndent + OptionIndent +
                        zennono.Properties.Resources.Node_Overwrite_IP_Is + node.overwrite_ip.ToString() + 
                        NewLine));
                    list.Add(new SummarizableEntry(OptionIndent + OptionIndent + zennono.Properties.Resources.Node_IP_Is + ip + NewLine));
                    count++;
                }
            }

            // When no node passed the filter, a single "none available" line stands in for the
            // node entries.
            if (count == 0)
            {
                list.Add(new SummarizableEntry(OptionIndent + zennono.Properties.Resources.None_Available + NewLine));
            }
            return list;
        }

        public override void SetDataToUIElements()
        {
            ClusterConfigWizardData data = (ClusterConfigWizardData)Wizard.WizardsData;
            listViewNodes.Items.Clear();
            foreach (cluster_node node in data.ClusterNodes)
            {
                if (node.state == cluster_node_state.Up && 
                    node.is_agent_installed == false)
                {
                    ListViewItem lvi = new ListViewItem();
                    // Combo edits change only this new object held in the Tag, so the wizard data
                    // stays as it was until SetUIElementsToData copies the choice back.
                    cluster_node new_node = new cluster_node(node);
                    lvi.Text = new_node.name;
                    if (String.IsNullOrEmpty(new_node.selected_ip))
                    {
                        lvi.SubItems.Add(zennono.Properties.Resources.Default_IP_Addess);
                    }
                    else
                    {
                        lvi.SubItems.Add(new_node.selected_ip);
                    }
                    lvi.Tag = new_node;
                    listViewNodes.Items.Add(lvi);
                }
            }

            // The placeholder item has a null Tag, which every handler checks for, so it can be
            // neither edited nor written back. It also makes sure Items[0] exists for the
            // selection below.
            if(listViewNodes.Items.Count == 0)
            {
                listViewNodes.Items.Add("No available nodes to configure");
            }

            // Selecting the first item raises SelectedIndexChanged, which runs UpdateDetails and
            // fills the details panel for that node.
            listViewNodes.Items[0].Selected = true;
            listViewNodes.Select();
        }

        public override void SetUIElementsToData()
        {
            ClusterConfigWizardData data = (ClusterConfigWizardData)Wizard.WizardsData;
            foreach (ListViewItem lvi in listViewNodes.Items)
            {
                // The placeholder row has no Tag and is skipped here.
                cluster_node new_node = (cluster_node)lvi.Tag;
                if (new_node != null)
                {
                    // Nodes are matched by name only, so every data node that shares the name
                    // receives the same choice.
                    foreach (cluster_node node in data.ClusterNodes)
                    {
                        if (node.name == new_node.name)
                        {
                            // overwrite_ip is set only when the choice differs from the stored
                            // value, so reopening the page without changes leaves the flag as it
                            // was; going back to the default address clears it.
                            if (node.selected_ip != new_node.selected_ip)
                            {
                                node.overwrite_ip = !String.IsNullOrEmpty(new_node.selected_ip);
                                node.selected_ip = new_node.selected_ip;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Any set of choices is accepted, including keeping the default address for every node.
        /// </summary>
        public override bool ValidatePage()
        {
            return true;
        }

        private void WizardPageHyperVAddNodeIPs_Load(object sender, EventArgs e)
        {
            EnableAccordingToCurrentSelections();
            ClusterConfigWizardData wizardsData = (ClusterConfigWizardData)Wizard.WizardsData;

            // Both label texts contain a {0} placeholder that is filled with the cluster type
            // description. Formatting runs once per Load, so after that the placeholder is gone
            // from the text.
            this.labelNodes.Text = String.Format(this.labelNodes.Text, wizardsData.ClusterTypeDescription);
            this.labelNodesList.Text = String.Format(this.labelNodesList.Text, wizardsData.ClusterTypeDescription);
            toolTipAddNodeIPs.SetToolTip(this.listViewNodes, zennono.Properties.Resources.ToolTip_NodeIPs_List);
            toolTipAddNodeIPs.SetToolTip(this.labelNodeName, zennono.Properties.Resources.ToolTip_Cluster_Node_Name);
            toolTipAddNodeIPs.SetToolTip(this.comboBoxIPs, zennono.Properties.Resources.ToolTip_NodeIP_Combo);
        }

        private void listViewNodes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is false, so there is at most one selected index. When the selection is
            // cleared, this handler still fires with zero indices and does nothing.
            ListView.SelectedIndexCollection indexes = listViewNodes.SelectedIndices;
            if (indexes.Count > 0)
            {
                UpdateDetails(indexes[0]);
            }
        }

        private void comboBoxIPs_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView.SelectedIndexCollection indexes = listViewNodes.SelectedIndices;
            // The handler skips its work during UpdateDetails, when the combo change comes from
            // the code rather than the user.
            if(indexes.Count > 0 && updatingFields == false)
            {
                cluster_node node = (cluster_node)listViewNodes.Items[indexes[0]].Tag;
                if (node == null)
                {
                    return;
                }
                // The combo uses DropDownList style, so the selected item is always one of the
                // entries UpdateDetails added.
                string ip = comboBoxIPs.SelectedItem.ToString();
                // The default entry, first in the combo, stores an empty selected_ip: the node
                // keeps its default address, and the list shows the default-address text.
                node.selected_ip = (comboBoxIPs.SelectedIndex == 0) ? String.Empty : ip;
                ListViewItem lvi = listViewNodes.Items[indexes[0]];
                // With the default entry chosen, the IP column shows the default-address text even
                // though selected_ip is empty, which matches how SetDataToUIElements displays such
                // nodes.
                lvi.SubItems[(int)NodeListColumns.IP].Text = ip;
            }
        }

        /// <summary>
        /// Rebuilds the combo for the chosen row: the default entry at index 0, then the node's
        /// addresses in list order. It then selects the stored address, or the default entry when
        /// none is stored, and clears updatingFields again before returning.
        /// </summary>
        private void UpdateDetails(int selectedNodeIndex)
        {
            updatingFields = true;
            comboBoxIPs.Items.Clear();

            cluster_node node = (cluster_node)listViewNodes.Items[selectedNodeIndex].Tag;
            // For the placeholder row, the name is cleared and the combo stays empty. The flag
            // must be reset before returning, or later real selections in the combo would be
            // ignored.
            if (node == null)
            {
                labelNodeName.Text = String.Empty;
                updatingFields = false;
                return;
            }
            labelNodeName.Text = node.name;
            comboBoxIPs.Items.Add(zennono.Properties.Resources.Default_IP_Addess);
            foreach (string ip_address in node.ip_addresses_list)
            {
                comboBoxIPs.Items.Add(ip_address);
            }
            if (!string.IsNullOrEmpty(node.selected_ip))
            {
                comboBoxIPs.SelectedItem = node.selected_ip;
            }
            else
            {
                comboBoxIPs.SelectedItem = zennono.Properties.Resources.Default_IP_Addess;
            }
            updatingFields = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components, such as the tooltip, are released only on an explicit dispose, not
            // during finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardPageHyperVAddNodeIPs));
            this.labelNodes = new System.Windows.Forms.Label();
            this.listViewNodes = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderIP = new System.Windows.Forms.ColumnHeader();
            this.groupBoxDetails = new System.Windows.Forms.GroupBox();
            this.labelOverwriteIP = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxIPs = new System.Windows.Forms.ComboBox();
            this.labelNodeName = new System.Windows.Forms.Label();
            this.labelNodesList = new System.Windows.Forms.Label();
            this.toolTipAddNodeIPs = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // LabelPageDescription
            // 
            this.LabelPageDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelPageDescription.Location = new System.Drawing.Point(14, 63);
            this.LabelPageDescription.Size = new System.Drawing.Size(564, 20);
            this.LabelPageDescription.TabIndex = 1;
            this.LabelPageDescription.Text = "";
            // 
            // LabelPageTitle
            // 
            this.LabelPageTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelPageTitle.Location = new System.Drawing.Point(14, 14);
            this.LabelPageTitle.Size = new System.Drawing.Size(564, 49);
            this.LabelPageTitle.TabIndex = 0;
            this.LabelPageTitle.Text = "Add Node IPs - default title";
            // 
            // labelNodes
            // 
            this.labelNodes.Location = new System.Drawing.Point(16, 84);
            this.labelNodes.Name = "labelNodes";
            this.labelNodes.Size = new System.Drawing.Size(553, 48);
            this.labelNodes.TabIndex = 2;
            this.labelNodes.Text = resources.GetString("labelNodes.Text");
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
            // labelNodesList
            // 
            this.labelNodesList.AutoSize = true;
            this.labelNodesList.Location = new System.Drawing.Point(22, 132);
            this.labelNodesList.Name = "labelNodesList";
            this.labelNodesList.Size = new System.Drawing.Size(160, 13);
            this.labelNodesList.TabIndex = 3;
            this.labelNodesList.Text = "Nodes to install the {0} client on:";
            // 
            // WizardPageHyperVAddNodeIPs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.listViewNodes);
            this.Controls.Add(this.groupBoxDetails);
            this.Controls.Add(this.labelNodesList);
            this.Controls.Add(this.labelNodes);
            this.Name = "WizardPageHyperVAddNodeIPs";
            this.Size = new System.Drawing.Size(592, 349);
            this.Load += new System.EventHandler(this.WizardPageHyperVAddNodeIPs_Load);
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


        #endregion
    }
}
