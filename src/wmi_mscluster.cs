using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Windows.Forms;
namespace zennono
{
    class wmi_mscluster
    {
        // fault constant 
        private const string unknown_string_const = "unknown??";

        private const string wmi_cluster_name_space_localnode = "root\\mscluster";
        string PinFile = "";
        ClusterConfigWizard.ClusterTypes clusterType = ClusterConfigWizard.ClusterTypes.Failover;

        private const string flag_mcsaddr = "mcsaddr=";
        private const string flag_mcsport = "mcsport=";
        private const string flag_localport = "agentlocalport=";
        private const string flag_dpndomain = "dpndomain=";
        private const string flag_vardir = "vardir=";
        private const string flag_hostname = "hostname=";
        

        // cluster WMI Query scope;
        ManagementScope scope;

        // wmi collection of cluster node connected
        // we should return this collection to main
        List<wmi_mscluster_cluster> cluster_list;

        // wmi collection of cluster nodes
        // we should return this collection to main
        List<wmi_mscluster_node> cluster_node_list;

        // wmi collection of cluster network
        // we should return this collection to main
        List<wmi_mscluster_network> cluster_network_list;

        // wmi collection of cluster network interface per nodes
        // we should return this collection to main
        List<wmi_mscluster_networkinterface> cluster_networkinterface_list;

        // Cluster share volumes;
        List<wmi_mscluster_csv> cluster_csv_list;

        // cluster service agent resources.
        List<cluster_agent> cluster_agent_list;

        /// <summary>
        /// Construct the WMI connection to cluster and query various cluster information for DA cluster configuration.
        /// </summary>
        public wmi_mscluster(ClusterConfigWizard.ClusterTypes type)
        {
            // The cluster type decides which pin file name marks an agent resource and whether
            // shared volumes are queried. It must be set before get_all_properties runs.
            clusterType = type;

            switch (clusterType)
            {
                case ClusterConfigWizard.ClusterTypes.Exchange:
                    {
                        PinFile = "avexvss.pin";
                        break;
                    }
                case ClusterConfigWizard.ClusterTypes.HyperV:
                    {
                        PinFile = "hypervvss.pin";
                        break;
                    }
                default:
                    {
                        PinFile = "Unknown";
                        break;
                    }
            }

            // The namespace has no machine name, so every query goes to the local node's cluster
            // WMI provider. Connect throws if the cluster provider is not available.
            scope = new ManagementScope(wmi_cluster_name_space_localnode);
            scope.Connect();
            // All lists are filled here, so the property getters below normally return cached
            // results and re-query only if a list is still null.
            get_all_properties();
        }

        /// <summary>
        /// Check if the DA Cluster Resource Exist. If it exists, we will un-allow the user to perform DA cluster resource creation
        /// </summary>
        public bool IsClusterAgentResourceExist()
        {
            bool value = false;

            try
            {
                if (cluster_agent_list.Count > 0)
                {
                    value = true;
                }
            }
            catch
            {
                value = false;
            }

            return value;
        }

        /// <summary>
        /// This reconnects the scope if it was dropped, so each query can be issued on its own. The
        /// collection it returns is fetched by ManagementObjectSearcher.Get.
        /// </summary>
        ManagementObjectCollection query_property_collection(String query_string)
        {
            if (!scope.IsConnected)
            {
                scope.Connect();
            }

            ObjectQuery query = new ObjectQuery(query_string);

            ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);

            return searcher.Get();
        }

        /// <summary>
        /// Query cluster information and store the information to cluster_list
        /// </summary>
        void query_cluster_list()
        {
            cluster_list = new List<wmi_mscluster_cluster>();
            ManagementObjectCollection queryCollection = query_property_collection("Select * from MSCluster_Cluster");

            wmi_mscluster_cluster query_cluster;

            foreach (ManagementObject mo in queryCollection)
            {
                query_cluster = new wmi_mscluster_cluster();

                query_cluster.name = (String)mo["Name"];
                cluster_list.Add(query_cluster);

                // The node name is taken from the first cluster object's __SERVER system property,
                // which is the machine the WMI scope connected to. This relies on myNode starting
                // as an empty string, not null.
                if( myNode.Length <= 0)
                    myNode = (String)mo["__SERVER"];
                
                
            }
        }

