/*
 * Builds a WPF user control from its XAML markup; the constructor does nothing but call
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace EnvironmentalControlApplication.Views
{
    /// <summary>
    /// Interaction logic for EmptyButtonNameView.xaml
    /// </summary>
    public partial class EmptyButtonNameView : UserControl
    {
        public EmptyButtonNameView()
        {
            InitializeComponent();
        }
    }
}
