/*
 * Builds a WPF window from its XAML markup; the constructor does nothing beyond calling
 * InitializeComponent once.
 */
using System.Windows;
using System.Windows.Controls;

namespace EnvironmentalControlApplication.Views
{
    /// <summary>
    /// Interaction logic for FoundRemotesView.xaml
    /// </summary>
    public partial class FoundRemotesView : Window
    {
        public FoundRemotesView()
        {
            InitializeComponent();
        }
    }
}