        /// <summary>
        /// Query all cluster nodes that are connected to the cluster and store the information to cluster_node_list
        /// </summary>
        void query_cluster_node_list()
        {
            cluster_node_list = new List<wmi_mscluster_node>();

            ManagementObjectCollection queryCollection = query_property_collection("Select * from MSCluster_Node");

            wmi_mscluster_node query_node;

            foreach (ManagementObject mo in queryCollection)
            {
                query_node = new wmi_mscluster_node();
                query_node.name = (String)mo["Name"];
                // WMI returns State as an unsigned value. It goes through UInt32 and is then cast
                // to int, so a null value becomes 0.
                query_node.state = (int)Convert.ToUInt32(mo["State"]);

                cluster_node_list.Add(query_node);
            }
        }

        /// <summary>
        /// Query the network interfaces of the cluster and store the information to cluster_network_interface_list
        /// </summary>
        void query_cluster_network_interface()
        {
            cluster_networkinterface_list = new List<wmi_mscluster_networkinterface>();
            ManagementObjectCollection queryCollection =
               query_property_collection("select * from MSCluster_NetworkInterface");

            wmi_mscluster_networkinterface query_interface;

            foreach (ManagementObject mo in queryCollection)
            {
                query_interface = new wmi_mscluster_networkinterface();
                query_interface.adapter = (String)mo["Adapter"];
                query_interface.adapterid = (String)mo["AdapterId"];
                query_interface.address = (String)mo["Address"];
                query_interface.device_id = (String)mo["DeviceID"];
                query_interface.name = (String)mo["Name"];
                query_interface.network = (String)mo["Network"];
                query_interface.node = (String)mo["Node"];

                // These casts give null when the interface reports no addresses of that family, so
                // readers of the arrays must allow for null.
                query_interface.ipv4_address_array = (String[])mo["IPv4Addresses"];

                
                query_interface.ipv6_address_array = (String[])mo["IPv6Addresses"];
                cluster_networkinterface_list.Add(query_interface);
            }

        }

        /// <summary>
        /// Query cluster network and store the information to cluster_network_list
        /// </summary>
        void query_cluster_network()
        {
            cluster_network_list = new List<wmi_mscluster_network>();

            ManagementObjectCollection queryCollection =
                query_property_collection("select * from MSCluster_Network");

            wmi_mscluster_network query_network;

            foreach (ManagementObject mo in queryCollection)
            {
                query_network = new wmi_mscluster_network();
                query_network.name = (String)mo["Name"];
                query_network.address = (String)mo["Address"];
                query_network.address_mask = (String)mo["AddressMask"];
                // The numeric state is cast straight into the enum, so a value the enum does not
                // name is kept as a bare number.
                query_network.state = (wmi_mscluster_network_state)((int)Convert.ToUInt32(mo["State"]));

                cluster_network_list.Add(query_network);

            }
        }

        /// <summary>
        /// Query cluster share volumes and store the information to cluster_csv_list
        /// - We only query the cluster share volume on Hyper-V Cluster.
        /// </summary>
        void query_cluster_csv()
        {
            cluster_csv_list = new List<wmi_mscluster_csv>();

            // For every other cluster type the list is left empty but not null, so the csv
            // property getter never queries again.
            if (clusterType == ClusterConfigWizard.ClusterTypes.HyperV)
            {
                ManagementObjectCollection queryCollection =
                    query_property_collection("select * from MSCluster_ClusterSharedVolume");

                wmi_mscluster_csv query_csv;

                String ownerQuote;
                String ownerQueryStr;
                ManagementObjectCollection ownerCollection;

                foreach (ManagementObject mo in queryCollection)
                {
                    query_csv = new wmi_mscluster_csv();
                    query_csv.name = (String)mo["Name"];
                    query_csv.volume_name = (String)mo["VolumeName"];
                    query_csv.backup_state = (int)Convert.ToUInt32(mo["BackupState"]);

                    ownerQuote = QuoteFor(query_csv.name);
                    ownerQueryStr = "ASSOCIATORS OF {MSCluster_ClusterSharedVolume.Name=" + ownerQuote + query_csv.name + ownerQuote + "} where ResultClass=MSCluster_Node";
                    ownerCollection = query_property_collection(ownerQueryStr);

                    // Only the first associated node is taken as the owner. A volume with no
                    // associated node keeps a null owner_node.
                    foreach (ManagementObject owner in ownerCollection)
                    {
                        query_csv.owner_node = (String)owner["Name"];
                        break;
                    }

                    cluster_csv_list.Add(query_csv);
                }
            }

        }

