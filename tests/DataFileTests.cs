/*
 * Checks how remotes and settings are kept on disk. Remotes saved through one Program's serializer
 * are loaded into a second Program's empty collection, and broken or newer data files must raise
 * their own exceptions. AppSettings values must survive a save and reload, and the free-space
 * threshold decides when the disk counts as full. Every Program shares the one application-data
 * folder that Program.Start sets up, so a file written by one instance is the file another reads.
 * AppSettings is static and shared by all tests, so the tests put back any value they change.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using EnvironmentalControlApplication.Exceptions;
using EnvironmentalControlApplication.Utilities;
using Tobii.HgbIRLibrary;
using VirtualRemote.Models;
using VirtualRemote.Models.Enums;
using VirtualRemote.Models.Interfaces;
using Xunit;

namespace EnvironmentalControlApplication.Tests
{
    public class DataFileTests
    {
        [Fact]
        public async Task SavedRemotesLoadBackIntoAnEmptyCollection()
        {
            var saving = new Program();
            var remotes = saving.Get<IRemoteControllerCollection>();
            // MapButtons fills the library fields of the SAMSUNG remote (model index 3), so the
            // round trip also covers the index and type that mapping gives a library button.
            var tv = new RemoteController("SAMSUNG", DeviceType.TV, "SAMSUNG", 3, false);
            tv.AddButtons(PadName.Direction, new List<IRemoteButton> { new RemoteButton(new ButtonId(PadButton.Power)), new RemoteButton(new ButtonId(PadButton.DirectionGhost0)) });
            tv.MapButtons();
            var dvd = new RemoteController("My DVD", DeviceType.Dvd);
            // The Play button sets every stored button field to a value other than its default, so
            // a field the file drops or misreads would make the two descriptions differ.
            dvd.AddButtons(PadName.PlayPause, new List<IRemoteButton>
            {
                new RemoteButton(new ButtonId(PadButton.Play)) { Signal = "0000 006D 0022", IsProgrammed = ButtonState.Programmed, SignalLength = SignalLength.Long, IconName = "PlayIcon", HasIcon = true, SignalRemoved = true }
            });
            dvd.AddButtons(PadName.Direction, new List<IRemoteButton> { new RemoteButton(new ButtonId(PadButton.Up)) });
            remotes.Add(tv);
            remotes.Add(dvd);

            // Save is awaited so the file is complete before the second Program reads it.
            await saving.Get<IRemoteSerializer>().Save();
            var loading = new Program();
            loading.Get<IRemoteSerializer>().Load();

            // Describe yields one string per remote in collection order, so the loaded remotes
            // must keep the saved order as well as every field.
            Assert.Equal(Describe(remotes), Describe(loading.Get<IRemoteControllerCollection>()));
            Assert.Equal(2, loading.Get<IRemoteControllerCollection>().Count);
        }

        [Fact]
        public void UnreadableAndNewerFilesRaiseTheirExceptions()
        {
            var program = new Program();
            // The path comes from the serializer, so the test writes exactly the file that Load
            // reads; the folder is created because a fresh temporary folder may not have it yet.
            var path = program.Get<IRemoteSerializer>().DataFilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(path));

            // Truncated XML is one kind of corrupt file.
            File.WriteAllText(path, "<Remotes Version=\"1.0\"><Remote");
            Assert.Throws<CorruptedDataFileException>(() => program.Get<IRemoteSerializer>().Load());

            // Well-formed XML with a DeviceType value that is not in the enum must also count as
            // corrupt, not only broken syntax.
            File.WriteAllText(path, "<Remotes Version=\"1.0\"><Remote Name=\"A\" DeviceType=\"Toaster\" /></Remotes>");
            Assert.Throws<CorruptedDataFileException>(() => program.Get<IRemoteSerializer>().Load());

            // A Version above the one the program writes means the file came from newer software,
            // which has its own exception.
            File.WriteAllText(path, "<Remotes Version=\"99.0\" />");
            Assert.Throws<OldSoftwareVersionException>(() => program.Get<IRemoteSerializer>().Load());
            // None of the three failed loads may leave a partly read remote in the collection.
            Assert.Equal(0, program.Get<IRemoteControllerCollection>().Count);
        }

        [Fact]
        public void SettingsRoundTripThroughSaveAndReload()
        {
            var program = new Program();
            Directory.CreateDirectory(Path.GetDirectoryName(program.Get<IRemoteSerializer>().DataFilePath));
            // The data file name is checked before and after the reload, so reloading the settings
            // must not change it.
            Assert.Equal("VirtualRemoteData.xml", AppSettings.AppDataFileName);
            AppSettings.ConnectionPort = 7;
            AppSettings.NotificationsDisabled = true;
            AppSettings.Save();

            AppSettings.ConnectionPort = 1;
            AppSettings.NotificationsDisabled = false;
            // Load is private and static, so reflection calls it; it must bring back 7 and true in
            // place of the 1 and false set just before.
            typeof(AppSettings).GetMethod("Load", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

            Assert.Equal(7, AppSettings.ConnectionPort);
            Assert.True(AppSettings.NotificationsDisabled);
            Assert.Equal("VirtualRemoteData.xml", AppSettings.AppDataFileName);
            // The saved settings outlive this test, so notifications are switched back on and
            // saved again for the tests that follow.
            AppSettings.NotificationsDisabled = false;
            AppSettings.Save();
        }

        [Fact]
        public void DiskCountsAsFullBelowTheFreeSpaceSetting()
        {
            // The threshold is a string setting kept in a static, so it is restored in the finally
            // block even when an assertion fails.
            var threshold = AppSettings.FreeSpaceChecker;
            try
            {
                // A threshold of long.MaxValue is more free space than any disk has, so the disk
                // must count as full; with "0" it never does.
                AppSettings.FreeSpaceChecker = long.MaxValue.ToString();
                Assert.True(DiskFullChecker.IsDiskFull());
                AppSettings.FreeSpaceChecker = "0";
                Assert.False(DiskFullChecker.IsDiskFull());
            }
            finally
            {
                AppSettings.FreeSpaceChecker = threshold;
            }
        }

        /// <summary>
        /// Flattens each remote to one string: remote fields joined by "|", pads by ";", each pad
        /// written as "key:buttons", buttons joined by "," and each button's fields by "/"; two
        /// collections match only if every field and the order agree.
        /// </summary>
        private static List<string> Describe(IRemoteControllerCollection remotes)
        {
            return remotes.Controllers.Select(r => string.Join("|", r.Name, r.Brand, r.TypeText, r.ModelIndex, r.DeviceType, r.IsInTestMode,
                string.Join(";", r.Buttons.Select(p => p.Key + ":" + string.Join(",", p.Value.Select(b => string.Join("/",
                    b.ButtonId.Id, b.Label, b.IconName, b.HasIcon, b.Signal, b.SignalLength, b.ButtonIndex, b.ButtonType, b.SignalRemoved, b.IsProgrammed)))))))
                .ToList();
        }
    }
}
