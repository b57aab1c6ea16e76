/*
 * Wizard page that collects the cluster group name, client network name, auto-register choice,
 * client IP address and mask, and the cluster network the client will use, and moves them between
 * its controls and the shared ClusterConfigWizardData. PageSetActive clears the network list and
 * raises initializingPage around the base activation; SetDataToUIElements fills the controls and
 * rows from the wizard data, and SetUIElementsToData copies them back. The Validated handlers and
 * ValidatePage share one validator per field, and each validator drives its own ErrorProvider with
 * an error, warning or info icon. Only ValidatePage pings the IP to check that it is not in use.
 * Selecting a network row copies its address and mask into the IP controls, and a passed ping
 * check or mask check writes the value back into UserClusterNetworkList at the selected row index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using System.Net.NetworkInformation; //for web ping

namespace zennono
{
    /// <summary>
    /// Wizard page for Install Agent Settings for cluster installations.
    /// </summary>
    public partial class WizardPageHyperVInstallAgentSettings : HyperVPageBase
    {
        /// <summary>
        /// A flag used to indicate that the page is still loading its initial data. We 
        /// don't want to update based on initial data (specifically, we don't want
        /// to update Ip Address when a listview item is selected).
        /// </summary>
        private bool initializingPage = false;

        /// <summary>
        /// Default constructor
        /// </summary>
        public WizardPageHyperVInstallAgentSettings()
        {
            // Builds the controls and wires the Validated, selection and Load handlers; the label
            // texts still hold their {0}/{1} placeholders until the Load handler formats them.
            InitializeComponent();
        }


        /// <summary>
        /// Returns info to be displayed at the last wizard confirmation page.
        /// </summary>
        /// <returns></returns>
        public override IList<SummarizableEntry> GetSummaryInfo()
        {
            // Delegates to the owning wizard, so the page must be hosted by a ClusterConfigWizard
            // or the cast throws InvalidCastException.
            return ((ClusterConfigWizard)this.Wizard).GetAgentSettingsSummaryInfo ( this.NewLine, this.OptionIndent );
        }


        /// <summary>
        /// Clears the cluster network list and activates the page.
        /// </summary>
        /// <param name="e">Event arguments for the wizard page.</param>
        public override void PageSetActive(WizardEventArgs e)
        {
            // Any ItemSelectionChanged raised while the base activation runs returns early, and
            // the IP and mask validators skip their write-back into UserClusterNetworkList while
            // this flag is set.
            this.initializingPage = true;
            // SetDataToUIElements appends rows without clearing, so without this the network list
            // would gain a duplicate set of rows on each activation.
            this.listViewClusterNetworks.Items.Clear();
            base.PageSetActive(e);
            // Selection changes the user makes from here on are acted on again.
            this.initializingPage = false;
        }


        /// <summary>
        /// Sets data ( currently only the cluster and cluster networks ) from the wizard data to the UI elements.
        /// </summary>
        public override void SetDataToUIElements()
        {
            ClusterConfigWizardData wizardData = (ClusterConfigWizardData)this.Wizard.WizardsData;
            this.textBoxClusterGroup.Text = wizardData.ClusterGroup;
            this.textBoxAgentName.Text = wizardData.BackupAgentName;
            this.checkBoxAutoRegister.Checked = wizardData.AutoRegisterClient;

            // Each network becomes one row with columns name, address, mask and state, matching
            // the four designer column headers, and the network object is kept in Tag for
            // SetUIElementsToData and ValidateClusterNetwork.
            foreach (cluster_network network in wizardData.ClusterNetworks)
            {
                ListViewItem item = new ListViewItem(network.name);
                ListViewItem.ListViewSubItemCollection subItems = item.SubItems;
                subItems.Add(network.address);
                subItems.Add(network.address_mask);
                subItems.Add(network.state.ToString());
                item.Tag = network;
                this.listViewClusterNetworks.Items.Add(item);

                // The previous choice is matched by name, not by reference, so a network list
                // rebuilt with new objects still reselects the same network.
                if (wizardData.SelectedClusterNetwork != null &&
                    (network.name == wizardData.SelectedClusterNetwork.name))
                {
                    item.Selected = true;
                }
            }

            // An empty value or the Not_Installed resource text leaves the control unchanged, so
            // that marker text never reaches the IP control.
            if (!string.IsNullOrEmpty(wizardData.BackupAgentIP) &&
                wizardData.BackupAgentIP != Properties.Resources.Not_Installed)
            {
                this.ipAddressCtrlAgentIP.Text = wizardData.BackupAgentIP;
            }

            if (!string.IsNullOrEmpty(wizardData.BackupAgentMask) &&
                 wizardData.BackupAgentMask != Properties.Resources.Not_Installed)
            {
                this.ipAddressCtrlAgentMask.Text = wizardData.BackupAgentMask;
            }

            this.ipAddressCtrlAgentIP.Text = ConvertIPZerosToBlanks(this.ipAddressCtrlAgentIP.GetAddressBytes());
            // Blank octets only raise a warning here and no ping is sent, so opening the page with
            // an incomplete address does not show a hard error.
            this.ValidateAgentIP(true,false);
            this.ValidateAgentName();
        }


        /// <summary>
        /// Sets the UI elements to the appropriate wizard data.
        /// </summary>
        public override void SetUIElementsToData()
        {
            // Copies every field back unconditionally, including IP and mask text that may still
            // contain blank octets.
            ClusterConfigWizardData wizardData = (ClusterConfigWizardData)this.Wizard.WizardsData;
            wizardData.ClusterGroup = this.textBoxClusterGroup.Text;
            wizardData.BackupAgentName = this.textBoxAgentName.Text;
            wizardData.AutoRegisterClient = this.checkBoxAutoRegister.Checked;
            wizardData.BackupAgentIP = this.ipAddressCtrlAgentIP.Text;
            wizardData.BackupAgentMask = this.ipAddressCtrlAgentMask.Text;

            // With nothing selected, SelectedClusterNetwork keeps its earlier value instead of
            // being cleared.
            ListView.SelectedListViewItemCollection selectedItems = this.listViewClusterNetworks.SelectedItems;
            if (selectedItems.Count > 0)
            {
                wizardData.SelectedClusterNetwork = (cluster_network) selectedItems[0].Tag;
            }
        }


        /// <summary>
        /// Enables or disables controls on the page.
        /// </summary>
        protected override void EnableAccordingToCurrentSelections()
        {
        }


        /// <summary>
        /// Validates the page and returns indication of success.
        /// </summary>
        /// <returns>True if validation succeeds; otherwise false.</returns>
        public override bool ValidatePage()
        {
            // Every validator runs even after one fails, with no short-circuit, so each field's
            // error icon is refreshed and the user sees all problems at once.
            bool valid = true;

            if (!this.ValidateClusterGroupName())
            {
                valid = false;
            }

            if (!this.ValidateAgentName())
            {
                valid = false;
            }

            // Blank octets count as errors here, and the address is pinged to check that it is not
            // already in use.
            if (!this.ValidateAgentIP(false, true))
            {
                valid = false;
            }

            if (!this.ValidateNetworkMask())
            {
                valid = false;
            }

            if (!this.ValidateClusterNetwork())
            {
                valid = false;
            }

            // A single message box covers all failed fields; the per-field details are left to the
            // error icons.
            if ( !valid )
            {
                MessageBox.Show(Properties.Resources.Invalid_Fields_dlg_Msg,
                                Properties.Resources.Invalid_Fields_Dlg_Title,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return valid;
        }


        /// <summary>
        /// Converts an IP string of dots and repeating zeros(like 192.0.0.0) to one that omits the zeros (like 192...)
        /// </summary>
        /// <param name="ipBytes">The IP address to convert</param>
        /// <returns>The IP with blanks where zeros are.</returns>
        private string ConvertIPZerosToBlanks(byte [] ipBytes)
        {

            StringBuilder builder = new StringBuilder();
            // Reads exactly four bytes, so the array must hold at least four entries. For example,
            // {192, 0, 0, 1} gives "192" + "." + "" + "." + "" + "." + "1" = "192...1".
            for (int n = 0; n < 4; n++)
            {
                byte byteVal = ipBytes[n];
                if (byteVal != 0)
                {
                    builder.Append(byteVal.ToString());
                }

                // A dot follows every octet except the last, so the result always has three dots
                // even when all bytes are zero ("...").
                if (n < 3)
                {
                    builder.Append(".");
                }
            }

            return builder.ToString();
        }


        /// <summary>
        /// Converts an IP string of dots and repeating zeros(like 192.0.0.0) to one that omits the zeros (like 192...)
        /// </summary>
        /// <param name="ip">The IP string to convert</param>
        /// <returns>The IP with blanks where zeros are.</returns>
        private string ConvertIPZerosToBlanks(string ip)
        {

            StringBuilder builder = new StringBuilder();
            List<string> bits = new List<string>(ip.Split('.'));
            int bitCount = bits.Count;
            for (int n = 0; n < bitCount; n++)
            {
                string bit = bits[n];
                // Only the exact text "0" is blanked; a part such as "00" is copied as it is.
                if (bit != "0")
                {
                    builder.Append(bit);
                }
                if ( n < bitCount - 1 )
                {
                    builder.Append(".");
                }
            }
            return builder.ToString();
        }

 
        /// <summary>
        /// Validates cluster name (must not be blank and must not be too long).
        /// </summary>
        /// <returns>True if validation succeeds; otherwise false.</returns>
        private bool ValidateClusterGroupName ( )
        {
            bool valid = false;
            // Fails on empty text or text longer than Max_Cluster_Group_Name_Length; any other
            // text passes.
            if (string.IsNullOrEmpty(this.textBoxClusterGroup.Text) ||
                (this.textBoxClusterGroup.Text.Length > ClusterConfigWizardData.Max_Cluster_Group_Name_Length))
            {
                this.errorProviderGroupName.Icon = ((ClusterConfigWizard)this.Wizard).GetIcon(ClusterConfigWizard.IconTypes.Error);
                this.errorProviderGroupName.SetError(this.textBoxClusterGroup, Properties.Resources.Invalid_Group_Name);
                valid = false;
            }
            else
            {
                // Clear any previous error conditions.
                this.errorProviderGroupName.SetError(this.textBoxClusterGroup, string.Empty);
                valid = true;
            }

            return valid;
        }


        /// <summary>
        /// Validates agent name (must not be blank and must not be too long).
        /// Includes warning if agent name will conflict with NetBIOS
        /// </summary>
        /// <returns>True if validation succeeds; otherwise false.</returns>
        private bool ValidateAgentName()
        {
            bool valid = false;

            // periodIndex becomes the length of the first dot-separated label, or of the whole
            // text when there is no dot. For example, "node1.corp" gives 5, and "" gives -1 and
            // then 0.
            int periodIndex = this.textBoxAgentName.Text.IndexOf('.');
            if (periodIndex < 0)
            {
                periodIndex = this.textBoxAgentName.Text.Length;
            }
            // Empty text or a first label longer than Max_Agent_FQDN_Length is an error.
            if (string.IsNullOrEmpty(this.textBoxAgentName.Text) ||
                (periodIndex > ClusterConfigWizardData.Max_Agent_FQDN_Length))
            {
                this.errorProviderAgentName.Icon = ((ClusterConfigWizard)this.Wizard).GetIcon(ClusterConfigWizard.IconTypes.Error);
                this.errorProviderAgentName.SetError(this.textBoxAgentName, Properties.Resources.Invalid_Agent_Name);
                valid = false;
            }
            else if ( (periodIndex > ClusterConfigWizardData.Max_Agent_Name_Length ) &&
                       periodIndex <= ClusterConfigWizardData.Max_Agent_FQDN_Length ) 
            {
                this.errorProviderAgentName.Icon = ((ClusterConfigWizard)this.Wizard).GetIcon(ClusterConfigWizard.IconTypes.Warning);
                this.errorProviderAgentName.SetError(this.textBoxAgentName, Properties.Resources.Invalid_Agent_Name);
                valid = false;
            }
            else
            {
                // Even on success the provider is given a message with the info icon, so the
                // compatibility note stays visible next to the field.
                this.errorProviderAgentName.Icon = ((ClusterConfigWizard)this.Wizard).GetIcon(ClusterConfigWizard.IconTypes.Info);
                this.errorProviderAgentName.SetError(this.textBoxAgentName, Properties.Resources.NetBios_Compatibility_Message);
                valid = true;
            }
            return valid;
        }


        /// <summary>
        /// Validates the Agent IP address.
        /// </summary>
        /// <param name="blankIsWarning">True to issue warning for blank IP; false for error.</param>
        /// <param name="doPing">True to ping the address to check that it is not already in use.</param>
        /// <returns>True if validation succeeds; otherwise false.</returns>
        private bool ValidateAgentIP(bool blankIsWarning, bool doPing)
        {
            bool valid = false;

            // With blankIsWarning set, a blank octet shows a warning but valid stays false, so
            // this branch also returns false.
            if ( this.ipAddressCtrlAgentIP.AnyBlank && blankIsWarning )
            {
                this.errorProviderIP.Icon = ((ClusterConfigWizard)this.Wizard).GetIcon(ClusterConfigWizard.IconTypes.Warning);
                this.errorProviderIP.SetError(this.ipAddressCtrlAgentIP, Properties.Resources.Invalid_IP_Address_Generic);
            }
            else if ( this.ipAddressCtrlAgentIP.AnyBlank || !this.ipAddressCtrlAgentIP.IsIPValid() )
            {
                this.errorProviderIP.Icon = ((ClusterConfigWizard)this.Wizard).GetIcon(ClusterConfigWizard.IconTypes.Error);
                this.errorProviderIP.SetError(this.ipAddressCtrlAgentIP, Properties.Resources.Invalid_Agent_IP_Address);
                valid = false;
            }
            else if ( this.ipAddressCtrlAgentIP.AllZeros )
            {
                this.errorProviderIP.Icon = ((ClusterConfigWizard)this.Wizard).GetIcon(ClusterConfigWizard.IconTypes.Error);
                this.errorProviderIP.SetError(this.ipAddressCtrlAgentIP, Properties.Resources.Invalid_Agent_IP_Address);
                valid = false;
            }
            else if ( doPing )
            {
                // Ping.Send blocks the UI thread for up to the 1000 ms timeout, so the wait cursor
                // is shown until it returns or throws.
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    Ping pingSender = new System.Net.NetworkInformation.Ping();
                    
                    string ipAddress = this.ipAddressCtrlAgentIP.Text;
                    // With empty text nothing is pinged, no error message is changed and the
                    // method returns false.
                    if ( ipAddress != string.Empty )
                    {
                        PingReply pingResult = pingSender.Send(ipAddress, 1000);                        
                        // A successful reply means some host already answers at this address, so
                        // only a failed or timed-out ping is accepted as the address being free.
                        if ( pingResult.Status != System.Net.NetworkInformation.IPStatus.Success )
                        {
                            this.errorProviderIP.SetError(this.ipAddressCtrlAgentIP, string.Empty);
                            valid = true;

                            // Relies on row n of the list view matching entry n of
                            // UserClusterNetworkList, because the selected row index is used
                            // directly as the list index.
                            if (!this.initializingPage)
                            {
                                ClusterConfigWizardData wizardData = (ClusterConfigWizardData)this.Wizard.WizardsData;
                                ListView.SelectedIndexCollection itemIndices = this.listViewClusterNetworks.SelectedIndices;
                                if (itemIndices.Count > 0)
                                {
                                    wizardData.UserClusterNetworkList[itemIndices[0]].address = this.ipAddressCtrlAgentIP.Text;
                                }
                            } 
                        }
                        else
                        {
                            this.errorProviderIP.Icon = ((ClusterConfigWizard)this.Wizard).GetIcon(ClusterConfigWizard.IconTypes.Error);
                            this.errorProviderIP.SetError(this.ipAddressCtrlAgentIP, Properties.Resources.IP_Is_Not_Unique);
                            valid = false;
                        }
                    }
                    pingSender.Dispose();
                }
                catch (System.Exception)
                {
                    // When the ping itself throws, uniqueness cannot be checked, so the field gets
                    // a warning but is still treated as valid.
                    this.errorProviderIP.Icon = ((ClusterConfigWizard)this.Wizard).GetIcon(ClusterConfigWizard.IconTypes.Warning);
                    this.errorProviderIP.SetError(this.ipAddressCtrlAgentIP, Properties.Resources.Unable_To_Verify_IP_Is_Unique);
                    valid = true;
                }
                Cursor.Current = Cursors.Default;
            }
            else
            {
                // Reached when doPing is false, so the Validated event path clears the error
                // without any uniqueness check and without writing the IP back.
                this.errorProviderIP.SetError(this.ipAddressCtrlAgentIP, string.Empty);
                valid = true;
            }

            return valid;
        }


        /// <summary>
        /// Validates the Network Mask entry.
        /// </summary>
        /// <returns>True if validation succeeds; otherwise false.</returns>
        private bool ValidateNetworkMask()
        {
            bool valid = false;

            // Uses the same blank and validity checks as the IP, with no ping and no all-zero
            // check.
            if ( this.ipAddressCtrlAgentMask.AnyBlank || !this.ipAddressCtrlAgentMask.IsIPValid() )
            {
                this.errorProviderMask.Icon = ((ClusterConfigWizard)this.Wizard).GetIcon(ClusterConfigWizard.IconTypes.Error);
                this.errorProviderMask.SetError(this.ipAddressCtrlAgentMask, Properties.Resources.Invalid_Agent_IP_Mask);
                valid = false;
            }
            else
            {
                this.errorProviderMask.SetError(this.ipAddressCtrlAgentMask, string.Empty);
                valid = true;

                // Unlike the IP, the mask is written back on every passing check, including the
                // Validated event, except during initialization.
                if (!this.initializingPage)
                {
                    ClusterConfigWizardData wizardData = (ClusterConfigWizardData)this.Wizard.WizardsData;
                    ListView.SelectedIndexCollection itemIndices = this.listViewClusterNetworks.SelectedIndices;
                    if ( itemIndices.Count > 0 )
                    {
                        wizardData.UserClusterNetworkList[itemIndices[0]].address_mask = this.ipAddressCtrlAgentMask.Text;
                    }
                }
            }

            return valid;
        }


        /// <summary>
        /// Validates the cluster network selection.
        /// </summary>
        /// <returns>True if validation succeeds; otherwise false.</returns>
        private bool ValidateClusterNetwork()
        {
            bool valid = false;

            ListView.SelectedListViewItemCollection selectedItems = this.listViewClusterNetworks.SelectedItems;
            if (selectedItems.Count > 0)
            {
                if (selectedItems[0].Tag != null)
                {
                    cluster_network network = (cluster_network)selectedItems[0].Tag;
                    // Only the Up state clears the error; any other state shows a warning but
                    // still returns true, so ValidatePage accepts it.
                    if (network.state == cluster_network_state.Up)
                    {
                        this.errorProviderClusterNetwork.SetError(this.listViewClusterNetworks, string.Empty);
                        valid = true;
                    }
                    else
                    {
                        this.errorProviderClusterNetwork.Icon = ((ClusterConfigWizard)this.Wizard).GetIcon(ClusterConfigWizard.IconTypes.Warning);
                        this.errorProviderClusterNetwork.SetError(this.listViewClusterNetworks, Properties.Resources.Invalid_Network_State);
                        valid = true;
                    }
                }
                else
                {
                    // A selected row without a Tag is treated the same as having no selection: an
                    // error, and the method returns false.
                    this.errorProviderClusterNetwork.Icon = ((ClusterConfigWizard)this.Wizard).GetIcon(ClusterConfigWizard.IconTypes.Error);
                    this.errorProviderClusterNetwork.SetError(this.listViewClusterNetworks, Properties.Resources.Invalid_Cluster_Network);
                    valid = false;
                }
            }
            else
            {
                this.errorProviderClusterNetwork.Icon = ((ClusterConfigWizard)this.Wizard).GetIcon(ClusterConfigWizard.IconTypes.Error);
                this.errorProviderClusterNetwork.SetError(this.listViewClusterNetworks, Properties.Resources.Invalid_Cluster_Network);
                valid = false;
            }

            return valid;
        }

        private void WizardPageHyperVInstallAgentSettings_Load(object sender, EventArgs e)
        {
            ClusterConfigWizardData wizardsData = (ClusterConfigWizardData)this.Wizard.WizardsData;
            // The tooltip texts are built at load time from ClusterTypeDescription, so they do not
            // change if the cluster type changes later.
            this.toolTipAgentSettings.SetToolTip(this.textBoxClusterGroup, "This in the name of the " + wizardsData.ClusterTypeDescription + " cluster to configure");
            this.toolTipAgentSettings.SetToolTip(this.textBoxAgentName, "This is the Garladex backup account name");
            this.toolTipAgentSettings.SetToolTip(this.listViewClusterNetworks, "Select a cluster network for the Garladex " + wizardsData.ClusterTypeDescription + " client to communicate with other cluster nodes during backup or restore.");
            this.toolTipAgentSettings.SetToolTip(this.ipAddressCtrlAgentIP, "This is the IP address used for the " + wizardsData.ClusterTypeDescription + " client. The IP address should be within the subnet of the Cluster Network selected.");
            this.toolTipAgentSettings.SetToolTip(this.ipAddressCtrlAgentMask, "This is the IP mask used for the " + wizardsData.ClusterTypeDescription + " client");
            // The IP controls also get the same text through their own ToolTip property, replacing
            // the resource text set in the designer.
            this.ipAddressCtrlAgentIP.ToolTip = "This is the IP address used for the " + wizardsData.ClusterTypeDescription + " client. The IP address should be within the subnet of the Cluster Network selected.";
            this.ipAddressCtrlAgentMask.ToolTip = "This is the IP mask used for the " + wizardsData.ClusterTypeDescription + " client";

            // Tooltips stay visible for 5000 ms before closing on their own.
            this.toolTipAgentSettings.AutoPopDelay = 5000;

            string clusterProperName = string.Empty;
            string clusterProperNameLowerCase = string.Empty;

            // Any cluster type other than the two handled cases leaves both names empty, so those
            // placeholders are filled with empty text.
            switch (wizardsData.ClusterType)
            {
                case ClusterConfigWizard.ClusterTypes.Exchange:
                    clusterProperName = Properties.Resources.DAG;
                    clusterProperNameLowerCase = Properties.Resources.DAG;
                    break;
                case ClusterConfigWizard.ClusterTypes.HyperV:
                    clusterProperName = Properties.Resources.Cluster_UpperCase;
                    clusterProperNameLowerCase = Properties.Resources.Cluster_LowerCase;
                    break;
            }

            // Formats the designer templates in place, so the placeholders are gone after the
            // first Load.
            this.LabelPageDescription.Text = string.Format(this.LabelPageDescription.Text, clusterProperName, wizardsData.ClusterTypeDescription);
            this.labelClusterGroup.Text = string.Format(this.labelClusterGroup.Text, clusterProperName, wizardsData.ClusterTypeDescription);
            // Argument order differs from the labels above: {0} takes the type description and {1}
            // the lower-case cluster name.
            this.labelClusterNetwork.Text = string.Format(this.labelClusterNetwork.Text, wizardsData.ClusterTypeDescription, clusterProperNameLowerCase);
            // These templates use only {0}, so only the type description is passed.
            this.labelAgentName.Text = string.Format(this.labelAgentName.Text, wizardsData.ClusterTypeDescription);
            this.labelAgentIP.Text = string.Format(this.labelAgentIP.Text, wizardsData.ClusterTypeDescription);
            this.labelAgentMask.Text = string.Format(this.labelAgentMask.Text, wizardsData.ClusterTypeDescription);
            this.checkBoxAutoRegister.Text = string.Format(this.checkBoxAutoRegister.Text, wizardsData.ClusterTypeDescription);
        }

        private void textBoxClusterGroup_Validated(object sender, EventArgs e)
        {
            this.ValidateClusterGroupName();
        }

        private void textBoxAgentName_Validated(object sender, EventArgs e)
        {
            this.ValidateAgentName();
        }

        private void ipAddressCtrlAgentIP_Validated(object sender, EventArgs e)
        {
            // Blank octets are errors on leaving the field, but no ping is sent, so leaving the
            // field stays quick.
            this.ValidateAgentIP(false, false);
        }

        private void ipAddressCtrlAgentMask_Validated(object sender, EventArgs e)
        {
            this.ValidateNetworkMask();
        }

        private void listViewClusterNetworks_Validated(object sender, EventArgs e)
        {
            this.ValidateClusterNetwork();
        }

        /// <summary>
        /// Fills in the IP address and mask of the newly selected cluster network.
        /// </summary>
        private void listViewClusterNetworks_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Ignores selections made while the page fills its list, so stored IP and mask values
            // are not overwritten by the selected network's own values.
            if (this.initializingPage)
            {
                return;
            }

            // Deselection events, which also fire when moving between rows, are ignored, and so is
            // an index outside the current rows.
            if (e.IsSelected && e.ItemIndex >= 0 && e.ItemIndex < this.listViewClusterNetworks.Items.Count)
            {
                ListViewItem item = e.Item;
                ClusterConfigWizardData wizardsData = (ClusterConfigWizardData)this.Wizard.WizardsData;
                int itemIndex = item.Index;
                // Indexes UserClusterNetworkList by row position, relying on it being in the same
                // order as the rows added from ClusterNetworks.
                cluster_network network = wizardsData.UserClusterNetworkList[itemIndex];
                if (network != null)
                {
                    // The network address is shown with zero octets blanked and then checked with
                    // blanks treated only as a warning.
                    this.ipAddressCtrlAgentIP.Text = ConvertIPZerosToBlanks(network.address);
                    this.ValidateAgentIP(true, false);
                    // The mask is copied as it is, with no blanking of zeros and no validation
                    // until the field is left or the page is validated.
                    this.ipAddressCtrlAgentMask.Text = network.address_mask;
                }
                // Refreshes the network icon on every selection, so choosing a network that is not
                // Up shows its warning at once.
                this.ValidateClusterNetwork();
            }
        }
    }
}
