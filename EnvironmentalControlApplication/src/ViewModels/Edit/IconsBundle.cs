/*
 * Builds the icon library: each named icon gets its vector geometry from a XAML resource
 * dictionary and a label from the localization manager. Every call returns new button objects in a
 * fixed order, the 37 named icons followed by five empty entries, all sharing one ButtonId.
 * IconLibraryViewModel pages this list 21 entries at a time and matches saved buttons against it
 * by IconName.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using VirtualRemote.Models;
using VirtualRemote.Models.Enums;
using EnvironmentalControlApplication.ViewModels.Edit.Interfaces;
using TobiiDynavox.SharedComponents.Localization;

namespace EnvironmentalControlApplication.ViewModels.Edit
{
    public class IconsBundle
    {
        /// <summary>
        /// Supplies the translated labels.
        /// </summary>
        private readonly LocalizedResourceManager _localizedResourceManager;

        public IconsBundle(LocalizedResourceManager localizedResourceManager)
        {
            _localizedResourceManager = localizedResourceManager;
        }

        public List<IIconButton> GetLibraryIcons()
        {
            // Sets the assembly that relative resource URIs resolve against, which must happen
            // before the dictionary below is loaded.
            Application.ResourceAssembly = Assembly.Load("EnvironmentalControlApplication");
            // The dictionary loads when Source is set; every key listed below is looked up in it.
            var dictionary = new ResourceDictionary { Source = new Uri(@"\Views\Resources\Icons.xaml", UriKind.Relative) };

            var iconButtons = new List<IIconButton>();

            // Item1 is the resource key, which is also stored as IconName; Item2 is the translated
            // label. The list order is the display order, and because saved buttons are matched
            // back by IconName, renaming a key stops previously saved buttons from being
            // preselected.
            var buttonsList = new List<Tuple<string, string>>();
            buttonsList.Add(new Tuple<string, string>("AddDeviceIcon", _localizedResourceManager.GetTranslation("Icon.Plus")));
            buttonsList.Add(new Tuple<string, string>("ArrowUpRemoteIcon", _localizedResourceManager.GetTranslation("Icon.Up")));
            buttonsList.Add(new Tuple<string, string>("ArrowDownRemoteIcon", _localizedResourceManager.GetTranslation("Icon.Down")));
            buttonsList.Add(new Tuple<string, string>("ArrowLeftRemoteIcon", _localizedResourceManager.GetTranslation("Icon.Left")));
            buttonsList.Add(new Tuple<string, string>("ArrowRightRemoteIcon", _localizedResourceManager.GetTranslation("Icon.Right")));
            buttonsList.Add(new Tuple<string, string>("PowerIcon", _localizedResourceManager.GetTranslation("Icon.Power")));
            buttonsList.Add(new Tuple<string, string>("SourceIcon", _localizedResourceManager.GetTranslation("Icon.Source")));
            buttonsList.Add(new Tuple<string, string>("InfoIcon", _localizedResourceManager.GetTranslation("Icon.Info")));
            buttonsList.Add(new Tuple<string, string>("SleepIcon", _localizedResourceManager.GetTranslation("Icon.Sleep")));
            buttonsList.Add(new Tuple<string, string>("CloseIcon", _localizedResourceManager.GetTranslation("Icon.Close")));
            buttonsList.Add(new Tuple<string, string>("ClearIcon", _localizedResourceManager.GetTranslation("Icon.Clear")));
            buttonsList.Add(new Tuple<string, string>("EnterIcon", _localizedResourceManager.GetTranslation("Icon.Enter")));
            buttonsList.Add(new Tuple<string, string>("EjectIcon", _localizedResourceManager.GetTranslation("Icon.Eject")));
            buttonsList.Add(new Tuple<string, string>("PlayIcon", _localizedResourceManager.GetTranslation("Icon.Play")));
            buttonsList.Add(new Tuple<string, string>("PauseIcon", _localizedResourceManager.GetTranslation("Icon.Pause")));
            buttonsList.Add(new Tuple<string, string>("StopIcon", _localizedResourceManager.GetTranslation("Icon.Stop")));
            buttonsList.Add(new Tuple<string, string>("RecordIcon", _localizedResourceManager.GetTranslation("Icon.Record")));
            buttonsList.Add(new Tuple<string, string>("SkipForwardIcon", _localizedResourceManager.GetTranslation("Icon.SkipForward")));
            buttonsList.Add(new Tuple<string, string>("SkipBackIcon", _localizedResourceManager.GetTranslation("Icon.SkipBack")));
            buttonsList.Add(new Tuple<string, string>("RewindIcon", _localizedResourceManager.GetTranslation("Icon.Rewind")));
            buttonsList.Add(new Tuple<string, string>("ForwardIcon", _localizedResourceManager.GetTranslation("Icon.Forward")));
            buttonsList.Add(new Tuple<string, string>("BoxOfficeIcon", _localizedResourceManager.GetTranslation("Icon.Movie")));
            buttonsList.Add(new Tuple<string, string>("GuideIcon", _localizedResourceManager.GetTranslation("Icon.Guide")));
            buttonsList.Add(new Tuple<string, string>("HomeIcon", _localizedResourceManager.GetTranslation("Icon.Home")));
            buttonsList.Add(new Tuple<string, string>("MenuIcon", _localizedResourceManager.GetTranslation("Icon.Menu")));
            buttonsList.Add(new Tuple<string, string>("ReturnIcon", _localizedResourceManager.GetTranslation("Icon.Return")));
            buttonsList.Add(new Tuple<string, string>("DVDIcon", _localizedResourceManager.GetTranslation("Icon.DVD")));
            buttonsList.Add(new Tuple<string, string>("TVIcon", _localizedResourceManager.GetTranslation("Icon.TV")));
            buttonsList.Add(new Tuple<string, string>("CDIcon", _localizedResourceManager.GetTranslation("Icon.CD")));
            buttonsList.Add(new Tuple<string, string>("MusicIcon", _localizedResourceManager.GetTranslation("Icon.Music")));
            buttonsList.Add(new Tuple<string, string>("SubsIcon", _localizedResourceManager.GetTranslation("Icon.Subtitles")));
            buttonsList.Add(new Tuple<string, string>("HelpIcon", _localizedResourceManager.GetTranslation("Icon.Help")));
            buttonsList.Add(new Tuple<string, string>("ShuffleIcon", _localizedResourceManager.GetTranslation("Icon.Shuffle")));
            buttonsList.Add(new Tuple<string, string>("RepeatIcon", _localizedResourceManager.GetTranslation("Icon.Repeat")));
            buttonsList.Add(new Tuple<string, string>("MuteIcon", _localizedResourceManager.GetTranslation("Icon.Mute")));
            buttonsList.Add(new Tuple<string, string>("VolumeUpIcon", _localizedResourceManager.GetTranslation("Icon.VolumeUp")));
            buttonsList.Add(new Tuple<string, string>("VolumeDownIcon", _localizedResourceManager.GetTranslation("Icon.VolumeDown")));

            // One ButtonId is shared by every entry, both named and empty.
            var iconButtonId = new ButtonId(PadButton.IconButton);

            foreach (var buttonListing in buttonsList)
            {
                // Only the third constructor argument differs from the empty entries created
                // below.
                var button = new IconButton(iconButtonId, ButtonType.SelfLearned, true, ButtonState.Unprogrammed);
                button.IconName = buttonListing.Item1;
                // The ResourceDictionary indexer returns null for a missing key, which leaves the
                // geometry null; a resource that is not a Geometry throws InvalidCastException
                // here.
                button.IconGeometry = (Geometry)dictionary[buttonListing.Item1];
                // Label shown for the icon in the library.
                button.Label = buttonListing.Item2;

                iconButtons.Add(button);
            }

            // Padding entry with no IconName or geometry and an empty label.
            var emptyButton = new IconButton(iconButtonId, ButtonType.SelfLearned, false, ButtonState.Unprogrammed);
            emptyButton.Label = string.Empty;
            // The same instance is added five times, so the five slots share state. This pads 37
            // entries to 42, which is two full pages of 21.
            iconButtons.Add(emptyButton);
            iconButtons.Add(emptyButton);
            iconButtons.Add(emptyButton);
            iconButtons.Add(emptyButton);
            iconButtons.Add(emptyButton);

            return iconButtons;
        }
    }
}
