/*
 * User control whose code-behind only loads its XAML layout; everything it shows is declared in
 * the markup.
 */
using System.Windows.Controls;

namespace EnvironmentalControlApplication.Views
{
    /// <summary>
    /// Interaction logic for UnprogrammedRemoteTemplateView.xaml
    /// </summary>
    public partial class UnprogrammedRemoteTemplateView : UserControl
    {
        public UnprogrammedRemoteTemplateView()
        {
            InitializeComponent();
        }
    }
}
