// Stand-in for Windows' WMI (System.Management), which Mono can't query: only the members that
// SerialProtFindHelper calls. "select * from CLASS" answers the instances of CLASS in the device
// table named by the environment variable WMI_DATA, one a line: CLASS|Property=Value|Property=Value.
// A table that can't be read makes Get() throw, as WMI does when it fails.
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string className;

        public ManagementObjectSearcher(string queryString)
        {
            className = queryString.Substring(queryString.LastIndexOf(' ') + 1);
        }

        public ManagementObjectCollection Get()
        {
            ManagementObjectCollection found = new ManagementObjectCollection();
            foreach (string line in File.ReadAllLines(Environment.GetEnvironmentVariable("WMI_DATA")))
            {
                string[] fields = line.Split('|');
                if (fields[0] != className)
                    continue;
                ManagementObject mo = new ManagementObject();
                for (int i = 1; i < fields.Length; i++)
                {
                    string[] pair = fields[i].Split(new[] { '=' }, 2);
                    mo.Properties.values[pair[0]] = pair.Length > 1 ? pair[1] : null;
                }
                found.Add(mo);
            }
            return found;
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : List<ManagementObject>
    {
    }

    public class ManagementObject
    {
        public PropertyDataCollection Properties { get; } = new PropertyDataCollection();
    }

    public class PropertyDataCollection
    {
        internal readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public PropertyData this[string propertyName]
        {
            get
            {
                values.TryGetValue(propertyName, out object value);
                return new PropertyData { Value = value };
            }
        }
    }

    public class PropertyData
    {
        public object Value { get; internal set; }
    }
}
