/*
 * Short notification: a settable Header and Text pair for the view to show.
 */
namespace EnvironmentalControlApplication.ViewModels.Interfaces
{
    public interface IToastMessageViewModel
    {
        string Header { get; set; }

        string Text { get; set; }
    }
}
