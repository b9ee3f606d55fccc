/*
 * Separate window, not an embedded control, whose constructor only loads the layout and content
 * declared in its XAML markup.
 */
using Caliburn.Micro;
using EnvironmentalControlApplication.Utilities;
using System.Windows;

namespace EnvironmentalControlApplication.Views
{
    /// <summary>
    /// Interaction logic for EyeTrackingMessageView.xaml
    /// </summary>
    public partial class EyeTrackingMessageView : Window
    {
        public EyeTrackingMessageView()
        {
            InitializeComponent();
        }
        
    }
}
