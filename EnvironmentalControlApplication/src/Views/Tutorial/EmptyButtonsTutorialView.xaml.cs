/*
 * Builds a WPF user control from its XAML markup at construction; the constructor does nothing but
 * call InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace EnvironmentalControlApplication.Views.Tutorial
{
    /// <summary>
    /// Interaction logic for EmptyButtonsTutorialView.xaml
    /// </summary>
    public partial class EmptyButtonsTutorialView : UserControl
    {
        public EmptyButtonsTutorialView()
        {
            InitializeComponent();
        }
    }
}
