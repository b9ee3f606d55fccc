/*
 * Empty marker interface for edit-mode view models; it declares no members.
 */
namespace EnvironmentalControlApplication.ViewModels.Edit.Interfaces
{
    public interface IEditModeViewModel
    {
    }
}
