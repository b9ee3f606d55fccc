/*
 * Main application window that opens above all other windows and drops that status once its
 * content first renders.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using EnvironmentalControlApplication.Utilities;
using EnvironmentalControlApplication.ViewModels;

namespace EnvironmentalControlApplication.Views
{
    public partial class MainWindowView : Window
    {
        public MainWindowView()
        {
            // Set before InitializeComponent and cleared in OnContentRendered, so it stays on top
            // only until the first render.
            Topmost = true;
            InitializeComponent();
            ContentRendered += OnContentRendered;
        }

        #region EVENTS
        protected void OnContentRendered(object sender, EventArgs e)
        {
            Topmost = false;
        }
        #endregion
    }
}
