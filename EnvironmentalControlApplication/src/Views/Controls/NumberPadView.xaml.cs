/*
 * Code-behind for a number pad view that only loads its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace EnvironmentalControlApplication.Views.Controls
{
    /// <summary>
    /// Interaction logic for NumberPadView.xaml
    /// </summary>
    public partial class NumberPadView : UserControl
    {
        public NumberPadView()
        {
            InitializeComponent();
        }
    }
}
