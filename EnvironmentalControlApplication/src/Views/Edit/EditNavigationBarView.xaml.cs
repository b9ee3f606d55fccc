/*
 * Builds a WPF user control from its XAML markup at construction; the constructor does nothing but
 * call InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace EnvironmentalControlApplication.Views.Edit
{
    /// <summary>
    /// Interaction logic for EditNavigationBarView.xaml
    /// </summary>
    public partial class EditNavigationBarView : UserControl
    {
        public EditNavigationBarView()
        {
            InitializeComponent();
        }
    }
}
