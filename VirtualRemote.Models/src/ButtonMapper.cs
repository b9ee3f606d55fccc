/*
 * Turns a button's id string into a numeric command index for a device type by parsing the id,
 * ignoring case, as a member name of that type's command enum. An index of 0 means the name didn't
 * match.
 */
using Tobii.HgbIRLibrary;
using Tobii.HgbIRLibrary.RemoteCommands;
using VirtualRemote.Models.Interfaces;

namespace VirtualRemote.Models
{
    public class ButtonMapper : IButtonMapper
    {
        public int GetIndex(DeviceType deviceType, IButtonId buttonId)
        {
            var buttonIndex = 0;
            // The pad's Enter button is the KeyEnter command of the libraries.
            var id = buttonId.Id.Equals("Enter") ? "KeyEnter" : buttonId.Id;
            // Device types without a case here, such as Dvb or Stb, keep the starting index of 0.
            switch (deviceType)
            {
                case DeviceType.TV:
                    RemoteCommandsCtv ctv;
                    // On a failed parse TryParse leaves ctv at its default, so an unmatched name
                    // such as "Generic3" casts to 0; the Audio and Dvd cases behave the same way.
                    RemoteCommandsCtv.TryParse(id, true, out ctv);
                    buttonIndex = (int)ctv;
                    break;
                case DeviceType.Audio:
                    RemoteCommandsAux aux;
                    RemoteCommandsAux.TryParse(id, true, out aux);
                    buttonIndex = (int)aux;
                    break;
                case DeviceType.Dvd:
                    RemoteCommandsDvd dvd;
                    RemoteCommandsDvd.TryParse(id, true, out dvd);
                    buttonIndex = (int)dvd;
                    break;
            }
            return buttonIndex;
        }
    }
}