        /// <summary>
        /// Query on cluster service agent resource.
        /// There are possibility that there are more than 1 cluster service agent resource.
        /// All matching DA cluster service agents are collected.
        /// </summary>
        void query_cluster_agent()
        {                       
            cluster_agent_list = new List<cluster_agent>();
        
            try
            {
                ManagementObjectCollection queryCollection =
                    query_property_collection("select * from MSCluster_Resource where Type='Generic Service'  ");

                foreach (ManagementObject mo in queryCollection)
                {
                    ManagementBaseObject prop = (ManagementBaseObject)mo["PrivateProperties"];

                    String startparam = (String)prop["StartupParameters"];
                                        
                    // Matching is case-insensitive and by substring on the pin file name, so any
                    // Generic Service whose startup parameters mention it counts as an agent. For
                    // the Failover type PinFile is "Unknown", so only a resource whose parameters
                    // contain "unknown" would match. A service without startup parameters is no agent.
                    if (startparam != null && startparam.ToUpper().Contains(PinFile.ToUpper()))
                    {
                        cluster_agent theAgent = new cluster_agent();
                        theAgent.isInstalled = true;

                        theAgent.ClusterAgentServiceResource = (String)mo["Name"];

                        String[] split_array;

                        // Startup parameters are split on "--", so "--mcsaddr=srv1 --mcsport=3000"
                        // yields "mcsaddr=srv1 " and "mcsport=3000", which the flag checks below
                        // read.
                        split_array = System.Text.RegularExpressions.Regex.Split(startparam, "--");
                        foreach (String segment in split_array)
                        {
                            // Contains is used but Substring cuts from index 0 by the flag length,
                            // so each segment must start with the flag; leading text before the
                            // flag would shift the cut value.
                            if (segment.Contains(flag_mcsaddr))
                            {
                                theAgent.GarladexServerName = segment.Substring(flag_mcsaddr.Length).Trim();
                            }
                            else if (segment.Contains(flag_mcsport))
                            {
                                theAgent.GarladexServerPortNumber = segment.Substring(flag_mcsport.Length).Trim();
                            }
                            else if (segment.Contains(flag_localport))
                            {
                                theAgent.GarladexAgentLocalPortNumber = segment.Substring(flag_localport.Length).Trim();
                            }
                            else if (segment.Contains(flag_dpndomain))
                            {
                                theAgent.GarladexBackupDomain = segment.Substring(flag_dpndomain.Length).Trim();
                            }
                            else if (segment.Contains(flag_vardir))
                            {
                                theAgent.GarladexClusterVarDir = segment.Substring(flag_vardir.Length).Trim();
                            }
                            else if (segment.Contains(flag_hostname))
                            {
                                theAgent.BackupAgentName = segment.Substring(flag_hostname.Length).Trim();
                            }

                        }

                        // QuoteFor picks the quote used to delimit the name in the WQL path, so a
                        // resource name holding an apostrophe is wrapped in double quotes instead
                        // of breaking the query.
                        String resourceQuote = QuoteFor(theAgent.ClusterAgentServiceResource);
                        String groupQueryStr = "ASSOCIATORS OF {MSCluster_Resource.Name=" + resourceQuote + theAgent.ClusterAgentServiceResource + resourceQuote + "} WHERE ResultClass=MSCluster_ResourceGroup";

                        ManagementObjectCollection groupCollection = query_property_collection(groupQueryStr);

                        // If the resource belongs to several groups, the last one read wins for
                        // ClusterGroup and the IP settings.
                        foreach (ManagementObject group in groupCollection)
                        {
                            theAgent.ClusterGroup = (String)group["Name"];
                            String groupQuote = QuoteFor(theAgent.ClusterGroup);
                            String componentQueryStr = "ASSOCIATORS OF {MSCluster_ResourceGroup.Name=" + groupQuote + theAgent.ClusterGroup + groupQuote + "} WHERE Role = GroupComponent";

                            ManagementObjectCollection componentCollection = query_property_collection(componentQueryStr);

                            // Only the first "IP Address" resource in the group is used. An agent
                            // whose group has none keeps empty IP, network and mask fields.
                            foreach (ManagementObject component in componentCollection)
                            {
                                String componentType = (String)component["Type"];
                                if (componentType.Equals("IP Address"))
                                {
                                    ManagementBaseObject ipProperties;
                                    ipProperties = (ManagementBaseObject)component["PrivateProperties"];
                                    theAgent.BackupAgentIP = (String)ipProperties["Address"];
                                    theAgent.SelectedClusterNetwork = (String)ipProperties["Network"];
                                    theAgent.BackupAgentMask = (String)ipProperties["SubnetMask"];
                                    break;
                                }
                            }


                        }

                        cluster_agent_list.Add(theAgent);
                   
                    }


                }
            
            }
            catch
            {
                cluster_agent_list.Clear();
            }
            

        }

