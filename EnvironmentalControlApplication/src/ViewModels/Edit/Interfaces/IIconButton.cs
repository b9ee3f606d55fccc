using VirtualRemote.Models.Interfaces;

namespace EnvironmentalControlApplication.ViewModels.Edit.Interfaces
{
    /// <summary>
    /// A button of the icon library, which can be the chosen one.
    /// </summary>
    public interface IIconButton : IRemoteButton
    {
        bool IsChosen { get; set; }
    }
}
