using System.ServiceProcess;
using System.Collections;

internal sealed class ServiceLifecycleInstaller :
    ServiceInstaller
{
    public ServiceLifecycleInstaller()
        : base()
    {

    }
    /// <summary>
    /// Starts the service once the install is committed. Failures are swallowed so they do not undo
    /// the install.
    /// </summary>
    protected override void OnCommitted(IDictionary savedState)
    {
        try
        {
            ServiceController sc =
                new ServiceController(StringTable.GetString(1836995412));
            sc.Start();
        }
        catch { }
    }
    /// <summary>
    /// Stops the service before removal. Errors, such as the service already being stopped, are
    /// ignored so the uninstall goes on.
    /// </summary>
    protected override void OnBeforeUninstall(IDictionary savedState)
    {
        try
        {
            ServiceController sc = new
                ServiceController(StringTable.GetString(1836995412));
            sc.Stop();
        }
        catch { }
    }
}
