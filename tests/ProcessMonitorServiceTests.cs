using System;
using System.IO;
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
        var service = Start();
        Assert.True(service.MonitorTimer.Enabled);
        Assert.Equal(10000, service.MonitorTimer.Interval);
        service.MonitorTimer.Stop();
    }

    [Fact]
    public void StartReadsEnableFromTheRegistry()
    {
        Enable.SetValue(null, 1);
        Assert.Equal(1, StartAndReadEnable());

        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(KeyName))
        {
            Assert.Equal(0, StartAndReadEnable());

            Enable.SetValue(null, 1);
            key.SetValue(ValueName, 0);
            Assert.Equal(0, StartAndReadEnable());

            key.SetValue(ValueName, "abc");
            Assert.Equal(1, StartAndReadEnable());
        }
        using (RegistryKey key = Registry.LocalMachine.OpenSubKey(KeyName))
        {
            Assert.Equal(1, key.GetValue(ValueName));
        }
    }
}
