/*
 * Runs one page of a cluster configuration wizard that collects how to reach a backup server (by
 * name or by IP), a client domain, a port, a var directory and a client local port, and checks
 * each value before the wizard moves on. SetDataToUIElements copies the shared
 * ClusterConfigWizardData into the controls, and SetUIElementsToData copies them back; the radio
 * handlers write UseServerNameNotIP straight into that data as soon as the user switches mode.
 * While the user edits, each control's Validated handler runs its own check and shows the result
 * through that field's ErrorProvider. ValidatePage runs every check again, including a ping and
 * creating the var directory, and shows one summary dialog if any check fails. The Load handler
 * fills in tooltips and the label placeholders according to the wizard's ClusterType.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace zennono
{
    public partial class WizardPageHyperVInstallServerSettings : HyperVPageBase
    {
        /// <summary>
        /// Builds the controls and wires the event handlers that are defined in this file.
        /// </summary>
        public WizardPageHyperVInstallServerSettings()
        {
            InitializeComponent();
        }

        #region Methods / Event handlers / Overrides

        /// <summary>
        /// Builds the summary from a leading NewLine entry, then the wizard's server-settings
        /// entries, then its node-IP entries, in that order. Both lists come from the owning
        /// ClusterConfigWizard, so the page must be hosted by that wizard type or the casts throw.
        /// </summary>
        public override IList<SummarizableEntry> GetSummaryInfo()
        {
            IList<SummarizableEntry> returnSummaryInfoList = new List<SummarizableEntry>();
            returnSummaryInfoList.Add(new SummarizableEntry(NewLine));
            IList<SummarizableEntry> summaryInfoList = ((ClusterConfigWizard)Wizard).GetServerSettingsSummaryInfo(NewLine, OptionIndent);
            foreach (SummarizableEntry summaryEntry in summaryInfoList)
            {
                returnSummaryInfoList.Add(summaryEntry);
            }

            IList<SummarizableEntry> nodeIPSummaryInfoList = ((ClusterConfigWizard)Wizard).GetNodeIPsSummaryInfo(NewLine, OptionIndent);
            foreach (SummarizableEntry summaryEntry in nodeIPSummaryInfoList)
            {
                returnSummaryInfoList.Add(summaryEntry);
            }

            return returnSummaryInfoList;
        }

        /// <summary>
        /// Loads the stored settings into the controls whenever the page is shown.
        /// </summary>
        public override void SetDataToUIElements()
        {
            ClusterConfigWizardData wizData = (ClusterConfigWizardData)Wizard.WizardsData;
            // Radio state is set before the texts are filled. Setting Checked raises the
            // CheckedChanged handlers, which write the same UseServerNameNotIP value back, so the
            // stored mode is kept.
            UpdateNameAndIPControls(wizData.UseServerNameNotIP);
            textBoxServerName.Text = wizData.GarladexServerName;
            ipAddressServer.Text = wizData.GarladexServerIP;
            textBoxDomain.Text = wizData.GarladexBackupDomain;
            textBoxPort.Text = wizData.GarladexServerPortNumber;
            textBoxVarDir.Text = wizData.GarladexClusterVarDir;
            textBoxAgentLocalPort.Text = wizData.GarladexAgentLocalPortNumber;
            // Only the server name is checked here, and it is checked even in IP mode. On success
            // ValidateServerName still sets an Info icon with its compatibility note, so the name
            // box shows an icon from the moment the page loads.
            ValidateServerName();
        }

        /// <summary>
        /// Copies the control values into the wizard data. The fields are copied as they are,
        /// except for the var directory.
        /// </summary>
        public override void SetUIElementsToData()
        {
            ClusterConfigWizardData wizData = (ClusterConfigWizardData)Wizard.WizardsData;
            wizData.GarladexServerName = textBoxServerName.Text;
            wizData.GarladexServerIP = ipAddressServer.Text;
            wizData.GarladexBackupDomain = textBoxDomain.Text;
            wizData.GarladexServerPortNumber = textBoxPort.Text;
            // Every trailing backslash is removed. For example "C:\ClusterStorage\Volume1\var\\"
            // is stored as "C:\ClusterStorage\Volume1\var".
            wizData.GarladexClusterVarDir = textBoxVarDir.Text.TrimEnd('\\');
            wizData.GarladexAgentLocalPortNumber = textBoxAgentLocalPort.Text;
        }

        /// <summary>
        /// Left empty here, so the calls from the Load and browse handlers change no control state
        /// on this page.
        /// </summary>
        protected override void EnableAccordingToCurrentSelections()
        {
        }

        /// <summary>
        /// Every check runs even after one has failed, so each bad field gets its own error icon
        /// before the single dialog appears. The result is true only when all the checks pass.
        /// </summary>
        public override bool ValidatePage()
        {
            bool bIsValid = true;

            // validate the server name and IP address
            if (radioButtonServerName.Checked)
            {
                if (!ValidateServerName())
                {
                    bIsValid = false;
                }
            }
            else
            {
                // Only IP mode pings the server here. The Validated handler calls the same check
                // without a ping, so the network is contacted only when the page itself is
                // validated.
                if (!ValidateServerIP(true /* doPing */))
                {
                    bIsValid = false;
                }
            }

            if (!ValidateClientDomain())
            {
                bIsValid = false;
            }

            if (!ValidatePortNumber())
            {
                bIsValid = false;
            }

            if (!ValidateVarDir())
            {
                bIsValid = false;
            }

            if (!ValidateAgentLocalPortNumber())
            {
                bIsValid = false;
            }

            // Display invalid fields dialog, if needed
            if (!bIsValid)
            {
                // One dialog covers all the failures; the details for each field are in the
                // ErrorProvider icons.
                MessageBox.Show(Properties.Resources.Invalid_Fields_dlg_Msg, Properties.Resources.Invalid_Fields_Dlg_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return bIsValid;
        }

        /// <summary>
        /// Keeps the two radio buttons and the two input controls in step, so only the control for
        /// the chosen mode is enabled. When the handlers call this again with the same value,
        /// Checked does not change, so no further CheckedChanged events fire and the calls stop.
        /// </summary>
        private void UpdateNameAndIPControls(bool useNameNotIP)
        {
            radioButtonServerName.Checked = useNameNotIP;
            textBoxServerName.Enabled = useNameNotIP;
            radioButtonIP.Checked = !useNameNotIP;
            ipAddressServer.Enabled = !useNameNotIP;
        }

        /// <summary>
        /// Shows a folder picker and writes the chosen path into destination only when the user
        /// presses OK; on Cancel the caller's string is left as it was. For the HyperV cluster type
        /// the dialog starts at the selected cluster mount point, if one is set.
        /// </summary>
        private DialogResult ShowBrowserDlg(string description, ref string destination)
        {
            ClusterConfigWizardData wizData = (ClusterConfigWizardData)Wizard.WizardsData;

            FolderBrowserDialog fbDlg = new FolderBrowserDialog();
            fbDlg.Description = description;
            fbDlg.ShowNewFolderButton = true;
            fbDlg.RootFolder = Environment.SpecialFolder.Desktop;
            if (wizData.ClusterType == ClusterConfigWizard.ClusterTypes.HyperV &&
                !String.IsNullOrEmpty(wizData.SelectedClusterMountPoint))
            {
                fbDlg.SelectedPath = wizData.SelectedClusterMountPoint;
            }

            DialogResult result = fbDlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                destination = fbDlg.SelectedPath;
            }

            return result;
        }

        /// <summary>
        /// Gives three outcomes based on the length of the first label before any dot. Empty text,
        /// or a label longer than Max_Server_FQDN_Length, gets an Error icon and returns false. A
        /// label longer than Max_Server_Name_Length but within the FQDN limit gets a Warning icon
        /// and still returns false. Anything else gets an Info icon with the NetBios compatibility
        /// message and returns true.
        /// </summary>
        private bool ValidateServerName()
        {
            bool bValidFormat = false;
            int charpos = textBoxServerName.Text.IndexOf('.');
            // charpos is the length of the first dot-separated label; a dotless name is one label,
            // as long as the whole name. For example, "backupserver01.corp" gives charpos 14,
            // which is accepted; "averyveryverylonghost.corp" gives charpos 21, which gets a
            // warning and returns false.
            if (charpos < 0) charpos = textBoxServerName.Text.Length;
            if (String.IsNullOrEmpty(textBoxServerName.Text) || charpos > ClusterConfigWizardData.Max_Server_FQDN_Length)            //segment length is the chars before the first '.' in the whole string
            {
                errorProviderServerName.Icon = ((ClusterConfigWizard)Wizard).GetIcon(ClusterConfigWizard.IconTypes.Error);
                errorProviderServerName.SetError(textBoxServerName, Properties.Resources.Invalid_Server_Name);
                bValidFormat = false;
            }
            else if (charpos > ClusterConfigWizardData.Max_Server_Name_Length && charpos <= ClusterConfigWizardData.Max_Server_FQDN_Length)
            {
                errorProviderServerName.Icon = ((ClusterConfigWizard)Wizard).GetIcon(ClusterConfigWizard.IconTypes.Warning);
                errorProviderServerName.SetError(textBoxServerName, Properties.Resources.Invalid_Server_Name);
                bValidFormat = false;
            }
            else
            {
                errorProviderServerName.Icon = ((ClusterConfigWizard)Wizard).GetIcon(ClusterConfigWizard.IconTypes.Info);
                errorProviderServerName.SetError(textBoxServerName, Properties.Resources.NetBios_Compatibility_Message);
                bValidFormat = true;
            }

            return bValidFormat;
        }

        /// <summary>
        /// Returns true only for a complete, well-formed address that is not all zeros and, when
        /// doPing is set, that answers a ping.
        /// </summary>
        private bool ValidateServerIP(bool doPing)
        {
            bool bIsValid = false;
            // A missing octet or an address the control rejects fails here, before the all-zeros
            // test and before any ping is tried.
            if (ipAddressServer.AnyBlank || !ipAddressServer.IsIPValid())
            {
                errorProviderServerIP.Icon = ((ClusterConfigWizard)Wizard).GetIcon(ClusterConfigWizard.IconTypes.Error);
                errorProviderServerIP.SetError(ipAddressServer, Properties.Resources.Invalid_Server_IP);
                bIsValid = false;
            }
            else if (ipAddressServer.AllZeros)
            {
                errorProviderServerIP.Icon = ((ClusterConfigWizard)Wizard).GetIcon(ClusterConfigWizard.IconTypes.Error);
                errorProviderServerIP.SetError(ipAddressServer, Properties.Resources.Invalid_Server_IP);
                bIsValid = false;
            }
            else if (doPing)
            {
                // The wait cursor covers the ping, which may take up to its one-second timeout.
                // The cursor is reset after both the try and the catch paths.
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    Ping pingSender = new Ping();
                    String sIPAddress = ipAddressServer.Text;
                    if (sIPAddress != String.Empty)
                    {
                        // The timeout is 1000 ms. Any status other than Success, such as TimedOut,
                        // is reported as unreachable.
                        PingReply replyStatus = pingSender.Send(sIPAddress, 1000);

                        if (replyStatus.Status == IPStatus.Success)
                        {
                            errorProviderServerIP.SetError(ipAddressServer, String.Empty);
                            bIsValid = true;
                        }
                        else
                        {
                            errorProviderServerIP.Icon = ((ClusterConfigWizard)Wizard).GetIcon(ClusterConfigWizard.IconTypes.Error);
                            errorProviderServerIP.SetError(ipAddressServer, Properties.Resources.Invalid_IP_Cannot_Be_Reached);
                            bIsValid = false;
                        }
                    }
                    pingSender.Dispose();
                }
                catch
                {
                    // Any exception from creating or sending the ping gets the same unreachable
                    // message as a failed reply.
                    errorProviderServerIP.Icon = ((ClusterConfigWizard)Wizard).GetIcon(ClusterConfigWizard.IconTypes.Error);
                    errorProviderServerIP.SetError(ipAddressServer, Properties.Resources.Invalid_IP_Cannot_Be_Reached);
                    bIsValid = false;
                }
                Cursor.Current = Cursors.Default;
            }
            else
            {
                // Without a ping, the format checks above are enough to clear the error.
                errorProviderServerIP.SetError(ipAddressServer, String.Empty);
                bIsValid = true;
            }
            return bIsValid;
        }

        /// <summary>
        /// Accepts any non-empty domain text up to Max_Domain_Length characters; its content is not
        /// checked.
        /// </summary>
        private bool ValidateClientDomain()
        {
            bool bIsValid = false;
            if (String.IsNullOrEmpty(textBoxDomain.Text) || textBoxDomain.Text.Length > ClusterConfigWizardData.Max_Domain_Length)
            {
                errorProviderBackupDomain.Icon = ((ClusterConfigWizard)Wizard).GetIcon(ClusterConfigWizard.IconTypes.Error);
                errorProviderBackupDomain.SetError(textBoxDomain, Properties.Resources.Invalid_Domain);
                bIsValid = false;
            }
            else
            {
                errorProviderBackupDomain.SetError(textBoxDomain, String.Empty);
                bIsValid = true;
            }
            return bIsValid;
        }


        /// <summary>
        /// Int32.Parse throws on empty, non-numeric or overflowing text, and the catch marks the
        /// field invalid. A number that parses is accepted only if it lies between Min_Port_Number
        /// and Max_Port_Number, both ends included.
        /// </summary>
        private bool ValidatePortNumber()
        {
            bool bIsValid = false;
            try
            {
                int portNumber = Int32.Parse(textBoxPort.Text);
                if (String.IsNullOrEmpty(textBoxPort.Text) || portNumber < ClusterConfigWizardData.Min_Port_Number || portNumber > ClusterConfigWizardData.Max_Port_Number)
                {
                    errorProviderPortNumber.Icon = ((ClusterConfigWizard)Wizard).GetIcon(ClusterConfigWizard.IconTypes.Error);
                    errorProviderPortNumber.SetError(textBoxPort, Properties.Resources.Invalid_PortNumber);
                    bIsValid = false;
                }
                else
                {
                    errorProviderPortNumber.SetError(textBoxPort, string.Empty);
                    bIsValid = true;
                }
            }
            catch
            {
                // This path sets the error text but leaves the icon as the ErrorProvider's current
                // one.
                errorProviderPortNumber.SetError(textBoxPort, Properties.Resources.Invalid_PortNumber);
                bIsValid = false;
            }
            return bIsValid;
        }

        /// <summary>
        /// Chooses the var-directory rule by cluster type: HyperV needs a folder under a cluster
        /// mount point, and Exchange needs a network share. Any other type leaves the result false.
        /// </summary>
        private bool ValidateVarDir()
        {
            bool bIsValid = false;

            ClusterConfigWizardData wizData = ((ClusterConfigWizardData)Wizard.WizardsData);
            if (wizData.ClusterType == ClusterConfigWizard.ClusterTypes.HyperV)
            {
                bIsValid = ValidateVarDirForHyperV(wizData);
            }
            else if (wizData.ClusterType == ClusterConfigWizard.ClusterTypes.Exchange)
            {
                bIsValid = ValidateVarDirForExchange();
            }
            else
            {
                //ignore
            }
            return bIsValid;
        }

        /// <summary>
        /// Accepts a path that is non-empty, no longer than Max_Var_Dir_Length, and sits under one
        /// of wizData.ClusterMountPoints. The folder is created if it does not exist yet. The loop
        /// stops at the first matching mount point, whether the folder turns out to be usable or
        /// not.
        /// </summary>
        private bool ValidateVarDirForHyperV(ClusterConfigWizardData wizData)
        {
            bool bIsValid = false;
            string selectedMountPoint = textBoxVarDir.Text;
            string invalidReason = string.Empty;

            if (selectedMountPoint.Length > 0 && selectedMountPoint.Length <= ClusterConfigWizardData.Max_Var_Dir_Length)       // Var dir path shouldn't be too long
            {
                //compare selected var dir with each cluster mount point
                foreach (string clusteredVolumeMountPoint in wizData.ClusterMountPoints)
                {
                    // The comparison ignores case and looks for the mount point anywhere in the
                    // path. For example "c:\clusterstorage\volume1\var" matches
                    // "C:\ClusterStorage\Volume1", but the mount point itself is skipped because
                    // the two strings are equal.
                    string upperSelectedMountPoint = selectedMountPoint.ToUpper();
                    string upperClusteredMountPoint = clusteredVolumeMountPoint.ToUpper();
                    if (upperSelectedMountPoint.Contains(upperClusteredMountPoint) &&  // Var dir is under some clustered mount point
                        clusteredVolumeMountPoint != string.Empty && upperSelectedMountPoint != upperClusteredMountPoint)
                    {
                        if (Directory.Exists(selectedMountPoint))
                        {
                            bIsValid = true;
                            errorProviderVarDir.SetError(textBoxVarDir, string.Empty);
                            break; //we're done if the chosen var dir lies under a CSV mount point
                        }

                        try
                        {   
                            // Creating the folder here means a successful validation can leave a
                            // new directory on the volume even if the wizard is cancelled later.
                            Directory.CreateDirectory(selectedMountPoint);
                            bIsValid = true;
                            errorProviderVarDir.SetError(textBoxVarDir, string.Empty);
                            break; //we're done if the chosen var dir lies under a CSV mount point
                        }
                        catch (System.IO.DirectoryNotFoundException)
                        {
                            // Each exception type maps to its own resource message; the
                            // no-write-access text is formatted with "CSV mount point".
                            invalidReason = Properties.Resources.Invalid_Var_Dir;
                        }
                        catch (System.UnauthorizedAccessException)
                        {
                            invalidReason = String.Format(Properties.Resources.Invalid_Var_Dir_No_Write_Access, "CSV mount point");
                        }
                        catch (System.NotSupportedException)
                        {
                            invalidReason = Properties.Resources.Invalid_Var_Dir_Bad_Chars;
                        }
                        catch (System.IO.IOException)
                        {
                            invalidReason = Properties.Resources.Invalid_Var_Dir_Has_File;
                        }
                        catch (System.Exception)
                        {
                            invalidReason = Properties.Resources.Invalid_Var_Dir_Generic;
                        }
                        if (!bIsValid)
                        {
                            errorProviderVarDir.SetError(textBoxVarDir, invalidReason);
                            break;
                        }
                    }
                }
            }

            // Any failure, including a path that matched no mount point or had the wrong length,
            // ends with the Error icon and the general HyperV var-directory message.
            if (!bIsValid)
            {
                errorProviderVarDir.Icon = ((ClusterConfigWizard)Wizard).GetIcon(ClusterConfigWizard.IconTypes.Error);
                errorProviderVarDir.SetError(textBoxVarDir, Properties.Resources.Invalid_HyperV_Var_Directory);
            }

            return bIsValid;
        }

        /// <summary>
        /// Accepts a path that is non-empty, within Max_Var_Dir_Length, and either a UNC path or a
        /// path on a drive of type Network. The directory is created if it is missing.
        /// invalidReason carries the most recent reason for failure through to the ErrorProvider at
        /// the end.
        /// </summary>
        private bool ValidateVarDirForExchange()
        {
            bool bIsValid = false;
            string selectedDir = textBoxVarDir.Text;
            string invalidReason = string.Empty;

            if (selectedDir.Length > 0 && selectedDir.Length <= ClusterConfigWizardData.Max_Var_Dir_Length)       // Var dir path shouldn't be too long
            {
                //first we check that the path is a network path

                bool isUncPath = false;
                bool isValidNetworkMappingPath = false;
                bool isValidDnsMapping = false;
                // A UNC path skips the drive-type lookup below.
                isUncPath = NativeMethods.PathIsUNC(selectedDir);

                if (!isUncPath)
                {
                    //check the path isn't a mapped network drive
                    invalidReason = "The specified share is not a valid UNC path";
                    try
                    {
                        System.IO.FileInfo fileInfo = new System.IO.FileInfo(selectedDir);
                        // The root of the full path gives the drive, e.g. "Z:\" for "Z:\garladex\var"
                        // and for "Z:\" itself. An ArgumentException from either constructor is
                        // treated as not being a network share.
                        System.IO.DriveInfo dInfo = new System.IO.DriveInfo(System.IO.Path.GetPathRoot(fileInfo.FullName));

                        // A local drive such as "C:\" is rejected here, while a mapped drive
                        // letter with DriveType.Network is accepted.
                        isValidNetworkMappingPath = (dInfo.DriveType == System.IO.DriveType.Network);
                        if (!isValidNetworkMappingPath)
                        {
                            invalidReason = "The specified share is not a valid UNC or mapped network share";
                        }
                        else
                        {
                            invalidReason = string.Empty;
                        }
                    }
                    catch (System.ArgumentException)
                    {
                        invalidReason = "The specified share is not a valid UNC or mapped network share";
                    }
                }


                // The directory is checked or created only when one of the network tests above has
                // passed.
                if ((isUncPath || isValidNetworkMappingPath) && !isValidDnsMapping)
                {
                    if (Directory.Exists(textBoxVarDir.Text))
                    {
                        bIsValid = true;
                        errorProviderVarDir.SetError(textBoxVarDir, string.Empty);
                    }
                    else
                    {
                        try
                        {
                            // Creating the directory requires write access to the share; the
                            // UnauthorizedAccessException handler formats its message with
                            // "share".
                            Directory.CreateDirectory(textBoxVarDir.Text);
                            bIsValid = true;
                            errorProviderVarDir.SetError(textBoxVarDir, string.Empty);
                        }
                        catch (System.IO.DirectoryNotFoundException)
                        {
                            invalidReason = Properties.Resources.Invalid_Var_Dir;
                        }
                        catch (System.UnauthorizedAccessException)
                        {
                            invalidReason = String.Format(Properties.Resources.Invalid_Var_Dir_No_Write_Access, "share");
                        }
                        catch (System.NotSupportedException)
                        {
                            invalidReason = Properties.Resources.Invalid_Var_Dir_Bad_Chars;
                        }
                        catch (System.IO.IOException)
                        {
                            invalidReason = Properties.Resources.Invalid_Var_Dir_Has_File;
                        }
                        catch (System.Exception)
                        {
                            invalidReason = Properties.Resources.Invalid_Var_Dir_Generic;
                        }
                    }
                }
                else
                {
                    //path is invalid
                }
            }
            else
            {
                // Reached when the text is empty or longer than Max_Var_Dir_Length.
                invalidReason = string.Format("The specified var directory cannot be empty and must be less than {0} characters", ClusterConfigWizardData.Max_Var_Dir_Length);
            }

            if (!bIsValid)
            {
                errorProviderVarDir.Icon = ((ClusterConfigWizard)Wizard).GetIcon(ClusterConfigWizard.IconTypes.Error);
                errorProviderVarDir.SetError(textBoxVarDir, invalidReason);
            }

            return bIsValid;
        }

        /// <summary>
        /// Uses the same parse and range rule as ValidatePortNumber, but with its own message. The
        /// box and its label start hidden, yet ValidatePage still needs this value to be valid, and
        /// that value is the one SetDataToUIElements loaded from the wizard data.
        /// </summary>
        private bool ValidateAgentLocalPortNumber()
        {
            bool bIsValid = false;
            try
            {
                int portNumber = Int32.Parse(textBoxAgentLocalPort.Text);
                if (String.IsNullOrEmpty(textBoxAgentLocalPort.Text) || portNumber < ClusterConfigWizardData.Min_Port_Number || portNumber > ClusterConfigWizardData.Max_Port_Number)
                {
                    errorProviderAgentLocalPort.Icon = ((ClusterConfigWizard)Wizard).GetIcon(ClusterConfigWizard.IconTypes.Error);
                    errorProviderAgentLocalPort.SetError(textBoxAgentLocalPort, Properties.Resources.Invalid_Agent_local_Port);
                    bIsValid = false;
                }
                else
                {
                    errorProviderAgentLocalPort.SetError(textBoxAgentLocalPort, String.Empty);
                    bIsValid = true;
                }
            }
            catch
            {
                errorProviderAgentLocalPort.SetError(textBoxAgentLocalPort, Properties.Resources.Invalid_Agent_local_Port);
                bIsValid = false;
            }
            return bIsValid;
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Runs once when the page loads. It sets the tooltips and fills the {0}/{1} placeholders
        /// in the domain and var-directory labels. The var-directory tooltip and the label text
        /// depend on ClusterType.
        /// </summary>
        private void WizardPageHyperVInstallServerSettings_Load(object sender, EventArgs e)
        {
            string varDirDescriptor = String.Empty;
            ClusterConfigWizardData wizData = (ClusterConfigWizardData)Wizard.WizardsData;

            toolTipServerSettings.SetToolTip(radioButtonServerName, "Select this option to reference the Avamar server by its name");
            toolTipServerSettings.SetToolTip(radioButtonIP, "Select this option to reference the Avamar server by its IP address");
            toolTipServerSettings.SetToolTip(textBoxServerName, "The name of the Avamar server that will be used for backups");
            toolTipServerSettings.SetToolTip(ipAddressServer, "The IP of the Avamar server that will be used for backups");
            toolTipServerSettings.SetToolTip(textBoxDomain, "Specifies the Avamar domain that the " + wizData.ClusterTypeDescription + " client will be associated with");
            toolTipServerSettings.SetToolTip(textBoxPort, "This is the port used to communicate with the Avamar server");

            if (wizData.ClusterType == ClusterConfigWizard.ClusterTypes.HyperV)
            {
                varDirDescriptor = "This is the directory on the CSV containing the logs for the " + wizData.ClusterTypeDescription + " client";
                toolTipServerSettings.SetToolTip(textBoxVarDir, varDirDescriptor);
            }
            else if (wizData.ClusterType == ClusterConfigWizard.ClusterTypes.Exchange)
            {
                varDirDescriptor = "This is the network share containing the logs for the " + wizData.ClusterTypeDescription + " client";
                // The Exchange tooltip adds a note about write permissions, because the share may
                // need a directory created in it.
                toolTipServerSettings.SetToolTip(textBoxVarDir, varDirDescriptor + ". Note: write permissions are required.");
            }
              
            toolTipServerSettings.SetToolTip(buttonBrowseVarDir, "Use this button to browse for the installed Avamar 'var' directory on the " + wizData.ClusterTypeDescription);
            toolTipServerSettings.SetToolTip(textBoxAgentLocalPort, "The " + wizData.ClusterTypeDescription + " client listens to this port for local backup and restore events. This value should be different than the 'Port number' above.");

            //set the enabled/disabled states of this page's UI elements
            EnableAccordingToCurrentSelections();

            // For cluster types other than Exchange and HyperV, both names stay empty, so the
            // labels are formatted with blanks.
            string clusterName = string.Empty;
            string clusterNameDescriptor = string.Empty;
            switch (wizData.ClusterType)
            {
                case ClusterConfigWizard.ClusterTypes.Exchange:
                    clusterName = Properties.Resources.DAG;
                    clusterNameDescriptor = Properties.Resources.DAG;
                    break;
                case ClusterConfigWizard.ClusterTypes.HyperV:
                    clusterName = Properties.Resources.Cluster_UpperCase;
                    clusterNameDescriptor = Properties.Resources.Cluster_LowerCase;
                    break;
            }

            //Set the clustered service/database name in the page description; e.g. "Cluster/DAG client's var directory:"
            labelDomain.Text = String.Format(labelDomain.Text, clusterNameDescriptor);
            // String.Format replaces the placeholders in the designer text itself. For HyperV,
            // "{0} client's var directory:\r\n({1})" becomes the upper-case cluster resource
            // string followed by the descriptor in parentheses. Running this a second time would
            // find no placeholders left to fill.
            labelVarDir.Text = String.Format(labelVarDir.Text, clusterName, varDirDescriptor);

        }

        /// <summary>
        /// Saves name mode into the shared wizard data right away, not only when the page is left.
        /// </summary>
        private void radioButtonServerName_CheckedChanged(object sender, EventArgs e)
        {
            // Always do work when the button is Checked. When it gets UnChecked, we will get another event to do any work needed.
            if (radioButtonServerName.Checked)
            {
                ClusterConfigWizardData wizData = (ClusterConfigWizardData)Wizard.WizardsData;
                wizData.UseServerNameNotIP = true;
                UpdateNameAndIPControls(wizData.UseServerNameNotIP);
            }
        }

        /// <summary>
        /// Saves IP mode into the shared wizard data right away, in the same way as the name-mode
        /// handler.
        /// </summary>
        private void radioButtonIP_CheckedChanged(object sender, EventArgs e)
        {
            // Always do work when the button is Checked. When it gets UnChecked, we will get another event to do any work needed.
            if (radioButtonIP.Checked)
            {
                ClusterConfigWizardData wizData = (ClusterConfigWizardData)Wizard.WizardsData;
                wizData.UseServerNameNotIP = false;
                UpdateNameAndIPControls(wizData.UseServerNameNotIP);
            }
        }

        /// <summary>
        /// Puts the chosen folder into the text box and validates it at once. This is needed
        /// because the box's Validated handler skips validation while the browse button has focus.
        /// </summary>
        private void buttonBrowseVarDir_Click(object sender, EventArgs e)
        {
            string selection = string.Empty;
            DialogResult result = ShowBrowserDlg(Properties.Resources.Select_Var_Location, ref selection);
            if (result == DialogResult.OK)
            {
                textBoxVarDir.Text = selection;
                ValidateVarDir();   //validate var dir right away to provide feedback and determine if var uses cluster mount point drive in HyperV case
                EnableAccordingToCurrentSelections();   
            }
        }

        /// <summary>
        /// Gives feedback on every change to the address, using the generic invalid-address
        /// message. ValidateServerIP, when it runs later, replaces this text.
        /// </summary>
        private void ipAddressServer_IPAddressChangedEvent(object sender, IPAddressChangedEventArgs e)
        {
            errorProviderServerIP.BlinkStyle = ErrorBlinkStyle.AlwaysBlink;//needed since void/Ipaddresschanged generic control event is invoked on keypress
            //we make an extra check that the IP address contains no blanks/no empty entries since invalid IPAddress '....' register as a valid address from the UI perspective
            if (!ipAddressServer.IsIPValid())
            {
                errorProviderServerIP.SetError(ipAddressServer, Properties.Resources.Invalid_IP_Address_Generic);
            }
            else
            {
                errorProviderServerIP.SetError(ipAddressServer, String.Empty);
            }
        }

        /// <summary>
        /// Allows digits and control keys such as Backspace. Together with MaxLength 5, typed input
        /// is limited to five digits.
        /// </summary>
        private void textBoxAgentLocalPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Kill any characters that are not numbers or control chars
            if (!char.IsControl(e.KeyChar) && (!char.IsDigit(e.KeyChar)))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Uses the same digit filter as the client local port box.
        /// </summary>
        private void textBoxPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Kill any characters that are not numbers or control chars
            if (!char.IsControl(e.KeyChar) && (!char.IsDigit(e.KeyChar)))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Skipped when focus has moved to the IP radio button, which switches the page to IP mode,
        /// so no name error appears as the user leaves the name box to change mode.
        /// </summary>
        private void textBoxServerName_Validated(object sender, EventArgs e)
        {
            if (!radioButtonIP.Focused)
            {
                ValidateServerName();
            }
        }

        /// <summary>
        /// Skipped when focus has moved to the name radio button. Otherwise the format is checked
        /// without a ping, so leaving the field never waits on the network.
        /// </summary>
        private void ipAddressServer_Validated(object sender, EventArgs e)
        {
            if (!radioButtonServerName.Focused)
            {
                ValidateServerIP(false);
            }
        }

        /// <summary>
        /// Re-checks the domain each time the box passes validation.
        /// </summary>
        private void textBoxDomain_Validated(object sender, EventArgs e)
        {
            ValidateClientDomain();
        }

        /// <summary>
        /// Re-checks the port each time the box passes validation.
        /// </summary>
        private void textBoxPort_Validated(object sender, EventArgs e)
        {
            ValidatePortNumber();
        }

        /// <summary>
        /// Skipped when focus has moved to the browse button, because the browse click validates
        /// after the user picks a folder. Otherwise this may create the directory as part of the
        /// check.
        /// </summary>
        private void textBoxVarDir_Validated(object sender, EventArgs e)
        {
            if (!buttonBrowseVarDir.Focused)
            {
                ValidateVarDir();
            }
        }

        /// <summary>
        /// Re-checks the local port each time the box passes validation, even though the box starts
        /// hidden.
        /// </summary>
        private void textBoxAgentLocalPort_Validated(object sender, EventArgs e)
        {
            ValidateAgentLocalPortNumber();
        }
        #endregion

    }
}
