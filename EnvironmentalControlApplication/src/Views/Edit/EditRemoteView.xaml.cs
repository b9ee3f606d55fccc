using System.Windows.Controls;

namespace EnvironmentalControlApplication.Views.Edit
{
    /// <summary>
    /// Interaction logic for EditRemoteView.xaml
    /// </summary>
    public partial class EditRemoteView : UserControl
    {
        public EditRemoteView()
        {
            InitializeComponent();
        }
    }
}
