/*
 * Holds one remote: its name, brand, model index and device type, and its buttons grouped by pad
 * in lists keyed by PadName, where each button is identified by its id string. Buttons are looked
 * up, replaced or added by id. MapButtons then gives each button its library index for DeviceType,
 * so it should run once the device type and the buttons are in place. TypeText shows the name for
 * branded remotes and otherwise a label derived from the device type.
 */
using System.Collections.Generic;
using System.Linq;
using Tobii.HgbIRLibrary;
using VirtualRemote.Models.Enums;
using VirtualRemote.Models.Interfaces;

namespace VirtualRemote.Models
{
    public class RemoteController : IRemoteController
    {
        private string _typeText;

        public RemoteController()
        {
            TypeText = string.Empty;
            Buttons = new Dictionary<PadName, List<IRemoteButton>>();
        }

        /// <summary>
        /// Chains first to the constructor below, which sets Brand to empty, and then overwrites
        /// it; a non-empty brand makes the name the TypeText.
        /// </summary>
        public RemoteController(string name, DeviceType deviceType, string brand, int modelIndex, bool testMode)
            : this(name, deviceType, testMode)
        {
            Brand = brand;
            if (!string.IsNullOrEmpty(brand))
            {
                _typeText = name;
            }
            ModelIndex = modelIndex;
        }

        public RemoteController(string name, DeviceType deviceType, bool testMode = true)
        {
            Name = name;
            Brand = string.Empty;
            DeviceType = deviceType;
            IsInTestMode = testMode;
            Buttons = new Dictionary<PadName, List<IRemoteButton>>();
        }

        public string Brand { get; set; }

        public int ModelIndex { get; set; }

        public bool IsPreprogrammed { get { return ModelIndex != 0; } }

        public string Name { get; set; }

        public string TypeText
        {
            get
            {
                // Empty or whitespace text, as left by the default constructor, falls back to a
                // device label. When the display language is Chinese, Audio and TV get Chinese
                // labels and the other types go on to the switch.
                if (string.IsNullOrWhiteSpace(_typeText))
                {
                    var displayLanguageProvider = new DisplayLanguageProvider();
                    if (displayLanguageProvider.GetDisplayLanguage().Equals("zh"))
                    {
                        if (DeviceType == DeviceType.Audio)
                        {
                            return "音响";
                        }
                        if (DeviceType == DeviceType.TV)
                        {
                            return "电视";
                        }
                    }
                    switch (DeviceType)
                    {
                        case DeviceType.Audio:
                            return "AUDIO";
                        case DeviceType.Dvb:
                            return "DVB";
                        case DeviceType.Stb:
                            return "STB";
                        case DeviceType.TV:
                            return "TV";
                        case DeviceType.Dvd:
                            return "DVD";
                        default:
                            return string.Empty;
                    }
                }
                return _typeText;
            }
            set { _typeText = value; }
        }

        public bool IsInTestMode { get; set; }

        public DeviceType DeviceType { get; set; }

        public Dictionary<PadName, List<IRemoteButton>> Buttons { get; set; }

        public IRemoteButton GetButton(PadName padName, IButtonId id)
        {
            if (!Buttons.ContainsKey(padName))
            {
                return new RemoteButton();
            }
            // A missing pad or id gives a fresh placeholder that is not stored in Buttons, so
            // changes made to it don't reach this remote.
            return Buttons[padName].Any(b => b.ButtonId.Id == id.Id) ? Buttons[padName].First(b => b.ButtonId.Id == id.Id) : new RemoteButton();
        }

        /// <summary>
        /// The pad must already have a list, because the indexer is read directly. A button with
        /// the same id is replaced at the same position; otherwise the new button is appended.
        /// </summary>
        public void SetButton(PadName padName, IRemoteButton button)
        {
            if (!Buttons[padName].Any(b => b.ButtonId.Id == button.ButtonId.Id))
            {
                AddButton(padName, button);
                return;
            }
            var rb = Buttons[padName].First(b => b.ButtonId.Id == button.ButtonId.Id);
            var index = Buttons[padName].IndexOf(rb);
            Buttons[padName][index] = button;
        }

        public void AddButtons(PadName padName, List<IRemoteButton> buttons)
        {
            // An existing pad keeps its list; the new buttons are not merged into it.
            if (Buttons.ContainsKey(padName))
            {
                return;
            }
            Buttons.Add(padName, buttons);
        }

        public void AddButton(PadName padName, IRemoteButton button)
        {
            // A button whose id is already in the pad is ignored, so each id appears at most once
            // per pad.
            if (!Buttons[padName].Any(b => b.ButtonId.Id == button.ButtonId.Id))
            {
                Buttons[padName].Add(button);
            }
        }

        public void MapButtons()
        {
            foreach (var buttonListItem in Buttons)
            {
                // Uses this remote's current DeviceType, so changing the type later needs another
                // call.
                buttonListItem.Value.ForEach(b => b.SetIndex(DeviceType));
            }
        }
    }
}
