/*
 * Builds a WPF window from its XAML markup; the constructor does nothing beyond calling
 * InitializeComponent once.
 */
using System.Windows;
using System.Windows.Controls;

namespace EnvironmentalControlApplication.Views
{
    /// <summary>
    /// Interaction logic for UnknownBrandView.xaml
    /// </summary>
    public partial class UnknownBrandView : Window
    {
        public UnknownBrandView()
        {
            InitializeComponent();
        }
    }
}
