// Stand-in for WMI (System.Management), a Windows host service that Mono does not implement:
// only what ProcessMonitorService.OnStart calls. This machine holds no WMI classes, so a query
// finds no objects.
using System.Collections;
using System.Collections.Generic;

namespace System.Management
{
    public class ObjectQuery
    {
        public ObjectQuery(string queryString)
        {
        }
    }

    public class ManagementObjectSearcher
    {
        public ManagementObjectSearcher(ObjectQuery query)
        {
        }

        public ManagementObjectCollection Get()
        {
            return new ManagementObjectCollection();
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> objects = new List<ManagementObject>();

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    public class ManagementObject
    {
        public Dictionary<string, PropertyData> Properties { get; } = new Dictionary<string, PropertyData>();
    }

    public class PropertyData
    {
        public object Value { get; }
    }
}
