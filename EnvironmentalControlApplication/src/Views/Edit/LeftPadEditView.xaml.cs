using System.Windows.Controls;

namespace EnvironmentalControlApplication.Views.Edit
{
    /// <summary>
    /// Interaction logic for LeftPadEditView.xaml
    /// </summary>
    public partial class LeftPadEditView : UserControl
    {
        public LeftPadEditView()
        {
            InitializeComponent();
        }
    }
}
