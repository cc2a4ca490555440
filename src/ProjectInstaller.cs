using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

[RunInstaller(true)]
public sealed class ProjectInstaller : System.Configuration.Install.Installer
{
    private ServiceProcessInstaller serviceProcessInstaller;
    private ServiceLifecycleInstaller svService;
    private ServiceController cLanSwitch;
    public ProjectInstaller()
    {
        serviceProcessInstaller = new ServiceProcessInstaller();
        svService = new ServiceLifecycleInstaller();
        // The service runs under the local system account.
        serviceProcessInstaller.Account = ServiceAccount.LocalSystem;
        svService.ServiceName = StringTable.GetString(1836995412);
        svService.Description = StringTable.GetString(1836995397);
        svService.StartType = ServiceStartMode.Automatic;
        cLanSwitch = new ServiceController(svService.ServiceName);
        // Both installers are needed: one sets the account, the other sets the name, description
        // and start type.
        this.Installers.AddRange(new Installer[]
            {serviceProcessInstaller,svService});

    }
}
