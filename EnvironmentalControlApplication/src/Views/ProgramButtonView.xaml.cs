/*
 * Builds a WPF window from its XAML markup; the constructor does nothing beyond calling
 * InitializeComponent once.
 */
using System.Windows;
using System.Windows.Controls;

namespace EnvironmentalControlApplication.Views
{
    /// <summary>
    /// Interaction logic for ProgramButtonView.xaml
    /// </summary>
    public partial class ProgramButtonView : Window
    {
        public ProgramButtonView()
        {
            InitializeComponent();
        }
    }
}
