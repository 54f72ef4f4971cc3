namespace WnMModule.Services
{
    /// <summary>The module's data service as the view models receive it; they call no member of it.</summary>
    public interface IDataService
    {
    }
}
