/*
 * Supplies the localized help text for the preprogrammed-remote screen, chosen by the device type
 * of the current remote.
 */
using EnvironmentalControlApplication.Interop;
using Tobii.HgbIRLibrary;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.SharedComponents.Localization;
using VirtualRemote.Models.Interfaces;

namespace EnvironmentalControlApplication.ViewModels
{
    public class PreprogrammedRemotesHelpViewModel : RemoteAppBaseViewModel
    {
        public PreprogrammedRemotesHelpViewModel(
            IEventAggregatorWrapper eventAggregatorWrapper,
            LocalizedResourceManager resourceManager,
            IRemoteControllerCollection remoteControllerCollection,
            HostManager hostManager)
            : base(eventAggregatorWrapper, resourceManager, hostManager)
        {
            // The base constructor called here takes no collection, so the collection is assigned
            // afterwards.
            RemoteControllerCollection = remoteControllerCollection;
        }

        public string HelpText
        {
            get
            {
                // Evaluated on every read, so the text follows whichever remote is current; TV,
                // Dvd and Audio each have their own key, and any other type gets the default help.
                switch(CurrentRemote.DeviceType)
                {
                    case(DeviceType.TV):
                        return LocalResourceManager.GetTranslation("NewRemote.Preprogrammed.Tv.Help");
                    case(DeviceType.Dvd):
                        return LocalResourceManager.GetTranslation("NewRemote.Preprogrammed.Dvd.Help");
                    case(DeviceType.Audio):
                        return LocalResourceManager.GetTranslation("NewRemote.Preprogrammed.Audio.Help");
                    default:
                        return LocalResourceManager.GetTranslation("NewRemote.Preprogrammed.Default.Help");
                }
            }  
        }
        
    }
}
