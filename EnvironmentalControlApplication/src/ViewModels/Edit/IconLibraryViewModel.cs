/*
 * Lets the user pick an icon for a remote button from a paged library and apply it to that button.
 * The constructor loads the full list from IconsBundle once and shows page 1. Handle stores the
 * EditButtonMessage for the button being edited and, if that button already has an icon,
 * preselects it and jumps to its page. Clicks toggle one chosen icon across the whole list, and
 * paging wraps at both ends. Save copies the chosen icon onto the stored button, writes it to the
 * current remote and publishes navigation and refresh messages, so it needs a message to have
 * arrived first.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Caliburn.Micro;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using EnvironmentalControlApplication.ViewModels.Edit.Interfaces;
using EnvironmentalControlApplication.ViewModels.Interfaces;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using TobiiDynavox.SharedComponents.Localization;
using VirtualRemote.Models.Interfaces;

namespace EnvironmentalControlApplication.ViewModels.Edit
{
    public class IconLibraryViewModel : RemoteAppBaseViewModel, IHandle<EditButtonMessage>
    {
        /// <summary>
        /// Page size: the 37 named icons plus 5 empty entries from IconsBundle make 42 entries,
        /// which is exactly two full pages.
        /// </summary>
        private const int IconsPerPage = 21;

        /// <summary>
        /// Full library in display order; every page is a slice of this list, and the chosen flags
        /// live on these objects.
        /// </summary>
        private List<IIconButton> _allIconButtons;
        private ObservableCollection<IIconButton> _currentIconButtons;
        /// <summary>
        /// The message from the most recent Handle call; Save reads its Button and PadName.
        /// </summary>
        private EditButtonMessage _editButtonMessage;
        /// <summary>
        /// Icon last clicked or preselected; Save applies it only while its IsChosen is still true.
        /// </summary>
        private IIconButton _iconButton;
        /// <summary>
        /// One-based page number shared by paging, Handle and ButtonClicked.
        /// </summary>
        private int _pageNumber = 1;

        public IconLibraryViewModel(IEventAggregatorWrapper eventAggregatorWrapper, LocalizedResourceManager resourceManager, IRemoteControllerCollection remoteControllerCollection, HostManager hostManager)
            : base(eventAggregatorWrapper, resourceManager, remoteControllerCollection, hostManager)
        {
            _allIconButtons = new List<IIconButton>();
            CreateIconSet();
            // The list must be filled before the first page can be sliced from it.
            SetButtonsForPage(1);

            ClickedCommand = new Command(ButtonClicked, p => true);
            PreviousPageCommand = new Command(PreviousPage, p => true);
            NextPageCommand = new Command(NextPage, p => true);
            SaveCommand = new Command(Save, p => true);
            GoBackCommand = new Command(GoBack, p => true);
        }

        public ICommand ClickedCommand { get; protected set; }
        public ICommand PreviousPageCommand { get; set; }
        public ICommand NextPageCommand { get; set; }
        public ICommand SaveCommand { get; set; }
        public ICommand GoBackCommand { get; set; }

        public ObservableCollection<IIconButton> CurrentIconButtons
        {
            get { return _currentIconButtons; }
            private set
            {
                _currentIconButtons = value;
                NotifyOfPropertyChange(() => CurrentIconButtons);
            }
        }

        public bool IsIconChosen
        {
            // Computed from the selected icon's flag, so clicking the selected icon a second time
            // makes this false again.
            get { return _iconButton != null && _iconButton.IsChosen; }
        }

        private int NumberOfPages
        {
            // Ceiling division: 42 entries give (42 + 20) / 21 = 2 pages, 43 would give 3, and an
            // empty list gives 0.
            get { return (_allIconButtons.Count + IconsPerPage - 1)/IconsPerPage; }
        }

        public void PreviousPage(object args)
        {
            // Wraps backwards, so with 2 pages, page 1 goes to page 2.
            _pageNumber = _pageNumber == 1 ? NumberOfPages : _pageNumber - 1;
            SetButtonsForPage(_pageNumber);
        }

        public void NextPage(object args)
        {
            // Wraps forwards, so with 2 pages, page 2 goes back to page 1.
            _pageNumber = _pageNumber == NumberOfPages ? 1 : _pageNumber + 1;            
            SetButtonsForPage(_pageNumber);
        }

        public void Save(object args)
        {
            var b = _editButtonMessage.Button;

            // With no chosen icon, Save leaves the button alone and publishes nothing.
            if (_iconButton != null && _iconButton.IsChosen)
            {
                b.IconGeometry = _iconButton.IconGeometry;
                b.IconName = _iconButton.IconName;
                b.HasIcon = true;
                // Clearing the label leaves the icon as the button's only content.
                b.Label = string.Empty;

                // Stored under the pad name that came with the edit message.
                CurrentRemote.SetButton(_editButtonMessage.PadName, b);
                if (IsInEditMode)
                {
                    EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(EditModeViewModel)));
                    EventAggregatorWrapper.PublishOnUIThread(new UpdateEditModeViewMessage());
                }
                else
                {
                    GoAndUpdateMainView();
                }
                // Published after navigation in both branches.
                EventAggregatorWrapper.PublishOnUIThread(new UpdateButtonMessage());
            }
        }

        /// <summary>
        /// Leaves the edited button unchanged; outside edit mode it navigates to the page
        /// registered for IEmptyButtonNameViewModel.
        /// </summary>
        public void GoBack(object args)
        {
            if (IsInEditMode)
            {
                EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(EditModeViewModel)));
                EventAggregatorWrapper.PublishOnUIThread(new UpdateEditModeViewMessage());
            }
            else
            {
                EventAggregatorWrapper.PublishOnUIThread(new ChangePageMessage(typeof(IEmptyButtonNameViewModel)));
            }
        }

        public void Handle(EditButtonMessage message)
        {
            _editButtonMessage = message;

            var currentButton = _editButtonMessage.Button;

            // A button without an icon leaves the page and the IsChosen flags as they were.
            if (currentButton.HasIcon)
            {
                var iconButton = _allIconButtons.FirstOrDefault(b => b.IconName == currentButton.IconName);
                if (iconButton != null)
                {
                    iconButton.IsChosen = true;
                    var i = _allIconButtons.IndexOf(iconButton);
                    // Zero-based index to one-based page: index 25 gives 25 / 21 + 1 = 2.
                    _pageNumber = (i / IconsPerPage) + 1;
                    SetButtonsForPage(_pageNumber);
                    _iconButton = iconButton;
                }
            }
        }

        public virtual void ButtonClicked(object sender)
        {
            // Empty padding entries have HasIcon false, so clicks on them do nothing.
            if (((IIconButton) sender).HasIcon)
            {
                _iconButton = (IIconButton) sender;

                // Clears IsChosen on every entry with a different name before the clicked one is
                // flipped, so a second click on the same icon deselects it.
                _allIconButtons.Where(b => b.IconName != _iconButton.IconName).ToList().ForEach(b => b.IsChosen = false);

                _iconButton.IsChosen = !_iconButton.IsChosen;

                // IsIconChosen has no setter, so its change must be raised by hand.
                NotifyOfPropertyChange(() => IsIconChosen);

                // Puts the clicked object back at the position of the first entry with its name,
                // so the list holds the same instance as _iconButton.
                var index = _allIconButtons.ToList().FindIndex(b => b.IconName == _iconButton.IconName);
                _allIconButtons.RemoveAt(index);
                _allIconButtons.Insert(index, _iconButton);

                // Rebuilding the page collection makes the view pick up the changed flags.
                SetButtonsForPage(_pageNumber);
            }
        }

        private void CreateIconSet()
        {
            var iconsBundle = new IconsBundle(LocalResourceManager);
            _allIconButtons.AddRange(iconsBundle.GetLibraryIcons());
        }

        private void SetButtonsForPage(int pageNumber)
        {
            // Page n covers indices 21 × (n − 1) to 21 × n − 1; with 42 entries, page 2 covers 21
            // to 41.
            CurrentIconButtons =
                new ObservableCollection<IIconButton>(_allIconButtons.Skip(IconsPerPage * (pageNumber - 1)).Take(IconsPerPage));
        }
    }
}
