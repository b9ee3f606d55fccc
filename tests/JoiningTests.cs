/*
 * Joins the program's services through Program and follows one step across them in each test. A
 * chosen device type reaches the brand page, pressed and continuous buttons reach the IR
 * transmitter (seen as lines in Program.Trace), and the information page publishes acceptance
 * changes. It also covers transmitter connection checks, two overlapping learn calls, the rename
 * and signal-length edit pages, and the lifetime coordinator's transitions. The class subscribes
 * itself to the event aggregator, so its two Handle methods record what the view models publish.
 * HABEYIR_PORT and HABEYIR_LEARNED_SIGNAL are set before the services are built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using EnvironmentalControlApplication.Interop.RunningInstance;
using EnvironmentalControlApplication.Utilities;
using EnvironmentalControlApplication.Utilities.Interfaces;
using EnvironmentalControlApplication.ViewModels;
using EnvironmentalControlApplication.ViewModels.Controls;
using EnvironmentalControlApplication.ViewModels.Edit;
using EnvironmentalControlApplication.ViewModels.Interfaces;
using Tobii.HabeyIR;
using Tobii.HgbIRLibrary;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.SharedComponents.Localization;
using VirtualRemote.Models;
using VirtualRemote.Models.Enums;
using VirtualRemote.Models.Interfaces;
using Xunit;

namespace EnvironmentalControlApplication.Tests
{
    public class JoiningTests : IHandle<DeviceBrandMessage>, IHandle<DataAcceptanceChangedMessage>
    {
        /// <summary>
        /// Brand messages in the order they arrive; the brand test expects exactly one.
        /// </summary>
        private readonly List<DeviceBrandMessage> _chosenBrands = new List<DeviceBrandMessage>();
        private readonly List<bool> _acceptanceAtMessage = new List<bool>();

        public void Handle(DeviceBrandMessage message)
        {
            _chosenBrands.Add(message);
        }

        // The bootstrapper picks the crash logger from this setting when the message arrives.
        public void Handle(DataAcceptanceChangedMessage message)
        {
            // Reads the static setting rather than anything in the message, so the list shows
            // whether the page had already stored the choice when it published.
            _acceptanceAtMessage.Add(AppSettings.DataCollectingAccepted);
        }

        [Fact]
        public void ChosenDeviceTypeReachesTheBrandPageAndAGridBrandIsFound()
        {
            var program = new Program();
            var brandPage = (DeviceBrandViewModel)program.Get<IDeviceBrandViewModel>();
            var changed = new List<string>();
            brandPage.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
            // Subscribing this instance lets the test see the DeviceBrandMessage that the brand
            // page publishes.
            program.Get<IEventAggregatorWrapper>().Subscribe(this);

            // The type message must change the question text, raising PropertyChanged for it, and
            // the text must be a real translation rather than the resource key; that needs the
            // source assembly set in Program.
            program.Get<IEventAggregatorWrapper>().PublishOnUIThread(new DeviceTypeMessage(DeviceType.Audio));
            // PANASONIC is one of LibraryTests.GridBrands. The single brand message must carry
            // Audio, so the page has to keep the type from the earlier message.
            brandPage.ButtonActivatedCommand.Execute("PANASONIC");

            Assert.Contains("WhatBrandQuestionText", changed);
            Assert.Equal(program.Get<LocalizedResourceManager>().GetTranslation("DeviceBrand.Audio.Instructions"), brandPage.WhatBrandQuestionText);
            Assert.NotEqual("DeviceBrand.Audio.Instructions", brandPage.WhatBrandQuestionText);
            var brand = Assert.Single(_chosenBrands).Brand;
            Assert.Equal(DeviceType.Audio, brand.DeviceType);
            Assert.Equal("PANASONIC", brand.Name);
        }

        [Fact]
        public void PressedButtonsSendTheirSignalThroughTheTransmitter()
        {
            // The port is set before the Program is built, so the client it creates sees a
            // transmitter.
            Environment.SetEnvironmentVariable("HABEYIR_PORT", "5");
            var program = new Program();
            var (pad, remote) = MainView(program, "SAMSUNG", 3);
            var power = new RemoteButton(new ButtonId(PadButton.Power));
            var learned = new RemoteButton(new ButtonId(PadButton.Up)) { Signal = "0000 006D 0022", IsProgrammed = ButtonState.Programmed, SignalLength = SignalLength.Long };
            remote.AddButtons(PadName.Generic2, new List<IRemoteButton> { power, learned });
            // MapButtons gives Power the TV library index 2, while the learned Up button keeps its
            // own signal.
            remote.MapButtons();

            pad.ButtonActivatedCommand.Execute(power);
            // The expected lines carry remote=3 (the model index) and button=2 (Power's TV index)
            // with length=200 for the default Normal length, and the learned button's raw signal
            // with length=1000 for Long. WaitForTrace polls because a line may appear after
            // Execute returns.
            Assert.NotNull(Program.WaitForTrace("HabeyIR send remote=3 button=2 group=4 length=200"));
            pad.ButtonActivatedCommand.Execute(learned);
            Assert.NotNull(Program.WaitForTrace("HabeyIR send raw=0000 006D 0022 length=1000"));
        }

        [Fact]
        public void ContinuousButtonKeepsSendingUntilThePadStopsIt()
        {
            Environment.SetEnvironmentVariable("HABEYIR_PORT", "5");
            var program = new Program();
            // With an empty brand and model 0 the remote has no library entry, so the button can
            // only send its learned raw signal.
            var (pad, remote) = MainView(program, string.Empty, 0);
            var fan = new RemoteButton(new ButtonId(PadButton.Generic1)) { Label = "Fan", Signal = "0000 0071", IsProgrammed = ButtonState.Programmed, SignalLength = SignalLength.Continuous };
            remote.AddButtons(PadName.Generic2, new List<IRemoteButton> { fan });

            pad.ButtonActivatedCommand.Execute(fan);
            Assert.NotNull(Program.WaitForTrace("HabeyIR start continuous raw=0000 0071"));
            // WaitForTrace returns null only after its full wait of about 5 seconds, so no stop
            // may be traced in that time while the pad is still sending.
            Assert.Null(Program.WaitForTrace("HabeyIR stop continuous"));

            pad.StopSending();
            Assert.NotNull(Program.WaitForTrace("HabeyIR stop continuous"));
        }

        [Fact]
        public async Task InformationPageSwitchTellsTheProgramTheSavedAcceptance()
        {
            var program = new Program();
            program.Get<IEventAggregatorWrapper>().Subscribe(this);
            // The page is built directly over the program's services and HostManager.Instance,
            // with null as its fourth argument.
            var page = new InformationViewModel(program.Get<IEventAggregatorWrapper>(), program.Get<LocalizedResourceManager>(),
                program.Get<IRemoteControllerCollection>(), null, HostManager.Instance, program.Get<IHabeyIrClient>());

            await page.AcceptData();
            page.DeclineData();

            // True at the first message and false at the second means each call saved the setting
            // before publishing.
            Assert.Equal(new[] { true, false }, _acceptanceAtMessage);
        }

        [Fact]
        public async Task NoTransmitterMeansNoConnection()
        {
            // Setting the variable to null removes it, so no transmitter port is found.
            Environment.SetEnvironmentVariable("HABEYIR_PORT", null);
            var program = new Program();

            Assert.False(await program.Get<IHabeyIrClient>().CheckConnection(false));

            // A unit that connects but gives no hardware version is rejected, and stays rejected.
            Environment.SetEnvironmentVariable("HABEYIR_PORT", "5");
            // Port 5 is set again and the saved port is reset before the client is built by hand
            // around NoVersionHandler, with null as its third argument.
            AppSettings.ConnectionPort = 0;
            var client = new HabeyIrClient(new CommPort(), new NoVersionHandler(), null);
            Assert.False(await client.CheckConnection(false));
            Assert.False(await client.CheckConnection(false));
        }

        [Fact]
        public async Task ASecondLearnStartedWhileOneIsPendingStillCompletes()
        {
            // The signal the learner is expected to deliver.
            Environment.SetEnvironmentVariable("HABEYIR_LEARNED_SIGNAL", "0000 1111");
            var client = new Program().Get<IHabeyIrClient>();
            var uiThread = new QueuedContext();
            var original = SynchronizationContext.Current;

            SynchronizationContext.SetSynchronizationContext(uiThread);
            // The first call starts while QueuedContext is current, so its awaits post their
            // continuations to the queue, where they wait like work on a busy UI thread.
            var first = client.LearnSignal();
            // The original context is restored before the second call, so the second call
            // continues without passing through the queue.
            SynchronizationContext.SetSynchronizationContext(original);
            var second = client.LearnSignal();
            // The first call resumes only after the second has started its learner.
            uiThread.RunQueued();

            // ThrowsAnyAsync also accepts TaskCanceledException; the first learn must end
            // cancelled while the second still returns the signal.
            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => first);
            Assert.Equal("0000 1111", (await second).Value);
            Environment.SetEnvironmentVariable("HABEYIR_LEARNED_SIGNAL", null);
        }

        [Fact]
        public void RenamePageShowsTheEditedButtonsName()
        {
            var program = new Program();
            var page = new RenameButtonViewModel(program.Get<IEventAggregatorWrapper>(), program.Get<LocalizedResourceManager>(),
                program.Get<IRemoteControllerCollection>(), null, HostManager.Instance, null);
            var shown = new List<string>();
            // The handler records ButtonName at each change event, not the property name, so the
            // list shows the value seen at every event.
            page.PropertyChanged += (sender, e) => shown.Add(page.ButtonName);
            var fan = new RemoteButton(new ButtonId(PadButton.Generic1)) { Label = "Fan" };

            page.Handle(new EditButtonMessage(fan, PadName.Generic1, PadPosition.Left, new ButtonPosition(0, 0)));

            // Exactly one event, and the name is already "Fan" when it fires.
            Assert.Equal(new[] { "Fan" }, shown);
        }

        [Fact]
        public void SignalLengthPageMarksOnlyTheEditedButtonsLengthAndSavesTheChosenOne()
        {
            var program = new Program();
            // The remote is added to the collection the page is given, so the page can find and
            // save the edited button.
            var remote = new RemoteController("Fan", DeviceType.Unsupported);
            program.Get<IRemoteControllerCollection>().Add(remote);
            var fan = new RemoteButton(new ButtonId(PadButton.Generic1)) { SignalLength = SignalLength.Long };
            var heater = new RemoteButton(new ButtonId(PadButton.Generic2));
            remote.AddButtons(PadName.Generic1, new List<IRemoteButton> { fan, heater });
            var page = new SignalLengthViewModel(program.Get<IEventAggregatorWrapper>(), program.Get<LocalizedResourceManager>(),
                program.Get<IRemoteControllerCollection>(), HostManager.Instance);

            page.Handle(new EditButtonMessage(fan, PadName.Generic1, PadPosition.Left, new ButtonPosition(0, 0)));
            page.Handle(new EditButtonMessage(heater, PadName.Generic1, PadPosition.Left, new ButtonPosition(0, 1)));
            // Fan is edited first with Long and then heater with the default Normal; only Normal
            // may stay selected, so the second edit has to clear the first button's mark.
            Assert.Equal(new[] { SignalLength.Normal }, page.LengthButtons.Where(b => b.IsSelected).Select(b => b.Length));
            page.LengthCommand.Execute(SignalLength.Continuous);
            page.SaveCommand.Execute(null);

            // Read back through the remote, the heater (the button edited last) must hold the
            // length chosen before saving.
            Assert.Equal(SignalLength.Continuous, remote.GetButton(PadName.Generic1, heater.ButtonId).SignalLength);
        }

        [Fact]
        public void LifetimeCoordinatorRefusesIllegalTransitions()
        {
            var coordinator = new ApplicationInstanceLifetimeCoordinator(null);

            // From Started, ending initialization and beginning shutdown are refused. Ending
            // shutdown is allowed straight away, returns true and reaches Ended, and from Ended
            // initialization cannot begin again.
            Assert.Equal(ApplicationLifetimeState.Started, coordinator.State);
            Assert.Throws<LifetimeStateTransitionException>(() => coordinator.EndInitializing());
            Assert.Throws<LifetimeStateTransitionException>(() => coordinator.BeginShuttingDown());
            Assert.True(coordinator.EndShuttingDown());
            Assert.Equal(ApplicationLifetimeState.Ended, coordinator.State);
            Assert.Throws<LifetimeStateTransitionException>(() => coordinator.BeginInitializing());
        }

        /// <summary>
        /// The main page over the program's services, as MainWindowViewModel builds it, with the
        /// generic pads (the pads that show no icons) and one remote.
        /// </summary>
        private static (PadViewModel, IRemoteController) MainView(Program program, string brand, int modelIndex)
        {
            // The trace queue is static and WaitForTrace matches any earlier line, so it is
            // emptied before each test that waits on trace lines.
            Program.Trace.Clear();
            // GenericPadViewModel is registered per request, so each Get returns a separate pad.
            var pads = Enumerable.Range(0, 3).Select(i => program.Get<GenericPadViewModel>()).ToList();
            pads[0].Name = PadName.Generic1;
            pads[1].Name = PadName.Generic2;
            pads[2].Name = PadName.Generic3;
            // The view model is not kept, so only what its constructor does to the pads and
            // services counts here.
            new RemoteDeviceViewModel(new RemoteDeviceViewModelParams(program.Get<IEventAggregatorWrapper>(), program.Get<LocalizedResourceManager>(), null,
                program.Get<IRemoteControllerCollection>(), pads[0], pads[1], pads[2], pads.Cast<IButtonPad>().ToList(), program.Get<INavigationBarViewModel>(),
                program.Get<IRemoteSerializer>(), null, HostManager.Instance, program.Get<IHabeyIrClient>()));
            var remote = new RemoteController("TV", DeviceType.TV, brand, modelIndex, false);
            program.Get<IRemoteControllerCollection>().Add(remote);
            // The Generic2 pad is returned, matching the PadName.Generic2 the tests add their
            // buttons under.
            return (pads[1], remote);
        }

        /// <summary>A driver whose unit connects but answers no hardware version.</summary>
        private sealed class NoVersionHandler : HabeyIrHandler, IHabeyIrHandler
        {
            /// <summary>
            /// Only the version query is replaced, through the interface; an empty string stands
            /// for no version.
            /// </summary>
            string IHabeyIrHandler.GetHabeyIrUnitVersion() => string.Empty;
        }

        /// <summary>Holds posted continuations until the test runs them, as a busy UI thread does.</summary>
        private sealed class QueuedContext : SynchronizationContext
        {
            /// <summary>
            /// Each posted callback with its state, run later in posting order.
            /// </summary>
            private readonly Queue<(SendOrPostCallback, object)> _queue = new Queue<(SendOrPostCallback, object)>();

            /// <summary>
            /// Post only queues the callback. Send is not overridden, so the base class runs it at
            /// once on the calling thread.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state) => _queue.Enqueue((d, state));

            public void RunQueued()
            {
                // The loop runs until the queue is empty, so callbacks posted while it runs are
                // run as well.
                while (_queue.Count > 0)
                {
                    var (callback, state) = _queue.Dequeue();
                    callback(state);
                }
            }
        }
    }
}
