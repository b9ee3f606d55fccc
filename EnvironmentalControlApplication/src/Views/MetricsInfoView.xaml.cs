/*
 * User control with no code of its own beyond loading the layout and bindings declared in its
 * XAML.
 */
using Caliburn.Micro;
using EnvironmentalControlApplication.Utilities;
using System.Windows;
using System.Windows.Controls;

namespace EnvironmentalControlApplication.Views
{
    /// <summary>
    /// Interaction logic for MetricsInfoView.xaml
    /// </summary>
    public partial class MetricsInfoView : UserControl
    {
        public MetricsInfoView()
        {
            InitializeComponent();
        }
    }
}
