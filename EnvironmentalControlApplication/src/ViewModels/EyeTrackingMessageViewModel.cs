using System.Windows;
using EnvironmentalControlApplication.Interop;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.SharedComponents.Localization;

namespace EnvironmentalControlApplication.ViewModels
{
    public class EyeTrackingMessageViewModel : RemoteAppBaseViewModel
    {
        public EyeTrackingMessageViewModel(IEventAggregatorWrapper eventAggregatorWrapper,
                                           LocalizedResourceManager resourceManager,
                                           HostManager hostManager)
            : base(eventAggregatorWrapper, resourceManager, hostManager)
        {
        }

        /// <summary>
        /// Gets the size of the info font. 
        /// </summary>
        /// <value>
        /// The size of the info font.
        /// </value>
        /// <remarks>
        /// Depends on 3% of the screen height
        /// </remarks>
        public double InfoFontSize
        {
            get
            {
                return 0.03*SystemParameters.PrimaryScreenHeight;
            }
        }
    }
}
