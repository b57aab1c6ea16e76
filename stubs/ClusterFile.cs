// Stand-in (stubs/): the cluster description file that the System.Management and
// System.ServiceProcess stand-ins answer from, in place of a Windows failover cluster.
// GARLADEX_CLUSTER names the file; unset, it is cluster.xml beside this assembly.
using System;
using System.IO;
using System.Xml.Linq;

namespace Garladex.Stubs
{
    internal static class ClusterFile
    {
        public const string Setting = "GARLADEX_CLUSTER";

        public static XElement Load()
        {
            string path = Environment.GetEnvironmentVariable(Setting);
            if (string.IsNullOrEmpty(path))
            {
                path = Path.Combine(Path.GetDirectoryName(typeof(ClusterFile).Assembly.Location), "cluster.xml");
            }
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("No cluster answers here: the cluster description file " + path + " does not exist.", path);
            }
            return XDocument.Load(path).Root;
        }

        public static bool Is(XAttribute attribute, string value)
        {
            return attribute != null && string.Equals(attribute.Value, value, StringComparison.OrdinalIgnoreCase);
        }
    }
}
