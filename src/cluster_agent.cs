/*
 * Holds the settings for a cluster backup agent as public fields. The constructor marks the agent
 * as not installed and sets every string field to the Not_Available resource text, so unset values
 * read as that text instead of null.
 */
namespace zennono
{
    public class cluster_agent
    {
        public bool isInstalled;
        public string ClusterGroup;
        public string ClusterAgentServiceResource;
        public string GarladexClusterVarDir;
        public string BackupAgentIP;
        public string BackupAgentMask;
        public string BackupAgentName;
        public string SelectedClusterNetwork;
        public string GarladexServerName;
        public string GarladexBackupDomain;
        public string GarladexServerPortNumber;
        public string GarladexAgentLocalPortNumber;
        /// <summary>
        /// Field initializers run before the constructor body, so this text is already loaded when
        /// the constructor copies it into each field.
        /// </summary>
        private string NotAvailable = Properties.Resources.Not_Available;

        public cluster_agent()
        {
            // Stays false until code elsewhere finds the agent installed. The fields below all
            // start with the same placeholder text, including the port numbers, which are held as
            // strings.
            isInstalled = false;
            ClusterGroup = NotAvailable;
            ClusterAgentServiceResource = NotAvailable;
            GarladexClusterVarDir = NotAvailable;
            BackupAgentIP = NotAvailable;
            BackupAgentMask = NotAvailable;
            BackupAgentName = NotAvailable;
            SelectedClusterNetwork = NotAvailable;
            GarladexServerName = NotAvailable;
            GarladexBackupDomain = NotAvailable;
            GarladexServerPortNumber = NotAvailable;
            GarladexAgentLocalPortNumber = NotAvailable;
        }
    }
}
