/*
 * Plain data holders for a cluster, its nodes, network interfaces, networks and shared volumes.
 * Each class has only public fields and an empty constructor, so every field keeps its type
 * default until code elsewhere fills it: null for strings and arrays, zero for ints.
 */
using System.Management;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace zennono
{
    internal class wmi_mscluster_cluster
    {

        public string name;        


        public wmi_mscluster_cluster()
        {

        }
    }
    internal class wmi_mscluster_node
    {
        public string name;
        public int state;


        public wmi_mscluster_node()
        {

        }
    }

    internal class wmi_mscluster_networkinterface
    {
        public string adapter;
        public string adapterid;
        public string address;
        public string device_id;
        public string name;
        public string network;
        public string node;
        /// <summary>
        /// IPv4 and IPv6 addresses are kept in separate arrays, and both stay null until assigned.
        /// </summary>
        public string[] ipv4_address_array;
        public string[] ipv6_address_array;



        public wmi_mscluster_networkinterface()
        {
            
        }
    }


    internal class wmi_mscluster_network
    {
        public string name;
        public string address;
        public string address_mask;
        public wmi_mscluster_network_state state;


        public wmi_mscluster_network()
        {

        }
    }

    
    internal class wmi_mscluster_csv
    {
        public string name;
        public int backup_state;
        public string volume_name;
        public string owner_node;

        public wmi_mscluster_csv()
        {

        }
    }


}
