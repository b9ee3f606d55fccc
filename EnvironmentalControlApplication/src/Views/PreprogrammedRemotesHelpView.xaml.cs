/*
 * Window whose constructor only runs InitializeComponent, so its contents and any behavior are
 * defined in the paired XAML file.
 */
using Caliburn.Micro;
using EnvironmentalControlApplication.Utilities;
using System.Windows;
using System.Windows.Controls;

namespace EnvironmentalControlApplication.Views
{
    /// <summary>
    /// Interaction logic for PreprogrammedRemotesHelpView.xaml
    /// </summary>
    public partial class PreprogrammedRemotesHelpView : Window
    {
        public PreprogrammedRemotesHelpView()
        {
            InitializeComponent();
        }
    }
}
