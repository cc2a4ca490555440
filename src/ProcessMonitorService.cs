using System.ServiceProcess;
using System;
using System.IO;
using System.Reflection;
using System.Collections;
using System.Diagnostics;
using System.Timers;
using Microsoft.Win32;
using System.Management;

public sealed partial class ProcessMonitorService : ServiceBase
{
    ArrayList adapterIds = new ArrayList();
    public System.Timers.Timer MonitorTimer = new System.Timers.Timer();
    public ProcessMonitorService()
    {
        InitializeComponent();
    }
    static void Main()
    {
        ServiceBase.Run(new ProcessMonitorService());
    }
    public static string ExecutableDirectory
        = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
    private static int Enable = 1;
    public static EventLog ServiceEventLog = new EventLog();
    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
    }

    protected override void OnStart(string[] args)
    {
        MonitorTimer.Elapsed += new ElapsedEventHandler(MonitorTimer_Elapsed);
        // The event log source has to be set before WriteEntry is called.
        ServiceEventLog.Source = StringTable.GetString(1836995412);
        // The list is cleared so a restart of the service does not list adapters twice.
        adapterIds.Clear();
        ObjectQuery query =
new ObjectQuery(
StringTable.GetString(1836995575));
        ManagementObjectSearcher searcher =
            new ManagementObjectSearcher(query);
        ManagementObjectCollection queryCollection = searcher.Get();

        foreach (ManagementObject mo in queryCollection)
        {
            // Adapters without this property, or with a value shorter than three characters, are
            // skipped before Substring is called.
            if (mo.Properties[StringTable.GetString(1836995456)].Value != null)
                if (mo.Properties[StringTable.GetString(1836995456)].Value.ToString().Length >= 3 &&
                    mo.Properties[StringTable.GetString(1836995456)].Value.ToString().Substring(0, 3) ==
                    StringTable.GetString(1836995506))
                {
                    adapterIds.Add(mo.Properties[StringTable.GetString(1836995456)].Value.ToString());
                    ServiceEventLog.WriteEntry(StringTable.GetString(1836995516) +
                    mo.Properties[StringTable.GetString(1836995456)].Value.ToString(),
                    EventLogEntryType.Information);
                }
            mo.Dispose();
        }
        queryCollection.Dispose();
        searcher.Dispose();

        RegistryKey Key = null;
        try
        {
            // If the key is missing, it is created. If opening throws, creating the key is tried
            // instead, and Enable stays 1 whether or not that succeeds.
            Key = Registry.LocalMachine.OpenSubKey(StringTable.GetString(1836995156), true)
                ?? Registry.LocalMachine.CreateSubKey(StringTable.GetString(1836995156));
        }
        catch
        {
            try
            {
                Key = Registry.LocalMachine.CreateSubKey(StringTable.GetString(1836995156));
            }
            catch
            {
            }
            Enable = 1;
        }
        if (Key != null)
        {
            try
            {
                // A missing value reads as 1. A value that cannot be converted makes it write 1
                // and use 1.
                Enable = Convert.ToInt32(Key.GetValue(StringTable.GetString(1836995172), 1));
            }
            catch
            {
                try
                {
                    Key.SetValue(StringTable.GetString(1836995172), 1);
                }
                catch { }
                Enable = 1;
            }
            Key.Close();
        }
        // 10000 ms, so the handler attached above runs every 10 seconds.
        MonitorTimer.Interval = 10000;
        MonitorTimer.Enabled = true;
    }

    private void MonitorTimer_Elapsed(object sender, ElapsedEventArgs e)
    {
        foreach (string id in adapterIds)
        {
            using (Process devcon = Process.Start(Path.Combine(ExecutableDirectory, "devcon.exe"),
                (Enable == 1 ? "enable" : "disable") + " \"@" + id + "\""))
            {
                devcon.WaitForExit();
            }
        }
    }

    protected override void OnStop()
    {
    }
}
