/*
 * Read-only wizard page that lists every node in the wizard's cluster data with its state as text.
 * SetDataToUIElements rebuilds the list on each call, and since nothing is edited,
 * SetUIElementsToData and EnableAccordingToCurrentSelections do nothing and ValidatePage always
 * passes. The summary comes from the wizard's GetNodeListSummaryInfo, and the Load handler puts
 * the cluster type into the label and tooltip.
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
    public class WizardPageHyperVInstallNodes : HyperVPageBase
    {
        #region Instance fields

        private Label labelNodes;

        private System.Windows.Forms.ListView listViewNodes;
        private System.Windows.Forms.ColumnHeader nameHeader;
        private System.Windows.Forms.ColumnHeader statusHeader;
        private System.Windows.Forms.ToolTip toolTipList;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructor

        public WizardPageHyperVInstallNodes()
        {
            InitializeComponent();
        }

        #endregion

        #region Overridden methods

        /// <summary>
        /// Copies the wizard's entries one by one into a list this page creates.
        /// </summary>
        public override IList<SummarizableEntry> GetSummaryInfo()
        {
            IList<SummarizableEntry> nodeInfo = new List<SummarizableEntry>();
       
            // Add cluster nodes summary
            IList<SummarizableEntry> infoNodes = ((ClusterConfigWizard)Wizard).GetNodeListSummaryInfo(NewLine, OptionIndent);
            foreach (SummarizableEntry entry in infoNodes)
            {
                nodeInfo.Add(entry);
            }

            return nodeInfo;
        }

        public override void SetDataToUIElements()
        {
            ClusterConfigWizardData data = (ClusterConfigWizardData)Wizard.WizardsData;

            listViewNodes.Items.Clear();

            // Unlike the node address page, there is no filter: nodes in every state are listed.
            foreach (cluster_node node in data.ClusterNodes)
            {
                ListViewItem newItem = new ListViewItem();
                newItem.Text = node.name;
                // The state enum's name becomes the Status column text.
                newItem.SubItems.Add(node.state.ToString());

                listViewNodes.Items.Add(newItem);
            }
        }

        public override void SetUIElementsToData()
        {
            return;
        }

        protected override void EnableAccordingToCurrentSelections()
        {
            return;
        }

        public override Boolean ValidatePage()
        {
            return true;
        }
        #endregion

        #region Event Handlers

        private void WizardPageHyperVInstallNodes_Load(object sender, EventArgs e)
        {
            // The designer text of labelNodes has a {0} placeholder that String.Format fills with
            // the cluster type description.
            ClusterConfigWizardData data = (ClusterConfigWizardData)Wizard.WizardsData;

            // set customized text containing cluster type
            labelNodes.Text = String.Format(labelNodes.Text, data.ClusterTypeDescription);
            
            toolTipList.SetToolTip(this.listViewNodes, "This list displays all detected " + data.ClusterTypeDescription + " cluster nodes and their current status"); 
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
        /// Designer layout; it also wires the Load handler that fills in the cluster type text.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelNodes = new System.Windows.Forms.Label();
            this.listViewNodes = new System.Windows.Forms.ListView();
            this.nameHeader = new System.Windows.Forms.ColumnHeader();
            this.statusHeader = new System.Windows.Forms.ColumnHeader();
            this.toolTipList = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // LabelPageDescription
            // 
            this.LabelPageDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelPageDescription.Location = new System.Drawing.Point(14, 66);
            this.LabelPageDescription.Size = new System.Drawing.Size(564, 19);
            this.LabelPageDescription.TabIndex = 1;
            this.LabelPageDescription.Text = "";
            // 
            // LabelPageTitle
            // 
            this.LabelPageTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelPageTitle.Location = new System.Drawing.Point(14, 14);
            this.LabelPageTitle.Size = new System.Drawing.Size(564, 61);
            this.LabelPageTitle.TabIndex = 0;
            this.LabelPageTitle.Text = "Install Nodes - default title";
            // 
            // labelNodes
            // 
            this.labelNodes.Location = new System.Drawing.Point(22, 93);
            this.labelNodes.Name = "labelNodes";
            this.labelNodes.Size = new System.Drawing.Size(385, 31);
            this.labelNodes.TabIndex = 2;
            this.labelNodes.Text = "The following list contains all known nodes for this cluster." +
    "The Garladex {0} client will be installed on all nodes that are \'Up\'.";
            // 
            // listViewNodes
            // 
            this.listViewNodes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameHeader,
            this.statusHeader});
            this.listViewNodes.FullRowSelect = true;
            this.listViewNodes.Location = new System.Drawing.Point(25, 127);
            this.listViewNodes.Name = "listViewNodes";
            this.listViewNodes.Size = new System.Drawing.Size(352, 196);
            this.listViewNodes.TabIndex = 3;
            this.listViewNodes.UseCompatibleStateImageBehavior = false;
            this.listViewNodes.View = System.Windows.Forms.View.Details;
            // 
            // nameHeader
            // 
            this.nameHeader.Text = "Name";
            this.nameHeader.Width = 220;
            // 
            // statusHeader
            // 
            this.statusHeader.Text = "Status";
            this.statusHeader.Width = 128;
            // 
            // WizardPageHyperVInstallNodes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.listViewNodes);
            this.Controls.Add(this.labelNodes);
            this.Name = "WizardPageHyperVInstallNodes";
            this.Size = new System.Drawing.Size(592, 349);
            this.Load += new System.EventHandler(this.WizardPageHyperVInstallNodes_Load);
            this.Controls.SetChildIndex(this.LabelPageTitle, 0);
            this.Controls.SetChildIndex(this.LabelPageDescription, 0);
            this.Controls.SetChildIndex(this.labelNodes, 0);
            this.Controls.SetChildIndex(this.listViewNodes, 0);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
