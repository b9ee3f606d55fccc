/*
 * Checks the remote model on its own, without the program's services: how mapping fills a remote's
 * buttons from the library, how the collection moves its current remote, and the default label and
 * state of a new button.
 */
using System.Collections.Generic;
using Tobii.HgbIRLibrary;
using VirtualRemote.Models;
using VirtualRemote.Models.Enums;
using VirtualRemote.Models.Interfaces;
using Xunit;

namespace EnvironmentalControlApplication.Tests
{
    public class ModelTests
    {
        [Fact]
        public void MapButtonsProgramsLibraryButtonsAndLeavesARemovedSignalAlone()
        {
            var power = new RemoteButton(new ButtonId(PadButton.Power));
            var up = new RemoteButton(new ButtonId(PadButton.Up)) { SignalRemoved = true };
            var ghost = new RemoteButton(new ButtonId(PadButton.DirectionGhost0));
            // Brand SAMSUNG with model index 3 gives MapButtons a library entry to map from.
            var remote = new RemoteController("TV", DeviceType.TV, "SAMSUNG", 3, true);
            remote.AddButtons(PadName.Direction, new List<IRemoteButton> { power, up, ghost });

            remote.MapButtons();

            // Power becomes a programmed library button with index 2. Up, marked SignalRemoved,
            // stays an unprogrammed self-learned button, and the ghost button stays unprogrammed.
            Assert.Equal(ButtonState.Programmed, power.IsProgrammed);
            Assert.Equal(ButtonType.LibraryLearned, power.ButtonType);
            Assert.Equal(2, power.ButtonIndex);
            Assert.Equal(ButtonState.Unprogrammed, up.IsProgrammed);
            Assert.Equal(ButtonType.SelfLearned, up.ButtonType);
            Assert.Equal(ButtonState.Unprogrammed, ghost.IsProgrammed);
        }

        [Fact]
        public void CollectionMovesTheCurrentRemoteOnAddNextPreviousAndRemove()
        {
            var collection = new RemoteControllerCollection();
            var a = new RemoteController("A", DeviceType.TV);
            var b = new RemoteController("B", DeviceType.Dvd);
            var c = new RemoteController("C", DeviceType.Audio);

            // Each Add is expected to make the new remote current, and after three adds the order
            // is b, c, a.
            collection.Add(a);
            Assert.Same(a, collection.Current);
            collection.Add(b);
            Assert.Same(b, collection.Current);
            Assert.Same(a, collection.NextRemoteController);
            collection.Add(c);
            Assert.Equal(new IRemoteController[] { b, c, a }, collection.Controllers);

            // Next is expected to give a and then b, wrapping past the end of b, c, a, and
            // Previous to step back to a.
            Assert.Same(a, collection.Next());
            Assert.Same(b, collection.Next());
            Assert.Same(a, collection.Previous());

            // Removing the current remote a is expected to return true, leave c current and bring
            // the count to 2.
            Assert.True(collection.Remove(a));
            Assert.Same(c, collection.Current);
            Assert.Equal(2, collection.Count);
        }

        /// <summary>
        /// Digit keys are labelled with their digit, ghost and generic buttons with an empty
        /// string, Enter with "Send" and Mute with its name.
        /// </summary>
        [Theory]
        [InlineData(PadButton.Key5, "5")]
        [InlineData(PadButton.Key0, "0")]
        [InlineData(PadButton.DirectionGhost0, "")]
        [InlineData(PadButton.Generic12, "")]
        [InlineData(PadButton.Enter, "Send")]
        [InlineData(PadButton.Mute, "Mute")]
        public void ButtonLabelFollowsItsId(PadButton id, string label)
        {
            var button = new RemoteButton(new ButtonId(id));

            Assert.Equal(label, button.Label);
            // A new button is expected to start unprogrammed with the Normal length.
            Assert.Equal(ButtonState.Unprogrammed, button.IsProgrammed);
            Assert.Equal(SignalLength.Normal, button.SignalLength);
        }

        [Fact]
        public void ButtonWithAnIconHasNoLabel()
        {
            // With true as the third argument the label is null, not the empty string that ghost
            // and generic buttons get.
            Assert.Null(new RemoteButton(new ButtonId(PadButton.Power), ButtonType.SelfLearned, true).Label);
        }
    }
}
