using System.Windows;
using System.Windows.Controls;

namespace EnvironmentalControlApplication.Views.Controls
{
    /// <summary>
    /// Interaction logic for CableBoxVolumePadView.xaml
    /// </summary>
    public partial class CableBoxVolumePadView : UserControl
    {
        public CableBoxVolumePadView()
        {
            InitializeComponent();
        }
    }
}
