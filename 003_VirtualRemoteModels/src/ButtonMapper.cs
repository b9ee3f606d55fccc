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
            switch (deviceType)
            {
                case DeviceType.TV:
                    RemoteCommandsCtv ctv;
                    RemoteCommandsCtv.TryParse(buttonId.Id, true, out ctv);
                    buttonIndex = (int)ctv;
                    break;
                case DeviceType.Audio:
                    RemoteCommandsAux aux;
                    RemoteCommandsAux.TryParse(buttonId.Id, true, out aux);
                    buttonIndex = (int)aux;
                    break;
                case DeviceType.Dvd:
                    RemoteCommandsDvd dvd;
                    RemoteCommandsDvd.TryParse(buttonId.Id, true, out dvd);
                    buttonIndex = (int)dvd;
                    break;
            }
            return buttonIndex;
        }
    }
}
