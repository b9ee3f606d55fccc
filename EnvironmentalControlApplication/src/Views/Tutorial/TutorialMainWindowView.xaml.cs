/*
 * Builds a top-level WPF window from its XAML markup; the constructor does nothing beyond calling
 * InitializeComponent once.
 */
using System.Windows;
using System.Windows.Controls;

namespace EnvironmentalControlApplication.Views.Tutorial
{
    /// <summary>
    /// Interaction logic for TutorialMainWindowView.xaml
    /// </summary>
    public partial class TutorialMainWindowView : Window
    {
        public TutorialMainWindowView()
        {
            InitializeComponent();
        }
    }
}
