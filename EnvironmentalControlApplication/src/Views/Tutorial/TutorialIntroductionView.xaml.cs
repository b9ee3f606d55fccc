/*
 * Builds a top-level WPF window from its XAML markup; the constructor does nothing beyond calling
 * InitializeComponent once.
 */
using System.Windows;
using System.Windows.Controls;

namespace EnvironmentalControlApplication.Views.Tutorial
{
    /// <summary>
    /// Interaction logic for TutorialIntroductionView.xaml
    /// </summary>
    public partial class TutorialIntroductionView : Window
    {
        public TutorialIntroductionView()
        {
            InitializeComponent();
        }
    }
}
