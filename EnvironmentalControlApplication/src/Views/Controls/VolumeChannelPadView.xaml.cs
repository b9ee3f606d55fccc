using System.Windows;
using System.Windows.Controls;
using EnvironmentalControlApplication.ViewModels.Controls;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies.EyeTracking.RegionInteraction;

namespace EnvironmentalControlApplication.Views.Controls
{
    /// <summary>
    /// Interaction logic for VolumeChannelPadView.xaml
    /// </summary>
    public partial class VolumeChannelPadView : UserControl
    {
        public VolumeChannelPadView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hands gaze entering or leaving a bar button to the pad, which starts or stops its continuous sending.
        /// </summary>
        private void OnHasGazeFocusChanged(object sender, HasGazeFocusChangedEventArgs e)
        {
            ((PadViewModel)DataContext).GazeChanged(e);
        }
    }
}
