using System.ServiceProcess;
using Xunit;

public class ProjectInstallerTests
{
    [Fact]
    public void InstallerRegistersTheServiceUnderItsOwnName()
    {
        var installer = new ProjectInstaller();
        Assert.Equal(2, installer.Installers.Count);
        // Installers are checked by position, with the account first and the service second.
        var process = Assert.IsType<ServiceProcessInstaller>(installer.Installers[0]);
        Assert.Equal(ServiceAccount.LocalSystem, process.Account);
        var service = Assert.IsType<ServiceLifecycleInstaller>(installer.Installers[1]);
        // Compares against a fresh service instance, so the installed name follows whatever
        // InitializeComponent sets.
        Assert.Equal(new ProcessMonitorService().ServiceName, service.ServiceName);
        Assert.Equal(ServiceStartMode.Automatic, service.StartType);
        Assert.False(string.IsNullOrEmpty(service.Description));
    }
}
