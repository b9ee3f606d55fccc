/*
 * Builds a WPF user control from its XAML markup at construction; the constructor does nothing but
 * call InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace EnvironmentalControlApplication.Views
{
    /// <summary>
    /// Interaction logic for PreprogrammedRemoteTypeView.xaml
    /// </summary>
    public partial class PreprogrammedRemoteTypeView : UserControl
    {
        public PreprogrammedRemoteTypeView()
        {
            InitializeComponent();
        }
    }
}
