/*
 * Maps a button id to a command index for a device type.
 */
using Tobii.HgbIRLibrary;

namespace VirtualRemote.Models.Interfaces
{
    public interface IButtonMapper
    {
        int GetIndex(DeviceType deviceType, IButtonId buttonId);
    }
}
