// Stand-in for WMI (System.Management), a Windows host service that Mono does not implement:
// only what ProcessMonitorService.OnStart calls. This machine holds no WMI classes, so a query
// finds no objects unless a test adds them. It holds no handles, so Dispose has nothing to release.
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

    public class ManagementObjectSearcher : IDisposable
    {
        public ManagementObjectSearcher(ObjectQuery query)
        {
        }

        public ManagementObjectCollection Get()
        {
            return new ManagementObjectCollection();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        public static readonly List<ManagementObject> Objects = new List<ManagementObject>();

        public IEnumerator GetEnumerator()
        {
            return Objects.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObject : IDisposable
    {
        public Dictionary<string, PropertyData> Properties { get; } = new Dictionary<string, PropertyData>();

        public void Dispose()
        {
        }
    }

    public class PropertyData
    {
        public object Value { get; set; }
    }
}
