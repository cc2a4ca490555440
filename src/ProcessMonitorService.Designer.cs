public sealed partial class ProcessMonitorService
{
    private void InitializeComponent()
    {
        this.ServiceName = StringTable.GetString(1836995412);
    }
}
