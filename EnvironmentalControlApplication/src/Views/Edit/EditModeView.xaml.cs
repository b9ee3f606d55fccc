/*
 * Builds a WPF user control from its XAML markup; the constructor does nothing but call
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace EnvironmentalControlApplication.Views.Edit
{
    /// <summary>
    /// Interaction logic for EditModeView.xaml
    /// </summary>
    public partial class EditModeView : UserControl
    {
        public EditModeView()
        {
            InitializeComponent();
        }
    }
}
