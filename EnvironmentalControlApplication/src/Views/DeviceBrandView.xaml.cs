using System.Windows.Controls;

namespace EnvironmentalControlApplication.Views
{
    /// <summary>
    /// Interaction logic for DeviceBrandView.xaml
    /// </summary>
    public partial class DeviceBrandView : UserControl
    {
        public DeviceBrandView()
        {
            InitializeComponent();
        }
    }
}
