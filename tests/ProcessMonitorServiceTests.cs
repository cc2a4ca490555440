using System;
using System.IO;
using System.Management;
using System.Reflection;
using Microsoft.Win32;
using Xunit;

public class ProcessMonitorServiceTests
{
    static readonly string KeyName = StringTable.GetString(1836995156);
    static readonly string ValueName = StringTable.GetString(1836995172);
    static readonly FieldInfo Enable =
        typeof(ProcessMonitorService).GetField("Enable", BindingFlags.NonPublic | BindingFlags.Static);

    static ProcessMonitorServiceTests()
    {
        string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", dir);
    }

    // OnStart is protected: it is called as the service host calls it.
    static ProcessMonitorService Start()
    {
        var service = new ProcessMonitorService();
        typeof(ProcessMonitorService).GetMethod("OnStart", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(service, new object[] { new string[0] });
        return service;
    }

    static object StartAndReadEnable()
    {
        Start().MonitorTimer.Stop();
        return Enable.GetValue(null);
    }

    [Fact]
    public void StartRunsTheTimerEveryTenSeconds()
    {
        // An adapter whose value is shorter than three characters is skipped, not a failed start.
        var adapter = new ManagementObject();
        adapter.Properties[StringTable.GetString(1836995456)] = new PropertyData { Value = "ab" };
        ManagementObjectCollection.Objects.Add(adapter);
        ProcessMonitorService service;
        try
        {
            service = Start();
        }
        finally
        {
            ManagementObjectCollection.Objects.Clear();
        }
        Assert.True(service.MonitorTimer.Enabled);
        Assert.Equal(10000, service.MonitorTimer.Interval);
        service.MonitorTimer.Stop();
    }

    [Fact]
    public void StartReadsEnableFromTheRegistry()
    {
        // The start creates the missing key, and its missing value reads as 1.
        Enable.SetValue(null, 0);
        Assert.Equal(1, StartAndReadEnable());

        using (RegistryKey key = Registry.LocalMachine.OpenSubKey(KeyName))
        {
            Assert.NotNull(key);
        }

        // The start closes its key, which under Mono closes every open handle to it, so each
        // write here opens the key anew.
        string fullKeyName = Registry.LocalMachine.Name + "\\" + KeyName;
        Registry.SetValue(fullKeyName, ValueName, 0);
        Assert.Equal(0, StartAndReadEnable());

        Registry.SetValue(fullKeyName, ValueName, "abc");
        Assert.Equal(1, StartAndReadEnable());
        Assert.Equal(1, Registry.GetValue(fullKeyName, ValueName, null));
    }
}
