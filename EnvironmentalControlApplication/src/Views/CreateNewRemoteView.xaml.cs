using System.Windows.Controls;

namespace EnvironmentalControlApplication.Views
{
    /// <summary>
    /// Interaltion logic for CreateNewRemoteView.xaml
    /// </summary>
    public partial class CreateNewRemoteView : UserControl
    {
        public CreateNewRemoteView()
        {
            InitializeComponent();
        }
    }
}
