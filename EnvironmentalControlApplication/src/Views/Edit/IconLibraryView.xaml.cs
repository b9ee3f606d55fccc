using System.Windows.Controls;

namespace EnvironmentalControlApplication.Views.Edit
{
    /// <summary>
    /// Interaction logic for IconLibraryView.xaml
    /// </summary>
    public partial class IconLibraryView : UserControl
    {
        public IconLibraryView()
        {
            InitializeComponent();
        }
    }
}
