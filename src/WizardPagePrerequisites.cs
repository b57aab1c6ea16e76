/*
 * Shows the prerequisite checklist page of the cluster configuration wizard and marks each item
 * with an icon beside its label. On Load, the label templates are filled once from the shared
 * wizard data and resources. Each time the page becomes active, the title is chosen by cluster
 * type and ArePrerequisitesMet reruns three checks. Each check sets an error, warning or
 * check-mark icon on one of the first three labels through its own ErrorProvider. The fourth item,
 * the static IP requirement, gets only a tooltip, and the page lets the user go on whatever the
 * checks report.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace zennono
{
    /// <summary>
    /// Every method below casts Wizard.WizardsData to ClusterConfigWizardData, and some cast Wizard
    /// to ClusterConfigWizard, without checking the type first.
    /// </summary>
    public class WizardPagePrerequisites : WizardPageBase
    {
        /// <summary>
        /// Ctor
        /// </summary>
        public WizardPagePrerequisites()
            : base(Properties.Resources.Wizard_HyperVPage_Title, Properties.Resources.Wizard_HyperVPage_Description)
        {
            // The base constructor gets the Hyper-V title and description as defaults, and
            // PageSetActive replaces them for Exchange clusters.
            InitializeComponent();
        }

        /// <summary>
        /// Return values of UI controls that have been set up to this point
        /// </summary>
        /// <returns></returns>
        public override IList<SummarizableEntry> GetSummaryInfo()
        {
            // Returns null, so this page adds no entries to the summary.
            return null;
        }

        /// <summary>
        /// Called by Wizard when "Next" button is pressed
        /// </summary>
        /// <param name="e">event argument</param>
        public override void PageSetActive(WizardEventArgs e)
        {
            // set the title dynamically
            ClusterConfigWizardData data = (ClusterConfigWizardData)Wizard.WizardsData;
            // Cluster types other than HyperV and Exchange match no case and keep whatever title
            // and description the page already has.
            switch (data.ClusterType)
            {
                case ClusterConfigWizard.ClusterTypes.HyperV:
                    this.TitleText = Properties.Resources.Wizard_HyperVPage_Title;       // hyper-v specific title
                    this.DescriptionText = Properties.Resources.Wizard_HyperVPage_Description;
                    break;
                case ClusterConfigWizard.ClusterTypes.Exchange:
                    this.TitleText = Properties.Resources.Wizard_ExchangePage_Title;       // exchange specific title
                    this.DescriptionText = Properties.Resources.Wizard_ExchangePage_Description;
                    break;
            }

            base.PageSetActive(e);

            // Its boolean result is discarded; the call is made for the icons and messages it sets
            // beside the labels.
            ArePrerequisitesMet();

            // Next is enabled whatever the checks found, and it is also made the default button,
            // so Enter activates it.
            Wizard.EnableNextButton(true);
            Wizard.SetDefaultAcceptButton(WizardButtons.Next);
            Wizard.CancelButtonText = Properties.Resources.Button_Text_Cancel;
        }

        /// <summary>
        /// Verifies that prerequisites have been met
        /// </summary>
        /// <returns>True, if prerequisites are met, False otherwise</returns>
        bool ArePrerequisitesMet()
        {
            // Starts true and each failing check sets it false; a passing check never sets it
            // back, so one failure is enough to return false.
            bool retVal = true;

            ClusterConfigWizardData data = (ClusterConfigWizardData)Wizard.WizardsData;
            if (!data.DoAllNodesHaveWindowsAgentInstalled())
            {
                string text = String.Format(Properties.Resources.Invalid_Prerequisite_Windows_Client_Not_Installed, Properties.Resources.Official_Windows_Backup_Client_Description);
                // Each ErrorProvider shows an icon in both outcomes: the error icon with the
                // reason, or the check mark with the met message, so every item gets a visible
                // status.
                this.errorProviderWindowsBackupClient.Icon = ((ClusterConfigWizard)Wizard).GetIcon(ClusterConfigWizard.IconTypes.Error);
                this.errorProviderWindowsBackupClient.SetError(this.labelPrereq1, text);
                retVal = false;
            }
            else
            { // Windows Backup client has been successfully found - no problem
                this.errorProviderWindowsBackupClient.Icon = ((ClusterConfigWizard)Wizard).GetIcon(ClusterConfigWizard.IconTypes.CheckMark);
                this.errorProviderWindowsBackupClient.SetError(this.labelPrereq1, Properties.Resources.Requirement_Has_Been_Met );
            }

            if (!data.DoAllNodesHaveThePlugInInstalled())
            {
                this.errorProviderPlugIn.Icon = ((ClusterConfigWizard)Wizard).GetIcon(ClusterConfigWizard.IconTypes.Error);
                // The resource message is a format template filled with the plug-in name from the
                // wizard data.
                string text = String.Format(Properties.Resources.Invalid_Prerequisite_Plugin_Not_Installed, data.OfficialPluginName);
                this.errorProviderPlugIn.SetError(this.labelPrereq2,text);
                retVal = false;
            }
            else
            { // plugin has been successfully found - no problem
                this.errorProviderPlugIn.Icon = ((ClusterConfigWizard)Wizard).GetIcon(ClusterConfigWizard.IconTypes.CheckMark);
                this.errorProviderPlugIn.SetError(this.labelPrereq2, Properties.Resources.Requirement_Has_Been_Met);
            }

            // A dirty cluster environment is shown with a warning icon rather than an error icon,
            // but it still makes the method return false.
            if (data.IsClusterEnvDirty)
            {
                // Counts the nodes in ClusterNodes whose is_agent_installed flag is set; the count
                // is written into the label text below.
                int num_nodes_w_agent = 0;
                foreach (cluster_node node in data.ClusterNodes)
                {
                    if (node.is_agent_installed)
                        num_nodes_w_agent++;
                }
                // Two formatting passes fill this label: the template "3) {0}" first takes a
                // sentence that itself contains {0}, and the next line fills that {0} with the
                // cluster type description. For example, with 2 nodes the text becomes "3) The
                // Cluster Group does not exist, yet 2 node(s) have the ... {0} client installed."
                // Then the description replaces the remaining {0}.
                this.labelPrereq3.Text = String.Format(this.labelPrereq3.Text,
                    "The Cluster Group does not exist, yet " + num_nodes_w_agent + " node(s) " +
                    "have the RENRILIO Avamar {0} client installed.");
                this.labelPrereq3.Text = String.Format(this.labelPrereq3.Text, data.ClusterTypeDescription);
                this.errorProviderClusterGroup.Icon = ((ClusterConfigWizard)Wizard).GetIcon(ClusterConfigWizard.IconTypes.Warning);
                this.errorProviderClusterGroup.SetError(this.labelPrereq3, Properties.Resources.Invalid_Prerequisite_Cluster_Is_Dirty);
                retVal = false;
            }
            else
            {
                // Uses the same two-pass fill as the dirty branch, but with the sentence for the
                // clean case.
                this.labelPrereq3.Text = String.Format(this.labelPrereq3.Text,
                    "If any nodes have RENRILIO Avamar {0} client installed, " +
                    "then the Cluster Group should exist.");
                this.labelPrereq3.Text = String.Format(
                    this.labelPrereq3.Text, data.ClusterTypeDescription);
                this.errorProviderClusterGroup.Icon = ((ClusterConfigWizard)Wizard).GetIcon(ClusterConfigWizard.IconTypes.CheckMark);
                this.errorProviderClusterGroup.SetError(this.labelPrereq3, Properties.Resources.Requirement_Has_Been_Met);
            }
            

            // True only when both node checks pass and IsClusterEnvDirty is false.
            return retVal;
        }

        /// <summary>
        /// Handles the Load event of the page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WizardPagePrerequisites_Load(object sender, EventArgs e)
        {
            ClusterConfigWizardData data = (ClusterConfigWizardData)Wizard.WizardsData;
            // The designer texts hold {0} placeholders that are filled once here, on Load.
            // labelPrereq3 keeps its placeholder because ArePrerequisitesMet fills it.
            this.labelPreReqs.Text = String.Format(this.labelPreReqs.Text, 
                data.ClusterTypeDescription + " " + Properties.Resources.Clients);
            this.labelPrereq1.Text = String.Format(this.labelPrereq1.Text, Properties.Resources.Official_Windows_Backup_Client_Description);
            this.labelPrereq2.Text = String.Format(this.labelPrereq2.Text, data.OfficialPluginName);
            this.labelPrereq4.Text = String.Format(this.labelPrereq4.Text,
                Properties.Resources.Garladex + " " +
                data.ClusterTypeDescription + " " + Properties.Resources.Client);

            string toolTipText = String.Format(
                Properties.Resources.ToolTip_StaticIP, data.ClusterTypeDescription);
            // ShowAlways is set on toolTipPrerequisites, so this tooltip appears even when the
            // form is not the active window.
            this.toolTipPrerequisites.SetToolTip(this.labelPrereq4, toolTipText);
        }

        #region Component Designer code

        /// <summary>
        /// These controls are created in InitializeComponent. The tooltip and the three error
        /// providers are created with components, so Dispose releases them through it.
        /// </summary>
        private System.Windows.Forms.Label labelPreReqs;
        private System.Windows.Forms.ToolTip toolTipPrerequisites;
        private System.Windows.Forms.Label labelPrereq1;
        private System.Windows.Forms.Label labelPrereq2;
        private System.Windows.Forms.Label labelPrereq4;
        /// <summary>
        /// There is one ErrorProvider per checked item, so each label shows its own icon and
        /// message without overwriting the others.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProviderWindowsBackupClient;
        private System.Windows.Forms.ErrorProvider errorProviderPlugIn;
        private System.Windows.Forms.Label labelNote;
        private System.Windows.Forms.Label labelPrereq3;
        private System.Windows.Forms.ErrorProvider errorProviderClusterGroup;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is set in InitializeComponent; disposing it releases the tooltip and
            // error providers registered with it.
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
            this.labelPreReqs = new System.Windows.Forms.Label();
            this.toolTipPrerequisites = new System.Windows.Forms.ToolTip(this.components);
            this.labelPrereq1 = new System.Windows.Forms.Label();
            this.labelPrereq2 = new System.Windows.Forms.Label();
            this.labelPrereq4 = new System.Windows.Forms.Label();
            this.errorProviderWindowsBackupClient = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProviderPlugIn = new System.Windows.Forms.ErrorProvider(this.components);
            this.labelPrereq3 = new System.Windows.Forms.Label();
            this.labelNote = new System.Windows.Forms.Label();
            this.errorProviderClusterGroup = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderWindowsBackupClient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderPlugIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderClusterGroup)).BeginInit();
            this.SuspendLayout();
            // 
            // LabelPageDescription
            // 
            this.LabelPageDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelPageDescription.Location = new System.Drawing.Point(14, 87);
            this.LabelPageDescription.Size = new System.Drawing.Size(564, 20);
            this.LabelPageDescription.TabIndex = 1;
            this.LabelPageDescription.Text = "";
            // 
            // LabelPageTitle
            // 
            this.LabelPageTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelPageTitle.Location = new System.Drawing.Point(14, 14);
            this.LabelPageTitle.Size = new System.Drawing.Size(564, 68);
            this.LabelPageTitle.TabIndex = 0;
            this.LabelPageTitle.Text = "Configure cluster share volume virtual machines";
            // 
            // labelPreReqs
            // 
            this.labelPreReqs.Location = new System.Drawing.Point(22, 102);
            this.labelPreReqs.Name = "labelPreReqs";
            this.labelPreReqs.Size = new System.Drawing.Size(469, 32);
            this.labelPreReqs.TabIndex = 2;
            this.labelPreReqs.Text = "Before installing or configuring the Avamar {0}, please verify that the " +
                "following prerequisites have been fulfilled.";
            this.labelPreReqs.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // toolTipPrerequisites
            // 
            this.toolTipPrerequisites.ShowAlways = true;
            // 
            // labelPrereq1
            // 
            this.labelPrereq1.AutoSize = true;
            this.labelPrereq1.Location = new System.Drawing.Point(50, 143);
            this.labelPrereq1.Name = "labelPrereq1";
            this.labelPrereq1.Size = new System.Drawing.Size(150, 13);
            this.labelPrereq1.TabIndex = 3;
            this.labelPrereq1.Text = "1) The {0} has been installed *";
            // 
            // labelPrereq2
            // 
            this.labelPrereq2.AutoSize = true;
            this.labelPrereq2.Location = new System.Drawing.Point(50, 160);
            this.labelPrereq2.Name = "labelPrereq2";
            this.labelPrereq2.Size = new System.Drawing.Size(150, 13);
            this.labelPrereq2.TabIndex = 4;
            this.labelPrereq2.Text = "2) The {0} has been installed *";
            // 
            // labelPrereq4
            // 
            this.labelPrereq4.AutoSize = true;
            this.labelPrereq4.Location = new System.Drawing.Point(50, 194);
            this.labelPrereq4.Name = "labelPrereq4";
            this.labelPrereq4.Size = new System.Drawing.Size(278, 13);
            this.labelPrereq4.TabIndex = 5;
            this.labelPrereq4.Text = "4) A static IP address is required prior to installing the {0} *";
            // 
            // errorProviderWindowsBackupClient
            // 
            this.errorProviderWindowsBackupClient.ContainerControl = this;
            // 
            // errorProviderPlugIn
            // 
            this.errorProviderPlugIn.ContainerControl = this;
            // 
            // labelPrereq3
            // 
            this.labelPrereq3.AutoSize = true;
            this.labelPrereq3.Location = new System.Drawing.Point(50, 177);
            this.labelPrereq3.Name = "labelPrereq3";
            this.labelPrereq3.Size = new System.Drawing.Size(33, 13);
            this.labelPrereq3.TabIndex = 6;
            this.labelPrereq3.Text = "3) {0}";
            // 
            // labelNote
            // 
            this.labelNote.AutoSize = true;
            this.labelNote.Location = new System.Drawing.Point(25, 238);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new System.Drawing.Size(279, 13);
            this.labelNote.TabIndex = 7;
            this.labelNote.Text = "* Note: these prerequisites do not apply when uninstalling.";
            // 
            // errorProviderClusterGroup
            // 
            this.errorProviderClusterGroup.ContainerControl = this;
            // 
            // WizardPagePrerequisites
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.labelNote);
            this.Controls.Add(this.labelPrereq3);
            this.Controls.Add(this.labelPrereq4);
            this.Controls.Add(this.labelPrereq2);
            this.Controls.Add(this.labelPrereq1);
            this.Controls.Add(this.labelPreReqs);
            this.Name = "WizardPagePrerequisites";
            this.Size = new System.Drawing.Size(592, 349);
            this.Load += new System.EventHandler(this.WizardPagePrerequisites_Load);
            this.Controls.SetChildIndex(this.LabelPageTitle, 0);
            this.Controls.SetChildIndex(this.LabelPageDescription, 0);
            this.Controls.SetChildIndex(this.labelPreReqs, 0);
            this.Controls.SetChildIndex(this.labelPrereq1, 0);
            this.Controls.SetChildIndex(this.labelPrereq2, 0);
            this.Controls.SetChildIndex(this.labelPrereq4, 0);
            this.Controls.SetChildIndex(this.labelPrereq3, 0);
            this.Controls.SetChildIndex(this.labelNote, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderWindowsBackupClient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderPlugIn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderClusterGroup)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
