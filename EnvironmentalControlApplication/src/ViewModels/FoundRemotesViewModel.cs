/*
 * Sets a header and instructions telling how many remotes were found, from localized strings. The
 * plural header template is read once in the constructor. Each RemotesCountMessage then picks the
 * singular strings for exactly one remote and the plural strings for any other count, including
 * zero. Both properties raise change notifications so bound views refresh.
 */
using Caliburn.Micro;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.SharedComponents.Localization;

namespace EnvironmentalControlApplication.ViewModels
{
    public class FoundRemotesViewModel : RemoteAppBaseViewModel, IHandle<RemotesCountMessage>
    {
        /// <summary>
        /// Template fetched once; it keeps its {device-count} token and is never overwritten, so
        /// every message substitutes into the original text.
        /// </summary>
        private string _pluralHeader;
        private string _foundRemotes;
        private string _foundRemotesInstructions;

        public FoundRemotesViewModel(IEventAggregatorWrapper eventAggregator, LocalizedResourceManager resourceManager, HostManager hostManager)
            : base(eventAggregator, resourceManager, hostManager)
        {
            _pluralHeader = LocalResourceManager.GetTranslation("FoundRemotes.Plural.Header");
        }

        public string FoundRemotes
        {
            get { return _foundRemotes; }
            set
            {
                _foundRemotes = value;
                NotifyOfPropertyChange("FoundRemotes");
            }
        }

        public string FoundRemotesInstructions
        {
            get { return _foundRemotesInstructions; }
            set
            {
                _foundRemotesInstructions = value;
                NotifyOfPropertyChange("FoundRemotesInstructions");
            }
        }

        public void Handle(RemotesCountMessage message)
        {
            // Only a count of exactly 1 is singular, so 0 takes the plural branch, for example "0"
            // in place of the token.
            if (message.Count == 1)
            {
                FoundRemotes = LocalResourceManager.GetTranslation("FoundRemotes.Singular.Header");
                FoundRemotesInstructions = LocalResourceManager.GetTranslation("FoundRemotes.Singular.Instructions");
            }
            else
            {
                // For a count of 3, every "{device-count}" in the template becomes "3"; a template
                // without the token is shown unchanged.
                FoundRemotes = _pluralHeader.Replace("{device-count}", message.Count.ToString());
                FoundRemotesInstructions = LocalResourceManager.GetTranslation("FoundRemotes.Plural.Instructions");
            }
        }
    }
}
