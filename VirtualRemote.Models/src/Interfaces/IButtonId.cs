/*
 * String identity of a button, compared by value between buttons.
 */
namespace VirtualRemote.Models.Interfaces
{
    public interface IButtonId
    {
        string Id { get; set; }
    }
}
