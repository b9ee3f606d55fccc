/*
 * Builds a WPF window from its XAML markup; the constructor does nothing beyond calling
 * InitializeComponent once.
 */
using System.Windows;
using System.Windows.Controls;

namespace EnvironmentalControlApplication.Views
{
    /// <summary>
    /// Interaction logic for MetricsMessageView.xaml
    /// </summary>
    public partial class MetricsMessageView : Window
    {
        public MetricsMessageView()
        {
            InitializeComponent();
        }
    }
}
