/*
 * Runs the cluster configuration wizard's install, add and uninstall actions by calling a native
 * support DLL through P/Invoke. Each action marks the wizard data as in progress and posts a
 * progress status. It then picks target nodes with ConstructNodes, makes one DLL call, records
 * Success or Fail, and posts the result into the status list. Before its call, Install builds the
 * agent and plugin argument strings into instance fields from the wizard data and the pin file
 * name. Status reports go through the shared static ClusterConfigWizard.StatusData. Derived
 * classes set the pin and cmd file names through the properties.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

using zennono.Properties;

using System.Runtime.InteropServices;

namespace zennono
{
    /// <summary>
    /// Derived classes set the file names and plugin arguments through the properties, usually in
    /// their constructor, and may override the three virtual actions.
    /// </summary>
    class WorkflowBase
    {
        /// <summary>
        /// This name must be a compile-time constant because every DllImport attribute below names
        /// it. The DLL is loaded on the first call, and a missing DLL or entry point throws at that
        /// call, which the action methods catch.
        /// </summary>
        public const String supportDllName = "avhypervvss_cluster_config_support.dll";  // name of DLL that supports the wizard

		#region DLL methods that are called from derived classes

		//---------------------------------------------------
        // Call DLL method to install Hyper-V backup/restore on each cluster node
        //---------------------------------------------------
		[DllImport(supportDllName)]
		public static extern bool install_hyperv_agents(int number_nodes,
                                                        [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr)]String[] cluster_node_array,
                                                        [MarshalAs(UnmanagedType.LPWStr)] String cluster_name,
                                                        [MarshalAs(UnmanagedType.LPWStr)] String cmdpath,
                                                        [MarshalAs(UnmanagedType.LPWStr)] String vardir,        // empty for default
                                                        [MarshalAs(UnmanagedType.LPWStr)] String servicename,   // cluster aware
                                                        [MarshalAs(UnmanagedType.LPWStr)] String servicedisplayname,
                                                        [MarshalAs(UnmanagedType.LPWStr)] String servicedescription,
                                                        [MarshalAs(UnmanagedType.LPWStr)] String clustergroup_name,
                                                        [MarshalAs(UnmanagedType.LPWStr)] String clustergroup_agent_resourcename,      // shared for all backup/restore agents in the cluster
                                                        [MarshalAs(UnmanagedType.LPWStr)] String clustergroup_network_nodename,        // shared for all backup/restore agents in the cluster so no need to have node list.
                                                        [MarshalAs(UnmanagedType.LPWStr)] String clustergroup_network_resourcename,
                                                        [MarshalAs(UnmanagedType.LPWStr)] String clustergroup_network_ip_address,
                                                        [MarshalAs(UnmanagedType.LPWStr)] String clustergroup_network_ip_address_resourcename,
                                                        [MarshalAs(UnmanagedType.LPWStr)] String clustergroup_network_clusternetworkname,
                                                        [MarshalAs(UnmanagedType.LPWStr)] String clustergroup_network_netmask,
														[MarshalAs(UnmanagedType.LPWStr)] String agent_parameters,
                                                        [MarshalAs(UnmanagedType.LPWStr)] String plugin_parameters,
                                                        bool activate) ;
		
		//---------------------------------------------------
        // Call DLL method to enable RENRILIO Garladex backup/restore on a cluster node; DLL adds an agent pin
        //---------------------------------------------------
        [DllImport(supportDllName)]                                            
        public static extern bool add_hyperv_agents(int number_nodes,
                                                   [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr)]String[] cluster_node_array,
                                                   [MarshalAs(UnmanagedType.LPWStr)] String pin_include) ;

        //---------------------------------------------------
        // Call DLL method to remove Hyper-V backup/restore on each cluster node
        //---------------------------------------------------
        [DllImport(supportDllName)]                                            
        public static extern bool uninstall_hyperv_agents(int number_nodes,
                                                         [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr)]String[] cluster_node_array,
                                                         [MarshalAs(UnmanagedType.LPWStr)] String pin_include) ;

        //---------------------------------------------------
        // Call DLL method to register backup and restore service on each cluster node
        //---------------------------------------------------
        [DllImport(supportDllName)]                                             
        public static extern bool install_agent_service_on_nodes(int number_nodes,
                                                                 [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr)] String[] cluster_node_array,
                                                                 [MarshalAs(UnmanagedType.LPWStr)] String serviceName,   // cluster aware
                                                                 [MarshalAs(UnmanagedType.LPWStr)] String serviceDisplayName,
                                                                 [MarshalAs(UnmanagedType.LPWStr)] String serviceDescription) ;

        //---------------------------------------------------
        // Call DLL method to create a new cluster group and a network resource in preparation for agent address resource
        //---------------------------------------------------
        [DllImport(supportDllName)]
        public static extern bool create_cluster_group_network_resource(
                                                      [MarshalAs(UnmanagedType.LPWStr)] String clustergroup_name,
                                                      [MarshalAs(UnmanagedType.LPWStr)] String clustergroup_agent_resourcename,
                                                      [MarshalAs(UnmanagedType.LPWStr)] String clustergroup_network_nodename,
                                                      [MarshalAs(UnmanagedType.LPWStr)] String clustergroup_network_resourcename,
                                                      [MarshalAs(UnmanagedType.LPWStr)] String clustergroup_network_ip_address,
                                                      [MarshalAs(UnmanagedType.LPWStr)] String clustergroup_network_ip_address_resourcename,
                                                      [MarshalAs(UnmanagedType.LPWStr)] String clustergroup_network_clusternetworkname,
                                                      [MarshalAs(UnmanagedType.LPWStr)] String clustergroup_network_netmask);

        //---------------------------------------------------
        // Call DLL method to create the agent service resource in the new cluster group
        //---------------------------------------------------
        [DllImport(supportDllName)]
        public static extern bool create_agent_resource_in_group(
                                                      [MarshalAs(UnmanagedType.LPWStr)] String clustergroup_name,
                                                      [MarshalAs(UnmanagedType.LPWStr)] String clustergroup_agent_resourcename,
                                                      [MarshalAs(UnmanagedType.LPWStr)] String servicename,
                                                      [MarshalAs(UnmanagedType.LPWStr)] String clustergroup_network_resourcename,
                                                      [MarshalAs(UnmanagedType.LPWStr)] String agent_parameters);

        //---------------------------------------------------
        // Call DLL method to start the backup/restore agent
        //---------------------------------------------------
        [DllImport(supportDllName)]
        public static extern bool start_backup_agent([MarshalAs(UnmanagedType.LPWStr)] String clustergroup_agent_resourcename); 

        //---------------------------------------------------
        // Call DLL method to check the client registration
        //---------------------------------------------------
        [DllImport(supportDllName)]
        public static extern bool check_registration([MarshalAs(UnmanagedType.LPWStr)] String vardir);

        //---------------------------------------------------
        // Call DLL method to delete backup and restore service on each cluster node
        //---------------------------------------------------
        [DllImport(supportDllName)]
        public static extern bool delete_agent_service_on_nodes(int number_nodes,
                                                                [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr)] String[] cluster_node_array,
                                                                [MarshalAs(UnmanagedType.LPWStr)] String serviceName);

        //---------------------------------------------------
        // Call DLL method to delete a cluster resource
        //---------------------------------------------------
        [DllImport(supportDllName)]
        public static extern bool delete_cluster_resource([MarshalAs(UnmanagedType.LPWStr)] String resource_name);

        //---------------------------------------------------
        // Call DLL method to delete a cluster group
        //---------------------------------------------------
        [DllImport(supportDllName)]
        public static extern bool delete_cluster_group([MarshalAs(UnmanagedType.LPWStr)] String group_name);

        #endregion

        // Data for this workflow
        private ClusterConfigWizardData wizardData;

        /// <summary>
        /// Pin file name. It is joined with windows.pin into the pin list used by the agent
        /// arguments, Add and Uninstall. It stays empty until a derived class sets it.
        /// </summary>
        private String pinFile = String.Empty;
        /// <summary>
        /// Command file name. Install joins it to the cluster var dir with a backslash to form the
        /// command path passed to the DLL.
        /// </summary>
        private String cmdFile = String.Empty;
        /// <summary>
        /// Starting plugin argument string. ConstructPluginParameters appends one line to it for
        /// each node with a chosen IP, and Install passes the result to the DLL.
        /// </summary>
        private String pluginParameters = "--federated";
        /// <summary>
        /// Ends with the server address option, so ConstructAgentServiceParameters can append the
        /// server name or IP directly after the equals sign. Every call of that method appends to
        /// whatever this field already holds.
        /// </summary>
        protected String agentParameters = "--service --mcsaddr=";
        /// <summary>
        /// Option prefix that ConstructAgentServiceParameters follows with the log file path in
        /// double quotes.
        /// </summary>
        private String logfileParameter = "--logfile=";
        /// <summary>
        /// Log file name, placed inside the cluster var dir when the log path is built.
        /// </summary>
        private String avagentLogFileName = "avagent.log";

        /// <summary>
        /// These are the words BoolToSuccessString returns for true and for false.
        /// </summary>
        readonly String successfulText = "successful";
        readonly String unsuccessfulText = "unsuccessful";

		#region Properties

        /// <summary>
        /// Wizard settings that every action reads from and whose CompletionStatus every action
        /// writes back.
        /// </summary>
        public ClusterConfigWizardData WizardData
        {
            get { return wizardData; }
            set { wizardData = value; }
        }

        /// <summary>
        /// These properties let derived classes set the private names and arguments. The action and
        /// builder methods read the backing fields directly.
        /// </summary>
        public String PinFile { get { return pinFile; } set { pinFile = value; } }

        public String CmdFile { get { return cmdFile; } set { cmdFile = value; } }

        public String PluginParameters { get { return pluginParameters; } set { pluginParameters = value; } }

        /// <summary>
        /// Backed by a protected field, which derived classes can also change directly.
        /// </summary>
        public String AgentParameters { get { return agentParameters; } set { agentParameters = value; } }


		#endregion Properties

        /// <summary>
        /// Only stores the wizard data. The argument strings are built later, when Install runs.
        /// </summary>
        public WorkflowBase(ClusterConfigWizardData wizData)
        {
            wizardData = wizData;
        }

		#region ActionMethods
		
		//-------------------------------------------------------------
        // Install the client on all eligible nodes
        //-------------------------------------------------------------
        public virtual bool Install()
        {
            // Starts as true, but it is always overwritten: either by the DLL result or by false
            // in the catch block.
            bool successfullyInstalled = true;
			
            // Stays InProgress until the result is known after the try block.
            wizardData.CompletionStatus = ClusterConfigWizard.CompletionStatus.InProgress;
			
            String statusText = "Preparing to install the RENRILIO Garladex clients...";
            // Posts a progress message with IncludeTextInList false. The final result is posted
            // through UpdateStatusAndList instead.
            this.UpdateStatus(true, statusText);

			// The node name array always contains one or more cluster nodes on which the client will be installed
			String[] nodes = this.ConstructNodes(true);
			
			// Names of the cluster objects passed to the DLL, each derived from the cluster name.
			// For example, a cluster named C1 gives an agent resource name ending in "for C1".
			// agentResourceName is passed as the service display name.
			String agentResourceName = "RENRILIO backup agent for " + WizardData.ClusterName;
			String serviceDescription = "RENRILIO highly available agent for " + WizardData.ClusterName;
			String clustergroup_agent_resourcename = "Avagent resource for " + WizardData.ClusterName;
			// These two names use the backup agent name as typed, while the network node name
			// passed below is the trimmed form.
			String clustergroup_network_resourcename = WizardData.BackupAgentName + "resource";
			String clustergroup_network_ip_address_resourcename = WizardData.BackupAgentName + " address resource";

            // Both builders append to the instance fields that the call below reads, so they must
            // run first. Calling them again on the same instance appends the same options a second
            // time.
            ConstructAgentServiceParameters();
            ConstructPluginParameters();
            try
            {
                // All install values go to the DLL in a single call. The node count is passed
                // separately because the array is marshaled as a pointer to wide strings. The
                // command path is the var dir, a backslash and the cmd file: D:\vd with
                // avexvss.cmd gives D:\vd\avexvss.cmd. The final flag comes from
                // AutoRegisterClient.
                successfullyInstalled = WorkflowBase.install_hyperv_agents(nodes.Length, nodes,
                                                                      WizardData.ClusterName,
                                                                      (WizardData.GarladexClusterVarDir + @"\" + cmdFile),
                                                                      WizardData.GarladexClusterVarDir,
                                                                      WizardData.BackupAgentServiceName,
                                                                      agentResourceName, serviceDescription,
                                                                      WizardData.ClusterGroup, clustergroup_agent_resourcename,
                                                                      WizardData.BackupAgentName.Trim(), clustergroup_network_resourcename,
                                                                      WizardData.BackupAgentIP, clustergroup_network_ip_address_resourcename,
                                                                      WizardData.SelectedClusterNetwork.name, WizardData.BackupAgentMask,
                                                                      this.agentParameters, this.pluginParameters,
                                                                      WizardData.AutoRegisterClient);
                
				// A false return from the DLL and a thrown exception both end as failure, but only
				// the exception path also shows a message box.
				if ( successfullyInstalled )
				{
					statusText = "Successfully installed the RENRILIO Garladex clients";
				}
				else
				{
					statusText = "Unable to install the RENRILIO Garladex clients";
				}
            }
            catch (Exception e)
            {
				// This catch covers failures to load or call the DLL. It also covers a null among
				// the wizard fields read for the arguments, such as SelectedClusterNetwork. The
				// message box blocks until it is dismissed.
				successfullyInstalled = false;
                statusText = "Unable to install the specified clients because of the following error: \n" + e.Message;
                MessageBox.Show(statusText, Resources.Application_Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Set before the final status post, so CompletionStatus is already final when
            // StatusUpdated runs.
            wizardData.CompletionStatus = (successfullyInstalled ? ClusterConfigWizard.CompletionStatus.Success : ClusterConfigWizard.CompletionStatus.Fail);

            // The final result goes into the status list, with a status code equal to the value
            // returned.
            this.UpdateStatusAndList(successfullyInstalled, statusText);
			
 			return successfullyInstalled;
        }

        //-------------------------------------------------------------
        // Enable the Garladex backup/restore on the specified nodes
        //-------------------------------------------------------------
        public virtual bool Add()
        {
            bool successfullyAdded = true;

            wizardData.CompletionStatus = ClusterConfigWizard.CompletionStatus.InProgress;

            String statusText = "Preparing to install the additional RENRILIO Garladex clients...";
            this.UpdateStatus(true, statusText);

			// The node name array always contains one or more cluster nodes on which to enable Garladex backup/restore
			String[] nodes = this.ConstructNodes(true);

			// The pin list is the workflow's pin file followed by windows.pin; for example,
			// avexvss.pin gives avexvss.pin,windows.pin.
			String pinParameter = pinFile + ",windows.pin";
			try
			{
                // Add targets the same nodes as Install (Up nodes without an agent) but passes
                // only the pin list. It builds none of the agent or plugin arguments.
                successfullyAdded = WorkflowBase.add_hyperv_agents(nodes.Length, nodes, pinParameter);

				if ( successfullyAdded )
				{
					statusText = "Successfully installed the additional RENRILIO Garladex clients";
				}
				else
				{
					statusText = "Unable to install the additional RENRILIO Garladex clients";
				}
			}
			catch (Exception e)
			{
				// Failure handling matches Install: false, a message box, and then Fail below.
				successfullyAdded = false;
                statusText = "Unable to add the specified clients because of the following error: \n" + e.Message;
                MessageBox.Show(statusText, Resources.Application_Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			wizardData.CompletionStatus = (successfullyAdded ? ClusterConfigWizard.CompletionStatus.Success : ClusterConfigWizard.CompletionStatus.Fail);

            this.UpdateStatusAndList(successfullyAdded, statusText);
			
 			return successfullyAdded;
       }

        //-------------------------------------------------------------
        // Remove the client from all eligible nodes
        //-------------------------------------------------------------
        public virtual bool Uninstall()
        {
            bool successfullyUnInstalled = true;

            wizardData.CompletionStatus = ClusterConfigWizard.CompletionStatus.InProgress;

            String statusText = "Preparing to uninstall the RENRILIO Garladex clients...";
            this.UpdateStatus(true, statusText);

			// The node name array always contains one or more cluster nodes on which the client will be uninstalled
			String[] nodes = this.ConstructNodes(false);
			
			// Uninstall selects nodes with the opposite rule: Up nodes that already have an agent.
			// The pin list is built the same way as in Add.
			String pinParameter = pinFile + ",windows.pin";
			try
            {
				// The node count again accompanies the array, because the DLL receives only a
				// pointer.
				successfullyUnInstalled = WorkflowBase.uninstall_hyperv_agents(nodes.Length, nodes, pinParameter);
                
				if ( successfullyUnInstalled )
                {
					statusText = "Successfully uninstalled the specified RENRILIO Garladex clients";
				}
				else
				{
					statusText = "Unable to uninstall the specified RENRILIO Garladex clients";
				}

			}
			catch (Exception e)
			{
				successfullyUnInstalled = false;
				statusText = "Unable to uninstall the specified clients because of the following error: \n" + e.Message;
                MessageBox.Show(statusText, Resources.Application_Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// As in the other actions, CompletionStatus is set before the listed result is posted.
			wizardData.CompletionStatus = (successfullyUnInstalled ? ClusterConfigWizard.CompletionStatus.Success : ClusterConfigWizard.CompletionStatus.Fail);

            this.UpdateStatusAndList(successfullyUnInstalled, statusText);
			
 			return successfullyUnInstalled; 
        }
		#endregion ActionMethods

		#region HelperMethods

        /// <summary>
        /// Registers the service through the DLL and reports progress itself, unlike the plain
        /// wrappers below. The status messages always name WizardData.BackupAgentServiceName,
        /// whatever serviceName is passed. An exception becomes a false result and a list entry,
        /// with no message box.
        /// </summary>
        protected bool InstallAgentServiceOnNodes(String[] nodes, String serviceName, String serviceDisplayName, String serviceDescription)
        {
            bool ret = true;
            // String.Join lists the target nodes; for example, nodes n1 and n2 appear as 'n1, n2'.
            String statusText = "Starting to install '" + WizardData.BackupAgentServiceName + "' on '" + String.Join(", ", nodes) + "'...";
            try
            {
                // update status and status window 
                this.UpdateStatus(true, statusText);

                ret = install_agent_service_on_nodes(nodes.Length, nodes, serviceName, serviceDisplayName, serviceDescription);
                if (ret == true)
                {
                    statusText = "Installed '" + WizardData.BackupAgentServiceName + "' on all nodes successfully";
                }
                else
                {
                    statusText = "Failed to install " + WizardData.BackupAgentServiceName;
                }
            }
            catch (Exception e)
            {
                statusText = "Cannot install '" + WizardData.BackupAgentServiceName + "' because of the following error: \n" + e.Message;
                ret = false;
            }

            // Both the success and the failure texts are added to the list, with the status code
            // equal to ret.
            this.UpdateStatusAndList(ret, statusText);
            return ret;
        }

        /// <summary>
        /// This wrapper and the ones that follow, except DeleteClusterGroup, pass their arguments
        /// unchanged to the DLL and return its result. They post no status and catch nothing, so a
        /// DLL exception reaches the caller.
        /// </summary>
        protected bool CreateClusterGroupNetworkResource(String clustergroup_name, String clustergroup_agent_resourcename,
                                                        String clustergroup_network_nodename, String clustergroup_network_resourcename,
                                                        String clustergroup_network_ip_address, String clustergroup_network_ip_address_resourcename,
                                                        String clustergroup_network_clusternetworkname, String clustergroup_network_netmask)
        {
            return create_cluster_group_network_resource(clustergroup_name, clustergroup_agent_resourcename,
                                                         clustergroup_network_nodename, clustergroup_network_resourcename,
                                                         clustergroup_network_ip_address, clustergroup_network_ip_address_resourcename,
                                                         clustergroup_network_clusternetworkname, clustergroup_network_netmask);
        }

        protected bool CreateAgentResourceInClusterGroup(String clustergroup_name, String clustergroup_agent_resourcename,
                           String servicename, String clustergroup_network_resourcename, String agent_parameters)
        {
            return create_agent_resource_in_group(clustergroup_name, clustergroup_agent_resourcename,
                                                  servicename, clustergroup_network_resourcename, agent_parameters);
        }

        protected bool StartBackupAgent(String clustergroup_agent_resourcename)
        {
            return start_backup_agent(clustergroup_agent_resourcename);
        }

        protected bool CheckRegistration(String vardir)
        {
            return check_registration(vardir);
        }

        /// <summary>
        /// The count is taken from the array length, so it always matches the nodes passed.
        /// </summary>
        protected bool DeleteAgentServiceOnNodes(String[] nodes, String backupAgentServiceName)
        {
            return delete_agent_service_on_nodes(nodes.Length, nodes, backupAgentServiceName);
        }

        protected bool DeleteClusterResource(String resourceName)
        {
            return delete_cluster_resource(resourceName);
        }

        /// <summary>
        /// Unlike the other wrappers, this one posts a progress message before the DLL call and a
        /// listed result after it. For example, a false result lists "Deleting cluster group was
        /// unsuccessful". An exception skips the second post and propagates to the caller.
        /// </summary>
        protected bool DeleteClusterGroup(String groupName)
        {
            this.UpdateStatus(true, "Deleting cluster group '" + groupName + "'...");

            bool ret = delete_cluster_group(groupName);

            String statusText = "Deleting cluster group was " + BoolToSuccessString(ret);
            this.UpdateStatusAndList(ret, statusText);
            
            return ret;
        }

        // Construct agent service parameter for plugin installation
        protected String ConstructAgentServiceParameters()
        {
            // Chooses the server name or IP for --mcsaddr. The field already ends with that
            // option, so the value is appended directly after the equals sign.
            if ( WizardData.UseServerNameNotIP )
            {
                agentParameters += WizardData.GarladexServerName;
            }
            else
            {
                agentParameters += WizardData.GarladexServerIP;
            }
            // TrimEnd drops trailing backslashes so the joined path has a single separator. For
            // example, var dir D:\vd\ gives " --logfile=\"D:\vd\avagent.log\"", with a leading
            // space.
            String mylogfileParameter = " " + logfileParameter + "\"" + WizardData.GarladexClusterVarDir.TrimEnd('\\') + "\\" + avagentLogFileName + "\"";
			// Appends the remaining options in a fixed order. For server S, domain dom, var dir
			// D:\vd, pin p.pin, agent A and port P, the full string is: --service --mcsaddr=S
			// --netbind=. --dpndomain=dom --vardir=D:\vd --logfile="D:\vd\avagent.log"
			// --pin_include=p.pin,windows.pin --hostname=A --agentlocalport=P.
			agentParameters = agentParameters + " --netbind=. --dpndomain=" + WizardData.GarladexBackupDomain + " --vardir=" + WizardData.GarladexClusterVarDir +
                              mylogfileParameter + " --pin_include=" + pinFile + ",windows.pin" +
							  " --hostname=" + WizardData.BackupAgentName + " --agentlocalport=" + WizardData.GarladexAgentLocalPortNumber;
            // Returns the string now held in the field. Install ignores this return value and
            // passes the field itself.
            return agentParameters;
        }

        // Construct plugin parameter for plugin installation
        protected String ConstructPluginParameters()
        {
            // Construct node configurations for plugin parameter
            foreach (cluster_node node in WizardData.ClusterNodes)
            {
                // Only nodes flagged to override their IP contribute. Each one appends a newline
                // and --clusternode=name(ip): starting from --federated, node n1 with selected IP
                // X gives --federated\n--clusternode=n1(X). With no flagged nodes, the field is
                // unchanged.
                if (node.overwrite_ip)
                {
                    pluginParameters = pluginParameters + "\n" + "--clusternode=" + node.name + "(" + node.selected_ip + ")";
                }
            }
            return pluginParameters;
        }

		// Get array of cluster node name by type
		protected String[] ConstructNodes(bool forInstall)
		{
		    // Collects names in an untyped list; ToArray with typeof(String) then yields the
		    // string[] the DLL calls expect. If no node matches, the result is an empty array, and
		    // the DLL receives a count of zero.
		    ArrayList resultNodes = new ArrayList();
            // Keeps Up nodes whose agent flag is the opposite of forInstall: true selects nodes
            // without an agent, and false selects nodes that have one. Nodes in any other state
            // are skipped.
            foreach (cluster_node node in WizardData.ClusterNodes)
            {
                // check if in installable states
                if ((node.state == cluster_node_state.Up) &&
                     (node.is_agent_installed == !forInstall))
                {
                    resultNodes.Add(node.name);
                }
            }

            return (String[])resultNodes.ToArray(typeof(String));
		} // ConstructNodes

        // Read cmd file and find if the flag is set
        protected bool FlagExistInCmdFile(String cmdPath, string flag)
        {
            bool ret = false;
            // A missing file counts as "flag not set" rather than an error. Read errors on an
            // existing file are not caught here.
            if ( System.IO.File.Exists(cmdPath) )
            {
              String[] readText = File.ReadAllLines(cmdPath);
              ret = FlagExistInTextline(readText, flag);
            }
            return ret;
        }

        // Search array of text lines and find if the flag is set
        protected bool FlagExistInTextline(String[] readText, string flag)
        {
            bool ret = false;
            foreach (string str in readText)
            {
                // Each line is trimmed and then compared exactly and case-sensitively. So "  --x
                // " matches flag --x, but "--x=1" and "--X" do not. The loop stops at the first
                // match, and an empty array gives false.
                string txt = str.Trim();
                if (txt.Equals(flag))
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Sets the fields on the shared static StatusData first and calls StatusUpdated last, so
        /// the new code and text are in place together when it runs. IncludeTextInList is false
        /// here.
        /// </summary>
        protected void UpdateStatus(bool statusCode, String statusText)
        {
            ClusterConfigWizard.StatusData.StatusCode = statusCode;
            ClusterConfigWizard.StatusData.StatusText = statusText;
            ClusterConfigWizard.StatusData.IncludeTextInList = false;
            ClusterConfigWizard.StatusData.StatusUpdated();
        }

        /// <summary>
        /// Same sequence as UpdateStatus, but with IncludeTextInList true. The actions use this
        /// method for final results and UpdateStatus for progress messages.
        /// </summary>
        protected void UpdateStatusAndList(bool statusCode, String statusText)
        {
            ClusterConfigWizard.StatusData.StatusCode = statusCode;
            ClusterConfigWizard.StatusData.StatusText = statusText;
            ClusterConfigWizard.StatusData.IncludeTextInList = true;
            ClusterConfigWizard.StatusData.StatusUpdated();
        }

        /// <summary>
        /// For example, true gives "successful"; DeleteClusterGroup uses this to finish its result
        /// sentence.
        /// </summary>
        protected String BoolToSuccessString(bool statusCode)
        {
            return (statusCode ? successfulText : unsuccessfulText);
        }

		#endregion HelperMethods
    }
}
