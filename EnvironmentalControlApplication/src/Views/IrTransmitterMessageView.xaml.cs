/*
 * Top-level window whose code only loads its XAML-defined layout; its content and behavior come
 * from the markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace EnvironmentalControlApplication.Views
{
    /// <summary>
    /// Interaction logic for IrTransmitterMessageView.xaml
    /// </summary>
    public partial class IrTransmitterMessageView : Window
    {
        public IrTransmitterMessageView()
        {
            InitializeComponent();
        }
    }
}
