/*
 * Builds a WPF user control from its XAML markup; the constructor does nothing but call
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace EnvironmentalControlApplication.Views.Edit
{
    /// <summary>
    /// Interaction logic for RenameDeviceTypeView.xaml
    /// </summary>
    public partial class RenameDeviceTypeView : UserControl
    {
        public RenameDeviceTypeView()
        {
            InitializeComponent();
        }
    }
}
