/*
 * Contract for one remote: its identity and device type, plus buttons grouped per pad, with each
 * pad holding a list matched by button id. MapButtons resolves the library index of every button
 * for the remote's device type.
 */
using System.Collections.Generic;
using Tobii.HgbIRLibrary;
using VirtualRemote.Models.Enums;

namespace VirtualRemote.Models.Interfaces
{
    public interface IRemoteController
    {
        string Name { get; set; }
        int ModelIndex { get; set; }
        string Brand { get; set; }
        string TypeText { get; set; }
        bool IsInTestMode { get; set; }
        bool IsPreprogrammed { get; }
        DeviceType DeviceType { get; set; }
        Dictionary<PadName, List<IRemoteButton>> Buttons { get; set; }

        IRemoteButton GetButton(PadName padName, IButtonId id);
        void SetButton(PadName padName, IRemoteButton button);
        void AddButtons(PadName padName, List<IRemoteButton> buttons);
        void AddButton(PadName padName, IRemoteButton button);
        void MapButtons();
    }
}
