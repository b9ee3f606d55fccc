/*
 * User control whose constructor only loads the layout declared in its XAML markup.
 */
using System.Windows.Controls;

namespace EnvironmentalControlApplication.Views
{
    /// <summary>
    /// Interaction logic for CreateNewRemoteView.xaml
    /// </summary>
    public partial class CreateNewRemoteView : UserControl
    {
        public CreateNewRemoteView()
        {
            InitializeComponent();
        }
    }
}
