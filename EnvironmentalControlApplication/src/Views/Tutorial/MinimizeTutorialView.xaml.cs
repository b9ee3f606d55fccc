/*
 * Builds a WPF user control from its XAML markup at construction; the constructor does nothing but
 * call InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace EnvironmentalControlApplication.Views.Tutorial
{
    /// <summary>
    /// Interaction logic for MinimizeTutorialView.xaml
    /// </summary>
    public partial class MinimizeTutorialView : UserControl
    {
        public MinimizeTutorialView()
        {
            InitializeComponent();
        }
    }
}
