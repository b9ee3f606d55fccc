/*
 * Builds a WPF user control from its XAML markup at construction; the constructor does nothing but
 * call InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace EnvironmentalControlApplication.Views.Controls
{
    /// <summary>
    /// Interaction logic for PlayPauseStereoPadView.xaml
    /// </summary>
    public partial class PlayPauseStereoPadView : UserControl
    {
        public PlayPauseStereoPadView()
        {
            InitializeComponent();
        }
    }
}
