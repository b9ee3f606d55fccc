/*
 * Declares no members, so implementing it requires no code at all.
 */
namespace EnvironmentalControlApplication.ViewModels.Interfaces
{
    public interface IBrandSearchViewModel
    {
    }
}
