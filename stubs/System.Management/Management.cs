// Stand-in (stubs/) for System.Management off Windows: WMI root\mscluster answered from the
// cluster description file. Each element of the file is an object of the class that names it;
// its attributes are its properties, a child element holding <Value> elements is a string
// array and any other child element a nested object (PrivateProperties). Object A is associated
// with object B when A has an attribute named after B's class (less "MSCluster_") that holds
// B's Name, or B one that holds A's.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Garladex.Stubs;

namespace System.Management
{
    public class ManagementScope
    {
        // Only root\mscluster is asked for, and the cluster file answers it.
        public ManagementScope(string path)
        {
        }

        internal XElement Cluster { get; private set; }

        public bool IsConnected
        {
            get { return Cluster != null; }
        }

        public void Connect()
        {
            Cluster = ClusterFile.Load();
        }
    }

    public class ObjectQuery
    {
        public ObjectQuery(string queryString)
        {
            QueryString = queryString;
        }

        public string QueryString { get; private set; }
    }

    public class ManagementObjectSearcher
    {
        private static readonly Regex Select = new Regex(
            @"^\s*select\s+\*\s+from\s+(?<class>\w+)(\s+where\s+(?<prop>\w+)\s*=\s*'(?<value>[^']*)')?\s*$",
            RegexOptions.IgnoreCase);
        private static readonly Regex Associators = new Regex(
            @"^\s*associators\s+of\s+\{(?<class>\w+)\.Name=(?<q>['""])(?<name>.*?)\k<q>\}\s+where\s+((ResultClass\s*=\s*(?<result>\w+))|(Role\s*=\s*(?<role>\w+)))\s*$",
            RegexOptions.IgnoreCase);

        private readonly ManagementScope scope;
        private readonly ObjectQuery query;

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            this.scope = scope;
            this.query = query;
        }

        public ManagementObjectCollection Get()
        {
            // Unlike System.Management, which connects an unconnected scope by itself, this stub
            // needs Connect called first; otherwise cluster is null and Get throws.
            XElement cluster = scope.Cluster;
            Match match = Select.Match(query.QueryString);
            if (match.Success)
            {
                IEnumerable<XElement> found = OfClass(cluster, match.Groups["class"].Value);
                if (match.Groups["prop"].Success)
                {
                    found = found.Where(e => ClusterFile.Is(e.Attribute(match.Groups["prop"].Value), match.Groups["value"].Value));
                }
                return new ManagementObjectCollection(found);
            }

            match = Associators.Match(query.QueryString);
            if (!match.Success)
            {
                // System.Management reports a query it cannot parse as a ManagementException; this
                // stub throws ArgumentException here, from Get itself.
                throw new ArgumentException("Invalid query: " + query.QueryString);
            }
            XElement source = OfClass(cluster, match.Groups["class"].Value)
                .FirstOrDefault(e => ClusterFile.Is(e.Attribute("Name"), match.Groups["name"].Value));
            if (source == null)
            {
                throw new InvalidOperationException("Not found: " + match.Groups["class"].Value + " " + match.Groups["name"].Value);
            }
            // The parts of a group component point at it; otherwise either side may point.
            bool partsOnly = match.Groups["role"].Value.Equals("GroupComponent", StringComparison.OrdinalIgnoreCase);
            IEnumerable<XElement> associated = cluster.Elements().Where(e => e != source &&
                (PointsAt(e, source) || (!partsOnly && PointsAt(source, e))));
            if (match.Groups["result"].Success)
            {
                associated = associated.Where(e => e.Name.LocalName.Equals(match.Groups["result"].Value, StringComparison.OrdinalIgnoreCase));
            }
            return new ManagementObjectCollection(associated);
        }

        private static IEnumerable<XElement> OfClass(XElement cluster, string className)
        {
            return cluster.Elements().Where(e => e.Name.LocalName.Equals(className, StringComparison.OrdinalIgnoreCase));
        }

        private static bool PointsAt(XElement from, XElement to)
        {
            string role = Regex.Replace(to.Name.LocalName, "^MSCluster_", string.Empty);
            return ClusterFile.Is(from.Attribute(role), (string)to.Attribute("Name"));
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(IEnumerable<XElement> elements)
        {
            objects = elements.Select(e => new ManagementObject(e)).ToList();
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    public class ManagementBaseObject
    {
        private readonly XElement element;

        internal ManagementBaseObject(XElement element)
        {
            this.element = element;
        }

        /// <summary>
        /// Unlike System.Management, where an unknown property throws a ManagementException and
        /// values keep their WMI types, this stub gives null for a missing property and a string
        /// for every attribute value.
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                XAttribute attribute = element.Attribute(propertyName);
                if (attribute != null)
                {
                    return attribute.Value;
                }
                XElement child = element.Element(propertyName);
                if (child == null)
                {
                    return null;
                }
                if (child.Elements("Value").Any())
                {
                    return child.Elements("Value").Select(v => v.Value).ToArray();
                }
                return new ManagementBaseObject(child);
            }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        internal ManagementObject(XElement element)
            : base(element)
        {
        }
    }
}
