// Stand-in (stubs/) for System.ServiceProcess off Windows: the status of a service on a
// cluster node, answered from the <Service Name=".." Status=".."/> children of that node's
// MSCluster_Node element in the cluster description file.
using System.Linq;
using System.Xml.Linq;
using Garladex.Stubs;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7
    }

    public class ServiceController : IDisposable
    {
        private readonly string name;
        private readonly string machineName;

        public ServiceController(string name, string machineName)
        {
            this.name = name;
            this.machineName = machineName;
        }

        public ServiceControllerStatus Status
        {
            get
            {
                XElement service = ClusterFile.Load().Elements("MSCluster_Node")
                    .Where(node => ClusterFile.Is(node.Attribute("Name"), machineName))
                    .Elements("Service")
                    .FirstOrDefault(s => ClusterFile.Is(s.Attribute("Name"), name));
                if (service == null)
                {
                    throw new InvalidOperationException("Service " + name + " was not found on computer '" + machineName + "'.");
                }
                return (ServiceControllerStatus)Enum.Parse(typeof(ServiceControllerStatus), (string)service.Attribute("Status"));
            }
        }

        public void Close()
        {
        }

        public void Dispose()
        {
            Close();
        }
    }
}
