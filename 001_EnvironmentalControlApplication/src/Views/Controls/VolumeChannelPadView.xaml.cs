using System.Windows;
using System.Windows.Controls;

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
    }
}
