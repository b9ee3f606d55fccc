/*
 * Builds a WPF user control from its XAML markup; the constructor does nothing but call
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace EnvironmentalControlApplication.Views.Controls
{
    /// <summary>
    /// Interaction logic for DirectionPadView.xaml
    /// </summary>
    public partial class DirectionPadView : UserControl
    {
        public DirectionPadView()
        {
            InitializeComponent();
        }
    }
}