        /// <summary>
        /// Run all queries and return them in their data structure.
        /// </summary>
        void get_all_properties()
        {
            // The cluster query runs first because it also sets the node name returned by
            // MyNodeName.
            query_cluster_list();
            query_cluster_node_list();
            query_cluster_network_interface();
            query_cluster_network();
            query_cluster_csv();

            // The agent query runs last and catches its own errors, so a failure there leaves the
            // other lists filled. Errors in the earlier queries propagate out of the constructor.
            query_cluster_agent();
        }

        /// <summary>
        /// Determine the type to use in cluster queries when wripping...
        /// </summary>
        string QuoteFor(String name)
        {
            // A name that contains an apostrophe is wrapped in double quotes, and any other name
            // in single quotes. A name with both kinds of quote is not handled.
            return (name.Contains("'")) ? "\"" : "'";
        }


        /// <summary>
        /// Return the clul=ster list (The info. of the cluster to be configured)
        /// </summary>
        public List<wmi_mscluster_cluster> wmi_cluster_list
        {
            get
            {
                if (cluster_list == null) { query_cluster_list(); }

                return cluster_list;

            }
        }

        /// <summary>
        /// Return the cluster node list (The info. of the nodes on the cluster to be configured)
        /// </summary>
        public List<wmi_mscluster_node> wmi_cluster_node_list
        {
            get
            {
                if (cluster_node_list == null) { query_cluster_node_list(); }

                return cluster_node_list;
            }
        }

        /// <summary>
        /// Return the cluster network interface list (The info. of the network interface of the nodes on the cluster to be configured)
        /// </summary>
        public List<wmi_mscluster_networkinterface> wmi_cluster_networkinterface_list
        {
            get
            {
                if (cluster_networkinterface_list == null) { query_cluster_network_interface(); }

                return cluster_networkinterface_list;

            }
        }

        /// <summary>
        /// Return the cluster network info. list (The info. of the network of the cluster to be configured)
        /// </summary>
        public List<wmi_mscluster_network> wmi_cluster_network_list
        {
            get
            {
                if (cluster_network_list == null) { query_cluster_network(); }

                return cluster_network_list;

            }
        }

        /// <summary>
        /// Return the cluster csv list (The info. of the csv of the cluster to be configured)
        /// </summary>
        public List<wmi_mscluster_csv> wmi_cluster_csv_list
        {
            get
            {
                if (cluster_csv_list == null) { query_cluster_csv(); }

                return cluster_csv_list;

            }
        }


        /// <summary>
        /// Return the cluster agent  if exists
        /// </summary>
        public cluster_agent ClusterAgent
        {
            get
            {
                cluster_agent MyAgent = new cluster_agent();
                if (cluster_agent_list.Count > 0)
                {
                    // When several agent resources match, the last one in the list is returned.
                    // With none, a fresh cluster_agent with default fields is returned rather than
                    // null.
                    foreach (cluster_agent tmpAgent in cluster_agent_list)
                    {
                        MyAgent  = tmpAgent;

                    }
                }

                return MyAgent;
            }
        }

        string myNode = "";
        public string MyNodeName
        {
            get
            {
                return myNode;
            }
        }
    }
}
