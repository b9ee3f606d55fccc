/*
 * User control whose constructor only loads the layout declared in its paired XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace EnvironmentalControlApplication.Views
{
    public partial class PreprogrammedRemotesView : UserControl
    {
        public PreprogrammedRemotesView()
        {
            InitializeComponent();
        }
    }
}
