/*
 * Gathers failover or Hyper-V cluster details for a configuration wizard and exposes them as
 * simple properties. InitClusterData must run first: it builds the WMI cluster snapshot, takes the
 * cluster agent settings from it, and derives the backup agent service name. Most list properties
 * rebuild fresh lists from that snapshot on each read. The node list also contacts every node
 * remotely, through the service controller and the remote registry. Agent-setting properties read
 * straight through to the cluster agent, so they need a successful initialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Authentication;
using System.Management;
using System.Net;
using Microsoft.Win32;
using System.ServiceProcess;

namespace zennono
{
    class av_cluster_config_data
    {
        /// <summary>
        /// WMI snapshot of the cluster; it stays null until InitClusterData succeeds, and every
        /// list property returns an empty result while it is null.
        /// </summary>
        private wmi_mscluster wmi_cluster;
        /// <summary>
        /// Agent settings taken from the WMI snapshot. The pass-through properties dereference it
        /// without a null check, so reading them before a successful InitClusterData throws.
        /// </summary>
        private cluster_agent clusterAgent;

        /// <summary>
        /// Set only after the snapshot and the agent are both obtained. A failed attempt leaves it
        /// false, so a later call retries.
        /// </summary>
        private bool isInitialized = false;
        /// <summary>
        /// Set on every InitClusterData call. It is only read by PreferVarDirectory, which picks a
        /// CSV path only for Hyper-V.
        /// </summary>
        private ClusterConfigWizard.ClusterTypes clusterType = ClusterConfigWizard.ClusterTypes.Failover;

        /// <summary>
        /// Service name used to query each node's agent service. It is empty until initialization
        /// succeeds.
        /// </summary>
        public string backupAgentServiceName= string.Empty;

        public av_cluster_config_data()
        {
        }

        #region public methods

        /// <summary>
        /// InitClusterData
        /// </summary>
        public bool InitClusterData(ClusterConfigWizard.ClusterTypes type,ref string errorMsg)
        {
            bool retVal = false;
            clusterType = type;

            errorMsg = string.Empty;
            if (isInitialized)
            {
                retVal = true;
            }
            else
            {
                try
                {
                    this.wmi_cluster = new wmi_mscluster(clusterType);
                    this.clusterAgent = this.wmi_cluster.ClusterAgent;
                    // Has to follow the wmi_cluster assignment, because Cluster_name reads it. If
                    // WMI lists no cluster, the name is built from the Not_Available resource
                    // text.
                    this.backupAgentServiceName = "Avagent for " + Cluster_name;
                    retVal = true;
                    isInitialized = true;
                }
                catch (Exception ex)
                {
                    errorMsg = string.Format("Unable to retreieve the cluster information due to the following error:  {0}", ex.Message);
                }
            }

            return retVal;
        }

        #endregion

        #region public properties

        /// <summary>
        /// Name of the first cluster WMI reports, or the Not_Available resource text when there is
        /// no snapshot or the cluster list is null or empty.
        /// </summary>
        public string Cluster_name
        {
            get
            {
                string retVal = zennono.Properties.Resources.Not_Available;
                if (this.wmi_cluster != null)
                {
                    if (this.wmi_cluster.wmi_cluster_list != null && this.wmi_cluster.wmi_cluster_list.Count > 0)
                    {
                        retVal = this.wmi_cluster.wmi_cluster_list[0].name;
                    }
                }
                return retVal;
            }
        }

        public string BackupAgentServiceName
        {
            get
            {
                // Falls back to the Not_Available text while the name is still empty, that is,
                // before a successful initialization.
                return this.backupAgentServiceName.Length > 0 ? this.backupAgentServiceName : zennono.Properties.Resources.Not_Available;
            }
        }
 
        /// <summary>
        /// Builds one entry per WMI node, filling in agent and plug-in status plus IPv4 addresses.
        /// Nodes are returned only when at least one network interface exists; otherwise the list
        /// is empty. Each read makes remote service and registry calls per node, so it can be slow.
        /// </summary>
        public List<cluster_node> Cluster_node_list
        {
            get
            {
                List<cluster_node> retVal = new List<cluster_node>();
                List<wmi_mscluster_networkinterface> avagent_ip_info=null;

                if (this.wmi_cluster != null)
                {


                    if (this.wmi_cluster.wmi_cluster_networkinterface_list != null && this.wmi_cluster.wmi_cluster_networkinterface_list.Count > 0)
                    {
                        avagent_ip_info =this.wmi_cluster.wmi_cluster_networkinterface_list ;
          
                        if (this.wmi_cluster.wmi_cluster_node_list != null)
                        {
                            cluster_node node;
                            foreach (wmi_mscluster_node info in this.wmi_cluster.wmi_cluster_node_list)
                            {
                                node = new cluster_node();
                                // Remote service lookup on the node, named by
                                // backupAgentServiceName.
                                node.is_agent_installed = isAgentInstalled(info.name);
                                arePluginsInstalled(info.name, ref node.is_windows_base_installed, ref node.is_hyperv_plugin_installed,ref node.is_dag_plugin_installed);
                                node.name = info.name;
                                node.state = (cluster_node_state)info.state;
                                foreach (wmi_mscluster_networkinterface ip_info in avagent_ip_info)
                                {
                                    // Matches interfaces to the node by exact, case-sensitive name
                                    // comparison. A node with no matching interface keeps a null
                                    // ip_addresses_list rather than an empty one.
                                    if (ip_info.node.Equals(node.name))
                                    {
                                        if (node.ip_addresses_list == null)
                                        {
                                            node.ip_addresses_list = new List<string>();
                                        }
                                        // All IPv4 addresses of every matching interface are
                                        // appended in interface order. For example, two interfaces
                                        // with one and two addresses give the node three entries.
                                        for (int i = 0; i < ip_info.ipv4_address_array.Length;i++ )
                                        {
                                            node.ip_addresses_list.Add(ip_info.ipv4_address_array[i]);
                                        }
                                    }
                                }
                                retVal.Add(node);
                            }
                        }
                    }
                }
                return retVal;                
            }
        }

        /// <summary>
        /// Names of the cluster shared volumes. Returns an empty list when the snapshot or its CSV
        /// list is null.
        /// </summary>
        public List<string> Cluster_csv_mount_list
        {
            get
            {
                List<string> retVal = new List<string>();
                if (this.wmi_cluster != null)
                {
                    if (this.wmi_cluster.wmi_cluster_csv_list != null)
                    {
                        foreach (wmi_mscluster_csv info in this.wmi_cluster.wmi_cluster_csv_list)
                        {
                            retVal.Add(info.name);
                        }
                    }
                }
                return retVal;
            }
        }

        public List<cluster_network> Cluster_network_list
        {
            get
            {
                List<cluster_network> retVal = new List<cluster_network>();
                if (this.wmi_cluster != null)
                {
                    if (this.wmi_cluster.wmi_cluster_network_list != null)
                    {
                        cluster_network network;
                        foreach (wmi_mscluster_network info in this.wmi_cluster.wmi_cluster_network_list)
                        {
                            // The WMI state value is cast straight to cluster_network_state, so
                            // the numeric values of the two must line up.
                            network = new cluster_network(info.name,info.address,info.address_mask, (cluster_network_state)info.state);
                            retVal.Add(network);
                        }
                    }
                }
                return retVal;
            }
        }

        public string ClusterGroup
        {
            get
            {
                return this.clusterAgent.ClusterGroup;
            }
        }

        public string ClusterAgentServiceResource
        {
            get
            {
                return this.clusterAgent.ClusterAgentServiceResource;
            }
        }

        public string GarladexClusterVarDir
        {
            get
            {
                return this.clusterAgent.GarladexClusterVarDir;
            }
        }

        public string BackupAgentIP
        {
            get
            {
                return this.clusterAgent.BackupAgentIP;
            }
        }

        public string BackupAgentMask
        {
            get
            {
                return this.clusterAgent.BackupAgentMask;
            }
        }

        public string BackupAgentName
        {
            get
            {
                return this.clusterAgent.BackupAgentName;
            }
        }

        /// <summary>
        /// Returns the network whose name matches the agent's selected network, compared
        /// case-insensitively, or the first network if none matches. Indexing [0] needs at least
        /// one network. Each reference to Cluster_network_list rebuilds the list.
        /// </summary>
        public cluster_network SelectedClusterNetwork
        {
            get
            {
                cluster_network retVal = this.Cluster_network_list[0];
                foreach (cluster_network info in this.Cluster_network_list)
                {
                    if (info.name.ToUpper().Equals( this.clusterAgent.SelectedClusterNetwork.ToUpper()))
                    {
                        retVal = info;
                        break;
                    }
                }

                return retVal;
            }
        }

        public string GarladexServerName
        {
            get
            {
                IPAddress address;
                bool is_ip = IPAddress.TryParse(this.clusterAgent.GarladexServerName, out address);
                if (is_ip)
                {
                    return "";
                }
                else
                {
                    return this.clusterAgent.GarladexServerName;
                }
            }
        }

        /// <summary>
        /// Mirror of GarladexServerName: returns the stored value only when IPAddress.TryParse
        /// accepts it, otherwise an empty string.
        /// </summary>
        public string GarladexServerIP
        {
            get
            {
                IPAddress address;
                bool is_ip=IPAddress.TryParse(this.clusterAgent.GarladexServerName, out address);
                if (is_ip)
                {
                    return this.clusterAgent.GarladexServerName;
                }
                else
                {
                    return "";
                }
            }
        }

        public string GarladexBackupDomain
        {
            get
            {
                return this.clusterAgent.GarladexBackupDomain;
            }
        }

        public string GarladexServerPortNumber
        {
            get
            {
                return this.clusterAgent.GarladexServerPortNumber;
            }
        }

        public string GarladexAgentLocalPortNumber
        {
            get
            {
                return this.clusterAgent.GarladexAgentLocalPortNumber;
            }
        }

        /// <summary>
        /// Only for Hyper-V clusters. It picks the first CSV owned by the local node, comparing
        /// names case-insensitively. If no CSV is owned locally it falls back to the first CSV, and
        /// with no CSVs, or for other cluster types, it returns an empty string.
        /// </summary>
        public string PreferVarDirectory
        {
            get
            {
                string retVal = "";
                if (clusterType == ClusterConfigWizard.ClusterTypes.HyperV)
                {
                    List<string> csvPathList = new List<string>();
                    if (this.wmi_cluster != null)
                    {
                        if (this.wmi_cluster.wmi_cluster_csv_list != null)
                        {
                            foreach (wmi_mscluster_csv info in this.wmi_cluster.wmi_cluster_csv_list)
                            {
                                if (info.owner_node.ToUpper().Equals(this.wmi_cluster.MyNodeName.ToUpper()))
                                {
                                    retVal = info.name;
                                    break;
                                }
                            }
                            // An empty string here means no owned CSV was found, so the first
                            // listed CSV is used instead.
                            if (string.IsNullOrEmpty(retVal))
                            {
                                if (this.wmi_cluster.wmi_cluster_csv_list.Count > 0)
                                {
                                    retVal = this.wmi_cluster.wmi_cluster_csv_list[0].name;
                                }
                            }
                        }
                    }
                }
                return retVal;
            }
        }

        #endregion

        #region public chekc methods

        /// <summary>
        /// IsClusterValid
        /// </summary>
        public bool IsClusterValid()
        {
            bool retVal = false;
            if (this.wmi_cluster != null && 
                this.Cluster_name != zennono.Properties.Resources.Not_Available &&
                this.wmi_cluster.wmi_cluster_list != null && this.wmi_cluster.wmi_cluster_list.Count > 0 &&
                this.wmi_cluster.wmi_cluster_node_list != null && this.wmi_cluster.wmi_cluster_node_list.Count > 0 &&
                this.wmi_cluster.wmi_cluster_networkinterface_list != null && this.wmi_cluster.wmi_cluster_networkinterface_list.Count > 0 &&
                this.wmi_cluster.wmi_cluster_network_list != null && this.wmi_cluster.wmi_cluster_network_list.Count > 0)
            {
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Null-guarded: before initialization it returns false instead of querying WMI.
        /// </summary>
        public bool IsClusterAgentResourceExist()
        {
            bool retVal = false;
            if (this.wmi_cluster != null)
            {
                retVal = this.wmi_cluster.IsClusterAgentResourceExist();
            }
            return retVal;
        }


        #endregion

        #region private methods

        /// <summary>
        /// isAgentInstalled
        /// </summary>
        private bool isAgentInstalled(string nodeName)
        {
            bool retVal = true;

            try
            {
                using (ServiceController svc = new ServiceController(this.backupAgentServiceName, nodeName))
                {
                    if (svc.Status.Equals(ServiceControllerStatus.Stopped))
                    {
                        retVal = true;
                    }
                    svc.Close();
                }
            }
            catch
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Scans the remote machine's Uninstall registry entries and sets each flag when a
        /// DisplayName contains the matching product text. All three flags are reset first, so any
        /// failure leaves them false.
        /// </summary>
        private void arePluginsInstalled(string nodeName, ref bool is_windows_base_installed, ref bool is_hyperv_installed, ref bool is_dag_installed)
        {
            is_windows_base_installed = false;
            is_hyperv_installed = false;
            is_dag_installed = false;
            try
            {
                // Needs the remote registry to be reachable on the node. Any failure here is
                // swallowed by the outer catch, and the flags stay false.
                RegistryKey localKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, nodeName);
                RegistryKey key = localKey.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall");
                string keyName;
                RegistryKey subKey;
                string displayName;
                string[] subKeyNames = key.GetSubKeyNames();
                for (int i = 0; i < subKeyNames.Length; i++)
                {
                    keyName = subKeyNames[i];
                    try
                    {
                        // A subkey that has no DisplayName, or that cannot be opened, throws
                        // inside this block. The inner catch skips just that entry and the scan
                        // continues.
                        using (subKey = key.OpenSubKey(keyName))
                        {
                            displayName = (String)subKey.GetValue("DisplayName");
                            if (displayName.Contains("RENRILIO Garladex for Windows"))
                            {
                                is_windows_base_installed = true;
                            }
                            // The Hyper-V and Exchange checks are exclusive for a single entry,
                            // but separate entries can set both flags.
                            if (displayName.Contains("RENRILIO Garladex Backup Plug-in") && displayName.Contains("Hyper-V"))
                            {
                                is_hyperv_installed = true;
                            }
                            else if (displayName.Contains("RENRILIO Garladex Backup Plug-in") && displayName.Contains("Exchange"))
                            {
                                is_dag_installed = true;
                            }
                        }
                    }
                    catch
                    {

                    }
                }
                key.Close();
                localKey.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same query as IsClusterAgentResourceExist but without its null check, so it must only be
        /// called after a successful InitClusterData.
        /// </summary>
        public bool IsAgentClusterResourceExist()
        {
            return this.wmi_cluster.IsClusterAgentResourceExist();
        }

        #endregion
    }
}
