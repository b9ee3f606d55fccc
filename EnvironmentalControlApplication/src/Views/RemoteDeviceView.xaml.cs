/*
 * Builds a WPF user control from its XAML markup; the constructor does nothing but call
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace EnvironmentalControlApplication.Views
{
    /// <summary>
    /// Interaction logic for RemoteDeviceView.xaml
    /// </summary>
    public partial class RemoteDeviceView : UserControl
    {
        public RemoteDeviceView()
        {
            InitializeComponent();
        }
    }
}
