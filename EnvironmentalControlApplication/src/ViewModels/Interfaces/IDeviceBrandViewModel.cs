namespace EnvironmentalControlApplication.ViewModels.Interfaces
{
    /// <summary>
    /// Declares no members, so implementing it requires no code at all.
    /// </summary>
    public interface IDeviceBrandViewModel
    {
    }
}
