/*
 * Configures the HockeyApp client with the app id once per process. The first read of Instance
 * builds the lone object, whose constructor calls Configure, and InitializeIfNecessary only forces
 * that first read.
 */
using Microsoft.HockeyApp;

namespace EnvironmentalControlApplication.Utilities
{
    public class HockeyAppSingleton
    {
        private const string AppId = "YOUR_HOCKEYAPP_APP_ID";
        private static HockeyAppSingleton _instance;
        private static bool _isInitialized;

        private HockeyAppSingleton()
        {
            HockeyClient.Current.Configure(AppId);
        }

        public static HockeyAppSingleton Instance
        {
            get 
            {
                if (_instance == null)
                {
                    _instance = new HockeyAppSingleton();
                }
                return _instance;
            }
        }

        public static void InitializeIfNecessary()
        {
            if (_isInitialized)
            {
                return;
            }

            _instance = Instance;
            // Set only after Instance returns, so a throwing Configure leaves this false and a
            // later call tries again.
            _isInitialized = true;
        }
    }
}
