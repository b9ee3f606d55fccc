/*
 * User control that only loads its layout from the paired XAML markup; it adds no behavior of its
 * own.
 */
using System.Windows.Controls;
using EnvironmentalControlApplication.Utilities;

namespace EnvironmentalControlApplication.Views
{
    /// <summary>
    /// Interaction logic for BrandSearchView.xaml
    /// </summary>
    public partial class BrandSearchView : UserControl
    {
        public BrandSearchView()
        {
            InitializeComponent();
        }
    }
}
