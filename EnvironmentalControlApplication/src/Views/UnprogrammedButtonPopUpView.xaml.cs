/*
 * Pop-up window whose code-behind only loads its XAML markup; the window defines no events or
 * state in code.
 */
using Caliburn.Micro;
using EnvironmentalControlApplication.Utilities;
using System.Windows;

namespace EnvironmentalControlApplication.Views
{
    /// <summary>
    /// Interaction logic for UnprogrammedButtonPopUpView.xaml
    /// </summary>
    public partial class UnprogrammedButtonPopUpView : Window
    {
        public UnprogrammedButtonPopUpView()
        {
            InitializeComponent();
        }
    }
}
