/*
 * Builds a WPF user control from its XAML markup; its constructor only calls InitializeComponent.
 */
using System.Windows.Controls;

namespace EnvironmentalControlApplication.Views.Edit
{
    /// <summary>
    /// Interaction logic for RenameButtonView.xaml
    /// </summary>
    public partial class RenameButtonView : UserControl
    {
        public RenameButtonView()
        {
            InitializeComponent();
        }
    }
}
