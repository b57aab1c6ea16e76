/*
 * Holds the cluster configuration wizard's state and fills it from the cluster and from default
 * values. RetrieveClusterInformation asks the av_cluster_config_data object for the cluster. It
 * copies the cluster's name, networks, mount points and nodes into this object, then works out how
 * many nodes have the agent. RetrieveGarladexServerInformation then fills the server settings from
 * that same object, so it must run second. The IsFirstTimeThrough flag decides whether stored
 * cluster settings overwrite the user-facing fields. String setters trim their input, and list
 * setters replace the contents of the existing list rather than the list itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace zennono
{
    class ClusterConfigWizardData : WizardDataBase
    {
        #region Private data members

        /// <summary>
        /// These starting values match the ones SetUpDefaultValues assigns to type, option and
        /// status.
        /// </summary>
        private ClusterConfigWizard.ClusterTypes clusterType = ClusterConfigWizard.ClusterTypes.Failover;
        private ClusterConfigWizard.ClusterConfigOptions configOption = ClusterConfigWizard.ClusterConfigOptions.Install;
        private ClusterConfigWizard.CompletionStatus completionStatus = ClusterConfigWizard.CompletionStatus.NotStarted;

        private string clusterTypeDescription = string.Empty;
        private string clusterTypeDescriptionAbbrev = string.Empty;
        private string officialPluginName = string.Empty;

        /// <summary>
        /// DetermineInstalledNodes sets this from each node's is_agent_installed flag, and sets
        /// isClusterEnvDirty at the same time.
        /// </summary>
        private NodesInstalled whatNodesInstalled = NodesInstalled.NoNodesInstalled;
        private bool isClusterEnvDirty = false;

        // cluster garladex access
        private av_cluster_config_data clusterData = new av_cluster_config_data();
        private string clusterName = string.Empty;
        private string clusterGroup = string.Empty;
        private bool autoRegisterClient = true;

        private string backupAgentName = string.Empty;
        private string backupAgentIP = string.Empty;
        private string backupAgentMask = string.Empty;
        private string backupAgentServiceName = string.Empty;

        /// <summary>
        /// The list instances are created once and kept. The property setters below clear and
        /// refill them, so a reference taken from a getter keeps seeing later assignments.
        /// </summary>
        private List<cluster_network> clusterNetworks = new List<cluster_network>();
        private cluster_network selectedClusterNetwork;
        private List<string> clusterMountPoints = new List<string>();
        private string selectedClusterMountPoint;

        private List<cluster_node> clusterNodes = new List<cluster_node>();

        //
        // Garladex A-series Server parameter names
        //
        private bool useServerNameNotIP = true;
        private string garladexServerName = string.Empty;
        private string garladexServerIP = string.Empty;
        private string garladexBackupDomain = string.Empty;
        private string garladexServerPortNumber = string.Empty;
        private string garladexClusterVarDir = string.Empty;
        private string garladexAgentLocalPortNumber = string.Empty;

        // data errors
        private bool isFirstTimeThrough = true;
        /// <summary>
        /// AssignClusterData fills this list with the current ClusterNetworks contents on the first
        /// pass. The copy constructor and the setter refill it the same way.
        /// </summary>
        private List<cluster_network> usersClusterNetworkList = new List<cluster_network>();

        #endregion

        #region Constructors

        public ClusterConfigWizardData()
        {
        }

        /// <summary>
        /// Builds a separate object from rhs. The list fields get this object's own lists holding
        /// rhs's elements, so adding or removing items in one object does not change the other.
        /// Every other field, clusterData included, is assigned directly.
        /// </summary>
        public ClusterConfigWizardData(ClusterConfigWizardData rhs)
            : base(rhs)
        {
            this.clusterType = rhs.clusterType;
            this.configOption = rhs.configOption;
            this.completionStatus = rhs.completionStatus;

            this.clusterTypeDescription = rhs.clusterTypeDescription;
            this.clusterTypeDescriptionAbbrev = rhs.clusterTypeDescriptionAbbrev;
            this.officialPluginName = rhs.officialPluginName;

            this.whatNodesInstalled = rhs.whatNodesInstalled;
            this.isClusterEnvDirty = rhs.isClusterEnvDirty;

            this.clusterData = rhs.clusterData;
            this.clusterName = rhs.clusterName;
            this.clusterGroup = rhs.clusterGroup;
            this.autoRegisterClient = rhs.autoRegisterClient;

            this.backupAgentName = rhs.backupAgentName;
            this.backupAgentIP = rhs.backupAgentIP;
            this.backupAgentMask = rhs.backupAgentMask;
            this.backupAgentServiceName = rhs.backupAgentServiceName;

            this.clusterNetworks.AddRange(rhs.clusterNetworks);
            this.selectedClusterNetwork = rhs.selectedClusterNetwork;
            this.clusterMountPoints.AddRange(rhs.clusterMountPoints);
            this.selectedClusterMountPoint = rhs.selectedClusterMountPoint;

            this.clusterNodes.AddRange(rhs.clusterNodes);

            this.useServerNameNotIP = rhs.useServerNameNotIP;
            this.garladexServerName = rhs.garladexServerName;
            this.garladexServerIP = rhs.garladexServerIP;
            this.garladexBackupDomain = rhs.garladexBackupDomain;
            this.garladexServerPortNumber = rhs.garladexServerPortNumber;
            this.garladexClusterVarDir = rhs.garladexClusterVarDir;
            this.garladexAgentLocalPortNumber = rhs.garladexAgentLocalPortNumber;

            this.usersClusterNetworkList.AddRange(rhs.usersClusterNetworkList);
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Limits for user-entered values. The setters in this class trim values but do not check
        /// them against these bounds.
        /// </summary>
        public const int Max_Cluster_Group_Name_Length = 63;

        public const int Max_Agent_Name_Length = 15;
        public const int Max_Agent_FQDN_Length = 63;

        public const int Max_Server_Name_Length = 15;
        public const int Max_Server_FQDN_Length = 255;

        public const int Max_Domain_Length = 255;

        public const int Min_Port_Number = 1024;
        public const int Max_Port_Number = 49151;

        public const int Max_Var_Dir_Length = 255;

        /// <summary>
        /// Setting the type also refreshes the description, abbreviation and official plugin name
        /// from resources. Exchange and HyperV load their own strings, and Failover clears all
        /// three to empty.
        /// </summary>
        public ClusterConfigWizard.ClusterTypes ClusterType
        {
            get { return clusterType; }
            set
            {
                clusterType = value;
                switch(clusterType)
                {
                    case ClusterConfigWizard.ClusterTypes.Exchange:
                        clusterTypeDescription = zennono.Properties.Resources.Exchange_DAG;
                        clusterTypeDescriptionAbbrev = zennono.Properties.Resources.DAG;
                        OfficialPluginName = zennono.Properties.Resources.Official_Exchange_Plugin_Description;
                        break;
                    case ClusterConfigWizard.ClusterTypes.HyperV:
                        clusterTypeDescription = zennono.Properties.Resources.Windows_CSV;
                        clusterTypeDescriptionAbbrev = zennono.Properties.Resources.CSV;
                        OfficialPluginName = zennono.Properties.Resources.Official_HyperV_Plugin_Description;
                        break;
                    case ClusterConfigWizard.ClusterTypes.Failover:
                        clusterTypeDescription = string.Empty;
                        clusterTypeDescriptionAbbrev = string.Empty;
                        OfficialPluginName = string.Empty;
                        break;
                }
            }
        }

        public ClusterConfigWizard.ClusterConfigOptions ClusterConfigOption
        {
            get { return configOption; }
            set { configOption = value; }
        }

        public ClusterConfigWizard.CompletionStatus CompletionStatus
        {
            get { return completionStatus; }
            set { completionStatus = value; }
        }

        /// <summary>
        /// The stored name is trimmed, so "  node1 " becomes "node1". A null value throws
        /// NullReferenceException at Trim after the field has already been set to null.
        /// </summary>
        public string ClusterName
        {
            get { return clusterName; }
            set
            {
                clusterName = value;
                clusterName = clusterName.Trim();
            }
        }

        public string ClusterGroup
        {
            get { return clusterGroup; }
            set
            {
                clusterGroup = value;
                clusterGroup = clusterGroup.Trim();
            }
        }

        public bool AutoRegisterClient
        {
            get { return autoRegisterClient; }
            set { autoRegisterClient = value; }
        }
 
        /// <summary>
        /// Trimmed like ClusterName. The same null rule applies to this setter and to every other
        /// trimming setter below.
        /// </summary>
        public string BackupAgentName
        {
            get { return backupAgentName; }
            set
            {
                backupAgentName = value;
                backupAgentName = backupAgentName.Trim();
            }
        }

        public string BackupAgentServiceName
        {
            get { return backupAgentServiceName; }
            set
            {
                backupAgentServiceName = value;
                backupAgentServiceName = backupAgentServiceName.Trim();
            }
        }

        public string BackupAgentIP
        {
            get { return backupAgentIP; }
            set
            {
                backupAgentIP = value;
                backupAgentIP = backupAgentIP.Trim();
            }
        }

        public string BackupAgentMask
        {
            get { return backupAgentMask; }
            set
            {
                backupAgentMask = value;
                backupAgentMask = backupAgentMask.Trim();
            }
        }

        /// <summary>
        /// Replaces the contents of the existing list, not the reference. Clear runs first and
        /// AddRange then copies the elements of value. A null value throws ArgumentNullException
        /// from AddRange after the list has already been emptied.
        /// </summary>
        public List<cluster_network> ClusterNetworks
        {
            get { return clusterNetworks; }
            set
            {
                clusterNetworks.Clear();
                clusterNetworks.AddRange(value);
            }
        }

        /// <summary>
        /// Not checked against ClusterNetworks. AssignDefaultAgentAndClusterValues picks the first
        /// network, and AssignClusterData copies the network stored for an existing agent resource.
        /// </summary>
        public cluster_network SelectedClusterNetwork
        {
            get { return selectedClusterNetwork; }
            set
            {
                selectedClusterNetwork = value;
            }
        }

        /// <summary>
        /// AssignClusterData sets this on the first pass from ClusterNetworks. That gives a second
        /// list whose later changes leave ClusterNetworks unchanged.
        /// </summary>
        public List<cluster_network> UserClusterNetworkList
        {
            get { return usersClusterNetworkList; }
            set
            {
                usersClusterNetworkList.Clear();
                usersClusterNetworkList.AddRange(value);
            }
        }

        public List<string> ClusterMountPoints
        {
            get { return clusterMountPoints; }
            set
            {
                clusterMountPoints.Clear();
                clusterMountPoints.AddRange(value);
            }
        }

        /// <summary>
        /// Set from the cluster's PreferVarDirectory on the first pass. AssignGarladexServerData
        /// uses it to build the default var directory when no agent resource exists.
        /// </summary>
        public string SelectedClusterMountPoint
        {
            get { return selectedClusterMountPoint; }
            set
            {
                selectedClusterMountPoint = value;
            }
        }

        public List<cluster_node> ClusterNodes
        {
            get { return clusterNodes; }
            set
            {
                clusterNodes.Clear();
                clusterNodes.AddRange(value);
            }
        }

        public bool UseServerNameNotIP
        {
            get { return useServerNameNotIP; }
            set { useServerNameNotIP = value; }
        }

        public string GarladexServerName
        {
            get { return garladexServerName; }
            set
            {
                garladexServerName = value;
                garladexServerName = garladexServerName.Trim();
            }
        }

        public string GarladexServerIP
        {
            get { return garladexServerIP; }
            set
            {
                garladexServerIP = value;
                garladexServerIP = garladexServerIP.Trim();
            }
        }

        public string GarladexBackupDomain
        {
            get { return garladexBackupDomain; }
            set
            {
                garladexBackupDomain = value;
                garladexBackupDomain = garladexBackupDomain.Trim();
            }
        }

        /// <summary>
        /// Port numbers are kept as trimmed strings, so " 28001 " is stored as "28001". No numeric
        /// parsing or range check happens here.
        /// </summary>
        public string GarladexServerPortNumber
        {
            get { return garladexServerPortNumber; }
            set
            {
                garladexServerPortNumber = value;
                garladexServerPortNumber = garladexServerPortNumber.Trim();
            }
        }

        public string GarladexAgentLocalPortNumber
        {
            get { return garladexAgentLocalPortNumber; }
            set
            {
                garladexAgentLocalPortNumber = value;
                garladexAgentLocalPortNumber = garladexAgentLocalPortNumber.Trim();
            }
        }

        public string GarladexClusterVarDir
        {
            get { return garladexClusterVarDir; }
            set
            {
                garladexClusterVarDir = value;
                garladexClusterVarDir = garladexClusterVarDir.Trim();
            }
        }

        /// <summary>
        /// Normally set through the ClusterType setter. A value assigned directly here stays until
        /// ClusterType is set again.
        /// </summary>
        public string ClusterTypeDescription
        {
            get { return clusterTypeDescription; }
            set { clusterTypeDescription = value; }
        }

        public string ClusterTypeDescriptionAbbrev
        {
            get { return clusterTypeDescriptionAbbrev; }
            set { clusterTypeDescriptionAbbrev = value; }
        }

        public string OfficialPluginName
        {
            get { return officialPluginName; }
            set { officialPluginName = value; }
        }

        /// <summary>
        /// Read by AssignClusterData, AssignGarladexServerData and
        /// RetrieveGarladexServerInformation. While true, the cluster's stored settings overwrite
        /// the user-facing fields. Once false, those fields are left as they are and the server
        /// lookup is skipped.
        /// </summary>
        public bool IsFirstTimeThrough
        {
            get { return isFirstTimeThrough; }
            set { isFirstTimeThrough = value; }
        }

        public NodesInstalled WhatNodesInstalled
        {
            get { return whatNodesInstalled; }
            set { whatNodesInstalled = value; }
        }

        /// <summary>
        /// True when at least one node has the agent but DoesClusterGroupExist finds no group, as
        /// computed by DetermineInstalledNodes.
        /// </summary>
        public bool IsClusterEnvDirty
        {
            get { return isClusterEnvDirty; }
            set { isClusterEnvDirty = value; }
        }

        /// <summary>
        /// Returns true only when InitClusterData succeeds and IsClusterValid then reports a valid
        /// cluster. In that case AssignClusterData runs before DetermineInstalledNodes, because the
        /// latter reads the node list and cluster group the former copies. On failure an error box
        /// is shown and false is returned.
        /// </summary>
        public bool RetrieveClusterInformation()
        {
            bool success = false;
            string errMsg = string.Empty;
            string errText = string.Empty;

            // try to get cluster's info
            if (clusterData.InitClusterData(ClusterType, ref errMsg))
            {
                success = clusterData.IsClusterValid();
                if (success)
                {
                    AssignClusterData();
                    DetermineInstalledNodes();
                }
            }

            // deal with error messages
            if (!success)
            {
                // The message names the CSV or DAG environment according to ClusterType and
                // appends, on a new line, whatever text InitClusterData put in errMsg. The message
                // box blocks until it is dismissed.
                switch(ClusterType)
                {
                    case ClusterConfigWizard.ClusterTypes.HyperV:
                        errText = zennono.Properties.Resources.Application_Name + " is unable to continue. Please check that the CSV environment is properly configured.\n" + errMsg;
                        break;
                    case ClusterConfigWizard.ClusterTypes.Exchange:
                        errText = zennono.Properties.Resources.Application_Name + " is unable to continue. Please check that the DAG environment is properly configured.\n" + errMsg;
                        break;
                }
                MessageBox.Show(errText, zennono.Properties.Resources.Application_Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return success;
        }

        /// <summary>
        /// On the first pass, fills the server fields through GetInfoFromWebService and
        /// AssignGarladexServerData, and shows an error box if the lookup reports failure. On later
        /// passes it returns true without touching any field.
        /// </summary>
        public bool RetrieveGarladexServerInformation()
        {
            bool success = false;

            if (IsFirstTimeThrough)
            {
                string errMsg = string.Empty;
                string errText = string.Empty;

                // try to get Garladex server's info
                if (GetInfoFromWebService(ref errMsg))
                {
                    success = true;
                    // AssignGarladexServerData reads clusterData and SelectedClusterMountPoint, so
                    // RetrieveClusterInformation needs to have filled them before this point.
                    AssignGarladexServerData();
                }

                // error gathering Garladex server info (the output from GetInfoFromWebService)
                if (!success)
                {
                    errText = zennono.Properties.Resources.Application_Name + " is unable to continue. Please check that the Garladex server is running and can be contacted.\n" + errMsg;
                    MessageBox.Show(errText, zennono.Properties.Resources.Application_Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {   // its been retrieved correctly already

                success = true;
            }

            return success;
        }

        /// <summary>
        /// Passes the question to the cluster data. AssignClusterData and AssignGarladexServerData
        /// use the same test to decide whether to copy an existing agent's settings.
        /// </summary>
        public bool DoesClusterAgentResourceExist()
        {
            return clusterData.IsClusterAgentResourceExist();
        }

        /// <summary>
        /// A group counts as missing when it is null, empty or equal to the Not_Available resource
        /// string. Not_Available is what SetUpDefaultValues assigns, so a group is reported only
        /// after a real name has been copied, formatted or set.
        /// </summary>
        public bool DoesClusterGroupExist()
        {
            bool found = true;

            if (string.IsNullOrEmpty(ClusterGroup) ||
                ClusterGroup == zennono.Properties.Resources.Not_Available)
            {
                found = false;
            }

            return found;
        }

        /// <summary>
        /// Returns true for an empty node list. Otherwise it stops at the first node whose Windows
        /// base is not installed.
        /// </summary>
        public bool DoAllNodesHaveWindowsAgentInstalled()
        {
            bool installed = true;
            foreach (cluster_node node in ClusterNodes)
            {
                if (!node.is_windows_base_installed)
                {
                    installed = false;
                    break;
                }
            }

            return installed;
        }

        /// <summary>
        /// Checks the DAG plugin flag for Exchange and the Hyper-V plugin flag for HyperV. For any
        /// other type no flag is checked, so the result is true, as it is for an empty node list.
        /// The loop ends at the first node found lacking the plugin.
        /// </summary>
        public bool DoAllNodesHaveThePlugInInstalled()
        {
            bool installed = true;
            foreach (cluster_node node in ClusterNodes)
            {
                switch (ClusterType)
                {
                    case ClusterConfigWizard.ClusterTypes.Exchange:
                        if (!node.is_dag_plugin_installed)
                        {
                            installed = false;
                        }
                        break;
                    case ClusterConfigWizard.ClusterTypes.HyperV:
                        if (!node.is_hyperv_plugin_installed)
                        {
                            installed = false;
                        }
                        break;
                }

                if (!installed)
                {
                    break;
                }
            }

            return installed;
        }
        #endregion

        #region Private methods

        private bool GetInfoFromWebService(ref string errorMsg)
        {
            bool success = true;
            errorMsg = string.Empty;

            return success;
        }

        /// <summary>
        /// Cluster name, agent service name, networks, mount points and nodes are refreshed on
        /// every call. Group, agent name, IP, mask and selected network are copied only on the
        /// first pass, and only if the cluster already has an agent resource.
        /// </summary>
        private void AssignClusterData()
        {
            //
            // Filled in only when this is the first time the user runs this
            //
            ClusterName = clusterData.Cluster_name;
            BackupAgentServiceName = clusterData.BackupAgentServiceName;

            //
            // Cluster networks list is filled in by us, the GUI. This allows 
            // for the checking of common subnet pools between the cluster network
            // and the PreferedVarDirectory path. We add what the user selects to 
            // the clusterData structure after we finish estimating (see
            // Estimate.cs in the CSV plugin space).
            //
            ClusterNetworks = clusterData.Cluster_network_list;

            // mount point list
            ClusterMountPoints = clusterData.Cluster_csv_mount_list;

            // The user network list and the selected mount point are set on the first pass whether
            // or not an agent resource exists.
            if (IsFirstTimeThrough)
            {
                if (clusterData.IsClusterAgentResourceExist())
                {   // try to fill in the appropriate members
                    ClusterGroup = clusterData.ClusterGroup;
                    BackupAgentName = clusterData.BackupAgentName;
                    BackupAgentIP = clusterData.BackupAgentIP;
                    BackupAgentMask = clusterData.BackupAgentMask;
                    SelectedClusterNetwork = clusterData.SelectedClusterNetwork;
                }

                //
                // Do what the default does on the cluster network selector
                //
                UserClusterNetworkList = ClusterNetworks;

                // choose a mount point to set as the chosen item
                SelectedClusterMountPoint = clusterData.PreferVarDirectory;
            }

            // node list
            ClusterNodes = clusterData.Cluster_node_list;
        }

        /// <summary>
        /// Builds defaults from ClusterName, so it must run after the name is known. Group and
        /// agent names come from format resources with ClusterName as the only argument. The first
        /// network, if any, supplies the agent IP and mask. With no networks the selection is null
        /// and both values are empty strings.
        /// </summary>
        public void AssignDefaultAgentAndClusterValues()
        {
            ClusterGroup = String.Format(zennono.Properties.Resources.Default_Cluster_Group_Name,
                                         ClusterName);

            BackupAgentName = String.Format(zennono.Properties.Resources.Default_Backup_Agent_Name,
                                            ClusterName);

            // network selector -- first network (if any)
            SelectedClusterNetwork = (ClusterNetworks.Count > 0) ? ClusterNetworks[0] : null;

            BackupAgentIP = (SelectedClusterNetwork != null) ? SelectedClusterNetwork.address : string.Empty;
            BackupAgentMask = (SelectedClusterNetwork != null) ? SelectedClusterNetwork.address_mask : string.Empty;
        }

        /// <summary>
        /// On the first pass, each server field takes the value stored for the existing agent
        /// resource unless that value is null, empty or Not_Available. In that case the current
        /// value stays, so a stored port of Not_Available keeps a default such as "28001". Without
        /// an agent resource, only the var directory is set.
        /// </summary>
        private void AssignGarladexServerData()
        {
            //
            // Filled in only when this is the first time the user runs this
            //
            if (IsFirstTimeThrough)
            {
                if (clusterData.IsClusterAgentResourceExist())
                {   // we got these values from the agent resources, assign them to our useage of the values
                    GarladexServerName = (string.IsNullOrEmpty(clusterData.GarladexServerName) || (clusterData.GarladexServerName == zennono.Properties.Resources.Not_Available)) ? GarladexServerName : clusterData.GarladexServerName;
                    GarladexServerIP = (string.IsNullOrEmpty(clusterData.GarladexServerIP) || (clusterData.GarladexServerIP == zennono.Properties.Resources.Not_Available)) ? GarladexServerIP : clusterData.GarladexServerIP;
                    GarladexBackupDomain = (string.IsNullOrEmpty(clusterData.GarladexBackupDomain) || (clusterData.GarladexBackupDomain == zennono.Properties.Resources.Not_Available)) ? GarladexBackupDomain : clusterData.GarladexBackupDomain;
                    GarladexServerPortNumber = (string.IsNullOrEmpty(clusterData.GarladexServerPortNumber) || (clusterData.GarladexServerPortNumber == zennono.Properties.Resources.Not_Available)) ? GarladexServerPortNumber : clusterData.GarladexServerPortNumber;
                    // In the else branch the var directory is built from the mount point instead.
                    // "C:\ClusterStorage\Volume1" gives "C:\ClusterStorage\Volume1\var\", and a
                    // null mount point gives just "\var\".
                    GarladexClusterVarDir = (string.IsNullOrEmpty(clusterData.GarladexClusterVarDir) || (clusterData.GarladexClusterVarDir == zennono.Properties.Resources.Not_Available)) ? GarladexClusterVarDir : clusterData.GarladexClusterVarDir;
                    GarladexAgentLocalPortNumber = (string.IsNullOrEmpty(clusterData.GarladexAgentLocalPortNumber) || (clusterData.GarladexAgentLocalPortNumber == zennono.Properties.Resources.Not_Available)) ? GarladexAgentLocalPortNumber : clusterData.GarladexAgentLocalPortNumber;
                }
                else
                {
                    //
                    // Default the var directory to ^:\var (we use a new arg in the av_cluster_config
                    // command that allows this user choice, all other defaults are handled by the Garladex cluster plugins.
                    // First we have to determine where this volume is though since it can be named anything.
                    //
                    GarladexClusterVarDir = SelectedClusterMountPoint + @"\var\";
                }

                // the above logic is in part answering the request that if the user 
                // selects exchange as the cluster type, Exchange doesn't use a clusterVarDir attribute 
                // for the cluster agent (like CSV covers in the above else).
                if (ClusterType == ClusterConfigWizard.ClusterTypes.Exchange)
                {
                    // This runs after both branches, so for Exchange any var directory taken from
                    // the cluster data or built from the mount point is cleared.
                    GarladexClusterVarDir = string.Empty;
                }
            }
        }

        /// <summary>
        /// Sorts the nodes by is_agent_installed. With three nodes of which two have the agent,
        /// both flags are cleared and the result is SomeNodesInstalled. An empty node list leaves
        /// both flags true, and because allNodesInstalled is tested first it yields
        /// AllNodesInstalled.
        /// </summary>
        private void DetermineInstalledNodes()
        {
            //
            // Design goal: There's a lot of nuance here to determining where we are. 
            //              We choose something and stuff the GeneralPage's test group box
            //              accordingly.  The environmentally dirty state is if the 
            //              GetDAG does not have the list of the is_xxx_agent_installed fields 
            //              equal to true.
            //

            WhatNodesInstalled = NodesInstalled.NoNodesInstalled;    
            bool noNodeInstalled = true;
            bool allNodesInstalled = true;
            foreach (cluster_node thisClusterNode in this.ClusterNodes)
            {
                if (thisClusterNode.is_agent_installed)
                {
                    noNodeInstalled = false;        // clear, found node with an installed agent
                }
                else
                {
                    allNodesInstalled = false;      // clear, found node without an installed agent
                }
            }

            if (allNodesInstalled)
            {
                WhatNodesInstalled = NodesInstalled.AllNodesInstalled;
            }
            else if (noNodeInstalled)
            {
                WhatNodesInstalled = NodesInstalled.NoNodesInstalled;
            }
            else
            {
                WhatNodesInstalled = NodesInstalled.SomeNodesInstalled;
            }

            // set the cluster as being dirty if we have the all or some 
            // node installed mode but there's no cluster resource in the 
            // cluster (which then would have a valid group).
            IsClusterEnvDirty = false;
            // The environment is marked dirty only when some or all nodes have the agent and no
            // cluster group exists. With no agent anywhere, or an empty node list, it stays clean.
            if (!noNodeInstalled)
            {
                if (!DoesClusterGroupExist())
                {
                    IsClusterEnvDirty = true;
                }    
            }
        }

        /// <summary>
        /// Runs the base defaults first, then resets values through the properties, so setting
        /// ClusterType to Failover also clears the description, abbreviation and plugin name.
        /// Cluster name, group and agent name become Not_Available, which DoesClusterGroupExist
        /// treats as no group.
        /// </summary>
        protected override void SetUpDefaultValues()
        {
            base.SetUpDefaultValues();

            ClusterType = ClusterConfigWizard.ClusterTypes.Failover;
            ClusterConfigOption = ClusterConfigWizard.ClusterConfigOptions.Install;
            CompletionStatus = ClusterConfigWizard.CompletionStatus.NotStarted;

            ClusterName = zennono.Properties.Resources.Not_Available;
            ClusterGroup = zennono.Properties.Resources.Not_Available;
            AutoRegisterClient = true;

            BackupAgentName = zennono.Properties.Resources.Not_Available;
            BackupAgentIP = string.Empty;
            BackupAgentMask = string.Empty;

            ClusterNetworks.Clear();
            ClusterMountPoints.Clear();

            ClusterNodes.Clear();

            UseServerNameNotIP = true;
            GarladexServerName = string.Empty;
            GarladexServerIP = string.Empty;
            // AssignGarladexServerData keeps these server defaults whenever the cluster data has
            // no usable value for a field.
            GarladexBackupDomain = "/clients";
            GarladexServerPortNumber = "28001";
            GarladexClusterVarDir = string.Empty;
            GarladexAgentLocalPortNumber = "28003";
        }
        #endregion

        #region NodeInstalled enumeration
        /// <summary>
        /// The result DetermineInstalledNodes computes from the nodes' is_agent_installed flags.
        /// </summary>
        internal enum NodesInstalled
        {
            NoNodesInstalled,
            SomeNodesInstalled,
            AllNodesInstalled
        }
        #endregion
    }
}
