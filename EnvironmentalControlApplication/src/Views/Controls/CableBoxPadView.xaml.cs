/*
 * Builds a WPF user control from its XAML markup; the constructor does nothing but call
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace EnvironmentalControlApplication.Views.Controls
{
    /// <summary>
    /// Interaction logic for CableBoxPadView.xaml
    /// </summary>
    public partial class CableBoxPadView : UserControl
    {
        public CableBoxPadView()
        {
            InitializeComponent();
        }
    }
}
