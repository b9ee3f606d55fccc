/*
 * Wraps a PadButton as its member-name string, which is the form the other models compare, derive
 * labels from and parse.
 */
using VirtualRemote.Models.Enums;
using VirtualRemote.Models.Interfaces;

namespace VirtualRemote.Models
{
    public class ButtonId : IButtonId
    {
        public string Id { get; set; }

        public ButtonId(PadButton id)
        {
            Id = id.ToString();
        }
    }
}
