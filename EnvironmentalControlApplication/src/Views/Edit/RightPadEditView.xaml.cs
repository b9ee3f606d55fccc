/*
 * Builds a WPF user control from its XAML markup; its constructor only calls InitializeComponent.
 */
using System.Windows.Controls;

namespace EnvironmentalControlApplication.Views.Edit
{
    /// <summary>
    /// Interaction logic for RightPadEditView.xaml
    /// </summary>
    public partial class RightPadEditView : UserControl
    {
        public RightPadEditView()
        {
            InitializeComponent();
        }
    }
}
